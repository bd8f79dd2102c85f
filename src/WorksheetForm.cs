using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using C1.Win.C1Input;
using HumidityEngineLibrary;

namespace HumiCalc
{
    /// <summary>
    /// An uncertainty budget on its own: edits a worksheet's components, confidence and notes,
    /// shows the combined standard uncertainty, the effective degrees of freedom, the coverage
    /// factor and the expanded uncertainty, and saves or exports the worksheet.
    /// </summary>
    public partial class WorksheetForm : Form
    {
        private Worksheet m_worksheet;
        private string m_filename;
        private int m_ExportFilterIndex = 1;
        private bool m_updating;

        /// <summary>
        /// A worksheet has no known values, so a percent of reading has nothing to read.
        /// </summary>
        private Hashtable m_knowns = new Hashtable();

        /// <summary>
        /// Opens the worksheet in a window; filename is the file it came from ("" for a new one).
        /// </summary>
        public WorksheetForm(Worksheet worksheet, string filename)
        {
            InitializeComponent();

            m_worksheet = worksheet;
            m_filename = filename;

            // The budget is the worksheet's first Uncertainty, created for a new worksheet.
            if (m_worksheet.U.Count == 0)
            {
                m_worksheet.U.Add(new Uncertainty());
            }

            Uncertainty u = m_worksheet.U[0];

            TitleLabel.Text = (string.IsNullOrEmpty(u.name) ? "" : u.name + " ") + "Components of Uncertainty";
            ComponentList.SetUncertainty(u, u.name, m_knowns);

            m_updating = true;
            NotesTextBox.Text = m_worksheet.Notes;
            ConfidenceNumericEdit.Value = ClampConfidence(m_worksheet.Confidence);
            m_updating = false;

            m_worksheet.Confidence = (double)ConfidenceNumericEdit.Value;

            // As in the main window, a trial or missing licence does not save or export.
            HumiLicense license = HumiLicense.CreateHumiLicense();

            if (!license.IsValid() || license.IsTrialVersion())
            {
                SaveMenuItem.Enabled = false;
                ExportMenuItem.Enabled = false;
            }

            UpdateTitle();
            UpdateResults();
        }

        /// <summary>
        /// Writes the worksheet as a *.ws file (XmlSerializer of Worksheet) and makes it the
        /// worksheet's file.
        /// </summary>
        public void WriteWorksheetFile(string path)
        {
            ComponentList.CommitEdits();
            m_worksheet.Notes = NotesTextBox.Text;

            XmlSerializer serializer = new XmlSerializer(typeof(Worksheet));
            StreamWriter writer = new StreamWriter(path);

            try
            {
                serializer.Serialize(writer, m_worksheet);
            }
            finally
            {
                writer.Close();
            }

            m_filename = path;
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            this.Text = "HumiCalc Worksheet - " + (m_filename == "" ? "Untitled" : Path.GetFileName(m_filename));
        }

        private static double ClampConfidence(double confidence)
        {
            if (double.IsNaN(confidence) || confidence < StudentT_Table.MinConfidenceLevel())
            {
                return StudentT_Table.MinConfidenceLevel();
            }

            return Math.Min(confidence, StudentT_Table.MaxConfidenceLevel());
        }

        /// <summary>
        /// Recomputes u, the effective degrees of freedom, k and the expanded uncertainty.
        /// </summary>
        private void UpdateResults()
        {
            Uncertainty u = m_worksheet.U[0];

            double combined = u.GetCombinedUncertainty(m_knowns);
            double dof = u.GetEffectiveDegreesOfFreedom(m_knowns);
            double k = StudentT_Table.GetCoverageFactor(m_worksheet.Confidence, dof);

            CombinedTextBox.Text = DisplayFormat.FormatUncertainty(combined, 12, 3);
            DOFTextBox.Text = double.IsInfinity(dof) ? "Infinity" : DisplayFormat.FormatValue(dof, 7);
            KTextBox.Text = k.ToString("0.00##");
            ExpandedTextBox.Text = DisplayFormat.FormatUncertainty(u.GetCombinedExpandedUncertainty(k, m_knowns), 12, 3);
        }

        private void ComponentList_ComponentsChanged(object sender, EventArgs e)
        {
            UpdateResults();
        }

        private void ConfidenceNumericEdit_ValueChanged(object sender, EventArgs e)
        {
            if (m_updating || !(ConfidenceNumericEdit.Value is double))
            {
                return;
            }

            double confidence = ClampConfidence((double)ConfidenceNumericEdit.Value);

            // A confidence outside the Student-t table is shown as the nearest one it covers.
            if (confidence != (double)ConfidenceNumericEdit.Value)
            {
                m_updating = true;
                ConfidenceNumericEdit.Value = confidence;
                m_updating = false;
            }

            m_worksheet.Confidence = confidence;

            UpdateResults();
        }

        private void NotesTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!m_updating)
            {
                m_worksheet.Notes = NotesTextBox.Text;
            }
        }

        private void SaveMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFile = new SaveFileDialog();

            if (File.Exists(m_filename))
            {
                saveFile.FileName = Path.GetFileName(m_filename);
                saveFile.InitialDirectory = Path.GetDirectoryName(m_filename);
            }
            else
            {
                saveFile.FileName = "";
                saveFile.InitialDirectory = HumiForm.DataDirectory;
            }

            saveFile.Title = "Save Worksheet As";
            saveFile.Filter = "HumiCalc Worksheet Files (*.ws)|*.ws";
            saveFile.FilterIndex = 1;
            saveFile.OverwritePrompt = true;
            saveFile.RestoreDirectory = true;
            saveFile.AddExtension = true;

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    WriteWorksheetFile(saveFile.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Saving Worksheet File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ExportMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ComponentList.CommitEdits();

                SaveFileDialog saveFile = new SaveFileDialog();

                if (File.Exists(m_filename))
                {
                    // The extension is dropped so the name takes that of the export format.
                    saveFile.FileName = Path.GetFileNameWithoutExtension(m_filename);
                    saveFile.InitialDirectory = Path.GetDirectoryName(m_filename);
                }
                else
                {
                    saveFile.FileName = "";
                    saveFile.InitialDirectory = HumiForm.DataDirectory;
                }

                saveFile.Title = "Export Worksheet As";
                saveFile.Filter = "Adobe PDF (*.pdf)|*.pdf|Enhanced Metafile (*.emf)|*.emf|Excel Workbook (*.xls)|*.xls|Excel 2007 Workbook (*.xlsx)|*.xlsx|Rich Text Format (*.rtf)|*.rtf|Word 2007 Document (*.docx)|*.docx";
                saveFile.FilterIndex = m_ExportFilterIndex;
                saveFile.OverwritePrompt = true;
                saveFile.RestoreDirectory = true;

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    m_ExportFilterIndex = saveFile.FilterIndex;

                    C1.C1Preview.Export.Exporter exporter = HumiForm.CreateExporter(m_ExportFilterIndex);

                    this.Opacity = 0.75;

                    this.Refresh();

                    LoadingExportingFilesForm exportForm = new LoadingExportingFilesForm(saveFile.FileName, m_worksheet, exporter);

                    exportForm.ShowDialog();

                    this.Opacity = 1.00;
                }
            }
            catch (Exception ex)
            {
                this.Opacity = 1.00;

                MessageBox.Show(ex.Message, "Error Exporting Worksheet File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CloseMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
