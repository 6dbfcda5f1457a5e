// Stand-in for the Windows Task Scheduler: each saved task is a file in a folder of the user's
// local application data. It starts no programs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TaskScheduler
{
    [Flags]
    public enum TaskFlags
    {
        None = 0,
        DontStartIfOnBatteries = 1,
        RunOnlyIfLoggedOn = 2
    }

    [Flags]
    public enum DaysOfTheWeek : short
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }

    [Flags]
    public enum MonthsOfTheYear : short
    {
        None = 0,
        January = 1,
        February = 2,
        March = 4,
        April = 8,
        May = 16,
        June = 32,
        July = 64,
        August = 128,
        September = 256,
        October = 512,
        November = 1024,
        December = 2048
    }

    public class ScheduledTasks : IDisposable
    {
        private readonly string folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler");

        private string FileOf(string name)
        {
            return Path.Combine(folder, name + ".task");
        }

        /// <summary>A new task, saved on Save; throws where a task of that name exists.</summary>
        public Task CreateTask(string name)
        {
            if (File.Exists(FileOf(name)))
                throw new ArgumentException("The task " + name + " exists already.");
            Directory.CreateDirectory(folder);
            return new Task(FileOf(name));
        }

        /// <summary>The saved task, or null where there is none of that name.</summary>
        public Task OpenTask(string name)
        {
            return File.Exists(FileOf(name)) ? new Task(FileOf(name), File.ReadAllLines(FileOf(name))) : null;
        }

        public bool DeleteTask(string name)
        {
            if (!File.Exists(FileOf(name)))
                return false;
            File.Delete(FileOf(name));
            return true;
        }

        /// <summary>Holds nothing open: the tasks are files, read and written whole.</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A task, saved as lines: program, parameters, flags, priority, idle minutes, account, then a
    /// line a trigger.
    /// </summary>
    public class Task
    {
        private readonly string file;
        private string account;

        internal Task(string file)
        {
            this.file = file;
            Triggers = new List<Trigger>();
        }

        internal Task(string file, string[] lines)
            : this(file)
        {
            ApplicationName = lines[0];
            Parameters = lines[1];
            Flags = (TaskFlags)Enum.Parse(typeof(TaskFlags), lines[2]);
            Priority = (ProcessPriorityClass)Enum.Parse(typeof(ProcessPriorityClass), lines[3]);
            IdleWaitMinutes = int.Parse(lines[4], CultureInfo.InvariantCulture);
            account = lines[5];
            Triggers.AddRange(lines.Skip(6).Select(Trigger.Parse));
        }

        public string ApplicationName { get; set; }
        public string Parameters { get; set; }
        public TaskFlags Flags { get; set; }
        public ProcessPriorityClass Priority { get; set; }
        public int IdleWaitMinutes { get; set; }
        public List<Trigger> Triggers { get; private set; }

        public void SetAccountInformation(string accountName, string password)
        {
            // The password is ignored in this stub and only the account name is kept, unlike the
            // Windows Task Scheduler, which stores the credentials with the task.
            account = accountName;
        }

        /// <summary>The next run of the first trigger, DateTime.MinValue where it has none.</summary>
        public DateTime NextRunTime
        {
            // Only the first trigger counts in this stub, and a logon trigger placed first gives
            // DateTime.MinValue, unlike the Windows Task Scheduler, whose next run time is the
            // earliest over all the task's triggers.
            get { return Triggers.Count == 0 ? DateTime.MinValue : Triggers[0].NextRun(DateTime.Now); }
        }

        public DateTime GetMostRecentRunTime()
        {
            // In this stub this is always DateTime.MinValue, because nothing is ever run, unlike
            // the Windows Task Scheduler, which reports when it last started the task.
            return DateTime.MinValue;
        }

        public void Save()
        {
            File.WriteAllLines(file, new[]
            {
                ApplicationName, Parameters, Flags.ToString(), Priority.ToString(),
                IdleWaitMinutes.ToString(CultureInfo.InvariantCulture), account
            }.Concat(Triggers.Select(t => t.Line())));
        }

        /// <summary>
        /// Does nothing in this stub, while the real library's Close releases the task's COM
        /// object; here only Save writes the task to its file.
        /// </summary>
        public void Close()
        {
        }
    }

    public abstract class Trigger
    {
        internal abstract DateTime NextRun(DateTime now);

        internal abstract string Line();

        internal static Trigger Parse(string line)
        {
            string[] p = line.Split(' ');
            if (p[0] == "Logon")
                return new OnLogonTrigger();
            Func<int, short> at = i => short.Parse(p[i], CultureInfo.InvariantCulture);
            DateTime begin = DateTime.ParseExact(p[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (p[0] == "Daily")
                return new DailyTrigger(at(2), at(3)) { DaysInterval = at(4), BeginDate = begin };
            if (p[0] == "Monthly")
                return new MonthlyTrigger(at(2), at(3), p[6].Split(',').Select(int.Parse).ToArray(), (MonthsOfTheYear)at(5)) { BeginDate = begin };
            return new WeeklyTrigger(at(2), at(3), (DaysOfTheWeek)at(5)) { WeeksInterval = at(4), BeginDate = begin };
        }
    }

    /// <summary>A trigger at a time of day, counted in days from the day it was made.</summary>
    public abstract class StartableTrigger : Trigger
    {
        protected StartableTrigger(short hour, short minutes)
        {
            StartHour = hour;
            StartMinute = minutes;
            BeginDate = DateTime.Today;
        }

        public short StartHour { get; private set; }
        public short StartMinute { get; private set; }
        internal DateTime BeginDate { get; set; }

        protected abstract short Interval { get; }

        protected abstract bool RunsOn(DateTime day, int dayNumber);

        internal override DateTime NextRun(DateTime now)
        {
            int days = (int)(now.Date - BeginDate).TotalDays + 7 * Math.Max(1, (int)Interval) + 1;
            for (int n = 0; n <= days; n++)
            {
                DateTime run = BeginDate.AddDays(n).AddHours(StartHour).AddMinutes(StartMinute);
                if (run > now && RunsOn(run.Date, n))
                    return run;
            }
            return DateTime.MinValue;
        }

        internal override string Line()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1:yyyy-MM-dd} {2} {3} {4}",
                GetType().Name.Replace("Trigger", ""), BeginDate, StartHour, StartMinute, Interval);
        }

        protected string Time
        {
            get { return string.Format("At {0:00}:{1:00}", StartHour, StartMinute); }
        }
    }

    public class DailyTrigger : StartableTrigger
    {
        public DailyTrigger(short hour, short minutes)
            : base(hour, minutes)
        {
            DaysInterval = 1;
        }

        public short DaysInterval { get; set; }

        protected override short Interval
        {
            get { return DaysInterval; }
        }

        protected override bool RunsOn(DateTime day, int dayNumber)
        {
            return DaysInterval > 0 && dayNumber % DaysInterval == 0;
        }

        public override string ToString()
        {
            return Time + (DaysInterval == 1 ? " every day" : " every " + DaysInterval + " days");
        }
    }

    public class WeeklyTrigger : StartableTrigger
    {
        public WeeklyTrigger(short hour, short minutes, DaysOfTheWeek daysOfTheWeek)
            : base(hour, minutes)
        {
            WeekDays = daysOfTheWeek;
            WeeksInterval = 1;
        }

        public short WeeksInterval { get; set; }
        public DaysOfTheWeek WeekDays { get; set; }

        protected override short Interval
        {
            get { return WeeksInterval; }
        }

        /// <summary>Weeks start on Sunday; the first is the week of the day the trigger was made.</summary>
        protected override bool RunsOn(DateTime day, int dayNumber)
        {
            int week = (dayNumber + (int)BeginDate.DayOfWeek) / 7;
            return WeeksInterval > 0 && week % WeeksInterval == 0
                && (WeekDays & (DaysOfTheWeek)(1 << (int)day.DayOfWeek)) != 0;
        }

        internal override string Line()
        {
            return base.Line() + " " + (short)WeekDays;
        }

        public override string ToString()
        {
            return Time + (WeeksInterval == 1 ? " every week" : " every " + WeeksInterval + " weeks") + " on " + WeekDays;
        }
    }

    /// <summary>A trigger on days of the month, in the months given.</summary>
    public class MonthlyTrigger : StartableTrigger
    {
        public MonthlyTrigger(short hour, short minutes, int[] daysOfMonth, MonthsOfTheYear months)
            : base(hour, minutes)
        {
            Days = daysOfMonth;
            Months = months;
        }

        public int[] Days { get; private set; }
        public MonthsOfTheYear Months { get; private set; }

        /// <summary>A year in weeks, so that the search for the next run passes every month.</summary>
        protected override short Interval
        {
            get { return 53; }
        }

        protected override bool RunsOn(DateTime day, int dayNumber)
        {
            return (Months & (MonthsOfTheYear)(1 << (day.Month - 1))) != 0 && Days.Contains(day.Day);
        }

        internal override string Line()
        {
            return base.Line() + " " + (short)Months + " " + string.Join(",", Days);
        }

        public override string ToString()
        {
            return Time + " on day " + string.Join(", ", Days) + " of " + Months;
        }
    }

    public class OnLogonTrigger : Trigger
    {
        internal override DateTime NextRun(DateTime now)
        {
            return DateTime.MinValue;
        }

        internal override string Line()
        {
            return "Logon";
        }

        public override string ToString()
        {
            return "At logon";
        }
    }
}
