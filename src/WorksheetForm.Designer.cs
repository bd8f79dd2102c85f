namespace HumiCalc
{
    partial class WorksheetForm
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
            this.MainMenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.CloseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.ComponentsGroupBox = new System.Windows.Forms.GroupBox();
            this.ComponentList = new HumiCalc.UncertaintyComponentList();
            this.ResultsGroupBox = new System.Windows.Forms.GroupBox();
            this.ConfidenceLabel = new System.Windows.Forms.Label();
            this.ConfidenceNumericEdit = new C1.Win.C1Input.C1NumericEdit();
            this.KLabel = new System.Windows.Forms.Label();
            this.KTextBox = new System.Windows.Forms.TextBox();
            this.CombinedLabel = new System.Windows.Forms.Label();
            this.CombinedTextBox = new System.Windows.Forms.TextBox();
            this.DOFLabel = new System.Windows.Forms.Label();
            this.DOFTextBox = new System.Windows.Forms.TextBox();
            this.ExpandedLabel = new System.Windows.Forms.Label();
            this.ExpandedTextBox = new System.Windows.Forms.TextBox();
            this.NotesGroupBox = new System.Windows.Forms.GroupBox();
            this.NotesTextBox = new System.Windows.Forms.TextBox();
            this.MainMenuStrip1.SuspendLayout();
            this.ComponentsGroupBox.SuspendLayout();
            this.ResultsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConfidenceNumericEdit)).BeginInit();
            this.NotesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenuStrip1
            // 
            this.MainMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem});
            this.MainMenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip1.Name = "MainMenuStrip1";
            this.MainMenuStrip1.Size = new System.Drawing.Size(632, 24);
            this.MainMenuStrip1.TabIndex = 0;
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveMenuItem,
            this.ExportMenuItem,
            this.FileSeparator,
            this.CloseMenuItem});
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileMenuItem.Text = "&File";
            // 
            // SaveMenuItem
            // 
            this.SaveMenuItem.Image = global::HumiCalc.Properties.Resources.Save16;
            this.SaveMenuItem.Name = "SaveMenuItem";
            this.SaveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.SaveMenuItem.Size = new System.Drawing.Size(180, 22);
            this.SaveMenuItem.Text = "&Save Worksheet...";
            this.SaveMenuItem.Click += new System.EventHandler(this.SaveMenuItem_Click);
            // 
            // ExportMenuItem
            // 
            this.ExportMenuItem.Image = global::HumiCalc.Properties.Resources.Export;
            this.ExportMenuItem.Name = "ExportMenuItem";
            this.ExportMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ExportMenuItem.Text = "&Export Worksheet...";
            this.ExportMenuItem.Click += new System.EventHandler(this.ExportMenuItem_Click);
            // 
            // FileSeparator
            // 
            this.FileSeparator.Name = "FileSeparator";
            this.FileSeparator.Size = new System.Drawing.Size(177, 6);
            // 
            // CloseMenuItem
            // 
            this.CloseMenuItem.Name = "CloseMenuItem";
            this.CloseMenuItem.Size = new System.Drawing.Size(180, 22);
            this.CloseMenuItem.Text = "&Close";
            this.CloseMenuItem.Click += new System.EventHandler(this.CloseMenuItem_Click);
            // 
            // TitleLabel
            // 
            this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new System.Drawing.Point(8, 30);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(616, 20);
            this.TitleLabel.TabIndex = 1;
            this.TitleLabel.Text = "Components of Uncertainty";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComponentsGroupBox
            // 
            this.ComponentsGroupBox.Controls.Add(this.ComponentList);
            this.ComponentsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComponentsGroupBox.Location = new System.Drawing.Point(8, 54);
            this.ComponentsGroupBox.Name = "ComponentsGroupBox";
            this.ComponentsGroupBox.Size = new System.Drawing.Size(616, 152);
            this.ComponentsGroupBox.TabIndex = 2;
            this.ComponentsGroupBox.TabStop = false;
            this.ComponentsGroupBox.Text = "Components";
            // 
            // ComponentList
            // 
            this.ComponentList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComponentList.Location = new System.Drawing.Point(8, 18);
            this.ComponentList.Name = "ComponentList";
            this.ComponentList.Size = new System.Drawing.Size(600, 128);
            this.ComponentList.TabIndex = 0;
            this.ComponentList.ComponentsChanged += new System.EventHandler(this.ComponentList_ComponentsChanged);
            // 
            // ResultsGroupBox
            // 
            this.ResultsGroupBox.Controls.Add(this.ConfidenceLabel);
            this.ResultsGroupBox.Controls.Add(this.ConfidenceNumericEdit);
            this.ResultsGroupBox.Controls.Add(this.KLabel);
            this.ResultsGroupBox.Controls.Add(this.KTextBox);
            this.ResultsGroupBox.Controls.Add(this.CombinedLabel);
            this.ResultsGroupBox.Controls.Add(this.CombinedTextBox);
            this.ResultsGroupBox.Controls.Add(this.DOFLabel);
            this.ResultsGroupBox.Controls.Add(this.DOFTextBox);
            this.ResultsGroupBox.Controls.Add(this.ExpandedLabel);
            this.ResultsGroupBox.Controls.Add(this.ExpandedTextBox);
            this.ResultsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResultsGroupBox.Location = new System.Drawing.Point(8, 212);
            this.ResultsGroupBox.Name = "ResultsGroupBox";
            this.ResultsGroupBox.Size = new System.Drawing.Size(616, 102);
            this.ResultsGroupBox.TabIndex = 3;
            this.ResultsGroupBox.TabStop = false;
            this.ResultsGroupBox.Text = "Uncertainty";
            // 
            // ConfidenceLabel
            // 
            this.ConfidenceLabel.AutoSize = true;
            this.ConfidenceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConfidenceLabel.Location = new System.Drawing.Point(10, 25);
            this.ConfidenceLabel.Name = "ConfidenceLabel";
            this.ConfidenceLabel.Size = new System.Drawing.Size(75, 13);
            this.ConfidenceLabel.TabIndex = 0;
            this.ConfidenceLabel.Text = "Confidence:";
            // 
            // ConfidenceNumericEdit
            // 
            this.ConfidenceNumericEdit.DataType = typeof(double);
            this.ConfidenceNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.Percent;
            this.ConfidenceNumericEdit.Increment = 0.0001;
            this.ConfidenceNumericEdit.Label = this.ConfidenceLabel;
            this.ConfidenceNumericEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConfidenceNumericEdit.Location = new System.Drawing.Point(225, 22);
            this.ConfidenceNumericEdit.Name = "ConfidenceNumericEdit";
            this.ConfidenceNumericEdit.Size = new System.Drawing.Size(110, 20);
            this.ConfidenceNumericEdit.TabIndex = 1;
            this.ConfidenceNumericEdit.Tag = null;
            this.ConfidenceNumericEdit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.ConfidenceNumericEdit.ValueChanged += new System.EventHandler(this.ConfidenceNumericEdit_ValueChanged);
            // 
            // KLabel
            // 
            this.KLabel.AutoSize = true;
            this.KLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KLabel.Location = new System.Drawing.Point(345, 25);
            this.KLabel.Name = "KLabel";
            this.KLabel.Size = new System.Drawing.Size(125, 13);
            this.KLabel.TabIndex = 2;
            this.KLabel.Text = "Coverage Factor (k):";
            // 
            // KTextBox
            // 
            this.KTextBox.BackColor = System.Drawing.Color.White;
            this.KTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KTextBox.Location = new System.Drawing.Point(542, 22);
            this.KTextBox.Name = "KTextBox";
            this.KTextBox.ReadOnly = true;
            this.KTextBox.Size = new System.Drawing.Size(66, 20);
            this.KTextBox.TabIndex = 3;
            this.KTextBox.TabStop = false;
            // 
            // CombinedLabel
            // 
            this.CombinedLabel.AutoSize = true;
            this.CombinedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CombinedLabel.Location = new System.Drawing.Point(10, 51);
            this.CombinedLabel.Name = "CombinedLabel";
            this.CombinedLabel.Size = new System.Drawing.Size(194, 13);
            this.CombinedLabel.TabIndex = 4;
            this.CombinedLabel.Text = "Combined Standard Uncertainty:";
            // 
            // CombinedTextBox
            // 
            this.CombinedTextBox.BackColor = System.Drawing.Color.White;
            this.CombinedTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CombinedTextBox.Location = new System.Drawing.Point(225, 48);
            this.CombinedTextBox.Name = "CombinedTextBox";
            this.CombinedTextBox.ReadOnly = true;
            this.CombinedTextBox.Size = new System.Drawing.Size(110, 20);
            this.CombinedTextBox.TabIndex = 5;
            this.CombinedTextBox.TabStop = false;
            // 
            // DOFLabel
            // 
            this.DOFLabel.AutoSize = true;
            this.DOFLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DOFLabel.Location = new System.Drawing.Point(345, 51);
            this.DOFLabel.Name = "DOFLabel";
            this.DOFLabel.Size = new System.Drawing.Size(180, 13);
            this.DOFLabel.TabIndex = 6;
            this.DOFLabel.Text = "Effective Degrees of Freedom:";
            // 
            // DOFTextBox
            // 
            this.DOFTextBox.BackColor = System.Drawing.Color.White;
            this.DOFTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DOFTextBox.Location = new System.Drawing.Point(542, 48);
            this.DOFTextBox.Name = "DOFTextBox";
            this.DOFTextBox.ReadOnly = true;
            this.DOFTextBox.Size = new System.Drawing.Size(66, 20);
            this.DOFTextBox.TabIndex = 7;
            this.DOFTextBox.TabStop = false;
            // 
            // ExpandedLabel
            // 
            this.ExpandedLabel.AutoSize = true;
            this.ExpandedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExpandedLabel.Location = new System.Drawing.Point(10, 77);
            this.ExpandedLabel.Name = "ExpandedLabel";
            this.ExpandedLabel.Size = new System.Drawing.Size(135, 13);
            this.ExpandedLabel.TabIndex = 8;
            this.ExpandedLabel.Text = "Expanded Uncertainty:";
            // 
            // ExpandedTextBox
            // 
            this.ExpandedTextBox.BackColor = System.Drawing.Color.White;
            this.ExpandedTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExpandedTextBox.Location = new System.Drawing.Point(225, 74);
            this.ExpandedTextBox.Name = "ExpandedTextBox";
            this.ExpandedTextBox.ReadOnly = true;
            this.ExpandedTextBox.Size = new System.Drawing.Size(110, 20);
            this.ExpandedTextBox.TabIndex = 9;
            this.ExpandedTextBox.TabStop = false;
            // 
            // NotesGroupBox
            // 
            this.NotesGroupBox.Controls.Add(this.NotesTextBox);
            this.NotesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NotesGroupBox.Location = new System.Drawing.Point(8, 320);
            this.NotesGroupBox.Name = "NotesGroupBox";
            this.NotesGroupBox.Size = new System.Drawing.Size(616, 110);
            this.NotesGroupBox.TabIndex = 4;
            this.NotesGroupBox.TabStop = false;
            this.NotesGroupBox.Text = "Notes";
            // 
            // NotesTextBox
            // 
            this.NotesTextBox.AcceptsReturn = true;
            this.NotesTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NotesTextBox.Location = new System.Drawing.Point(8, 18);
            this.NotesTextBox.Multiline = true;
            this.NotesTextBox.Name = "NotesTextBox";
            this.NotesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NotesTextBox.Size = new System.Drawing.Size(600, 84);
            this.NotesTextBox.TabIndex = 0;
            this.NotesTextBox.TextChanged += new System.EventHandler(this.NotesTextBox_TextChanged);
            // 
            // WorksheetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(632, 438);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.ComponentsGroupBox);
            this.Controls.Add(this.ResultsGroupBox);
            this.Controls.Add(this.NotesGroupBox);
            this.Controls.Add(this.MainMenuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::HumiCalc.Properties.Resources.hc;
            this.MainMenuStrip = this.MainMenuStrip1;
            this.MaximizeBox = false;
            this.Name = "WorksheetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HumiCalc Worksheet";
            this.MainMenuStrip1.ResumeLayout(false);
            this.MainMenuStrip1.PerformLayout();
            this.ComponentsGroupBox.ResumeLayout(false);
            this.ResultsGroupBox.ResumeLayout(false);
            this.ResultsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConfidenceNumericEdit)).EndInit();
            this.NotesGroupBox.ResumeLayout(false);
            this.NotesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MainMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportMenuItem;
        private System.Windows.Forms.ToolStripSeparator FileSeparator;
        private System.Windows.Forms.ToolStripMenuItem CloseMenuItem;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.GroupBox ComponentsGroupBox;
        private HumiCalc.UncertaintyComponentList ComponentList;
        private System.Windows.Forms.GroupBox ResultsGroupBox;
        private System.Windows.Forms.Label ConfidenceLabel;
        private C1.Win.C1Input.C1NumericEdit ConfidenceNumericEdit;
        private System.Windows.Forms.Label KLabel;
        private System.Windows.Forms.TextBox KTextBox;
        private System.Windows.Forms.Label CombinedLabel;
        private System.Windows.Forms.TextBox CombinedTextBox;
        private System.Windows.Forms.Label DOFLabel;
        private System.Windows.Forms.TextBox DOFTextBox;
        private System.Windows.Forms.Label ExpandedLabel;
        private System.Windows.Forms.TextBox ExpandedTextBox;
        private System.Windows.Forms.GroupBox NotesGroupBox;
        private System.Windows.Forms.TextBox NotesTextBox;
    }
}
