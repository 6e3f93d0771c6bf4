using System;

namespace EvnoVia
{
    /// <summary>
    /// Meter setup of an IEC 62301 standby-power test: the ranges CPw3335.SetUpIEC62301Test sends
    /// (null until it fills its defaults) and the item list of the measurement query.
    /// </summary>
    [Serializable]
    public class SettingForIEC62301
    {
        #region Variables
        /// <summary>電圧レンジ</summary>
        public CSettingValue m_VoltageRange;
        /// <summary>電流レンジ</summary>
        public CSettingValue m_CurrentRange;
        /// <summary>外部電流センサのレンジ</summary>
        public CSettingValue m_ExCurrentRange;
        /// <summary>電流入力タイプ（"OFF" = 内部）</summary>
        public CSettingValue m_CurrentInputType;
        /// <summary>":MEAS:NORM:VALUE2?" に付ける項目リスト</summary>
        public string MeasQueryArgument = string.Empty;
        #endregion
    }
}
