namespace PW_PowerMeasurementSoftware.DATA
{
    /// <summary>
    /// 判定方法1つ分の安定度確認データ
    /// </summary>
    public class DT_StableCheck_OneCondition
    {
        private bool m_IsConditionEnabled;
        private string m_StopFactor;
        private long m_GetTotalTime_mSec;
        private long m_NextCheckTime_mSec;
        private long m_WormupEndTimemSec;
        private long m_CalcTimemSec;
        private double m_dPowerAverage;
        private int m_CycleTimeNum;
        private int m_CycleTime;
        private long m_Period1_StartTime;
        private long m_Period1_CenterTime;
        private long m_Period1_TimeSpan;
        private double m_dPowerAverage1;
        private double m_dIntegPower1;
        private long m_Period2_StartTime;
        private long m_Period2_CenterTime;
        private long m_Period2_TimeSpan;
        private double m_dPowerAverage2;
        private double m_dIntegPower2;
        private double m_dSectionCompare_PowerAverage;
        private double m_dSectionCompare_IntegPower;
        private long m_lSectionCompare_Time;
        private double m_dSectionCompare;
        private double m_dSlope;
        private double m_dcumulativeave_MAX;
        private double m_dcumulativeave_MIN;
        private double m_dPowerAverage_UpperLimit;
        private double m_dPowerAverage_LowerLimit;

        /// <summary>判定方法が有効か</summary>
        public bool IsConditionEnabled { get { return m_IsConditionEnabled; } set { m_IsConditionEnabled = value; } }
        /// <summary>停止要因</summary>
        public string StopFactor { get { return m_StopFactor; } set { m_StopFactor = value; } }
        /// <summary>測定開始からの合計所要時間(mSec)</summary>
        public long GetTotalTime_mSec { get { return m_GetTotalTime_mSec; } set { m_GetTotalTime_mSec = value; } }
        /// <summary>次の判定時間(mSec)</summary>
        public long NextCheckTime_mSec { get { return m_NextCheckTime_mSec; } set { m_NextCheckTime_mSec = value; } }
        /// <summary>暖機終了時間(mSec)</summary>
        public long WormupEndTimemSec { get { return m_WormupEndTimemSec; } set { m_WormupEndTimemSec = value; } }
        /// <summary>演算所要時間(mSec)</summary>
        public long CalcTimemSec { get { return m_CalcTimemSec; } set { m_CalcTimemSec = value; } }
        /// <summary>電力の平均値</summary>
        public double dPowerAverage { get { return m_dPowerAverage; } set { m_dPowerAverage = value; } }
        /// <summary>サイクル数</summary>
        public int CycleTimeNum { get { return m_CycleTimeNum; } set { m_CycleTimeNum = value; } }
        /// <summary>サイクル時間(秒)</summary>
        public int CycleTime { get { return m_CycleTime; } set { m_CycleTime = value; } }
        /// <summary>スライディング期間1の開始時間(mSec)</summary>
        public long Period1_StartTime { get { return m_Period1_StartTime; } set { m_Period1_StartTime = value; } }
        /// <summary>スライディング期間1の中心時間(mSec)</summary>
        public long Period1_CenterTime { get { return m_Period1_CenterTime; } set { m_Period1_CenterTime = value; } }
        /// <summary>スライディング期間1の時間幅(mSec)</summary>
        public long Period1_TimeSpan { get { return m_Period1_TimeSpan; } set { m_Period1_TimeSpan = value; } }
        /// <summary>スライディング期間1の電力の平均値</summary>
        public double dPowerAverage1 { get { return m_dPowerAverage1; } set { m_dPowerAverage1 = value; } }
        /// <summary>スライディング期間1の電力量(Wh)</summary>
        public double dIntegPower1 { get { return m_dIntegPower1; } set { m_dIntegPower1 = value; } }
        /// <summary>スライディング期間2の開始時間(mSec)</summary>
        public long Period2_StartTime { get { return m_Period2_StartTime; } set { m_Period2_StartTime = value; } }
        /// <summary>スライディング期間2の中心時間(mSec)</summary>
        public long Period2_CenterTime { get { return m_Period2_CenterTime; } set { m_Period2_CenterTime = value; } }
        /// <summary>スライディング期間2の時間幅(mSec)</summary>
        public long Period2_TimeSpan { get { return m_Period2_TimeSpan; } set { m_Period2_TimeSpan = value; } }
        /// <summary>スライディング期間2の電力の平均値</summary>
        public double dPowerAverage2 { get { return m_dPowerAverage2; } set { m_dPowerAverage2 = value; } }
        /// <summary>スライディング期間2の電力量(Wh)</summary>
        public double dIntegPower2 { get { return m_dIntegPower2; } set { m_dIntegPower2 = value; } }
        /// <summary>区間比較の対象電力の平均値</summary>
        public double dSectionCompare_PowerAverage { get { return m_dSectionCompare_PowerAverage; } set { m_dSectionCompare_PowerAverage = value; } }
        /// <summary>区間比較の対象電力量(Wh)</summary>
        public double dSectionCompare_IntegPower { get { return m_dSectionCompare_IntegPower; } set { m_dSectionCompare_IntegPower = value; } }
        /// <summary>区間比較の時間(mSec)</summary>
        public long lSectionCompare_Time { get { return m_lSectionCompare_Time; } set { m_lSectionCompare_Time = value; } }
        /// <summary>区間比較(W/h)</summary>
        public double dSectionCompare { get { return m_dSectionCompare; } set { m_dSectionCompare = value; } }
        /// <summary>傾き(W/h)</summary>
        public double dSlope { get { return m_dSlope; } set { m_dSlope = value; } }
        /// <summary>累積平均値の最大値</summary>
        public double dcumulativeave_MAX { get { return m_dcumulativeave_MAX; } set { m_dcumulativeave_MAX = value; } }
        /// <summary>累積平均値の最小値</summary>
        public double dcumulativeave_MIN { get { return m_dcumulativeave_MIN; } set { m_dcumulativeave_MIN = value; } }
        /// <summary>電力の平均値上限</summary>
        public double dPowerAverage_UpperLimit { get { return m_dPowerAverage_UpperLimit; } set { m_dPowerAverage_UpperLimit = value; } }
        /// <summary>電力の平均値下限</summary>
        public double dPowerAverage_LowerLimit { get { return m_dPowerAverage_LowerLimit; } set { m_dPowerAverage_LowerLimit = value; } }
    }
}
