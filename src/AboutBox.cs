using System;
using System.Windows.Forms;

namespace HumiCalc
{
    /// <summary>
    /// Shows the product name, its version and the product picture.
    /// </summary>
    public partial class AboutBox : Form
    {
        /// <summary>
        /// Creates the about box, its version read from this program's assembly.
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();

            VersionLabel.Text = "Version " + typeof(AboutBox).Assembly.GetName().Version.ToString();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
