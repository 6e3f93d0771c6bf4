using System.Collections;

namespace EvnoVia
{
    /// <summary>
    /// 瞬時観測波形データ
    /// Chart rows of one instantaneous waveform view: row 0 voltage, row 1 current, one
    /// ChartElement per channel, with the display choices (point counts, axis magnifications).
    /// </summary>
    public class InstWave
    {
        #region Variables
        /// <summary>
        /// Row index of m_ChartElements.
        /// </summary>
        public enum WAVE_TYPE_INDEX
        {
            Volt = 0,
            Current = 1,
        }
        /// <summary>
        /// Chart elements, [row (WAVE_TYPE_INDEX)][channel]. A row may be null.
        /// </summary>
        public ChartElement[][] m_ChartElements;
        /// <summary>
        /// Choices of the number of points shown (ChartPointNum, -1 = all).
        /// </summary>
        public ArrayList m_PointNumList;
        /// <summary>
        /// Format of the X-axis labels (ms).
        /// </summary>
        public string m_LabelFormatX;
        /// <summary>
        /// Choices of the X/Y axis magnification (CSettingValue).
        /// </summary>
        public ArrayList m_AxisDispXMagList;
        public ArrayList m_AxisDispYMagList;
        /// <summary>
        /// Set to request a waveform download; cleared after each download attempt.
        /// </summary>
        public bool m_UpdateRequest;
        #endregion

        #region Propaty
        /// <summary>
        /// Number of points given to the chart elements (-1 = all).
        /// </summary>
        public int WavePointNumForDisp { get; set; }
        /// <summary>
        /// Time per sample in ms (X step of the chart elements).
        /// </summary>
        public float SampligRate { get; set; }
        /// <summary>
        /// Storage mode reported with the last download (0 = none or error).
        /// </summary>
        public int WaveStrageMode { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pointNumForDisp">表示点数(-1:全点)</param>
        /// <param name="chartElements">チャート要素[行][ch]</param>
        public InstWave(int pointNumForDisp, ChartElement[][] chartElements)
        {
            WavePointNumForDisp = pointNumForDisp;
            m_ChartElements = chartElements;
        }
        #endregion
    }
}
