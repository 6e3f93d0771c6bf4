/*
 * Drives one power-measurement instrument as a CCommTarget, from its catalogue of measurement
 * items to the parsed values of each acquisition. BuildMeasItemData fills m_MeasItems with one
 * array per ITEM_GRP_PQ3100 group, and SetItemListForDataUpdate walks that table to build up to
 * four comma-separated ":MEAS:POW?" argument strings. It also builds m_MeasQOutputList and
 * m_MeasQOutputListHarm, which record which item, channel and data type each response field
 * belongs to. UpdateMeasValue sends those queries, plus one ":MEAS:HARM?" per harmonic entry, and
 * writes the fields back into the items under m_MeasDataSync. It runs only while SyncStart has
 * left m_UpdateValueStep at SYNC_LOCK; SyncFin returns it to STANBY. m_MeasItems serves as the
 * lock that keeps the list build and the parse apart, and m_HarmOrd sets the harmonic orders both
 * of them walk.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Collections;
using System.Globalization;
using System.Resources;
using System.Threading;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;
using NationalInstruments.NI4882;
using EvnoVia.Properties;
using MEAS_ITEM_LIST_ELEMENT = EvnoVia.CDispSetting.MEAS_ITEM_LIST_ELEMENT;


namespace EvnoVia
{
    /// <summary>
    /// 
    /// CPq3100
    /// 
    /// </summary>
    /// 
    [System.SerializableAttribute()]
    public class CPq3100 : CCommTarget
    {
        //------------------------------------------------------------------
        // private const
        //------------------------------------------------------------------
        private const int m_MeasQueryItemNumOnceLimit = 50;
        /// <summary>
        /// One measurement request holds at most 50 item names (the constant above), and at most 4
        /// such requests are built per update, so up to 200 normal items are queried.
        /// SetItemListForDataUpdate stops adding items once all four argument strings are full.
        /// </summary>
        private const int m_MeasQueryArgNumLimit = 4;

        /// <summary>
        /// Icon shown for this target, taken from the project resources.
        /// </summary>
        public override Icon TargetIcon
        {
            get { return Resources.BRILAVEL; }
        }

        /// <summary>
        /// Identifies this target as the PQ3100 entry of CCommTarget.FUNCTION.
        /// </summary>
        public override CCommTarget.FUNCTION Func
        {
            get { return FUNCTION.PQ3100; }
        }

        /// <summary>
        /// Picture of the target, taken from the project resources.
        /// </summary>
        public override System.Drawing.Image Image
        {
            get { return Resources.IMG3333; }
        }

        //------------------------------------------------------------------
        // ITEM_GRP_PQ3100
        //------------------------------------------------------------------
        public enum ITEM_GRP_PQ3100 : int
        {
            U,
            I,
            P,
            INTEG,
            HARM,
            ETC,
            /// <summary>
            /// NUM (6) counts the real groups. The trailing null in the BuildMeasItemData table
            /// sits at this index, so loops over m_MeasItems must skip null groups.
            /// </summary>
            NUM
        };

        //------------------------------------------------------------------
        // DISPLAY (index of m_DispSetting)
        //------------------------------------------------------------------
        private enum DISPLAY : int
        {
            /// <summary>
            /// Each value indexes m_DispSetting; ResetDispItem switches on it to choose how that
            /// display is reset.
            /// </summary>
            DISP1,
            DISP2,
            DISPHARM,
            /// <summary>
            /// NUM is a count, not a display; ResetDispItem leaves it untouched.
            /// </summary>
            NUM
        };

        //------------------------------------------------------------------
        // private m_MeasQueryArgNorm/m_MeasQueryArgHarm
        //------------------------------------------------------------------
        private string[] m_MeasQueryArgNorm = new string[m_MeasQueryArgNumLimit];
        /// <summary>
        /// Each slot of m_MeasQueryArgNorm holds the comma-joined names sent with one ":MEAS:POW?"
        /// request. SetItemListForDataUpdate resets both arrays to empty strings before filling,
        /// and UpdateMeasValue skips any slot still empty.
        /// </summary>
        private string[] m_MeasQueryArgHarm = new string[m_MeasQueryArgNumLimit];

        //------------------------------------------------------------------
        // private m_MeasQRespNorm/m_MeasQRespHarm
        //------------------------------------------------------------------
        private MEAS_Q_RSP[] m_MeasQRespNorm = new MEAS_Q_RSP[CPq3100.m_MeasQueryItemNumOnceLimit * CPq3100.m_MeasQueryArgNumLimit + 1];
        /// <summary>
        /// Both arrays have 50 * 4 + 1 = 201 entries. Even with the full 200 normal items there is
        /// room for the closing entry with an empty label, which SetItemListForDataUpdate writes
        /// and GetMeasDataLabelCsvString stops at.
        /// </summary>
        private MEAS_Q_RSP[] m_MeasQRespHarm = new MEAS_Q_RSP[CPq3100.m_MeasQueryItemNumOnceLimit * CPq3100.m_MeasQueryArgNumLimit + 1];

        //------------------------------------------------------------------
        // private for time data
        //------------------------------------------------------------------
        private string[] m_DataTime = new string[6];
        /// <summary>
        /// Receive the six leading fields of each response, which UpdateMeasValue copies out before
        /// any item value. m_DataTime takes them from the ":MEAS:POW?" reply and m_DataTimeHarm
        /// from each ":MEAS:HARM?" reply.
        /// </summary>
        private string[] m_DataTimeHarm = new string[6];

        //------------------------------------------------------------------
        // public constructor
        //------------------------------------------------------------------
        public CPq3100()
        {
            // With no original, Initialize also resets every display setting through
            // ResetDispItemAll.
            Initialize();
        }
        /// <summary>
        /// Builds this target from an existing one, which is passed on to the base constructor.
        /// </summary>
        public CPq3100(CCommTarget original = null)
            : base(original)
        {
            // Passing original makes Initialize skip ResetDispItemAll, so the display settings the
            // base constructor leaves in place are not overwritten.
            Initialize(original);
        }

        //------------------------------------------------------------------
        // private Initialize
        //------------------------------------------------------------------
        private void Initialize(CCommTarget orignal = null)
        {

            // There are seven channel indexes, of which the first four are inputs. Index 4 is
            // labelled CH12, 5 AVG and 6 SUM in the two label arrays below, so a channel index
            // maps to a label by position; for example, 5 gives "AVG", or "AVG" again when a query
            // label is wanted.
            m_ChNum = 7;
            m_InputChNum = 4;
            m_ChLabelString = new string[] {
                "CH1","CH2","CH3","CH4","CH12","AVG","SUM"
            };
            // Same channels as m_ChLabelString, in the same order; GetMeasItemChLabel returns
            // these when for_query is true, such as "12" instead of "CH12" for index 4.
            m_ChLabelStringForQuery = new string[] {
                "1","2","3","4","12","AVG","SUM"
            };
            // Only a new target gets the default display lists; a target built from an existing
            // one keeps what it was given.
            if (orignal == null)
            {
                ResetDispItemAll();
            }
            InisializeInstWaveData();

            // Title text written for this target's setting file.
            m_SettingTitle = "// PQ3100 SettingFile";
        }
    


        //------------------------------------------------------------------
        // public PreSetting
        //------------------------------------------------------------------
        /// <summary>
        /// Create PreSetting   
        /// </summary>
        /// <returns>true if succeeded, otherwize, false.</returns>
        public override bool PreSetting()
        {
            // Succeeds when the instrument gives any non-blank reply; the content of the reply is
            // not checked.
            bool result = true;
            // Cleared before the instrument is prepared, so no special mode carries over into the
            // next item-list build.
            m_SpecialMode = 0;

            // The commands are joined with semicolons so they go out in one exchange. The trailing
            // *OPC? asks the instrument to answer only once the earlier commands have completed,
            // so the reply also tells us the settings took effect before any measurement query is
            // parsed.
            string query = ":HEAD OFF;:TRAN:SEP 0;:TRAN:TERM 1;*OPC?";

            // An empty or whitespace reply, for example after a timeout, counts as failure.
            if (string.IsNullOrWhiteSpace(ExecQuery(query)))
            {
                result = false;
            }

            return result;
        }

        //------------------------------------------------------------------
        // public GetChStatus
        //------------------------------------------------------------------
        public override CH_STATUS[] GetChStatus()
        {
            // Covers only the four input channels, not the computed ones at indexes 4 to 6.
            int ch_num = 4;
            CH_STATUS[] ch_status = new CH_STATUS[ch_num];

            try
            {
                // If looking up the ":WIR" setting throws, the loop below never runs and every
                // entry keeps the default CH_STATUS value; the error is only logged.
                ComboBox combo_w = (SearchSettingItem(":WIR", -1) as CSettingListItem).GetSettingControl(0, 0) as ComboBox;
                for (int i = 0; i < ch_num; i++)
                {
                    // Every entry is set to NONE_INPUT, whatever the setting holds.
                    ch_status[i] = CH_STATUS.NONE_INPUT;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CPq3100.GetChStatus():" + err.Message + "\n" + err.TargetSite);
            }

            return ch_status;
        }

        //------------------------------------------------------------------
        // public BuildMeasItemData
        //------------------------------------------------------------------
        public override void BuildMeasItemData()
        {
            // Group indexes used below by the CHarmItem entries to point back into the item table.
            CPq3100 self = this;
            const int GRP_VOLTAGE = (int)ITEM_GRP_PQ3100.U;
            const int GRP_CURRENT = (int)ITEM_GRP_PQ3100.I;
            const int GRP_POWER = (int)ITEM_GRP_PQ3100.P;
            const int GRP_HARM = (int)ITEM_GRP_PQ3100.HARM;
            const int GRP_ETC = (int)ITEM_GRP_PQ3100.ETC;

            // Outer index is the group (ITEM_GRP_PQ3100) and inner index is the item's position,
            // which MEAS_ITEM_LIST_ELEMENT entries and CHarmItem references rely on. Each entry
            // gives a display name, a unit, a query name and a channel attribute. Query names for
            // channel-dependent items carry a "{0}" slot, and those with CH_ATTR_NONE have none.
            // Harmonic entries carry two more text fields. The final null fills the NUM slot.
            CMeasItem[][] meas_items = new CMeasItemPq3100[][] {
                new CMeasItemPq3100[]{ // 1.Voltage
                    new CMeasItemPq3100("Urms", "V", "U{0}rms", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12_AVG), 
                    new CMeasItemPq3100("Upk+", "V", "U{0}pk+", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Upk-", "V", "U{0}pk-", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Ucf", "V", "U{0}cf", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Udc", "V", "U{0}dc", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Uthd-F", "%", "U{0}thd-F", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Uthd-R", "%", "U{0}thd-R", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Uunb0", "%", "UUnb0", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Uunb", "%", "UUnb", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Uzero", "V", "Uzero", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Upos", "V", "Upos", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Uneg", "V", "Uneg", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("TRANpk+", "V", "TRAN{0}pk+", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Urms1/2", "V", "U{0}rms1/2", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                },
                new CMeasItemPq3100[]{ // 2.Current
                    new CMeasItemPq3100("Irms", "A", "I{0}rms", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12_AVG), 
                    new CMeasItemPq3100("Ipk+", "A", "I{0}pk+", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Ipk-", "A", "I{0}pk-", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Icf", "A", "I{0}cf", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Idc", "A", "I{0}dc", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Ithd-F", "%", "I{0}thd-F", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Ithd-R", "%", "I{0}thd-R", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("KF", "", "KF{0}", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Iunb0", "%", "IUnb0", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Iunb", "%", "IUnb", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Izero", "A", "Izero", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Ipos", "A", "Ipos", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Ineg", "A", "Ineg", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Irms1/2", "A", "I{0}rms1/2", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                    new CMeasItemPq3100("Inrush", "A", "Inrush{0}", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12), 
                },
                new CMeasItemPq3100[]{ // 3.Power
                    new CMeasItemPq3100("P", "W", "P{0}", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_SUM), 
                    new CMeasItemPq3100("Pdc", "W", "P{0}dc", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4), 
                    new CMeasItemPq3100("S", "VA", "S{0}", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_SUM), 
                    new CMeasItemPq3100("Q", "var", "Q{0}", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_SUM), 
                    new CMeasItemPq3100("PF", "", "PF{0}", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_SUM), 
                    new CMeasItemPq3100("DPF", "", "DPF{0}", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_SUM), 
                    new CMeasItemPq3100("EFFI", "", "EFFI", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                },
                new CMeasItemPq3100[]{ // 4.Integ
                    new CMeasItemPq3100("WP+", "Wh", "WP+", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("WP-", "Wh", "WP-", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("WPdc+", "Wh", "WP{0}dc+", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3), 
                    new CMeasItemPq3100("WPdc-", "Wh", "WP{0}dc-", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3), 
                    new CMeasItemPq3100("WQ(LAG)", "varh", "WQ_LAG", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("WQ(LEAD)", "varh", "WQ_LEAD", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("WS", "VAh", "WS", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("ECOST", "", "ECOST", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                },
                new CMeasItemPq3100[]{ // 5.Harmonics                    
                    new CMeasItemPq3100Harm("Uharm", "V", "U{0}harm", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12, "1", "1"), 
                    new CMeasItemPq3100Harm("Uharm%", "%", "U{0}harm%", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12, "2", "1"), 
                    new CMeasItemPq3100Harm("Uphase", "°", "U{0}phase", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12, "4", "1"), 
                    new CMeasItemPq3100Harm("Iharm", "A", "I{0}harm", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12, "1", "2"), 
                    new CMeasItemPq3100Harm("Iharm%", "%", "I{0}harm%", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12, "2", "2"), 
                    new CMeasItemPq3100Harm("Iphase", "°", "I{0}phase", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_4_12, "4", "2"), 
                    new CMeasItemPq3100Harm("Pharm", "W", "P{0}harm", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_SUM, "1", "4"), 
                    new CMeasItemPq3100Harm("Pharm%", "%", "P{0}harm%", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_SUM, "2", "4"), 
                    new CMeasItemPq3100Harm("Pphase", "°", "P{0}phase", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_CH1_2_3_SUM, "4", "4")
                },
                new CMeasItemPq3100[]{ // 6.Etc                     
                    new CMeasItemPq3100("Freq", "Hz", "Freq", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Freq_wav", "Hz", "Freq_wav", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                    new CMeasItemPq3100("Freq10s", "Hz", "Freq10s", CMeasItemPq3100.CH_ATTR_PQ3100.CH_ATTR_NONE), 
                },
                null
            };

            // The harmonic views below name items by (group, index), so reordering a group array
            // above changes what they show. For example, (GRP_HARM, 0..2) are Uharm, Uharm% and
            // Uphase. The second list for voltage is (GRP_ETC, 0) Freq, (GRP_VOLTAGE, 5) Uthd-F
            // and (GRP_POWER, 4) PF. The power view has no second list.
            self.m_MeasItems = meas_items;

            // Harmonics
            m_MeasHarmItems = new CHarmItem[] {
				new CHarmItem(Resources.STR_HARM_U, "HU", new CHarmItem.MEAS_ITEM_INDEX[]{ new CHarmItem.MEAS_ITEM_INDEX(GRP_HARM, 0), new CHarmItem.MEAS_ITEM_INDEX(GRP_HARM, 1), new CHarmItem.MEAS_ITEM_INDEX(GRP_HARM, 2)},
                new CHarmItem.MEAS_ITEM_INDEX[]{ new CHarmItem.MEAS_ITEM_INDEX(GRP_ETC, 0), new CHarmItem.MEAS_ITEM_INDEX(GRP_VOLTAGE, 5), new CHarmItem.MEAS_ITEM_INDEX(GRP_POWER, 4)}				),
				new CHarmItem(Resources.STR_HARM_I, "HI", new CHarmItem.MEAS_ITEM_INDEX[]{ new CHarmItem.MEAS_ITEM_INDEX(GRP_HARM, 3), new CHarmItem.MEAS_ITEM_INDEX(GRP_HARM, 4), new CHarmItem.MEAS_ITEM_INDEX(GRP_HARM, 5)},
                new CHarmItem.MEAS_ITEM_INDEX[]{ new CHarmItem.MEAS_ITEM_INDEX(GRP_ETC, 0), new CHarmItem.MEAS_ITEM_INDEX(GRP_CURRENT, 5), new CHarmItem.MEAS_ITEM_INDEX(GRP_POWER, 4)}				),
				new CHarmItem(Resources.STR_HARM_P, "HP", new CHarmItem.MEAS_ITEM_INDEX[]{ new CHarmItem.MEAS_ITEM_INDEX(GRP_HARM, 6), new CHarmItem.MEAS_ITEM_INDEX(GRP_HARM, 7), new CHarmItem.MEAS_ITEM_INDEX(GRP_HARM, 8)},
                null		),
			};
        }

        //------------------------------------------------------------------
        // public GetMeasItemNum
        //------------------------------------------------------------------
        public override int GetMeasItemNum(int meas_item_group)
        {
            // Returns 0 rather than failing for an unknown group. For group 6 (the null NUM slot),
            // 0 comes from the null test. For a negative group the array access throws, and the
            // catch also leaves 0.
            int num = 0;
            try
            {
                if (m_MeasItems != null && meas_item_group < m_MeasItems.GetLength(0) && m_MeasItems[meas_item_group] != null)
                {
                    num = m_MeasItems[meas_item_group].Length;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("PQ3100.GetMeasItemNum: err: {0}", err);
            }
            return num;
        }

        //------------------------------------------------------------------
        // public is_HarmonicGourp
        //------------------------------------------------------------------
        public override bool IsHarmonicGourp(int meas_item_group)
        {
            // Only group 4 (HARM) counts as harmonic, which sends its items down the separate
            // harmonic query path in SetItemListForDataUpdate and UpdateMeasValue.
            bool is_harm = (meas_item_group == (int)ITEM_GRP_PQ3100.HARM);
            return is_harm;
        }

        //------------------------------------------------------------------
        // public GetDecimalInfo
        //------------------------------------------------------------------
        public override decimal GetDecimalInfo(CCommTarget.DECIMAL_INFO_CODE info, decimal sub_info = 0)
        {
            // Codes not listed below fall through to default and return 0.
            decimal ret_value = 0.0M;

            switch (info)
            {
                // Digits after the decimal point shrink as the ratio grows, so with a 9999 maximum
                // the value keeps four digits. For example, sub_info 5 gives 3 (5.000), 50 gives 2
                // (50.00) and 500 gives 1 (500.0). Exactly 10 or 100 falls into the next band.
                case DECIMAL_INFO_CODE.VT_KETA:
                        if (sub_info < 10.0M)
                        {
                            ret_value = 3.0M;
                        }
                        else if (sub_info < 100.0M)
                        {
                            ret_value = 2.0M;
                        }
                        else 
                        {
                            ret_value = 1.0M;
                        }
                    break;
                // VT and CT ratios are bounded to 0.001 through 9999.
                case DECIMAL_INFO_CODE.VT_MAX:
                    ret_value = 9999.0M;
                    break;
                case DECIMAL_INFO_CODE.VT_MIN:
                    ret_value = 0.001M;
                    break;
                // Same banding as VT_KETA: below 10 gives 3 digits, below 100 gives 2, otherwise
                // 1.
                case DECIMAL_INFO_CODE.CT_KETA:
                    if (sub_info < 10.0M)
                    {
                        ret_value = 3.0M;
                    }
                    else if (sub_info < 100.0M)
                    {
                        ret_value = 2.0M;
                    }
                    else
                    {
                        ret_value = 1.0M;
                    }
                    break;
                case DECIMAL_INFO_CODE.CT_MAX:
                    ret_value = 9999.0M;
                    break;
                case DECIMAL_INFO_CODE.CT_MIN:
                    ret_value = 0.001M;
                    break;
                // Harmonic orders and bus addresses are whole numbers, so no decimal places.
                case DECIMAL_INFO_CODE.HARM_ORD_KETA:
                    ret_value = 0;
                    break;
                case DECIMAL_INFO_CODE.GPIB_ADDR_KETA:
                    ret_value = 0;
                    break;
                // The address range runs 0 to 30.
                case DECIMAL_INFO_CODE.GPIB_ADDR_MAX:
                    ret_value = 30.0M;
                    break;
                case DECIMAL_INFO_CODE.GPIB_ADDR_MIN:
                    ret_value = 0;
                    break;
                // Averaging count range is 1 to 300.
                case DECIMAL_INFO_CODE.AVER_MAX:
                    ret_value = 300.0M;
                    break;
                case DECIMAL_INFO_CODE.AVER_MIN:
                    ret_value = 1.0M;
                    break;
                // Upper limits for the integration time and the data-output interval, in hours.
                case DECIMAL_INFO_CODE.INTEG_TIME_H_MAX:
                    ret_value = 10000.0M;
                    break;
                case DECIMAL_INFO_CODE.DATAOUT_INTERVAL_H_MAX:
                    ret_value = 100.0M;
                    break;
                default:
                    break;
            }
            return ret_value;
        }

        //------------------------------------------------------------------
        // public SetItemListForDataUpdate
        //------------------------------------------------------------------
        /// <summary>
        /// SetStatusMeasItemList
        /// </summary>
        public override bool SetItemListForDataUpdate()
        {
            // Returns true only when the whole list was rebuilt while the connection was open.
            bool result = false;
            int meas_query_num = 0;
            int meas_query_harm_num = 0;
            // Zeroed first; the finally block recomputes it from whatever was built, even after a
            // failure.
            m_CommItemNum = 0;
            try
            {
                // When closed, nothing is sent; the rebuild is only requested through
                // OperationRequest and the method returns false.
                if (m_Opened)
                {
                    // UpdateMeasValue locks the same m_MeasItems object, so a parse never runs
                    // against a half-built output list.
                    lock (m_MeasItems)
                    {
                        // Counts how many more names fit into the current argument string,
                        // starting at 50.
                        int meas_query_item_num = CPq3100.m_MeasQueryItemNumOnceLimit;
                        int meas_query_arg_num = 0;
                        ArrayList meas_q_output_list_pre = new ArrayList();
                        ArrayList meas_q_output_list_harm_pre = new ArrayList();

                        base.SetItemListForDataUpdate();

                        // Stays false unless a harmonic item with its output flag set is found
                        // below.
                        m_HarmOn = false;

                        // A result of zero or less throws, and the catch below turns that into a
                        // rebuild request and a false result.
                        if (SendCommand(":MEAS:ITEM:ALLC") <= 0)
                        {
                            throw new Exception(string.Format(":MEAS:ITEM:ALLC Failed!!"));
                        }

                        // Every argument slot starts empty, so a slot that receives no names is
                        // skipped when values are fetched.
                        for (int i = 0; i < m_MeasQueryArgNumLimit; i++)
                        {
                            m_MeasQueryArgNorm[i] = string.Empty;
                            m_MeasQueryArgHarm[i] = string.Empty;
                        }

                        meas_query_arg_num = 0;
                        // The header, separator and terminator settings must be in place before
                        // responses are split on commas.
                        if (!PreSetting())
                        {
                            throw new Exception(string.Format(":HEAD OFF  Failed!!"));
                        }
                        int grus_num = m_MeasItems.GetLength(0);
                        // Group arrays may be null (the NUM slot), and null items inside a group
                        // are skipped too.
                        for (int grp_no = 0; grp_no < grus_num; grp_no++)
                        {
                            if (m_MeasItems[grp_no] != null)
                            {
                                Console.WriteLine("PQ3100.SetItemListForDataUpdate: grp={0}", grp_no);
                                bool is_harm = false;
                                // The normal arrays are the default; the harmonic group switches
                                // only the response array, because harmonic items get their own
                                // query per entry instead of joining the argument strings.
                                string[] meas_query_arg_set = m_MeasQueryArgNorm;
                                MEAS_Q_RSP[] meas_q_resp_set = m_MeasQRespNorm;


                                is_harm = false;
                                if (IsHarmonicGourp(grp_no) == true)
                                {
                                    meas_q_resp_set = m_MeasQRespHarm;
                                    is_harm = true;
                                }
                                int item_num = m_MeasItems[grp_no].GetLength(0);
                                for (int item_no = 0; item_no < item_num; item_no++)
                                {
                                    CMeasItemPq3100 meas_item = (CMeasItemPq3100)m_MeasItems[grp_no][item_no];
                                    if (meas_item == null)
                                    {
                                        continue;
                                    }
                                    int ch_num = meas_item.m_ChNum;
                                    // The top bit of m_ChExistAttr marks an item with no
                                    // per-channel value. Such an item passes the channel test
                                    // below for channel 0 and then leaves the channel loop through
                                    // the break further down, so it is listed exactly once.
                                    bool is_sysAttr = ((m_MeasItems[grp_no][item_no].m_ChExistAttr & 0x80000000u) != 0);
                                    for (int ch_no = 0; ch_no < ch_num; ch_no++)
                                    {
                                        string meas_q_item = meas_item.MakeMeasQItemString(ch_no);

                                        // Bit ch_no of m_ChExistAttr says whether the item exists
                                        // on that channel; for example, a value of binary 101
                                        // allows channel indexes 0 and 2 only.
                                        if (((meas_item.m_ChExistAttr & (1 << ch_no)) != 0) | is_sysAttr)
                                        {
                                            int meas_item_data_no = 0;
                                            // Only data type 0 is checked, and only items whose
                                            // output flag is set are requested.
                                            if (meas_item.m_ChTypeOrd[ch_no].GetAttr(meas_item_data_no).m_OutputFlag != 0)
                                            {
                                                if (is_harm == false)
                                                {
                                                    // Names inside one argument string are separated by
                                                    // commas; the first name of a string gets none.
                                                    if (meas_query_arg_set[meas_query_arg_num] != string.Empty)
                                                    {
                                                        meas_query_arg_set[meas_query_arg_num] += ",";
                                                    }

                                                    // Each response slot keeps a label for the CSV
                                                    // header, starting from the query name and later
                                                    // gaining the unit in parentheses; items with an
                                                    // empty unit, such as PF or KF, get no parentheses.
                                                    meas_q_resp_set[meas_query_num].label = meas_q_item;
                                                    meas_q_resp_set[meas_query_num].use_type = USE_TYPE.NONE;
                                                    meas_query_arg_set[meas_query_arg_num] += meas_q_item;
                                                    // Only items marked for saving get the FILE flag,
                                                    // which GetMeasDataLabelCsvString uses to choose
                                                    // header columns.
                                                    if (meas_item.GetSaveSetting(ch_no, meas_item_data_no) == CheckState.Checked)
                                                    {
                                                        meas_q_resp_set[meas_query_num].use_type |= USE_TYPE.FILE;
                                                    }
                                                    if (meas_item.m_MeasUnit != null && meas_item.m_MeasUnit.Length > 0)
                                                    {
                                                        meas_q_resp_set[meas_query_num].label += "(" + meas_item.m_MeasUnit + ")";
                                                    }

                                                    // The response slot index and the output list
                                                    // position advance together, so entry k of
                                                    // m_MeasQOutputList describes response field k + 6
                                                    // in UpdateMeasValue.
                                                    meas_query_num++;
                                                    meas_q_output_list_pre.Add(new MEAS_ITEM_LIST_ELEMENT(m_ID, grp_no, item_no, ch_no, meas_item_data_no, 0, 0));
                                                    // After 50 names the next argument string begins.
                                                    // For example, 120 requested items fill strings 0
                                                    // and 1 with 50 each and put the remaining 20 in
                                                    // string 2.
                                                    meas_query_item_num--;
                                                    if (meas_query_item_num <= 0)
                                                    {
                                                        meas_query_item_num = CPq3100.m_MeasQueryItemNumOnceLimit;
                                                        meas_query_arg_num++;
                                                        // Once all four strings are full, every loop counter
                                                        // is pushed to its end and the channel loop breaks,
                                                        // so all three loops stop and items beyond the 200th
                                                        // are not requested.
                                                        if (meas_query_arg_num >= m_MeasQueryArgNumLimit)
                                                        {
                                                            grp_no = grus_num;
                                                            item_no = item_num;
                                                            ch_no = ch_num;
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Each harmonic entry is one item on one channel,
                                                    // and its label holds one column name per order in
                                                    // the selected range, joined with the CSV delimiter.
                                                    m_HarmOn = true;
                                                    int max_h_ord = meas_item.m_MaxOrd;
                                                    meas_q_resp_set[meas_query_harm_num].label = string.Empty;
                                                    string single_delim2 = string.Empty;
                                                    meas_q_resp_set[meas_query_harm_num].use_type = USE_TYPE.NONE;
                                                    HARM_ORD_RANGE harm_ord2 = m_HarmOrd;
                                                    // ALL steps through every order and EVEN or ODD
                                                    // steps by two. The lower bound is first moved up to
                                                    // the wanted parity: EVEN with lower 3 and upper 10
                                                    // gives orders 4, 6, 8 and 10, and ODD with lower 0
                                                    // and upper 7 gives 1, 3, 5 and 7.
                                                    int point_delim_num_of_single = ((harm_ord2.sel == HARM_ORD_RANGE.ORD_SEL.ALL) ? 1 : 2);
                                                    if (harm_ord2.sel == HARM_ORD_RANGE.ORD_SEL.EVEN)
                                                    {
                                                        if (harm_ord2.lower % 2 != 0)
                                                        {
                                                            harm_ord2.lower++;
                                                        }
                                                    }
                                                    else if (harm_ord2.sel == HARM_ORD_RANGE.ORD_SEL.ODD && harm_ord2.lower % 2 == 0)
                                                    {
                                                        harm_ord2.lower++;
                                                    }
                                                    for (uint h_ord2 = harm_ord2.lower; h_ord2 <= harm_ord2.upper; h_ord2 += (uint)point_delim_num_of_single)
                                                    {
                                                        meas_q_resp_set[meas_query_harm_num].label += single_delim2;
                                                        meas_q_resp_set[meas_query_harm_num].label += meas_item.MakeMeasQItemString(ch_no, (int)h_ord2);
                                                        // The delimiter is set only after the first order,
                                                        // so the label starts with a column name rather than
                                                        // a separator.
                                                        single_delim2 = GetCsvDelim();
                                                        // The entry is saved to file if any one of its
                                                        // orders is marked for saving.
                                                        if (meas_item.GetSaveSetting(ch_no, meas_item_data_no, (int)h_ord2) == CheckState.Checked)
                                                        {
                                                            meas_q_resp_set[meas_query_harm_num].use_type |= USE_TYPE.FILE;
                                                        }
                                                    }
                                                    meas_query_harm_num++;
                                                    meas_q_output_list_harm_pre.Add(new MEAS_ITEM_LIST_ELEMENT(m_ID, grp_no, item_no, ch_no, meas_item_data_no, 0, 0));
                                                }
                                            }
                                            // An item without channels has now been handled once,
                                            // so its remaining channels are not visited.
                                            if (is_sysAttr)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // These arrays fix the order in which UpdateMeasValue matches response
                        // fields to items.
                        m_MeasQOutputList = (MEAS_ITEM_LIST_ELEMENT[])meas_q_output_list_pre.ToArray(typeof(MEAS_ITEM_LIST_ELEMENT));
                        m_MeasQOutputListHarm = (MEAS_ITEM_LIST_ELEMENT[])meas_q_output_list_harm_pre.ToArray(typeof(MEAS_ITEM_LIST_ELEMENT));
                        // An empty label ends each response array for GetMeasDataLabelCsvString.
                        m_MeasQRespNorm[meas_query_num].label = string.Empty;
                        m_MeasQRespHarm[meas_query_harm_num].label = string.Empty;
                        result = true;
                    }
                }
                else
                {
                    // Not connected: ask for the list to be rebuilt later instead of sending
                    // anything.
                    OperationRequest(OPE_REQ.OPEREQ_UPDATE_ITEM_LIST);
                }
            }
            catch (Exception err)
            {
                // Any failure during the build, including a refused command, leads to another
                // rebuild request.
                OperationRequest(OPE_REQ.OPEREQ_UPDATE_ITEM_LIST);
                Console.WriteLine("PQ3100.SetItemListForDataUpdate: err: {0}", err);
            }
            finally
            {
                // Counts every value one update carries: normal items plus harmonic entries times
                // orders per entry. For example, 30 normal items and 2 harmonic entries with 25
                // orders each give 30 + 2 * 25 = 80.
                m_CommItemNum = (int)(meas_query_num + (meas_query_harm_num * m_HarmOrd.ItemNum));
            }
            return result;
        }

        //------------------------------------------------------------------
        // UpdateMeasValue
        //------------------------------------------------------------------
        /// <summary>
        /// UpdateMeasValue
        /// </summary>
        /// <returns></returns>
        public override bool UpdateMeasValue(int SyncNum = 1)
        {
            // Returns false for the failures that set it before throwing; errors are logged and
            // never thrown to the caller.
            bool ret_value = true;
            int meas_query_num = 0;
            int meas_query_harm_num = 0;
            // Step between harmonic orders: 1 for ALL, 2 for EVEN or ODD, matching the step used
            // when the labels were built.
            int point_delim_num_of_single = ((m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.ALL) ? 1 : 2);

            MEAS_ITEM_LIST_ELEMENT item_info;
            try
            {
                CMeasItem[][] meas_items = m_MeasItems;
                lock (meas_items)
                {
                    string return_value = string.Empty;
                    string delim = string.Empty;
                    meas_query_num = m_MeasQOutputList.GetLength(0);
                    if (m_HarmOn)
                    {
                        meas_query_harm_num = m_MeasQOutputListHarm.GetLength(0);
                    }

                    // Moves the lower order to the selected parity exactly as
                    // SetItemListForDataUpdate did, so the order loops below visit the same orders
                    // the labels and field counts were built for.
                    if (m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.EVEN)
                    {
                        if (m_HarmOrd.lower % 2 != 0)
                        {
                            m_HarmOrd.lower++;
                        }
                    }
                    else if (m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.ODD && m_HarmOrd.lower % 2 == 0)
                    {
                        m_HarmOrd.lower++;
                    }

                    // Values are read only after SyncStart has set SYNC_LOCK. Otherwise the status
                    // becomes BUSY, unless it is already ERROR, and the throw sends control to the
                    // catch block, which clears the item values.
                    if (m_UpdateValueStep != UPDATE_VALUE_STEP.SYNC_LOCK)
                    {
                        Console.WriteLine("PQ3100.UpdateMeasValue: update_value status is {0}!!", m_UpdateValueStep);
                        ret_value = false;
                        if (m_Status != STATUS.ERROR)
                        {
                            m_Status = STATUS.BUSY;
                        }
                        throw new Exception(string.Format("UPDATE_VALUE_STEP_ERR>{0} !!", m_UpdateValueStep));
                    }

                    // Marks when this set of values was read; the catch block sets it back to tick
                    // 0 on failure.
                    m_MeasValueTimeStamp = DateTime.Now;

                    // One ":MEAS:POW?" is sent per non-empty argument string, in slot order,
                    // matching the order the output list was built in.
                    for (int i = 0; i < m_MeasQueryArgNumLimit; i++)
                    { 
                        if (m_MeasQueryArgNorm[i] != string.Empty)
                        {
                            string meas_data_query = ":MEAS:POW? " + m_MeasQueryArgNorm[i];
                            // Semicolons are turned into commas so the whole reply splits on one
                            // separator.
                            string query_value = ExecQuery(meas_data_query).Replace(";", ",");
                            if (query_value.Length <= 0)
                            {
                                ret_value = false;
                                throw new Exception(string.Format("{0} Failed!!", meas_data_query));
                            }
                            // Line endings are stripped so the last field of one reply and the
                            // first of the next do not merge.
                            query_value = query_value.Replace("\r", "").Replace("\n", "");
                            // Each reply begins with the same six leading fields, so from the
                            // second reply on they are dropped and the joined text has a single
                            // header. For example, two replies of 6 + 50 fields give 6 + 100
                            // fields.
                            if (delim != string.Empty)
                            {
                                string[] batch_fields = query_value.Split(new char[] { ',' });
                                query_value = string.Join(",", batch_fields, 6, batch_fields.Length - 6);
                            }
                            return_value += delim + query_value;
                            delim = ",";
                        }
                    }

                    // With no normal items no query was sent, so a six-element array of nulls is
                    // used instead: the header copy below still has six entries to read, and the
                    // item loop runs zero times.
                    string[] return_value_parse = (m_MeasQOutputList.GetLength(0) > 0) ? return_value.Split(new char[] {','}) : new string[6];
                    // From here the bound is the number of fields received, not the number of
                    // items listed.
                    meas_query_num = return_value_parse.GetLength(0);
                    // Fewer than two fields is treated as a failed reply.
                    if (return_value_parse.GetLength(0) < 2)
                    {
                        ret_value = false;
                        throw new Exception(string.Format("MEAS_Q RESP num too few :{0} num={1} !!", return_value, return_value_parse.GetLength(0)));
                    }
                    #region HARM
                    return_value = string.Empty;
                    delim = string.Empty;
                    string[][] return_value_harm_parse = null;
                    // Each harmonic entry is fetched separately. A setup command is built from the
                    // channel, the upper order and whether odd orders are selected, and then
                    // ":MEAS:HARM?" returns that entry's data.
                    if (m_HarmOn)
                    {
                        meas_query_harm_num = m_MeasQOutputListHarm.GetLength(0);
                        return_value_harm_parse = new string[meas_query_harm_num][];
                        for (int i = 0; i < meas_query_harm_num; i++)
                        {
                            item_info = m_MeasQOutputListHarm[i];
                            CMeasItemPq3100Harm meas_item_harm = (CMeasItemPq3100Harm)GetMeasItem(item_info.group, item_info.item_no);
                            if (meas_item_harm == null)
                            {
                                break;
                            }
                            int ch_no = item_info.ch;
                            bool is_sysAttr = ((meas_item_harm.m_ChExistAttr & 0x80000000u) != 0);
                            if (((meas_item_harm.m_ChExistAttr & (1 << ch_no)) != 0) | is_sysAttr)
                            {
                                int meas_item_data_no = 0;
                                if (meas_item_harm.m_ChTypeOrd[ch_no].GetAttr(meas_item_data_no).m_OutputFlag != 0)
                                {
                                    string meas_harm_item_command = meas_item_harm.MakeMeasHarmItemString(ch_no, (int)m_HarmOrd.upper, m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.ODD);
                                    // If the setup command cannot be sent, no further harmonic
                                    // entries are fetched in this update.
                                    if (this.SendCommand(meas_harm_item_command) < 0)
                                    {
                                        break;
                                    }
                                    string meas_harm_data_query = ":MEAS:HARM?";
                                    return_value = ExecQuery(meas_harm_data_query).Replace(";", ",");
                                    // An empty harmonic reply ends the update with an error.
                                    if (return_value == string.Empty)
                                    {
                                        ret_value = false;
                                        throw new Exception(string.Format("{0} Failed!!", meas_harm_data_query));
                                    }
                                    return_value = return_value.Replace("\r", "").Replace("\n", ""); 
                                    return_value = return_value.Replace(";", ":");
                                    return_value_harm_parse[i] = return_value.Split(new char[] { ',' });
                                }
                            }
                        }
                    }
                    #endregion HARM

                    // The clear and the fill below happen while m_MeasDataSync is held, so code
                    // taking the same lock never sees a mix of old and new values.
                    object ll = m_MeasDataSync;
                    try
                    {
                        Monitor.Enter(ll);
                        // Old values are removed before writing, so an item missing from this
                        // reply shows no stale value.
                        ClearMeasItemsValue();
                        int i = 0;
                        // Response field i belongs to output list entry i - 6: field 6 is entry 0
                        // and field 55 is entry 49.
                        int rv_q_offset = 6;
                        m_DataTime[i] = return_value_parse[i];
                        i++;
                        m_DataTime[i] = return_value_parse[i];
                        i++;
                        m_DataTime[i] = return_value_parse[i];
                        i++;
                        m_DataTime[i] = return_value_parse[i];
                        i++;
                        m_DataTime[i] = return_value_parse[i];
                        i++;
                        m_DataTime[i] = return_value_parse[i];
                        i++;

                        // Each field is stored through the item's own SetMeasValueString, using
                        // the channel, data type and order recorded for that position.
                        while (i < meas_query_num)
                        {
                            item_info = m_MeasQOutputList[i - rv_q_offset];
                            CMeasItem meas_item = GetMeasItem(item_info.group, item_info.item_no);
                            
                            meas_item.SetMeasValueString(return_value_parse[i], item_info.ch, item_info.type, item_info.ord);
                            i++;
                        }
                        // Each harmonic reply also starts with six leading fields, followed by one
                        // value per order in the selected range. For example, EVEN with lower 2
                        // and upper 8 reads fields 6, 7, 8 and 9 as orders 2, 4, 6 and 8.
                        if (m_HarmOn)
                        {
                            for (int harm_no = 0; harm_no < meas_query_harm_num; harm_no++)
                            {
                                item_info = m_MeasQOutputListHarm[harm_no];
                                CMeasItemPq3100Harm meas_item_harm = (CMeasItemPq3100Harm)GetMeasItem(item_info.group, item_info.item_no);
                                if (meas_item_harm == null)
                                {
                                    break;
                                }
                                int ch_no = item_info.ch;
                                int meas_item_data_no = 0;
                                bool is_sysAttr = ((meas_item_harm.m_ChExistAttr & 0x80000000u) != 0);
                                // The same existence and output-flag test as in the list build
                                // decides whether this entry was fetched and so has a reply to
                                // parse.
                                if ((((meas_item_harm.m_ChExistAttr & (1 << ch_no)) != 0) | is_sysAttr) && meas_item_harm.m_ChTypeOrd[ch_no].GetAttr(meas_item_data_no).m_OutputFlag != 0)
                                {
                                    int harm_data_pos = 0;
                                    i = 0;
                                    m_DataTimeHarm[i] = return_value_harm_parse[harm_no][i];
                                    i++;
                                    m_DataTimeHarm[i] = return_value_harm_parse[harm_no][i];
                                    i++;
                                    m_DataTimeHarm[i] = return_value_harm_parse[harm_no][i];
                                    i++;
                                    m_DataTimeHarm[i] = return_value_harm_parse[harm_no][i];
                                    i++;
                                    m_DataTimeHarm[i] = return_value_harm_parse[harm_no][i];
                                    i++;
                                    m_DataTimeHarm[i] = return_value_harm_parse[harm_no][i];
                                    i++;
                                    harm_data_pos = i;

                                    for (uint h_ord = m_HarmOrd.lower; h_ord <= m_HarmOrd.upper; h_ord += (uint)point_delim_num_of_single)
                                    {
                                        meas_item_harm.SetMeasValueString(return_value_harm_parse[harm_no][harm_data_pos], ch_no, meas_item_data_no, (int)h_ord);
                                        harm_data_pos++;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        Monitor.Exit(ll);
                    }
                }
            }
            catch (Exception err)
            {
                // A zero timestamp marks the stored values as not valid.
                m_MeasValueTimeStamp = new DateTime(0L);
                ClearMeasItemsValue();
                // Only in the ERROR status is each listed item filled with its DATA_ERR_STRING;
                // other failures leave the values empty.
                if (m_Status == STATUS.ERROR)
                {
                    object ll = m_MeasDataSync;
                    try
                    {
                        Monitor.Enter(ll);
                        // The bound is the smaller of the count reached before the failure and the
                        // output list length, so writing never runs past the list.
                        for (int n = 0; n < meas_query_num && n < m_MeasQOutputList.GetLength(0); n++)
                        {
                            item_info = m_MeasQOutputList[n];
                            CMeasItem meas_item = GetMeasItem(item_info.group, item_info.item_no);
                            meas_item.SetMeasValueString(meas_item.DATA_ERR_STRING, item_info.ch, item_info.type, item_info.ord);
                        }
                        // For harmonic items every data type whose output flag is set gets the
                        // error text for every order in the selected range.
                        for (int n = 0; n < meas_query_harm_num; n++)
                        {
                            item_info = m_MeasQOutputListHarm[n];
                            CMeasItemPq3100Harm meas_item_harm = (CMeasItemPq3100Harm)GetMeasItem(item_info.group, item_info.item_no);
                            if (meas_item_harm == null)
                            {
                                break;
                            }
                            int ch_no = item_info.ch;
                            bool is_sysAttr = ((meas_item_harm.m_ChExistAttr & 0x80000000u) != 0);
                            if (((meas_item_harm.m_ChExistAttr & (1 << ch_no)) != 0) | is_sysAttr)
                            {
                                int data_num = meas_item_harm.m_DataTypeNum;
                                for (int j = 0; j < data_num; j++)
                                {
                                    if (meas_item_harm.m_ChTypeOrd[ch_no].GetAttr(j).m_OutputFlag != 0)
                                    {
                                        for (uint h_ord = m_HarmOrd.lower; h_ord <= m_HarmOrd.upper; h_ord += (uint)point_delim_num_of_single)
                                        {
                                            meas_item_harm.SetMeasValueString(meas_item_harm.DATA_ERR_STRING, ch_no, j, (int)h_ord);
                                        }
                                    }
                                }

                            }
                        }
                    }
                    finally
                    {
                        Monitor.Exit(ll);
                    }
                }
                // The error is only logged; callers learn of the failure from the return value and
                // the cleared values.
                Console.WriteLine("PQ3100.UpdateMeasValue: err: {0}", err);
            }
            return ret_value;
        }

        //------------------------------------------------------------------
        // SyncStart
        //------------------------------------------------------------------
        /// <summary>
        /// SyncStart
        /// </summary>
        /// <returns>succeeded:true failed:false</returns>
        public override bool SyncStart(int SyncNum = 1)
        {
            bool result = true;

            // *CLS clears the status registers, HOLD ON keeps the displayed values fixed for
            // reading, and the trailing *ESR? returns the event status register. The register
            // reads 0 only if none of the commands raised an error.
            if (SendCommand("*CLS;:HEAD OFF; :HOLD ON; *ESR?") <= 0)
            {
                result = false;
                Console.WriteLine("CPq3100.SyncStart Fail!!: result: {0}", result);
            }
            else
            {
                // Reads the single reply to *ESR?.
                string _return = RecieveResponse(false);
                int err_code = 0;
                // The reply is parsed with the invariant culture; any non-zero register value is a
                // failure.
                if (NumStringUtility.TryParseIntByInvariantCulture(_return, out err_code, NumberStyles.Integer))
                {
                    if (err_code != 0)
                    {
                        result = false;
                        Console.WriteLine("CPq3100.SyncStart Fail!!: result: {0} esr={1}", result, _return);
                    }
                }
                else
                {
                    // A reply that is not a number is a failure, and leftover replies are read
                    // until an empty one arrives, so the next exchange is not paired with an old
                    // answer.
                    result = false;
                    Console.WriteLine("CPq3100.SyncStart Fail!!: result: {0} *ESE? result none", result, _return);
                    do
                    {
                        _return = RecieveResponse(false);
                    } while (_return.Length > 0);
                }
            }

            // UpdateMeasValue only reads values in SYNC_LOCK; a failed start leaves ERR so that no
            // values are taken.
            m_UpdateValueStep = ((result) ? (UPDATE_VALUE_STEP.SYNC_LOCK) : (UPDATE_VALUE_STEP.ERR));
            return result;
        }

        //------------------------------------------------------------------
        // SyncFin_Preprocess
        //------------------------------------------------------------------
        /// <summary>
        /// SyncFin_Preprocess
        /// </summary>
        /// <returns>succeeded:true failed:false</returns>
        public override bool SyncFin_Preprocess(int SyncNum = 1)
        {
            // When the step is not SYNC_LOCK nothing is sent, the result stays true and the step
            // is left unchanged.
            bool result = true;
            if (m_UpdateValueStep == UPDATE_VALUE_STEP.SYNC_LOCK)
            {
                // *TRG is the common trigger command; a send result of zero or less moves the step
                // to ERR.
                if (SendCommand("*TRG") <= 0)
                {
                    result = false;
                    
                    Console.WriteLine("CPq3100.SyncFin_Preprocess(slave) Fail!!: result: {0}", result);
                }
            }
            m_UpdateValueStep = ((result) ? (m_UpdateValueStep) : (UPDATE_VALUE_STEP.ERR));
            return result;
        }

        //------------------------------------------------------------------
        // SyncFin
        //------------------------------------------------------------------
        /// <summary>
        /// SyncFin
        /// </summary>
        /// <returns>succeeded:true failed:false</returns>
        public override bool SyncFin()
        {
            // HOLD OFF releases the hold set by SyncStart, and is sent only in SYNC_LOCK.
            bool result = true;
            if (m_UpdateValueStep == UPDATE_VALUE_STEP.SYNC_LOCK)
            {
                if (SendCommand(":HOLD OFF") <= 0)
                {
                    result = false;
                    
                    Console.WriteLine("CPq3100.SyncFin Fail!!: result: {0}", result);
                }
            }
            // On success the step always returns to STANBY, even from ERR where nothing was sent,
            // so the next SyncStart begins from a known state.
            m_UpdateValueStep = ((result) ? (UPDATE_VALUE_STEP.STANBY) : (UPDATE_VALUE_STEP.ERR));
            return result;
        }

        //------------------------------------------------------------------
        // public ResetDispItem
        //------------------------------------------------------------------
        /// <summary>
        /// ResetDispItem
        /// </summary>
        /// <param name="disp"></param>
        public override void ResetDispItem(int disp)
        {
            // Unknown indexes and NUM leave every display unchanged.
            switch (disp)
            {
                case (int)DISPLAY.DISP1:
                    ResetDispItem0(disp);
                    break;
                case (int)DISPLAY.DISP2:
                    ResetDispItem1(disp);
                    break;
                case (int)DISPLAY.DISPHARM:
                    ResetDispHarm(disp);
                    break;
                case (int)DISPLAY.NUM:
                default:
                    break;
            }
        }

        //------------------------------------------------------------------
        // protected ResetDispItem0
        //------------------------------------------------------------------
        /// <summary>
        /// ResetDispItem0
        /// </summary>
        /// <param name="disp"></param>
        protected void ResetDispItem0(int disp)
        {
            // Fills 11 slots: item 0 of the voltage and current groups (Urms and Irms) on channel
            // indexes 0 to 3, then item 0 of the power group (P) on indexes 0 to 2. The display
            // must hold at least 11 entries.
            CDispSetting disp_setting = m_DispSetting[disp];
            int n = 0;

            //電圧
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.U, 0, 0, 0, 0, 0);
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.U, 0, 1, 0, 0, 0);
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.U, 0, 2, 0, 0, 0);
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.U, 0, 3, 0, 0, 0);
            //電流
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.I, 0, 0, 0, 0, 0);
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.I, 0, 1, 0, 0, 0);
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.I, 0, 2, 0, 0, 0);
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.I, 0, 3, 0, 0, 0);
            //電力
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.P, 0, 0, 0, 0, 0);
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.P, 0, 1, 0, 0, 0);
            disp_setting.m_DispItemList[n++] = new MEAS_ITEM_LIST_ELEMENT(m_ID, (int)ITEM_GRP_PQ3100.P, 0, 2, 0, 0, 0);
            // Remaining slots get group -1, which marks an empty display position.
            for (; n < disp_setting.m_DispItemNum; n++)
            {
                disp_setting.m_DispItemList[n] = new MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0, 0, 0);
            }
        }

        //------------------------------------------------------------------
        // protected ResetDispItem1
        //------------------------------------------------------------------
        /// <summary>
        /// ResetDispItem1
        /// </summary>
        /// <param name="disp"></param>
        protected void ResetDispItem1(int disp)
        {
            // Every slot of this display is emptied with group -1.
            CDispSetting disp_setting = m_DispSetting[disp];
            int max = GetIf().KBytePerSec();

            for (int n = 0; n < disp_setting.m_DispItemNum; n++)
            {
                disp_setting.m_DispItemList[n] = new MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0, 0, 0);
            }
        }

        //------------------------------------------------------------------
        // protected ResetDispHarm
        //------------------------------------------------------------------
        /// <summary>
        /// ResetDispHarm
        /// </summary>
        /// <param name="disp"></param>
        protected void ResetDispHarm(int disp)
        {
            // Item 0 of the harmonic group (Uharm) supplies the highest order for the range.
            CDispSetting disp_setting = m_DispSetting[disp];
            CMeasItem meas_item = GetMeasItem((int)CPq3100.ITEM_GRP_PQ3100.HARM, 0);

            // All harmonic display slots start empty.
            for (int n = 0; n < disp_setting.m_DispItemNum; n++)
            {
                disp_setting.m_DispItemList[n] = new MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0, 0, 0);
            }
            //初期設定
            disp_setting.m_HarmOrd.lower_limit = 0;
            // The order range runs from 0 up to that item's m_MaxOrd, or to 0 if the item is
            // missing, before Reset applies the default selection.
            disp_setting.m_HarmOrd.upper_limit = (uint)((meas_item != null) ? meas_item.m_MaxOrd : 0);
            disp_setting.m_HarmOrd.Reset();
            // m_HarmOrd is what SetItemListForDataUpdate and UpdateMeasValue read, so resetting
            // this display also changes which orders the next update requests.
            m_HarmOrd = disp_setting.m_HarmOrd;
        }

        //------------------------------------------------------------------
        // public GetGroupLabal
        //------------------------------------------------------------------
        /// <summary>
        /// GetGroupLabal
        /// </summary>
        /// <param name="grp"></param>
        /// <returns></returns>
        public override string GetGroupLabal(int grp)
        {
            // Groups at or above GetGroupNum, and negative groups that match no case, return an
            // empty string.
            string str = string.Empty;

            if (grp < GetGroupNum())
            {
                switch (grp)
                {
                    case (int)ITEM_GRP_PQ3100.U:
                        str = Resources.STR_VOLTAGE;
                        break;
                    case (int)ITEM_GRP_PQ3100.I:
                        str = Resources.STR_CURRENT;
                        break;
                    case (int)ITEM_GRP_PQ3100.P:
                        str = Resources.STR_POWER;
                        break;
                    case (int)ITEM_GRP_PQ3100.INTEG:
                        str = Resources.STR_INTEG;
                        break;
                    case (int)ITEM_GRP_PQ3100.HARM:
                        str = Resources.STR_HARMONICS;
                        break;
                    case (int)ITEM_GRP_PQ3100.ETC:
                        str = Resources.STR_ETC;
                        break;
                    default:
                        break;
                }
            }

            return str;
        }

        //------------------------------------------------------------------
        // GetMeasItemChLabel
        //------------------------------------------------------------------
        /// <summary>
        /// GetMeasItemChLabel
        /// </summary>
        /// <param name="ch_no"></param>
        /// <param name="for_query"></param>
        /// <returns></returns>
        public override string GetMeasItemChLabel(int ch_no, bool for_query = false)
        {
            // for_query chooses the short labels used in commands instead of the display labels.
            string str = string.Empty;
            string[] label_string = (for_query == true) ? m_ChLabelStringForQuery : m_ChLabelString;

            // A null label table or a negative channel gives an empty string.
            if (label_string != null && ch_no >= 0 && ch_no <= m_ChNum)
            {
                str = label_string[ch_no];
            }

            return str;
        }

        //------------------------------------------------------------------
        // public GetMeasItemLabel
        //------------------------------------------------------------------
        /// <summary>
        /// GetMeasItemLabel
        /// </summary>
        /// <param name="item_info"></param>
        /// <param name="add_unit"></param>
        /// <param name="delim"></param>
        /// <param name="type_purpose"></param>
        /// <param name="type_omit"></param>
        public override string GetMeasItemLabel(MEAS_ITEM_LIST_ELEMENT item_info,
                                                bool add_unit = true,
                                                string delim = "_",
                                                CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose = CMeasItem.MEAS_ITEM_TYPE_PURPOSE.COMMAND,
                                                bool type_omit = false)
        {
            // The label is the item's query name for the channel in item_info; any failure is
            // logged and gives an empty string.
            string return_value = string.Empty;
            try
            {
                // The cast assumes the item comes from this target's table, where every entry is a
                // CMeasItemPq3100 or a subclass of it.
                CMeasItemPq3100 meas_item = (CMeasItemPq3100)GetMeasItem(item_info.group, item_info.item_no);
                if (meas_item != null)
                {
                    return_value = meas_item.MakeMeasQItemString(item_info.ch);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("PQ3100.GetMeasItemLabel: err: {0}", err);
            }
            return return_value;
        }

        //------------------------------------------------------------------
        // public GetMeasDataLabelCsvString
        //------------------------------------------------------------------
        /// <summary>
        /// 
        /// </summary>
        /// <param name="add_target_info"></param>
        /// <returns></returns>
        public override string GetMeasDataLabelCsvString(bool add_target_info)
        {
            // With add_target_info, m_InformationString and a space are put in front of every
            // column name, not only the first.
            string str = (add_target_info == true) ? (m_InformationString + " ") : string.Empty;
            string csv_str = string.Empty;
            // Walks the response slots in the order SetItemListForDataUpdate filled them, stopping
            // at the empty closing label or the end of the array, so the header columns follow the
            // order of the values. For example, labels A (FILE), B (not saved) and C (FILE) give
            // "A" delimiter "C".
            int q_num = 0;
            while (m_MeasQRespNorm[q_num].label.Length != 0)
            {
                if ((m_MeasQRespNorm[q_num].use_type & USE_TYPE.FILE) != 0)
                {
                    if (csv_str != string.Empty)
                    {
                        csv_str += GetCsvDelim();
                    }
                    csv_str += str + m_MeasQRespNorm[q_num].label;
                }
                q_num++;
                if (q_num >= m_MeasQRespNorm.GetLength(0))
                {
                    break;
                }
            }

            // Harmonic labels already contain one column per order joined with the CSV delimiter,
            // so each saved entry adds several columns.
            q_num = 0;
            while (m_MeasQRespHarm[q_num].label.Length != 0)
            {
                if ((m_MeasQRespHarm[q_num].use_type & USE_TYPE.FILE) != 0)
                {
                    // A delimiter goes in front only if earlier columns exist, so a file with only
                    // harmonic columns does not start with one.
                    if (csv_str.Length != 0)
                    {
                        csv_str += GetCsvDelim();
                    }
                    csv_str += str + m_MeasQRespHarm[q_num].label;
                }
                q_num++;
                if (q_num >= m_MeasQRespHarm.GetLength(0))
                {
                    break;
                }
            }

            return csv_str;
        }

        //------------------------------------------------------------------
        // protected BuildSettingItems
        //------------------------------------------------------------------
        /// <summary>
        /// BuildSettingItems
        /// </summary>
        /// <param name="force_renew"></param>
        public override void BuildSettingItems(bool force_renew = false)
        {
            // An existing list of setting items is left as it is.
            if (m_SettingItems != null)
            {
                return;
            }
        }

        //------------------------------------------------------------------
        // GetSettingEnable
        //------------------------------------------------------------------
        /// <summary>
        /// GetSettingEnable
        /// </summary>
        /// <param name="setting_id"></param>
        /// <returns></returns>
        public override bool[] GetSettingEnable(string setting_id)
        {
            // Every setting id gets the same result: one entry, set to true.
            bool[] enableArray = new bool[] { true };
            return enableArray;
        }

        //------------------------------------------------------------------
        // public IsCongiurableState
        //------------------------------------------------------------------
        /// <summary>
        /// IsCongiurableState
        /// </summary>
        /// <returns></returns>
        public override bool IsCongiurableState()
        {
            // Settings may be changed only when integration is stopped and hold is off.
            bool ret_value = true;

            if (this.IntegState != INTEG_STATE.STOP)
            {
                ret_value = false;
            }
            if (this.HoldState != HOLD_STATE.OFF)
            {
                ret_value = false;
            }
            return ret_value;
        }

        //------------------------------------------------------------------
        // private UpdateConfigableState
        //------------------------------------------------------------------
        /// <summary>
        /// private UpdateConfigableState
        /// </summary>
        /// <returns></returns>
        protected override bool UpdateConfigableState()
        {
            try
            {
                // Remembers whether the connection was already open, so a connection opened here
                // can be closed again afterwards.
                bool opend_flag = m_Opened;
                Console.WriteLine("CPQ3100.UpdateCongiurableState(): start");
                if (opend_flag == false)
                {
                    Open();
                }
                // The hold state is refreshed only if the connection opened.
                if (m_Opened)
                {
                    UpdateHoldState(null);
                }
                // A connection that was open on entry stays open.
                if (opend_flag == false)
                {
                    Close();
                }
                Console.WriteLine("CPQ3100.UpdateCongiurableState(): fin." );
            }
            catch (Exception err)
            {
                Console.WriteLine("CPQ3100.UpdateCongiurableState():" + err.Message + "\n" + err.TargetSite);
            }
            // The result comes from the last known integration and hold states, even when
            // refreshing them failed.
            return this.IsCongiurableState();
        }
    }
}
