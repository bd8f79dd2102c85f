namespace HumiCalc
{
    partial class LicenseForm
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UserLabel = new System.Windows.Forms.Label();
            this.UserTextLabel = new System.Windows.Forms.Label();
            this.KeyCodeLabel = new System.Windows.Forms.Label();
            this.KeyCodeTextBox = new System.Windows.Forms.TextBox();
            this.ChangeKeyButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UserLabel);
            this.groupBox1.Controls.Add(this.UserTextLabel);
            this.groupBox1.Controls.Add(this.KeyCodeLabel);
            this.groupBox1.Controls.Add(this.KeyCodeTextBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "License";
            // 
            // UserLabel
            // 
            this.UserLabel.AutoSize = true;
            this.UserLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserLabel.Location = new System.Drawing.Point(6, 24);
            this.UserLabel.Name = "UserLabel";
            this.UserLabel.Size = new System.Drawing.Size(80, 13);
            this.UserLabel.TabIndex = 0;
            this.UserLabel.Text = "Licensed To:";
            // 
            // UserTextLabel
            // 
            this.UserTextLabel.AutoEllipsis = true;
            this.UserTextLabel.Location = new System.Drawing.Point(100, 22);
            this.UserTextLabel.Name = "UserTextLabel";
            this.UserTextLabel.Size = new System.Drawing.Size(290, 17);
            this.UserTextLabel.TabIndex = 1;
            // 
            // KeyCodeLabel
            // 
            this.KeyCodeLabel.AutoSize = true;
            this.KeyCodeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyCodeLabel.Location = new System.Drawing.Point(6, 50);
            this.KeyCodeLabel.Name = "KeyCodeLabel";
            this.KeyCodeLabel.Size = new System.Drawing.Size(63, 13);
            this.KeyCodeLabel.TabIndex = 2;
            this.KeyCodeLabel.Text = "Key Code:";
            // 
            // KeyCodeTextBox
            // 
            this.KeyCodeTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.KeyCodeTextBox.Location = new System.Drawing.Point(100, 47);
            this.KeyCodeTextBox.Multiline = true;
            this.KeyCodeTextBox.Name = "KeyCodeTextBox";
            this.KeyCodeTextBox.ReadOnly = true;
            this.KeyCodeTextBox.Size = new System.Drawing.Size(290, 44);
            this.KeyCodeTextBox.TabIndex = 3;
            this.KeyCodeTextBox.TabStop = false;
            // 
            // ChangeKeyButton
            // 
            this.ChangeKeyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ChangeKeyButton.Location = new System.Drawing.Point(12, 120);
            this.ChangeKeyButton.Name = "ChangeKeyButton";
            this.ChangeKeyButton.Size = new System.Drawing.Size(140, 23);
            this.ChangeKeyButton.TabIndex = 2;
            this.ChangeKeyButton.Text = "Change Product Key";
            this.ChangeKeyButton.Click += new System.EventHandler(this.ChangeKeyButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OkButton.Location = new System.Drawing.Point(325, 120);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(87, 23);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "Ok";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // LicenseForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.OkButton;
            this.ClientSize = new System.Drawing.Size(424, 155);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ChangeKeyButton);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label UserLabel;
        private System.Windows.Forms.Label UserTextLabel;
        private System.Windows.Forms.Label KeyCodeLabel;
        private System.Windows.Forms.TextBox KeyCodeTextBox;
        private System.Windows.Forms.Button ChangeKeyButton;
        private System.Windows.Forms.Button OkButton;
    }
}
