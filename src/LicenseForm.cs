using System;
using System.Windows.Forms;

namespace HumiCalc
{
    /// <summary>
    /// Shows whom the program is licensed to and the licence's key code, and lets the product
    /// key be changed through ProductKeyForm.
    /// </summary>
    public partial class LicenseForm : Form
    {
        private HumiLicense m_license;

        /// <summary>
        /// Creates the form showing the given licence.
        /// </summary>
        public LicenseForm(HumiLicense license)
        {
            InitializeComponent();

            m_license = license;

            ShowLicense();
        }

        /// <summary>
        /// Returns the licence in force: the one the form was given, or the one a product key
        /// change made.
        /// </summary>
        public HumiLicense GetLicense()
        {
            return m_license;
        }

        private void ShowLicense()
        {
            UserTextLabel.Text = m_license.GetUserText();
            KeyCodeTextBox.Text = m_license.GetKeyCode();
        }

        private void ChangeKeyButton_Click(object sender, EventArgs e)
        {
            ProductKeyForm productKeyForm = new ProductKeyForm(m_license);

            productKeyForm.ShowDialog(this);

            // ProductKeyForm hands back the licence it was given unless a valid key replaced it.
            m_license = productKeyForm.GetLicense();

            ShowLicense();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
