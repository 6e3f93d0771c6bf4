/*
 * Adapts the inherited two-input class to one channel and one input by overriding the channel
 * counts, the wiring enable flags, two default display layouts, the measurement table and the
 * wave-data condition. BuildMeasItemData replaces m_MeasItems with six groups, then builds
 * m_MeasHarmItems from positions in that table, so the two must stay in step. ResetDispItem0 and
 * ResetDispItem1 fill m_DispSetting entries by slot; the second adds four items only when the
 * interface's KBytePerSec value is at least 5. WaveDataCondition is worked out on each read from
 * the interface type, the display update rate and the parsed FarmVersion string of m_IdnData.
 */
using EvnoVia.Properties;
//*****************************************************************************
//
// 単相三線用
//  PW3336 (V1.10～)の通信クラスを継承しております。
//
//*****************************************************************************

namespace EvnoVia
{
    [System.Serializable]
    public class CPw3336S001 : CPw3336
    {
        /// <summary>
        /// With no arguments, the implicit base() call runs the parameterless CPw3336 constructor,
        /// which sets m_SettingTitle; this class keeps that title.
        /// </summary>
        public CPw3336S001() { }
        /// <summary>
        /// Passes original up the base chain. Writing new CPw3336S001() still binds to the
        /// parameterless overload, because C# prefers the candidate that omits no optional
        /// argument.
        /// </summary>
        public CPw3336S001(CCommTarget original = null)
            : base(original) { }
        /// <summary>
        /// 入力端数(Lxの数)を設定
        /// </summary>
        protected override void SetInputChNum()
        {
            // Unlike the base override, which sets only m_InputChNum, this one also sets m_ChNum,
            // so both counts drop to one.
            m_ChNum = 1;
            m_InputChNum = 1;
        }

        /// <summary>
        /// Starts from the inherited flags and only fills the gap for the wiring setting. When the
        /// base returns null for ":WIR", a one-element array comes back instead; every other id
        /// passes through unchanged.
        /// </summary>
        public override bool[] GetSettingEnable(string setting_id)
        {
            bool[] setting_enable = base.GetSettingEnable(setting_id);
            try
            {
                // The check runs after the base call, so a non-null base result for ":WIR" is
                // returned untouched.
                if (setting_enable == null && setting_id == ":WIR")
                {
                    // A new bool array holds false in every slot, so callers get one disabled flag
                    // rather than null.
                    setting_enable = new bool[1];
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is written to the console, and the method still returns whatever
                // setting_enable held, which may be null.
                System.Console.WriteLine("CPw3336_V900_SinglePhase.GetSettingEnable: err: {0}", ex);
            }
            return setting_enable;
        }

        /// <summary>
        /// 表示1初期化
        /// </summary>
        /// <param name="disp"></param>
        protected override void ResetDispItem0(int disp)
        {
            // Writes straight into the display setting at index disp, so disp must be a valid
            // index into m_DispSetting.
            CDispSetting disp_setting = m_DispSetting[disp];
            int if_dep = GetIf().KBytePerSec();
            // cnt counts the filled slots; the eight fixed writes below assume m_DispItemList has
            // at least eight entries.
            int cnt = 0;

            //32/328-2
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0);				//Urms
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0);				//Irms
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0);				//Prms
            // 32/329-2
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5);				//Pac
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9);				//Qrms
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13);				//PFrms
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 9);				//Ucf
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 12);				//Icf
            // 32/333-
            for (; cnt < disp_setting.m_DispItemNum; cnt++)
            {
                disp_setting.m_DispItemList[cnt] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0);
            }
        }

        /// <summary>
        /// 表示2初期化
        /// </summary>
        /// <param name="disp"></param>
        protected override void ResetDispItem1(int disp)
        {
            // Same pattern as ResetDispItem0, but the number of fixed slots depends on the
            // interface value read next.
            CDispSetting disp_setting = m_DispSetting[disp];
            int if_dep = GetIf().KBytePerSec();
            int cnt = 0;

            //32/334-2
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0);				//Urms
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0);				//Irms
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0);				//Prms
            disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13);				//PFrms
            // With a KBytePerSec value of 4, only the first four slots are fixed and the fill
            // starts at slot 4; with 5 or more, eight slots are fixed and the fill starts at slot
            // 8.
            if (if_dep >= 5)
            {
                //32/335-2
                disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5);				//Pac
                disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9);				//Qrms
                disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 9);				//Ucf
                disp_setting.m_DispItemList[cnt++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 12);				//Icf
            }
            //32/336-
            for (; cnt < disp_setting.m_DispItemNum; cnt++)
            {
                disp_setting.m_DispItemList[cnt] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0);
            }
        }

        /// <summary>
        /// 測定アイテム情報の作成
        /// </summary>
        public override void BuildMeasItemData()
        {
            // Builds the whole table in one initializer: group 0 holds 10 volt items, group 1
            // holds 13 ampere items, group 2 holds 24 power items, group 3 holds 15 integration
            // items and group 4 holds 9 harmonic items, followed by a null sixth group.
            CPw3336S001 @this = this;
            // メンバ変数mtd_measの設定
            CMeasItem[][] mtd_meas = 
            {
                //32/240
                new CMeasItemPw333x[]{
                    new CMeasItemPw333xInstMaxMin("Urms","V","U",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//0	-0	
                    new CMeasItemPw333xInstMaxMin("Umean","V","Umn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//1	-1	
                    new CMeasItemPw333xInstMaxMin("Uac","V","Uac",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//2	-2	
                    new CMeasItemPw333xInstMaxMin("Udc","V","Udc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//3	-3	
                    new CMeasItemPw333xInstMaxMin("Ufnd","V","Ufnd",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//4	-4	
                    new CMeasItemPw333xInstMaxMin("Upk","V","Upk",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,0,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//5	-5	
                    new CMeasItemPw333xInstMaxMin("Ucf","","Ucf",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//6	-6	
                    new CMeasItemPw333xInstMaxMin("Urf","%","Urf",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//7
                    new CMeasItemPw333xInstMaxMin("Uthd","%","Uthd",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//8
                    new CMeasItemPw333xInstMaxMin("FREQ_U","Hz","FREQU",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//9	-9	
                },
                //32/241
                new CMeasItemPw333x[]{
                    new CMeasItemPw333xInstMaxMin("Irms","A","I",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//0	-10	
                    new CMeasItemPw333xInstMaxMin("Imean","A","Imn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//1	-11	
                    new CMeasItemPw333xInstMaxMin("Iac","A","Iac",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//2	-12	
                    new CMeasItemPw333xInstMaxMin("Idc","A","Idc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//3	-13	
                    new CMeasItemPw333xInstMaxMin("Ifnd","A","Ifnd",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//4	-14	
                    new CMeasItemPw333xInstMaxMin("Ipk","A","Ipk",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,0,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//5	-15	
                    new CMeasItemPw333xInstMaxMin("Icf","","Icf",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//6	-16	
                    new CMeasItemPw333xInstMaxMin("Irf","%","Irf",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//7	-17	
                    new CMeasItemPw333xInstMaxMin("Ithd","%","Ithd",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//8
                    new CMeasItemPw333x("I.TAV","A","ITAV",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//9	-19	
                    new CMeasItemPw333x("I.TAVmn","A","ITAVmn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//10	-20	
                    new CMeasItemPw333x("I.TAVdc","A","ITAVdc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//11-21	
                    new CMeasItemPw333xInstMaxMin("FREQ_I","Hz","FREQI",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//12	-22	
                },
                //32/242
                new CMeasItemPw333x[]{
                    new CMeasItemPw333xInstMaxMin("Prms","W","P",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//0	-23	
                    new CMeasItemPw333xInstMaxMin("Pmean","W","Pmn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//1	-24	
                    new CMeasItemPw333xInstMaxMin("Pac","W","Pac",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//2	-25	
                    new CMeasItemPw333xInstMaxMin("Pdc","W","Pdc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//3	-26	
                    new CMeasItemPw333xInstMaxMin("Pfnd","W","Pfnd",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//4	-27	
                    new CMeasItemPw333xInstMaxMin("Srms","VA","S",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//5	-28	
                    new CMeasItemPw333xInstMaxMin("Smean","VA","Smn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//6	-29	
                    new CMeasItemPw333xInstMaxMin("Sac","VA","Sac",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//7	-30	
                    new CMeasItemPw333xInstMaxMin("Sfnd","VA","Sfnd",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//8	-31	
                    new CMeasItemPw333xInstMaxMin("Qrms","var","Q",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//9	-32	
                    new CMeasItemPw333xInstMaxMin("Qmean","var","Qmn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//10	-33	
                    new CMeasItemPw333xInstMaxMin("Qac","var","Qac",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//11	-34	
                    new CMeasItemPw333xInstMaxMin("Qfnd","var","Qfnd",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//12	-35	
                    new CMeasItemPw333xInstMaxMin("PFrms","","PF",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//13	-36	
                    new CMeasItemPw333xInstMaxMin("PFmean","","PFmn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//14	-37	
                    new CMeasItemPw333xInstMaxMin("PFac","","PFac",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//15	-38	
                    new CMeasItemPw333xInstMaxMin("PFfnd","","PFfnd",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//16	-39	
                    new CMeasItemPw333xInstMaxMin("DEGac","°","DEGac",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//17	-40	
                    new CMeasItemPw333xInstMaxMin("DEGfnd","°","DEGfnd",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//18	-41	
                    new CMeasItemPw333xInstMaxMin("EFF1","","EFF1",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_NONE,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//19	-42	
                    new CMeasItemPw333xInstMaxMin("EFF2","","EFF2",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_NONE,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//20
                    new CMeasItemPw333x("P.TAV","W","PTAV",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//21	-22	43
                    new CMeasItemPw333x("P.TAVmn","W","PTAVmn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//22	-23	44
                    new CMeasItemPw333x("P.TAVdc","W","PTAVdc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,0,1,1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//23-24	45
                },
                new CMeasItemPw333x[]{
                    new CMeasItem333xInteg("IH","Ah","IH",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//0
                    new CMeasItem333xInteg("IH mean","Ah","IHmn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//1
                    new CMeasItem333xInteg("IH dc","Ah","IHdc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//2
                    new CMeasItem333xInteg("IH+dc","Ah","PIHdc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//3
                    new CMeasItem333xInteg("IH-dc","Ah","MIHdc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//4
                    new CMeasItem333xInteg("WH","Wh","WP",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//5
                    new CMeasItem333xInteg("WH mean","Wh","WPmn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//6
                    new CMeasItem333xInteg("WH dc","Wh","WPdc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//7
                    new CMeasItem333xInteg("WH+","Wh","PWP",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//8
                    new CMeasItem333xInteg("WH+mean","Wh","PWPmn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//9
                    new CMeasItem333xInteg("WH+dc","Wh","PWPdc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//10
                    new CMeasItem333xInteg("WH-","Wh","MWP",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//11
                    new CMeasItem333xInteg("WH-mean","Wh","MWPmn",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//12
                    new CMeasItem333xInteg("WH-dc","Wh","MWPdc",CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1,1,1,13,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//13
                    new CMeasItem333xIntegTime("TIME","","TIME",1,CMeasItemPw333x.DISP_ATTR.DISP_ALL,CMeasItem.OPTION.NONE),//14
                },
                new CMeasItemPw333x[] {
                    //HU
                    new CMeasItem333xHarmRms("HU", "V", "U", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1),// harmonic data item
                    new CMeasItem333xHarmCon("HUcon", "%", "UCON", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1),// harmonic data item
                    new CMeasItem333xHarmPha("HUpha", "°", "UPHA", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1),// harmonic data item

                    //HI
                    new CMeasItem333xHarmRms("HI", "A", "I", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1),// harmonic data item
                    new CMeasItem333xHarmCon("HIcon", "%", "ICON", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1),// harmonic data item
                    new CMeasItem333xHarmPha("HIpha", "°", "IPHA", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1),// harmonic data item

                    //HP
                    new CMeasItem333xHarmRms("HP", "W", "P", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1),// harmonic data item
                    new CMeasItem333xHarmCon("HPcon", "%", "PCON", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1),// harmonic data item
                    new CMeasItem333xHarmPha("HPpha", "°", "PPHA", CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1),// harmonic data item
                },
                null
            };
            // The inner arrays are CMeasItemPw333x[] stored through CMeasItem[][] by array
            // covariance. Writing a CMeasItem that is not a CMeasItemPw333x into one of them later
            // throws ArrayTypeMismatchException. Code that walks m_MeasItems meets a null as its
            // last group.
            m_MeasItems = mtd_meas;

            //　高調波表示で使用する測定アイテムインデックス
            int dat_0 = 0;
            // dat_0, dat_1 and dat_2 match the positions of the volt, ampere and power groups in
            // mtd_meas; for example, dat_2 with 13 lands on PFrms.
            int dat_1 = 1;
            int dat_2 = 2;
            // 4 is the position of the nine-item harmonic group, since the integration group sits
            // at 3. Its items 0 to 8 appear below in the same order as three triples, so inserting
            // a group before it would shift every index that uses dat_harm.
            int dat_harm = 4;

            // Each CHarmItem gets a resource title, a short tag, the three harmonic items for its
            // quantity, and an optional list marked for display mode 3; the HP entry passes null
            // for that list.
            m_MeasHarmItems = new CHarmItem[]{
                new CHarmItem(
                    Resources.STR_HARM_U, "HU",
                    new CHarmItem.MEAS_ITEM_INDEX[] {
                        new CHarmItem.MEAS_ITEM_INDEX(dat_harm,0),
                        new CHarmItem.MEAS_ITEM_INDEX(dat_harm,1),
                        new CHarmItem.MEAS_ITEM_INDEX(dat_harm,2),
                    },
                    // 表示モード3で使用する測定項目
                    new CHarmItem.MEAS_ITEM_INDEX[] {
                        new CHarmItem.MEAS_ITEM_INDEX(dat_0,9),	// Ucf末尾
                        new CHarmItem.MEAS_ITEM_INDEX(dat_0,8),	// Urf末尾
                        new CHarmItem.MEAS_ITEM_INDEX(dat_2,13),// PFrms末尾
                    }
                ),
                new CHarmItem(
                    Resources.STR_HARM_I, "HI",
                    new CHarmItem.MEAS_ITEM_INDEX[] {
                        new CHarmItem.MEAS_ITEM_INDEX(dat_harm,3),
                        new CHarmItem.MEAS_ITEM_INDEX(dat_harm,4),
                        new CHarmItem.MEAS_ITEM_INDEX(dat_harm,5),
                    },
                    // 表示モード3で使用する測定項目
                    new CHarmItem.MEAS_ITEM_INDEX[] {
                        new CHarmItem.MEAS_ITEM_INDEX(dat_1,12),// Icf末尾
                        new CHarmItem.MEAS_ITEM_INDEX(dat_1,8),	// Irf末尾
                        new CHarmItem.MEAS_ITEM_INDEX(dat_2,13),// PFrms末尾
                    }
                ),
                new CHarmItem(
                    Resources.STR_HARM_P, "HP",
                    new CHarmItem.MEAS_ITEM_INDEX[] {
                        new CHarmItem.MEAS_ITEM_INDEX(dat_harm,6),
                        new CHarmItem.MEAS_ITEM_INDEX(dat_harm,7),
                        new CHarmItem.MEAS_ITEM_INDEX(dat_harm,8),
                    },
                    // 表示モード3で使用する測定項目
                    null // なし
                ),
            };

        }
        /// <summary>
        /// Recomputed on every read with no caching. It is false for a COM interface. Any other
        /// interface gives true only at the 200 ms update rate, and over GPIB that also needs
        /// FarmVersion, minus its first character, to parse to a value below 1 or at least 9.02.
        /// </summary>
        public override bool WaveDataCondition
        {
            get
            {
                bool isSerial = false;
                // A COM interface skips every check and falls through to return false.
                if (this.m_CommSetting.if_type != "COM")
                {
                    // Outside COM, the 200 ms rate alone decides the result unless the interface
                    // is GPIB.
                    if(this.DispUpdateRate == DISP_UPDATE_RATE.UPDATE_200ms)
                    {
                        isSerial = true;
                    }
                    // Over GPIB the 200 ms result is kept only if the version check passes;
                    // otherwise it is reset to false below.
                    if (isSerial && (this.m_CommSetting.if_type == "GPIB"))
                    {
                        float Version;
                        // Substring(1) drops the first character and parses the rest with the
                        // invariant culture, so a decimal point is expected whatever the machine's
                        // locale; for example, V1.10 gives 1.10.
                        if (NumStringUtility.TryParseFloatByInvariantCulture(this.m_IdnData.FarmVersion.Substring(1), out Version, System.Globalization.NumberStyles.Number))
                        {
                            // Worked example: 1.10 is neither below 1 nor at least 9.02, so the
                            // property ends false, while 9.50 returns true at once.
                            if (Version < 1 || Version >= 9.02)
                            {
                                isSerial = true;
                                return isSerial;
                            }
                        }
                        // Reached when parsing fails or when the version lies from 1 up to just
                        // under 9.02, so those cases report false even at 200 ms.
                        isSerial = false;
                    }
                }

                // Gives the 200 ms result for interfaces other than COM and GPIB, and false for
                // COM or for any GPIB case that did not return above.
                return isSerial;
            }
        }
    } // class CPw3336S001 - END
} // namespace EvnoVia - END
