/*
 * Shows one of five warnings, chosen by the RequestType passed to the constructor, which sets the
 * title, the message and which buttons appear. Clicking a button records the answer in m_accept
 * and closes the form, and the check box keeps m_dontShowAgain in step with its state. Both
 * buttons report DialogResult.Cancel, so callers must read the answer through UserAccepted and
 * DontAskAgain after the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HumiCalc
{
	/// <summary>
	/// Summary description for UserWarningForm.
	/// </summary>
	public class UserWarningForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox DontShowcheckBox;
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Three of the types show a single "Ok" button (button2). EnhancementWarning and
		/// WaterWarning keep the designer's Yes and No buttons.
		/// </summary>
		public enum RequestType { CarrierGasWarning, EnhancementWarning, WaterWarning, ExtrapolationWarning, ExtrapolationWarningWithoutUncertainty };

		private RequestType m_type;
		/// <summary>
		/// Stays false unless a button sets it, so closing the form any other way counts as not
		/// accepted.
		/// </summary>
		private bool m_accept;
		private bool m_dontShowAgain;

		public UserWarningForm(RequestType request)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_type = request;

			switch(m_type)
			{
				case RequestType.CarrierGasWarning:
					this.Text = "Warning!";
					label1.Text = "The Enhancement Factors may not be applicable for this type of Carrier Gas.";
					button1.Visible = false;
					button2.Text = "Ok";
					break;
				case RequestType.EnhancementWarning:
					this.Text = "Warning!";
					label1.Text = "Apply Enhancement Factors is not checked.\n\n";
					label1.Text += "Are you sure you want to perform the calculation without Enhancement Factors?";
					break;
				case RequestType.WaterWarning:
					this.Text = "Warning!";
					label1.Text = "The Equilibrium Over is set to Water, but the entered Saturation Temperature seems to be below freezing.\n\n";
					label1.Text += "Are you sure you want to perform the calculation with respect to Water?";
					break;
				case RequestType.ExtrapolationWarning:
					this.Text = "Warning!";
					// The colour name is read from the shared HumiFormItem.ExtrapolatedColor, so
					// the message follows any change to that value.
					label1.Text = "Extrapolation was used for some or all calculations and those extrapolated values are displayed in " + HumiFormItem.ExtrapolatedColor.Name + ".";
					label1.Text += "\n\n";
					label1.Text += "Note: Uncertainty will NOT be calculated for any extrapolated value.";
					button1.Visible = false;
					button2.Text = "Ok";
					break;
				case RequestType.ExtrapolationWarningWithoutUncertainty:
					this.Text = "Warning!";
					label1.Text = "Extrapolation was used for some or all calculations and those extrapolated values are displayed in " + HumiFormItem.ExtrapolatedColor.Name + ".";
					label1.Text += "\n\n";
					button1.Visible = false;
					button2.Text = "Ok";
					break;
				default:
					// Reached only by a value outside the five named ones, such as an integer cast
					// to RequestType.
					throw (new System.ArgumentException("Invalid User Request Type."));
			}
		}

		/// <summary>
		/// Returns true if user accepts warning.
		/// </summary>
		public bool UserAccepted()
		{
			return m_accept;
		}

		/// <summary>
		/// Returns true if user chose not to be shown the warning again.
		/// </summary>
		public bool DontAskAgain()
		{
			return m_dontShowAgain;
		}


		#region WINDOWS FORMS EVENTS

		/// <summary>
		/// Fired when the button with "Yes" is pressed (left button on most cases).
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Also raised by the Enter key, because button1 is the form's AcceptButton.
			m_accept = true;
			this.Close();
		}

		/// <summary>
		/// Fired when the button with "No" is pressed (right button).
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			// Esc also triggers this button, since it is the CancelButton. For the Ok-only dialogs
			// it is the only choice: CarrierGasWarning counts it as acceptance, while both
			// extrapolation types report false.
			if(m_type == RequestType.CarrierGasWarning)
				m_accept = true;
			else
				m_accept = false;
			this.Close();
		}

		private void DontShowcheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Tracks the box on every change, so the stored value does not depend on which button
			// closes the form.
			m_dontShowAgain = DontShowcheckBox.Checked;
		}


		#endregion //WINDOWS FORMS EVENTS

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserWarningForm));
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.DontShowcheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(94, 150);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(87, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "Yes";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Location = new System.Drawing.Point(187, 150);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(87, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "No";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.DontShowcheckBox);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(262, 132);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// DontShowcheckBox
			// 
			this.DontShowcheckBox.AutoSize = true;
			this.DontShowcheckBox.Location = new System.Drawing.Point(6, 111);
			this.DontShowcheckBox.Name = "DontShowcheckBox";
			this.DontShowcheckBox.Size = new System.Drawing.Size(111, 17);
			this.DontShowcheckBox.TabIndex = 2;
			this.DontShowcheckBox.Text = "Don\'t Show Again";
			this.DontShowcheckBox.UseVisualStyleBackColor = true;
			this.DontShowcheckBox.CheckedChanged += new System.EventHandler(this.DontShowcheckBox_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(6, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(250, 90);
			this.label1.TabIndex = 0;
			this.label1.Text = "Apply Enhancement Factors is not checked.\r\n\r\nAre you sure you want to perform the " +
				"calculation without Enhancement Factors?\"";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// UserWarningForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(285, 177);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserWarningForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Warning!";
			this.TopMost = true;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
