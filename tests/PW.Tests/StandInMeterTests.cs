using System.IO;
using System.Net;
using System.Net.Sockets;
using EvnoVia;
using PowerMeterStandIn;
using Xunit;

namespace PW.Tests
{
    /// <summary>
    /// The program's own PW3335 code, connected as the connect dialog's LAN tab connects, reads
    /// the values of a readings file from the stand-in meter.
    /// </summary>
    public class StandInMeterTests
    {
        [Fact]
        public void Pw3335_OverLan_ReadsTheReadingsFile()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[]
            {
                "# U I P PF f Ucf Icf Uthd",
                "230.0 0.0125 1.5 0.5217 50.0 1.414 2.5 0.5 P_MAX=1.52 P_MIN=1.48",
                "229.0 0.0200 2.0 0.4367 49.9 1.420 2.0 0.6",
            });
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var meter = new StandInMeter(file, port);
            meter.Start();
            try
            {
                // AddDlgForPMS.do_check on the LAN tab, then the model chosen from the *IDN? reply.
                var checkedTarget = new CCommTarget();
                checkedTarget.SetLanIf("127.0.0.1", port);
                Assert.True(checkedTarget.ExecIDN());
                CPw3335 target = Assert.IsType<CPw3335>(
                    global::PW_PowerMeasurementSoftware.PW_PowerMeasurementSoftware.CreateCommTargetLookModel(checkedTarget));
                MeasDataForIEC62301 data = target.IEC62301Data;

                Assert.True(target.SetUpIEC62301Test(50));
                target.UpdateMeasValueForIec62301();
                // Index 0 is the reading itself; indices 1 and 2 take the first line's P_MAX=1.52
                // and P_MIN=1.48.
                Assert.Equal(1.5, data.m_TestTargetData.m_Power.GetMeasValue(0, 0), 6);
                Assert.Equal(1.52, data.m_TestTargetData.m_Power.GetMeasValue(0, 1), 6);
                Assert.Equal(1.48, data.m_TestTargetData.m_Power.GetMeasValue(0, 2), 6);
                // 230.0 V × 0.0125 A = 2.875 VA.
                Assert.Equal(2.875, data.m_TestTargetData.m_VA.GetMeasValue(0, 0), 6);      // U * I
                // 2.5 × 0.0125 A = 0.03125 A.
                Assert.Equal(0.03125, data.m_TestTargetData.m_Ipk.GetMeasValue(0, 0), 6);   // Icf * I
                Assert.Equal(150M, data.m_UrangeValue);
                Assert.Equal(1M, data.m_IrangeValue);

                // Integration runs from START (SetIntegState waits 850 ms); the last line is held.
                Assert.True(target.SetIntegState(CCommTarget.INTEG_STATE.START));
                target.UpdateMeasValueForIec62301();
                // The second update reaches the file's second line, and it stays there from then
                // on.
                target.UpdateMeasValueForIec62301();
                Assert.Equal(229.0, data.m_PowerSourceData.m_Voltage.GetMeasValue(0, 0), 6);
                Assert.Equal(49.9, data.m_PowerSourceData.m_FreqU.GetMeasValue(0, 0), 6);
                Assert.Equal(0.6, data.m_PowerSourceData.m_ThdU.GetMeasValue(0, 0), 6);
                // Index 1 now reads 2.0, the second line's power.
                Assert.Equal(2.0, data.m_TestTargetData.m_Power.GetMeasValue(0, 1), 6);
                // The lower bound is 1.5 W over the 0.85 s wait (about 0.000354 Wh). The upper
                // bound is 2.0 W for 10 s (about 0.00556 Wh).
                Assert.InRange(data.m_TestTargetData.m_Wh.GetMeasValue(0, 0), 1.5 * 0.85 / 3600, 2.0 * 10 / 3600);
            }
            finally
            {
                meter.Stop();
                File.Delete(file);
            }
        }
    }
}
