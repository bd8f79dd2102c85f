using System;
using System.Windows.Forms;

namespace HumiCalc
{
    /// <summary>
    /// Asks for a product key, a user and an organization, and turns them into a licence. Only a
    /// licence that HumiLicense itself makes valid is kept; anything else leaves the licence the
    /// form was given.
    /// </summary>
    public partial class ProductKeyForm : Form
    {
        private HumiLicense m_license;

        /// <summary>
        /// Creates the form around the current licence, which GetLicense hands back unless a
        /// valid product key replaces it.
        /// </summary>
        public ProductKeyForm(HumiLicense license)
        {
            InitializeComponent();

            m_license = license;
        }

        /// <summary>
        /// Returns the new, saved licence after a valid product key, else the licence the form
        /// was given.
        /// </summary>
        public HumiLicense GetLicense()
        {
            return m_license;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            HumiLicense license = HumiLicense.CreateHumiLicense(ProductKeyTextBox.Text.Trim(), UserTextBox.Text.Trim(), OrganizationTextBox.Text.Trim());

            // The form stays open on an invalid key so the entry can be corrected or cancelled.
            if (!license.IsValid())
            {
                MessageBox.Show("The product key is not valid.  Please check the key and try again.", "Invalid Product Key", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            try
            {
                license.Save();
            }
            catch (Exception ex)
            {
                // The valid licence still applies to this session when its file cannot be written.
                MessageBox.Show(ex.Message, "Error Saving License", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            m_license = license;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelKeyButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
