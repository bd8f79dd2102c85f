namespace HumiCalc
{
	partial class RequestInputForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HumiCalc.RequestInputForm));
			button1 = new System.Windows.Forms.Button();
			button2 = new System.Windows.Forms.Button();
			groupBox1 = new System.Windows.Forms.GroupBox();
			userInputNumericEdit = new C1.Win.C1Input.C1NumericEdit();
			label1 = new System.Windows.Forms.Label();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(userInputNumericEdit)).BeginInit();
			SuspendLayout();
			// 
			// button1
			// 
			button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			button1.Location = new System.Drawing.Point(94, 150);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(87, 23);
			button1.TabIndex = 0;
			button1.Text = "Ok";
			button1.UseVisualStyleBackColor = false;
			button1.Click += new System.EventHandler(button1_Click);
			// 
			// button2
			// 
			button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			button2.Location = new System.Drawing.Point(187, 150);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(87, 23);
			button2.TabIndex = 1;
			button2.Text = "Cancel";
			button2.UseVisualStyleBackColor = false;
			button2.Click += new System.EventHandler(button2_Click);
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(userInputNumericEdit);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(12, 12);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(262, 132);
			groupBox1.TabIndex = 2;
			groupBox1.TabStop = false;
			// 
			// userInputNumericEdit
			// 
			userInputNumericEdit.Calculator.BackColor = System.Drawing.Color.Gainsboro;
			userInputNumericEdit.DataType = typeof(double);
			userInputNumericEdit.Location = new System.Drawing.Point(20, 85);
			userInputNumericEdit.Name = "userInputNumericEdit";
			userInputNumericEdit.Size = new System.Drawing.Size(222, 20);
			userInputNumericEdit.TabIndex = 1;
			userInputNumericEdit.Tag = null;
			userInputNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.Spinner;
			userInputNumericEdit.Parsing += new C1.Win.C1Input.ParseEventHandler(c1NumericEdit_Parsing);
			userInputNumericEdit.Formatting += new C1.Win.C1Input.FormatEventHandler(c1NumericEdit_Formatting);
			// 
			// label1
			// 
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new System.Drawing.Point(6, 16);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(250, 55);
			label1.TabIndex = 0;
			label1.Text = "Enter the Psychometer Coefficient for Wet Bulb Temperature Calculation.";
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// RequestInputForm
			// 
			AcceptButton = button1;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			BackColor = System.Drawing.Color.WhiteSmoke;
			CancelButton = button2;
			ClientSize = new System.Drawing.Size(285, 177);
			Controls.Add(groupBox1);
			Controls.Add(button2);
			Controls.Add(button1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RequestInputForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "User Input";
			TopMost = true;
			groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(userInputNumericEdit)).EndInit();
			ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private C1.Win.C1Input.C1NumericEdit userInputNumericEdit;
	}
}
