using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace HumidityEngineLibrary
{
    /// <summary>
    /// The configuration of a solution: mode, known, options and units.
    /// </summary>
    public class SolutionConfiguration
    {
        /// <summary>The HumiCalc Mode menu text, e.g. "Two Pressure with Uncertainty".</summary>
        public string Configuration = "Normal";

        /// <summary>"Normal", "Two Pressure" or "Two Temperature".</summary>
        public string Mode = "Normal";

        /// <summary>The known chosen in the known combo box.</summary>
        public string Known = "Dew Point";

        /// <summary>The names of the four known slots ("" for an unused one).</summary>
        public string[] m_KnownName = { "Test Temperature", "Dew Point", "Test Pressure", "" };

        /// <summary>Confidence level of the expanded uncertainties.</summary>
        public double Confidence = 0.9545;

        /// <summary>Saturator efficiency of a generator.</summary>
        public double SaturatorEfficiency = 1.0;

        /// <summary>"Ventilated", "Non-Ventilated" or "Other".</summary>
        public string PsychrometerCoefficient = "Ventilated";

        /// <summary>Psychrometer coefficient A, 1/°C.</summary>
        public double A = 6.62e-4;

        /// <summary>"Wexler (ITS-90)" or "Sonntag (1990)".</summary>
        public string SaturationVaporPressureEquation = "Wexler (ITS-90)";

        /// <summary>"Air", "Nitrogen" or "Other".</summary>
        public string CarrierGas = "Air";

        /// <summary>Molecular weight of the carrier gas, g/mol.</summary>
        public double Ma = 28.9645;

        /// <summary>Whether enhancement factors apply.</summary>
        public bool Enhanced = true;

        /// <summary>Phase in the saturator: "Water" or "Ice".</summary>
        public string EquilibriumOver = "Water";

        /// <summary>The temperature scale.</summary>
        public string TemperatureScale = "ITS-90";

        /// <summary>Whether the saturation vapor pressure uncertainty is propagated.</summary>
        public bool ApplySaturationVaporPressureUncertainty;

        /// <summary>Whether the enhancement factor uncertainty is propagated.</summary>
        public bool ApplyEnhancementFactorUncertainty;

        /// <summary>"Separate Transducers" or "One Transducer".</summary>
        public string PressureTransducerConfiguration = "Separate Transducers";

        /// <summary>"Separate Probes" or "One Probe".</summary>
        public string TemperatureProbeConfiguration = "Separate Probes";

        /// <summary>Temperature unit text.</summary>
        public string TemperatureUnit = "°C";

        /// <summary>Pressure unit text.</summary>
        public string PressureUnit = "kPa";

        /// <summary>Vapor pressure unit text.</summary>
        public string VaporPressureUnit = "hPa";

        /// <summary>Density unit text.</summary>
        public string DensityUnit = "g/m³";

        /// <summary>Enthalpy unit text.</summary>
        public string EnthalpyUnit = "kJ/kg";
    }

    /// <summary>
    /// The state of one named quantity: value, as-found error, message and uncertainty.
    /// </summary>
    public class SolutionItem
    {
        /// <summary>The quantity's name.</summary>
        public string Name = "";

        /// <summary>The value in the user's unit.</summary>
        public double Value = double.NaN;

        /// <summary>The as-found error.</summary>
        public double Error;

        /// <summary>Why the value is missing or has no uncertainty, or "".</summary>
        public string Message = "";

        /// <summary>The quantity's own uncertainty.</summary>
        public Uncertainty Own = new Uncertainty();

        /// <summary>On a test quantity: the component it shares with its saturator partner.</summary>
        public Uncertainty Shared = new Uncertainty();
    }

    /// <summary>
    /// A humidity solution: configuration, knowns and the state of every named quantity, and the
    /// calculations on them. Values enter and leave in the user's units.
    /// </summary>
    public class Solution
    {
        private static readonly string[] HumidityKnowns =
        {
            "%RH", "Dew Point", "Frost Point", "PPMv", "PPMw", "Grains/lb", "Enthalpy", "SVP@Td", "Specific Humidity",
            "Absolute Humidity", "Wet Bulb Temperature", "Mixing Ratio by Volume", "Mixing Ratio by Weight",
            "Percent by Volume", "Percent by Weight", "Vapor Mole Fraction"
        };

        private static readonly Dictionary<string, string> KnownDescriptions = new Dictionary<string, string>
        {
            { "Saturation Pressure", "Saturation Pressure: the pressure in the generator's saturator." },
            { "Saturation Temperature", "Saturation Temperature: the temperature in the generator's saturator." },
            { "%RH", "%RH: vapor pressure as a percent of the saturation vapor pressure over water at the test temperature and pressure." },
            { "Dew Point", "Dew Point: the temperature at which the gas saturates over water at the test pressure." },
            { "Frost Point", "Frost Point: the temperature at which the gas saturates over ice at the test pressure." },
            { "PPMv", "PPMv: parts per million of water vapor per dry gas, by volume." },
            { "PPMw", "PPMw: parts per million of water vapor per dry gas, by weight." },
            { "Grains/lb", "Grains/lb: grains of water vapor per pound of dry gas." },
            { "Enthalpy", "Enthalpy: heat content of the moist gas per mass of dry gas." },
            { "SVP@Td", "SVP@Td: saturation vapor pressure over water at the dew point." },
            { "Specific Humidity", "Specific Humidity: mass of water vapor per mass of moist gas." },
            { "Absolute Humidity", "Absolute Humidity: mass of water vapor per volume of moist gas." },
            { "Wet Bulb Temperature", "Wet Bulb Temperature: the temperature of a psychrometer's wet bulb." },
            { "Mixing Ratio by Volume", "Mixing Ratio by Volume: volume of water vapor per volume of dry gas." },
            { "Mixing Ratio by Weight", "Mixing Ratio by Weight: mass of water vapor per mass of dry gas." },
            { "Percent by Volume", "Percent by Volume: water vapor as a percent of the moist gas, by volume." },
            { "Percent by Weight", "Percent by Weight: water vapor as a percent of the moist gas, by weight." },
            { "Vapor Mole Fraction", "Vapor Mole Fraction: moles of water vapor per mole of moist gas." }
        };

        private Dictionary<string, SolutionItem> m_items = new Dictionary<string, SolutionItem>();

        /// <summary>The configuration.</summary>
        public SolutionConfiguration Configuration = new SolutionConfiguration();

        /// <summary>
        /// A new solution: Normal mode, dew point 10 °C at 20 °C and 101.325 kPa; a saturator at
        /// 20 °C and 202.65 kPa.
        /// </summary>
        public Solution()
        {
            SetValue("Dew Point", 10.0);
            SetValue("Test Temperature", 20.0);
            SetValue("Test Pressure", 101.325);
            SetValue("Saturation Temperature", 20.0);
            SetValue("Saturation Pressure", 202.65);
        }

        /// <summary>
        /// The state of every named quantity (for XmlSerializer).
        /// </summary>
        public SolutionItem[] Items
        {
            get { return m_items.Values.ToArray(); }
            set { m_items = value.ToDictionary(item => item.Name); }
        }

        /// <summary>
        /// Sets the HumiCalc Mode menu text and the mode it names.
        /// </summary>
        public void SetConfiguration(string text)
        {
            Configuration.Configuration = text;
            Configuration.Mode = text.Replace(" with Uncertainty", "").Replace(" with As Found Error", "");
            if (!GetKnownList().Contains(Configuration.Known))
            {
                Configuration.Known = GetKnownList()[0];
            }
            UpdateKnownNames();
        }

        /// <summary>
        /// True in a mode with uncertainty.
        /// </summary>
        public bool WithUncertainty()
        {
            return Configuration.Configuration.EndsWith(" with Uncertainty");
        }

        /// <summary>
        /// True in a mode with as-found error.
        /// </summary>
        public bool WithAsFoundError()
        {
            return Configuration.Configuration.EndsWith(" with As Found Error");
        }

        /// <summary>
        /// The knowns that the current mode offers.
        /// </summary>
        public List<string> GetKnownList()
        {
            List<string> list = new List<string>(HumidityKnowns);

            if (Configuration.Mode == "Two Pressure")
            {
                list.Insert(0, "Saturation Pressure");
            }
            else if (Configuration.Mode == "Two Temperature")
            {
                list.Insert(0, "Saturation Temperature");
            }
            return list;
        }

        /// <summary>
        /// Sets the known and returns a one-line description of it.
        /// </summary>
        public string SetKnown(string text)
        {
            string description;

            Configuration.Known = text;
            UpdateKnownNames();
            return KnownDescriptions.TryGetValue(text, out description) ? description : text;
        }

        /// <summary>
        /// The name of known slot i (0..3), "" when the slot is unused.
        /// </summary>
        public string GetKnownName(int i)
        {
            return Configuration.m_KnownName[i];
        }

        /// <summary>
        /// The current values of the known names.
        /// </summary>
        public Hashtable GetKnownTable()
        {
            Hashtable table = new Hashtable();

            foreach (string name in Configuration.m_KnownName.Where(name => name != ""))
            {
                table[name] = GetValue(name);
            }
            return table;
        }

        /// <summary>
        /// Sets the psychrometer coefficient by name; a is the user's A for "Other" (NaN otherwise).
        /// </summary>
        public void SetPsychrometerCoefficient(string name, double a)
        {
            Configuration.PsychrometerCoefficient = name;
            Configuration.A = name == "Ventilated" ? 6.62e-4 : name == "Non-Ventilated" ? 7.99e-4 : a;
        }

        /// <summary>
        /// The psychrometer coefficient A, 1/°C.
        /// </summary>
        public double GetPsychrometerCoefficient()
        {
            return Configuration.A;
        }

        /// <summary>
        /// Sets the carrier gas by name; ma is the user's molecular weight for "Other" (NaN otherwise).
        /// </summary>
        public void SetCarrierGas(string name, double ma)
        {
            Configuration.CarrierGas = name;
            Configuration.Ma = name == "Air" ? 28.9645 : name == "Nitrogen" ? 28.0134 : ma;
        }

        /// <summary>
        /// Sets the saturation vapor pressure equation.
        /// </summary>
        public void SetSaturationVaporPressureEquation(string text)
        {
            Configuration.SaturationVaporPressureEquation = text;
        }

        /// <summary>
        /// Sets the generator's pressure transducer configuration.
        /// </summary>
        public void SetPressureTransducerConfiguration(string text)
        {
            Configuration.PressureTransducerConfiguration = text;
        }

        /// <summary>
        /// The generator's pressure transducer configuration.
        /// </summary>
        public string GetPressureTransducerConfiguration()
        {
            return Configuration.PressureTransducerConfiguration;
        }

        /// <summary>
        /// Sets the generator's temperature probe configuration.
        /// </summary>
        public void SetTemperatureProbeConfiguration(string text)
        {
            Configuration.TemperatureProbeConfiguration = text;
        }

        /// <summary>
        /// The generator's temperature probe configuration.
        /// </summary>
        public string GetTemperatureProbeConfiguration()
        {
            return Configuration.TemperatureProbeConfiguration;
        }

        /// <summary>Sets the temperature unit by its text.</summary>
        public void SetTemperatureUnit(string text)
        {
            Configuration.TemperatureUnit = text;
        }

        /// <summary>The temperature unit.</summary>
        public Temperature.Unit GetTemperatureUnit()
        {
            return (Temperature.Unit)Array.IndexOf(Temperature.Texts, Configuration.TemperatureUnit);
        }

        /// <summary>Sets the pressure unit by its text.</summary>
        public void SetPressureUnit(string text)
        {
            Configuration.PressureUnit = text;
        }

        /// <summary>The pressure unit.</summary>
        public Pressure.Unit GetPressureUnit()
        {
            return (Pressure.Unit)Array.IndexOf(Pressure.Texts, Configuration.PressureUnit);
        }

        /// <summary>Sets the vapor pressure unit by its text.</summary>
        public void SetVaporPressureUnit(string text)
        {
            Configuration.VaporPressureUnit = text;
        }

        /// <summary>The vapor pressure unit.</summary>
        public Pressure.Unit GetVaporPressureUnit()
        {
            return (Pressure.Unit)Array.IndexOf(Pressure.Texts, Configuration.VaporPressureUnit);
        }

        /// <summary>Sets the density unit by its text.</summary>
        public void SetDensityUnit(string text)
        {
            Configuration.DensityUnit = text;
        }

        /// <summary>The density unit.</summary>
        public Density.Unit GetDensityUnit()
        {
            return (Density.Unit)Array.IndexOf(Density.Texts, Configuration.DensityUnit);
        }

        /// <summary>Sets the enthalpy unit by its text.</summary>
        public void SetEnthalpyUnit(string text)
        {
            Configuration.EnthalpyUnit = text;
        }

        /// <summary>The enthalpy unit.</summary>
        public Enthalpy.Unit GetEnthalpyUnit()
        {
            return (Enthalpy.Unit)Array.IndexOf(Enthalpy.Texts, Configuration.EnthalpyUnit);
        }

        /// <summary>
        /// "Temperature", "Pressure", "Vapor Pressure", "Density", "Enthalpy" or "N/A".
        /// </summary>
        public string GetUnitType(string name)
        {
            return UnitTypeOf(name);
        }

        /// <summary>
        /// The unit text of the named quantity: the current unit of its type, "%" for the
        /// percentages, else "".
        /// </summary>
        public string GetUnit(string name)
        {
            switch (UnitTypeOf(name))
            {
                case "Temperature": return Configuration.TemperatureUnit;
                case "Pressure": return Configuration.PressureUnit;
                case "Vapor Pressure": return Configuration.VaporPressureUnit;
                case "Density": return Configuration.DensityUnit;
                case "Enthalpy": return Configuration.EnthalpyUnit;
                default: return name == "%RH" || name.StartsWith("Percent by ") ? "%" : "";
            }
        }

        /// <summary>The value of the named quantity (NaN when unset).</summary>
        public double GetValue(string name)
        {
            return Item(name).Value;
        }

        /// <summary>Sets the value of the named quantity.</summary>
        public void SetValue(string name, double value)
        {
            Item(name).Value = value;
        }

        /// <summary>The as-found error of the named quantity.</summary>
        public double GetError(string name)
        {
            return Item(name).Error;
        }

        /// <summary>Sets the as-found error of the named quantity.</summary>
        public void SetError(string name, double error)
        {
            Item(name).Error = error;
        }

        /// <summary>The message of the named quantity ("" when none).</summary>
        public string GetMessage(string name)
        {
            return Item(name).Message;
        }

        /// <summary>Sets the message of the named quantity.</summary>
        public void SetMessage(string name, string message)
        {
            Item(name).Message = message;
        }

        /// <summary>
        /// The own and the shared uncertainty of the named quantity; the shared one is empty
        /// unless the quantity shares a transducer or probe with its saturator or test partner.
        /// </summary>
        public List<Uncertainty> GetUncertainties(string name)
        {
            string owner = SharedOwner(name);

            if (owner == null)
            {
                return new List<Uncertainty> { Item(name).Own, new Uncertainty() };
            }
            // A shared uncertainty carries its owner's name, so an empty one still tells the
            // editor that this quantity shares components.
            Item(owner).Shared.name = owner;
            return new List<Uncertainty> { Item(name).Own, Item(owner).Shared };
        }

        /// <summary>
        /// Stores the own (first) and the shared (second) uncertainty of the named quantity.
        /// </summary>
        public void SetUncertainties(string name, List<Uncertainty> uncertainties)
        {
            string owner = SharedOwner(name);

            Item(name).Own = uncertainties[0];
            if (owner != null && uncertainties.Count > 1)
            {
                Item(owner).Shared = uncertainties[1];
            }
        }

        /// <summary>
        /// The uncertainty of the named quantity: own plus shared.
        /// </summary>
        public Uncertainty GetUncertainty(string name)
        {
            List<Uncertainty> uncertainties = GetUncertainties(name);

            return uncertainties[1].Count() == 0 ? uncertainties[0] : uncertainties[0] + uncertainties[1];
        }

        /// <summary>
        /// Replaces the own uncertainty of the named quantity.
        /// </summary>
        public void SetUncertainty(string name, Uncertainty uncertainty)
        {
            Item(name).Own = uncertainty;
        }

        /// <summary>
        /// Creates an engine in the current configuration from the known values (user units, in
        /// slot order).
        /// </summary>
        public HumidityEngine CreateHumidityEngine(double known0, double known1, double known2, double known3)
        {
            return CreateHumidityEngine(new[] { known0, known1, known2, known3 }, 1.0);
        }

        /// <summary>
        /// Calculates the named quantity with the engine, in the user's unit.
        /// </summary>
        public double CalculateHumidityValue(string label, HumidityEngine engine, ref HumidityObject humidityObject)
        {
            double value;

            humidityObject = engine.Calculate(label, out value);
            return Convert(label, value, false);
        }

        /// <summary>
        /// Central difference of the label's value when known value index (0..3, or 4 for the
        /// saturator efficiency) moves by ±delta; NaN when either side fails.
        /// </summary>
        public double CalculateHumidityDerivative(List<double> knownValues, double delta, int index, string label)
        {
            return Derivative(knownValues, delta, label, index);
        }

        /// <summary>
        /// Central difference of the label's value when known values j and j+2 (a saturator and
        /// test measurement of one kind) move together by ±delta; NaN when either side fails.
        /// </summary>
        public double CalculateCombinedHumidityDerivative(List<double> knownValues, double delta, int j, string label)
        {
            return Derivative(knownValues, delta, label, j, j + 2);
        }

        /// <summary>
        /// The unit type of a quantity name.
        /// </summary>
        internal static string UnitTypeOf(string name)
        {
            switch (name)
            {
                case "Saturation Temperature":
                case "Test Temperature":
                case "Frost Point":
                case "Dew Point":
                case "Wet Bulb Temperature":
                    return "Temperature";
                case "Saturation Pressure":
                case "Test Pressure":
                    return "Pressure";
                case "SVP@Tt":
                case "SVP@Td":
                case "SVP@Ts":
                    return "Vapor Pressure";
                case "Absolute Humidity":
                case "Dry Air Density":
                case "Moist Air Density":
                    return "Density";
                case "Enthalpy":
                    return "Enthalpy";
                default:
                    return "N/A";
            }
        }

        private HumidityEngine CreateHumidityEngine(double[] knowns, double efficiency)
        {
            double[] si = new double[4];

            for (int i = 0; i < 4; i++)
            {
                si[i] = Convert(GetKnownName(i), knowns[i], true);
            }
            return new HumidityEngine(Configuration, si, efficiency);
        }

        private double Derivative(List<double> knownValues, double delta, string label, params int[] moved)
        {
            return (Shifted(knownValues, delta, label, moved) - Shifted(knownValues, -delta, label, moved)) / (2.0 * delta);
        }

        private double Shifted(List<double> knownValues, double delta, string label, int[] moved)
        {
            double[] values = knownValues.ToArray();
            HumidityObject humidityObject = null;
            string message = "";

            foreach (int i in moved)
            {
                values[i] += delta;
            }

            double value = CalculateHumidityValue(label, CreateHumidityEngine(values, values[4]), ref humidityObject);

            return humidityObject.IsValid(ref message) ? value : double.NaN;
        }

        /// <summary>
        /// Converts a value of the named quantity between the user's unit and SI.
        /// </summary>
        private double Convert(string name, double value, bool toSI)
        {
            switch (UnitTypeOf(name))
            {
                case "Temperature":
                    return toSI ? new Temperature(value, GetTemperatureUnit()).Value(Temperature.Unit.K) : new Temperature(value, Temperature.Unit.K).Value(GetTemperatureUnit());
                case "Pressure":
                    return toSI ? new Pressure(value, GetPressureUnit()).Value(Pressure.Unit.Pa) : new Pressure(value, Pressure.Unit.Pa).Value(GetPressureUnit());
                case "Vapor Pressure":
                    return toSI ? new Pressure(value, GetVaporPressureUnit()).Value(Pressure.Unit.Pa) : new Pressure(value, Pressure.Unit.Pa).Value(GetVaporPressureUnit());
                case "Density":
                    return toSI ? new Density(value, GetDensityUnit()).Value(Density.Unit.kgPm3) : new Density(value, Density.Unit.kgPm3).Value(GetDensityUnit());
                case "Enthalpy":
                    return toSI ? new Enthalpy(value, GetEnthalpyUnit()).Value(Enthalpy.Unit.kJPkg) : new Enthalpy(value, Enthalpy.Unit.kJPkg).Value(GetEnthalpyUnit());
                default:
                    return value;
            }
        }

        private void UpdateKnownNames()
        {
            string known = Configuration.Known;

            switch (Configuration.Mode)
            {
                case "Two Pressure":
                    Configuration.m_KnownName = new[] { known, "Saturation Temperature", "Test Pressure", "Test Temperature" };
                    break;
                case "Two Temperature":
                    Configuration.m_KnownName = new[] { known, "Saturation Pressure", "Test Temperature", "Test Pressure" };
                    break;
                default:
                    Configuration.m_KnownName = new[] { "Test Temperature", known, "Test Pressure", "" };
                    break;
            }
        }

        /// <summary>
        /// The test quantity that holds the component the named quantity shares with its
        /// partner, or null when it shares none: both of a saturator/test pair are known and
        /// one transducer or probe measures both.
        /// </summary>
        private string SharedOwner(string name)
        {
            string kind = name.Replace("Saturation ", "").Replace("Test ", "");
            bool oneInstrument = (kind == "Pressure" && Configuration.PressureTransducerConfiguration == "One Transducer") || (kind == "Temperature" && Configuration.TemperatureProbeConfiguration == "One Probe");
            bool paired = Configuration.m_KnownName.Contains("Saturation " + kind) && Configuration.m_KnownName.Contains("Test " + kind);

            return oneInstrument && paired ? "Test " + kind : null;
        }

        /// <summary>
        /// The state of the named quantity; the empty name gets a fresh one that is not kept.
        /// </summary>
        private SolutionItem Item(string name)
        {
            SolutionItem item;

            if (!m_items.TryGetValue(name, out item))
            {
                item = new SolutionItem { Name = name };
                if (name != "")
                {
                    m_items.Add(name, item);
                }
            }
            return item;
        }
    }
}
