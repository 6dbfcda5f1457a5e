/*
 * Drives the TorviRix wizard through the Wizard test helper and calls ScheduleTask directly. The
 * wizard tests cover weekly, daily, every-weekday and logon plans, a refused empty day choice, and
 * an extra logon task that is removed with the main one. The direct tests cover mapping days both
 * ways, reading a task back as a DevExpress appointment, monthly and yearly tasks, a failed save
 * and month sets by periodicity. Wizard instances are disposed by using blocks, and tasks created
 * directly under a GUID name are removed again by the test that made them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using TaskScheduler;
using TorviRix;
using Xunit;

namespace Tests
{
    public class SchedulerTests
    {
        /// <summary>
        /// Today at 03:30, which lies ahead only when a test runs before 03:30; the daily test
        /// relies on this.
        /// </summary>
        private static readonly DateTime HalfPastThree = DateTime.Today.AddHours(3).AddMinutes(30);

        /// <summary>
        /// A run time passes when it is in the future, at exactly 03:30 and on one of the given
        /// days.
        /// </summary>
        private static void AssertNextRun(DateTime next, params DayOfWeek[] days)
        {
            Assert.True(next > DateTime.Now);
            Assert.Equal(HalfPastThree.TimeOfDay, next.TimeOfDay);
            Assert.Contains(next.DayOfWeek, days);
        }

        [Fact]
        public void WeeklyScheduleIsCreatedStoredAndShown()
        {
            using (Wizard wizard = new Wizard())
            {
                List<DateTime> reported = new List<DateTime>();
                // Every reported time is collected; the weekly test expects exactly one report,
                // equal to the task's next run.
                wizard.Control.timePlannedTaskCreated += reported.Add;
                Assert.Equal("No Schedule Job planned at the moment.", wizard.Find<Label>("lblCurrentRecurrence").Text);
                Assert.Equal("Plan it", wizard.Find<Button>("btnWelcomeNext").Text);

                // Index 1 leads to the weekly plan; index 0 is used below for daily and
                // every-weekday plans.
                wizard.ToTimeplan(1);
                foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
                    wizard.Find<CheckBox>("check" + day).Checked = day == DayOfWeek.Monday || day == DayOfWeek.Thursday;
                wizard.Finish(HalfPastThree);

                DateTime? next = wizard.Task.GetNextRunTime();
                AssertNextRun(next.Value, DayOfWeek.Monday, DayOfWeek.Thursday);
                Assert.Equal(new[] { next.Value }, reported);
                Assert.Equal("At 03:30 every week on Monday, Thursday", wizard.Task.GetTaskInfo());
                Assert.Equal("At 03:30 every week on Monday, Thursday", wizard.Find<Label>("lblCurrentRecurrence").Text);
                // The label shows the nullable next run time's ToString text.
                Assert.Equal(next.ToString(), wizard.Find<Label>("lblNextRunTimeValue").Text);
                Assert.True(wizard.Find<Button>("btnRemoveSchedule").Enabled);
                // The "Scheduled" flag is stored as "1"; with no priority chosen, "BelowNormal" is
                // stored.
                Assert.Equal("1", wizard.Keeper.GetValue("Scheduled", ""));
                Assert.Equal("BelowNormal", wizard.Keeper.GetValue("Priority", ""));
            }
        }

        [Fact]
        public void DailyScheduleEveryTwoDays()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.ToTimeplan(0);
                wizard.Find<NumericUpDown>("spinDays").Value = 2;
                wizard.Finish(HalfPastThree);

                Assert.Equal("At 03:30 every 2 days", wizard.Task.GetTaskInfo());
                DateTime next = wizard.Task.GetNextRunTime().Value;
                Assert.Equal(HalfPastThree.TimeOfDay, next.TimeOfDay);
                // Before 03:30 the first run is today; afterwards it is two days on, for example
                // at 10:00 it is the day after tomorrow at 03:30.
                Assert.Equal(HalfPastThree > DateTime.Now ? HalfPastThree : HalfPastThree.AddDays(2), next);
            }
        }

        [Fact]
        public void EveryWeekdayGivesAMondayToFridayWeeklyTrigger()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.ToTimeplan(0);
                // Every weekday is expected to become a weekly trigger on Monday through Friday,
                // not a daily one.
                wizard.Find<RadioButton>("radioEveryWeekday").Checked = true;
                wizard.Finish(HalfPastThree);

                Assert.Equal("At 03:30 every week on Monday, Tuesday, Wednesday, Thursday, Friday", wizard.Task.GetTaskInfo());
                AssertNextRun(wizard.Task.GetNextRunTime().Value,
                    DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday);
            }
        }

        [Fact]
        public void RefusedValuesCreateNothing()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.ToTimeplan(1);
                foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
                    wizard.Find<CheckBox>("check" + day).Checked = false;

                // With no day checked, creating shows a message instead of a task, and neither the
                // task nor the "Scheduled" entry exists.
                Assert.True(wizard.CreateShowsMessage());
                Assert.False(wizard.Task.JobIsScheduled);
                Assert.Null(wizard.Keeper.GetEntry("Scheduled"));
                // The day check boxes are still visible, so the wizard stays on the time-plan
                // page.
                Assert.True(wizard.Find<CheckBox>("checkMonday").Visible);
            }
        }

        [Fact]
        public void LogonTaskHasNoNextRun()
        {
            using (Wizard wizard = new Wizard())
            {
                bool reported = false;
                wizard.Control.timePlannedTaskCreated += next => reported = true;
                // The path through the wizard chooses the second event option, which the
                // assertions below show to be the logon trigger.
                wizard.Click("btnWelcomeNext");
                wizard.Find<RadioGroup>("radioEvents").SelectedIndex = 1;
                wizard.Click("btnFirstNext");
                wizard.Click("btnCreateSchedule");

                // A logon task has no next or most recent run time, so the label shows "Not
                // planned" and no time is reported.
                Assert.Equal("At logon", wizard.Task.GetTaskInfo());
                Assert.Null(wizard.Task.GetNextRunTime());
                Assert.Null(wizard.Task.GetMostRecentRunTime());
                Assert.Equal("Not planned", wizard.Find<Label>("lblNextRunTimeValue").Text);
                Assert.False(reported);
            }
        }

        [Fact]
        public void ExtraLogonTaskStandsBesideTheTimeplanAndGoesWithIt()
        {
            using (Wizard wizard = new Wizard())
            {
                string logonName = wizard.TaskName + " logon";
                // The extra logon task is registered before the time plan is finished, so both
                // tasks are created together.
                wizard.Control.InitializeAdditionalLogonTask(logonName, "--logon");
                wizard.ToTimeplan(1);
                // Priority index 0 is stored as "High".
                wizard.Find<ComboBox>("cmbBoxPriority").SelectedIndex = 0;
                wizard.Finish(HalfPastThree);

                Assert.Equal("At logon", new ScheduleTask(Wizard.Program, logonName, null).GetTaskInfo());
                Assert.StartsWith("At 03:30 every week on ", wizard.Task.GetTaskInfo());
                Assert.Equal("High", wizard.Keeper.GetValue("Priority", ""));

                // Removing the schedule deletes both the logon task and the time-plan task and
                // clears the "Scheduled" entry.
                wizard.Click("btnRemoveSchedule");
                Assert.False(ScheduleTask.StaticJobIsScheduled(logonName));
                Assert.False(ScheduleTask.StaticJobIsScheduled(wizard.TaskName));
                Assert.Null(wizard.Keeper.GetEntry("Scheduled"));
                Assert.False(wizard.Find<Button>("btnRemoveSchedule").Enabled);
                Assert.Equal("No Schedule Job planned at the moment.", wizard.Find<Label>("lblCurrentRecurrence").Text);
            }
        }

        [Fact]
        public void DaysMapBothWays()
        {
            ScheduleTask task = new ScheduleTask(Wizard.Program, "unused", null);
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                // Each DayOfWeek is matched by name to the WeekDays and DaysOfTheWeek members, and
                // the mapping must hold in both directions.
                WeekDays weekDay = (WeekDays)Enum.Parse(typeof(WeekDays), day.ToString());
                DaysOfTheWeek taskDay = (DaysOfTheWeek)Enum.Parse(typeof(DaysOfTheWeek), day.ToString());
                Assert.Equal(taskDay, task.GetDaysOfTheWeek(weekDay));
                Assert.Equal(weekDay, task.GetWeekDays(taskDay));
            }
            // The combined EveryDay value survives a round trip, and None maps to None.
            Assert.Equal(WeekDays.EveryDay, task.GetWeekDays(task.GetDaysOfTheWeek(WeekDays.EveryDay)));
            Assert.Equal(DaysOfTheWeek.None, task.GetDaysOfTheWeek(WeekDays.None));
        }

        [Fact]
        public void GetAppointmentReadsTheTaskBack()
        {
            string name = "Task " + Guid.NewGuid();
            ScheduleTask task = new ScheduleTask(Wizard.Program, name, "--clean");
            // With no task created yet under this name, both the appointment and the task info are
            // null.
            AppointmentFormController controller = new AppointmentFormController(new SchedulerControl(), new Appointment(AppointmentType.Pattern));
            Assert.Null(task.GetAppointment(controller));
            Assert.Null(task.GetTaskInfo());

            // Tuesday and Saturday every two weeks read back as a weekly pattern with periodicity
            // 2, whose start equals the next run.
            task.CreateTask(new WeeklyTrigger(3, 30, DaysOfTheWeek.Tuesday | DaysOfTheWeek.Saturday) { WeeksInterval = 2 });
            Appointment weekly = task.GetAppointment(controller);
            Assert.Equal(RecurrenceType.Weekly, weekly.RecurrenceInfo.Type);
            Assert.Equal(WeekDays.Tuesday | WeekDays.Saturday, weekly.RecurrenceInfo.WeekDays);
            Assert.Equal(2, weekly.RecurrenceInfo.Periodicity);
            Assert.Equal(task.GetNextRunTime(), weekly.Start);

            // Creating again under the same name replaces the weekly task: the read-back is daily,
            // every 3 days, at 22:05.
            task.CreateTask(new DailyTrigger(22, 5) { DaysInterval = 3 });
            Appointment daily = task.GetAppointment(controller);
            Assert.Equal(RecurrenceType.Daily, daily.RecurrenceInfo.Type);
            Assert.Equal(3, daily.RecurrenceInfo.Periodicity);
            Assert.Equal(new TimeSpan(22, 5, 0), daily.Start.TimeOfDay);

            // A logon trigger has no recurrence to express, so no appointment is returned.
            task.CreateLogonTask();
            Assert.Null(task.GetAppointment(controller));

            Assert.True(ScheduleTask.StaticJobIsScheduled(name));
            Assert.True(task.JobIsScheduled);
            ScheduleTask.RemoveJobFromScheduler(name);
            Assert.False(ScheduleTask.StaticJobIsScheduled(name));
            Assert.False(task.JobIsScheduled);
        }

        [Fact]
        public void MonthlyAndYearlyAppointmentsKeepTheirDays()
        {
            ScheduleTask task = new ScheduleTask(Wizard.Program, "Task " + Guid.NewGuid(), null);
            // Day 17 every 3 months is expected to name the months from GetMonthsByPeriodicity(3)
            // and to run next on day 17.
            Appointment monthly = new Appointment(AppointmentType.Pattern) { Start = HalfPastThree };
            monthly.RecurrenceInfo.Type = RecurrenceType.Monthly;
            monthly.RecurrenceInfo.DayNumber = 17;
            monthly.RecurrenceInfo.Periodicity = 3;
            task.CreateTaskByAppointment(monthly);
            // The expected info text ends with the months value written out by string
            // concatenation.
            Assert.Equal("At 03:30 on day 17 of " + task.GetMonthsByPeriodicity(3), task.GetTaskInfo());
            Assert.Equal(17, task.GetNextRunTime().Value.Day);

            // Changing the same appointment to yearly with Month 2 names February, and the task is
            // removed afterwards.
            monthly.RecurrenceInfo.Type = RecurrenceType.Yearly;
            monthly.RecurrenceInfo.Month = 2;
            task.CreateTaskByAppointment(monthly);
            Assert.Equal("At 03:30 on day 17 of February", task.GetTaskInfo());
            task.RemoveScheduleJob();
        }

        [Fact]
        public void FailedSaveIsThrown()
        {
            // The '/' puts the task into a folder that does not exist, so saving throws an
            // IOException-derived error and nothing is scheduled.
            ScheduleTask task = new ScheduleTask(Wizard.Program, "No such folder/Task", null);
            Assert.ThrowsAny<System.IO.IOException>(() => task.CreateLogonTask());
            Assert.False(task.JobIsScheduled);
        }

        [Fact]
        public void MonthsByPeriodicityStartThisMonth()
        {
            ScheduleTask task = new ScheduleTask(Wizard.Program, "unused", null);
            int month = DateTime.Now.Month;
            MonthsOfTheYear expected = MonthsOfTheYear.None;
            // Takes every third month from the current one within a year, wrapping past 12; for
            // example, from November m is 11, 14, 17 and 20, giving November, February, May and
            // August.
            for (int m = month; m < month + 12; m += 3)
                expected |= task.GetMonthOfTheYear((m - 1) % 12 + 1);
            Assert.Equal(expected, task.GetMonthsByPeriodicity(3));
            Assert.Equal(task.GetMonthOfTheYear(month), task.GetMonthsByPeriodicity(12));
            // Periodicity 1 selects every month, which is 4095, the twelve low bits set with one
            // bit per month.
            Assert.Equal((MonthsOfTheYear)4095, task.GetMonthsByPeriodicity(1));
        }
    }
}
