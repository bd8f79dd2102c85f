namespace HumiCalc
{
    partial class ProductKeyForm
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
            this.InstructionLabel = new System.Windows.Forms.Label();
            this.ProductKeyLabel = new System.Windows.Forms.Label();
            this.ProductKeyTextBox = new System.Windows.Forms.TextBox();
            this.UserLabel = new System.Windows.Forms.Label();
            this.UserTextBox = new System.Windows.Forms.TextBox();
            this.OrganizationLabel = new System.Windows.Forms.Label();
            this.OrganizationTextBox = new System.Windows.Forms.TextBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelKeyButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.InstructionLabel);
            this.groupBox1.Controls.Add(this.ProductKeyLabel);
            this.groupBox1.Controls.Add(this.ProductKeyTextBox);
            this.groupBox1.Controls.Add(this.UserLabel);
            this.groupBox1.Controls.Add(this.UserTextBox);
            this.groupBox1.Controls.Add(this.OrganizationLabel);
            this.groupBox1.Controls.Add(this.OrganizationTextBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(380, 140);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // InstructionLabel
            // 
            this.InstructionLabel.Location = new System.Drawing.Point(6, 16);
            this.InstructionLabel.Name = "InstructionLabel";
            this.InstructionLabel.Size = new System.Drawing.Size(368, 30);
            this.InstructionLabel.TabIndex = 0;
            this.InstructionLabel.Text = "Enter the product key of HumiCalc with Uncertainty and the name it is licensed to.";
            // 
            // ProductKeyLabel
            // 
            this.ProductKeyLabel.AutoSize = true;
            this.ProductKeyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProductKeyLabel.Location = new System.Drawing.Point(6, 55);
            this.ProductKeyLabel.Name = "ProductKeyLabel";
            this.ProductKeyLabel.Size = new System.Drawing.Size(80, 13);
            this.ProductKeyLabel.TabIndex = 1;
            this.ProductKeyLabel.Text = "Product Key:";
            // 
            // ProductKeyTextBox
            // 
            this.ProductKeyTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ProductKeyTextBox.Location = new System.Drawing.Point(106, 52);
            this.ProductKeyTextBox.Name = "ProductKeyTextBox";
            this.ProductKeyTextBox.Size = new System.Drawing.Size(264, 20);
            this.ProductKeyTextBox.TabIndex = 2;
            // 
            // UserLabel
            // 
            this.UserLabel.AutoSize = true;
            this.UserLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserLabel.Location = new System.Drawing.Point(6, 82);
            this.UserLabel.Name = "UserLabel";
            this.UserLabel.Size = new System.Drawing.Size(37, 13);
            this.UserLabel.TabIndex = 3;
            this.UserLabel.Text = "User:";
            // 
            // UserTextBox
            // 
            this.UserTextBox.Location = new System.Drawing.Point(106, 79);
            this.UserTextBox.Name = "UserTextBox";
            this.UserTextBox.Size = new System.Drawing.Size(264, 20);
            this.UserTextBox.TabIndex = 4;
            // 
            // OrganizationLabel
            // 
            this.OrganizationLabel.AutoSize = true;
            this.OrganizationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrganizationLabel.Location = new System.Drawing.Point(6, 109);
            this.OrganizationLabel.Name = "OrganizationLabel";
            this.OrganizationLabel.Size = new System.Drawing.Size(82, 13);
            this.OrganizationLabel.TabIndex = 5;
            this.OrganizationLabel.Text = "Organization:";
            // 
            // OrganizationTextBox
            // 
            this.OrganizationTextBox.Location = new System.Drawing.Point(106, 106);
            this.OrganizationTextBox.Name = "OrganizationTextBox";
            this.OrganizationTextBox.Size = new System.Drawing.Size(264, 20);
            this.OrganizationTextBox.TabIndex = 6;
            // 
            // OkButton
            // 
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OkButton.Location = new System.Drawing.Point(212, 160);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(87, 23);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "Ok";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelKeyButton
            // 
            this.CancelKeyButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelKeyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CancelKeyButton.Location = new System.Drawing.Point(305, 160);
            this.CancelKeyButton.Name = "CancelKeyButton";
            this.CancelKeyButton.Size = new System.Drawing.Size(87, 23);
            this.CancelKeyButton.TabIndex = 2;
            this.CancelKeyButton.Text = "Cancel";
            this.CancelKeyButton.Click += new System.EventHandler(this.CancelKeyButton_Click);
            // 
            // ProductKeyForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.CancelKeyButton;
            this.ClientSize = new System.Drawing.Size(404, 195);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelKeyButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductKeyForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Product Key";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label InstructionLabel;
        private System.Windows.Forms.Label ProductKeyLabel;
        private System.Windows.Forms.TextBox ProductKeyTextBox;
        private System.Windows.Forms.Label UserLabel;
        private System.Windows.Forms.TextBox UserTextBox;
        private System.Windows.Forms.Label OrganizationLabel;
        private System.Windows.Forms.TextBox OrganizationTextBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelKeyButton;
    }
}
