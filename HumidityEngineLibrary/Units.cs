namespace HumidityEngineLibrary
{
    /// <summary>
    /// A temperature, held in kelvin and converted to and from the user's units.
    /// </summary>
    public class Temperature
    {
        /// <summary>
        /// The temperature units: °C, °F, K and °R.
        /// </summary>
        public enum Unit { C, F, K, R }

        /// <summary>
        /// The unit texts of the combo boxes, in the order of <see cref="Unit"/>.
        /// </summary>
        internal static readonly string[] Texts = { "°C", "°F", "K", "°R" };

        private static readonly double[] Scales = { 1.0, 5.0 / 9.0, 1.0, 5.0 / 9.0 };
        private static readonly double[] Offsets = { 273.15, 459.67 * 5.0 / 9.0, 0.0, 0.0 };

        private readonly bool m_span;
        private readonly double m_kelvin;

        /// <summary>
        /// Creates a temperature from a value in the given unit.
        /// </summary>
        public Temperature(double value, Unit unit) : this(value, unit, false)
        {
        }

        /// <summary>
        /// Creates a temperature, or a temperature difference when span is true (no offset applies).
        /// </summary>
        protected Temperature(double value, Unit unit, bool span)
        {
            m_span = span;
            m_kelvin = value * Scales[(int)unit] + Offset(unit);
        }

        /// <summary>
        /// Returns the value in the given unit.
        /// </summary>
        public double Value(Unit unit)
        {
            return (m_kelvin - Offset(unit)) / Scales[(int)unit];
        }

        /// <summary>
        /// True when the temperature lies above the triple point of water (0.01 °C).
        /// </summary>
        public bool IsAboveWaterTriplePoint()
        {
            return m_kelvin > HumidityEngine.TriplePoint;
        }

        private double Offset(Unit unit)
        {
            return m_span ? 0.0 : Offsets[(int)unit];
        }
    }

    /// <summary>
    /// A temperature difference: converts between units without the offset of the scales.
    /// </summary>
    public class TemperatureSpan : Temperature
    {
        /// <summary>
        /// Creates a temperature difference from a value in the given unit.
        /// </summary>
        public TemperatureSpan(double value, Unit unit) : base(value, unit, true)
        {
        }
    }

    /// <summary>
    /// A pressure, held in pascals and converted to and from the user's units.
    /// </summary>
    public class Pressure
    {
        /// <summary>
        /// The pressure units.
        /// </summary>
        public enum Unit { Pa, hPa, kPa, mbar, bar, psia, mmHg, inHg, atm }

        /// <summary>
        /// The unit texts of the combo boxes, in the order of <see cref="Unit"/>.
        /// </summary>
        internal static readonly string[] Texts = { "Pa", "hPa", "kPa", "mbar", "bar", "psia", "mmHg", "inHg", "atm" };

        private static readonly double[] Pascals = { 1.0, 100.0, 1000.0, 100.0, 1.0e5, 6894.757293168, 133.322387415, 3386.389, 101325.0 };

        private readonly double m_pascal;

        /// <summary>
        /// Creates a pressure from a value in the given unit.
        /// </summary>
        public Pressure(double value, Unit unit)
        {
            m_pascal = value * Pascals[(int)unit];
        }

        /// <summary>
        /// Returns the value in the given unit.
        /// </summary>
        public double Value(Unit unit)
        {
            return m_pascal / Pascals[(int)unit];
        }
    }

    /// <summary>
    /// A pressure difference. Pressure units share their zero, so it converts as a pressure does.
    /// </summary>
    public class PressureSpan : Pressure
    {
        /// <summary>
        /// Creates a pressure difference from a value in the given unit.
        /// </summary>
        public PressureSpan(double value, Unit unit) : base(value, unit)
        {
        }
    }

    /// <summary>
    /// A density, held in kg/m³ and converted to and from the user's units.
    /// </summary>
    public class Density
    {
        /// <summary>
        /// The density units: g/m³, kg/m³, lb/ft³ and gr/ft³.
        /// </summary>
        public enum Unit { gPm3, kgPm3, lbPft3, grPft3 }

        /// <summary>
        /// The unit texts of the combo boxes, in the order of <see cref="Unit"/>.
        /// </summary>
        internal static readonly string[] Texts = { "g/m³", "kg/m³", "lb/ft³", "gr/ft³" };

        private static readonly double[] KilogramsPerCubicMetre = { 0.001, 1.0, 16.018463373960138, 0.0022883519 };

        private readonly double m_kgPm3;

        /// <summary>
        /// Creates a density from a value in the given unit.
        /// </summary>
        public Density(double value, Unit unit)
        {
            m_kgPm3 = value * KilogramsPerCubicMetre[(int)unit];
        }

        /// <summary>
        /// Returns the value in the given unit.
        /// </summary>
        public double Value(Unit unit)
        {
            return m_kgPm3 / KilogramsPerCubicMetre[(int)unit];
        }
    }

    /// <summary>
    /// A specific enthalpy of moist air per mass of dry air, held in kJ/kg with the dry-air
    /// component referenced to 0 °C. In BTU/lbm the dry-air component is referenced to 0 °F.
    /// </summary>
    public class Enthalpy
    {
        /// <summary>
        /// The enthalpy units: kJ/kg (0 °C reference) and BTU/lbm (0 °F reference).
        /// </summary>
        public enum Unit { kJPkg, BTUPlbm }

        /// <summary>
        /// The unit texts of the combo boxes, in the order of <see cref="Unit"/>.
        /// </summary>
        internal static readonly string[] Texts = { "kJ/kg", "BTU/lbm" };

        private static readonly double[] KilojoulesPerKilogram = { 1.0, 2.326 };

        // The dry-air enthalpy (1.006 kJ/(kg K)) between 0 °F and 0 °C: 160/9 K.
        private static readonly double[] ReferenceShift = { 0.0, -1.006 * 160.0 / 9.0 };

        private readonly double m_kJPkg;

        /// <summary>
        /// Creates an enthalpy from a value in the given unit.
        /// </summary>
        public Enthalpy(double value, Unit unit)
        {
            m_kJPkg = value * KilojoulesPerKilogram[(int)unit] + ReferenceShift[(int)unit];
        }

        /// <summary>
        /// Returns the value in the given unit.
        /// </summary>
        public double Value(Unit unit)
        {
            return (m_kJPkg - ReferenceShift[(int)unit]) / KilojoulesPerKilogram[(int)unit];
        }
    }
}
