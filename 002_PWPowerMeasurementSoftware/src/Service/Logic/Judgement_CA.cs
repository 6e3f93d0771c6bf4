/*
 * Decides whether standby power has settled by its cumulative average (CA). Initialize puts the
 * warm-up end at one third of the window, as LR does. ChkMain keeps the readings after warm-up up
 * to the window end, takes their mean and the running (cumulative) average at each reading, and
 * passes when every cumulative average lies within the mean ±0.2 %; at a mean of 1 W or less the
 * band is ±0.2 % of 1 W. GetNextCheckTime_mSec moves the window end forward 10 min at each check.
 */
using System;
using System.Collections.Generic;
using PW_PowerMeasurementSoftware.Interface;
using PW_PowerMeasurementSoftware.DATA;
using PW_PowerMeasurementSoftware.Entity.CONST;

namespace PW_PowerMeasurementSoftware.Service.Logic
{
    public class Judgement_CA : JudgementBase, IJudgement
    {
        #region 各判定　インプット
        /// <summary>
        /// 1/3ウォームアップ終了時間(mSec)
        /// </summary>
        private long m_WormupEndTimemSec;

        public long WormupEndTimemSec
        {
            get { return m_WormupEndTimemSec; }
        }

        /// <summary>
        /// 算出対象区間計測情報リスト
        /// </summary>
        private List<DT_MeasurementInformation> m_MeasInfoList_CalcPeriod;
        #endregion

        #region 各判定　アウトプット
        private double m_dPowerAverage;
        private double m_dcumulativeave_MAX;
        private double m_dcumulativeave_MIN;
        private double m_dPowerAverage_UpperLimit;
        private double m_dPowerAverage_LowerLimit;

        /// <summary>
        /// 算出対象区間の平均電力
        /// </summary>
        public double dPowerAverage
        {
            get { return m_dPowerAverage; }
        }
        /// <summary>
        /// 累積平均電力最大値
        /// </summary>
        public double dcumulativeave_MAX
        {
            get { return m_dcumulativeave_MAX; }
        }
        /// <summary>
        /// 累積平均電力最小値
        /// </summary>
        public double dcumulativeave_MIN
        {
            get { return m_dcumulativeave_MIN; }
        }
        /// <summary>
        /// 平均電力上限
        /// </summary>
        public double dPowerAverage_UpperLimit
        {
            get { return m_dPowerAverage_UpperLimit; }
        }
        /// <summary>
        /// 平均電力下限
        /// </summary>
        public double dPowerAverage_LowerLimit
        {
            get { return m_dPowerAverage_LowerLimit; }
        }
        #endregion

        /// <summary>
        /// 安定判定時の変数
        /// </summary>
        private DT_StableCheck_OneCondition m_StableCheckOneCondition = new DT_StableCheck_OneCondition();
        public DT_StableCheck_OneCondition StableCheckOneCondition
        {
            get { return m_StableCheckOneCondition; }
        }

        //シングルトン
        public static Judgement_CA m_Judgement_CA;

        #region コンストラクタ

        private Judgement_CA() { }

        public static Judgement_CA GetInstance()
        {
            if (m_Judgement_CA == null)
            {
                m_Judgement_CA = new Judgement_CA();
            }

            return m_Judgement_CA;
        }

        #endregion コンストラクタ

        #region IJudgement

        public new void Initialize(MeasurementService measservice)
        {
            base.Initialize(measservice);

            if (m_TotalTime_mSec == 0)
            {
                m_TotalTime_mSec = (long)MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_CA * 60 * 1000;
            }

            if (m_NextCheckTime_mSec == 0)
            {
                m_NextCheckTime_mSec = (long)MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_CA * 60 * 1000;
            }

            //1/3ウォームアップ終了時間(mSec)
            m_WormupEndTimemSec = m_TotalTime_mSec / 3;
        }

        public new bool ChkMain()
        {
            //暖機終了～計測終了の測定値リスト
            m_MeasInfoList_CalcPeriod = new List<DT_MeasurementInformation>();

            foreach (DT_MeasurementInformation MeasInfo in m_MeasurementService.MeasurementInformationList_EndJudge.MeasurementInformationList)
            {
                if ((MeasInfo != null) &&
                    (MeasInfo.ExamPasttime > m_WormupEndTimemSec && (MeasInfo.ExamPasttime <= m_TotalTime_mSec)))
                {
                    m_MeasInfoList_CalcPeriod.Add(MeasInfo);
                }
            }

            m_dPowerAverage = GetPowerAverage(m_MeasInfoList_CalcPeriod);

            //累積平均（区間先頭からその測定値までの平均）
            double dPowerValueSum = 0;
            int iMeasureDataNum = 0;
            foreach (DT_MeasurementInformation MeasInfo in m_MeasInfoList_CalcPeriod)
            {
                dPowerValueSum += MeasInfo.Power;
                iMeasureDataNum++;
                MeasInfo.PowerValueSum = dPowerValueSum;
                MeasInfo.MeasureDataNum = iMeasureDataNum;
                MeasInfo.CumulativeAve = dPowerValueSum / iMeasureDataNum;
            }

            GetCumulativeAverage(m_MeasInfoList_CalcPeriod, ref m_dcumulativeave_MAX, ref m_dcumulativeave_MIN);

            //判定条件：平均電力の±0.2%（平均電力が1W以下の場合は1Wの±0.2%）
            double dBasePower = m_dPowerAverage;
            if (m_dPowerAverage <= MeasurementConst.Judgement.PowerAverage_Judgement)
            {
                dBasePower = MeasurementConst.Judgement.PowerAverage_Judgement;
            }
            m_dPowerAverage_UpperLimit = m_dPowerAverage + (dBasePower * MeasurementConst.Judgement.PowerAverage_UpperLimit);
            m_dPowerAverage_LowerLimit = m_dPowerAverage - (dBasePower * MeasurementConst.Judgement.PowerAverage_LowerLimit);

            return ((m_dPowerAverage_LowerLimit <= m_dcumulativeave_MIN) && (m_dcumulativeave_MAX <= m_dPowerAverage_UpperLimit) && (m_retvalue == true));
        }

        /// <summary>
        /// 判定に必要な時間を返す
        /// </summary>
        public new void GetNextCheckTime_mSec()
        {
            if (IsJudgementTime(m_PastTimemSec))
            {
                m_TotalTime_mSec = m_NextCheckTime_mSec;

                m_NextCheckTime_mSec += (long)MeasurementConst.Judgement.CONST_NEXT_JUDGEMENTTIME.next_judgementtime_CA * 60 * 1000;
            }
        }

        public new bool IsPastWarmUpTime()
        {
            //暖機時間条件比較
            return (m_WormupEndTimemSec < m_PastTimemSec);
        }

        #endregion IJudgement

        #region CSV出力

        /// <summary>
        /// CSV出力
        /// </summary>
        internal void OutPutCSVData()
        {
            OutPutCSVData(MeasurementConst.ExaminationCondition.JUDGEMENT_NAME.JUDGEMENT_CA, m_MeasInfoList_CalcPeriod);
        }
        #endregion CSV出力

        #region 安定判定結果出力用

        internal void RegistStableCheckOneData()
        {
            m_StableCheckOneCondition.StopFactor = MeasurementConst.ExaminationCondition.JUDGEMENT_NAME.JUDGEMENT_CA;
            m_StableCheckOneCondition.GetTotalTime_mSec = GetTotalTime_mSec;
            m_StableCheckOneCondition.NextCheckTime_mSec = NextCheckTime_mSec;
            m_StableCheckOneCondition.WormupEndTimemSec = WormupEndTimemSec;
            m_StableCheckOneCondition.dPowerAverage = dPowerAverage;
            m_StableCheckOneCondition.Period1_StartTime = WormupEndTimemSec;
            m_StableCheckOneCondition.dcumulativeave_MAX = dcumulativeave_MAX;
            m_StableCheckOneCondition.dcumulativeave_MIN = dcumulativeave_MIN;
            m_StableCheckOneCondition.dPowerAverage_UpperLimit = dPowerAverage_UpperLimit;
            m_StableCheckOneCondition.dPowerAverage_LowerLimit = dPowerAverage_LowerLimit;
        }
        #endregion
    }
}
