/*
 * Builds settings data, selection menus and choice lists for the C3390 communication target.
 * CopySaveSetting2MeasHarmParam fills the harmonic parameter object in m_CsvSetting from the
 * enabled harmonic items, and SaveSettingFile_ExtraInfo writes the command strings of
 * m_CsvSetting's measurement and harmonic parameters to the settings file. One CreateMeasItemMenu
 * overload walks every measurement group, item and channel to build menu entries, and three public
 * wrappers call it with different wiring, integration modes and option flags. GetOptInfo parses
 * the option response into per-channel current sensor types and option flags. Several list
 * builders read those results when building ranges, sync sources and loss terms.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace EvnoVia
{
    public partial class C3390 : CCommTarget
    {
        /// <summary>
        /// Rebuilds the harmonic measurement parameters from every enabled channel of every
        /// harmonic item, then adds the order range and the harmonic frequency item. The result is
        /// the object that SaveSettingFile_ExtraInfo later reads through
        /// m_CsvSetting.m_MeasHarmParam.
        /// </summary>
        internal MeasHarmItemParam3390 CopySaveSetting2MeasHarmParam()
        {
            // The method works on the parameter object already held by m_CsvSetting rather than
            // creating a new one, and resets it before refilling it.
            MeasHarmItemParam3390 ret = m_CsvSetting.m_MeasHarmParam;
            try
            {
                ret.reset();
                if (m_MeasItemHarmList != null)
                {
                    int MeasItemNum;
                    int group_num = m_MeasItemHarmList.GetLength(0);
                    CMeasItem3390Harm mi;
                    for (int group_no = 0; group_no < group_num; group_no++)
                    {
                        mi = m_MeasItemHarmList[group_no];
                        MeasItemNum = mi.m_ChNum;
                        for (int ch = 0; ch < MeasItemNum; ch++)
                        {
                            // Disabled channels add nothing. An item whose m_ChNum is zero adds
                            // nothing at all.
                            if (!mi.IsEnable(ch)) continue;

                            mi.RegistMeasHarmItemParam(ret, ch, 0);
                        }
                    }
                    // The order range and the frequency item are applied only when
                    // m_MeasItemHarmList exists. If it is null, the caller gets back only the
                    // reset parameters.
                    ret.SetOrdRange(HarmOrdTmp);
                    // Only element 0 of m_MeasItemHarmFreqList is registered, and always for
                    // channel 0. If that list is null or empty, the exception is caught below,
                    // after the harmonic items and order range have already been registered.
                    CMeasItem3390Harm mi2 = m_MeasItemHarmFreqList[0];
                    int ch2 = 0;
                    mi2.RegistMeasHarmItemParam(ret, ch2, 0);
                }
            }
            catch (System.Exception e)
            {
                // Errors are only written to the console. The caller still receives ret, which may
                // be only partly filled at that point.
                System.Console.WriteLine("C3390.CopySaveSetting2MeasHarmParam: err: {0}", e);
            }
            return ret;
        }

        /// <summary>
        /// 装置情報の保存。
        /// INIファイル記載用
        /// </summary>
        /// <param name="sw">出力先ストリーム</param>
        /// <returns>成否</returns>
        protected override bool SaveSettingFile_ExtraInfo(System.IO.StreamWriter sw)
        {
            // Stays true unless writing throws. The caller cannot tell whether the command strings
            // were empty.
            bool bRet = true;
            try
            {
                {
                    MeasItemParam3390 meas_comm_param = m_CsvSetting.m_MeasParam;
                    string meascommand = meas_comm_param.DataItemCommandStrings;
                    MeasHarmItemParam3390 harm_meas_comm_param = m_CsvSetting.m_MeasHarmParam;
                    string harmcommand = harm_meas_comm_param.DataItemCommandStrings;
                
                    // Each block is a "//" header naming the command, then that command's item
                    // string, then a blank line. The measurement block is always written before
                    // the harmonic block.
                    sw.WriteLine("// :MEAS:ITEM"); 
                    sw.WriteLine(meascommand); 

                    sw.WriteLine(string.Empty);

                    sw.WriteLine("// :MEAS:HARM:ITEM"); 
                    sw.WriteLine(harmcommand); 

                    sw.WriteLine(string.Empty);
                }
            }
            catch (System.Exception e)
            {
                // Errors are logged and the method returns false.
                System.Console.WriteLine("C3390.SeveSetting():" + e.Message + "\n" + e.TargetSite); 
                bRet = false;
            }
            return bRet;
        }

        #region CCommTarget中のMEHOD:SetExtraEventHandlerへの登録
        /// <summary>
        /// Returns eight wiring choices keyed TYPE1 to TYPE8. Each display text is prefixed with
        /// list_padding, so a padding of two spaces makes TYPE4 read "  1P3W , 1P3W ".
        /// </summary>
        protected virtual ArrayList CreateWiringSettingList(string list_padding = "")
        {
            ArrayList ret = new ArrayList()
            {
                new CSettingValue ("TYPE1", (list_padding + "1P2W , 1P2W , 1P2W , 1P2W")),	// 結線TYPE1
				new CSettingValue ("TYPE2", (list_padding + "1P3W , 1P2W , 1P2W ")),			// 結線TYPE2
				new CSettingValue ("TYPE3", (list_padding + "3P3W2M , 1P2W , 1P2W ")),		// 結線TYPE3
				new CSettingValue ("TYPE4", (list_padding + "1P3W , 1P3W ")),					// 結線TYPE4
				new CSettingValue ("TYPE5", (list_padding + "3P3W2M , 1P3W  ")),				// 結線TYPE5
				new CSettingValue ("TYPE6", (list_padding + "3P3W2M , 3P3W2M  ")),			// 結線TYPE6
				new CSettingValue ("TYPE7", (list_padding + "3P3W3M , 1P2W ")),				// 結線TYPE7
				new CSettingValue ("TYPE8", (list_padding + "3P4W , 1P2W ")),					// 結線TYPE8
            };
            return ret;
        }

        /// <summary>
        /// Returns the synchronization source choices: U1 to U4, I1 to I4, DC50ms and DC100ms, each
        /// shown with _list_padding in front.
        /// </summary>
        private ArrayList get_sync_source_list(int index = 0, string _list_padding = "")
        {
            ArrayList ret;
            ret = new ArrayList()
            {
                new CSettingValue ("U1", (_list_padding + "U1")),
				new CSettingValue ("U2", (_list_padding + "U2")),
				new CSettingValue ("U3", (_list_padding + "U3")),
				new CSettingValue ("U4", (_list_padding + "U4")),
				new CSettingValue ("I1", (_list_padding + "I1")),
				new CSettingValue ("I2", (_list_padding + "I2")),
				new CSettingValue ("I3", (_list_padding + "I3")),
				new CSettingValue ("I4", (_list_padding + "I4")),
				new CSettingValue ("DC50ms", (_list_padding + "DC50ms")),
				new CSettingValue ("DC100ms", (_list_padding + "DC100ms")),
            };
            // 2011/12/13 INSERTION BEGIN;
            if (m_OptInfo.HasFlag( OPT_INFO.MOTOR)) ret.Insert(8, new CSettingValue("Ext", _list_padding + "Ext"));
            // 2011/12/13 INSERTION END;
            return ret;
        }

        /// <summary>
        /// Adds menu entries to owner: an optional OFF entry, then one submenu per measurement
        /// group that ends up with at least one entry. The option flags control what is included.
        /// ADD_OFF adds the OFF entry, ADD_HARM includes harmonic groups, and DA_OUTOUT keeps only
        /// items whose DaOutput() is true. selected_event_handler, when given, is attached to every
        /// clickable leaf.
        /// </summary>
        protected ToolStripItemCollection CreateMeasItemMenu(ToolStripItemCollection owner, WIRING wiring, INTEG_MODE[] integ_mode, CREATE_MENU_OPTION option, EventHandler selected_event_handler = null, string target_label = "")
        {
            try
            {
                int group_num = this.GetGroupNum();
                CDispSetting.MEAS_ITEM_LIST_ELEMENT[] _ele;
                // The OFF entry uses -1 for both the target ID and the group, so a handler can
                // tell it apart from a real measurement item.
                if (option.HasFlag(CREATE_MENU_OPTION.ADD_OFF))
                {
                    // OFF を先頭に追加しておく
                    CDispSetting.MEAS_ITEM_LIST_ELEMENT[] roff = { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(-1, -1, 0, 0, 0, 0, 0) };
                    ToolStripMenuItemWithMeasItemInfo mi_off = new ToolStripMenuItemWithMeasItemInfo("OFF", roff, null);
                    owner.Add(mi_off);
                    if (selected_event_handler != null)
                    {
                        mi_off.Click += new System.EventHandler(selected_event_handler);
                    }
                }

                for (int group_no = 0; group_no < group_num; group_no++)
                {
                    int item_num = this.GetGroupItemNum(group_no);
                    if (item_num > 0)
                    {
                        // Harmonic groups are skipped unless ADD_HARM is set.
                        if (IsHarmonicGourp(group_no) && !option.HasFlag(CREATE_MENU_OPTION.ADD_HARM))
                        {}
                        else
                        {
                            ToolStripMenuItem menu_group = new ToolStripMenuItem(GetGroupLabal(group_no));
                            bool is_present = false;
                            for (int item_no = 0; item_no < item_num; item_no++)
                            {
                                CMeasItem3390 mi = (CMeasItem3390)GetMeasItem(group_no, item_no);
                                if (mi != null)
                                {
                                    // Under DA_OUTOUT, items that cannot be sent to the D/A output
                                    // are left out of the menu.
                                    if (option.HasFlag(CREATE_MENU_OPTION.DA_OUTOUT) && !mi.DaOutput())
                                    {}
                                    else
                                    {
                                        _ele = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, group_no, item_no, 0, 0, 0, 0) };
                                        // target_label is joined with ":" and the display label. A
                                        // target_label of "P" and a display label of "U" give
                                        // "P:U", and an empty target_label gives ":U".
                                        string _target_label = (target_label) + ":" + mi.m_DispLabel;
                                        ToolStripMenuItemWithMeasItemInfo wmi = new ToolStripMenuItemWithMeasItemInfo(mi.m_DispLabel, _ele, _target_label);
                                        bool add = false;

                                        // Items without a channel attribute become a single
                                        // clickable entry and skip all wiring and integration
                                        // checks.
                                        if (mi.IsNonChAttr)
                                        {
                                            add = true;
                                            if (selected_event_handler != null)
                                            {
                                                // event handler 登録
                                                wmi.Click += new System.EventHandler(selected_event_handler);
                                            }
                                        }
                                        else
                                        {
                                            for (int ch = 0; ch < mi.m_ChNum; ch++)
                                            {
                                                // The integration mode check runs only for channels
                                                // below the length of m_IntegMode. For higher
                                                // channels this condition passes, and only the
                                                // enable and availability checks apply.
                                                bool integ_setting_or_continue = (ch < this.m_IntegMode.GetLength(0)) ? mi.CheckIntegMode(integ_mode[ch]) : true;
                                                if (mi.IsEnable(ch, wiring, false) && IsAvailableCh(wiring, ch) && integ_setting_or_continue)
                                                {
                                                    string _dispsetting_label = GetMeasItemChLabel(mi, ch, false);
                                                    _ele = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, group_no, item_no, ch, 0, 0, 0) };

                                                    // An item with several channels gets a child entry
                                                    // for each channel that passes. Its own entry only
                                                    // holds that submenu and has no click handler.
                                                    if (mi.m_ChNum > 1)
                                                    {
                                                        string _target_ch_label = GetMeasItemChLabel(ch, false);
                                                        string _target_label_a = (target_label) + ":" + mi.m_DispLabel + _target_ch_label;
                                                        ToolStripMenuItemWithMeasItemInfo chmi = new ToolStripMenuItemWithMeasItemInfo(_dispsetting_label, _ele, _target_label_a);
                                                        wmi.DropDownItems.Add(chmi);
                                                        if (selected_event_handler != null)
                                                        {
                                                            // event handler 登録
                                                            chmi.Click += new System.EventHandler(selected_event_handler);
                                                        }
                                                        add = true;
                                                    }
                                                    else
                                                    {
                                                        // A single-channel item is clicked directly. Its
                                                        // element was built above with channel 0, which is
                                                        // the only channel here.
                                                        if (selected_event_handler != null)
                                                        {
                                                            // event handler 登録
                                                            wmi.Click += new System.EventHandler(selected_event_handler);
                                                        }
                                                        add = true;

                                                    }
                                                }
                                            }
                                        }
                                        // An item is added only if it is channel-free or at least
                                        // one channel passed. An item with every channel filtered
                                        // out disappears.
                                        if (add)
                                        {
                                            menu_group.DropDownItems.Add(wmi);
                                            is_present = true;
                                        }
                                    }
                                }
                            }
                            // Groups with no surviving item are not added, so the menu has no
                            // empty submenus.
                            if (is_present)
                            {
                                owner.Add(menu_group);
                            }
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                // Exceptions are logged, and owner is returned with whatever entries were added
                // before the failure.
                Console.WriteLine("C3390.CreateMeasItemMenu: err: {0}", e);
            }
            return owner;
        }

        /// <summary>
        /// Display item selection menu. It uses the current m_Wiring and m_IntegMode with only
        /// ADD_OFF, so OFF comes first, harmonic groups are left out and no D/A filter applies.
        /// </summary>
        public override ContextMenuStripForDispItemSel CreateMeasItemMenu(EventHandler selected_event_handler = null)
        {
            ContextMenuStripForDispItemSel ret;
            ret = new ContextMenuStripForDispItemSel(this);
            WIRING _wiring = this.m_Wiring;
            INTEG_MODE[] _integ_mode = m_IntegMode;
            CREATE_MENU_OPTION option = CREATE_MENU_OPTION.ADD_OFF;
            CreateMeasItemMenu(ret.Items, _wiring, _integ_mode, option, selected_event_handler);
            return ret;
        }

        /// <summary>
        /// Builds a submenu titled target_label that holds all groups, including harmonic ones,
        /// with no OFF entry. Each entry's target label is prefixed with target_label.
        /// </summary>
        public override ToolStripMenuItem CreateCalcFactorItemMenu(string target_label, EventHandler selected_event_handler = null)
        {
            ToolStripMenuItem ret = new ToolStripMenuItem(target_label);
            WIRING _wiring = this.m_Wiring;
            INTEG_MODE[] _integ_mode = m_IntegMode;
            CREATE_MENU_OPTION option = CREATE_MENU_OPTION.ADD_HARM;
            CreateMeasItemMenu(ret.DropDownItems, _wiring, _integ_mode, option, selected_event_handler, target_label);
            return ret;
        }

        /// <summary>
        /// D/A output item menu. It prefers the wiring and integration modes currently chosen in
        /// the instrument setting controls over the stored values, and keeps only D/A-capable
        /// items, with no click handler and no OFF entry.
        /// </summary>
        protected override ContextMenuStripForDispItemSel CreateDaItemMenu()
        {
            ContextMenuStripForDaItemSel ret;
            ret = new ContextMenuStripForDaItemSel(this);
            WIRING _wiring = this.m_Wiring;
            if (this.m_WiringSetting != null)
            {
                _wiring = GetWiringSetting4InstrumentSetting;
            }
            // A clone is used so that overriding per-channel modes from the setting controls does
            // not change m_IntegMode.
            INTEG_MODE[] _integ_mode = (INTEG_MODE[])m_IntegMode.Clone();
            // 2012/06/16 CHANGE BEGIN; DA出力はインストルメント積算部には既適用
            if (m_IntegModeSetting != null)
            {
                for (int ch = 0; ch < this.m_InputChNum; ch++)
                {
                    // 積算モードリストからの設定が返ると想定
                    string _s = (string)m_IntegModeSetting.GetSettingString(ch, 0);
                    // Every input channel below m_InputChNum is overwritten with the mode
                    // converted from column 0 of its row in the integration mode setting.
                    _integ_mode[ch] = IntegString2Setting(_s);
                }
            }
            // オプションの修正に伴う集計タブの仕様変更につき、MAXDAにつきは通常出力と同一
            CREATE_MENU_OPTION option = CREATE_MENU_OPTION.DA_OUTOUT;
            // 2012/06/16 CHANGE END;
            CreateMeasItemMenu(ret.Items, _wiring, _integ_mode, option);
            return ret;
        }

        /// <summary>
        /// This target gives no separate harmonic item menu: callers always get null.
        /// </summary>
        public override ContextMenuStripForDispItemSel CreateHarmMeasItemMenu(EventHandler selected_event_handler = null)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Parses a comma-separated option response. The first m_InputChNum fields, trimmed, become
        /// the per-channel current sensor types. The field at index 4 selects the option flags:
        /// "9791" gives MOTOR, "9792" gives DA_OUTPUT, "9793" gives both, and anything else gives
        /// NONE.
        /// </summary>
        public override OPT_INFO GetOptInfo(string opt_resp)
        {
            OPT_INFO ret = OPT_INFO.NONE;
            string[] sl = opt_resp.Split(',');
            int le = sl.GetLength(0);
            // The sensor array is reallocated only when it is missing or too short. A longer
            // existing array keeps its extra entries.
            if (m_CurrentSensorFromOpt == null || m_CurrentSensorFromOpt.GetLength(0) < m_InputChNum)
            {
                m_CurrentSensorFromOpt = new string[m_InputChNum];
            }
            for (int i = 0; i < m_InputChNum; i++)
            {
                // A response with fewer fields than input channels fills only the leading
                // channels. The remaining channels keep their earlier values, or null if the array
                // was just allocated.
                if (i >= le) break;
                m_CurrentSensorFromOpt[i] = sl[i].Trim();
            }
            // With five or fewer fields, for example "ACDC20,ACDC20", the flags stay NONE. With
            // "AC2,AC2,AC2,AC2,9792" and four input channels, the sensors are AC2 for each channel
            // and the result is DA_OUTPUT.
            if (le > 4)
            {
                switch (sl[4].Trim())
                {
                    case "9791":
                        ret = OPT_INFO.MOTOR;
                        break;
                    case "9792":
                        ret = OPT_INFO.DA_OUTPUT;
                        break;
                    case "9793":
                        // 2011/12/13 INSERTION BEGIN;
                        ret = OPT_INFO.MOTOR | OPT_INFO.DA_OUTPUT;
                        // 2011/12/13 INSERTION END;
                        break;
                    default:
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the sensor string that GetOptInfo stored for ch. GetOptInfo must have run first,
        /// and ch must be below the array length, or indexing throws.
        /// </summary>
        public override string GetCurrentSensorType(int ch = 0)
        {
            return m_CurrentSensorFromOpt[ch];
        }

        /// <summary>
        /// Converts list_no to VARIABLE_LIST_INDEX and hands index and list_padding to the matching
        /// builder. For CURRENT_RANGE, index is the channel. Any unlisted value returns null.
        /// </summary>
        public override ArrayList GetVariableList(int list_no, int index, string list_padding = "")
        {
            ArrayList ret = null;
            switch ((VARIABLE_LIST_INDEX)list_no)
            {
                case VARIABLE_LIST_INDEX.CURRENT_RANGE:
                    ret = get_current_range_list(index, list_padding);
                    break;
                case VARIABLE_LIST_INDEX.EFF_LOSS_TERM_LIST:
                    ret = get_eff_loss_term_list(index, list_padding);
                    break;
                case VARIABLE_LIST_INDEX.SYNC_SOURCE_LIST:
                    ret = get_sync_source_list(index, list_padding);
                    break;
                case VARIABLE_LIST_INDEX.CH_A_UNIT_LIST:
                    ret = get_motor_a_unit_list(index, list_padding);
                    break;
                case VARIABLE_LIST_INDEX.CH_B_UNIT_LIST:
                    ret = get_motor_b_unit_list(index, list_padding);
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Builds the current range choices for the sensor type of channel ch. Each entry holds the
        /// range in amperes as a decimal, a padded label and the format "F". Entries run from
        /// largest to smallest.
        /// </summary>
        private ArrayList get_current_range_list(int ch, string list_padding = "")
        {
            // The fallback is a single 0 entry, used when the sensor string matches no branch,
            // including when it is null.
            ArrayList ret = new ArrayList() { new CSettingValue(0.0M, (list_padding + "0"), "F") };
            string _current_sensor = this.GetCurrentSensorType(ch);
            // Sensor names are matched exactly and case-sensitively, and several names can share
            // one range set.
            if ((_current_sensor == "ACDC2") || (_current_sensor == "AC2"))
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(2.0M, (list_padding + "2A"), "F"),
                    new CSettingValue(0.8M, (list_padding + "800mA"), "F"),
                    new CSettingValue(0.4M, (list_padding + "400mA"), "F"),
                    new CSettingValue(0.2M, (list_padding + "200mA"), "F"),
                    new CSettingValue(0.08M, (list_padding + "80mA"), "F"),
                    new CSettingValue(0.04M, (list_padding + "40mA"), "F")
                };
            }
            else if ((_current_sensor == "100mV/A") || (_current_sensor == "ACDC20"))
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(20.0M, (list_padding + "20A"), "F"),
                    new CSettingValue(8.0M, (list_padding + "8A"), "F"),
                    new CSettingValue(4.0M, (list_padding + "4A"), "F"),
                    new CSettingValue(2.0M, (list_padding + "2A"), "F"),
                    new CSettingValue(0.8M, (list_padding + "800mA"), "F"),
                    new CSettingValue(0.4M, (list_padding + "400mA"), "F")
                };
            }
            else if (_current_sensor == "AC20")
            {
                // AC20 stops at 2A and gives four ranges (20, 8, 4 and 2 A), where ACDC20 gives
                // six, down to 400mA.
                ret = new ArrayList()
                { 
                    new CSettingValue(20.0M, (list_padding + "20A"), "F"),
                    new CSettingValue(8.0M, (list_padding + "8A"), "F"),
                    new CSettingValue(4.0M, (list_padding + "4A"), "F"),
                    new CSettingValue(2.0M, (list_padding + "2A"), "F"),
                };
            }
            else if ((_current_sensor == "ACDC200") || (_current_sensor == "AC200") || (_current_sensor == "10mV/A"))
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(200.0M, (list_padding + "200A"), "F"),
                    new CSettingValue(80.0M, (list_padding + "80A"), "F"),
                    new CSettingValue(40.0M, (list_padding + "40A"), "F"),
                    new CSettingValue(20.0M, (list_padding + "20A"), "F"),
                    new CSettingValue(8.0M, (list_padding + "8A"), "F"),
                    new CSettingValue(4.0M, (list_padding + "4A"), "F")
                };
            }
            else if ((_current_sensor == "ACDC1k") || (_current_sensor == "AC1k")
                || (_current_sensor == "ACDC1000") || (_current_sensor == "AC1000"))
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(1000.0M, (list_padding + "1kA"), "F"),
                    new CSettingValue(400.0M, (list_padding + "400A"), "F"),
                    new CSettingValue(200.0M, (list_padding + "200A"), "F"),
                    new CSettingValue(100.0M, (list_padding + "100A"), "F"),
                    new CSettingValue(40.0M, (list_padding + "40A"), "F"),
                    new CSettingValue(20.0M, (list_padding + "20A"), "F")
                };
            }
            else if ((_current_sensor == "ACDC2k") || (_current_sensor == "AC2k") 
                || (_current_sensor == "1mV/A")
                || (_current_sensor == "ACDC2000") || (_current_sensor == "AC2000"))
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(2000.0M, (list_padding + "2kA"), "F"),
                    new CSettingValue(800.0M, (list_padding + "800A"), "F"),
                    new CSettingValue(400.0M, (list_padding + "400A"), "F"),
                    new CSettingValue(200.0M, (list_padding + "200A"), "F"),
                    new CSettingValue(80.0M, (list_padding + "80A"), "F"),
                    new CSettingValue(40.0M, (list_padding + "40A"), "F")
                };
            }
            else if ((_current_sensor == "CT7642") || (_current_sensor == "CT7742"))
            {
                // These two sensor types get only three ranges: 2kA, 800A and 400A.
                ret = new ArrayList()
                { 
                    new CSettingValue(2000.0M, (list_padding + "2kA"), "F"),
                    new CSettingValue(800.0M, (list_padding + "800A"), "F"),
                    new CSettingValue(400.0M, (list_padding + "400A"), "F")
                };
            }
            else if ((_current_sensor == "CT7044") || (_current_sensor == "CT7045") || (_current_sensor == "CT7046"))
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(8000.0M, (list_padding + "8kA"), "F"),
                    new CSettingValue(4000.0M, (list_padding + "4kA"), "F"),
                    new CSettingValue(2000.0M, (list_padding + "2kA"), "F"),
                    new CSettingValue(800.0M, (list_padding + "800A"), "F"),
                    new CSettingValue(400.0M, (list_padding + "400A"), "F")
                };
            }
            else if ((_current_sensor == "ACDC5") || (_current_sensor == "AC5")|| (_current_sensor == "1V/A")
                || (_current_sensor == "CT6700") || (_current_sensor == "CT6701") )
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(5.0M, (list_padding + "5A"), "F"),
                    new CSettingValue(2.0M, (list_padding + "2A"), "F"),
                    new CSettingValue(1.0M, (list_padding + "1A"), "F"),
                    new CSettingValue(0.5M, (list_padding + "500mA"), "F"),
                    new CSettingValue(0.2M, (list_padding + "200mA"), "F"),
                    new CSettingValue(0.1M, (list_padding + "100mA"), "F")
                };
            }
            else if ((_current_sensor == "ACDC50") || (_current_sensor == "AC50") || (_current_sensor == "3273") || (_current_sensor == "3276"))
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(50.0M, (list_padding + "50A"), "F"),
                    new CSettingValue(20.0M, (list_padding + "20A"), "F"),
                    new CSettingValue(10.0M, (list_padding + "10A"), "F"),
                    new CSettingValue(5.0M, (list_padding + "5A"), "F"),
                    new CSettingValue(2.0M, (list_padding + "2A"), "F"),
                    new CSettingValue(1.0M, (list_padding + "1A"), "F")
                };
            }
            else if ((_current_sensor == "ACDC500") || (_current_sensor == "AC500") 
                || (_current_sensor == "3274") || (_current_sensor == "3275"))
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(500.0M, (list_padding + "500A"), "F"),
                    new CSettingValue(200.0M, (list_padding + "200A"), "F"),
                    new CSettingValue(100.0M, (list_padding + "100A"), "F"),
                    new CSettingValue(50.0M, (list_padding + "50A"), "F"),
                    new CSettingValue(20.0M, (list_padding + "20A"), "F"),
                    new CSettingValue(10.0M, (list_padding + "10A"), "F")
                };
            }
            else if ((_current_sensor == "ACDC5k") || (_current_sensor == "AC5k"))
            {
                ret = new ArrayList()
                { 
                    new CSettingValue(5000.0M, (list_padding + "5kA"), "F"),
                    new CSettingValue(2000.0M, (list_padding + "2kA"), "F"),
                    new CSettingValue(1000.0M, (list_padding + "1kA"), "F"),
                    new CSettingValue(500.0M, (list_padding + "500A"), "F"),
                    new CSettingValue(200.0M, (list_padding + "200A"), "F"),
                    new CSettingValue(100.0M, (list_padding + "100A"), "F")
                };
            }
            else if (_current_sensor == "100uV/A")
            {
                // The widest set, from 20kA down to 400A.
                ret = new ArrayList()
                { 
                    new CSettingValue(20000.0M, (list_padding + "20kA"), "F"),
                    new CSettingValue(8000.0M, (list_padding + "8kA"), "F"),
                    new CSettingValue(4000.0M, (list_padding + "4kA"), "F"),
                    new CSettingValue(2000.0M, (list_padding + "2kA"), "F"),
                    new CSettingValue(800.0M, (list_padding + "800A"), "F"),
                    new CSettingValue(400.0M, (list_padding + "400A"), "F"),
                };
            }
            // A matched branch replaces the fallback, so the caller gets either a matched set or
            // the single 0 entry.
            return ret;
        }

        /// <summary>
        /// Loss term choices: P1 to P4 always, then combined terms chosen by the integer value of
        /// the instrument's wiring setting, then Pm if the MOTOR option is present. They are always
        /// in the order P1..P4, P12, P34, P123, Pm.
        /// </summary>
        private ArrayList get_eff_loss_term_list(int dummy = 0, string list_padding = "")
        {
            ArrayList ret = new ArrayList()
            { 
                new CSettingValue("P1", (list_padding + "P1")),
                new CSettingValue("P2", (list_padding + "P2")),
                new CSettingValue("P3", (list_padding + "P3")),
                new CSettingValue("P4", (list_padding + "P4")),
            };

            WIRING _wiring = GetWiringSetting4InstrumentSetting;
            // The two range tests overlap. A wiring value that passes both IsRangeIn(1, 5) and
            // IsRangeIn(3, 5) gets both P12 and P34, while one that passes only the first gets
            // just P12.
            if (((int)_wiring).IsRangeIn(1, 5))
                ret.Add(new CSettingValue("P12", (list_padding + "P12")));
            if (((int)_wiring).IsRangeIn(3, 5))
                ret.Add(new CSettingValue("P34", (list_padding + "P34")));
            // P123 depends only on IsRangeIn(6, 7). It is tested separately from the ranges above.
            if (((int)_wiring).IsRangeIn(6, 7))
                ret.Add(new CSettingValue("P123", (list_padding + "P123")));
            // 2011/12/13 INSERTION BEGIN;
            if (m_OptInfo.HasFlag(OPT_INFO.MOTOR)) ret.Add(new CSettingValue("Pm", (list_padding + "Pm")));
            // 2011/12/13 INSERTION END;
            return ret;
        }

        /// <summary>
        /// Unit choices for the first motor channel: voltage and three torque units. When frequency
        /// input is selected, the voltage choice becomes Hz, so the list always has four entries.
        /// </summary>
        private ArrayList get_motor_a_unit_list(int dummy = 0, string list_padding = "")
        {
            ArrayList ret = new ArrayList()
            { 
                new CSettingValue("V", (list_padding + "V")),
                new CSettingValue("MNM", (list_padding + "mN・m")),
                new CSettingValue("NM", (list_padding + "N・m")),
                new CSettingValue("KNM", (list_padding + "kN・m")),
            };
            bool hz_input = false;
            // When there is no frequency setting row, the voltage unit stays.
            if (m_ExtAFreqSetting != null)
            {
                ComboBox cb = (ComboBox)m_ExtAFreqSetting.GetSettingControl(0,0);
                if (cb != null)
                { 
                    // The selection counts as ON only when the combo box's SelectedValue is the
                    // string "ON". A null or other value leaves the list unchanged.
                    hz_input = (string)cb.SelectedValue == "ON";
                }
                if (hz_input)
                {
                    ret[0] = (new CSettingValue("HZ", (list_padding + "Hz")));
                }
            }
            return ret;
        }

        /// <summary>
        /// Unit choices for the second motor channel: V, Hz and r/min.
        /// </summary>
        private ArrayList get_motor_b_unit_list(int dummy = 0, string list_padding = "")
        {
            ArrayList ret = new ArrayList()
            { 
                new CSettingValue("V", (list_padding + "V")),
                new CSettingValue("HZ", (list_padding + "Hz")),
                new CSettingValue("RPM", (list_padding + "r/min")),
            };
            bool pulse_input = false;
            if (m_ExtBPulseSetting != null)
            {
                ComboBox cb = (ComboBox)m_ExtBPulseSetting.GetSettingControl(0,0);
                if (cb != null)
                { 
                    pulse_input = (string)cb.SelectedValue == "ON";
                }
                if (pulse_input)
                {
                    // With pulse input ON, the V entry is removed, leaving Hz and r/min, so
                    // indexes shift down by one compared with the default list.
                    ret.RemoveAt(0);
                }
            }
            return ret;
        }
    }
}
