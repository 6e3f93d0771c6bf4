using PW_PowerMeasurementSoftware.Service.Logic;

namespace PW_PowerMeasurementSoftware.Interface
{
    /// <summary>
    /// 試験判定インタフェース（JudgementBase と各判定方法が実装する）
    /// </summary>
    public interface IJudgement
    {
        void Initialize();
        void Initialize(MeasurementService _measservice);
        bool ChkMain();
        bool ChkTotalTime();
        bool IsJudgementTime(long lPastTimemsec);
        void GetNextCheckTime_mSec();
        bool IsPastWarmUpTime();
    }
}
