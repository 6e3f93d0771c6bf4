/*
 * Holds a measurement status as a paired integer code and string, each exposed through an
 * unvalidated get/set property.
 */
namespace PW_PowerMeasurementSoftware.DATA
{
    /// <summary>
    /// システム情報クラス
    /// </summary>
    public class DT_ExamInformation
    {
        private int m_STS_MEAS_enum;
        private string m_STS_MEAS;

        public int STS_MEAS_enum { get { return m_STS_MEAS_enum; } set { m_STS_MEAS_enum = value; } }
        public string STS_MEAS { get { return m_STS_MEAS; } set { m_STS_MEAS = value; } }
    }
}
