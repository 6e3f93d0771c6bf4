/*
 * Holds the parts of one error report and shows them in a Windows Forms message box, and defines
 * the bit values that make up a measurement error status word. Each flag is one distinct bit, so
 * several can be combined with bitwise OR in MeasurementErrorStatus and tested with AND. The enum
 * below reuses nine of these values under examination names, so both views read the same status
 * word. The three Show methods differ only in how many text fields go into the box.
 */
using System.Windows.Forms;

namespace PW_PowerMeasurementSoftware.Service
{
    public class ErrorInformation
    {
        #region エラーフラグ（MeasurementErrorStatus）
        // 0x0100 は通信不可フラグ（画面側で直接設定）
        public const uint HARM_SYNC_ERROR = 0x00000001;
        public const uint RANGE_OVER_P = 0x00000002;
        public const uint SYNC_ERROR = 0x00000004;
        public const uint RANGE_OVER_I = 0x00000008;
        public const uint RANGE_OVER_U = 0x00000010;
        public const uint PEAK_OVER_I = 0x00000020;
        /// <summary>
        /// Flags combine without overlap, e.g. RANGE_OVER_U | PEAK_OVER_U gives 0x10 | 0x40 = 0x50,
        /// and (0x50 &amp; PEAK_OVER_U) != 0 detects the peak flag.
        /// </summary>
        public const uint PEAK_OVER_U = 0x00000040;
        /// <summary>不確かさエラー</summary>
        public const uint ERROR_DATA = 0x00000080;
        public const uint VOLTAGE_OVER_UPPER = 0x00000400;
        public const uint FREQUENCY_OVER_UPPER = 0x00000800;
        public const uint CF_OVER_UPPER = 0x00001000;
        public const uint THD_OVER_UPPER = 0x00002000;
        public const uint VOLTAGE_OVER_LOWER = 0x00004000;
        public const uint FREQUENCY_OVER_LOWER = 0x00008000;
        public const uint CF_OVER_LOWER = 0x00010000;
        public const uint THD_OVER_LOWER = 0x00020000;
        /// <summary>安定判定OK後、測定値の不確かさが許容値を超えた</summary>
        public const uint STABLEOK_POWER_MEASURE_OUTOFRANGE = 0x80000000;
        #endregion

        private string m_ErrCode;
        private string m_ErrMessage;
        private string m_ErrFactor;
        /// <summary>
        /// Starts at 0 in both constructors, meaning no flag is set.
        /// </summary>
        private uint m_MeasurementErrorStatus;
        private string m_Title;

        public ErrorInformation()
        {
            // Strings start empty rather than null, so the Show methods print blank parts instead
            // of failing on missing values.
            m_ErrCode = string.Empty;
            m_ErrMessage = string.Empty;
            m_ErrFactor = string.Empty;
            m_Title = string.Empty;
        }

        public ErrorInformation(string _ErrCode, string _ErrMessage, string _ErrFactor, string _Title)
        {
            m_ErrCode = _ErrCode;
            m_ErrMessage = _ErrMessage;
            m_ErrFactor = _ErrFactor;
            m_Title = _Title;
        }

        public string ErrCode
        {
            get { return m_ErrCode; }
            set { m_ErrCode = value; }
        }

        public string ErrMessage
        {
            get { return m_ErrMessage; }
            set { m_ErrMessage = value; }
        }

        public string ErrFactor
        {
            get { return m_ErrFactor; }
            set { m_ErrFactor = value; }
        }

        public uint MeasurementErrorStatus
        {
            get { return m_MeasurementErrorStatus; }
            set { m_MeasurementErrorStatus = value; }
        }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }


        public void ShowErrorMessage1()
        {
            MessageBox.Show(string.Format("{0}", m_ErrMessage), m_Title);
        }
        public void ShowErrorMessage2()
        {
            MessageBox.Show(string.Format("{0}\n{1}", m_ErrMessage, m_ErrFactor), m_Title);
        }
        public void ShowErrorMessage3()
        {
            // Puts code and message on the first line and the factor on the second, e.g. code
            // "E1", message "M", factor "F" gives "E1:M" then "F".
            MessageBox.Show(string.Format("{0}:{1}\n{2}", m_ErrCode, m_ErrMessage, m_ErrFactor), m_Title);
        }
    }

    /// <summary>
    /// 試験判定向けエラー（ErrorInfo_Examination.MeasurementErrorStatus のビット）
    /// </summary>
    public enum MEASUREMENT_EXAMINATION_ERROR : uint
    {
        /// <summary>
        /// Each member has the same numeric value as its ErrorInformation constant, so a status
        /// word can be cast to this enum or masked with it directly.
        /// </summary>
        CALCERROR = ErrorInformation.ERROR_DATA,
        OUTOFRANGE_MAXIMUM_SYSTOLIC_VOLTAGE = ErrorInformation.VOLTAGE_OVER_UPPER,
        OUTOFRANGE_MINIMUM_SYSTOLIC_VOLTAGE = ErrorInformation.VOLTAGE_OVER_LOWER,
        OUTOFRANGE_MAXIMUM_SYSTOLIC_FREQUENCY = ErrorInformation.FREQUENCY_OVER_UPPER,
        OUTOFRANGE_MINIMUM_SYSTOLIC_FREQUENCY = ErrorInformation.FREQUENCY_OVER_LOWER,
        OUTOFRANGE_MAXIMUM_CRESTFACTOR_U = ErrorInformation.CF_OVER_UPPER,
        OUTOFRANGE_MINIMUM_CRESTFACTOR_U = ErrorInformation.CF_OVER_LOWER,
        OUTOFRANGE_MAXIMUM_UTHD = ErrorInformation.THD_OVER_UPPER,
        OUTOFRANGE_MINIMUM_UTHD = ErrorInformation.THD_OVER_LOWER,
    }
}
