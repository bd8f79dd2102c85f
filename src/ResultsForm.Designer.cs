namespace HumiCalc
{
	partial class ResultsForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsForm));
			this.kLabel = new System.Windows.Forms.Label();
			this.kvalue = new C1.Win.C1Input.C1NumericEdit();
			this.ConfidenceLevelNumericEdit = new C1.Win.C1Input.C1NumericEdit();
			this.Confidencelabel = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.worksheetButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.EffectiveDOFNumericEdit = new C1.Win.C1Input.C1NumericEdit();
			this.EffectiveDOFLabel = new System.Windows.Forms.Label();
			this.CombinedExpandedLabel = new System.Windows.Forms.Label();
			this.CombinedNumericEdit = new C1.Win.C1Input.C1NumericEdit();
			this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.kvalue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ConfidenceLevelNumericEdit)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.EffectiveDOFNumericEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CombinedNumericEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// kLabel
			// 
			this.kLabel.AutoSize = true;
			this.kLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.kLabel.Location = new System.Drawing.Point(192, 129);
			this.kLabel.Name = "kLabel";
			this.kLabel.Size = new System.Drawing.Size(21, 13);
			this.kLabel.TabIndex = 14;
			this.kLabel.Text = "k=";
			// 
			// kvalue
			// 
			this.kvalue.CustomFormat = "##0.0#";
			this.kvalue.DataType = typeof(double);
			this.kvalue.DisplayFormat.CustomFormat = "##0.0#";
			this.kvalue.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(218));
			this.kvalue.EditFormat.CustomFormat = "##0.0###";
			this.kvalue.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(218));
			this.kvalue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.kvalue.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.kvalue.Increment = 0.01;
			this.kvalue.Label = this.kLabel;
			this.kvalue.Location = new System.Drawing.Point(216, 126);
			this.kvalue.Name = "kvalue";
			this.kvalue.Size = new System.Drawing.Size(65, 20);
			this.kvalue.TabIndex = 13;
			this.kvalue.Tag = null;
			this.kvalue.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
			this.kvalue.ValueChanged += new System.EventHandler(this.kvalue_ValueChanged);
			// 
			// ConfidenceLevelNumericEdit
			// 
			this.ConfidenceLevelNumericEdit.DataType = typeof(double);
			this.ConfidenceLevelNumericEdit.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.Percent;
			this.ConfidenceLevelNumericEdit.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
			this.ConfidenceLevelNumericEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ConfidenceLevelNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.Percent;
			this.ConfidenceLevelNumericEdit.Increment = 0.0001;
			this.ConfidenceLevelNumericEdit.Label = this.Confidencelabel;
			this.ConfidenceLevelNumericEdit.Location = new System.Drawing.Point(96, 126);
			this.ConfidenceLevelNumericEdit.Name = "ConfidenceLevelNumericEdit";
			this.ConfidenceLevelNumericEdit.Size = new System.Drawing.Size(90, 20);
			this.ConfidenceLevelNumericEdit.TabIndex = 15;
			this.ConfidenceLevelNumericEdit.Tag = null;
			this.ConfidenceLevelNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
			this.ConfidenceLevelNumericEdit.ValueChanged += new System.EventHandler(this.ConfidenceLevelNumericEdit_ValueChanged);
			// 
			// Confidencelabel
			// 
			this.Confidencelabel.AutoSize = true;
			this.Confidencelabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Confidencelabel.Location = new System.Drawing.Point(15, 129);
			this.Confidencelabel.Name = "Confidencelabel";
			this.Confidencelabel.Size = new System.Drawing.Size(75, 13);
			this.Confidencelabel.TabIndex = 16;
			this.Confidencelabel.Text = "Confidence:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.TitleLabel);
			this.groupBox2.Location = new System.Drawing.Point(12, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(491, 45);
			this.groupBox2.TabIndex = 58;
			this.groupBox2.TabStop = false;
			// 
			// TitleLabel
			// 
			this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TitleLabel.Location = new System.Drawing.Point(6, 16);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(470, 18);
			this.TitleLabel.TabIndex = 7;
			this.TitleLabel.Text = "Saturation Temperature Uncertainty";
			this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.worksheetButton);
			this.groupBox3.Controls.Add(this.OkButton);
			this.groupBox3.Controls.Add(this.EffectiveDOFNumericEdit);
			this.groupBox3.Controls.Add(this.CombinedExpandedLabel);
			this.groupBox3.Controls.Add(this.EffectiveDOFLabel);
			this.groupBox3.Controls.Add(this.Confidencelabel);
			this.groupBox3.Controls.Add(this.CombinedNumericEdit);
			this.groupBox3.Controls.Add(this.ConfidenceLevelNumericEdit);
			this.groupBox3.Controls.Add(this.kLabel);
			this.groupBox3.Controls.Add(this.kvalue);
			this.groupBox3.Controls.Add(this.c1FlexGrid1);
			this.groupBox3.Location = new System.Drawing.Point(12, 54);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(493, 202);
			this.groupBox3.TabIndex = 59;
			this.groupBox3.TabStop = false;
			// 
			// worksheetButton
			// 
			this.worksheetButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.worksheetButton.FlatAppearance.BorderSize = 0;
			this.worksheetButton.Location = new System.Drawing.Point(397, 131);
			this.worksheetButton.Name = "worksheetButton";
			this.worksheetButton.Size = new System.Drawing.Size(87, 38);
			this.worksheetButton.TabIndex = 61;
			this.worksheetButton.Text = "Open in a New Worksheet";
			this.worksheetButton.Click += new System.EventHandler(this.worksheetButton_Click);
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OkButton.Location = new System.Drawing.Point(397, 175);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(87, 23);
			this.OkButton.TabIndex = 11;
			this.OkButton.Text = "Ok";
			this.OkButton.UseVisualStyleBackColor = false;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// EffectiveDOFNumericEdit
			// 
			this.EffectiveDOFNumericEdit.Calculator.BackColor = System.Drawing.Color.Gainsboro;
			this.EffectiveDOFNumericEdit.DataType = typeof(double);
			this.EffectiveDOFNumericEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.EffectiveDOFNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
			this.EffectiveDOFNumericEdit.Label = this.EffectiveDOFLabel;
			this.EffectiveDOFNumericEdit.Location = new System.Drawing.Point(216, 178);
			this.EffectiveDOFNumericEdit.Name = "EffectiveDOFNumericEdit";
			this.EffectiveDOFNumericEdit.ReadOnly = true;
			this.EffectiveDOFNumericEdit.Size = new System.Drawing.Size(162, 20);
			this.EffectiveDOFNumericEdit.TabIndex = 60;
			this.EffectiveDOFNumericEdit.TabStop = false;
			this.EffectiveDOFNumericEdit.Tag = null;
			this.EffectiveDOFNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			this.EffectiveDOFNumericEdit.Formatting += new C1.Win.C1Input.FormatEventHandler(this.DOFNumericEdit_Formatting);
			// 
			// EffectiveDOFLabel
			// 
			this.EffectiveDOFLabel.AutoSize = true;
			this.EffectiveDOFLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.EffectiveDOFLabel.Location = new System.Drawing.Point(15, 178);
			this.EffectiveDOFLabel.Name = "EffectiveDOFLabel";
			this.EffectiveDOFLabel.Size = new System.Drawing.Size(180, 13);
			this.EffectiveDOFLabel.TabIndex = 58;
			this.EffectiveDOFLabel.Text = "Effective Degrees of Freedom:";
			// 
			// CombinedExpandedLabel
			// 
			this.CombinedExpandedLabel.AutoSize = true;
			this.CombinedExpandedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CombinedExpandedLabel.Location = new System.Drawing.Point(15, 155);
			this.CombinedExpandedLabel.Name = "CombinedExpandedLabel";
			this.CombinedExpandedLabel.Size = new System.Drawing.Size(195, 13);
			this.CombinedExpandedLabel.TabIndex = 57;
			this.CombinedExpandedLabel.Text = "Expanded Combined Uncertainty:";
			// 
			// CombinedNumericEdit
			// 
			this.CombinedNumericEdit.Calculator.BackColor = System.Drawing.Color.Gainsboro;
			this.CombinedNumericEdit.DataType = typeof(double);
			this.CombinedNumericEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CombinedNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
			this.CombinedNumericEdit.Label = this.CombinedExpandedLabel;
			this.CombinedNumericEdit.Location = new System.Drawing.Point(216, 152);
			this.CombinedNumericEdit.Name = "CombinedNumericEdit";
			this.CombinedNumericEdit.ReadOnly = true;
			this.CombinedNumericEdit.Size = new System.Drawing.Size(162, 20);
			this.CombinedNumericEdit.TabIndex = 59;
			this.CombinedNumericEdit.TabStop = false;
			this.CombinedNumericEdit.Tag = null;
			this.CombinedNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			this.CombinedNumericEdit.Formatting += new C1.Win.C1Input.FormatEventHandler(this.CombinedNumericEdit_Formatting);
			// 
			// c1FlexGrid1
			// 
			this.c1FlexGrid1.AllowAddNew = true;
			this.c1FlexGrid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.c1FlexGrid1.AllowEditing = false;
			this.c1FlexGrid1.AutoClipboard = true;
			this.c1FlexGrid1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.c1FlexGrid1.ColumnInfo = resources.GetString("c1FlexGrid1.ColumnInfo");
			this.c1FlexGrid1.Location = new System.Drawing.Point(12, 19);
			this.c1FlexGrid1.Name = "c1FlexGrid1";
			this.c1FlexGrid1.Rows.Count = 2;
			this.c1FlexGrid1.Rows.DefaultSize = 17;
			this.c1FlexGrid1.Size = new System.Drawing.Size(472, 101);
			this.c1FlexGrid1.StyleInfo = resources.GetString("c1FlexGrid1.StyleInfo");
			this.c1FlexGrid1.TabIndex = 56;
			this.c1FlexGrid1.TabStop = false;
			// 
			// ResultsForm
			// 
			this.AcceptButton = this.OkButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.OkButton;
			this.ClientSize = new System.Drawing.Size(517, 270);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Name = "ResultsForm";
			this.Options = ((C1.Win.C1Input.DropDownFormOptionsFlags)(15));
			this.Text = "ResultsForm";
			((System.ComponentModel.ISupportInitialize)(this.kvalue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ConfidenceLevelNumericEdit)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.EffectiveDOFNumericEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CombinedNumericEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		
		#endregion
		
		private System.Windows.Forms.Label kLabel;
		private C1.Win.C1Input.C1NumericEdit kvalue;
		private C1.Win.C1Input.C1NumericEdit ConfidenceLevelNumericEdit;
		private System.Windows.Forms.Label Confidencelabel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button OkButton;
		private C1.Win.C1Input.C1NumericEdit EffectiveDOFNumericEdit;
		private System.Windows.Forms.Label EffectiveDOFLabel;
		private System.Windows.Forms.Label CombinedExpandedLabel;
		private C1.Win.C1Input.C1NumericEdit CombinedNumericEdit;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		private System.Windows.Forms.Button worksheetButton;
	}
}
