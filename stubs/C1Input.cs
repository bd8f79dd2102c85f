// Stand-in for ComponentOne C1Input for WinForms (C1.Win.C1Input): only the members HumiCalc calls,
// written from its callers and built on the real WinForms TextBox and Form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    /// <summary>What a failed parse does: None keeps the typed text; ResetValue and RetryOrDiscard show the previous value again; SetValueOnError sets ErrorInfo.ValueOnError.</summary>
    public enum ErrorActionEnum
    {
        None,
        ResetValue,
        RetryOrDiscard,
        SetValueOnError
    }

    /// <summary>How a value becomes text: its ToString (DefaultFormat, FormattedText), the Formatting and Parsing events (UseEvent), CustomFormat, or Percent ("P2"; parsing divides by 100).</summary>
    public enum FormatTypeEnum
    {
        DefaultFormat,
        UseEvent,
        FormattedText,
        CustomFormat,
        Percent
    }

    /// <summary>The buttons: DropDown shows the drop-down button; Spinner lets Up/Down step the value by Increment.</summary>
    [Flags]
    public enum DropDownControlButtonFlags
    {
        None = 0,
        DropDown = 1,
        Spinner = 2
    }

    /// <summary>Number styles for parsing (the values of System.Globalization.NumberStyles).</summary>
    [Flags]
    public enum NumberStyleFlags
    {
        AllowLeadingWhite = 1,
        AllowTrailingWhite = 2,
        AllowLeadingSign = 4,
        AllowTrailingSign = 8,
        AllowDecimalPoint = 32,
        AllowThousands = 64,
        AllowExponent = 128
    }

    /// <summary>Which format settings a FormatInfo inherits (stored, otherwise ignored).</summary>
    [Flags]
    public enum FormatInfoInheritFlags
    {
        None = 0
    }

    /// <summary>Options of a drop-down form (stored, otherwise ignored).</summary>
    [Flags]
    public enum DropDownFormOptionsFlags
    {
        None = 0
    }

    /// <summary>Handles the Formatting event.</summary>
    public delegate void FormatEventHandler(object sender, FormatEventArgs e);

    /// <summary>Handles the Parsing event.</summary>
    public delegate void ParseEventHandler(object sender, ParseEventArgs e);

    /// <summary>Handles the DropDownClosed event.</summary>
    public delegate void DropDownClosedEventHandler(object sender, DropDownClosedEventArgs e);

    /// <summary>Data of the Formatting event: the handler sets Text for Value.</summary>
    public class FormatEventArgs : EventArgs
    {
        internal FormatEventArgs(object value, string text)
        {
            Value = value;
            Text = text;
        }

        /// <summary>The value to format.</summary>
        public object Value { get; private set; }

        /// <summary>The text to show.</summary>
        public string Text { get; set; }
    }

    /// <summary>Data of the Parsing event: the handler sets Value from Text, or fails.</summary>
    public class ParseEventArgs : EventArgs
    {
        internal ParseEventArgs(string text)
        {
            Text = text;
            Succeeded = true;
            ErrorInfo = new ErrorInfo();
        }

        /// <summary>The typed text.</summary>
        public string Text { get; private set; }

        /// <summary>The parsed value.</summary>
        public object Value { get; set; }

        /// <summary>False when the text is not valid.</summary>
        public bool Succeeded { get; set; }

        /// <summary>What to do when the parse fails.</summary>
        public ErrorInfo ErrorInfo { get; private set; }
    }

    /// <summary>What a failed parse does and says.</summary>
    public class ErrorInfo
    {
        /// <summary>Creates the defaults: reset the value, may lose focus, show the message.</summary>
        public ErrorInfo()
        {
            ErrorAction = ErrorActionEnum.ResetValue;
            CanLoseFocus = true;
            ShowErrorMessage = true;
            ErrorMessage = "";
            ErrorMessageCaption = "Error";
        }

        /// <summary>What happens to the value and text.</summary>
        public ErrorActionEnum ErrorAction { get; set; }

        /// <summary>Whether focus may leave the control.</summary>
        public bool CanLoseFocus { get; set; }

        /// <summary>The message shown when the user leaves the control.</summary>
        public string ErrorMessage { get; set; }

        /// <summary>The message box caption.</summary>
        public string ErrorMessageCaption { get; set; }

        /// <summary>Whether the message is shown.</summary>
        public bool ShowErrorMessage { get; set; }

        /// <summary>The value that ErrorAction SetValueOnError sets.</summary>
        public object ValueOnError { get; set; }
    }

    /// <summary>Data of the DropDownClosed event.</summary>
    public class DropDownClosedEventArgs : EventArgs
    {
    }

    /// <summary>Display or edit format; unset members fall back to the control's.</summary>
    public class FormatInfo
    {
        private FormatTypeEnum? m_type;

        /// <summary>The format type; the control's when not set.</summary>
        public FormatTypeEnum FormatType
        {
            get => m_type ?? FormatTypeEnum.DefaultFormat;
            set => m_type = value;
        }

        /// <summary>The custom format string; the control's when null.</summary>
        public string CustomFormat { get; set; }

        /// <summary>Inherit flags (stored, otherwise ignored).</summary>
        public FormatInfoInheritFlags Inherit { get; set; }

        internal FormatTypeEnum TypeOr(FormatTypeEnum fallback) => m_type ?? fallback;
    }

    /// <summary>Parse settings.</summary>
    public class ParseInfo
    {
        /// <summary>The number styles that default parsing allows.</summary>
        public NumberStyleFlags NumberStyle { get; set; } = (NumberStyleFlags)(NumberStyles.Float | NumberStyles.AllowThousands);
    }

    /// <summary>Settings of the numeric drop-down.</summary>
    public class CalculatorInfo
    {
        /// <summary>The drop-down's back colour.</summary>
        public Color BackColor { get; set; } = SystemColors.Control;
    }

    /// <summary>A TextBox with a typed Value, formatting and parsing.</summary>
    public class C1TextBox : TextBox, ISupportInitialize
    {
        private object m_value;
        private string m_shownText = "";

        /// <summary>Fires when the value changes.</summary>
        public event EventHandler ValueChanged;

        /// <summary>Fires to turn the value into text (FormatType UseEvent).</summary>
        public event FormatEventHandler Formatting;

        /// <summary>Fires to turn typed text into the value (FormatType UseEvent).</summary>
        public event ParseEventHandler Parsing;

        /// <summary>The value: a boxed DataType, or null (shown as empty text) when set so.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get => m_value;
            set
            {
                object v = value == null || value is DBNull ? null : Convert.ChangeType(value, DataType, CultureInfo.CurrentCulture);
                bool changed = !Equals(v, m_value);
                m_value = v;
                UpdateText();
                if (changed)
                {
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>The type of Value (double by default).</summary>
        public Type DataType { get; set; } = typeof(double);

        /// <summary>The label that names this field.</summary>
        public Label Label { get; set; }

        /// <summary>How the value becomes text.</summary>
        public FormatTypeEnum FormatType { get; set; }

        /// <summary>The format string for FormatType CustomFormat.</summary>
        public string CustomFormat { get; set; }

        /// <summary>The format while the control does not have focus.</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        /// <summary>The format while the user edits.</summary>
        public FormatInfo EditFormat { get; } = new FormatInfo();

        /// <summary>Parse settings.</summary>
        public ParseInfo ParseInfo { get; } = new ParseInfo();

        /// <summary>Parses pending typed text into Value and shows the formatted value.</summary>
        public bool ValidateText()
        {
            ParseEventArgs e = Parse(false);
            if (e == null || e.Succeeded)
            {
                UpdateText();
            }
            return e == null || e.Succeeded;
        }

        /// <summary>Begins initialization (nothing to do).</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends initialization: shows the value.</summary>
        public void EndInit()
        {
            UpdateText();
        }

        /// <summary>Raises ValueChanged.</summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

        /// <summary>Shows the edit format when entered.</summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (Text == m_shownText && !ReadOnly)
            {
                UpdateText(true);
            }
        }

        /// <summary>Parses typed text before the Validating handlers run.</summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            ParseEventArgs p = Parse(true);
            e.Cancel = p != null && !p.Succeeded && !p.ErrorInfo.CanLoseFocus;
            base.OnValidating(e);
        }

        /// <summary>Shows the display format once validated.</summary>
        protected override void OnValidated(EventArgs e)
        {
            if (Text == m_shownText)
            {
                UpdateText(false);
            }
            base.OnValidated(e);
        }

        /// <summary>Enter commits the typed text before the form's accept button acts.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                ValidateText();
            }
            return base.ProcessDialogKey(keyData);
        }

        private void UpdateText()
        {
            UpdateText(ContainsFocus && !ReadOnly);
        }

        private void UpdateText(bool edit)
        {
            m_shownText = Format(edit);
            Text = m_shownText;
        }

        private FormatTypeEnum EffectiveType(bool edit) => (edit ? EditFormat : DisplayFormat).TypeOr(FormatType);

        private string Format(bool edit)
        {
            if (m_value == null)
            {
                return "";
            }
            FormatTypeEnum type = EffectiveType(edit);
            IFormattable f = m_value as IFormattable;
            string text = f != null ? f.ToString(null, CultureInfo.CurrentCulture) : m_value.ToString();
            if (type == FormatTypeEnum.UseEvent && Formatting != null)
            {
                FormatEventArgs e = new FormatEventArgs(m_value, text);
                Formatting(this, e);
                return e.Text ?? "";
            }
            string custom = (edit ? EditFormat : DisplayFormat).CustomFormat ?? CustomFormat;
            if (f != null && type == FormatTypeEnum.Percent)
            {
                return f.ToString("P2", CultureInfo.CurrentCulture);
            }
            if (f != null && type == FormatTypeEnum.CustomFormat && !string.IsNullOrEmpty(custom))
            {
                return f.ToString(custom, CultureInfo.CurrentCulture);
            }
            return text;
        }

        private ParseEventArgs Parse(bool interactive)
        {
            if (Text == m_shownText)
            {
                return null;
            }
            ParseEventArgs e = new ParseEventArgs(Text);
            if (Parsing != null && EffectiveType(true) == FormatTypeEnum.UseEvent)
            {
                Parsing(this, e);
            }
            else
            {
                DefaultParse(e);
            }
            if (e.Succeeded)
            {
                Value = e.Value;
                return e;
            }
            if (interactive && e.ErrorInfo.ShowErrorMessage && !string.IsNullOrEmpty(e.ErrorInfo.ErrorMessage))
            {
                MessageBox.Show(e.ErrorInfo.ErrorMessage, e.ErrorInfo.ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (e.ErrorInfo.ErrorAction == ErrorActionEnum.SetValueOnError)
            {
                Value = e.ErrorInfo.ValueOnError;
            }
            else if (e.ErrorInfo.ErrorAction != ErrorActionEnum.None)
            {
                UpdateText();
            }
            return e;
        }

        private void DefaultParse(ParseEventArgs e)
        {
            if (DataType == typeof(string))
            {
                e.Value = e.Text;
                return;
            }
            bool percent = EffectiveType(true) == FormatTypeEnum.Percent;
            double d;
            e.Succeeded = double.TryParse(percent ? e.Text.Replace("%", "") : e.Text, (NumberStyles)ParseInfo.NumberStyle, CultureInfo.CurrentCulture, out d);
            e.Value = percent ? d / 100.0 : d;
            e.ErrorInfo.ErrorMessage = e.Succeeded ? "" : "Input string was not in a correct format.";
        }
    }

    /// <summary>A C1TextBox with a drop-down button that shows a DropDownForm under the control.</summary>
    public class C1DropDownControl : C1TextBox
    {
        private readonly DropDownButton m_button;
        private DropDownForm m_form;
        private DropDownControlButtonFlags m_visibleButtons;
        private bool m_dropped;
        private int m_closedAt;

        /// <summary>Fires before the drop-down opens; the handler may set DropDownForm.</summary>
        public event EventHandler DropDownOpening;

        /// <summary>Fires after the drop-down has closed.</summary>
        public event DropDownClosedEventHandler DropDownClosed;

        /// <summary>Creates the control with its drop-down button.</summary>
        public C1DropDownControl()
        {
            m_button = new DropDownButton();
            m_button.Dock = DockStyle.Right;
            m_button.Width = 16;
            m_button.Cursor = Cursors.Default;
            m_button.Click += ButtonClick;
            Controls.Add(m_button);
            VisibleButtons = DropDownControlButtonFlags.DropDown;
        }

        /// <summary>The buttons shown.</summary>
        public DropDownControlButtonFlags VisibleButtons
        {
            get => m_visibleButtons;
            set
            {
                m_visibleButtons = value;
                m_button.Visible = (value & DropDownControlButtonFlags.DropDown) != 0;
            }
        }

        /// <summary>The form shown as the drop-down; never null (an empty form is not shown).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DropDownForm DropDownForm
        {
            get => m_form ?? (m_form = CreateDefaultDropDownForm());
            set => m_form = value;
        }

        /// <summary>Shows the drop-down form under the control.</summary>
        public void OpenDropDown()
        {
            if (m_dropped)
            {
                return;
            }
            OnDropDownOpening(EventArgs.Empty);
            DropDownForm form = DropDownForm;
            if (form.Controls.Count == 0)
            {
                return;
            }
            form.OwnerControl = this;
            Form owner = FindForm();
            if (owner != null && owner != form)
            {
                form.Owner = owner;
            }
            Rectangle area = Screen.FromControl(this).WorkingArea;
            Point p = PointToScreen(new Point(0, Height));
            if (p.Y + form.Height > area.Bottom)
            {
                p.Y -= Height + form.Height;
            }
            p.X = Math.Max(area.Left, Math.Min(p.X, area.Right - form.Width));
            form.Location = p;
            m_dropped = true;
            form.Show();
            form.Activate();
        }

        /// <summary>Hides the drop-down form and raises DropDownClosed.</summary>
        public void CloseDropDown()
        {
            if (!m_dropped)
            {
                return;
            }
            m_dropped = false;
            m_closedAt = Environment.TickCount;
            m_form.Hide();
            if (DropDownClosed != null)
            {
                DropDownClosed(this, new DropDownClosedEventArgs());
            }
        }

        /// <summary>Disposes the drop-down form with the control.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_form != null)
            {
                m_dropped = false;
                m_form.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Raises DropDownOpening.</summary>
        protected virtual void OnDropDownOpening(EventArgs e)
        {
            if (DropDownOpening != null)
            {
                DropDownOpening(this, e);
            }
        }

        /// <summary>The drop-down form used when none is set: an empty one.</summary>
        internal virtual DropDownForm CreateDefaultDropDownForm() => new DropDownForm();

        private void ButtonClick(object sender, EventArgs e)
        {
            // A click that closed the open drop-down (by deactivating it) does not reopen it.
            if (unchecked(Environment.TickCount - m_closedAt) < 300)
            {
                return;
            }
            if (ReadOnly)
            {
                OnClick(e);
            }
            else
            {
                OpenDropDown();
            }
        }
    }

    /// <summary>The drop-down button: a painted combo-box arrow.</summary>
    internal class DropDownButton : Control
    {
        /// <summary>The button never takes the focus: Tab leaves the field for the next one.</summary>
        public DropDownButton()
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ControlPaint.DrawComboButton(e.Graphics, ClientRectangle, Enabled ? ButtonState.Normal : ButtonState.Inactive);
        }
    }

    /// <summary>A numeric C1DropDownControl whose own drop-down steps the value by Increment.</summary>
    public class C1NumericEdit : C1DropDownControl
    {
        private NumericUpDown m_upDown;
        private bool m_syncing;

        /// <summary>The step of the spinner and of the drop-down.</summary>
        public double Increment { get; set; } = 1.0;

        /// <summary>Settings of the numeric drop-down.</summary>
        public CalculatorInfo Calculator { get; } = new CalculatorInfo();

        /// <summary>Up/Down step the value when the spinner is shown.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if ((VisibleButtons & DropDownControlButtonFlags.Spinner) != 0 && !ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                ValidateText();
                Value = (Value == null ? 0.0 : Convert.ToDouble(Value)) + (e.KeyCode == Keys.Up ? Increment : -Increment);
                e.Handled = true;
            }
        }

        /// <summary>Puts the current value into the numeric drop-down (made at the first opening), then raises DropDownOpening.</summary>
        protected override void OnDropDownOpening(EventArgs e)
        {
            if (DropDownForm.Controls.Contains(m_upDown))
            {
                double d = Value == null ? 0.0 : Convert.ToDouble(Value);
                m_syncing = true;
                m_upDown.Increment = (decimal)Increment;
                m_upDown.DecimalPlaces = Math.Min(10, Math.Max(0, (int)Math.Ceiling(-Math.Log10(Increment))));
                m_upDown.Value = double.IsNaN(d) || Math.Abs(d) > 1e15 ? 0m : (decimal)d;
                m_upDown.Parent.BackColor = Calculator.BackColor;
                m_syncing = false;
            }
            base.OnDropDownOpening(e);
        }

        internal override DropDownForm CreateDefaultDropDownForm()
        {
            DropDownForm form = new DropDownForm();
            m_upDown = new NumericUpDown();
            m_upDown.Minimum = -1e15m;
            m_upDown.Maximum = 1e15m;
            m_upDown.Location = new Point(4, 4);
            m_upDown.Width = Math.Max(Width, 90) - 8;
            m_upDown.ValueChanged += delegate
            {
                if (!m_syncing)
                {
                    Value = (double)m_upDown.Value;
                }
            };
            form.Controls.Add(m_upDown);
            form.ClientSize = new Size(m_upDown.Width + 8, m_upDown.Height + 8);
            return form;
        }
    }

    /// <summary>A borderless form shown under a C1DropDownControl; closes when it loses activation.</summary>
    public class DropDownForm : Form
    {
        internal C1DropDownControl OwnerControl;

        /// <summary>Creates a borderless, manually placed form.</summary>
        public DropDownForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            // Disposed by its control or by the code that replaces it, never by the finalizer:
            // Mono's finalizer would detach it from an owner that may already be finalized.
            GC.SuppressFinalize(this);
        }

        /// <summary>Drop-down options (stored, otherwise ignored).</summary>
        public DropDownFormOptionsFlags Options { get; set; }

        /// <summary>Closes the drop-down through its control.</summary>
        public void CloseDropDown()
        {
            if (OwnerControl != null)
            {
                OwnerControl.CloseDropDown();
            }
            else
            {
                Hide();
            }
        }

        /// <summary>Closes when another form, not one owned by this one, becomes active.</summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)CloseIfInactive);
            }
        }

        /// <summary>Escape closes the drop-down.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                CloseDropDown();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>A user close hides the drop-down instead, so that it can be shown again.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && OwnerControl != null)
            {
                e.Cancel = true;
                CloseDropDown();
            }
            base.OnFormClosing(e);
        }

        private void CloseIfInactive()
        {
            for (Form f = ActiveForm; f != null; f = f.Owner)
            {
                if (f == this)
                {
                    return;
                }
            }
            foreach (Form f in OwnedForms)
            {
                if (f.Visible)
                {
                    return;
                }
            }
            if (Visible)
            {
                DropDownForm parent = Owner as DropDownForm;
                CloseDropDown();
                if (parent != null && parent.Visible)
                {
                    parent.CloseIfInactive();
                }
            }
        }
    }
}
