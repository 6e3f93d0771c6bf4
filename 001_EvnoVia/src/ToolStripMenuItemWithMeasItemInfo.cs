/*
 * Menu items that carry measurement or harmonic item descriptors and, with a CCommTarget, turn
 * them into CSettingValue pairs of a query item string and a display label. If the descriptor or
 * target is missing or the lookup fails, the measurement item falls back to its menu text for both
 * parts, while the harmonic item yields empty strings.
 */
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// Makes the Visual Studio designer open this class in code view instead of as a designable
    /// component.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]
    public class ToolStripMenuItemWithMeasItemInfo : ToolStripMenuItem
    {
        public CDispSetting.MEAS_ITEM_LIST_ELEMENT[] m_MeasItemInfo = null;
        public string m_InfoString = string.Empty;
        public ToolStripMenuItemWithMeasItemInfo(string text, CDispSetting.MEAS_ITEM_LIST_ELEMENT[] info = null, string info_string = null) : base(text)
        {
            m_MeasItemInfo = info;
            m_InfoString = string.Empty;
            // Null or whitespace-only info strings are stored as empty, so m_InfoString is never
            // null right after construction.
            if (!string.IsNullOrWhiteSpace(info_string))
            {
                m_InfoString = info_string;
            }
        }

        /// <summary>
        /// 計測項目ラベルと計測項目型名のペア生成
        /// </summary>
        public CSettingValue MakeSettingValue(CCommTarget target)
        {
            return MakeSettingValue(target, CMeasItem.MEAS_ITEM_TYPE_PURPOSE.DISP_SELECT);
        }
        public CSettingValue MakeSettingValue(CCommTarget target, CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose)
        {
            string label = this.Text;
            string meas_string = this.Text;
            if ((m_MeasItemInfo != null) && (target != null))
            {
                // Only the first descriptor is read, so a non-null array must have at least one
                // element.
                CDispSetting.MEAS_ITEM_LIST_ELEMENT item = m_MeasItemInfo[0];
 
                CMeasItem meas_item = target.GetMeasItem(item);
                if (meas_item != null)
                {

                    bool disp_id = true;
                    // When m_ChExistAttr equals 0x80000000, no channel label is fetched and the
                    // query string is built with an empty one.
                    string ch_label = (meas_item.m_ChExistAttr != 0x80000000u) ? target.GetMeasItemChLabel(meas_item, item.ch, disp_id) : string.Empty;

                    int type = item.type;
                    meas_string = meas_item.MakeMeasQItemStringWithTypePurpose(ch_label, type, type_purpose );


                    bool add_disp_id_in_parenthesis = false;
                    string delimiter = " ";
                    // Units are added to the label only for type 0 items.
                    bool add_unit = (type == 0);
                    label = target.GetMeasItemLabel(item, add_disp_id_in_parenthesis, delimiter, type_purpose, add_unit );
                }
            }

            return new CSettingValue(meas_string, label);
        }
    }
    public class ToolStripMenuItemWithHarmItemInfo : ToolStripMenuItem
    {
        public CDispSetting.HARM_ITEM_LIST_ELEMENT m_HarmItemInfo;
        public ToolStripMenuItemWithHarmItemInfo(string text, CDispSetting.HARM_ITEM_LIST_ELEMENT info) : base(text)
        {
            m_HarmItemInfo = info;
        }

        /// <summary>
        /// 高調波項目ラベルと高調波項目型名のペア生成
        /// </summary>
        public CSettingValue MakeSettingValue(CCommTarget target)
        {
            string label = string.Empty;
            string harm_string = string.Empty;

            if (target != null)
            { 
                CDispSetting.HARM_ITEM_LIST_ELEMENT item = m_HarmItemInfo;

                CHarmItem harm_item = target.GetMeasHarmItem(item);
                if (harm_item != null)
                {
                    // The channel label is taken from the harmonic's level-type measurement item.
                    CMeasItem meas_item = harm_item.GetHarmMeasItem(target, (int)HARM_ITEM_TYPE.ITEM_LEVEL);
                    
                    bool disp_id = true;
                    string ch_label = target.GetMeasItemChLabel(meas_item, item.ch, disp_id);
                    harm_string = harm_item.MakeMeasQItemString(ch_label);

                    // The same channel is looked up again without the display id, and the result
                    // is appended to the harmonic label as a suffix.
                    disp_id = false;
                    string modifier = target.GetMeasItemChLabel(meas_item, item.ch, disp_id);
                    label = harm_item.m_Label + modifier;
                }
            }
            return new CSettingValue(harm_string, label);
        }

    }
}
