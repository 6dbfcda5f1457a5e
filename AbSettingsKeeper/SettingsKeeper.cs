/*
 * Keeps one application's settings as string pairs in an XML file under the user's local or the
 * machine's common application-data folder. The constructor loads every stored entry into a
 * dictionary. SetEntry and RemoveEntry change that dictionary and rewrite the whole file through
 * Save, while GetEntry and GetValue only read it. Values are stored as invariant-culture text,
 * with dates in round-trip "o" form, so that GetValue and SettingsEntry.DateValue can turn them
 * back into typed values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AbSettingsKeeper
{
    namespace Managers
    {
        public enum ManagerType
        {
            XML
        }
    }

    /// <summary>
    /// One stored value; DateValue is the value read as a date, or null where it is no date.
    /// </summary>
    public class SettingsEntry
    {
        public string Value { get; set; }

        public DateTime? DateValue
        {
            get
            {
                DateTime date;
                // RoundtripKind keeps the Kind written into an "o" string by SetEntry, so a stored
                // DateTime reads back equal; text such as "hello" gives null.
                if (DateTime.TryParse(Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date))
                    return date;
                return null;
            }
        }
    }

    /// <summary>
    /// Keeps the entries of one application in one XML file, in the user's local application data
    /// or the machine-wide common application data.
    /// </summary>
    public class SettingsKeeper
    {
        private readonly string file;
        private readonly Dictionary<string, string> entries = new Dictionary<string, string>();

        public SettingsKeeper(Managers.ManagerType managerType, string applicationName, bool userSpecific)
        {
            string root = Environment.GetFolderPath(userSpecific
                ? Environment.SpecialFolder.LocalApplicationData
                : Environment.SpecialFolder.CommonApplicationData);
            // The file is named after applicationName, so keepers with different names (as the
            // tests' GUID names) never share entries.
            file = Path.Combine(root, "Obrotia", applicationName, "Settings.xml");
            if (File.Exists(file))
            {
                // A missing file leaves the dictionary empty; where a key repeats, the last
                // element wins.
                foreach (XElement e in XDocument.Load(file).Root.Elements("entry"))
                    entries[(string)e.Attribute("key")] = e.Value;
            }
        }

        public void SetEntry(string key, object value)
        {
            // Dates use "o" so they parse back exactly; other values use invariant text, for
            // example true becomes "True" and 42 becomes "42".
            entries[key] = value is DateTime
                ? ((DateTime)value).ToString("o", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
            Save();
        }

        public void RemoveEntry(string key)
        {
            // Only a key that was actually present causes the file to be rewritten.
            if (entries.Remove(key))
                Save();
        }

        public SettingsEntry GetEntry(string key)
        {
            string value;
            if (!entries.TryGetValue(key, out value))
                return null;
            return new SettingsEntry { Value = value };
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            string value;
            if (!entries.TryGetValue(key, out value))
                return defaultValue;
            try
            {
                // Parsing uses the invariant culture to match SetEntry; only a FormatException
                // falls back to the default, for example "hello" read as int gives 7 in the tests.
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }

        private void Save()
        {
            // The folder may not exist yet on the first write, because the constructor only reads
            // an existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            new XDocument(new XElement("settings",
                entries.Select(e => new XElement("entry", new XAttribute("key", e.Key), e.Value)))).Save(file);
        }
    }
}
