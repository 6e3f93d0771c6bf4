/*
 * Static helpers that choose a CSV delimiter from the user's culture and turn strings into numbers
 * and DateTime values using the invariant culture, so '.' is always the decimal point whatever the
 * user's settings. Each parse method hands its arguments to the matching .NET Parse or TryParse
 * overload. The Try forms return false and a zero or default result on null, malformed or
 * out-of-range text, while the Parse forms throw instead.
 */
using System;
using System.Globalization;

namespace EvnoVia
{
    /// <summary>
    /// 数値文字列ヘルパークラス
    /// </summary>
    public class NumStringUtility
    {
        /// <summary>
        /// Returns ';' whenever the current culture's currency decimal separator is anything but
        /// '.'; for example ',' gives ';', so a culture-formatted value such as 1,5 is not split
        /// into two fields. Otherwise it returns ','.
        /// </summary>
        public static string GetCsvDelim()
        {
            string csv_delim = ",";

            if(GetDecimalSeparator() != ".")
            {
                csv_delim = ";";
            }

            return csv_delim;           
        }
        public static string GetDecimalSeparator()
        {
            // Reads CultureInfo.CurrentCulture, so the result follows any change to the thread
            // culture.
            return CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
        }
        
        /// <summary>
        /// NumberStyles.Integer allows surrounding whitespace and a leading sign but no thousands
        /// separator, so " 42 " parses while "1,000" fails, and "256" overflows a byte and returns
        /// false.
        /// </summary>
        public static bool TryParseByteByInvariantCulture(string s, out byte result, NumberStyles number_style = NumberStyles.Integer)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return byte.TryParse(s, number_style, format, out result);
        }
        public static bool TryParseIntByInvariantCulture(string s, out int result, NumberStyles number_style = NumberStyles.Integer)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return int.TryParse(s, number_style, format, out result);
        }
        public static bool TryParseLongByInvariantCulture(string s, out long result, NumberStyles number_style = NumberStyles.Integer)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return long.TryParse(s, number_style, format, out result);
        }
        /// <summary>
        /// The default styles accept a thousands separator and an exponent, so "1,234.5" gives
        /// 1234.5 and "-1.5e3" gives -1500.
        /// </summary>
        public static bool TryParseDoubleByInvariantCulture(string s, out double result
                                        , NumberStyles number_style = NumberStyles.AllowLeadingWhite
                                                      | NumberStyles.AllowTrailingWhite
                                                      | NumberStyles.AllowLeadingSign
                                                      | NumberStyles.AllowDecimalPoint
                                                      | NumberStyles.AllowThousands
                                                      | NumberStyles.AllowExponent)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return double.TryParse(s, number_style, format, out result);
        }
        /// <summary>
        /// Uses the same default styles as the Try form but throws instead of returning false:
        /// FormatException on malformed text and ArgumentNullException on null.
        /// </summary>
        public static double ParseDoubleByInvariantCulture(string s, NumberStyles number_style = NumberStyles.AllowLeadingWhite
                                                      | NumberStyles.AllowTrailingWhite
                                                      | NumberStyles.AllowLeadingSign
                                                      | NumberStyles.AllowDecimalPoint
                                                      | NumberStyles.AllowThousands
                                                      | NumberStyles.AllowExponent)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return double.Parse(s, number_style, format);
        }
        /// <summary>
        /// NumberStyles.Number allows a decimal point, thousands separators and a leading or
        /// trailing sign but no exponent, so "1e3" fails here even though the double helpers accept
        /// it.
        /// </summary>
        public static bool TryParseFloatByInvariantCulture(string s, out float result
                                                        , NumberStyles number_style = NumberStyles.Number)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return float.TryParse(s, number_style, format, out result);
        }
        public static bool TryParseDecimalByInvariantCulture(string s, out decimal result
                                                        , NumberStyles number_style = NumberStyles.Number)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return decimal.TryParse(s, number_style, format, out result);
        }
        public static int ParseIntByInvariantCulture(string s, NumberStyles number_style = NumberStyles.Integer)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return int.Parse(s, number_style, format);
        }

        /// <summary>
        /// Integer style still accepts a sign, so "-1" passes the format check and then throws
        /// OverflowException because a uint cannot hold it.
        /// </summary>
        public static uint ParseUIntByInvariantCulture(string s, NumberStyles number_style = NumberStyles.Integer)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return uint.Parse(s, number_style, format);
        }
        public static decimal ParseDecimalByInvariantCulture(string s, NumberStyles number_style = NumberStyles.Number)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return decimal.Parse(s, number_style, format);
        }

        /// <summary>
        /// Slash-separated numeric dates are read in invariant-culture order, month before day.
        /// Throws FormatException when the text is not a recognizable date.
        /// </summary>
        public static DateTime ParseDateTimeByInvariantCulture(string s, DateTimeStyles dt_style = DateTimeStyles.None)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return DateTime.Parse(s, format, dt_style );
        }
        public static bool TryParseDateTimeByInvariantCulture(string s, out DateTime result, DateTimeStyles dt_style = DateTimeStyles.None)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            return DateTime.TryParse(s, format, dt_style, out result);
        }

    }

}
