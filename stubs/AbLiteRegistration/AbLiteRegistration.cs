// Stand-in for the vendor's registration service and its client. The registration is a licence
// check and stays in force: every question to the service is answered no.
using System;
using System.IO;
using AbCommons.Internet;
using AbFlexTrans;
using AbSettingsKeeper;

namespace AbLiteRegistration
{
    public enum RegistrationCodeQualifier
    {
        VALID,
        INVALID,
        UNKNOWN,
        NO_INTERNET
    }

    public class AbUserInfo
    {
        public string abid;
        public string email;
        public string firstName;
        public string lastName;
    }

    public static class UserInfoHelper
    {
        /// <summary>
        /// Saves the given info, unless readOnly, in the vendor's folder of the user's local
        /// application data (or in folder), and returns what the file holds, or null.
        /// </summary>
        public static AbUserInfo SetAndReturnUserInfoFromObrotiaFolderFile(AbUserInfo userInfo, bool readOnly, string folder)
        {
            string file = Path.Combine(folder ?? Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obrotia"), "UserInfo.txt");
            if (userInfo != null && !readOnly)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllLines(file, new[] { userInfo.abid, userInfo.email, userInfo.firstName, userInfo.lastName });
            }
            if (!File.Exists(file))
                return null;
            string[] lines = File.ReadAllLines(file);
            return new AbUserInfo { abid = lines[0], email = lines[1], firstName = lines[2], lastName = lines[3] };
        }
    }

    public class LiteRegistrationManager
    {
        private const string RegistrationKey = "AbLiteRegistration.Registered";
        private readonly SettingsKeeper settingsKeeper;
        private readonly LanguageInfo language;

        public LiteRegistrationManager(SettingsKeeper settingsKeeper, LanguageInfo language)
        {
            this.settingsKeeper = settingsKeeper;
            this.language = language;
            UniqueKey = Guid.NewGuid().ToString("N");
            UserInfo = UserInfoHelper.SetAndReturnUserInfoFromObrotiaFolderFile(null, true, null) ?? new AbUserInfo();
        }

        public AbUserInfo UserInfo { get; set; }

        public string UniqueKey { get; private set; }

        public bool IsRegistered()
        {
            return false;
        }

        public bool IsRegisteredInNewsletter(string email)
        {
            return false;
        }

        public bool CallCheckRegPhp(string email, string appName)
        {
            return false;
        }

        public bool CallCheckRegPhp(string email, string appName, string uniqueKey)
        {
            return false;
        }

        public RegistrationCodeQualifier RequestRegistrationEmailWithActivationLink(AbUserInfo userInfo)
        {
            return RegistrationCodeQualifier.INVALID;
        }

        public bool Register(string code)
        {
            return false;
        }

        /// <summary>Empty for a good address, else the language's text for an invalid one.</summary>
        public string EmailInvalidFeedback(string email)
        {
            if (string.IsNullOrWhiteSpace(email) || !InternetTools.IsEmailValidRegex(email) || InternetTools.IsEmailSpam(email))
                return language.GetEntry("AbCore.AbNewsletterAbo.InvalidEmail");
            return string.Empty;
        }

        public void DoRegisterInSettingsKeeper()
        {
            settingsKeeper.SetEntry(RegistrationKey, true);
        }

        public void DoUnRegisterInSettingsKeeper()
        {
            settingsKeeper.RemoveEntry(RegistrationKey);
        }
    }
}
