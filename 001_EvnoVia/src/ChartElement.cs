using System.Drawing;

namespace EvnoVia
{
    /// <summary>
    /// One waveform of the instantaneous waveform view (one channel of voltage or current): the
    /// samples scaled to physical values, with their time axis in ms.
    /// </summary>
    public class ChartElement
    {
        #region Variables
        /// <summary>
        /// 波形ラベル
        /// </summary>
        public string m_Label;
        /// <summary>
        /// 描画色
        /// </summary>
        public Color m_Color;
        /// <summary>
        /// 値の表示書式 (e.g. "{F3}V")
        /// </summary>
        public string m_ValueFormat;
        /// <summary>
        /// 単位
        /// </summary>
        public string m_Unit;
        /// <summary>
        /// レンジ値(フルスケール)
        /// </summary>
        public double m_Range;
        /// <summary>
        /// 時間軸 [ms]
        /// </summary>
        public double[] m_TimeMs;
        /// <summary>
        /// 値 [series][point]: one series, or two (MAX, MIN) for peak-to-peak data.
        /// </summary>
        public double[][] m_Values;
        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChartElement(string label, Color color, string valueFormat, string unit)
        {
            m_Label = label;
            m_Color = color;
            m_ValueFormat = valueFormat;
            m_Unit = unit;
        }
        #endregion

        #region Method
        /// <summary>
        /// All samples of one wave.
        /// </summary>
        /// <param name="label">波形ラベル</param>
        /// <param name="rate">目盛あたりの単位量 (value of one count)</param>
        /// <param name="data">波形データ</param>
        /// <param name="samplingRate">サンプル間隔 [ms]</param>
        /// <param name="range">レンジ値</param>
        public void SetData(string label, float rate, short[] data, float samplingRate, double range)
        {
            SetData(label, rate, new short[][] { data }, range, samplingRate, -1);
        }
        /// <summary>
        /// The first pointNum samples of one wave (-1 = all).
        /// </summary>
        public void SetData(string label, float rate, short[] data, double range, float samplingRate, int pointNum)
        {
            SetData(label, rate, new short[][] { data }, range, samplingRate, pointNum);
        }
        /// <summary>
        /// The first pointNum points of each series (e.g. MAX then MIN; -1 = all).
        /// </summary>
        public void SetData(string label, float rate, short[][] maxMinData, double range, float samplingRate, int pointNum)
        {
            int point_num = maxMinData[0].Length;
            if ((pointNum >= 0) && (pointNum < point_num))
            {
                point_num = pointNum;
            }
            double[] time_ms = new double[point_num];
            double[][] values = new double[maxMinData.Length][];
            for (int i = 0; i < point_num; i++)
            {
                time_ms[i] = i * (double)samplingRate;
            }
            for (int series = 0; series < maxMinData.Length; series++)
            {
                values[series] = new double[point_num];
                for (int i = 0; i < point_num; i++)
                {
                    values[series][i] = maxMinData[series][i] * (double)rate;
                }
            }
            m_Label = label;
            m_Range = range;
            m_TimeMs = time_ms;
            m_Values = values;
        }
        #endregion
    }
}
