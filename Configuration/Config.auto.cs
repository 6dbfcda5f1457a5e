/*
 * Holds process-wide static application settings: title, version, license, language-dependent site
 * URLs and a few persisted user options. The URL getters pick a German or an English field by
 * checking whether the shared LanguageManager reports the culture name "de". TipURL also picks one
 * of two German URLs by TipType. Setters for the update date, update check, drive sending and tip
 * type write through to the shared SettingsKeeper when it is not null. The static constructor and
 * SetSettings in the other part of this class overwrite the field defaults set here.
 */
using System;
using System.Windows;
using System.IO;

namespace Configuration
{
    //this part is generated automatically

    public partial class Config
    {
        #region Variables

        public const string ApplicationName = "SSD Fresh";
        /// <summary>
        /// Set by the static constructor to true when the OS major version is greater than 5.
        /// </summary>
        public static bool IsVersionGraterXP = false;
		private static string affiliate = "SSD";
        private static string applicationTitle;

        public static readonly string MutexName = "Obrotia.SSDFresh";

        /// <summary>
        /// Both shared objects are created by the static constructor, yet several members below
        /// still check them for null before use.
        /// </summary>
        public static AbSettingsKeeper.SettingsKeeper SettingsKeeper = null;
        public static LanguageManager LanguageManager = null;

        /// <summary>
        /// SetSettings reads this to decide whether to append the professional suffix, so it must
        /// be assigned before SetSettings runs to affect the title.
        /// </summary>
        private static AbCommons.Enums.LicenseTypeEnum license = AbCommons.Enums.LicenseTypeEnum.None;
        
        #region URLs

        #region Mandant variablen

        /// <summary>
        /// Default URLs; SetSettings replaces each of them and throws if a required value is empty.
        /// </summary>
        private static string mainURL_de = @"http://www.vendor-de.example";
        private static string mainURL_en = @"http://www.vendor-en.example";
        private static string supportURL_de = @"http://www.vendor-de.example/kontakt.php";
        private static string supportURL_en = @"http://www.vendor-en.example/kontakt.php";

        private static string tipURL_de = @"http://www.vendor-de.example/buy/go.php?t=66&ctk=ssdfreshc1";
        private static string tipURL_de2 = @"http://www.vendor-de.example/buy/go.php?t=66&ctk=ssdfreshc2";
        private static string tipURL_en = @"http://www.vendor-en.example/buy/go.php?t=67";

        private static string advertisingURL_de = @"http://www.vendor-de.example/softads/ssdfresh.php";
        private static string advertisingURL_en = @"http://www.vendor-en.example/softads/ssdfresh.php";
        /// <summary>
        /// Null means no tip variant is stored; the static constructor loads it from the "tipType"
        /// settings entry.
        /// </summary>
        private static int? tipType = null;
        #endregion

        #endregion

        /// <summary>
        /// Counts SetSettings calls; any value other than 0 makes a further call throw.
        /// </summary>
        private static int setSettingsCalls = 0;

        public static string Affiliate
        {
            get
            {
                return affiliate;
            }
        }

        public static string ApplicationTitle
        {
            get { return applicationTitle; }

        }

        public static string advertisingURL
        {
            get
            {
                // Only the exact culture name "de" selects German; a null LanguageManager falls
                // back to English.
                if (LanguageManager != null && LanguageManager.LanguageInfo.LanguageCultureName == "de")
                {
                    return advertisingURL_de;
                }
                return advertisingURL_en;
            }
        }
        /// <summary>
        /// Lizenztyp
        /// </summary>
        public static AbCommons.Enums.LicenseTypeEnum License
        {
            get { return Config.license; }
            set { Config.license = value; }
        }

        /// <summary>
        /// tip typ
        /// </summary>
        public static int? TipType
        {
            get
            {
                return tipType;
            }
            set
            {
                // The field is assigned before the store write, and any exception is swallowed, so
                // the in-memory value changes even if saving fails.
                try
                {
                    tipType = value;
                    if (SettingsKeeper != null)
                    {
                        // A null value removes the stored entry, so the next start finds nothing
                        // and leaves tipType null.
                        if (tipType != null)
                            SettingsKeeper.SetEntry("tipType", (int)tipType);
                        else
                            SettingsKeeper.RemoveEntry("tipType");
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        ///     Gets the flag indicating whether the current language is german
        /// </summary>
        public static bool isGerman
        {
            get
            {
                return (LanguageManager != null && LanguageManager.LanguageInfo.LanguageCultureName == "de");
            }
        }

        /// <summary>
        ///     Gets the url to the assigned tip site
        /// </summary>
        public static string TipURL
        {
            get
            {
                if (isGerman)
                {
                    // Comparing the nullable TipType with 0 is false for null, so null or 1 gives
                    // the second German URL and only 0 gives the first.
                    if (TipType == 0)
                        return tipURL_de;
                    return tipURL_de2;
                }
                return tipURL_en;
            }
        }

        /// <summary>
        ///     Gets the url to the assigned support site
        /// </summary>
        public static string SupportURL
        {
            get
            {
                if (isGerman)
                    return supportURL_de;
                return supportURL_en;
            }
        }

        /// <summary>
        ///     Gets the url to the assigned main site
        /// </summary>
        public static string MainURL
        {
            get
            {
                if (isGerman)
                    return mainURL_de;

                return mainURL_en;
            }
        }

        public static string PathToAppFolder
        {
            get 
            {
                // The folder is created on demand whenever it is missing, so the log and backup
                // paths built on it point into a folder that existed when the path was read.
                string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Obrotia\\SSD Fresh";
                if (!Directory.Exists(appFolder))
                {
                    Directory.CreateDirectory(appFolder);
                }
                return appFolder; 
            }
        }

        public static string PathToLogFile
        {
            get
            {
                return Path.Combine(Config.PathToAppFolder, "SSDFreshLog.txt");
            }
        }

        public static string PathToBackupFile
        {
            get
            {
                return Path.Combine(Config.PathToAppFolder, "Backup.backup");
            }
        }

        #region Version


        private static float version = 0;
        public static decimal Version
        {
            get
            {
                return (Convert.ToDecimal(version));
            }
        }
        public static decimal ShowVersion
        {
            get
            {
                // Adds 2011 to the stored number, e.g. a version of 3 shows as 2014 and 1.5 as
                // 2012.5.
                return Convert.ToDecimal(version) + 2011;
            }
        }
        public static float fVersion
        {
            get
            {
                return version;
            }
        }
        #endregion

        public static DateTime Update
        {
            get
            {
                return update;
            }
            set
            {
                // The store is written before the field, so if SetEntry throws the field keeps its
                // old value, unlike TipType which swallows errors.
                if (SettingsKeeper != null)
                    SettingsKeeper.SetEntry("UpdateDate", value);

                update = value;
            }
        }
        public static bool UpdateCheck
        {
            get { return updateCheck; }
            set
            {
                //Speichern des ausgewählten Wertes beim Ändern
                if (SettingsKeeper != null)
                    SettingsKeeper.SetEntry("UpdateCheck", value);

                updateCheck = value;
            }
        }

        /// <summary>
        ///     Flag used to indicate that the application should be shutdown
        /// when quitting SSDFresh.(windows shuts down)
        /// </summary>
        public static bool Shutdown = false;

        /// <summary>
        /// Gibt an ob sämtliche Festplatten an Obrotia zwecks BDE versendet werden sollen.
        /// </summary>
        public static bool SendDrivesAtError
        {
            get
            {
                return sendDrivesAtError;
            }
            set
            {
                if (SettingsKeeper != null)
                    SettingsKeeper.SetEntry("SendDrivesAtError", value);

                sendDrivesAtError = value;
            }
        }

        /// <summary>
        /// Backing fields keep these defaults only when the static constructor finds no stored
        /// entry.
        /// </summary>
        private static DateTime update;
        private static bool updateCheck = true;
        private static bool sendDrivesAtError = false;

        #endregion
    }

}
