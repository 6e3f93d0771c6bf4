/*
 * Builds one or more NumericUpDown controls for a numeric setting and moves values between them
 * and device strings. A subclass picks three DECIMAL_INFO_CODE values in SetInfoCode. If any of
 * them is not DUMMY, the maximum, minimum and decimal places are requested from the communication
 * target when a value is loaded; otherwise a fixed NUM_UD_RANGE given at construction is used.
 * Values are read and written in the invariant culture, and the value and range methods catch and
 * log their own errors.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace EvnoVia
{
    public class CSettingNumUD : CSettingItem
    {
        /// <summary>
        /// A fixed range used when no device codes are set: the limits, the increment, and the
        /// number copied into DecimalPlaces.
        /// </summary>
        public struct NUM_UD_RANGE
        {
            public decimal m_MaxValue;
            public decimal m_MinValue;
            public decimal m_StepWidth;
            public int m_Keta;

            public NUM_UD_RANGE(decimal min_value, decimal max_value, decimal step_width = 1m, int keta = 0)
            {
                this.m_MinValue = min_value;
                this.m_MaxValue = max_value;
                this.m_StepWidth = step_width;
                this.m_Keta = keta;
            }
        }

        /// <summary>
        /// Stays all zero when no num_range is passed, which gives fixed-range controls a maximum
        /// and minimum of 0.
        /// </summary>
        private NUM_UD_RANGE m_NumUdRangeInitialValue = default(NUM_UD_RANGE);

        protected CCommTarget.DECIMAL_INFO_CODE m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.DUMMY;
        protected CCommTarget.DECIMAL_INFO_CODE m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.DUMMY;
        protected CCommTarget.DECIMAL_INFO_CODE m_MinCode = CCommTarget.DECIMAL_INFO_CODE.DUMMY;

        /// <summary>
        /// True when any of the three codes differs from DUMMY. It chooses between device-supplied
        /// and fixed ranges during creation, loading and step setting.
        /// </summary>
        private bool UseRangeFromTarget
        {
            get
            {
                bool ret = false;

                if (m_MaxCode != CCommTarget.DECIMAL_INFO_CODE.DUMMY)
                {
                    ret = true;
                }
                else if (m_MinCode != CCommTarget.DECIMAL_INFO_CODE.DUMMY)
                {
                    ret = true;
                }
                else if (m_KetaCode != CCommTarget.DECIMAL_INFO_CODE.DUMMY)
                {
                    ret = true;
                }
                return ret;
            }
        }


        public CSettingNumUD(string disp_label, string query = null, string query_long = null, decimal initial_value = 0, string[][] sub_index_string = null, NUM_UD_RANGE? num_range = null, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE):base(disp_label, query, query_long, null, sub_index_string, attr)
        {
            int create_num = 1;
            if (sub_index_string != null)
            {
                // One control is built per entry of the first sub-index row; with no
                // sub_index_string, a single control is built.
                create_num = sub_index_string[0].GetLength(0);
            }

            // SetInfoCode must run before CreateNumUDControl, because the codes it sets decide
            // whether the fixed range is applied. Because it is virtual, this base constructor
            // reaches the subclass override.
            SetInfoCode();

            if (num_range != null)
            {
                m_NumUdRangeInitialValue = (NUM_UD_RANGE)num_range;
            }

            CreateNumUDControl(create_num, initial_value);
            

        }

        public CSettingNumUD(string disp_label, string query = null, string query_long = null, decimal initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, null, sub_index_string, attr)
        {
            int create_num = 1;
            if (sub_index_string != null)
            {
                create_num = sub_index_string[0].GetLength(0);
            }
            SetInfoCode();
            CreateNumUDControl(create_num, initial_value);
        }
        protected virtual void SetInfoCode()
        {
        }

        private void CreateNumUDControl(int create_num, decimal initial_value)
        {
            if (create_num > 0)
            {
                CreateControlArray(create_num);
                for (int i = 0; i < create_num; i++)
                {
                    NumericUpDown nud = new NumericUpDown();
                    nud.Text = initial_value.ToString();
                    nud.TextAlign = HorizontalAlignment.Center;
                    nud.Anchor = AnchorStyles.Left | AnchorStyles.Right;

                    // Controls that use device codes keep the NumericUpDown default limits until
                    // SetValue fetches the real ones.
                    if (!UseRangeFromTarget)
                    {
                        nud.Maximum = m_NumUdRangeInitialValue.m_MaxValue;
                        nud.Minimum = m_NumUdRangeInitialValue.m_MinValue;
                        nud.Increment = m_NumUdRangeInitialValue.m_StepWidth;
                    }


                    m_Controls[i] = nud;

                    // Only items flagged REFLECT_OTHER ask the target to refresh the setting
                    // controls when their value changes.
                    if (m_Attribute.HasFlag(ATTRIUTE.REFLECT_OTHER))
                    {
                        nud.ValueChanged += new EventHandler(numud_ValueChanged);
                    }
                }
            }
        }

        private void numud_ValueChanged(object sender, EventArgs e)
        {
            if (m_CommTarget != null)
            {
                // The refresh is skipped while m_ControlEventEnable is false.
                if (m_ControlEventEnable)
                {
                    m_CommTarget.UpdateSettingControls();
                }
            }
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;
            try
            {
                // An index outside the control array is ignored without logging, and the method
                // still returns true.
                if (((int)sub_index_x < 0) || ((int)sub_index_x >= m_Controls.GetLength(0)))  //サブインデックスが範囲外
                {
                    //エラーメッセージを表示する必要はなくサイレントで回避する
                }
                else
                {
                    string setting_string = setting_strings[0];

                    NumericUpDown target_control = (NumericUpDown)m_Controls[sub_index_x];

                    //対象から最大値、最小値、小数桁を得る
                    if ((UseRangeFromTarget) && (m_CommTarget != null))
                    {
                        // Maximum is set before Minimum. NumericUpDown pulls Minimum down to meet
                        // a Maximum set below it, and the next line then applies the intended
                        // Minimum.
                        target_control.Maximum = m_CommTarget.GetDecimalInfo(m_MaxCode);
                        target_control.Minimum = m_CommTarget.GetDecimalInfo(m_MinCode);

                    }

                    // The string is parsed in the invariant culture, so "1.5" means 1.5 on any
                    // machine. A value outside the limits makes the setter throw; the error is
                    // logged and the old value stays.
                    target_control.Value = decimal.Parse(setting_string, CultureInfo.InvariantCulture);
                    SetNumUD_Keta(target_control);
                    // If the control shows no text after the update, the raw device string is
                    // written so that the box is not blank.
                    if (string.IsNullOrWhiteSpace(target_control.Text))
                    {
                        target_control.Text = setting_string;
                    }

                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingNumUD.SetValue():" + err.Message + "\n" + err.TargetSite);
            }

            return ret;
        }

        protected void SetNumUD_Keta(NumericUpDown numud)
        {
            // Decimal places come either from the target, which is also given the current value,
            // or from the fixed m_Keta.
            if (UseRangeFromTarget)
            {
                //小数桁を得る
                if (m_CommTarget != null)
                {
                    numud.DecimalPlaces = (int)m_CommTarget.GetDecimalInfo(m_KetaCode, numud.Value);
                }
            }
            else
            {
                numud.DecimalPlaces = m_NumUdRangeInitialValue.m_Keta;
            }

            // The step is 1 for device ranges, or the fixed step width otherwise. When there are
            // decimals, it is replaced by one unit of the last decimal place: 2 decimal places
            // give 10^-2 = 0.01.
            decimal inc = (UseRangeFromTarget) ? 1 : m_NumUdRangeInitialValue.m_StepWidth;
            if (numud.DecimalPlaces > 0)
            {
                inc = (decimal)Math.Pow(10.0, 0 - numud.DecimalPlaces);
            }

            numud.Increment = inc;

        }

        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string ret = string.Empty;

            try
            {
                decimal value = 0m;

                NumericUpDown target_control = (NumericUpDown)m_Controls[sub_index_x];

                string str = target_control.Text;

                // The text is parsed in the current culture but written back in the invariant one,
                // and text that cannot be parsed yields an empty string. For example, "1,5" under
                // a comma-decimal culture becomes "1.5".
                bool paser_ret =  decimal.TryParse(str, out value);

                if (paser_ret)
                {
                    ret = value.ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingNumUD.GetSettingString():" + err.Message + "\n" + err.TargetSite);
            }
            return ret;
        }

        public int GetSettingValue(int sub_index_x = 0, int sub_index_y = 0)
        {
            int ret = 0;

            try
            {
                NumericUpDown target_control = (NumericUpDown)m_Controls[sub_index_x];
                // The decimal value is truncated toward zero, so 2.7 gives 2 and -2.7 gives -2;
                // any error gives 0.
                ret = (int)target_control.Value;
                
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingNumUD.GetSettingValue():" + err.Message + "\n" + err.TargetSite);
            }
            return ret;
        }

        public bool SetStepWidth(int step_width, int sub_index_x = 0)
        {
            bool ret = true;

            try
            {
                NumericUpDown target_control = (NumericUpDown)(m_Controls[sub_index_x]);
                if (target_control != null)
                {
                    // After the increment changes, a value that is not a multiple of the step is
                    // rounded down to one, but not below a single step. With step 5, value 17
                    // becomes 15 and value 3 becomes 5. A step of 0 makes the remainder throw,
                    // which is caught and logged.
                    target_control.Increment = (decimal)step_width;

                    if ((target_control.Value % step_width) != 0)
                    {
                        int temp_value = Math.Max((int)(target_control.Value / (decimal)step_width),1);
                        target_control.Value = step_width * temp_value;
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingNumUD.SetStepWidth():" + err.Message + "\n" + err.TargetSite);
            }
            return ret;
        }

        public bool SetRange(decimal max_value, decimal min_value, int sub_index_x = 0)
        {
            bool ret = true;

            try
            {
                NumericUpDown target_control = (NumericUpDown)(m_Controls[sub_index_x]);
                if (target_control != null)
                {
                    // Maximum is set first, and NumericUpDown adjusts Minimum and Value to stay
                    // consistent. The current value is clamped into the new range.
                    target_control.Maximum = max_value;
                    target_control.Minimum = min_value;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingNumUD.SetRange():" + err.Message + "\n" + err.TargetSite);
            }
            return ret;
        }
    }
}
