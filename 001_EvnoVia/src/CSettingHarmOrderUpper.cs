/*
 * A numeric up-down setting that reads its range and decimal places from the device. It shares the
 * HARM_ORD maximum and decimal codes with CSettingHarmOrder but uses HARM_ORD_UPPER_MIN for its
 * minimum.
 */
namespace EvnoVia
{
    public class CSettingHarmOrderUpper : CSettingNumUD
    {
        public CSettingHarmOrderUpper(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
        }

        protected override void SetInfoCode()
        {
            m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.HARM_ORD_KETA;
            m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.HARM_ORD_MAX;
            m_MinCode = CCommTarget.DECIMAL_INFO_CODE.HARM_ORD_UPPER_MIN;
        }
    }
}
