/*
 * Holds six double values (a slope, an intercept, upper and lower limits of a power average, and a
 * cumulative-average maximum and minimum), each behind a property that reads and writes its own
 * field.
 */
namespace PW_PowerMeasurementSoftware.DATA
{
    public class DT_TrendGraph
    {
        public double dSlope
        {
            get { return this.m_dSlope; }
            set { this.m_dSlope = value; }
        }
        public double dIntercept
        {
            get { return this.m_dIntercept; }
            set { this.m_dIntercept = value; }
        }
        /// <summary>
        /// Neither setter checks these limits against each other, so a caller can store an upper
        /// limit below the lower one.
        /// </summary>
        public double dPowerAverage_UpperLimit
        {
            get { return this.m_dPowerAverage_UpperLimit; }
            set { this.m_dPowerAverage_UpperLimit = value; }
        }
        public double dPowerAverage_LowerLimit
        {
            get { return this.m_dPowerAverage_LowerLimit; }
            set { this.m_dPowerAverage_LowerLimit = value; }
        }
        public double dcumulativeave_MAX
        {
            get { return this.m_dcumulativeave_MAX; }
            set { this.m_dcumulativeave_MAX = value; }
        }
        public double dcumulativeave_MIN
        {
            get { return this.m_dcumulativeave_MIN; }
            set { this.m_dcumulativeave_MIN = value; }
        }

        /// <summary>
        /// Each field starts at 0.0 until its property is set.
        /// </summary>
        private double m_dSlope;
        private double m_dIntercept;
        private double m_dPowerAverage_UpperLimit;
        private double m_dPowerAverage_LowerLimit;
        private double m_dcumulativeave_MAX;
        private double m_dcumulativeave_MIN;
    }
}
