/*
 * Edits a date and time as a row of NumericUpDown controls bound to six integer fields, and turns
 * them into a comma-separated setting string and back. The controls sit in m_Controls in a fixed
 * order: year, month, day, hour, minute, then an optional second. The handlers, SetValue and
 * GetSettingString read them by those indexes, so CreateDateTimeControls must run before any of
 * them. The year, month and day handlers check the three values together; if they do not form a
 * real date, the field just changed is put back from m_SettingDateTime_old. SetValue holds those
 * checks with m_SuppressDateCheck while it loads the date parts, then runs one check on the whole
 * date. STYLE decides whether a seconds column exists, whether it is fixed at zero, and whether a
 * command is sent at all.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingDateTime : CSettingItem
    {
        /// <summary>
        /// The year control binds its Value to this property by name, so the binding reads and
        /// writes through it. GetSettingString builds its output from these properties, not from
        /// the controls.
        /// </summary>
        public int SettingYear
        {
            get { return m_SettingYear; }
            set { m_SettingYear = value; }
        }
        protected int m_SettingYear;

        public int SettingMonth
        {
            get { return m_SettingMonth; }
            set { m_SettingMonth = value; }
        }
        protected int m_SettingMonth;

        public int SettingDay
        {
            get { return m_SettingDay; }
            set { m_SettingDay = value; }
        }
        protected int m_SettingDay;

        public int SettingHour
        {
            get { return m_SettingHour; }
            set { m_SettingHour = value; }
        }
        protected int m_SettingHour;

        public int SettingMinutes
        {
            get { return m_SettingMinutes; }
            set { m_SettingMinutes = value; }
        }
        protected int m_SettingMinutes;

        /// <summary>
        /// Stays 0 when STYLE.USE_SEC_0 is set, because the third constructor zeroes it and
        /// SetValue skips the sixth field.
        /// </summary>
        public int SettingSecond
        {
            get
            {
                return m_SettingSecond;
            }
            set
            {
                m_SettingSecond = value;
            }
        }
        protected int m_SettingSecond;

        /// <summary>
        /// The first constructor leaves this at STYLE.NONE, so it builds five columns with no
        /// seconds. The second constructor sets USE_SEC, and the third takes the caller's flags.
        /// </summary>
        private STYLE m_Style;

        /// <summary>
        /// Holds the last year/month/day combination that passed the date check. The handlers read
        /// only its Year, Month and Day, to put back a rejected value. Each constructor overwrites
        /// the MinValue start with the initial date.
        /// </summary>
        private DateTime m_SettingDateTime_old = DateTime.MinValue;   // 無効値だけど・・・

        /// <summary>
        /// True while SetValue loads year, month and day, so the date check waits for all three.
        /// </summary>
        private bool m_SuppressDateCheck = false;

        /// <summary>
        /// Builds a five-column editor with no seconds, and sets seconds to 0. The initial values
        /// go into a DateTime first, so an impossible combination such as month 13 or April 31
        /// throws here before any control is made.
        /// </summary>
        public CSettingDateTime(string disp_label, string query = null, string query_long = null, int initial_value_year = 2010, int initial_value_month = 1, int initial_value_day = 1, int initial_value_hour = 0, int initial_value_minutes = 0, ATTRIUTE attr = ATTRIUTE.NONE, bool exec_send_command = true)
            : base(disp_label, query, query_long, null, null, attr, 0)
        {
            m_SettingYear = initial_value_year;
            m_SettingMonth = initial_value_month;
            m_SettingDay = initial_value_day;
            m_SettingHour = initial_value_hour;
            m_SettingMinutes = initial_value_minutes;
            m_SettingSecond = 0;
            m_SettingDateTime_old = new DateTime(initial_value_year, initial_value_month, initial_value_day, initial_value_hour, initial_value_minutes, 0);
            CreateDateTimeControls();
        }

        /// <summary>
        /// Bit flags combined with |. USE_SEC and USE_SEC_0 each add the seconds column, and
        /// USE_SEC_0 also pins it to 0. DISABLE_SEND_SETTING makes GetCommandString return empty.
        /// </summary>
        [Flags]
        public enum STYLE : byte
        {
            NONE = 0,
            USE_SEC = 1,
            USE_SEC_0 = 2,
            DISABLE_SEND_SETTING = 4,
            DATE_YEAR = 8,
            DATE_TIME = 16,
        }

        /// <summary>
        /// Same as the first constructor, but it takes an initial second and sets STYLE.USE_SEC, so
        /// a sixth, seconds column is built.
        /// </summary>
        public CSettingDateTime(string disp_label, string query = null, string query_long = null, int initial_value_year = 2010, int initial_value_month = 1, int initial_value_day = 1, int initial_value_hour = 0, int initial_value_minutes = 0, int initial_value_sec = 0, ATTRIUTE attr = ATTRIUTE.NONE, bool exec_send_command = true)
            : base(disp_label, query, query_long, null, null, attr, 0)
        {
            m_SettingYear = initial_value_year;
            m_SettingMonth = initial_value_month;
            m_SettingDay = initial_value_day;
            m_SettingHour = initial_value_hour;
            m_SettingMinutes = initial_value_minutes;
            m_SettingSecond = initial_value_sec;
            m_SettingDateTime_old = new DateTime(initial_value_year, initial_value_month, initial_value_day, initial_value_hour, initial_value_minutes, initial_value_sec);
            m_Style = STYLE.USE_SEC;
            CreateDateTimeControls();
        }

        /// <summary>
        /// Takes its start value from a DateTime and uses the caller's year range and style. With
        /// USE_SEC_0 the seconds are subtracted first, so 12:34:56 becomes 12:34:00 both in the
        /// fields and in m_SettingDateTime_old.
        /// </summary>
        public CSettingDateTime(string disp_label, string query, string query_long, DateTime initial_data_time, YEAR_RANGE? year_range = null, ATTRIUTE attr = ATTRIUTE.NONE, STYLE style = STYLE.NONE)
            : base(disp_label, query, query_long, null, null, attr, 0)
        {
            if (style.HasFlag(STYLE.USE_SEC_0))
            {
                TimeSpan sec = new TimeSpan(0, 0, initial_data_time.Second);
                initial_data_time = initial_data_time.Subtract(sec);
            }
            m_SettingYear = initial_data_time.Year;
            m_SettingMonth = initial_data_time.Month;
            m_SettingDay = initial_data_time.Day;
            m_SettingHour = initial_data_time.Hour;
            m_SettingMinutes = initial_data_time.Minute;
            m_SettingSecond = style.HasFlag(STYLE.USE_SEC_0) ? 0 : initial_data_time.Second;
            m_SettingDateTime_old = initial_data_time;
            m_Style = style;
            CreateDateTimeControls(year_range);
        }

        /// <summary>
        /// Lower and upper year that become the year control's Minimum and Maximum. SetValue checks
        /// loaded years against these same limits.
        /// </summary>
        public struct YEAR_RANGE
        {
            public int start_year;
            public int end_year;
            public YEAR_RANGE(int _start_year, int _end_year)
            {
                start_year = _start_year;
                end_year = _end_year;
            }
        }

        /// <summary>
        /// Fills m_Controls in the fixed order the other methods index by. With no range given, the
        /// year control runs from 2010 to 2077. The month, day and hour limits are fixed, so the
        /// day control accepts 31 in any month; the ValueChanged handlers enforce the real-date
        /// rule.
        /// </summary>
        public void CreateDateTimeControls(YEAR_RANGE? year_range = null)
        {
            if (year_range == null)
            {
                year_range = new YEAR_RANGE(2010, 2077);
            }

            // 6 when either seconds flag is set, otherwise 5. With 5, the seconds control below is
            // never created.
            int col_num = m_Style.HasFlag(STYLE.USE_SEC) || m_Style.HasFlag(STYLE.USE_SEC_0) ? 6 : 5;

            if (col_num > 0)
            {
                CreateControlArray(col_num);

                int num = 0;

                NumericUpDown year_num = new NumericUpDown();
                // The range is set before binding: Mono pushes the bound year at once, and it lies
                // outside the default range 0..100.
                year_num.Minimum = year_range.Value.start_year;
                year_num.Maximum = year_range.Value.end_year;
                year_num.DataBindings.Add("Value", this, "SettingYear");
                year_num.TextAlign = HorizontalAlignment.Center;
                year_num.ValueChanged += new EventHandler(numudYear_ValueChanged);
                m_Controls[num++] = year_num;

                NumericUpDown month_num = new NumericUpDown();
                month_num.DataBindings.Add("Value", this, "SettingMonth");
                month_num.Minimum = 1;
                month_num.Maximum = 12;
                month_num.TextAlign = HorizontalAlignment.Center;
                month_num.ValueChanged += new EventHandler(numudMonth_ValueChanged);
                m_Controls[num++] = month_num;

                NumericUpDown day_num = new NumericUpDown();
                day_num.DataBindings.Add("Value", this, "SettingDay");
                day_num.Minimum = 1;
                day_num.Maximum = 31;
                day_num.TextAlign = HorizontalAlignment.Center;
                day_num.ValueChanged += new EventHandler(numudDay_ValueChanged);
                m_Controls[num++] = day_num;

                NumericUpDown hour_num = new NumericUpDown();
                hour_num.DataBindings.Add("Value", this, "SettingHour");
                hour_num.Minimum = 0;
                hour_num.Maximum = 23;
                hour_num.TextAlign = HorizontalAlignment.Center;
                m_Controls[num++] = hour_num;
                hour_num.ValueChanged += new EventHandler(numudHour_ValueChanged);

                // num is 4 here, so the minute control is always built. The next check adds
                // seconds only when col_num is 6.
                if (col_num > num)
                {
                    NumericUpDown min_num = new NumericUpDown();
                    min_num.DataBindings.Add("Value", this, "SettingMinutes");
                    min_num.Minimum = 0;
                    min_num.Maximum = 59;
                    min_num.TextAlign = HorizontalAlignment.Center;
                    m_Controls[num++] = min_num;
                }

                if (col_num > num)
                {
                    NumericUpDown sec_num = new NumericUpDown();
                    sec_num.DataBindings.Add("Value", this, "SettingSecond");
                    sec_num.Maximum = 59;
                    sec_num.Minimum = 0;
                    sec_num.TextAlign = HorizontalAlignment.Center;
                    // With USE_SEC_0 both Minimum and Maximum are 0, so the only possible value is
                    // 0. The control is also read-only and skipped by Tab.
                    if (m_Style.HasFlag(STYLE.USE_SEC_0))
                    {
                        sec_num.Maximum = 0;
                        sec_num.ReadOnly = true;
                        sec_num.TabStop = false;
                    }
                    m_Controls[num++] = sec_num;
                }
            }
        }

        /// <summary>
        /// Rejects a year that makes the current month and day impossible. For example, changing
        /// 2024-02-29 to year 2023 tests "02/29/2023", which fails, so the year goes back to 2024.
        /// Writing the old year raises ValueChanged again; that second pass finds a valid date and
        /// stores it.
        /// </summary>
        private void numudYear_ValueChanged(object sender, EventArgs e)
        {
            if (m_SuppressDateCheck)
            {
                return;
            }
            NumericUpDown year_num = (NumericUpDown)m_Controls[0];
            NumericUpDown month_num = (NumericUpDown)m_Controls[1];
            NumericUpDown day_num = (NumericUpDown)m_Controls[2];

            int year_value = (int)year_num.Value;
            int month_value = (int)month_num.Value;
            int day_value = (int)day_num.Value;

            if (IsDateTime(year_value, month_value, day_value))
            {
                // The parsed date becomes the new restore point. Its time part is midnight and is
                // never read.
                string datetime_string = String.Format("{1:D2}/{2:D2}/{0:D4}", year_value, month_value, day_value);
                m_SettingDateTime_old = NumStringUtility.ParseDateTimeByInvariantCulture(datetime_string, DateTimeStyles.None);
            }
            else
            {
                year_num.Value = m_SettingDateTime_old.Year;
            }
        }

        /// <summary>
        /// Same check as the year handler, but a failure restores the month. Changing 2024-01-31 to
        /// month 2 tests "02/31/2024", which fails, so the month returns to 1.
        /// </summary>
        private void numudMonth_ValueChanged(object sender, EventArgs e)
        {
            if (m_SuppressDateCheck)
            {
                return;
            }
            NumericUpDown year_num = (NumericUpDown)m_Controls[0];
            NumericUpDown month_num = (NumericUpDown)m_Controls[1];
            NumericUpDown day_num = (NumericUpDown)m_Controls[2];

            int year_value = (int)year_num.Value;
            int month_value = (int)month_num.Value;
            int day_value = (int)day_num.Value;

            if (IsDateTime(year_value, month_value, day_value))
            {
                string datetime_string = String.Format("{1:D2}/{2:D2}/{0:D4}", year_value, month_value, day_value);
                m_SettingDateTime_old = NumStringUtility.ParseDateTimeByInvariantCulture(datetime_string, DateTimeStyles.None);
            }
            else
            {
                month_num.Value = m_SettingDateTime_old.Month;
            }
        }

        /// <summary>
        /// Same check again, restoring the day on failure. SetValue also calls this handler
        /// directly once, after it loads year, month and day. So a loaded impossible date such as
        /// 2024,4,31 ends with the day set back to the last valid day.
        /// </summary>
        private void numudDay_ValueChanged(object sender, EventArgs e)
        {
            if (m_SuppressDateCheck)
            {
                return;
            }
            NumericUpDown year_num = (NumericUpDown)m_Controls[0];
            NumericUpDown month_num = (NumericUpDown)m_Controls[1];
            NumericUpDown day_num = (NumericUpDown)m_Controls[2];

            int year_value = (int)year_num.Value;
            int month_value = (int)month_num.Value;
            int day_value = (int)day_num.Value;

            if (IsDateTime(year_value, month_value, day_value))
            {
                string datetime_string = String.Format("{1:D2}/{2:D2}/{0:D4}", year_value, month_value, day_value);
                m_SettingDateTime_old = NumStringUtility.ParseDateTimeByInvariantCulture(datetime_string, DateTimeStyles.None);
            }
            else
            {
                day_num.Value = m_SettingDateTime_old.Day;
            }
        }

        /// <summary>
        /// Formats the three numbers in month/day/year order with zero padding; for example, 2024,
        /// 2, 9 gives "02/09/2024". Returns whether the invariant-culture parse helper accepts that
        /// string. Because it returns only a bool, the handlers parse the same string a second time
        /// to keep the value.
        /// </summary>
        private bool IsDateTime(int year_value, int month_value, int day_value)
        {
            DateTime dt;
            string datetime_string = String.Format("{1:D2}/{2:D2}/{0:D4}", year_value, month_value, day_value);

            return NumStringUtility.TryParseDateTimeByInvariantCulture(datetime_string, out dt, DateTimeStyles.None);
        }

        private void numudHour_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads a "year,month,day,hour,minute[,second]" string from setting_strings[0] into the
        /// fields and controls. Only sub_index_x 0 is handled; any other index returns true with
        /// nothing changed. A blank or unparsable field leaves that part as it was. An exception is
        /// logged, and the method still returns true.
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;
            if (sub_index_x == 0)
            {
                try
                {
                    string[] value_array = setting_strings[0].Split(',');
                    int year_val = 0;
                    int month_val = 0;
                    int day_val = 0;
                    int hour_val = 0;
                    int min_val = 0;
                    int sec_val = 0;

                    // Input with fewer than five comma-separated parts, such as "2024,2,9,13",
                    // returns false before anything changes.
                    if (value_array.GetLength(0) < 5)
                    {
                        return false;
                    }
                    // From here until the day is loaded, the three date handlers return at once.
                    // So a half-loaded date, such as the new month with the old day, is never
                    // checked or reverted.
                    m_SuppressDateCheck = true;
                    if (!string.IsNullOrEmpty(value_array[0]))
                    {
                        if (NumStringUtility.TryParseIntByInvariantCulture(value_array[0], out year_val, NumberStyles.Integer))
                        {
                            NumericUpDown numud = (NumericUpDown)m_Controls[0];
                            // The parsed year goes through MathEx.RangeCheck with the control's
                            // own Minimum and Maximum before the Value setter sees it. That setter
                            // throws for a value outside those limits.
                            year_val = MathEx.RangeCheck(year_val, (int)numud.Minimum, (int)numud.Maximum);
                            m_SettingYear = year_val;
                            // The date check for year, month and day is held until all three are
                            // set, then run once on the complete date.
                            numud.Value = year_val;
                            // 設定値が新たに入ったとしても表示されるようにする
                            if (string.IsNullOrWhiteSpace(numud.Text))
                            {
                                numud.Text = numud.Value.ToString();
                            }
                        }
                    }
                    if (value_array.GetLength(0) > 1)
                    {
                        if (!string.IsNullOrEmpty(value_array[1]))
                        {
                            if (NumStringUtility.TryParseIntByInvariantCulture(value_array[1], out month_val, NumberStyles.Integer))
                            {
                                NumericUpDown numud = (NumericUpDown)m_Controls[1];
                                month_val = MathEx.RangeCheck(month_val, (int)numud.Minimum, (int)numud.Maximum);
                                m_SettingMonth = month_val;
                                numud.Value = month_val;
                                // 設定値が新たに入ったとしても表示されるようにする
                                if (string.IsNullOrWhiteSpace(numud.Text))
                                {
                                    numud.Text = numud.Value.ToString();
                                }
                            }
                        }
                    }
                    if (value_array.GetLength(0) > 2)
                    {
                        if (!string.IsNullOrEmpty(value_array[2]))
                        {
                            if (NumStringUtility.TryParseIntByInvariantCulture(value_array[2], out day_val, NumberStyles.Integer))
                            {
                                NumericUpDown numud = (NumericUpDown)m_Controls[2];
                                day_val = MathEx.RangeCheck(day_val, (int)numud.Minimum, (int)numud.Maximum);
                                m_SettingDay = day_val;
                                numud.Value = day_val;
                                // 設定値が新たに入ったとしても表示されるようにする
                                if (string.IsNullOrWhiteSpace(numud.Text))
                                {
                                    numud.Text = numud.Value.ToString();
                                }
                            }
                        }
                    }
                    // The flag must be cleared before this direct call; otherwise
                    // numudDay_ValueChanged would return without checking. This one call validates
                    // the complete loaded date.
                    m_SuppressDateCheck = false;
                    numudDay_ValueChanged(m_Controls[2], EventArgs.Empty);
                    if (value_array.GetLength(0) > 3)
                    {
                        if (!string.IsNullOrEmpty(value_array[3]))
                        {
                            if (NumStringUtility.TryParseIntByInvariantCulture(value_array[3], out hour_val, NumberStyles.Integer))
                            {
                                NumericUpDown numud = (NumericUpDown)m_Controls[3];
                                hour_val = MathEx.RangeCheck(hour_val, (int)numud.Minimum, (int)numud.Maximum);
                                m_SettingHour = hour_val;
                                numud.Value = hour_val;
                                // 設定値が新たに入ったとしても表示されるようにする
                                if (string.IsNullOrWhiteSpace(numud.Text))
                                {
                                    numud.Text = numud.Value.ToString();
                                }
                            }
                        }
                    }
                    if (value_array.GetLength(0) > 4)
                    {
                        if (!string.IsNullOrEmpty(value_array[4]))
                        {
                            if (NumStringUtility.TryParseIntByInvariantCulture(value_array[4], out min_val, NumberStyles.Integer))
                            {
                                NumericUpDown numud = (NumericUpDown)m_Controls[4];
                                min_val = MathEx.RangeCheck(min_val, (int)numud.Minimum, (int)numud.Maximum);
                                m_SettingMinutes = min_val;
                                numud.Value = min_val;
                                // 設定値が新たに入ったとしても表示されるようにする
                                if (string.IsNullOrWhiteSpace(numud.Text))
                                {
                                    numud.Text = numud.Value.ToString();
                                }
                            }
                        }
                    }
                    // The sixth field is read only when it is present and STYLE.USE_SEC_0 is not
                    // set, so a zero-pinned seconds control stays 0 whatever the string says.
                    if (value_array.GetLength(0) > 5)
                    {
                        if (!string.IsNullOrEmpty(value_array[5]))
                        {
                            if (!m_Style.HasFlag(STYLE.USE_SEC_0))
                            {
                                if (NumStringUtility.TryParseIntByInvariantCulture(value_array[5], out sec_val, NumberStyles.Integer))
                                {
                                    NumericUpDown numud = (NumericUpDown)m_Controls[5];
                                    sec_val = MathEx.RangeCheck(sec_val, (int)numud.Minimum, (int)numud.Maximum);
                                    m_SettingSecond = sec_val;
                                    numud.Value = sec_val;
                                    // 設定値が新たに入ったとしても表示されるようにする
                                    if (string.IsNullOrWhiteSpace(numud.Text))
                                    {
                                        numud.Text = numud.Value.ToString();
                                    }
                                }
                            }
                        }
                    }
                    SetControlEnable(sub_index_x, control_enalbe);
                }
                catch (Exception e)
                {
                    // The flag is cleared on failure as well; otherwise every later year, month or
                    // day edit would skip the date check.
                    m_SuppressDateCheck = false;
                    System.Console.WriteLine("CSettingDateTime.SetValue():" + e.Message + "\n" + e.TargetSite);
                }
            }
            return ret;
        }


        /// <summary>
        /// Produces the same unpadded comma format that SetValue reads, taken from the bound
        /// properties. For example, "2024,2,9,13,5", or "2024,2,9,13,5,0" when a sixth control
        /// exists; the control count, not the style, decides whether seconds are appended. Any
        /// exception is logged, and the result is an empty string.
        /// </summary>
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string value_string = string.Empty;
            try
            {
                NumericUpDown year_num = (NumericUpDown)m_Controls[0];
                NumericUpDown month_num = (NumericUpDown)m_Controls[1];
                NumericUpDown day_num = (NumericUpDown)m_Controls[2];
                NumericUpDown hour_num = (NumericUpDown)m_Controls[3];
                NumericUpDown min_num = (NumericUpDown)m_Controls[4];

                int year = (int)year_num.Value;
                int month = (int)month_num.Value;
                int day = (int)day_num.Value;
                int hour = (int)hour_num.Value;
                int min = (int)min_num.Value;

                if (m_Controls.GetLength(0) > 5)
                {
                    NumericUpDown sec_num = (NumericUpDown)m_Controls[5];
                    int sec = (int)sec_num.Value;
                }

                value_string = SettingYear.ToString() + "," + SettingMonth.ToString() + "," + SettingDay.ToString();
                value_string += "," + SettingHour.ToString() + "," + SettingMinutes.ToString();
                if (m_Controls.GetLength(0) > 5)
                {
                    value_string += "," + SettingSecond.ToString();
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CSettingDateTime.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }

            return value_string;
        }

        /// <summary>
        /// Returns the short or long query only for sub_index_x 0, and only when the short query is
        /// non-blank. The long query itself is not checked, so it can come back empty.
        /// </summary>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false)
        {
            string command_string = string.Empty;

            if (!string.IsNullOrWhiteSpace(m_QueryString))
            {
                if (sub_index_x == 0)
                {
                    command_string = long_format ? m_QueryStringLong : m_QueryString;
                }
                else
                {
                    command_string = string.Empty;
                }
            }

            return command_string;
        }

        /// <summary>
        /// With DISABLE_SEND_SETTING this item yields an empty command; otherwise the base class
        /// builds it.
        /// </summary>
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            if (m_Style.HasFlag(STYLE.DISABLE_SEND_SETTING))
            {
                return string.Empty;
            }
            return base.GetCommandString(sub_index_x, sub_index_y, is_long_format);
        }
    }
}
