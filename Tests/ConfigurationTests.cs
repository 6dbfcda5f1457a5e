/*
 * Tests for Config, LanguageManager and SettingsKeeper. Tests that depend on Config's static start
 * run inside Fresh.Run, a new application domain, so each one sees statics initialised anew. Those
 * tests cover loading saved values, the single allowed SetSettings call and the refusal of every
 * later call. Others check how URLs follow language and tip type, and how a language is saved,
 * guessed or falls back to English. The rest check translation defaults and that typed settings
 * survive a new keeper.
 */
using System;
using System.Globalization;
using System.Threading;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using Configuration;
using Xunit;

namespace Tests
{
    public class ConfigurationTests
    {
        private static SettingsKeeper NewKeeper()
        {
            // A fresh GUID in the application name gives each keeper its own file, so these tests
            // never read each other's entries.
            return new SettingsKeeper(ManagerType.XML, "Test " + Guid.NewGuid(), true);
        }

        [Fact]
        public void StartLoadsSavedValuesAndSettersPersist()
        {
            // The values are written before Fresh.Run, so Config's static start in the new domain
            // finds and loads them.
            SettingsKeeper saved = new SettingsKeeper(ManagerType.XML, Config.ApplicationName, true);
            saved.SetEntry("UpdateDate", new DateTime(2026, 3, 4, 5, 6, 7));
            saved.SetEntry("UpdateCheck", false);
            saved.SetEntry("tipType", 0);

            // The expected text "2026-03-04 05:06:07 False 0 True" shows the stored date, the flag
            // and the tip type coming back, with a language already chosen.
            string loaded = (string)Fresh.Run(() => Fresh.Result(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}",
                Config.Update, Config.UpdateCheck, Config.TipType, Config.LanguageManager.LanguageInfo != null)));
            Assert.Equal("2026-03-04 05:06:07 False 0 True", loaded);

            // Each setter is expected to write through at once, which the keeper created below
            // verifies by reading the same file.
            Config.UpdateCheck = true;
            Config.SendDrivesAtError = true;
            // Setting TipType to null is expected to remove the "tipType" entry rather than store
            // an empty value.
            Config.TipType = null;
            SettingsKeeper reread = new SettingsKeeper(ManagerType.XML, Config.ApplicationName, true);
            Assert.True(reread.GetValue("UpdateCheck", false));
            Assert.True(reread.GetValue("SendDrivesAtError", false));
            Assert.Null(reread.GetEntry("tipType"));
        }

        [Fact]
        public void SetSettingsSetsTitleVersionAndUrlsOnce()
        {
            // Runs in a fresh domain because SetSettings is accepted only once per domain; the
            // second call below must throw.
            string result = (string)Fresh.Run(() =>
            {
                Config.License = AbCommons.Enums.LicenseTypeEnum.Professional;
                // The expected result pairs the arguments as German and English main, support and
                // tip URLs, then the advertising URLs, followed by the title suffix. With TipType
                // 5, German gives "t1_de" even though the next tip argument is null. With the
                // Professional license, the title is the application name plus " Pro".
                Config.SetSettings(Config.ApplicationName, "AFF", 3.0f, "m_de", "m_en", "s_de", "s_en", "t_en", "t1_de", null, "a_de", "a_en", "Pro");
                Config.LanguageManager.setCultureString("en-US");
                string en = Config.MainURL + " " + Config.SupportURL + " " + Config.TipURL + " " + Config.advertisingURL;
                Config.LanguageManager.setCultureString("de-DE");
                Config.TipType = 5;
                string de = Config.MainURL + " " + Config.SupportURL + " " + Config.TipURL + " " + Config.advertisingURL;
                string again = "";
                // A later call with other values is refused with the message
                // "Config.Settings.Exception" and changes nothing already set.
                try { Config.SetSettings("x", null, 1, "1", "2", "3", "4", "5", "6", "7", "8", "9", null); }
                catch (Exception e) { again = e.Message; }
                Fresh.Result(string.Join("|", Config.ApplicationTitle, Config.Affiliate, Config.Version, Config.ShowVersion, en, de, again));
            });
            Assert.Equal(Config.ApplicationName + " Pro|AFF|3|2014|m_en s_en t_en a_en|m_de s_de t1_de a_de|Config.Settings.Exception", result);
        }

        [Fact]
        public void SetSettingsRefusesAMissingUrlAndEveryLaterCall()
        {
            string result = (string)Fresh.Run(() =>
            {
                string first = "", second = "", before = Config.advertisingURL;
                // Leaving out the English advertising URL is refused with a message naming it.
                try { Config.SetSettings(null, null, 1, "m_de", "m_en", "s_de", "s_en", "t_en", "t1_de", "t2_de", "a_de", null, null); }
                catch (Exception e) { first = e.Message; }
                // Even a complete call is refused after a failed one, and the title and
                // advertising URL keep their earlier values.
                try { Config.SetSettings(null, null, 1, "m_de", "m_en", "s_de", "s_en", "t_en", "t1_de", "t2_de", "a_de", "a_en", null); }
                catch (Exception e) { second = e.Message; }
                Fresh.Result(first + "|" + second + "|" + (Config.ApplicationTitle == Config.ApplicationName) + "|" + (Config.advertisingURL == before));
            });
            Assert.Equal("AdvertisingURL_en is missing in settings!|Config.Settings.Exception|True|True", result);
        }

        [Fact]
        public void UrlsFollowLanguageAndTipType()
        {
            // German is chosen by culture string here; at 430 English is chosen by display name.
            Config.LanguageManager.setCultureString("de-DE");
            Assert.True(Config.isGerman);
            Config.TipType = 0;
            string firstTip = Config.TipURL;
            Config.TipType = 3;
            string secondTip = Config.TipURL;
            // A null tip type keeps the last tip URL, since TipURL still equals the one for type
            // 3.
            Config.TipType = null;
            Assert.Equal(secondTip, Config.TipURL);
            Assert.NotEqual(firstTip, secondTip);
            Assert.All(new[] { firstTip, secondTip, Config.SupportURL, Config.MainURL, Config.advertisingURL },
                url => Assert.StartsWith("http://www.vendor-de.example", url));

            // After the switch, every URL must start with the English host.
            Config.LanguageManager.CurrentLanguageName = "English";
            Assert.False(Config.isGerman);
            Config.TipType = 0;
            Assert.All(new[] { Config.TipURL, Config.SupportURL, Config.MainURL, Config.advertisingURL },
                url => Assert.StartsWith("http://www.vendor-en.example", url));
            Config.TipType = null;
        }

        [Fact]
        public void LanguageIsSavedOneElseGuessElseEnglish()
        {
            // The UI culture is changed below to drive the guess and is restored in finally, so
            // later tests see the original culture.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                SettingsKeeper keeper = NewKeeper();
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                // No language file matches French, so with nothing saved the result is the "en-US"
                // default.
                Assert.Equal("en-US", new LanguageManager(keeper).getCultureString());

                // "de-AT" has no file of its own, so the guess falls back to the two-letter
                // language and finds "de-DE".
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-AT");
                LanguageManager manager = new LanguageManager(keeper);
                Assert.Equal("de-DE", manager.getCultureString());

                int raised = 0;
                manager.languageChanged += () => raised++;
                // Changing the language raises languageChanged once and saves it; a new manager on
                // the same keeper reads "English" back.
                manager.CurrentLanguageName = "English";
                Assert.Equal(1, raised);
                Assert.Equal("English", new LanguageManager(keeper).CurrentLanguageName);

                // The language alone, "de", is accepted and raises the event a second time.
                Assert.True(manager.setCultureString("de"));
                Assert.Equal(2, raised);
                // Even with an English UI culture, a new manager shows "Deutsch", so a saved
                // choice wins over the guess.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                Assert.Equal("Deutsch", new LanguageManager(keeper).CurrentLanguageName);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }

        [Fact]
        public void CultureFallsBackToItsLanguageElseEnglish()
        {
            SettingsKeeper keeper = NewKeeper();
            LanguageManager manager = new LanguageManager(keeper);
            manager.setCultureString("en-US");
            int raised = 0;
            manager.languageChanged += () => raised++;

            // "de-AT" is accepted through its language "de" and returns true.
            Assert.True(manager.setCultureString("de-AT"));
            Assert.Equal("de-DE", manager.getCultureString());
            // An unknown culture returns false, yet it still switches to "en-US", raises the event
            // and saves it, as the new manager below shows.
            Assert.False(manager.setCultureString("xx-XX"));
            Assert.Equal("en-US", manager.getCultureString());
            Assert.Equal(2, raised);
            Assert.Equal("en-US", new LanguageManager(keeper).getCultureString());
        }

        [Fact]
        public void TranslationFallsBackToTheDefaultWithLineBreaks()
        {
            LanguageManager manager = new LanguageManager(NewKeeper());
            manager.setCultureString("de-DE");
            // A key present in the German file gives its text, not the default.
            Assert.Equal("Uhrzeit:", manager.GetTranslation("TorteTro.TorviRix.lblTime", "Time:"));
            // A missing key gives the default, with its literal "\r\n" turned into
            // Environment.NewLine.
            Assert.Equal("a" + Environment.NewLine + "b", manager.GetTranslation("No.Such.Key", @"a\r\nb"));
            Assert.Equal(new[] { "Deutsch", "English" }, manager.GetSupportedLanguages().ToArray());
        }

        [Fact]
        public void SettingsSurviveANewKeeper()
        {
            string name = "Test " + Guid.NewGuid();
            // Two keepers with the same name share a file, so the second one reads what the first
            // one saved.
            SettingsKeeper keeper = new SettingsKeeper(ManagerType.XML, name, true);
            DateTime date = new DateTime(2025, 12, 31, 23, 59, 58);
            keeper.SetEntry("text", "hello");
            keeper.SetEntry("number", 42);
            keeper.SetEntry("flag", true);
            keeper.SetEntry("date", date);
            keeper.SetEntry("gone", "x");
            keeper.RemoveEntry("gone");

            SettingsKeeper again = new SettingsKeeper(ManagerType.XML, name, true);
            Assert.Equal("hello", again.GetValue("text", "default"));
            Assert.Equal(42, again.GetValue("number", 0));
            Assert.True(again.GetValue("flag", false));
            // The date comes back equal because it was stored in round-trip "o" form.
            Assert.Equal(date, again.GetEntry("date").DateValue);
            Assert.Null(again.GetEntry("text").DateValue);
            Assert.Null(again.GetEntry("gone"));
            // "hello" cannot be read as int, so the FormatException yields the default 7.
            Assert.Equal(7, again.GetValue("text", 7));
            Assert.Equal("default", again.GetValue("missing", "default"));
        }
    }
}
