using System;

namespace PW_PowerMeasurementSoftware.DATA
{
    /// <summary>
    /// 安定度確認データ（判定方法ごとの条件：0 LR, 1 CA, 2 SP1, 3 SP2, 4 SAE）
    /// </summary>
    public class DT_StableCheck
    {
        private long m_ExamPasttime;
        private DateTime m_StartTime;
        private DateTime m_EndTime;
        private readonly DT_StableCheck_OneCondition[] m_StableCheckCondition = new DT_StableCheck_OneCondition[]
        {
            new DT_StableCheck_OneCondition(), new DT_StableCheck_OneCondition(), new DT_StableCheck_OneCondition(),
            new DT_StableCheck_OneCondition(), new DT_StableCheck_OneCondition(),
        };

        /// <summary>経過時間(mSec)</summary>
        public long ExamPasttime { get { return m_ExamPasttime; } set { m_ExamPasttime = value; } }
        /// <summary>試験開始時間</summary>
        public DateTime StartTime { get { return m_StartTime; } set { m_StartTime = value; } }
        /// <summary>試験終了時間</summary>
        public DateTime EndTime { get { return m_EndTime; } set { m_EndTime = value; } }
        /// <summary>判定方法ごとの安定度確認条件</summary>
        public DT_StableCheck_OneCondition[] StableCheckCondition { get { return m_StableCheckCondition; } }
    }
}
