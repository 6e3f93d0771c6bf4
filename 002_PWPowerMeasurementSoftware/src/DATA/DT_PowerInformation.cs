/*
 * Stores one sampled point: elapsed test time in milliseconds plus CF, THD, voltage and frequency
 * readings, all value-type fields. Clone and CloneCopy produce copies. Dispose is empty, so the
 * list class can dispose its entries uniformly.
 */
using System;
using PW_PowerMeasurementSoftware.Entity.Serialize;

namespace PW_PowerMeasurementSoftware.DATA
{
    /// <summary>
    /// 電力測定結果格納クラス
    /// </summary>
    public class DT_PowerInformation : ICloneable, IDisposable
    {
        #region 変数
        /// <summary>
        /// 試験経過時間
        /// </summary>
        private Int64 m_ExamPasttime;

        /// <summary>
        /// CF
        /// </summary>
        private double m_CF;

        /// <summary>
        /// THD
        /// </summary>
        private double m_THD;

        /// <summary>
        /// 電圧(Vrms)
        /// </summary>
        private double m_VOLTAGE;

        /// <summary>
        /// 周波数(Hz)
        /// </summary>
        private double m_FREQUENCY;
        #endregion

        #region プロパティ

        #region 試験経過時間

        /// <summary>
        /// 試験経過時間
        /// </summary>
        public Int64 ExamPasttime
        {
            // Elapsed time in milliseconds, as ExamPastTimespan assumes.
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
            // Milliseconds times 10,000 ticks each: an ExamPasttime of 250 gives 2,500,000 ticks,
            // or 0.25 s.
            get { return new TimeSpan(m_ExamPasttime * TimeSpan.TicksPerMillisecond); }
        }

        #endregion

        #region CF

        /// <summary>
        /// CF
        /// </summary>
        public double CF
        {
            get { return m_CF; }
            set { m_CF = value; }
        }

        #endregion

        #region THD

        /// <summary>
        /// THD
        /// </summary>
        public double THD
        {
            get { return m_THD; }
            set { m_THD = value; }
        }

        #endregion

        #region Voltage

        /// <summary>
        /// Voltage
        /// </summary>
        public double VOLTAGE
        {
            get { return m_VOLTAGE; }
            set { m_VOLTAGE = value; }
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

        #endregion
        #endregion


        #region コピー系
        /// <summary>
        /// 同一ポイント測定結果格納クラスのクローン（ディープコピー）
        /// ※必要に応じて利用してください。
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies every field; because all fields are Int64 or double, the copy
            // shares no state with the original.
            return this.MemberwiseClone();
        }

        public DT_PowerInformation CloneCopy()
        {
            // Typed wrapper over Clone, so callers need not cast the object result themselves.
            return (DT_PowerInformation)this.Clone();
        }

        /// <summary>
        /// Holds nothing to release; it exists so DT_PowerInformationList.Dispose can call it on
        /// each entry.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion
    }
}
