/*
 * Drives MeasurementService through whole test runs without a window or a meter. Start builds a
 * condition setting with at most one end algorithm and performs the start steps. Run makes one
 * MeasDataForIEC62301 sample per second and passes it through the calls the acquisition thread
 * makes, entering the end-judgement sequence whenever IsEndJudgement returns true. Time is
 * simulated by back-dating MeasureStartTime before each sample, so runs of hours finish at once.
 * The theory checks that each algorithm ends a steady load at its first check but not a drifting
 * one, and the fact checks the manual time limit and the CSV written afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using EvnoVia;
using PW_PowerMeasurementSoftware.Entity.Serialize;
using PW_PowerMeasurementSoftware.Logger;
using PW_PowerMeasurementSoftware.Properties;
using PW_PowerMeasurementSoftware.Service.Logic;
using Xunit;
using STS_EXAMINATION = PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION;

namespace PW.Tests
{
    /// <summary>
    /// A test run through MeasurementService as the main window drives it: the start steps, then one
    /// sample per second handed over as the acquisition thread's UpdateMeasValue hands the meter's
    /// MeasDataForIEC62301 over, and the end-judgement step (EndJudgementProc) whenever
    /// IsEndJudgement asks for it.
    /// </summary>
    /// <remarks>The judgements are singletons that the main window's Close clears, so not in parallel with the windows.</remarks>
    [Collection("Windows")]
    public class MeasurementServiceTests
    {
        /// <summary>
        /// Sampling period in milliseconds. It is written as the list's SamplingRate and also steps
        /// the simulated clock, one sample per second.
        /// </summary>
        private const long Rate = 1000;

        /// <summary>Starts a test with one algorithm enabled (null: the manual stop method).</summary>
        internal static MeasurementService Start(string algorithm, int maxTimeSec = 7200)
        {
            // Pattern type 1 is used when algorithm is null and 0 otherwise. Each enable flag is
            // true only for the name passed, so an unknown name enables no algorithm.
            var setting = new ExaminationConditionSetting();
            setting.Cond.MEASURE_END_PATTERN_TYPE = algorithm == null ? 1 : 0;
            setting.Cond.SamplingMethod1_LR_Enabled = algorithm == "LR";
            setting.Cond.SamplingMethod2_CA_Enabled = algorithm == "CA";
            setting.Cond.SamplingMethod3_SP1_Enabled = algorithm == "SP1";
            setting.Cond.AverageReading4_SP2_Enabled = algorithm == "SP2";
            setting.Cond.AverageReading5_SAE_Enabled = algorithm == "SAE";
            setting.Cond.VOLT = 230;
            setting.Cond.FREQ = 50;
            // MEASURE_MAXTIME is in seconds. The manual test passes 120 here.
            setting.Cond.MEASURE_MAXTIME = maxTimeSec;
            setting.Cond.CYCLETIME = 300;

            var service = new MeasurementService(new PowerMeasurementLogger(), setting);
            // Set by the acquisition thread when it starts, before any test.
            service.MeasurementInformationList.SamplingRate = Rate.ToString();
            // btnTestControl_Click
            service.GetTotalTime_Max();
            // The order follows the click handler: the total time is computed first, the
            // information is cleared and the warm-up time fetched while the flag is raised, and
            // the state moves to WARMUP before the flag is lowered again.
            service.TestStartFlag = true;
            service.Information_Clear();
            service.GetSetWormupTime();
            service.Change_STS_MEASUREMENT(STS_EXAMINATION.WARMUP);
            service.TestStartFlag = false;
            return service;
        }

        private static CMeasItem Item(string unit)
        {
            // The last argument, 3, matches the three type indexes 0..2 that Set fills.
            return new CMeasItem(1, unit, unit, unit, 1, 3);
        }

        private static void Set(CMeasItem item, double value)
        {
            for (int type = 0; type < 3; type++)
            {
                // The round-trip "R" format with the invariant culture writes the exact double
                // with a period as the decimal separator, whatever the machine's culture.
                item.SetMeasValueString(value.ToString("R", CultureInfo.InvariantCulture), 0, type);
            }
        }

        /// <summary>
        /// Feeds one sample a second of power(hours) until the test ends; returns the second it
        /// ended at, or 0 when it has not ended after maxSamples.
        /// </summary>
        internal static int Run(MeasurementService service, Func<double, double> power, int maxSamples = 7200)
        {
            // A fresh target supplies the data structure only; its items are replaced below, so no
            // meter is needed.
            var target = new CCommTarget();
            MeasDataForIEC62301 data = target.IEC62301Data;
            MeasDataForIEC62301.PowerSourceData source = data.m_PowerSourceData;
            MeasDataForIEC62301.TestTargetData load = data.m_TestTargetData;
            source.m_Voltage = Item("V"); source.m_FreqU = Item("Hz"); source.m_CfU = Item(""); source.m_ThdU = Item("%");
            load.m_Power = Item("W"); load.m_VA = Item("VA"); load.m_Pf = Item(""); load.m_Ipk = Item("A");
            load.m_CfI = Item(""); load.m_Wh = Item("Wh"); load.m_IntegTime = Item("s"); load.m_Irms = Item("A");
            Set(source.m_Voltage, 230); Set(source.m_FreqU, 50); Set(source.m_CfU, 1.414); Set(source.m_ThdU, 0.5);
            double wh = 0;
            // k counts seconds from the start, and power receives hours: sample 1800 gives h =
            // 0.5.
            for (int k = 1; k <= maxSamples; k++)
            {
                double p = power(k / 3600.0);
                // Energy grows by p/3600 Wh each second, so a steady 1.5 W reaches 1.5 Wh after
                // 3600 samples.
                wh += p / 3600.0;
                // Derived readings keep PF at 0.5: VA is 2P, Irms is VA / 230 V, and a crest
                // factor of 2.5 gives Ipk = 2.5 × Irms = 5P/230.
                Set(load.m_Power, p); Set(load.m_VA, p * 2); Set(load.m_Pf, 0.5); Set(load.m_Irms, p * 2 / 230);
                Set(load.m_Ipk, p * 5 / 230); Set(load.m_CfI, 2.5); Set(load.m_Wh, wh); Set(load.m_IntegTime, k);
                data.m_UncertaintyData.UpdateAcceptable((decimal)p, 0.001M);
                // The sample is stamped k seconds after the start.
                service.MeasureStartTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - k * Rate - Rate / 2;

                // UpdateMeasValue, during a test
                Assert.False(service.IsMeasDataError(data));
                // Same order as UpdateMeasValue: the sample is copied in, the latest power and
                // measurement information are read from it, and limits are checked before the
                // warm-up and end tests.
                service.UpdateMeasData(target);
                service.GetPowerInformation_latestdata(data);
                service.GetMeasurementInformation_latestdata(data);
                service.CheckUpperLower(data);
                // Once the warm-up time has passed, the state is set to MEASURE, and this repeats
                // on every later sample.
                if (service.IsPastWormupTime())
                {
                    service.Change_STS_MEASUREMENT(STS_EXAMINATION.MEASURE);
                }
                // Samples for which IsEndJudgement is false go straight to the next second.
                if (!service.IsEndJudgement())
                {
                    continue;
                }

                // EndJudgementProc
                service.CopyMeasurementData();
                // After an end, an out-of-range reading overrides the state with
                // NORMALENDNG_OUTOFRANGE. Otherwise the state EndJudgement left stays, which the
                // tests expect to be NORMALENDOK or NORMALEND.
                bool ended = service.EndJudgement();
                if (ended)
                {
                    if (service.IsPowerInformationOutofRange() || service.IsMeasureInformationOutofRange())
                    {
                        service.Change_STS_MEASUREMENT(STS_EXAMINATION.NORMALENDNG_OUTOFRANGE);
                    }
                    service.GetInformation_aftermeasurement_All();
                    service.MeasureEndTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                }
                // GetStableCheckData runs at every judgement point, ended or not, and before the
                // return, so the stable-check table holds the StopFactor the theory reads.
                service.GetStableCheckData();
                if (ended)
                {
                    return k;
                }
            }
            // A return of 0 means there was no end within maxSamples; the drifting case relies on
            // this.
            return 0;
        }

        [Theory]
        [InlineData("LR", 0, 15)]
        [InlineData("CA", 1, 60)]
        [InlineData("SP1", 2, 30)]
        [InlineData("SP2", 3, 50)]
        [InlineData("SAE", 4, 50)]
        public void SteadyLoadEndsStableAtFirstCheck_DriftingLoadDoesNot(string algorithm, int column, int minutes)
        {
            MeasurementService steady = Start(algorithm);
            // The steady load is 1.5 W with a ±0.05 % ripple, sin of the second count. It is
            // expected to end exactly at the first check, for example 15 × 60 = 900 s for LR.
            Assert.Equal(minutes * 60, Run(steady, h => 1.5 * (1 + 0.0005 * Math.Sin(h * 3600))));
            Assert.Equal(STS_EXAMINATION.NORMALENDOK, steady.StatusExamination);
            Assert.Equal(algorithm, steady.MeasurementInformationList.StopFactor);
            Assert.Equal(algorithm, steady.Stablecheck.StableCheckCondition[column].StopFactor);

            // 0.1 W per hour on 1.5 W: over the 1 %/h slope limits and the ±0.2 % CA band.
            MeasurementService drifting = Start(algorithm);
            // The run is capped at the first check's second, so 0 shows that check did not end it.
            // At 900 s for LR, the power is 1.5 + 0.1 × 0.25 = 1.525 W.
            Assert.Equal(0, Run(drifting, h => 1.5 + 0.1 * h, minutes * 60));
            // After the failed check, the state remains MEASUREPROGRESS, while StopFactor already
            // names the algorithm.
            Assert.Equal(STS_EXAMINATION.MEASUREPROGRESS, drifting.StatusExamination);
            Assert.Equal(algorithm, drifting.MeasurementInformationList.StopFactor);
        }

        [Fact]
        public void ManualStopMethod_EndsAtItsTimeLimit_CsvHasHeaderAndOneRowPerSample()
        {
            MeasurementService service = Start(null, 120);
            // With the 120 s limit, the run is expected to end at sample 121, and each of those
            // samples later becomes a CSV row.
            Assert.Equal(121, Run(service, h => 1.5));
            Assert.Equal(STS_EXAMINATION.NORMALEND, service.StatusExamination);
            Assert.Equal("PERIOD", service.MeasurementInformationList.StopFactor);

            string file = Path.GetTempFileName();
            try
            {
                using (var csv = new CSVOutputService(service, file, false))
                {
                    csv.GetCSVOut();
                    csv.CSVOutput();
                }
                // The file is read as Shift_JIS, the encoding these assertions expect the writer
                // to use.
                string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("Shift_JIS"));
                // The delimiter comes from the same helper, so the test does not fix a separator
                // of its own.
                string delim = NumStringUtility.GetCsvDelim();
                // Expected lines: 11 header lines, one column-title line and one row per sample,
                // so 11 + 1 + 121 = 133.
                Assert.Equal(11 + 1 + 121, lines.Length);
                Assert.StartsWith(Resources.STR_CSV_HEAD_MODEL + delim, lines[0]);
                Assert.StartsWith(Resources.STR_CSV_HEAD_SAMPLINGRATE + delim + "1000ms", lines[6]);
                Assert.StartsWith(Resources.STR_CSV_DATA_TIME + delim, lines[11]);
                // The first data row holds elapsed time 1.000, then 230 V and 50 Hz from the
                // source items.
                Assert.StartsWith(string.Format("{0:f3}{1}230{1}50{1}", 1.0, delim), lines[12]);
                Assert.StartsWith(string.Format("{0:f3}{1}", 121.0, delim), lines[lines.Length - 1]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
