/*
 * A numeric up-down setting whose maximum, minimum and decimal places are read from the device
 * with the HARM_ORD codes. CSettingHarmOrderUpper differs only in using HARM_ORD_UPPER_MIN.
 */
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingHarmOrder : CSettingNumUD
    {
        public CSettingHarmOrder(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
            NumericUpDown target_control = (NumericUpDown)m_Controls[0];
        }

        protected override void SetInfoCode()
        {
            m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.HARM_ORD_KETA;
            m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.HARM_ORD_MAX;
            m_MinCode = CCommTarget.DECIMAL_INFO_CODE.HARM_ORD_MIN;
        }
    }
}
