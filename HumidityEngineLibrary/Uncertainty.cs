using System;
using System.Collections;
using System.Collections.Generic;

namespace HumidityEngineLibrary
{
    /// <summary>
    /// One component of uncertainty: a value, a percent of full scale or a percent of a reading,
    /// with its coverage factor, distribution and degrees of freedom.
    /// </summary>
    public class UncertaintyDataItem
    {
        /// <summary>
        /// The distributions, each with the divisor that turns U into a standard uncertainty.
        /// </summary>
        public enum Distribution { Normal, Rectangular, Triangular, UShaped }

        /// <summary>Describes the component.</summary>
        public string Description = "";

        /// <summary>The uncertainty, or the percent of full scale when FullScale is set.</summary>
        public double U;

        /// <summary>Coverage factor of a Normal component.</summary>
        public double K = 1.0;

        /// <summary>The distribution of the component.</summary>
        public Distribution DistributionType = Distribution.Normal;

        /// <summary>Degrees of freedom.</summary>
        public double DOF = double.PositiveInfinity;

        /// <summary>"Type A" or "Type B".</summary>
        public string EvaluationType = "Type B";

        /// <summary>Full scale that U is a percent of, or NaN.</summary>
        public double FullScale = double.NaN;

        /// <summary>Percent of the reading, or NaN.</summary>
        public double PercentReading = double.NaN;

        /// <summary>The reading that PercentReading applies to, as last calculated.</summary>
        public double Reading = double.NaN;

        /// <summary>Name of the known value that the reading starts from.</summary>
        public string Left = "";

        /// <summary>"", "Plus (+)" or "Minus (-)": how Right combines with Left.</summary>
        public string Operator = "";

        /// <summary>Name of the known value combined with Left, or "".</summary>
        public string Right = "";

        /// <summary>
        /// Sets Reading to knowns[Left] combined by Operator with knowns[Right] when
        /// PercentReading is set, else NaN.
        /// </summary>
        public void CalculateReading(Hashtable knowns)
        {
            double reading = Known(knowns, Left);

            if (Operator == "Plus (+)")
            {
                reading += Known(knowns, Right);
            }
            else if (Operator == "Minus (-)")
            {
                reading -= Known(knowns, Right);
            }
            Reading = double.IsNaN(PercentReading) ? double.NaN : reading;
        }

        private static double Known(Hashtable knowns, string name)
        {
            object value = knowns[name];

            return value is double ? (double)value : double.NaN;
        }
    }

    /// <summary>
    /// An uncertainty budget: a named list of components.
    /// </summary>
    public class Uncertainty
    {
        private static readonly double[] Divisors = { 1.0, Math.Sqrt(3.0), Math.Sqrt(6.0), Math.Sqrt(2.0) };

        /// <summary>The name of the quantity.</summary>
        public string name = "";

        /// <summary>The components.</summary>
        public List<UncertaintyDataItem> Items = new List<UncertaintyDataItem>();

        /// <summary>
        /// Adds a component.
        /// </summary>
        public void Add(UncertaintyDataItem item)
        {
            Items.Add(item);
        }

        /// <summary>
        /// Returns the components (the list itself).
        /// </summary>
        public List<UncertaintyDataItem> GetList()
        {
            return Items;
        }

        /// <summary>
        /// Returns the number of components.
        /// </summary>
        public int Count()
        {
            return Items.Count;
        }

        /// <summary>
        /// Returns a budget named as a that holds the components of a and then of b.
        /// </summary>
        public static Uncertainty operator +(Uncertainty a, Uncertainty b)
        {
            Uncertainty sum = new Uncertainty();

            sum.name = a.name;
            sum.Items.AddRange(a.Items);
            sum.Items.AddRange(b.Items);
            return sum;
        }

        /// <summary>
        /// Returns the standard uncertainty of a component: its percent of reading, else its
        /// percent of full scale, else U; divided by K (Normal), √3 (Rectangular), √6
        /// (Triangular) or √2 (U-shaped).
        /// </summary>
        public static double StandardUncertainty(UncertaintyDataItem item, Hashtable knowns)
        {
            double u = item.U;

            item.CalculateReading(knowns);
            if (!double.IsNaN(item.PercentReading))
            {
                u = item.PercentReading / 100.0 * item.Reading;
            }
            else if (!double.IsNaN(item.FullScale))
            {
                u = item.U / 100.0 * item.FullScale;
            }
            return u / (item.DistributionType == UncertaintyDataItem.Distribution.Normal ? item.K : Divisors[(int)item.DistributionType]);
        }

        /// <summary>
        /// Returns the combined standard uncertainty: the root sum of squares of the components.
        /// </summary>
        public double GetCombinedUncertainty(Hashtable knowns)
        {
            double sum = 0.0;

            foreach (UncertaintyDataItem item in Items)
            {
                sum += Math.Pow(StandardUncertainty(item, knowns), 2.0);
            }
            return Math.Sqrt(sum);
        }

        /// <summary>
        /// Returns the effective degrees of freedom (Welch-Satterthwaite); infinity when no
        /// component has finite degrees of freedom.
        /// </summary>
        public double GetEffectiveDegreesOfFreedom(Hashtable knowns)
        {
            double sum = 0.0;

            foreach (UncertaintyDataItem item in Items)
            {
                sum += Math.Pow(StandardUncertainty(item, knowns), 4.0) / item.DOF;
            }
            return sum == 0.0 ? double.PositiveInfinity : Math.Pow(GetCombinedUncertainty(knowns), 4.0) / sum;
        }

        /// <summary>
        /// Returns the expanded uncertainty: k times the combined standard uncertainty.
        /// </summary>
        public double GetCombinedExpandedUncertainty(double k, Hashtable knowns)
        {
            return k * GetCombinedUncertainty(knowns);
        }
    }

    /// <summary>
    /// Coverage factors of the two-sided Student t distribution (the normal distribution at
    /// infinite degrees of freedom) and their confidence levels.
    /// </summary>
    public static class StudentT_Table
    {
        /// <summary>
        /// Returns k with a two-sided confidence of confidence at dof degrees of freedom.
        /// </summary>
        public static double GetCoverageFactor(double confidence, double dof)
        {
            return dof > 0.0 ? Bisection.Solve(k => GetConfidenceLevel(dof, k), confidence, 0.0, 1.0e4) : double.NaN;
        }

        /// <summary>
        /// Returns the two-sided confidence of the coverage factor k at dof degrees of freedom.
        /// </summary>
        public static double GetConfidenceLevel(double dof, double k)
        {
            if (dof > 1.0e6)
            {
                return 1.0 - Erfc(k / Math.Sqrt(2.0));
            }
            return 1.0 - IncompleteBeta(dof / 2.0, 0.5, dof / (dof + k * k));
        }

        /// <summary>
        /// The lowest confidence offered (k = 1 at infinite degrees of freedom).
        /// </summary>
        public static double MinConfidenceLevel()
        {
            return 0.6827;
        }

        /// <summary>
        /// The highest confidence offered (k = 3 at infinite degrees of freedom).
        /// </summary>
        public static double MaxConfidenceLevel()
        {
            return 0.9973;
        }

        // Complementary error function (Chebyshev fit, fractional error below 1.2e-7).
        private static double Erfc(double x)
        {
            double z = Math.Abs(x);
            double t = 1.0 / (1.0 + 0.5 * z);
            double y = t * Math.Exp(-z * z - 1.26551223 + t * (1.00002368 + t * (0.37409196 + t * (0.09678418 + t * (-0.18628806 + t * (0.27886807 + t * (-1.13520398 + t * (1.48851587 + t * (-0.82215223 + t * 0.17087277)))))))));

            return x >= 0.0 ? y : 2.0 - y;
        }

        // Regularized incomplete beta function I_x(a, b) by its continued fraction.
        private static double IncompleteBeta(double a, double b, double x)
        {
            if (x <= 0.0 || x >= 1.0)
            {
                return x <= 0.0 ? 0.0 : 1.0;
            }
            if (x > (a + 1.0) / (a + b + 2.0))
            {
                return 1.0 - IncompleteBeta(b, a, 1.0 - x);
            }

            double front = Math.Exp(LogGamma(a + b) - LogGamma(a) - LogGamma(b) + a * Math.Log(x) + b * Math.Log(1.0 - x)) / a;
            double c = 1.0;
            double d = 1.0 / Math.Max(1.0 - (a + b) * x / (a + 1.0), 1.0e-300);
            double f = d;

            for (int m = 1; m < 20000; m++)
            {
                for (int odd = 0; odd < 2; odd++)
                {
                    double n = odd == 0 ? m * (b - m) * x / ((a + 2 * m - 1) * (a + 2 * m)) : -(a + m) * (a + b + m) * x / ((a + 2 * m) * (a + 2 * m + 1));

                    d = 1.0 + n * d;
                    d = 1.0 / (Math.Abs(d) < 1.0e-300 ? 1.0e-300 : d);
                    c = 1.0 + n / c;
                    c = Math.Abs(c) < 1.0e-300 ? 1.0e-300 : c;
                    f *= d * c;
                }
                if (Math.Abs(d * c - 1.0) < 1.0e-15)
                {
                    break;
                }
            }
            return front * f;
        }

        // ln Γ(x) for x > 0 (Lanczos).
        private static double LogGamma(double x)
        {
            double[] g = { 76.18009172947146, -86.50532032941677, 24.01409824083091, -1.231739572450155, 0.1208650973866179e-2, -0.5395239384953e-5 };
            double sum = 1.000000000190015;

            for (int i = 0; i < g.Length; i++)
            {
                sum += g[i] / (x + 1 + i);
            }
            return (x + 0.5) * Math.Log(x + 5.5) - (x + 5.5) + Math.Log(2.5066282746310005 * sum / x);
        }
    }

    /// <summary>
    /// An uncertainty budget on its own, saved as a *.ws file.
    /// </summary>
    public class Worksheet
    {
        /// <summary>The budgets, summed into one.</summary>
        public List<Uncertainty> U = new List<Uncertainty>();

        /// <summary>The confidence level of the expanded uncertainty.</summary>
        public double Confidence = 0.9545;

        /// <summary>The user's notes.</summary>
        public string Notes = "";
    }
}
