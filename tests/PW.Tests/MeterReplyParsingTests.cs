/*
 * Feeds single reply tokens to Exp3Value and a range string to NumStringUtility, then checks the
 * parsed numbers. Exponent forms and k/m unit suffixes give plain values, and over-range markers
 * give NaN. Range parsing accepts surrounding spaces but rejects exponent notation.
 */
using System.Globalization;
using EvnoVia;
using Xunit;

namespace PW.Tests
{
    /// <summary>Reply tokens of a meter's measurement reply as the library parses them.</summary>
    public class MeterReplyParsingTests
    {
        [Theory]
        [InlineData("+2.2998E+02", 229.98)]
        [InlineData("+512.30E-3", 0.5123)]
        [InlineData("1.5kW", 1500.0)]
        [InlineData("12.3mW", 0.0123)]
        [InlineData("5", 5.0)]
        public void Exp3Value_ParsesReplyTokens(string token, double expected)
        {
            var value = new Exp3Value();
            Assert.True(value.SetValue(token));
            // Compared to 9 decimal places, so binary rounding of values such as 0.0123 does not
            // fail the check.
            Assert.Equal(expected, value.GetValue(), 9);
        }

        [Theory]
        [InlineData("+o.r")]
        [InlineData("-----")]
        public void Exp3Value_OverRangeMarkersAreNaN(string token)
        {
            var value = new Exp3Value();
            // SetValue's return value is not checked for these markers; only the NaN from GetValue
            // is.
            value.SetValue(token);
            Assert.True(double.IsNaN(value.GetValue()));
        }

        [Fact]
        public void NumStringUtility_RangeIsPlainDecimalOnly()
        {
            decimal range;
            Assert.True(NumStringUtility.TryParseDecimalByInvariantCulture(" 300 ", out range, NumberStyles.Number));
            Assert.Equal(300m, range);
            Assert.False(NumStringUtility.TryParseDecimalByInvariantCulture("1.0E+0", out range, NumberStyles.Number));
        }
    }
}
