/*
 * Decides whether standby power has settled from the energy (SAE). As in SP2, the window after
 * the 30 min warm-up is split into two equal periods. ChkMain takes the energy of each period
 * (last minus first integrated Wh), turns the change between the two into watts per hour over the
 * time between the period centres and passes when it is under 1 % of the mean power, or under 0.01
 * when the mean is 1 W or less. GetNextCheckTime_mSec moves the window end forward 10 min.
 */
using System;
using System.Collections.Generic;
using PW_PowerMeasurementSoftware.Interface;
using PW_PowerMeasurementSoftware.Entity.CONST;
using PW_PowerMeasurementSoftware.DATA;

namespace PW_PowerMeasurementSoftware.Service.Logic
{
    public class Judgement_SAE : JudgementBase, IJudgement
    {
        #region 各判定　インプット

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
        /// 全計算対象の平均電力
        /// </summary>
        private double m_dPowerAverage;
        /// <summary>
        /// 前半グループの電力量[Wh]
        /// </summary>
        private double m_dIntegPower1;
        /// <summary>
        /// 後半グループの電力量[Wh]
        /// </summary>
        private double m_dIntegPower2;
        /// <summary>
        /// 前半グループ終了時間
        /// </summary>
        private long m_Period1_EndTime;
        /// <summary>
        /// 後半グループ終了時間
        /// </summary>
        private long m_Period2_EndTime;
        /// <summary>
        /// 前半グループの中央時刻
        /// </summary>
        private long m_Period1_CenterTime;
        /// <summary>
        /// 後半グループの中央時刻
        /// </summary>
        private long m_Period2_CenterTime;

        /// <summary>
        /// 判定結果値　比較結果値[W/h]
        /// </summary>
        protected double m_dJudgementValue;
        public double dJudgementValue
        {
            get { return m_dJudgementValue; }
        }

        /// <summary>
        /// 判定結果値　判定条件値
        /// </summary>
        protected double m_dJudgementCondition = 0.01;
        public double dJudgementCondition
        {
            get { return m_dJudgementCondition; }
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
        public static Judgement_SAE m_Judgement_SAE;

        #region コンストラクタ

        private Judgement_SAE() { }

        public static Judgement_SAE GetInstance()
        {
            if (m_Judgement_SAE == null)
            {
                m_Judgement_SAE = new Judgement_SAE();
            }

            return m_Judgement_SAE;
        }

        #endregion コンストラクタ

        #region IJudgement

        public new void Initialize(MeasurementService measservice)
        {
            base.Initialize(measservice);

            if (m_TotalTime_mSec == 0)
            {
                m_TotalTime_mSec = (long)MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_SAE * 60 * 1000;
            }

            if (m_NextCheckTime_mSec == 0)
            {
                m_NextCheckTime_mSec = (long)MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_SAE * 60 * 1000;
            }

            m_WormupEndTimemSec = (long)MeasurementConst.Judgement.CONST_WARMUPTIME.wormuptime_SAE * 60 * 1000;
            m_Period1_EndTime = m_WormupEndTimemSec + ((m_TotalTime_mSec - m_WormupEndTimemSec) / 2);
            m_Period2_EndTime = m_TotalTime_mSec;
            m_Period1_CenterTime = m_WormupEndTimemSec + ((m_Period1_EndTime - m_WormupEndTimemSec) / 2);
            m_Period2_CenterTime = m_Period1_EndTime + ((m_Period2_EndTime - m_Period1_EndTime) / 2);
        }

        public new bool ChkMain()
        {
            m_MeasInfoList_CalcPeriod = new List<DT_MeasurementInformation>();
            m_MeasInfoList_CalcPeriod1 = new List<DT_MeasurementInformation>();
            m_MeasInfoList_CalcPeriod2 = new List<DT_MeasurementInformation>();

            foreach (DT_MeasurementInformation MeasInfo in m_MeasurementService.MeasurementInformationList_EndJudge.MeasurementInformationList)
            {
                if ((MeasInfo == null) || (MeasInfo.ExamPasttime <= m_WormupEndTimemSec) || (MeasInfo.ExamPasttime > m_Period2_EndTime))
                {
                    continue;
                }

                m_MeasInfoList_CalcPeriod.Add(MeasInfo);
                if (MeasInfo.ExamPasttime <= m_Period1_EndTime)
                {
                    m_MeasInfoList_CalcPeriod1.Add(MeasInfo);
                }
                else
                {
                    m_MeasInfoList_CalcPeriod2.Add(MeasInfo);
                }
            }

            m_dPowerAverage = GetPowerAverage(m_MeasInfoList_CalcPeriod);
            m_dIntegPower1 = GetIntegPower(m_MeasInfoList_CalcPeriod1);
            m_dIntegPower2 = GetIntegPower(m_MeasInfoList_CalcPeriod2);

            //電力量の差を期間長で電力[W]にし、中央時刻間の時間[h]で割る[W/h]
            double dPeriodHour = (m_Period1_EndTime - m_WormupEndTimemSec) / 3600000.0;
            double dCenterHour = (m_Period2_CenterTime - m_Period1_CenterTime) / 3600000.0;
            m_dJudgementValue = ((m_dIntegPower2 - m_dIntegPower1) / dPeriodHour) / dCenterHour;

            if (m_dPowerAverage <= MeasurementConst.Judgement.PowerAverage_Judgement)
            {
                m_dJudgementCondition = 0.01;
            }
            else
            {
                m_dJudgementCondition = m_dPowerAverage * 0.01;
            }

            return ((Math.Abs(m_dJudgementValue) < m_dJudgementCondition) && (m_retvalue == true));
        }

        /// <summary>
        /// 判定に必要な時間を返す
        /// </summary>
        public new void GetNextCheckTime_mSec()
        {
            if (IsJudgementTime(m_PastTimemSec))
            {
                m_TotalTime_mSec = m_NextCheckTime_mSec;

                m_NextCheckTime_mSec += (long)MeasurementConst.Judgement.CONST_NEXT_JUDGEMENTTIME.next_judgementtime_SAE * 60 * 1000;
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
            OutPutCSVData(MeasurementConst.ExaminationCondition.JUDGEMENT_NAME.JUDGEMENT_SAE, m_MeasInfoList_CalcPeriod);
        }
        #endregion CSV出力

        #region 安定判定結果出力用

        internal void RegistStableCheckOneData()
        {
            m_StableCheckOneCondition.StopFactor = MeasurementConst.ExaminationCondition.JUDGEMENT_NAME.JUDGEMENT_SAE;
            m_StableCheckOneCondition.GetTotalTime_mSec = GetTotalTime_mSec;
            m_StableCheckOneCondition.NextCheckTime_mSec = NextCheckTime_mSec;
            m_StableCheckOneCondition.WormupEndTimemSec = WormupEndTimemSec;
            m_StableCheckOneCondition.dPowerAverage = m_dPowerAverage;
            m_StableCheckOneCondition.Period1_StartTime = WormupEndTimemSec;
            m_StableCheckOneCondition.Period1_CenterTime = m_Period1_CenterTime;
            m_StableCheckOneCondition.Period1_TimeSpan = m_Period1_EndTime - WormupEndTimemSec;
            m_StableCheckOneCondition.dIntegPower1 = m_dIntegPower1;
            m_StableCheckOneCondition.Period2_StartTime = m_Period1_EndTime;
            m_StableCheckOneCondition.Period2_CenterTime = m_Period2_CenterTime;
            m_StableCheckOneCondition.Period2_TimeSpan = m_Period2_EndTime - m_Period1_EndTime;
            m_StableCheckOneCondition.dIntegPower2 = m_dIntegPower2;
            m_StableCheckOneCondition.dSectionCompare_IntegPower = m_dIntegPower2 - m_dIntegPower1;     //[Wh]
            m_StableCheckOneCondition.lSectionCompare_Time = m_Period2_CenterTime - m_Period1_CenterTime; //[ms]
            m_StableCheckOneCondition.dSectionCompare = m_dJudgementValue;                              //[W/h]
        }
        #endregion
    }
}
