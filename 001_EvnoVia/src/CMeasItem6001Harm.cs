namespace EvnoVia
{
    /// <summary>
    /// Harmonic item with orders 0 to 100, which is 101 entries. Subclasses pick the harmonic kind
    /// letter that goes into queries.
    /// </summary>
    public class CMeasItem6001Harm : CMeasItemPw6001InstOnly
    {
        #region constructor
        #region constructor(none)
        public CMeasItem6001Harm()
        {
        }
        #endregion

        #region constructor(label, meas_unit, meas_q_label, ch_exist_attr)
        public CMeasItem6001Harm(string label, string meas_unit, string meas_q_label, CMeasItemPw6001.CH_ATTR_PW6001 ch_exist_attr)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, 101, 1, 1, CMeasItem.OPTION.NONE)
        {
            m_MaxOrd = 100;
        }
        #endregion
        #endregion

        #region Public Method(override)
        /// <summary>
        /// Empty here; each subclass returns its own kind letter, and that letter sits between the
        /// channel and the order number.
        /// </summary>
        virtual protected string m_QueryHarmKindString
        {
            get { return string.Empty; }
        }

        public override string MakeMeasQItemString(string ch_string, int type, int ord = 0)
        {
            string sTemp = m_MeasQueryLabel + ch_string;

            if (type > 0)
            {
                sTemp += GetDataTypeString(type, MEAS_ITEM_TYPE_PURPOSE.COMMAND);
            }
            // The order is always written as three digits, e.g. order 5 becomes "005".
            sTemp += (m_QueryHarmKindString + string.Format("{0:000}", ord));
            return (sTemp);
        }

        virtual public string MakeMeasHarmItemString(int ich, string str_chlabel, string stritem, string strContent, bool bSumch)
        {
            return string.Empty;
        }

        virtual public string MakeMeasQItemStringForHarmDa(string ch_label, int harm_ord, int fullscale, bool localize)
        {
            // Only the first two characters of the display label are used, so the label must be at
            // least two characters long.
            string strReturn = m_DispLabel.Substring(0, 2);

            strReturn += ch_label;

            strReturn += (m_QueryHarmKindString + harm_ord.ToString("000"));

            // The data type text is added only when non-blank. When localize is set, a space
            // separates it from the rest.
            if (string.IsNullOrWhiteSpace(GetDataTypeStringForDaOutput(fullscale, localize, false)) == false)
            {
                strReturn += (localize == true ? (" ") : (string.Empty));
                strReturn += GetDataTypeStringForDaOutput(fullscale, localize, false);
            }

            return strReturn;
        }

        virtual public string MakeMeasQItemStringForHarmVda(string ch_label, int harm_ord, int fullscale, bool localize)
        {
            return (m_DispLabel.Substring(0, 2) + ch_label + m_QueryHarmKindString + harm_ord.ToString("000"));
        }

        public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0)
        {
            // The order is appended after "_" with no zero padding.
            return (base.MakeMeasQItemStringWithTypePurpose(ch_string, type, type_purpose, ord) + "_" + ord.ToString());
        }
        #endregion
    }
}
