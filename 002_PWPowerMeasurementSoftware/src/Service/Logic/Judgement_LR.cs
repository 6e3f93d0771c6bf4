/*
 * Decides whether standby power has settled by linear regression. The single shared instance is
 * set up by Initialize, which fixes the warm-up end at one third of the total window. On each
 * check, ChkMain keeps the readings taken after warm-up and up to the window end. It fits a line
 * to them and passes when the slope, scaled per hour, is under 1% of the mean power, or under 0.01
 * when the mean is 1 or less. GetNextCheckTime_mSec moves the window end forward 10 s at each
 * check time, and RegistStableCheckOneData copies the latest results into a record.
 */
namespace PW_PowerMeasurementSoftware.Service.Logic {
    using System;
    using System.Collections.Generic;
    using global::PW_PowerMeasurementSoftware.DATA;
    using global::PW_PowerMeasurementSoftware.Entity.CONST;
    using global::PW_PowerMeasurementSoftware.Interface;

    public class Judgement_LR : JudgementBase, IJudgement {
        #region #01.フィールド
        /// <summary>
        /// 1/3ウォームアップ終了時間(mSec)
        /// </summary>
        private long m_WormupEndTimemSec;
        /// <summary>
        /// Warmup終了後測定値リスト
        /// </summary>
        private List<DT_MeasurementInformation> m_MeasInfoList_CalcPeriod;
        /// <summary>
        /// 傾き算出区間の平均消費電力
        /// </summary>
        private double m_dPowerAverage;
        /// <summary>
        /// 判定値
        /// </summary>
        protected double m_dJudgementValue;
        /// <summary>
        /// 判定条件値
        /// </summary>
        protected double m_dJudgementCondition = 0.01;
        /// <summary>
        /// 傾き
        /// </summary>
        private double m_dSlope;
        /// <summary>
        /// 切片
        /// </summary>
        private double m_dIntercept;
        /// <summary>
        /// DT_StableCheck_OneCondition：判定対象Data
        /// </summary>
        private DT_StableCheck_OneCondition m_StableCheckOneCondition = new DT_StableCheck_OneCondition();
        #endregion

        #region プロパティ
        /// <summary>
        /// 1/3ウォームアップ終了時間(mSec)
        /// </summary>
        public long WormupEndTimemSec {
            get { return this.m_WormupEndTimemSec; }
        }
        /// <summary>
        /// 傾き算出区間の平均消費電力
        /// </summary>
        public double dPowerAverage {
            get { return this.m_dPowerAverage; }
        }
        /// <summary>
        /// 判定値
        /// </summary>
        public double dJudgementValue {
            get { return this.m_dJudgementValue; }
        }
        /// <summary>
        /// 判定条件値
        /// </summary>
        public double dJudgementCondition {
            get { return this.m_dJudgementCondition; }
        }
        /// <summary>
        /// DT_StableCheck_OneCondition：判定対象Data
        /// </summary>
        public DT_StableCheck_OneCondition StableCheckOneCondition {
            get { return this.m_StableCheckOneCondition; }
        }
        /// <summary>
        /// 傾き
        /// </summary>
        public double dSlope {
            get { return this.m_dSlope; }
        }
        /// <summary>
        /// 切片
        /// </summary>
        public double dIntercept {
            get { return this.m_dIntercept; }
        }
        #endregion

        public static Judgement_LR m_Judgement_LR;

        #region #02.コンストラクタ
        /// <summary>
        /// private コンストラクタ
        /// </summary>
        private Judgement_LR() {
        }
        #endregion

        #region #03.インスタンスを取得
        /// <summary>
        /// Judgement_LR
        /// </summary>
        /// <returns>Judgement_LR</returns>
        public static Judgement_LR GetInstance() {
            // Created on first request and reused afterwards, so fields such as the last slope and
            // the window times stay between runs.
            if (m_Judgement_LR == null) {
                m_Judgement_LR = new Judgement_LR();
            }

            return m_Judgement_LR;
        }
        #endregion

        #region #04.Initializeメソッド
        public void Initialize(MeasurementService measservice) {
            //親クラスメソッド処理
            base.Initialize(measservice);

            // Times are set here only when they are zero, so any nonzero value already held is
            // kept.
            if (m_TotalTime_mSec == 0) {
                m_TotalTime_mSec = (long)MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_LR * 60 * 1000;
            }
            if (m_NextCheckTime_mSec == 0) {
                m_NextCheckTime_mSec = (long)MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_LR * 60 * 1000;
            }

            //1/3ウォームアップ終了時間(mSec)算出
            m_WormupEndTimemSec = (long)(System.Math.Round((double)m_TotalTime_mSec / 3.0 / 1000.0, 1, MidpointRounding.AwayFromZero) * 1000.0);
        }
        #endregion

        #region #05.ChkMainメソッド
        public bool ChkMain() {


            //1/3ウォームアップ終了後の測定値リスト生成
            m_MeasInfoList_CalcPeriod = new List<DT_MeasurementInformation>();
            // Null entries are skipped.
            foreach (DT_MeasurementInformation MeasInfo in base.m_MeasurementService.MeasurementInformationList_EndJudge.MeasurementInformationList) {
                if (MeasInfo != null) {
                    // The lower bound is strict and the upper bound is inclusive, so a reading
                    // stamped exactly at warm-up end is left out and one at the window end is
                    // kept.
                    if (MeasInfo.ExamPasttime > m_WormupEndTimemSec && MeasInfo.ExamPasttime <= m_TotalTime_mSec) {
                        m_MeasInfoList_CalcPeriod.Add(MeasInfo);
                    }
                }
            }

            //1/3ウォームアップ消費電力平均(Wh)算出
            m_dPowerAverage = GetPowerAverage(m_MeasInfoList_CalcPeriod);

            //傾き算出
            LinearRegression(m_MeasInfoList_CalcPeriod, ref m_dSlope, ref m_dIntercept);

            //判定値(W/1hr)算出
            if (m_dPowerAverage <= 1) {
                //判定値は0.01W/Hで固定とする
                m_dJudgementValue = (m_dSlope * 1000.0 * 3600.0); //単位変換しています「W/1hr」
                m_dJudgementCondition = 0.01;               //単位は「W/1hr」
                // The pass needs both the slope test and m_retvalue from the base class; e.g. a
                // slope of 2e-9 scales to 0.0072, which is under 0.01.
                return ((System.Math.Abs(m_dJudgementValue) < m_dJudgementCondition) && m_retvalue) ? true : false;
            }
            else {
                //m_dJudgementValue = 算出した傾き（W/s）＊1000.0（変換）＊3600.0（変換）（W/1hr）
                m_dJudgementValue = (m_dSlope * 1000.0 * 3600.0); //単位変換しています「W/1hr」
                // The limit scales with the mean: a 5 W mean gives 0.05, so |value| must be below
                // 0.05. A mean of exactly 1 takes the branch above, whose fixed 0.01 is the same
                // number.
                m_dJudgementCondition = m_dPowerAverage * 0.01; //単位は「W/1hr」
                return ((System.Math.Abs(m_dJudgementValue) < m_dJudgementCondition) && m_retvalue) ? true : false;
            }
        }
        #endregion

        #region #06.GetNextCheckTime_mSecメソッド
        public void GetNextCheckTime_mSec() {

            //安定判定をするか else パス
            if (IsJudgementTime(m_PastTimemSec)) {
                //安定判定実施する場合
                //この時の判定時間は、実行したNextCheckTime_mSecとする
                m_TotalTime_mSec = m_NextCheckTime_mSec;

                //次回判定安定時間は、10000msec（10秒）後とする
                m_NextCheckTime_mSec += 10000;
            }

        }
        #endregion

        #region #07.IsPastWarmUpTimeメソッド
        public bool IsPastWarmUpTime() {

            //WarmupTimeが経過したかを確認
            if (m_WormupEndTimemSec < m_PastTimemSec) {
                // The test is strict: at exactly the warm-up end time this still returns false.
                return true;
            }
            else {
                return false;
            }

        }
        #endregion

        #region #08.OutPutCSVDataメソッド
        /// <summary>
        /// CSV出力
        /// </summary>
        internal void OutPutCSVData() {

            // Writes the same readings used in the last ChkMain under the tag "LR"; before any
            // ChkMain the list has not been created yet.
            OutPutCSVData("LR", m_MeasInfoList_CalcPeriod);
        }
        #endregion

        #region #99.安定判定時判定内容データを登録する
        /// <summary>
        /// 安定判定時判定内容データを登録する
        /// </summary>
        internal void RegistStableCheckOneData() {
            this.m_StableCheckOneCondition.StopFactor = "LR";
            this.m_StableCheckOneCondition.GetTotalTime_mSec = this.GetTotalTime_mSec;
            this.m_StableCheckOneCondition.NextCheckTime_mSec = this.NextCheckTime_mSec;
            this.m_StableCheckOneCondition.WormupEndTimemSec = this.WormupEndTimemSec;
            this.m_StableCheckOneCondition.dPowerAverage = this.dPowerAverage;
            this.m_StableCheckOneCondition.Period1_StartTime = this.WormupEndTimemSec;
            // dSlope in the record gets the per-hour judgement value, not the raw fitted slope
            // held in m_dSlope.
            this.m_StableCheckOneCondition.dSlope = this.dJudgementValue;
        }
        #endregion
    }
}
