/*
 * A list setting that records, per channel, the last value passed to SetValue before the base
 * class applies it. The store is sized from the first sub-index row, or to one channel when there
 * are no sub-index strings.
 */
using System.Windows.Forms;
using System.Collections;

namespace EvnoVia
{
    public class CSettingSourceItemList : CSettingListItem
    {
        private int m_chnum = 0;
        private string[] m_strSetValue;
        public CSettingSourceItemList(string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null, string[][] sub_index_string = null,
                                   				ATTRIUTE attr = ATTRIUTE.NONE, string decimal_format_string = "F")
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            if (m_SubIndexString != null)
			{
                //ｃｈ数
				m_chnum = m_SubIndexString[0].GetLength(0);
			}
			else
			{
				m_chnum = 1;
			}
            m_strSetValue = new string[m_chnum];
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // sub_index_x selects the slot, so it must be smaller than m_chnum or the assignment
            // throws.
            m_strSetValue[sub_index_x] = setting_strings[0];

            return base.SetValue(sub_index_x, sub_index_y, setting_strings, control_enalbe);
        }
    }
}
