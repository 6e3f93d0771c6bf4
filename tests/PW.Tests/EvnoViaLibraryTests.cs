/*
 * Checks rules of the EvnoVia library through its public types. A loopback TCP responder answers
 * query lines so that CCommTarget.ExecIDN can run against it, and the other tests set values on
 * measurement items and setting objects and then read back what they hold. Each responder accepts
 * connections on its own background thread, and the test must stop it in a finally block so that
 * its accept loop ends. Every test builds its own objects, so the tests share no state.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using EvnoVia;
using Xunit;

namespace PW.Tests
{
    /// <summary>Library rules of EvnoVia that the program's connect and setting jobs run through.</summary>
    public class EvnoViaLibraryTests
    {
        /// <summary>
        /// Answers each query line of every connection on a free loopback port: "*IDN?" with idn,
        /// any other query with "0".
        /// </summary>
        private static TcpListener StartIdnResponder(string idn, out int port)
        {
            // Port 0 lets the operating system pick a free port, and the chosen number is read
            // back from LocalEndpoint once Start has bound it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The accept loop runs on a background thread, so it cannot keep the test process
            // alive. Connections are served one at a time: the next one is accepted only after the
            // current client closes its side and ReadLine returns null.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (var reader = new StreamReader(client.GetStream()))
                        using (var writer = new StreamWriter(client.GetStream()) { NewLine = "\r\n", AutoFlush = true })
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                // Lines without a question mark get no reply, so a client must not
                                // wait for one after sending them.
                                if (line.Contains("?"))
                                    writer.WriteLine(line.StartsWith("*IDN?") ? idn : "0");
                            }
                        }
                    }
                }
                catch (Exception) { }   // listener stopped
            }) { IsBackground = true }.Start();
            // Stopping the returned listener makes AcceptTcpClient throw, and the catch swallows
            // that to end the thread.
            return listener;
        }

        // PW6001 and 3390 answer maker, model, serial, firmware; the others maker, model,
        // option, firmware, serial.
        [Theory]
        [InlineData("BRILAVEL,PW6001,123456789,V1.02", "PW6001", "", "V1.02", "123456789")]
        [InlineData("BRILAVEL,PW3336,1,V2.10,987654321", "PW3336", "1", "V2.10", "987654321")]
        public void ExecIdn_SplitsTheReplyIntoIdnData(string reply, string model, string option, string version, string serial)
        {
            int port;
            TcpListener responder = StartIdnResponder(reply, out port);
            // The finally block stops the responder even when an assertion fails.
            try
            {
                // As the connect dialog checks a LAN target.
                var target = new CCommTarget();
                target.SetLanIf("127.0.0.1", port);
                Assert.True(target.ExecIDN());
                // Traced with the second data row, BRILAVEL,PW3336,1,V2.10,987654321 splits into
                // option 1, firmware V2.10 and serial 987654321. The first row has no option
                // field, so OptionString is expected to be empty.
                Assert.Equal("BRILAVEL", target.m_IdnData.Maker);
                Assert.Equal(model, target.m_IdnData.ModelName);
                Assert.Equal(option, target.m_IdnData.OptionString);
                Assert.Equal(version, target.m_IdnData.FarmVersion);
                Assert.Equal(serial, target.m_IdnData.SerialNo);
            }
            finally
            {
                responder.Stop();
            }
        }

        [Fact]
        public void IsRangeIn_BothBoundsInclusive_ChannelsZeroToThreeAreNormChannels()
        {
            var item = new CMeasItem3390Norm("Urms", "V", "Urms", CMeasItem3390.CH_ATTR.CH_ATTR_ALL, 0);
            var param = new C3390.MeasItemParam3390(false);
            // Expected bits: channel 0 sets bit 0 and channel 3 sets bit 3 of norm[0], so 0x01 |
            // 0x08 = 0x09. Channel 4 lies past the inclusive 0..3 norm range and lands as bit 0 of
            // sum[0].
            foreach (int ch in new[] { 0, 3, 4 })
            {
                item.m_ChTypeOrd[ch].GetAttr(0).m_OutputFlag = 1;
                Assert.Equal(1, item.RegistMeasItemParam(param, ch));
            }
            Assert.Equal(0x09, param.norm[0]);     // ch 0 and ch 3
            Assert.Equal(0x01, param.sum[0]);      // ch 4 is the first sum channel
        }

        [Fact]
        public void DateTimeSetting_ClampsEachFieldIntoItsRange()
        {
            // Default year range 2010..2077.
            var clock = new CSettingDateTime("Clock", ":CLOC", ":CLOCK", new DateTime(2020, 6, 15, 12, 30, 0));
            // Each of year, month, day, hour and minute is clamped on its own: 2100 becomes 2077,
            // 13 becomes 12, 24 becomes 23 and 60 becomes 59, while day 1 stays.
            clock.SetValue(0, 0, new[] { "2100,13,1,24,60" });
            Assert.Equal("2077,12,1,23,59", clock.GetSettingString());
            // On the low side, year 2000 rises to 2010 and month 0 rises to 1. Day, hour and
            // minute are already within range and stay.
            clock.SetValue(0, 0, new[] { "2000,0,1,0,0" });
            Assert.Equal("2010,1,1,0,0", clock.GetSettingString());
        }

        [Fact]
        public void VtRatioSetting_DecimalPlacesFollowTheValueJustSet()
        {
            // The 3332 shows 3 places below 10, 2 below 100 and 1 from 100 up.
            var vt = new CSettingVT("VT", ":SCAL:VT", ":SCALE:VT", 1);
            // The comm target is set before SetValue because the place count depends on it. 500 is
            // 100 or more, so one place is expected.
            vt.SetCommTarget(new C3332());
            vt.SetValue(0, 0, new[] { "500" });
            Assert.Equal(1, ((NumericUpDown)vt.m_Controls[0]).DecimalPlaces);
        }

        [Fact]
        public void SaveFlag_OnAChannelTheItemLacks_GoesOnItsFirstChannel()
        {
            // With CH_ATTR_CH2_3, channel index 0 is not one of the item's channels. The save flag
            // set there is expected on index 1, and index 0 stays unchecked.
            var item = new CMeasItemPw333x("U", "V", "U", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH2_3);
            item.SetSaveSetting(CheckState.Checked, 0, 0);
            Assert.Equal(CheckState.Checked, item.GetSaveSetting(1, 0));
            Assert.Equal(CheckState.Unchecked, item.GetSaveSetting(0, 0));
        }

        [Fact]
        public void RestorSetting_FromAnOriginalWithFewerTypes_RestoresTheTypesItHas()
        {
            // The last constructor argument is 1 here and 2 for item. RestorSetting is expected to
            // bring back type 0, which is the type both items have.
            var original = new CMeasItem(1, "U", "V", "U", 1, 1);
            original.SetSaveSetting(CheckState.Checked, 0, 0);
            var item = new CMeasItem(1, "U", "V", "U", 1, 2);
            item.RestorSetting(original);
            Assert.Equal(CheckState.Checked, item.GetSaveSetting(0, 0));
        }
    }
}
