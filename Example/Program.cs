/*
 * Runs one instance of a Windows Forms program. A process lock tells a later instance to send an
 * activation message to the first one and quit. The first instance builds a form around the
 * TorviRix scheduler control, feeds it translated texts from the configured language manager and
 * binds it to the settings keeper. It then logs its start and installs a message filter for
 * messages from later instances before running the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Configuration;
using MyLog;
using TalbeNia;

namespace Example
{
    /// <summary>
    /// Shows the parts together: the process lock, the scheduler wizard in the configured language,
    /// the log, and the receiver of a second instance's messages.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The lock is disposed only after Application.Run returns, so it is held for the whole
            // time the form is open.
            using (ProcessLock processLock = new ProcessLock(Config.MutexName))
            {
                if (processLock.AlreadyExists)
                {
                    MessageSender.sendActivateToFirstInstance();
                    return;
                }

                LanguageManager languages = Config.LanguageManager;
                Form form = new Form { Text = Config.ApplicationName, ClientSize = new Size(840, 590) };
                TorviRix.TorviRix scheduler = new TorviRix.TorviRix { Dock = DockStyle.Fill };
                form.Controls.Add(scheduler);
                scheduler.InitializeScheduler(Application.ExecutablePath, Config.ApplicationName, "/scheduled", languages.LanguageInfo,
                    languages.GetTranslation("TorteTro.TorviRix.lblSchedulerExplanation", ""),
                    languages.GetTranslation("TorteTro.TorviRix.btnWelcomeNext", ""));
                // The two strings name the settings keys the scheduler control reads and writes.
                scheduler.EnableSettingsKeeper(Config.SettingsKeeper, "Scheduled", "SchedulePriority");
                scheduler.timePlannedTaskCreated += next => Logging.Log("Next planned run: " + next);
                // ExampleTests expects exactly this line, for example the application name
                // followed by " started in English", as the log's whole content.
                Logging.Log(Config.ApplicationName + " started in " + languages.CurrentLanguageName);

                // The filter is added before Application.Run, so it sees messages from the first
                // pass of the message loop.
                Application.AddMessageFilter(new MessageReceiver(form));
                Application.Run(form);
            }
        }
    }
}
