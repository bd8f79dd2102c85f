/*
 * Event handlers of the main humidity form, which pass the user's choices into the shared
 * m_Solution and ask for the display to be redrawn instead of redrawing it themselves. The
 * known-variable and unit combo boxes change the solution in place: they fill in default values
 * and uncertainties, or convert every stored value, uncertainty and error into the new unit. The
 * file menu loads, saves and exports solutions through dialogs, and tracks m_openedFile and
 * m_changesPending so that AskToSave can guard against losing work. The options menus write into
 * m_Solution.Configuration and then call ClearMarks. Most handlers set m_Updating and later
 * restore its earlier value, and timer1 is paused during modal file work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;
using System.Diagnostics;
using C1.Win.C1FlexGrid;
using System.IO;
using HumidityEngineLibrary;
using HumiCalc.Properties;

namespace HumiCalc
{
    public partial class HumiForm : System.Windows.Forms.Form
    {
        //Control Events.

        /// <summary>
        /// This function handles changes to the known variable.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The earlier value of m_Updating is kept and put back at the end rather than cleared,
            // so a handler that runs inside another update leaves the outer update still flagged.
            bool heldUpdating = m_Updating;
            m_Updating = true;

            // The previous known is read before SetKnown replaces it, because both the uncertainty
            // reset and the dew/frost hand-over below compare the old known with the new one.
            string prevKnown = m_Solution.Configuration.Known;

            // SetKnown both changes the known and returns the tooltip text that is shown on
            // comboBox5 at the end of the handler.
            string tooltip = m_Solution.SetKnown(comboBox5.Text);

            bool resetKnownUncertainty;

            switch (m_Solution.Configuration.Mode)
            {
                case "Normal":
                    // In Normal mode, any change of known made by the user resets the known's uncertainty.
                    // Changes made while loading never do.
                    resetKnownUncertainty = !m_Loading && prevKnown != m_Solution.Configuration.Known;
                    break;
                // In the generator modes, switching between the two saturation knowns keeps the
                // uncertainty. For example, Saturation Pressure to Saturation Temperature makes
                // both sides of the OR false, so there is no reset, while Saturation Pressure to
                // %RH makes the second side true, so the uncertainty is reset.
                case"Two Pressure": case"Two Temperature":
                    resetKnownUncertainty = !m_Loading && prevKnown != m_Solution.Configuration.Known && ((prevKnown != "Saturation Pressure" && prevKnown != "Saturation Temperature") || (m_Solution.Configuration.Known != "Saturation Pressure" && m_Solution.Configuration.Known != "Saturation Temperature"));
                    break;
                default:
                    // Any other mode never forces a reset; only slots whose uncertainty is NaN get
                    // new defaults.
                    resetKnownUncertainty = false;
                    break;
            }

            // The four known slots are walked in order; GetKnownName gives the variable shown in
            // each slot, or an empty string for an unused slot.
            for (int i = 0; i < 4; i++)
            {
                string variable = m_Solution.GetKnownName(i);

                // The label is set even for an empty slot, so a slot left unused by the new known
                // is relabelled blank.
                m_KnownFieldList[i].SetLabel(variable);

                if (variable != "")
                {
                    // Restore Default Value if NaN or Suppressed.
                    if (double.IsNaN(m_Solution.GetValue(variable)))
                    {
                        // If none of the branches below matches the variable, the default stays
                        // 0.0.
                        double knownValue = 0.0;

                        if (m_Solution.GetUnitType(variable) == "Temperature")
                        {
                            if (variable == "Frost Point")
                            {
                                knownValue = m_Solution.GetValue("Test Temperature");
                                // A frost point default is always at or below zero in the current
                                // unit: a test temperature of 20 gives -20, and -5 stays -5.
                                knownValue = -Math.Abs(knownValue);
                            }
                            else
                            {
                                knownValue = m_Solution.GetValue("Test Temperature");
                            }
                        }
                        else if (m_Solution.GetUnitType(variable) == "Pressure")
                        {
                            knownValue = m_Solution.GetValue("Test Pressure");
                        }
                        else if (m_Solution.GetUnitType(variable) == "Density")
                        {
                            if (variable == "Absolute Humidity")
                            {
                                // The density defaults are given in g/m3 and converted into
                                // whatever density unit the solution currently uses, so the stored
                                // number matches the unit shown.
                                Density ah = new Density(15.0, Density.Unit.gPm3);

                                knownValue = ah.Value(m_Solution.GetDensityUnit());
                            }
                            else
                            {
                                Density d = new Density(1170.0, Density.Unit.gPm3);

                                knownValue = d.Value(m_Solution.GetDensityUnit());
                            }
                        }
                        else if (m_Solution.GetUnitType(variable) == "Vapor Pressure")
                        {
                            // The vapor pressure default of 1228 hPa is likewise converted into
                            // the current vapor pressure unit.
                            Pressure vp = new Pressure(1228.0, Pressure.Unit.hPa);

                            knownValue = vp.Value(m_Solution.GetVaporPressureUnit());
                        }
                        else if (m_Solution.GetUnitType(variable) == "Enthalpy")
                        {
                            // The enthalpy default of 45 kJ/kg is converted into the current
                            // enthalpy unit.
                            Enthalpy h = new Enthalpy(45.0, Enthalpy.Unit.kJPkg);

                            knownValue = h.Value(m_Solution.GetEnthalpyUnit());
                        }
                        else if (variable == "%RH")
                        {
                            knownValue = 50.0;
                        }
                        else if (m_Solution.GetUnitType(variable) == "N/A")
                        {
                            // Variables whose unit type is "N/A" default to 0.01.
                            knownValue = 0.01;
                        }

                        m_Solution.SetValue(variable, knownValue);
                    }
                    // Restore Default Uncertainty if Suppressed. The forced reset applies to the
                    // known's own slot only; the other slots get a new uncertainty only when
                    // theirs is NaN.
                    if (double.IsNaN(m_Solution.GetUncertainty(variable).GetCombinedUncertainty(m_Solution.GetKnownTable())) || (resetKnownUncertainty && variable == m_Solution.Configuration.Known))
                    {
                        Uncertainty knownUncertainty;

                        // The dew/frost hand-over checks the known change and not the slot. During
                        // a Dew Point to Frost Point change (or the reverse), any slot that enters
                        // this block gets the previous known's uncertainty; in every other case it
                        // gets a new default Uncertainty.
                        if (prevKnown == "Dew Point" && m_Solution.Configuration.Known == "Frost Point")
                        {
                            knownUncertainty = m_Solution.GetUncertainty("Dew Point");
                        }
                        else if (prevKnown == "Frost Point" && m_Solution.Configuration.Known == "Dew Point")
                        {
                            knownUncertainty = m_Solution.GetUncertainty("Frost Point");
                        }
                        else
                        {
                            knownUncertainty = new Uncertainty();
                        }

                        m_Solution.SetUncertainty(variable, knownUncertainty);
                    }

                    // Every non-empty slot has its message and warning cleared, whether or not a
                    // default was restored.
                    m_Solution.SetMessage(variable, "");

                    m_KnownFieldList[i].RemoveWarning();
                }
            }

            m_KnownFieldsUpdateRequested = true;

            // The tooltip returned by SetKnown is applied only after the slots have been refilled.
            toolTip.SetToolTip(comboBox5, tooltip);

            // ClearMarks is called so that marks left from the previous known are not shown
            // against the new configuration.
            ClearMarks();

            // These flags only request a refresh of the calculated and known fields; nothing in
            // this handler redraws them.
            m_DataFieldsUpdateRequested = true;
            m_KnownFieldsUpdateRequested = true;

            m_Updating = heldUpdating;
        }

        private void comboBox6_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool heldUpdating = m_Updating;

            m_Updating = true;

            // The old unit is read before SetTemperatureUnit, because every stored temperature is
            // still expressed in it and has to be converted from it.
            Temperature.Unit fromUnit = m_Solution.GetTemperatureUnit();

            m_Solution.SetTemperatureUnit(comboBox6.Text);

            Temperature.Unit toUnit = m_Solution.GetTemperatureUnit();

            // If the combo box text maps back to the same unit, nothing is converted and no
            // refresh is requested.
            if (fromUnit != toUnit)
            {
                // Only the data fields whose unit type is "Temperature" are converted; fields of
                // every other type keep their numbers.
                foreach (HumiFormItem item in m_DataFieldList)
                {
                    string variable = item.GetLabel();

                    if (m_Solution.GetUnitType(variable) == "Temperature")
                    {
                        // The value is converted as a Temperature, while the uncertainty entries
                        // and the error are converted through TemperatureSpan, the type this code
                        // uses for differences.
                        Temperature solutionValue = new Temperature(m_Solution.GetValue(variable), fromUnit);

                        m_Solution.SetValue(variable, solutionValue.Value(toUnit));

                        // Only the first uncertainty set returned by GetUncertainties is
                        // converted. In each entry, an entry with no full scale (NaN) holds an
                        // absolute U, which is converted; otherwise the full-scale value is
                        // converted and U is left as it is.
                        foreach (UncertaintyDataItem dataItem in m_Solution.GetUncertainties(variable)[0].GetList())
                        {
                            if (Double.IsNaN(dataItem.FullScale))
                            {
                                Temperature solutionUncertainty = new TemperatureSpan(dataItem.U, fromUnit);

                                dataItem.U = solutionUncertainty.Value(toUnit);
                            }
                            else
                            {
                                Temperature solutionFsr = new TemperatureSpan(dataItem.FullScale, fromUnit);

                                dataItem.FullScale = solutionFsr.Value(toUnit);
                            }
                        }

                        Temperature solutionError = new TemperatureSpan(m_Solution.GetError(variable), fromUnit);

                        m_Solution.SetError(variable, solutionError.Value(toUnit));
                    }
                }

                // Test Temperature is converted separately from the data fields, together with its
                // uncertainty entries and error, so that the defaults built from it later stay in
                // the current unit.
                Temperature solutionTestValue = new Temperature(m_Solution.GetValue("Test Temperature"), fromUnit);

                m_Solution.SetValue("Test Temperature", solutionTestValue.Value(toUnit));

                foreach (UncertaintyDataItem dataItem in m_Solution.GetUncertainty("Test Temperature").GetList())
                {
                    if (Double.IsNaN(dataItem.FullScale))
                    {
                        Temperature solutionUncertainty = new TemperatureSpan(dataItem.U, fromUnit);

                        dataItem.U = solutionUncertainty.Value(toUnit);
                    }
                    else
                    {
                        Temperature solutionFsr = new TemperatureSpan(dataItem.FullScale, fromUnit);

                        dataItem.FullScale = solutionFsr.Value(toUnit);
                    }
                }

                Temperature solutionErrorTest = new TemperatureSpan(m_Solution.GetError("Test Temperature"), fromUnit);

                m_Solution.SetError("Test Temperature", solutionErrorTest.Value(toUnit));

                m_DataFieldsUpdateRequested = true;
                m_KnownFieldsUpdateRequested = true;
            }

            m_Updating = heldUpdating;
        }

        private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool heldUpdating = m_Updating;

            m_Updating = true;

            // The pressure handler follows the same sequence as the temperature one, using the
            // "Pressure" unit type, PressureSpan for differences and Test Pressure as the extra
            // reference value.
            Pressure.Unit fromUnit = m_Solution.GetPressureUnit();

            m_Solution.SetPressureUnit(comboBox7.Text);

            Pressure.Unit toUnit = m_Solution.GetPressureUnit();

            if (fromUnit != toUnit)
            {
                foreach (HumiFormItem item in m_DataFieldList)
                {
                    string variable = item.GetLabel();

                    if (m_Solution.GetUnitType(variable) == "Pressure")
                    {
                        Pressure solutionValue = new Pressure(m_Solution.GetValue(variable), fromUnit);

                        m_Solution.SetValue(variable, solutionValue.Value(toUnit));

                        foreach (UncertaintyDataItem dataItem in m_Solution.GetUncertainties(variable)[0].GetList())
                        {
                            if (Double.IsNaN(dataItem.FullScale))
                            {
                                Pressure solutionUncertainty = new PressureSpan(dataItem.U, fromUnit);

                                dataItem.U = solutionUncertainty.Value(toUnit);
                            }
                            else
                            {
                                Pressure solutionFsr = new PressureSpan(dataItem.FullScale, fromUnit);

                                dataItem.FullScale = solutionFsr.Value(toUnit);
                            }
                        }

                        Pressure solutionError = new PressureSpan(m_Solution.GetError(variable), fromUnit);

                        m_Solution.SetError(variable, solutionError.Value(toUnit));
                    }
                    
                }

                Pressure solutionTestValue = new Pressure(m_Solution.GetValue("Test Pressure"), fromUnit);

                m_Solution.SetValue("Test Pressure", solutionTestValue.Value(toUnit));

                foreach (UncertaintyDataItem dataItem in m_Solution.GetUncertainty("Test Pressure").GetList())
                {
                    if (Double.IsNaN(dataItem.FullScale))
                    {
                        Pressure solutionUncertainty = new PressureSpan(dataItem.U, fromUnit);

                        dataItem.U = solutionUncertainty.Value(toUnit);
                    }
                    else
                    {
                        Pressure solutionFsr = new PressureSpan(dataItem.FullScale, fromUnit);

                        dataItem.FullScale = solutionFsr.Value(toUnit);
                    }
                }

                Pressure solutionErrorTest = new PressureSpan(m_Solution.GetError("Test Pressure"), fromUnit);

                m_Solution.SetError("Test Pressure", solutionErrorTest.Value(toUnit));

                m_DataFieldsUpdateRequested = true;
                m_KnownFieldsUpdateRequested = true;
            }

            m_Updating = heldUpdating;
        }

        private void comboBox8_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool heldUpdating = m_Updating;

            m_Updating = true;

            // The vapor pressure unit is separate from the pressure unit, although both use
            // Pressure.Unit; only fields of unit type "Vapor Pressure" are converted, and no test
            // value is converted here.
            Pressure.Unit fromUnit = m_Solution.GetVaporPressureUnit();

            m_Solution.SetVaporPressureUnit(comboBox8.Text);

            Pressure.Unit toUnit = m_Solution.GetVaporPressureUnit();

            if (fromUnit != toUnit)
            {
                foreach (HumiFormItem item in m_DataFieldList)
                {
                    string variable = item.GetLabel();

                    if (m_Solution.GetUnitType(variable) == "Vapor Pressure")
                    {
                        Pressure solutionValue = new Pressure(m_Solution.GetValue(variable), fromUnit);

                        m_Solution.SetValue(variable, solutionValue.Value(toUnit));

                        foreach (UncertaintyDataItem dataItem in m_Solution.GetUncertainties(variable)[0].GetList())
                        {
                            if (Double.IsNaN(dataItem.FullScale))
                            {
                                Pressure solutionUncertainty = new PressureSpan(dataItem.U, fromUnit);

                                dataItem.U = solutionUncertainty.Value(toUnit);
                            }
                            else
                            {
                                Pressure solutionFsr = new PressureSpan(dataItem.FullScale, fromUnit);

                                dataItem.FullScale = solutionFsr.Value(toUnit);
                            }
                        }

                        Pressure solutionError = new PressureSpan(m_Solution.GetError(variable), fromUnit);

                        m_Solution.SetError(variable, solutionError.Value(toUnit));
                    }
                }

                m_DataFieldsUpdateRequested = true;
                m_KnownFieldsUpdateRequested = true;
            }

            m_Updating = heldUpdating;
        }

        private void comboBox9_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool heldUpdating = m_Updating;

            m_Updating = true;

            // Density values, uncertainties, full scales and errors are all converted with the
            // Density type itself; no separate span type is used.
            Density.Unit fromUnit = m_Solution.GetDensityUnit();

            m_Solution.SetDensityUnit(comboBox9.Text);

            Density.Unit toUnit = m_Solution.GetDensityUnit();

            if (fromUnit != toUnit)
            {
                foreach (HumiFormItem item in m_DataFieldList)
                {
                    string variable = item.GetLabel();

                    if (m_Solution.GetUnitType(variable) == "Density")
                    {
                        Density solutionValue = new Density(m_Solution.GetValue(variable), fromUnit);

                        m_Solution.SetValue(variable, solutionValue.Value(toUnit));

                        foreach (UncertaintyDataItem dataItem in m_Solution.GetUncertainties(variable)[0].GetList())
                        {
                            if (Double.IsNaN(dataItem.FullScale))
                            {
                                Density solutionUncertainty = new Density(dataItem.U, fromUnit);

                                dataItem.U = solutionUncertainty.Value(toUnit);
                            }
                            else
                            {
                                Density solutionFsr = new Density(dataItem.FullScale, fromUnit);

                                dataItem.FullScale = solutionFsr.Value(toUnit);
                            }
                        }

                        Density solutionError = new Density(m_Solution.GetError(variable), fromUnit);

                        m_Solution.SetError(variable, solutionError.Value(toUnit));
                    }
                }

                m_DataFieldsUpdateRequested = true;
                m_KnownFieldsUpdateRequested = true;
            }

            m_Updating = heldUpdating;
        }

        private void comboBox10_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool heldUpdating = m_Updating;

            m_Updating = true;

            Enthalpy.Unit fromUnit = m_Solution.GetEnthalpyUnit();

            m_Solution.SetEnthalpyUnit(comboBox10.Text);

            Enthalpy.Unit toUnit = m_Solution.GetEnthalpyUnit();

            // Here ClearMarks and the tooltip update run before the unit comparison, so they
            // happen even when the unit does not change.
            ClearMarks();

            // The tooltip names the zero reference of the dry-air enthalpy component for the
            // chosen unit. A unit not listed here leaves the previous tooltip in place.
            switch (toUnit)
            {
                case Enthalpy.Unit.BTUPlbm:
                    toolTip.SetToolTip(comboBox10, "Enthalpy dry-air component referenced to 0 °F.");
                    break;
                case Enthalpy.Unit.kJPkg:
                    toolTip.SetToolTip(comboBox10, "Enthalpy dry-air component referenced to 0 °C.");
                    break;
            }

            if (fromUnit != toUnit)
            {
                // Uncertainties and errors are differences: the reference shift between the
                // units (the converted zero) is taken off them.
                double referenceShift = new Enthalpy(0.0, fromUnit).Value(toUnit);

                foreach (HumiFormItem item in m_DataFieldList)
                {
                    string variable = item.GetLabel();

                    // This tests the configured known and not the field. While Enthalpy is the
                    // known, no enthalpy field is converted at all.
                    if (m_Solution.GetUnitType(variable) == "Enthalpy" && m_Solution.Configuration.Known != "Enthalpy")
                    {
                        Enthalpy solutionValue = new Enthalpy(m_Solution.GetValue(variable), fromUnit);

                        double newValue = solutionValue.Value(toUnit);

                        m_Solution.SetValue(variable, newValue);

                        // When the converted value is NaN, the field gets a message asking for
                        // recalculation, and its uncertainties and error are left in the old unit.
                        if (Double.IsNaN(newValue))
                        {
                            m_Solution.SetMessage(variable, "Recalculate to determine Enthalpy in the new unit.");
                        }
                        else
                        {
                            foreach (UncertaintyDataItem dataItem in m_Solution.GetUncertainties(variable)[0].GetList())
                            {
                                if (Double.IsNaN(dataItem.FullScale))
                                {
                                    Enthalpy solutionUncertainty = new Enthalpy(dataItem.U, fromUnit);

                                    // In each uncertainty entry, the converted U has the reference
                                    // shift removed, as described above.
                                    dataItem.U = solutionUncertainty.Value(toUnit) - referenceShift;
                                }
                                else
                                {
                                    Enthalpy solutionFsr = new Enthalpy(dataItem.FullScale, fromUnit);

                                    dataItem.FullScale = solutionFsr.Value(toUnit) - referenceShift;
                                }
                            }

                            Enthalpy solutionError = new Enthalpy(m_Solution.GetError(variable), fromUnit);

                            m_Solution.SetError(variable, solutionError.Value(toUnit) - referenceShift);
                        }
                    }
                }

                m_DataFieldsUpdateRequested = true;
                m_KnownFieldsUpdateRequested = true;
            }

            m_Updating = heldUpdating;
        }

        private void helpTopicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The manual is opened by file name through the shell, which resolves it against
                // the current working directory. A missing file and a missing reader both end in
                // the same message.
                Process.Start("HumiCalc with Uncertainty Reference Manual.pdf");
            }
            catch
            {
                MessageBox.Show("Unable to Locate PDF File or Reader.", "Error Opening Reference Manual", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ralteVikOnTheWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The web address is opened through the shell in the default browser. Any failure
                // is caught and reported as a missing browser.
                Process.Start("http://www.instrument-maker.example/");
            }
            catch
            {
                MessageBox.Show("Unable to Locate Internet Browser.", "Error Opening Website", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();

            aboutBox.ShowDialog();
        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A trial license opens the product-key dialog; any other license opens the license
            // details dialog. In both cases the license is read back from the dialog afterwards.
            if (m_license.IsTrialVersion())
            {
                ProductKeyForm productKeyForm = new ProductKeyForm(m_license);

                productKeyForm.ShowDialog();

                m_license = productKeyForm.GetLicense();
            }
            else
            {
                LicenseForm licenseForm = new LicenseForm(m_license);

                licenseForm.ShowDialog();

                m_license = licenseForm.GetLicense();
            }

            // The form is refreshed after either dialog, so that a key entered in the product-key
            // dialog unlocks the menus at once.
            UpdateLicenseInformation();
        }

        /// <summary>
        /// This function updates the form to reflect the assigned license.
        /// </summary>
        private void UpdateLicenseInformation()
        {
            // Loading, saving and exporting are disabled for a trial license. AskToSave also never
            // prompts under a trial license.
            if (m_license.IsTrialVersion())
            {
                this.Text = "HumiCalc with Uncertainty (Trial Version)";

                loadDataMenuItem.Enabled = false;
                saveDataMenuItem.Enabled = false;
                exportMenuItem.Enabled = false;

                licenseToolStripMenuItem.Image = Resources.lock16;
            }
            else
            {
                this.Text = "HumiCalc with Uncertainty";

                loadDataMenuItem.Enabled = true;
                saveDataMenuItem.Enabled = true;
                exportMenuItem.Enabled = true;

                licenseToolStripMenuItem.Image = Resources.Key16;
            }
        }

        #region FileMenu Events

        /// <summary>
        /// Defines how FileMenu/New creates a new solution file.
        /// </summary>
        private void solutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // AskToSave returns true when the user cancels, so a new solution is created only when
            // it returns false.
            if (!AskToSave())
            {
                // A new solution turns all four warning suppressions back on, so their warnings
                // can be shown again.
                m_DontShowEnhancementWarning = false;
                m_DontShowCarrierGasWarning = false;
                m_DontShowWaterWarning = false;
                m_DontShowExtrapolationWarning = false;

                m_Solution = new Solution();

                // LoadKnownData is called after m_Solution is replaced, so that the controls show
                // the new solution; the pending flag is cleared after that call.
                LoadKnownData();

                m_changesPending = false;
            }
        }

        /// <summary>
        /// Defines how MainMenu/File/New/Worksheet creates a new worksheet file.
        /// </summary>
        /// 
        private void worksheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each new worksheet opens in its own non-modal window with an empty file name, and
            // leaves the current solution untouched.
            Worksheet newWorksheet = new Worksheet();

            WorksheetForm worksheetForm = new WorksheetForm(newWorksheet, "");

            worksheetForm.Show();
        }

        /// <summary>
        /// Defines how FileMenu/LoadData opens and loads a solution or worksheet file.
        /// </summary>
        private void LoadMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();

            openFile.Title = "Open Solution";
            openFile.Filter = "HumiCalc Solution Files (*.xml)|*.xml|HumiCalc Worksheet Files (*.ws)|*.ws";
            // The filter index last chosen is reused, so the dialog opens on the same file type as
            // the previous load.
            openFile.FilterIndex = m_OpenFilterIndex;
            openFile.InitialDirectory = DataDirectory;
            openFile.RestoreDirectory = true;

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // The timer is paused while the modal loading dialog runs, and is put back to its
                // earlier state rather than simply enabled.
                bool heldEnable = timer1.Enabled;

                timer1.Enabled = false;

                m_OpenFilterIndex = openFile.FilterIndex;

                // FilterIndex is 1-based: 1 is a solution (.xml) and 2 is a worksheet (.ws), in
                // the order of the Filter string.
                switch (m_OpenFilterIndex)
                {
                    case 1:

                            // Only loading a solution asks to save first, because loading a
                            // worksheet opens a separate window and keeps the current solution.
                            if (!AskToSave())
                            {
                                ClearMarks();

                                // The form is dimmed and repainted before the modal loading dialog
                                // opens, and its full opacity is restored whatever the result.
                                this.Opacity = 0.75;

                                this.Refresh();

                                LoadingExportingFilesForm lefForm = new LoadingExportingFilesForm(openFile.FileName, LoadingExportingFilesForm.FileType.Solution);

                                lefForm.ShowDialog();

                                // A file that could not be read leaves the current solution and
                                // its file in place.
                                if (lefForm.GetSolution() != null)
                                {
                                    // The file name, solution, pending flag and warning
                                    // suppressions change only after a successful read.
                                    m_openedFile = openFile.FileName;

                                    m_Solution = lefForm.GetSolution();

                                    m_changesPending = false;
                                    m_DontShowEnhancementWarning = false;
                                    m_DontShowCarrierGasWarning = false;
                                    m_DontShowWaterWarning = false;
                                    m_DontShowExtrapolationWarning = false;

                                    LoadKnownData();
                                }

                                this.Opacity = 1.00;
                            }
                            break;

                    case 2:
                        {
                            this.Opacity = 0.75;

                            this.Refresh();

                            LoadingExportingFilesForm lefForm = new LoadingExportingFilesForm(openFile.FileName, LoadingExportingFilesForm.FileType.Worksheet);

                            lefForm.ShowDialog();

                            // A worksheet file that could not be read opens no window.
                            if (lefForm.GetWorksheet() != null)
                            {
                                WorksheetForm worksheetForm = new WorksheetForm(lefForm.GetWorksheet(), openFile.FileName);

                                worksheetForm.Show();
                            }

                            this.Opacity = 1.00;
                            break;
                        }
                }

                timer1.Enabled = heldEnable;
            }
        }

        /// <summary>
        /// Defines how FileMenu/Save handles solution files.
        /// </summary>
        private void SaveMenuItem_Click(object sender, EventArgs e)
        {
            SaveSolution();
        }

        /// <summary>
        /// Asks user to save current before loading another.
        /// </summary>
        private bool AskToSave()
        {
            // The return value means "cancel the action". It is false when nothing is pending,
            // under a trial license, or when the user answers No, which discards the changes.
            bool cancel = false;

            if (!m_license.IsTrialVersion() && m_changesPending)
            {
                DialogResult result = MessageBox.Show("Would you like to save your current data?", "Save Solution", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    SaveSolution();

                    // A save that was cancelled or failed leaves the changes pending, and so cancels too.
                    cancel = m_changesPending;
                }
                else if (result == DialogResult.Cancel)
                {
                    cancel = true;
                }
            }

            return cancel;
        }

        /// <summary>
        /// Saves current solution file.
        /// </summary>
        private void SaveSolution()
        {
            SaveFileDialog saveFile = new SaveFileDialog();

            // If the opened file still exists, the dialog starts from its name and folder;
            // otherwise it starts empty in DataDirectory.
            if (File.Exists(m_openedFile))
            {
                saveFile.FileName = DisplayFormat.FormatFileName(m_openedFile);
                
                saveFile.InitialDirectory = DisplayFormat.FormatDirectory(m_openedFile);
            }
            else
            {
                saveFile.FileName = "";

                saveFile.InitialDirectory = DataDirectory;
            }

            saveFile.Title = "Save Solution As";
            saveFile.Filter = "HumiCalc Solution Files (*.xml)|*.xml";
            saveFile.FilterIndex = 1;
            saveFile.OverwritePrompt = true;
            saveFile.RestoreDirectory = true;
            saveFile.AddExtension = true;

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                // m_openedFile takes the chosen name before writing, so even a failed write
                // changes the file name used by later saves.
                m_openedFile = saveFile.FileName;

                // The changes count as saved only if WriteSolutionFile returns true. Cancelling
                // the dialog leaves both the file name and the pending flag as they were.
                m_changesPending = !WriteSolutionFile(m_openedFile);
            }
        }

        private void ExportSolutionMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                
                if (File.Exists(m_openedFile))
                {
                    // Replace removes every ".xml" from the suggested name, so the name carries no
                    // solution extension and the export dialog adds the chosen format's extension.
                    saveFile.FileName = DisplayFormat.FormatFileName(m_openedFile).Replace(".xml", "");

                    saveFile.InitialDirectory = DisplayFormat.FormatDirectory(m_openedFile);
                }
                else
                {
                    saveFile.FileName = "";

                    saveFile.InitialDirectory = DataDirectory;
                }

                saveFile.Title = "Export Solution As";
                saveFile.Filter = "Adobe PDF (*.pdf)|*.pdf|Enhanced Metafile (*.emf)|*.emf|Excel Workbook (*.xls)|*.xls|Excel 2007 Workbook (*.xlsx)|*.xlsx|Rich Text Format (*.rtf)|*.rtf|Word 2007 Document (*.docx)|*.docx";
                // The export format chosen last time is remembered in m_ExportFilterIndex and
                // offered again.
                saveFile.FilterIndex = m_ExportFilterIndex;
                saveFile.OverwritePrompt = true;
                saveFile.RestoreDirectory = true;

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    m_ExportFilterIndex = saveFile.FilterIndex;

                    // The exporter is created from the chosen index before the timer is paused and
                    // the export dialog opens.
                    C1.C1Preview.Export.Exporter exporter = CreateExporter(m_ExportFilterIndex);

                    bool heldEnable = timer1.Enabled;

                    timer1.Enabled = false;

                    Opacity = 0.75;
                        
                    this.Refresh();

                    // The modal export dialog is given the current solution, the data fields and
                    // the exporter, and writes the chosen file.
                    LoadingExportingFilesForm exportForm = new LoadingExportingFilesForm(saveFile.FileName, m_Solution, m_DataFieldList, exporter);

                    exportForm.ShowDialog();
                
                    this.Opacity = 1.00;

                    timer1.Enabled = heldEnable;
                }
            }
            catch (Exception E)
            {
                    MessageBox.Show(E.Message, "Error Exporting Solution File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates the exporter of the format at the given (1-based) index of the export filter.
        /// </summary>
        internal static C1.C1Preview.Export.Exporter CreateExporter(int filterIndex)
        {
            C1.C1Preview.Export.ExportProvider provider = null;

            C1.C1Preview.Export.Exporter exporter = null;

            // The cases follow the order of the export Filter string: PDF, EMF, XLS, XLSX, RTF,
            // DOCX. Any other index returns null.
            switch (filterIndex)
            {
                case 1:

                    provider = new C1.C1Preview.Export.PdfExportProvider();
                    exporter = provider.NewExporter();

                    break;

                case 2:

                    // EMF is the only format whose exporter is constructed directly; the others
                    // are obtained from an export provider.
                    exporter = new C1.C1Preview.Export.EmfExporter();

                    break;

                case 3:

                    provider = new C1.C1Preview.Export.XlsExportProvider();
                    exporter = provider.NewExporter();

                    break;

                case 4:

                    provider = new C1.C1Preview.Export.XlsxExportProvider();
                    exporter = provider.NewExporter();

                    break;

                case 5:

                    provider = new C1.C1Preview.Export.RtfExportProvider();
                    exporter = provider.NewExporter();

                    break;

                case 6:

                    provider = new C1.C1Preview.Export.DocxExportProvider();
                    exporter = provider.NewExporter();

                    break;
            }

            return exporter;
        }

        #endregion

        #region Options Menu Events

        /// <summary>
        /// This function handles changes to the Record Mode.
        /// </summary>
        private void recordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Record is set to the opposite of the current Recording state, so each click switches
            // recording on or off.
            Record = !Recording;
        }

        #endregion

        /// <summary>
        /// This function closes the form.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This function handles changes to the calculation mode.
        /// </summary>
        private void ConfigurationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The configuration is set before FillKnownComboBox, so that the known list is rebuilt
            // for the new mode; UpdateTitles then reads the same configuration.
            m_Solution.SetConfiguration(ConfigurationComboBox.Text);
            FillKnownComboBox();

            UpdateTitles();

            ClearMarks();

            // A refresh is requested only once the form has loaded, so configuration changes made
            // during start-up do not queue updates.
            if (m_Loaded)
            {
                m_KnownFieldsUpdateRequested = true;
                m_DataFieldsUpdateRequested = true;
            }

            // The options drop-down is closed after a choice, as in the other option handlers.
            OptionsMenuItem.HideDropDown();
        }

        /// <summary>
        /// This function updates the titles of the user interface.
        /// </summary>
        private void UpdateTitles()
        {
            // Three states are possible: with uncertainty, with as-found error, or plain
            // conversion. They are checked in that order, so uncertainty wins if both hold.
            if (m_Solution.WithUncertainty())
            {
                UncertaintyToolStripMenuEnabled = true;

                // The generator menu is enabled only when the solution has uncertainty and the
                // mode is not "Normal".
                GeneratorConfigurationMenuEnabled = m_Solution.Configuration.Mode != "Normal";

                groupBox2.Text = "Known Values (Standard u)";
                // The confidence is formatted as a percentage with two decimals, so 0.95 shows as
                // "95.00%".
                groupBox4.Text = "Calculated Values (Expanded U with " + m_Solution.Configuration.Confidence.ToString("##0.00%") + " Confidence)";
            }
            else if (m_Solution.WithAsFoundError())
            {
                UncertaintyToolStripMenuEnabled = false;

                GeneratorConfigurationMenuEnabled = false;

                groupBox2.Text = "Known Values (As Found Error)";
                groupBox4.Text = "Calculated Values (Calculated Error Based on As Found Error)";
            }
            else
            {
                UncertaintyToolStripMenuEnabled = false;

                GeneratorConfigurationMenuEnabled = false;

                groupBox2.Text = "Known Values";
                groupBox4.Text = "Calculated Values";
            }
        }

        /// <summary>
        /// This function toggles the enable state of the Uncertainty menu depending on whether uncertainty has been selected for the calculation mode.
        /// </summary>
        private bool UncertaintyToolStripMenuEnabled
        {
            // This property can only be set. It enables or disables the uncertainty menu together
            // with both of its apply items, and shows an explanatory tooltip while they are
            // disabled.
            set
            {
                if (value)
                {
                    this.uncertaintyToolStripMenuItem.Enabled = true;
                    this.applySaturationVaporPressureUncertaintyToolStripMenuItem.Enabled = true;
                    this.applyEnhancementFactorUncertaintyToolStripMenuItem.Enabled = true;

                    this.uncertaintyToolStripMenuItem.ToolTipText = "";
                }
                else
                {
                    this.uncertaintyToolStripMenuItem.Enabled = false;
                    this.applySaturationVaporPressureUncertaintyToolStripMenuItem.Enabled = false;
                    this.applyEnhancementFactorUncertaintyToolStripMenuItem.Enabled = false;

                    this.uncertaintyToolStripMenuItem.ToolTipText = "Only available in Conversion with Uncertainty Mode";
                }
            }
        }

        /// <summary>
        /// This function toggles the enable state of the generator configuration menu.
        /// </summary>
        private bool GeneratorConfigurationMenuEnabled
        {
            // This property can only be set. It switches the generator configuration menu, both
            // probe and transducer combos and the saturator efficiency item on or off together.
            set
            {
                if (value)
                {
                    configurationToolStripMenuItem.Enabled = true;
                    PressureTransducerComboBox.Enabled = true;
                    TemperatureProbeComboBox.Enabled = true;
                    saturatorEfficiencyToolStripMenuItem.Enabled = true;

                    configurationToolStripMenuItem.ToolTipText = "";
                }
                else
                {
                    configurationToolStripMenuItem.Enabled = false;
                    PressureTransducerComboBox.Enabled = false;
                    TemperatureProbeComboBox.Enabled = false;
                    saturatorEfficiencyToolStripMenuItem.Enabled = false;
                    
                    configurationToolStripMenuItem.ToolTipText = "Only available in Conversion with Uncertainty and in Two-Pressure or Two-Temperature Mode";
                }
            }
        }

        /// <summary>
        /// This function handles changes to the pressure transducer configuration.
        /// </summary>
        private void PressureTransducerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the transducer refreshes only the known fields, and only after loading; the
            // calculated fields are just cleared of marks.
            m_Solution.SetPressureTransducerConfiguration(PressureTransducerComboBox.Text);

            ClearMarks();

            if (m_Loaded)
            {
                m_KnownFieldsUpdateRequested = true;
            }

            OptionsMenuItem.HideDropDown();
        }

        /// <summary>
        /// This function handles changes to the temperature probe configuration.
        /// </summary>
        private void TemperatureProbeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Solution.SetTemperatureProbeConfiguration(TemperatureProbeComboBox.Text);

            ClearMarks();

            if (m_Loaded)
            {
                m_KnownFieldsUpdateRequested = true;
            }

            OptionsMenuItem.HideDropDown();

        }

        /// <summary>
        /// This function handles opening the saturator efficiency entry dialog.
        /// </summary>
        private void saturatorEfficiencyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current saturator efficiency. Whatever GetUserEntry
            // returns after the dialog closes is stored.
            RequestInputForm saturatorEfficiencyInput = new RequestInputForm(RequestInputForm.RequestType.SaturatorEfficiency, m_Solution.Configuration.SaturatorEfficiency);

            saturatorEfficiencyInput.ShowDialog();

            m_Solution.Configuration.SaturatorEfficiency = saturatorEfficiencyInput.GetUserEntry();

            ClearMarks();

            OptionsMenuItem.HideDropDown();
        }
        

        /// <summary>
        /// This function handles changes to the SVPmenu control.
        /// </summary>
        private void SVPMenuComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the saturation vapor pressure equation only clears marks; no refresh is
            // requested here.
            m_Solution.SetSaturationVaporPressureEquation(SVPMenuComboBox.Text);

            ClearMarks();

            OptionsMenuItem.HideDropDown();
        }

        /// <summary>
        /// This function handles changes to the PsychrometerCoefficientMenuComboBox control.
        /// </summary>
        private void PsychrometerCoefficientMenuComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (PsychrometerCoefficientMenuComboBox.Text)
            {
                case "Other":

                    // Once loaded, choosing "Other" asks for a coefficient. Before loading, the
                    // value already stored in Configuration.A is reapplied, so restoring a saved
                    // solution does not open a prompt.
                    if (m_Loaded)
                    {
                        RequestInputForm psychrometerCoefficientInput = new RequestInputForm(RequestInputForm.RequestType.PsychrometerCoefficient, m_Solution.GetPsychrometerCoefficient());

                        psychrometerCoefficientInput.ShowDialog();

                        double a = psychrometerCoefficientInput.GetUserEntry();

                        // A NaN entry means that no coefficient was accepted.
                        if (!Double.IsNaN(a))
                        {
                            m_Solution.SetPsychrometerCoefficient(PsychrometerCoefficientMenuComboBox.Text, a);
                        }
                        else if(m_Solution.Configuration.PsychrometerCoefficient != PsychrometerCoefficientMenuComboBox.Text)
                        {
                            // If no entry was accepted and "Other" was not the stored choice, the
                            // combo box goes back to the stored choice. Setting SelectedIndex
                            // raises this handler again with that name.
                            PsychrometerCoefficientMenuComboBox.SelectedIndex = PsychrometerCoefficientMenuComboBox.FindStringExact(m_Solution.Configuration.PsychrometerCoefficient);
                        }
                    }
                    else
                    {
                        m_Solution.SetPsychrometerCoefficient(PsychrometerCoefficientMenuComboBox.Text, m_Solution.Configuration.A);
                    }
                    break;

                default:

                    // Any named coefficient is set with NaN as its value.
                    m_Solution.SetPsychrometerCoefficient(PsychrometerCoefficientMenuComboBox.Text, Double.NaN);
                    break;
            }

            ClearMarks();

            OptionsMenuItem.HideDropDown();
        }

        private void ApplySaturationVaporPressureUncertainty_CheckedChanged(object sender, EventArgs e)
        {
            // The checked state of the menu item is copied straight into the configuration, and
            // any marks are cleared.
            m_Solution.Configuration.ApplySaturationVaporPressureUncertainty = applySaturationVaporPressureUncertaintyToolStripMenuItem.Checked;

            ClearMarks();
        }

        private void ApplyEnhancementFactorUncertainty_CheckedChanged(object sender, EventArgs e)
        {
            m_Solution.Configuration.ApplyEnhancementFactorUncertainty = applyEnhancementFactorUncertaintyToolStripMenuItem.Checked;

            ClearMarks();
        }

        /// <summary>
        /// This function handles changes to the EquilibriumOverMenuComboBox control.
        /// </summary>
        private void EquilibriumOverMenuComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Solution.Configuration.EquilibriumOver = EquilibriumOverMenuComboBox.Text;

            ClearMarks();

            OptionsMenuItem.HideDropDown();
        }

        /// <summary>
        /// This function handles changes to the CarrierGasMenuComboBox control.
        /// </summary>
        private void CarrierGasMenuComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (CarrierGasMenuComboBox.Text)
            {
                case "Other":

                    // As for the psychrometer coefficient: before m_Loaded is set the stored Ma is
                    // taken, afterwards the user is asked for it.
                    if (m_Loaded)
                    {
                        RequestInputForm molecularWeightInput = new RequestInputForm(RequestInputForm.RequestType.MolecularWeight, m_Solution.Configuration.Ma);

                        molecularWeightInput.ShowDialog();

                        double ma = molecularWeightInput.GetUserEntry();

                        // A NaN molecular weight means that no entry was accepted. The selection
                        // then goes back to the stored carrier gas, which raises this handler
                        // again with that name.
                        if (!Double.IsNaN(ma))
                        {
                            m_Solution.SetCarrierGas(CarrierGasMenuComboBox.Text, ma);
                        }
                        else if (m_Solution.Configuration.CarrierGas != CarrierGasMenuComboBox.Text)
                        {
                            CarrierGasMenuComboBox.SelectedIndex = CarrierGasMenuComboBox.FindStringExact(m_Solution.Configuration.CarrierGas);
                        }
                    }
                    else
                    {
                        m_Solution.SetCarrierGas(CarrierGasMenuComboBox.Text, m_Solution.Configuration.Ma);
                    }
                    break;

                default:

                    // A named carrier gas is set with NaN as its molecular weight.
                    m_Solution.SetCarrierGas(CarrierGasMenuComboBox.Text, Double.NaN);
                    break;
            }

            ClearMarks();

            OptionsMenuItem.HideDropDown();
        }

        private void ApplyEnhancementFactors_CheckedChanged(object sender, EventArgs e)
        {
            // Turning enhancement factors on or off changes only the configuration flag and clears
            // marks; no refresh is requested here.
            m_Solution.Configuration.Enhanced = applyEnhancementFactorsToolStripMenuItem.Checked;

            ClearMarks();

            OptionsMenuItem.HideDropDown();
        }

        /// <summary>
        /// This function selects all the values in the controls to allow for easier modification by the operator.
        /// </summary>
        private void Known_DoubleClick(object sender, EventArgs e)
        {
            (sender as C1.Win.C1Input.C1TextBox).SelectAll();
        }
    }
}
