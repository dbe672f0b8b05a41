// Stand-in for Infragistics.Win.UltraWinEditors: a nullable date editor on a DateTimePicker and a picture box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class ButtonAppearanceHolder
    {
        public Color BackColorDisabled { get; set; }
    }

    // Value is a DateTime or null; the picker's check box is unticked for null, which shows NullText beside it.
    public class UltraDateTimeEditor : Control, ISupportInitialize
    {
        private readonly DateTimePicker picker = new DateTimePicker();
        private readonly Appearance appearance = new Appearance();
        private readonly ButtonAppearanceHolder buttonAppearance = new ButtonAppearanceHolder();
        private object current;
        private string maskInput;
        private string nullText = "";
        private DateTime minDate = DateTime.MinValue;
        private bool syncing;

        public UltraDateTimeEditor()
        {
            picker.Dock = DockStyle.Fill;
            picker.ShowCheckBox = true;
            picker.Checked = false;
            picker.ValueChanged += Picker_ValueChanged;
            // Mono: ticking the check box or taking the calendar's Today raises no ValueChanged; the picker only redraws
            picker.Invalidated += Picker_ValueChanged;
            Controls.Add(picker);
            Height = picker.PreferredHeight;
            ApplyFormat();
        }

        public Appearance Appearance { get { return appearance; } }
        public ButtonAppearanceHolder ButtonAppearance { get { return buttonAppearance; } }
        public string NullText { get { return nullText; } set { nullText = value ?? ""; ApplyFormat(); } }

        private string DateFormat
        {
            get
            {
                DateTimeFormatInfo f = CultureInfo.CurrentCulture.DateTimeFormat;
                return maskInput != null && maskInput.Contains("{time}") ? f.ShortDatePattern + " " + f.ShortTimePattern : f.ShortDatePattern;
            }
        }

        private void ApplyFormat()
        {
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = current != null ? DateFormat : (nullText.Length > 0 ? "'" + nullText.Replace("'", "") + "'" : " ");
        }

        public string MaskInput
        {
            get { return maskInput; }
            set
            {
                maskInput = value;
                ApplyFormat();
            }
        }

        public DateTime MinDate
        {
            get { return minDate; }
            set
            {
                minDate = value;
                picker.MinDate = value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value;
            }
        }

        public object Value
        {
            get { return current; }
            set
            {
                object newValue = null;
                if (value is DateTime) newValue = value;
                else if (value != null && value != DBNull.Value && value.ToString().Trim().Length > 0) newValue = Convert.ToDateTime(value);
                if (Equals(newValue, current)) return;
                current = newValue;
                syncing = true;
                try
                {
                    if (newValue != null)
                    {
                        DateTime d = (DateTime)newValue;
                        picker.Value = d < picker.MinDate ? picker.MinDate : (d > picker.MaxDate ? picker.MaxDate : d);
                    }
                    picker.Checked = newValue != null;
                    ApplyFormat();
                }
                finally
                {
                    syncing = false;
                }
                OnValueChanged(EventArgs.Empty);
                OnTextChanged(EventArgs.Empty);
            }
        }

        public DateTime DateTime
        {
            get { return current == null ? DateTime.Today : (DateTime)current; }
            set { Value = value; }
        }

        public override string Text
        {
            get { return current == null ? "" : ((DateTime)current).ToString(DateFormat); }
            set { Value = value; }
        }

        public event EventHandler ValueChanged;

        public void BeginInit() { }
        public void EndInit() { }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(this, e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            picker.Enabled = Enabled;
        }

        private void Picker_ValueChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            object newValue = picker.Checked ? (object)picker.Value : null;
            if (Equals(newValue, current)) return;
            current = newValue;
            ApplyFormat();
            OnValueChanged(EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }
    }

    public class UltraPictureBox : PictureBox
    {
        public Color BorderShadowColor { get; set; }

        // An Image, or anything else (left blank).
        public new object Image
        {
            get { return base.Image; }
            set { base.Image = value as Image; }
        }
    }
}

namespace Infragistics.Win.UltraWinEditors.Resizing
{
    internal static class StandIn { }
}
