/*
 * Applies per-build branding and site URLs to the shared Config state, and loads stored user
 * options when the class is first used. SetSettings sets the affiliate, title, version and every
 * language URL, throwing on the first required URL that is empty. The static constructor runs
 * before any member of Config is used. It creates the settings store and the language manager,
 * detects the OS version and copies stored values into the backing fields that the properties in
 * the other part expose.
 */
using System;
using System.Windows;
using AbSettingsKeeper;

namespace Configuration
{
    public partial class Config
    {
        public static void SetSettings(string appTitle, string overrideAffiliate, float vers,
            string mURL_de, string mURL_en,
            string support_de, string support_en, string tip_en, string tip1_de, string tip2_de,
            string adv_de, string adv_en, string proAppender)
        {           
            // SetSettings may run only once per process; the counter setSettingsCalls is raised before
            // any check, so a call that throws on a missing URL still blocks every later call.
            if (setSettingsCalls != 0)
                throw new Exception("Config.Settings.Exception");
            setSettingsCalls++;
            
            // A null or empty value keeps the default affiliate.
            if (!string.IsNullOrEmpty(overrideAffiliate))
                affiliate = overrideAffiliate;
                   


            // Example: an empty appTitle with License set to Professional and proAppender "Pro"
            // gives ApplicationName followed by " Pro".
            if (!string.IsNullOrEmpty(appTitle))
                applicationTitle = appTitle;
            else
                applicationTitle = ApplicationName;

            if (License == AbCommons.Enums.LicenseTypeEnum.Professional && !string.IsNullOrEmpty(proAppender))
            {
                applicationTitle = applicationTitle + " " + proAppender;
            }

            version = vers;

            // URLs are assigned in order, so a throw leaves earlier fields replaced and later ones
            // at their defaults, and the raised counter prevents a retry.
            if (!string.IsNullOrEmpty(mURL_de))
            {
                mainURL_de = mURL_de;
            }
            else throw new Exception("CompanyUrl_de is missing in settings!");

            if (!string.IsNullOrEmpty(mURL_en))
            {
                mainURL_en = mURL_en;
            }
            else throw new Exception("CompanyUrl_en is missing in settings!");

            if (!string.IsNullOrEmpty(support_de))
            {
                supportURL_de = support_de;
            }
            else throw new Exception("ContactUrl_de is missing in settings!");

            if (!string.IsNullOrEmpty(support_en))
            {
                supportURL_en = support_en;
            }
            else throw new Exception("ContactUrl_en is missing in settings!");

            if (!string.IsNullOrEmpty(tip1_de))
            {
                tipURL_de = tip1_de;
            }
            else throw new Exception("Tip1_de is missing in settings!");

            // An empty second German tip URL falls back to the first one instead of failing.
            if (!string.IsNullOrEmpty(tip2_de))
            {
                tipURL_de2 = tip2_de;
            }
            else if (!string.IsNullOrEmpty(tip1_de))
            {
                tipURL_de2 = tip1_de;
            }
            else throw new Exception("Tip1_de and Tip2_de are missing in settings!");

            if (!string.IsNullOrEmpty(tip_en))
            {
                tipURL_en = tip_en;
            }
            else throw new Exception("Tip_en is missing in settings!");

            if (!string.IsNullOrEmpty(adv_de))
            {
                advertisingURL_de = adv_de;
            }
            else throw new Exception("AdvertisingURL_de is missing in settings!");

            if (!string.IsNullOrEmpty(adv_en))
            {
                advertisingURL_en = adv_en;
            }
            else throw new Exception("AdvertisingURL_en is missing in settings!");
        }

        //Startup:
        static Config()
        {
            // The store is XML-based and named after ApplicationName; the language manager
            // receives it so it can read and save the chosen language.
            SettingsKeeper = new SettingsKeeper(AbSettingsKeeper.Managers.ManagerType.XML, ApplicationName, true);
            LanguageManager = new LanguageManager(SettingsKeeper);

            IsVersionGraterXP = System.Environment.OSVersion.Version.Major > 5;

            //Laden der gespiecherten Werten, gefolgt von der Initialisierung der Standardwerten, falls nicht beim Laden der Werten geschehen war.
            if (SettingsKeeper != null)
            {
                var updateDateEntry = SettingsKeeper.GetEntry("UpdateDate");

                // A missing entry or a null date leaves update at the default DateTime.
                if (updateDateEntry != null)
                    if (updateDateEntry.DateValue != null)
                        update = (DateTime) updateDateEntry.DateValue;

                // Absent entries fall back to true for the update check and false for drive
                // sending.
                updateCheck = SettingsKeeper.GetValue("UpdateCheck", true);

                sendDrivesAtError = SettingsKeeper.GetValue("SendDrivesAtError", false);

                // Read as a string and parsed, so stored text "1" gives 1 and non-numeric text
                // gives null instead of failing startup.
                var savedTipType = SettingsKeeper.GetValue("tipType", (string)null);
                if (!string.IsNullOrEmpty(savedTipType))
                {
                    try
                    {
                        tipType = Int32.Parse(savedTipType);
                    }
                    catch (Exception)
                    {
                        tipType = null;
                    }
                }
            }

        }	
	}
    
}
