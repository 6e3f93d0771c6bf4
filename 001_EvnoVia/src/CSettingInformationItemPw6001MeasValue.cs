using System;

namespace EvnoVia
{
    /// <summary>
    /// Read-only setting that shows measured values. It converts E-notation replies into a mantissa
    /// plus SI prefix and a fixed unit.
    /// </summary>
    public class CSettingInformationItemPw6001MeasValue : CSettingInformationItem
    {
        private string m_UnitString = string.Empty;
        public CSettingInformationItemPw6001MeasValue(string disp_label,
            string strQuery, string strQuery_Long,
            string[][] sub_index_string,
            CSettingItem.ATTRIUTE attr,
            string _UnitString)
            : base(disp_label, strQuery, strQuery_Long, sub_index_string, attr)
        {
            m_UnitString = _UnitString;
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            for (int i = 0; i < setting_strings.Length; i++)
            {
                // This reply marks an unavailable value, and dashes are shown in its place.
                if (setting_strings[i] == "+99999.9E+99")
                {
                    setting_strings[i] = "-------" + m_UnitString;
                    continue;
                }

                double doubleP = 0d;

                // Strings that are not numeric are passed on to the base unchanged.
                if (!NumStringUtility.TryParseDoubleByInvariantCulture(
                    setting_strings[i], out doubleP,
                    (System.Globalization.NumberStyles.AllowLeadingWhite
                    | System.Globalization.NumberStyles.AllowTrailingWhite
                    | System.Globalization.NumberStyles.AllowLeadingSign
                    | System.Globalization.NumberStyles.AllowDecimalPoint
                    | System.Globalization.NumberStyles.AllowThousands
                    | System.Globalization.NumberStyles.AllowExponent)))
                {
                    // 変換失敗
                    continue;
                }

                // Example: "12.34E+3" with unit "V" becomes "12.34 kV". The array is rewritten in
                // place before the base call sees it.
                setting_strings[i] = string.Format("{0}{1}", GetSubUnitValue(setting_strings[i]), m_UnitString);
            }

            return base.SetValue(sub_index_x, sub_index_y, setting_strings, control_enalbe);
        }

        private string GetSubUnitValue(string strE3Value)
        {
            // A number with no "E" gives -1 here, so the Substring call below throws. Callers
            // therefore need E-notation input.
            int i = strE3Value.IndexOf("E");
            string sUnit = "";

            sUnit = Exp3Value.Exp2SubUnit(NumStringUtility.ParseIntByInvariantCulture(
                strE3Value.Substring(strE3Value.IndexOf("E") + 1),
                System.Globalization.NumberStyles.Integer));

            return string.Format("{0} {1}", strE3Value.Substring(0, i), sUnit);
        }
    }
}
