/*
 * Supplies the C3390-specific behaviour on top of CCommTarget: group labels, measurement item
 * counts, CSV header labels, synchronized-acquisition and integration control over text commands,
 * and the building, download and file loading of the setting pages. Synchronized acquisition runs
 * as SyncStart, then SyncFin_Preprocess, then SyncFin. The shared m_UpdateValueStep field carries
 * SYNC_LOCK between these calls and drops to ERR on a failed send. Integration changes first
 * refresh m_SyncControl and m_IntegState from device queries, then poll until the device reports
 * the requested state. The item fields that BuildSettingItems creates (wiring, CT, VT, current
 * range, sensor type) are the ones that DownloadSetting, LoadSettingFile and the ratio getters
 * read later.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Resources;

namespace EvnoVia
{
    public partial class C3390 : CCommTarget
    {
        /// <summary>
        /// Maps a group index to its localized label by casting it to ITEM_GRP_3390. An index at or
        /// above GetGroupNum(), or one that matches no case, yields an empty string rather than
        /// throwing.
        /// </summary>
        public override string GetGroupLabal(int grp)
        {
            string result =string.Empty;
            if (grp < GetGroupNum())
            {
                switch ((ITEM_GRP_3390)grp)
                {
                    case ITEM_GRP_3390.U:
                        result = Properties.Resources.STR_VOLTAGE;
                        break;
                    case ITEM_GRP_3390.I:
                        result = Properties.Resources.STR_CURRENT;
                        break;
                    case ITEM_GRP_3390.P:
                        result = Properties.Resources.STR_POWER;
                        break;
                    case ITEM_GRP_3390.FREQ:
                        result = Properties.Resources.STR_FREQ;
                        break;
                    case ITEM_GRP_3390.INTEG:
                        result = Properties.Resources.STR_INTEG;
                        break;
                    case ITEM_GRP_3390.EFF:
                        result = Properties.Resources.STR_EFF;
                        break;
                    case ITEM_GRP_3390.OPTION:
                        result = Properties.Resources.STR_OPTION;
                        break;
                    case ITEM_GRP_3390.HARM:
                        result = Properties.Resources.STR_HARMONICS;
                        break;
                    case ITEM_GRP_3390.HARM_FREQ:
                        result = Properties.Resources.STR_HARMONICS_SRC_FREQ;
                        break;
                    case ITEM_GRP_3390.DEG:
                        result = Properties.Resources.STR_PHASE_ANGLE;
                        break;
                }
            }
            return result;
        }

        public override bool IsHarmonicGourp(int meas_item_group)
        {
            // Group index 9 is treated as the harmonics group, and this must stay in step with
            // GetHarmonicGourpNo, which returns the same number.
            return meas_item_group == 9;
        }

        public override int GetHarmonicGourpNo()
        {
            return 9;
        }

        /// <summary>
        /// Counts the items in one row of the jagged m_MeasItems table. A missing table, a missing
        /// row or an index past the end gives 0. A negative index throws IndexOutOfRangeException
        /// inside the try, which is logged, and 0 is returned for it as well.
        /// </summary>
        public override int GetMeasItemNum(int meas_item_group)
        {
            int result = 0;
            try
            {
                if (m_MeasItems != null && meas_item_group < m_MeasItems.GetLength(0) && m_MeasItems[meas_item_group] != null)
                {
                    result = m_MeasItems[meas_item_group].Length;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("3390.GetMeasItemNum: err: {0}", err);
            }
            return result;
        }

        /// <summary>
        /// Builds the CSV header line from the normal response table and then the harmonic table,
        /// in that order, keeping only entries whose use_type has the FILE flag. When
        /// add_target_info is set, m_InformationString plus a space is put before every label, not
        /// just once. Example: information "A" and FILE labels "Urms1" and "Irms1" give "A Urms1",
        /// then the delimiter, then "A Irms1".
        /// </summary>
        public override string GetMeasDataLabelCsvString(bool add_target_info)
        {
            string result = add_target_info ? (m_InformationString + " ") : string.Empty;
            string result2 = string.Empty;

            MEAS_Q_RSP[] sender = m_MeasQRespNorm;
            int num = 0;
            // Each table ends at the first entry with a null or empty label, or at the array end,
            // whichever comes first. The bound check after the increment keeps num inside the
            // array for the next label test.
            while (sender[num].label != null && sender[num].label.Length != 0)
            {
                if ((sender[num].use_type & USE_TYPE.FILE) != USE_TYPE.NONE)
                {
                    // A delimiter goes before every label except the first one written, so the
                    // line has no leading or trailing delimiter.
                    if (result2 != string.Empty)
                    {
                        result2 += GetCsvDelim();
                    }
                    result2 = result2 + result + sender[num].label;
                }

                num++;
                if (num >= sender.GetLength(0))
                {
                    break;
                }
            }

            sender = m_MeasQRespHarm;
            int num2 = 0;
            while (sender[num2].label != null && sender[num2].label.Length != 0)
            {
                if ((sender[num2].use_type & USE_TYPE.FILE) != USE_TYPE.NONE)
                {
                    // Testing Length here has the same effect as the string.Empty comparison in
                    // the first loop, so the first harmonic label gets a delimiter only if a
                    // normal label was already written.
                    if (result2.Length != 0)
                    {
                        result2 += GetCsvDelim();
                    }
                    result2 = result2 + result + sender[num2].label;
                }

                num2++;
                if (num2 >= sender.GetLength(0))
                {
                    break;
                }
            }
            return result2;
        }

        /// <summary>
        /// Reads the sync control role and the sync event with two queries and folds them into one
        /// m_SyncControl value. Line endings are stripped so the replies compare as plain words.
        /// Any unmatched role or event leaves m_SyncControl as it was, and the method returns true
        /// in every case.
        /// </summary>
        public override bool UpdateSyncState()
        {
            bool success = true;

            String cont_str = this.ExecQuery(":SYNC:CONT?").Replace("\r", "").Replace("\n", "");
            String evt_str = this.ExecQuery(":SYNC:EVEN?").Replace("\r", "").Replace("\n", "");
            if (cont_str == "MASTER")
            {
                if (evt_str == "HOLD")
                {
                    m_SyncControl = SYNC_CONT.MASTER_HOLD;
                }
                else if (evt_str == "SAVE")
                {
                    m_SyncControl = SYNC_CONT.MASTER_SAVE;
                }
                else if (evt_str == "COPY")
                {
                    m_SyncControl = SYNC_CONT.MASTER_COPY;
                }
            }
            else if (cont_str == "SLAVE")
            {
                if (evt_str == "HOLD")
                {
                    m_SyncControl = SYNC_CONT.SLAVE_HOLD;
                }
                else if (evt_str == "SAVE")
                {
                    m_SyncControl = SYNC_CONT.SLAVE_SAVE;
                }
                else if (evt_str == "COPY")
                {
                    m_SyncControl = SYNC_CONT.SLAVE_COPY;
                }
            }

            return success;
        }

        /// <summary>
        /// Decides whether SyncStart adds :HOLD ON. With more than one synchronized unit, every
        /// unit except a SLAVE_HOLD slave holds. With a single unit it holds when more than one of
        /// the first six normal query arguments is set or harmonics are on. For example, two
        /// non-empty arguments give true, and so does a single argument with m_HarmOn true.
        /// </summary>
        private bool NeedHold(int SyncNum = 1)
        {
            bool result = false;

            if (SyncNum > 1)
            {
                result = !IsSyncSlave;
            }
            else
            {
                int a_item_num = 0;

                for (int i = 0; i < 6; i++)
                {
                    // Only string.Empty counts as unset, so a null entry differs from it and is
                    // counted as a used item. m_MeasQueryArgNorm needs at least six entries, or
                    // this indexing throws.
                    String k = m_MeasQueryArgNorm[i];
                    if (k != string.Empty)
                    {
                        a_item_num++;
                    }
                }

                result = ((a_item_num > 1) || m_HarmOn);
            }

            return result;
        }

        /// <summary>
        /// Switches the device display to the measurement screen, and SyncNum is not used. The
        /// result is false only when SendCommand reports zero or fewer.
        /// </summary>
        public override bool DataAquisitionStartNotify(int SyncNum = 1)
        {

            bool success = true;

            string query_str = ":DISP:KEY MEAS;";
            if (0 >= SendCommand(query_str))
            {
                success &= false;

                Console.WriteLine("3390.DataRecieveStartNotify Fail!!: result: {0}", success);
            }

            return success;
        }


        //  holdオンはここでやる必要がある.
        public override bool SyncStart(int SyncNum = 1)
        {
            // One send clears status, turns response headers off, optionally sets hold and asks
            // for the event status register, so the reply read below answers *ESR?. A register
            // value other than zero counts as failure.
            bool success = true;

            string holdstr = NeedHold(SyncNum) ? ":HOLD ON;" : string.Empty;

            if (0 >= SendCommand("*CLS;:HEAD OFF;" + holdstr + "*ESR?"))
            {
                success &= false;

                Console.WriteLine("3390.SyncStart Fail!!: result: {0}", success);
            }
            else
            {
                // RecieveResponse(false) reads the reply to the *ESR? that ended the command
                // string just sent.
                string resp = this.RecieveResponse(false);
                int result_num;
                if (NumStringUtility.TryParseIntByInvariantCulture(resp, out result_num))
                {
                    if (result_num != 0)
                    {
                        success &= false;

                        Console.WriteLine("3390.SyncStart Fail!!: result: {0} esr={1}", success, resp);
                    }
                }
                else
                {
                    success &= false;

                    Console.WriteLine("3390.SyncStart Fail!!: result: {0} *ESE? result none", success, resp);
                    // When the reply is not an integer, further replies are read and discarded
                    // until an empty one comes back, so leftover text is not taken as the answer
                    // to a later query.
                    do
                    {
                        resp = this.RecieveResponse(false);
                    } while (resp.Length > 0);
                }
            }

            // SYNC_LOCK is what lets SyncFin_Preprocess and SyncFin send their commands. After a
            // failure here both skip their sends, and SyncFin then sets the step to STANBY.
            m_UpdateValueStep = success ? UPDATE_VALUE_STEP.SYNC_LOCK : UPDATE_VALUE_STEP.ERR;

            return success;
        }


        // 同時の測定処理前
        public override bool SyncFin_Preprocess(int SyncNum = 1)
        {
            // Sends the *TRG trigger only while SyncStart has left the step at SYNC_LOCK. In any
            // other step it does nothing and returns true. A failed send moves the step to ERR,
            // which makes SyncFin skip its :HOLD OFF.
            bool success = true;
            if (m_UpdateValueStep == UPDATE_VALUE_STEP.SYNC_LOCK)
            {
                string query_str = "*TRG";
                if (0 >= SendCommand(query_str))
                {
                    success &= false;

                    Console.WriteLine("3390.SyncFin_Preprocess(slave) Fail!!: result: {0}", success);
                }
            }
            m_UpdateValueStep = success ? m_UpdateValueStep : UPDATE_VALUE_STEP.ERR;

            return success;
        }

        // 拘束を解放.
        public override bool SyncFin()
        {
            // Sends :HOLD OFF whenever the step is still SYNC_LOCK, whether or not SyncStart added
            // :HOLD ON. It then sets the step to STANBY from any starting step, and only a failed
            // send leaves it at ERR, which closes the SyncStart, SyncFin_Preprocess, SyncFin
            // sequence.
            bool success = true;

            if (m_UpdateValueStep == UPDATE_VALUE_STEP.SYNC_LOCK)
            {
                if (0 >= SendCommand(":HOLD OFF"))
                {
                    success &= false;

                    Console.WriteLine("3390.SyncFin Fail!!: result: {0}", success);
                }
 
            }
            m_UpdateValueStep = success ? UPDATE_VALUE_STEP.STANBY : UPDATE_VALUE_STEP.ERR;

            return success;
        }

        /// <summary>
        /// Gives "MASTER_H" or "SLAVE_H" only for the hold event. A master or slave using SAVE or
        /// COPY, or a unit with no role, gives an empty string.
        /// </summary>
        public override string SyncStateString
        {
            get
            {
                string normstr = string.Empty;
                if (IsSyncMaster)
                {
                    normstr = "MASTER_H";
                }
                else if (IsSyncSlave)
                {
                    normstr = "SLAVE_H";
                }
                return normstr;
            }
        }

        /// <summary>
        /// Only the HOLD event counts as master here, so SAVE and COPY masters report false, just
        /// as SAVE and COPY slaves do in IsSyncSlave.
        /// </summary>
        public override bool IsSyncMaster
        {
            get
            {
                return m_SyncControl == SYNC_CONT.MASTER_HOLD;
            }
        }

        public override bool IsSyncSlave
        {
            get
            {
                return m_SyncControl == SYNC_CONT.SLAVE_HOLD;
            }
        }

        /// <summary>
        /// Unlike IsSyncSlave, this matches a slave with any of the three events. SetIntegState
        /// uses it so that no slave sends integration commands.
        /// </summary>
        private bool IsSyncSlaveAll
        {
            get
            {
                return m_SyncControl == SYNC_CONT.SLAVE_HOLD || m_SyncControl == SYNC_CONT.SLAVE_SAVE || m_SyncControl == SYNC_CONT.SLAVE_COPY;
            }
        }

        /// <summary>
        /// Sets m_IntegState from a reply passed in or, when none is given, from a fresh
        /// :INTEG:STAT? query. RUN and WAIT both map to START, STOP maps to STOP, and anything else
        /// maps to RESET. When the status is ERROR and no reply is passed, the null reply also
        /// lands in RESET, and the method returns true in every case.
        /// </summary>
        public override bool UpdateIntegState(String integ_state_resp = null)
        {
            bool success = true;

            if (null == integ_state_resp)
            {
                if (m_Status != CCommTarget.STATUS.ERROR)
                {
                    integ_state_resp = this.ExecQuery(":INTEG:STAT?").Replace("\r", "").Replace("\n", "");
                }
            }

            switch (integ_state_resp)
            {
                case "RUN":
                case "WAIT":
                    m_IntegState = INTEG_STATE.START;
                    break;
                case "STOP":
                    m_IntegState = INTEG_STATE.STOP;
                    break;
                default:
                    m_IntegState = INTEG_STATE.RESET;
                    break;
            }

            return success;
        }

        /// <summary>
        /// Moves integration to the requested state and waits until the device confirms it. A
        /// request that IsEnableIntegState rejects, such as STOP while already stopped, returns
        /// true without sending anything. A slave in any sync event also sends nothing and returns
        /// true.
        /// </summary>
        public override bool SetIntegState(INTEG_STATE integ_state, bool wait_cancel = false)
        {
            bool success = true;
            string stat_str = string.Empty;

            try
            {
                if (!IsEnableIntegState(integ_state))
                {
                    return success;
                }

                // A state outside these three cases leaves stat_str empty, so the command ends in
                // ":INTEG:" with no keyword.
                switch (integ_state)
                {
                    case INTEG_STATE.RESET: stat_str = "RES"; break;
                    case INTEG_STATE.START: stat_str = "STAR"; break;
                    case INTEG_STATE.STOP: stat_str = "STOP"; break;
                }

                String query_str = ":DISP:KEY MEAS; :INTEG:" + stat_str;

                // The sync role is re-read right before the slave check, so a role change made on
                // the device is seen here.
                this.UpdateSyncState();
                // スレーブは何もしない
                if (!IsSyncSlaveAll)
                {
                    if (0 >= this.SendCommand(query_str))
                    {
                        success = false;
                    }
                    else
                    {
                        // After an initial 300 ms pause the state is re-read, then polled every 50
                        // ms for at most 21 more reads, since num runs from 1 to 21 before num >
                        // 20 stops it. That is about 1.35 s of sleep in total, and if the state
                        // still differs the call fails.
                        Thread.Sleep(300);
                        this.UpdateIntegState();

                        int num = 0;
                        while (this.m_IntegState != integ_state)
                        {
                            if (num > 20)
                            {
                                break;
                            }
                            num++;
                            Thread.Sleep(50);
                            Console.WriteLine("C3390.SetIntegState status_update retry!!: result: {0}!={1}", this.m_IntegState, integ_state);
                            this.UpdateIntegState();
                        }

                        if (this.m_IntegState != integ_state)
                        {
                            success = false;
                        }
                        else
                        {
                            // Once START, or the enum's zero value, is confirmed, an extra 850 ms
                            // pause follows unless wait_cancel is set.
                            if (!wait_cancel)
                            {
                                if (integ_state == 0 || integ_state == INTEG_STATE.START)
                                {
                                    Thread.Sleep(850);
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
                success = false;

                Console.WriteLine("C3390.SetIntegState Fail!!: result: {0}", success);
            }
            return success;
        }

        //受けたいステータスに初期化するかどうか.
        private bool IsEnableIntegState(INTEG_STATE changeIntegState) 
        {

            // Refreshes m_IntegState, then returns false for requests that would repeat the
            // current condition: STOP while reset or stopped, or START or the enum's zero value
            // while running. A RESET request is accepted in every state.
            this.UpdateIntegState();
            bool succsess = true;
            switch (m_IntegState)
            {
                //現在Resetかstopならstopにしない.
                case INTEG_STATE.RESET:
                case INTEG_STATE.STOP:
                    if (changeIntegState == INTEG_STATE.STOP)
                    {
                        succsess = false;
                    }
                    break;

                //現在動作中ならスタートしない.
                case INTEG_STATE.START:
                    if (changeIntegState == INTEG_STATE.START || changeIntegState == 0)
                    {
                        succsess = false;
                    }
                    break;
            }
            return succsess;
        }

        public override String GetListPadding()
        {
            return LIST_PADDING;
        }

        /// <summary>
        /// Reads the option list with *OPT? first, so m_OptInfo is current before controls are
        /// rebuilt and the base class downloads settings. SettingFlag stays true for the whole
        /// download. A full download (regular_update false) also rebuilds the controls, fetches the
        /// CSV output parameters and reapplies the wiring from the wiring item's setting string at
        /// (0, 0). A regular update runs only the base download.
        /// </summary>
        public override bool DownloadSetting(int grp = -1, bool regular_update = false)
        {
            String query = this.ExecQuery("*OPT?");
            m_OptInfo = GetOptInfo(query);
            if (!regular_update)
            {
                UpdateSettingControls();
            }
            SettingFlag = true;
            bool success = base.DownloadSetting(grp, regular_update);
            if (success && !regular_update)
            {
                // DownloadCsvSetting runs only if the base download succeeded, and its result
                // replaces success.
                success = DownloadCsvSetting();
                UpdateWiringSetting(m_WiringSetting.GetSettingString(0, 0));
            }
            SettingFlag = false;
            return success;
        }

       /// <summary>
       /// Runs every non-null output query of the normal and harmonic CSV parameter sets and hands
       /// the replies back to each set at the same indexes, so a null query leaves a null reply in
       /// its slot. The connection is opened first if needed. If it is still not open, nothing is
       /// queried and the method returns true. Any exception is logged and gives false.
       /// </summary>
       private bool DownloadCsvSetting()
       {
            bool success = true;
            try
            {
                C3390.MeasItemParam3390 mip = m_CsvSetting.m_MeasParam;
                C3390.MeasHarmItemParam3390 mhip = m_CsvSetting.m_MeasHarmParam;
                String[] mip_arg = mip.DataoutQueryStrings;
                String[] result_mip = new String[mip_arg.GetLength(0)];
                String[] mhip_arg = mhip.DataoutQueryStrings;
                String[] result_mhip = new String[mhip_arg.GetLength(0)];

                Console.WriteLine("C3390.DownloadCsvSetting: Start");
                // Open() is only attempted here, and its outcome is seen solely through m_Opened
                // on the next check.
                if (!m_Opened)
                {
                    //開いていなければOpenします
                    Open();
                }

                if (m_Opened)
                {
                    for (int i = 0; i < mip_arg.GetLength(0); i++)
                    {
                        if (mip_arg[i] != null)
                        {
                            result_mip[i] = ExecQuery(mip_arg[i]);
                        }
                    }
                    mip.SetQueryResponse(result_mip);
                    for (int j = 0; j < mhip_arg.GetLength(0); j++)
                    {
                        if (mhip_arg[j] != null)
                        {
                            result_mhip[j] = ExecQuery(mhip_arg[j]);
                        }
                    }
                    mhip.SetQueryResponse(result_mhip);
                    // HarmOrdTmp is copied after the harmonic replies are applied, so it reflects
                    // the order selection just read from the device.
                    HarmOrdTmp = mhip.m_OrdSel;
                }
            }
            catch (Exception err)
            {
                success = false;
                Console.WriteLine("C3390.DownloadCsvSetting():" + err.Message + "\n" + err.TargetSite?.ToString());
            }
            return success;
        }

        /// <summary>
        /// Loads a settings file line by line, using the encoding from
        /// GetEncodeForFileOutput(false). The first non-blank line must begin with m_SettingTitle,
        /// or a message box is shown and reading stops. Blank lines and lines starting with "//"
        /// are skipped, and every other line is offered to each setting group in order until one
        /// accepts it.
        /// </summary>
        public override bool LoadSettingFile(string file_name)
        {
            bool success = true;
            try
            {
                if (m_SettingItems != null)
                {
                    int setting_num = m_SettingItems.GetLength(0);

                    System.Text.Encoding enc = GetEncodeForFileOutput(false);
                    StreamReader sr;
                    bool not_encord_load = true;

                    C3390.MeasItemParam3390 mip = m_CsvSetting.m_MeasParam;
                    C3390.MeasHarmItemParam3390 mhip = m_CsvSetting.m_MeasHarmParam;

                    using (sr = new StreamReader(file_name, enc))
                    {
                        // IsLoadingSettingFile is set only after the file has opened, and the
                        // finally block clears it in every case.
                        IsLoadingSettingFile = true;
                        while (sr.Peek() >= 0)
                        {
                            String str_line = sr.ReadLine();

                            if (string.IsNullOrWhiteSpace(str_line))
                            {
                                //中身無いからなにもしない
                            }
                            else
                            {
                                if (not_encord_load)
                                {
                                    not_encord_load = false;
                                    // IndexOf(...) == 0 means the line starts with the title. A
                                    // title found later in the line still counts as a mismatch.
                                    if (str_line.IndexOf(m_SettingTitle) == 0)
                                    {
                                        //次の行から取得
                                    }
                                    else
                                    {
                                        MessageBox.Show(Properties.Resources.STR_CANNOT_LOAD_FILE);
                                        break;
                                    }
                                }
                                else if (str_line.IndexOf("//") == 0)
                                {
                                    //コメント行はパス
                                }
                                else
                                {
                                    // After each group that rejects the line, the line is also
                                    // tested against the normal and then the harmonic CSV
                                    // parameter set and, if accepted, split on ';' and applied.
                                    // With several rejecting groups, the same line is applied once
                                    // per rejecting group.
                                    for (int i = 0; i < setting_num; i++)
                                    {
                                        // success is overwritten for every line offered, so the
                                        // return value reflects only the last group tried on the
                                        // last setting line. It stays true when the title check
                                        // stops the load or the file holds only the title.
                                        success = m_SettingItems[i].ReadSettingFromFile(str_line);
                                        if (success)
                                        {
                                            break;
                                        }
                                        if (mip.CheckAcceptableSetting(str_line))
                                        {
                                            String[] values = str_line.Split(';');
                                            mip.SetQueryResponse(values);
                                        }
                                        else if (mhip.CheckAcceptableSetting(str_line))
                                        {
                                            String[] values = str_line.Split(';');
                                            mhip.SetQueryResponse(values);
                                        }
                                    }
                                }
                            }
                           }
                        
                    }
                }


                return success;
            }
            catch (Exception err)
            {
                Console.WriteLine("C3390.LoadSettingFile():" + err.Message + "\n" + err.TargetSite?.ToString());
                return false;
            }
            finally
            {
                // These steps run even when reading throws or stops at a bad title, so the loading
                // flag is always cleared and the sensor type is always normalized.
                IsLoadingSettingFile = false;
                if (m_CurrentSensorTypeSetting != null)
                {
                    this.m_CurrentSensorTypeSetting.NormalizeSensorType();
                }
            }
        }
        
        /// <summary>
        /// Creates the eight setting groups and fills them from the CreateSettingItems_* builders,
        /// and the index in each SetItems call must match the order in the array. m_SettingItems is
        /// cleared first, so the force_renew check never returns early and the items are rebuilt on
        /// every call.
        /// </summary>
        public override void BuildSettingItems(bool force_renew = false)
        {
            m_SettingItems = null;

            if (m_SettingItems != null && !force_renew)
            {
                return;
            }

            string list_padding = LIST_PADDING;
            string list_small_padding = LIST_PADDING_S;

            m_SettingItems = new CSettingItems[]
            {
                new CSettingItems(this, Properties.Resources.STR_SENSOR, 4),
                new CSettingItems(this, Properties.Resources.STR_INPUT_SETTING, 4),
                new CSettingItems(this, Properties.Resources.STR_TAB_CALCULATION, 4),
                new CSettingItems(this, Properties.Resources.STR_TIME_CONTROL, 5),
                new CSettingItems(this, Properties.Resources.STR_IF, 5),
                new CSettingItems(this, Properties.Resources.STR_SYSTEM, 6),
                new CSettingItems(this, Properties.Resources.STR_TAB_MOTOR, 4),
                new CSettingItems(this, Properties.Resources.STR_DA, 4)
            };

            // The wiring list is shared by the groups at indexes 0 and 1, the time-step list by
            // those at 3 and 4, and the sampling-rate list by those at 6 and 7.
            ArrayList a_wiring_list3390 = CreateWiringSettingList("                        ");

            // Each CSettingValue pairs the value sent to the device with a padded display text.
            // Here the two match apart from the padding.
            ArrayList a_timedatasetting = new ArrayList
            {
                new CSettingValue("OFF", list_small_padding + "OFF"),
                new CSettingValue("50ms", list_small_padding + "50ms"),
                new CSettingValue("100ms", list_small_padding + "100ms"),
                new CSettingValue("200ms", list_small_padding + "200ms"),
                new CSettingValue("500ms", list_small_padding + "500ms"),
                new CSettingValue("1s", list_small_padding + "1s"),
                new CSettingValue("5s", list_small_padding + "5s"),
                new CSettingValue("10s", list_small_padding + "10s"),
                new CSettingValue("15s", list_small_padding + "15s"),
                new CSettingValue("30s", list_small_padding + "30s"),
                new CSettingValue("1min", list_small_padding + "1min"),
                new CSettingValue("5min", list_small_padding + "5min"),
                new CSettingValue("10min", list_small_padding + "10min"),
                new CSettingValue("15min", list_small_padding + "15min"),
                new CSettingValue("30min", list_small_padding + "30min"),
                new CSettingValue("60min", list_small_padding + "60min")
            };

            // The device values are upper case, such as "1KHZ", while the display text uses normal
            // unit case, such as "1kHz".
            ArrayList a_samplingratelist = new ArrayList
            {
                new CSettingValue("100HZ", list_padding + "100Hz"),
                new CSettingValue("500HZ", list_padding + "500Hz"),
                new CSettingValue("1KHZ", list_padding + "1kHz"),
                new CSettingValue("5KHZ", list_padding + "5kHz")
            };

            m_SettingItems[0].SetItems(CreateSettingItems_Sensor(a_wiring_list3390, list_padding));
            m_SettingItems[1].SetItems(CreateSettingItems_Input(a_wiring_list3390, list_padding));
            m_SettingItems[2].SetItems(CreateSettingItems_Calc(list_padding));
            m_SettingItems[3].SetItems(CreateSettingItems_TimeCont(a_timedatasetting, list_small_padding));
            m_SettingItems[4].SetItems(CreateSettingItems_IF(a_timedatasetting, list_small_padding));
            m_SettingItems[5].SetItems(CreateSettingItems_System(list_small_padding));
            m_SettingItems[6].SetItems(CreateSettingItems_Motor(a_samplingratelist, list_padding));
            m_SettingItems[7].SetItems(CreateSettingItems_Da(a_samplingratelist, list_padding));
        }

        /// <summary>
        /// Builds the sensor group: a channel label row, a wiring list and the current sensor type
        /// item. arg_names[0] holds the channel numbers "1" to m_InputChNum, which fill the {0}
        /// placeholder in the query templates, so channel 2 gives :CURR2:TYPE.
        /// </summary>
        protected virtual CSettingItem[] CreateSettingItems_Sensor(ArrayList wiring_setting_list, string list_padding = "")
        {
            string[][] arg_names = new string[][]
            {
                new string[m_InputChNum],
            };
            string[] ch_names = new string[m_InputChNum];
            bool[] is_loop = new bool[m_InputChNum];

            for (int i = 0; i < m_InputChNum; i++)
            {
                arg_names[0][i] = (i + 1).ToString();
                ch_names[i] = "CH" + arg_names[0][i];
                is_loop[i] = false;
            }

            // The sensor type item is kept in a field because LoadSettingFile normalizes it after
            // every load.
            m_CurrentSensorTypeSetting = new CSettingSensorInfoItem3390(string.Empty, ":CURR{0}:TYPE", ":CURRENT{0}:TYPE", arg_names, false, CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.LIST_DISABLE | CSettingItem.ATTRIUTE.REGULAR_UPDATE, list_padding);

            return new CSettingItem[]
            {
                new CSettingLabelItem(string.Empty, ch_names), 
                new CSettingListItem(Properties.Resources.STR_WIRING, ":MODE", ":MODE", wiring_setting_list, "TYPE1", null, CSettingItem.ATTRIUTE.LIST_DISABLE | CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"),
                m_CurrentSensorTypeSetting
            };
        }

        /// <summary>
        /// Returns the CT ratio currently shown for a channel by reading the value of its
        /// NumericUpDown control, or 1 when the item or control is missing. A control of any other
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        internal decimal GetCtSettingValue(int ch)
        {
            decimal result = 1m;
            if (m_CtSetting != null)
            {
                NumericUpDown c = (NumericUpDown)this.m_CtSetting.GetSettingControl(ch, 0);
                if (c != null)
                {
                    result = c.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Works like GetCtSettingValue for the VT ratio, with the same fallback of 1.
        /// </summary>
        internal decimal GetVtSettingValue(int ch)
        {
            decimal result = 1m;
            if (m_VtSetting != null)
            {
                NumericUpDown c = (NumericUpDown)this.m_VtSetting.GetSettingControl(ch, 0);
                if (c != null)
                {
                    result = c.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the current range choices for one channel, using the m_CurrentRangeSetting item
        /// that CreateSettingItems_Input assigns.
        /// </summary>
        public void UpdateCurrentRangeList(int ch)
        {
            this.m_CurrentRangeSetting.UpdateList(ch);
        }

        /// <summary>
        /// Builds the input group. Items that other methods reach later are stored in fields before
        /// the array is built: wiring for DownloadSetting, VT and CT ratios for the ratio getters,
        /// current range for UpdateCurrentRangeList, integration mode and harmonic sync source.
        /// Each query template comes in a short and a long form, and per-channel items use
        /// arg_names to fill {0} for each channel.
        /// </summary>
        protected virtual CSettingItem[] CreateSettingItems_Input(ArrayList wiring_setting_list, string list_padding = "")
        {
            string[][] arg_names = new string[][]
            {
                new string[m_InputChNum],
            };
            string[] ch_names = new string[m_InputChNum];
            bool[] is_loop = new bool[m_InputChNum];

            for (int i = 0; i < m_InputChNum; i++)
            {
                arg_names[0][i] = (i + 1).ToString();
                ch_names[i] = "CH" + arg_names[0][i];
                // is_loop stays all false and is passed unchanged to both auto-range check boxes.
                is_loop[i] = false;
            }
            // These two measurement items feed the voltage and current value rows near the end of
            // the group, which are marked REGULAR_UPDATE.
            CMeasItem3390NormUI item3390NormUI = new CMeasItem3390NormUI("Urms", "V", "Urms", CMeasItem3390.CH_ATTR.CH_ATTR_ALL, 0, "U", 0, 1, 1, CMeasItem.OPTION.NONE);
            CMeasItem3390NormUI item3390NormUI2 = new CMeasItem3390NormUI("Irms", "A", "Irms", CMeasItem3390.CH_ATTR.CH_ATTR_ALL, 1, "I", 0, 1, 1, CMeasItem.OPTION.NONE);
            // This wiring item uses the same :MODE command and TYPE1 default as the list in the
            // sensor group but is a separate object, and only this one is kept in m_WiringSetting.
            m_WiringSetting = new CSettingWiring3390(Properties.Resources.STR_WIRING, ":MODE", ":MODE", wiring_setting_list, "TYPE1", null, CSettingItem.ATTRIUTE.LIST_DISABLE | CSettingItem.ATTRIUTE.REFLECT_OTHER, "F");
            m_VtSetting = new CSettingVT3390(Properties.Resources.STR_VT_RATIO, ":SCAL{0}:VT", ":SCALE{0}:VT", 1, arg_names, CSettingItem.ATTRIUTE.CH_DATA);
            m_CtSetting = new CSettingCT3390(Properties.Resources.STR_CT_RATIO, ":SCAL{0}:CT", ":SCALE{0}:CT", 1, arg_names, CSettingItem.ATTRIUTE.CH_DATA);
            m_IntegModeSetting = new CSettingListItem(Properties.Resources.STR_INTEG_MODE, ":INTEG:MODE{0}", ":INTEGRATE:MODE{0}", new ArrayList
                {
                    new CSettingValue("RMS", list_padding + "RMS"),
                    new CSettingValue("DC", list_padding + "DC")
                }, "RMS", arg_names, CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.LIST_DISABLE, "F");
            m_CurrentRangeSetting = new CSettingValiableListItem(Properties.Resources.STR_CURR_RANGE, ":CURR{0}:RANG", ":CURRENT{0}:RANGE", 0, "20", arg_names, CSettingItem.ATTRIUTE.CH_DATA, list_padding, "F2");
            m_HarmSyncSourceSetting = new CSettingValiableListItem(Properties.Resources.STR_HARM_SYNC_SRC, ":HARM:SOUR", ":HARMONIC:SOURCE", 2, "U1", null, CSettingItem.ATTRIUTE.REFLECT_OTHER, list_padding, "F");

            // The voltage range list maps decimal values from 1500 down to 15 to their volt
            // labels, with "600" as the default. Two-column rows are laid out as a label item
            // carrying the column titles, followed by a complex item with the matching controls in
            // the same order.
            return new CSettingItem[]
            {
                new CSettingLabelItem(string.Empty, ch_names), 
                m_WiringSetting,
                new CSettingValiableListItem(Properties.Resources.STR_SYNC_SRC, ":SOUR{0}", ":SOURCE{0}", 2, "U1", arg_names, CSettingItem.ATTRIUTE.CH_DATA, list_padding, "F"), 
                new CSettingCheckBoxItem(Properties.Resources.STR_VOLT_AUTO, ":VOLT{0}:AUTO", ":VOLTAGE{0}:AUTO", is_loop, arg_names, CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.LIST_DISABLE),
                new CSettingListItem(Properties.Resources.STR_VOLT_RANGE, ":VOLT{0}:RANG", ":VOLTAGE{0}:RANGE", new ArrayList
                {
                    new CSettingValue(1500m, list_padding + "1500V", "F"),
                    new CSettingValue(600m, list_padding + "600V", "F"),
                    new CSettingValue(300m, list_padding + "300V", "F"),
                    new CSettingValue(150m, list_padding + "150V", "F"),
                    new CSettingValue(60m, list_padding + "60V", "F"),
                    new CSettingValue(30m, list_padding + "30V", "F"),
                    new CSettingValue(15m, list_padding + "15V", "F")
                }, "600", arg_names, CSettingItem.ATTRIUTE.CH_DATA, "F"),
                new CSettingListItem(Properties.Resources.STR_U_RECTIFIER, ":VOLT{0}:MEAN", ":VOLTAGE{0}:MEAN", new ArrayList
                {
                    new CSettingValue("ON", list_padding + "MEAN"),
                    new CSettingValue("OFF", list_padding + "RMS")
                }, "OFF", arg_names, CSettingItem.ATTRIUTE.CH_DATA, "F"),
                m_VtSetting,
                new CSettingCheckBoxItem(Properties.Resources.STR_CURR_AUTO, ":CURR{0}:AUTO", ":CURRENT{0}:AUTO", is_loop, arg_names, CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.LIST_DISABLE),
                m_CurrentRangeSetting,
                new CSettingListItem(Properties.Resources.STR_I_RECTIFIER, ":CURR{0}:MEAN", ":CURRENT{0}:MEAN", new ArrayList
                {
                    new CSettingValue("ON", list_padding + "MEAN"),
                    new CSettingValue("OFF", list_padding + "RMS")
                }, "OFF", arg_names, CSettingItem.ATTRIUTE.CH_DATA, "F"),
                m_CtSetting,
                new CSettingListItem(Properties.Resources.STR_LPF, ":LPF{0}", ":LPF{0}", new ArrayList
                {
                    new CSettingValue("OFF", list_padding + "OFF"),
                    new CSettingValue("500Hz", list_padding + "500Hz"),
                    new CSettingValue("5kHz", list_padding + "5kHz"),
                    new CSettingValue("100kHz", list_padding + "100kHz")
                }, "OFF", arg_names, CSettingItem.ATTRIUTE.CH_DATA, "F"), 
                m_IntegModeSetting,
                new CSettingListItem(Properties.Resources.STR_FREQ_SOURCE, ":FREQ:SOUR{0}", ":FREQUENCY:SOURCE{0}", new ArrayList
                {
                    new CSettingValue("U", list_padding + "U"),
                    new CSettingValue("I", list_padding + "I")
                }, "U", arg_names, CSettingItem.ATTRIUTE.CH_DATA, "F"),
                new CSettingMeasValueInfoItem(Properties.Resources.STR_VOLTAGE, item3390NormUI, 0, arg_names, CSettingItem.ATTRIUTE.REGULAR_UPDATE),
                new CSettingMeasValueInfoItem(Properties.Resources.STR_CURRENT, item3390NormUI2, 0, arg_names, CSettingItem.ATTRIUTE.REGULAR_UPDATE),
                new CSettingLabelItem(null, null),
                new CSettingLabelItem(null, new string[]
                {
                    Properties.Resources.STR_LOWER_LIMIT_FREQUENCY,Properties.Resources.STR_HARM_SYNC_SRC
                }),
                new CSettingComplexItem(string.Empty, new CSettingItem[]
                {
                    new CSettingListItem(Properties.Resources.STR_LOWER_LIMIT_FREQUENCY, ":FREQ:LOW", ":FREQUENCY:LOWER", new ArrayList
                    {
                        new CSettingValue("0.5Hz", list_padding + "0.5Hz"),
                        new CSettingValue("1Hz", list_padding + "1Hz"),
                        new CSettingValue("2Hz", list_padding + "2Hz"),
                        new CSettingValue("5Hz", list_padding + "5Hz"),
                        new CSettingValue("10Hz", list_padding + "10Hz"),
                        new CSettingValue("20Hz", list_padding + "20Hz")
                    }, "10Hz", null, CSettingItem.ATTRIUTE.NONE, "F"),
                    m_HarmSyncSourceSetting
                }),
                new CSettingLabelItem(null, new string[]
                {
                    Properties.Resources.STR_THD_TYPE,Properties.Resources.STR_DELTA_CONVERSION,Properties.Resources.STR_OPERATION
                }),
                new CSettingComplexItem(string.Empty, new CSettingItem[]
                {
                    new CSettingListItem(Properties.Resources.STR_THD_TYPE, ":HARM:THD", ":HARMONIC:THD", new ArrayList
                    {
                        new CSettingValue("F", list_padding + "THD-F"),
                        new CSettingValue("R", list_padding + "THD-R")
                    }, "F", null, CSettingItem.ATTRIUTE.NONE, "F"),
                    new CSettingListItem(Properties.Resources.STR_DELTA_CONVERSION, ":DELT", ":DELTAY", new ArrayList
                    {
                        new CSettingValue("OFF", list_padding + "OFF"),
                        new CSettingValue("ON", list_padding + "ON")
                    }, "OFF", null, CSettingItem.ATTRIUTE.NONE, "F"),
                    new CSettingListItem(Properties.Resources.STR_OPERATION, ":OPER", ":OPERATION", new ArrayList
                    {
                        new CSettingValue("TYPE1", list_padding + "TYPE1"),
                        new CSettingValue("TYPE2", list_padding + "TYPE2")
                    }, "TYPE1", null, CSettingItem.ATTRIUTE.NONE, "F")
                })
            };
        }
    }
}
