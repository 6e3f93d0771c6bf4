using System;
using System.Collections;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// Per-channel wiring combo boxes. The choices each channel offers depend on the wiring mode
    /// selected in the ":MODE" setting.
    /// </summary>
    public class CSettingWiringDataListItem : CSettingListItem
    {
        private int m_chnum;
        private string[] m_strSetValue;

        public CSettingWiringDataListItem(string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE, string decimal_format_string = "F")
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            // The channel count is the length of the first sub-index row.
            m_chnum = m_SubIndexString[0].GetLength(0);
            m_strSetValue = new string[m_chnum];
        }

        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null)
        {
            CPw6001 pw6001 = (CPw6001)m_CommTarget;
            if (pw6001 != null)
            {
                try
                {
                    CSettingListItem mode = (CSettingListItem)pw6001.SearchSettingItem(":MODE", -1);
                    ComboBox tempCmbMode = (ComboBox)mode.GetSettingControl(0, 0);

                    CPw6001.WIRING wiringMode = pw6001.GetWiringSetting((string)tempCmbMode.SelectedValue);
                    // An unreadable combo selection falls back to the wiring state held by the
                    // instrument object.
                    if (wiringMode == CPw6001.WIRING.NONE)
                    {
                        pw6001.UpdateWiringSetting(null);
                        wiringMode = pw6001.m_Wiring;
                    }

                    for (int ich = 0; ich < m_chnum; ich++)
                    {
                        // Every pass fetches the registered ":WIR{0}" item and fills its combo,
                        // not necessarily this instance's.
                        CSettingWiringDataListItem chItem = (CSettingWiringDataListItem)pw6001.SearchSettingItem(":WIR{0}", -1);
                        ComboBox cmb = (ComboBox)chItem.GetSettingControl(ich, 0);

                        string curVal = null;
                        if (cmb.SelectedValue != null)
                        {
                            curVal = cmb.SelectedValue.ToString();
                        }

                        // Events are held off while the data source is cleared, so that blanking
                        // the list does not look like a user change.
                        bool tempContEv = chItem.m_ControlEventEnable;
                        chItem.m_ControlEventEnable = false;

                        cmb.DataSource = null;
                        cmb.Items.Clear();

                        chItem.m_ControlEventEnable = tempContEv;

                        ArrayList ary = null;

                        if (wiringMode == CPw6001.WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W_1P2W_1P2W)
                        {
                            ary = new ArrayList() { new CSettingValue("1P2W", "    1P2W") };
                        }
                        else if (wiringMode == CPw6001.WIRING.TYPE2_1P3W3P3W2M_1P2W_1P2W_1P2W_1P2W)
                        {
                            // The wiring type names list channel groups in order, e.g. TYPE2 lets
                            // channels 1 and 2 take 1P3W or 3P3W2M and leaves the rest at 1P2W.
                            int chnum = ich+1;
                            if ((chnum == 1) || (chnum == 2))
                            {
                                ary = new ArrayList() { new CSettingValue("1P3W", "    1P3W"), new CSettingValue("3P3W2M", "    3P3W2M") };
                            }
                            else
                            {
                                ary = new ArrayList() { new CSettingValue("1P2W", "    1P2W") };
                            }
                        }
                        else if (wiringMode == CPw6001.WIRING.TYPE3_1P3W3P3W2M_1P2W_1P3W3P3W2M_1P2W)
                        {
                            int chnum = ich + 1;
                            if ((chnum == 1) || (chnum == 2) || (chnum == 4) || (chnum == 5))
                            {
                                ary = new ArrayList() { new CSettingValue("1P3W", "    1P3W"), new CSettingValue("3P3W2M", "    3P3W2M") };
                            }
                            else
                            {
                                ary = new ArrayList() { new CSettingValue("1P2W", "    1P2W") };
                            }
                        }
                        else if (wiringMode == CPw6001.WIRING.TYPE4_1P3W3P3W2M_1P3W3P3W2M_1P3W3P3W2M)
                        {
                            ary = new ArrayList() { new CSettingValue("1P3W", "    1P3W"), new CSettingValue("3P3W2M", "    3P3W2M") };
                        }
                        else if (wiringMode == CPw6001.WIRING.TYPE5_3P3W3M3V3A3P4W_1P2W_1P2W_1P2W)
                        {
                            int chnum = ich + 1;
                            if ((chnum == 1) || (chnum == 2) || (chnum == 3))
                            {
                                ary = new ArrayList() { new CSettingValue("3P3W3M", "    3P3W3M"), new CSettingValue("3V3A", "    3V3A"), new CSettingValue("3P4W", "    3P4W") };
                            }
                            else
                            {
                                ary = new ArrayList() { new CSettingValue("1P2W", "    1P2W") };
                            }
                        }
                        else if (wiringMode == CPw6001.WIRING.TYPE6_3P3W3M3V3A3P4W_1P3W3P3W2M_1P2W)
                        {
                            int chnum = ich + 1;
                            if ((chnum == 1) || (chnum == 2) || (chnum == 3))
                            {
                                ary = new ArrayList() { new CSettingValue("3P3W3M", "    3P3W3M"), new CSettingValue("3V3A", "    3V3A"), new CSettingValue("3P4W", "    3P4W") };
                            }
                            else if ((chnum == 4) || (chnum == 5))
                            {
                                ary = new ArrayList() { new CSettingValue("1P3W", "    1P3W"), new CSettingValue("3P3W2M", "    3P3W2M") };
                            }
                            else
                            {
                                ary = new ArrayList() { new CSettingValue("1P2W", "    1P2W") };
                            }
                        }
                        else if (wiringMode == CPw6001.WIRING.TYPE7_3P3W3M3V3A3P4W_3P3W3M3V3A3P4W)
                        {
                            ary = new ArrayList() { new CSettingValue("3P3W3M", "    3P3W3M"), new CSettingValue("3V3A", "    3V3A"), new CSettingValue("3P4W", "    3P4W") };
                        }

                        // Mode events are held off while the list is rebuilt. They are restored
                        // afterwards to the mode item's own saved flag.
                        bool tempModeEv = mode.m_ControlEventEnable;
                        mode.m_ControlEventEnable = false;

                        cmb.DataSource = ary;
                        cmb.DisplayMember = "Label";
                        cmb.ValueMember = "Value";

                        // Outside a settings load, the user's earlier choice is kept if it is
                        // still offered, or else the first option is chosen.
                        if (((CPw6001)(this.m_CommTarget)).SettingFlag == false)
                        {
                            if ((String.IsNullOrWhiteSpace(curVal) == false))
                            {
                                cmb.SelectedValue = curVal;
                                if (cmb.SelectedValue == null)
                                {
                                    cmb.SelectedValue = ((CSettingValue)ary[0]).Value;
                                }
                            }
                        }
                        else
                        {
                            // During a settings load, the value last stored by SetValue for this
                            // channel wins.
                            if (String.IsNullOrWhiteSpace(m_strSetValue[ich]) == false)
                            {
                                chItem.SetComboboxSelectedIndex(ich, m_strSetValue[ich]);
                                if (cmb.SelectedValue == null)
                                {
                                    cmb.SelectedValue = ((CSettingValue)ary[0]).Value;
                                }
                            }
                        }
                        mode.m_ControlEventEnable = tempModeEv;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("CSettingWiringDataListItem.UpdateControl():" + ex.Message + "\n" + ex.TargetSite);
                }
            }

            return base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
        }

        internal static ArrayList CreateDispComboboxListItemMenu()
        {
            return (new ArrayList() { new CSettingValue("1P2W", "    1P2W")
                                    , new CSettingValue("1P3W", "    1P3W")
                                    , new CSettingValue("3P3W2M", "    3P3W2M")
                                    , new CSettingValue("3P3W3M", "    3P3W3M")
                                    , new CSettingValue("3V3A", "    3V3A")
                                    , new CSettingValue("3P4W", "    3P4W")
            });
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // The value is stored so UpdateControl can restore it when the choice list is rebuilt.
            m_strSetValue[sub_index_x] = setting_strings[0];
            return base.SetValue(sub_index_x, sub_index_y, setting_strings, control_enalbe);
        }    }
}
