using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvnoVia;
using PowerMeterStandIn;
using PW_PowerMeasurementSoftware.Entity.CONST;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Properties;
using PW_PowerMeasurementSoftware.Service.Logic;
using Xunit;
using MainWindow = global::PW_PowerMeasurementSoftware.PW_PowerMeasurementSoftware;

namespace PW.Tests
{
    /// <summary>
    /// The main window, started with a meter registered as the connect dialog leaves it, shows live
    /// readings of the stand-in meter, and its Start/Stop button runs a test and stops it by hand; Yes on the
    /// time-limit prompt runs the test with the limit the ticked algorithms need.
    /// </summary>
    [Collection("Windows")]
    public class MainWindowTestRunTests
    {
        static T Field<T>(MainWindow form, string name)
        {
            return (T)typeof(MainWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Lets the window's messages run until done() holds, at most 30 s.</summary>
        static bool PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Starts the stand-in meter with a steady 1.5 W reading, registers it as the connect dialog leaves it,
        /// opens the main window, waits for a live reading, runs body and closes the window.
        /// </summary>
        static void RunWithMainWindow(Action<MainWindow, MeasurementService, Button> body)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "230.00 0.012500 1.5000 0.5217 50.000 1.414 2.500 0.50\n");
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var meter = new StandInMeter(file, port);
            meter.Start();
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pw_run_" + Guid.NewGuid().ToString("N"))).FullName;
            CCommTargets savedTargets = Settings.Default.ConnectTargets;
            long lower = MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit, upper = MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit;
            var errors = new List<Exception>();
            ThreadExceptionEventHandler record = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += record;
            MainWindow form = null;
            try
            {
                // The LAN tab's check of the connect dialog; the registered meter is read back at start-up (LoadSetting).
                var checkedTarget = new CCommTarget();
                checkedTarget.SetLanIf("127.0.0.1", port);
                Assert.True(checkedTarget.ExecIDN());
                var targets = new CCommTargets(1);
                targets.SetTarget(0, checkedTarget);
                Settings.Default.ConnectTargets = targets;
                // A start after the first: the first one's settings upgrade would drop the meter registered here.
                Settings.Default.IsUpgrade = true;

                form = new MainWindow();
                form.Show();
                MeasurementService service = Field<MeasurementService>(form, "m_MeasurementService");
                CCommTarget target = Field<CCommTargets>(form, "m_CommSaveTargets").GetTarget(0);
                Assert.IsType<CPw3335>(target);
                Assert.NotEmpty(Field<ComboBox>(form, "cmbbxIRange").Items);

                // A live reading arrives with auto update on.
                Assert.True(PumpUntil(() => service.bAutoUpdate && target.IEC62301Data.m_TestTargetData.m_Power.GetMeasValue(0, 0) == 1.5));

                body(form, service, Field<Button>(form, "btnTestControl"));
                Assert.Empty(errors);
            }
            finally
            {
                if (form != null)
                {
                    Field<Button>(form, "btnClose").PerformClick();
                    form.Dispose();
                }
                Application.ThreadException -= record;
                Settings.Default.ConnectTargets = savedTargets;
                Settings.Default.Save();
                MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit = lower;
                MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit = upper;
                Environment.CurrentDirectory = cwd;
                meter.Stop();
                File.Delete(file);
            }
        }

        [Fact]
        public void MainWindow_StartsATestWithReadingsAndStopsItByHand()
        {
            RunWithMainWindow((form, service, btnTestControl) =>
            {
                // Manual stop: no time limit question. Start, readings are collected, then Stop.
                Field<ComboBox>(form, "cmbbxTestStopMethod").SelectedIndex = (int)EmMeasurement.TEST_STOPMETHOD.StopConditionManual;
                btnTestControl.PerformClick();
                Assert.Equal(Resources.IDS_STOP, btnTestControl.Tag);
                Assert.True(PumpUntil(() => service.MeasurementInformationList.MeasurementInformationList.Count >= 3));
                Assert.Contains(service.StatusExamination, new[] { EmMeasurement.STS_EXAMINATION.WARMUP, EmMeasurement.STS_EXAMINATION.MEASURE });
                Assert.Equal(1.5, service.MeasurementInformationList.MeasurementInformationList[0].Power, 6);

                long before = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                btnTestControl.PerformClick();
                Assert.Equal(EmMeasurement.STS_EXAMINATION.SUSPEND, service.StatusExamination);
                Assert.InRange(service.MeasureEndTime, before, DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                Assert.Equal(Resources.IDS_START, btnTestControl.Tag);
                Assert.True(Field<GroupBox>(form, "grpbxPowerMeter").Enabled);
                Assert.True(Field<Button>(form, "btnClose").Enabled);
            });
        }

        [Fact]
        public void MainWindow_YesOnTheTimeLimitPromptRunsTheTestWithTheTimeTheAlgorithmsNeed()
        {
            RunWithMainWindow((form, service, btnTestControl) =>
            {
                // Automatic stop with SAE alone (list index 4) and a 0:15:00 limit, shorter than SAE needs.
                Field<ComboBox>(form, "cmbbxTestStopMethod").SelectedIndex = 0;
                CheckedListBox algorithms = Field<CheckedListBox>(form, "checkedListBox1");
                for (int i = 0; i < algorithms.Items.Count; i++)
                {
                    algorithms.SetItemChecked(i, i == 4);
                }
                NumericUpDown h = Field<NumericUpDown>(form, "numUDMeasTimeLimit_H"), m = Field<NumericUpDown>(form, "numUDMeasTimeLimit_M"), sec = Field<NumericUpDown>(form, "numUDMeasTimeLimit_sec");
                m.Value = 15;
                h.Value = 0;
                sec.Value = 0;

                // Answers the prompt with Yes.
                var answer = new System.Windows.Forms.Timer { Interval = 100 };
                bool asked = false;
                answer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f != form && f.Modal)
                        {
                            asked = true;
                            f.DialogResult = DialogResult.Yes;
                            break;
                        }
                    }
                };
                answer.Start();
                btnTestControl.PerformClick();
                answer.Dispose();

                TimeSpan needed = service.GetTotalTime_Max();
                Assert.True(asked);
                Assert.True(needed > new TimeSpan(0, 15, 0));
                Assert.Equal(Resources.IDS_STOP, btnTestControl.Tag);
                Assert.Equal(new[] { (decimal)(int)needed.TotalHours, needed.Minutes, needed.Seconds }, new[] { h.Value, m.Value, sec.Value });
                Assert.Equal((long)needed.TotalSeconds, (long)service.m_ConditionSetting.Cond.MEASURE_MAXTIME);

                btnTestControl.PerformClick();
                Assert.Equal(EmMeasurement.STS_EXAMINATION.SUSPEND, service.StatusExamination);
            });
        }
    }
}
