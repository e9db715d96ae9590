// Stand-in for the DevExpress.XtraEditors value editors, written from DraveTor's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox, ISupportInitialize
    {
        private readonly RepositoryItemTextEdit _properties;

        public TextEdit()
        {
            _properties = CreateProperties();
            _properties.Changed += (sender, e) => ApplyProperties();
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemTextEdit Properties => _properties;

        public virtual object EditValue
        {
            get => Text;
            set => Text = value?.ToString();
        }

        public new bool ReadOnly
        {
            get => Properties.ReadOnly;
            set => Properties.ReadOnly = value;
        }

        public new bool UseSystemPasswordChar
        {
            get => Properties.UseSystemPasswordChar;
            set => Properties.UseSystemPasswordChar = value;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();

        protected virtual void ApplyProperties()
        {
            base.ReadOnly = Properties.ReadOnly;
            MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            CharacterCasing = Properties.CharacterCasing;
            base.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            WordWrap = Properties.WordWrap;
        }
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            var button = new EllipsisButton { Dock = DockStyle.Right, Width = 18, Cursor = Cursors.Default };
            button.Click += (sender, e) => OnButtonClick();
            Controls.Add(button);
        }

        public event ButtonPressedEventHandler ButtonClick;

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemButtonEdit();

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties.TextEditStyle != TextEditStyles.Standard)
            {
                ((TextBoxBase)this).ReadOnly = true;
            }
        }

        protected virtual void OnButtonClick()
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(Properties.Buttons.Count > 0 ? Properties.Buttons[0] : new EditorButton()));
        }

        private class EllipsisButton : Control
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                ControlPaint.DrawButton(e.Graphics, ClientRectangle, ButtonState.Normal);
                TextRenderer.DrawText(e.Graphics, "...", Font, ClientRectangle, ForeColor);
            }
        }
    }

    public class DateEdit : ButtonEdit
    {
        private object _value;
        private bool _formatting;
        private PopupDropDown _dropDown;

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        public DateTime DateTime
        {
            get => _value is DateTime date ? date : DateTime.MinValue;
            set => EditValue = value;
        }

        public override object EditValue
        {
            get => _value;
            set
            {
                _value = value;
                _formatting = true;
                Text = value is DateTime date ? date.ToString(Format) : "";
                _formatting = false;
            }
        }

        private string Format => new[] { Properties.DisplayFormat.FormatString, Properties.Mask.EditMask, "d" }.First(f => !string.IsNullOrEmpty(f));

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemDateEdit();

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_formatting)
            {
                if (Text.Length == 0)
                {
                    _value = null;
                }
                else if (DateTime.TryParseExact(Text, Format, null, DateTimeStyles.None, out DateTime date) || DateTime.TryParse(Text, out date))
                {
                    _value = date;
                }
            }

            base.OnTextChanged(e);
        }

        protected override void OnButtonClick()
        {
            if (Properties.ReadOnly)
            {
                return;
            }

            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (_value is DateTime date)
            {
                calendar.SetDate(date);
            }

            // The editor disposes its drop-down and the calendar's host: Mono can't dispose them on the finalizer thread.
            _dropDown?.Dispose();
            var dropDown = _dropDown = new PopupDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty });
            calendar.DateSelected += (sender, e) =>
            {
                EditValue = e.Start;
                dropDown.Dismiss();
            };
            dropDown.Show(this, new Point(0, Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _dropDown?.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    public class SpinEdit : TextEdit
    {
        public SpinEdit()
        {
            var spin = new SpinButtons { Dock = DockStyle.Right, Width = 16 };
            spin.Step += step =>
            {
                if (!Properties.ReadOnly)
                {
                    Value += step * Properties.Increment;
                }
            };
            Controls.Add(spin);
        }

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        public decimal Value
        {
            get => decimal.TryParse(Text, out decimal value) ? Clamp(value) : 0m;
            set => Text = Format(Clamp(value));
        }

        public override object EditValue
        {
            get => Text.Length == 0 ? null : (object)Value;
            set
            {
                if (value == null)
                {
                    Text = "";
                }
                else
                {
                    Value = Convert.ToDecimal(value);
                }
            }
        }

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemSpinEdit();

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = IsDigitMask && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && !Properties.ReadOnly)
            {
                Value += (e.KeyCode == Keys.Up ? 1 : -1) * Properties.Increment;
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Text.Length > 0)
            {
                Value = Value;
            }

            base.OnLeave(e);
        }

        private bool IsDigitMask => string.Equals(Properties.Mask.EditMask, "d", StringComparison.OrdinalIgnoreCase);

        private decimal Clamp(decimal value)
        {
            bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
            return limited ? Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, value)) : value;
        }

        private string Format(decimal value)
        {
            string mask = Properties.Mask.EditMask;
            return IsDigitMask ? Math.Round(value).ToString("0") : mask.Length == 0 ? value.ToString() : value.ToString(mask);
        }

        private class SpinButtons : Control
        {
            public event Action<int> Step;

            protected override void OnPaint(PaintEventArgs e)
            {
                int half = Height / 2;
                ControlPaint.DrawScrollButton(e.Graphics, 0, 0, Width, half, ScrollButton.Up, ButtonState.Normal);
                ControlPaint.DrawScrollButton(e.Graphics, 0, half, Width, Height - half, ScrollButton.Down, ButtonState.Normal);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Step?.Invoke(e.Y < Height / 2 ? 1 : -1);
            }
        }
    }

    public class ComboBoxEdit : ComboBox, ISupportInitialize
    {
        public ComboBoxEdit()
        {
            Properties.Changed += (sender, e) => ApplyProperties();
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void ApplyProperties()
        {
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (!Items.Cast<object>().SequenceEqual(Properties.Items))
            {
                Items.Clear();
                Items.AddRange(Properties.Items.ToArray());
            }
        }
    }

    public class LookUpEdit : ComboBox, ISupportInitialize
    {
        private object _shownSource;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Changed += (sender, e) => ApplyProperties();
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        public object EditValue
        {
            get => SelectedItem;
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }

        public override string Text
        {
            get => base.Text;
            set => SelectedIndex = string.IsNullOrEmpty(value) ? -1 : FindStringExact(value);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ApplyProperties()
        {
            if (DisplayMember != Properties.DisplayMember)
            {
                DisplayMember = Properties.DisplayMember;
            }

            if (!ReferenceEquals(_shownSource, Properties.DataSource))
            {
                _shownSource = Properties.DataSource;
                Items.Clear();
                if (_shownSource is IEnumerable rows)
                {
                    Items.AddRange(rows.Cast<object>().ToArray());
                }
            }
        }
    }

    public class CheckEdit : CheckBox, ISupportInitialize
    {
        public CheckEdit()
        {
            Properties.Changed += (sender, e) =>
            {
                base.Text = Properties.Caption;
                AutoCheck = !Properties.ReadOnly;
            };
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();

        public override string Text
        {
            get => Properties.Caption;
            set => Properties.Caption = value ?? "";
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();

        public object MenuManager { get; set; }

        public object EditValue
        {
            get => Image;
            set => Image = value as Image;
        }
    }

    public class ProgressBarControl : ProgressBar, ISupportInitialize
    {
        public ProgressBarControl()
        {
            Properties.Changed += (sender, e) =>
            {
                Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
                Maximum = Properties.Maximum;
                Style = Properties.ProgressViewStyle == ProgressViewStyle.Broken ? ProgressBarStyle.Blocks : ProgressBarStyle.Continuous;
            };
        }

        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();

        public object EditValue
        {
            get => Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value ?? 0)));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ZoomTrackBarControl : TrackBar
    {
        public ZoomTrackBarControl()
        {
            Properties.Changed += (sender, e) =>
            {
                SetRange(Properties.Minimum, Properties.Maximum);
                LargeChange = Properties.LargeChange;
                Orientation = Properties.Orientation;
            };
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemZoomTrackBar Properties { get; } = new RepositoryItemZoomTrackBar();

        public object MenuManager { get; set; }

        public new int Value
        {
            get => base.Value;
            set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }

        public object EditValue
        {
            get => Value;
            set => Value = Convert.ToInt32(value ?? 0);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
