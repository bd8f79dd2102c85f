using System;

namespace HumidityEngineLibrary
{
    /// <summary>
    /// The outcome of one calculated value: whether it is valid (else why not) and whether a
    /// formula was used outside its stated range.
    /// </summary>
    public class HumidityObject
    {
        private readonly string m_message;
        private readonly bool m_extrapolated;

        internal HumidityObject(string message, bool extrapolated)
        {
            m_message = message;
            m_extrapolated = extrapolated;
        }

        /// <summary>
        /// True when the value is valid; message receives the reason otherwise ("" when valid).
        /// </summary>
        public bool IsValid(ref string message)
        {
            message = m_message;
            return m_message == "";
        }

        /// <summary>
        /// True when the value was computed from a formula outside its stated temperature range.
        /// </summary>
        public bool IsExtrapolated()
        {
            return m_extrapolated;
        }
    }

    /// <summary>
    /// Solves the state of the gas (test temperature and pressure, vapor pressure and, for a
    /// generator, the saturator's temperature and pressure) from four known values, and
    /// calculates every humidity quantity from it. All values inside are SI (K, Pa, kg/m³,
    /// kJ/kg).
    /// </summary>
    public class HumidityEngine
    {
        /// <summary>Triple point of water, K.</summary>
        internal const double TriplePoint = 273.16;

        private const double MinimumTemperature = 123.15;
        private const double CriticalTemperature = 647.096;
        private const double MaximumSaturationPressure = 1.0e7;
        private const double Mw = 18.01528;
        private const double R = 8.314462618;

        private static readonly string[] GeneratorOnly = { "Saturation Pressure", "Saturation Temperature", "SVP@Ts", "F@Ts,Ps" };

        private readonly string m_mode;
        private readonly string m_known;
        private readonly string m_equation;
        private readonly SaturationVaporPressure.Type m_over;
        private readonly bool m_enhanced;
        private readonly double m_ma;
        private readonly double m_a;
        private readonly double m_eta;

        private readonly double m_tt;
        private readonly double m_pt;
        private readonly double m_e = double.NaN;
        private readonly double m_ts = double.NaN;
        private readonly double m_ps = double.NaN;

        private readonly string m_message = "";
        private readonly bool m_baseExtrapolated;
        private bool m_extrapolated;

        /// <summary>
        /// Solves the state from the known values (SI, in the order of configuration.m_KnownName)
        /// and the saturator efficiency.
        /// </summary>
        internal HumidityEngine(SolutionConfiguration configuration, double[] knowns, double efficiency)
        {
            string[] names = configuration.m_KnownName;

            m_mode = configuration.Mode;
            m_known = configuration.Known;
            m_equation = configuration.SaturationVaporPressureEquation;
            m_over = configuration.EquilibriumOver == "Ice" ? SaturationVaporPressure.Type.Ice : SaturationVaporPressure.Type.Water;
            m_enhanced = configuration.Enhanced;
            m_ma = configuration.Ma;
            m_a = configuration.A;
            m_eta = efficiency;

            int knownSlot = Array.IndexOf(names, m_known);

            for (int i = 0; i < names.Length && m_message == ""; i++)
            {
                string type = Solution.UnitTypeOf(names[i]);

                if ((type == "Temperature" || type == "Pressure") && !(knowns[i] > 0.0))
                {
                    m_message = names[i] + " must be above zero (absolute).";
                    UserItem = i;
                }
            }
            if (m_message != "")
            {
                return;
            }

            m_tt = Known(names, knowns, "Test Temperature");
            m_pt = Known(names, knowns, "Test Pressure");
            m_ts = Known(names, knowns, "Saturation Temperature");
            m_ps = Known(names, knowns, "Saturation Pressure");
            UserItem = knownSlot;

            if (m_mode != "Normal" && !double.IsNaN(m_ts) && !double.IsNaN(m_ps))
            {
                m_e = MoleFraction(m_ts, m_ps) * m_pt;
            }
            else
            {
                // The lowest vapor pressure whose dew and frost points both lie in range.
                double lowest = Quietly(() => Math.Max(Saturation(SaturationVaporPressure.Type.Water, MinimumTemperature, m_pt), Saturation(SaturationVaporPressure.Type.Ice, MinimumTemperature, m_pt)));

                m_e = Solve(e => Quantity(m_known, e), knowns[knownSlot], lowest, m_pt);
                if (m_mode == "Two Pressure")
                {
                    m_ps = Solve(p => MoleFraction(m_ts, p), m_e / m_pt, VaporPressure(m_over, m_ts), MaximumSaturationPressure);
                }
                else if (m_mode == "Two Temperature")
                {
                    m_ts = Solve(t => MoleFraction(t, m_ps), m_e / m_pt, MinimumTemperature, Bound(m_over, m_ps));
                }
            }

            if (double.IsNaN(m_e) || (m_mode != "Normal" && double.IsNaN(m_ts + m_ps)))
            {
                m_message = m_known + " is out of range.";
            }
            else if (m_ps < m_pt)
            {
                int saturationSlot = Array.IndexOf(names, "Saturation Pressure");

                m_message = "Saturation Pressure is below the Test Pressure.";
                UserItem = saturationSlot >= 0 ? saturationSlot : knownSlot;
            }
            else if (m_e > Quietly(() => Saturation(SaturationVaporPressure.Type.Water, m_tt, m_pt)) * (1.0 + 1.0e-9))
            {
                m_message = m_known + " gives a vapor pressure above saturation at the Test Temperature.";
            }
            m_baseExtrapolated = m_extrapolated;
        }

        /// <summary>
        /// The known slot (0..3) at fault when the engine is not valid.
        /// </summary>
        public int UserItem { get; private set; }

        /// <summary>
        /// True when the known values are possible; message receives the reason otherwise.
        /// </summary>
        public bool IsValid(ref string message)
        {
            message = m_message;
            return m_message == "";
        }

        /// <summary>
        /// Calculates the named quantity (SI) and says whether it is valid and extrapolated.
        /// </summary>
        internal HumidityObject Calculate(string name, out double value)
        {
            string message = m_message;

            value = double.NaN;
            m_extrapolated = m_baseExtrapolated;
            if (message == "" && m_mode == "Normal" && Array.IndexOf(GeneratorOnly, name) >= 0)
            {
                message = name + " is only calculated in the Two Pressure and Two Temperature modes.";
            }
            else if (message == "")
            {
                value = Quantity(name, m_e);
                if (name == "Frost Point" && value > TriplePoint)
                {
                    message = "There is no Frost Point above the triple point of water; see the Dew Point.";
                }
                else if (double.IsNaN(value))
                {
                    message = name + " is out of range.";
                }
            }
            if (message != "")
            {
                value = double.NaN;
            }
            return new HumidityObject(message, message == "" && m_extrapolated);
        }

        /// <summary>
        /// The named quantity at vapor pressure e and the engine's other state.
        /// </summary>
        private double Quantity(string name, double e)
        {
            double x = e / m_pt;
            double celsius = m_tt - 273.15;

            switch (name)
            {
                case "Saturation Pressure": return m_ps;
                case "Saturation Temperature": return m_ts;
                case "Test Pressure": return m_pt;
                case "Test Temperature": return m_tt;
                case "%RH": return 100.0 * e / Saturation(SaturationVaporPressure.Type.Water, m_tt, m_pt);
                case "Dew Point": return DewPoint(SaturationVaporPressure.Type.Water, e, m_pt);
                case "Frost Point": return DewPoint(SaturationVaporPressure.Type.Ice, e, m_pt);
                case "PPMv": return 1.0e6 * Quantity("Mixing Ratio by Volume", e);
                case "PPMw": return 1.0e6 * Quantity("Mixing Ratio by Weight", e);
                case "Grains/lb": return 7000.0 * Quantity("Mixing Ratio by Weight", e);
                case "Enthalpy": return 1.006 * celsius + Quantity("Mixing Ratio by Weight", e) * (2501.0 + 1.86 * celsius);
                case "SVP@Tt": return VaporPressure(SaturationVaporPressure.Type.Water, m_tt);
                case "SVP@Td": return VaporPressure(SaturationVaporPressure.Type.Water, Quantity("Dew Point", e));
                case "SVP@Ts": return VaporPressure(m_over, m_ts);
                case "F@Tt,Pt": return Enhancement(SaturationVaporPressure.Type.Water, m_tt, m_pt);
                case "F@Td,Pt": return Enhancement(SaturationVaporPressure.Type.Water, Quantity("Dew Point", e), m_pt);
                case "F@Ts,Ps": return Enhancement(m_over, m_ts, m_ps);
                case "Specific Humidity": return Quantity("Mixing Ratio by Weight", e) / (1.0 + Quantity("Mixing Ratio by Weight", e));
                case "Absolute Humidity": return e * Mw / 1000.0 / (R * m_tt);
                case "Dry Air Density": return (m_pt - e) * m_ma / 1000.0 / (R * m_tt);
                case "Moist Air Density": return Quantity("Absolute Humidity", e) + Quantity("Dry Air Density", e);
                case "Wet Bulb Temperature": return Solve(tw => Saturation(SaturationVaporPressure.Type.Water, tw, m_pt) - m_a * m_pt * (m_tt - tw), e, MinimumTemperature, Bound(SaturationVaporPressure.Type.Water, m_pt));
                case "Mixing Ratio by Volume": return e / (m_pt - e);
                case "Mixing Ratio by Weight": return Mw / m_ma * Quantity("Mixing Ratio by Volume", e);
                case "Percent by Volume": return 100.0 * x;
                case "Percent by Weight": return 100.0 * Quantity("Specific Humidity", e);
                case "Vapor Mole Fraction": return x;
                case "Dry Air Mole Fraction": return 1.0 - x;
                default: return double.NaN;
            }
        }

        private static double Known(string[] names, double[] knowns, string name)
        {
            int i = Array.IndexOf(names, name);

            return i >= 0 ? knowns[i] : double.NaN;
        }

        /// <summary>
        /// Vapor mole fraction that a saturator at ts and ps delivers.
        /// </summary>
        private double MoleFraction(double ts, double ps)
        {
            return m_eta * Saturation(m_over, ts, ps) / ps;
        }

        /// <summary>
        /// Temperature at which the gas at pressure p saturates over the type at vapor pressure e.
        /// The bracket ends a little above the bound of p, so that e = p still has a root when the
        /// enhancement factor is lowered by its uncertainty.
        /// </summary>
        private double DewPoint(SaturationVaporPressure.Type type, double e, double p)
        {
            return Solve(t => Saturation(type, t, p), e, MinimumTemperature, Bound(type, 1.01 * p));
        }

        /// <summary>
        /// Temperature at which the pure vapor pressure over the type reaches p: the upper end of
        /// the temperatures at which the gas at pressure p can saturate.
        /// </summary>
        private double Bound(SaturationVaporPressure.Type type, double p)
        {
            return Quietly(() => Bisection.Solve(t => VaporPressure(type, t), p, MinimumTemperature, CriticalTemperature));
        }

        /// <summary>
        /// Saturation vapor pressure of the gas at t and p: enhancement factor times vapor pressure.
        /// </summary>
        private double Saturation(SaturationVaporPressure.Type type, double t, double p)
        {
            return Enhancement(type, t, p) * VaporPressure(type, t);
        }

        private double VaporPressure(SaturationVaporPressure.Type type, double t)
        {
            return SaturationVaporPressure.VaporPressure(type, m_equation, t, ref m_extrapolated);
        }

        private double Enhancement(SaturationVaporPressure.Type type, double t, double p)
        {
            return m_enhanced ? SaturationVaporPressure.Enhancement(type, m_equation, t, p, ref m_extrapolated) : 1.0;
        }

        /// <summary>
        /// Solves g(x) = target in lo..hi; only the formulas used at the root mark extrapolation.
        /// </summary>
        private double Solve(Func<double, double> g, double target, double lo, double hi)
        {
            double root = Quietly(() => Bisection.Solve(g, target, lo, hi));

            if (!double.IsNaN(root))
            {
                g(root);
            }
            return root;
        }

        /// <summary>
        /// Evaluates without marking extrapolation.
        /// </summary>
        private double Quietly(Func<double> evaluate)
        {
            bool held = m_extrapolated;
            double value = evaluate();

            m_extrapolated = held;
            return value;
        }
    }
}
