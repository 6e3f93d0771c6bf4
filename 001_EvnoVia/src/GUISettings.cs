using System;
using System.Windows.Forms;

using System.Globalization;


#if WinFormDebug
#endif


namespace EvnoVia
{
    //--------------------------------------------------------------
    //--------------------------------------------------------------
    /// <summary>
    /// IPアドレス（PE3361係数設定部以外では使用しない) 
    /// </summary>
    public class CSettingIpAddr : CSettingItem
    {
        public CSettingIpAddr(string disp_label,
                              string query = null,
                              string query_long = null,
                              int[] initial_values = null,
                              ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, query, query_long, null, null, attr)
        {
            CreateIpAddrControls(initial_values);
        }

        public void CreateIpAddrControls(int[] initial_values = null)
        {
            const int create_num = 4;
            CreateControlArray(create_num);
            for (int i = 0; i < create_num; i++)
            {
                NumericUpDown num_ud = new NumericUpDown();

                num_ud.Maximum = 255;
                num_ud.Minimum = 0;

                num_ud.Value = 0;
                if (initial_values != null && i < initial_values.GetLength(0))
                {
                    num_ud.Value = (decimal)initial_values[i];
                }

                num_ud.TextAlign = HorizontalAlignment.Center;
                num_ud.Dock = DockStyle.Fill;

                m_Controls[i] = num_ud;
            }
        }

        //設定文字列からのパースによる設定
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {   
            bool ret = true;

            try
            {
                String[] ip_segments = setting_strings[0].Split(',');

                int control_num = m_Controls.GetLength(0);

                for (int i = 0; i < control_num; i++)
                {
                    if (ip_segments.GetLength(0) < i + 1)
                    {
                        break;
                    }

                    int val = 0;

                    NumericUpDown num_ud = (NumericUpDown)m_Controls[i];

                    bool ok = NumStringUtility.TryParseIntByInvariantCulture(ip_segments[i], out val, NumberStyles.Integer);

                    if (ok)
                    {
                        num_ud.Value = (decimal)val;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CreateIpAddrControls.SetValue():" + e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }

        public override String GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            String setting_string = string.Empty;

            try
            {
                int control_num = m_Controls.GetLength(0);

                String dot_str = string.Empty;
                for (int i = 0; i < control_num; i++)
                {
                    NumericUpDown num_ud = (NumericUpDown)m_Controls[i];
                    setting_string += dot_str + num_ud.Value.ToString();
                    dot_str = ",";
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }

            return setting_string;
        }

        /// <summary>
        /// 設定文字列の取得
        /// </summary>
        /// <param name="sub_index_x">複数ある設定文字列のインデックス</param>
        /// <returns>設定文字列</returns>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string command_string = string.Empty;

            if (!string.IsNullOrWhiteSpace(m_QueryString)
                && sub_index_x == 0)
            {
                command_string = is_long_format ? m_QueryStringLong : m_QueryString;
            }
            return command_string;
        }

        //本体があるときは本体にDHCP設定の確認をする
        //	変更不可・・・DHCPが有効な時
        //	変更可　 ・・・DHCPが無効な時
        //本体がないときは、変更可
        public override bool[] UpdateControl(
            bool control_enable_req, 
            bool[] ch_enables, 
            bool[] pre_setting_enables = null)
        {
            try
            {
                bool is_enable = true;

                if (m_CommTarget != null)
                {
                    is_enable = !m_CommTarget.DhcpEnable;
                }

                foreach (Control ctrl in this.m_Controls)
                {
                    ctrl.Enabled = is_enable;
                }

                control_enable_req = is_enable;
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingIpAddr.UpdateControl():" + e.Message + "\n" + e.TargetSite);
            }

            return base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
        }
    }

    //--------------------------------------------------------------
    //--------------------------------------------------------------
    public class CSettingGpibIf : CSettingItem
    {
        public CSettingGpibIf(string disp_label,
                               string query = "*OPT",
                                string query_long = null,
                                string initial_value = null,
                                ATTRIUTE attr = ATTRIUTE.NONE,
                                int skip_num = 0)
           : base(disp_label, query, query_long, null, null, attr, skip_num)
        {
            SetTextBox(initial_value);
            m_Skip = (skip_num > 0);
        }

        //文字取得（変更不可）
        private void SetTextBox(string initial_value)
        {
            CreateControlArray(1);
            int index = 0;
            m_Controls[index] = new TextBox();
            TextBox text_box = (TextBox)m_Controls[index];
            text_box.Text = initial_value;
            text_box.TextAlign = HorizontalAlignment.Center;
        }

        /// <summary>
        /// 機能インストール状態の表示・非表示
        /// EvnoVia_Form.Designer->connectionSettingGroupBoxのオプション情報で
        /// MakeMenuList->MakeL1ListInformationItems, MakeOptionCommand, SettingOptionsInfo
        /// ・・・はそのための項目設定
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;

            try
            {
                //本体通信制御：ｵﾌﾟｼｮﾝ考察で使用
                string set_disp = Properties.Resources.STR_NOT_INSTALLED;

                if (m_CommTarget != null)
                {
                    CCommTarget.OPT_INFO opt_info = m_CommTarget.GetOptInfo(setting_strings[0]);
                    if (opt_info.HasFlag(CCommTarget.OPT_INFO.GPIB))
                    {
                        set_disp = Properties.Resources.STR_INSTALLED;
                    }
                }

                ((TextBox)m_Controls[0]).Text = set_disp;
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingGpibIf.SetValue():" + e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }

        //コマンド送信しない
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            return string.Empty;
        }
    }

    //--------------------------------------------------------------
    //--------------------------------------------------------------
    public class CSettingRs232cIf : CSettingItem
    {
        public CSettingRs232cIf(string disp_label,
                               string query = "*OPT",
                                string query_long = null,
                                string initial_value = null,
                                ATTRIUTE attr = ATTRIUTE.NONE,
                                int skip_num = 0)
           : base(disp_label, query, query_long, null, null, attr, skip_num)
        {
            SetTextBox(initial_value);
            m_Skip = (skip_num > 0);
        }

        //文字取得（変更不可）
        private void SetTextBox(string initial_value)
        {
            CreateControlArray(1);
            int index = 0;
            m_Controls[index] = new TextBox();
            TextBox text_box = (TextBox)m_Controls[index];
            text_box.Text = initial_value;
            text_box.TextAlign = HorizontalAlignment.Center;
        }

        /// <summary>
        /// 機能インストール状態の表示・非表示
        /// EvnoVia_Form.Designer->connectionSettingGroupBoxのオプション情報で
        /// MakeMenuList->MakeL1ListInformationItems, MakeOptionCommand, SettingOptionsInfo
        /// ・・・はそのための項目設定
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;

            try
            {
                //本体通信制御：ｵﾌﾟｼｮﾝ考察で使用
                string set_disp = Properties.Resources.STR_NOT_INSTALLED;

                if (m_CommTarget != null)
                {
                    CCommTarget.OPT_INFO opt_info = m_CommTarget.GetOptInfo(setting_strings[0]);
                    if (opt_info.HasFlag(CCommTarget.OPT_INFO.RS232C))
                    {
                        set_disp = Properties.Resources.STR_INSTALLED;
                    }
                }

                ((TextBox)m_Controls[0]).Text = set_disp;
            }
           
            catch (Exception e)
            {
                Console.WriteLine("CSettingRS232cIf.SetValue():" + e.Message + "\n" + e.TargetSite);
            }


            return ret;
        }

        //コマンド送信しない
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            return string.Empty;
        }
    }


    //--------------------------------------------------------------
    //--------------------------------------------------------------
    //D/A出力オプションの設定
    //in
    //【0,MEM3601-03】	;D/A出力オプション+本体制御インタフェースオプション設定なし
    //【1,MEM3601-03】	;D/A出力設定なし
    //【1,MEM3602-03】	;DA±5Vの場合
    //【1,MEM3603-03】	;DA±1Vの場合
    public class CSettingDAoutput : CSettingItem
    {
       public CSettingDAoutput(string disp_label,
                               string query = "*OPT",
                                string query_long = null,
                                string initial_value = null,
                                ATTRIUTE attr = ATTRIUTE.NONE,
                                int skip_num = 0)
           : base(disp_label, query, query_long, null, null, attr, skip_num)
        {
            SetTextBox(initial_value);
            m_Skip = (skip_num > 0);
        }

        //文字取得（変更不可）
        private void SetTextBox(string initial_value)
        {
            CreateControlArray(1);
            int index = 0;
            m_Controls[index] = new TextBox();
            TextBox text_box = (TextBox)m_Controls[index];
            text_box.Text = initial_value;
            text_box.TextAlign = HorizontalAlignment.Center;
        }

        /// <summary>
        /// 機能インストール状態の表示・非表示
        /// EvnoVia_Form.Designer->connectionSettingGroupBoxのオプション情報で
        /// MakeMenuList->MakeL1ListInformationItems, MakeOptionCommand, SettingOptionsInfo
        /// ・・・はそのための項目設定
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;

            try
            {
                //本体通信制御：ｵﾌﾟｼｮﾝ考察で使用
                string set_disp = Properties.Resources.STR_NOT_INSTALLED;

                if (m_CommTarget != null)
                {
                    CCommTarget.OPT_INFO opt_info = m_CommTarget.GetOptInfo(setting_strings[0]);
                    if (opt_info.HasFlag(CCommTarget.OPT_INFO.DA_OUTPUT))
                    {
                        set_disp = Properties.Resources.STR_INSTALLED;
                        m_Skip = false;
                    }
                    else
                    {
                        m_Skip = true;
                    }
                }

                ((TextBox)m_Controls[0]).Text = set_disp;
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingDAoutput.SetValue():" + e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }

        //コマンド送信しない
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            return string.Empty;
        }
    }

    //--------------------------------------------------------------
    //--------------------------------------------------------------
    /// <summary>
    /// GPIBアドレス
    /// </summary>
    public class CSettingGpibAddr : CSettingNumUD
    {
        public CSettingGpibAddr(string disp_label,
                                string query = null,
                                string query_long = null,
                                int initial_value = 0,
                                ATTRIUTE attr = ATTRIUTE.NONE)
          : base(disp_label, query, query_long, (decimal)initial_value, (string[][])null, attr)
        {
        }

        protected override void SetInfoCode()
        {
            m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.GPIB_ADDR_KETA;
            m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.GPIB_ADDR_MAX;
            m_MinCode = CCommTarget.DECIMAL_INFO_CODE.GPIB_ADDR_MIN;
        }
    }
}
