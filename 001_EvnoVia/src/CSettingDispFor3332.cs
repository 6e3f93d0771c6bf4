/*
 * Display-layout settings, one context-menu row per display line, all sharing one C3332 object
 * that holds the full display setting. When settings are read back, the row-0 item first loads the
 * whole instrument reply into that object, and each row then takes its own part from it. When
 * settings are written, each row's GetSettingString stores its selection in the object. The row-3
 * item then builds the single command that carries the combined setting, so it has to run after
 * the other rows have stored theirs.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingDispFor3332 : CSettingContextMenuItem
    {
        // ----- Member variables ----- //
        protected C3332 m_C3332;        // 3332固有クラス
        /// <summary>
        /// Position of this row inside the shared setting; the _a item uses 0 and the _d item uses
        /// 3.
        /// </summary>
        protected int m_DispIndex;        // 表示番号

        public CSettingDispFor3332(string disp_label, int disp_index,
                                 string query, string query_long,
                                 ContextMenuStripAddInfo[] sel_menues = null, 
                                 string initial_value = null,
                                 CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE,
                                 C3332 c3332 = null) 
                                : base(disp_label, query, query_long, sel_menues, initial_value, attr)
        {
            m_C3332 = c3332;
            m_DispIndex = disp_index;
        }

        /// <summary>
        /// Rows built this way query *OPC with no long form.
        /// </summary>
        public CSettingDispFor3332(string disp_label, int disp_index,
                                 ContextMenuStripAddInfo[] sel_menues = null,
                                 string initial_value = null,
                                 CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE,
                                 C3332 c3332 = null) 
                                : base(disp_label, "*OPC", string.Empty, sel_menues, initial_value, attr)
        {
            m_C3332 = c3332;
            m_DispIndex = disp_index;
        }
        #region base オーバーライド

        /// <summary>
        /// 機器設定値取得時に呼ばれるSetValue
        /// </summary>
        /// <param name="sub_index_x"></param>
        /// <param name="sub_index_y"></param>
        /// <param name="setting_string_all"></param>
        /// <param name="control_enalbe"></param>
        /// <returns></returns>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_string_all, bool control_enalbe = true)
        {
            bool b = false;
            if (m_C3332 != null)
            {
                // The value is taken from the shared object for m_DispIndex, not from
                // setting_string_all, so it reflects what the row-0 item last loaded.
                string[] ss = new string[]{ m_C3332.GetInstrumentDispSetting(m_DispIndex) };
                b = base.SetValue(sub_index_x, sub_index_y, ss, control_enalbe);
            }
            return b;
        }

        /// <summary>
        /// コマンド文字列取得
        /// </summary>
        /// <param name="sub_index_x"></param>
        /// <param name="sub_index_y"></param>
        /// <param name="is_long_format"></param>
        /// <returns></returns>
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string s = string.Empty;
            // Called so that this row's selection is stored in the shared object. The method
            // always returns an empty string, so this row sends no command of its own.
            string setting_string = GetSettingString(sub_index_x, sub_index_y);
            return s;
        }
        /// <summary>
        /// 選択された表示設定を機器設定に反映します
        /// </summary>
        /// <param name="sub_index_x"></param>
        /// <param name="sub_index_y"></param>
        /// <returns></returns>
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            if (m_C3332 != null)
            {
                // Nothing is stored when the shared object or the menus are null, the index is
                // past the end, or nothing is selected.
                if (m_SelectMenues != null && sub_index_x < m_SelectMenues.GetLength(0))
                {
                    ContextMenuStripAddInfo sel = m_SelectMenues[sub_index_x];
                    if (sel != null)
                    {
                        CSettingValue settingValue = sel.SelectedValue;
                        if (settingValue != null)
                        {
                            m_C3332.SetInstrumentDispSetting(m_DispIndex, settingValue.Value);
                        }
                    }
                }
            }
            return string.Empty;
        }
        #endregion
    }

    public class CSettingDispFor3332_a : CSettingDispFor3332
    {
        public CSettingDispFor3332_a(string disp_label,
                                 string query = null, string query_long = null,
                                 ContextMenuStripAddInfo[] sel_menues = null, string initial_value = null,
                                 CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE,
                                 C3332 c3332 = null)
                                : base(disp_label, 0, query, query_long, sel_menues, initial_value, attr, c3332)
        {
        }

        /// <summary>
        /// 機器設定値取得時に呼ばれるSetValue
        /// </summary>
        /// <param name="sub_index_x"></param>
        /// <param name="sub_index_y"></param>
        /// <param name="setting_string_all"></param>
        /// <param name="control_enalbe"></param>
        /// <returns></returns>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_string_all, bool control_enalbe = true)
        {
            bool b = false;
            if (m_C3332 != null)
            {
                // 機器設定値を反映してから自身の設定値を取得する
                m_C3332.SetInstrumentDispSetting(setting_string_all[0]);
                string[] ss = new string[] { m_C3332.GetInstrumentDispSetting(0) };
                b = base.SetValue(sub_index_x, sub_index_y, ss, control_enalbe);
            }
            return b;
        }
    }

    public class CSettingDispFor3332_d : CSettingDispFor3332
    {
        public CSettingDispFor3332_d(string disp_label,
                                 string query = null, string query_long = null,
                                 ContextMenuStripAddInfo[] sel_menues = null, string initial_value = null,
                                 CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE,
                                 C3332 c3332 = null)
                                : base(disp_label, 3, query, query_long, sel_menues, initial_value, attr, c3332)
        {
        }

        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            // The result is the base command text, a space, and the combined setting of all rows.
            // With a null shared object or a caught error, nothing follows the space.
            string cmd = this.GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);
            string sel = this.GetSettingString(sub_index_x, sub_index_y);

            return cmd + " " + sel;
        }
        /// <summary>
        /// 選択された表示設定を反映し、機器全体の表示設定文字列を返します
        /// </summary>
        /// <param name="sub_index_x">プルダウンコンボボックスのインデックス</param>
        /// <param name="sub_index_y">0</param>
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string setting_string = string.Empty;

            try
            {
                if (m_C3332 != null)
                {
                    if (m_SelectMenues != null && sub_index_x < m_SelectMenues.GetLength(0))
                    {
                        ContextMenuStripAddInfo sel = m_SelectMenues[sub_index_x];
                        if (sel != null)
                        {
                            CSettingValue settingValue = sel.SelectedValue;
                            if (settingValue != null)
                            {
                                // Stores row 3's own selection first, so the combined text
                                // includes it along with whatever the other rows stored before.
                                m_C3332.SetInstrumentDispSetting(m_DispIndex, settingValue.Value);
                            }
                        }
                    }
                    setting_string = m_C3332.GetInstrumentDispSetting();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CSettingDispFor3332_d.GetSettingString():" + ex.Message + "\n" + ex.TargetSite);
            }
            return setting_string;
        }
    }
}
