/*
 * Defines setting items that hold a value in WinForms controls and convert it to and from setting
 * strings. One item is an accumulated time built from two or three NumericUpDown controls (hours,
 * minutes and, optionally, seconds). The others are text-box items that only show a value or let
 * it be edited. Each constructor fills m_Controls through CreateControlArray. SetValue parses an
 * incoming string into the controls, and GetSettingString reads the value back out. The folder and
 * UDF text boxes use MyTextBox with IME disabled and a length cap, and they change the output: an
 * empty folder becomes a NO_FOLDER placeholder, UDF text is wrapped in double quotes, and the
 * uppercase variant turns commas into periods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace EvnoVia
{
    //================================================================
    // 積算時間時分秒設定クラス
    //================================================================
    public class CSettingTime_Pw6001 : CSettingTime
    {
        // 初期値設定コンストラクタ（時分）
        public CSettingTime_Pw6001(string disp_label
                                        , string query = null
                                        , string query_long = null
                                        , int initial_value_hour = 0
                                        , int initial_value_minutes = 0
                                        , CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE) : base(disp_label, query, query_long, initial_value_hour, initial_value_minutes, attr)
        {
            // The fields are assigned before the controls are created, and the controls bind their
            // Value to the SettingHour and SettingMinutes properties. Seconds are forced to 0
            // because this overload builds no seconds control.
            m_SettingHour = initial_value_hour;
            m_SettingMinutes = initial_value_minutes;
            m_SettingSecond = 0;

            // Two controls means hour and minute only, so m_Controls has length 2. The other
            // methods test GetLength(0) > 2 to decide whether a seconds part exists.
            int create_num = 2;
            CreateIntegTimeControls(create_num);
        }

        public CSettingTime_Pw6001(string disp_label
                                , string query = null
                                , string query_long = null
                                , int initial_value_hour = 0
                                , int initial_value_minutes = 0
                                , int initial_value_sec = 0
                                , CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE) : base(disp_label, query, query_long, initial_value_hour, initial_value_minutes, initial_value_sec, attr)
        {
            m_SettingHour = initial_value_hour;
            m_SettingMinutes = initial_value_minutes;
            m_SettingSecond = initial_value_sec;

            // Three controls adds the seconds control, which also switches on the lower clamp in
            // Input_DateTime_Check and the third part in GetSettingString.
            int create_num = 3;
            CreateIntegTimeControls(create_num);
        }

        // 表示クラスの生成
        public void CreateIntegTimeControls(int create_num)
        {
            // A count of zero or less creates nothing and leaves m_Controls as it was.
            if (create_num > 0)
            {
                // 配列のサイズ設定
                CreateControlArray(create_num);
                // Slots are filled in a fixed order: hour at 0, minutes at 1, seconds at 2.
                // Input_DateTime_Check, SetValue and GetSettingString all index the controls by
                // that order.
                int index = 0;

                // 時間
                NumericUpDown ctrl;
                ctrl = new NumericUpDown();
                ctrl.DataBindings.Add("Value", this, "SettingHour");
                // Hours accept 0 to 9999, while minutes and seconds below accept 0 to 59.
                // Assigning a Value outside these bounds throws ArgumentOutOfRangeException.
                ctrl.Maximum = 9999;
                ctrl.Minimum = 0;
                ctrl.TextAlign = HorizontalAlignment.Center;
                ctrl.ValueChanged += new EventHandler(numudHour_ValueChanged);
                m_Controls[index] = ctrl;
                index++;
                // Each further control is created only while the requested count is larger than
                // the number of slots already filled.
                if(create_num > index)
                {
                    // 分
                    ctrl = new NumericUpDown();
                    ctrl.DataBindings.Add("Value", this, "SettingMinutes");
                    ctrl.Maximum = 59;
                    ctrl.Minimum = 0;
                    ctrl.TextAlign = HorizontalAlignment.Center;
                    ctrl.ValueChanged += new EventHandler(numudMin_ValueChanged);
                    m_Controls[index] = ctrl;
                    index++;
                }
                if (create_num > index)
                 {
                    // 秒
                    ctrl = new NumericUpDown();
                    ctrl.DataBindings.Add("Value", this, "SettingSecond");
                    ctrl.Maximum = 59;
                    ctrl.Minimum = 0;
                    ctrl.TextAlign = HorizontalAlignment.Center;
                    ctrl.ValueChanged += new EventHandler(numudSec_ValueChanged);
                    m_Controls[index] = ctrl;
                    index++;
                }
            }
        }

        /// <summary>
        /// All three handlers call the same check, so a change to any one field re-validates the
        /// combined time.
        /// </summary>
        private void numudHour_ValueChanged(object sender, EventArgs e)
        {
            Input_DateTime_Check();
        }

        private void numudMin_ValueChanged(object sender, EventArgs e)
        {
            Input_DateTime_Check();
        }

        private void numudSec_ValueChanged(object sender, EventArgs e)
        {
            Input_DateTime_Check();
        }

        /// <summary>
        /// Packs the control values into one hhhhmmss number, for example 1 h 2 min 3 s gives
        /// 1*10000 + 2*100 + 3 = 10203. Both clamps apply only when a seconds control exists. A
        /// total below 10 (under ten seconds, for example 0:00:05 = 5) is reset to 0:00:10.
        /// </summary>
        private void Input_DateTime_Check()
        {
            NumericUpDown numudHour = (NumericUpDown)m_Controls[0];
            NumericUpDown numudMinutes = (NumericUpDown)m_Controls[1];
            int value_hour = (int)numudHour.Value;
            int value_minutes = (int)numudMinutes.Value;
            int value_second = 0;
            if (m_Controls.GetLength(0) > 2)
            {
                NumericUpDown numudSecond = (NumericUpDown)m_Controls[2];
                value_second = (int)numudSecond.Value;
            }
            // UI入力からの積算時間を計算
            decimal value_sum = value_hour * 10000 + value_minutes * 100 + value_second;
            bool isChange = false;
            if (m_Controls.GetLength(0) > 2)
            {
                if (value_sum > 99995959)
                {
                    m_SettingHour = 9999;
                    m_SettingMinutes = 59;
                    m_SettingSecond = 59;
                    isChange = true;
                }
                if (value_sum < 10)
                {
                    m_SettingHour = 0;
                    m_SettingMinutes = 0;
                    m_SettingSecond = 10;
                    isChange = true;
                }

            }
            // The values are written back only when a clamp fired. Each assignment raises
            // ValueChanged and re-enters this check. After a reset to 0:00:10 the sum is 10, so
            // isChange stays false and the re-entry stops.
            if (isChange == true)
            {
                numudHour.Value = m_SettingHour;
                numudMinutes.Value = m_SettingMinutes;
                if (m_Controls.GetLength(0) > 2)
                {
                    NumericUpDown numudSecond = (NumericUpDown)m_Controls[2];
                    numudSecond.Value = m_SettingSecond ;
                }
            }
        }

        // 設定値初期化
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Always returns true. A parse problem or an exception, such as a Value out of range,
            // is only written to the console.
            bool bRet = true;
            try
            {
                // The expected form is "hour,minutes" or "hour,minutes,seconds", for example
                // "12,30,5" gives 12 h 30 min 5 s.
                string[] dateString = setting_strings[0].Split(',');

                int nInHour = 0;
                int nInMinutes = 0;
                int nInSecond = 0;

                // A string with no comma gives one part and is ignored entirely, so every control
                // keeps its previous value.
                if (dateString.GetLength(0) > 1)
                {
                    if (!string.IsNullOrEmpty(dateString[0]))
                        NumStringUtility.TryParseIntByInvariantCulture(dateString[0], out nInHour);
                    if (dateString.GetLength(0) > 1 && !string.IsNullOrEmpty(dateString[1]))
                       NumStringUtility.TryParseIntByInvariantCulture(dateString[1], out nInMinutes);
                    if (dateString.GetLength(0) > 2 && !string.IsNullOrEmpty(dateString[2]))
                        NumStringUtility.TryParseIntByInvariantCulture(dateString[2], out nInSecond);
                }

                if (dateString.GetLength(0) > 1)
                {
                    // Each part is applied only if it is non-empty and parses as an integer. A
                    // part that fails leaves its field and control unchanged. A number outside the
                    // control's range throws, which skips the remaining parts and
                    // SetControlEnable.
                    if (!string.IsNullOrEmpty(dateString[0]) && NumStringUtility.TryParseIntByInvariantCulture(dateString[0], out nInHour))
                    {
                        NumericUpDown numud = (NumericUpDown)m_Controls[0];
                        m_SettingHour = nInHour;
                        numud.Value = nInHour;

                        // 以下の行はDataBindingsによるValue設定が機能しないことへの対策になっております。
                        // 現状、DataBindings機能が必要な箇所がほとんどないため
                        // 回避策に留めています。
                        if (string.IsNullOrWhiteSpace(numud.Text))
                            numud.Text = numud.Value.ToString();
                    }
                    if (dateString.GetLength(0) > 1 && !string.IsNullOrEmpty(dateString[1]) && NumStringUtility.TryParseIntByInvariantCulture(dateString[1], out nInMinutes))
                    {
                        m_SettingMinutes = nInMinutes;

                        NumericUpDown numud = (NumericUpDown)m_Controls[1];
                        numud.Value = nInMinutes;

                        if (string.IsNullOrWhiteSpace(numud.Text))
                            numud.Text = numud.Value.ToString();
                    }
                    if (dateString.GetLength(0) > 2 && !string.IsNullOrEmpty(dateString[2]) && NumStringUtility.TryParseIntByInvariantCulture(dateString[2], out nInSecond))
                    {
                        m_SettingSecond = nInSecond;

                        NumericUpDown numud = (NumericUpDown)m_Controls[2];
                        numud.Value = nInSecond;

                        if (string.IsNullOrWhiteSpace(numud.Text))
                            numud.Text = numud.Value.ToString();
                    }
                }
                // The enable state is applied only after the values are set. It is not reached if
                // an earlier step threw.
                SetControlEnable(sub_index_x, control_enalbe);
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingTime_Pw6001.SetValue():" + e.Message + "\n" + e.TargetSite);
            }
            return bRet;
        }

        // 設定文字列生成
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            // An exception while reading the controls is logged and yields an empty string.
            string ret = string.Empty;
            try
            {
                NumericUpDown numudHour = (NumericUpDown)m_Controls[0];
                NumericUpDown numudMinutes = (NumericUpDown)m_Controls[1];                
                int time_hour = (int)numudHour.Value;
                int time_minutes = (int)numudMinutes.Value;
                int time_second = 0;
                if (m_Controls.GetLength(0) > 2)
                {
                    NumericUpDown numudSecond = (NumericUpDown)m_Controls[2];
                    time_second  = (int)numudSecond.Value;
                }
                // The text comes from the SettingHour, SettingMinutes and SettingSecond
                // properties, giving "12,30" or, with three controls, "12,30,5".
                ret = SettingHour.ToString() + "," + SettingMinutes.ToString();
                if (m_Controls.GetLength(0) > 2)
                {
                    ret += "," + SettingSecond.ToString();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }
            return ret;
        }

        // 設定文字列生成
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0,bool long_format = false)
        {
            string ret_string = string.Empty;
            // A query string is returned only for sub index 0, and only when the short query is
            // not blank. This holds even when long_format selects the long query; any other sub
            // index yields an empty string.
            if (!string.IsNullOrWhiteSpace(m_QueryString) && sub_index_x == 0)
            {
                ret_string = (long_format ? m_QueryStringLong : m_QueryString);
            }
            return ret_string;
        }

    }
    //================================================================
    // 表示専用テキストボックス
    //================================================================
    public class CSettingDispTextBox : CSettingItem
    {
        // 初期値設定コンストラクタ
        public CSettingDispTextBox(string disp_label
                                , string query = null
                                , string query_long = null
                                , string initial_value = null
                                , string[][] sub_index_string = null
                                , CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE) : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
            // 表示クラスの生成
            int create_num = 1;
            // The DISP_ONLY bit is tested by mask, so other attribute flags may be combined with
            // it. The box is read-only only when that bit is set.
            bool bReadOnly = ((attr & ATTRIUTE.DISP_ONLY) == ATTRIUTE.DISP_ONLY);
            CreateDispTextBoxControl(create_num, initial_value, bReadOnly);
        }

        // 表示クラスの生成
        public void CreateDispTextBoxControl(int create_num, string initial_value = null, bool bReadOnly = true)
        {
            // The control array holds a single TextBox at slot 0, centred and preset to
            // initial_value.
            if (create_num > 0)
            {
                // 配列のサイズ設定
                CreateControlArray(create_num);
                int array_index = 0;

                m_Controls[array_index] = new TextBox();
                TextBox tb = (TextBox)m_Controls[array_index];
                tb.Text = initial_value;
                tb.ReadOnly = bReadOnly;
                tb.TextAlign = HorizontalAlignment.Center;
            }
        }

        // 選択値文字列の生成
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string ret;
            try
            {
                // Always reads slot 0, whatever sub index is passed. If the cast or lookup fails,
                // an empty string is returned.
                TextBox t = (TextBox)m_Controls[0];
                ret = t.Text;
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingIntegState.GetSettingString():" + e.Message + "\n" + e.TargetSite);
                ret = string.Empty;
            }
            return ret;
        }

        // 設定値初期化
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool bRet = true;
            // setting_strings[0] is read outside the try block, so a null or empty array throws to
            // the caller instead of being logged.
            string sInit = setting_strings[0];
            try
            {
                // A null control skips the text assignment, but the enable state is still applied.
                TextBox ctrl = (TextBox)GetSettingControl(sub_index_x);
                if (ctrl != null)
                {
                    ctrl.Text = sInit;
                }
                SetControlEnable(sub_index_x, control_enalbe);
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingDispTextBox.SetValue():" + e.Message + "\n" + e.TargetSite);
            }
            return bRet;
        }
    }
    //================================================
    public class CSettingDispFolderTextBox : CSettingDispTextBox
    {
        // 初期値設定コンストラクタ
        public CSettingDispFolderTextBox(string disp_label
                                , string query = null
                                , string query_long = null
                                , string initial_value = null
                                , string[][] sub_index_string = null
                                , CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE
                                , int aMaxLen = 8) : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
            // 表示クラスの生成
            int create_num = 1;
            // The base constructor has already run its own three-argument
            // CreateDispTextBoxControl. This four-argument call binds to the overload below, which
            // puts a MyTextBox with a length cap into slot 0.
            bool bReadOnly = ((attr & ATTRIUTE.DISP_ONLY) == ATTRIUTE.DISP_ONLY);
            CreateDispTextBoxControl(create_num, initial_value, bReadOnly, aMaxLen);
        }

        // 表示クラスの生成
        public void CreateDispTextBoxControl(int create_num, string initial_value = null, bool bReadOnly = true, int aMaxLen = 8)
        {
            if (create_num > 0)
            {
                // 配列のサイズ設定
                CreateControlArray(create_num);
                int array_index = 0;

                m_Controls[array_index] = new MyTextBox();
                MyTextBox tb = (MyTextBox)m_Controls[array_index];
                tb.Text = initial_value;
                tb.ReadOnly = bReadOnly;
                // With IME disabled, only direct keyboard input is accepted, and MaxLength caps
                // typed text at aMaxLen characters (8 by default).
                tb.ImeMode = ImeMode.Disable;
                tb.MaxLength = aMaxLen;
                tb.TextAlign = HorizontalAlignment.Center;
            }
        }

        // 選択値文字列の生成
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string ret;
            try
            {
                MyTextBox t = (MyTextBox)m_Controls[sub_index_x];
                // Text longer than 8 characters is cut to 8 and written back into the box, for
                // example "ABCDEFGHIJ" becomes "ABCDEFGH". The cut is fixed at 8 whatever aMaxLen
                // was. The 9-character "NO_FOLDER" is exempt so the placeholder survives.
                if (t.Text != "NO_FOLDER" && 8 < t.Text.Length)
                    t.Text = t.Text.Remove(8);
                ret = t.Text;
                // An empty box is reported as the NO_FOLDER placeholder, not as an empty string.
                if (ret == "")
                    ret = "NO_FOLDER";
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingIntegState.GetSettingString():" + e.Message + "\n" + e.TargetSite);
                ret = string.Empty;
            }
            return ret;
        }
    }
    //================================================
    public class CSettingDispUDFTextBox : CSettingDispTextBox
    {
        // 初期値設定コンストラクタ
        public CSettingDispUDFTextBox(string disp_label
                                , string query = null
                                , string query_long = null
                                , string initial_value = null
                                , string[][] sub_index_string = null
                                , CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE
                                , int aMaxLen = 8) : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
            // 表示クラスの生成
            int create_num = 1;
            bool bReadOnly = ((attr & ATTRIUTE.DISP_ONLY) == ATTRIUTE.DISP_ONLY);
            CreateDispTextBoxControl(create_num, initial_value, bReadOnly, aMaxLen);
        }

        // 表示クラスの生成
        public void CreateDispTextBoxControl(int create_num, string initial_value = null, bool bReadOnly = true, int aMaxLen = 8)
        {
            if (create_num > 0)
            {
                // 配列のサイズ設定
                CreateControlArray(create_num);
                int array_index = 0;

                m_Controls[array_index] = new MyTextBox();
                MyTextBox tb = (MyTextBox)m_Controls[array_index];
                tb.Text = initial_value;
                tb.ReadOnly = bReadOnly;
                tb.ImeMode = ImeMode.Disable;
                tb.MaxLength = aMaxLen;
                tb.TextAlign = HorizontalAlignment.Center;
            }
        }

        // 選択値文字列の生成
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string ret;
            try
            {
                MyTextBox t = (MyTextBox)m_Controls[sub_index_x];
                // The text is wrapped in double quotes, for example ABC becomes "ABC". SetValue
                // strips these quotes again on the way in.
                ret = "\"" + t.Text + "\"";
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingIntegState.GetSettingString():" + e.Message + "\n" + e.TargetSite);
                ret = string.Empty;
            }
            return ret;
        }

        // 設定値初期化
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            string[] new_strings = new string[1];
            // Every double quote is removed, not just the outer pair, before the base SetValue
            // puts the text in the box. There is no try block here, so a null or empty array
            // throws to the caller.
            new_strings[0] = setting_strings[0].Replace("\"", "");
            return base.SetValue(sub_index_x, sub_index_y, new_strings, control_enalbe);
        }
    }
    //================================================
    public class CSettingDispUDFUppTextBox : CSettingDispUDFTextBox
    {
        // 初期値設定コンストラクタ
        public CSettingDispUDFUppTextBox(string disp_label
                                , string query = null
                                , string query_long = null
                                , string initial_value = null
                                , string[][] sub_index_string = null
                                , CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE
                                , int aMaxLen = 8) : base(disp_label, query, query_long, initial_value, sub_index_string, attr, aMaxLen)
        {
        }

        // 選択値文字列の生成
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string ret;
            try
            {
                MyTextBox t = (MyTextBox)m_Controls[sub_index_x];
                ret = t.Text;
                // When the current culture's currency decimal separator is a comma, every comma is
                // turned into a period before quoting, for example 1,5 gives "1.5". SetValue is
                // inherited unchanged and does not convert periods back.
                if (CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator == ",")
                {
                    ret = ret.Replace(",", ".");
                }
                ret = "\"" + ret + "\"";
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingIntegState.GetSettingString():" + e.Message + "\n" + e.TargetSite);
                ret = string.Empty;
            }
            return ret;
        }
    }
}
