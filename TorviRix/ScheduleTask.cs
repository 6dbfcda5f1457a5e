/*
 * Wraps one named scheduled task, built for the application path and parameter string given to the
 * constructor, and converts between the task's first trigger and a DevExpress recurring
 * Appointment. The reading methods and CreateTask open the task by name through the shared
 * ScheduledTasks field and close it before they return, so no Task handle outlives a call.
 * GetAppointment reads the trigger into a controller's recurrence. CreateTaskByAppointment goes
 * the other way: it builds one trigger and passes it down the CreateTask overloads, which all end
 * in the list overload that creates or reopens the task and saves it. The static members work by
 * task name alone and use a fresh ScheduledTasks.
 */
using System;
using System.Collections.Generic;
using TaskScheduler;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using System.Windows.Forms;
using System.Diagnostics;


namespace TorviRix
{
    /// <summary>
    /// Repräsentiert eine Scheduler-Aufgabe
    /// </summary>
    public class ScheduleTask
    {
       
        /// <summary>
        /// Shared by all instance members. It stays null when creating ScheduledTasks in the
        /// constructor throws, because that exception is swallowed.
        /// </summary>
        private TaskScheduler.ScheduledTasks st;
        /// <summary>
        /// Written to the task's ApplicationName on every CreateTask save.
        /// </summary>
        private string applicationPath;
        private string taskName;
        /// <summary>
        /// Written to the task's Parameters by CreateTask. A null value leaves the Parameters of a
        /// reopened task unchanged.
        /// </summary>
        private string comment;

        /// <summary>
        /// Prüft ob zur angegebenen Anwendung eine Scheduler-Aufgabe existiert
        /// </summary>
        public bool JobIsScheduled
        {
            get
            {
                // An ArgumentException from OpenTask and a null result both count as not
                // scheduled. An opened task is closed at once because only its existence matters
                // here.
                Task job;
                try
                {
                    job = st.OpenTask(taskName);
                }
                catch (ArgumentException)
                {
                    return false;
                }

                if (job == null)
                {
                    return false;
                }
                else
                {
                    job.Close();
                    return true;
                }
            }
        }

        /// <summary>
        /// Stellt fest ob der Job eingetragen ist
        /// Dieser Funktion benötigt keine Instanziierung des ScheduleTask-Objekts
        /// </summary>
        public static bool StaticJobIsScheduled(string taskName)
        {
            // Uses its own ScheduledTasks instead of the st field. Any exception, not just
            // ArgumentException, yields false.
            Task job;
            try
            {
                ScheduledTasks st = new ScheduledTasks();
                job = st.OpenTask(taskName);
                st.Dispose();
            }
            catch
            {
                return false;
            }
            if (job == null)
            {
                return false;
            }
            else
            {
                job.Close();
                return true;
            }
        }

        /// <summary>
        /// Entfernt den Job aus der Job-Tabelle. Diese Funktion hat den Vorteil,
        /// daß die instanziierung des ScheduleTask-Objektes nicht erforderlich ist.
        /// </summary>
        /// <param name="taskName"></param>
        public static void RemoveJobFromScheduler(string taskName)
        {
            // Every exception from creating ScheduledTasks or from DeleteTask is swallowed, so
            // this call never throws.
            try
            {
                ScheduledTasks st = new ScheduledTasks();
                st.DeleteTask(taskName);
            }
            catch
            {
               
            }
        }

        /// <summary>
        /// Entfernt den Job aus der Job-Tabelle
        /// </summary>
        public void RemoveScheduleJob()
        {
            // Unlike RemoveJobFromScheduler, exceptions from DeleteTask reach the caller.
            st.DeleteTask(taskName);
        }

        /// <summary>
        /// Scheduler-Wrapper-Konstruktor
        /// </summary>
        /// <param name="applicationPath">Dateipfad der Anwendung</param>
        /// <param name="taskName">Name der Aufgabe in der Tasktabelle</param>
        /// <param name="comment">Anwendungsparameter (Kommentarfeld)</param>
        public ScheduleTask(string applicationPath, string taskName, string comment)
        {
            this.applicationPath = applicationPath;
            this.taskName = taskName;
            this.comment = comment;
            // Only the ScheduledTasks creation is guarded. The three fields above are stored
            // first, so they are set even if it throws.
            try
            {
                st = new ScheduledTasks();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Holt die Trigger-Informationen als String. Der String ist am Trigger .ToString() ausgewertet
        /// </summary>
        /// <returns></returns>
        public string GetTaskInfo()
        {
            Task job;
            try
            {
                job = st.OpenTask(taskName);
            }
            catch(ArgumentException)
            {
                return null;
            }

            if (job == null)
            {
                return null;
            }
            try
            {
                // Only the first trigger is described, and any further triggers of the task are
                // ignored. The finally block closes the task on every return path.
                if (job.Triggers[0] == null)
                {
                    return null;
                }
                return job.Triggers[0].ToString();
            }
            finally
            {
                job.Close();
            }
        }

        /// <summary>
        /// Holt die Nächste Startzeit für diese Task
        /// </summary>
        public DateTime? GetNextRunTime()
        {
            Task job;
            try
            {
                job = st.OpenTask(taskName);
            }
            catch (ArgumentException)
            {
                return null;
            }

            if (job == null)
            {
                return null;
            }

            try
            {
                // A logon trigger has no clock time, so no next run time is reported for it. Only
                // the first trigger is checked.
                if (job.Triggers[0].GetType() == typeof(OnLogonTrigger))
                {
                    return null;
                }

                return job.NextRunTime;
            }
            finally
            {
                job.Close();
            }
        }

        /// <summary>
        /// Holt die zuletzt aufgetretene Startzeit für diese Task
        /// </summary>
        /// <returns></returns>
        public DateTime? GetMostRecentRunTime()
        {
            Task job;
            try
            {
                job = st.OpenTask(taskName);
            }
            catch (ArgumentException)
            {
                return null;
            }

            if (job == null)
            {
                return null;
            }

            try
            {
                // Follows the same logon rule as GetNextRunTime, so a task started by logon yields
                // null here too.
                if (job.Triggers[0].GetType() == typeof(OnLogonTrigger))
                {
                    return null;
                }

                return job.GetMostRecentRunTime();
            }
            finally
            {
                job.Close();
            }
        }

        /// <summary>
        /// Wandelt eine TaskInformation in eine Appointment um, damit diese im Scheduler
        /// dargestellt werden können
        /// </summary>
        /// <param name="controller">Der Appointment Controller</param>
        public Appointment GetAppointment(AppointmentFormController controller)
        {
            // The recurrence is prepared before the task is opened, so ri refers to the
            // appointment's recurrence. Each null return below is paired with RemoveRecurrence on
            // the controller.
            Appointment appointment = controller.PrepareToRecurrenceEdit();
            RecurrenceInfo ri = appointment.RecurrenceInfo;
            Task job;
            try
            {
                job = st.OpenTask(taskName);
            }
            catch (ArgumentException)
            {
                controller.RemoveRecurrence();
                return null;
            }
            if (job == null)
            {
                controller.RemoveRecurrence();
                return null;
            }

            try
            {
                // The exact type of the first trigger chooses the mapping, and only daily and
                // weekly triggers become appointments. Start comes from the task's NextRunTime,
                // not from the trigger's own hour and minute.
                if (job.Triggers[0].GetType() == typeof(DailyTrigger))
                { 
                    DailyTrigger dt;
                    dt = job.Triggers[0] as DailyTrigger;
                    if (dt == null)
                    {
                        return appointment;
                    }
                    appointment.Start = job.NextRunTime;
                    ri.Start = job.NextRunTime;
                    ri.Type = RecurrenceType.Daily;
                    // Example: a task that runs every 2 days gives RecurrenceType.Daily with
                    // Periodicity 2.
                    ri.Periodicity = dt.DaysInterval;
                }
                else if (job.Triggers[0].GetType() == typeof(WeeklyTrigger))
                {
                    WeeklyTrigger wt;
                    wt = job.Triggers[0] as WeeklyTrigger;
                    if (wt == null)
                    {
                        return appointment;

                    }
                    appointment.Start = job.NextRunTime;
                    ri.Start = job.NextRunTime;
                    ri.Type = RecurrenceType.Weekly;
                    // The weekday flags are converted bit by bit by GetWeekDays, and WeeksInterval
                    // becomes the periodicity.
                    ri.WeekDays = GetWeekDays(wt.WeekDays);
                    ri.Periodicity = wt.WeeksInterval;
                }
                else if (job.Triggers[0].GetType() == typeof(OnLogonTrigger))
                {
                    // Logon triggers and every other trigger type have no recurrence form here, so
                    // the prepared recurrence is removed and null is returned.
                    controller.RemoveRecurrence();
                    return null;
                }
                else
                {
                    controller.RemoveRecurrence();
                    return null;
                }

                return appointment;
            }
            finally
            {
                job.Close();
            }

        }


        /// <summary>
        /// Defaults to not starting the task on battery power. By contrast, CreateLogonTask()
        /// defaults to false.
        /// </summary>
        public void CreateTaskByAppointment(Appointment appointment)
            
        {
            CreateTaskByAppointment(appointment, true);
        }

        /// <summary>
        /// Erstellt aus einem an diesen Scheduler gebundenen Appointment mit
        /// RecurrenceInfo eine Task
        /// </summary>
        /// <param name="appointment">Ein Appointment, welches den Task enthaelt</param>
        public void CreateTaskByAppointment(Appointment appointment, bool dontStartIfOnBatteries)
        {
            List<Trigger> triggers = new List<Trigger>();
            // Fallback for recurrence types the switch does not handle: those appointments get a
            // daily trigger at 0:00.
            Trigger trigger = new DailyTrigger(0, 0);

            switch (appointment.RecurrenceInfo.Type)
            {            
                case RecurrenceType.Daily:
                    // A daily recurrence limited to work days becomes a weekly trigger on Monday
                    // through Friday every week. RecurrenceInfo.Periodicity is not used in that
                    // case.
                    if (appointment.RecurrenceInfo.WeekDays == WeekDays.WorkDays)
                    {
                        WeeklyTrigger localTrigger = new WeeklyTrigger((short)appointment.Start.Hour,(short) appointment.Start.Minute, DaysOfTheWeek.Friday | DaysOfTheWeek.Monday | DaysOfTheWeek.Thursday | DaysOfTheWeek.Tuesday|DaysOfTheWeek.Wednesday);
                        localTrigger.WeeksInterval =1;
                        trigger = localTrigger;
                    }
                    else
                    {
                        DailyTrigger localTrigger = new DailyTrigger((short)appointment.Start.Hour, (short)appointment.Start.Minute);
                        // Periodicity is cast to short. For example, every 3 days gives
                        // DaysInterval 3, fired at the appointment's start hour and minute.
                        localTrigger.DaysInterval = ((short)appointment.RecurrenceInfo.Periodicity);
                        trigger = localTrigger;
                    }
                    break;
                case RecurrenceType.Weekly:
                    WeeklyTrigger weeklyTrigger = new WeeklyTrigger((short)appointment.Start.Hour, (short)appointment.Start.Minute, GetDaysOfTheWeek(appointment.RecurrenceInfo.WeekDays));
                    weeklyTrigger.WeeksInterval = ((short)appointment.RecurrenceInfo.Periodicity);
                    trigger = weeklyTrigger;
                    break;
                case RecurrenceType.Monthly:
                    // Monthly recurrence uses one day of the month (DayNumber) in the months
                    // chosen by GetMonthsByPeriodicity. Those months are counted from the current
                    // month, not from the appointment's start.
                    trigger = new MonthlyTrigger((short)appointment.Start.Hour, (short)appointment.Start.Minute, new int[] { appointment.RecurrenceInfo.DayNumber }, GetMonthsByPeriodicity(appointment.RecurrenceInfo.Periodicity));
                    break;
                case RecurrenceType.Yearly:
                    // Yearly recurrence becomes a monthly trigger on DayNumber in the single month
                    // RecurrenceInfo.Month, so it fires once a year.
                    trigger = new MonthlyTrigger((short)appointment.Start.Hour, (short)appointment.Start.Minute, new int[] { appointment.RecurrenceInfo.DayNumber }, GetMonthOfTheYear(appointment.RecurrenceInfo.Month));
                    break;
            }

            // Null means that CreateTask combines no extra flag.
            TaskFlags? defEnteredTaskFlags = null;
            if (dontStartIfOnBatteries)
            {
                defEnteredTaskFlags = TaskFlags.DontStartIfOnBatteries;
            }
           
            // Only this one trigger is passed on, so the saved task ends up with exactly one
            // trigger.
            triggers.Add(trigger);
            CreateTask(triggers, defEnteredTaskFlags);
        }

        /// <summary>
        /// Passes no extra flags, so the task gets only RunOnlyIfLoggedOn.
        /// </summary>
        public void CreateTask(Trigger trigger)
        {
            CreateTask(trigger, null);
        }

        /// <summary>
        /// Erstellt einen Task (bzw. bearbeitet einen bereits bestehenden Task)
        /// </summary>
        /// <param name="trigger">Der Trigger, der dem Task zugeteilt werden soll</param>
        public void CreateTask(Trigger trigger, TaskFlags? taskFlags)
        {
            List<Trigger> triggers = new List<Trigger>();

            triggers.Add(trigger);
            CreateTask(triggers, taskFlags);
        }

        /// <summary>
        /// Erstellt einen Task für mehrere Trigger (bzw. bearbeitet einen bereits bestehenden Task)
        /// </summary>
        /// <param name="triggers">Die Triggerlist, der dem Task zugeteilt werden soll</param>
        public void CreateTask(List<Trigger> triggers, TaskFlags? taskFlags)
        {
            Task job;

            try
            {
                // An ArgumentException from CreateTask is treated as meaning the name is taken.
                // The existing task is then opened and overwritten with the settings below.
                job = st.CreateTask(taskName);
            }
            catch(ArgumentException)
            {
                job = st.OpenTask(taskName);
            }
            
            try
            {
                job.ApplicationName = applicationPath;
                // Flags are assigned rather than OR-ed, which replaces any flags a reopened task
                // had. RunOnlyIfLoggedOn is always set, and the optional flag is added to it.
                job.Flags = TaskFlags.RunOnlyIfLoggedOn;

                if (taskFlags.HasValue)
                {
                    job.Flags = job.Flags | taskFlags.Value;
                }
            
                // The task is registered under the current user's name, and no password is passed.
                job.SetAccountInformation(Environment.UserName, null);
                // Inaktiv nach 0 Minuten
                job.IdleWaitMinutes = 0;
                job.Priority = ProcessPriorityClass.Normal;
                if (comment != null)
                {
                    job.Parameters = comment;
                }
                
                // Clearing first makes the saved triggers equal to the given list, so re-creating
                // a task replaces its schedule instead of adding to it.
                job.Triggers.Clear();
                foreach (Trigger t in triggers)
                {
                    job.Triggers.Add(t);
                }
                
                job.Save();
            }
            finally
            {
                job.Close();
            }
        }

        /// <summary>
        /// Holt die korrekte Monatsflag
        /// </summary>
        /// <param name="periodicity"></param>
        /// <returns></returns>
        public MonthsOfTheYear GetMonthsByPeriodicity(int periodicity)
        {
            // Collects the months for a repeat every periodicity months over 12 iterations,
            // starting with the current month. sumMonth starts at periodicity, so the current
            // month is always taken first. Example: periodicity 3 in November picks November, then
            // February (11+3=14, minus 12), then May and August.
            MonthsOfTheYear months = MonthsOfTheYear.None;
            int month = DateTime.Now.Month;
            int sumMonth = periodicity;

            for(int i =0; i<12; i++)
            {
                // With periodicity 1 every iteration adds a month, giving all twelve. With 0 the
                // condition always holds but month never advances, so only the current month is
                // set.
                if (sumMonth >= periodicity)
                {
                    months = months | GetMonthOfTheYear(month);
                    month = month + periodicity;
                    sumMonth = 0;
                }
                // Wraps past December. A single subtraction suffices while month plus periodicity
                // stays at or below 24.
                if (month > 12)
                {
                    month = month - 12;
                }
                sumMonth++;
            }
            return months;
        }

        /// <summary>
        /// Maps 1 to 12 onto the month flags. Any other number falls back to January.
        /// </summary>
        public MonthsOfTheYear GetMonthOfTheYear(int month)
        {
            switch (month)
            {
                case 1:
                    return MonthsOfTheYear.January;
                case 2:
                    return MonthsOfTheYear.February;
                case 3:
                    return MonthsOfTheYear.March;
                case 4:
                    return MonthsOfTheYear.April;
                case 5:
                    return MonthsOfTheYear.May;
                case 6:
                    return MonthsOfTheYear.June;
                case 7:
                    return MonthsOfTheYear.July;
                case 8:
                    return MonthsOfTheYear.August;
                case 9:
                    return MonthsOfTheYear.September;
                case 10:
                    return MonthsOfTheYear.October;
                case 11:
                    return MonthsOfTheYear.November;
                case 12:
                    return MonthsOfTheYear.December;
                default:
                    return MonthsOfTheYear.January;
            }
        }

        /// <summary>
        /// Wandelt ein .net Scheduler-WeekDays- in ein TaskInfo-DaysOfTheWeek-Objekt um
        /// </summary>
        /// <param name="weekDays">Die WeekDays, die zu ändern sind</param>
        /// <returns>Ein DaysOfTheWeek-Objekt mit entsprechenden Wochentagen</returns>
        public DaysOfTheWeek GetDaysOfTheWeek(WeekDays weekDays)
        {
            // Tests each DevExpress weekday flag and sets the matching task flag, so an empty
            // input gives DaysOfTheWeek.None. Example: Monday|Friday maps to
            // DaysOfTheWeek.Monday|Friday.
            DaysOfTheWeek days = DaysOfTheWeek.None;
            if ((weekDays & WeekDays.Monday) == WeekDays.Monday)
            {
                days = days | DaysOfTheWeek.Monday;
            }
            if ((weekDays & WeekDays.Tuesday) == WeekDays.Tuesday)
            {
                days = days | DaysOfTheWeek.Tuesday;
            }
            if ((weekDays & WeekDays.Wednesday) == WeekDays.Wednesday)
            {
                days = days | DaysOfTheWeek.Wednesday;
            }
            if ((weekDays & WeekDays.Thursday) == WeekDays.Thursday)
            {
                days = days | DaysOfTheWeek.Thursday;
            }
            if ((weekDays & WeekDays.Friday) == WeekDays.Friday)
            {
                days = days | DaysOfTheWeek.Friday;
            }
            if ((weekDays & WeekDays.Saturday) == WeekDays.Saturday)
            {
                days = days | DaysOfTheWeek.Saturday;
            }
            if ((weekDays & WeekDays.Sunday) == WeekDays.Sunday)
            {
                days = days | DaysOfTheWeek.Sunday;
            }
            return days;
        }

        /// <summary>
        /// Wandelt ein TaskInfo-DaysOfTheWeek-Objekt in ein .net Scheduler-WeekDays- um
        /// </summary>
        /// <param name="weekDays">Die DaysOfTheWeek, die zu ändern sind</param>
        /// <returns>Ein WeekDays-Objekt mit entsprechenden Wochentagen</returns>
        public WeekDays GetWeekDays(DaysOfTheWeek weekDays)
        {
            // Inverse of GetDaysOfTheWeek, used by GetAppointment to read a weekly trigger's days.
            WeekDays days = WeekDays.None;
            if ((weekDays & DaysOfTheWeek.Monday) == DaysOfTheWeek.Monday)
            {
                days = days | WeekDays.Monday;
            }
            if ((weekDays & DaysOfTheWeek.Tuesday) == DaysOfTheWeek.Tuesday)
            {
                days = days | WeekDays.Tuesday;
            }
            if ((weekDays & DaysOfTheWeek.Wednesday) == DaysOfTheWeek.Wednesday)
            {
                days = days | WeekDays.Wednesday;
            }
            if ((weekDays & DaysOfTheWeek.Thursday) == DaysOfTheWeek.Thursday)
            {
                days = days | WeekDays.Thursday;
            }
            if ((weekDays & DaysOfTheWeek.Friday) == DaysOfTheWeek.Friday)
            {
                days = days | WeekDays.Friday;
            }
            if ((weekDays & DaysOfTheWeek.Saturday) == DaysOfTheWeek.Saturday)
            {
                days = days | WeekDays.Saturday;
            }
            if ((weekDays & DaysOfTheWeek.Sunday) == DaysOfTheWeek.Sunday)
            {
                days = days | WeekDays.Sunday;
            }
            return days;
        }

        /// <summary>
        /// Erstellt einen OnLogonTask
        /// </summary>
        public void CreateLogonTask()
        {
            // The battery restriction is off by default here, unlike
            // CreateTaskByAppointment(appointment).
            CreateLogonTask(false);
        }

        /// <summary>
        /// Erstellt einen OnLogonTask
        /// </summary>
        public void CreateLogonTask(bool dontStartOnBatteries)
        {
            // Goes through the same CreateTask path, so RunOnlyIfLoggedOn is set as well. The two
            // branches differ only in the added battery flag.
            OnLogonTrigger trigger = new OnLogonTrigger();
            if (dontStartOnBatteries)
            {
                CreateTask(trigger, TaskFlags.DontStartIfOnBatteries);
            }
            else
            {
                CreateTask(trigger);
            }
        }
       

    }
}
