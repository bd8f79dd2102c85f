/*
 * Shows a drop-down panel in which a unit-under-test reading, a standard reading and their error
 * are kept in step, with the error recomputed as UUT minus standard. A caller fills it through
 * SetError, which also chooses between an editable as-found mode and a read-only calculated mode,
 * then reads the results back with GetUUT and GetError. The ValueChanged handlers copy each
 * control's value into a private field and recompute the error control, so the getters return
 * those fields rather than reading the controls.
 */
using System;
using C1.Win.C1Input;

namespace HumiCalc
{
    public class AsFoundForm : DropDownForm
    {
        /// <summary>
        /// Cached copies of the three control values, written only by the ValueChanged handlers;
        /// the UUT and standard handlers depend on m_UUT and m_standard being current when they
        /// recompute the error.
        /// </summary>
        double m_UUT;
        double m_error;
        double m_standard;

        public AsFoundForm()
        {
            InitializeComponent();
            m_UUT = 0.0;
            m_error = 0.0;
            m_standard = 0.0;
        }

        /// <summary>
        /// Standard is derived, not passed in: for UUT 50 and Error 2 it becomes 48. Each
        /// assignment that changes a Value runs that control's ValueChanged handler, so after the
        /// three assignments the fields hold 50, 2 and 48, and the error control again shows 50 -
        /// 48 = 2.
        /// </summary>
        public void SetError(double UUT, double Error, bool UserCanEdit, string Title)
        {
            UUTNumericEdit.Value = UUT;
            ErrorNumericEdit.Value = Error;
            StandardNumericEdit.Value = UUT - Error;

            if (UserCanEdit)
            {
                TitleLabel.Text = Title + " As Found Data";
                UUTNumericEdit.ReadOnly = false;
                UUTNumericEdit.VisibleButtons = DropDownControlButtonFlags.DropDown;
                StandardNumericEdit.ReadOnly = false;
                StandardNumericEdit.VisibleButtons = DropDownControlButtonFlags.DropDown;
            }
            else //Calculation Mode, UUT and Standard read only
            {
                TitleLabel.Text = "Calculated " + Title + " Based on As Found Data";
                UUTNumericEdit.ReadOnly = true;
                UUTNumericEdit.VisibleButtons = DropDownControlButtonFlags.None;
                StandardNumericEdit.ReadOnly = true;
                StandardNumericEdit.VisibleButtons = DropDownControlButtonFlags.None;
            }
        }

        /// <summary>
        /// Both getters return cached fields, so they are only as current as the last ValueChanged
        /// event.
        /// </summary>
        public Double GetUUT()
        {
            return m_UUT;
        }
        public Double GetError()
        {
            return m_error;
        }
        /// <summary>
        /// Recomputes the error from the cached UUT; with UUT 50, changing the standard from 48 to
        /// 47 makes the error 3.
        /// </summary>
        private void StandardNumericEdit_ValueChanged(object sender, EventArgs e)
        {
            m_standard = (double)StandardNumericEdit.Value;
            ErrorNumericEdit.Value = m_UUT - m_standard;
        }

        private void UUTNumericEdit_ValueChanged(object sender, EventArgs e)
        {
            m_UUT = (double)UUTNumericEdit.Value;
            ErrorNumericEdit.Value = m_UUT - m_standard;
        }

        private void ErrorNumericEdit_ValueChanged(object sender, EventArgs e)
        {
            m_error = (double)ErrorNumericEdit.Value;
        }

        /// <summary>
        /// ValidateText commits any text still being typed into Value, which runs the ValueChanged
        /// handlers before the drop-down closes, so GetUUT and GetError see the last entry.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            UUTNumericEdit.ValidateText();
            StandardNumericEdit.ValidateText();
            CloseDropDown();
        }

        private void UUTStandardNumericEdit_Formatting(object sender, FormatEventArgs e)
        {
            e.Text = DisplayFormat.FormatValue(e.Value, 10);
        }

        private void ErrorNumericEdit_Formatting(object sender, FormatEventArgs e)
        {
            e.Text = DisplayFormat.FormatError(e.Value, 10, 1);
        }

        /// <summary>
        /// Shared by all three numeric edits; unparsable text makes the control reset its value and
        /// show the exception message, while still letting focus move on.
        /// </summary>
        private void NumericEdit_Parsing(object sender, ParseEventArgs e)
        {
            try
            {
                // Convert the text to a double:
                e.Value = Convert.ToDouble(e.Text);
            }
            catch (FormatException exception)
            {
                // OK, this just wasn't parsable, so we need
                // to tell the C1TextBox control that it failed:

                // Let C1TextBox know that the string
                // couldn't be parsed to a number:
                e.ErrorInfo.ErrorAction = ErrorActionEnum.ResetValue;
                e.ErrorInfo.CanLoseFocus = true;
                e.ErrorInfo.ErrorMessage = exception.Message;
                e.ErrorInfo.ErrorMessageCaption = "Invalid Entry";

                e.Succeeded = false;
            }
        }

        private void NumericEdit_DropDownOpening(object sender, EventArgs e)
        {
            // Initialize the DropDown.  This is where we can change
            // the DropDown window size, background color, etc.

            // First, a cast of the sender that just opened to a C1 control:
            C1DropDownControl c1Sender = (C1DropDownControl)sender;

            // Set the DropDown form property:
            c1Sender.DropDownForm.BackColor = System.Drawing.Color.Gainsboro;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.standardLabel = new System.Windows.Forms.Label();
            this.StandardNumericEdit = new C1.Win.C1Input.C1NumericEdit();
            this.ErrorLabel = new System.Windows.Forms.Label();
            this.ErrorNumericEdit = new C1.Win.C1Input.C1NumericEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UUTNumericEdit = new C1.Win.C1Input.C1NumericEdit();
            this.UUT_Label = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StandardNumericEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorNumericEdit)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UUTNumericEdit)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.TitleLabel);
            this.groupBox2.Location = new System.Drawing.Point(12, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(246, 97);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            // 
            // TitleLabel
            // 
            this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new System.Drawing.Point(6, 16);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(234, 73);
            this.TitleLabel.TabIndex = 7;
            this.TitleLabel.Text = "Calculated Mixing Ratio by Volume Based on As Found Data\r\n";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // standardLabel
            // 
            this.standardLabel.AutoSize = true;
            this.standardLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.standardLabel.Location = new System.Drawing.Point(6, 16);
            this.standardLabel.Name = "standardLabel";
            this.standardLabel.Size = new System.Drawing.Size(140, 13);
            this.standardLabel.TabIndex = 53;
            this.standardLabel.Text = "Standard or Reference:";
            // 
            // StandardNumericEdit
            // 
            this.StandardNumericEdit.Calculator.BackColor = System.Drawing.Color.Gainsboro;
            this.StandardNumericEdit.DataType = typeof(double);
            this.StandardNumericEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StandardNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
            this.StandardNumericEdit.Label = this.standardLabel;
            this.StandardNumericEdit.Location = new System.Drawing.Point(145, 13);
            this.StandardNumericEdit.Name = "StandardNumericEdit";
            this.StandardNumericEdit.ReadOnly = true;
            this.StandardNumericEdit.Size = new System.Drawing.Size(95, 20);
            this.StandardNumericEdit.TabIndex = 52;
            this.StandardNumericEdit.Tag = null;
            this.StandardNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.StandardNumericEdit.DropDownOpening += new System.EventHandler(this.NumericEdit_DropDownOpening);
            this.StandardNumericEdit.Parsing += new C1.Win.C1Input.ParseEventHandler(this.NumericEdit_Parsing);
            this.StandardNumericEdit.ValueChanged += new System.EventHandler(this.StandardNumericEdit_ValueChanged);
            this.StandardNumericEdit.Formatting += new C1.Win.C1Input.FormatEventHandler(this.UUTStandardNumericEdit_Formatting);
            // 
            // ErrorLabel
            // 
            this.ErrorLabel.AutoSize = true;
            this.ErrorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ErrorLabel.Location = new System.Drawing.Point(6, 16);
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Size = new System.Drawing.Size(38, 13);
            this.ErrorLabel.TabIndex = 57;
            this.ErrorLabel.Text = "Error:";
            // 
            // ErrorNumericEdit
            // 
            this.ErrorNumericEdit.Calculator.BackColor = System.Drawing.Color.Gainsboro;
            this.ErrorNumericEdit.DataType = typeof(double);
            this.ErrorNumericEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ErrorNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
            this.ErrorNumericEdit.Label = this.ErrorLabel;
            this.ErrorNumericEdit.Location = new System.Drawing.Point(51, 13);
            this.ErrorNumericEdit.Name = "ErrorNumericEdit";
            this.ErrorNumericEdit.ReadOnly = true;
            this.ErrorNumericEdit.Size = new System.Drawing.Size(83, 20);
            this.ErrorNumericEdit.TabIndex = 56;
            this.ErrorNumericEdit.Tag = null;
            this.ErrorNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.ErrorNumericEdit.Parsing += new C1.Win.C1Input.ParseEventHandler(this.NumericEdit_Parsing);
            this.ErrorNumericEdit.ValueChanged += new System.EventHandler(this.ErrorNumericEdit_ValueChanged);
            this.ErrorNumericEdit.Formatting += new C1.Win.C1Input.FormatEventHandler(this.ErrorNumericEdit_Formatting);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UUTNumericEdit);
            this.groupBox1.Controls.Add(this.StandardNumericEdit);
            this.groupBox1.Controls.Add(this.UUT_Label);
            this.groupBox1.Controls.Add(this.standardLabel);
            this.groupBox1.Location = new System.Drawing.Point(12, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 71);
            this.groupBox1.TabIndex = 58;
            this.groupBox1.TabStop = false;
            // 
            // UUTNumericEdit
            // 
            this.UUTNumericEdit.Calculator.BackColor = System.Drawing.Color.Gainsboro;
            this.UUTNumericEdit.DataType = typeof(double);
            this.UUTNumericEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UUTNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
            this.UUTNumericEdit.Label = this.UUT_Label;
            this.UUTNumericEdit.Location = new System.Drawing.Point(145, 39);
            this.UUTNumericEdit.Name = "UUTNumericEdit";
            this.UUTNumericEdit.ReadOnly = true;
            this.UUTNumericEdit.Size = new System.Drawing.Size(95, 20);
            this.UUTNumericEdit.TabIndex = 54;
            this.UUTNumericEdit.Tag = null;
            this.UUTNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.UUTNumericEdit.DropDownOpening += new System.EventHandler(this.NumericEdit_DropDownOpening);
            this.UUTNumericEdit.Parsing += new C1.Win.C1Input.ParseEventHandler(this.NumericEdit_Parsing);
            this.UUTNumericEdit.ValueChanged += new System.EventHandler(this.UUTNumericEdit_ValueChanged);
            this.UUTNumericEdit.Formatting += new C1.Win.C1Input.FormatEventHandler(this.UUTStandardNumericEdit_Formatting);
            // 
            // UUT_Label
            // 
            this.UUT_Label.AutoSize = true;
            this.UUT_Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UUT_Label.Location = new System.Drawing.Point(6, 42);
            this.UUT_Label.Name = "UUT_Label";
            this.UUT_Label.Size = new System.Drawing.Size(101, 13);
            this.UUT_Label.TabIndex = 55;
            this.UUT_Label.Text = "Unit Under Test:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.OkButton);
            this.groupBox3.Controls.Add(this.ErrorNumericEdit);
            this.groupBox3.Controls.Add(this.ErrorLabel);
            this.groupBox3.Location = new System.Drawing.Point(12, 181);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(246, 42);
            this.groupBox3.TabIndex = 59;
            this.groupBox3.TabStop = false;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OkButton.Location = new System.Drawing.Point(153, 11);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(87, 23);
            this.OkButton.TabIndex = 58;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = false;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // AsFoundForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(269, 235);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "AsFoundForm";
            this.Text = "AsFoundForm";
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StandardNumericEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorNumericEdit)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UUTNumericEdit)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Label standardLabel;
        private C1.Win.C1Input.C1NumericEdit StandardNumericEdit;
        private System.Windows.Forms.Label ErrorLabel;
        private C1.Win.C1Input.C1NumericEdit ErrorNumericEdit;
        private System.Windows.Forms.GroupBox groupBox1;
        private C1.Win.C1Input.C1NumericEdit UUTNumericEdit;
        private System.Windows.Forms.Label UUT_Label;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button OkButton;

        #endregion
    }
}
