/*
 * Holds one set of power measurement results as plain settable values: elapsed time in
 * milliseconds, tolerance and uncertainty figures as decimals, electrical readings and energy as
 * doubles, and a sample count. No setter validates its input or updates another field, and only
 * ExamPastTimespan is computed, from the millisecond field. Callers take snapshots through
 * CloneCopy, which wraps the shallow Clone. Because every field is a value type, a snapshot shares
 * no state with its source.
 */
using System;

namespace PW_PowerMeasurementSoftware.DATA
{
    /// <summary>
    /// 測定情報データ
    /// </summary>
    public class DT_MeasurementInformation : ICloneable, IDisposable
    {


        /// <summary>
        /// 測定経過時間【msec】
        /// </summary>
        private long m_ExamPasttime;
        /// <summary>
        /// 測定経過時間【msec】
        /// </summary>
        public long ExamPasttime
        {
            get { return m_ExamPasttime; }
            // There is no range check, so a negative value is stored as given and gives a negative
            // TimeSpan below.
            set { m_ExamPasttime = value; }
        }

        /// <summary>
        /// 測定経過時間【TimeSpan】
        /// </summary>
        public TimeSpan ExamPastTimespan
        {
            // One millisecond is 10,000 TimeSpan ticks of 100 ns, so 1500 ms becomes 15,000,000
            // ticks, a span of 1.5 seconds. The span is rebuilt on every read, so it follows later
            // changes to ExamPasttime, and values above about 922 trillion ms overflow the long
            // multiplication.
            get { return new TimeSpan(m_ExamPasttime * 10000); }
        }

        /// <summary>
        /// 最大許容誤差[%]
        /// </summary>
        private decimal m_MCR;
        /// <summary>
        /// 最大許容誤差[%]
        /// </summary>
        public decimal MCR
        {
            get { return m_MCR; }
            // Stored as decimal, unlike the double readings below, so percentage figures keep
            // exact base-10 digits.
            set { m_MCR = value; }
        }

        /// <summary>
        /// 不確かさ情報
        /// </summary>
        private decimal m_Uncertainty_Ue;
        /// <summary>
        /// 不確かさ情報
        /// </summary>
        public decimal Uncertainty_Ue
        {
            get { return m_Uncertainty_Ue; }
            set { m_Uncertainty_Ue = value; }
        }

        /// <summary>
        /// 容許範囲[%]
        /// </summary>
        private decimal m_Permitted;
        /// <summary>
        /// 容許範囲[%]
        /// </summary>
        public decimal Permitted
        {
            get { return m_Permitted; }
            set { m_Permitted = value; }
        }

        /// <summary>
        /// 有効電力[kw]
        /// </summary>
        private double m_Power;
        /// <summary>
        /// 有効電力[kw]
        /// </summary>
        public double Power
        {
            get { return m_Power; }
            set { m_Power = value; }
        }

        /// <summary>
        /// 皮相電力[kVA]
        /// </summary>
        private double m_ApparentPower;
        /// <summary>
        /// 皮相電力[kVA]
        /// </summary>
        public double ApparentPower
        {
            get { return m_ApparentPower; }
            set { m_ApparentPower = value; }
        }

        /// <summary>
        /// 設定電流波形率
        /// </summary>
        private double m_CF_I;
        /// <summary>
        /// 設定電流波形率
        /// </summary>
        public double CF_I
        {
            get { return m_CF_I; }
            set { m_CF_I = value; }
        }

        /// <summary>
        /// 実効値電流[Arms]
        /// </summary>
        private double m_Irms;
        /// <summary>
        /// 実効値電流[Arms]
        /// </summary>
        public double Irms
        {
            get { return m_Irms; }
            set { m_Irms = value; }
        }

        /// <summary>
        /// 波高値[A]
        /// </summary>
        private double m_Ipeak;
        /// <summary>
        /// 波高値[A]
        /// </summary>
        public double Ipeak
        {
            get { return m_Ipeak; }
            set { m_Ipeak = value; }
        }

        /// <summary>
        /// Stored as given with no range check, and nothing here ties it to Power or ApparentPower.
        /// </summary>
        private double m_PowerFactor;
        public double PowerFactor
        {
            get { return m_PowerFactor; }
            set { m_PowerFactor = value; }
        }

        /// <summary>
        /// 電力量
        /// </summary>
        private double m_Wh;
        /// <summary>
        /// 電力量
        /// </summary>
        public double Wh
        {
            get { return m_Wh; }
            set { m_Wh = value; }
        }

        /// <summary>
        /// 測定時間
        /// </summary>
        private double m_WhTime;
        /// <summary>
        /// 測定時間
        /// </summary>
        public double WhTime
        {
            get { return m_WhTime; }
            set { m_WhTime = value; }
        }

        /// <summary>
        /// 平均値
        /// </summary>
        private double m_CumulativeAve;
        /// <summary>
        /// 平均値
        /// </summary>
        public double CumulativeAve
        {
            // CumulativeAve, PowerValueSum and MeasureDataNum are independent fields, so nothing
            // here keeps the average equal to the sum divided by the count, and whoever updates
            // one must update the others.
            get { return m_CumulativeAve; }
            set { m_CumulativeAve = value; }
        }

        /// <summary>
        /// 電力値の積算値
        /// </summary>
        private double m_PowerValueSum;
        /// <summary>
        /// 電力値の積算値
        /// </summary>
        public double PowerValueSum
        {
            get { return m_PowerValueSum; }
            set { m_PowerValueSum = value; }
        }

        /// <summary>
        /// 測定データ個数
        /// </summary>
        private int m_MeasureDataNum;
        /// <summary>
        /// 測定データ個数
        /// </summary>
        public int MeasureDataNum
        {
            get { return m_MeasureDataNum; }
            set { m_MeasureDataNum = value; }
        }

        public object Clone()
        {
            // MemberwiseClone returns an object of this instance's runtime type, so a derived
            // class is cloned as itself.
            return this.MemberwiseClone();
        }

        public DT_MeasurementInformation CloneCopy()
        {
            // The cast cannot fail, because Clone returns this instance's runtime type, which is
            // this class or derives from it.
            return (DT_MeasurementInformation)this.Clone();
        }

        public void Dispose()
        {
           
        }

    }
}
