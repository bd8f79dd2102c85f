/*
 * Drives the real HumiForm window through reflection, reaching its non-public fields, properties
 * and event handlers by name. A renamed member therefore fails these tests only when they run.
 * Each test gets a new form and a new temporary folder, which Dispose removes after closing any
 * capture writer left open. Choose, Type and Calculate mimic user actions and then call
 * timer1_Tick directly, so the form acts on pending changes and calculation requests without
 * waiting for its timer. Answer arms a timer before a step that opens modal dialogs. The assembly
 * attribute below makes the tests of both classes run one at a time, so the forms and the static
 * SaturationVaporPressure setting of one test stay out of another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C1.C1Preview.Export;
using C1.Win.C1Input;
using HumiCalc;
using HumidityEngineLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program's jobs through HumiForm as the program builds it, driven from inside: the tests
/// begin behind the licence gate of the first timer tick.
/// </summary>
public class HumiFormTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance of the class for each test, so each test gets a new form.
    /// </summary>
    private readonly HumiForm m_form = new HumiForm();
    /// <summary>
    /// The "N" format gives the GUID as 32 digits without hyphens, so each instance gets its own
    /// folder name.
    /// </summary>
    private readonly string m_folder = Path.Combine(Path.GetTempPath(), "HumiFormTests" + Guid.NewGuid().ToString("N"));

    public HumiFormTests()
    {
        Directory.CreateDirectory(m_folder);
        Set("m_Loaded", true);
        m_form.Show();
    }

    public void Dispose()
    {
        // A Record test can leave the capture writer open, and an open file would stop
        // Directory.Delete.
        StreamWriter capture = Get<StreamWriter>("m_captureDoc");
        if (capture != null)
            capture.Close();
        m_form.Dispose();
        Directory.Delete(m_folder, true);
    }

    /// <summary>
    /// Looks for a non-public instance field first and then a property. If neither exists,
    /// GetProperty returns null and the call throws.
    /// </summary>
    private T Get<T>(string name)
    {
        Type type = typeof(HumiForm);
        FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        if (field != null)
            return (T)field.GetValue(m_form);
        return (T)type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form);
    }

    private void Set(string name, object value)
    {
        Type type = typeof(HumiForm);
        FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        if (field != null)
            field.SetValue(m_form, value);
        else
            type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_form, value);
    }

    /// <summary>
    /// Exceptions thrown by the invoked method arrive wrapped in TargetInvocationException.
    /// </summary>
    private void Call(string name, params object[] args)
    {
        typeof(HumiForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_form, args);
    }

    private Solution Solution { get { return Get<Solution>("m_Solution"); } }

    private HumiFormItem Field(string label)
    {
        // Find returns null when no field has the label.
        return Get<List<HumiFormItem>>("m_DataFieldList").Find(item => item.GetLabel() == label);
    }

    private HumiFormItem Known(int slot)
    {
        return Get<List<HumiFormItem>>("m_KnownFieldList")[slot];
    }

    /// <summary>Picks an entry of a combo box or menu combo box, as the user does.</summary>
    private void Choose(string comboBox, string text)
    {
        object box = Get<object>(comboBox);
        // Menu combo boxes are ToolStripComboBox and the others are ComboBox. FindStringExact
        // gives −1 for text that is not in the list.
        if (box is ToolStripComboBox)
            ((ToolStripComboBox)box).SelectedIndex = ((ToolStripComboBox)box).FindStringExact(text);
        else
            ((ComboBox)box).SelectedIndex = ((ComboBox)box).FindStringExact(text);
        // The tick lets the form act on the new selection.
        Tick();
    }

    /// <summary>Types a value into a known slot and leaves the field.</summary>
    private void Type(int slot, double value)
    {
        Known(slot).SetValue(value);
        // Validated handlers are numbered from 1, so slot 1 calls c1NumericEdit2_Validated.
        Call("c1NumericEdit" + (slot + 1) + "_Validated", m_form, EventArgs.Empty);
    }

    /// <summary>Types into a known slot's uncertainty (or as-found error) field.</summary>
    private void TypeUncertainty(int slot, double value)
    {
        // Only the control's value is set, and no handler is called.
        UncertaintyField(slot).Value = value;
    }

    private C1DropDownControl UncertaintyField(int slot)
    {
        // c1Sizer3 holds three controls per slot, with the uncertainty field third. Slot 1, for
        // example, is control 5.
        return (C1DropDownControl)Get<Control>("c1Sizer3").Controls[slot * 3 + 2];
    }

    private void Tick()
    {
        Call("timer1_Tick", m_form, EventArgs.Empty);
    }

    private void Calculate()
    {
        Set("m_CalculationRequested", true);
        Tick();
        // The green check mark shows that the calculation succeeded.
        Assert.True(Get<PictureBox>("CheckMark").Visible, "the calculation has a green check mark");
    }

    /// <summary>Clicks, in order, a button of each modal dialog that the next step opens, as the user does.</summary>
    private static void Answer(params string[] buttons)
    {
        // This must be called before the step that opens the dialogs, because ShowDialog blocks
        // the test thread. The timer still ticks from the modal message loop.
        Queue<string> answers = new Queue<string>(buttons);
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            // Only modal forms are searched, and at most one button is clicked per 200 ms tick, so
            // the answers go to the dialogs in order.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                Button button = All(dialog).OfType<Button>().FirstOrDefault(b => b.Visible && b.Text == answers.Peek());
                if (button != null)
                {
                    answers.Dequeue();
                    button.PerformClick();
                    break;
                }
            }
            // The timer stops itself once every answer is used.
            if (answers.Count == 0)
                timer.Dispose();
        };
        timer.Start();
    }

    private static IEnumerable<Control> All(Control parent)
    {
        // Flattens the control tree depth first, so buttons inside panels are found too.
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    [Fact]
    public void NormalCalculationFillsTheCalculatedFields()
    {
        // The default Normal form has test temperature 20 °C and test pressure 101.325 kPa, so a
        // 10 °C dew point gives the engine tests' state.
        Assert.Equal("Dew Point", Known(1).GetLabel());
        Type(1, 10.0);
        Calculate();

        Assert.Equal(52.49, Field("%RH").GetValue(), 2);
        Assert.Equal(10.0, Field("Dew Point").GetValue(), 9);
        Assert.True(Field("Wet Bulb Temperature").GetValue() > 10.0 && Field("Wet Bulb Temperature").GetValue() < 20.0);
        // Normal mode has no saturation pressure, so that field stays invalid.
        Assert.False(Field("Saturation Pressure").IsValueValid());
    }

    [Fact]
    public void ChangingDewPointToFrostPointKeepsItsUncertainty()
    {
        Choose("ConfigurationComboBox", "Normal with Uncertainty");
        TypeUncertainty(1, 0.1);
        // comboBox5 picks which known fills slot 1.
        Choose("comboBox5", "Frost Point");

        Assert.Equal("Frost Point", Known(1).GetLabel());
        // A frost point starts from minus the test temperature.
        Assert.Equal(-20.0, Known(1).GetValue(), 9);
        Assert.Equal(0.1, Known(1).GetUncertainty(), 9);
        // The test temperature in slot 0 had no uncertainty typed, so it stays at 0.
        Assert.Equal(0.0, Known(0).GetUncertainty(), 9);
    }

    [Fact]
    public void TwoPressureGeneratorSolvesTheSaturationPressure()
    {
        Choose("ConfigurationComboBox", "Two Pressure");
        Assert.Equal(new[] { "Dew Point", "Saturation Temperature", "Test Pressure", "Test Temperature" },
            new[] { Known(0).GetLabel(), Known(1).GetLabel(), Known(2).GetLabel(), Known(3).GetLabel() });
        // Slot 0 is the dew point and slot 1 the saturation temperature. The test pressure and
        // temperature keep their defaults.
        Type(0, 10.0);
        Type(1, 20.0);
        Calculate();

        // The same 10 °C dew point at 20 °C and 101.325 kPa gives the same %RH as in Normal mode.
        Assert.Equal(52.49, Field("%RH").GetValue(), 2);
        // Saturated at 20 °C: Ps / Pt = f(Ts,Ps) e(20 °C) / (f(Td,Pt) e(10 °C)) = 1.0067 x 2339.3 / (1.0039 x 1228.1).
        Assert.Equal(193.5, Field("Saturation Pressure").GetValue(), 1);
    }

    [Fact]
    public void KnownUncertaintyGivesCalculatedExpandedUncertainty()
    {
        Choose("ConfigurationComboBox", "Normal with Uncertainty");
        TypeUncertainty(1, 0.1);
        // An emptied field is text that does not parse: it shows its value again.
        UncertaintyField(1).Text = "";
        Assert.False(UncertaintyField(1).ValidateText());
        Assert.Equal(0.1, Known(1).GetUncertainty(), 9);
        Calculate();

        // d%RH/dTd is about 3.5 %RH/°C at 10 °C dew point; k = 2 at 95.45 %.
        Assert.Equal(0.70, Field("%RH").GetUncertainty(), 2);
        // The dew point's own 0.1 expanded with k = 2 gives 0.2.
        Assert.Equal(0.2, Field("Dew Point").GetUncertainty(), 6);
    }

    [Fact]
    public void SharedTransducerComponentIsPropagatedOnceThroughBothPressures()
    {
        Choose("ConfigurationComboBox", "Two Temperature with Uncertainty");
        // In Two Temperature, slot 1 is then the saturation pressure, and slot 3 is the test
        // pressure.
        Choose("comboBox5", "Saturation Temperature");
        Choose("PressureTransducerComboBox", "One Transducer");
        // The Test Pressure's drop-down adds a shared component of 0.05 kPa.
        C1DropDownControl field = UncertaintyField(3);
        // The opening handler builds the UncertaintyForm as the field's drop-down. Index 1 of its
        // list is the shared budget, and the closing handler stores it.
        Call("c1DropDownControl_DropDownOpening", field, EventArgs.Empty);
        UncertaintyDataItem item = new UncertaintyDataItem();
        item.U = 0.05;
        ((UncertaintyForm)field.DropDownForm).GetUncertainties()[1].Add(item);
        Call("c1DropDownControl_DropDownClosed", field, new DropDownClosedEventArgs());
        Calculate();
        double shared = Field("%RH").GetUncertainty();
        // With one transducer, the shared component also appears on the saturation pressure in
        // slot 1.
        Assert.Equal(0.05, Known(1).GetUncertainty(), 9);

        // The same 0.05 kPa on each transducer separately: %RH follows Pt / Ps, so a shared
        // offset partly cancels (1/Pt - 1/Ps against the root sum of squares).
        Choose("PressureTransducerComboBox", "Separate Transducers");
        TypeUncertainty(1, 0.05);
        TypeUncertainty(3, 0.05);
        Calculate();
        double separate = Field("%RH").GetUncertainty();
        // With Pt = 101.325 and Ps = 202.65 kPa, so Ps = 2Pt, the ratio is (1 − 1/2) / √(1 + 1/4),
        // which is about 0.447.
        Assert.Equal((1.0 / 101.325 - 1.0 / 202.65) / Math.Sqrt(Math.Pow(1.0 / 101.325, 2) + Math.Pow(1.0 / 202.65, 2)), shared / separate, 2);
    }

    [Fact]
    public void AsFoundErrorIsCarriedToTheResults()
    {
        Choose("ConfigurationComboBox", "Normal with As Found Error");
        // In this mode the slot field holds an as-found error, here 0.5 °C on the dew point.
        TypeUncertainty(1, 0.5);
        Calculate();

        double rh = Field("%RH").GetValue();
        Solution check = new Solution();
        check.SetValue("Dew Point", 9.5);
        HumidityObject humidity = null;
        // The same state with the dew point lowered by its 0.5 error gives the lower %RH.
        double low = check.CalculateHumidityValue("%RH", check.CreateHumidityEngine(20.0, 9.5, 101.325, double.NaN), ref humidity);
        // The %RH error is the change that the dew point error causes. At about 3.5 %RH per °C,
        // 0.5 °C gives about 1.7.
        Assert.Equal(rh - low, Field("%RH").GetUncertainty(), 9);
        Assert.True(Field("%RH").GetUncertainty() > 1.0);
    }

    [Fact]
    public void UnitChangeConvertsTheShownValuesAndErrors()
    {
        Choose("ConfigurationComboBox", "Normal with As Found Error");
        TypeUncertainty(1, 0.5);
        Calculate();
        double wetBulb = Field("Wet Bulb Temperature").GetValue();
        double enthalpy = Field("Enthalpy").GetValue();
        double enthalpyError = Field("Enthalpy").GetUncertainty();

        // comboBox6 sets the temperature unit, and the shown values and errors are converted.
        Choose("comboBox6", "°F");
        Assert.Equal(68.0, Known(0).GetValue(), 9);
        Assert.Equal(50.0, Known(1).GetValue(), 9);
        // The 0.5 °C error is a span, so it scales by 1.8 without the 32 offset.
        Assert.Equal(0.9, Known(1).GetUncertainty(), 9);
        Assert.Equal(wetBulb * 1.8 + 32.0, Field("Wet Bulb Temperature").GetValue(), 9);

        // comboBox7 sets the pressure unit, turning 101.325 kPa into about 14.696 psia.
        Choose("comboBox7", "psia");
        Assert.Equal(14.696, Known(2).GetValue(), 3);

        // The value moves its dry-air reference from 0 °C to 0 °F; the error is only rescaled.
        Choose("comboBox10", "BTU/lbm");
        Assert.Equal((enthalpy + 1.006 * 160.0 / 9.0) / 2.326, Field("Enthalpy").GetValue(), 9);
        Assert.Equal(enthalpyError / 2.326, Field("Enthalpy").GetUncertainty(), 9);
    }

    [Fact]
    public void PsychrometerCoefficientChangesTheWetBulbTemperature()
    {
        Calculate();
        double ventilated = Field("Wet Bulb Temperature").GetValue();

        Choose("PsychrometerCoefficientMenuComboBox", "Non-Ventilated");
        Calculate();

        Assert.True(Field("Wet Bulb Temperature").GetValue() > ventilated + 0.1);
        // %RH does not change, so the coefficient enters only the wet bulb result.
        Assert.Equal(52.49, Field("%RH").GetValue(), 2);
    }

    [Fact]
    public void SolutionFileIsWrittenAndLoadedBack()
    {
        Choose("ConfigurationComboBox", "Normal with Uncertainty");
        // With hPa set, the test pressure is stored as 1013.25.
        Choose("comboBox7", "hPa");
        TypeUncertainty(1, 0.1);
        Calculate();
        string file = Path.Combine(m_folder, "solution.xml");
        Call("WriteSolutionFile", file);

        LoadingExportingFilesForm loader = new LoadingExportingFilesForm(file, LoadingExportingFilesForm.FileType.Solution);
        // ShowDialog returns once the loader closes, and GetSolution then gives what was read.
        loader.ShowDialog();
        Solution loaded = loader.GetSolution();

        Assert.Equal("Normal with Uncertainty", loaded.Configuration.Configuration);
        Assert.Equal("hPa", loaded.Configuration.PressureUnit);
        Assert.Equal(1013.25, loaded.GetValue("Test Pressure"), 9);
        // The form's current solution must match the loaded one to twelve places.
        Assert.Equal(Solution.GetValue("%RH"), loaded.GetValue("%RH"), 12);
        Assert.Equal(0.1, loaded.GetUncertainty("Dew Point").GetCombinedUncertainty(loaded.GetKnownTable()), 12);
    }

    [Fact]
    public void CancellingTheSaveKeepsTheCurrentSolution()
    {
        Type(1, 5.0);
        Calculate();

        // Yes to "save your current data?", then Cancel in the save dialog: New Solution stops.
        Answer("Yes", "Cancel");
        // The New Solution menu handler asks whether to save before it replaces anything.
        Call("solutionToolStripMenuItem_Click", m_form, EventArgs.Empty);

        Assert.Equal(5.0, Solution.GetValue("Dew Point"), 9);
        // Both the model and the shown field keep the 5 °C dew point.
        Assert.Equal(5.0, Known(1).GetValue(), 9);
    }

    [Fact]
    public void ExportWritesEachFormatWithTheComputedValues()
    {
        Calculate();
        // This %RH text is searched for in every exported file.
        string rh = DisplayFormat.FormatValue(Solution.GetValue("%RH"), 10);
        Exporter[] exporters = { new PdfExportProvider().NewExporter(), new EmfExporter(), new XlsExportProvider().NewExporter(),
            new XlsxExportProvider().NewExporter(), new RtfExportProvider().NewExporter(), new DocxExportProvider().NewExporter() };
        // The extensions are in the same order as the exporters above.
        string[] extensions = { "pdf", "emf", "xls", "xlsx", "rtf", "docx" };

        for (int i = 0; i < exporters.Length; i++)
        {
            string file = Path.Combine(m_folder, "solution." + extensions[i]);
            // The form writes the file while its dialog is open.
            new LoadingExportingFilesForm(file, Solution, Get<List<HumiFormItem>>("m_DataFieldList"), exporters[i]).ShowDialog();

            Assert.True(ReadText(file).Contains(rh), extensions[i] + " holds %RH " + rh);
        }
    }

    /// <summary>The text of a file: zip entries unpacked, read as single-byte and as UTF-16 text at either byte alignment.</summary>
    private static string ReadText(string file)
    {
        byte[] bytes = File.ReadAllBytes(file);
        // Three decodings are joined so that text stored as single bytes or as UTF-16 at either
        // byte alignment can be found.
        StringBuilder text = new StringBuilder(Encoding.GetEncoding(1252).GetString(bytes) + Encoding.Unicode.GetString(bytes) + Encoding.Unicode.GetString(bytes, 1, bytes.Length - 1));
        // "PK" starts a zip archive, as in xlsx and docx, so the text of each entry is appended.
        if (bytes[0] == 'P' && bytes[1] == 'K')
            using (ZipArchive zip = ZipFile.OpenRead(file))
                foreach (ZipArchiveEntry entry in zip.Entries)
                    using (StreamReader reader = new StreamReader(entry.Open()))
                        text.Append(reader.ReadToEnd());
        return text.ToString();
    }

    [Fact]
    public void WorksheetIsSavedAndLoadedBack()
    {
        Worksheet worksheet = new Worksheet();
        Uncertainty u = new Uncertainty();
        UncertaintyDataItem item = new UncertaintyDataItem();
        item.Description = "Reference";
        item.U = 0.3;
        u.Add(item);
        worksheet.U.Add(u);
        worksheet.Notes = "line one\nline two";
        string file = Path.Combine(m_folder, "budget.ws");
        // The empty second argument is passed as it stands.
        new WorksheetForm(worksheet, "").WriteWorksheetFile(file);

        LoadingExportingFilesForm loader = new LoadingExportingFilesForm(file, LoadingExportingFilesForm.FileType.Worksheet);
        loader.ShowDialog();
        Worksheet loaded = loader.GetWorksheet();

        Assert.Equal("Reference", loaded.U[0].GetList()[0].Description);
        // No item depends on a reading, so an empty knowns table is enough.
        Assert.Equal(0.3, loaded.U[0].GetCombinedUncertainty(new System.Collections.Hashtable()), 12);
        // The "\n" in the notes comes back as "\r\n".
        Assert.Equal("line one\r\nline two", loaded.Notes);
    }

    [Fact]
    public void RecordWritesEachCalculationToTheCaptureFile()
    {
        string file = Path.Combine(m_folder, "capture.txt");
        Choose("ConfigurationComboBox", "Normal with Uncertainty");
        TypeUncertainty(1, 0.1);
        // The capture file is set before recording starts.
        Set("CaptureFile", file);
        Set("Record", true);
        // The menu item's text switches to show that recording is on.
        Assert.Equal("Stop Recording", Get<ToolStripMenuItem>("recordToolStripMenuItem").Text);

        Calculate();
        Calculate();
        Get<StreamWriter>("m_captureDoc").Close();
        // The writer is set to null so that Dispose does not close it again.
        Set("m_captureDoc", null);

        string[] lines = File.ReadAllLines(file);
        // The capture holds a title line, a header line and one row for each of the two
        // calculations.
        Assert.Equal(4, lines.Length);
        Assert.StartsWith("Known and Calculated Values (Expanded Uncertainty):", lines[0]);
        // Each quantity takes a value and an expanded uncertainty column.
        Assert.Equal(new[] { "%RH", "(%RH U)" }, lines[1].Split('\t').Skip(8).Take(2));
        // The last row holds the current solution's %RH and the field's expanded uncertainty,
        // formatted as the capture writes them.
        Assert.Equal(new[] { DisplayFormat.FormatValue(Solution.GetValue("%RH"), 10), DisplayFormat.FormatUncertainty(Field("%RH").GetUncertainty(), 10, 1) },
            lines[3].Split('\t').Skip(8).Take(2));
    }

    [Fact]
    public void RecordWithoutUncertaintyKeepsEachColumnUnderItsTitle()
    {
        string file = Path.Combine(m_folder, "capture.txt");
        Set("CaptureFile", file);
        Set("Record", true);
        Calculate();
        Get<StreamWriter>("m_captureDoc").Close();
        Set("m_captureDoc", null);

        string[][] rows = File.ReadAllLines(file).Select(line => line.Split('\t')).ToArray();
        // The header and the data row have the same number of columns, so each value sits under
        // its title.
        Assert.Equal(rows[1].Length, rows[2].Length);
        int confidenceColumn = Array.IndexOf(rows[1], "Confidence");
        Assert.Equal("95.45%", rows[2][confidenceColumn]);
        // The units block starts two columns after the confidence column, with "Units:" in the
        // title line.
        Assert.Equal("Units:", rows[0][confidenceColumn + 2]);
        Assert.Equal(new[] { "Temperatures", "°C" }, new[] { rows[1][confidenceColumn + 2], rows[2][confidenceColumn + 2] });
    }

    [Fact]
    public void RequestedValueIsFormattedAndCheckedForItsRequest()
    {
        // Saturator efficiency is shown and typed in percent, within 0 to 100 %.
        RequestInputForm efficiency = new RequestInputForm(RequestInputForm.RequestType.SaturatorEfficiency, 0.85);
        // Find searches nested controls too, because of the true argument.
        C1NumericEdit field = (C1NumericEdit)efficiency.Controls.Find("userInputNumericEdit", true)[0];
        efficiency.Show();
        // An efficiency of 0.85 is shown as the percent 85.0%.
        Assert.Equal("85.0%", field.Text);
        field.Text = "150";
        // 150 % lies outside 0–100 and is rejected.
        Assert.False(field.ValidateText());
        field.Text = "90%";
        Assert.True(field.ValidateText());
        // A typed value is read back as a percent, so "90%" gives 90 and not 0.9.
        Assert.Equal(90.0, (double)field.Value, 9);
        efficiency.Dispose();

        // A molecular weight is a plain number, above 100 too.
        RequestInputForm weight = new RequestInputForm(RequestInputForm.RequestType.MolecularWeight, 28.9645);
        field = (C1NumericEdit)weight.Controls.Find("userInputNumericEdit", true)[0];
        weight.Show();
        Assert.Equal("28.9645", field.Text);
        field.Text = "146.06";
        // Unlike the efficiency, a molecular weight has no 100 limit.
        Assert.True(field.ValidateText());
        Assert.Equal(146.06, (double)field.Value, 9);
        weight.Dispose();
    }
}
