/*
 * Presents a setting as drop-down lists, one per column of the first sub index row, each bound to
 * CSettingValue items shown by Label and keyed by Value. GetSettingString returns the selected
 * Value for commands. SetValue takes a reply string and tries to select the matching entry, first
 * as a number reformatted with the stored format string, otherwise as text through a series of
 * fallbacks. With REFLECT_OTHER, a selection asks the communication target to refresh all setting
 * controls unless m_ControlEventEnable is cleared.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;


namespace EvnoVia
{
    public class CSettingListItem : CSettingItem
    {
        protected ArrayList m_SettingList = null;

        /// <summary>
        /// Decimal format string that turns numeric replies into the exact Value text of an entry;
        /// for example "F" with the invariant culture writes 1.5 as "1.50".
        /// </summary>
        protected string g = "F";

        public CSettingListItem(string disp_label,
            string query = null,
            string query_long = null,
            ArrayList setting_list = null,
            string initial_value = null,
            string[][] sub_index_string = null, 
            CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE,
            string decimal_format_string = "F"
            )
            : base(disp_label,query,query_long, initial_value, sub_index_string, attr, /*skip_num*/0)
        {
            m_SettingList = setting_list;
            this.g = decimal_format_string;
            int create_num = 1;
            if (m_SubIndexString != null)
            {
                // The control count is the length of the first row, that is the number of columns,
                // while the base counted rows; the base Labels are replaced.
                create_num = m_SubIndexString[0].GetLength(0);
            }
            CreateSettingList(create_num, initial_value);
        }

        public void CreateSettingList(int create_num, string initial_value = null)
        {
            try
            {
                if (create_num > 0)
                {
                    CreateControlArray(create_num);
                    for (int i = 0; i < create_num; i++)
                    {
                        m_Controls[i] = new ComboBox();
                        ComboBox combo = (ComboBox)m_Controls[i];
                        combo.Items.Clear();

                        // DATA_SRC_SHARE binds every combo to the same list object; otherwise each
                        // gets its own shallow copy, so the combos share the CSettingValue items
                        // but not the list.
                        if (m_Attribute.HasFlag(ATTRIUTE.DATA_SRC_SHARE))
                        {
                            combo.DataSource = m_SettingList;
                        }
                        else
                        {
                            if (m_SettingList != null)
                            {
                                combo.DataSource = (ArrayList)(m_SettingList.Clone());
                            }
                        }
                        combo.DisplayMember = "Label";
                        combo.ValueMember = "Value";
                        combo.DropDownStyle = ComboBoxStyle.DropDownList;
                        combo.Dock = DockStyle.Fill;

                        if (initial_value != null)
                        {
                            // The initial value is selected before the handler is attached, so it
                            // triggers no refresh.
                            combo.SelectedValue = initial_value;
                        }
                        if (m_Attribute.HasFlag(ATTRIUTE.REFLECT_OTHER))
                        {
                            combo.SelectedIndexChanged += new EventHandler(cmbbox_SelectedIndexChanged);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.CreateSettingList():" + e.Message + "\n" + e.TargetSite);
            }
        }

        protected virtual void cmbbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_CommTarget != null)
            {
                if (m_ControlEventEnable)
                {
                    m_CommTarget.UpdateSettingControls();
                }
            }
        }
        
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string str = string.Empty;
            try
            {
                ComboBox combo = (ComboBox)GetSettingControl(sub_index_x);
                if(combo != null)
                {
                    // The cast yields null when nothing is selected, and GetCommandString treats
                    // that as blank.
                    str = ((string)combo.SelectedValue);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }
            return str;
        }

        // 機器から読み出した値を反映
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool updated = true;
            // setting_strings[0] is read before the try, so a null or empty array throws to the
            // caller.
            string org_value = setting_strings[0];
            string setting_value = setting_strings[0];
            ComboBox combo = (ComboBox)GetSettingControl(sub_index_x);
            try
            {
                if (combo != null)
                {
                    combo.BeginUpdate();

                    // 表記ゆれを防ぐためdecimalに変換して再び文字列化
                    decimal di;
                    System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;

                    // Every + is stripped before parsing, so "+1.5" is handled as 1.5.
                    if (decimal.TryParse(setting_strings[0].Replace("+", ""), System.Globalization.NumberStyles.Any, culture, out di))
                    {
                        string setstr = g;

                        string value_str = di.ToString(setstr, System.Globalization.CultureInfo.InvariantCulture);
                        combo.SelectedValue = value_str;

                        // Starting from the negated value makes ret_di differ from di unless di is
                        // zero, so a null SelectedValue leads to the retry below; when the
                        // selected Value parses, the retry runs only if it differs numerically.
                        decimal ret_di = di * decimal.MinusOne;
                        if (combo.SelectedValue == null || NumStringUtility.TryParseDecimalByInvariantCulture(combo.SelectedValue.ToString(), out ret_di, System.Globalization.NumberStyles.Number))
                        {
                            if (ret_di != di)
                            {
                                // Retries with three decimals; this ToString uses the invariant
                                // culture, like the first attempt.
                                setstr = "F3";
                                value_str = di.ToString(setstr, System.Globalization.CultureInfo.InvariantCulture);
                                // With format "F", 1.5 is first tried as "1.50", and if no entry
                                // has that Value, as "1.500"; a zero reply never retries.
                                combo.SelectedValue = value_str;
                                if (combo.SelectedValue != null && NumStringUtility.TryParseDecimalByInvariantCulture(combo.SelectedValue.ToString(), out ret_di, System.Globalization.NumberStyles.Number))
                                {
                                    if (ret_di != di)
                                    {
                                        di = ret_di;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only the text path clears m_ControlEventEnable; the numeric path above
                        // leaves it as it is.
                        bool bef_event_enable = this.m_ControlEventEnable;
                        m_ControlEventEnable = false;

                        combo.SelectedValue = setting_value;
                        // NO_REPLY or blank text gets only the direct assignment above.
                        if (setting_value != NO_REPLY && !string.IsNullOrWhiteSpace(setting_value))
                        {
                            string base_value = (string)combo.SelectedValue;
                            // FindString matches the start of an entry's displayed Label, ignoring
                            // case, and gives -1 when none matches.
                            int index = combo.FindString(setting_value);

                            // The fallbacks run whenever the first assignment did not select
                            // exactly this Value.
                            if (!string.Equals(base_value, setting_value))
                            {
                                combo.SelectedIndex = index;
                                if (!string.Equals(base_value, setting_value))
                                {
                                    combo.SelectedValue = setting_value;
                                    if (!string.Equals(base_value, setting_value))
                                    {
                                        combo.SelectedValue = setting_value;
                                    }
                                }

                                if (combo.Items.Count > 0)
                                {
                                    string first_str = ((CSettingValue)combo.Items[0]).Label;
                                    string tmp_str = first_str;
                                    tmp_str = first_str.TrimStart(' ');
                                    // The first entry's leading spaces are added to the reply
                                    // before searching again, so "10" becomes "  10" when that
                                    // Label starts with two spaces; the count is never negative,
                                    // so this search always runs.
                                    int space_length = first_str.Length - tmp_str.Length;
                                    if (space_length >= 0)
                                    {
                                        setting_value = setting_value.PadLeft(setting_value.Length + space_length);
                                        index = combo.FindString(setting_value);
                                        combo.SelectedIndex = index;
                                    }

                                    // The last fallback compares the reply with each entry's
                                    // Value, ignoring case; the last match wins.
                                    if (combo.SelectedIndex < 0)
                                    {
                                        for (int i = 0; i < combo.Items.Count; i++)
                                        {
                                            string val_str = ((CSettingValue)combo.Items[i]).Value.ToUpper();
                                            if (setting_strings[0].ToUpper() == val_str)
                                            {
                                                combo.SelectedIndex = i;
                                            }
                                        }
                                    }
                                }
                                if (combo.SelectedIndex < 0)
                                {
                                    // Failure is only logged; the method still returns true.
                                    Console.WriteLine("CSettingListItem.SetValue() FAIL:" + m_DispLabel + "<-" + setting_value + "->" + combo.SelectedValue + "< idx:" + index);
                                }
                            }
                        }

                        // Restores the flag held before, so a caller that had already cleared it
                        // keeps it cleared.
                        m_ControlEventEnable = bef_event_enable;

                    }
                }
                // Enable state is applied after selection; an exception before here skips it,
                // while EndUpdate in finally still pairs with BeginUpdate.
                this.SetControlEnable(sub_index_x, control_enalbe);
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.SetValue():" + e.Message + "\n" + e.TargetSite);
            }
            finally
            {
                if (combo != null)
                {
                    combo.EndUpdate();
                }
            }
            return updated;
        }

        public void SetComboboxSelectedIndex(int sub_index_x, string value_string)
        {
            ComboBox select = (ComboBox)GetSettingControl(sub_index_x);
            if (select != null)
            {
                // Case-insensitive match on Value, with the last match winning; no match leaves
                // the selection as it was, and a null value_string throws. A change here fires the
                // refresh handler when it is attached and enabled.
                for (int i = 0; i < select.Items.Count; i++)
                {
                    string val_str = ((CSettingValue)select.Items[i]).Value.ToUpper();
                    if (value_string.ToUpper() == val_str)
                    {
                        select.SelectedIndex = i;
                    }
                }
            }
        }
    }
}
