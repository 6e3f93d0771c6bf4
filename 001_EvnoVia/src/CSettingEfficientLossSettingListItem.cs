/*
 * Shows a row of drop-down lists that all offer the same choices, and turns their selections into
 * one comma-separated command. The constructor creates one ComboBox per channel. The channel count
 * is the length of the first sub-index row, or one when there are no sub-index strings. SetValue
 * splits a comma-separated reply and selects each element in the box at the same position, with
 * events muted meanwhile. GetCommandString appends every box's setting string to the base query,
 * and returns an empty string as soon as any box yields nothing.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace EvnoVia
{
    public class CSettingEfficientLossSettingListItem : CSettingListItem
    {
        protected string m_DecimalStringFormat = "F";

        public CSettingEfficientLossSettingListItem(string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null, string[][] sub_index_string = null,
                                                   ATTRIUTE attr = ATTRIUTE.NONE, string decimal_format_string = "F")
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            // CreateEfficientLossControls reads m_SettingList when it binds each box, so this
            // assignment has to happen before that call at the end of the constructor.
            m_SettingList = setting_list;
            m_DecimalStringFormat = decimal_format_string;
 			int create_num =1;
            if (m_SubIndexString != null)
            {
                // One control per entry of the first sub-index row; for example, a first row of
                // four channel strings gives four combo boxes.
                create_num = m_SubIndexString[0].GetLength(0);
            }
            CreateEfficientLossControls(create_num, initial_value);
        }

        // コントロールのリストの追加
        public void CreateEfficientLossControls(int create_num, string initial_value = null )
        {
            // The loop writes m_Controls[0] up to m_Controls[create_num - 1], so the array
            // prepared by CreateControlArray must have at least create_num slots.
            try
            {
                
                if (create_num > 0)
                {
                    CreateControlArray(create_num);
                    for (int i = 0; i < create_num; i++)
                    {
                        m_Controls[i] = new ComboBox();
                        ComboBox new_cb = (ComboBox)(m_Controls[i]);
                        new_cb.Items.Clear();
                        // Each box gets its own shallow clone of the list. Boxes bound to one
                        // shared list object would share one currency position, so selecting in
                        // one box would move all the others.
                        new_cb.DataSource = m_SettingList.Clone(); ;
                        new_cb.DisplayMember = "Label";
                        new_cb.ValueMember = "Value";
                        // DropDownList forbids free text, so a box can only hold one of the bound
                        // items.
                        new_cb.DropDownStyle = ComboBoxStyle.DropDownList;
                        new_cb.Dock = DockStyle.Fill;
                        if (initial_value != null)
                        {
                            // The same initial value is applied to every box.
                            new_cb.SelectedValue = initial_value;
                        }

                        if ((m_Attribute).HasFlag(ATTRIUTE.REFLECT_OTHER))
                        {
                            // Only items flagged REFLECT_OTHER get the selection handler; other
                            // items never run it.
                            new_cb.SelectedIndexChanged += new EventHandler(cmbbox_SelectedIndexChanged);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, so construction goes on with whatever controls were
                // made before the exception.
                Console.WriteLine("CreateEfficientLossControls.CreateSettingList():" + ex.Message + "\n" + ex.TargetSite);
            }
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;
            // Only the first string is used, and it carries all channel values separated by
            // commas; for example, "A,B,C" targets boxes 0, 1 and 2.
            string value = setting_strings[0];
            string[] elArray = value.Split(',');
            
            try
            {
                // Only column 0 is handled. A blank reply changes nothing, not even the enable
                // state of the controls.
                if ((sub_index_x == 0) && (!string.IsNullOrWhiteSpace(value)))
                {
                    for (int ich = 0; ich < elArray.Length; ich++)
                    {
                        // A null control skips the selection step for that element, but
                        // SetControlEnable below still runs for its index.
                        ComboBox cb = (ComboBox)(GetSettingControl(ich, 0));

                        if (cb != null)
                        {
                            bool pre_event_enable = m_ControlEventEnable;
                            // The event flag is cleared while the selection is changed by code,
                            // and its earlier state is put back afterwards.
                            m_ControlEventEnable = false;
                            if (elArray.Length < ich)
                            {
                                Console.WriteLine("CreateEfficientLossControls.SetValue() FAIL:" + m_DispLabel + "<-" + value + "->< i:" + ich);
                            }
                            else
                            {
                                cb.SelectedValue = elArray[ich];
                            }

                            if ((!value.Equals(NO_REPLY)) && (!string.IsNullOrWhiteSpace(value)))
                            {
                                string new_value = (string)cb.SelectedValue;
                                // If selecting by value did not give the element, fallbacks run in
                                // this order: first the index of the first item whose text starts
                                // with the element (FindString, case-insensitive), then the whole
                                // unsplit reply as a value, then the element again as a value. A
                                // reply equal to NO_REPLY skips this chain.
                                int selected_idx = cb.FindString(elArray[ich]);
                                if (!String.Equals(new_value, elArray[ich]))
                                {
                                    cb.SelectedIndex = selected_idx;
                                    if (cb.SelectedIndex < 0)
                                    {
                                        cb.SelectedValue = value;
                                        if (cb.SelectedIndex < 0)
                                        {
                                            cb.SelectedValue = elArray[ich];
                                        }
                                    }
                                // This is logged whenever the first value-based selection missed,
                                // even if one of the fallbacks then succeeded.
                                Console.WriteLine("CreateEfficientLossControls.SetValue() FAIL:" + m_DispLabel + "<-" + value + "->" + cb.SelectedValue + "< idx:" + selected_idx);
                                }
                            }
                            m_ControlEventEnable = pre_event_enable;
                        }
                        // Runs for each element index, whether or not a box was found at that
                        // index.
                        SetControlEnable(ich, control_enalbe);

                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CreateEfficientLossControls.SetValue():" + ex.Message + "\n" + ex.TargetSite);
            }

            // The result is true on every path, including after an exception has been logged.
            return ret;
        }

        // 各コントロールの値からコマンドベース文字列を作成
        // QUERY:STRING or I_INP:STRING など
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string command = string.Empty;
           
            // The base string stays empty unless a short query is set and column 0 is asked for;
            // the short query being present also controls whether the long form is used.
            if ((!string.IsNullOrWhiteSpace(m_QueryString)) && (sub_index_x == 0))
            {
                command = (is_long_format) ? m_QueryStringLong : m_QueryString;
            }
            return command;
        }

        // 各コントロールの値からコマンド文字列を作成
        // QUERY:STRING or I_INP:STRING + " ELEMENT,ELEMENT" など
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string command = string.Empty;
            // Read-only items and columns other than 0 produce no command.
            if ((!m_Attribute.HasFlag(ATTRIUTE.READ_ONLY)) && (sub_index_x == 0))
            {
                command = GetCommandBaseString(sub_index_x,sub_index_y,is_long_format);
                string ret = string.Empty;
                for (int i = 0; i < m_Controls.Length; i++)
                {
                    ret = GetSettingString(i, sub_index_y);
                    if (!string.IsNullOrWhiteSpace(ret))
                    {
                        // Each box adds a space, its value and a comma. For query Q and values a
                        // and b this builds "Q a, b,", and the final step cuts it to "Q a, b".
                        command += " "+ret + ",";

                    }
                    else
                    {
                        // One blank box cancels the whole command, so no partial command is
                        // returned.
                        command = string.Empty;
                        break;
                    }
                }
                if (command != string.Empty)
                {
                    // Drops the trailing comma left by the last box.
                    command = command.Substring(0, command.Length - 1);
                }
            }
            return command;
        }

    }
}
