/*
 * Keeps the active UI language and returns translated strings through a translation library. The
 * constructor takes the language saved in the settings store. If none is saved it takes the
 * library's best guess, then its standard language. The LanguageInfo setter, CurrentLanguageName
 * and setCultureString change the language, save it through the settings store and raise
 * languageChanged. GetTranslation turns the literal two-character sequences \r\n into the platform
 * newline.
 */
using System;
using System.Collections.Generic;
using AbFlexTrans;
using AbSettingsKeeper;

namespace Configuration
{
    public delegate void LanguageChanged();
    public class LanguageManager
    {
        private LanguageInfo languageInfo = null;
        private AbFlexTrans.AbFlexTrans flex = null;
        private SettingsKeeper settingKeeper = null;
        /// <summary>
        /// Raised after a new language has been set and saved; handlers receive no arguments.
        /// </summary>
        public event LanguageChanged languageChanged;

        public LanguageManager(SettingsKeeper sk)
        {
            flex = new AbFlexTrans.AbFlexTrans();

            languageInfo = flex.GetLanguage(sk) ?? flex.GetBestLanguageAutoGuess() ?? flex.GetStandardLanguage();
            // The store is kept so later language changes can be saved; the change paths skip
            // saving when it is null.
            settingKeeper = sk;
        }

        /// <summary>
        /// Returns the display names in the order the library lists its languages.
        /// </summary>
        public List<String> GetSupportedLanguages()
        {
            List<string> list = new List<string>();
            foreach (LanguageInfo l in flex.AllLanguages)
            {
                list.Add(l.LanguageName);
            }

            return list;
        }

        /// <summary>
        /// An empty translation counts as missing; e.g. a missing key with default text A\r\nB
        /// written literally returns A, a newline, then B.
        /// </summary>
        public string GetTranslation(string key, string defaultValue)
        {
            if (languageInfo == null)
                return defaultValue.Replace(@"\r\n", Environment.NewLine);

            string s = languageInfo.GetEntry(key);
            if (string.IsNullOrEmpty(s))
                return defaultValue.Replace(@"\r\n", Environment.NewLine);

            return s.Replace(@"\r\n", Environment.NewLine);
        }

        public LanguageInfo LanguageInfo
        {
            get
            {
                return languageInfo;
            }
            set
            {
                // A null value is ignored; assigning the current language again still saves it and
                // raises the event, unlike CurrentLanguageName.
                if (value != null)
                {
                    if (flex != null && settingKeeper != null)
                    {
                        flex.SaveLanguage(settingKeeper, value);
                    }
                    languageInfo = value;
                    if (languageChanged != null)
                    {
                        languageChanged();
                    }
                }
            }
        }

        public string CurrentLanguageName
        {
            get
            {
                return languageInfo == null ? null : languageInfo.LanguageName;
            }
            set
            {
                // An unchanged name returns early, and a name matching no language leaves the
                // language unchanged with no event.
                if (languageInfo.LanguageName == value)
                    return;
                foreach (LanguageInfo l in flex.AllLanguages)
                {
                    if (l.LanguageName == value)
                    {
                        languageInfo = l;
                        if (flex != null && settingKeeper != null)
                        {
                            flex.SaveLanguage(settingKeeper, l);
                        }
                        if (languageChanged != null)
                        {
                            languageChanged();
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the cultureInfo normed string to the standard language.
        /// </summary>
        /// <returns>Culture info as string</returns>
        public string getCultureString()
        {
            // Returns null when no language is set.
            return languageInfo == null ? null : languageInfo.LanguageCultureString;
        }

        /// <summary>
        /// Sets the culture info.
        /// </summary>
        /// <param name="info">Complete culture string. e.g en-US</param>
        /// <returns>True if a culture info had been found, false if the assigned culture had not
        /// been found to that complete string or a lesser culture info. Then english will be set.</returns>
        public bool setCultureString(string info)
        {
            // The first pass needs the full culture string to match, e.g. "de-AT" matches only a
            // language whose culture string is "de-AT".
            foreach (LanguageInfo l in flex.AllLanguages)
            {
                if (l.LanguageCultureString == info)
                {
                    languageInfo = l;
                    if (flex != null && settingKeeper != null)
                    {
                        flex.SaveLanguage(settingKeeper, l);
                    }
                    if (languageChanged != null)
                    {
                        languageChanged();
                    }
                    return true;
                }
            }

            LanguageInfo englisch = null;
            // The second pass compares only the part before the first '-', so "de-AT" matches
            // culture name "de". English is noted during the same pass as a fallback.
            foreach (LanguageInfo l in flex.AllLanguages)
            {
                if (l.LanguageCultureName == info.Split('-')[0])
                {
                    languageInfo = l;
                    if (flex != null && settingKeeper != null)
                    {
                        flex.SaveLanguage(settingKeeper, l);
                    }
                    if (languageChanged != null)
                    {
                        languageChanged();
                    }
                    return true;
                }
                if (l.LanguageCultureName == "en")
                {
                    englisch = l;
                }
            }
            // English is made the active language, saved and announced; the call still returns false.
            if (englisch != null)
            {
                LanguageInfo = englisch;
                return false;
            }
            // With no English language in the list the active language stays unchanged and no
            // event is raised.
            return false;
        }
    }
}
