/*
 * Summarises a set of DT_PowerInformation points. It stores the list and, for each of CF, THD,
 * voltage and frequency, a current value, MAX, MIN, upper and lower limits and a unit string,
 * along with instrument identification and range data. Internal Is…Over/Under properties compare
 * the current value against limits: CF and THD against their absolute UPPER and LOWER values,
 * voltage and frequency against a band around the nominal taken from ConditionSetting.Cond. The
 * voltage and frequency checks therefore need a ConditionSetting, supplied either by the
 * one-argument constructor or by the ConditionSetting setter. Dispose passes disposal on to each
 * stored point.
 */
using System;
using System.Collections.Generic;

using PW_PowerMeasurementSoftware.Entity.Serialize;

namespace PW_PowerMeasurementSoftware.DATA
{
    public class DT_PowerInformationList : IDisposable
    {
        /// <summary>
        /// Constructor
        ///
        /// </summary>
        /// <param name="_ConditionSetting"></param>
         public DT_PowerInformationList(ExaminationConditionSetting _ConditionSetting)
         {
               // Creates the list first so it is never null after construction, then keeps the
               // given setting, which is itself null if the caller passes null.
               m_PowerInformationList = new List<DT_PowerInformation>();
               m_ConditionSetting = _ConditionSetting;

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DT_PowerInformationList()
        {
            // Leaves m_ConditionSetting null; the voltage and frequency checks throw
            // NullReferenceException until ConditionSetting is assigned.
            m_PowerInformationList = new List<DT_PowerInformation>();
        }

        #region 変数
        /// <summary>
        /// 試験経過時間(ms)
        /// </summary>
        private Int64 m_ExamPasttime;

        /// <summary>
        /// PowerInformationList
        /// </summary>
        private List<DT_PowerInformation> m_PowerInformationList;

        /// <summary>
        /// M_CF
        /// </summary>
        private double m_CF;

        /// <summary>
        /// M_CF_MAX
        /// </summary>
        private double m_CF_MAX;

        /// <summary>
        /// M_CF_MIN
        /// </summary>
        private double m_CF_MIN;

        /// <summary>
        /// M_CF_UPPER
        /// </summary>
        private double m_CF_UPPER;

        /// <summary>
        /// M_CF_LOWER
        /// </summary>
        private double m_CF_LOWER;

        /// <summary>
        /// M_CF_UnitString
        /// </summary>
        private string m_CF_UnitString;


        /// <summary>
        /// THD
        /// </summary>
        private double m_THD;

        /// <summary>
        /// M_THD_MAX
        /// </summary>
        private double m_THD_MAX;

        /// <summary>
        /// M_THD_MIN
        /// </summary>
        private double m_THD_MIN;

        /// <summary>
        /// M_THD_UPPER
        /// </summary>
        private double m_THD_UPPER;

        /// <summary>
        /// M_THD_LOWER
        /// </summary>
        private double m_THD_LOWER;

        /// <summary>
        /// M_THD_UnitString
        /// </summary>
        private string m_THD_UnitString;


        /// <summary>
        /// Voltage(Vrms)
        /// </summary>
        private double m_VOLTAGE;

        /// <summary>
        /// m_VOLTAGE_MAX
        /// </summary>
        private double m_VOLTAGE_MAX;

        /// <summary>
        /// m_VOLTAGE_MIN
        /// </summary>
        private double m_VOLTAGE_MIN;

        /// <summary>
        /// m_VOLTAGE UPPER(%)
        /// </summary>
        private double m_VOLTAGE_UPPER;

        /// <summary>
        /// m_VOLTAGE LOWER(%)
        /// </summary>
        private double m_VOLTAGE_LOWER;

        /// <summary>
        /// VOLTAGE_UnitString
        /// </summary>
        private string m_VOLTAGE_UnitString;


        /// <summary>
        /// m_FREQUENCY (Hz)
        /// </summary>
        private double m_FREQUENCY;

        /// <summary>
        /// m_FREQUENCY_MAX
        /// </summary>
        private double m_FREQUENCY_MAX;

        /// <summary>
        /// m_FREQUENCY_MIN
        /// </summary>
        private double m_FREQUENCY_MIN;

        /// <summary>
        /// m_FREQUENCY_UPPER (Hz)
        /// </summary>
        private double m_FREQUENCY_UPPER;

        /// <summary>
        /// m_FREQUENCY_LOWER (Hz)
        /// </summary>
        private double m_FREQUENCY_LOWER;

        /// <summary>
        /// m_FREQUENCY_UnitString
        /// </summary>
        private string m_FREQUENCY_UnitString;


        /// <summary>
        /// Maker
        /// </summary>
        private string m_Maker;

        /// <summary>
        /// Model
        /// </summary>
        private string m_ModelName;

        /// <summary>
        /// SerialNo
        /// </summary>
        private string m_SerialNo;

        /// <summary>
        /// FarmVersion
        /// </summary>
        private string m_FarmVersion;


        /// <summary>
        /// 測定時entoleiBoxの電圧電流レンジ、レンジ文字列
        /// ※後のトレンドグラフ表示に使用する。
        /// </summary>
        private double m_dVoltageRange;
        /// <summary>
        /// The numeric range and its display string are separate fields; nothing here keeps them in
        /// step, so callers set both.
        /// </summary>
        private string m_strVoltageRange;
        private double m_dCurrentRange;
        private string m_strCurrentRange;

        /// <summary>
        /// 測定時エントレイFSOへのトレンドグラフ用の入力STEP数の値
        /// </summary>
        private double m_dVoltageRange_TrendGraph;
        /// <summary>
        /// Trend-graph counterparts of the ranges above, stored independently of dVoltageRange and
        /// dCurrentRange.
        /// </summary>
        private double m_dCurrentRange_TrendGraph;

        /// <summary>
        /// Integer VOLT and FREQ are plain stores; the voltage and frequency checks read their
        /// nominal from ConditionSetting.Cond, not from these.
        /// </summary>
        private int m_VOLT;
        private int m_FREQ;

        #endregion

        #region プロパティ

        #region 試験経過時間

        /// <summary>
        /// 試験経過時間
        /// </summary>
        public Int64 ExamPasttime
        {
            get { return m_ExamPasttime; }
            set { m_ExamPasttime = value; }
        }

        #endregion

        #region 経過時間(TimeSpan)

        /// <summary>
        /// 経過時間(TimeSpan)
        /// </summary>
        public TimeSpan ExamPastTimespan
        {
            // Same milliseconds-to-ticks conversion as the other data classes: 60,000 ms gives
            // 600,000,000 ticks, one minute.
            get { return new TimeSpan(m_ExamPasttime * TimeSpan.TicksPerMillisecond); }
        }

        #endregion

        #region 同一ポイント測定結果格納クラスリスト

        /// <summary>
        /// PowerInformationList
        /// </summary>
        public List<DT_PowerInformation> PowerInformationList
        {
            // Returns the live list; entries added through it are the ones Dispose later walks.
            get { return m_PowerInformationList; }
            // Replacing the list does not dispose the old entries; Dispose tolerates a null list.
            set { m_PowerInformationList = value; }
        }

        #endregion

        #region Condition Setting

        /// <summary>
        /// Protected, so subclasses can set it directly as well as through the property; the
        /// voltage and frequency checks read it on every evaluation.
        /// </summary>
        protected ExaminationConditionSetting m_ConditionSetting;
        public ExaminationConditionSetting ConditionSetting
        {
            get { return m_ConditionSetting; }
            set { m_ConditionSetting = value; }
        }

        #endregion

        #region CF

        /// <summary>
        /// CF
        /// </summary>
        public double CF
        {
            // CF and its limits are independent stores; only IsCF_UPPEROver and IsCF_LOWERUnder
            // relate them.
            get { return m_CF; }
            set { m_CF = value; }
        }

        /// <summary>
        /// CF_MAX
        /// </summary>
        public double CF_MAX
        {
            get { return m_CF_MAX; }
            set { m_CF_MAX = value; }
        }

        /// <summary>
        /// CF_MIN
        /// </summary>
        public double CF_MIN
        {
            get { return m_CF_MIN; }
            set { m_CF_MIN = value; }
        }

        /// <summary>
        /// CF_UPPER
        /// </summary>
        public double CF_UPPER
        {
            // Absolute upper limit for CF, used directly by IsCF_UPPEROver with no nominal
            // involved.
            get { return m_CF_UPPER; }
            set { m_CF_UPPER = value; }
        }

        /// <summary>
        /// CF_LOWER
        /// </summary>
        public double CF_LOWER
        {
            get { return m_CF_LOWER; }
            set { m_CF_LOWER = value; }
        }

        /// <summary>
        /// CF_UnitString
        /// </summary>
        public string CF_UnitString
        {
            get { return m_CF_UnitString; }
            set { m_CF_UnitString = value; }
        }
        #endregion

        #region THD

        /// <summary>
        /// THD
        /// </summary>
        public double THD
        {
            // THD follows the same value/MAX/MIN/limit/unit layout as CF, with absolute limits.
            get { return m_THD; }
            set { m_THD = value; }
        }

        /// <summary>
        /// THD_MAX
        /// </summary>
        public double THD_MAX
        {
            get { return m_THD_MAX; }
            set { m_THD_MAX = value; }
        }

        /// <summary>
        /// THD_MIN
        /// </summary>
        public double THD_MIN
        {
            get { return m_THD_MIN; }
            set { m_THD_MIN = value; }
        }

        /// <summary>
        /// THD_UPPER
        /// </summary>
        public double THD_UPPER
        {
            get { return m_THD_UPPER; }
            set { m_THD_UPPER = value; }
        }

        /// <summary>
        /// THD_LOWER
        /// </summary>
        public double THD_LOWER
        {
            get { return m_THD_LOWER; }
            set { m_THD_LOWER = value; }
        }

        /// <summary>
        /// THD_UnitString
        /// </summary>
        public string THD_UnitString
        {
            get { return m_THD_UnitString; }
            set { m_THD_UnitString = value; }
        }
        #endregion

        #region Voltage

        /// <summary>
        /// VOLTAGE
        /// </summary>
        public double VOLTAGE
        {
            get { return m_VOLTAGE; }
            set { m_VOLTAGE = value; }
        }

        /// <summary>
        /// VOLTAGE_MAX
        /// </summary>
        public double VOLTAGE_MAX
        {
            get { return m_VOLTAGE_MAX; }
            set { m_VOLTAGE_MAX = value; }
        }

        /// <summary>
        /// m_VOLTAGE_MIN
        /// </summary>
        public double VOLTAGE_MIN
        {
            get { return m_VOLTAGE_MIN; }
            set { m_VOLTAGE_MIN = value; }
        }

        /// <summary>
        /// VOLTAGE_UPPER(%)
        /// </summary>
        public double VOLTAGE_UPPER
        {
            // IsVOLTAGE_UPPEROver applies this as a multiplier on the nominal, so it acts as a
            // fraction: 0.1 puts the limit 10% above nominal.
            get { return m_VOLTAGE_UPPER; }
            set { m_VOLTAGE_UPPER = value; }
        }

        /// <summary>
        /// VOLTAGE_LOWER(%)
        /// </summary>
        public double VOLTAGE_LOWER
        {
            // Added to the nominal the same way, so it must be negative to put the lower limit
            // below nominal: -0.1 on a nominal of 100 gives 90.
            get { return m_VOLTAGE_LOWER; }
            set { m_VOLTAGE_LOWER = value; }
        }

        /// <summary>
        /// VOLTAGE_UnitString
        /// </summary>
        public string VOLTAGE_UnitString
        {
            get { return m_VOLTAGE_UnitString; }
            set { m_VOLTAGE_UnitString = value; }
        }
        #endregion

        #region FREQUENCY

        /// <summary>
        /// FREQUENCY
        /// </summary>
        public double FREQUENCY
        {
            get { return m_FREQUENCY; }
            set { m_FREQUENCY = value; }
        }

        /// <summary>
        /// FREQUENCY_MAX
        /// </summary>
        public double FREQUENCY_MAX
        {
            get { return m_FREQUENCY_MAX; }
            set { m_FREQUENCY_MAX = value; }
        }

        /// <summary>
        /// FREQUENCY_MIN
        /// </summary>
        public double FREQUENCY_MIN
        {
            get { return m_FREQUENCY_MIN; }
            set { m_FREQUENCY_MIN = value; }
        }

        /// <summary>
        /// FREQUENCY_UPPER(%)
        /// </summary>
        public double FREQUENCY_UPPER
        {
            // Same multiplier rule as VOLTAGE_UPPER, applied to Cond.FREQ.
            get { return m_FREQUENCY_UPPER; }
            set { m_FREQUENCY_UPPER = value; }
        }

        /// <summary>
        /// FREQUENCY_LOWER(%)
        /// </summary>
        public double FREQUENCY_LOWER
        {
            // Like VOLTAGE_LOWER, it must be negative for the limit to sit below the nominal
            // frequency.
            get { return m_FREQUENCY_LOWER; }
            set { m_FREQUENCY_LOWER = value; }
        }

        /// <summary>
        /// FREQUENCY_UnitString
        /// </summary>
        public string FREQUENCY_UnitString
        {
            get { return m_FREQUENCY_UnitString; }
            set { m_FREQUENCY_UnitString = value; }
        }

        #endregion

        #region Internal

        #region CF OVER/UNDER

        /// <summary>
        /// Strict comparison, so a CF equal to CF_UPPER is not over: with CF_UPPER 3.0, a CF of 3.0
        /// gives false and 3.01 gives true.
        /// </summary>
        internal bool IsCF_UPPEROver
        {
            get
            {
                if (m_CF > m_CF_UPPER)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Also strict; with CF_LOWER left at its default of zero, no non-negative CF counts as
        /// under.
        /// </summary>
        internal bool IsCF_LOWERUnder
        {
            get
            {
                if (m_CF < m_CF_LOWER)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region THD OVER/UNDER

        /// <summary>
        /// Reads THD_UPPER through the property rather than the field; the result is the same
        /// because the property is a plain store.
        /// </summary>
        internal bool IsTHD_UPPEROver
        {
            get
            {
                if (m_THD > THD_UPPER)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Strict, so a THD equal to THD_LOWER is not under.
        /// </summary>
        internal bool IsTHD_LOWERUnder
        {
            get
            {
                if (m_THD < THD_LOWER)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region VOLTAGE_UPPER OVER/UNDER

        /// <summary>
        /// The limit is nominal × (1 + VOLTAGE_UPPER): with Cond.VOLT 100 and VOLTAGE_UPPER 0.1 the
        /// limit is 110, so 110 is not over and 110.5 is. It is recomputed on each read from the
        /// current ConditionSetting.
        /// </summary>
        internal bool IsVOLTAGE_UPPEROver
        {
            get
            {
                // With VOLTAGE_UPPER left at zero, the limit equals the nominal, so any reading
                // above nominal counts as over.
                if (m_VOLTAGE > (m_ConditionSetting.Cond.VOLT+ (m_ConditionSetting.Cond.VOLT * VOLTAGE_UPPER)))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The limit is nominal × (1 + VOLTAGE_LOWER): with Cond.VOLT 100 and VOLTAGE_LOWER -0.1
        /// the limit is 90, and 89.9 is under. If VOLTAGE_LOWER is left at zero, any reading below
        /// nominal counts as under.
        /// </summary>
        internal bool IsVOLTAGE_LOWERUnder
        {
            get
            {
                if (m_VOLTAGE < (m_ConditionSetting.Cond.VOLT + (m_ConditionSetting.Cond.VOLT * VOLTAGE_LOWER)))
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region FREQUENCY OVER/UNDER

        /// <summary>
        /// Same form for frequency: Cond.FREQ 50 with FREQUENCY_UPPER 0.02 gives 51, so 51.1 is
        /// over.
        /// </summary>
        internal bool IsFREQUENCY_UPPEROver
        {
            get
            {
                if (m_FREQUENCY > ( m_ConditionSetting.Cond.FREQ + (m_ConditionSetting.Cond.FREQ * FREQUENCY_UPPER)))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Cond.FREQ 50 with FREQUENCY_LOWER -0.02 gives 49, so 48.9 is under and 49 is not.
        /// </summary>
        internal bool IsFREQUENCY_LOWERUnder
        {
            get
            {
                if (m_FREQUENCY < (m_ConditionSetting.Cond.FREQ + (m_ConditionSetting.Cond.FREQ * FREQUENCY_LOWER)))
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #endregion

        #region 製品情報

        /// <summary>
        /// Maker
        /// </summary>
        public string Maker
        {
            // The instrument identification strings are plain stores, null until written.
            get { return m_Maker; }
            set { m_Maker = value; }
        }

        /// <summary>
        /// ModelName
        /// </summary>
        public string ModelName
        {
            get { return m_ModelName; }
            set { m_ModelName = value; }
        }

        /// <summary>
        /// SerialNo
        /// </summary>
        public string SerialNo
        {
            get { return m_SerialNo; }
            set { m_SerialNo = value; }
        }

        /// <summary>
        /// FarmVersion
        /// </summary>
        public string FarmVersion
        {
            get { return m_FarmVersion; }
            set { m_FarmVersion = value; }
        }

        #endregion

        #region 電圧・電流Rangeデータ

        /// <summary>
        /// Voltage
        /// </summary>
        public double dVoltageRange
        {
            get { return m_dVoltageRange; }
            set { m_dVoltageRange = value; }
        }

        public string strVoltageRange
        {
            get { return m_strVoltageRange; }
            set { m_strVoltageRange = value; }
        }

        /// <summary>
        /// Current
        /// </summary>
        public double dCurrentRange
        {
            get { return m_dCurrentRange; }
            set { m_dCurrentRange = value; }
        }

        public string strCurrentRange
        {
            get { return m_strCurrentRange; }
            set { m_strCurrentRange = value; }
        }



        /// <summary>
        /// Voltage Range(トレンドグラフの際使用する)
        /// </summary>
        public double dVoltageRange_TrendGraph
        {
            // Independent of dVoltageRange; setting one does not update the other.
            get { return m_dVoltageRange_TrendGraph; }
            set { m_dVoltageRange_TrendGraph = value; }
        }

        /// <summary>
        /// Current Range(トレンドグラフの際使用する)
        /// </summary>
        public double dCurrentRange_TrendGraph
        {
            get { return m_dCurrentRange_TrendGraph; }
            set { m_dCurrentRange_TrendGraph = value; }
        }

        public int VOLT
        {
            get { return m_VOLT; }
            set { m_VOLT = value; }
        }

        public int FREQ
        {
            get { return m_FREQ; }
            set { m_FREQ = value; }
        }
        #endregion


        #endregion

        #region コピー系

        /// <summary>
        /// Disposes each point but keeps the list and the ConditionSetting reference; the condition
        /// setting is not disposed here.
        /// </summary>
        public void Dispose()
        {
            // Null and empty lists skip the loop.
            if (m_PowerInformationList != null && m_PowerInformationList.Count > 0)
            {
                foreach (DT_PowerInformation obj in m_PowerInformationList)
                {
                    obj.Dispose();
                }
            }
        }

        #endregion


    }
}
