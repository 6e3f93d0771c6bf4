/*
 * Adapts the generic communication target to a single-channel 3332 meter by defining its
 * measurement item table, its instrument setting pages and its query-and-parse cycle.
 * SetItemListForDataUpdate turns every output-flagged item into one comma-joined `:MEAS?`
 * argument. At the same time it fills two parallel lists: `m_MeasQRespNorm` holds the column
 * labels and `m_MeasQOutputList` holds the item addresses. UpdateMeasValue sends that query and
 * hands response field i to `m_MeasQOutputList[i]`. It runs only after SyncStart has put
 * `m_UpdateValueStep` into `SYNC_LOCK`, and SyncFin leaves that state again.
 * GetMeasDataLabelCsvString reads the same label array to build CSV headers, so all three must
 * come from the same item-list build.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using EvnoVia.Properties;

namespace EvnoVia
{
    // 3332 特化部
    [Serializable]
    public class C3332 : CCommTarget
    {
        /// <summary>
        /// Holds one label slot per queried value, in query order. It has room for the 14 items
        /// counted by `m_MeasQueryItemNumOnceLimit` plus one more slot, which receives the empty
        /// label that marks the end of the list.
        /// </summary>
        private MEAS_Q_RSP[] m_MeasQRespNorm = new MEAS_Q_RSP[15];
        /// <summary>
        /// Stores the comma-joined item tokens appended after `:MEAS?`. It is rebuilt by
        /// SetItemListForDataUpdate. An empty value makes UpdateMeasValue skip the query.
        /// </summary>
        private string m_MeasQueryArg;
        /// <summary>
        /// Sets the starting value of the countdown that SetItemListForDataUpdate decrements once
        /// for each item it adds to the query.
        /// </summary>
        private const int m_MeasQueryItemNumOnceLimit = 14;

        /// <summary>
        /// Holds one display-setting string per instrument display. SetInstrumentDispSetting and
        /// GetInstrumentDispSetting convert this array to and from a comma-separated form.
        /// </summary>
        private string[] m_InstrumentDispSetting = new string[INSTRUMENT_DISP_NUM];
        private const int INSTRUMENT_DISP_NUM = 4;

        public override Icon TargetIcon
        {
            get
            {
                return Resources.BRILAVEL;
            }
        }

        public override CCommTarget.FUNCTION Func
        {
            get
            {
                return FUNCTION.NONE;
            }
        }

        public override System.Drawing.Image Image
        {
            get
            {
                return Resources.BRILAVEL3332_Image;
            }
        }

        /// <summary>
        /// The parameterless form runs only the initialization with no original. The display items
        /// are therefore always reset to their defaults.
        /// </summary>
        public C3332() 
        {
            Initialize();
        }

        /// <summary>
        /// When an original target is passed, the base constructor receives it first. Initialize
        /// then skips the display reset, so the display lists taken over from the original are
        /// kept.
        /// </summary>
        public C3332(CCommTarget original = null)
            : base(original)
        {
            Initialize(original);
        }

        /// <summary>
        /// Fixes the target at one channel with an empty channel label. It resets the display items
        /// only for a fresh instance, then sets the header string used for setting files.
        /// </summary>
        private void Initialize(CCommTarget orignal = null)
        {
            m_ChNum = 1;
            m_InputChNum = 1;
            // Channel labels are empty, so no channel text is attached to labels or query tokens
            // for this single-channel target.
            m_ChLabelString = new string[1] { "" };
            m_ChLabelStringForQuery = new string[1] { "" };
            if (orignal == null)
            {
                ResetDispItemAll();
            }
            InisializeInstWaveData();

            m_SettingTitle = "// 3332 SettingFile";
        }

        
        /// <summary>
        /// Puts the instrument into the response format the parser depends on. Headers are turned
        /// off, `:TRAN:SEP 0` selects the `;` separator (as in the interface settings page), and
        /// `:TRAN:TERM 1` selects CR+LF. The trailing `*OPC?` makes the instrument return
        /// something, so a blank reply shows that the link did not answer.
        /// </summary>
        public override bool PreSetting()
        {
            bool ret = true;
            m_SpecialMode = 0;
            String exec_query = ":HEAD OFF;:TRAN:SEP 0;:TRAN:TERM 1;:RS232:ANSW OFF;*OPC?";
            String resp = ExecQuery(exec_query);
            // A whitespace-only reply counts as failure, in the same way as no reply at all.
            if ( String.IsNullOrWhiteSpace(resp)) {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Reports the single channel as valid and as having an input, whatever state the
        /// instrument is in.
        /// </summary>
        public override CH_STATUS[] GetChStatus()
        {
            CH_STATUS[] ch_status = new CH_STATUS[m_ChNum];
            try
            {
                ch_status[0] = CH_STATUS.VALID | CH_STATUS.EXIST;

            }
            catch (Exception err)
            {
                System.Console.WriteLine("CPw3335.GetChStatus():" + err.Message + "\n" + err.TargetSite);
            }

            return ch_status;
        }

        /// <summary>
        /// Each inner array is one group, and the groups appear in `ITEM_GRP_333x` order: U, I, P,
        /// INTEG, ETC. The display defaults and the group labels address items by (group, index)
        /// within this table. Reordering entries here therefore moves what those positions point
        /// at.
        /// </summary>
        public override void BuildMeasItemData()
        {
            CMeasItem[][] meas_items = new CMeasItem3332[][] {
                new CMeasItem3332[] {
                    new CMeasItem3332("Uac","V","V",CMeasItem3332.DISP_ATTR.DISP_ALL),
                },
                new CMeasItem3332[] {
                    new CMeasItem3332("Iac","A","A",CMeasItem3332.DISP_ATTR.DISP_ALL),
                    new CMeasItem3332("Ipk","A","IP",CMeasItem3332.DISP_ATTR.DISP_B),
                },
                new CMeasItem3332[] {
                    new CMeasItem3332("Pac","W","W",CMeasItem3332.DISP_ATTR.DISP_ALL),
                    new CMeasItem3332("Sac","VA","VA",CMeasItem3332.DISP_ATTR.DISP_ACD),
                    new CMeasItem3332("Qac","var","VAR",CMeasItem3332.DISP_ATTR.DISP_ACD),
                    new CMeasItem3332("PFac","","PF",CMeasItem3332.DISP_ATTR.DISP_ACD),
                    new CMeasItem3332("DEGac","°","DEG",CMeasItem3332.DISP_ATTR.DISP_CD),
                },
                new CMeasItem3332[] {
                    new CMeasItem3332("IH","Ah","AH",CMeasItem3332.DISP_ATTR.DISP_B),
                    new CMeasItem3332("PWP","Wh","PWH",CMeasItem3332.DISP_ATTR.DISP_BCD),
                    new CMeasItem3332("MWP","Wh","MWH",CMeasItem3332.DISP_ATTR.DISP_CD),
                    new CMeasItem3332("WP","Wh","WH",CMeasItem3332.DISP_ATTR.DISP_BCD),
                    new CMeasItem3332IntegTime("TIME","","TIME",CMeasItem3332.DISP_ATTR.DISP_CD),
                },
                new CMeasItem3332[] {
                    new CMeasItem3332("FREQ","Hz","FREQ",CMeasItem3332.DISP_ATTR.DISP_ACD),
                },
             };
            m_MeasItems = meas_items;
        }

        /// <summary>
        /// Returns the item count of one group. It returns 0 when the table is missing, the group
        /// is past the end or the group entry is null. A negative group passes the upper-bound
        /// test, throws on indexing, and the catch returns 0.
        /// </summary>
        public override int GetMeasItemNum(int meas_item_group)
        {
            int num = 0;
            try
            {
                if ((m_MeasItems != null) && (meas_item_group < m_MeasItems.GetLength(0)) && (m_MeasItems[meas_item_group] != null))
                {
                    num = m_MeasItems[meas_item_group].Length;
                }
            }
            catch (Exception err)
            {
                System.Console.WriteLine("PW3337.GetMeasItemNum: err: {0}", err);
            }
            return num;
        }


        /// <summary>
        /// Supplies numeric limits for the setting editors. The `KETA` codes choose the number of
        /// decimal places from the magnitude in `sub_info`, for example 5 gives 3, 50 gives 2 and
        /// 500 gives 1. Any code without a case returns 0.
        /// </summary>
        public override Decimal GetDecimalInfo(DECIMAL_INFO_CODE info, Decimal sub_info = 0)
        {
            Decimal decimal_info = new Decimal();
            switch (info)
            {
                case DECIMAL_INFO_CODE.VT_KETA:
                    if (sub_info < 10)
                    {
                        decimal_info = 3;
                    }
                    else if (sub_info < 100)
                    {
                        decimal_info = 2;
                    }
                    else
                    {
                        decimal_info = 1;
                    }
                    break;
                case DECIMAL_INFO_CODE.VT_MAX:
                    decimal_info = 9999;
                    break;
                case DECIMAL_INFO_CODE.VT_MIN:
                    // This Decimal constructor uses scale 3, so the value is 1 × 10⁻³, which is
                    // 0.001. The same value is used for the CT minimum below.
                    decimal_info = new Decimal(1,0,0,false,3);
                    break;
                case DECIMAL_INFO_CODE.CT_KETA:
                    if (sub_info < 10)
                    {
                        decimal_info = 3;
                    }
                    else if (sub_info < 100)
                    {
                        decimal_info = 2;
                    }
                    else
                    {
                        decimal_info = 1;
                    }
                    break;
                case DECIMAL_INFO_CODE.CT_MAX:
                    decimal_info = 9999;
                    break;
                case DECIMAL_INFO_CODE.CT_MIN:
                    decimal_info = new Decimal(1, 0, 0, false, 3);
                    break;
                case DECIMAL_INFO_CODE.HARM_ORD_KETA:
                    decimal_info = 0;
                    break;
                case DECIMAL_INFO_CODE.GPIB_ADDR_KETA:
                    decimal_info = 0;
                    break;
                case DECIMAL_INFO_CODE.GPIB_ADDR_MAX:
                    decimal_info = 30;
                    break;
                case DECIMAL_INFO_CODE.GPIB_ADDR_MIN:
                    decimal_info = 0;
                    break;
                case DECIMAL_INFO_CODE.AVER_MAX:
                    decimal_info = 300;
                    break;
                case DECIMAL_INFO_CODE.AVER_MIN:
                    decimal_info = 1;
                    break;
                case DECIMAL_INFO_CODE.INTEG_TIME_H_MAX:
                    decimal_info = 10000;
                    break;
                case DECIMAL_INFO_CODE.DATAOUT_INTERVAL_H_MAX:
                    decimal_info = 100;
                    break;
            }

            return decimal_info;
        }

        /// <summary>
        /// Rebuilds, under the item-table lock, three index-aligned results: the query argument,
        /// the label slots and `m_MeasQOutputList`. `m_CommItemNum` is set in the finally block to
        /// however many items were added before any failure. When the port is closed, or anything
        /// throws, the rebuild is handed back as an update-item-list operation request and the
        /// method returns false.
        /// </summary>
        public override bool SetItemListForDataUpdate()
        {
            bool ret = false;
            int out_item_num = 0;
            String label = String.Empty;
            m_CommItemNum = 0;
            try
            {
                if (m_Opened)
                {
                    lock (m_MeasItems)
                    {
                        int query_item_num_once_count = m_MeasQueryItemNumOnceLimit;
                        ArrayList meas_q_output_list = new ArrayList();

                        base.SetItemListForDataUpdate();
                        // The query argument is cleared before PreSetting runs. If PreSetting
                        // fails, the throw lands in the catch with an empty argument, and
                        // UpdateMeasValue then sends no query.
                        m_MeasQueryArg = String.Empty;
                        //--
                        if (!PreSetting())
                        {
                            throw new Exception(String.Format(":HEAD OFF  Failed!!"));
                        }
                        //--
                        int m_MeasItems_len = m_MeasItems.GetLength(0);
                        for (int grp_no = 0; grp_no < m_MeasItems_len; grp_no++ )
                        {
                            if (m_MeasItems[grp_no] == null) continue;
                            System.Console.WriteLine("3332.SetItemListForDataUpdate: grp={0}", grp_no);

                            // This is an alias of the field. Labels written through it land
                            // directly in `m_MeasQRespNorm`.
                            MEAS_Q_RSP[] meas_q_resp_norm = m_MeasQRespNorm;
                            int m_MeasItems_row_len = m_MeasItems[grp_no].GetLength(0);
                            for (int item_no = 0; item_no < m_MeasItems_row_len; item_no++)
                            {
                                if (m_MeasItems[grp_no][item_no] == null) continue;

                                int tmp_ch_num = m_MeasItems[grp_no][item_no].m_ChNum;
                                // Bit 31 of the channel-exist attribute marks an item that is not
                                // tied to a channel. Such an item gets no channel text and is
                                // emitted once, on the first channel.
                                bool chExistAttrSubstitute = ((m_MeasItems[grp_no][item_no].m_ChExistAttr & 0x80000000u) != 0);

                                for (int ch = 0; ch < tmp_ch_num; ch++)
                                {
                                    bool utilitySw = true;
                                    String chStri = chExistAttrSubstitute ? "" : GetMeasItemChLabel(ch, utilitySw);
                                    // Bit `ch` selects channel `ch`. For example, an attribute of
                                    // `0x1` includes channel 0 only.
                                    bool isBitOn = (m_MeasItems[grp_no][item_no].m_ChExistAttr & (1 << ch)) != 0;

                                    if ((isBitOn) || chExistAttrSubstitute)
                                    {
                                        int item_num_per_ch = m_MeasItems[grp_no][item_no].m_DataTypeNum;
                                        for (int ord_type = 0; ord_type < item_num_per_ch; ord_type++)
                                        {
                                            // Only data types whose output flag is set are
                                            // queried. Each one adds exactly one token, one label
                                            // and one list entry, which keeps all three in step.
                                            if (m_MeasItems[grp_no][item_no].m_ChTypeOrd[ch].GetAttr(ord_type).m_OutputFlag != 0)
                                            {
                                                if (m_MeasQueryArg != String.Empty)
                                                {
                                                    m_MeasQueryArg += ",";
                                                }
                                                // The label is built with the empty `label` string
                                                // in place of channel text, while the query token
                                                // below uses the channel string. The two can
                                                // therefore differ in their channel part.
                                                meas_q_resp_norm[out_item_num].label = m_MeasItems[grp_no][item_no].MakeMeasQItemString(label, ord_type);
                                                meas_q_resp_norm[out_item_num].use_type = USE_TYPE.NONE;
                                                // Tokens are comma-separated in the argument. The
                                                // separator is added before every token except the
                                                // first.
                                                m_MeasQueryArg += m_MeasItems[grp_no][item_no].MakeMeasQItemString(chStri, ord_type);
                                                if (m_MeasItems[grp_no][item_no].GetSaveSetting(ch, ord_type) == CheckState.Checked)
                                                {
                                                    meas_q_resp_norm[out_item_num].use_type |= USE_TYPE.FILE;
                                                }
                                                // A non-empty unit is added in parentheses. For
                                                // example, unit `V` adds `(V)`, and an item with an
                                                // empty unit such as `PFac` gets no suffix.
                                                if ((m_MeasItems[grp_no][item_no].m_MeasUnit != null) && (m_MeasItems[grp_no][item_no].m_MeasUnit.Length > 0))
                                                {
                                                    meas_q_resp_norm[out_item_num].label += "(" + m_MeasItems[grp_no][item_no].m_MeasUnit + ")";
                                                }
                                                out_item_num++;
                                                // The position in this list equals the position of
                                                // the value in the `:MEAS?` reply. UpdateMeasValue
                                                // relies on that when it routes each field.
                                                meas_q_output_list.Add(new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, grp_no, item_no, ch, ord_type));
                                                query_item_num_once_count--;
                                                // The countdown started at
                                                // `m_MeasQueryItemNumOnceLimit`. When it reaches
                                                // zero, the current data-type loop stops.
                                                if (query_item_num_once_count <= 0)
                                                    break;

                                            }
                                        }
                                        // An item without a channel is handled once and then
                                        // leaves the channel loop.
                                        if (chExistAttrSubstitute)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        m_MeasQOutputList = (CDispSetting.MEAS_ITEM_LIST_ELEMENT[])meas_q_output_list.ToArray(typeof(CDispSetting.MEAS_ITEM_LIST_ELEMENT));
                        // The empty label after the last used slot is the end marker that
                        // GetMeasDataLabelCsvString stops at.
                        m_MeasQRespNorm[out_item_num].label = String.Empty;
                        ret = true;
                    }
                }
                else
                {
                    // While the port is closed, the rebuild is deferred as an operation request
                    // instead of being done here.
                    OperationRequest(OPE_REQ.OPEREQ_UPDATE_ITEM_LIST);
                }
            }
            catch (Exception err)
            {
                OperationRequest(OPE_REQ.OPEREQ_UPDATE_ITEM_LIST);
                System.Console.WriteLine("PW3337.SetItemListForDataUpdate: err: {0}", err);
            }
            finally
            {
                // This runs on success and on failure, so the count always matches the number of
                // items actually appended.
                m_CommItemNum = out_item_num;
            }
            return ret;
        }

        /// <summary>
        /// Sends the prepared `:MEAS?` query and writes each reply field into its item. The step
        /// must already be `SYNC_LOCK`, otherwise the status becomes BUSY (unless it is ERROR) and
        /// the call fails. On any exception the timestamp is zeroed and the values are cleared. If
        /// the status is ERROR, each listed item also receives the data-error string.
        /// </summary>
        public override bool UpdateMeasValue(int SyncNum = 1)
        {
            bool ret = true;
            int qitem_num = 0;
            try
            {
                lock (m_MeasItems)
                {
                    string result = string.Empty;
                    string tmp_string = string.Empty;

                    string delim = string.Empty;
                    qitem_num = m_MeasQOutputList.GetLength(0);
                    //--
                    if (m_UpdateValueStep != UPDATE_VALUE_STEP.SYNC_LOCK)
                    {
                        // This refuses to read unless SyncStart has locked the instrument and
                        // SyncFin has not yet released it.
                        System.Console.WriteLine("3332.UpdateMeasValue: update_value status is {0}!!", m_UpdateValueStep);
                        ret = false;
                        if (m_Status != STATUS.ERROR)
                        {
                            m_Status = STATUS.BUSY;
                        }
                        throw new Exception(String.Format("UPDATE_VALUE_STEP_ERR>{0} !!", m_UpdateValueStep));
                    }

                    //---測定時刻の記録
                    m_MeasValueTimeStamp = DateTime.Now;

                    // With an empty argument no query is sent, and `result` stays empty.
                    if (m_MeasQueryArg != String.Empty)
                    {
                        String q_str = ":MEAS? " + m_MeasQueryArg;
                        // The two replacements turn the reply into the parser's format. Commas
                        // inside an item become `:`, then the `;` separators between items become
                        // commas. For example, `1.0,2.0;3.0` becomes `1.0:2.0,3.0`, which later
                        // splits into two fields.
                        tmp_string = ExecQuery(q_str).Replace(",", ":").Replace(";", ",");
                        if (tmp_string.Length <= 0)
                        {
                            ret = false;
                            throw new Exception(String.Format("{0} Failed!!", q_str));
                        }
                        // The CR+LF terminator selected in PreSetting is removed, so it cannot
                        // stick to the last field.
                        tmp_string = tmp_string.Replace("\r", "").Replace("\n", "");
                        tmp_string = tmp_string.Replace(";", ":");
                        result = result + delim + tmp_string;
                        delim = ",";
                    }

                    //--
                    string[] com_ret = result.Split(',');
                    // From here on, the smaller of the reply field count and the output list
                    // length drives the loop.
                    qitem_num = Math.Min(com_ret.GetLength(0), m_MeasQOutputList.GetLength(0));

                    lock (m_MeasDataSync)
                    {
                        // Old values are cleared inside the data lock before new ones are written.
                        // Readers that take the same lock never see a mix of old and new values.
                        ClearMeasItemsValue();
                        for (int item_no = 0; item_no < qitem_num; item_no++)
                        {
                            // Field i belongs to output-list entry i, which names the group and
                            // item that receive the value string.
                            CDispSetting.MEAS_ITEM_LIST_ELEMENT it = m_MeasQOutputList[item_no];
                            (GetMeasItem(it.group, it.item_no) as CMeasItem3332).SetMeasValueString(com_ret[item_no]);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // A zero timestamp marks the stored values as not belonging to any valid
                // measurement.
                m_MeasValueTimeStamp = new DateTime(0);
                ret = false;
                ClearMeasItemsValue();
                // Only when the target is already in ERROR status are the values replaced with the
                // data-error marker for each channel, type and order.
                if (m_Status == STATUS.ERROR)
                {
                    lock (m_MeasDataSync)
                    {
                        for (int item_no = 0; item_no < qitem_num; item_no++)
                        {
                            CDispSetting.MEAS_ITEM_LIST_ELEMENT it = m_MeasQOutputList[item_no];
                            CMeasItem3332 meas_item = (GetMeasItem(it.group, it.item_no) as CMeasItem3332);
                            meas_item.SetMeasValueString(meas_item.DATA_ERR_STRING, it.ch, it.type, it.ord);
                        }
                    }
                }
                System.Console.WriteLine("3332.UpdateMeasValue: err: {0}", err);
            }

            return ret;
        }
        //---
        public override bool SyncStart(int SyncNum = 1)
        {
            // Starts a synchronized read. The command clears status, turns headers off, holds the
            // display and asks for the event status register. A zero register value means success
            // and sets the step to `SYNC_LOCK`. Anything else, including a failed send, sets the
            // step to `ERR`.
            bool ret = true;
            if (SendCommand("*CLS;:HEAD OFF; :HOLD ON; *ESR?")  <= 0 )
            {
                ret = false;
                System.Console.WriteLine("C3332.SyncStart Fail!!: result: {0}", ret);
            }
            else
            {
                String stri = RecieveResponse(false);
                int esr;
                // The register value is parsed with invariant culture. Any non-zero bit, for
                // example a register value of 16, counts as failure.
                if (NumStringUtility.TryParseIntByInvariantCulture(stri, out esr, NumberStyles.Integer)) {
                    if (esr != 0) {
                        ret = false;
                        System.Console.WriteLine("C3332.SyncStart Fail!!: result: {0} esr={1}", ret, stri);
                    }
                } else {
                    // When the reply is not an integer, the remaining responses are read until an
                    // empty one comes back. This stops stale replies from being taken as the
                    // answer to a later query.
                    ret = false;
                    System.Console.WriteLine("C3332.SyncStart Fail!!: result: {0} *ESE? result none", ret, stri);
                    while ( (stri=RecieveResponse(false)).Length >0 );
                }
            }
            // The step decides whether UpdateMeasValue and the SyncFin steps will talk to the
            // instrument.
            m_UpdateValueStep = ret ? UPDATE_VALUE_STEP.SYNC_LOCK : UPDATE_VALUE_STEP.ERR;

            return ret;

        }
        /// <summary>
        /// Sends the trigger only while the step is `SYNC_LOCK`. In any other step nothing is sent,
        /// the step is left unchanged and the result is true. Only a failed send moves the step to
        /// `ERR`.
        /// </summary>
        public override bool SyncFin_Preprocess(int SyncNum = 1)
        {
            bool ret = true;

            if (
                (m_UpdateValueStep == UPDATE_VALUE_STEP.SYNC_LOCK) &&
                (SendCommand("*TRG") <= 0) 
               )
            {
                ret = false;
                System.Console.WriteLine("C3332.SyncFin_Preprocess(slave) Fail!!: result: {0}", ret);
            }
            m_UpdateValueStep = ret ? m_UpdateValueStep : UPDATE_VALUE_STEP.ERR;

            return ret;
        }
        //---
        public override bool SyncFin()
        {
            // The hold is released only while the step is `SYNC_LOCK`. A successful call always
            // ends in `IDLE`, even if the step was `ERR` before, while a failed send ends in
            // `ERR`.
            bool ret = true;
            if (
                (m_UpdateValueStep == UPDATE_VALUE_STEP.SYNC_LOCK)  &&
                (SendCommand(":HOLD OFF") <= 0) 
               )
            {
                ret = false;
                System.Console.WriteLine("C3332.SyncFin Fail!!: result: {0}", ret);
            }
            m_UpdateValueStep = ret ? UPDATE_VALUE_STEP.STANBY : UPDATE_VALUE_STEP.ERR;

            return ret;
        }

        /// <summary>
        /// Only displays 0 and 1 have defaults. Any other display number is ignored.
        /// </summary>
        public override void ResetDispItem(int disp)
        {
            switch(disp) {
                case 0:
                    ResetDispItem0(disp);
                    break;
                case 1:
                    ResetDispItem1(disp);
                    break;
            }
        }

        /// <summary>
        /// Fills the display list with the fourteen items in table order, each given as (group,
        /// index) from BuildMeasItemData. Every remaining slot up to `m_DispItemNum` gets group -1.
        /// </summary>
        protected virtual void ResetDispItem0(int disp)
        {
            CDispSetting tmp_disp_setting = m_DispSetting[disp];
            int disp_item_num = 0;

            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 0, 0);// U
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 0, 0);// I
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 1, 0, 0);// I-PK
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 0, 0);// P
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 1, 0, 0);// S
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 2, 0, 0);// Q
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 3, 0, 0);// LAMDA
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 4, 0, 0);// fi
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 0, 0, 0);// Ah
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 1, 0, 0);// +Wh
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 2, 0, 0);// -Wh
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 3, 0, 0);// ±Wh
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 4, 0, 0);// TIME
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 4, 0, 0, 0);// FREQ
            for (; disp_item_num < tmp_disp_setting.m_DispItemNum; disp_item_num++)
            {
                tmp_disp_setting.m_DispItemList[disp_item_num] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0);
            }
        }
        /// <summary>
        /// Builds the same fourteen-item layout as ResetDispItem0 for the second display.
        /// </summary>
        protected virtual void ResetDispItem1(int disp)
        {
            CDispSetting tmp_disp_setting = m_DispSetting[disp];
            int disp_item_num = 0;
            Decimal if_speed = GetIf().KBytePerSec();

            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 0, 0);// U
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 0, 0);// I
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 1, 0, 0);// I-PK
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 0, 0);// P
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 1, 0, 0);// S
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 2, 0, 0);// Q
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 3, 0, 0);// LAMDA
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 4, 0, 0);// fi
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 0, 0, 0);// Ah
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 1, 0, 0);// +Wh
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 2, 0, 0);// -Wh
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 3, 0, 0);// ±Wh
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 3, 4, 0, 0);// TIME
            tmp_disp_setting.m_DispItemList[disp_item_num++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 4, 0, 0, 0);// FREQ
            for (; disp_item_num < tmp_disp_setting.m_DispItemNum; disp_item_num++)
            {
                tmp_disp_setting.m_DispItemList[disp_item_num] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0);
            }
        }
        //--
        public enum ITEM_GRP_333x {
            /// <summary>
            /// The values are the group indices of BuildMeasItemData, and `NUM` equals the number
            /// of groups.
            /// </summary>
            U = 0,
            I,
            P,
            INTEG,
            ETC,

            NUM,
        };

         /// <summary>
         /// Maps a group index to its localized resource label. An index at or beyond GetGroupNum()
         /// returns an empty string.
         /// </summary>
         public override string GetGroupLabal(int grp)
        {
            string label =  string.Empty;
            if (grp < (GetGroupNum()))
            {
                switch((ITEM_GRP_333x)grp) {
                    case ITEM_GRP_333x.U:
                        label = Resources.STR_VOLTAGE;
                        break;
                    case ITEM_GRP_333x.I:
                        label = Resources.STR_CURRENT;
                        break;
                    case ITEM_GRP_333x.P:
                        label = Resources.STR_POWER;
                        break;
                    case ITEM_GRP_333x.INTEG:
                        label = Resources.STR_INTEG;
                        break;
                    case ITEM_GRP_333x.ETC:
                        label = Resources.STR_ETC;
                        break;
                }
            }
            return label;
        }


        //--CSV出力用の測定データラベル名生成
        public override string GetMeasDataLabelCsvString(bool add_target_info)
        {
            // Builds the header row from the labels, stopping at the empty-label end marker or at
            // the end of the array. Only items marked for file output are included. For example,
            // with target info `T` and file items `U(V)` and `I(A)`, the result is `T U(V)`, the
            // CSV delimiter, then `T I(A)`.
            string self_str = add_target_info ? (m_InformationString + " ") : string.Empty;
            string meas_data_list = string.Empty;
            int data_num = 0;
            //--
            while (m_MeasQRespNorm[data_num].label.Length > 0)
            {
                if ((m_MeasQRespNorm[data_num].use_type & USE_TYPE.FILE) != 0)
                {
                    if (meas_data_list != String.Empty)
                    {
                        meas_data_list += GetCsvDelim();
                    }
                    meas_data_list += (self_str + m_MeasQRespNorm[data_num].label);
                }
                data_num++;
                if (data_num >= m_MeasQRespNorm.GetLength(0))
                {
                    break;
                }
            }
            return meas_data_list;
        }

        /// <summary>
        /// The pages are built once and then reused. They are rebuilt only when `force_renew` is
        /// set.
        /// </summary>
        public override void BuildSettingItems(bool force_renew = false)
        {
            if (m_SettingItems != null && !force_renew)
            {
                return;
            }

            // These space strings are placed in front of the displayed value texts to position
            // them in the list controls. The shorter pads go with the longer texts.
            String silentSymbol = "".PadLeft(24);
            String silentSymbol2 = "".PadLeft(14);
            String silentSymbol3 = "".PadLeft(10);
            String silentSymbol4 = "".PadLeft(7);
            // Creates the five pages: input, display, measurement, interface and printer. They are
            // filled below in this same order through `ii++`, so moving one page means moving its
            // fill block too.
            m_SettingItems = new CSettingItems[]
            {
                new CSettingItems(this,Resources.STR_INPUT_SETTING,2),
                new CSettingItems(this,Resources.STR_DISP_SETTING,3),
                new CSettingItems(this,Resources.STR_MEAS_SETTING,4),
                new CSettingItems(this,Resources.STR_IF,5),
                new CSettingItems(this,Resources.STR_PRINTER,4),
            };
            //--
            String[][] channel_no = new String[1][] { new String[m_InputChNum] };
            // With one input channel this yields the channel number `1` and the label `ch1`.
            // Sync-procedure blocking is turned off for every channel.
            String[] label_title = new String[m_InputChNum];
            bool[] forbid_sync_procedure = new bool[m_InputChNum];
            for (int i = 0; i < m_InputChNum; i++)
            {
                channel_no[0][i] = (i+1).ToString();
                label_title[i] = "ch" + channel_no[0][i];
                forbid_sync_procedure[i] = false;
            }

            //--
            int ii = 0;
            // Each setting item carries a short command and a long command. In the range bit
            // arrays, the constructor count matches how many distinct first BIT_INFO indices are
            // used: 1 for the six voltage ranges, and 2 for the fifteen current ranges, which run
            // from (0,0)–(0,7) to (1,0)–(1,6).
            m_SettingItems[ii++].SetItems(new CSettingItem[] {
                new CSettingLabelItem(String.Empty,label_title),
                new CSettingCheckBoxItem(Resources.STR_VOLT_AUTO,":VOLT:AUTO",":VOLTAGE:AUTO",forbid_sync_procedure,
                    channel_no,CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.EXEC_CAN_DELAY),
                new CSettingListItem(Resources.STR_VOLT_RANGE,":VOLT:RANG",":VOLTAGE:RANGE",
                    new ArrayList{
                        new CSettingValue(15, silentSymbol+"15V","F"),
                        new CSettingValue(30, silentSymbol+"30V","F"),
                        new CSettingValue(60, silentSymbol+"60V","F"),
                        new CSettingValue(150, silentSymbol+"150V","F"),
                        new CSettingValue(300, silentSymbol+"300V","F"),
                        new CSettingValue(600, silentSymbol+"600V","F"),
                    },"300",
                    channel_no,CSettingItem.ATTRIUTE.CH_DATA,"F"),
                new CSettingVT(Resources.STR_VT_RATIO,":SCAL:PT",":SCALE:PT",1,channel_no,CSettingItem.ATTRIUTE.CH_DATA),
                new CSettingBitArrayCheckboxItem(Resources.STR_U_RANGE_SELECT,":VOLT:SEL",":VOLTAGE:SELECT",1,
                    new CSettingBitArrayCheckboxItem.BIT_INFO[] {
                        new CSettingBitArrayCheckboxItem.BIT_INFO("15V",0,0),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("30V",0,1),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("60V",0,2),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("150V",0,3),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("300V",0,4),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("600V",0,5),
                    }),
                new CSettingLabelItem(String.Empty,label_title),
                new CSettingCheckBoxItem(Resources.STR_CURR_AUTO,":CURR:AUTO",":CURRENT:AUTO",forbid_sync_procedure,
                    channel_no,CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.EXEC_CAN_DELAY),
                new CSettingListItem(Resources.STR_CURR_RANGE,":CURR:RANG",":CURRENT:RANGE",
                    new ArrayList{
                        new CSettingValue(0.001m, silentSymbol+"1mA","F3"),
                        new CSettingValue(0.002m, silentSymbol+"2mA","F3"),
                        new CSettingValue(0.005m, silentSymbol+"5mA","F3"),
                        new CSettingValue(0.01m, silentSymbol+"10mA","F2"),
                        new CSettingValue(0.02m, silentSymbol+"20mA","F2"),
                        new CSettingValue(0.05m, silentSymbol+"50mA","F2"),
                        new CSettingValue(0.1m, silentSymbol+"100mA","F"),
                        new CSettingValue(0.2m, silentSymbol+"200mA","F"),
                        new CSettingValue(0.5m, silentSymbol+"500mA","F"),
                        new CSettingValue(1, silentSymbol+"1A","F"),
                        new CSettingValue(2, silentSymbol+"2A","F"),
                        new CSettingValue(5, silentSymbol+"5A","F"),
                        new CSettingValue(10, silentSymbol+"10A","F"),
                        new CSettingValue(20, silentSymbol+"20A","F"),
                        new CSettingValue(50, silentSymbol+"50A","F"),
                    },"20",
                    channel_no,CSettingItem.ATTRIUTE.CH_DATA,"F"),
                new CSettingCT(Resources.STR_CT_RATIO,":SCAL:CT",":SCALE:CT",1,channel_no,CSettingItem.ATTRIUTE.CH_DATA),
                new CSettingBitArrayCheckboxItem(Resources.STR_I_RANGE_SELECT,":CURR:SEL",":CURRENT:SELECT",2,
                    new CSettingBitArrayCheckboxItem.BIT_INFO[] {
                        new CSettingBitArrayCheckboxItem.BIT_INFO("1mA",0,0),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("2mA",0,1),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("5mA",0,2),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("10mA",0,3),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("20mA",0,4),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("50mA",0,5),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("100mA",0,6),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("200mA",0,7),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("500mA",1,0),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("1A",1,1),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("2A",1,2),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("5A",1,3),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("10A",1,4),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("20A",1,5),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("50A",1,6),
                    }),
                 new CSettingCheckBoxItem(Resources.STR_FREQ_AUTO,":FREQ:AUTO",":FREQUENCY:AUTO",forbid_sync_procedure,
                    channel_no,CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.EXEC_CAN_DELAY),
                new CSettingListItem(Resources.STR_FREQ_RANGE,":FREQ:RANG",":FREQUENCY:RANGE",
                    new ArrayList{
                        new CSettingValue(500, silentSymbol+"500Hz","F"),
                        new CSettingValue(100000, silentSymbol+"100kHz","F"),
                    },"500",
                    channel_no,CSettingItem.ATTRIUTE.CH_DATA,"F"),
                new CSettingListItem(Resources.STR_FREQ_SRC,":FREQ:SOUR",":FREQ:SOURCE",
                    new ArrayList{
                        new CSettingValue("V", silentSymbol+"U"),
                        new CSettingValue("A", silentSymbol+"I"),
                    },"V",
                    channel_no,CSettingItem.ATTRIUTE.CH_DATA,"F"),
                new CSettingLabelItem(null,new String[] {" "}),
                new CSettingVT(Resources.STR_SC,":SCAL:SC",":SCALE:SC",1,channel_no,CSettingItem.ATTRIUTE.CH_DATA),
            });
            
            //--
            m_SettingItems[ii++].SetItems(new CSettingItem[] {
                new CSettingDispFor3332_a(Resources.STR_DISP + " a",":DISP",":DISPLAY", 
                            new ContextMenuStripAddInfo[] { CreateDispItemMenu(0) },
                            "U",CSettingItem.ATTRIUTE.ALWAYS_ENABLE, this),
                new CSettingDispFor3332(Resources.STR_DISP + " b", 1, 
                            new ContextMenuStripAddInfo[] { CreateDispItemMenu(1) },
                            "I", CSettingItem.ATTRIUTE.ALWAYS_ENABLE, this),
                new CSettingDispFor3332(Resources.STR_DISP + " c", 2,
                            new ContextMenuStripAddInfo[] { CreateDispItemMenu(2) },
                            "P", CSettingItem.ATTRIUTE.ALWAYS_ENABLE, this),
                new CSettingDispFor3332_d(Resources.STR_DISP + " d", ":DISP",":DISPLAY",
                            new ContextMenuStripAddInfo[] { CreateDispItemMenu(3) },
                            "PF", CSettingItem.ATTRIUTE.ALWAYS_ENABLE, this),
                new CSettingLabelItem(null,new String[] {" "}),
                new CSettingLabelItem(null,new String[] {" "}),
                new CSettingLabelItem(null,new String[] {" "}),
                new CSettingLabelItem(null,new String[] {" "}),
                new CSettingHold3332(Resources.STR_HOLD,":HOLD",":HOLD",
                    new ArrayList{
                        new CSettingValue("OFF", silentSymbol2+"OFF"),
                        new CSettingValue("HOLD", silentSymbol2+"HOLD"),
                        new CSettingValue("PEAK HOLD", silentSymbol4+"PEAK HOLD"),
                    },"OFF", CSettingItem.ATTRIUTE.ALWAYS_ENABLE | CSettingItem.ATTRIUTE.EXEC_CAN_DELAY),
                new CSettingLabelItem(null,new String[] {" "}),
                new CSettingListItem(Resources.STR_RESPONSE,":RESP",":RESPonse",
                    new ArrayList{
                        new CSettingValue("FAST", silentSymbol2+"FAST"),
                        new CSettingValue("SLOW", silentSymbol2+"SLOW"),
                        new CSettingValue("AUTO", silentSymbol2+"AUTO"),
                    },"AUTO",null,CSettingItem.ATTRIUTE.ALWAYS_ENABLE,"F"),
            });

            m_SettingItems[ii++].SetItems(new CSettingItem[] {
                new CSettingLabelItem(null, new String[] {" ",Resources.STR_EXEC_IMMEDIATELY,Resources.STR_EXEC_IMMEDIATELY}),
                new CSettingIntegState(Resources.STR_INTEG, ":INTEG:STAT",":INTEGRATE:STATE",
                    new ArrayList{
                        new CSettingValue("START",null),
                        new CSettingValue("STOP",null),
                        new CSettingValue("RESET",null),
                    },"STOP",null,CSettingItem.ATTRIUTE.ALWAYS_ENABLE),
                new CSettingLabelItem(null, new String[] {Resources.STR_INTEG_START_WARNING},default(CSettingLabelItem.STYLE),CSettingItem.ATTRIUTE.FULL_WIDE_SETTING),
                new CSettingLabelItem(null, new String[] {" "}),
                new CSettingLabelItem(null, new String[] {Resources.STR_HOUR, Resources.STR_MINUTE, Resources.STR_SECOND}),
                new CSettingTime(Resources.STR_INTEG_TIME,":INTEG:TIME",":INTEGRATE:TIME",0,0,0),
                new CSettingLabelItem(null, new String[] {" "}),
                new CSettingLabelItem(null, new String[] {" "}),
                new CSettingLabelItem(null, new String[] {" "}),
                new CSettingLabelItem(null, new String[] {" "}),
                new CSettingListItem(Resources.STR_RECTIFIER,":RECT",":RECTIFIER",
                    new ArrayList{
                        new CSettingValue(1, silentSymbol3+"RMS","F"),
                        new CSettingValue(2, silentSymbol3+"MEAN","F"),
                        new CSettingValue(3, "  MEAN+FILTER","F"),
                    },"1", null, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingAveAnyNum(Resources.STR_AVERAGING,":AVER",":AVERAGING",1),
                new CSettingListItem(Resources.STR_POWER_FREQ,":WCL",":WCLOCK",
                    new ArrayList{
                        new CSettingValue(0, silentSymbol3+"2.37kHz","F"),
                        new CSettingValue(1, silentSymbol3+"2.44kHz","F"),
                        new CSettingValue(2, silentSymbol3+"2.604kHz","F"),
                    },"0", null, CSettingItem.ATTRIUTE.NONE, "F"),
            });

           // The default separator `0` and terminator `1` match what PreSetting sends.
           // UpdateMeasValue's splitting on `;` and stripping of CR/LF depend on those values.
           m_SettingItems[ii++].SetItems(new CSettingItem[] {
                new CSettingListItem(Resources.STR_CMD_SEPA,":TRAN:SEP",":TRANSMIT:SEPARATOR",
                    new ArrayList{
                        new CSettingValue("0", "  ;  (" + Resources.STR_SEMICOLON + ")"),
                        new CSettingValue("1", "  ,  (" + Resources.STR_COMMA + ")"),
                    }, "0", null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE | CSettingItem.ATTRIUTE.CSV_ONLY,"F0"),
                new CSettingListItem(Resources.STR_CMD_TERM,":TRAN:TERM",":TRANSMIT:TERMINATOR",
                    new ArrayList{
                        new CSettingValue("0", silentSymbol4+"LF"),
                        new CSettingValue("1", silentSymbol4+"CR+LF"),
                    }, "1", null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE | CSettingItem.ATTRIUTE.CSV_ONLY,"F0"),
           });
          
            
            //--
            m_SettingItems[ii++].SetItems(new CSettingItem[] {
                new CSettingLabelItem(null, new String[] {Resources.STR_HOUR, Resources.STR_MINUTE, Resources.STR_SECOND}),
                new CSettingDataOutTimeFor3332(Resources.STR_PRINT_INTERVAL,":DATA:TIME",":DATAOUT:TIME"),
                new CSettingBitArrayCheckboxItem(Resources.STR_ITEM,":DATA:ITEM",":DATAOUT:ITEM",2,
                    new CSettingBitArrayCheckboxItem.BIT_INFO[] {
                        new CSettingBitArrayCheckboxItem.BIT_INFO("V",0,0),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("A",0,1),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("W",0,2),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("VA",0,3),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("var",0,4),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("PF",0,5),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("deg",0,6),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("FREQ",0,7),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("±WH",1,0),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("+WH",1,1),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("-WH",1,2),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("TIME",1,3),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("AH",1,4),
                        new CSettingBitArrayCheckboxItem.BIT_INFO("I",1,5),
                    }, null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE | CSettingItem.ATTRIUTE.CSV_ONLY),
           });
        }


        /// <summary>
        /// Splits the comma-joined form produced by the matching getter. At least four fields are
        /// needed, otherwise indexing throws. Extra fields are ignored.
        /// </summary>
        public void SetInstrumentDispSetting(String disp_setting)
        {
            // A display entry that itself contains a comma would be split across two slots.
            String[] tmp_disp_setting = disp_setting.Split(',');
            for (int i = 0; i < INSTRUMENT_DISP_NUM; i++)
            {
                m_InstrumentDispSetting[i] = tmp_disp_setting[i];
            }
        }

        /// <summary>
        /// `disp_no` must be 0 to 3, the length of the array.
        /// </summary>
        public void SetInstrumentDispSetting(int disp_no,String disp_setting)
        {
            m_InstrumentDispSetting[disp_no] = disp_setting;
        }


        /// <summary>
        /// Joins the four entries with commas and no trailing comma. This is the form the
        /// single-argument setter reads back.
        /// </summary>
        public String GetInstrumentDispSetting() 
        {
            String disp_setting = String.Empty;
            String delim = String.Empty;
            for (int i = 0; i < INSTRUMENT_DISP_NUM; i++)
            {
                disp_setting += (delim + m_InstrumentDispSetting[i]);
                delim = ",";
            }
            return disp_setting;
        }

        public String GetInstrumentDispSetting(int disp_no)
        {
            return m_InstrumentDispSetting[disp_no];
        }

        /// <summary>
        /// Returns a single-element array because the target has one channel. The voltage, current
        /// and frequency range lists are disabled while their auto checkbox is ticked. Every other
        /// setting is enabled, and so is any setting whose lookup throws.
        /// </summary>
        public override bool[] GetSettingEnable(String setting_id)
        {
            bool[] enable = new bool[1] { true };
            try
            {
                // The auto checkbox is looked up by its command and read from control (0, 0), the
                // only channel. A missing item or control leaves the range enabled.
                if (setting_id == ":CURR:RANG")
                {
                    CSettingCheckBoxItem target = SearchSettingItem(":CURR:AUTO", -1) as CSettingCheckBoxItem;
                    enable[0] = true;
                    if (target != null)
                    {
                        CheckBox range_auto = target.GetSettingControl(0, 0) as CheckBox;
                        if ((range_auto != null) && (range_auto.Checked))
                        {
                            enable[0] = false;
                        }
                    }
                }
                else if (setting_id == ":VOLT:RANG")
                {
                    CSettingCheckBoxItem target = SearchSettingItem(":VOLT:AUTO", -1) as CSettingCheckBoxItem;
                    enable[0] = true;
                    if (target != null)
                    {
                        CheckBox range_auto = target.GetSettingControl(0, 0) as CheckBox;
                        if ((range_auto != null) && (range_auto.Checked))
                        {
                            enable[0] = false;
                        }
                    }
                }
                else if (setting_id == ":FREQ:RANG")
                {
                    CSettingCheckBoxItem target = SearchSettingItem(":FREQ:AUTO", -1) as CSettingCheckBoxItem;
                    enable[0] = true;
                    if (target != null)
                    {
                        CheckBox range_auto = target.GetSettingControl(0, 0) as CheckBox;
                        if ((range_auto != null) && (range_auto.Checked))
                        {
                            enable[0] = false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                System.Console.WriteLine("C3332.GetSettingEnable: err: {0}", err);
            }
            return enable;
        }

        /// <summary>
        /// Sends the integration command and then reads the state back from the instrument. The
        /// result is true only if the send succeeded and the state read back equals the one
        /// requested.
        /// </summary>
        public override bool SetIntegState(INTEG_STATE integ_state, bool wait_cancel = false)
        {

            bool ret = true;

            // A state without a case leaves the argument empty, and the command is sent with
            // nothing after it.
            String integ_state_command= string.Empty;
            switch (integ_state)
            {
                case INTEG_STATE.RESET:
                    integ_state_command = "RESET";
                    break;
                case INTEG_STATE.START:
                    integ_state_command = "START";
                    break;
                case INTEG_STATE.STOP:
                    integ_state_command = "STOP";
                    break;
            }

            if (SendCommand(":INTEG:STATe " + integ_state_command) <= 0)
            {
                ret = false;
            }
            else
            {
                // This refreshes `m_IntegState` from the instrument, so the comparison below
                // checks the device rather than the request.
                UpdateIntegState();
                if (m_IntegState != integ_state )
                {
                    ret = false;
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Accepts a reply that was already fetched, or queries the instrument when none is given.
        /// It always returns true.
        /// </summary>
        public override bool UpdateIntegState(String integ_state_resp = null)
        {
            bool ret = true;
            // Only when no reply is supplied is the instrument queried, with CR and LF removed so
            // the text can match the cases exactly.
            if(integ_state_resp ==null){
                integ_state_resp = ExecQuery(":INTEG:STATE?").Replace("\r", "").Replace("\n", "");
            }
            // Any reply other than `START` or `STOP`, including an empty one, is recorded as
            // RESET.
            switch (integ_state_resp)
            {
                case "START":
                    m_IntegState = INTEG_STATE.START;
                    break;
                case "STOP":
                    m_IntegState = INTEG_STATE.STOP;
                    break;
                default:
                    m_IntegState = INTEG_STATE.RESET;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Settings may be changed only while integration is stopped and hold is off. Either
        /// condition alone makes the target not configurable.
        /// </summary>
        public override bool IsCongiurableState()
        {
            bool ret = true;
            if( IntegState != INTEG_STATE.STOP )  
            {
                ret = false;
            }
            if (HoldState != HOLD_STATE.OFF)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Refreshes the integration and hold states from the instrument and reports whether it is
        /// configurable. The port is opened only when it was closed, and it is closed again
        /// afterwards, so an open session is left as it was.
        /// </summary>
        protected override bool UpdateConfigableState()
        {
            try{
                
                bool temporalyOpen = m_Opened;

                System.Console.WriteLine("C3332.UpdateCongiurableState(): start");
                // If the open fails, the refresh is skipped and the previously cached states are
                // used.
                if( ! temporalyOpen) {
                    Open();
                }
                if( m_Opened) {
                        UpdateIntegState();
                        UpdateHoldState();
                }
                if( ! temporalyOpen) {
                    Close();
                }

                System.Console.WriteLine("C3332.UpdateCongiurableState(): fin.");
            }
            catch (Exception err)
            {
                System.Console.WriteLine("C3332.UpdateCongiurableState():" + err.Message + "\n" + err.TargetSite);
            }
            // This runs even after an exception and is evaluated on whatever states are cached at
            // that point.
            return IsCongiurableState();
        }
    }
}
