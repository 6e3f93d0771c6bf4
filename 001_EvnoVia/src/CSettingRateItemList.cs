/*
 * Per-channel drop-downs for a current rate, whose choices depend on each channel's sensor type.
 * The constructor creates a store for recorded reply values, sized to the channel count.
 * UpdateControl goes through the channels. For each one it reads the type box of :CURR{0}:INP,
 * rebinds the matching :CURR{0}:RATE box to one of two fixed lists, and restores either the old
 * selection or the recorded value, depending on the target's SettingFlag. SetValue records each
 * channel's value by column before the base class applies it.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace EvnoVia
{
    public class CSettingRateItemList : CSettingListItem
    {
        private int m_chnum = 0;
        private string[] m_strSetValue;
        public CSettingRateItemList(string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null, string[][] sub_index_string = null,
                                   ATTRIUTE attr = ATTRIUTE.NONE, string decimal_format_string = "F")
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            // The channel count is the length of the first sub-index row, or 1 without sub-index
            // strings; a row of three channel strings gives three slots.
            m_chnum = (m_SubIndexString != null) ? m_SubIndexString[0].GetLength(0) : 1;

            //strSetValueの確保
            m_strSetValue = new string[m_chnum];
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
                    // The lookup uses the template text with {0} left unfilled. One item holds all
                    // channels, and each channel's box is picked by index.
                    CSettingListItem current_input_setting = (CSettingListItem)pw6001.SearchSettingItem(":CURR{0}:INP");
                    //ｃｈ数分処理
                    for (int viewch = 0; viewch < m_chnum; viewch++)
                    {
                        //コンボボックスからＳＥＮＳＯＲタイプを取得
                        ComboBox cb_type = (ComboBox)(current_input_setting.GetSettingControl(viewch, 0));
                        CSettingListItem rate_setting = (CSettingListItem)pw6001.SearchSettingItem(":CURR{0}:RATE");
                        ComboBox cb_rate = (ComboBox)(rate_setting.GetSettingControl(viewch, 0));
                        ArrayList setting_list = null;

                        string latest = null;
                        // The old selection is read before the list is cleared, because clearing
                        // loses it.
                        if (cb_rate.SelectedValue != null)
                        {
                            latest = cb_rate.SelectedValue.ToString();
                        }
                        // 要求コマンドオプションによって強制設定するcbが
                        // 選ばれている場合があるので、一度クリアする
                        bool pre_event_enable = m_ControlEventEnable;
                        // This item's own event flag is muted around the clear and again around
                        // the rebind, then restored to its earlier state.
                        m_ControlEventEnable = false;
                        cb_rate.DataSource = null;
                        cb_rate.Items.Clear();
                        m_ControlEventEnable = pre_event_enable;
                        // The type is matched on the box's trimmed display text; any type other
                        // than "Probe1" gets the second list.
                        if (cb_type.Text.Trim() == "Probe1")
                        {
                            setting_list = new ArrayList {
                        new CSettingValue("2AC","    2AC"), new CSettingValue("2ACDC","    2ACDC"), new CSettingValue("5AC","    5AC"), 
                        new CSettingValue("5ACDC","    5ACDC"), new CSettingValue("20AC","    20AC"), new CSettingValue("20ACDC","    20ACDC"), 
                        new CSettingValue("50AC","    50AC"), new CSettingValue("50ACDC","    50ACDC"), new CSettingValue("200AC","    200AC"), 
                        new CSettingValue("200ACDC","    200ACDC"), new CSettingValue("500AC","    500AC"), new CSettingValue("500ACDC","    500ACDC"), 
                        new CSettingValue("1kAC","    1kAC"), new CSettingValue("1kACDC","    1kACDC"), new CSettingValue("2kAC","    2kAC"), 
                        new CSettingValue("2kACDC","    2kACDC"), new CSettingValue("5kAC","    5kAC"), new CSettingValue("5kACDC","    5kACDC"), 
                        };
                        }
                        else
                        {
                            setting_list = new ArrayList {
                        new CSettingValue("100uV/A","100uV/A"), new CSettingValue("1mV/A","1mV/A"), new CSettingValue("10mV/A","10mV/A"), 
                        new CSettingValue("100mV/A","100mV/A"), new CSettingValue("1V/A","1V/A"), new CSettingValue("3273","3273"), 
                        new CSettingValue("3274","3274"), new CSettingValue("3275","3275"), new CSettingValue("3276","3276"),
                        new CSettingValue("CT6700","CT6700"), new CSettingValue("CT6701","CT6701"), 
                        };
 
                        }
                        m_ControlEventEnable = false;
                        cb_rate.DataSource = setting_list;
                        cb_rate.DisplayMember = "Label";
                        cb_rate.ValueMember = "Value";
                        
                        // When SettingFlag is clear, the on-screen value is kept; when it is set,
                        // the value recorded for this channel by SetValue is applied.
                        if (!((CPw6001)m_CommTarget).SettingFlag)
                        {
                            if (!string.IsNullOrWhiteSpace(latest))
                            {
                                cb_rate.SelectedValue = latest;
                            }
                        }
                        else
                        {
                            // A channel with no recorded value keeps whatever selection the
                            // binding left.
                            if (!string.IsNullOrWhiteSpace(m_strSetValue[viewch]))
                            {
                                rate_setting.SetComboboxSelectedIndex(viewch, m_strSetValue[viewch]);
                            }
                        }

                        // OFであっても、最初の項目を表示
                        if (cb_rate.SelectedValue == null)
                        {
                            // Both lists have entries, so entry 0 always exists as the fallback
                            // when nothing matched.
                            cb_rate.SelectedValue = ((CSettingValue)(setting_list[0])).Value;
                        }
                            m_ControlEventEnable = pre_event_enable;
                     }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("CSettingSourceItemList.UpdateControl():" + ex.Message + "\n" + ex.TargetSite);
                }
            }
            // The base refresh runs after all channels are rebuilt, or after the first failure has
            // been logged.
            return base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
        }

        // 装置へ設定を送る文字列から表示を更新
        // ex. 動作モード設定：⇒　HIGH SPEED
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // sub_index_x is the channel slot and has to be below the count set in the
            // constructor; otherwise this assignment throws before the base class runs.
            m_strSetValue[sub_index_x] = setting_strings[0];

            return base.SetValue(sub_index_x, sub_index_y, setting_strings, control_enalbe);
        }
   }
}
