/*
 * Turns each choice into a button that opens a context menu of selectable values. CreateControls
 * builds one button per ContextMenuStripAddInfo and keeps the menu array, so menu i, button i and
 * horizontal index i line up. SetValue hands the incoming string to the menu and shows the
 * selected entry's label on the button, or an invalid marker when nothing is selected.
 * GetCommandString sends no command while that marker is shown, and GetSettingString reads the
 * Value of the selected entry.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EvnoVia
{
    //--------------------------------------------------------------
    //--------------------------------------------------------------
    public class CSettingContextMenuItem : CSettingItem
    {
        /// <summary>
        /// 無効な設定文字列（-----）
        /// </summary>        
        private const string INVALID_SETTING_STRING = "-----";
        /// <summary>
        /// The same array the constructor got, index-aligned with m_Controls. It is null when no
        /// menus were given.
        /// </summary>
        protected ContextMenuStripAddInfo[] m_SelectMenues = null;

        public CSettingContextMenuItem(string disp_label,
                              string query = null,
                              string query_long = null,
                              ContextMenuStripAddInfo[] sel_menues = null,
                              string initial_value = null,
                              ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, query, query_long, initial_value, null, attr)
        {
            CreateControls(sel_menues);
        }

        public ContextMenuStripAddInfo[] SelectMenues
        {
            get { return m_SelectMenues; }
        }
        private void CreateControls(ContextMenuStripAddInfo[] sel_menues)
        {
            // Null menus give a zero-length control array and no buttons.
            int create_num = sel_menues != null ? sel_menues.GetLength(0) : 0;
            CreateControlArray(create_num);
            m_SelectMenues = sel_menues;

            for (int i = 0; i < create_num; i++)
            {
                Button button = new Button();

                // The menu is attached as the button's ContextMenuStrip, so WinForms also opens it
                // on a right click.
                button.ContextMenuStrip = (ContextMenuStrip)(sel_menues[i]);

                m_Controls[i] = button;

                button.TextAlign = ContentAlignment.MiddleCenter;
                button.Dock = DockStyle.Fill;

                // A left click goes through button_Click, which opens the same menu.
                button.Click += new EventHandler(button_Click);
                sel_menues[i].SetClickedEventHandar(button);
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            Button btn = ((Button)sender);
            if (btn.ContextMenuStrip != null)
            {
                // The menu is shown at the button's own top-left corner (0,0 in button
                // coordinates).
                btn.ContextMenuStrip.Show(btn, new Point(0, 0));
            }
        }

        //設定文字列の取得
        //・ｺﾝﾄﾛｰﾙの初期値が、無効な値のものは、コマンドを送信しない
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            String set_str = string.Empty;
            // Only the exact marker text blocks the command; any other button text, including an
            // empty one, lets the base build the command.
            if (((Button)GetSettingControl(sub_index_x, 0)).Text != INVALID_SETTING_STRING)
            {
                set_str = base.GetCommandString(sub_index_x, sub_index_y,is_long_format);
            }
            return set_str;
        }

        //文字列からの設定
        //初期値は、表示文字列が一致するものにする
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;

            try
            {
                Button button = (Button)GetSettingControl(sub_index_x, 0);
                // Needs the button, the menu array and an index inside it. Otherwise nothing
                // changes and ret stays true.
                if (button != null && m_SelectMenues != null && sub_index_x < m_SelectMenues.GetLength(0))
                {
                    ContextMenuStripAddInfo cmenu = m_SelectMenues[sub_index_x];

                    // Only the first incoming string is used.
                    cmenu.SetValue(setting_strings[0]);
                    if (cmenu.SelectedValue != null)
                    {
                        // The outer check already ensures SelectedValue is not null, so the label
                        // branch is the one taken.
                        button.Text = cmenu.SelectedValue != null ? cmenu.SelectedValue.Label : setting_strings[0];
                    }
                    else
                    {
                        // When no entry is selected, the button shows the marker and false is
                        // returned; GetCommandString then sends nothing for this column.
                        button.Text = INVALID_SETTING_STRING;
                        ret = false;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasValueItem.SetValue():" + e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }

        /// <summary>
        /// Returns the menu's current SelectedValue, or null when the menus are null, the index is
        /// out of range or the menu is null. sub_index_y is ignored.
        /// </summary>
        internal CSettingValue GetSelectedMemuItem(int sub_index_x = 0, int sub_index_y = 0)
        {
            CSettingValue menu_item = null;
            try
            {
                if (m_SelectMenues != null && sub_index_x < m_SelectMenues.GetLength(0))
                {
                    ContextMenuStripAddInfo cmenu = m_SelectMenues[sub_index_x];
                    if (cmenu != null)
                    {
                        menu_item = cmenu.SelectedValue;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.GetSelectedMemuItem():" + e.Message + "\n" + e.TargetSite);
            }

            return menu_item;
        }

        public override String GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            String setting_string = string.Empty;

            try
            {
                CSettingValue menu = GetSelectedMemuItem(sub_index_x, sub_index_y);
                if (menu != null)
                {
                    // The entry's Value, not its displayed Label, becomes the setting string.
                    setting_string = menu.Value;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }

            return setting_string;
        }
    }
}
