using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AbSettingsKeeper;

namespace AbFlexTrans
{
    /// <summary>
    /// One language, read from a file Languages\[culture string].lng beside the program: one
    /// "key=value" a line, the key LanguageName naming the language.
    /// </summary>
    public class LanguageInfo
    {
        private readonly Dictionary<string, string> entries = new Dictionary<string, string>();

        public LanguageInfo(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    entries[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }
            LanguageCultureString = Path.GetFileNameWithoutExtension(file);
            LanguageCultureName = LanguageCultureString.Split('-')[0];
            LanguageName = GetEntry("LanguageName");
        }

        public string LanguageName { get; private set; }

        /// <summary>The culture's language alone, for example "de".</summary>
        public string LanguageCultureName { get; private set; }

        /// <summary>The whole culture, for example "de-DE".</summary>
        public string LanguageCultureString { get; private set; }

        /// <summary>The text for the key, or null where this language lacks it.</summary>
        public string GetEntry(string key)
        {
            string value;
            return entries.TryGetValue(key, out value) ? value : null;
        }
    }

    public class AbFlexTrans
    {
        private const string LanguageKey = "AbFlexTrans.Language";

        public AbFlexTrans()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
            AllLanguages = Directory.GetFiles(folder, "*.lng").Select(f => new LanguageInfo(f)).ToList();
        }

        public List<LanguageInfo> AllLanguages { get; private set; }

        /// <summary>The saved language, or null where none is saved.</summary>
        public LanguageInfo GetLanguage(SettingsKeeper settingsKeeper)
        {
            string saved = settingsKeeper.GetValue(LanguageKey, (string)null);
            return AllLanguages.FirstOrDefault(l => l.LanguageCultureString == saved);
        }

        public void SaveLanguage(SettingsKeeper settingsKeeper, LanguageInfo language)
        {
            settingsKeeper.SetEntry(LanguageKey, language.LanguageCultureString);
        }

        /// <summary>The language of the current UI culture, else of its language alone, else null.</summary>
        public LanguageInfo GetBestLanguageAutoGuess()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            return AllLanguages.FirstOrDefault(l => l.LanguageCultureString == culture.Name)
                ?? AllLanguages.FirstOrDefault(l => l.LanguageCultureName == culture.TwoLetterISOLanguageName);
        }

        public LanguageInfo GetStandardLanguage()
        {
            return AllLanguages.FirstOrDefault(l => l.LanguageCultureString == "en-US");
        }
    }
}
