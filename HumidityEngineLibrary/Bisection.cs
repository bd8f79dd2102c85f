using System;

namespace HumidityEngineLibrary
{
    /// <summary>
    /// Solves g(x) = target for a monotonic g by bisection.
    /// </summary>
    internal static class Bisection
    {
        /// <summary>
        /// Returns x in lo..hi with g(x) = target, or NaN when target lies outside g(lo)..g(hi)
        /// (beyond a rounding slack, within which the nearer end is returned).
        /// </summary>
        internal static double Solve(Func<double, double> g, double target, double lo, double hi)
        {
            double gLo = g(lo);
            double gHi = g(hi);
            bool rising = gHi > gLo;
            double slack = 1.0e-9 * Math.Max(Math.Abs(gLo), Math.Abs(gHi));

            if (!(Math.Min(gLo, gHi) - slack <= target && target <= Math.Max(gLo, gHi) + slack))
            {
                return double.NaN;
            }

            for (int i = 0; i < 200 && hi - lo > 1.0e-14 * Math.Abs(hi + lo); i++)
            {
                double mid = 0.5 * (lo + hi);

                if ((g(mid) < target) == rising)
                {
                    lo = mid;
                }
                else
                {
                    hi = mid;
                }
            }
            return 0.5 * (lo + hi);
        }
    }
}
