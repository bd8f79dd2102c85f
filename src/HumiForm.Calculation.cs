using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using SplashScreenForm;
using HumidityEngineLibrary;
using C1.Win.C1FlexGrid;

namespace HumiCalc
{
    public partial class HumiForm : Form
    {
        //
        // Private Members
        //

        // State members
        private bool m_changesPending;
        private bool m_Loaded;
        /// <summary>
        /// While true, field events come from programmatic writes and must not act as user edits.
        /// </summary>
        private bool m_Updating;
        /// <summary>
        /// Request flags are set by handlers and consumed by timer1_Tick.
        /// </summary>
        private bool m_CalculationRequested;
        private bool m_DataFieldsUpdateRequested;
        private bool m_KnownFieldsUpdateRequested;

        // Warnings
        private bool m_DontShowEnhancementWarning;
        private bool m_DontShowCarrierGasWarning;
        private bool m_DontShowWaterWarning;
        private bool m_DontShowExtrapolationWarning;
        

        // GUI members
        private System.Windows.Forms.ToolTip toolTip;
        private HumiLicense m_license;                    // Class to read and manage product licenses
        private System.Windows.Forms.ComboBox comboBox5;
        private C1.Win.C1Sizer.C1Sizer c1Sizer3;
        private System.Windows.Forms.Button button1;
        private C1.Win.C1Sizer.C1Sizer c1Sizer5;
        private System.Windows.Forms.GroupBox groupBox4;

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox WarningCheckMark;
        private System.Windows.Forms.PictureBox QuestionMark;
        private System.Windows.Forms.PictureBox CheckMark;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;


        // Calculation Members
        private HumidityEngineLibrary.Solution m_Solution;

        // Data Members
        List<HumiFormItem> m_KnownFieldList;
        List<HumiFormItem> m_DataFieldList;




        //
        // Private Functions
        //
        private void Known_TextChanged(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                // Any user edit hides the status marks, since they described the previous result.
                ClearMarks();
            }
        }

        private void c1NumericEdit1_Validated(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                // While the combo reads Frost Point, the entered temperature decides between dew
                // and frost point using the water triple point. The uncertainty is read under the
                // old known name and stored again under the new one, because it is keyed by name.
                if (m_Solution.Configuration.Mode != "Normal" && comboBox5.Text == "Frost Point")
                {
                    Uncertainty u = m_Solution.GetUncertainty(m_Solution.GetKnownName(0));
                    Temperature t = new Temperature(m_KnownFieldList[0].GetValue(), m_Solution.GetTemperatureUnit());
                    if (t.IsAboveWaterTriplePoint())
                        m_Solution.SetKnown("Dew Point");
                    else
                        m_Solution.SetKnown("Frost Point");
                    m_Solution.SetUncertainty(m_Solution.GetKnownName(0), u);
                }

                m_KnownFieldList[0].SetLabel(m_Solution.GetKnownName(0));
            }

            // This runs even while m_Updating is set, so the solution always holds the field's
            // current value.
            m_Solution.SetValue(m_Solution.GetKnownName(0), m_KnownFieldList[0].GetValue());
            m_KnownFieldsUpdateRequested = true;
          
        }

        private void c1NumericEdit2_Validated(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                // This applies the same dew/frost switch to the second known, but only in Normal
                // mode.
                if(m_Solution.Configuration.Mode == "Normal" && comboBox5.Text == "Frost Point")
                {
                    Uncertainty u = m_Solution.GetUncertainty(m_Solution.GetKnownName(1));
                    Temperature t = new Temperature(m_KnownFieldList[1].GetValue(), m_Solution.GetTemperatureUnit());
                    if (t.IsAboveWaterTriplePoint())
                        m_Solution.SetKnown("Dew Point");
                    else
                        m_Solution.SetKnown("Frost Point");
                    m_Solution.SetUncertainty(m_Solution.GetKnownName(1), u);
                }

                m_KnownFieldList[1].SetLabel(m_Solution.GetKnownName(1));
            }

            m_Solution.SetValue(m_Solution.GetKnownName(1), m_KnownFieldList[1].GetValue());
            m_KnownFieldsUpdateRequested = true;
        }

        private void c1NumericEdit3_Validated(object sender, EventArgs e)
        {
            m_Solution.SetValue(m_Solution.GetKnownName(2), m_KnownFieldList[2].GetValue());
            m_KnownFieldsUpdateRequested = true;
        }

        private void c1NumericEdit4_Validated(object sender, EventArgs e)
        {
            m_Solution.SetValue(m_Solution.GetKnownName(3), m_KnownFieldList[3].GetValue());
            m_KnownFieldsUpdateRequested = true;
        }

       private void c1NumericEdit_Formatting(object sender, C1.Win.C1Input.FormatEventArgs e)
        {
            // The second argument drops from 12 to 10 whenever an uncertainty or error value
            // shares the row.
            if (m_Solution.WithUncertainty() || m_Solution.WithAsFoundError())
                e.Text = DisplayFormat.FormatValue(e.Value, 10);
            else
                e.Text = DisplayFormat.FormatValue(e.Value, 12);
        }

        private void c1NumericEdit_Parsing(object sender, C1.Win.C1Input.ParseEventArgs e)
        {
            try 
            {
                string text = e.Text;  // this is what the user has typed in
                // A doubled minus collapses to one, so "--5" parses as -5. Replace does not
                // overlap, so "---5" becomes "--5" and fails.
                text = text.Replace("--", "-");
                e.Value = Convert.ToDouble(text);
            }
            catch (FormatException ex)  // format of input is not valid for target conversion
            {
                // On bad text the field reverts to its previous value and focus may still move on.
                e.ErrorInfo.ErrorAction = C1.Win.C1Input.ErrorActionEnum.ResetValue;
                e.ErrorInfo.CanLoseFocus = true;
                e.ErrorInfo.ErrorMessage = ex.Message;
                e.ErrorInfo.ErrorMessageCaption = "Invalid Entry";
                e.Succeeded = false;
                return;
            }
        }

        private void c1DropDownControl_Formatting(object sender, C1.Win.C1Input.FormatEventArgs e)
        {
            // calculated uncertainty 
            if (m_Solution.WithUncertainty())
                e.Text = DisplayFormat.FormatUncertainty(e.Value, 5, 3);
            else if (m_Solution.WithAsFoundError())
                e.Text = DisplayFormat.FormatError(e.Value, 5, 3);
            else
                e.Text = DisplayFormat.FormatValue(e.Value, 5);
        }

        private void c1DropDownControl_Parsing(object sender, C1.Win.C1Input.ParseEventArgs e)
        {
            try
            {
                string text = e.Text;    // this is what the user has typed in
                // Only the ± sign is removed. Text that still holds a second number after it fails
                // to parse and takes the reset path below.
                text = text.Replace("±", " ");    // get rid of uncertainty part of string before converting to double
                e.Value = Convert.ToDouble(text);
            }
            catch (FormatException ex)  // format of input is not valid for target conversion
            {
                e.ErrorInfo.ErrorAction = C1.Win.C1Input.ErrorActionEnum.ResetValue;
                e.ErrorInfo.CanLoseFocus = true;
                e.ErrorInfo.ErrorMessage = ex.Message;
                e.ErrorInfo.ErrorMessageCaption = "Invalid Entry";
                e.Succeeded = false;
                return;
            }
        }

        private void KnownUncertainty_ValueChanged(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                C1.Win.C1Input.C1DropDownControl dd = sender as C1.Win.C1Input.C1DropDownControl;

                string label = dd.Label.Text;

                if (m_Solution.WithUncertainty())
                {
                    // A NaN entry leaves the stored uncertainty unchanged. The casts here assume
                    // Value holds a boxed double; any other boxed type throws
                    // InvalidCastException.
                    if (!double.IsNaN((double)dd.Value))
                    {
                        System.Collections.Generic.List<Uncertainty> ul = new System.Collections.Generic.List<Uncertainty>();

                        Uncertainty u = new Uncertainty();
                        UncertaintyDataItem ud = new UncertaintyDataItem();
                        ud.Description = label;
                        ud.U = (double)dd.Value;
                        u.Add(ud);
                        ul.Add(u);
                        // The list keeps the two-element shape that the calculation expects: the
                        // typed value as element 0 and an empty second component. Any second
                        // component set earlier through the dropdown is replaced by the empty one.
                        ul.Add(new Uncertainty());

                        m_Solution.SetUncertainties(label, ul);
                    }
                }
                else if (m_Solution.WithAsFoundError())
                {
                    // In as-found mode the typed number is stored as the error of this known.
                    m_Solution.SetError(label, (double)dd.Value);
                }

                // Both tables are refreshed because known and calculated fields both show the
                // changed uncertainty or error.
                m_DataFieldsUpdateRequested = true;
                m_KnownFieldsUpdateRequested = true;
                ClearMarks();
            }
        }

        private void c1DropDownControl_DropDownOpening(object sender, EventArgs e)
        {
            C1.Win.C1Input.C1DropDownControl dd = sender as C1.Win.C1Input.C1DropDownControl;

            // The typed text is committed before the popup reads the stored value.
            dd.ValidateText();

            string label = dd.Label.Text;
            if (m_Solution.WithUncertainty())
            {
                UncertaintyForm uf;

                // An existing popup of the right kind is reused. Any other kind is replaced.
                if (dd.DropDownForm is UncertaintyForm)
                    uf = dd.DropDownForm as UncertaintyForm;
                else
                    uf = new UncertaintyForm();

                uf.SetUncertainty(m_Solution.GetUncertainties(label), label, m_Solution.GetKnownTable());

                dd.DropDownForm = uf;
            }
            else if (m_Solution.WithAsFoundError())
            {
                AsFoundForm eForm;

                if (dd.DropDownForm is AsFoundForm)
                    eForm = dd.DropDownForm as AsFoundForm;
                else
                    eForm = new AsFoundForm();

                eForm.SetError(m_Solution.GetValue(label), m_Solution.GetError(label), true, label);

                dd.DropDownForm = eForm;
            }
        }

        private void c1DropDownControl_DropDownClosed(object sender, C1.Win.C1Input.DropDownClosedEventArgs e)
        {
            string label = (sender as C1.Win.C1Input.C1DropDownControl).Label.Text; 
            if (m_Solution.WithUncertainty())
            {             
                // Get the data from the popup form and store the data in the solution's uncertainties
                UncertaintyForm dForm = (sender as C1.Win.C1Input.C1DropDownControl).DropDownForm as UncertaintyForm;
                if (dForm != null)
                {
                    m_Solution.SetUncertainties(label, dForm.GetUncertainties());
                }
            }
            else if (m_Solution.WithAsFoundError())
            {
                AsFoundForm eForm = (sender as C1.Win.C1Input.C1DropDownControl).DropDownForm as AsFoundForm;
                if (eForm != null)
                {
                    double UUT = eForm.GetUUT();
                    double error = eForm.GetError();
                    // The as-found popup writes back both the measured value and its error.
                    m_Solution.SetValue(label, UUT);
                    m_Solution.SetError(label, error);
                }
            }

            m_DataFieldsUpdateRequested = true;
            m_KnownFieldsUpdateRequested = true;
            ClearMarks();
        }

        private void calculatedUncertainty_Click(object sender, EventArgs e)
        {
            C1.Win.C1Input.C1DropDownControl dd = sender as C1.Win.C1Input.C1DropDownControl;

            if (dd.Enabled)
            {
                // ReadOnly is cleared so the dropdown can open, and the opening handler sets it
                // again so the field cannot be edited.
                dd.ReadOnly = false;
                string label = dd.Label.Text;

                string Message = m_Solution.GetMessage(label);
                // A non-empty message means no result exists for this field, so the popup explains
                // why instead of showing values.
                if (Message == "")
                {
                    if (m_Solution.WithUncertainty())
                    {
                        ResultsForm resultsForm;
                        // Popups are matched by Name, so a replacement form must keep these names.
                        if (dd.DropDownForm.Name == "ResultsForm" )
                            resultsForm = dd.DropDownForm as ResultsForm;
                        else
                            resultsForm = new ResultsForm();

                        resultsForm.SetUncertainty(m_Solution.GetUncertainty(label), m_Solution.Configuration.Confidence, label, m_Solution.GetKnownTable());

                        dd.DropDownForm = resultsForm;
                    }
                    else if (m_Solution.WithAsFoundError())
                    {
                        AsFoundForm asFoundForm;
                        if (dd.DropDownForm.Name == "AsFoundForm")
                            asFoundForm = dd.DropDownForm as AsFoundForm;
                        else
                            asFoundForm = new AsFoundForm();

                        asFoundForm.SetError(m_Solution.GetValue(label), m_Solution.GetError(label), false, label);

                        dd.DropDownForm = asFoundForm;
                    }
                }
                else
                {
                    NoResultsForm f;
                    if (dd.DropDownForm.Name == "NoResultsForm")
                        f = dd.DropDownForm as NoResultsForm;
                    else
                        f = new NoResultsForm();

                    f.SetMessage(Message);

                    dd.DropDownForm = f;
                }

                dd.OpenDropDown();
            }
        }

        private void calculatedUncertainty_DropDownOpening(object sender, EventArgs e)
        {
            (sender as C1.Win.C1Input.C1DropDownControl).ReadOnly = true;
        }

        private void calculatedUncertainty_DropDownClosed(object sender, C1.Win.C1Input.DropDownClosedEventArgs e)
        {
            C1.Win.C1Input.C1DropDownControl dd = sender as C1.Win.C1Input.C1DropDownControl;

            if (dd.DropDownForm.Name == "ResultsForm")
            {
                ResultsForm r = dd.DropDownForm as ResultsForm;

                // Changing confidence changes only the expanded values, so only calculated fields
                // are refreshed. For example, 0.95 is shown as "95.00%".
                m_Solution.Configuration.Confidence = r.GetConfidenceLevel();
                groupBox4.Text = "Calculated Values (Expanded U with " + m_Solution.Configuration.Confidence.ToString("##0.00%") + " Confidence)";
                m_DataFieldsUpdateRequested = true;
            }
        }

      

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_Solution.Configuration.Mode == "Two Pressure" || m_Solution.Configuration.Known == "Saturation Temperature")
                {
                    Temperature saturationTemperature = new Temperature(m_Solution.GetValue("Saturation Temperature"), m_Solution.GetTemperatureUnit());

                    if (!saturationTemperature.IsAboveWaterTriplePoint() && !m_DontShowWaterWarning && m_Solution.Configuration.EquilibriumOver == "Water")
                    {
                        UserWarningForm f = new UserWarningForm(UserWarningForm.RequestType.WaterWarning);
                        f.ShowDialog();
                        // Declining the water or enhancement warning throws to the catch below,
                        // which cancels the request. The carrier gas warning cannot cancel. "Don't
                        // ask again" is recorded only when the user accepts.
                        if (!f.UserAccepted())
                            throw new System.Data.ConstraintException("Water Warning");
                        else
                            m_DontShowWaterWarning = f.DontAskAgain();
                    }

                }

                if (m_Solution.Configuration.Enhanced)
                {
                    if (!m_DontShowCarrierGasWarning && m_Solution.Configuration.CarrierGas == "Other")
                    {
                        UserWarningForm f = new UserWarningForm(UserWarningForm.RequestType.CarrierGasWarning);
                        f.ShowDialog();
                        m_DontShowCarrierGasWarning = f.DontAskAgain();
                    }
                }
                else if (!m_DontShowEnhancementWarning && m_Solution.Configuration.CarrierGas != "Other")
                {
                    UserWarningForm f = new UserWarningForm(UserWarningForm.RequestType.EnhancementWarning);
                    f.ShowDialog();
                    if (!f.UserAccepted())
                        throw new System.Data.ConstraintException("Enhancement Warning");
                    else
                        m_DontShowEnhancementWarning = f.DontAskAgain();
                }
                // Moving focus back and then forward again makes the focused edit run its
                // Validated handler. That writes any pending typed value to m_Solution before the
                // timer picks up the request.
                SendKeys.Send("+{TAB}");
                SendKeys.Send("{TAB}");

                m_CalculationRequested = true;
            }
            catch (System.Data.ConstraintException)
            {
                m_CalculationRequested = false;
            }
        }

        /// <summary>
        /// Handlers only raise request flags, and this tick does the actual work. Several edits are
        /// therefore combined into one calculation and one display refresh.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!m_Loaded)
            {
                // The first tick runs once, after the form has loaded, and then shortens the
                // interval so later ticks poll the request flags quickly.
                timer1.Interval = 100;
                // This code should run after the form has loaded

                SplashScreenForm.SplashScreen.CloseForm();
                m_Loaded = true;
                Activate();
                this.Cursor = Cursors.Default;

                if (!m_license.IsValid() || m_license.TrialExpired())
                {
                    if (m_license.IsValid() && m_license.IsTrialVersion())
                        MessageBox.Show("Thank you for trying HumiCalc with Uncertainty.  Please enter a valid product key to activate your version.  Product keys can be purchased through Example Instruments by calling 1-800-555-0100.", "Your trial has expired", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    ProductKeyForm productKeyForm = new ProductKeyForm(m_license);
                    productKeyForm.ShowDialog();
                    m_license = productKeyForm.GetLicense();
                    // If no valid, unexpired license is produced by the key dialog, the process
                    // ends here.
                    if (!m_license.IsValid() || m_license.TrialExpired())
                        System.Environment.Exit(1);
                    UpdateLicenseInformation();
                }

                else if (m_license.IsTrialVersion())
                    m_license.IncrementTrialCount();
            }

            else if (m_CalculationRequested)
            {
                Cursor = Cursors.WaitCursor;
                // m_Updating stays true throughout, so field events raised by programmatic writes
                // do not clear marks or resend values. The previous value is restored afterwards
                // so nested use keeps working.
                bool prevUpdating = m_Updating;
                m_Updating = true;

                // The flag is cleared first, and the button and timer are disabled, because
                // dialogs shown during the calculation pump messages. A tick or a click could
                // otherwise start a second calculation inside this one.
                m_CalculationRequested = false;
                button1.Enabled = false;
                timer1.Enabled = false;
                ClearMarks();
                // A repaint is forced so the cleared status marks disappear before the calculation
                // runs.
                Refresh();

                try
                {
                    foreach (HumiFormItem item in m_KnownFieldList)
                        m_Solution.SetMessage(item.GetLabel(), "");

                    CalculateHumidityParameters();

                    if (m_Solution.WithUncertainty())
                        CalculateHumidityParametersUncertainty();
                    else if (m_Solution.WithAsFoundError())
                        CalculateHumidityParametersError();

                    m_DataFieldsUpdateRequested = true;
                    m_KnownFieldsUpdateRequested = true;

                    // The green mark appears only when the calculation set neither the question
                    // mark nor the warning mark.
                    CheckMark.Visible = (!QuestionMark.Visible && !WarningCheckMark.Visible);

                    if (Recording)
                        RecordData();

                    m_changesPending = true;
                }
                catch (ArgumentException ex)
                {
                    QuestionMark.Visible = true;
                    MessageBox.Show(ex.Message, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolTip.SetToolTip(QuestionMark, ex.Message);
                }
                catch (Exception ex)
                {
                    QuestionMark.Visible = true;
                    MessageBox.Show(ex.Message, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolTip.SetToolTip(QuestionMark, ex.Message);
                }
                // This runs after either catch, so the button and timer are always re-enabled once
                // an exception has been handled.
                button1.Enabled = true;
                timer1.Enabled = true;
                m_Updating = prevUpdating;

                Cursor = Cursors.Default;
            }


            // This runs on every tick, including the first, and each flag is reset only after its
            // refresh.
            if (m_KnownFieldsUpdateRequested)
            {
                UpdateDisplay(m_KnownFieldList);
                m_KnownFieldsUpdateRequested = false;
            }
            if (m_DataFieldsUpdateRequested)
            {
                UpdateDisplay(m_DataFieldList);
                m_DataFieldsUpdateRequested = false;
            }

            // In trial mode the export item is not touched here. Otherwise export is allowed only
            // with a green or yellow status.
            if (!m_license.IsTrialVersion())
            {
                if (CheckMark.Visible || WarningCheckMark.Visible)
                {
                    exportMenuItem.Enabled = true;
                    exportMenuItem.ToolTipText = "Export the Current Solution to a Specific File Type";
                }
                else
                {
                    exportMenuItem.Enabled = false;
                    exportMenuItem.ToolTipText = "It is required to have a Green or Yellow Check Mark Calculation Status before Exporting";
                }
            }
        }

        private void UpdateDisplay(List<HumiFormItem> itemList)
        {         
            int index = 0;
            bool prevUpdating = m_Updating;
            m_Updating = true;

            foreach (HumiFormItem item in itemList)
            {
                string label = item.GetLabel();

                item.SetValue(m_Solution.GetValue(label));
                // An empty label hides the item. The index still advances, so column choice
                // follows list position, not visible position.
                if (label != "")
                {
                    Uncertainty u = m_Solution.GetUncertainty(label);
                    double e = m_Solution.GetError(label);

                    // It does not really matter which control on the Known table is wider as long as it reasonably accommodates both the Known Name and the bigger number in the column half width on the left
                    if (itemList == m_KnownFieldList)  // known values (sizer3)  
                    {            
                        if (m_Solution.WithUncertainty())
                        {
                            // Known fields show the combined uncertainty, while calculated fields
                            // below show it expanded with a coverage factor. That factor comes
                            // from the configured confidence and the effective DOF.
                            item.SetUncertainty(u.GetCombinedUncertainty(m_Solution.GetKnownTable()));
                            int colWidth = c1Sizer3.Grid.Columns[1].Size;
                            item.ShowWithUncertainty(colWidth);
                        }
                        else if (m_Solution.WithAsFoundError())
                        {
                            item.SetUncertainty(e);
                            int colWidth = c1Sizer3.Grid.Columns[1].Size;
                            item.ShowWithUncertainty(colWidth);
                        }
                        else
                        {
                            item.SetUncertainty(double.NaN);
                            // Without an uncertainty column, the value takes both columns plus 4.
                            int colWidth = c1Sizer3.Grid.Columns[1].Size + c1Sizer3.Grid.Columns[2].Size + 4;
                            item.ShowWithoutUncertainty(colWidth);
                        }
                    }
                    else //  (sizer5) (calculated humidity values)
                    {
                        // Items from index 13 onward use sizer columns 4 and 5 instead of 1 and 2.
                        // For example, item 13 without uncertainty gets a width of col4 + col5 +
                        // 4.
                        int valueColumn = 1;

                        // kind of a hack to allow for differences in Sat pressure area

                        if (index > 12)
                            valueColumn = 4;

                        // It does not really matter which control on the Calculated Humidity table is wider as long as it reasonably accommodates both the "Measurement Parameter" and the bigger number in the column  on the left
                        if (m_Solution.WithUncertainty())
                        {
                            double df = u.GetEffectiveDegreesOfFreedom(m_Solution.GetKnownTable());
                            double k = StudentT_Table.GetCoverageFactor(m_Solution.Configuration.Confidence, df);
                            item.SetUncertainty(u.GetCombinedExpandedUncertainty(k, m_Solution.GetKnownTable()));
                            int colWidth = c1Sizer5.Grid.Columns[valueColumn].Size;
                            item.ShowWithUncertainty(colWidth);
                        }
                        else if (m_Solution.WithAsFoundError())
                        {
                            item.SetUncertainty(e);
                            int colWidth = c1Sizer5.Grid.Columns[valueColumn].Size;
                            item.ShowWithUncertainty(colWidth);
                        }
                        else
                        {
                            item.SetUncertainty(double.NaN);
                            int colWidth = c1Sizer5.Grid.Columns[valueColumn].Size + c1Sizer5.Grid.Columns[valueColumn + 1].Size + 4;
                            item.ShowWithoutUncertainty(colWidth);
                        }
                    }
                }
                else
                {
                    item.Hide();
                }
                ++index;
            }
            m_Updating = prevUpdating;
        }



        private void CalculateHumidityParameters()
        {
            string message = "";

            bool extrapolationOccurred = false;

            HumidityEngine humidityEngine = null;

            // Load the Known parameter values to pass in to the HumidityEngine
            List<double> knownValues = new List<double>();
            List<string> knownNames = new List<string>();
            for (int i = 0; i < 4; ++i)
            {
                string name = m_Solution.GetKnownName(i);
                knownNames.Add(name);
                knownValues.Add(m_Solution.GetValue(name));
                // Old warnings are removed before the new results set their own.
                m_KnownFieldList[i].RemoveWarning();    //reset once calculated
            }

            // Instantiate humidity engine
            SaturationVaporPressure.ApplyNoUncertainties();   // nominal value
            humidityEngine = m_Solution.CreateHumidityEngine(knownValues[0], knownValues[1], knownValues[2], knownValues[3]);

            // An invalid engine does not stop the loop below. Each output's own IsValid then
            // decides between a value and NaN.
            if (!humidityEngine.IsValid(ref message))
            {
                QuestionMark.Visible = true;
                toolTip.SetToolTip(QuestionMark, message);
                // UserItem indexes the four known fields, so it must be in 0 to 3.
                m_KnownFieldList[humidityEngine.UserItem].SetWarning(message);
                m_Solution.SetMessage(m_KnownFieldList[humidityEngine.UserItem].GetLabel(), message);
                MessageBox.Show( message, "Invalid Argument", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Calculate the calculated Humidity values
            foreach (HumiFormItem item in m_DataFieldList)
            {
                string label = item.GetLabel();

                bool isUserInput = false;
                foreach (string knownName in knownNames)
                    if (knownName == label)
                    {
                        isUserInput = true;
                        break;
                    }

                item.RemoveExtrapolatedWarning();

                // User inputs keep their typed values and are never overwritten by calculated
                // ones.
                if (!isUserInput)
                {
                    // Calculate humidity value (result is in SI)
                    HumidityObject humidityObject = null;
                    string uMessage = "";
                    double value = m_Solution.CalculateHumidityValue(label, humidityEngine, ref humidityObject);

                    if (humidityObject.IsValid(ref uMessage))
                    {
                        m_Solution.SetValue(label, value);
                        m_Solution.SetMessage(label, uMessage);
                        if (humidityObject.IsExtrapolated())
                        {
                            item.SetExtrapolatedWarning();
                            extrapolationOccurred = true;
                        }
                    }
                    else
                    {
                        // NaN is what the uncertainty pass checks to skip propagation for this
                        // item.
                        m_Solution.SetValue(label, double.NaN);
                        m_Solution.SetMessage(label, uMessage);
                    }
                }
            }

            if (extrapolationOccurred)
            {
                // The question mark takes precedence, so the yellow mark appears only when no
                // input was flagged as invalid.
                if (!QuestionMark.Visible)
                {
                    WarningCheckMark.Visible = true;
                    toolTip.SetToolTip(WarningCheckMark, "Extrapolation was used for some or all calculations and those extrapolated values are displayed in " + HumiFormItem.ExtrapolatedColor.Name + ".");

                }
                if (!m_DontShowExtrapolationWarning)
                {
                    UserWarningForm f;
                    if (m_Solution.WithUncertainty())
                        f = new UserWarningForm(UserWarningForm.RequestType.ExtrapolationWarning);
                    else
                        f = new UserWarningForm(UserWarningForm.RequestType.ExtrapolationWarningWithoutUncertainty);
                    f.ShowDialog();
                    m_DontShowExtrapolationWarning = f.DontAskAgain();
                }
            }
        }

        private void CalculateHumidityParametersUncertainty()
        {
            List<Uncertainty> knownUncertainties = new List<Uncertainty>();
            Uncertainty[] sharedUncertainties = { new Uncertainty(), new Uncertainty() };
            List<double> knownValues = new List<double>();
            List<string> knownNames = new List<string>();
            for (int i = 0; i < 4; ++i)    // for each of the 4 known values
            {
                string name = m_Solution.GetKnownName(i);  // Get the name from the configuration
                knownNames.Add(name);
                knownValues.Add(m_Solution.GetValue(name));  // Get the known value

                // Get and accumulate the components of uncertainties for the known values.  There may be multiple items (i.e. from a powerDown)
                List<Uncertainty> u = m_Solution.GetUncertainties(name);
                // Each known may carry two uncertainty sets. Element 0 applies to the value
                // itself, and element 1 is a second component. An empty list would make u[0] throw
                // ArgumentOutOfRangeException.
                if (u.Count > 1)  
                {
                    if (i < 2)  // the components are single -- no issue here. (DG and DGT and DFT and RHT)
                    {
                        // For knowns 0 and 1 the second component is kept apart in
                        // sharedUncertainties, so it is propagated on its own through
                        // CalculateCombinedHumidityDerivative below.
                        knownUncertainties.Add(u[0]);
                        sharedUncertainties[i] = u[1];
                    }
                    else
                    {
                        // This relies on knowns 0 and 1 having been processed first. Known i reads
                        // the slot that known i-2 filled, and it folds its own second component
                        // into the main one only when that slot is empty.
                        if (sharedUncertainties[i - 2].Count() == 0)  // add the components together only if they are being enhanced over the same medium
                            knownUncertainties.Add(u[0] + u[1]);
                        else
                            knownUncertainties.Add(u[0]);
                    }
                }
                else
                {
                    knownUncertainties.Add(u[0]);
                }
            }

            // This fifth entry occupies index 4, which the saturator efficiency derivative below
            // addresses. The four knowns must stay at indices 0 to 3 ahead of it.
            knownValues.Add(1.0);	// F = 1 (no extrapolation effect)

            // For each Calculated Humidity we'll:
            // 1.  Calculate the humidity value
            // 2.  Calculate the uncertainty (propagated from the Known Values).
            // 3.  Calculate the uncertainty component corresponding to each of the Known Values (some will be because the solution is dependent on forward and backward pass helper objects)
            // 4.  Apply a direction to this uncertainty (by applying the sign of the appropriate partial derivative
            // 
            // 5.  Calculate the uncertainty effect of psv, eef, and sg (if asked by the user)
            // 
            // 6.  Create a new uncertainty and add uDataItems corresponding to each component.
            //         a.  Expand the calculatedHumidityDerivative (for random components), 
            //         b.  set its U to just the random component
            //         c.  Convert it to a typeB uDescriptionItem using the combined Sat Uncertainty as the denominator.
            //         d.  add the results to the new Uncertainty 
            //   (the calculatedHumidityDerivative may still be used for the product appearing in the other datafields)
            // 7.  Attach the new Uncertainty to the DataItem


            //------------------------------------------------------
            //------------------------------------------------------
            // Uncertainty Calculation
            //------------------------------------------------------
            //------------------------------------------------------
            // Add All Calculation Items
            // Get Partial Derivatives

            foreach (HumiFormItem item in m_DataFieldList)
            {
                string label = item.GetLabel();

                // Determine if the user inputs this value - no need to calculate value for user inputs
                bool isUserInput = false;
                foreach (string knownName in knownNames)
                    if (knownName == label)
                    {
                        isUserInput = true;
                        break;
                    }

                // Only need to calculate uncertainty for non-user input items
                if (!isUserInput)
                {
                    // Calculate humidity value (result is in SI) 
                    HumidityObject humidityObject = null;
                    Uncertainty u = new Uncertainty();

                    // Any perturbation left from the previous item's loop is cleared so that each
                    // item starts from nominal saturation pressure.
                    SaturationVaporPressure.ApplyNoUncertainties();
                    
                    // Do not continue to calculate uncertainties if the function failed to converge since uncertainty calculations are numeric routines and would never converge either.
                    if (double.IsNaN(m_Solution.GetValue(label)))
                        u.Add(new UncertaintyDataItem());  // adds a blank item
                    else if (item.IsExtrapolated())
                    {
                        u.Add(new UncertaintyDataItem());  // adds a blank item
                        m_Solution.SetMessage(label, "Uncertainty can not be calculated for an extrapolated value.");
                    }
                    else
                    {
                    // Calculate the uncertainty that corresponds to each of the Known Values (Type A and Type B random components)
                    for (int i = 0; i < 4; ++i)
                    {
                        List<UncertaintyDataItem> uList = knownUncertainties[i].GetList();
                        double combinedKnownUncertainty = knownUncertainties[i].GetCombinedUncertainty(m_Solution.GetKnownTable());
                        // A known with zero combined uncertainty contributes nothing and is
                        // skipped, so no derivative is evaluated for it.
                        if (combinedKnownUncertainty != 0)
                        {
                            // Calculate the calculated parameter uncertainty for this known parameter; Use this number to scale the specific components
                            // Note:  It does not matter whether we're using temperature uncertainties or pressure uncertainties in this case -
                            // because the forward and backward pass partial derivatives are synced up correctly.  In other words, 
                            // for any Td & Dp calculation, we will be using T & P derivatives.  
                            double calculatedHumidityDerivative = m_Solution.CalculateHumidityDerivative(knownValues, combinedKnownUncertainty, i, label);

                            // Append as a typeB random component
                            foreach (UncertaintyDataItem data in uList)
                            {
                                UncertaintyDataItem propagated = new UncertaintyDataItem();
                                propagated.Description = data.Description;
                                propagated.EvaluationType = data.EvaluationType; // Note that the degree of correctness (TypeA or TypeB) is determined by the original definition

                                // One note here is that the effective DOF's need to be calculated in terms of the Temperature or Pressure (not the Td, Tw, RH, Dp).
                                propagated.U = calculatedHumidityDerivative * Uncertainty.StandardUncertainty(data, m_Solution.GetKnownTable());
                                propagated.DOF = data.DOF;

                                u.Add(propagated);
                            }
                            // Components are still added when the derivative is NaN. The message
                            // lets the results dropdown report the failure.
                            if (double.IsNaN(calculatedHumidityDerivative))
                                m_Solution.SetMessage(label, "Unable to calculate uncertainty. Partial derivative calculation failed to converge.");
                        }
                    }

                    // Intermediate Calculation - Add TypeA and TypeB components corresponding to the effect that each Known Value has on the subsequent forward pass temperature calculation
                    for (int j = 0; j < 2; ++j)
                    {
                        List<UncertaintyDataItem> uList = sharedUncertainties[j].GetList();
                        double combinedSharedUncertainty = sharedUncertainties[j].GetCombinedUncertainty(m_Solution.GetKnownTable());
                        if (combinedSharedUncertainty != 0)
                        {
                            double calculatedHumidityDerivative = m_Solution.CalculateCombinedHumidityDerivative(knownValues, combinedSharedUncertainty, j, label);

                            // Append as a typeB random component
                            foreach (UncertaintyDataItem data in uList)
                            {
                                UncertaintyDataItem propagated = new UncertaintyDataItem();
                                propagated.Description = data.Description;
                                propagated.EvaluationType = data.EvaluationType; // Note that the degree of correctness (TypeA or TypeB) is determined by the original definition

                                // One note here is that the effective DOF's need to be calculated in terms of the Temperature or Pressure (not the Td, Tw, RH, Dp).
                                propagated.U = calculatedHumidityDerivative * Uncertainty.StandardUncertainty(data, m_Solution.GetKnownTable());
                                propagated.DOF = data.DOF;

                                u.Add(propagated);
                            }
                            if (double.IsNaN(calculatedHumidityDerivative))
                                m_Solution.SetMessage(label, "Unable to calculate uncertainty. Partial derivative calculation failed to converge.");
                        }
                    }
                
                    // Each saturation pressure type is perturbed in turn while the others stay at
                    // nominal.
                    foreach (SaturationVaporPressure.Type ty in Enum.GetValues(typeof(SaturationVaporPressure.Type)))
                    {
                        // This is an exception to the above rule, where:  
                        // 1.  We only want to add ONE uncertainty item to the US value (obvious)
                        // 2.  We only want to calculate uncertainty values output to the CA, DF, and PP's.  
                        // 3.  For consistency, we should realize that the backwards pass temperature's Sat Pressure uncertainty 
                        //     itself is composed in-part from the Sat Pressure reference uncertainty.  
                        //     However, as it is part of the -relative- Sat Pressure uncertainty calculations, when we calculate 
                        //     the total -difference- uncertainty (while toggling all these assumptions), 
                        //     we have already accounted for the effect of this uncertainty when we 
                        //     calculated the effect of Sat Pressure uncertainty.
                        // 4.  Also, we should allow Uncertainties in the Dp (as corrected by Sat Pressure) to
                        //     adjust the backward pass temperature
                        //
                        // This means that we're almost totally ignoring this portion of the uncertainty calculations, and
                        // this sloppiness will never be detectable to the user.

                        // Do as much of the legacy calculation as we have to for each part
                        if (m_Solution.Configuration.ApplySaturationVaporPressureUncertainty)   // Sat Pressure may change as a function of specified instruments
                        {
                            SaturationVaporPressure.ApplyUncertainty(ty, SaturationVaporPressure.UncertaintyToApply.PositiveRef);
                            HumidityEngine positiveEngine = m_Solution.CreateHumidityEngine(knownValues[0], knownValues[1], knownValues[2], knownValues[3]);
                            double positiveValue = m_Solution.CalculateHumidityValue(label, positiveEngine, ref humidityObject);

                            SaturationVaporPressure.ApplyUncertainty(ty, SaturationVaporPressure.UncertaintyToApply.NegativeRef);
                            HumidityEngine negativeEngine = m_Solution.CreateHumidityEngine(knownValues[0], knownValues[1], knownValues[2], knownValues[3]);
                            double negativeValue = m_Solution.CalculateHumidityValue(label, negativeEngine, ref humidityObject);

                            // Get the difference, add it on for consideration
                            UncertaintyDataItem v = new UncertaintyDataItem();
                            v.Description = SaturationVaporPressure.SaturationVaporPressureTypeToString(ty);
                            v.EvaluationType = "Type B";
                            // Half the gap between the negative and positive reference runs gives
                            // a symmetric component, with its sign set by the direction of the
                            // shift. For example, 10.4 under NegativeRef and 10.0 under
                            // PositiveRef give U = 0.2.
                            v.U = (negativeValue - positiveValue) / 2.0;  // This is a one-sided delta - so we need to divide by two

                            u.Add(v);
                        }

                        if (m_Solution.Configuration.ApplyEnhancementFactorUncertainty)  // Sat Pressure may change as a function of specified instruments
                        {
                            SaturationVaporPressure.ApplyUncertainty(ty, SaturationVaporPressure.UncertaintyToApply.PositiveEnhance);
                            HumidityEngine positiveEngine = m_Solution.CreateHumidityEngine(knownValues[0], knownValues[1], knownValues[2], knownValues[3]);
                            double positiveValue = m_Solution.CalculateHumidityValue(label, positiveEngine, ref humidityObject);

                            SaturationVaporPressure.ApplyUncertainty(ty, SaturationVaporPressure.UncertaintyToApply.NegativeEnhance);
                            HumidityEngine negativeEngine = m_Solution.CreateHumidityEngine(knownValues[0], knownValues[1], knownValues[2], knownValues[3]);
                            double negativeValue = m_Solution.CalculateHumidityValue(label, negativeEngine, ref humidityObject);

                            // Get the difference, add it on for consideration
                            UncertaintyDataItem v = new UncertaintyDataItem();
                            v.Description = SaturationVaporPressure.EnhancementTypeToString(ty);
                            v.EvaluationType = "Type B";
                            v.U = (negativeValue - positiveValue) / 2.0;  // This is a one-sided delta - so we need to divide by two

                            u.Add(v);
                        }

                        // Restore the uncertainty values to nominal
                        SaturationVaporPressure.ApplyUncertainty(ty, SaturationVaporPressure.UncertaintyToApply.None);
                    }


                    // An efficiency of exactly 1.0 adds no component.
                    if (m_Solution.Configuration.SaturatorEfficiency != 1.0)
                    {
                        // need to calculate the deviation from 1.0 to this value
                        double calculatedDeltaEfficiency = 1.0 - m_Solution.Configuration.SaturatorEfficiency;
                        double calculatedHumidityDerivative = m_Solution.CalculateHumidityDerivative(knownValues, calculatedDeltaEfficiency, 4, label);

                        UncertaintyDataItem v = new UncertaintyDataItem();
                        v.Description = "Saturator Efficiency";
                        v.EvaluationType = "Type B";
                        v.U = calculatedHumidityDerivative * calculatedDeltaEfficiency;
                        u.Add(v);
                        if (double.IsNaN(calculatedHumidityDerivative))
                            m_Solution.SetMessage(label, "Unable to calculate saturator efficiency uncertainty. Partial derivative calculation failed to converge.");
                    }
                }
                    // Set the calculated humidity value's uncertainty
                    m_Solution.SetUncertainty(label, u);
                }
            }
        }
    }
}
