/*
 * Shows a device state that can be started, stopped or reset, and lets the user change it. Three
 * controls are built: a read-only status box, a start/stop button and a reset button. Each click
 * opens the communication target if needed, sends the new state and redraws from the target's
 * IntegState. It closes the link only if it opened it. Device values arrive through SetValue, and
 * every redraw asks the target to refresh the setting controls.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace EvnoVia
{
    public class CSettingIntegState : CSettingItem
    {
        private ArrayList m_SettingList;

        public CSettingIntegState(string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null, string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
            m_SettingList = setting_list;

            // The control count is fixed at three. CreateIntegStatusControls fills indexes 0 to 2
            // in order, and the handlers rely on those positions.
            int create_num = 3;
            CreateIntegStatusControls(create_num, initial_value);
        }
        public void CreateIntegStatusControls(int create_num, string initial_value = null)
        {
            if (create_num > 0)
            {
                CreateControlArray(create_num);

                int i = 0;

                // Index 0 is a read-only status box that is left out of the tab order. The
                // start/stop handler reads its text to decide which state to send.
                TextBox txt = new TextBox();
                txt.TextAlign = HorizontalAlignment.Center;
                txt.ReadOnly = true;
                txt.Dock = DockStyle.Fill;
                txt.TabStop = false;
                m_Controls[i] = txt;

                IconUtility iconUtility = new IconUtility();
                ImageList dynamicImageList = new ImageList();

                int icon_index_wave = 176;
                // One icon is loaded from Shell32.dll, and both buttons reuse image 0 of the list.
                IconUtility.ImageAddIcon(@"Shell32.dll", (int)icon_index_wave, dynamicImageList);
                Size tar_size = new Size(16, 16);

                Color btn_back_color = Color.Gold;

                i++;
                // The start/stop button gets no text here; the private UpdateControl sets it to
                // START or STOP.
                Button btn_start_stop = new Button();
                btn_start_stop.TextAlign = ContentAlignment.MiddleCenter;
                btn_start_stop.Anchor = AnchorStyles.Left;
                btn_start_stop.Dock = DockStyle.Fill;
                btn_start_stop.Click += new System.EventHandler(start_stop_button_Click);
                btn_start_stop.Image = dynamicImageList.Images[0];
                btn_start_stop.BackColor = btn_back_color;
                btn_start_stop.TextImageRelation = TextImageRelation.ImageBeforeText;
                m_Controls[i] = btn_start_stop;

                i++;
                Button btn_reset = new Button();
                btn_reset.Text = Properties.Resources.STR_RESET;
                btn_reset.Anchor = AnchorStyles.Left;
                btn_reset.Dock = DockStyle.Fill;
                btn_reset.TextAlign = ContentAlignment.MiddleCenter;
                btn_reset.Click += new System.EventHandler(reset_button_Click);

                btn_reset.Image = dynamicImageList.Images[0];
                btn_reset.BackColor = btn_back_color;
                btn_reset.TextImageRelation = TextImageRelation.ImageBeforeText;
                m_Controls[i] = btn_reset;


            }

        }

        private void start_stop_button_Click(object sender, EventArgs e)
        {
            TextBox target = (TextBox)m_Controls[0];

            if (target != null)
            {
                if (m_CommTarget != null)
                {
                    // Remembers whether the link was already open, so the handler closes it
                    // afterwards only when it opened the link itself.
                    bool open_ret = m_CommTarget.m_Opened;

                    if (open_ret == false)
                    {
                        m_CommTarget.Open();
                    }

                    if (m_CommTarget.m_Opened)
                    {
                        // The status text comes from UpdateControl, so these literals must match
                        // its strings. A status of START sends STOP; any other status (STOP, RESET
                        // or empty) sends START.
                        if (target.Text == "START")
                        {
                            m_CommTarget.SetIntegState(CCommTarget.INTEG_STATE.STOP);
                        }
                        else
                        {
                            m_CommTarget.SetIntegState(CCommTarget.INTEG_STATE.START);
                        }
                    }
                    // This runs even when Open failed, redrawing from the target's IntegState as
                    // it stands.
                    UpdateControl(m_CommTarget.IntegState);//デバイスからの取得値に応じてコントロールを更新
                    if (open_ret == false)
                    {
                        m_CommTarget.Close();
                    }

                }
            }

        }


        private void reset_button_Click(object sender, EventArgs e)
        {
            if ( m_CommTarget != null)
            {

                bool open_ret = m_CommTarget.m_Opened;

                if (open_ret == false)
                {
                    m_CommTarget.Open();
                }

                if (m_CommTarget.m_Opened)
                {
                    //積算リセットの実行
                    m_CommTarget.SetIntegState(CCommTarget.INTEG_STATE.RESET);
                }
                UpdateControl(m_CommTarget.IntegState);//デバイスからの取得値に応じてコントロールを更新
                if (open_ret == false)
                {
                    m_CommTarget.Close();
                }

            }
        }

        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string ret = string.Empty;
            try
            {
                // Returns the status box text: START, STOP, RESET or empty. A missing or
                // non-TextBox control is caught and gives an empty string.
                ret = ((TextBox)(m_Controls[0])).Text;
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingIntegState.GetSettingString():" + err.Message + "\n" + err.TargetSite);
            }
            return ret;
        }

        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string ret = string.Empty;

            // Only sub index 0 maps to a query, and is_long_format chooses the long form. A blank
            // short query yields empty for every index.
            if (!string.IsNullOrWhiteSpace(m_QueryString))
            {
                if (sub_index_x == 0)
                {
                    ret = (is_long_format) ? m_QueryStringLong : m_QueryString;
                }
            }
            return ret;
        }

        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            // Returns empty, so no set command is built from this item; state changes go only
            // through the button handlers.
            return string.Empty;
        }
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;
            try
            {
                if (m_CommTarget != null)
                {
                    // The first string from the device is handed to the target to parse, and the
                    // controls then redraw from the resulting IntegState. Errors, such as an empty
                    // array, are logged, and the method still returns true.
                    m_CommTarget.UpdateIntegState(setting_strings[0]);

                    UpdateControl(m_CommTarget.IntegState);//デバイスからの取得値に応じてコントロールを更新
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingIntegState.SetValue():" + err.Message + "\n" + err.TargetSite);
            }

            return ret;
        }

        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null)
        {
            // This method only disables controls. When the target reports the first enable flag
            // for this query as false, each of the IncludeNumX controls is turned off. It returns
            // null.
            bool[] pre_setting_enable = m_CommTarget.GetSettingEnable(m_QueryString);
            

            if (pre_setting_enable != null)
            {
                if (pre_setting_enable[0] == false)
                {
                    if (m_Controls != null)
                    {
                        for (int j = 0; j < IncludeNumX; j++)
                        {
                            SetControlEnable(j, pre_setting_enable[0]);
                        }
                    }
                }
            }

            return null;
        }




        /// <summary>
        /// 積算スタート、ストップ、リセットの状態に応じて表示を更新する
        /// </summary>
        /// <param name="integ_state">表示とするモード</param>
        private bool UpdateControl(CCommTarget.INTEG_STATE integ_state)
        {
            bool ret = true;
            try
            {
                TextBox target = (TextBox)m_Controls[0];
                Button btn_start = (Button)m_Controls[1];
                Button btn_reset = (Button)m_Controls[2];

                string status_str = string.Empty;
                string btn_text = "START";
                bool btn_enable = true;
                bool btn_reset_enable = true;

                // Maps the state to the display. RESET shows RESET with a START button. START
                // shows START with a STOP button and the reset button disabled. STOP shows STOP
                // with a START button. Any other value leaves the status box empty with a START
                // button.
                switch (integ_state)
                {
                    case CCommTarget.INTEG_STATE.RESET:
                        status_str = "RESET";
                        break;
                    case CCommTarget.INTEG_STATE.START:
                        status_str = "START";
                        btn_reset_enable = false;
                        btn_text = "STOP";
                        break;

                    case CCommTarget.INTEG_STATE.STOP:
                        status_str = "STOP";
                        break;
                }

                target.Text = status_str;
                btn_start.Text = btn_text;
                // btn_enable is not changed above, so the start/stop button is re-enabled on every
                // redraw.
                btn_start.Enabled = btn_enable;
                btn_reset.Enabled = btn_reset_enable;

                if (m_CommTarget != null)
                {
                    // Every redraw, whether from a click or from SetValue, ends by asking the
                    // target to refresh the setting controls.
                    m_CommTarget.UpdateSettingControls();//取込条件を変更
                }

            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingIntegState.SetValue():" + err.Message + "\n" + err.TargetSite);
            }

            return ret;
        }

    }
}
