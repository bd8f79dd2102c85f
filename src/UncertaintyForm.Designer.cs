namespace HumiCalc
{
    partial class UncertaintyForm
    {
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
            this.TitleLabel = new System.Windows.Forms.Label();
            this.OwnGroupBox = new System.Windows.Forms.GroupBox();
            this.OwnComponentList = new HumiCalc.UncertaintyComponentList();
            this.SharedGroupBox = new System.Windows.Forms.GroupBox();
            this.SharedComponentList = new HumiCalc.UncertaintyComponentList();
            this.CombinedLabel = new System.Windows.Forms.Label();
            this.CombinedNumericEdit = new C1.Win.C1Input.C1NumericEdit();
            this.OkButton = new System.Windows.Forms.Button();
            this.OwnGroupBox.SuspendLayout();
            this.SharedGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CombinedNumericEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new System.Drawing.Point(8, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(616, 20);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Components of Uncertainty";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OwnGroupBox
            // 
            this.OwnGroupBox.Controls.Add(this.OwnComponentList);
            this.OwnGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OwnGroupBox.Location = new System.Drawing.Point(8, 30);
            this.OwnGroupBox.Name = "OwnGroupBox";
            this.OwnGroupBox.Size = new System.Drawing.Size(616, 152);
            this.OwnGroupBox.TabIndex = 1;
            this.OwnGroupBox.TabStop = false;
            this.OwnGroupBox.Text = "Components";
            // 
            // OwnComponentList
            // 
            this.OwnComponentList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OwnComponentList.Location = new System.Drawing.Point(8, 18);
            this.OwnComponentList.Name = "OwnComponentList";
            this.OwnComponentList.Size = new System.Drawing.Size(600, 128);
            this.OwnComponentList.TabIndex = 0;
            this.OwnComponentList.ComponentsChanged += new System.EventHandler(this.ComponentList_ComponentsChanged);
            // 
            // SharedGroupBox
            // 
            this.SharedGroupBox.Controls.Add(this.SharedComponentList);
            this.SharedGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SharedGroupBox.Location = new System.Drawing.Point(8, 188);
            this.SharedGroupBox.Name = "SharedGroupBox";
            this.SharedGroupBox.Size = new System.Drawing.Size(616, 152);
            this.SharedGroupBox.TabIndex = 2;
            this.SharedGroupBox.TabStop = false;
            this.SharedGroupBox.Text = "Shared Components";
            // 
            // SharedComponentList
            // 
            this.SharedComponentList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SharedComponentList.Location = new System.Drawing.Point(8, 18);
            this.SharedComponentList.Name = "SharedComponentList";
            this.SharedComponentList.Size = new System.Drawing.Size(600, 128);
            this.SharedComponentList.TabIndex = 0;
            this.SharedComponentList.ComponentsChanged += new System.EventHandler(this.ComponentList_ComponentsChanged);
            // 
            // CombinedLabel
            // 
            this.CombinedLabel.AutoSize = true;
            this.CombinedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CombinedLabel.Location = new System.Drawing.Point(12, 352);
            this.CombinedLabel.Name = "CombinedLabel";
            this.CombinedLabel.Size = new System.Drawing.Size(194, 13);
            this.CombinedLabel.TabIndex = 3;
            this.CombinedLabel.Text = "Combined Standard Uncertainty:";
            // 
            // CombinedNumericEdit
            // 
            this.CombinedNumericEdit.DataType = typeof(double);
            this.CombinedNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
            this.CombinedNumericEdit.Label = this.CombinedLabel;
            this.CombinedNumericEdit.Location = new System.Drawing.Point(216, 349);
            this.CombinedNumericEdit.Name = "CombinedNumericEdit";
            this.CombinedNumericEdit.ReadOnly = true;
            this.CombinedNumericEdit.Size = new System.Drawing.Size(162, 20);
            this.CombinedNumericEdit.TabIndex = 4;
            this.CombinedNumericEdit.TabStop = false;
            this.CombinedNumericEdit.Tag = null;
            this.CombinedNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.CombinedNumericEdit.Formatting += new C1.Win.C1Input.FormatEventHandler(this.CombinedNumericEdit_Formatting);
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OkButton.Location = new System.Drawing.Point(537, 347);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(87, 23);
            this.OkButton.TabIndex = 5;
            this.OkButton.Text = "Ok";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // UncertaintyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(632, 378);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.OwnGroupBox);
            this.Controls.Add(this.SharedGroupBox);
            this.Controls.Add(this.CombinedLabel);
            this.Controls.Add(this.CombinedNumericEdit);
            this.Controls.Add(this.OkButton);
            this.Name = "UncertaintyForm";
            this.Text = "UncertaintyForm";
            this.OwnGroupBox.ResumeLayout(false);
            this.SharedGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CombinedNumericEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.GroupBox OwnGroupBox;
        private HumiCalc.UncertaintyComponentList OwnComponentList;
        private System.Windows.Forms.GroupBox SharedGroupBox;
        private HumiCalc.UncertaintyComponentList SharedComponentList;
        private System.Windows.Forms.Label CombinedLabel;
        private C1.Win.C1Input.C1NumericEdit CombinedNumericEdit;
        private System.Windows.Forms.Button OkButton;
    }
}
