using System;

namespace EvnoVia
{
    /// <summary>
    /// Uncertainty parts (W) the user enters for the report, combined with the meter's Ue by
    /// MeasDataForIEC62301.CalcUtotal.
    /// </summary>
    [Serializable]
    public class UncertaintyDataUserInput
    {
        #region Variables
        public decimal m_Uw;
        public decimal m_Us;
        public decimal m_Ut;
        public decimal m_Ux;
        #endregion
    }
}
