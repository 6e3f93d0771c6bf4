using System;
using System.IO;
using EvnoVia;
using PowerMeterStandIn;
using Xunit;

namespace PW.Tests
{
    /// <summary>
    /// A CPw3335 target sets up the IEC 62301 test on the stand-in meter and fills
    /// MeasDataForIEC62301 from its ":MEAS:NORM:VALUE2?" replies.
    /// </summary>
    public class Iec62301Tests
    {
        /// <summary>Starts the stand-in meter on a free port, replaying the given readings.</summary>
        private static StandInMeter StartMeter(string[] readings, out int port)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, readings);
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var meter = new StandInMeter(file, port);
            meter.Start();
            return meter;
        }

        /// <summary>A CPw3335 made as the program makes it: copied from a target set to an interface.</summary>
        private static CPw3335 Connect(Action<CCommTarget> set_if)
        {
            var generic = new CCommTarget();
            set_if(generic);
            return new CPw3335(generic);
        }

        [Fact]
        public void Lan_ErrorFlagsAndUncertaintyVerdict()
        {
            int port;
            // U I P PF f Ucf Icf Uthd on the default 150 V x 1 A range; the last line carries the
            // current range-over bit (STATUS_MAXMIN is hexadecimal).
            StandInMeter meter = StartMeter(new[]
            {
                "100 0.9 85.5 0.95 50 1.41 1.5 0.5",
                "140 1.2 168 1 50 1.41 1.5 0.5",
                "100 0.01 0.3 0.3 50 1.41 1.5 0.5",
                "100 0.9 85.5 0.95 50 1.41 1.5 0.5 STATUS_MAXMIN=1000",
            }, out port);
            try
            {
                CPw3335 target = Connect(t => t.SetLanIf("127.0.0.1", port));
                Assert.True(target.SetUpIEC62301Test(50));
                MeasDataForIEC62301 data = target.IEC62301Data;

                // 85.5 W: the meter's uncertainty is well within 2 % of the reading.
                target.UpdateMeasValueForIec62301(IEC62301MEAS_DATA_PATTERN.NORMAL, 1);
                Assert.Equal(85.5M * 0.02M, data.m_UncertaintyData.Upermitted);
                Assert.True(data.m_UncertaintyData.Acceptable);
                Assert.Equal(MeasDataForIEC62301.MEAS_ERR.NONE, data.m_MeasError);

                // 168 W is above the 150 W range product: the over-100 band keeps the reading
                // term in the same scale as the 50-to-100 band (at least 0.1 % of the reading).
                target.UpdateMeasValueForIec62301(IEC62301MEAS_DATA_PATTERN.NORMAL, 1);
                Assert.True(data.m_UncertaintyData.Ue > 2M * 0.001M * 168M / 1.7321M);

                // 0.3 W: the full-scale part alone exceeds the 0.01 W permitted below 0.5 W.
                target.UpdateMeasValueForIec62301(IEC62301MEAS_DATA_PATTERN.NORMAL, 1);
                Assert.Equal(0.01M, data.m_UncertaintyData.Upermitted);
                Assert.True(data.m_UncertaintyData.Ue > 0.01M);
                Assert.False(data.m_UncertaintyData.Acceptable);
                Assert.Equal(MeasureError.ERROR_DATA, data.m_MeasError);
                Assert.Equal(0x40000000, (int)data.m_MeasError & 0x40000000);

                target.UpdateMeasValueForIec62301(IEC62301MEAS_DATA_PATTERN.NORMAL, 1);
                Assert.Equal(MeasureError.RANGE_OVER_I, data.m_MeasError);
            }
            finally
            {
                meter.Stop();
            }
        }

        [Fact]
        public void Gpib_ReachesMeterThroughStandInDriver()
        {
            int port;
            StandInMeter meter = StartMeter(new[] { "100 0.9 85.5 0.95 50 1.41 1.5 0.5" }, out port);
            try
            {
                Environment.SetEnvironmentVariable("NI4882_STANDIN_HOST", "127.0.0.1:" + port);
                CPw3335 target = Connect(t => t.SetGpibIf("0", "1"));
                Assert.Equal("GPIB", target.GetIfOptionString("TYPE"));
                Assert.StartsWith("PW3335", target.m_IdnData.ModelName);
            }
            finally
            {
                Environment.SetEnvironmentVariable("NI4882_STANDIN_HOST", null);
                meter.Stop();
            }
        }
    }
}
