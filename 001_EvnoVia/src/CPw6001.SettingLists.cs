using System;
using System.Collections;

namespace EvnoVia
{
    public partial class CPw6001 : CCommTarget
    {
        #region 設定リスト作成
        /// <summary>
        /// Wiring list of ":MODE": TYPE1 to TYPE7, each shown as the wirings of its channel groups
        /// taken from the WIRING names (TYPE2 shows "1P3W3P3W2M, 1P2W, 1P2W, 1P2W, 1P2W").
        /// </summary>
        private ArrayList CreateWiringSettingList(string list_padding)
        {
            ArrayList ret = new ArrayList();
            for (WIRING wiring = WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W_1P2W_1P2W; wiring <= WIRING.TYPE7_3P3W3M3V3A3P4W_3P3W3M3V3A3P4W; wiring++)
            {
                string name = wiring.ToString();
                int sep = name.IndexOf('_');
                ret.Add(new CSettingValue(name.Substring(0, sep), list_padding + name.Substring(sep + 1).Replace("_", ", ")));
            }
            return ret;
        }

        /// <summary>
        /// Synchronization sources: the voltage and current of each input channel, the external
        /// input and DC.
        /// </summary>
        private ArrayList CreateSyncronizedSource(string list_padding)
        {
            ArrayList ret = new ArrayList();
            foreach (string ui in new string[] { "U", "I" })
            {
                for (int ch = 1; ch <= m_InputChNum; ch++)
                {
                    ret.Add(new CSettingValue(ui + ch, list_padding + ui + ch));
                }
            }
            ret.Add(new CSettingValue("Ext", list_padding + "Ext"));
            ret.Add(new CSettingValue("DC", list_padding + "DC"));
            return ret;
        }

        /// <summary>
        /// Terms of the efficiency and loss inputs/outputs: OFF, the power of each channel and of
        /// each channel group (also its fundamental), the motor powers, then the same for the
        /// slave ("slv"), the names that IsEfficiencyItemEnabled judges.
        /// </summary>
        private ArrayList CreateEfficientLossOperation(string list_padding)
        {
            string[] chs = { "1", "2", "3", "4", "5", "6", "12", "34", "45", "56", "123", "456" };
            ArrayList ret = new ArrayList() { new CSettingValue("OFF", list_padding + "OFF") };
            foreach (string slv in new string[] { string.Empty, "slv" })
            {
                foreach (string kind in new string[] { "P", "Pfnd" })
                {
                    foreach (string ch in chs)
                    {
                        ret.Add(new CSettingValue(kind + ch + slv, list_padding + kind + ch + slv));
                    }
                }
                ret.Add(new CSettingValue("Pm1" + slv, list_padding + "Pm1" + slv));
                ret.Add(new CSettingValue("Pm2" + slv, list_padding + "Pm2" + slv));
            }
            return ret;
        }

        /// <summary>
        /// Frequency sources of the slip: the frequency of each input channel (f1 to f6).
        /// </summary>
        private ArrayList CreateSlipList(string list_padding)
        {
            ArrayList ret = new ArrayList();
            for (int ch = 1; ch <= m_InputChNum; ch++)
            {
                ret.Add(new CSettingValue("f" + ch, list_padding + "f" + ch));
            }
            return ret;
        }
        #endregion

        #region PW6001固有設定の取得
        /// <summary>
        /// Queries one setting of the master, or of the slave unit with ":SLAV" in front of the
        /// header (the form of the ":DATA:SLAV" commands). The reply comes back without CR/LF.
        /// </summary>
        private string QueryPw6001Setting(string query, bool master = true)
        {
            return ExecQuery(master ? query : ":SLAV" + query).Trim();
        }

        /// <summary>
        /// Reads the synchronization status (":SYNC:STAT?", Y is OK) into m_SyncStatus.
        /// </summary>
        private void UpdateSyncStatusOK()
        {
            m_SyncStatus = (QueryPw6001Setting(":SYNC:STAT?") == "Y") ? SYNC_STAT.SYNC_STAT_Y : SYNC_STAT.SYNC_STAT_N;
        }

        /// <summary>
        /// Reads the DUAL SENSOR mode (":DUAL?", ON or OFF) of the master or the slave.
        /// </summary>
        private void UpdateDualSensorMode(bool master = true)
        {
            DUALSENSOR mode = (QueryPw6001Setting(":DUAL?", master) == "ON") ? DUALSENSOR.DUALSENSOR_ON : DUALSENSOR.DUALSENSOR_OFF;
            if (master)
            {
                m_DualSensor = mode;
            }
            else
            {
                m_DualSensor_Slave = mode;
            }
        }

        /// <summary>
        /// Reads the integration mode of each channel (":INTEG:MODE{ch}?", RMS or DC).
        /// </summary>
        private void UpdateIntegMode(bool master = true)
        {
            INTEGMODE[] modes = master ? m_IntegMode : m_IntegMode_Slave;
            for (int ch = 0; ch < modes.Length; ch++)
            {
                modes[ch] = (QueryPw6001Setting(":INTEG:MODE" + (ch + 1) + "?", master) == "DC") ? INTEGMODE.DC : INTEGMODE.RMS;
            }
        }

        /// <summary>
        /// Reads the operation mode of the external inputs (":EXT:MODE?", SINGLE/DUAL/IND) and
        /// whether the external input (adapter) is present (":EXT:EXIS?", ON or OFF).
        /// </summary>
        private void UpdateExternalMode(bool master = true)
        {
            EXTMODE mode = (EXTMODE)Enum.Parse(typeof(EXTMODE), QueryPw6001Setting(":EXT:MODE?", master));
            EXTEXIST exist = (QueryPw6001Setting(":EXT:EXIS?", master) == "ON") ? EXTEXIST.EXTEXIST_ON : EXTEXIST.EXTEXIST_OFF;
            if (master)
            {
                m_ExtMode = mode;
                m_ExtExist = exist;
            }
            else
            {
                m_ExtMode_Slave = mode;
                m_ExtExist_Slave = exist;
            }
        }

        /// <summary>
        /// Reads the number of input units (":UNIT?"); for the master also the number of valid
        /// channels (":UNIT:VAL?") that limits the channels shown without DUAL SENSOR.
        /// </summary>
        private void UpdateValidUnitNum(bool master = true)
        {
            int unit_num = NumStringUtility.ParseIntByInvariantCulture(QueryPw6001Setting(":UNIT?", master));
            if (master)
            {
                m_UnitNum = unit_num;
                m_ivalidChnum = NumStringUtility.ParseIntByInvariantCulture(QueryPw6001Setting(":UNIT:VAL?"));
            }
            else
            {
                m_UnitNum_Slave = unit_num;
            }
        }

        /// <summary>
        /// Reads the waveform storage mode and length (":WAVE:MODE?", ":WAVE:SHOT?").
        /// </summary>
        private void UpdateWaveStrageMode()
        {
            m_WaveStrageMode = QueryPw6001Setting(":WAVE:MODE?");
            m_WaveStrageLength = QueryPw6001Setting(":WAVE:SHOT?");
        }

        /// <summary>
        /// Reads the terms of the efficiency inputs/outputs (":CALC{n}:PIN?" / ":CALC{n}:POUT?")
        /// and of the user-defined functions (":UDF{n}:ITEM?"), each a ','-separated list of up to
        /// four items; with use_slave also the slave's efficiency terms.
        /// </summary>
        private void Update_Efficiency_UDF_ItemData(bool use_slave)
        {
            string[][] pins = { m_Pin1, m_Pin2, m_Pin3, m_Pin4 };
            string[][] pouts = { m_Pout1, m_Pout2, m_Pout3, m_Pout4 };
            string[][] pins_slv = { m_Pin1_slv, m_Pin2_slv, m_Pin3_slv, m_Pin4_slv };
            string[][] pouts_slv = { m_Pout1_slv, m_Pout2_slv, m_Pout3_slv, m_Pout4_slv };
            string[][] udfs = { m_UDF1, m_UDF2, m_UDF3, m_UDF4, m_UDF5, m_UDF6, m_UDF7, m_UDF8,
                                m_UDF9, m_UDF10, m_UDF11, m_UDF12, m_UDF13, m_UDF14, m_UDF15, m_UDF16 };
            for (int i = 0; i < pins.Length; i++)
            {
                SetPw6001ItemList(pins[i], QueryPw6001Setting(":CALC" + (i + 1) + ":PIN?"));
                SetPw6001ItemList(pouts[i], QueryPw6001Setting(":CALC" + (i + 1) + ":POUT?"));
                if (use_slave)
                {
                    SetPw6001ItemList(pins_slv[i], QueryPw6001Setting(":CALC" + (i + 1) + ":PIN?", false));
                    SetPw6001ItemList(pouts_slv[i], QueryPw6001Setting(":CALC" + (i + 1) + ":POUT?", false));
                }
            }
            for (int i = 0; i < udfs.Length; i++)
            {
                SetPw6001ItemList(udfs[i], QueryPw6001Setting(":UDF" + (i + 1) + ":ITEM?"));
            }
        }

        /// <summary>
        /// Spreads a ','-separated reply over the item slots; slots past the reply become empty.
        /// </summary>
        private static void SetPw6001ItemList(string[] items, string reply)
        {
            string[] replies = reply.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = (i < replies.Length) ? replies[i].Trim() : string.Empty;
            }
        }
        #endregion

        #region UDF・HOLD設定
        /// <summary>
        /// Turns an item of a UDF reply (the item's command string, e.g. "URMS1") into the label
        /// that the item menus show; text that names no item stays as it is.
        /// </summary>
        internal string ConvertStrReplytoDisp(string reply)
        {
            CSettingValue item = FindUDFItemValue(reply.Trim(), false);
            return (item != null) ? item.Label : reply;
        }

        /// <summary>
        /// Turns the label that the item menus show back into the item's command string; text
        /// that names no item stays as it is.
        /// </summary>
        internal string ConvertStrDisptoReply(string disp)
        {
            CSettingValue item = FindUDFItemValue(disp, true);
            return (item != null) ? item.Value : disp;
        }

        /// <summary>
        /// Searches the measurement items for the command string (by_label false) or the menu
        /// label (by_label true), both made as ToolStripMenuItemWithMeasItemInfo.MakeSettingValue
        /// makes them; case is ignored. Null when no item matches.
        /// </summary>
        private CSettingValue FindUDFItemValue(string text, bool by_label)
        {
            CMeasItem.MEAS_ITEM_TYPE_PURPOSE purpose = CMeasItem.MEAS_ITEM_TYPE_PURPOSE.DISP_SELECT;
            for (int grp = 0; grp < GetGroupNum(); grp++)
            {
                for (int item_no = 0; item_no < GetMeasItemNum(grp); item_no++)
                {
                    CMeasItem meas_item = m_MeasItems[grp][item_no];
                    for (int ch = 0; ch < meas_item.m_ChNum; ch++)
                    {
                        for (int type = 0; type < meas_item.m_DataTypeNum; type++)
                        {
                            string ch_label = (meas_item.m_ChExistAttr != 0x80000000u) ? GetMeasItemChLabel(meas_item, ch, true) : string.Empty;
                            string value = meas_item.MakeMeasQItemStringWithTypePurpose(ch_label, type, purpose);
                            string label = GetMeasItemLabel(new CDispSetting.MEAS_ITEM_LIST_ELEMENT(-1, grp, item_no, ch, type), false, " ", purpose, type == 0);
                            if (string.Compare(by_label ? label : value, text, true) == 0)
                            {
                                return new CSettingValue(value, label);
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Enables or disables the setting controls of every tab (items that are always enabled
        /// keep theirs); HOLD disables them while it is on.
        /// </summary>
        internal void UpdateSettingControlsState(bool enable)
        {
            if (m_SettingItems != null)
            {
                foreach (CSettingItems items in m_SettingItems)
                {
                    items.UpdateAllControls(enable && UpdateConfigableState());
                }
            }
        }
        #endregion
    }
}
