using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;

using Microsoft.Win32.TaskScheduler;

using AbFlexTrans;
using AbSettingsKeeper;
using TorviRix.Helper;

namespace TorviRix
{
    public partial class TorviRix : DevExpress.XtraEditors.XtraUserControl
    {
        // Use the log4net library (logging class)
        private static readonly ILog log = LogManager.GetLogger("AbFlexTransLogger");
        // language-object, for language-specific output
        private LanguageInfo language = null;
        private string langSpecificDescription = null;
        private string langFireButton = null;
        // settingsKeeper StringList
        private SettingsKeeper settingsKeeper = null;
        private string schedulerSettingsKey = null;
        private string prioritySettingsKey = null;
        // recurrence info to manage the recurrence of the appointment
        private RecurrenceInfo rinfo;
        // appointment, which covers the recurrent events
        private Appointment appointment;
        // a copy of the appointment to define the recurences of it
        private Appointment patternCopy;
        // controller to control the recurrence info
        private AppointmentFormController controller;
        // the chosen recurrenceControl 
        private RecurrenceControlBase currentRecurrenceControl;
        // if an appointment is already added to the schedule
        private bool appointmentAdded;
        // scheduleTask to create and remove scheduleTasks
        private ScheduleTask scheduleTask;
        // the applicationPath to run the task
        private string applicationPath;
        // additional logon task if logon event was chosen
        private ScheduleTask logonScheduleTask = null;

        /// <summary>
        /// blank constructor
        /// </summary>
        public TorviRix()
            : base()
        {
            InitializeComponent();
            
            // deactivate headers to navigate only by back and next buttons
            this.tabControlScheduler.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;

            // get the first day of the week of the scheduler
            weeklyRecurrenceControl1.FirstDayOfWeek = schedulerControl1.OptionsView.FirstDayOfWeek;

            // set current time 
            schedulerControl1.Start = System.DateTime.Now;
            // The time editor shows only HH:mm, but the full DateTime, including today's date,
            // becomes the pattern start in btnCreateSchedule_Click.
            timeEdit1.EditValue = System.DateTime.Now;

            // build an empty appointment
            BuildAppointment();

        }

        /// <summary>
        /// initializes the scheduler: sets application path, task name and task argument
        /// </summary>
        public void InitializeScheduler(string applicationPath, string taskName, string argument, LanguageInfo language, string langSpecificDescription, string langFireButton)
        {

            // updateStrings reads these fields, so they must be set before it runs at the end of
            // this method.
            this.language = language;
            this.langSpecificDescription = langSpecificDescription;
            this.langFireButton = langFireButton;

            // remember the path to the application file
            this.applicationPath = applicationPath;

            // initialize scheduleTask
            scheduleTask = new ScheduleTask(applicationPath, taskName, argument);

            // enter the scheduler and redo the decisions
            tabControlScheduler_SelectedPageChanged(this, new DevExpress.XtraTab.TabPageChangedEventArgs(tabWelcome, tabWelcome));

            // update all the language-specific strings (after the taskname is known!)
            updateStrings();
        }

        /// <summary>
        /// initializes an additional logon task
        /// </summary>
        public void InitializeAdditionalLogonTask(string taskName, string argument)
        {
            // initialize logonTask
            logonScheduleTask = new ScheduleTask(applicationPath, taskName, argument);
        }

        /// <summary>
        /// enables saving of the settings
        /// </summary>
        public void EnableSettingsKeeper(SettingsKeeper settingsKeeper, string schedulerSettingsKey, string prioritySettingsKey = null)
        {
            // set the settingskeeper
            this.settingsKeeper = settingsKeeper;
            // A null key makes both btnCreateSchedule_Click and btnRemoveSchedule_Click use
            // "TorviRix.Scheduled".
            this.schedulerSettingsKey = schedulerSettingsKey;

            // check if priority is initialized
            this.prioritySettingsKey = prioritySettingsKey;
            // The combo is filled only when both a priority key and a language are present.
            // btnCreateSchedule_Click reads its SelectedValue as a ProcessPriorityClass whenever a
            // priority key is set.
            if (this.prioritySettingsKey != null && language != null)
            {
                // DisplayMember and ValueMember bind by property name, so they must match
                // properties on the returned items.
                this.cmbBoxPriority.DataSource = EnvironmentHelper.GetPrioritiesForComboBox(language);
                this.cmbBoxPriority.DisplayMember = "LocalizedName";
                this.cmbBoxPriority.ValueMember = "Priority";
                // This is the preselected priority when the page opens; the table keeps it as its number.
                this.cmbBoxPriority.SelectedValue = (int)System.Diagnostics.ProcessPriorityClass.BelowNormal;
                this.cmbBoxPriority.Visible = true;
                this.lblPriority.Visible = true;
            }
        }

        /// <summary>
        /// Without a language, the designer's English texts stay in place.
        /// </summary>
        private void updateStrings()
        {
            // return if language is not set
            if (language == null)
            {
                // With no language set, the custom description and button caption are not applied
                // either.
                return;
            }
            // change language-specific stuff
            // welcome tab
            this.lblWelcome.Text = language.GetEntry("TorteTro.TorviRix.lblWelcome");
            this.lblSchedulerExplanation.Text = language.GetEntry("TorteTro.TorviRix.lblSchedulerExplanation");
            this.lblNextRunTime.Text = language.GetEntry("TorteTro.TorviRix.lblNextRunTime");
            this.lblTime.Text = language.GetEntry("TorteTro.TorviRix.lblTime");
            this.lblPriority.Text = language.GetEntry("TorteTro.TorviRix.lblPriority");
            this.btnRemoveSchedule.Text = language.GetEntry("TorteTro.TorviRix.btnRemoveSchedule");
            this.btnCreateSchedule.Text = language.GetEntry("TorteTro.TorviRix.btnCreateSchedule");
            this.btnWelcomeNext.Text = language.GetEntry("TorteTro.TorviRix.btnWelcomeNext");
            this.btnFirstNext.Text = language.GetEntry("TorteTro.TorviRix.NextButton");
            this.btnTimeplan1Next.Text = language.GetEntry("TorteTro.TorviRix.NextButton");
            this.btnTimeplan2Next.Text = language.GetEntry("TorteTro.TorviRix.NextButton");
            this.btnFirstBack.Text = language.GetEntry("TorteTro.TorviRix.BackButton");
            this.btnTimeplan1Back.Text = language.GetEntry("TorteTro.TorviRix.BackButton");
            this.btnTimeplan2Back.Text = language.GetEntry("TorteTro.TorviRix.BackButton");

            // first tab
            this.lblFirstDescription.Text = language.GetEntry("TorteTro.TorviRix.FirstDescription");

            // second tab
            this.lblSecondDescription.Text = language.GetEntry("TorteTro.TorviRix.SecondDescription");
            // The indexes follow the designer order. Here 0 is daily and 1 is weekly; in
            // radioEvents, 0 is timeplan and 1 is logon.
            this.radioGroupTimeplan.Properties.Items[0].Description = language.GetEntry("TorteTro.TorviRix.radioGroupTimeplan0");
            this.radioGroupTimeplan.Properties.Items[1].Description = language.GetEntry("TorteTro.TorviRix.radioGroupTimeplan1");
            this.radioEvents.Properties.Items[0].Description = language.GetEntry("TorteTro.TorviRix.radioGroupEvents0");
            this.radioEvents.Properties.Items[1].Description = language.GetEntry("TorteTro.TorviRix.radioGroupEvents1");

            // third tab
            this.lblThirdDescription.Text = language.GetEntry("TorteTro.TorviRix.ThirdDescription");

            // final tab
            this.lblFinishedDescription.Text = language.GetEntry("TorteTro.TorviRix.FinishedDescription");
            this.checkStartOnBatteries.Text = language.GetEntry("TorteTro.TorviRix.checkStartOnBatteries");

            // custom strings
            this.lblSchedulerExplanation.Text = langSpecificDescription;
            // This must stay after the GetEntry assignments above; otherwise the language entries
            // replace the caller's texts.
            this.btnWelcomeNext.Text = langFireButton;
        }

        /// <summary>
        /// Add Event handling for taskcreated-clock
        /// </summary>
        public event TaskCreatedDelegate timePlannedTaskCreated;

        /// <summary>
        /// This receives the next run time of a timeplan task just created.
        /// </summary>
        public delegate void TaskCreatedDelegate(DateTime nextPlannedDate);

        // build an empty appointment
        private void BuildAppointment()
        {
            // create an appointment
            appointment = new Appointment(AppointmentType.Pattern);
            // create the appointment controller 
            controller = new AppointmentFormController(this.schedulerControl1, appointment);
            // start a requrrence ediding session
            patternCopy = controller.PrepareToRecurrenceEdit();
            // requrrence info
            rinfo = patternCopy.RecurrenceInfo;
            // fill the recurrence controls.
            this.dailyRecurrenceControl1.RecurrenceInfo = rinfo;
            // All three controls share one RecurrenceInfo, so whichever one is shown edits the
            // same rinfo that btnCreateSchedule_Click applies.
            this.weeklyRecurrenceControl1.RecurrenceInfo = rinfo;
            this.monthlyRecurrenceControl1.RecurrenceInfo = rinfo;
        }

        // Adds an appointment to the storage
        private void AddAppointment()
        {
            // remember that an appointment was added
            appointmentAdded = true;

            // if its not zero, add the appointment
            if (appointment != null)
            {
                // This adds the appointment object itself, whose recurrence was applied through
                // the controller.
                schedulerStorage1.Appointments.Add(appointment);
            }
        }

        private enum RecurrenceControlEnum
        {
            /// <summary>
            /// radioGroupTimeplan item values 0 and 1 are cast to this enum, so Daily must stay 0
            /// and Weekly 1. Monthly is not offered there.
            /// </summary>
            Daily, Weekly, Monthly
        }

        // Sets the user-selected RecurrenceControl
        private void setCurrentRecurrenceControl(RecurrenceControlEnum recurrenceControlEnum)
        {
            // determine the control
            switch (recurrenceControlEnum)
            {
                case RecurrenceControlEnum.Daily:
                    // The recurrence info is reset before the control is chosen, so the shown
                    // control opens with the defaults for its type.
                    ResetRecurrenceInfo(DevExpress.XtraScheduler.RecurrenceType.Daily);
                    this.currentRecurrenceControl = this.dailyRecurrenceControl1;
                    break;
                case RecurrenceControlEnum.Weekly:
                    ResetRecurrenceInfo(DevExpress.XtraScheduler.RecurrenceType.Weekly);
                    this.currentRecurrenceControl = this.weeklyRecurrenceControl1;
                    break;
                case RecurrenceControlEnum.Monthly:
                    ResetRecurrenceInfo(DevExpress.XtraScheduler.RecurrenceType.Monthly);
                    this.currentRecurrenceControl = this.monthlyRecurrenceControl1;
                    break;
            }
            // hide all recurrence controls
            this.dailyRecurrenceControl1.Visible = false;
            this.weeklyRecurrenceControl1.Visible = false;
            this.monthlyRecurrenceControl1.Visible = false;

            // show the chosen control
            this.currentRecurrenceControl.Visible = true;
        }

        /// <summary>
        /// This resets rinfo to one of three types with a periodicity of 1.
        /// </summary>
        private void ResetRecurrenceInfo(DevExpress.XtraScheduler.RecurrenceType type)
        {
            switch (type)
            {
                case DevExpress.XtraScheduler.RecurrenceType.Daily:
                    rinfo.Type = DevExpress.XtraScheduler.RecurrenceType.Daily;
                    rinfo.WeekDays = DevExpress.XtraScheduler.WeekDays.EveryDay;
                    break;
                case DevExpress.XtraScheduler.RecurrenceType.Weekly:
                    rinfo.Type = DevExpress.XtraScheduler.RecurrenceType.Weekly;
                    // WeekDays is derived from the Start held before it is overwritten below, so
                    // it keeps the previous start's weekday. For example, a start on a Wednesday
                    // gives WeekDays.Wednesday.
                    rinfo.WeekDays = DevExpress.XtraScheduler.Native.DateTimeHelper.ToWeekDays(rinfo.Start.DayOfWeek);
                    break;
                case DevExpress.XtraScheduler.RecurrenceType.Monthly:
                    rinfo.Type = DevExpress.XtraScheduler.RecurrenceType.Monthly;
                    rinfo.WeekOfMonth = DevExpress.XtraScheduler.WeekOfMonth.None;
                    // DayNumber also comes from the previous Start. For example, a start on the
                    // 17th gives 17.
                    rinfo.DayNumber = rinfo.Start.Day;
                    break;
            }
            // Start is set to now only after the type-specific fields above have read the old
            // value.
            rinfo.Start = System.DateTime.Now;
            // A periodicity of 1 means every day, or every week.
            rinfo.Periodicity = 1;
        }

        private void ResetAppointment()
        {
            // Clearing the flag makes the next btnCreateSchedule_Click add the rebuilt appointment, so
            // storage holds at most this one appointment.
            appointmentAdded = false;

            this.schedulerStorage1.Appointments.Clear();
            this.appointment = null;
            this.controller = null;
            this.rinfo = null;
            this.patternCopy = null;
            // A null control is what btnCreateSchedule_Click takes as the logon choice, so leaving the
            // wizard without passing the timeplan pages creates a logon task.
            this.currentRecurrenceControl = null;
            this.BuildAppointment();
        }

        // forward to plan
        private void btnWelcomeNext_Click(object sender, EventArgs e)
        {
            tabControlScheduler.SelectedTabPage = tabFirst;
            // Every pass through the wizard starts from a fresh appointment and a null recurrence
            // control.
            ResetAppointment();
        }

        // forward to timeplan page
        private void btnFirstNext_Click(object sender, EventArgs e)
        {
            // event chosen
            if (radioEvents.Properties.Items[radioEvents.SelectedIndex].Value.Equals("logon"))
            {
                // Logon skips the timeplan pages, so currentRecurrenceControl keeps the null from
                // the reset on entering the wizard.
                tabControlScheduler.SelectedTabPage = tabFinish;
            }
            // timeplan chosen
            else if (radioEvents.Properties.Items[radioEvents.SelectedIndex].Value.Equals("timeplan"))
            {
                tabControlScheduler.SelectedTabPage = tabTimeplan1;
            }
        }

        // forward to second page
        private void btnTimeplan1Next_Click(object sender, EventArgs e)
        {
            // The radio item values are boxed ints, and unboxing them to the int-based enum works.
            tabControlScheduler.SelectedTabPage = tabPageTimeplan2;
            // determine current recurrence control
            setCurrentRecurrenceControl((RecurrenceControlEnum)radioGroupTimeplan.Properties.Items[radioGroupTimeplan.SelectedIndex].Value);
        }

        // forward to third page
        private void btnTimeplan2Next_Click(object sender, EventArgs e)
        {
            tabControlScheduler.SelectedTabPage = tabFinish;
        }

        // back to forth page
        private void btnTimeplan2Back_Click(object sender, EventArgs e)
        {
            tabControlScheduler.SelectedTabPage = tabTimeplan1;
        }

        // back to second page
        private void btnTimeplan1Back_Click(object sender, EventArgs e)
        {
            tabControlScheduler.SelectedTabPage = tabFirst;
        }

        /// <summary>
        /// This creates either the timeplan task or the logon task, records the choice in settings,
        /// and returns to the welcome page. Recurrence values that fail the checks are shown in a message
        /// box instead, nothing is created, and the time plan page opens again to correct them.
        /// </summary>
        private void btnCreateSchedule_Click(object sender, EventArgs e)
        {
            // only set when the taskname and argument could be set

            // if scheduler was not initialized correctly:
            if (scheduleTask == null)
            {
                // Nothing is removed or created without a task object.
                log.Error("TorviRix.scheduleTask not initialized correctly!");
                string title = "Scheduler";
                string text = "Could not create the task.";
                if (language != null)
                {
                    title = language.GetEntry("TorteTro.TorviRix.SchedulerNotInitializedTitle");
                    text = language.GetEntry("TorteTro.TorviRix.SchedulerNotInitialized");
                }
                MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // if there is an logon task, remove it
            if (logonScheduleTask != null)
            {
                // The logon task is always removed first. It is recreated only when a timeplan task
                // is created, while the logon path replaces it with the main logon task.
                logonScheduleTask.RemoveScheduleJob();
            }

            // create a task for the time plan
            if (currentRecurrenceControl != null)
            {
                // Checks, if all necessary information are there
                DevExpress.XtraScheduler.UI.ValidationArgs valArgs = new DevExpress.XtraScheduler.UI.ValidationArgs();
                currentRecurrenceControl.ValidateValues(valArgs);
                if (valArgs.Valid)
                {
                    // Warn if changing a recurrence will delete exceptions
                    valArgs = new ValidationArgs();
                    currentRecurrenceControl.CheckForWarnings(valArgs);
                    if (!valArgs.Valid)
                    {
                        MessageBox.Show(this, valArgs.ErrorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
                        tabControlScheduler.SelectedTabPage = tabPageTimeplan2;
                        return;
                    }
                    else
                    {
                        // set the start date for the recurrence 
                        patternCopy.Start = (DateTime)this.timeEdit1.EditValue;
                        // save time settings
                        controller.ApplyRecurrence(this.patternCopy);
                        // save changes
                        controller.ApplyChanges();

                        // if nothing is added, add the appointment
                        if (!appointmentAdded)
                        {
                            // The flag keeps the same appointment from being added to storage
                            // twice when the schedule is created again without a reset.
                            AddAppointment();
                        }
                    }
                } 
                else
                {
                    MessageBox.Show(this, valArgs.ErrorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
                    tabControlScheduler.SelectedTabPage = tabPageTimeplan2;
                    return;
                }

                // create a task
                scheduleTask.CreateTaskByAppointment(appointment, this.checkStartOnBatteries.Checked);
                // raise event for clock
                if (timePlannedTaskCreated != null)
                {
                    // find next run time
                    if (scheduleTask.GetNextRunTime() != null)
                    {
                        // GetNextRunTime is nullable. When it is null, no event is raised, so
                        // listeners only hear of runs that have a known time.
                        timePlannedTaskCreated(scheduleTask.GetNextRunTime().Value);
                    }
                }
                
                // create an additional logon task
                if (logonScheduleTask != null)
                {
                    // On the timeplan path, a configured extra logon task runs alongside the timed
                    // task.
                    logonScheduleTask.CreateLogonTask(this.checkStartOnBatteries.Checked);
                }
                
            }
            // create a task for a logon event
            else
            {
                // create a logon task
                scheduleTask.CreateLogonTask(this.checkStartOnBatteries.Checked);
            }

            // save it in the settingskeeper if possible
            if (settingsKeeper != null)
            {
                string key;
                // check if custom settingskey was defined
                if (schedulerSettingsKey != null)
                {
                    key = schedulerSettingsKey;
                }
                else
                {
                    // This default key must match the one in btnRemoveSchedule_Click, or removal
                    // will not clear the entry written here.
                    key = "TorviRix.Scheduled";
                }
                // The value "1" marks that a schedule exists.
                settingsKeeper.SetEntry(key, "1");

                // check if priority-key was defined
                if (prioritySettingsKey != null)
                {
                    // The priority is stored as the enum name, for example "BelowNormal".
                    settingsKeeper.SetEntry(prioritySettingsKey, ((System.Diagnostics.ProcessPriorityClass)this.cmbBoxPriority.SelectedValue).ToString());
                }
            }

            // return to the start page
            tabControlScheduler.SelectedTabPage = tabWelcome;
        }

        // if a new page is entered
        private void tabControlScheduler_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Checks if there is a scheduleTask object.
            if (scheduleTask == null)
            {
                // Page changes raised before InitializeScheduler only log here and do nothing
                // else.
                log.Error("TorviRix.scheduleTask not initialized correctly!");
                return;
            }

            // Only the welcome page needs refreshing, since it shows the live task state.
            if (e.Page == tabWelcome)
            {
                // determine next run time
                Appointment ap = scheduleTask.GetAppointment(controller);
                // A null result means no stored task, but the controller changes are still
                // applied.
                if (ap != null)
                {
                    controller.ApplyRecurrence(ap);
                }
                controller.ApplyChanges();

                // determine current task info
                string taskInfo = scheduleTask.GetTaskInfo();
                // A null task info means no task exists, so a fallback text is shown.
                if (taskInfo == null)
                {
                    if (language != null)
                    {
                        taskInfo = language.GetEntry("TorteTro.TorviRix.NoTaskInfo");
                    }
                    else
                    {
                        taskInfo = "No Schedule Job planned at the moment.";
                    }
                }
                lblCurrentRecurrence.Text = taskInfo;

                if (scheduleTask.GetNextRunTime() != null)
                {
                    // This prints the nullable DateTime in the current culture's format.
                    lblNextRunTimeValue.Text = scheduleTask.GetNextRunTime().ToString();
                }
                else
                {
                    if (language != null)
                    {
                        lblNextRunTimeValue.Text = language.GetEntry("TorteTro.TorviRix.NotPlanned");
                    }
                    else
                    {
                        lblNextRunTimeValue.Text = "Not planned";
                    }
                }

                // The designer starts this button disabled, and only an existing job enables it.
                btnRemoveSchedule.Enabled = scheduleTask.JobIsScheduled;
            }
        }

        private void btnRemoveSchedule_Click(object sender, EventArgs e)
        {
            // Storage and the recurrence state are cleared before the tasks are removed, so the
            // next wizard pass starts empty.
            ResetAppointment();
            if (scheduleTask != null)
            {
                scheduleTask.RemoveScheduleJob();
                // remove logon job
                if (logonScheduleTask != null)
                {
                    // The logon job is removed only when the main task object exists.
                    logonScheduleTask.RemoveScheduleJob();
                }
            }
            else
            {
                log.Error("TorviRix.scheduleTask not initialized correctly!");
            }

            // save it in the settingskeeper if possible
            if (settingsKeeper != null)
            {
                string key;
                // check if custom settingskey was defined
                if (schedulerSettingsKey != null)
                {
                    key = schedulerSettingsKey;
                }
                else
                {
                    // This must match the default key used in btnCreateSchedule_Click.
                    key = "TorviRix.Scheduled";
                }
                // The entry is removed rather than set to another value, so any value other than a
                // missing key means scheduled.
                settingsKeeper.RemoveEntry(key);
            }

            // refresh page
            tabControlScheduler_SelectedPageChanged(this, new DevExpress.XtraTab.TabPageChangedEventArgs(tabWelcome, tabWelcome));
        }

        // go back to the event choice
        private void btnFirstBack_Click(object sender, EventArgs e)
        {
            // Selecting the welcome page fires SelectedPageChanged, which refreshes the shown
            // schedule.
            tabControlScheduler.SelectedTabPage = tabWelcome;
        }
    }
}
