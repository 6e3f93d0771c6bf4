/*
 * A drop-down for the external-input pattern whose choices depend on the selected :EXT:MODE.
 * SetValue records the last value written from a reply before passing it on. UpdateControl later
 * rebinds the :EXT:PATT box to the list for the current mode: four torque/speed patterns for
 * SINGLE, and one entry each for DUAL and IND. It then restores a selection, using the previous
 * on-screen value when the target's SettingFlag is clear, or the recorded reply value when it is
 * set. Events on the pattern item are muted during the rebuild, and the base UpdateControl always
 * runs last.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace EvnoVia
{
    public class CSettingExternalInPatternList: CSettingListItem
    {
        private string m_strSetValue;
        private int m_chnum = 4;
        public CSettingExternalInPatternList(string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null, string[][] sub_index_string = null,
                                   				ATTRIUTE attr = ATTRIUTE.NONE, string decimal_format_string = "F")
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Kept so that UpdateControl can reapply it after the list is rebuilt; each later call
            // overwrites it.
            m_strSetValue = setting_strings[0];
            return base.SetValue(sub_index_x, sub_index_y, setting_strings, control_enalbe);
        }

        public override bool[] UpdateControl(bool control_enable_req,
                                    bool[] ch_enables, bool[] pre_setting_enables = null)
        {
            CPw6001 pw6001 = (CPw6001)m_CommTarget;
            if (pw6001 != null)
            {
                try
                {
                    //ＰＡＴＴコンボボックス
                    CSettingExternalInPatternList pattSetting;
                    //ＥＸＴＩＮコンボボックス
                    ComboBox extinModecombo;
                    ArrayList setting_list = null;

                    string EXTModeSelect = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXT:MODE")).GetSettingControl(0, 0)).SelectedValue;
                   
                    //ＰＡＴＴコンボボックスを取得
                    pattSetting = (CSettingExternalInPatternList)pw6001.SearchSettingItem(":EXT:PATT");
                    // The box is found by looking up :EXT:PATT on the target, not through this
                    // instance's own controls.
                    extinModecombo = (ComboBox)(pattSetting.GetSettingControl(0, 0));


                    string latest = String.Empty;
                    // The previous selection is read before the list is cleared, because clearing
                    // loses it.
                    if (extinModecombo.SelectedValue != null)
                    {
                        latest = extinModecombo.SelectedValue.ToString();
                    }
                    // 要求コマンドオプションによって強制設定するcbが
                    // 選ばれている場合があるので、一度クリアする
                    bool pre_event_enable = pattSetting.m_ControlEventEnable;

                    //PATTコンボボックスを抑止
                    pattSetting.m_ControlEventEnable = false;

                    extinModecombo.DataSource = null;
                    extinModecombo.Items.Clear();
                    // This restores this instance's flag, while the flag cleared above belongs to
                    // pattSetting. The two are the same object only when this item is the one
                    // registered as :EXT:PATT.
                    m_ControlEventEnable = pre_event_enable;

                    //ＥＸＴＩＮ　ＭＯＤＥに応じて表示を切り替え
                    if (EXTModeSelect == "SINGLE")
                    {
                        setting_list = new ArrayList { new CSettingValue("TSSZ", "       Torque | Speed | Direction | Origin"),
                             new CSettingValue("TSSO","       Torque | Speed | Direction | OFF"),new CSettingValue("TSOZ","       Torque | Speed | OFF | Origin"),
                          new CSettingValue("TSOO","       Torque | Speed | OFF | OFF")};
                    }
                    else if (EXTModeSelect == "DUAL")
                    {
                        setting_list = new ArrayList { new CSettingValue("", "       Torque | Torque | Speed | Speed") };
                    }
                    else if (EXTModeSelect == "IND")
                    {
                        // For any mode other than the three handled here, setting_list stays null
                        // and the box is left without items.
                        setting_list = new ArrayList { new CSettingValue("", "       Frequency | Frequency | Frequency | Frequency") };
                    }
                    //PATTコンボボックスを抑止
                    pattSetting.m_ControlEventEnable = false;
                    extinModecombo.DataSource = setting_list;
                    extinModecombo.DisplayMember = "Label";
                    extinModecombo.ValueMember = "Value";
                    // When SettingFlag is clear, the on-screen value is kept; when it is set, the
                    // value last received through SetValue is applied instead.
                    if (!((CPw6001)m_CommTarget).SettingFlag)
                    {
                        if (!string.IsNullOrWhiteSpace(latest))
                        {
                            // If the old value is not in the new list, no item is selected and the
                            // first entry is chosen instead. For example, going from SINGLE with
                            // TSOO to DUAL selects the single DUAL entry.
                            extinModecombo.SelectedValue = latest;
                            if (extinModecombo.SelectedValue == null)
                            {
                                extinModecombo.SelectedValue = ((CSettingValue)(setting_list[0])).Value;
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(m_strSetValue))
                        {
                            // Applies the recorded reply value to channel 0 of the pattern item.
                            pattSetting.SetComboboxSelectedIndex(0, m_strSetValue);

                            if (extinModecombo.SelectedValue == null)
                            {
                                extinModecombo.SelectedValue = ((CSettingValue)(setting_list[0])).Value;
                            }
                        }
                    }
                    //PATTコンボボックスを抑止解除
                    pattSetting.m_ControlEventEnable = pre_event_enable;
                }
                catch (Exception ex)
                {
                    // Any lookup or cast failure in the rebuild is only logged, and the base
                    // refresh still runs.
                    Console.WriteLine("CSettingExternalInPatternList.UpdateControl():" + ex.Message + "\n" + ex.TargetSite);
                }
            }
            return base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
        }
   }
}
