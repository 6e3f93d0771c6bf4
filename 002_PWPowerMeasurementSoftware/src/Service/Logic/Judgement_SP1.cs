/*
 * Decides whether an appliance's power draw has settled, for the SP1 stop factor. Initialize fixes
 * the warm-up end, two back-to-back comparison periods after it and their midpoints. ChkMain
 * averages sampled power over the whole window and each period, turns the change between the
 * period averages into watts per hour and tests it against a threshold taken from the overall
 * average. GetNextCheckTime_mSec moves the window forward, while RegistStableCheckOneData and
 * OutPutCSVData record what the last ChkMain used, so they must follow it.
 */
using System;
using System.Collections.Generic;
using PW_PowerMeasurementSoftware.Interface;
using PW_PowerMeasurementSoftware.DATA;
using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.Entity.CONST;
using PW_PowerMeasurementSoftware.Entity.Serialize;

namespace PW_PowerMeasurementSoftware.Service.Logic
{
    //メーカー仕様
    public class Judgement_SP1 : JudgementBase, IJudgement
    {
        /// <summary>
        /// ウォームアップ終了ミリ秒
        /// </summary>
        private long m_WormupEndTimemSec;

        public long WormupEndTimemSec
        {
            get { return m_WormupEndTimemSec; }
        }

        //サイクル時間指定回数
        protected int m_CycleTimeNum = 2;

        /// <summary>
        /// Initialize reads this when placing the end of period 1, so a value set afterwards only
        /// takes effect at the next Initialize.
        /// </summary>
        public int CycleTimeNum
        {
            get { return m_CycleTimeNum; }
            set { m_CycleTimeNum = value; }
        }

        /// <summary>
        /// 比較対象データリスト
        /// </summary>
        private List<DT_MeasurementInformation> m_MeasInfoList_CalcPeriod;
        /// <summary>
        /// Together with the list above, rebuilt by every ChkMain for period 1 and period 2; all
        /// are null before the first ChkMain.
        /// </summary>
        private List<DT_MeasurementInformation> m_MeasInfoList_CalcPeriod1;
        private List<DT_MeasurementInformation> m_MeasInfoList_CalcPeriod2;

        /// <summary>
        /// 電力平均（全区間）
        /// </summary>
        private double m_dPowerAverage;

        public double dPowerAverage
        {
            get { return m_dPowerAverage; }
        }

        /// <summary>
        /// 電力平均（条件比較対象区間１）
        /// </summary>
        private double m_dPowerAverage1;

        public double dPowerAverage1
        {
            get { return m_dPowerAverage1; }
        }

        /// <summary>
        /// 電力平均（条件比較対象区間２）
        /// </summary>
        private double m_dPowerAverage2;

        public double dPowerAverage2
        {
            get { return m_dPowerAverage2; }
        }

        /// <summary>
        /// 比較対象区間１終了時間
        /// </summary>
        private long m_Period1_EndTime;

        public long Period1_EndTime
        {
            get { return m_Period1_EndTime; }
        }

        public TimeSpan Period1_EndTime_TimeSpan
        {
            // Times are kept in milliseconds and a TimeSpan tick is 100 ns, so multiplying by
            // 10,000 converts, e.g. 90,000 ms becomes 900,000,000 ticks, 1 min 30 s.
            get { return new TimeSpan(m_Period1_EndTime * 10000); }
        }


        /// <summary>
        /// 比較対象区間２終了時間
        /// </summary>
        private long m_Period2_EndTime;

        public long Period2_EndTime
        {
            get { return m_Period2_EndTime; }
        }

        public TimeSpan Period2_EndTime_TimeSpan
        {
            get { return new TimeSpan(m_Period2_EndTime * 10000); }
        }


        /// <summary>
        /// 比較対象区間１中間時間
        /// </summary>
        private long m_Period1_CenterTime;

        public long Period1_CenterTime
        {
            get { return m_Period1_CenterTime; }
        }

        public TimeSpan Period1_CenterTime_TimeSpan
        {
            get { return new TimeSpan(Period1_CenterTime * 10000); }
        }

        /// <summary>
        /// 比較対象区間２中間時間
        /// </summary>
        private long m_Period2_CenterTime;

        public long Period2_CenterTime
        {
            get { return m_Period2_CenterTime; }
        }

        public TimeSpan Period2_CenterTime_TimeSpan
        {
            get { return new TimeSpan(m_Period2_CenterTime * 10000); }
        }

        /// <summary>
        /// 判定値
        /// </summary>
        protected double m_dJudgementValue;

        public double dJudgementValue
        {
            get { return m_dJudgementValue; }
        }

        /// <summary>
        /// 判定条件
        /// </summary>
        protected double m_dJudgementCondition = 0.01;

        public double dJudgementCondition
        {
            get { return m_dJudgementCondition; }
        }

        /// <summary>
        /// 条件比較確認用項目 2014/9/19
        /// </summary>
        private DT_StableCheck_OneCondition m_StableCheckOneCondition = new DT_StableCheck_OneCondition();
        public DT_StableCheck_OneCondition StableCheckOneCondition
        {
            get { return m_StableCheckOneCondition; }
        }

        /// <summary>
        /// 検査条件設定
        /// </summary>
        private ExaminationConditionSetting m_ConditionSetting;

        /// <summary>
        /// 唯一のインスタンス
        /// </summary>
        public static Judgement_SP1 m_Judgement_SP1;

        private Judgement_SP1() { }

        public static Judgement_SP1 GetInstance()
        {
            // Created on first use and then reused, so results persist between measurements until
            // Initialize and ChkMain overwrite them.
            if (m_Judgement_SP1 == null)
            {
                m_Judgement_SP1 = new Judgement_SP1();
            }
            return m_Judgement_SP1;
        }
        #region IJudgement メンバー
        //実質的な初期化
        public  void Initialize(MeasurementService measservice)
        {
 	        base.Initialize(measservice);
            // Must be taken before the period calculations below, which read CYCLETIME in seconds
            // and multiply by 1000 into milliseconds.
            m_ConditionSetting = measservice.m_ConditionSetting;

            //ウォームアップ終了時間
            m_WormupEndTimemSec = MeasurementConst.Judgement.CONST_WARMUPTIME.wormuptime_SP1 * 60 * 1000;

            //全体的な時間が決まっていない場合、自動で設定する
            if (m_TotalTime_mSec == 0)
            {
                //算定期間
                long lPeriodTime = 0;

                //サイクル時間倍数
                int iCycleTimeNum = 0;


                //サイクル時間と回数を定める
                GetPeriodTimeCycleTimes(out lPeriodTime, out iCycleTimeNum);

                // The total is warm-up plus two periods, so with an auto-derived total both
                // periods have equal length. Example: warm-up end W, CYCLETIME 600 and 3 cycles
                // put period 1's end at W+1,800,000 ms, the total at W+3,600,000 and the midpoints
                // at W+900,000 and W+2,700,000.
                m_CycleTimeNum = iCycleTimeNum;

                //全体終了時間（ウォームアップ終了時間＋算定期間×２）
                m_TotalTime_mSec = m_WormupEndTimemSec + lPeriodTime * 2;
            }
            //次のチェック時間を定める
            if (m_NextCheckTime_mSec == 0)
            {
                // A next-check time already set is kept. When a total was preset, the cycle count
                // is not derived and period 2 simply ends at that total, so the periods need not
                // be equal.
                m_NextCheckTime_mSec = m_TotalTime_mSec;
            }

            //期間１終了時間
            m_Period1_EndTime = m_WormupEndTimemSec + m_ConditionSetting.Cond.CYCLETIME * 1000 * m_CycleTimeNum;
            //期間２終了時間
            m_Period2_EndTime = m_TotalTime_mSec;

            //期間１中間時間
            m_Period1_CenterTime = m_WormupEndTimemSec + ((m_Period1_EndTime - m_WormupEndTimemSec) / 2);
            //期間２中間時間
            m_Period2_CenterTime = m_Period1_EndTime + ((m_Period2_EndTime - m_Period1_EndTime) / 2);
        }

        /// <summary>
        /// サイクル時間と回数を定める
        /// </summary>
        /// <param name="lPeriodTime"></param>
        /// <param name="iCycleTimeNum"></param>
        private void GetPeriodTimeCycleTimes(out long lPeriodTime, out int iCycleTimeNum)
        {
            //算定期間
            long PeriodTime_Min = MeasurementConst.Judgement.CONST_PERIODTIME_MIN.PeriodTime_Min_SP1 * 60 * 1000;

            //1サイクルが算定期間以上の場合
            if (m_ConditionSetting.Cond.CYCLETIME * 1000 >= PeriodTime_Min)
            {
                //２倍で固定
                iCycleTimeNum = 2;
                // One cycle already covers the minimum, so each period is two cycles, e.g.
                // CYCLETIME 3600 gives 7,200,000 ms.
                lPeriodTime = m_ConditionSetting.Cond.CYCLETIME * 1000 * iCycleTimeNum;
            }
            else
            {
                //1サイクル以上のサイクル時間倍数を設定
                iCycleTimeNum = 1;
                // Finds the smallest whole number of cycles that reaches the minimum. With a
                // 1,800,000 ms minimum and CYCLETIME 420, 420,000 to 1,680,000 fall short and
                // 2,100,000 does not, giving 5. The loop only ends once the product reaches the
                // minimum, so CYCLETIME must be positive.
                while (true)
                {
                    if (PeriodTime_Min <= m_ConditionSetting.Cond.CYCLETIME * 1000 * iCycleTimeNum)
                    {
                        lPeriodTime = m_ConditionSetting.Cond.CYCLETIME * 1000 * iCycleTimeNum;
                        break;
                    }
                    iCycleTimeNum++;
                }
            }
        }

        /// <summary>
        /// 判定メイン処理
        /// </summary>
        /// <returns></returns>
        public bool ChkMain()
        {
            //電力平均（全区間）
            m_MeasInfoList_CalcPeriod = new List<DT_MeasurementInformation>();
            // Null entries are skipped. The window is (warm-up end, total]: a sample exactly at
            // the warm-up end is left out, one exactly at the total is kept.
            foreach (DT_MeasurementInformation mi in m_MeasurementService.MeasurementInformationList_EndJudge.MeasurementInformationList)
            {
                if (mi != null)
                {
                    if (mi.ExamPasttime > m_WormupEndTimemSec && mi.ExamPasttime <= m_TotalTime_mSec)
                    {
                        m_MeasInfoList_CalcPeriod.Add(mi);
                    }
                }
            }
            m_dPowerAverage = GetPowerAverage(m_MeasInfoList_CalcPeriod);

            //電力平均（区間１）
            m_MeasInfoList_CalcPeriod1 = new List<DT_MeasurementInformation>();
            foreach (DT_MeasurementInformation mi in m_MeasurementService.MeasurementInformationList_EndJudge.MeasurementInformationList)
            {
                if (mi != null)
                {
                    if (mi.ExamPasttime > m_WormupEndTimemSec && mi.ExamPasttime <= m_Period1_EndTime)
                    {
                        m_MeasInfoList_CalcPeriod1.Add(mi);
                    }
                }
            }
            m_dPowerAverage1 = GetPowerAverage(m_MeasInfoList_CalcPeriod1);

            //電力平均（区間２）
            m_MeasInfoList_CalcPeriod2 = new List<DT_MeasurementInformation>();
            foreach (DT_MeasurementInformation mi in m_MeasurementService.MeasurementInformationList_EndJudge.MeasurementInformationList)
            {
                if (mi != null)
                {
                    // Period 2 starts just after period 1's end, so a boundary sample counts in
                    // period 1 only.
                    if (mi.ExamPasttime > m_Period1_EndTime && mi.ExamPasttime <= m_Period2_EndTime)
                    {
                        m_MeasInfoList_CalcPeriod2.Add(mi);
                    }
                }
            }
            m_dPowerAverage2 = GetPowerAverage(m_MeasInfoList_CalcPeriod2);

            //区間１と区間２の条件比較（1時間あたりの電力変化）
            double dTimeSpan = (m_dPowerAverage2 - m_dPowerAverage1) / ((double)(m_Period2_CenterTime - m_Period1_CenterTime)) * 3600000;

            //比較基準値が1W以下の場合、0.01で判定
            //2014/10/8 0.02から0.01の判定に修正
            if (m_dPowerAverage <= 1)
            {
                // dTimeSpan is watts per hour: the difference of the period averages divided by
                // the milliseconds between midpoints, times 3,600,000. At or below 1 W overall the
                // threshold is a fixed 0.01.
                m_dJudgementValue = dTimeSpan;
                m_dJudgementCondition = 0.01;

                // Needs the change strictly below the threshold and the inherited m_retvalue true;
                // value and threshold are stored first so they are recorded even on false.
                return Math.Abs(dTimeSpan) < 0.01 && m_retvalue;
            }
            // Above 1 W the threshold is 1% of the overall average. Example: averages 10.00 and
            // 10.05 W with midpoints 1,800,000 ms apart give 0.1 W per hour; an overall 10.025 W
            // gives 0.10025, so this returns m_retvalue.
            m_dJudgementValue = dTimeSpan;
            m_dJudgementCondition = m_dPowerAverage * 0.01;

            return Math.Abs(dTimeSpan) < (m_dPowerAverage * 0.01) && m_retvalue;
        }

        /// <summary>
        /// 次のチェック時間を取得
        /// </summary>
        public void GetNextCheckTime_mSec()
        {
            if (IsJudgementTime(m_PastTimemSec))
            {
                //現在日程と次回日程が違うなら、サイクル時間回数を繰り上げる
                if (m_TotalTime_mSec != m_NextCheckTime_mSec)
                {
                    // Right after Initialize derives the next check the two are equal, so the
                    // first pass leaves the count alone.
                    m_CycleTimeNum++;
                }

                // The window end moves to the check time reached and the next check comes two
                // cycles later, e.g. CYCLETIME 600 adds 1,200,000 ms. Period boundaries from
                // Initialize stay unchanged.
                m_TotalTime_mSec = m_NextCheckTime_mSec;
                m_NextCheckTime_mSec = m_NextCheckTime_mSec + (m_ConditionSetting.Cond.CYCLETIME * 1000 * 2);
            }
        }

        /// <summary>
        /// ウォームアップ時間が完了しているかを取得
        /// </summary>
        /// <returns></returns>
        public bool IsPastWarmUpTime()
        {
            return m_WormupEndTimemSec < m_PastTimemSec;
        }

        /// <summary>
        /// CSVに判定で使用したデータを出力する
        /// </summary>
        internal void OutPutCSVData()
        {
            // Before any ChkMain the list passed is null.
            OutPutCSVData("SP1", m_MeasInfoList_CalcPeriod);
        }

        /// <summary>
        /// 条件比較記録用項目登録
        /// </summary>
        internal void RegistStableCheckOneData()
        {
            // Copies into the one shared record, overwriting the previous registration; call after
            // ChkMain so averages and judgement value come from the same check.
            m_StableCheckOneCondition.StopFactor = "SP1";
            m_StableCheckOneCondition.GetTotalTime_mSec = this.GetTotalTime_mSec;
            m_StableCheckOneCondition.NextCheckTime_mSec = this.NextCheckTime_mSec;
            m_StableCheckOneCondition.WormupEndTimemSec = this.WormupEndTimemSec;
            m_StableCheckOneCondition.dPowerAverage = this.dPowerAverage;
            m_StableCheckOneCondition.CycleTimeNum = this.CycleTimeNum;
            m_StableCheckOneCondition.CycleTime = this.m_ConditionSetting.Cond.CYCLETIME;

            m_StableCheckOneCondition.Period1_StartTime = this.WormupEndTimemSec;
            m_StableCheckOneCondition.Period1_CenterTime = this.Period1_CenterTime;
            m_StableCheckOneCondition.Period1_TimeSpan = this.Period1_EndTime - this.WormupEndTimemSec;
            m_StableCheckOneCondition.dPowerAverage1 = this.dPowerAverage1;

            m_StableCheckOneCondition.Period2_StartTime = this.Period1_EndTime;
            m_StableCheckOneCondition.Period2_CenterTime = this.Period2_CenterTime;
            m_StableCheckOneCondition.Period2_TimeSpan = this.Period2_EndTime - this.Period1_EndTime;
            m_StableCheckOneCondition.dPowerAverage2 = this.dPowerAverage2;

            // These differences are the rate's numerator and denominator; dSectionCompare is that
            // rate in watts per hour.
            m_StableCheckOneCondition.dSectionCompare_PowerAverage = this.dPowerAverage2 - this.dPowerAverage1;
            m_StableCheckOneCondition.lSectionCompare_Time = this.Period2_CenterTime - this.Period1_CenterTime;
            m_StableCheckOneCondition.dSectionCompare = this.dJudgementValue;
        }

        #endregion
    }
}
