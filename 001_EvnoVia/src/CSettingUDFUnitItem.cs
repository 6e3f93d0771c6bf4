/*
 * Builds TextBoxes that show and send the unit strings of a user-defined function. It works the
 * same way as the UDF ComboBox item, but with text fields. One centred TextBox is made per
 * sub-index column, and it is read-only when the DISP_ONLY attribute bit is set. SetValue copies
 * each comma-separated response value into the matching box. GetCommandString joins the box texts
 * after the base query, and returns empty if any box is blank. All of this happens only for
 * sub_index_x 0.
 */
using System;
using System.Windows.Forms;


namespace EvnoVia
{
    /// <summary>
    /// USER DEFINED FUNCTION の UNIT デフォルト値を表示するための TextBox コントロールを生成するクラス
    /// </summary>
    public class CSettingUDFUnitItem : CSettingItem
    {
        public CSettingUDFUnitItem(string disp_label, string query = null, string query_long = null, string initial_value = null, string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, query, query_long, initial_value, sub_index_string, attr, 0)
        {
            // One box by default; with sub-index strings the count is the length of the first row.
            int create_num = 1;
            if (m_SubIndexString != null)
            {
                create_num = m_SubIndexString[0].GetLength(0);
            }

            // Only the DISP_ONLY bit counts here: DISP_ONLY|READ_ONLY gives true, and READ_ONLY
            // alone gives false.
            bool bReadOnly = (attr & ATTRIUTE.DISP_ONLY) == ATTRIUTE.DISP_ONLY; //指定したビットだけを残す

            CreateUDFUnitControls(create_num, initial_value, bReadOnly);
        }

        /// <summary>
        /// Direct callers get read-only boxes unless they pass false.
        /// </summary>
        public void CreateUDFUnitControls(int create_num, string initial_value = null, bool bReadOnly = true)
        {
            try
            {
                // Zero or negative counts leave the control array untouched.
                if (create_num > 0)
                {
                    CreateControlArray(create_num); //コントロールリストの作成
                    for (int i = 0; i < create_num; i++)
                    {
                        m_Controls[i] = new TextBox();
                        TextBox ctrl = (TextBox)m_Controls[i];
                        // A null initial value leaves the box showing empty text.
                        ctrl.Text = initial_value;
                        ctrl.ReadOnly = bReadOnly;
                        ctrl.TextAlign = HorizontalAlignment.Center;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, so the control array may be left partly filled.
                Console.WriteLine("CreateUDFUnitControls.CreateSettingList():" + e.Message + "\n" + e.TargetSite);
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
            // Always true; problems are only logged.
            bool result = true;

            string setting_string = setting_strings[0];
            // A response such as "V,A" puts "V" in box 0 and "A" in box 1.
            string[] setting_value = setting_string.Split(',');
            try
            {
                //x_index = 0(チャネル指定なし:PWプロパティ)
                //x_index > 0(チャネル指定あり:チャネル毎のプロパティ)となる前提
                if (sub_index_x == 0 && !string.IsNullOrWhiteSpace(setting_string))
                {
                    // The loop follows the number of values; a null control is skipped, but its
                    // enable state is still set.
                    for (int i = 0; i < setting_value.Length; i++)
                    {
                        TextBox ctrl = (TextBox)GetSettingControl(i, 0);
                        if (ctrl != null)
                        {
                            bool pre_enable = m_ControlEventEnable;
                            // The previous flag is restored after the text is written, so any
                            // TextChanged handler sees events disabled.
                            m_ControlEventEnable = false; //他の影響を受けての問い合わせはイベントハンドラでのダブル通信防止
                            if (setting_value.Length < i)
                            {
                                Console.WriteLine("CreateUDFUnitControls.SetValue() FAIL:" + m_DispLabel + "<-" + setting_string + "->< i:" + i.ToString());
                            }
                            else
                            {
                                // The value is written as is, with no check against a list of
                                // allowed values.
                                ctrl.Text = setting_value[i];
                            }
                            m_ControlEventEnable = pre_enable;
                        }
                        SetControlEnable(i, control_enalbe);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CreateUDFUnitControls.SetValue():" + e.Message + "\n" + e.TargetSite);
            }
            return result;
        }

        /// <summary>
        /// 設定コマンドの基本文字列を作成
        /// </summary>
        /// <param name="sub_index_x">設定コントロールの場所:x</param>
        /// <param name="sub_index_y">設定コントロールの場所:y</param>
        /// <returns>コマンドの基本文字列</returns>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string commnad_string = string.Empty;
            // Requires x index 0 and a non-blank short query; the long form is returned when
            // is_long_format is set.
            if (!string.IsNullOrWhiteSpace(m_QueryString) && sub_index_x == 0)
            {
                commnad_string = (is_long_format == false) ? m_QueryString : m_QueryStringLong;
            }
            return commnad_string;
        }

        /// <summary>
        /// 画面上で設定したUNITへの設定コマンド文字列の生成を行う
        /// </summary>
        /// <returns></returns>
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string commnad_string = string.Empty;

            // The READ_ONLY attribute, not the box's ReadOnly property, decides whether a command
            // is built; read-only boxes are still sent.
            if (!m_Attribute.HasFlag(ATTRIUTE.READ_ONLY) && sub_index_x == 0)
            {
                commnad_string = GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);

                string setting_string = string.Empty;
                // Example: base "CMD" with boxes "V" and "A" gives "CMD V, A," and then "CMD V,
                // A".
                for (int i = 0; i < m_Controls.Length; i++)
                {
                    setting_string = GetSettingString(i, sub_index_y);
                    if (!string.IsNullOrWhiteSpace(setting_string))
                    {
                        commnad_string += " " + setting_string + ",";
                    }
                    else
                    {
                        // One blank box empties the whole command.
                        commnad_string = string.Empty;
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
