/*
 * Builds the drop-down lists for a user-defined-function setting and turns them into device
 * commands. The constructor creates one DropDownList ComboBox per sub-index column, or one if
 * there are no sub-index strings. Each ComboBox is bound to its own copy of the shared setting
 * list. SetValue splits a comma-separated response and selects value i in control i, with
 * m_ControlEventEnable turned off while it does so. GetCommandString appends every control's
 * setting string to the base query with commas, and returns empty if any control has no value.
 * Both methods act only when sub_index_x is 0.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace EvnoVia
{
    /// <summary>
    /// USER DEFINED FUNCTION で使用する ComboBox SETTING ITEM
    /// 
    /// この ComboBox を操作すると `TargetChannel[x].FunctionParameterTyoe` の設定値が変更となるが、
    /// この `TargetChannel[x]` の `x` パーツをこの ComboBox で選択する。
    /// </summary>
    public class CSettingUDFComboBox : CSettingListItem
    {
        /// <summary>
        /// Fallback format string; the constructor overwrites it with decimal_format_string.
        /// </summary>
        protected string m_DecimalStringFormat = "F";

        public CSettingUDFComboBox(string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null, string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE, string decimal_format_string = "F")
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            // CreateUDFControls clones this list for each control, so it must be set before the
            // call below.
            m_SettingList = setting_list;
            m_DecimalStringFormat = decimal_format_string;
            // With no sub-index strings a single control is made; otherwise the count is the
            // length of the first row, e.g. {{"A","B","C"}} gives 3 ComboBoxes.
            int create_num = 1;

            if (m_SubIndexString != null)
            {
                create_num = m_SubIndexString[0].GetLength(0);
            }
            CreateUDFControls(create_num, initial_value);
        }

        public void CreateUDFControls(int create_num, string initial_value = null)
        {
            try
            {
                // A create_num of zero or less creates nothing and leaves the existing control
                // array untouched.
                if (create_num > 0)
                {
                    CreateControlArray(create_num); //コントロールリストの作成
                    for (int i = 0; i < create_num; i++)
                    {
                        m_Controls[i] = new ComboBox();
                        ComboBox ctrl = (ComboBox)m_Controls[i];
                        ctrl.Items.Clear(); //"ctrl.DataSource = m_SettingList;"の度に Overrideが発生するのでClear
                        // Each ComboBox gets its own ArrayList (a shallow copy, so the elements
                        // are shared). Because the list objects differ, the controls do not share
                        // one binding position and can select different entries.
                        ctrl.DataSource = m_SettingList.Clone();
                        // List elements must expose Label and Value properties; SetValue and
                        // SelectedValue work on Value, the user sees Label.
                        ctrl.DisplayMember = "Label";
                        ctrl.ValueMember = "Value";
                        ctrl.DropDownStyle = ComboBoxStyle.DropDownList; //入力無しのプルダウンメニュー
                        ctrl.Dock = DockStyle.Fill;
                        if (initial_value != null)
                        {
                            // The initial value is matched against Value, not against the
                            // displayed Label.
                            ctrl.SelectedValue = initial_value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, so the control array may be left partly filled.
                Console.WriteLine("CreateUDFFunctionControls.CreateSettingList():" + e.Message + "\n" + e.TargetSite);
            }
        }

        /// <summary>
        /// 測定値書式設定問い合わせのレスポンスから値を設定
        /// 数値表示コントロール・リストボックスコントロールを対象としている
        /// </summary>
        /// <param name="setting_strings">テキストフィールドで設定値に設定する文字列</param>
        /// <returns>処理結果</returns>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Always returns true; a mismatch or exception is only written to the console.
            bool result = true;

            // Only the first response string is used, e.g. "A,B" gives "A" for control 0 and "B"
            // for control 1.
            string setting_string = setting_strings[0];
            string[] setting_value = setting_string.Split(',');
            try
            {
                //x_index = 0(チャネル指定なし:PWプロパティ)
                //x_index > 0(チャネル指定あり:チャネル毎のプロパティ)となる前提
                if (sub_index_x == 0 && !string.IsNullOrWhiteSpace(setting_string))
                {
                    // The loop follows the number of response values rather than the number of
                    // controls. A null control is skipped, but SetControlEnable is still called
                    // for that index.
                    for (int i = 0; i < setting_value.Length; i++)
                    {
                        ComboBox ctrl = (ComboBox)GetSettingControl(i, 0);
                        if (ctrl != null)
                        {
                            bool pre_enable = m_ControlEventEnable;
                            m_ControlEventEnable = false; //他の影響を受けての問い合わせはイベントハンドラでのダブル通信防止
                            if (setting_value.Length < i)
                            {
                                Console.WriteLine("CreateUDFFunctionControls.SetValue() FAIL:" + m_DispLabel + "<-" + setting_string + "->< i:" + i.ToString());
                            }
                            else
                            {
                                ctrl.SelectedValue = setting_value[i];
                            }

                            // When selecting by value did not take, the code tries up to three
                            // fallbacks in order: the index found by display text, then the whole
                            // unsplit response, then the single value again.
                            if (setting_string != NO_REPLY && !string.IsNullOrWhiteSpace(setting_string))
                            {
                                string label = (string)ctrl.SelectedValue;
                                // FindString searches the displayed Label text for an entry
                                // starting with the value, ignoring case, and returns -1 when none
                                // does.
                                int idx = ctrl.FindString(setting_value[i]);
                                if (!string.Equals(label, setting_value[i]))
                                {
                                    //何かしらの関係で一致しないことがある ToString()だけでは設定できずValueMemberとの紐づけを忘れているような雰囲気
                                    ctrl.SelectedIndex = idx; //こっちの方が確実？
                                    label = (string)ctrl.SelectedValue;
                                    if (!string.Equals(label, setting_value[i]))
                                    {
                                        ctrl.SelectedValue = setting_string;
                                        label = (string)ctrl.SelectedValue;
                                        if (!string.Equals(label, setting_value[i]))
                                        {
                                            ctrl.SelectedValue = setting_value[i];
                                        }
                                    }
                                    // Logged whenever the first check failed, even if a fallback
                                    // then matched.
                                    Console.WriteLine("CreateUDFFunctionControls.SetValue() FAIL:" + m_DispLabel + "<-" + setting_string + "->" + ctrl.SelectedValue?.ToString() + "< idx:" + idx.ToString());

                                }
                            }

                            // Restoring the saved flag, instead of setting true, keeps the state
                            // intact when SetValue runs inside another handler that had already
                            // disabled events.
                            m_ControlEventEnable = pre_enable;
                        }
                        SetControlEnable(i, control_enalbe);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CreateUDFFunctionControls.SetValue():" + e.Message + "\n" + e.TargetSite);
            }
            return result;
        }

        /// <summary>
        /// Only x index 0 with a non-blank short query yields a base; is_long_format selects the
        /// long query form instead.
        /// </summary>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string commnad_string = string.Empty;
            if (!string.IsNullOrWhiteSpace(m_QueryString) && sub_index_x == 0)
            {
                commnad_string = (is_long_format == false) ? m_QueryString : m_QueryStringLong;
            }
            return commnad_string;
        }

        /// <summary>
        /// 画面上で設定したUDFへの設定コマンド文字列の生成を行う
        /// </summary>
        /// <returns></returns>
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string commnad_string = string.Empty;

            // READ_ONLY items and non-zero x indexes produce no command.
            if (!m_Attribute.HasFlag(ATTRIUTE.READ_ONLY) && sub_index_x == 0)
            {
                commnad_string = GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);

                string setting_string = string.Empty;
                // Example: base "CMD" with controls "A" and "B" builds "CMD A, B," and the trim
                // below gives "CMD A, B".
                for (int i = 0; i < m_Controls.Length; i++)
                {
                    setting_string = GetSettingString(i, sub_index_y);
                    if (!string.IsNullOrWhiteSpace(setting_string))
                    {
                        commnad_string += " " + setting_string + ",";
                    }
                    else
                    {
                        // A single blank control cancels the whole command rather than sending a
                        // partial one.
                        commnad_string = string.Empty;//無応答対策
                        break;
                    }
                }
                if (commnad_string != string.Empty)							 //無応答対策
                {
                    commnad_string = commnad_string.Substring(0, commnad_string.Length - 1); //最後の","を除く
                }
            }

            return commnad_string;
        }
    }
}
