using System;
using System.Xml.Serialization;

namespace EvnoVia
{
    /// <summary>
    /// Latest sample of an IEC 62301 standby-power test, filled by
    /// CPw3335.UpdateMeasValueForIec62301 from one ":MEAS:NORM:VALUE2?" reply. Each item holds
    /// value, max and min at data types 0, 1 and 2.
    /// </summary>
    [Serializable]
    public class MeasDataForIEC62301
    {
        #region Types
        /// <summary>測定エラー（CPw3335.MEAS_STATUS と同じビット，不確かさは 0x40000000）</summary>
        [Flags]
        public enum MEAS_ERR
        {
            NONE = 0,
            PEAK_OVER_U = 0x00000001,
            PEAK_OVER_I = 0x00000010,
            RANGE_OVER_U = 0x00000100,
            RANGE_OVER_I = 0x00001000,
            SYNC_ERROR = 0x00010000,
            RANGE_OVER_P = 0x01000000,
            HARM_SYNC_ERROR = 0x10000000,
            UNCERTAINTY_ERROR = 0x40000000,
        }

        /// <summary>電源側の測定項目</summary>
        [Serializable]
        public class PowerSourceData
        {
            public CMeasItem m_Voltage;
            public CMeasItem m_FreqU;
            public CMeasItem m_CfU;
            public CMeasItem m_ThdU;
        }

        /// <summary>供試品側の測定項目</summary>
        [Serializable]
        public class TestTargetData
        {
            public CMeasItem m_Power;
            public CMeasItem m_VA;
            public CMeasItem m_Pf;
            public CMeasItem m_Ipk;
            public CMeasItem m_CfI;
            public CMeasItem m_Wh;
            public CMeasItem m_IntegTime;
            public CMeasItem m_Irms;
        }

        /// <summary>測定器の不確かさと IEC 62301 の許容値</summary>
        [Serializable]
        public class UncertaintyData
        {
            /// <summary>MCR reported by the meter (display and CSV)</summary>
            public CMeasItem m_Mcr;
            /// <summary>Uncertainty of the power reading (W)</summary>
            public decimal Ue { get; private set; }
            /// <summary>Uncertainty IEC 62301 permits for that reading (W)</summary>
            public decimal Upermitted { get; private set; }
            /// <summary>True while Ue does not exceed Upermitted</summary>
            public bool Acceptable
            {
                get { return Ue <= Upermitted; }
            }

            /// <summary>
            /// Takes the meter uncertainty mcr (W) as Ue and sets what IEC 62301 permits for the
            /// power reading: 2 % of it from 0.5 W, 0.01 W below.
            /// </summary>
            public void UpdateAcceptable(decimal power, decimal mcr)
            {
                decimal reading = Math.Abs(power);
                Ue = mcr;
                Upermitted = (reading >= 0.5M) ? reading * 0.02M : 0.01M;
            }
        }
        #endregion

        #region Variables
        // The items are live data of one meter type and are not stored with the settings.
        [XmlIgnore]
        public PowerSourceData m_PowerSourceData = new PowerSourceData();
        [XmlIgnore]
        public TestTargetData m_TestTargetData = new TestTargetData();
        [XmlIgnore]
        public UncertaintyData m_UncertaintyData = new UncertaintyData();
        public MEAS_ERR m_MeasError = MEAS_ERR.NONE;
        /// <summary>Replies handled since SetUpIEC62301Test</summary>
        public int m_DataCounter;
        /// <summary>URANGE1 / IRANGE1 of the last reply</summary>
        public decimal m_UrangeValue;
        public decimal m_IrangeValue;
        /// <summary>User-entered uncertainty parts (W)</summary>
        public UncertaintyDataUserInput m_UserInput = new UncertaintyDataUserInput();
        #endregion

        #region Methods
        public void SetUncertaintyUserInput(UncertaintyDataUserInput user_input)
        {
            m_UserInput = user_input;
        }

        /// <summary>Total uncertainty: root-sum-square of Ue and the user's Uw, Us, Ut, Ux</summary>
        public decimal CalcUtotal(decimal Ue)
        {
            return (decimal)Math.Sqrt((double)(Ue * Ue + m_UserInput.m_Uw * m_UserInput.m_Uw + m_UserInput.m_Us * m_UserInput.m_Us
                + m_UserInput.m_Ut * m_UserInput.m_Ut + m_UserInput.m_Ux * m_UserInput.m_Ux));
        }
        #endregion
    }

    /// <summary>The MeasDataForIEC62301.m_MeasError flags under the names the program tests.</summary>
    public static class MeasureError
    {
        public const MeasDataForIEC62301.MEAS_ERR HARM_SYNC_ERROR = MeasDataForIEC62301.MEAS_ERR.HARM_SYNC_ERROR;
        public const MeasDataForIEC62301.MEAS_ERR RANGE_OVER_P = MeasDataForIEC62301.MEAS_ERR.RANGE_OVER_P;
        public const MeasDataForIEC62301.MEAS_ERR SYNC_ERROR = MeasDataForIEC62301.MEAS_ERR.SYNC_ERROR;
        public const MeasDataForIEC62301.MEAS_ERR RANGE_OVER_I = MeasDataForIEC62301.MEAS_ERR.RANGE_OVER_I;
        public const MeasDataForIEC62301.MEAS_ERR RANGE_OVER_U = MeasDataForIEC62301.MEAS_ERR.RANGE_OVER_U;
        public const MeasDataForIEC62301.MEAS_ERR PEAK_OVER_I = MeasDataForIEC62301.MEAS_ERR.PEAK_OVER_I;
        /// <summary>The reading's uncertainty exceeds what IEC 62301 permits</summary>
        public const MeasDataForIEC62301.MEAS_ERR ERROR_DATA = MeasDataForIEC62301.MEAS_ERR.UNCERTAINTY_ERROR;
    }
}
