using System.Linq;
using EvnoVia;
using Xunit;

namespace PW.Tests
{
    /// <summary>Measurement items of a PW6001 target as its construction builds them (BuildMeasItemData).</summary>
    public class Pw6001MeasItemTests
    {
        [Fact]
        public void BuildMeasItemData_GivesSumAndUdfChannels()
        {
            var pw6001 = new CPw6001();
            // Urms: six channels and six sums.
            Assert.Equal(12, pw6001.m_MeasItems[0][0].m_ChNum);
            // UDF1-4 ... UDF13-16: four functions each, every one takes its value.
            var udfs = pw6001.m_MeasItems.SelectMany(grp => grp).OfType<CMeasItemPw6001UDF>().ToList();
            Assert.NotEmpty(udfs);
            foreach (var udf in udfs)
            {
                Assert.Equal(4, udf.m_ChNum);
                for (int ch = 0; ch < udf.m_ChNum; ch++)
                {
                    udf.SetMeasValueString("+1.5000E+00", ch, 0, 0);
                }
            }
        }
    }
}
