/*
 * Groups several setting items. Before the base class refreshes them, it rebuilds the
 * external-input pattern list whenever the :EXT:MODE box is set to "IND". It reads the current
 * selections of the :EXTA:FREQ and :EXTB:FREQ boxes and offers a single pattern entry whose label
 * depends on their OFF/ON combination. The rebuild runs with the pattern item's events muted. The
 * base UpdateControl runs afterwards whether or not the rebuild succeeded.
 */
using System;
using System.Windows.Forms;
using System.Collections;


namespace EvnoVia
{
    public class CSettingExternalComplexItemList : CSettingComplexItem
    {
        public CSettingItem[] SettingItems
        {
            get { return m_SettingItems; }
        }
        public int iIncludeSettingNum
        {
            get
            {
                int num = 0;
                if (m_SettingItems != null)
                {
                    // Zero when the item array is null; otherwise it is the number of grouped
                    // items.
                    num = m_SettingItems.GetLength(0);
                }
                return num;
            }
        }
        public CSettingExternalComplexItemList(string disp_label, CSettingItem[] setting_items, ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, setting_items, attr)
        {
        }
        // 各コントロールを登録値に更新
        public override bool[] UpdateControl(bool control_enable_req,
                                           bool[] ch_enables, bool[] presetting_enables = null)
        {
            try
            {
                //ＩＮＤモードの実装 電圧の場合はＶで表示する
                ArrayList setting_list = null;
                // If m_CommTarget is null, the rebuild is skipped. A target of another type makes
                // this cast throw, and the exception is only logged.
                CPw6001 pw6001 = (CPw6001)m_CommTarget;
                if (pw6001 != null)
                {

                    // Only IND mode touches the pattern list. A missing item or control throws
                    // inside the try and is only logged.
                    if (((string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXT:MODE")).GetSettingControl(0, 0)).SelectedValue) == "IND")
                    {
                        CSettingExternalInPatternList PATT = (CSettingExternalInPatternList)pw6001.SearchSettingItem(":EXT:PATT");
                        ComboBox extinModecombo = (ComboBox)(PATT.GetSettingControl(0, 0));
                        // 要求コマンドオプションによって強制設定するcbが
                        // 選ばれている場合があるので、一度クリアする
                        bool pre_event_enable = PATT.m_ControlEventEnable;
                        PATT.m_ControlEventEnable = false;
                        // The data source is detached before clearing, because WinForms does not
                        // allow Items to be changed while a DataSource is set.
                        extinModecombo.DataSource = null;
                        extinModecombo.Items.Clear();

                        string EXTA = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXTA:FREQ")).GetSettingControl(0, 0)).SelectedValue;
                        string EXTB = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXTB:FREQ")).GetSettingControl(0, 0)).SelectedValue;
                        // Any combination outside the first three falls through to the last label,
                        // including values that are neither ON nor OFF. For example, ON and ON
                        // gives STR_MEASITEM_FFFF.
                        if (EXTA == "OFF" && EXTB == "OFF")
                        {
                            setting_list = new ArrayList { new CSettingValue("", "       "+Properties.Resources.STR_MEASITEM_VVFF) };

                        }
                        else if (EXTA == "OFF" && EXTB == "ON")
                        {
                            setting_list = new ArrayList { new CSettingValue("", "       "+Properties.Resources.STR_MEASITEM_VFFF) };

                        }
                        else if (EXTA == "ON" && EXTB == "OFF")
                        {
                            setting_list = new ArrayList { new CSettingValue("", "       "+Properties.Resources.STR_MEASITEM_FVFF) };
                        }
                        else
                        {
                            setting_list = new ArrayList { new CSettingValue("", "       "+Properties.Resources.STR_MEASITEM_FFFF) };
                        }

                        // Events are muted again just before rebinding, because binding a new data
                        // source can fire selection events.
                        PATT.m_ControlEventEnable = false;
                        extinModecombo.DataSource = setting_list;
                        extinModecombo.DisplayMember = "Label";
                        extinModecombo.ValueMember = "Value";
                        // The list has one entry, so a box left without a selection is set to
                        // index 0 and the label always shows.
                        if (extinModecombo.SelectedIndex == -1)
                        {
                            extinModecombo.SelectedIndex = 0;
                        }

                        // Puts back the flag state captured before the list was cleared.
                        PATT.m_ControlEventEnable = pre_event_enable;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CSettingExternalComplexItemList.UpdateControl():" + ex.Message + "\n" + ex.TargetSite);
            }
            // The base refresh runs in every case, after the pattern list has been rebuilt or the
            // rebuild has failed.
            return base.UpdateControl(control_enable_req, ch_enables, presetting_enables);
        }
    }
}
