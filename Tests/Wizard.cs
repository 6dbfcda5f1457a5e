/*
 * Hosts a TorviRix scheduler control in a shown form so tests can drive its pages by control name.
 * The constructor sets the scheduler up for a fixed program path and a unique task name and
 * connects it to a fresh XML settings keeper. ToTimeplan followed by Finish or CreateShowsMessage
 * clicks through the pages. Dispose closes the form and removes the job registered under TaskName.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using TorviRix;

namespace Tests
{
    /// <summary>
    /// The scheduler wizard in a shown Form, set going as a program does, driven by its controls' names.
    /// </summary>
    sealed class Wizard : IDisposable
    {
        public const string Program = "/usr/bin/cleaner";
        public readonly string TaskName = "Task " + Guid.NewGuid();
        public readonly SettingsKeeper Keeper = new SettingsKeeper(ManagerType.XML, "Test " + Guid.NewGuid(), true);
        public readonly TorviRix.TorviRix Control = new TorviRix.TorviRix { Dock = DockStyle.Fill };
        private readonly Form form = new Form();

        public Wizard()
        {
            form.Controls.Add(Control);
            form.Show();
            Control.InitializeScheduler(Program, TaskName, "--clean", new AbFlexTrans.AbFlexTrans().GetStandardLanguage(), "Explanation", "Plan it");
            Control.EnableSettingsKeeper(Keeper, "Scheduled", "Priority");
        }

        public ScheduleTask Task
        {
            get { return new ScheduleTask(Program, TaskName, null); }
        }

        public T Find<T>(string name) where T : System.Windows.Forms.Control
        {
            // Find searches nested controls too. It throws IndexOutOfRangeException when no
            // control has the name, and InvalidCastException when the control is of another type.
            return (T)Control.Controls.Find(name, true)[0];
        }

        public void Click(string button)
        {
            Find<Button>(button).PerformClick();
        }

        /// <summary>From the welcome page to the time plan page, 0 daily and 1 weekly.</summary>
        public void ToTimeplan(int plan)
        {
            Click("btnWelcomeNext");
            Click("btnFirstNext");
            Find<DevExpress.XtraEditors.RadioGroup>("radioGroupTimeplan").SelectedIndex = plan;
            Click("btnTimeplan1Next");
        }

        public void Finish(DateTime time)
        {
            Find<DevExpress.XtraEditors.TimeEdit>("timeEdit1").EditValue = time;
            Click("btnTimeplan2Next");
            Click("btnCreateSchedule");
        }

        /// <summary>Clicks Create on the last page; tells whether a message box opened, and closes it.</summary>
        public bool CreateShowsMessage()
        {
            bool shown = false;
            // A WinForms Timer ticks on this thread only while messages are pumped, for example by
            // the modal loop of a message box that a click opens. Every 100 ms it closes any form
            // other than the wizard's, so the click can return.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (box != null)
                    {
                        shown = true;
                        box.Close();
                    }
                };
                timer.Start();
                Click("btnTimeplan2Next");
                // If no box opens, the clicks return without pumping, the timer never ticks, and
                // shown stays false; the using block then disposes the timer.
                Click("btnCreateSchedule");
            }
            return shown;
        }

        public void Dispose()
        {
            form.Dispose();
            ScheduleTask.RemoveJobFromScheduler(TaskName);
        }
    }
}
