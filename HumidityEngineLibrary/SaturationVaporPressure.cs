using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("HumiCalc.Tests")]

namespace HumidityEngineLibrary
{
    /// <summary>
    /// Saturation vapor pressure of water and ice (Wexler's formulations with Hardy's ITS-90
    /// coefficients, or Sonntag 1990) and the enhancement factor (Greenspan's form with Hardy's
    /// ITS-90 coefficients). Holds which standard uncertainty is currently applied to each.
    /// </summary>
    public static class SaturationVaporPressure
    {
        /// <summary>
        /// The phase that the vapor is in equilibrium with.
        /// </summary>
        public enum Type { Water, Ice }

        /// <summary>
        /// The standard uncertainty to apply: none, or plus or minus that of the vapor pressure
        /// (Ref) or of the enhancement factor (Enhance).
        /// </summary>
        public enum UncertaintyToApply { None, PositiveRef, NegativeRef, PositiveEnhance, NegativeEnhance }

        // Relative standard uncertainties: vapor pressure over water and over ice, enhancement factor.
        private static readonly double[] ReferenceUncertainty = { 1.0e-4, 5.0e-4 };
        private const double EnhancementUncertainty = 1.0e-4;

        private static readonly UncertaintyToApply[] s_applied = { UncertaintyToApply.None, UncertaintyToApply.None };

        /// <summary>
        /// ln e = sum of c[i] T^(FirstPower + i) + Log ln T (e in Pa, T in K), stated for Low..High K.
        /// </summary>
        private class Formula
        {
            public double[] C;
            public int FirstPower;
            public double Log;
            public double Low;
            public double High;
        }

        // Sonntag's equations give hPa: ln 100 added to their constant gives Pa.
        private static readonly double LnHectopascalToPascal = Math.Log(100.0);

        // [equation: Wexler (ITS-90), Sonntag (1990)][type: Water, Ice]
        private static readonly Formula[,] Formulas =
        {
            {
                new Formula { C = new[] { -2.8365744e3, -6.028076559e3, 1.954263612e1, -2.737830188e-2, 1.6261698e-5, 7.0229056e-10, -1.8680009e-13 }, FirstPower = -2, Log = 2.7150305, Low = 173.15, High = 373.15 },
                new Formula { C = new[] { -5.8666426e3, 2.232870244e1, 1.39387003e-2, -3.4262402e-5, 2.7040955e-8 }, FirstPower = -1, Log = 6.7063522e-1, Low = 123.15, High = 273.16 }
            },
            {
                new Formula { C = new[] { -6096.9385, 16.635794 + LnHectopascalToPascal, -2.711193e-2, 1.673952e-5 }, FirstPower = -1, Log = 2.433502, Low = 173.15, High = 373.15 },
                new Formula { C = new[] { -6024.5282, 24.7219 + LnHectopascalToPascal, 1.0613868e-2, -1.3198825e-5 }, FirstPower = -1, Log = -0.49382577, Low = 173.15, High = 273.16 }
            }
        };

        // Enhancement factor f = exp(alpha (1 - e/P) + beta (P/e - 1)), alpha = sum A[i] T^i,
        // beta = exp(sum B[i] T^i): A0..A3, B0..B3 for each temperature band, from Low K.
        private static readonly double[][] WaterEnhancement =
        {
            new[] { 223.15, -6.0190570e-2, 7.3984060e-4, -3.0897838e-6, 4.3669918e-9, -9.4868712e1, 7.2392075e-1, -2.1963437e-3, 2.4668279e-6 },
            new[] { 273.15, -1.6302041e-1, 1.8071570e-3, -6.7703064e-6, 8.5813609e-9, -5.9890467e1, 3.4378043e-1, -7.7326396e-4, 6.3405286e-7 }
        };

        private static readonly double[][] IceEnhancement =
        {
            new[] { 123.15, -7.4712663e-2, 9.5972907e-4, -4.1935419e-6, 6.2038841e-9, -1.0385289e2, 8.5695488e-1, -2.7355095e-3, 3.1056595e-6 },
            new[] { 173.15, -5.5898100e-2, 6.7140389e-4, -2.7492721e-6, 3.8268958e-9, -8.1985393e1, 5.8230823e-1, -1.6340527e-3, 1.6725084e-6 }
        };

        // Upper ends of the enhancement factor formulations, K.
        private static readonly double[] EnhancementHigh = { 373.15, 273.16 };

        /// <summary>
        /// Applies plus or minus the standard uncertainty of one kind to the given type; None
        /// returns that type to its nominal values.
        /// </summary>
        public static void ApplyUncertainty(Type type, UncertaintyToApply which)
        {
            s_applied[(int)type] = which;
        }

        /// <summary>
        /// Returns every type to its nominal values.
        /// </summary>
        public static void ApplyNoUncertainties()
        {
            foreach (Type type in Enum.GetValues(typeof(Type)))
            {
                ApplyUncertainty(type, UncertaintyToApply.None);
            }
        }

        /// <summary>
        /// Describes the vapor pressure uncertainty of the type in an uncertainty table.
        /// </summary>
        public static string SaturationVaporPressureTypeToString(Type type)
        {
            return "Saturation Vapor Pressure over " + type;
        }

        /// <summary>
        /// Describes the enhancement factor uncertainty of the type in an uncertainty table.
        /// </summary>
        public static string EnhancementTypeToString(Type type)
        {
            return "Enhancement Factor over " + type;
        }

        /// <summary>
        /// Saturation vapor pressure (Pa) over the type at t (K) by the named equation; sets
        /// extrapolated when t lies outside the formulation's stated range.
        /// </summary>
        internal static double VaporPressure(Type type, string equation, double t, ref bool extrapolated)
        {
            Formula formula = Formulas[equation == "Sonntag (1990)" ? 1 : 0, (int)type];

            extrapolated |= t < formula.Low || t > formula.High;

            double sum = 0.0;
            for (int i = formula.C.Length - 1; i >= 0; i--)
            {
                sum = sum * t + formula.C[i];
            }
            return Math.Exp(sum * Math.Pow(t, formula.FirstPower) + formula.Log * Math.Log(t)) * (1.0 + Shift(type, UncertaintyToApply.PositiveRef, UncertaintyToApply.NegativeRef, ReferenceUncertainty[(int)type]));
        }

        /// <summary>
        /// Enhancement factor over the type at t (K) and p (Pa); sets extrapolated when t lies
        /// outside the formulation's stated range.
        /// </summary>
        internal static double Enhancement(Type type, string equation, double t, double p, ref bool extrapolated)
        {
            double[][] bands = type == Type.Water ? WaterEnhancement : IceEnhancement;
            double[] c = t < bands[1][0] ? bands[0] : bands[1];

            extrapolated |= t < bands[0][0] || t > EnhancementHigh[(int)type];

            double e = VaporPressure(type, equation, t, ref extrapolated);
            double alpha = c[1] + t * (c[2] + t * (c[3] + t * c[4]));
            double beta = Math.Exp(c[5] + t * (c[6] + t * (c[7] + t * c[8])));
            double f = Math.Exp(alpha * (1.0 - e / p) + beta * (p / e - 1.0));

            return f * (1.0 + Shift(type, UncertaintyToApply.PositiveEnhance, UncertaintyToApply.NegativeEnhance, EnhancementUncertainty));
        }

        private static double Shift(Type type, UncertaintyToApply positive, UncertaintyToApply negative, double u)
        {
            UncertaintyToApply applied = s_applied[(int)type];

            return applied == positive ? u : applied == negative ? -u : 0.0;
        }
    }
}
