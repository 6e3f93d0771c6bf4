/*
 * Holds one measurement run's summary values next to a list of per-period
 * DT_MeasurementInformation records. The class only stores data. Every value, including the MIN
 * and MAX companions, the stop-factor details and the unit strings, is written from outside
 * through the property setters. Nothing here derives one value from another except
 * ExamPastTimespan, which reads the elapsed-time counter as milliseconds. The constructor creates
 * the list empty, and it can be swapped through MeasurementInformationList. Dispose walks
 * whichever list is current and disposes each record in it, so records placed in the list are
 * disposed along with this object.
 */
using System;
using System.Collections.Generic;

using EvnoVia;

using PW_PowerMeasurementSoftware.Entity.Serialize;

using System.Xml.Serialization;


namespace PW_PowerMeasurementSoftware.DATA
{
    /// <summary>
    /// IDisposable is implemented only to pass disposal on to the contained records; the other
    /// fields are numbers and strings with nothing of their own to release.
    /// </summary>
    public class DT_MeasurementInformationList : IDisposable
    {
        /// <summary>
        /// Starts with an empty, non-null list so callers can Add records at once; all numeric
        /// fields start at zero and all strings at null.
        /// </summary>
        public DT_MeasurementInformationList()
        {
            m_MeasurementInformationList = new List<DT_MeasurementInformation>();
        }

        #region 変数

        /// <summary>
        /// Raw elapsed-test-time count; ExamPastTimespan treats it as milliseconds, so it must be
        /// stored in that unit.
        /// </summary>
        private long m_ExamPasttime;

        /// <summary>
        /// Backing list for the per-period records; the MeasurementInformationList setter replaces
        /// it wholesale and can make it null.
        /// </summary>
        private List<DT_MeasurementInformation> m_MeasurementInformationList;

        /// <summary>
        /// 積算電力
        /// </summary>
        private double m_IntegPower;

        /// <summary>
        /// 積算電力
        /// </summary>
        private string m_IntegPower_UnitString;

        /// <summary>
        /// 測定時間
        /// </summary>
        private long m_ValidPeriod;

        /// <summary>
        /// M_PowerAverage
        /// </summary>
        private double m_PowerAverage;

        /// <summary>
        /// M_PowerAverage_UnitString
        /// </summary>
        private string m_PowerAverage_UnitString;


        #region 停止要因関連
        /// <summary>
        /// 停止要因
        /// </summary>
        private string m_StopFactor;

        /// <summary>
        ///停止要因Msg
        /// </summary>
        private string m_StopErrorContent;

        /// <summary>
        /// StopFactorValue
        /// </summary>
        private double m_StopFactorValue;

        /// <summary>
        /// StopFactorJudgeValue
        /// </summary>
        private double m_StopFactorJudgeValue;
        #endregion

        #region 停止要因に関する最大最小値

        /// <summary>
        /// StopFactorValue_MIN
        /// </summary>
        private double m_StopFactorValue_MIN;


        /// <summary>
        /// StopFactorJudgeValue_MIN
        /// </summary>
        private double m_StopFactorJudgeValue_MIN;

        /// <summary>
        /// StopFactorValue_MAX
        /// </summary>
        private double m_StopFactorValue_MAX;


        /// <summary>
        /// StopFactorJudgeValue_MAX
        /// </summary>
        private double m_StopFactorJudgeValue_MAX;

        #endregion

        /// <summary>
        /// SamplingRate
        /// </summary>
        private string m_SamplingRate;

        /// <summary>
        /// M_Uncertainty_Ue
        /// </summary>
        private decimal m_Uncertainty_Ue;

        /// <summary>
        /// M_Uncertainty_Ue_UnitString
        /// </summary>
        private string m_Uncertainty_Ue_UnitString;

        /// <summary>
        /// Utotal
        /// </summary>
        private Decimal m_Utotal;

        /// <summary>
        /// Permitted
        /// </summary>
        private Decimal m_Permitted;

        /// <summary>
        /// M_Permitted_UnitString
        /// </summary>
        private string m_Permitted_UnitString;

        /// <summary>
        /// Power
        /// </summary>
        private double m_Power;

        /// <summary>
        /// Power_MAX(W)
        /// </summary>
        private double m_Power_MAX;

        /// <summary>
        /// Power_MIN(W)
        /// </summary>
        private double m_Power_MIN;

        /// <summary>
        /// Power_UnitString
        /// </summary>
        private string m_Power_UnitString;

        /// <summary>
        /// ApparentPower
        /// </summary>
        private double m_ApparentPower;

        /// <summary>
        /// ApparentPower_MAX
        /// </summary>
        private double m_ApparentPower_MAX;

        /// <summary>
        /// ApparentPower_MIN
        /// </summary>
        private double m_ApparentPower_MIN;

        /// <summary>
        /// ApparentPower_UnitString
        /// </summary>
        private string m_ApparentPower_UnitString;

        /// <summary>
        /// m_Irms
        /// </summary>
        private double m_Irms;

        /// <summary>
        /// Irms_MAX(A)
        /// </summary>
        private double m_Irms_MAX;

        /// <summary>
        /// Irms_MIN(A)
        /// </summary>
        private double m_Irms_MIN;

        /// <summary>
        /// Irms_UnitString
        /// </summary>
        private string m_Irms_UnitString;

        /// <summary>
        /// M_Ipeak
        /// </summary>
        private double m_Ipeak;

        /// <summary>
        /// Ipeak_MAX
        /// </summary>
        private double m_Ipeak_MAX;

        /// <summary>
        /// Ipeak_MIN
        /// </summary>
        private double m_Ipeak_MIN;

        /// <summary>
        /// Ipeak_UnitString
        /// </summary>
        private string m_Ipeak_UnitString;

        /// <summary>
        /// CF_I
        /// </summary>
        private double m_CF_I;

        /// <summary>
        /// CF_I_MAX
        /// </summary>
        private double m_CF_I_MAX;

        /// <summary>
        /// CF_I_MIN
        /// </summary>
        private double m_CF_I_MIN;

        /// <summary>
        /// CF_I_UnitString
        /// </summary>
        private string m_CF_I_UnitString;

        /// <summary>
        /// PowerFactor
        /// </summary>
        private double m_PowerFactor;

        /// <summary>
        /// PowerFactor_MAX
        /// </summary>
        private double m_PowerFactor_MAX;

        /// <summary>
        /// PowerFactor_MIN
        /// </summary>
        private double m_PowerFactor_MIN;

        /// <summary>
        /// PowerFactor_UnitString
        /// </summary>
        private string m_PowerFactor_UnitString;


        #endregion

        #region プロパティ

        #region 試験経過時間

        /// <summary>
        /// 試験経過時間
        /// </summary>
        public long ExamPasttime
        {
            // Plain store with no range check, so a negative value passes through and shows up as
            // a negative TimeSpan.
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
            // Converts milliseconds to ticks: 1500 ms × 10,000 ticks per millisecond = 15,000,000
            // ticks, i.e. 1.5 seconds. It is recomputed on every read, so it follows the latest
            // ExamPasttime. The long product overflows once ExamPasttime exceeds about 9.2 × 10^14
            // ms, and in an unchecked context it wraps instead of throwing.
            get { return new TimeSpan(m_ExamPasttime * TimeSpan.TicksPerMillisecond); }
        }

        #endregion

        #region 一定周期毎の測定結果格納クラスリスト 

        /// <summary>
        /// Wattmeter list
        /// </summary>
        public List<DT_MeasurementInformation> MeasurementInformationList
        {
            // Returns the live list, not a copy, so adding or removing records through it changes
            // this object's contents directly.
            get { return m_MeasurementInformationList; }
            // Setting swaps the list that Dispose will walk. The records of the previous list are
            // not disposed here, and null is accepted because Dispose checks for it.
            set { m_MeasurementInformationList = value; }
        }

        #endregion

        /// <summary>
        /// 積算電力
        /// </summary>
        public double IntegPower
        {
            // Integrated power, stored as given; its unit travels separately in
            // IntegPower_UnitString, and setting either does no conversion.
            get { return m_IntegPower; }
            set { m_IntegPower = value; }
        }

        /// <summary>
        /// IntegPower_UnitString
        /// </summary>
        public string IntegPower_UnitString
        {
            // Unit label only; changing it does not rescale IntegPower.
            get { return m_IntegPower_UnitString; }
            set { m_IntegPower_UnitString = value; }
        }

        /// <summary>
        /// ValidPeriod
        /// </summary>
        public long ValidPeriod
        {
            // A long like ExamPasttime, but nothing in this class converts it, so its unit is
            // whatever the writer uses.
            get { return m_ValidPeriod; }
            set { m_ValidPeriod = value; }
        }

        #region Power average

        /// <summary>
        /// PowerAverage
        /// </summary>
        public double PowerAverage
        {
            // Stored, not computed: this class does not average it from
            // MeasurementInformationList.
            get { return m_PowerAverage; }
            set { m_PowerAverage = value; }
        }

        /// <summary>
        /// PowerAverage_UnitString
        /// </summary>
        public string PowerAverage_UnitString
        {
            // Display unit for PowerAverage; the two are independent fields, so callers set them
            // together to keep them consistent.
            get { return m_PowerAverage_UnitString; }
            set { m_PowerAverage_UnitString = value; }
        }

        #endregion

        #region Stop Factor

        /// <summary>
        /// 停止要因
        /// </summary>
        public string StopFactor
        {
            // Stop reason as free text; no fixed set of values is enforced here.
            get { return m_StopFactor; }
            set { m_StopFactor = value; }
        }

        /// <summary>
        /// 停止要因Msg
        /// </summary>
        public string StopErrorContent
        {
            // Message text that goes with StopFactor; null until written.
            get { return m_StopErrorContent; }
            set { m_StopErrorContent = value; }
        }

        /// <summary>
        /// StopFactorValue
        /// </summary>
        public double StopFactorValue
        {
            // Paired with StopFactorJudgeValue below; this class does no comparison between the
            // two, so any judgement happens where they are filled in.
            get { return m_StopFactorValue; }
            set { m_StopFactorValue = value; }
        }

        /// <summary>
        /// StopFactorJudgeValue
        /// </summary>
        public double StopFactorJudgeValue
        {
            // Plain store like StopFactorValue; keeping both lets a reader show the pair side by
            // side.
            get { return m_StopFactorJudgeValue; }
            set { m_StopFactorJudgeValue = value; }
        }

        public double StopFactorValue_MIN
        {
            // The MIN/MAX stop-factor pairs are plain stores too. Nothing here keeps MIN ≤ MAX, so
            // callers set both ends themselves.
            get { return m_StopFactorValue_MIN;}
            set { m_StopFactorValue_MIN = value; }
        }

        public double StopFactorJudgeValue_MIN 
        {
            get { return m_StopFactorJudgeValue_MIN;}
            set { m_StopFactorJudgeValue_MIN = value; }
        }

        public double StopFactorValue_MAX
        {
            get { return m_StopFactorValue_MAX; }
            set { m_StopFactorValue_MAX = value; }
        }

        public double StopFactorJudgeValue_MAX
        {
            get { return m_StopFactorJudgeValue_MAX; }
            set { m_StopFactorJudgeValue_MAX = value; }
        }
        #endregion

        #region Power

        /// <summary>
        /// SamplingRate
        /// </summary>
        public string SamplingRate
        {
            // Sampling rate is held as a string, so any formatting or unit is part of the text
            // itself.
            get { return m_SamplingRate; }
            set { m_SamplingRate = value; }
        }

        /// <summary>
        /// Uncertainty_Ue
        /// </summary>
        public decimal Uncertainty_Ue
        {
            // Uncertainty_Ue, Utotal and Permitted are decimal, while the measured values are
            // double. C# has no implicit conversion between the two, so arithmetic that mixes them
            // needs an explicit cast.
            get { return m_Uncertainty_Ue; }
            set { m_Uncertainty_Ue = value; }
        }

        /// <summary>
        /// M_Uncertainty_Ue_UnitString
        /// </summary>
        public string Uncertainty_Ue_UnitString
        {
            get { return m_Uncertainty_Ue_UnitString; }
            set { m_Uncertainty_Ue_UnitString = value; }
        }

        /// <summary>
        /// Utotal
        /// </summary>
        public decimal Utotal
        {
            // Stored as given; this class does not derive it from Uncertainty_Ue.
            get { return m_Utotal; }
            set { m_Utotal = value; }
        }

        /// <summary>
        /// Permitted
        /// </summary>
        public decimal Permitted
        {
            // Decimal like Utotal, so comparing the two needs no conversion.
            get { return m_Permitted; }
            set { m_Permitted = value; }
        }

        /// <summary>
        /// M_Permitted_UnitString
        /// </summary>
        public string Permitted_UnitString
        {
            get { return m_Permitted_UnitString; }
            set { m_Permitted_UnitString = value; }
        }

        #endregion

        #region emergence

        /// <summary>
        /// Power
        /// </summary>
        public double Power
        {
            // Each measured quantity from here on follows the same pattern: a current value, its
            // MAX and MIN, and a unit string, all independent stores.
            get { return m_Power; }
            set { m_Power = value; }
        }

        /// <summary>
        /// Power_MAX(W)
        /// </summary>
        public double Power_MAX
        {
            // Not updated when Power changes; a caller tracking extremes must compare and assign
            // it.
            get { return m_Power_MAX; }
            set { m_Power_MAX = value; }
        }

        /// <summary>
        /// M_Power_MIN(W)
        /// </summary>
        public double Power_MIN
        {
            // Starts at 0, so a caller keeping a running minimum must seed it with the first
            // reading. With all readings positive, comparing against the default 0 would never
            // replace it.
            get { return m_Power_MIN; }
            set { m_Power_MIN = value; }
        }

        /// <summary>
        /// Power_UnitString
        /// </summary>
        public string Power_UnitString
        {
            get { return m_Power_UnitString; }
            set { m_Power_UnitString = value; }
        }

        /// <summary>
        /// ApparentPower
        /// </summary>
        public double ApparentPower
        {
            // Same shape as Power; no relation to Power or PowerFactor is enforced here.
            get { return m_ApparentPower; }
            set { m_ApparentPower = value; }
        }

        /// <summary>
        /// ApparentPower_MAX
        /// </summary>
        public double ApparentPower_MAX
        {
            get { return m_ApparentPower_MAX; }
            set { m_ApparentPower_MAX = value; }
        }

        /// <summary>
        /// ApparentPower_MIN
        /// </summary>
        public double ApparentPower_MIN
        {
            get { return m_ApparentPower_MIN; }
            set { m_ApparentPower_MIN = value; }
        }

        /// <summary>
        /// ApparentPower_UnitString
        /// </summary>
        public string ApparentPower_UnitString
        {
            get { return m_ApparentPower_UnitString; }
            set { m_ApparentPower_UnitString = value; }
        }

        #endregion

        #region Ieffective
        /// <summary>
        /// Irms
        /// </summary>
        public double Irms
        {
            // Same value/MAX/MIN/unit quartet as Power, with no check that Irms_MIN ≤ Irms ≤
            // Irms_MAX.
            get { return m_Irms; }
            set { m_Irms = value; }
        }

        /// <summary>
        /// Irms_MAX(A)
        /// </summary>
        public double Irms_MAX
        {
            get { return m_Irms_MAX; }
            set { m_Irms_MAX = value; }
        }

        /// <summary>
        /// Irms_MIN(A)
        /// </summary>
        public double Irms_MIN
        {
            get { return m_Irms_MIN; }
            set { m_Irms_MIN = value; }
        }

        /// <summary>
        /// Irms_UnitString
        /// </summary>
        public string Irms_UnitString
        {
            get { return m_Irms_UnitString; }
            set { m_Irms_UnitString = value; }
        }
        #endregion

        #region I-peak

        /// <summary>
        /// Ipeak
        /// </summary>
        public double Ipeak
        {
            // Stored independently of Irms; nothing ties the peak to the RMS value.
            get { return m_Ipeak; }
            set { m_Ipeak = value; }
        }

        /// <summary>
        /// Ipeak_MAX
        /// </summary>
        public double Ipeak_MAX
        {
            get { return m_Ipeak_MAX; }
            set { m_Ipeak_MAX = value; }
        }

        /// <summary>
        /// Ipeak_MIN
        /// </summary>
        public double Ipeak_MIN
        {
            get { return m_Ipeak_MIN; }
            set { m_Ipeak_MIN = value; }
        }

        /// <summary>
        /// Ipeak_UnitString
        /// </summary>
        public string Ipeak_UnitString
        {
            get { return m_Ipeak_UnitString; }
            set { m_Ipeak_UnitString = value; }
        }

        #endregion

        #region CF

        /// <summary>
        /// CF_I
        /// </summary>
        public double CF_I
        {
            // Not computed from Ipeak and Irms here; the value is whatever is assigned.
            get { return m_CF_I; }
            set { m_CF_I = value; }
        }

        /// <summary>
        /// CF_I_MAX
        /// </summary>
        public double CF_I_MAX
        {
            get { return m_CF_I_MAX; }
            set { m_CF_I_MAX = value; }
        }

        /// <summary>
        /// CF_I_MIN
        /// </summary>
        public double CF_I_MIN
        {
            get { return m_CF_I_MIN; }
            set { m_CF_I_MIN = value; }
        }

        /// <summary>
        /// CF_I_UnitString
        /// </summary>
        public string CF_I_UnitString
        {
            get { return m_CF_I_UnitString; }
            set { m_CF_I_UnitString = value; }
        }

        #endregion

        #region Power factor

        /// <summary>
        /// PowerFactor
        /// </summary>
        public double PowerFactor
        {
            // Stored as a double with no range check.
            get { return m_PowerFactor; }
            set { m_PowerFactor = value; }
        }

        /// <summary>
        /// PowerFactor_MAX
        /// </summary>
        public double PowerFactor_MAX
        {
            get { return m_PowerFactor_MAX; }
            set { m_PowerFactor_MAX = value; }
        }

        /// <summary>
        /// PowerFactor_MIN
        /// </summary>
        public double PowerFactor_MIN
        {
            get { return m_PowerFactor_MIN; }
            set { m_PowerFactor_MIN = value; }
        }

        /// <summary>
        /// PowerFactor_UnitString
        /// </summary>
        public string PowerFactor_UnitString
        {
            get { return m_PowerFactor_UnitString; }
            set { m_PowerFactor_UnitString = value; }
        }
        #endregion

        #endregion

       

        #region コピー系

        /// <summary>
        /// Disposes each record in the current list but neither clears nor nulls the list, so a
        /// second call disposes the same records again.
        /// </summary>
        public void Dispose()
        {
            // Guards against a list set to null and skips the loop for an empty one.
            if (m_MeasurementInformationList != null && m_MeasurementInformationList.Count > 0)
            {
                foreach (DT_MeasurementInformation obj in m_MeasurementInformationList)
                {
                    // Each element is dereferenced without a check, so a null entry in the list
                    // throws here.
                    obj.Dispose();
                }
            }
        }

        #endregion
    }
}
