/*
 * Shows two buttons that push a clock time to the device behind m_CommTarget. The first sends the
 * date and time currently shown by the CSettingDateTime item found under this item's query string;
 * the second sends the PC's DateTime.Now. Both go through sendtime_to_target, which locks the
 * button, its parent and its form during the synchronous SetDateTime call, then unlocks them. The
 * item takes no part in normal setting transfer: its command strings are empty and SetValue does
 * nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingSendTimeExec : CSettingItem
    {
        public enum STYLE
        {
            NONE = 0,
            PC_TIME_WIDE = 1,
        }

        /// <summary>
        /// Set once in the constructor and read only by RegistControl.
        /// </summary>
        public CSettingSendTimeExec.STYLE Style
        {
            get;
            private set;
        }

        public CSettingSendTimeExec(string disp_label, string query = null, string query_long = null, ATTRIUTE attr = ATTRIUTE.NONE, STYLE style = STYLE.NONE)
            : base(disp_label, query, query_long, null, null, attr, 0)
        {
            Style = style;
            CreateSendTimeButton();
        }

        /// <summary>
        /// Button 0 sends the edited time and button 1 the PC time; the click handlers fetch them
        /// by these indexes.
        /// </summary>
        public void CreateSendTimeButton()
        {
            CreateControlArray(2);

            Button settiming_button = new Button();
            settiming_button.TextAlign = ContentAlignment.MiddleCenter;
            settiming_button.Anchor = AnchorStyles.Left;
            settiming_button.Dock = DockStyle.Fill;
            settiming_button.Click += new System.EventHandler(settingtime_button_Click);
            settiming_button.Text = Properties.Resources.STR_SETTIME_SENDING;
            m_Controls[0] = settiming_button;

            Button pctime_button = new Button();
            pctime_button.TextAlign = ContentAlignment.MiddleCenter;
            pctime_button.Anchor = AnchorStyles.Left;
            pctime_button.Dock = DockStyle.Fill;
            pctime_button.Click += new System.EventHandler(pctime_button_Click);
            pctime_button.Text = Properties.Resources.STR_PCTIME_SENDING;
            pctime_button.AutoEllipsis = true;
            m_Controls[1] = pctime_button;
        }

        /// <summary>
        /// m_QueryString serves here only as the key for finding the date item, not as a command.
        /// The handler reads the Value of the item's controls through GetSettingControl with
        /// sub_index_x 0 to 5. A missing item, a wrong type or an impossible DateTime throws; the
        /// exception is logged and nothing is sent. Nothing happens when m_CommTarget is null.
        /// </summary>
        private void settingtime_button_Click(object sender, EventArgs e)
        {
            Button time_send_button = (Button)m_Controls[0];
            DateTime dt = DateTime.MinValue;
            if (m_CommTarget != null)
            {
                try
                {
                    CSettingDateTime settingDateTime = (CSettingDateTime)m_CommTarget.SearchSettingItem(m_QueryString);
                    int year = (int)((NumericUpDown)settingDateTime.GetSettingControl()).Value;
                    int month = (int)((NumericUpDown)settingDateTime.GetSettingControl(sub_index_x: 1)).Value;
                    int day = (int)((NumericUpDown)settingDateTime.GetSettingControl(sub_index_x: 2)).Value;
                    int hour = (int)((NumericUpDown)settingDateTime.GetSettingControl(sub_index_x: 3)).Value;
                    int min = (int)((NumericUpDown)settingDateTime.GetSettingControl(sub_index_x: 4)).Value;
                    int sec = (int)((NumericUpDown)settingDateTime.GetSettingControl(sub_index_x: 5)).Value;
                    dt = new DateTime(year, month, day, hour, min, sec);
                    sendtime_to_target(time_send_button, dt);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("CSettingSendTimeExec.settingtime_button_Click():" + ex.Message + "\n" + ex.TargetSite);
                }
            }
            return;
        }

        private void pctime_button_Click(object sender, EventArgs e)
        {
            Button time_send_button = (Button)m_Controls[1];
            DateTime dt = DateTime.Now;
            sendtime_to_target(time_send_button, dt);
            return;
        }

        /// <summary>
        /// Does nothing if the button or m_CommTarget is null. Otherwise it saves the button text
        /// and shows the executing text instead. It disables the button, its parent and the form so
        /// no second send can start. All of them are re-enabled afterwards even when SetDateTime
        /// throws, because that exception is caught and logged.
        /// </summary>
        private void sendtime_to_target(Button time_send_button, DateTime dt)
        {
            if (time_send_button != null)
            {
                if (m_CommTarget != null)
                {
                    time_send_button.Enabled = false;

                    string button_str = time_send_button.Text;
                    time_send_button.Text = Properties.Resources.STR_EXECUTING;

                    time_send_button.Parent.Enabled = false;
                    Form form = time_send_button.FindForm();
                    if (form != null)
                    {
                        form.Enabled = false;
                    }

                    try
                    {
                        m_CommTarget.SetDateTime(dt);
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine("CSettingSendTimeExec.sendtime_to_target():" + ex.Message + "\n" + ex.TargetSite);
                    }

                    if (form != null)
                    {
                        form.Enabled = true;
                    }

                    time_send_button.Parent.Enabled = true;

                    time_send_button.Text = button_str;
                    time_send_button.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Both command strings are empty, so this item never adds a command of its own.
        /// </summary>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false)
        {
            return string.Empty;
        }

        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            return string.Empty;
        }

        /// <summary>
        /// There is nothing to load, so the method always reports success.
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            return true;
        }

        /// <summary>
        /// After the base class places the controls, PC_TIME_WIDE makes the PC-time button span two
        /// table columns.
        /// </summary>
        public override int RegistControl(TableLayoutPanel tbl_panel, int base_row, int base_colmn)
        {
            int ret_call = base.RegistControl(tbl_panel, base_row, base_colmn);
            if (Style.HasFlag(STYLE.PC_TIME_WIDE))
            {
                Control ctrl = m_Controls[1];
                if (ctrl != null)
                {
                    tbl_panel.SetColumnSpan(ctrl, 2);
                }
            }
            return ret_call;
        }
    }
}
