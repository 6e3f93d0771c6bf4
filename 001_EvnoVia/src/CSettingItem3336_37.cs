/*
 * Two settings with types of their own for this series. The comparator limit spin box passes every
 * argument straight to CSettingNumUD. The data output interval builds a CSettingTime with zeros
 * for its three numeric arguments, then picks the hour-maximum code for the output interval.
 */
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingCompLimitFor3332 : CSettingNumUD
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="disp_label">表示ラベル</param>
        /// <param name="query">照会コマンド</param>
        /// <param name="query_long">照会コマンド(long)</param>
        /// <param name="initial_value">初期値</param>
        /// <param name="sub_index_string">サブインデックス文字列</param>
        /// <param name="attr">属性（ラベル作り分け用）</param>
        public CSettingCompLimitFor3332(string disp_label, string query = null, string query_long = null,
                               int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
            : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
        }
    }
    public class CSettingDataOutTimeFor3332 : CSettingTime
    {
        public CSettingDataOutTimeFor3332(string disp_label, string query = null, string query_long = null, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
            : base(disp_label, query, query_long, 0, 0, 0, attr)
        {
            // Assigned after the base constructor has run, so it overrides any hour-limit code the
            // base stored.
            m_HourMaxCode = CCommTarget.DECIMAL_INFO_CODE.DATAOUT_INTERVAL_H_MAX;
        }

    }
}
