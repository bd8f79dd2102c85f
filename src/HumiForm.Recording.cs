/*
 * Records calculations to a tab-separated capture file and works out as-found errors for the
 * calculated humidity parameters. The Record setter switches the form between recording and idle
 * states, opening CaptureFile for append into m_captureDoc or closing it and offering to save a
 * copy. RecordData writes one row per call to that open writer, writing the header first when the
 * file is empty. Each header and data column comes from FormatRecordHeader or FormatRecordData,
 * and both widen every column to two cells when uncertainty or as-found error is on. Record must
 * be set true before RecordData runs, because RecordData uses m_captureDoc directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using HumiCalc.Properties;
using HumidityEngineLibrary;

namespace HumiCalc
{
	public partial class HumiForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// For each field that is not one of the four knowns, builds an engine from the knowns each
		/// lowered by its own error, recalculates that field and stores the current value minus the
		/// recalculated one. For example, a known of 20 with error 0.5 goes in as 19.5, and a field
		/// at 40 that recalculates to 38.7 gets error 1.3.
		/// </summary>
		private void CalculateHumidityParametersError() {
			List<double> knownValues = new List<double>();
			List<double> knownErrors = new List<double>();
			List<string> knowns = new List<string>();
			// Exactly four knowns are read, at indices 0 to 3.
			for (int i = 0; i < 4; i++) {
				string name = m_Solution.GetKnownName(i);
				knowns.Add(name);
				knownValues.Add(m_Solution.GetValue(name));
				knownErrors.Add(m_Solution.GetError(name));
			}
			foreach (HumiFormItem item in m_DataFieldList) {
				string name = item.GetLabel();
				bool known = false;
				// Labels are matched exactly against the known names.
				foreach (string knownName in knowns) {
					if (knownName == name) {
						known = true;
						break;
					}
				}
				if (!known) {
					HumidityObject humidity = null;
					double value = m_Solution.GetValue(name);
					// A NaN value is skipped and SetError is not called for that field here.
					if (!double.IsNaN(value)) {
						// The four arguments follow the known order from GetKnownName(0..3), so
						// knownValues and knownErrors must stay in that order.
						HumidityEngine humidityEngine = m_Solution.CreateHumidityEngine(
							knownValues[0] - knownErrors[0],
							knownValues[1] - knownErrors[1],
							knownValues[2] - knownErrors[2],
							knownValues[3] - knownErrors[3]
							);
						// Relies on this call to assign humidity through the ref argument, because
						// IsValid is called on it next.
						double testValue = m_Solution.CalculateHumidityValue(name, humidityEngine, ref humidity);
						string message = "";
						double error = double.NaN;
						// An invalid result stores its message and leaves the error as NaN, so no
						// error figure is reported for that field.
						if (humidity.IsValid(ref message)) {
							error = value - testValue;
						} else {
							m_Solution.SetMessage(name, message);
						}
						m_Solution.SetError(name, error);
					}
				}
			}
		}

		private void ClearMarks() {
			CheckMark.Visible = false;
			WarningCheckMark.Visible = false;
			QuestionMark.Visible = false;
		}

		/// <summary>
		/// The dialog shows whatever tooltip text was last set on the mark, so the tooltip is the
		/// only source of the message.
		/// </summary>
		private void QuestionMark_Click(object sender, EventArgs e) {
			MessageBox.Show(toolTip.GetToolTip(QuestionMark), "Invalid Argument", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void WarningCheckMark_Click(object sender, EventArgs e) {
			MessageBox.Show(toolTip.GetToolTip(WarningCheckMark), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// The recording state is read from the menu text, so the setter below must keep using the
		/// exact literal "Stop Recording".
		/// </summary>
		private bool Recording {
			get {
				return (recordToolStripMenuItem.Text == "Stop Recording");
			}
		}

		/// <summary>
		/// Setting a value that matches the current state does nothing, because each branch first
		/// checks Recording.
		/// </summary>
		private bool Record {
			set {
				if (value) {
					if (!Recording) {
						recordToolStripMenuItem.Text = "Stop Recording";
						button1.Image = global::HumiCalc.Properties.Resources.Recording16;
						recordToolStripMenuItem.Image = global::HumiCalc.Properties.Resources.Recording16;
						recordToolStripMenuItem.ToolTipText = "Stop Capturing Calculations";
						toolTip.SetToolTip(button1, "Every Calculation is being Captured to a File");
						// Mode and configuration are locked while recording, so a capture section
						// is written under one setup.
						humiCalModeToolStripMenuItem.Enabled = false;
						ConfigurationComboBox.Enabled = false;
						humiCalModeToolStripMenuItem.ToolTipText = "Unable to change HumiCalc Mode while recording";
						bool exists = System.IO.File.Exists(CaptureFile);
						m_captureDoc = new System.IO.StreamWriter(
							new System.IO.FileStream(
							CaptureFile, 
							System.IO.FileMode.Append, 
							System.IO.FileAccess.Write));
						// AutoFlush makes BaseStream.Length count every written line, and
						// RecordData relies on that length to decide whether a header is needed.
						m_captureDoc.AutoFlush = true;
						// A non-empty existing file gets two blank lines and a new header to start
						// a new section. A new or empty file gets its header from RecordData when
						// the first row is written.
						if (exists && m_captureDoc.BaseStream.Length > 0) {
							m_captureDoc.WriteLine();
							m_captureDoc.WriteLine();
							WriteRecordDataHeader();
						}
					}
				}
				else {
					if (Recording) {
						recordToolStripMenuItem.Text = "Record";
						button1.Image = null;
						recordToolStripMenuItem.Image = global::HumiCalc.Properties.Resources.Record16;
						recordToolStripMenuItem.ToolTipText = "Capture Calculations to a File";
						toolTip.SetToolTip(button1, "");
						humiCalModeToolStripMenuItem.Enabled = true;
						ConfigurationComboBox.Enabled = true;
						humiCalModeToolStripMenuItem.ToolTipText = "";
						// The length is read before Close, because the stream cannot be queried
						// after it is closed.
						long length = m_captureDoc.BaseStream.Length;
						m_captureDoc.Close();
						// An empty capture gives no save prompt.
						if (length > 0) {
							DialogResult save = MessageBox.Show("Would you like to save your recorded data?",
							   "Save Data?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if (save == DialogResult.Yes) {
								SaveFileDialog sf = new SaveFileDialog();
								sf.Title = "Save Recorded Data As";
								sf.InitialDirectory = DataDirectory;
								sf.Filter = "HumiCalc Capture File (*.txt)|*.txt";
								sf.FilterIndex = 1;
								sf.OverwritePrompt = true;
								sf.RestoreDirectory = true;
								if (sf.ShowDialog() == DialogResult.OK) {
									// The file is copied with overwrite, then the working file is
									// deleted. If the user answers No or cancels, CaptureFile
									// stays and the next recording appends to it.
									System.IO.File.Copy(CaptureFile, sf.FileName, true);
									System.IO.File.Delete(CaptureFile);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes 28 value columns in header order, a blank cell, 13 configuration cells, a blank
		/// cell and 5 unit cells. Any change to the order must also be made in
		/// WriteRecordDataHeader.
		/// </summary>
		private void RecordData() {
			if (m_captureDoc.BaseStream.Length == 0) {
				WriteRecordDataHeader();
			}
			string line = "";
			line += FormatRecordData("Saturation Pressure");
			line += FormatRecordData("Saturation Temperature");
			line += FormatRecordData("Test Pressure");
			line += FormatRecordData("Test Temperature");
			line += FormatRecordData("%RH");
			line += FormatRecordData("Frost Point");
			line += FormatRecordData("Dew Point");
			line += FormatRecordData("PPMv");
			line += FormatRecordData("PPMw");
			line += FormatRecordData("Grains/lb");
			line += FormatRecordData("Enthalpy");
			line += FormatRecordData("SVP@Tt");
			line += FormatRecordData("SVP@Td");
			line += FormatRecordData("SVP@Ts");
			line += FormatRecordData("F@Tt,Pt");
			line += FormatRecordData("F@Td,Pt");
			line += FormatRecordData("F@Ts,Ps");
			line += FormatRecordData("Specific Humidity");
			line += FormatRecordData("Absolute Humidity");
			line += FormatRecordData("Dry Air Density");
			line += FormatRecordData("Moist Air Density");
			line += FormatRecordData("Wet Bulb Temperature");
			line += FormatRecordData("Mixing Ratio by Volume");
			line += FormatRecordData("Mixing Ratio by Weight");
			line += FormatRecordData("Percent by Volume");
			line += FormatRecordData("Percent by Weight");
			line += FormatRecordData("Vapor Mole Fraction");
			line += FormatRecordData("Dry Air Mole Fraction");
			line += "\t";
			line += m_Solution.Configuration.TemperatureScale + "\t";
			line += m_Solution.Configuration.EquilibriumOver + "\t";
			line += m_Solution.Configuration.CarrierGas + "\t";
			line += m_Solution.Configuration.Ma.ToString() + "\t";
			line += m_Solution.Configuration.Enhanced.ToString() + "\t";
			line += m_Solution.Configuration.Mode + "\t";
			line += m_Solution.Configuration.Known + "\t";
			line += m_Solution.Configuration.SaturationVaporPressureEquation + "\t";
			// For "Other", the numeric coefficient A is written instead of the name.
			if (m_Solution.Configuration.PsychrometerCoefficient == "Other") {
				line += m_Solution.Configuration.A.ToString() + "\t";
			}
			else {
				line += m_Solution.Configuration.PsychrometerCoefficient + "\t";
			}
			line += m_Solution.Configuration.ApplySaturationVaporPressureUncertainty.ToString() + "\t";
			line += m_Solution.Configuration.ApplyEnhancementFactorUncertainty.ToString() + "\t";
			// Percent formats scale by 100, so a saturator efficiency of 0.995 becomes "99.5%" and
			// a confidence of 0.95 becomes "95.00%".
			line += m_Solution.Configuration.SaturatorEfficiency.ToString("##0.0#######%") + "\t";
			line += m_Solution.Configuration.Confidence.ToString("##0.00%") + "\t";
			line += "\t";
			line += m_Solution.Configuration.TemperatureUnit + "\t";
			line += m_Solution.Configuration.PressureUnit + "\t";
			line += m_Solution.Configuration.VaporPressureUnit + "\t";
			line += m_Solution.Configuration.DensityUnit + "\t";
			line += m_Solution.Configuration.EnthalpyUnit;
			m_captureDoc.WriteLine(line);
		}

		/// <summary>
		/// Writes a caption line that labels the column groups, then a line of column names.
		/// </summary>
		private void WriteRecordDataHeader() {
			string line = "Known and Calculated Values";
			string separator = "\t";
			if (m_Solution.WithUncertainty()) {
				line += " (Expanded Uncertainty)";
				separator += "\t";
			}
			else {
				if (m_Solution.WithAsFoundError()) {
					line += " (As Found Error)";
					separator += "\t";
				}
			}
			line += ":";
			// Each of the 28 separators is as wide as one value column (one or two tabs). With
			// two-cell columns the caption "Configuration:" lands at column 57, the first
			// configuration cell of a data row.
			for (int i = 0; i < 28; i++) {
				line += separator;
			}
			line += "\tConfiguration:";
			// The 14 tabs cover 13 configuration cells plus the blank cell, which puts "Units:"
			// above the first unit column.
			for (int i = 0; i < 14; i++) {
				line += "\t";
			}
			line += "Units:";
			m_captureDoc.WriteLine(line);
			line = FormatRecordHeader("Saturation Pressure");
			line += FormatRecordHeader("Saturation Temperature");
			line += FormatRecordHeader("Test Pressure");
			line += FormatRecordHeader("Test Temperature");
			line += FormatRecordHeader("%RH");
			line += FormatRecordHeader("Frost Point");
			line += FormatRecordHeader("Dew Point");
			line += FormatRecordHeader("PPMv");
			line += FormatRecordHeader("PPMw");
			line += FormatRecordHeader("Grains/lb");
			line += FormatRecordHeader("Enthalpy");
			line += FormatRecordHeader("SVP@Tt");
			line += FormatRecordHeader("SVP@Td");
			line += FormatRecordHeader("SVP@Ts");
			line += FormatRecordHeader("F@Tt,Pt");
			line += FormatRecordHeader("F@Td,Pt");
			line += FormatRecordHeader("F@Ts,Ps");
			line += FormatRecordHeader("Specific Humidity");
			line += FormatRecordHeader("Absolute Humidity");
			line += FormatRecordHeader("Dry Air Density");
			line += FormatRecordHeader("Moist Air Density");
			line += FormatRecordHeader("Wet Bulb Temperature");
			line += FormatRecordHeader("Mixing Ratio by Volume");
			line += FormatRecordHeader("Mixing Ratio by Weight");
			line += FormatRecordHeader("Percent by Volume");
			line += FormatRecordHeader("Percent by Weight");
			line += FormatRecordHeader("Vapor Mole Fraction");
			line += FormatRecordHeader("Dry Air Mole Fraction");
			line += "\t";
			line += "Temperature Scale\t";
			line += "Equilibrium Over\t";
			line += "Carrier Gas\t";
			line += "Molecular Weight (Ma) of Carrier Gas\t";
			line += "Apply Enhancement Factors\t";
			line += "Mode\t";
			// The header text is "Know" and it heads the Known configuration value.
			line += "Know\t";
			line += "Saturation Vapor Pressure Equation\t";
			line += "Psychrometer Coefficient\t";
			line += "Apply Saturation Vapor Pressure Uncertainty\t";
			line += "Apply Enhancement Factor Uncertainty\t";
			line += "Saturator Efficiency\t";
			line += "Confidence\t";
			line += "\t";
			line += "Temperatures\t";
			line += "Pressures\t";
			line += "Vapor Pressures\t";
			line += "Density & Abs Humidity\t";
			line += "Enthalpy";
			m_captureDoc.WriteLine(line);
		}

		/// <summary>
		/// Returns one value column as one or two cells, so every row keeps the header's width. A
		/// NaN value gives empty cells. A value with a message gives an empty uncertainty or error
		/// cell.
		/// </summary>
		private string FormatRecordData(string label) {
			string data = "";
			double dvalue = m_Solution.GetValue(label);
			if (double.IsNaN(dvalue)) {
				data += "\t";
				if (m_Solution.WithUncertainty() || m_Solution.WithAsFoundError()) {
					data += "\t";
				}
			}
			else {
				data += DisplayFormat.FormatValue(dvalue, 10) + "\t";
				string message = m_Solution.GetMessage(label);
				if (message == "") {
					if (m_Solution.WithUncertainty()) {
						Uncertainty u = m_Solution.GetUncertainty(label);
						double df = u.GetEffectiveDegreesOfFreedom(m_Solution.GetKnownTable());
						// The coverage factor k comes from Student's t for the configured
						// confidence and the effective degrees of freedom, and it scales the
						// combined uncertainty into the expanded uncertainty.
						double k = StudentT_Table.GetCoverageFactor(m_Solution.Configuration.Confidence, df);
						data += DisplayFormat.FormatUncertainty(
							u.GetCombinedExpandedUncertainty(k, m_Solution.GetKnownTable()), 10, 1) + "\t";
					}
					else {
						if (m_Solution.WithAsFoundError()) {
							data += DisplayFormat.FormatError(m_Solution.GetError(label), 10, 1) + "\t";
						}
					}
				}
				else {
					if (m_Solution.WithUncertainty() || m_Solution.WithAsFoundError()) {
						data += "\t";
					}
				}
			}
			return data;
		}

		/// <summary>
		/// Uncertainty takes priority over as-found error, as in WriteRecordDataHeader and
		/// FormatRecordData, so the paired column is labelled "U" or "Error" but never both.
		/// </summary>
		private string FormatRecordHeader(string label) {
			string data = label + "\t";
			if (m_Solution.WithUncertainty()) {
				data += "(" + label + " U)\t";
			}
			else {
				if (m_Solution.WithAsFoundError()) {
					data += "(" + label + " Error)\t";
				}
			}
			return data;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
            // The designer components are disposed only on an explicit Dispose call, not from the
            // finalizer path.
            if (disposing)
            {
                if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
