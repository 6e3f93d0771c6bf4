/*
 * A numeric up-down setting whose range and decimal places come from the device: SetInfoCode
 * supplies the AVER_MAX and AVER_MIN range codes and the INTEGER code for decimal places.
 */
namespace EvnoVia
{
    public class CSettingAveAnyNum : CSettingNumUD
    {
        public CSettingAveAnyNum(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
        }

        protected override void SetInfoCode()
        {
            m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.INTEGER;
            m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.AVER_MAX;
            m_MinCode = CCommTarget.DECIMAL_INFO_CODE.AVER_MIN;
        }
    }
}
