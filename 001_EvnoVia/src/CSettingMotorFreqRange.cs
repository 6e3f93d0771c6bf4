using System;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// PW3390用モータ周波数範囲管理クラス
    /// </summary>
    public class CMotorFreqRangeValue
    {
        /// <summary>
        /// Fc and Fd are in display units. The command values are these multiplied by m_Rate.
        /// </summary>
        public int Fc { get; private set; }
        public int Fd { get; private set; }
        public int Step { get; private set; }
        public string DispUnitString { get; private set; }
        private int m_MinRange = 1;
        private int m_MaxRange = 100;
        private int m_Rate = 1;
        public int RatedFc
        {
            get
            {
                return Fc * m_Rate;
            }
        }
        public int RatedFd
        {
            get
            {
                return Fd * m_Rate;
            }
        }
        /// <summary>
        /// With max 100, min 1 and step 1, the limits are: FcMax 98, FcMin 3, FdMin 1 and FdMax
        /// 98/2 - 1 = 48.
        /// </summary>
        public int FcMax
        {
            get
            {
                return m_MaxRange - this.FdMin - this.Step;
            }
        }
        public int FcMin
        {
            get
            {
                return m_MinRange + this.FdMin + this.Step;
            }
        }
        public int FdMax
        {
            get
            {
                return (this.FcMax / 2) - this.Step;
            }
        }
        public int FdMin
        {
            get
            {
                return this.Step;
            }
        }

        /// <summary>
        /// The initial values are not checked against the range limits.
        /// </summary>
        public CMotorFreqRangeValue(int max_range, int min_range, int rate, string disp_unit_stirng, int step = 1, int fc_init_value = 60, int fd_init_value = 30)
        {
            m_MaxRange = max_range;
            m_MinRange = min_range;
            this.DispUnitString = disp_unit_stirng;
            this.Step = step;
            m_Rate = rate;

            this.Fc = fc_init_value;
            this.Fd = fd_init_value;
        }

        /// <summary>
        /// Command values are divided by the rate using integer division. For example, with rate
        /// 10, 605 becomes 60.
        /// </summary>
        public bool SetValueFromCommand(int fc, int fd)
        {
            fc = fc / m_Rate;
            fd = fd / m_Rate;

            return this.SetValue(fc, fd);
        }

        public bool SetValue(int fc, int fd)
        {
            bool ret = false;

            // Both limits are strict: fc+fd must be below max and fc-fd must be above min. For
            // example, with max 100 and min 1, 60/30 is accepted but 70/30 is rejected. On
            // rejection the old values stay.
            if (fc + fd < m_MaxRange && fc - fd > m_MinRange)
            {
                this.Fc = fc;
                this.Fd = fd;

                ret = true;
            }

            return ret;
        }
    }

    /// <summary>
    /// PW3390で追加使用する設定ダイアログの制御クラス
    /// </summary>
    public class CSettingMotorFreqRange : CSettingItem
    {
        private CMotorFreqRangeValue m_MotorFreqRangeValue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CSettingMotorFreqRange(string disp_label, string query, string query_long, CMotorFreqRangeValue motor_freq_range_value, ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, query, query_long, null, null, attr, 0)
        {
            m_MotorFreqRangeValue = motor_freq_range_value;

            this.CreateControls();
        }

        public void CreateControls()
        {
            int control_num = 2;
            // Exactly two controls are created: index 0 for Fc and index 1 for Fd.
            base.CreateControlArray(control_num);

            NumericUpDownWithUnit nud_Fc = new NumericUpDownWithUnit(m_MotorFreqRangeValue.DispUnitString);
            nud_Fc.Maximum = (decimal)m_MotorFreqRangeValue.FcMax;
            nud_Fc.Minimum = (decimal)m_MotorFreqRangeValue.FcMin;
            nud_Fc.Increment = (decimal)m_MotorFreqRangeValue.Step;
            nud_Fc.Value = (decimal)m_MotorFreqRangeValue.Fc;
            nud_Fc.TextAlign = HorizontalAlignment.Center;
            nud_Fc.Dock = DockStyle.Fill;

            this.m_Controls[0] = nud_Fc;

            NumericUpDownWithUnit nud_Fd = new NumericUpDownWithUnit(m_MotorFreqRangeValue.DispUnitString);
            nud_Fd.Maximum = (decimal)m_MotorFreqRangeValue.FdMax;
            nud_Fd.Minimum = (decimal)m_MotorFreqRangeValue.FdMin;
            nud_Fd.Increment = (decimal)m_MotorFreqRangeValue.Step;
            nud_Fd.Value = (decimal)m_MotorFreqRangeValue.Fd;
            nud_Fd.TextAlign = HorizontalAlignment.Center;
            nud_Fd.Dock = DockStyle.Fill;

            this.m_Controls[1] = nud_Fd;
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool is_set_value = true;
            int prev_fc = m_MotorFreqRangeValue.Fc;
            int prev_fd = m_MotorFreqRangeValue.Fd;

            try
            {
                // Expects "fc,fd" in command units. A field that does not parse is read as 0.
                string[] setting_arg = setting_strings[0].Split(',');
                int fc = 0;
                NumericUpDown nud_Fc = (NumericUpDown)this.m_Controls[0];
                NumStringUtility.TryParseIntByInvariantCulture(setting_arg[0], out fc);
                int fd = 0;
                NumericUpDown nud_Fd = (NumericUpDown)this.m_Controls[1];
                NumStringUtility.TryParseIntByInvariantCulture(setting_arg[1], out fd);

                is_set_value = m_MotorFreqRangeValue.SetValueFromCommand(fc, fd);

                // The controls change only when the pair is accepted.
                if (is_set_value)
                {
                    nud_Fc.Value = m_MotorFreqRangeValue.Fc;
                    nud_Fd.Value = m_MotorFreqRangeValue.Fd;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CSettingMotorFreqRange.SetValue():" + ex.Message + "\n" + ex.TargetSite?.ToString());
                // On failure the previous pair is kept in both the value and the controls.
                is_set_value = false;
                m_MotorFreqRangeValue.SetValue(prev_fc, prev_fd);
                ((NumericUpDown)this.m_Controls[0]).Value = prev_fc;
            }

            return is_set_value;
        }

        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string ret = string.Empty;

            try
            {
                NumericUpDown nud_Fc = (NumericUpDown)this.m_Controls[0];
                int fc = (int)nud_Fc.Value;
                NumericUpDown nud_Fd = (NumericUpDown)this.m_Controls[1];
                int fd = (int)nud_Fd.Value;

                // If the pair shown in the controls is rejected, the controls return to the last
                // accepted pair. That pair is what gets sent.
                if (!m_MotorFreqRangeValue.SetValue(fc, fd))
                {
                    nud_Fc.Value = m_MotorFreqRangeValue.Fc;
                    nud_Fd.Value = m_MotorFreqRangeValue.Fd;
                }

                // Sends the values scaled by the rate. For example, Fc 60 and Fd 30 with rate 10
                // give "600,300".
                fc = m_MotorFreqRangeValue.RatedFc;
                fd = m_MotorFreqRangeValue.RatedFd;

                ret = fc.ToString() + "," + fd.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("CSettingListItem.GetSettingString():" + ex.Message + "\n" + ex.TargetSite?.ToString());
            }

            return ret;
        }

        /// <summary>
        /// このオブジェクトで使われている測定器に送るコマンド文字列を返す
        /// </summary>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string ret = string.Empty;

            // Only sub-index 0 has a command. Any other index returns an empty string.
            if (!string.IsNullOrWhiteSpace(this.m_QueryString) && sub_index_x == 0)
                ret = is_long_format ? this.m_QueryStringLong : this.m_QueryString;

            return ret;
        }
    }
}
