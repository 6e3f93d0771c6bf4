/*
 * Holds one measurement run for CSV export: DT_CSVOut carries the run's descriptive header values
 * as text plus a list of DT_CSVOut_Data rows, and each row carries one sample's readings and
 * derived figures alongside its elapsed time. Both classes are plain property bags with no
 * validation, conversion or computation, so whatever a caller sets is exactly what is read back. A
 * row can be copied with Clone so the copy can be handed on while the original keeps changing.
 */
using System;
using System.Collections.Generic;

namespace PW_PowerMeasurementSoftware.DATA
{
    /// <summary>
    /// 保持するデータ子要素
    /// </summary>
    public class DT_CSVOut
    {
        /// <summary>
        /// Header values are stored as strings, so any number formatting or units must already be
        /// applied by the caller; nothing here parses them, and an unset header reads back as null.
        /// </summary>
        private string m_SoftwareVersion;
        private string m_ApplianceModel;
        private string m_ApplianceSerialNumber;
        private string m_ApplianceFirmware;
        private string m_StartTime;
        private string m_ApplianceVoltageRange;
        private string m_ApplianceCurrentRange;
        private string m_SamplingRate;
        private string m_Algorithm;
        private string m_StopFactor;
        private string m_ValidPeriod;
        /// <summary>
        /// The class never creates this list: it stays null until one is assigned, so callers must
        /// set DT_CSVOut_DataList before adding rows or iterating it.
        /// </summary>
        private List<DT_CSVOut_Data> m_DT_CSVOut_DataList;

        public string SoftwareVersion
        {
            get { return m_SoftwareVersion; }
            set { m_SoftwareVersion = value; }
        }
        public string ApplianceModel
        {
            get { return m_ApplianceModel; }
            set { m_ApplianceModel = value; }
        }
        public string ApplianceSerialNumber
        {
            get { return m_ApplianceSerialNumber; }
            set { m_ApplianceSerialNumber = value; }
        }
        public string ApplianceFirmware
        {
            get { return m_ApplianceFirmware; }
            set { m_ApplianceFirmware = value; }
        }
        public string StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }
        public string ApplianceVoltageRange
        {
            get { return m_ApplianceVoltageRange; }
            set { m_ApplianceVoltageRange = value; }
        }
        public string ApplianceCurrentRange
        {
            get { return m_ApplianceCurrentRange; }
            set { m_ApplianceCurrentRange = value; }
        }
        public string SamplingRate
        {
            get { return m_SamplingRate; }
            set { m_SamplingRate = value; }
        }
        public string Algorithm
        {
            get { return m_Algorithm; }
            set { m_Algorithm = value; }
        }
        public string StopFactor
        {
            get { return m_StopFactor; }
            set { m_StopFactor = value; }
        }
        public string ValidPeriod
        {
            get { return m_ValidPeriod; }
            set { m_ValidPeriod = value; }
        }
        public List<DT_CSVOut_Data> DT_CSVOut_DataList
        {
            // Returns the stored list itself rather than a copy, so rows added or removed through
            // this property change this object's data.
            get { return m_DT_CSVOut_DataList; }
            set { m_DT_CSVOut_DataList = value; }
        }
    }


    /// <summary>
    /// 記録データ要素
    /// </summary>
    public class DT_CSVOut_Data : ICloneable
    {
        /// <summary>
        /// Every reading defaults to zero, so a row whose properties were never set holds zeros
        /// rather than blanks.
        /// </summary>
        private double m_ExamPasttime;
        private double m_VOLTAGE;
        private double m_FREQUENCY;
        private double m_THD;
        private double m_CF;
        private double m_CF_I;
        private double m_Power;
        private double m_Wh;
        private double m_PowerFactor;
        private double m_ApparentPower;
        /// <summary>
        /// These three use decimal rather than double, so they keep exact decimal digits instead of
        /// binary rounding.
        /// </summary>
        private decimal m_MCR;                   // MCR   21CFR11対応 2015/2/20
        private decimal m_Uncertainty_Ue;        // Ue    21CFR11対応 2015/2/20
        private decimal m_Permitted;             // Result 21CFR11対応 2015/2/20
        private double m_Irms;
        private double m_Ipeak;
        private double m_CumulativeAve;                             // ★PW525とPW516で測定データの出力波形が違うから、使わないほうが良い 2014/9/21
        private double m_PowerValueSum;                             // ★PW525とPW516で測定データの出力波形が違うから、使わないほうが良い 2014/9/21
        private int m_MeasureDataNum;                               // ★PW525とPW516で測定データの出力波形が違うから、使わないほうが良い 2014/9/21

        /// <summary>
        /// 検査経過時間
        /// DataBaseにより擬似的検査経過時間とする
        /// </summary>
        public double ExamPasttime
        {
            get { return m_ExamPasttime; }
            set { m_ExamPasttime = value; }
        }
        /// <summary>
        /// Readings are stored with no range checks, so negative, NaN or infinite doubles pass
        /// through unchanged.
        /// </summary>
        public double VOLTAGE
        {
            get { return m_VOLTAGE; }
            set { m_VOLTAGE = value; }
        }
        public double FREQUENCY
        {
            get { return m_FREQUENCY; }
            set { m_FREQUENCY = value; }
        }
        public double THD
        {
            get { return m_THD; }
            set { m_THD = value; }
        }
        public double CF
        {
            get { return m_CF; }
            set { m_CF = value; }
        }
        public double CF_I
        {
            get { return m_CF_I; }
            set { m_CF_I = value; }
        }
        public double Power
        {
            get { return m_Power; }
            set { m_Power = value; }
        }
        public double Wh
        {
            get { return m_Wh; }
            set { m_Wh = value; }
        }
        public double PowerFactor
        {
            get { return m_PowerFactor; }
            set { m_PowerFactor = value; }
        }
        public double ApparentPower
        {
            get { return m_ApparentPower; }
            set { m_ApparentPower = value; }
        }
        public decimal MCR
        {
            get { return m_MCR; }
            set { m_MCR = value; }                  // MCR   21CFR11対応 2015/2/22
        }
        public decimal Uncertainty_Ue
        {
            get { return m_Uncertainty_Ue; }
            set { m_Uncertainty_Ue = value; }       // Ue    21CFR11対応 2015/2/22
        }
        public decimal Permitted
        {
            get { return m_Permitted; }
            set { m_Permitted = value; }            // Result 21CFR11対応 2015/2/22
        }
        public double Irms
        {
            get { return m_Irms; }
            set { m_Irms = value; }
        }
        public double Ipeak
        {
            get { return m_Ipeak; }
            set { m_Ipeak = value; }
        }
        public double CumulativeAve     // ★PW525とPW516で測定データの出力波形が違うから、使わないほうが良い 2014/9/21
        {
            get { return m_CumulativeAve; }
            set { m_CumulativeAve = value; }
        }
        public double PowerValueSum     // ★PW525とPW516で測定データの出力波形が違うから、使わないほうが良い 2014/9/21
        {
            get { return m_PowerValueSum; }
            set { m_PowerValueSum = value; }
        }
        public int MeasureDataNum       // ★PW525とPW516で測定データの出力波形が違うから、使わないほうが良い 2014/9/21
        {
            get { return m_MeasureDataNum; }
            set { m_MeasureDataNum = value; }
        }

        /// <summary>
        /// クローンメソッド（Auto Detection用検査条件出力処理負荷増大対策用）
        /// NO32750対応 2013/8/21
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy, but every field here is a double, decimal or
            // int value, so the copy shares no state with the original and later changes to either
            // leave the other untouched. The result is typed as object and must be cast back to
            // DT_CSVOut_Data.
            return this.MemberwiseClone();
        }
    }
}
