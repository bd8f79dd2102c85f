/*
 * Runs one load or export of a solution or worksheet on a BackgroundWorker while a small wait
 * dialog is shown. The constructor picks the mode: the first one loads from m_filename into a
 * freshly created empty object, and the other two export a given object through the supplied
 * exporter. A one-shot timer starts the worker once the form is handling messages. DoWork does the
 * file or export step and reports its own errors in message boxes, and RunWorkerCompleted closes
 * the form. Callers then read the result through GetSolution or GetWorksheet.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using C1.C1Preview.Export;
using HumidityEngineLibrary;
using System.Xml;
using System.Xml.Serialization;
using System.IO;


namespace HumiCalc
{
    /// <summary>
    /// Summary description for LoadingExportingFilesForm.
    /// </summary>
    public class LoadingExportingFilesForm : Form
    {
        /// <summary>
        /// Selects which of m_solution or m_worksheet an instance works on; the constructors set
        /// only the matching one.
        /// </summary>
        public enum FileType { Solution, Worksheet };

        private string m_filename;
        /// <summary>
        /// Input to a solution export, or the result of a load. A load keeps the empty instance
        /// from the constructor when the file does not exist, and sets it to null when reading
        /// fails.
        /// </summary>
        private Solution m_solution;
        private Worksheet m_worksheet;
        /// <summary>
        /// Fields handed to the export document builder; only the solution export constructor sets
        /// them.
        /// </summary>
        private List<HumiFormItem> m_fieldList;
        private FileType m_type;
        private Exporter m_exporter;
        /// <summary>
        /// Chooses the DoWork branch: true for the two export constructors, false for the loading
        /// constructor.
        /// </summary>
        private bool export;

        private PictureBox pictureBox1;
        private System.ComponentModel.IContainer components;
        private BackgroundWorker backgroundWorker1;
        private Timer timer1;

        /// <summary>
        /// Constructor for importing instance
        /// </summary>
        public LoadingExportingFilesForm(string filename, FileType type)
        {
            InitializeComponent();

            // set cursor to "waiting" symbol
            this.Cursor = Cursors.WaitCursor;

            m_filename = filename;
            m_type = type;

            // Only the object for the chosen type is created. The other stays null, so asking for
            // the wrong type afterwards returns null.
            switch (m_type)
            {
                case FileType.Solution:
                    this.Text = "Loading Solution";
                    m_solution = new HumidityEngineLibrary.Solution();
                    break;
                case FileType.Worksheet:
                    this.Text = "Loading Worksheet";
                    m_worksheet = new Worksheet();
                    break;

            }

            export = false;

            // Overrides the designer's 500 ms, so the work starts on the first tick, about a
            // second after the form begins processing messages.
            timer1.Interval = 1000;
            timer1.Enabled = true;

        }

        /// <summary>
        /// Constructor for exporting solution
        /// </summary>
        public LoadingExportingFilesForm(string filename, Solution solution, List<HumiFormItem> fieldList, Exporter exporter)
        {

            InitializeComponent();

            // set cursor to "waiting" symbol
            this.Cursor = Cursors.WaitCursor;

            this.Text = "Exporting Solution";

            m_type = FileType.Solution;
            m_filename = filename;
            m_solution = solution;
            m_fieldList = fieldList;
            m_exporter = exporter;
            export = true;

            timer1.Interval = 1000;
            timer1.Enabled = true;

        }

        /// <summary>
        /// Constructor for exporting worksheet
        /// </summary>
        public LoadingExportingFilesForm(string filename, Worksheet worksheet, Exporter exporter)
        {

            // Unlike the solution export, the worksheet export takes no field list, and
            // m_fieldList stays null.
            InitializeComponent();

            // set cursor to "waiting" symbol
            this.Cursor = Cursors.WaitCursor;

            this.Text = "Exporting Worksheet";

            m_type = FileType.Worksheet;
            m_filename = filename;
            m_worksheet = worksheet;
            m_exporter = exporter;
            export = true;

            timer1.Interval = 1000;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Returns the loaded solution, or null when its file could not be read.
        /// </summary>
        public Solution GetSolution()
        {
            // Meant to be read after the form has closed, because the worker may still replace
            // this field while it runs.
            return m_solution;
        }

        /// <summary>
        /// Returns the loaded worksheet, or null when its file could not be read.
        /// </summary>
        public Worksheet GetWorksheet()
        {
            return m_worksheet;
        }


        #region WINDOWS FORMS EVENTS

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Grows into the title of the outer catch's message box, naming the step that was
            // running when the failure happened.
            string error = "Error";
            try
            {
                if (export)
                {
                    switch (m_type)
                    {
                        case FileType.Solution:
                            error += " Exporting Solution File";
                            // Export builds the document from the current fields. ShowOptions lets
                            // the exporter show its options dialog, so Export runs on the UI thread.
                            m_exporter.Document = HumiExportDocument.CreateExportDocument(m_solution, m_fieldList);
                            m_exporter.ShowOptions = true;
                            Invoke((MethodInvoker)delegate { m_exporter.Export(m_filename); });
                            break;
                        case FileType.Worksheet:
                            error += " Exporting Worksheet File";
                            m_exporter.Document = HumiExportDocument.CreateExportDocument(m_worksheet);
                            m_exporter.ShowOptions = true;
                            Invoke((MethodInvoker)delegate { m_exporter.Export(m_filename); });
                            break;
                    }
                }
                else
                {
                    switch (m_type)
                    {
                        case FileType.Solution:
                            error += " Loading Solution File";
                            // A missing file is skipped without a message, which leaves the empty
                            // Solution from the constructor as the result.
                            if (File.Exists(m_filename))
                            {
                                FileStream fs = new FileStream(m_filename, FileMode.Open, FileAccess.Read);
                                try
                                {
                                    XmlSerializer serializer = new XmlSerializer(typeof(Solution));
                                    // Deserialize reads through a reader that refuses DTDs, and
                                    // any parse failure lands in the inner catch.
                                    m_solution = (Solution)serializer.Deserialize(CreateSafeReader(fs));
                                }
                                catch (Exception ex)
                                {
                                    // This is reported here and not rethrown, so the outer catch
                                    // does not show a second message for the same failure.
                                    MessageBox.Show(ex.Message, "Error Reading Solution File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    m_solution = null;
                                }
                                // The inner catch does not rethrow, so the stream is closed after
                                // both a successful and a failed read.
                                fs.Close();
                            }
                            break;
                        case FileType.Worksheet:
                            error += " Loading Worksheet File";
                            if (File.Exists(m_filename))
                            {
                                FileStream fs = new FileStream(m_filename, FileMode.Open, FileAccess.Read);
                                try
                                {
                                    XmlSerializer serializer = new XmlSerializer(typeof(Worksheet));
                                    m_worksheet = (Worksheet)serializer.Deserialize(CreateSafeReader(fs));

                                    // Runs only on a parsed worksheet; null Notes would throw here
                                    // and be reported as a read error.
                                    m_worksheet.Notes = m_worksheet.Notes.Replace("\n", "\r\n");
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "Error Reading Worksheet File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    m_worksheet = null;
                                }
                                fs.Close();
                            }
                            break;
                    }
                }


            }
            catch (Exception ex)
            {
                // The base exception is what Export threw, where Invoke hands it on wrapped.
                MessageBox.Show(ex.GetBaseException().Message, error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates an XML reader that does not process DTDs or resolve external entities.
        /// </summary>
        private static XmlReader CreateSafeReader(Stream stream)
        {
            // With DtdProcessing.Prohibit the reader throws on any DOCTYPE, and a null XmlResolver
            // keeps it from fetching external resources. Either error reaches the caller's catch.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(stream, settings);
        }

        /// <summary>
        /// Raised whenever DoWork finishes, whether or not it failed, so the form closes once the
        /// work is over.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes it one-shot. A second RunWorkerAsync while the
            // worker is busy would throw.
            timer1.Enabled = false;
            backgroundWorker1.RunWorkerAsync();
        }
        #endregion //WINDOWS FORMS EVENTS

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // timer1 was created with this.components, so disposing the container also disposes
            // the timer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::HumiCalc.Properties.Resources.FILECOPY_16;
            this.pictureBox1.Location = new System.Drawing.Point(3, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(269, 58);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.UseWaitCursor = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LoadingExportingFilesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(270, 56);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LoadingExportingSolutionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Loading Solution";
            this.UseWaitCursor = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
