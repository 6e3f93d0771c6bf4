namespace EvnoVia
{
    /// <summary>
    /// One choice of the number of waveform points shown (-1 = all points).
    /// </summary>
    public class ChartPointNum
    {
        /// <summary>
        /// 点数(-1:全点)
        /// </summary>
        public int m_PointNum;
        /// <summary>
        /// 表示用文字列(null:点数)
        /// </summary>
        public string m_Label;

        public ChartPointNum(int points, string label = null)
        {
            m_PointNum = points;
            m_Label = label;
        }
    }
}
