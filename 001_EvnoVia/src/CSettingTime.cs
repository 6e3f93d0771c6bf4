/*
 * Edits a time setting as hours and minutes, optionally with seconds, using one NumericUpDown per
 * part. Each control is data-bound to the matching Setting property, and GetSettingString builds
 * its comma-separated result from those properties. SetValue splits a device string such as
 * "12,30" or "12,30,40", takes the hour limit from the target, and writes hours before minutes and
 * seconds. Changing the hour reshapes the minute and second limits.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingTime : CSettingItem
    {

        /// <summary>
        /// Backing fields for the bound properties. numudHour_ValueChanged also writes two of them
        /// directly.
        /// </summary>
        protected int m_SettingHour = 0;
        protected int m_SettingMinutes = 0;
        protected int m_SettingSecond = 0;

        public int SettingHour
        {
            get { return m_SettingHour; }
            set { m_SettingHour = value; }
        }

        public int SettingMinutes
        {
            get { return m_SettingMinutes; }
            set { m_SettingMinutes = value; }
        }

        public int SettingSecond
        {
            get { return m_SettingSecond; }
            set { m_SettingSecond = value; }
        }

        /// <summary>
        /// Codes requested from the target: the hour maximum, and the hour used when every incoming
        /// part is zero.
        /// </summary>
        protected CCommTarget.DECIMAL_INFO_CODE m_HourMaxCode = CCommTarget.DECIMAL_INFO_CODE.INTEG_TIME_H_MAX;
        protected CCommTarget.DECIMAL_INFO_CODE m_ZeroTimeCode = CCommTarget.DECIMAL_INFO_CODE.INTEG_ALL_ZERO_HOUR;

        public CSettingTime (string disp_label, string query = null, string query_long = null, int initial_value_hour = 0, int initial_value_minutes = 0, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, null, null, attr)
        {
            m_SettingHour = initial_value_hour;
            m_SettingMinutes = initial_value_minutes;
            m_SettingSecond = 0;

            // Two controls, for hours and minutes; seconds stay 0 and are left out of
            // GetSettingString.
            int create_num = 2;
            CreateIntegTimeControls(create_num);

        }

        public CSettingTime(string disp_label, string query = null, string query_long = null, int initial_value_hour = 0, int initial_value_minutes = 0, int initial_value_sec = 0, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, null, null, attr)
        {
            m_SettingHour = initial_value_hour;
            m_SettingMinutes = initial_value_minutes;
            m_SettingSecond = initial_value_sec;

            int create_num = 3;
            CreateIntegTimeControls(create_num);
        }

        public void CreateIntegTimeControls(int create_num)
        {
            if (create_num > 0)
            {
                CreateControlArray(create_num);

                int counter = 0;

                // The hour control is always at index 0. Minutes and seconds follow only while
                // create_num allows, so their indexes stay 1 and 2.
                NumericUpDown nud_hour = new NumericUpDown();
                nud_hour.DataBindings.Add("Value", this, "SettingHour");
                // 9999 is a starting limit; SetValue replaces it with the target's value for
                // m_HourMaxCode.
                nud_hour.Maximum = 9999;
                nud_hour.Minimum = 0;
                nud_hour.TextAlign = HorizontalAlignment.Center;
                nud_hour.ValueChanged += new System.EventHandler(numudHour_ValueChanged);
                m_Controls[counter] = nud_hour;

                counter++;
                if (create_num > counter)
                {
                    NumericUpDown nud_miniutes = new NumericUpDown();
                    nud_miniutes.DataBindings.Add("Value", this, "SettingMinutes");
                    nud_miniutes.Maximum = 59;
                    nud_miniutes.Minimum = 0;
                    nud_miniutes.TextAlign = HorizontalAlignment.Center;
                    m_Controls[counter] = nud_miniutes;
                    counter++;
                }

                if (create_num > counter)
                {
                    NumericUpDown nud_second = new NumericUpDown();
                    nud_second.DataBindings.Add("Value", this, "SettingSecond");
                    // Seconds run from 0 to 50 in arrow steps of 10: 0, 10, 20, 30, 40 and 50.
                    nud_second.Maximum = 50;
                    nud_second.Minimum = 0;
                    nud_second.Increment = 10;
                    nud_second.TextAlign = HorizontalAlignment.Center;
                    m_Controls[counter] = nud_second;
                    counter++;

                }
            }
        }

        private void numudHour_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown target = (NumericUpDown)m_Controls[0];
            NumericUpDown target_min = (NumericUpDown)m_Controls[1];
            int hour_val = (int)target.Value;

            int maxminutes = 0;
            int maxsecond = 0;

            // Minutes and seconds get maxima of 59 and 50 only while the hour is below its own
            // maximum and a target is attached; otherwise both limits become 0. For example, with
            // an hour maximum of 10000, an hour of 10000 forces the minute control to 0.
            if (hour_val < target.Maximum)
            {
                if (m_CommTarget != null)
                {
                    maxminutes = 59;
                    maxsecond = 50;
                }
            }
            else
            {
                // The backing fields are zeroed directly, bypassing the properties, so
                // GetSettingString also sees 0 minutes and seconds.
                m_SettingMinutes = 0;
                m_SettingSecond = 0;
            }

            target_min.Maximum = maxminutes;

            if (m_Controls.GetLength(0) > 2)
            {
                NumericUpDown target_sec = (NumericUpDown)m_Controls[2];
                target_sec.Maximum = maxsecond;
            }

        }


        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;
            try
            {

                // The first string is split on commas, and each part is parsed in the invariant
                // culture; a part that fails to parse leaves its value at 0. Only input with at
                // least two parts is read.
                string[] setting_string = setting_strings[0].Split(',');
                int tempHour = 0;
                int tempMin = 0;
                int tempSec = 0;

                if (setting_string.GetLength(0) > 1)
                {
                    if (!string.IsNullOrEmpty(setting_string[0]))
                    {
                        NumStringUtility.TryParseIntByInvariantCulture(setting_string[0], out tempHour);
                    }

                    if ((setting_string.GetLength(0) > 1) && (!string.IsNullOrEmpty(setting_string[1])))
                    {
                        NumStringUtility.TryParseIntByInvariantCulture(setting_string[1], out tempMin);
                    }


                    if ((setting_string.GetLength(0) > 2) && (!string.IsNullOrEmpty(setting_string[2])))
                    {
                        NumStringUtility.TryParseIntByInvariantCulture(setting_string[2], out tempSec);
                    }
                }

                // When every part is zero, the hour written below is replaced by the target's
                // value for m_ZeroTimeCode.
                if (tempHour == 0 && tempMin == 0 && tempSec == 0)
                {
                    tempHour = (int)m_CommTarget.GetDecimalInfo(m_ZeroTimeCode);
                }




                // Controls are written only for input with two or more parts. Shorter input
                // changes nothing except the enable state at the end.
                if (setting_string.GetLength(0) > 1)
                {
                    if (!string.IsNullOrEmpty(setting_string[0]))
                    {
                        //時間

                        NumericUpDown target_control = (NumericUpDown)m_Controls[0];

                        if (m_CommTarget != null)
                        {
                            // The hour limit is refreshed from the target before the value is
                            // written, so a value above the starting 9999 can be accepted.
                            target_control.Maximum = m_CommTarget.GetDecimalInfo(m_HourMaxCode);
                            target_control.Minimum = 0;
                        }

                        SettingHour = tempHour;//桁数を増やしたことによるイベント起生時に0になってしまうことの回避
                        // Writing the hour first fires numudHour_ValueChanged, which sets the
                        // minute and second limits before those values are written below.
                        target_control.Value = tempHour;
                        if (string.IsNullOrWhiteSpace(target_control.Text))
                        {
                            target_control.Text = target_control.Value.ToString();
                        }
                    }

                    if ((setting_string.GetLength(0) > 1) && (!string.IsNullOrEmpty(setting_string[1])))
                    {
                        // The minute text is parsed again, and only a successful parse updates the
                        // property and control. A bad part therefore leaves the previous minutes.
                        if(NumStringUtility.TryParseIntByInvariantCulture(setting_string[1], out tempMin))
                        {

                            //分
                            SettingMinutes = tempMin;//桁数を増やしたことによるイベント起生時に0になってしまうことの回避
                            NumericUpDown target_control = (NumericUpDown)m_Controls[1];
                            target_control.Value = tempMin;
                            if (string.IsNullOrWhiteSpace(target_control.Text))
                            {
                                target_control.Text = target_control.Value.ToString();
                            }
                        }
                    }

                    if ((setting_string.GetLength(0) > 2) && (!string.IsNullOrEmpty(setting_string[2])))
                    {
                        if (NumStringUtility.TryParseIntByInvariantCulture(setting_string[2], out tempSec))
                        {


                            //秒
                            SettingSecond = tempSec;
                            NumericUpDown target_control = (NumericUpDown)m_Controls[2];
                            // Seconds are written as received; a value that is not a multiple of
                            // 10 is accepted as long as it is within the limit.
                            target_control.Value = tempSec;
                            if (string.IsNullOrWhiteSpace(target_control.Text))
                            {
                                target_control.Text = target_control.Value.ToString();
                            }
                        }
                    }
                }
                SetControlEnable(sub_index_x, control_enalbe);
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingIntegState.SetValue():" + err.Message + "\n" + err.TargetSite);
            }
            return ret;
        }

        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string ret = string.Empty;
            try
            {
                int hour = 0;
                int minute = 0;
                int second = 0;

                NumericUpDown target_control = (NumericUpDown)m_Controls[0];
                hour = (int)target_control.Value;

                NumericUpDown target_control_min = (NumericUpDown)m_Controls[1];
                minute = (int)target_control_min.Value;

                if (m_Controls.GetLength(0) > 2)
                {
                    NumericUpDown target_control_sec = (NumericUpDown)m_Controls[2];
                    second = (int)target_control_sec.Value;
                }

                // An hour control reading exactly 10000, with zero minutes and seconds, is
                // reported as "0,0", even in the three-part form.
                if ((hour == 10000) && (minute == 0) && (second == 0))
                {
                    ret = "0,0";
                }
                else
                {

                    // Otherwise the string comes from the bound properties, not from the control
                    // values. For example, hour 5 and minutes 30 give "5,30", or "5,30,0" when a
                    // seconds control exists.
                    ret = (SettingHour.ToString() + "," + SettingMinutes.ToString());
                    if (m_Controls.GetLength(0) > 2)
                    {
                        ret += "," + SettingSecond.ToString();
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingListItem.GetSettingString():" + err.Message + "\n" + err.TargetSite);
            }

            return ret;
        }

        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false)
        {
            string ret = string.Empty;

            // Only sub index 0 has a query, and long_format chooses the long form. A blank short
            // query yields empty for every index.
            if (!string.IsNullOrWhiteSpace(m_QueryString))
            {
                if (sub_index_x == 0)
                {
                    ret = (long_format) ? m_QueryStringLong : m_QueryString;
                }
            }
            return ret;
        }

    }
}
