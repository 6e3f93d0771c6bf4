/*
 * Presents the instrument's two separate switches, hold and peak hold, as one three-choice list:
 * off, hold or peak hold. One query string reads both states and expects two answers, which
 * SetValue maps onto a single choice. Each command turns the unselected function off together with
 * setting the selected one.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingHold3332 : CSettingListItem
    {
        public const string OffSettingString = "OFF";
        public const string HoldOnSettingString = "HOLD";
        public const string PeakHoldOnSettingString = "PEAK HOLD";
        public CSettingHold3332(string disp_label,
                                 string query = null, string query_long = null,
                                 ArrayList setting_list = null, string initial_value = null,
                                 CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
                                : base(disp_label, query, query_long, setting_list, initial_value, null, attr, "F")
        {
        }
        public override int QueryAnsNum
        {
            get
            {
                // Hold first, then peak hold, in the order GetQueryString asks for them.
                return 2;
            }
        }

        public override String GetQueryString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false)
        {
            string s = ":HOLD?;";
            if (long_format)
            {
                s += ":PEAKHOLD?";
            }
            else
            {
                s += ":PEAK?";
            }
            return s;
        }
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string s = GetSettingString(sub_index_x, sub_index_y); ;
            string peak_cmd = (is_long_format) ? ":PEAKHOLD" : ":PEAK";
            string cmd2 = string.Empty;
            // In each pair, the function being switched off comes first. Example: PEAK HOLD in
            // short form gives ':HOLD OFF;:PEAK ON'. Any text other than HOLD or PEAK HOLD turns
            // both off.
            switch (s)
            {
                case HoldOnSettingString:
                    cmd2 = peak_cmd + " OFF" + ";" + "HOLD ON";
                    break;
                case PeakHoldOnSettingString:
                    cmd2 = ":HOLD OFF" + ";" + peak_cmd + " ON";
                    break;
                default:
                    cmd2 = ":HOLD OFF" + ";" + peak_cmd + " OFF";
                    break;
            }
            return cmd2;
        }
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;
            try
            {
                string s1 = setting_strings[0];
                string s2 = setting_strings[1];
                string sv;
                if (s1 == "ON" && s2 == OffSettingString)
                {
                    sv = HoldOnSettingString;
                }
                else if (s1 == OffSettingString && s2 == "ON")
                {
                    sv = PeakHoldOnSettingString;
                }
                else
                {
                    // Both ON, both OFF or any other pair of answers maps to OFF.
                    sv = OffSettingString;
                }
                ComboBox cb = (ComboBox)GetSettingControl(sub_index_x, 0);
                bool tmp_ctrl_enable = m_ControlEventEnable;
                // Clears the flag while setting the combo box so handlers that check
                // m_ControlEventEnable ignore this update, then restores it.
                m_ControlEventEnable = false;
                cb.SelectedValue = sv;
                m_ControlEventEnable = tmp_ctrl_enable;
                SetControlEnable(sub_index_x, control_enalbe);
            }
            catch (Exception ex)
            {
                Console.WriteLine("CSettingHold3332.SetValue():" + ex.Message + "\n" + ex.TargetSite);
            }
            // Always true; fewer than two answers are caught and logged before the combo box is
            // touched.
            return ret;
        }

    }
}
