/*
 * Drop-down editor for one uncertainty item, offering three modes: a plain ± value, a percent of
 * full scale, or a percent of a reading built from one or two known quantities joined by plus or
 * minus. The constructor loads the known names and picks the mode from the item's fields; the
 * check box handlers keep one mode shown; OkButton_Click writes the inputs back into the item
 * passed in and closes the drop-down. The item is held by reference, so the caller's object is
 * changed in place.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace HumiCalc
{
    public class UncertaintyDropForm : C1.Win.C1Input.DropDownForm
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.CheckBox ValueCheckBox;
        private System.Windows.Forms.CheckBox FullScaleCheckBox;
        private C1.Win.C1Input.C1NumericEdit FullScaleNumericEdit;
        private System.Windows.Forms.CheckBox ReadingCheckBox;
        private System.Windows.Forms.ComboBox LeftComboBox;
        private System.Windows.Forms.ComboBox OperatorComboBox;
        private System.Windows.Forms.ComboBox RightComboBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label PercentLabel;
        private C1.Win.C1Input.C1NumericEdit ValueNumericEdit;
        private System.Windows.Forms.GroupBox groupBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.OkButton = new System.Windows.Forms.Button();
            this.ValueCheckBox = new System.Windows.Forms.CheckBox();
            this.FullScaleCheckBox = new System.Windows.Forms.CheckBox();
            this.FullScaleNumericEdit = new C1.Win.C1Input.C1NumericEdit();
            this.ReadingCheckBox = new System.Windows.Forms.CheckBox();
            this.LeftComboBox = new System.Windows.Forms.ComboBox();
            this.OperatorComboBox = new System.Windows.Forms.ComboBox();
            this.RightComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.PercentLabel = new System.Windows.Forms.Label();
            this.ValueNumericEdit = new C1.Win.C1Input.C1NumericEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.FullScaleNumericEdit)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValueNumericEdit)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OkButton.Location = new System.Drawing.Point(215, 68);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(87, 23);
            this.OkButton.TabIndex = 9;
            this.OkButton.Text = "Ok";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.OkButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // ValueCheckBox
            // 
            this.ValueCheckBox.AutoSize = true;
            this.ValueCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.ValueCheckBox.Location = new System.Drawing.Point(6, 14);
            this.ValueCheckBox.Name = "ValueCheckBox";
            this.ValueCheckBox.Size = new System.Drawing.Size(69, 17);
            this.ValueCheckBox.TabIndex = 1;
            this.ValueCheckBox.Text = "± Value";
            this.ValueCheckBox.UseVisualStyleBackColor = true;
            this.ValueCheckBox.CheckedChanged += new System.EventHandler(this.ValueCheckBox_CheckedChanged);
            this.ValueCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // FullScaleCheckBox
            // 
            this.FullScaleCheckBox.AutoSize = true;
            this.FullScaleCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.FullScaleCheckBox.Location = new System.Drawing.Point(6, 45);
            this.FullScaleCheckBox.Name = "FullScaleCheckBox";
            this.FullScaleCheckBox.Size = new System.Drawing.Size(110, 17);
            this.FullScaleCheckBox.TabIndex = 2;
            this.FullScaleCheckBox.Text = "% of Full Scale";
            this.FullScaleCheckBox.UseVisualStyleBackColor = true;
            this.FullScaleCheckBox.CheckedChanged += new System.EventHandler(this.FullScaleCheckBox_CheckedChanged);
            // 
            // FullScaleNumericEdit
            // 
            this.FullScaleNumericEdit.Calculator.BackColor = System.Drawing.Color.Gainsboro;
            this.FullScaleNumericEdit.DataType = typeof(double);
            this.FullScaleNumericEdit.Location = new System.Drawing.Point(157, 15);
            this.FullScaleNumericEdit.Name = "FullScaleNumericEdit";
            this.FullScaleNumericEdit.ParseInfo.NumberStyle = C1.Win.C1Input.NumberStyleFlags.AllowLeadingWhite
                | C1.Win.C1Input.NumberStyleFlags.AllowTrailingWhite
                | C1.Win.C1Input.NumberStyleFlags.AllowLeadingSign
                | C1.Win.C1Input.NumberStyleFlags.AllowTrailingSign
                | C1.Win.C1Input.NumberStyleFlags.AllowDecimalPoint
                | C1.Win.C1Input.NumberStyleFlags.AllowThousands
                | C1.Win.C1Input.NumberStyleFlags.AllowExponent;
            this.FullScaleNumericEdit.Size = new System.Drawing.Size(94, 20);
            this.FullScaleNumericEdit.TabIndex = 5;
            this.FullScaleNumericEdit.Tag = null;
            this.FullScaleNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // ReadingCheckBox
            // 
            this.ReadingCheckBox.AutoSize = true;
            this.ReadingCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.ReadingCheckBox.Location = new System.Drawing.Point(6, 76);
            this.ReadingCheckBox.Name = "ReadingCheckBox";
            this.ReadingCheckBox.Size = new System.Drawing.Size(101, 17);
            this.ReadingCheckBox.TabIndex = 3;
            this.ReadingCheckBox.Text = "% of Reading";
            this.ReadingCheckBox.UseVisualStyleBackColor = true;
            this.ReadingCheckBox.CheckedChanged += new System.EventHandler(this.ReadingCheckBox_CheckedChanged);
            // 
            // LeftComboBox
            // 
            this.LeftComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LeftComboBox.FormattingEnabled = true;
            this.LeftComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.LeftComboBox.Location = new System.Drawing.Point(157, 14);
            this.LeftComboBox.Name = "LeftComboBox";
            this.LeftComboBox.Size = new System.Drawing.Size(145, 21);
            this.LeftComboBox.TabIndex = 6;
            // 
            // OperatorComboBox
            // 
            this.OperatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OperatorComboBox.FormattingEnabled = true;
            this.OperatorComboBox.Items.AddRange(new object[] {
            "",
            "Plus (+)",
            "Minus (-)"});
            this.OperatorComboBox.Location = new System.Drawing.Point(77, 41);
            this.OperatorComboBox.Name = "OperatorComboBox";
            this.OperatorComboBox.Size = new System.Drawing.Size(77, 21);
            this.OperatorComboBox.TabIndex = 7;
            this.OperatorComboBox.SelectedIndexChanged += new System.EventHandler(this.OperatorComboBox_SelectedIndexChanged);
            // 
            // RightComboBox
            // 
            this.RightComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RightComboBox.Enabled = false;
            this.RightComboBox.FormattingEnabled = true;
            this.RightComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.RightComboBox.Location = new System.Drawing.Point(157, 41);
            this.RightComboBox.Name = "RightComboBox";
            this.RightComboBox.Size = new System.Drawing.Size(145, 21);
            this.RightComboBox.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.PercentLabel);
            this.groupBox2.Controls.Add(this.RightComboBox);
            this.groupBox2.Controls.Add(this.OkButton);
            this.groupBox2.Controls.Add(this.FullScaleNumericEdit);
            this.groupBox2.Controls.Add(this.OperatorComboBox);
            this.groupBox2.Controls.Add(this.LeftComboBox);
            this.groupBox2.Controls.Add(this.ValueNumericEdit);
            this.groupBox2.Location = new System.Drawing.Point(138, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(310, 99);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            // 
            // PercentLabel
            // 
            this.PercentLabel.AutoSize = true;
            this.PercentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.PercentLabel.Location = new System.Drawing.Point(85, 18);
            this.PercentLabel.Name = "PercentLabel";
            this.PercentLabel.Size = new System.Drawing.Size(66, 13);
            this.PercentLabel.TabIndex = 3;
            this.PercentLabel.Text = "Percent of";
            // 
            // ValueNumericEdit
            // 
            this.ValueNumericEdit.Calculator.BackColor = System.Drawing.Color.Gainsboro;
            this.ValueNumericEdit.DataType = typeof(double);
            this.ValueNumericEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ValueNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
            this.ValueNumericEdit.Location = new System.Drawing.Point(6, 15);
            this.ValueNumericEdit.Name = "ValueNumericEdit";
            this.ValueNumericEdit.Size = new System.Drawing.Size(73, 20);
            this.ValueNumericEdit.TabIndex = 4;
            this.ValueNumericEdit.Tag = null;
            this.ValueNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.ValueNumericEdit.Parsing += new C1.Win.C1Input.ParseEventHandler(this.UncertaintyNumericEdit_Parsing);
            this.ValueNumericEdit.Formatting += new C1.Win.C1Input.FormatEventHandler(this.UncertaintyNumericEdit_Formatting);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ReadingCheckBox);
            this.groupBox1.Controls.Add(this.FullScaleCheckBox);
            this.groupBox1.Controls.Add(this.ValueCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(6, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(126, 99);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            // 
            // UncertaintyDropForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(456, 110);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "UncertaintyDropForm";
            this.Text = "UncertaintyDropForm";
            ((System.ComponentModel.ISupportInitialize)(this.FullScaleNumericEdit)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValueNumericEdit)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private HumidityEngineLibrary.UncertaintyDataItem m_item = new HumidityEngineLibrary.UncertaintyDataItem();
        private Hashtable m_knowns = new Hashtable();

        /// <summary>
        /// The mode is chosen in order: a computed reading gives percent of reading, else a set
        /// full scale gives full scale, else a plain value.
        /// </summary>
        public UncertaintyDropForm(HumidityEngineLibrary.UncertaintyDataItem item, string known, Hashtable knowns)
        {
            InitializeComponent();

            m_item = item;
            m_knowns = knowns;

            // Replaces the designer's "1" to "7" entries with the known names, in the Hashtable's
            // key order.
            LeftComboBox.Items.Clear();
            RightComboBox.Items.Clear();
            foreach (string knownName in m_knowns.Keys)
            {
                LeftComboBox.Items.Add(knownName);
                RightComboBox.Items.Add(knownName);
            }

            LeftComboBox.SelectedIndex = LeftComboBox.FindStringExact(known);

            // initialize dialog and check boxes based on uncertaintydataitem
            ValueNumericEdit.Value = item.U;
            // A NaN full scale is shown as 100.0 so the full-scale box has a starting value.
            FullScaleNumericEdit.Value = double.IsNaN(item.FullScale) ? 100.0 : item.FullScale;
            // Called before item.Reading is tested, so the mode depends on the reading computed
            // from the current knowns.
            item.CalculateReading(m_knowns);
            if (!double.IsNaN(item.Reading))
            {
                ReadingCheckBox.Checked = true;
                LeftComboBox.SelectedIndex = LeftComboBox.FindStringExact(item.Left);
                RightComboBox.SelectedIndex = LeftComboBox.FindStringExact(item.Right);
                OperatorComboBox.SelectedIndex = OperatorComboBox.FindStringExact(item.Operator);
            }
            else if (!double.IsNaN(item.FullScale))
            {
                FullScaleCheckBox.Checked = true;
            }
            else
            {
                ValueCheckBox.Checked = true;
            }
        }

        public HumidityEngineLibrary.UncertaintyDataItem GetItem()
        {
            return m_item;
        }

        /// <summary>
        /// The three check box handlers act like radio buttons: checking one unchecks the others,
        /// whose handlers then do nothing. Unchecking hides nothing, so all three can end up
        /// unchecked, which OK treats as a plain value.
        /// </summary>
        private void ValueCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ValueCheckBox.Checked)
            {
                ReadingCheckBox.CheckState = CheckState.Unchecked;
                FullScaleCheckBox.CheckState = CheckState.Unchecked;
                FullScaleNumericEdit.Visible = false;
                PercentLabel.Visible = false;
                LeftComboBox.Visible = false;
                OperatorComboBox.Visible = false;
                RightComboBox.Visible = false;
            }
        }

        private void ReadingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ReadingCheckBox.Checked)
            {
                ValueCheckBox.CheckState = CheckState.Unchecked;
                FullScaleCheckBox.CheckState = CheckState.Unchecked;
                FullScaleNumericEdit.Visible = false;
                PercentLabel.Visible = true;
                LeftComboBox.Visible = true;
                OperatorComboBox.Visible = true;
                RightComboBox.Visible = true;
            }
        }

        private void FullScaleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (FullScaleCheckBox.Checked)
            {
                ValueCheckBox.CheckState = CheckState.Unchecked;
                ReadingCheckBox.CheckState = CheckState.Unchecked;
                FullScaleNumericEdit.Visible = true;
                PercentLabel.Visible = true;
                LeftComboBox.Visible = false;
                OperatorComboBox.Visible = false;
                RightComboBox.Visible = false;
            }
        }

        private void OperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first operator entry is blank; only "Plus (+)" or "Minus (-)" enable the second
            // quantity.
            RightComboBox.Enabled = (OperatorComboBox.Text != "");
        }

        // Formats the number as an uncertainty (±)
        private void UncertaintyNumericEdit_Formatting(object sender, C1.Win.C1Input.FormatEventArgs e)
        {
            e.Text = DisplayFormat.FormatUncertainty(e.Value, 17, 0);
        }

        // Tries to convert input into a number
        private void UncertaintyNumericEdit_Parsing(object sender, C1.Win.C1Input.ParseEventArgs e)
        {
            try
            {
                // Replacing "±" with a space lets the formatted text parse again, e.g. "±0.5"
                // becomes " 0.5"; the leading space is allowed by the default number style.
                e.Value = Convert.ToDouble(e.Text.Replace("±", " "));
            }
            catch (FormatException ex)
            {
                // Bad text silently becomes 0.0 and focus may leave the editor, with no message
                // shown.
                e.ErrorInfo.ErrorAction = C1.Win.C1Input.ErrorActionEnum.SetValueOnError;
                e.ErrorInfo.CanLoseFocus = true;
                e.ErrorInfo.ValueOnError = 0.0;
                e.ErrorInfo.ErrorMessage = ex.Message;
                e.ErrorInfo.ShowErrorMessage = false;
                e.Succeeded = false;
            }            
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // ValidateText commits any pending typed text so Value reflects it before it is read.
            ValueNumericEdit.ValidateText();
            // Signs are dropped, e.g. -2.5 is stored as 2.5.
            m_item.U = Math.Abs((double)ValueNumericEdit.Value);

            FullScaleNumericEdit.ValidateText();

            if (FullScaleCheckBox.Checked)  // input is full scale
            {
                m_item.FullScale = Math.Abs((double)FullScaleNumericEdit.Value);
                // A zero full scale would make the percentage meaningless, so the item falls back
                // to a zero plain value with NaN full scale.
                if (m_item.FullScale == 0.0)
                {
                    m_item.U = 0.0;  // value and full scale cannot be a pair of zeroes
                    m_item.FullScale = double.NaN;
                }

                m_item.Reading = double.NaN;
                m_item.PercentReading = double.NaN;
                m_item.Left = "";
                m_item.Right = "";
                m_item.Operator = "";
            }
            else if (ReadingCheckBox.Checked)  // Input is a percent reading
            {
                m_item.FullScale = double.NaN;
                // In this mode U is the percentage itself; CalculateReading then derives Reading
                // from the chosen knowns.
                m_item.PercentReading = m_item.U;
                m_item.Left = LeftComboBox.Text;
                m_item.Operator = OperatorComboBox.Text;
                m_item.Right = RightComboBox.Text;
                m_item.CalculateReading(m_knowns);
            }
            else  // input is just a value uncertainty
            {
                m_item.FullScale = double.NaN;
                m_item.Reading = double.NaN;
                m_item.PercentReading = double.NaN;
            }

            CloseDropDown();  // from C1 drop down namespace
        }

        /// <summary>
        /// Wired to the OK button and the value check box only: the Up and Down arrows move focus
        /// backward or forward like Shift+Tab and Tab.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");  // shift tab
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                SendKeys.Send("{TAB}");  // tab
                e.Handled = true;
            }
        }

    }
}
