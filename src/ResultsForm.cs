using System;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1FlexGrid;
using HumidityEngineLibrary;

namespace HumiCalc {
    /// <summary>
    /// Provides access to the results of the uncertainty analysis.
    /// </summary>
    public partial class ResultsForm : DropDownForm {
        /// <summary>
        /// Set by SetUncertainty; the value handlers use it and assume it has been set before any
        /// value changes.
        /// </summary>
        private Uncertainty m_U;

        /// <summary>
        /// Double-precision value representing the desired confidence 
        /// for use in calculating the expanded uncertainty. 
        /// </summary>
        private double m_confidence = .9545;

        /// <summary>
        /// Double-precision value representing the k-value, or coverage factor, 
        /// used to expand the combined standard uncertainty.
        /// </summary>
        private double m_kValue = 1;

        private bool m_updating;
        private Hashtable m_knowns;
        private ToolTip toolTip;

        /// <summary>
        /// Creates an instance of a <see cref="ResultsForm"/>.
        /// </summary>
        public ResultsForm() {
            InitializeComponent();    // Required for Windows.Forms Class Composition Designer support.
            toolTip = new ToolTip();
        }

        /// <summary>
        /// This method returns a double-precision value to represent
        /// the confidence level for use in calculating the expanded
        /// uncertainty of the measurement.
        /// </summary>
        public double GetConfidenceLevel() {
            return m_confidence;
        }    

        /// <summary>
        /// Sets the form's related data.  Resets visual elements.
        /// </summary>
        public void SetUncertainty(Uncertainty U, double confidence, string label, Hashtable knowns) {
            this.TitleLabel.Text = "Calculated " + label + " Uncertainty";

            toolTip.SetToolTip(this.worksheetButton, "Open a new worksheet containing these " + label + " Components of Uncertainty.");
            m_U = U;
            // This renames the passed-in Uncertainty object itself, so the caller sees the new
            // name.
            m_U.name = label;
            m_knowns = knowns;

            // Keeps only the header row so a reused form drops rows from an earlier uncertainty.
            this.c1FlexGrid1.Rows.Count = 1;

            // Formats are reset on each call because the loop below may have switched them to
            // scientific notation for a previous data set.
            this.c1FlexGrid1.Cols[2].Format = "##########0.0########";
            this.c1FlexGrid1.Cols[3].Format = "#################0.0#######";

            // add uncertainty data to the grid
            foreach (UncertaintyDataItem item in m_U.GetList()) {

               Row row = c1FlexGrid1.Rows.Add();
               // populate columns and do formatting
               row[1] = item.Description;
               row[2] = Uncertainty.StandardUncertainty(item, m_knowns);
               row[3] = item.DOF;
               row[4] = item.EvaluationType;

               // One value outside 1e-6..1e6 switches the whole column to scientific notation for
               // the rest of the rows. Zero is exempt so exact-zero components keep the fixed
               // format.
               if (((double)row[2] < 0.000001) ||
                    ((double)row[2] > 1000000)) {
                  if ((double)row[2] != 0) {
                      this.c1FlexGrid1.Cols[2].Format = "E6";
                  }
               }

               // Infinite degrees of freedom are skipped so that they do not force scientific
               // notation on the column.
               if (!Double.IsInfinity((double)(row[3])) &&
                   ((double)row[3] > 1000000)) {
                    this.c1FlexGrid1.Cols[3].Format = "E3";
               }
            }

            // change focus to second row so the focus isn't on the source uncertainty
            if( c1FlexGrid1.Rows.Count > 1 )
                this.c1FlexGrid1.Select(1, 0);

            // Setting zero first forces ValueChanged to fire even when the incoming confidence
            // equals the current value, so the k-value and display are always recomputed for the
            // new uncertainty. The zero is clamped up to the minimum table confidence before the
            // real value arrives.
            this.ConfidenceLevelNumericEdit.Value = 0;
            this.ConfidenceLevelNumericEdit.Value = confidence;
        }

        /// <summary>
        /// Updates the display with the appropriate values for the effective degrees of
        /// freedom and for the expanded combined uncertainty.
        /// </summary>
        void UpdateDisplay() {
            this.EffectiveDOFNumericEdit.Value = m_U.GetEffectiveDegreesOfFreedom(m_knowns);         
            this.CombinedNumericEdit.Value = m_U.GetCombinedExpandedUncertainty(m_kValue, m_knowns);
        }

        private void kvalue_ValueChanged(object sender, System.EventArgs e) {
            m_kValue = (double)this.kvalue.Value;

            // check for k within limits
            double kmax = StudentT_Table.GetCoverageFactor(StudentT_Table.MaxConfidenceLevel(), m_U.GetEffectiveDegreesOfFreedom(m_knowns));
            if (m_kValue > kmax) {
                m_kValue = kmax;
                this.kvalue.Value = m_kValue;
            }
            else if (m_kValue < 1) {
                m_kValue = 1;
                this.kvalue.Value = m_kValue;
            }

            // update confidence level value only if the user edited just this control's value
            if (!m_updating) {
                m_updating = true;
                double effectiveDof = m_U.GetEffectiveDegreesOfFreedom(m_knowns);
                this.ConfidenceLevelNumericEdit.Value = StudentT_Table.GetConfidenceLevel(effectiveDof, m_kValue);
                m_updating = false;
            }
            UpdateDisplay();
        }

        private void ConfidenceLevelNumericEdit_ValueChanged(object sender, System.EventArgs e) {
            m_confidence = (double)ConfidenceLevelNumericEdit.Value;

            // The confidence is clamped to the range the Student-t table covers before it is used
            // to look up k.
            if (m_confidence > StudentT_Table.MaxConfidenceLevel()) {
                m_confidence = StudentT_Table.MaxConfidenceLevel();
                ConfidenceLevelNumericEdit.Value = m_confidence;
            }
            else if (m_confidence < StudentT_Table.MinConfidenceLevel()) {
                m_confidence = StudentT_Table.MinConfidenceLevel();
                ConfidenceLevelNumericEdit.Value = m_confidence;
            }

            // update k-value only if the user edited just this control's value
            if (!m_updating) {
                m_updating = true;
                double effectiveDof = m_U.GetEffectiveDegreesOfFreedom(m_knowns);
                this.kvalue.Value = StudentT_Table.GetCoverageFactor(m_confidence, effectiveDof);
                m_updating = false;
            }
            UpdateDisplay();
        }

        private void CombinedNumericEdit_Formatting(object sender, FormatEventArgs e) {
            e.Text = DisplayFormat.FormatUncertainty( e.Value, 12, 3);
        }

        private void DOFNumericEdit_Formatting(object sender, FormatEventArgs e) {
            e.Text = DisplayFormat.FormatValue(e.Value, 13);
        }

        private void OkButton_Click(object sender, EventArgs e) {
            this.CloseDropDown();
        }

        private void worksheetButton_Click(object sender, EventArgs e) {
            // create a new worksheet with this uncertainty
            Worksheet w = new Worksheet();
            // The worksheet receives this same Uncertainty instance, not a copy, together with the
            // current confidence level.
            w.U.Add(this.m_U);
            w.Confidence = GetConfidenceLevel();

            WorksheetForm f = new WorksheetForm(w, "");
            f.Show();
        }
    }
}
