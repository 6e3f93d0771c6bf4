/*
 * A drop-down for one external frequency input, A or B, whose choices depend on the external mode
 * and, for B, also on the selected pattern. UpdateControl acts only when this item's query is
 * :EXTA:FREQ or :EXTB:FREQ. It looks that item up on the target, reads its current selection,
 * rebinds the box to an ON/OFF list that fits the mode, and then restores a selection. SetValue
 * records the last value received so it can be reapplied after the rebuild. When the selection
 * changes, the handler sets the unit of the matching measurement item to V for OFF or Hz for ON,
 * then runs the base handler.
 */
using System;
using System.Collections;
using System.Windows.Forms;
namespace EvnoVia
{
    public class CSettingFrequencyItemList : CSettingListItem
    {
        //EXTGRP
        private int m_igrp;

        //EXTITEMNo(A:4B;5
        private int m_iitemNo;

        //書込み値用ストリング
        private string m_strSetValue = string.Empty;

        /// <summary>
        /// 外部接続制御設定
        /// （OFF、ON）
        /// </summary>
        public CSettingFrequencyItemList(int _igrp, int _iitemNo, string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null, string[][] sub_index_string = null,
                                   ATTRIUTE attr = ATTRIUTE.NONE, string decimal_format_string = "F")
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            // The handler below uses m_igrp and m_iitemNo to find a measurement item. Item number
            // 4 reads the :EXTA:FREQ box and item number 5 reads the :EXTB:FREQ box.
            m_igrp = _igrp;
            m_iitemNo = _iitemNo;
        }

        // 各コントロールを登録値に更新
        public override bool[] UpdateControl(bool control_enable_req,
                                           bool[] ch_enables, bool[] pre_setting_enables = null)
        {
            CPw6001 pw6001 = (CPw6001)m_CommTarget;
            if (pw6001 != null)
            {
                try
                {
                    //外部接続ＩＮ制御設定を取得
                    string EXTModeSelect = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXT:MODE")).GetSettingControl(0, 0)).SelectedValue;
                    //外部接続入力パターン設定を取得（周波数入力で利用）
                    string PattSelect = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXT:PATT")).GetSettingControl(0, 0)).SelectedValue;
                    int ich = 0;
                    ArrayList setting_list = null;
                    CSettingListItem ListItem = null;
                    ComboBox cb;
                    // The branch is chosen by this item's query, compared without regard to case
                    // or outer spaces, so " :exta:freq " counts as input A. A null query throws,
                    // and the exception is logged.
                    string latest = String.Empty;

                    //表示先処理
                    if (m_QueryString.ToUpper().Trim() == ":EXTA:FREQ")
                    {
                        ListItem = (CSettingListItem)pw6001.SearchSettingItem(":EXTA:FREQ");
                        cb = (ComboBox)ListItem.GetSettingControl(ich, 0);
                        setting_list = null;

                        //表示
                        latest = (String)cb.SelectedValue;
                        // 要求コマンドオプションによって強制設定するcbが
                        // 選ばれている場合があるので、一度クリアする
                        bool pre_event_enable = ListItem.m_ControlEventEnable;
                        ListItem.m_ControlEventEnable = false;
                        cb.DataSource = null;
                        cb.Items.Clear();
                        ListItem.m_ControlEventEnable = pre_event_enable;

                        // SINGLE and DUAL offer frequency or analog DC input; IND offers pulse or
                        // analog DC. All three use ON and OFF as the values. Any other mode leaves
                        // setting_list null, so the box is bound to nothing.
                        if (EXTModeSelect == "SINGLE" || EXTModeSelect == "DUAL")
                        {
                            //ＩＮＤモード以外の場合
                            setting_list = new ArrayList {
                            new CSettingValue("ON","       "+Properties.Resources.STR_FREQ_INPUT),
                            new CSettingValue("OFF","       "+Properties.Resources.STR_ANALOGDC_INPUT)};
                        }
                        if (EXTModeSelect == "IND")
                        {
                            //ＩＮＤモードの場合
                            setting_list = new ArrayList {
                            new CSettingValue("ON","       "+Properties.Resources.STR_PULSE_INPUT),
                            new CSettingValue("OFF","       "+Properties.Resources.STR_ANALOGDC_INPUT)};

                        }

                        ListItem.m_ControlEventEnable = false;
                        cb.DataSource = setting_list;
                        cb.DisplayMember = "Label";
                        cb.ValueMember = "Value";
                        // A value recorded by SetValue takes priority over the on-screen one and
                        // is used only once, so later refreshes fall back to the screen value.
                        // This branch does not look at SettingFlag.
                        if (!(String.IsNullOrWhiteSpace(m_strSetValue)))
                        {
                            cb.SelectedValue = m_strSetValue;
                            m_strSetValue = String.Empty;
                        }
                        else if (latest != null)
                        {
                            cb.SelectedValue = latest;
                        }

                        ListItem.m_ControlEventEnable = pre_event_enable;
                    }
                    else if (m_QueryString.ToUpper().Trim() == ":EXTB:FREQ")
                    {
                        ListItem = (CSettingListItem)pw6001.SearchSettingItem(":EXTB:FREQ");
                        cb = (ComboBox)ListItem.GetSettingControl(ich, 0);
                        setting_list = null;

                        latest = (String)cb.SelectedValue;
                        // 要求コマンドオプションによって強制設定するcbが
                        // 選ばれている場合があるので、一度クリアする
                        bool pre_event_enable = ListItem.m_ControlEventEnable;
                        ListItem.m_ControlEventEnable = false;
                        cb.DataSource = null;
                        cb.Items.Clear();
                        ListItem.m_ControlEventEnable = pre_event_enable;
                        // In SINGLE mode, analog DC input is offered only when the pattern is
                        // TSOO. With TSSZ, for example, the only choice left is pulse input with
                        // value ON.
                        if (EXTModeSelect == "SINGLE")
                        {
                             //ＰａｔＴ　ＴＳＯＯ以外の場合ＡＮＡＬＯＧＤＣ　ＩＮＰＵＴは選択禁止
                            if (PattSelect == "TSOO")
                            {
                                setting_list = new ArrayList {
                                new CSettingValue("ON","       "+Properties.Resources.STR_PULSE_INPUT),
                                new CSettingValue("OFF","       "+Properties.Resources.STR_ANALOGDC_INPUT)};
                            }
                            else
                            {
                                setting_list = new ArrayList {
                                new CSettingValue("ON","       "+Properties.Resources.STR_PULSE_INPUT)};                                
                            }
                        }
                        // DUAL and IND build the same pairs as for input A; any other mode leaves
                        // setting_list null.
                        if (EXTModeSelect == "DUAL")
                        {
                            //ＤＵＡＬモードの場合
                            setting_list = new ArrayList {
                            new CSettingValue("ON","       "+Properties.Resources.STR_FREQ_INPUT),
                            new CSettingValue("OFF","       "+Properties.Resources.STR_ANALOGDC_INPUT)};

                        }
                        if (EXTModeSelect == "IND")
                        {
                            //ＩＮＤモードの場合
                            setting_list = new ArrayList {
                            new CSettingValue("ON","       "+Properties.Resources.STR_PULSE_INPUT),
                            new CSettingValue("OFF","       "+Properties.Resources.STR_ANALOGDC_INPUT)};

                        }

                        ListItem.m_ControlEventEnable = false;
                        cb.DataSource = setting_list;
                        cb.DisplayMember = "Label";
                        cb.ValueMember = "Value";
                        // Here SettingFlag picks the source, as in the pattern item, and the
                        // recorded value is not cleared after use, unlike in input A.
                        if (!((CPw6001)m_CommTarget).SettingFlag)
                        {
                            if (!string.IsNullOrWhiteSpace(latest))
                            {
                                cb.SelectedValue = latest;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(m_strSetValue))
                            {
                                ListItem.SetComboboxSelectedIndex(0, m_strSetValue);
                            }

                        }
                        // OFであっても、最初の項目を表示
                        if (cb.SelectedValue == null)
                        {
                            // If nothing matched, the first entry is selected. This happens, for
                            // example, when an old OFF meets a list reduced to ON only. A null
                            // setting_list throws here and is logged.
                            cb.SelectedValue = ((CSettingValue)(setting_list[0])).Value;
                        }
                        ListItem.m_ControlEventEnable = pre_event_enable;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("CSettingFrequencyItemList.UpdateControl():" + ex.Message + "\n" + ex.TargetSite);
                }
            }
            return base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
        }

        // 装置へ設定を送る文字列から表示を更新
        // ex. confirm 応答　⇒　表示値切り替え
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Stored for the next UpdateControl; for input A it is cleared once it has been
            // applied.
            m_strSetValue = setting_strings[0];
            return base.SetValue(sub_index_x, sub_index_y, setting_strings, control_enalbe);
        }
        protected override void cmbbox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CPw6001 pw6001 = (CPw6001)m_CommTarget;
            if (pw6001 != null)
            {
                // With no measurement item for this group and number, the unit stays unchanged.
                CMeasItem MeasItem = pw6001.GetMeasItem(m_igrp, m_iitemNo);
                if (MeasItem != null)
                {
                    string val = string.Empty;
                    // Item numbers other than 4 or 5 leave val empty, so neither unit branch runs.
                    if (m_iitemNo == 4)
                    {
                        val = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXTA:FREQ")).GetSettingControl(0, 0)).SelectedValue;
                    }
                    else if (m_iitemNo == 5)
                    {
                        val = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXTB:FREQ")).GetSettingControl(0, 0)).SelectedValue;
                    }
                    if (val == "OFF")
                    {
                        MeasItem.m_MeasUnit = "V";

                    }
                    else  if(val == "ON")
                    {
                        MeasItem.m_MeasUnit = "Hz";
                    }
                }
            }
            // The base handler runs in every case, after any unit change.
            base.cmbbox_SelectedIndexChanged(sender, e);
        }
    }
}
