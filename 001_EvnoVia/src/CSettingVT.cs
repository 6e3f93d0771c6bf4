/*
 * A numeric up-down setting whose maximum, minimum and decimal places are requested from the
 * device through the VT codes each time a value is loaded.
 */
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingVT : CSettingNumUD
    {
        public CSettingVT(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, initial_value , sub_index_string , attr)
        {
        }

        protected override void SetInfoCode()
        {
            m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.VT_KETA;
            m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.VT_MAX;
            m_MinCode = CCommTarget.DECIMAL_INFO_CODE.VT_MIN;
        }
    }
}
