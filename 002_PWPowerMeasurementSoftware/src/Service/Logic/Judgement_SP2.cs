/*
 * Judges whether the standby power has become stable in the SP2 mode, using a single shared
 * instance obtained through GetInstance. Initialize sets the analysis window: from the end of
 * warm-up to the total time, split into two equal halves, with the centre time of each half.
 * ChkMain averages the power over the whole window and over each half, turns the change between
 * the two half-averages into a rate in W per hour, and compares it with a limit. The expected
 * order of calls is GetInstance, then Initialize, then ChkMain; the CSV output and
 * RegistStableCheckOneData read the lists and values that ChkMain leaves behind.
 * GetNextCheckTime_mSec extends the window by 20 s each time a check falls due.
 */
using System;
using System.Collections.Generic;
using PW_PowerMeasurementSoftware.Interface;
using PW_PowerMeasurementSoftware.Entity.CONST;
using PW_PowerMeasurementSoftware.DATA;

namespace PW_PowerMeasurementSoftware.Service.Logic
{
    public class Judgement_SP2 : JudgementBase, IJudgement
    {
        #region 各判定　インプット

        /// <summary>
        /// Warm-up end in ms. It is recomputed from CONST_WARMUPTIME.wormuptime_SP2 on every call
        /// to Initialize.
        /// </summary>
        public long WormupEndTimemSec 
        {
            get { return m_WormupEndTimemSec; }
        }
        private long m_WormupEndTimemSec;

        /// <summary>
        /// 算出対象区間計測情報リスト
        /// </summary>
        private List<DT_MeasurementInformation> m_MeasInfoList_CalcPeriod;
        /// <summary>
        /// 算出対象区間計測情報リスト（前半）
        /// </summary>
        private List<DT_MeasurementInformation> m_MeasInfoList_CalcPeriod1;
        /// <summary>
        /// 算出対象区間計測情報リスト（後半）
        /// </summary>
        private List<DT_MeasurementInformation> m_MeasInfoList_CalcPeriod2;

        #endregion

        #region 各判定　アウトプット
        /// <summary>
        /// 全計算対象の平均値を返す。
        /// </summary>
        public double dPowerAverage 
        {
            get { return m_dPowerAverage; }
        }
        /// <summary>
        /// 前半グループの平均値を返す。
        /// </summary>
        public double dPowerAverage1 
        {
            get { return m_dPowerAverage1; }
        }
        /// <summary>
        /// 後半グループの平均値を返す。
        /// </summary>
        public double dPowerAverage2 
        {
            get { return m_dPowerAverage2; }
        }

        /// <summary>
        /// [20120214 計測自動化対応]判定に必要な時間を返す
        /// [控えめに計測完了時間を返すようにし、安定待機モードの計測時間を判定目安とする]
        /// </summary>
        public long Period1_EndTime
        {
            get
            {
                return m_Period1_EndTime;
            }
        }

        /// <summary>
        /// [20120217 計測自動化対応]判定に必要な時間を返す(TimeSpan用に返す)
        /// </summary>
        public TimeSpan Period1_EndTime_TimeSpan
        {
            get
            {
                // Converts ms to TimeSpan ticks (×10,000); the other *_TimeSpan properties below
                // do the same.
                return new TimeSpan(m_Period1_EndTime * 10000L);
            }
        }

        /// <summary>
        /// [20120214 計測自動化対応]判定に必要な時間を返す
        /// [控えめに計測完了時間を返すようにし、安定待機モードの計測時間を判定目安とする]
        /// </summary>
        public long Period2_EndTime
        {
            get
            {
                return m_Period2_EndTime;
            }
        }

        /// <summary>
        /// [20120217 計測自動化対応]判定に必要な時間を返す(TimeSpan用に返す)
        /// </summary>
        public TimeSpan Period2_EndTime_TimeSpan
        {
            get
            {
                return new TimeSpan(m_Period2_EndTime * 10000L);
            }
        }

        /// <summary>
        /// [20120214 計測自動化対応]判定に必要な時間を返す
        /// 前半グループの中央時刻を返す
        /// </summary>
        public long Period1_CenterTime
        {
            get
            {
                return m_Period1_CenterTime;
            }
        }

        /// <summary>
        /// [20120217 計測自動化対応]判定に必要な時間を返す(TimeSpan用に返す)
        /// </summary>
        public TimeSpan Period1_CenterTime_TimeSpan
        {
            get
            {
                return new TimeSpan(Period1_CenterTime * 10000L);
            }
        }

        /// <summary>
        /// [20120214 計測自動化対応]判定に必要な時間を返す
        /// 後半グループの中央時刻を返す
        /// </summary>
        public long Period2_CenterTime
        {
            get
            {
                return m_Period2_CenterTime;
            }
        }

        /// <summary>
        /// [20120217 計測自動化対応]判定に必要な時間を返す(TimeSpan用に返す)
        /// </summary>
        public TimeSpan Period2_CenterTime_TimeSpan
        {
            get
            {
                return new TimeSpan(Period2_CenterTime * 10000L);
            }
        }

        /// <summary>
        /// 平均電力算出
        /// </summary>
        private double m_dPowerAverage;
        /// <summary>
        /// 平均電力算出
        /// </summary>
        private double m_dPowerAverage1;
        /// <summary>
        /// 平均電力算出
        /// </summary>
        private double m_dPowerAverage2;

        /// <summary>
        /// [20120214 計測自動化対応]判定に必要な時間(前半グループ終了B点)
        /// </summary>
        private long m_Period1_EndTime;
        /// <summary>
        /// [20120214 計測自動化対応]判定に必要な時間(後半グルーブ終了D点)
        /// </summary>
        private long m_Period2_EndTime;
        /// <summary>
        /// [20120214 計測自動化対応]前半グループの中央時刻
        /// </summary>
        private long m_Period1_CenterTime;
        /// <summary>
        /// [20120214 計測自動化対応]後半グループの中央時刻
        /// </summary>
        private long m_Period2_CenterTime;

        #endregion

        /// <summary>
        /// 判定結果値　比較結果値
        /// </summary>
        protected double m_dJudgementValue;
        /// <summary>
        /// 判定結果値
        /// </summary>
        public double dJudgementValue
        {
            get
            {
                return m_dJudgementValue;
            }
        }

        /// <summary>
        /// 判定結果値　判定条件値
        /// </summary>
        protected double m_dJudgementCondition = 0.01;
        /// <summary>
        /// 判定結果値　判定条件値
        /// </summary>
        public double dJudgementCondition
        {
            get { return m_dJudgementCondition; }
        }

        /// <summary>
        /// [20120301 計測自動化対応]安定判定変数
        /// </summary>
        private DT_StableCheck_OneCondition m_StableCheckOneCondition = new DT_StableCheck_OneCondition();
        /// <summary>
        /// [20120301 計測自動化対応]安定判定時の変数
        /// </summary>
        public DT_StableCheck_OneCondition StableCheckOneCondition
        {
            get { return m_StableCheckOneCondition; }
        }


        //シングルトン
        public static Judgement_SP2 m_Judgement_SP2;

        #region コンストラクタ

        static Judgement_SP2() { }

        private Judgement_SP2() { }

        /// <summary>
        /// The instance is created lazily on first use. It lives in a public static field, so every
        /// caller shares one set of windows and results.
        /// </summary>
        public static Judgement_SP2 GetInstance()
        {
            if (m_Judgement_SP2 == null)
            {
                m_Judgement_SP2 = new Judgement_SP2();
            }

            return m_Judgement_SP2;
        }

        #endregion コンストラクタ

        #region IJudgement

        public new void Initialize(MeasurementService measservice)
        {
            base.Initialize(measservice);

            // The total time is only set while it is still 0. On later calls the value already
            // extended by GetNextCheckTime_mSec is kept, and the windows below are rebuilt from
            // it.
            if (m_TotalTime_mSec == 0)
            {
                m_TotalTime_mSec = MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_SP2 * 60 * 1000;
            }

            if (m_NextCheckTime_mSec == 0)
            {
                m_NextCheckTime_mSec = MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_SP2 * 60 * 1000;
            }

            // With the release values: warm-up is 30 min = 1,800,000 ms and the total is 50 min =
            // 3,000,000 ms. Period1_EndTime is 1,800,000 + 1,200,000/2 = 2,400,000.
            // Period1_CenterTime is 1,800,000 + 300,000 = 2,100,000. Period2_CenterTime is
            // 2,400,000 + 300,000 = 2,700,000.
            m_WormupEndTimemSec = MeasurementConst.Judgement.CONST_WARMUPTIME.wormuptime_SP2 * 60 * 1000;
            m_Period1_EndTime = m_WormupEndTimemSec + ((m_TotalTime_mSec - m_WormupEndTimemSec) / 2);
            m_Period2_EndTime = m_TotalTime_mSec;
            m_Period1_CenterTime = m_WormupEndTimemSec + ((m_Period1_EndTime - m_WormupEndTimemSec) / 2);
            m_Period2_CenterTime = m_Period1_EndTime + ((m_Period2_EndTime - m_Period1_EndTime) / 2);
        }

        /// <summary>
        /// Initialize must come first, because it sets the service and the window bounds that this
        /// method reads.
        /// </summary>
        public new bool ChkMain()
        {
            // 規格
            // 第３期: 判定条件：平均電力 > 1W以上　→　傾きが平均値に対して±1％以内
            //         判定条件：平均電力 ≦ 1W以上　→　傾きが±0.01W/h以内

            //算出対象区間計測情報リスト 
            //暖機終了～計測終了の平均値計算
            m_MeasInfoList_CalcPeriod = new List<DT_MeasurementInformation>();

            foreach (DT_MeasurementInformation MeasInfo in m_MeasurementService.MeasurementInformationList_EndJudge.MeasurementInformationList)
            {
                // The start of the window is exclusive and the end inclusive, so a sample taken
                // exactly at the warm-up end is left out.
                if ((MeasInfo != null) &&
                    (MeasInfo.ExamPasttime > m_WormupEndTimemSec && (MeasInfo.ExamPasttime <= m_TotalTime_mSec)))
                {
                    m_MeasInfoList_CalcPeriod.Add(MeasInfo);
                }
            }

            m_dPowerAverage = GetPowerAverage(m_MeasInfoList_CalcPeriod);   //第3計測期間平均電力計算

            //算出対象区間計測情報リスト（前半） 
            m_MeasInfoList_CalcPeriod1 = new List<DT_MeasurementInformation>();

            foreach (DT_MeasurementInformation MeasInfo in m_MeasurementService.MeasurementInformationList_EndJudge.MeasurementInformationList)
            {
                // A sample exactly at Period1_EndTime goes into the first half. The second half
                // starts strictly after it, so no sample is counted twice.
                if ((MeasInfo != null) &&
                    (MeasInfo.ExamPasttime > m_WormupEndTimemSec && (MeasInfo.ExamPasttime <= m_Period1_EndTime)))
                {
                    m_MeasInfoList_CalcPeriod1.Add(MeasInfo);
                }
            }

            m_dPowerAverage1 = GetPowerAverage(m_MeasInfoList_CalcPeriod1);   //第3計測期間前半の平均電力計算
            
            //算出対象区間計測情報リスト（後半）
            m_MeasInfoList_CalcPeriod2 = new List<DT_MeasurementInformation>();

            foreach (DT_MeasurementInformation MeasInfo in m_MeasurementService.MeasurementInformationList_EndJudge.MeasurementInformationList)
            {
                if ((MeasInfo != null) &&
                    (MeasInfo.ExamPasttime > m_Period1_EndTime && (MeasInfo.ExamPasttime <= m_Period2_EndTime)))
                {
                    m_MeasInfoList_CalcPeriod2.Add(MeasInfo);
                }
            }

            // An empty half gives an average of 0 through GetPowerAverage. The slope below would
            // then measure against 0 rather than a real mean.
            m_dPowerAverage2 = GetPowerAverage(m_MeasInfoList_CalcPeriod2);   //第3計測期間後半の平均電力計算

            double de_1b_diffkWh_Ave_difft_hour = 0;
            // Each centre time is truncated to whole seconds before the subtraction, and the
            // result is scaled to an hour. With centres of 2,700 s and 2,100 s and a rise of 0.001
            // W: 0.001/600×3600 = 0.006 W/h. If both centres fall in the same second, the division
            // gives infinity or NaN, and the checks below then return false.
            de_1b_diffkWh_Ave_difft_hour = ((m_dPowerAverage2 - m_dPowerAverage1) / ((m_Period2_CenterTime / 1000) - ((m_Period1_CenterTime) / 1000))) * 3600.0;   //[W h/h]

            //判定条件
            //設置モード判定で、判定条件として平均電力を算出していることから、それを利用する。
            if (m_dPowerAverage <= 1)
            {
                m_dJudgementValue = de_1b_diffkWh_Ave_difft_hour;
                m_dJudgementCondition = 0.01;
                return ((Math.Abs(de_1b_diffkWh_Ave_difft_hour) < 0.01) && (m_retvalue == true));
            }

            m_dJudgementValue = de_1b_diffkWh_Ave_difft_hour;
            // The limit is 1% of the mean per hour; for example, a 5 W average allows less than
            // 0.05 W/h.
            m_dJudgementCondition = (m_dPowerAverage * 0.01);
            return ((Math.Abs(de_1b_diffkWh_Ave_difft_hour) < (m_dPowerAverage * 0.01)) && (m_retvalue == true));
        }

        /// <summary>
        /// 判定に必要な時間を返す
        /// (デフォルト値を使用してない判定用)
        /// </summary>
        public new void GetNextCheckTime_mSec()
        {
            // This uses the elapsed-time snapshot from the last Initialize, so Initialize must be
            // called again for a later time to take effect.
            if (IsJudgementTime(m_PastTimemSec))
            {
                m_TotalTime_mSec = m_NextCheckTime_mSec;

                // For example, with the next check at 3,000,000 ms and elapsed time at 3,000,500
                // ms, the total becomes 3,000,000 and the next check 3,020,000. The following
                // Initialize then rebuilds both halves over the longer window.
                m_NextCheckTime_mSec += 20000L;
            }
        }

        public new bool IsPastWarmUpTime()
        {
            //暖機時間条件比較
            if (m_WormupEndTimemSec < m_PastTimemSec)
            {
                return true;
            }
            
            return false;
        }

        #endregion IJudgement

        #region CSV出力

        /// <summary>
        /// CSV出力
        /// </summary>
        internal void OutPutCSVData()
        {
            // Writes testdata_SP2.csv from the full-window list. It must follow ChkMain, because
            // that list is only built there and enumerating a null list throws.
            OutPutCSVData(MeasurementConst.ExaminationCondition.JUDGEMENT_NAME.JUDGEMENT_SP2, m_MeasInfoList_CalcPeriod);
        }
        #endregion CSV出力

        #region [20120301 計測自動化対応]安定判定結果出力用

        /// <summary>
        /// Copies the results of the last ChkMain into m_StableCheckOneCondition, so it has to run
        /// after ChkMain to record current values.
        /// </summary>
        internal void RegistStableCheckOneData()
        {
            //安定化判定(currentjug)時の情報
            //※ここ（職人と安定化判定ロジックのところ）に暖機時間や、判定ロジックが変わった時は
            //この処理を変えないと、判定期間時間を「RegistStableCheckOneData_Package」に渡して、
            //なんちゃって判定時間を書き込んでしまう。
            //さらに正しくない時間を表示してしまう。
            m_StableCheckOneCondition.StopFactor = MeasurementConst.ExaminationCondition.JUDGEMENT_NAME.JUDGEMENT_SP2;
            m_StableCheckOneCondition.GetTotalTime_mSec = GetTotalTime_mSec;
            m_StableCheckOneCondition.NextCheckTime_mSec = NextCheckTime_mSec;
            m_StableCheckOneCondition.WormupEndTimemSec = WormupEndTimemSec;
            m_StableCheckOneCondition.dPowerAverage = dPowerAverage;
            m_StableCheckOneCondition.Period1_StartTime = WormupEndTimemSec;
            m_StableCheckOneCondition.Period1_CenterTime = Period1_CenterTime;
            // The durations are stored in ms. With the release values, each half is 2,400,000 −
            // 1,800,000 = 600,000 ms.
            m_StableCheckOneCondition.Period1_TimeSpan = Period1_EndTime - WormupEndTimemSec;
            m_StableCheckOneCondition.dPowerAverage1 = dPowerAverage1;
            m_StableCheckOneCondition.Period2_StartTime = Period1_EndTime;
            m_StableCheckOneCondition.Period2_CenterTime = Period2_CenterTime;
            m_StableCheckOneCondition.Period2_TimeSpan = Period2_EndTime - Period1_EndTime;
            m_StableCheckOneCondition.dPowerAverage2 = dPowerAverage2;
            // These give the power change in W and the gap in ms between the two centre times, for
            // example 2,700,000 − 2,100,000 = 600,000 ms. dSectionCompare receives the W/h rate
            // computed by ChkMain.
            m_StableCheckOneCondition.dSectionCompare_PowerAverage = dPowerAverage2 - dPowerAverage1;           //[W]
            m_StableCheckOneCondition.lSectionCompare_Time = Period2_CenterTime - Period1_CenterTime;           //[ms]
            m_StableCheckOneCondition.dSectionCompare = dJudgementValue;
        }
        #endregion
    }
}
