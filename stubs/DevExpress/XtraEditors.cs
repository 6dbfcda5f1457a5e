// Stand-in for the DevExpress WinForms controls that TorviRix uses, built on WinForms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
    }

    public class SimpleButton : Button
    {
    }

    public enum LabelAutoSizeMode
    {
        Default,
        Vertical
    }

    /// <summary>Sizes its width to its text, unless AutoSizeMode is Vertical: then it keeps its width, wraps, and sizes its height.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
                Height = GetPreferredSize(new Size(Width, 0)).Height;
        }
    }

    /// <summary>A radio button an item; EditValue is the value of the checked item.</summary>
    public class RadioGroup : Panel
    {
        private object editValue;

        public RadioGroup()
        {
            Properties = new RepositoryItemRadioGroup(this);
        }

        public RepositoryItemRadioGroup Properties { get; private set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                foreach (RadioGroupItem item in Properties.Items)
                    item.Button.Checked = Equals(item.Value, value);
            }
        }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(Properties.Items.FirstOrDefault(i => Equals(i.Value, editValue))); }
            set { EditValue = Properties.Items[value].Value; }
        }

        internal void Add(RadioGroupItem item)
        {
            RadioButton button = item.Button;
            button.AutoSize = true;
            button.Location = new Point(4, 4 + 24 * Controls.Count);
            button.Checked = Equals(item.Value, editValue);
            button.CheckedChanged += (s, e) =>
            {
                if (button.Checked)
                    editValue = item.Value;
            };
            Controls.Add(button);
        }
    }

    /// <summary>Edits the time of day of the DateTime in EditValue.</summary>
    public class TimeEdit : DateTimePicker
    {
        public TimeEdit()
        {
            Properties = new RepositoryItemTimeEdit();
            // The display is fixed to hours and minutes. Properties.DisplayFormat and Mask are
            // stored but never read in this stub, while DevExpress's TimeEdit formats and masks by
            // them.
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "HH:mm";
            ShowUpDown = true;
        }

        public RepositoryItemTimeEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Value; }
            // Only a DateTime is accepted: null or another type throws in this stub, while
            // DevExpress editors accept a null EditValue.
            set { Value = (DateTime)value; }
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Checked; }
            // Only a bool is accepted: null throws in this stub, while DevExpress's CheckEdit
            // accepts null.
            set { Checked = (bool)value; }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub; DevExpress repository items hold back
        /// updates between them.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        internal RepositoryItemRadioGroup(RadioGroup owner)
        {
            Items = new RadioGroupItemCollection(owner);
        }

        public RadioGroupItemCollection Items { get; private set; }
    }

    public class MaskProperties
    {
        public string EditMask { get; set; }
    }

    public class RepositoryItemTimeEdit : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit owner;

        internal RepositoryItemCheckEdit(CheckEdit owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
    }

    public class RadioGroupItem
    {
        internal readonly RadioButton Button = new RadioButton();

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }

        public string Description
        {
            get { return Button.Text; }
            set { Button.Text = value; }
        }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        private readonly RadioGroup owner;

        internal RadioGroupItemCollection(RadioGroup owner)
        {
            this.owner = owner;
        }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            owner.Add(item);
        }
    }
}
