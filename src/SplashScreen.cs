using System;
using System.Drawing;
using System.Windows.Forms;

namespace SplashScreenForm
{
    /// <summary>
    /// Splash window shown while the main form loads; HumiForm closes it at its first timer tick.
    /// </summary>
    public class SplashScreen : Form
    {
        static SplashScreen ms_frmSplash;

        private PictureBox pictureBox1;
        private Label label1;

        public SplashScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the splash window on the calling (UI) thread.
        /// </summary>
        static public void ShowSplashScreen()
        {
            if (ms_frmSplash != null)
                return;
            ms_frmSplash = new SplashScreen();
            ms_frmSplash.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the splash window if it is shown.
        /// </summary>
        static public void CloseForm()
        {
            if (ms_frmSplash != null)
            {
                ms_frmSplash.Close();
                ms_frmSplash = null;
            }
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::HumiCalc.Properties.Resources.AboutHumiCalcWithUncertainty;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(84, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 64);
            this.label1.Text = "HumiCalc with Uncertainty\r\nLoading...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SplashScreen
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(396, 88);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HumiCalc with Uncertainty";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
