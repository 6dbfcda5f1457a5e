/*
 * Runs a WPF registration dialog that tries, in order, to recognise the entered email as already
 * active, as already registered for this app, or else to request an activation mail and poll until
 * its link is clicked. Network calls run as thread-pool work items, and every UI change is handed
 * back through the application dispatcher. A static cancel flag is set by the cancel button and on
 * closing, and is checked between background steps and on each poll tick. Success through the
 * email checks, the polling or the code button ends in ShowRegisteredSuccessfully, which records
 * the registration and closes the window four seconds later; the unlock button closes at once
 * instead.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AbSettingsKeeper;
using AbLiteRegistration;
using AbFlexTrans;
using AbCommons.Internet;

namespace AbWpfRegistration
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public string ApiUrl = "https://www.vendor.example//checkreg.php";
        private LanguageInfo     m_lang;
        private SettingsKeeper   m_settingsKeeper;
        private LiteRegistrationManager m_lrm;
        private string m_appName;
        /// <summary>
        /// Set to true by ShowRegisteredSuccessfully and by a valid unlock code; it is public so
        /// that code holding the window can read the outcome.
        /// </summary>
        public bool RegistrationValid { get; set; }
        /// <summary>
        /// Created only after an activation mail was requested; it ticks every 2000 ms on a
        /// thread-pool thread until Change(-1, -1) stops it on success or cancel.
        /// </summary>
        Timer pollingTimer;
        Timer closeMeTimer;
        /// <summary>
        /// Starts as the manager's stored user. The register click replaces it with a new object
        /// built from the form and the stored abid, so background steps and poll ticks use the
        /// address that was submitted.
        /// </summary>
        private AbUserInfo CurrentUser;

        const string AbApiUrl = "https://www.vendor.example/";
        /// <summary>
        /// Static, so every window instance shares this one flag. CallCheckRegPhp resets it to
        /// false after it has stopped the timer.
        /// </summary>
        private static bool cancel;

        public MainWindow(LiteRegistrationManager lrm, LanguageInfo lang, SettingsKeeper settingsKeeper, string appName)
        {
            m_appName = appName;
            RegistrationValid = false;
            m_lrm = lrm;
            m_lang = lang;
            m_settingsKeeper = settingsKeeper;
            CurrentUser = m_lrm.UserInfo;
            // InitializeComponent must run before InitLanguage and the visibility settings below,
            // because the named controls exist only after it.
            InitializeComponent();
            InitLanguage();
            circularProgressBar.Visibility = Visibility.Hidden;
            m_waitingUntilLinkClicked.Visibility = Visibility.Hidden;
            gridUnlockCode.Visibility = Visibility.Hidden;
            imageCheckIcon.Visibility = Visibility.Hidden;
            buttonCancel.Visibility = Visibility.Hidden;
            m_unlockingText.FontSize = 14;
            m_unlockCodeText.FontSize = 14;
            // While registered, the heading gets a different text, and its MouseUp handler calls
            // DoUnRegisterInSettingsKeeper.
            if (IsRegistered())
            {
                    m_headingRegister.Text = "Already Registered! Click on this to unregister!";
            }
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            m_email.Text = CurrentUser.email;
            m_firstName.Text = CurrentUser.firstName;
            m_lastName.Text = CurrentUser.lastName;
            textBlockFeedbackEmail.Text = String.Empty;
            circularProgressBar2.Visibility = Visibility.Hidden;
            m_infoText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.Intro");
            m_firstName.Focus();
            // Filling the three boxes above can raise their TextChanged handlers, which set
            // textHasChanged. Clearing it here lets the automatic lookup on the next line run for
            // the stored address.
            textHasChanged = false;
            LookForPreviousRegistration(CurrentUser.email);
        }

        /// <summary>
        /// Checks the stored address without any click, first against the newsletter and then
        /// through the registration server. textHasChanged is read again after each slow call, so a
        /// result for an address the user has since edited is dropped and does not overwrite the
        /// form.
        /// </summary>
        private void LookForPreviousRegistration(string email)
        {
            // If the user has typed, or the address is blank, fails the regex or counts as spam,
            // no lookup runs and the intro text is restored.
            if (textHasChanged ||  
                String.IsNullOrWhiteSpace(email) ||
                !InternetTools.IsEmailValidRegex(email) ||
                InternetTools.IsEmailSpam(email))
            {
                if (m_infoText == null)
                    return;
                m_infoText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.Intro");
                circularProgressBar2.Visibility = Visibility.Hidden;
                return;
            }
            System.Threading.ThreadPool.QueueUserWorkItem((Object b) =>
            {
                if (m_lrm.IsRegisteredInNewsletter(email))
                {
                    if (textHasChanged) return;
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (m_infoText != null)
                        {
                            m_infoText.Visibility = Visibility.Visible;
                            m_infoText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Success.KnownCustomer");
                        }
                        // The first argument true records the registration through the manager.
                        // This call also starts the four-second auto-close.
                        ShowRegisteredSuccessfully(true, false);
                    }));
                    return;
                } 
                // If this call succeeds, CallCheckRegPhp has already dispatched
                // ShowRegisteredSuccessfully itself. The block below only sets the
                // already-registered texts.
                if (!textHasChanged &&
                    CallCheckRegPhp(true))
                {
                    if (textHasChanged) return;
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (m_infoText != null && m_waitingUntilLinkClicked != null)
                        {
                            m_infoText.Visibility = Visibility.Visible;
                            m_infoText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Success.AlreadyRegisteredForProduct");
                            m_waitingUntilLinkClicked.Visibility = Visibility.Visible;
                            m_waitingUntilLinkClicked.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Success.AlreadyRegisteredForProduct");
                        }
                      }));
                }
            });
        }

        private void InitLanguage()
        {
            this.Title = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Window.Title");
            m_infoText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.Intro.CheckingForAutomaticInternetActivation");
            m_headingRegister.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.Heading1");
            m_emailText.Text = m_lang.GetEntry("AbCore.AbNewsletterAbo.EmailText");
            m_firstNameText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.FirstName");
            m_lastNameText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.LastName");
            this.m_registerButtonNew.Content = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Button.Register");
            this.buttonCode.Content = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Button.RegisterUsingKey");
            m_waitingUntilLinkClicked.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.WaitingUntilOpenMailClick");
            m_unlockCodeText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.Code");
            m_unlockingText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.UnlockingTextRequestSupport");
            buttonCancel.Content = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Button.Cancel");
            m_link.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Link.NoInternetConnection");
        }

        public bool IsRegistered()
        {
            return m_lrm.IsRegistered();
        }


        /// <summary>
        /// Register flow. It validates the address, freezes the form, then on a worker thread tries
        /// three lookups in turn. The cancel flag is checked between each pair of network steps, so
        /// Cancel stops later steps, but a request already running still finishes.
        /// </summary>
        private void m_registerButton_Click(object sender, RoutedEventArgs e)
        {
            cancel = false;
            // With true, an invalid address also shows its feedback text and puts focus back in
            // the email box.
            if (!CheckIsEmailOkayAndSetFeedback(true))
                return;
            // m_email_TextChanged keeps this button enabled only while the box is empty or matches
            // the email regex.
            if (m_registerButtonNew.IsEnabled)
            {
                // Keeps the stored abid and takes name and email from the form. A new object is
                // built, so m_lrm.UserInfo is not changed until SaveUpdatedUserInfoToFile runs.
                CurrentUser = new AbUserInfo { abid = m_lrm.UserInfo.abid, email = m_email.Text, firstName = m_firstName.Text, lastName = m_lastName.Text };
                grid1.IsEnabled = false;
                buttonCancel.Visibility = Visibility.Visible;
                this.Cursor = Cursors.Wait;
                circularProgressBar.Visibility = Visibility.Visible;
                gridUnlockCode.Visibility = Visibility.Hidden;
                m_unlockCode.Visibility = Visibility.Visible;
                m_infoText.Visibility = Visibility.Hidden;
                System.Threading.ThreadPool.QueueUserWorkItem((Object b) =>
                {
                    if (cancel) return;

                    // maybe the new abidsystem knows an abid for this email address
                    var url = "https://vendor.example/k/api.do?action=isActive&email=" + Uri.EscapeDataString(CurrentUser.email ?? String.Empty);
                    var isActiveResult = InternetTools.DownloadURL(url);

                    // An empty or null reply is treated as a failed request. DoCancel then
                    // re-enables the form.
                    if (string.IsNullOrEmpty(isActiveResult))
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            textBlockFeedbackEmail.Text = m_lang.GetEntry("AbCore.AbBugReporter.failure");
                            this.DoCancel();
                        }));
                        return;
                    }

                    // The reply is trimmed and lower-cased, then searched for "true". For example,
                    // " TRUE\n" counts as active.
                    if (isActiveResult.Trim().ToLower().Contains("true"))
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.SaveUpdatedUserInfoToFile();
                            this.ShowRegisteredSuccessfully(true, false);
                            m_infoText.Visibility = Visibility.Visible;
                            m_infoText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Success.KnownCustomer");
                        }));
                        return ;
                    }

                    if (cancel)
                        return ; 

                    // old AbIdSystem
                    if (this.CallCheckRegPhp(true))
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            m_infoText.Visibility = Visibility.Visible;
                            m_infoText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Success.AlreadyRegisteredForProduct");
                            m_waitingUntilLinkClicked.Visibility = Visibility.Visible;
                            m_waitingUntilLinkClicked.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Success.AlreadyRegisteredForProduct");
                        }));
                        return;
                    }

                    if (cancel)
                        return;
                    RegistrationCodeQualifier registrationWorks;
                    // This runs on the worker thread. Only the returned qualifier is passed to the
                    // dispatcher below.
                    registrationWorks = m_lrm.RequestRegistrationEmailWithActivationLink(CurrentUser);
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // VALID and UNKNOWN both fall through to saving the user and starting the
                        // poll timer. NO_INTERNET and any other result save the user and return
                        // without polling.
                        if (registrationWorks == RegistrationCodeQualifier.VALID)
                        {
                            this.ShowRegisteredSuccessfully(true, false);
                        }
                        else if (registrationWorks == RegistrationCodeQualifier.UNKNOWN)
                        {
                            var result = MessageBox.Show(m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.RequestValid.Notify"));
                            m_infoText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.RequestValid.Notify");
                            Console.WriteLine(result);
                        }
                        else if (registrationWorks == RegistrationCodeQualifier.NO_INTERNET)
                        {
                            textBlockFeedbackEmail.Text = m_lang.GetEntry("AbCore.AbNewsletterAbo.NeedInternetAccessToRegister");
                            SaveUpdatedUserInfoToFile();
                            return;
                        }
                        else
                        {
                            SaveUpdatedUserInfoToFile();
                            MessageBox.Show(m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.RequestInvalid") + "\n" + m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.SupportEmail"));
                            return;
                        }
                        this.SaveUpdatedUserInfoToFile();
                        m_waitingUntilLinkClicked.Visibility = Visibility.Visible;
                        // The method group binds to the object overload, which matches
                        // TimerCallback. The first tick comes after 2000 ms and then every 2000
                        // ms, each one asking the server with the manager's UniqueKey.
                        pollingTimer = new Timer(this.CallCheckRegPhp, null, 2000, 2000);
                    }));
                });
            }
            else 
            {
                MessageBox.Show(m_lang.GetEntry("AbCore.AbNewsletterAbo.InvalidEmail"));
            }
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// With no argument, the three form fields are copied into the manager's existing UserInfo;
        /// otherwise the given object replaces it. Either way the result is then written out
        /// through UserInfoHelper.
        /// </summary>
        private void SaveUpdatedUserInfoToFile(AbUserInfo ui = null)
        {
            if (ui == null)
            {
                m_lrm.UserInfo.email = m_email.Text;
                m_lrm.UserInfo.firstName = m_firstName.Text;
                m_lrm.UserInfo.lastName = m_lastName.Text;
            }
            else
            {
                m_lrm.UserInfo = ui;
            }
            UserInfoHelper.SetAndReturnUserInfoFromObrotiaFolderFile(m_lrm.UserInfo, false, null);
        }

        /// <summary>
        /// Entry point for pollingTimer ticks. It always calls the bool overload with false, which
        /// selects the three-argument server check.
        /// </summary>
        public void CallCheckRegPhp(object firstCall)
        {
            this.CallCheckRegPhp(false);
        }

        /// <summary>
        /// Runs on worker threads, both from the register flow and from timer ticks. It returns
        /// false without asking the server while cancel is set. Otherwise it stops polling and
        /// shows success when the server confirms the address.
        /// </summary>
        public bool CallCheckRegPhp(bool firstCall)
        {
            if (cancel)
            {
                // The timer is stopped and the flag cleared on the UI thread. Resetting cancel
                // here means a later register click starts with a clear flag even if no new click
                // sets it first.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (pollingTimer != null)
                    {
                        pollingTimer.Change(-1, -1);
                    }
                    cancel = false;
                }));
                return false;
            }
            bool isRegistered = false;
            if (CurrentUser != null)
            {
                // firstCall true sends email and app name only. Polling (false) also passes
                // m_lrm.UniqueKey.
                isRegistered = firstCall ? m_lrm.CallCheckRegPhp(this.CurrentUser.email, this.m_appName) : m_lrm.CallCheckRegPhp(this.CurrentUser.email, this.m_appName, m_lrm.UniqueKey);
            }
            if (isRegistered)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (pollingTimer != null)
                    {
                        pollingTimer.Change(-1, -1);
                    }
                    ShowRegisteredSuccessfully(true, true);
                }));
            }
            return isRegistered;
        }

        /// <summary>
        /// Can be reached from several dispatched callbacks, so each control is null-checked before
        /// use. It switches the form to its done state and, when asked, records the registration in
        /// the settings through the manager.
        /// </summary>
        private void ShowRegisteredSuccessfully(bool setRegisteredInSettingsKeeper, bool addToNewsletter)
        {
            this.RegistrationValid = true;
            if (buttonCancel != null) buttonCancel.Visibility = Visibility.Hidden;
            if (circularProgressBar != null) circularProgressBar.Visibility = Visibility.Hidden;
            if (gridUnlockCode != null) gridUnlockCode.Visibility = Visibility.Hidden;
            if (imageCheckIcon != null) imageCheckIcon.Visibility = Visibility.Visible;
            if (m_waitingUntilLinkClicked != null) m_waitingUntilLinkClicked.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.ThanksForActivating");
            if (m_unlockingText != null) m_unlockingText.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.UnlockingText");
            if (setRegisteredInSettingsKeeper && m_lrm != null)
            {
                m_lrm.DoRegisterInSettingsKeeper();
            }
            if (gridUnlockCode != null) gridUnlockCode.Visibility = Visibility.Hidden;

            // close me automatically after 4sec
            closeMeTimer = new Timer(closeMeTimerTick, null, 4000, 4000);
        }

        /// <summary>
        /// Timer callbacks run on a thread-pool thread, so Close is dispatched to the UI thread.
        /// The timer is stopped first so the 4000 ms period does not fire again.
        /// </summary>
        private void closeMeTimerTick(object state)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                closeMeTimer.Change(-1, -1);
                this.Close();
            }));
        }

        private void m_unlockButton_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            // The code is trimmed before checking. On success the window closes at once, without
            // the four-second delay.
            var isValid = m_lrm.Register(m_unlockCode.Text.Trim());
            if (!isValid)
            {
                MessageBox.Show(m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Message.Code.Invalid"));
            }
            else
            {
                MessageBox.Show(m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Message.Code.Valid"));
                this.RegistrationValid = true;
                this.Close();
            }
            this.Cursor = Cursors.Arrow;
        }

        private void m_email_TextChanged(object sender, TextChangedEventArgs e)
        {
            textHasChanged = true;
            // Live checking starts only after the email box has lost focus once. m_email_LostFocus
            // sets that flag.
            if (m_emailTextLostForcusFirstTime)
            {
                CheckIsEmailOkayAndSetFeedback();
            }
            // An empty box also enables the button. The click then decides through
            // EmailInvalidFeedback.
            m_registerButtonNew.IsEnabled = InternetTools.IsEmailValidRegex(m_email.Text) || String.IsNullOrEmpty(m_email.Text);
        }

        private bool CheckIsEmailOkayAndSetFeedback(bool whileButtonPressed = false)
        {
            var emailInvalidFeedback = this.m_lrm.EmailInvalidFeedback(this.m_email.Text);
            // The manager returns feedback text for a bad address; null, empty or whitespace
            // feedback means the address is valid.
            var emailIsValid = String.IsNullOrWhiteSpace(emailInvalidFeedback);
            if (whileButtonPressed)
            {
                // When the address is valid, the feedback is blank, so this clears any older
                // message.
                textBlockFeedbackEmail.Text = emailInvalidFeedback;
                if (!emailIsValid)
                {
                    Keyboard.Focus(m_email);
                }
            }
            return emailIsValid;
        }

        private void m_text_MouseEnter(object sender, MouseEventArgs e)
        {
            m_link.FontSize = 14;
            this.Cursor = Cursors.Hand;
        }

        private void m_text_MouseLeave(object sender, MouseEventArgs e)
        {
            m_link.FontSize = 12;
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Hides the link and the spinner and shows the unlock-code grid, the way to register
        /// without the email flow.
        /// </summary>
        private void m_text_MouseUp(object sender, MouseButtonEventArgs e)
        {
            m_link.Visibility = Visibility.Hidden;
            circularProgressBar.Visibility = Visibility.Hidden; ;
            gridUnlockCode.Visibility = Visibility.Visible;
        }

        private void buttonCode_Click(object sender, RoutedEventArgs e)
        {
            // On success, ShowRegisteredSuccessfully shows the done state and closes the window
            // after four seconds.
            if (m_lrm.Register(m_unlockCode.Text))
            {
                m_waitingUntilLinkClicked.Text = m_lang.GetEntry("AbCore.AbLiteRegistrationGUI.Label.UnlockingText");
                ShowRegisteredSuccessfully(true, false);
            }
        }

        private void m_headingRegister_MouseUp(object sender, MouseButtonEventArgs e)
        {
            m_lrm.DoUnRegisterInSettingsKeeper();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DoCancel();
        }

        /// <summary>
        /// Sets the shared flag and stops polling, then gives the form back to the user. Background
        /// work notices the flag at its next check, not at once.
        /// </summary>
        private void DoCancel()
        {
            cancel = true;
            if (pollingTimer != null)
            {
                pollingTimer.Change(-1, -1);
            }
            grid1.IsEnabled = true;
            buttonCancel.Visibility = Visibility.Hidden;
            this.Cursor = Cursors.Arrow;
            circularProgressBar.Visibility = Visibility.Hidden;
        }

        bool m_emailTextLostForcusFirstTime;

        private void m_email_LostFocus(object sender, RoutedEventArgs e)
        {
            m_emailTextLostForcusFirstTime = true;
        }

        private void m_unlockingText_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Picks the contact page by the UI culture: cultures starting with "de" get one page,
            // all others get the second.
            InternetTools.OpenURL(this.m_lang.LanguageCultureString.StartsWith("de") ? "http://www.vendor.example/kontakt.php" : "http://www.vendor-intl.example/kontakt.php");
        }

        bool textHasChanged = false;

        private void m_firstName_TextChanged(object sender, TextChangedEventArgs e)
        {
            textHasChanged = true;
        }

        private void m_lastName_TextChanged(object sender, TextChangedEventArgs e)
        {
            textHasChanged = true;
        }

        /// <summary>
        /// Setting cancel makes the next poll tick stop pollingTimer and skip the server call, and
        /// it stops pending steps of the register flow at their next check.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            cancel = true;
        }
    }
}
