// Stand-in for the DevExpress WinForms controls that TorviRix uses, built on WinForms.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraScheduler.UI
{
    /// <summary>
    /// Edits an appointment's recurrence on a copy; ApplyChanges writes the copy into the appointment.
    /// </summary>
    public class AppointmentFormController
    {
        private readonly Appointment appointment;
        private readonly Appointment edited;

        /// <summary>
        /// The control argument is ignored in this stub; DevExpress's controller uses it to reach
        /// the scheduler's storage.
        /// </summary>
        public AppointmentFormController(SchedulerControl control, Appointment appointment)
        {
            this.appointment = appointment;
            edited = appointment.Copy();
        }

        /// <summary>An editable pattern copy of the edited appointment.</summary>
        public Appointment PrepareToRecurrenceEdit()
        {
            Appointment pattern = edited.Copy();
            pattern.Type = AppointmentType.Pattern;
            if (pattern.RecurrenceInfo == null)
                pattern.RecurrenceInfo = new RecurrenceInfo { Start = pattern.Start };
            return pattern;
        }

        public void ApplyRecurrence(Appointment pattern)
        {
            edited.Type = AppointmentType.Pattern;
            edited.Start = pattern.Start;
            edited.RecurrenceInfo = pattern.RecurrenceInfo.Clone();
        }

        public void RemoveRecurrence()
        {
            edited.Type = AppointmentType.Normal;
            edited.RecurrenceInfo = null;
        }

        public void ApplyChanges()
        {
            Appointment copy = edited.Copy();
            appointment.Type = copy.Type;
            appointment.Start = copy.Start;
            appointment.RecurrenceInfo = copy.RecurrenceInfo;
        }
    }

    public class ValidationArgs
    {
        public bool Valid { get; set; } = true;
        public string ErrorMessage { get; set; }

        internal void Refuse(string message)
        {
            Valid = false;
            ErrorMessage = message;
        }
    }

    /// <summary>Shows its RecurrenceInfo and writes the user's edits into it.</summary>
    public abstract class RecurrenceControlBase : UserControl
    {
        private RecurrenceInfo recurrenceInfo;
        private bool updating;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public RecurrenceInfo RecurrenceInfo
        {
            get { return recurrenceInfo; }
            set
            {
                if (recurrenceInfo != null)
                    recurrenceInfo.Changed -= InfoChanged;
                recurrenceInfo = value;
                if (value != null)
                {
                    value.Changed += InfoChanged;
                    InfoChanged(value, EventArgs.Empty);
                }
            }
        }

        public abstract void ValidateValues(ValidationArgs args);

        /// <summary>No change of these patterns deletes anything, so there is nothing to warn of.</summary>
        public void CheckForWarnings(ValidationArgs args)
        {
        }

        protected abstract void ShowInfo(RecurrenceInfo info);

        private void InfoChanged(object sender, EventArgs e)
        {
            Edit(ShowInfo);
        }

        /// <summary>Runs a change unless one is running, so that showing and editing don't loop.</summary>
        protected void Edit(Action<RecurrenceInfo> change)
        {
            if (updating || recurrenceInfo == null)
                return;
            updating = true;
            try
            {
                change(recurrenceInfo);
            }
            finally
            {
                updating = false;
            }
        }

        protected T Place<T>(T control, string name, string text, int x, int y) where T : Control
        {
            control.Name = name;
            if (text != null)
                control.Text = text;
            control.Location = new Point(x, y);
            control.AutoSize = true;
            control.Size = control.PreferredSize; // Mono keeps an auto-sized RadioButton at its default width
            Controls.Add(control);
            return control;
        }

        protected NumericUpDown Spin(string name, int x, int y, int maximum, Action<RecurrenceInfo, int> change)
        {
            NumericUpDown spin = Place(new NumericUpDown { Maximum = maximum }, name, null, x, y);
            spin.AutoSize = false;
            spin.Width = 50;
            spin.ValueChanged += (s, e) => Edit(info => change(info, (int)spin.Value));
            return spin;
        }

        protected static void ShowValue(NumericUpDown spin, int value)
        {
            spin.Value = Math.Max(spin.Minimum, Math.Min(spin.Maximum, value));
        }
    }

    /// <summary>Every N days, or every weekday.</summary>
    public class DailyRecurrenceControl : RecurrenceControlBase
    {
        private readonly RadioButton everyDays;
        private readonly RadioButton everyWeekday;
        private readonly NumericUpDown days;

        public DailyRecurrenceControl()
        {
            everyDays = Place(new RadioButton(), "radioEveryDays", "Every", 4, 14);
            days = Spin("spinDays", 70, 12, 999, (info, value) => info.Periodicity = value);
            Place(new Label(), "labelDays", "day(s)", 126, 14);
            everyWeekday = Place(new RadioButton(), "radioEveryWeekday", "Every weekday", 4, 42);
            everyWeekday.CheckedChanged += (s, e) =>
                Edit(info => info.WeekDays = everyWeekday.Checked ? WeekDays.WorkDays : WeekDays.EveryDay);
        }

        protected override void ShowInfo(RecurrenceInfo info)
        {
            everyWeekday.Checked = info.WeekDays == WeekDays.WorkDays;
            everyDays.Checked = !everyWeekday.Checked;
            ShowValue(days, info.Periodicity);
        }

        public override void ValidateValues(ValidationArgs args)
        {
            if (RecurrenceInfo.WeekDays != WeekDays.WorkDays && RecurrenceInfo.Periodicity < 1)
                args.Refuse("The number of days must be at least 1.");
        }
    }

    /// <summary>Every N weeks on the checked days.</summary>
    public class WeeklyRecurrenceControl : RecurrenceControlBase
    {
        private readonly NumericUpDown weeks;
        private readonly CheckBox[] dayBoxes = new CheckBox[7];

        public WeeklyRecurrenceControl()
        {
            Place(new Label(), "labelEvery", "Recur every", 4, 12);
            weeks = Spin("spinWeeks", 90, 10, 99, (info, value) => info.Periodicity = value);
            Place(new Label(), "labelWeeks", "week(s) on:", 146, 12);
            for (int day = 0; day < 7; day++)
            {
                int column = (day + 6) % 7;
                dayBoxes[day] = Place(new CheckBox(), "check" + (DayOfWeek)day, CultureInfo.CurrentCulture.DateTimeFormat.DayNames[day],
                    4 + 108 * (column % 4), 34 + 17 * (column / 4));
                dayBoxes[day].CheckedChanged += (s, e) => Edit(info => info.WeekDays = (WeekDays)Enumerable.Range(0, 7)
                    .Where(d => dayBoxes[d].Checked).Sum(d => 1 << d));
            }
        }

        /// <summary>
        /// Stored only: the boxes always start with Monday, in rows of four and three, whereas
        /// DevExpress's weekly control orders them by FirstDayOfWeek.
        /// </summary>
        public FirstDayOfWeek FirstDayOfWeek { get; set; }

        protected override void ShowInfo(RecurrenceInfo info)
        {
            for (int day = 0; day < 7; day++)
                dayBoxes[day].Checked = (info.WeekDays & (WeekDays)(1 << day)) != 0;
            ShowValue(weeks, info.Periodicity);
        }

        public override void ValidateValues(ValidationArgs args)
        {
            if (RecurrenceInfo.WeekDays == WeekDays.None)
                args.Refuse("Please check at least one day of the week.");
            else if (RecurrenceInfo.Periodicity < 1)
                args.Refuse("The number of weeks must be at least 1.");
        }
    }

    /// <summary>Day N of every M months.</summary>
    public class MonthlyRecurrenceControl : RecurrenceControlBase
    {
        private readonly NumericUpDown dayNumber;
        private readonly NumericUpDown months;

        /// <summary>
        /// This stub offers only the day-number pattern; DevExpress's monthly control also offers a
        /// pattern by weekday and week of the month.
        /// </summary>
        public MonthlyRecurrenceControl()
        {
            Place(new Label(), "labelDay", "Day", 4, 14);
            dayNumber = Spin("spinDayNumber", 40, 12, 31, (info, value) => info.DayNumber = value);
            Place(new Label(), "labelOfEvery", "of every", 96, 14);
            months = Spin("spinMonths", 150, 12, 99, (info, value) => info.Periodicity = value);
            Place(new Label(), "labelMonths", "month(s)", 206, 14);
        }

        protected override void ShowInfo(RecurrenceInfo info)
        {
            ShowValue(dayNumber, info.DayNumber);
            ShowValue(months, info.Periodicity);
        }

        public override void ValidateValues(ValidationArgs args)
        {
            if (RecurrenceInfo.DayNumber < 1 || RecurrenceInfo.DayNumber > 31)
                args.Refuse("The day must be from 1 to 31.");
            else if (RecurrenceInfo.Periodicity < 1)
                args.Refuse("The number of months must be at least 1.");
        }
    }
}
