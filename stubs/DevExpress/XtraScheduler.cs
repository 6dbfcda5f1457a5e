// Stand-in for the DevExpress WinForms controls that TorviRix uses, built on WinForms.
// SchedulerControl draws nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// Only Timeline here; DevExpress's SchedulerViewType also has Day, Week, Month and other
    /// views.
    /// </summary>
    public enum SchedulerViewType
    {
        Timeline
    }

    public enum RecurrentAppointmentAction
    {
        Ask
    }

    public enum UsedAppointmentType
    {
        None
    }

    public enum AllowDisplayAppointmentForm
    {
        Never
    }

    public enum FirstDayOfWeek
    {
        System
    }

    public enum AppointmentType
    {
        Normal,
        Pattern
    }

    public enum RecurrenceType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    [Flags]
    public enum WeekDays
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday,
        EveryDay = WorkDays | Saturday | Sunday
    }

    public enum WeekOfMonth
    {
        None
    }

    /// <summary>When an appointment recurs; every change raises Changed.</summary>
    public class RecurrenceInfo
    {
        private RecurrenceType type;
        private WeekDays weekDays = WeekDays.EveryDay;
        private DateTime start = DateTime.Today;
        private int periodicity = 1;
        private WeekOfMonth weekOfMonth;
        private int dayNumber = 1;
        private int month = 1;

        internal event EventHandler Changed;

        public RecurrenceType Type { get { return type; } set { Set(ref type, value); } }
        public WeekDays WeekDays { get { return weekDays; } set { Set(ref weekDays, value); } }
        public DateTime Start { get { return start; } set { Set(ref start, value); } }
        public int Periodicity { get { return periodicity; } set { Set(ref periodicity, value); } }
        public WeekOfMonth WeekOfMonth { get { return weekOfMonth; } set { Set(ref weekOfMonth, value); } }
        public int DayNumber { get { return dayNumber; } set { Set(ref dayNumber, value); } }
        public int Month { get { return month; } set { Set(ref month, value); } }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal RecurrenceInfo Clone()
        {
            return new RecurrenceInfo { type = type, weekDays = weekDays, start = start, periodicity = periodicity, weekOfMonth = weekOfMonth, dayNumber = dayNumber, month = month };
        }
    }

    public class Appointment
    {
        public Appointment(AppointmentType type)
        {
            Type = type;
            Start = DateTime.Now;
            if (type == AppointmentType.Pattern)
                RecurrenceInfo = new RecurrenceInfo();
        }

        public AppointmentType Type { get; internal set; }
        public DateTime Start { get; set; }
        public RecurrenceInfo RecurrenceInfo { get; internal set; }

        internal Appointment Copy()
        {
            return new Appointment(Type) { Start = Start, RecurrenceInfo = RecurrenceInfo == null ? null : RecurrenceInfo.Clone() };
        }
    }

    public class SchedulerStorage : Component, ISupportInitialize
    {
        public SchedulerStorage(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// A plain list in this stub, so adding or removing raises no event, unlike DevExpress's
        /// appointment collection, which raises events on insert and delete.
        /// </summary>
        public List<Appointment> Appointments { get; } = new List<Appointment>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TimeRuler
    {
    }

    public class DayView
    {
        public List<TimeRuler> TimeRulers { get; } = new List<TimeRuler>();
    }

    public class SchedulerViewRepository
    {
        public DayView DayView { get; } = new DayView();
        public DayView WorkWeekView { get; } = new DayView();
    }

    public class SchedulerOptionsBehavior
    {
        public RecurrentAppointmentAction RecurrentAppointmentDeleteAction { get; set; }
        public RecurrentAppointmentAction RecurrentAppointmentEditAction { get; set; }
        public bool ShowRemindersForm { get; set; }
    }

    public class SchedulerOptionsCustomization
    {
        public UsedAppointmentType AllowAppointmentCopy { get; set; }
        public UsedAppointmentType AllowAppointmentCreate { get; set; }
        public UsedAppointmentType AllowAppointmentDelete { get; set; }
        public UsedAppointmentType AllowAppointmentDrag { get; set; }
        public UsedAppointmentType AllowAppointmentDragBetweenResources { get; set; }
        public UsedAppointmentType AllowAppointmentEdit { get; set; }
        public bool AllowAppointmentMultiSelect { get; set; }
        public UsedAppointmentType AllowAppointmentResize { get; set; }
        public AllowDisplayAppointmentForm AllowDisplayAppointmentForm { get; set; }
        public UsedAppointmentType AllowInplaceEditor { get; set; }
    }

    public class SchedulerOptionsView
    {
        public FirstDayOfWeek FirstDayOfWeek { get; set; }
    }

    /// <summary>Holds the scheduler's options; it draws nothing.</summary>
    public class SchedulerControl : Control, ISupportInitialize
    {
        public SchedulerViewType ActiveViewType { get; set; }
        public SchedulerOptionsBehavior OptionsBehavior { get; } = new SchedulerOptionsBehavior();
        public SchedulerOptionsCustomization OptionsCustomization { get; } = new SchedulerOptionsCustomization();
        public SchedulerOptionsView OptionsView { get; } = new SchedulerOptionsView();
        public SchedulerViewRepository Views { get; } = new SchedulerViewRepository();
        /// <summary>
        /// Start is only stored in this stub; in DevExpress it sets the first date the control
        /// shows.
        /// </summary>
        public DateTime Start { get; set; }
        public SchedulerStorage Storage { get; set; }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, as in the storage; DevExpress defers
        /// updates between them.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraScheduler.Native
{
    public static class DateTimeHelper
    {
        public static WeekDays ToWeekDays(DayOfWeek day)
        {
            return (WeekDays)(1 << (int)day);
        }
    }
}
