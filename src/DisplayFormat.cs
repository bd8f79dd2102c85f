using System;
using System.Collections.Generic;

namespace HumiCalc
{
    /// <summary>
    /// Summary description for DisplayFormat.
    /// </summary>
    public class DisplayFormat
    {
        /// <summary>
        /// Returns a string in a format for displaying uncertainty.
        /// </summary>
        public static string FormatUncertainty(object entry, int numberOfDigits, int numberOfTrailingZeros)
        {
            // Uncertainty is shown as a magnitude, so the sign is dropped before formatting and
            // replaced by "±".
            double number = Math.Abs((double)entry);
            string format = Format(number, numberOfDigits, numberOfTrailingZeros);
            // Infinity and NaN keep their plain text with no "±" prefix.
            if (!double.IsInfinity(number) && !double.IsNaN(number))
            {
                format = "±" + format;
            }
            return format;
        }

        /// <summary>
        /// Returns a string in a format for displaying error.
        /// </summary>
        public static string FormatError(object entry, int numberOfDigits, int numberOfTrailingZeros)
        {
            // Throws InvalidCastException unless entry is a boxed double.
            double value = (double)entry;
            double number = Math.Abs(value);
            string format = Format(number, numberOfDigits, numberOfTrailingZeros);

            // The sign is written explicitly: positive errors and zero get "+", negative get "-".
            // Infinity and NaN get no prefix.
            if (!double.IsInfinity(value) && !double.IsNaN(value))
                if (value < 0)
                {
                    format = "-" + format;
                }
                else
                {
                    format = "+" + format;
                }

            return format;
        }

        /// <summary>
        /// Returns a string in a format for displaying a general value.
        /// </summary>
        public static string FormatValue(object entry, int numberOfDigits)
        {
            // One trailing zero is forced, so 5 with 4 digits shows as "5.0".
            return Format((double)entry, numberOfDigits, 1);
        }

        /// <summary>
        /// Returns a string containing the File Name of full directory path.
        /// </summary>
        public static string FormatFileName(string path)
        {
            // With no backslash LastIndexOf returns -1, and the whole string is returned
            // unchanged.
            int lastSlash = path.LastIndexOf('\\');
            return path.Remove(0, lastSlash + 1);
        }

        /// <summary>
        /// Returns a string containing the File Name (without extension) of full directory path.
        /// </summary>
        public static string FormatFileNameNoExtension(string path)
        {
            string file = FormatFileName(path);
            int lastPeriod = file.LastIndexOf('.');
            if (lastPeriod < 0)
                return file;
            return file.Remove(lastPeriod, file.Length - lastPeriod);
        }

        /// <summary>
        /// Returns a string containing the Directory of a full directory path (without the File Name).
        /// </summary>
        public static string FormatDirectory(string path)
        {
            string file = FormatFileName(path);
            // Keeps the trailing backslash, so "C:\a\b.txt" gives "C:\a\".
            return path.Substring(0, path.Length - file.Length);
        }


        /// <summary>
        /// Returns a formatted string version of a given value.
        /// </summary>
        private static string Format(double value, int numberOfDigits, int numberOfTrailingZeros)
        {
            string format;

            double val = Math.Abs(value);

            if (value != 0)
            {
                // Too large, too small, or under 1e-6 switches to scientific notation. Example
                // with 4 digits: values above 9999 or below 0.001 use "E0". Zero always uses fixed
                // notation.
                if (val > (Math.Pow(10.0, numberOfDigits) - 1) ||
                    val < Math.Pow(10.0, 1 - numberOfDigits) ||
                    val < Math.Pow(10.0, -6))
                {
                    // The exponent format gets numberOfDigits - 6 decimals, and none at 6 digits
                    // or fewer; 8 digits gives "E2".
                    int numberOfExponentDecimals = numberOfDigits - 6;

                    if (numberOfDigits <= 6)
                        numberOfExponentDecimals = 0;

                    format = "E"
                             + numberOfExponentDecimals;
                    return value.ToString(format);
                }
            }

            string formatNumber = "";
            string formatDecimal = "";

            int numberOfDigitsUsed = 0;

            int numberOfDigitsLeft = numberOfDigits;

            bool conditionMet = false;

            long integerPart = (long)val;

            // Counts integer digits of val; values below 1 count 0 digits, yet one "0" is still
            // written below.
            do
            {
                if (integerPart > 0)
                {
                    integerPart = (long)(integerPart / 10.0);
                    numberOfDigitsUsed++;
                }
                else
                {
                    conditionMet = true;
                }
            } while (!conditionMet);

            for (int i = 0; i < numberOfDigitsUsed - 1; i++)
            {
                formatNumber = formatNumber + "0";
                numberOfDigitsLeft--;
            }

            formatNumber = formatNumber + "0";
            numberOfDigitsLeft--;

            // The remaining digits become decimals: the first numberOfTrailingZeros are forced
            // "0", the rest optional "#". Example: 12.5 with 5 digits and 1 zero gives "00.0##"
            // and prints "12.5".
            for (int i = 0; i < numberOfDigitsLeft; i++)
            {
                if (i == 0)
                {
                    formatDecimal = formatDecimal + ".";
                }
                if (i < numberOfTrailingZeros)
                {
                    formatDecimal = formatDecimal + "0";
                }
                else
                {
                    formatDecimal = formatDecimal + "#";
                }
            }

            format = formatNumber + formatDecimal;

            return value.ToString(format);
        }

    }
}
