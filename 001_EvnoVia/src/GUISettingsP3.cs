/*
 * Shows values queried from the device in read-only text boxes. CSettingInformationItem makes one
 * read-only text box without a tab stop for each entry in the first row of its sub-index strings.
 * It uses its command base string as the query, produces no set command, and writes the first
 * received string into the box at sub_index_x. CSettingMeasValueInfoItem builds its query from a
 * CMeasItem instead. Its SetValue gives the response to that CMeasItem and shows the formatted
 * text it returns through the parent's SetValue.
 */
using System;
using System.Windows.Forms;


namespace EvnoVia
{
    //--------------------------------------------------------------
    //リアルタイム測定値((SENSE:FUNC? コマンド使用))
    //--------------------------------------------------------------
    public class CSettingInformationItem : CSettingItem
    {
        public CSettingInformationItem(string disp_label,
                              string query = null,
                              string query_long = null,
                              string[][] sub_index_string = null,
                              ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, query, query_long, null, sub_index_string, attr)
        {
            int create_num = 0;
            if (sub_index_string != null)
            {
                // The count comes from the first row of the inherited m_SubIndexString; for
                // example, a first row of three strings gives three text boxes.
                create_num = m_SubIndexString[0].GetLength(0);
            }

            CreateValueDispControl(create_num);
        }

        private void CreateValueDispControl(int create_num)
        {
            // With a count of 0, CreateControlArray is not called at all.
            if (create_num > 0)
            {
                CreateControlArray(create_num);

                for (int i = 0; i < create_num; i++)
                {
                    TextBox text_box = new TextBox();
                    text_box.ReadOnly = true;
                    text_box.TabStop = false;
                    m_Controls[i] = text_box;

                    text_box.TextAlign = HorizontalAlignment.Center;
                    // Anchoring to both left and right makes the box stretch with its container's
                    // width.
                    text_box.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
                }
            }
        }

        public override string GetQueryString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string command_string = string.Empty;

            String base_str = this.GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);

            // A blank or whitespace-only base string gives an empty query.
            if(!string.IsNullOrWhiteSpace(base_str))
			{
				command_string = base_str;
            }
            return command_string;
        }

        /// <summary>
        /// Always empty, so this item never sends a setting command.
        /// </summary>
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false)
        {
            string command_string = string.Empty;
            return command_string;
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;

            try
            {
                TextBox text_box = (TextBox)GetSettingControl(sub_index_x, 0);
                if (text_box != null)
                {
                    // Only the first received string is shown.
                    text_box.Text = setting_strings[0];
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasValueItem.SetValue():" + e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }
        
    }

    //--------------------------------------------------------------
    //--------------------------------------------------------------
    /// <summary>
    /// 計測値情報
    /// </summary>
    public class CSettingMeasValueInfoItem : CSettingInformationItem
    {
        /// <summary>
        /// Source of both the query text and the value formatting; when it is null, the query is
        /// empty and the box is cleared.
        /// </summary>
        CMeasItem m_MeasItem;
        /// <summary>
        /// Display type passed unchanged to every CMeasItem call.
        /// </summary>
        int m_DispType;

        public CSettingMeasValueInfoItem(string disp_label,
                                         CMeasItem meas_item,
                                         int type = 0,
                                         string[][] sub_index_string = null,
                                         ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, null, null, sub_index_string, attr)
        {
            m_MeasItem = meas_item;
            m_DispType = type;
        }

        public override string GetQueryString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string ret = string.Empty;
            if (m_MeasItem != null)
            {
                // The 0-based column becomes a 1-based query argument; for example, column 0
                // becomes "1".
                String sub_index = (sub_index_x + 1).ToString();
				ret = ":MEAS? " + m_MeasItem.MakeMeasQItemString(sub_index, m_DispType, 0);
            }
            return ret;
        }
        //--------------------------------------------------------------
        //--------------------------------------------------------------
		// 設定文字列から算出した値を設定
        /// <summary>
        /// 計測値情報設定文字列
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;

            try
            {
                string disp_str = string.Empty;
                if (m_MeasItem != null)
                {
                    // Storing and reading back use the 0-based index, unlike the 1-based string in
                    // the query.
                    int sub_index = sub_index_x;
                    m_MeasItem.SetMeasValueString(setting_strings[0], sub_index, m_DispType, 0);
                    disp_str = m_MeasItem.GetMeasValueString(sub_index, m_DispType, 0, true);
                }
                // Runs even without a CMeasItem, in which case the text box is set to an empty
                // string.
                base.SetValue(sub_index_x, sub_index_y, new string[] { disp_str }, control_enalbe);
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingMeasValueInfoItem.SetValue():" + e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }
    }
}
