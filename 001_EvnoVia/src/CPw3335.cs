/*
 * Describes a single-channel power meter by overriding members of CPw3337: range lists, a
 * measurement-item table, settings pages, display defaults, DA menus, and the commands sent
 * through SendCommand and ExecQuery. BuildMeasItemData fills a jagged table of item groups. The
 * harmonic links, display resets, DA menus and IEC 62301 code all refer to entries of that table
 * by number, so their indices must stay in step with it. BuildSettingItems builds seven pages once
 * and caches them, and GetSettingEnable later reads a control on one of those pages. For IEC 62301
 * testing, SetUpIEC62301Test resets and configures the instrument and fixes a query field order;
 * UpdateMeasValueForIec62301 then parses the reply by position and rates each reading with an
 * uncertainty estimate built from frequency- and load-dependent accuracy bands.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;

namespace EvnoVia
{
    /// <summary>
    /// Overrides CPw3337 for a one-channel instrument. Much of its behaviour comes from fixed
    /// tables built here. Positions in those tables are used as indexes elsewhere in the class, so
    /// inserting or removing an entry shifts every later index that other methods name by number.
    /// </summary>
    [Serializable]
    public class CPw3335 : CPw3337
    {
        /// <summary>
        /// Caches for the four range and type lists, filled lazily by their properties. Null means
        /// the list has not been built yet. SetUpIEC62301Test takes its defaults from these lists
        /// by position, so an entry's index matters as much as its value.
        /// </summary>
        private ArrayList m_VoltageRangeList = null;
        private ArrayList m_CurrentRangeList = null;
        private ArrayList m_CurrentInputTypeList = null;
        private ArrayList m_ExCurrentRangeList = null;

        private const double EffectOfPf_PhaseAngle_Percent = 0.1;

        /// <summary>
        /// Each member is a power of sixteen, so each one is the lowest bit of its own hexadecimal
        /// digit: 1 is 0x1, 16 is 0x10, 256 is 0x100, up to 268435456, which is 0x10000000.
        /// UpdateMeasValueForIec62301 parses the status field as hex and masks it with these
        /// members. For example, the reply "00001100" sets RANGE_OVER_I and RANGE_OVER_U. The
        /// values 2, 4 and 8 within any digit have no member here, and those bits are ignored.
        /// </summary>
        public enum MEAS_STATUS : UInt32
        {
            HARM_SYNC = 268435456,           // 高調波同期エラー
            RANGE_OVER_P = 16777216,           // 電力レンジオーバー
            CURRENT_PROTECT = 1048576,            // 電流保護
            SYNC = 65536,              // 測定値演算失敗
            RANGE_OVER_I = 4096,               // 電流レンジオーバー
            RANGE_OVER_U = 256,                // 電圧レンジオーバー
            PEAK_OVER_I = 16,                 // 電流ピークオーバー
            PEAK_OVER_U = 1,                  // 電圧ピークオーバー
        }

        /// <summary>画像情報</summary>
        public override Image Image
        {
            get { return EvnoVia.Properties.Resources.PW3335_Image; }
        }
        /// <summary>アイコン情報</summary>
        public override Icon TargetIcon { get { return EvnoVia.Properties.Resources.PW3335; } }

        /// <summary>波形データ取込条件</summary>
        public override bool WaveDataCondition
        { 
            get
            {
                bool ret = false;
                // Returns true only when both conditions hold: the interface type string is not
                // exactly "COM", and DispUpdateRate cast to int is 0. A "COM" connection gives
                // false whatever the update rate. Any other interface with a nonzero rate also
                // gives false.
                if ((m_CommSetting.if_type != "COM") && ((int)DispUpdateRate == 0))
                {
                    ret = true;
                } 
                return ret;
            }
        }
        /// <summary>設定画面ページ番号</summary>
        public override int InstumentSettingInitialPage
        {
            // Returns a fixed 1. In BuildSettingItems, index 1 of m_SettingItems is the page built
            // from STR_INPUT_SETTING, and index 0 is the range-selection page.
            get { return 1; }
        }

        // PW3335固有の初期setting保存処理
        public override int WidthOfSaveItemSetting
        {
            get { return 400; }
        }                     //!< setting保存画面[comand]列の幅

        /// <summary>電圧レンジのリスト[ディープコピーで使用]</summary>
        [XmlIgnore]
        public override ArrayList VoltageRangeList
        {
            get
            {
                if (m_VoltageRangeList == null)                                      // シリアル化された情報がない場合のみ生成する
                {
                    // Built on the first read and then returned as the same instance on every
                    // later read, so a caller that edits the list changes what all later callers
                    // see. The eight entries rise from 6 to 1000. SetUpIEC62301Test uses index 4,
                    // the value 150, as its default voltage range.
                    m_VoltageRangeList = new ArrayList
                    {
                            new CSettingValue( 6, "6V", "F" ),
                            new CSettingValue( 15, "15V", "F" ),
                            new CSettingValue( 30, "30V", "F" ),
                            new CSettingValue( 60, "60V", "F" ),
                            new CSettingValue( 150, "150V", "F"),
                            new CSettingValue( 300, "300V", "F" ),
                            new CSettingValue( 600, "600V", "F" ),
                            new CSettingValue( 1000, "1000V", "F" ),
                    };
                }
                return m_VoltageRangeList;
            }
        }
        /// <summary>電流レンジのリスト[ディープコピーで使用]</summary>
        [XmlIgnore]
        public override ArrayList CurrentRangeList
        {
            get
            {
                if (m_CurrentRangeList == null)                                      // シリアル化された情報がない場合のみ生成する
                {
                    // Fourteen current ranges in ascending order, from 0.001 to 20.
                    // SetUpIEC62301Test takes index 9 (value 1.0) as its default, and it also
                    // scans this list to match the range the instrument reports back.
                    // calc_addtinal_diff compares the chosen entry's DecimalValue exactly with
                    // 0.001, 0.002 and 0.2, so these values must stay exact decimals.
                    m_CurrentRangeList = new ArrayList
                    {
                        new CSettingValue( 0.001m, "1mA", "F3" ),
                        new CSettingValue( 0.002m, "2mA", "F3" ),
                        new CSettingValue( 0.005m, "5mA", "F3" ),
                        new CSettingValue( 0.01m , "10mA", "F2" ),
                        new CSettingValue( 0.02m , "20mA", "F2" ),
                        new CSettingValue( 0.05m , "50mA", "F2" ),
                        new CSettingValue( 0.1m , "100mA", "F" ),
                        new CSettingValue( 0.2m , "200mA", "F" ),
                        new CSettingValue( 0.5m , "500mA", "F" ),
                        new CSettingValue( 1.0m , "1A", "F" ),
                        new CSettingValue( 2m , "2A", "F" ),
                        new CSettingValue( 5m , "5A", "F" ),
                        new CSettingValue( 10m , "10A", "F" ),
                        new CSettingValue( 20m , "20A", "F" ),
                    };
                }
                return m_CurrentRangeList;
            }
        }

        /// <summary>電流入力タイプのリスト[ディープコピーで使用]</summary>
        [XmlIgnore]
        public override ArrayList CurrentInputTypeList
        {
            get
            {
                if (m_CurrentInputTypeList == null)                                      // シリアル化された情報がない場合のみ生成する
                {
                    // Four string values with no labels, and index 0 is "OFF". SetUpIEC62301Test
                    // defaults to that entry. UncertaintyForIec62301 compares the chosen entry's
                    // Label with "OFF" to decide whether the normal current range or the external
                    // current range feeds its range product.
                    m_CurrentInputTypeList = new ArrayList
                    {
                        new CSettingValue( "OFF", null ),
                        new CSettingValue( "TYPE1", null ),
                        new CSettingValue( "TYPE2", null ),
                        new CSettingValue( "TYPE3", null ),
                    };
                }
                return m_CurrentInputTypeList;
            }
        }

        /// <summary>追加電流入力タイプのリスト[ディープコピーで使用]</summary>
        [XmlIgnore]
        public override ArrayList ExCurrentRangeList
        {
            get
            {
                if (m_ExCurrentRangeList == null)                                      // シリアル化された情報がない場合のみ生成する
                {
                    // Three string values, C1, C2 and C5. Index 0 is the IEC 62301 default.
                    // UncertaintyForIec62301 uses this list's chosen entry, and its DecimalValue,
                    // in place of the normal current range whenever the input-type entry's Label
                    // is not "OFF".
                    m_ExCurrentRangeList = new ArrayList
                    {
                        new CSettingValue( "C1", null ),
                        new CSettingValue( "C2", null ),
                        new CSettingValue( "C5", null ),
                    };
                }
                return m_ExCurrentRangeList;
            }
        }



        /// <summary>
        /// A call with no arguments binds to this parameterless constructor, because C# prefers the
        /// overload that needs no default values over the one with an optional parameter.
        /// </summary>
        public CPw3335()
        {
            m_SettingTitle = "// PW3335 SettingFile";
        }

        /// <summary>
        /// Passes original to the base constructor, then sets the same title string as the
        /// parameterless constructor. Both constructors must set m_SettingTitle to the same text.
        /// </summary>
        public CPw3335(CCommTarget original = null) : base(original)
        {
            m_SettingTitle = "// PW3335 SettingFile";
        }

        // 入力chの設定
        protected override void SetInputChNum()
        {
            // A single channel with empty label strings. GetChStatus sizes its result array from
            // m_ChNum and writes element 0, so this count must stay at least 1. BuildSettingItems
            // sizes its per-channel arrays from m_InputChNum.
            m_ChNum = 1;
            m_InputChNum = 1;
            m_ChLabelString = new string[] { "", };
            m_ChLabelStringForQuery = new string[] { "", };
            m_MeasQRangeEnable = true;
        }
        // オプション情報の設定
        protected override OPT_INFO DefaultOpt
        {
            get
            {
                // No options are assumed by default. Option flags such as GPIB, RS232C, DA_OUTPUT
                // and CURR_SENSOR are turned on only through what GetOptInfo parses.
                return OPT_INFO.NONE;
            }
        }


        /// <summary>外部電流センサー設定等表示リスト[接続情報画面に表示するデータ]</summary>
        protected override ArrayList CreateWiringSettingList(string list_padding)// PW3335にはない
        {
            // There is no wiring list for this instrument, so callers get null rather than an
            // empty ArrayList and must handle that.
            ArrayList list = null;
            return list;
        }

        /// <summary>オプション情報の解析[接続情報画面]</summary>
        /// <param name="opt_resp"></param>
        /// <returns></returns>
        public override OPT_INFO GetOptInfo(string opt_resp)                                      //
        {
            // Builds the option flags from a comma-separated reply, and each field position is
            // tested for its own flag. A null or empty reply gives NONE.
            OPT_INFO ret = OPT_INFO.NONE;
            if (!string.IsNullOrEmpty(opt_resp))
            {
                // For example, the reply "GPIB,DA_OUT,CURR_SENSOR" splits into three fields and
                // yields GPIB, DA_OUTPUT and CURR_SENSOR. The reply "RS,0,CURR_SENSOR" yields
                // RS232C and CURR_SENSOR.
                string[] split_resp = opt_resp.Split(',');
                int split_n = split_resp.Length;
                // RS232 / GPIB の判断
                if ((split_n > 0) && (split_resp[0] != null))
                {
                    // The first field is searched for substrings, so one field that contains both
                    // "GPIB" and "RS" sets both interface flags.
                    if (split_resp[0].IndexOf("GPIB") >= 0)
                    {
                        ret |= OPT_INFO.GPIB;
                    }
                    if (split_resp[0].IndexOf("RS") >= 0)
                    {
                        ret |= OPT_INFO.RS232C;
                    }
                }
                // DA出力の確認
                if ((split_n > 1) && (split_resp[1] != null) && (split_resp[1] == "DA_OUT"))
                {
                    ret |= OPT_INFO.DA_OUTPUT;
                }
                // 電流オプションの確認
                if ((split_n > 2) && (split_resp[2] != null) && (split_resp[2] == "CURR_SENSOR"))
                {
                    ret |= OPT_INFO.CURR_SENSOR;
                }
            }
            return ret;
        }

        /// <summary>電流オプションのゼロ調整実行</summary>
        public override bool ExecZeroAdjust()
        {
            // Runs the zero adjustment and waits for it to finish. It returns true only when the
            // final status reply is exactly "OK", and false on a send failure, any other final
            // reply, or an exception.
            bool ret = false;
            try
            {
                // Records whether the connection was open on entry, so that the method closes only
                // a connection it opened itself and leaves a caller's open session alone.
                bool opened = m_Opened;
                if (!opened)
                {
                    Open();
                }
                // A SendCommand result above zero is treated as a successful send. Otherwise no
                // polling happens and the method returns false.
                if (m_Opened && (SendCommand(":ZERO") > 0))                                         // 装置エラー時のリトライは考慮しない
                {
                    Thread.Sleep(500);  // ゼロ調整完了監視の初期待ち時間
                    string stat = ExecQuery(":ZERO?");
                    // The status is first read 500 ms after the command and then every 500 ms for
                    // as long as the reply is "BUSY". For example, the replies BUSY, BUSY, OK end
                    // after about 1.5 s of waiting with true. Any reply other than BUSY ends the
                    // loop.
                    while (stat == "BUSY")
                    {
                        Thread.Sleep(500);  // ゼロ調整完了監視間隔
                        stat = ExecQuery(":ZERO?");
                    }
                    Console.WriteLine("PW3335.ExecZeroAdjust: {0}", stat);
                    if (stat == "OK") ret = true;
                }
                if (!opened)
                {
                    Close();
                }
            }
            catch (Exception e) { Console.WriteLine("PW3335.ExecZeroAdjust: err: {0}", e); }
            return ret;
        }



        /// <summary>測定項目情報の生成</summary>
        public override void BuildMeasItemData()
        {
            // Builds the measurement table as groups of items. Group 0 holds U, group 1 I, group 2
            // power and PF, group 3 integration, and group 4 harmonics, while group 5 is null.
            // Within a group, an item's array position is its item index: in group 0, FREQ_U is 9;
            // in group 1, FREQ_I is 12; in group 2, Srms is 5, Qrms is 9 and PFrms is 13. The
            // harmonic links, the ResetDispItem methods and the menus refer to these positions by
            // number.
            m_MeasItems = new CMeasItemPw333x[][]
                {
                    // U
                    new CMeasItemPw333x[]
                    {
                        new CMeasItemPw3335InstMaxMin("Urms"  , "V"          , "U"      , 0, 5, 1 ,CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Umean" , "V"          , "Umn"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Udc"   , "V"          , "Udc"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Uac"   , "V"          , "Uac"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Ufnd"  , "V"          , "Ufnd"   , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Upk"   , "V"          , "Upk"    , 0, 0, 0, CMeasItemPw333x.DISP_ATTR.DISP_AB, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Ucf"   , ""           , "Ucf"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_CD, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Urf"   , "%"          , "Urf"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_CD, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Uthd"  , "%"          , "Uthd"   , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_CD, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335Freq      ("FREQ_U", "Hz"         , "FREQU"  , 0, 7, CMeasItem.OPTION.NONE),
                    },
                    // I
                    new CMeasItemPw333x[]
                    {
                        new CMeasItemPw3335InstMaxMin("Irms"  , "A"          , "I"      , 0, 5, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Imean" , "A"          , "Imn"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Idc"   , "A"          , "Idc"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Iac"   , "A"          , "Iac"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Ifnd"  , "A"          , "Ifnd"   , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Ipk"   , "A"          , "Ipk"    , 0, 0, 0, CMeasItemPw333x.DISP_ATTR.DISP_AB, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Icf"   , ""           , "Icf"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_CD, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Irf"   , "%"          , "Irf"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_CD, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Ithd"  , "%"          , "Ithd"   , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_CD, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335Tav       ("I.TAV" , "A"          , "ITAV",    1, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL),       // mean + 1
                        new CMeasItemPw3335Tav       ("I.TAVmn" , "A"        , "ITAVmn",  1, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL),       // mean + 1
                        new CMeasItemPw3335Tav       ("I.TAVdc" , "A"        , "ITAVdc",  9, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL),       // dc + 1
                        new CMeasItemPw3335Freq      ("FREQ_I", "Hz"         , "FREQI",   0, 7, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("MCR"   , ""           , "MCR"    ,0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_CD, CMeasItem.OPTION.NONE),
                    },
                    // PF
                    new CMeasItemPw333x[]
                    {
                        new CMeasItemPw3335InstMaxMin("Prms"  , "W"          , "P"      , 0, 5, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Pmean" , "W"          , "Pmn"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Pdc"   , "W"          , "Pdc"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Pac"   , "W"          , "Pac"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Pfnd"  , "W"          , "Pfnd"   , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Srms"   , "VA"          , "S"      , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Smean"  , "VA"          , "Smn"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Sac"    , "VA"          , "Sac"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Sfnd"   , "VA"          , "Sfnd"   , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Qrms"   , "var"          , "Q"      , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Qmean"  , "var"          , "Qmn"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Qac"    , "var"          , "Qac"    , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("Qfnd"   , "var"          , "Qfnd"   , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("PFrms" , ""           , "PF"     , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("PFmean", ""           , "PFmn"   , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("PFac"  , ""           , "PFac"   , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItemPw3335InstMaxMin("PFfnd" , ""           , "PFfnd"  , 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE),
                        new CMeasItem3335Deg         ("DEGac" , "°"         , "DEGac"),                                                    // 位相角度を求める
                        new CMeasItem3335Deg         ("DEGfnd", "°"         , "DEGfnd"),                                                   // 位相角度を求める
                        new CMeasItemPw3335Tav       ("P.TAV" , "W"         , "PTAV",    9, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL),       // dc + 1
                        new CMeasItemPw3335Tav       ("P.TAVmn", "W"        , "PTAVmn",  9, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL),       // dc + 1
                        new CMeasItemPw3335Tav       ("P.TAVdc", "W"        , "PTAVdc",  9, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL),       // dc + 1
                    },
                    // INTEG
                    new CMeasItemPw333x[]
                    {
                        new CMeasItem3335Integ("IH"          , "Ah", "IH"    ,CMeasItemPw333x.DISP_ATTR.DISP_ALL, 1),
                        new CMeasItem3335Integ("IH mean"     , "Ah", "IHmn"  ,CMeasItemPw333x.DISP_ATTR.DISP_ALL, 1),
                        new CMeasItem3335Integ("IH dc"       , "Ah", "IHdc"  ,CMeasItemPw333x.DISP_ATTR.DISP_ALL, 9),
                        new CMeasItem3335Integ("IH+dc"       , "Ah", "PIHdc" ,CMeasItemPw333x.DISP_ATTR.DISP_AB , 9),
                        new CMeasItem3335Integ("IH-dc"       , "Ah", "MIHdc" ,CMeasItemPw333x.DISP_ATTR.DISP_AB , 9),
                        new CMeasItem3335Integ("WH"          , "Wh", "WP"    ,CMeasItemPw333x.DISP_ATTR.DISP_ALL, 9),
                        new CMeasItem3335Integ("WH mean"     , "Wh", "WPmn"  ,CMeasItemPw333x.DISP_ATTR.DISP_ALL, 9),
                        new CMeasItem3335Integ("WH dc"       , "Wh", "WPdc"  ,CMeasItemPw333x.DISP_ATTR.DISP_ALL, 9),
                        new CMeasItem3335Integ("WH+"         , "Wh", "PWP"   ,CMeasItemPw333x.DISP_ATTR.DISP_AB , 9),
                        new CMeasItem3335Integ("WH+mean"     , "Wh", "PWPmn" ,CMeasItemPw333x.DISP_ATTR.DISP_AB , 9),
                        new CMeasItem3335Integ("WH+dc"       , "Wh", "PWPdc" ,CMeasItemPw333x.DISP_ATTR.DISP_AB , 9),
                        new CMeasItem3335Integ("WH-"         , "Wh", "MWP"   ,CMeasItemPw333x.DISP_ATTR.DISP_AB , 9),
                        new CMeasItem3335Integ("WH-mean"     , "Wh", "MWPmn" ,CMeasItemPw333x.DISP_ATTR.DISP_AB , 9),
                        new CMeasItem3335Integ("WH-dc"       , "Wh", "MWPdc" ,CMeasItemPw333x.DISP_ATTR.DISP_AB , 9),
                        new CMeasItem3335IntegTime("TIME"    , ""  , "TIME", CMeasItem.OPTION.ENABLE_TYPE_MENU_FOR_DISP_ITEM),
                    },
                    // Harm
                    new CMeasItemPw333x[]
                    {
                        // U
                        new CMeasItem3335HarmRms("HU"    , "V"  , "U"),
                        new CMeasItem3335HarmCon("HUcon" , "%"  , "UCON"),
                        new CMeasItem3335HarmPha("HUpha" , "°"  , "UPHA"),
                        // I
                        new CMeasItem3335HarmRms("HI"    , "A"  , "I"),
                        new CMeasItem3335HarmCon("HIcon" , "%"  , "ICON"),
                        new CMeasItem3335HarmPha("HIpha" , "°"  , "IPHA"),
                        // P
                        new CMeasItem3335HarmRms("HP"    , "W"  , "P"),
                        new CMeasItem3335HarmCon("HPcon" , "%"  , "PCON"),
                        new CMeasItem3335HarmPha("HPpha" , "°"  , "PPHA"),
                    },
                    // IEC62301
                    null
                };
            // 高調波設定
            const int UGRP = 0;
            // Group indices into m_MeasItems, matching the order of the arrays above. The
            // integration group, index 3, is not linked to any harmonic item.
            const int IGRP = 1;
            const int PGRP = 2;
            const int HGRP = 4;

            m_MeasHarmItems = new CHarmItem[]
            {
                new CHarmItem( EvnoVia.Properties.Resources.STR_HARM_U,
                                    "HU",
                                    new CHarmItem.MEAS_ITEM_INDEX[]{new CHarmItem.MEAS_ITEM_INDEX(HGRP,0),
                                                                new CHarmItem.MEAS_ITEM_INDEX(HGRP,1),
                                                                new CHarmItem.MEAS_ITEM_INDEX(HGRP,2)},
                                    new CHarmItem.MEAS_ITEM_INDEX[]{new CHarmItem.MEAS_ITEM_INDEX(UGRP,9),
                                                                new CHarmItem.MEAS_ITEM_INDEX(UGRP,8),
                                                                new CHarmItem.MEAS_ITEM_INDEX(PGRP,13)}
                               ),
                new CHarmItem( EvnoVia.Properties.Resources.STR_HARM_I,
                                    "HI",
                                    new CHarmItem.MEAS_ITEM_INDEX[]{new CHarmItem.MEAS_ITEM_INDEX(HGRP,3),
                                                                new CHarmItem.MEAS_ITEM_INDEX(HGRP,4),
                                                                new CHarmItem.MEAS_ITEM_INDEX(HGRP,5)},
                                    new CHarmItem.MEAS_ITEM_INDEX[]{new CHarmItem.MEAS_ITEM_INDEX(IGRP,12),
                                                                new CHarmItem.MEAS_ITEM_INDEX(IGRP,8),
                                                                new CHarmItem.MEAS_ITEM_INDEX(PGRP,13)}
                               ),
                new CHarmItem( EvnoVia.Properties.Resources.STR_HARM_P,
                                    "HP",
                                    new CHarmItem.MEAS_ITEM_INDEX[]{new CHarmItem.MEAS_ITEM_INDEX(HGRP,6),
                                                                new CHarmItem.MEAS_ITEM_INDEX(HGRP,7),
                                                                new CHarmItem.MEAS_ITEM_INDEX(HGRP,8)},
                                    null
                               )
            };                               // ハーモニクスはU,I,P
        }



        // 表示器の初期化
        protected override void ResetDispItem0(int disp)
        {
            // Local group numbers that match the first three groups built in BuildMeasItemData.
            const int GRP_U = 0;
            const int GRP_I = 1;
            const int GRP_PF = 2;

            int baud_rate = GetIf().KBytePerSec();

            CDispSetting disp_setting = m_DispSetting[disp];
            // Fills eight fixed slots in order: Urms, Irms, Prms, Srms, Qrms, PFrms, FREQ_U and
            // FREQ_I, given as (group, item) pairs. The writes assume m_DispItemList has room for
            // at least eight entries.
            int k = 0;
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_U, 0);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_I, 0);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_PF, 0);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_PF, 5);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_PF, 9);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_PF, 13);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_U, 9);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_I, 12);
            // The remaining slots up to m_DispItemNum get group -1, so no stale item survives from
            // an earlier setup. When m_DispItemNum is eight or fewer, this loop does not run.
            while (k < disp_setting.m_DispItemNum)
            {
                disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0);
            }
        }
        /// <summary>
        /// Same idea as ResetDispItem0, but how many items it fills depends on interface
        /// throughput: four items always, and eight when the interface is fast enough.
        /// </summary>
        protected override void ResetDispItem1(int disp)
        {
            const int GRP_U = 0;
            const int GRP_I = 1;
            const int GRP_PF = 2;
            const int GRP_MISC = 3;

            // KBytePerSec of the current interface decides how many items go on this display. The
            // threshold used below is 5.
            int baud_rate = GetIf().KBytePerSec();

            CDispSetting disp_setting = m_DispSetting[disp];
            int k = 0;
            // These four slots are filled in every case: Urms, Irms, Prms and PFrms (group 2, item
            // 13). The writes assume at least four entries are available.
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_U, 0);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_I, 0);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_PF, 0);
            disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_PF, 13);
            // For example, if KBytePerSec returns 3, only the four items above are set and every
            // later slot is cleared to group -1. With 5 or more, Srms, Qrms, FREQ_U and FREQ_I are
            // added, for eight in total.
            if (baud_rate >= 5)
            {
                disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_PF, 5);
                disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_PF, 9);
                disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_U, 9);
                disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, GRP_I, 12);
            }
            // 残留データの初期化
            while (k < disp_setting.m_DispItemNum)
            {
                disp_setting.m_DispItemList[k++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0);
            }
        }



        /// <summary>表示器にセットする出力測定項目の文字列生成</summary>
        /// <param name="disp"></param>
        protected override string MakeDispItemString(int disp = 0)
        {
            // Delegates to the shared builder and passes uint.MaxValue, a value with all 32 bits
            // set, as the second argument.
            return MakeDispItemStringCommon(disp, uint.MaxValue);
        }




        /// <summary>設定項目の生成</summary>
        public override void BuildSettingItems(bool force_renew = false)
        {
            // The pages are built once and kept. A later call rebuilds them only when force_renew
            // is true, and the rebuild replaces the whole array, so controls obtained from the old
            // pages belong to objects that are no longer used.
            if ((m_SettingItems != null) && (!force_renew))
            {
                return;
            }

            string str_disp_title = EvnoVia.Properties.Resources.STR_DISP;
            // Space prefixes placed in front of list labels. There are three widths: padding for
            // the input page, def_padding for the measurement page, and def_padding_formula for
            // the interface page.
            string padding = "              ";
            string def_padding = "          ";
            string def_padding_formula = "       ";

            // Page indexes are 0 range selection, 1 input setting, 2 display, 3 measurement, 4
            // harmonics, 5 interface and 6 DA. Later code addresses pages by these numbers.
            m_SettingItems = new CSettingItems[]
                {
                    new CSettingItems( this, EvnoVia.Properties.Resources.STR_INPUT_RANGE_SELECT, 4  ),               // 入力タブ
                    new CSettingItems( this, EvnoVia.Properties.Resources.STR_INPUT_SETTING, 3   ),                   // 設定[電圧フルスケール等]
                    new CSettingItems( this, EvnoVia.Properties.Resources.STR_DISP_SETTING  , 4 ),                    // 表示設定
                    new CSettingItems( this, EvnoVia.Properties.Resources.STR_MEAS_SETTING  , 4 ),                    // 測定設定
                    new CSettingItems( this, EvnoVia.Properties.Resources.STR_HARMONICS     , 3 ),                   // 高調波
                    new CSettingItems( this, EvnoVia.Properties.Resources.STR_IF, 5 ),
                    new CSettingItems( this, EvnoVia.Properties.Resources.STR_DA, 3 ),
                };
            // Must equal the index of the harmonics page in the array just built, which is 4.
            m_HarmSettingGrpNo = 4;
            // 入力タブ
            string[][] chs = new string[][] { new string[m_InputChNum] };
            // chs holds a single row of one-based channel numbers as strings, so with m_InputChNum
            // equal to 1 it is {{"1"}}. curr_auto_undef is all false and is passed to the voltage
            // and current auto check boxes.
            string[] labels = new string[m_InputChNum];
            bool[] curr_auto_undef = new bool[m_InputChNum];
            for (int i = 0; i < m_InputChNum; i++)
            {
                chs[0][i] = (i + 1).ToString();
                labels[i] = "ch" + chs[0][i];
                curr_auto_undef[i] = false;
            }
            // 表示モードのリスト
            ArrayList disp_mode_list = new ArrayList() { new CSettingValue("NORM", EvnoVia.Properties.Resources.STR_DISP_MODE_NORM), 
                                                         new CSettingValue("HRMS", EvnoVia.Properties.Resources.STR_DISP_MODE_HRMS),
                                                         new CSettingValue("HCON", EvnoVia.Properties.Resources.STR_DISP_MODE_HCON),
                                                         new CSettingValue("HOSRMS", EvnoVia.Properties.Resources.STR_DISP_MODE_HOSRMS),
                                                         new CSettingValue("HOSCON", EvnoVia.Properties.Resources.STR_DISP_MODE_HOSCON) };
            // Input-setting page. Each item carries a short and a long command form, for example
            // ":VOLT:RANG" and ":VOLTAGE:RANGE", and most list items carry a default value string.
            // GetSettingEnable gates the ":CURR:TYP" and ":CURR:EXTR" items on the current-sensor
            // option. The information items are marked REGULAR_UPDATE and query measured values.
            m_SettingItems[1].SetItems(
                new CSettingItem[] 
                { 
                   new CSettingLabelItem(  null, new string[] { " "} ),

                    new CSettingCheckBoxItem(     EvnoVia.Properties.Resources.STR_VOLT_AUTO,       ":VOLT:AUTO"   ,  ":VOLTAGE:AUTO",  curr_auto_undef, chs, CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.SIMULTANEOUS ),
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_VOLT_RANGE,      ":VOLT:RANG"   ,  ":VOLTAGE:RANGE", new ArrayList() {
                        new CSettingValue( 6 ,                   padding + "6V",  "F"),
                        new CSettingValue( 15,                   padding + "15V",  "F"),
                        new CSettingValue( 30,                   padding + "30V",  "F"),
                        new CSettingValue( 60,                   padding + "60V", "F"),
                        new CSettingValue( 150,                  padding + "150V",  "F"),
                        new CSettingValue( 300,                  padding + "300V",  "F"),
                        new CSettingValue( 600,                  padding + "600V", "F"),
                        new CSettingValue( 1000,                 padding + "1000V",  "F"),
                    }, "300", chs , CSettingItem.ATTRIUTE.CH_DATA, "F" ),
                    new CSettingCT(               EvnoVia.Properties.Resources.STR_VT_RATIO        ,":SCAL:VT"     , ":SCALE:VT", 1,chs, CSettingItem.ATTRIUTE.CH_DATA),
                    new CSettingInformationItem(  EvnoVia.Properties.Resources.STR_VOLT_WAVE_PK + "(" + EvnoVia.Properties.Resources.STR_DATA_TYPE_MAX + ")"    ,":MEAS:NORM:VALUE2? UPK_MAX" ,":MEASURE:NORMAL:VALUE2? UPK_MAX" ,chs, CSettingItem.ATTRIUTE.REGULAR_UPDATE),
                    new CSettingInformationItem(  EvnoVia.Properties.Resources.STR_VOLTAGE + EvnoVia.Properties.Resources.STR_DATA_TYPE_MAX    ,":MEAS:NORM:VALUE2? U_MAX"   ,":MEASURE:NORMAL:VALUE2? U_MAX"   ,chs, CSettingItem.ATTRIUTE.REGULAR_UPDATE),
                    new CSettingInformationItem(  EvnoVia.Properties.Resources.STR_VOLTAGE      ,":MEAS:NORM:VALUE2? U"       ,":MEASURE:NORMAL:VALUE2? U"       ,chs, CSettingItem.ATTRIUTE.REGULAR_UPDATE),
                    new CSettingLabelItem(  null, new string[] { " "} ),                  // 空行挿入は本来いらない               
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_EXT_CURR_SENSOR,  ":CURR:TYP"    ,  ":CURRENT:TYPE",  new ArrayList() {
                        new CSettingValue( "OFF",                padding + "OFF"),
                        new CSettingValue( "TYPE1",              padding + "TYPE1"),
                        new CSettingValue( "TYPE2",              padding + "TYPE2"), }, "OFF", chs, CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.SIMULTANEOUS, "F"),
                    new CSettingCheckBoxItem(     EvnoVia.Properties.Resources.STR_CURR_AUTO,       ":CURR:AUTO"  , ":CURRENT:AUTO", curr_auto_undef, chs, CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.SIMULTANEOUS ),
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_CURR_RANGE,       ":CURR:RANG"  , ":CURRENT:RANGE", new ArrayList() {
                        new CSettingValue( 0.001m,               padding + "1mA",   "F3"),
                        new CSettingValue( 0.002m,               padding + "2mA",   "F3"),
                        new CSettingValue( 0.005m,               padding + "5mA",   "F3"),
                        new CSettingValue( 0.01m,                padding + "10mA",  "F3"),
                        new CSettingValue( 0.02m,                padding + "20mA",  "F3"),
                        new CSettingValue( 0.05m,                padding + "50mA",  "F3"),
                        new CSettingValue( 0.1m,                 padding + "100mA", "F3"),
                        new CSettingValue( 0.2m,                 padding + "200mA", "F3"),
                        new CSettingValue( 0.5m,                 padding + "500mA", "F3"),
                        new CSettingValue( 1m,                   padding + "1A",    "F3"),
                        new CSettingValue( 2m,                   padding + "2A",    "F3"),
                        new CSettingValue( 5m,                   padding + "5A",    "F3"),
                        new CSettingValue( 10m,                  padding + "10A",   "F3"),
                        new CSettingValue( 20m,                  padding + "20A",   "F3") }, "20.000", chs, CSettingItem.ATTRIUTE.CH_DATA, "F3"),
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_CURR_RANGE + "(" + EvnoVia.Properties.Resources.STR_EXT_CURR_SENSOR + ")"       ,":CURR:EXTR"  , ":CURRENT:EXTRANGE", new ArrayList() {
                        new CSettingValue( "C1",                 padding + "1A"),
                        new CSettingValue( "C2",                 padding + "2A"),
                        new CSettingValue( "C5",                 padding + "5A")}, "C20", chs, CSettingItem.ATTRIUTE.CH_DATA, "F"),
                    new CSettingCT(               EvnoVia.Properties.Resources.STR_CT_RATIO        ,":SCAL:CT" , ":SCALE:CT", 1,chs, CSettingItem.ATTRIUTE.CH_DATA),
                    new CSettingInformationItem(  EvnoVia.Properties.Resources.STR_CURR_WAVE_PK + "(" + EvnoVia.Properties.Resources.STR_DATA_TYPE_MAX + ")"   ,":MEAS:NORM:VALUE2? IPK_MAX" ,":MEASURE:NORMAL:VALUE2? IPK_MAX", chs, CSettingItem.ATTRIUTE.REGULAR_UPDATE ),
                    new CSettingInformationItem(  EvnoVia.Properties.Resources.STR_CURRENT + EvnoVia.Properties.Resources.STR_DATA_TYPE_MAX    ,":MEAS:NORM:VALUE2? I_MAX"   ,":MEASURE:NORMAL:VALUE2? I_MAX"  , chs, CSettingItem.ATTRIUTE.REGULAR_UPDATE ),
                    new CSettingInformationItem(  EvnoVia.Properties.Resources.STR_CURRENT ,":MEAS:NORM:VALUE2? I"       ,":MEASURE:NORMAL:VALUE2? I"      , chs, CSettingItem.ATTRIUTE.REGULAR_UPDATE),
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_FREQ_RANGE,       ":FREQ:RANG"  , ":FREQUENCY:RANGE", new ArrayList() {
                        new CSettingValue( 100 ,                 padding + "100Hz", "F"),
                        new CSettingValue( 500,                  padding + "500Hz", "F"),
                        new CSettingValue( 5000,                 padding + "5kHz", "F"),
                        new CSettingValue( 100000,               padding + "100kHz", "F") }, "500", chs, CSettingItem.ATTRIUTE.CH_DATA, "F"),
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_TIMEOUT, ":SOUR:TIMEO" , ":SOURCE:TIMEOUT", new ArrayList() {
                        new CSettingValue( 0.1m,                 padding + "0.1sec", "F"),
                        new CSettingValue( 1,                    padding + "1sec", "F"),
                        new CSettingValue( 10,                   padding + "10sec", "F")}, "0.1", chs, CSettingItem.ATTRIUTE.CH_DATA, "F"),
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_SYNC_SRC             , ":SOUR"     , ":SOURCE", new ArrayList() {
                        new CSettingValue( "U",                  padding + "U"),
                        new CSettingValue( "I",                  padding + "I"),
                        new CSettingValue( "DC",                 padding + "DC")}, "U1", chs, CSettingItem.ATTRIUTE.CH_DATA, "F"),
                });

            // レンジ設定ページ
            bool[] dummy_enable = new bool[m_InputChNum];
            for (int i = 0; i < m_InputChNum; i++)
            {
                dummy_enable[i] = false;
            }

            // Range-selection page. Each voltage, current and external-current range gets a row,
            // and each row passes two command forms plus a short key such as "U6V".
            // GetSettingEnable gates rows whose identifier starts with ":CURR:SEL:C" on the
            // current-sensor option. The display page built after this one offers display a to d
            // menus from CreateDispItemMenu(0..3) and a three-state hold list.
            m_SettingItems[0].SetItems(
                new CSettingItem[] 
                { 
                    new CSettingLabelItem(  null, new string[] { EvnoVia.Properties.Resources.STR_U_RANGE_SELECT, EvnoVia.Properties.Resources.STR_SYNC_DETECT_LEVEL} ),
                    new CSettingRangeSelAndSyncDetectForPw3335("6V",            ":VOLT:SEL:U6V",    ":VOLTAGE:SELECT:U6V",      "U6V"   , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("15V",           ":VOLT:SEL:U15V",   ":VOLTAGE:SELECT:U15V",     "U15V"  , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("30V",           ":VOLT:SEL:U30V",   ":VOLTAGE:SELECT:U30V",     "U30V"  , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("60V",           ":VOLT:SEL:U60V",   ":VOLTAGE:SELECT:U60V",     "U60V"  , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("150V",          ":VOLT:SEL:U150V",  ":VOLTAGE:SELECT:U150V",    "U150V" , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("300V",          ":VOLT:SEL:U300V",  ":VOLTAGE:SELECT:U300V",    "U300V" , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("600V",          ":VOLT:SEL:U600V",  ":VOLTAGE:SELECT:U600V",    "U600V" , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("1000V",         ":VOLT:SEL:U1000V", ":VOLTAGE:SELECT:U1000V",   "U1000V", CSettingItem.ATTRIUTE.READ_ONLY),
                    new CSettingLabelItem(  null, new string[] { " "} ), 
                    new CSettingLabelItem(  null, new string[] { EvnoVia.Properties.Resources.STR_I_RANGE_SELECT, EvnoVia.Properties.Resources.STR_SYNC_DETECT_LEVEL} ),
                    new CSettingRangeSelAndSyncDetectForPw3335("1mA",           ":CURR:SEL:I1mA",   ":CURRENT:SELECT:I1mA",     "I1mA"  , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("2mA",           ":CURR:SEL:I2mA",   ":CURRENT:SELECT:I2mA",     "I2mA"  , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("5mA",           ":CURR:SEL:I5mA",   ":CURRENT:SELECT:I5mA",     "I5mA"  , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("10mA",          ":CURR:SEL:I10mA",  ":CURRENT:SELECT:I10mA",    "I10mA" , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("20mA",          ":CURR:SEL:I20mA",  ":CURRENT:SELECT:I20mA",    "I20mA" , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("50mA",          ":CURR:SEL:I50mA",  ":CURRENT:SELECT:I50mA",    "I50mA" , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("100mA",         ":CURR:SEL:I100mA", ":CURRENT:SELECT:I100mA",   "I100mA", CSettingItem.ATTRIUTE.READ_ONLY),
                    new CSettingRangeSelAndSyncDetectForPw3335("200mA",         ":CURR:SEL:I200mA", ":CURRENT:SELECT:I200mA",   "I200mA", CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("500mA",         ":CURR:SEL:I500mA", ":CURRENT:SELECT:I500mA",   "I500mA", CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("1A",            ":CURR:SEL:I1A",    ":CURRENT:SELECT:I1A",      "I1A"   , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("2A",            ":CURR:SEL:I2A",    ":CURRENT:SELECT:I2A",      "I2A"   , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("5A",            ":CURR:SEL:I5A",    ":CURRENT:SELECT:I5A",      "I5A"   , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("10A",           ":CURR:SEL:I10A",   ":CURRENT:SELECT:I10A",     "I10A"  , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("20A",           ":CURR:SEL:I20A",   ":CURRENT:SELECT:I20A",     "I20A"  , CSettingItem.ATTRIUTE.READ_ONLY),
                    new CSettingLabelItem(  null, new string[] { " "} ), 
                    new CSettingLabelItem(  null, new string[] { EvnoVia.Properties.Resources.STR_I_EXT_RANGE_SELECT, EvnoVia.Properties.Resources.STR_SYNC_DETECT_LEVEL} ),
                    new CSettingRangeSelAndSyncDetectForPw3335("1A(Ext.)",      ":CURR:SEL:C1A",    ":CURRENT:SELECT:C1A",      "C1A"   , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("2A(Ext.)",      ":CURR:SEL:C2A",    ":CURRENT:SELECT:C2A",      "C2A"   , CSettingItem.ATTRIUTE.NONE),
                    new CSettingRangeSelAndSyncDetectForPw3335("5A(Ext.)",      ":CURR:SEL:C5A",    ":CURRENT:SELECT:C5A",      "C5A"   , CSettingItem.ATTRIUTE.READ_ONLY),
                }
            );





            // 表示設定ページ
            m_SettingItems[2].SetItems(
                new CSettingItem[] 
                { 
                    new CSettingListDispMode(EvnoVia.Properties.Resources.STR_DISP_MODE, ":DISP:MODE", ":DISPLAY:MODE", disp_mode_list, "NORM", CSettingItem.ATTRIUTE.IMMEDIATELY_EXEC | CSettingItem.ATTRIUTE.GROUP_DELIMITER | CSettingItem.ATTRIUTE.GROUP_LAT),           // 表示モードの取得
                    new CSettingContextMenuItem( str_disp_title + " a", ":DISP:NORM:A", ":DISPLAY:NOAMAL:A"  , new ContextMenuStripForDispItemSel[]{CreateDispItemMenu(0, false)}, "U1"   , CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.GROUP_LAT ), 
                    new CSettingContextMenuItem( str_disp_title + " b", ":DISP:NORM:B", ":DISPLAY:NOAMAL:B"  , new ContextMenuStripForDispItemSel[]{CreateDispItemMenu(1, false)}, "I1"   , CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.GROUP_LAT ), 
                    new CSettingContextMenuItem( str_disp_title + " c", ":DISP:NORM:C", ":DISPLAY:NOAMAL:C"  , new ContextMenuStripForDispItemSel[]{CreateDispItemMenu(2, false)}, "P1"   , CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.GROUP_LAT ), 
                    new CSettingContextMenuItem( str_disp_title + " d", ":DISP:NORM:D", ":DISPLAY:NOAMAL:D"  , new ContextMenuStripForDispItemSel[]{CreateDispItemMenu(3, false)}, "PF1"  , CSettingItem.ATTRIUTE.ALWAYS_ENABLE ), 
                    new CSettingLabelItem( null, new string[] { " ", " ", " " } ),            // 空行挿入
                    new CSettingHoldStatePW333x(  EvnoVia.Properties.Resources.STR_HOLD         , ":HOLD"      , ":HOLD"       , new ArrayList() { new CSettingValue("OFF", null), 
                                                                                                                    new CSettingValue("ON", null),
                                                                                                                    new CSettingValue("MAX/MIN", null) }, "OFF", null, CSettingItem.ATTRIUTE.IMMEDIATELY_EXEC | CSettingItem.ATTRIUTE.GROUP_LAT),
                    new CSettingLabelItem( null, new string[] { " " } ),            // 空行挿入は本来いらない               
                    new CSettingDispUpdateRatePw3336( EvnoVia.Properties.Resources.STR_DISP_UPDATE_TIMING),			// 表示更新タイミング
                });

            // Style for the integration-start warning label on the measurement page. On that page,
            // the ":INTEG:AUTO" list is the control GetSettingEnable reads to decide whether the
            // DA output range rows are enabled, so that identifier must stay as it is.
            CSettingLabelItem.STYLE style = new CSettingLabelItem.STYLE(ContentAlignment.BottomCenter, true, AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            // 測定設定ページ
            m_SettingItems[3].SetItems(
                new CSettingItem[] 
                { 
                    new CSettingLabelItem(  null, new string[] { " ", EvnoVia.Properties.Resources.STR_EXEC_IMMEDIATELY, EvnoVia.Properties.Resources.STR_EXEC_IMMEDIATELY } ),
                    new CSettingIntegState(       EvnoVia.Properties.Resources.STR_INTEG     , ":INTEG:STAT"  , ":INTEGRATE:STATE", new ArrayList() { new CSettingValue("START", null), new CSettingValue("STOP", null), new CSettingValue("RESET", null) }, "STOP", null, CSettingItem.ATTRIUTE.IMMEDIATELY_EXEC | CSettingItem.ATTRIUTE.GROUP_LAT),
                    new CSettingLabelItem(   null, new string[] { EvnoVia.Properties.Resources.STR_INTEG_START_WARNING }, style, CSettingItem.ATTRIUTE.FULL_WIDE_SETTING ),      // 注意データ付きで表示
                    new CSettingLabelItem( null, new string[] { " " } ),            // 空行挿入
                    // AUTO-INTEG OFF
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_INTEG_AUTO, ":INTEG:AUTO"  , ":INTEGRATE:AUTO",  new ArrayList() {
                                                                                                                            new CSettingValue("OFF",         def_padding + "OFF"), 
                                                                                                                            new CSettingValue("ON",          def_padding + "ON")
                                                                                                                  }, "OFF", null, CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"),
                    new CSettingLabelItem(  null, new string[] { EvnoVia.Properties.Resources.STR_PW3335_ARANGE_INTEG  }, 
                       new CSettingLabelItem.STYLE(ContentAlignment.TopLeft, true, AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right), CSettingItem.ATTRIUTE.FULL_WIDE_SETTING ),
                    new CSettingLabelItem( null, new string[] { " " } ),            // 空行挿入
                    new CSettingLabelItem(  null, new string[] { EvnoVia.Properties.Resources.STR_HOUR, EvnoVia.Properties.Resources.STR_MINUTE } ),
                    new CSettingTime(             EvnoVia.Properties.Resources.STR_INTEG_TIME  , ":INTEG:TIME"  , ":INTEGRATE:TIME", 0, 0, CSettingItem.ATTRIUTE.NONE ),
                    new CSettingLabelItem( null, new string[] { " " } ),            // 空行挿入
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_AVERAGING  , ":AVER"  , ":AVERAGING", new ArrayList() { 
                                                                                                                    new CSettingValue( 1,                    def_padding + "1", "F"),
                                                                                                                    new CSettingValue( 2,                    def_padding + "2", "F"),
                                                                                                                    new CSettingValue( 5,                    def_padding + "5", "F"),
                                                                                                                    new CSettingValue( 10,                   def_padding + "10", "F"),
                                                                                                                    new CSettingValue( 25,                   def_padding + "25", "F"),
                                                                                                                    new CSettingValue( 50,                   def_padding + "50", "F"),
                                                                                                                    new CSettingValue( 100,                  def_padding + "100", "F") }, "1", null, CSettingItem.ATTRIUTE.NONE, "F"),
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_EXT_SYNC  , ":SYNC:CONT"  , ":SYNC:CONTROL", new ArrayList() { 
                                                                                                                    new CSettingValue( "OFF",                def_padding + "OFF"),
                                                                                                                    new CSettingValue( "IN",                 def_padding + "IN"),
                                                                                                                    new CSettingValue( "OUT",                def_padding + "OUT")}, "OFF", null, CSettingItem.ATTRIUTE.NONE, "F"),
                    new CSettingLabelItem( null, new string[] { " " } ),            // 空行挿入
                    new CSettingDemagExec(        EvnoVia.Properties.Resources.STR_ZERO_ADJ , ":DEMA"  , ":DEMAG"),
                });


            // 高調波
            string order_label = EvnoVia.Properties.Resources.STR_ORDER + "(a～d)";
            // Labels for the four harmonic order rows, built from the shared display title plus a
            // letter from a to d.
            string order1_label = str_disp_title + " a";
            string order2_label = str_disp_title + " b";
            string order3_label = str_disp_title + " c";
            string order4_label = str_disp_title + " d";
            // Harmonics page. Its display-mode list is the same disp_mode_list instance used by
            // the display page, so both pages share one set of CSettingValue objects. Each display
            // row pairs an item menu from CreateDispHarmItemMenu with an order field, and the
            // upper order limit defaults to 50.
            m_SettingItems[4].SetItems(
                new CSettingItem[] 
                { 
                    new CSettingListHarmDispMode(     EvnoVia.Properties.Resources.STR_DISP_MODE, ":DISP:MODE"     , ":DISPLAY:MODE", disp_mode_list, "NORM", CSettingItem.ATTRIUTE.IMMEDIATELY_EXEC | CSettingItem.ATTRIUTE.GROUP_DELIMITER | CSettingItem.ATTRIUTE.GROUP_LAT | CSettingItem.ATTRIUTE.SIMULTANEOUS),
                    new CSettingLabelItem(  null, new string[] { " ", EvnoVia.Properties.Resources.STR_ORDER, " "} ),
                    new CSettingComplexItem(      order_label, new CSettingItem[] { null , new CSettingHarmOrder(       order_label, ":DISP:HARM:ORD"      , ":DISPLAY:HARMONIC:ORDER"  ,1, null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE)}, CSettingItem.ATTRIUTE.NONE ),       // 次数セットのみ可能
                    new CSettingComplexItem(      order1_label, new CSettingItem[] { new CSettingContextMenuItem( order1_label, ":DISP:HORDS:A:ITEM"  , ":DISPLAY:HORDERSEL:A:ITEM", new ContextMenuStripForDispHarmItemSel[] {CreateDispHarmItemMenu()}, "U1", CSettingItem.ATTRIUTE.ALWAYS_ENABLE ),
                                                                                                                    new CSettingHarmOrder(      order1_label, ":DISP:HORDS:A:ORD"  , ":DISPLAY:HORDERSEL:A:ORDER"  ,1, null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE )}, CSettingItem.ATTRIUTE.ALWAYS_ENABLE ),
                    new CSettingComplexItem(      order2_label, new CSettingItem[] { new CSettingContextMenuItem( order2_label, ":DISP:HORDS:B:ITEM"  , ":DISPLAY:HORDERSEL:B:ITEM", new ContextMenuStripForDispHarmItemSel[] {CreateDispHarmItemMenu()}, "U1", CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.GROUP_LAT ),
                                                                                                                    new CSettingHarmOrder(      order2_label, ":DISP:HORDS:B:ORD"  , ":DISPLAY:HORDERSEL:B:ORDER"  ,1, null, CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.GROUP_LAT )}, CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.GROUP_LAT ),
                    new CSettingComplexItem(      order3_label, new CSettingItem[] { new CSettingContextMenuItem( order3_label, ":DISP:HORDS:C:ITEM"  , ":DISPLAY:HORDERSEL:C:ITEM", new ContextMenuStripForDispHarmItemSel[] {CreateDispHarmItemMenu()}, "I1", CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.GROUP_LAT ),
                                                                                                                    new CSettingHarmOrder(      order3_label, ":DISP:HORDS:C:ORD"  , ":DISPLAY:HORDERSEL:C:ORDER"  ,1, null, CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.GROUP_LAT )}, CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.GROUP_LAT ),
                    new CSettingComplexItem(      order4_label, new CSettingItem[] { new CSettingContextMenuItem( order4_label, ":DISP:HORDS:D:ITEM"  , ":DISPLAY:HORDERSEL:D:ITEM", new ContextMenuStripForDispHarmItemSel[] {CreateDispHarmItemMenu()}, "P1", CSettingItem.ATTRIUTE.ALWAYS_ENABLE ),
                                                                                                                    new CSettingHarmOrder(      order4_label, ":DISP:HORDS:D:ORD"  , ":DISPLAY:HORDERSEL:D:ORDER"  ,1, null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE )}, CSettingItem.ATTRIUTE.ALWAYS_ENABLE ),
                    new CSettingLabelItem(  null, new string[] { " " } ),           // 空行挿入
                    new CSettingHarmOrderUpper(  EvnoVia.Properties.Resources.STR_HARM_ORD_UPPER_LIMIT, ":HARM:ORD:UPP"    , ":HARMonic:ORDer:UPPer", 50, null, CSettingItem.ATTRIUTE.NONE),
                });

            // 通信I/F
            int disable0 = OptInfo.HasFlag(CCommTarget.OPT_INFO.RS232C) ? 0 : 1;      // RS-232C未搭載ならdisable
            // disable0 and disable1 are 0 when the RS-232C or GPIB option flag is present and 1
            // otherwise. They are passed to the interface items below.
            int disable1 = OptInfo.HasFlag(CCommTarget.OPT_INFO.GPIB) ? 0 : 1;        // GP-IB未搭載ならdisable
            // Interface page. Apart from the separator and terminator, which are READ_ONLY and
            // SIMULTANEOUS, its items are DISP_ONLY, and the IP address fields start as 0.0.0.0.
            m_SettingItems[5].SetItems(
                new CSettingItem[]
                {
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_CMD_SEPA  , ":TRAN:SEP"  , ":TRANSMIT:SEPARATOR", new ArrayList() { 
                                                                                                                    new CSettingValue("0",          "  ;  (" + EvnoVia.Properties.Resources.STR_SEMICOLON + ")"), 
                                                                                                                    new CSettingValue("1",          "  ,  (" + EvnoVia.Properties.Resources.STR_COMMA + ")")
                                                                                                                  }, "0", null, CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.SIMULTANEOUS, "F0"),
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_CMD_TERM  , ":TRAN:TERM"  , ":TRANSMIT:TERMINATOR", new ArrayList() { 
                                                                                                                    new CSettingValue("0",          def_padding_formula + "LF"), 
                                                                                                                    new CSettingValue("1",          def_padding_formula + "CR+LF")
                                                                                                                  }, "1", null, CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.SIMULTANEOUS, "F0"),
                    new CSettingLabelItem( null, new string[]{" ", " ", " ", " " }),
					// RS232C インターフェース
					new CSettingLabelItem(        string.Empty                                    , new string[] { "RS-232C"} ),
                    new CSettingRs232cIf(         EvnoVia.Properties.Resources.STR_RS_IF      , "*OPT"      , "*OPT?" ,EvnoVia.Properties.Resources.STR_NOT_INSTALLED, CSettingItem.ATTRIUTE.DISP_ONLY,disable0),     // リモート制御
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_COMM_SPEED, ":RS232C:BAUD", ":RS232:BAUD", new ArrayList() { 
                                                                                                                    new CSettingValue("9600BPS",             null), 
                                                                                                                    new CSettingValue("38400BPS",            null)
                                                                                                                  }, "38400BPS", null, CSettingItem.ATTRIUTE.DISP_ONLY, "F"),
                    new CSettingListItem(         EvnoVia.Properties.Resources.STR_RS_ANSWER  , ":RS232C:ANSW", ":RS232:ANSWER", new ArrayList() { 
                                                                                                                    new CSettingValue("OFF",        def_padding_formula + "OFF"), 
                                                                                                                    new CSettingValue("ON",         def_padding_formula + "ON")
                                                                                                                  }, "OFF", null, CSettingItem.ATTRIUTE.DISP_ONLY, "F"),
                    new CSettingLabelItem( null, new string[] { " " } ),            // 空行挿入
					// LANアドレス
					new CSettingLabelItem(        string.Empty                                    , new string[] { "LAN"} ),
                    new CSettingIpAddr(           EvnoVia.Properties.Resources.STR_LAN_IP_ADDR, ":IP:ADDR"   , ":IP:ADDRESS"   , new int[]{ 0,0,0,0}, CSettingItem.ATTRIUTE.DISP_ONLY),
                    new CSettingIpAddr(           EvnoVia.Properties.Resources.STR_LAN_IP_MASK, ":IP:SUBN"   , ":IP:SUBNETMASK", new int[]{ 0,0,0,0}, CSettingItem.ATTRIUTE.DISP_ONLY),
                    new CSettingIpAddr(           EvnoVia.Properties.Resources.STR_LAN_IP_GATEWAY, ":IP:DEF" , ":IP:DEFAULTGATEWAY", new int[]{ 0,0,0,0}, CSettingItem.ATTRIUTE.DISP_ONLY),
                    new CSettingLabelItem( null, new string[] { " " } ),            // 空行挿入
					// GP-IB インターフェース
					new CSettingLabelItem(        string.Empty                                    , new string[] { "GP-IB"} ),
                    new CSettingGpibIf(           EvnoVia.Properties.Resources.STR_GPIB_IF    , "*OPT"      , "*OPT?" ,EvnoVia.Properties.Resources.STR_NOT_INSTALLED, CSettingItem.ATTRIUTE.DISP_ONLY,disable1),
                    new CSettingGpibAddr(         EvnoVia.Properties.Resources.STR_GPIB_ADDR  , ":GPIB:ADDR", ":GPIB:ADDRESS", 1,CSettingItem.ATTRIUTE.DISP_ONLY ),
                });

            // DA設定は，if_attと実装の観点から，表示と同様に高調波グループ以外を対象として，リストで表示している．
            int disable = OptInfo.HasFlag(CCommTarget.OPT_INFO.DA_OUTPUT) ? 0 : 9;
            // DA page. disable is 0 when the DA option flag is set and 9 otherwise, and it is
            // passed to CSettingDAoutput. Each of the seven DA rows calls CreateDaItemMenu, so
            // every row gets its own new menu tree.
            m_SettingItems[6].SetItems(
                new CSettingItem[] 
                { 
                    new CSettingDAoutput(         EvnoVia.Properties.Resources.STR_DA_OUTPUT    , "*OPT"      , "*OPT?",    EvnoVia.Properties.Resources.STR_NOT_INSTALLED, CSettingItem.ATTRIUTE.DISP_ONLY, disable),     // リモート制御
                    new CSettingLabelItem( null, new string[] { " " } ),                                      // 空行挿入
                    new CSettingLabelItem(        null, new string[] { EvnoVia.Properties.Resources.STR_DA_OUTPUT_ITEM    ,EvnoVia.Properties.Resources.STR_DA_IRANGE} ),
                    new CSettingDaOutputItemAndIRangeForPw3335("DA1"  , "DA1" , CreateDaItemMenu(),       CSettingItem.ATTRIUTE.NONE),     // DA出力
                    new CSettingDaOutputItemAndIRangeForPw3335("DA2"  , "DA2" , CreateDaItemMenu(),       CSettingItem.ATTRIUTE.NONE),     // DA出力
                    new CSettingDaOutputItemAndIRangeForPw3335("DA3"  , "DA3" , CreateDaItemMenu(),       CSettingItem.ATTRIUTE.NONE),     // DA出力
                    new CSettingDaOutputItemAndIRangeForPw3335("DA4"  , "DA4" , CreateDaItemMenu(),       CSettingItem.ATTRIUTE.NONE),     // DA出力
                    new CSettingDaOutputItemAndIRangeForPw3335("DA5"  , "DA5" , CreateDaItemMenu(),       CSettingItem.ATTRIUTE.NONE),     // DA出力
                    new CSettingDaOutputItemAndIRangeForPw3335("DA6"  , "DA6" , CreateDaItemMenu(),       CSettingItem.ATTRIUTE.NONE),     // DA出力
                    new CSettingDaOutputItemAndIRangeForPw3335("DA7"  , "DA7" , CreateDaItemMenu(),       CSettingItem.ATTRIUTE.NONE),     // DA出力
                });
        }






        // # 選択機能に追加したら更新すること
        /// <summary>設定項目の選択可能判定</summary>
        public override bool[] GetSettingEnable(string setting_id)
        {
            // Starts from the base result and may replace or modify it. The returned array can be
            // null when the base returns null and no rule below applies.
            bool[] ret = base.GetSettingEnable(setting_id);
            if (!string.IsNullOrEmpty(setting_id))
            {
                // 電流センサ関連の設定の場合、オプションに応じて設定の可否を決定
                if ((setting_id == ":CURR:TYP") || (setting_id == ":CURR:EXTR") ||
                    (setting_id.IndexOf(":CURR:SEL:C") == 0) || (setting_id.IndexOf(":SOUR:FILT:LEV:C") == 0))
                {
                    // A null base result is replaced by a single-element true array, so that the
                    // option check below has an element to clear.
                    if (ret == null)
                    {
                        ret = new bool[] { true };
                    }
                    // Only element 0 is changed. Any further elements in a longer base result keep
                    // their base values.
                    if (!OptInfo.HasFlag(OPT_INFO.CURR_SENSOR))
                    {
                        ret[0] = false;
                    }
                }
                // DA出力関連の設定の場合、オプションに応じて設定の可否を決定
                if (setting_id.IndexOf(":AOUT:ITEM") == 0)			// DA出力項目選択
                {
                    // DA output item selection follows the same pattern, keyed on the DA_OUTPUT
                    // option flag.
                    if (ret == null)
                    {
                        ret = new bool[] { true };
                    }
                    if (!OptInfo.HasFlag(OPT_INFO.DA_OUTPUT))
                    {
                        ret[0] = false;
                    }
                }
                else if (ret == null)
                {
                    // This branch runs only when the identifier is not a DA item and the base
                    // result was null. A base-provided array is never overridden by the DA range
                    // rule.
                    try
                    {
                        // DA出力レンジは積分自動の時だけ有効
                        if (setting_id.IndexOf(":AOUT:IRAN:DA") == 0)		// DA出力レンジ
                        {
                            // The new element starts false. It stays false when the combo box is
                            // null, and also when the lookup or a cast throws, because the array
                            // is assigned before the lookup.
                            ret = new bool[1];
                            // Looks up the ":INTEG:AUTO" list from the measurement page and takes
                            // control (0, 0). The pages must therefore already exist when this
                            // method runs.
                            ComboBox cb = (ComboBox)((CSettingListItem)SearchSettingItem(":INTEG:AUTO", -1)).GetSettingControl(0, 0);
                            if (cb != null)
                            {
                                // Enabled for any selected value other than "OFF". With "ON"
                                // selected the DA range row is editable, and with "OFF" selected
                                // it is not.
                                ret[0] = ((string)cb.SelectedValue) != "OFF";       // 積分自動以外では無効
                            }
                        }
                    }
                    catch (Exception e) { Console.WriteLine("PW3335.GetSettingEnable: err: {0}", e); }
                }
            }
            return ret;
        }

        /// <summary>DA出力項目用メニューの生成</summary>
        protected override ContextMenuStripForDispItemSel CreateDaItemMenu()
        {
            // Builds the DA item menu: one submenu per non-empty, non-harmonic group, containing
            // the items whose DaOutput() returns true, with data-type leaves under each item.
            ContextMenuStripForPW3335DaItemSel menu = new ContextMenuStripForPW3335DaItemSel(this);
            {
                int num = GetGroupNum();
                for (int i = 0; i < num; i++)
                {
                    int num_item = GetGroupItemNum(i);
                    // Empty groups and harmonic groups are skipped entirely.
                    if ((num_item > 0) && (!IsHarmonicGourp(i)))
                    {
                        // The group submenu is added before its items are checked, so a group
                        // whose items all fail DaOutput() still shows up as an empty submenu.
                        ToolStripMenuItem group_menu = new ToolStripMenuItem(GetGroupLabal(i));
                        menu.Items.Add(group_menu);
                        for (int j = 0; j < num_item; j++)
                        {
                            CMeasItemPw333x item = (CMeasItemPw333x)GetMeasItem(i, j);
                            if ((item != null) && (item.DaOutput()))
                            {
                                CDispSetting.MEAS_ITEM_LIST_ELEMENT[] data_id;
                                // The item entry carries data type 0 and order 0. In the data-type
                                // entries below, the sixth constructor argument carries the
                                // data-type index k and the seventh carries the order.
                                data_id = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, i, j, 0, 0, 0, 0) };
                                ToolStripMenuItemWithMeasItemInfo item_menu = new ToolStripMenuItemWithMeasItemInfo(item.m_DispLabel, data_id, null);
                                group_menu.DropDownItems.Add(item_menu);
                                // When m_DaDataTypeNum is 2, for example, the item gets two leaves
                                // labelled by GetDataTypeStringForDaOutput(0, true, false) and
                                // GetDataTypeStringForDaOutput(1, true, false).
                                if (item.m_DaDataTypeNum > 0)
                                {
                                    bool full_string = true;
                                    if (!IsHarmonicGourp(i))
                                    {
                                        for (int k = 0; k < item.m_DaDataTypeNum; k++)
                                        {
                                            string str = item.GetDataTypeStringForDaOutput(k, full_string, false);
                                            data_id = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, i, j, 0, 0, k, 0) };
                                            ToolStripMenuItemWithMeasItemInfoForPW3335Da dh_item_menu = new ToolStripMenuItemWithMeasItemInfoForPW3335Da(str, data_id, null);
                                            item_menu.DropDownItems.Add(dh_item_menu);
                                        }
                                    }
                                    else
                                    {
                                        for (int order = 0; order <= item.m_MaxOrd; order++)
                                        {
                                            ToolStripMenuItem harm_item_menu = new ToolStripMenuItem(order.ToString());
                                            item_menu.DropDownItems.Add(harm_item_menu);
                                            for (int k = 0; k < item.m_DaDataTypeNum; k++)
                                            {
                                                string str = item.GetDataTypeStringForDaOutput(k, full_string, false);
                                                data_id = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, i, j, 0, 0, k, order) };
                                                ToolStripMenuItemWithMeasItemInfoForPW3335Da dh_item_menu = new ToolStripMenuItemWithMeasItemInfoForPW3335Da(str, data_id, null);
                                                harm_item_menu.DropDownItems.Add(dh_item_menu);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return menu;
        }

        private ContextMenuStripForDispItemSel CreateVirtualDaItemMenu()
        {
            // Builds the same group and item walk as CreateDaItemMenu, but counts data types with
            // m_VdaDataTypeNum and labels them with k_only set to true.
            ContextMenuStripForPW3335VdaItemSel menu = new ContextMenuStripForPW3335VdaItemSel(this);
            {
                int num = GetGroupNum();
                for (int i = 0; i < num; i++)
                {
                    int num_item = GetGroupItemNum(i);
                    if ((num_item > 0) && (!IsHarmonicGourp(i)))
                    {
                        ToolStripMenuItem group_menu = new ToolStripMenuItem(GetGroupLabal(i));
                        menu.Items.Add(group_menu);
                        for (int j = 0; j < num_item; j++)
                        {
                            CMeasItemPw333x item = (CMeasItemPw333x)GetMeasItem(i, j);
                            if ((item != null) && item.DaOutput())
                            {
                                CDispSetting.MEAS_ITEM_LIST_ELEMENT[] data_id;
                                data_id = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, i, j, 0, 0, 0, 0) };
                                bool full_string = true;
                                if (!IsHarmonicGourp(i))
                                {
                                    // With more than one data type, the item becomes a parent
                                    // entry with one leaf per type. With one or zero, the item
                                    // itself is the selectable leaf.
                                    if (item.m_VdaDataTypeNum > 1)
                                    {
                                        ToolStripMenuItemWithMeasItemInfo item_menu = new ToolStripMenuItemWithMeasItemInfo(item.m_DispLabel, data_id, null);
                                        group_menu.DropDownItems.Add(item_menu);
                                        for (int k = 0; k < item.m_VdaDataTypeNum; k++)
                                        {
                                            bool k_only = true;
                                            string str = item.GetDataTypeStringForDaOutput(k, full_string, k_only);
                                            data_id = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, i, j, 0, 0, k, 0) };
                                            ToolStripMenuItemWithMeasItemInfoForPW3335Da dh_item_menu = new ToolStripMenuItemWithMeasItemInfoForPW3335Da(str, data_id, null);
                                            item_menu.DropDownItems.Add(dh_item_menu);
                                        }
                                    }
                                    else
                                    {
                                        // Selectable leaves use
                                        // ToolStripMenuItemWithMeasItemInfoForPW3335Da, and parent
                                        // entries use ToolStripMenuItemWithMeasItemInfo.
                                        ToolStripMenuItemWithMeasItemInfoForPW3335Da item_menu = new ToolStripMenuItemWithMeasItemInfoForPW3335Da(item.m_DispLabel, data_id, null);
                                        group_menu.DropDownItems.Add(item_menu);
                                    }
                                }
                                else
                                {
                                    ToolStripMenuItemWithMeasItemInfo item_menu = new ToolStripMenuItemWithMeasItemInfo(item.m_DispLabel, data_id, null);
                                    group_menu.DropDownItems.Add(item_menu);
                                    for (int order = 0; order <= item.m_MaxOrd; order++)
                                    {
                                        data_id = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, i, j, 0, 0, 0, order) };
                                        ToolStripMenuItemWithMeasItemInfoForPW3335Da dh_item_menu = new ToolStripMenuItemWithMeasItemInfoForPW3335Da(order.ToString(), data_id, null);
                                        item_menu.DropDownItems.Add(dh_item_menu);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return menu;
        }

        /// <summary>チャネルステータスの取得</summary>
        public override CH_STATUS[] GetChStatus()
        {
            // The result is sized by m_ChNum. If m_ChNum were 0, writing element 0 would throw,
            // and the catch below would return the empty array.
            CH_STATUS[] channel_status = new CH_STATUS[m_ChNum];
            try
            {
                // The single channel is marked measurable, fixed measurement and fixed 4-wire, all
                // combined into one flag value.
                channel_status[0] = CH_STATUS.CH_STATUS_MEASURABLE | CH_STATUS.CH_STATUS_4WIRE_FIXED | CH_STATUS.CH_STATUS_MEASURE_FIX;   // 4線固定
            }
            catch (Exception e)
            {
                Console.WriteLine("CPw3335.GetChStatus():" + e.Message + "\n" + e.TargetSite);
            }
            return channel_status;
        }

        /// <summary>波形ポイント数取得</summary>
        public override bool UpdateWaveformData()
        {
            // Waveform transfer is delegated to the split variant defined higher in the hierarchy.
            return UpdateWaveformData_Split();
        }



        /// <summary>IEC62301評価用の設定を一括設定コマンドで実施</summary>
        public override bool SetUpIEC62301Test(int Freq = 60)
        {
            // Resets and configures the instrument for IEC 62301 measurement and prepares the
            // query string that UpdateMeasValueForIec62301 parses. Returns true only when every
            // step completes without an exception.
            bool ret = false;
            // Records whether the connection was open on entry, so the finally block closes it
            // only when it was closed on entry.
            bool opened = m_Opened;
            try
            {
                // The same lock is taken in UpdateMeasValueForIec62301, so a measurement query
                // cannot interleave with these setup commands.
                lock (m_IEC62301Lock)
                {
                    // データ受信間隔の速さから，ヘッダを含むとデータと誤認される可能性があるためヘッダをOFFにしておく
                    SendCommand(":HEAD OFF");
                    // 回復方法がないので初期化前のDA出力設定を退避する
                    string da_out_org = string.Empty;
                    // The DA item setting is read with a single compound query before *RST. The
                    // reply is later split on ";" and sent back. Without the DA option, nothing is
                    // saved or restored.
                    if (m_OptInfo.HasFlag(OPT_INFO.DA_OUTPUT))
                    {
                        da_out_org = ExecQuery(":AOUT:ITEM:DA1?;DA2?;DA3?;DA4?;DA5?;DA6?;DA7?");
                    }
                    // The reset comes after the DA items are saved, since the reset is what would
                    // lose them.
                    SendCommand("*RST");

                    // A communication error after the reset aborts setup through the catch,
                    // leaving ret false.
                    if (m_Status == STATUS.ERROR) throw new Exception("SetUpIEC62301Test:Comm Error!");
                    PreSetting();

                    // ★周波数の設定をしないとI Peakの項目が取れないと言われエラー発生する可能性が発生するので周波数の設定を追加しました
                    string param = "+5.0E+3";
                    // Chooses the frequency range from Freq. For example, 60 gives "100", 400
                    // gives "500", and 1000 gives "+5.0E+3".
                    if ((int)Freq <= 100)
                        param = "100";
                    else if ((int)Freq <= 500)
                        param = "500";

                    SendCommand(":FREQ:RANGE " + param);


                    string timeoutValue;
                    // Source timeout is 1 s below 10 Hz, so 5 gives "1", and 0.1 s otherwise, so
                    // 50 gives "0.1".
                    if (Freq < 10)
                        timeoutValue = "1";
                    else
                        timeoutValue = "0.1";
                    SendCommand(":SOURCE:TIMEOUT " + timeoutValue);

                    // 同期周期が50Hz以下のとき，デフォルト条件(13ms以上)では測定できないため追加
                    SendCommand(":HARM:ORD:UPP 13");


                    SendCommand(":HOLD OFF");           // HOLD機能をOFF

                    // Defaults are chosen only when no voltage range has been set yet, so a user's
                    // earlier choice of ranges survives repeated setups. The indexes depend on the
                    // order of the lazily built lists.
                    if (IEC62301Setting.m_VoltageRange == null)
                    {
                        IEC62301Setting.m_VoltageRange = (CSettingValue)(VoltageRangeList[4]);      // 150V
                        IEC62301Setting.m_CurrentRange = (CSettingValue)(CurrentRangeList[9]);      // 1A
                        IEC62301Setting.m_ExCurrentRange = (CSettingValue)(ExCurrentRangeList[0]);   // 1A (ExCurrent)
                        IEC62301Setting.m_CurrentInputType = (CSettingValue)(CurrentInputTypeList[0]);  // OFF
                    }
                    // The measurement item objects are created once and reused on later setups.
                    // Their labels and query names match the fields parsed in
                    // UpdateMeasValueForIec62301.
                    if (IEC62301Data.m_TestTargetData.m_Power == null)
                    {
                        m_IEC62301.m_Data.m_TestTargetData.m_Power = new CMeasItemPw3335InstMaxMin("Prms", "W", "P", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_TestTargetData.m_VA = new CMeasItemPw3335InstMaxMin("Srms", "VA", "S", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_TestTargetData.m_Pf = new CMeasItemPw3335InstMaxMin("PFrms", "", "PF", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_TestTargetData.m_Ipk = new CMeasItemPw3335InstMaxMin("Ipk", "A", "Ipk", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_TestTargetData.m_CfI = new CMeasItemPw3335InstMaxMin("Icf", "", "Icf", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_TestTargetData.m_Wh = new CMeasItem3335Integ("WH", "Wh", "WP", CMeasItemPw333x.DISP_ATTR.DISP_ALL, 9);
                        m_IEC62301.m_Data.m_TestTargetData.m_IntegTime = new CMeasItem3335IntegTime("TIME", "", "TIME", CMeasItem.OPTION.ENABLE_TYPE_MENU_FOR_DISP_ITEM);
                        m_IEC62301.m_Data.m_TestTargetData.m_Irms = new CMeasItemPw3335InstMaxMin("Irms", "A", "I", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_PowerSourceData.m_Voltage = new CMeasItemPw3335InstMaxMin("UPrms", "V", "U", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_PowerSourceData.m_FreqU = new CMeasItemPw3335Freq("FREQ_U", "Hz", "FREQU", 0, 7, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_PowerSourceData.m_CfU = new CMeasItemPw3335InstMaxMin("Ucf", "", "Ucf", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_PowerSourceData.m_ThdU = new CMeasItemPw3335InstMaxMin("Uthd", "%", "Uthd", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                        m_IEC62301.m_Data.m_UncertaintyData.m_Mcr = new CMeasItemPw3335InstMaxMin("MCR", "", "MCR", 0, 2, 1, CMeasItemPw333x.DISP_ATTR.DISP_ALL, CMeasItem.OPTION.NONE);
                    }
                    // Restarts the sample count, so the DUMMY_LIMIT_P cycle in
                    // UpdateMeasValueForIec62301 first fires on the very next measurement, when
                    // the count is 0.
                    IEC62301Data.m_DataCounter = 0;

                    // ステータス情報設定
                    string status = "STATUS" + "," + "STATUS_MAXMIN";
                    // Each of these pieces names a value with its maximum and minimum. With the
                    // two status fields, WP and TIME, MCR and the two ranges, the query asks for
                    // 37 fields.
                    string u = "U" + "," + "U_MAX" + "," + "U_MIN";
                    string i = "I" + "," + "I_MAX" + "," + "I_MIN";
                    string p = "P" + "," + "P_MAX" + "," + "P_MIN";
                    string s = "S" + "," + "S_MAX" + "," + "S_MIN";
                    string pf = "PF" + "," + "PF_MAX" + "," + "PF_MIN";
                    string freq = "FREQU" + "," + "FREQU_MAX" + "," + "FREQU_MIN";
                    string crfu = "UCF" + "," + "UCF_MAX" + "," + "UCF_MIN";
                    string crfi = "ICF" + "," + "ICF_MAX" + "," + "ICF_MIN";
                    string peak = "IPK" + "," + "IPK_MAX" + "," + "IPK_MIN";
                    string distu = "UTHD" + "," + "UTHD_MAX" + "," + "UTHD_MIN";
                    string wh_time = "WP" + "," + "TIME";
                    string mcr = "MCR";
                    string range = "URANGE1" + "," + "IRANGE1";

                    // The order here is the parse order in UpdateMeasValueForIec62301: status, U,
                    // I, P, S, PF, FREQU, UCF, ICF, IPK, UTHD, WP, TIME, MCR, URANGE1, IRANGE1.
                    // Changing one without the other misassigns every later value.
                    IEC62301Setting.MeasQueryArgument = status;
                    IEC62301Setting.MeasQueryArgument += "," + u;
                    IEC62301Setting.MeasQueryArgument += "," + i;
                    IEC62301Setting.MeasQueryArgument += "," + p;
                    IEC62301Setting.MeasQueryArgument += "," + s;
                    IEC62301Setting.MeasQueryArgument += "," + pf;
                    IEC62301Setting.MeasQueryArgument += "," + freq;
                    IEC62301Setting.MeasQueryArgument += "," + crfu;
                    IEC62301Setting.MeasQueryArgument += "," + crfi;
                    IEC62301Setting.MeasQueryArgument += "," + peak;
                    IEC62301Setting.MeasQueryArgument += "," + distu;
                    IEC62301Setting.MeasQueryArgument += "," + wh_time;
                    IEC62301Setting.MeasQueryArgument += "," + mcr;
                    IEC62301Setting.MeasQueryArgument += "," + range;
                    // 測定仕様は以下のとおり
                    // ・電圧計算値：本体に表示(電圧レンジで決定したレンジサイズ0% - 130%)
                    // ・電圧測定値：入力の測定値（いま画面に表示されている場合の値）
                    // ・電流測定値：入力の測定値（いま画面に表示されている場合の値）
                    // ・電流ピーク：入力のピーク値
                    // ・皮相電力：電圧測定値*入力（測定値）
                    // ・力率：電圧測定値*入力の力率（画面表示と同じ）
                    // ・電圧周波数：入力の測定値（いま画面に表示されている場合の値）
                    // ・MCR：不確かさ

                    // レンジの設定
                    SendCommand(":VOLT:RANGE " + IEC62301Setting.m_VoltageRange.Value);
                    // Checked once, right after the voltage range command, before the current
                    // commands are sent.
                    if (m_Status == STATUS.ERROR) throw new Exception("SetUpIEC62301Test:Comm Error!");
                    SendCommand(":CURR:TYPE " + IEC62301Setting.m_CurrentInputType.Value);
                    SendCommand(":CURR:RANGE " + IEC62301Setting.m_CurrentRange.Value);
                    // 取得したレンジ値を保存しておく
                    string now_range = ExecQuery(":CURR:RANGE?");
                    // Maps the range the instrument reports back to an entry of CurrentRangeList,
                    // so m_CurrentRange reflects what the device accepted rather than what was
                    // requested.
                    for (int k = 0; k < CurrentRangeList.Count; k++)
                    {
                        decimal now_range_value;
                        // A reply that fails to parse leaves now_range_value at 0. No entry equals
                        // 0, so in that case m_CurrentRange keeps the value it had before this
                        // loop.
                        NumStringUtility.TryParseDecimalByInvariantCulture(now_range, out now_range_value, System.Globalization.NumberStyles.Number);
                        CSettingValue range_value = (CSettingValue)(CurrentRangeList[k]);
                        decimal list_range_value;
                        // Decimal equality ignores scale, so a reply of "1.0000" matches the entry
                        // valued 1.0 and selects it.
                        if (NumStringUtility.TryParseDecimalByInvariantCulture(range_value.Value, out list_range_value, System.Globalization.NumberStyles.Number) && (now_range_value == list_range_value))
                        {
                            IEC62301Setting.m_CurrentRange = range_value;
                            break;
                        }
                    }
                    // Shows TIME on display d.
                    SendCommand("DISP:NORM:D TIME");
                    // Restores the DA items saved before *RST, but only when the DA option is
                    // present and the saved reply is not empty.
                    if (OptInfo.HasFlag(OPT_INFO.DA_OUTPUT) && (!string.IsNullOrEmpty(da_out_org)))
                    {
                        string da_out_init = string.Empty;
                        string[] da_out_org_slist = da_out_org.Split(';');
                        if (!string.IsNullOrEmpty(da_out_org_slist[0]))
                        {
                            da_out_init = ":AOUT:ITEM:DA1 " + da_out_org_slist[0];
                            // Rebuilds one compound command from the saved fields. For example, a
                            // saved reply "U;I" becomes ":AOUT:ITEM:DA1 U;DA2 I". At most DA1 to
                            // DA7 are included, and missing fields are skipped.
                            for (int k = 1; k < 7; k++)
                            {
                                if (da_out_org_slist.GetLength(0) > k)
                                    da_out_init += ";DA" + (k + 1).ToString() + " " + da_out_org_slist[k];
                            }
                        }
                        // When the first saved field is empty, da_out_init stays empty, and that
                        // empty string is still passed to SendCommand.
                        SendCommand(da_out_init);
                    }

                    // Reached only when no exception occurred. Every earlier failure goes to the
                    // catch with ret still false.
                    ret = true;
                }
            }
            catch (Exception e) { Console.WriteLine("CPw3335.SetUpIEC62301Test():" + e.Message + "\n" + e.TargetSite); }
            finally
            {
                // Closes the connection only when it was closed on entry. A connection that was
                // open on entry stays open.
                if (!opened){ Close(); }
            }
            return ret;
        }

        /// <summary>IEC62301専用のメジャー</summary>
        public override void UpdateMeasValueForIec62301(IEC62301MEAS_DATA_PATTERN data_pattern = IEC62301MEAS_DATA_PATTERN.NORMAL, int data_param = 1)
        {
            // Without IEC62301Setting there is no query to send, so nothing is measured and the
            // sample count does not advance.
            if (IEC62301Setting == null)
            {
                return;
            }
            try
            {
                lock (m_IEC62301Lock)
                {
                    string qs = ":MEAS:NORM:VALUE2? " + IEC62301Setting.MeasQueryArgument;
                    // Semicolons become commas so that a reply using either separator splits into
                    // one flat field list.
                    string resp = ExecQuery(qs).Replace(";", ",");
                    if (resp.Length <= 0)
                    {
                        throw new Exception(string.Format("{0} Failed!!", qs));
                    }
                    // CR and LF are removed before the split, so the last field carries no line
                    // terminator.
                    string[] results = resp.Replace("\r", "").Replace("\n", "").Split(new char[] { ',' });
                    int element_num = results.Length;

                    // Fields are consumed strictly by position through i. A reply with fewer than
                    // 37 fields throws IndexOutOfRangeException, which the catch handles. Values
                    // stored before that point remain updated, so the data can be partly new.
                    uint i = 0;           // 汎用カウンタ
                    int ch_no = 0;

                    // 電圧情報とかを取得
                    string status_info = results[i++];
                    // The second field, STATUS_MAXMIN, is the one decoded into error flags below.
                    // The first field is read only to advance the index.
                    string status_maxmin_info = results[i++];

                    // The third argument is 0 for the value, 1 for the maximum and 2 for the
                    // minimum, matching each value-max-min triple in the query.
                    IEC62301Data.m_PowerSourceData.m_Voltage.SetMeasValueString(results[i++], ch_no, 0);   // Vrms
                    IEC62301Data.m_PowerSourceData.m_Voltage.SetMeasValueString(results[i++], ch_no, 1);   // Vmax
                    IEC62301Data.m_PowerSourceData.m_Voltage.SetMeasValueString(results[i++], ch_no, 2);   // Vmin
                    IEC62301Data.m_TestTargetData.m_Irms.SetMeasValueString(results[i++], ch_no, 0);       // Irms
                    IEC62301Data.m_TestTargetData.m_Irms.SetMeasValueString(results[i++], ch_no, 1);       // Imax
                    IEC62301Data.m_TestTargetData.m_Irms.SetMeasValueString(results[i++], ch_no, 2);       // Imin
                    IEC62301Data.m_TestTargetData.m_Power.SetMeasValueString(results[i++], ch_no, 0);      // P
                    IEC62301Data.m_TestTargetData.m_Power.SetMeasValueString(results[i++], ch_no, 1);      // Pmax
                    IEC62301Data.m_TestTargetData.m_Power.SetMeasValueString(results[i++], ch_no, 2);      // Pmin
                    IEC62301Data.m_TestTargetData.m_VA.SetMeasValueString(results[i++], ch_no, 0);         // VA
                    IEC62301Data.m_TestTargetData.m_VA.SetMeasValueString(results[i++], ch_no, 1);         // VAmax
                    IEC62301Data.m_TestTargetData.m_VA.SetMeasValueString(results[i++], ch_no, 2);         // VAmin
                    IEC62301Data.m_TestTargetData.m_Pf.SetMeasValueString(results[i++], ch_no, 0);         // PF
                    IEC62301Data.m_TestTargetData.m_Pf.SetMeasValueString(results[i++], ch_no, 1);         // PFmax
                    IEC62301Data.m_TestTargetData.m_Pf.SetMeasValueString(results[i++], ch_no, 2);         // PFmin
                    IEC62301Data.m_PowerSourceData.m_FreqU.SetMeasValueString(results[i++], ch_no, 0);     // frequency
                    IEC62301Data.m_PowerSourceData.m_FreqU.SetMeasValueString(results[i++], ch_no, 1);     // frequency max
                    IEC62301Data.m_PowerSourceData.m_FreqU.SetMeasValueString(results[i++], ch_no, 2);     // frequency min
                    IEC62301Data.m_PowerSourceData.m_CfU.SetMeasValueString(results[i++], ch_no, 0);       // crest factor
                    IEC62301Data.m_PowerSourceData.m_CfU.SetMeasValueString(results[i++], ch_no, 1);       // crest factor max
                    IEC62301Data.m_PowerSourceData.m_CfU.SetMeasValueString(results[i++], ch_no, 2);       // crest factor min
                    IEC62301Data.m_TestTargetData.m_CfI.SetMeasValueString(results[i++], ch_no, 0);       // crest factor
                    IEC62301Data.m_TestTargetData.m_CfI.SetMeasValueString(results[i++], ch_no, 1);       // crest factor max
                    IEC62301Data.m_TestTargetData.m_CfI.SetMeasValueString(results[i++], ch_no, 2);       // crest factor min
                    IEC62301Data.m_TestTargetData.m_Ipk.SetMeasValueString(results[i++], ch_no, 0);       // I peak
                    IEC62301Data.m_TestTargetData.m_Ipk.SetMeasValueString(results[i++], ch_no, 1);       // I peak max
                    IEC62301Data.m_TestTargetData.m_Ipk.SetMeasValueString(results[i++], ch_no, 2);       // I peak min
                    IEC62301Data.m_PowerSourceData.m_ThdU.SetMeasValueString(results[i++], ch_no, 0);      // DISTORTION U
                    IEC62301Data.m_PowerSourceData.m_ThdU.SetMeasValueString(results[i++], ch_no, 1);      // DISTORTION U max
                    IEC62301Data.m_PowerSourceData.m_ThdU.SetMeasValueString(results[i++], ch_no, 2);      // DISTORTION U min
                    // WH, TIME and MCR were requested as single fields, so each fills only slot 0.
                    IEC62301Data.m_TestTargetData.m_Wh.SetMeasValueString(results[i++], ch_no, 0);            // WH
                    IEC62301Data.m_TestTargetData.m_IntegTime.SetMeasValueString(results[i++], ch_no, 0);     // TIME
                    IEC62301Data.m_UncertaintyData.m_Mcr.SetMeasValueString(results[i++], ch_no, 0);          // MCR

                    // The two range fields are parsed strictly, so a non-numeric field throws and
                    // the rest of this update is skipped.
                    IEC62301Data.m_UrangeValue = NumStringUtility.ParseDecimalByInvariantCulture(results[i++], System.Globalization.NumberStyles.Number);
                    IEC62301Data.m_IrangeValue = NumStringUtility.ParseDecimalByInvariantCulture(results[i++], System.Globalization.NumberStyles.Number);
                    // For example, "00001100" parses to 0x1100 = 4352, which contains RANGE_OVER_I
                    // (4096) and RANGE_OVER_U (256). If parsing fails, the reset below does not
                    // run and m_MeasError keeps its previous value.
                    MEAS_STATUS measured_status_val = ((MEAS_STATUS)uint.Parse(status_maxmin_info, System.Globalization.NumberStyles.HexNumber));
                    // Errors are rebuilt from scratch on each successful parse, so flags from a
                    // previous sample are not carried over.
                    IEC62301Data.m_MeasError = MeasDataForIEC62301.MEAS_ERR.NONE;
                    if ((measured_status_val & MEAS_STATUS.HARM_SYNC) > 0) { IEC62301Data.m_MeasError |= MeasDataForIEC62301.MEAS_ERR.HARM_SYNC_ERROR; }
                    if ((measured_status_val & MEAS_STATUS.RANGE_OVER_P) > 0) { IEC62301Data.m_MeasError |= MeasDataForIEC62301.MEAS_ERR.RANGE_OVER_P; }
                    if ((measured_status_val & MEAS_STATUS.SYNC) > 0) { IEC62301Data.m_MeasError |= MeasDataForIEC62301.MEAS_ERR.SYNC_ERROR; }
                    if ((measured_status_val & MEAS_STATUS.RANGE_OVER_I) > 0) { IEC62301Data.m_MeasError |= MeasDataForIEC62301.MEAS_ERR.RANGE_OVER_I; }
                    if ((measured_status_val & MEAS_STATUS.RANGE_OVER_U) > 0) { IEC62301Data.m_MeasError |= MeasDataForIEC62301.MEAS_ERR.RANGE_OVER_U; }
                    // A current peak-over bit and a current-protect bit both map to PEAK_OVER_I.
                    if (((measured_status_val & MEAS_STATUS.PEAK_OVER_I) > 0) | ((measured_status_val & MEAS_STATUS.CURRENT_PROTECT) > 0)) { IEC62301Data.m_MeasError |= MeasDataForIEC62301.MEAS_ERR.PEAK_OVER_I; }
                    if ((measured_status_val & MEAS_STATUS.PEAK_OVER_U) > 0) { IEC62301Data.m_MeasError |= MeasDataForIEC62301.MEAS_ERR.PEAK_OVER_U; }

                    // 不確かさ判定（Table 9 ‐Effect of measurement uncertainty on maximum allowed power consumption の表から判定）
                    double pw_meas_val_str = IEC62301Data.m_TestTargetData.m_Power.GetMeasValue(ch_no, 0);       // 有効電力計算値
                    // A NaN reading becomes 0, so an invalid value contributes nothing to the
                    // uncertainty terms instead of propagating NaN.
                    decimal pw_meas_val = (double.IsNaN(pw_meas_val_str)) ? 0M : (decimal)pw_meas_val_str;
                    double vol_meas_val_str = IEC62301Data.m_PowerSourceData.m_Voltage.GetMeasValue(ch_no, 0); // 電圧計算値
                    decimal vol_meas_val = (double.IsNaN(vol_meas_val_str)) ? 0M : (decimal)vol_meas_val_str;
                    double freq_meas_val_str = IEC62301Data.m_PowerSourceData.m_FreqU.GetMeasValue(ch_no, 0);    // 周波数計算値
                    decimal freq_meas_val = (double.IsNaN(freq_meas_val_str)) ? 0M : (decimal)freq_meas_val_str;
                    double pf_meas_val_str = IEC62301Data.m_TestTargetData.m_Pf.GetMeasValue(ch_no, 0); // 力率計算値
                    // PF falls back to 1 rather than 0, so diff_pf works from an angle of 0 for an
                    // invalid power factor.
                    decimal pf_meas_val = (double.IsNaN(pf_meas_val_str)) ? 1M : (decimal)pf_meas_val_str;
                    double va_meas_val_str = IEC62301Data.m_TestTargetData.m_VA.GetMeasValue(ch_no, 0); // 皮相電力計算値
                    decimal va_meas_val = (double.IsNaN(va_meas_val_str)) ? 0M : (decimal)va_meas_val_str;
                    // The uncertainty is computed from this sample's power, voltage, frequency, PF
                    // and VA. UpdateAcceptable then judges it against the measured power.
                    decimal mcr_val = UncertaintyForIec62301(pw_meas_val, vol_meas_val, freq_meas_val, pf_meas_val, va_meas_val);
                    // When the uncertainty check fails, UNCERTAINTY_ERROR is added on top of any
                    // status errors already set.
                    IEC62301Data.m_UncertaintyData.UpdateAcceptable(pw_meas_val, mcr_val);
                    if(!IEC62301Data.m_UncertaintyData.Acceptable)
                    {
                        IEC62301Data.m_MeasError |= MeasDataForIEC62301.MEAS_ERR.UNCERTAINTY_ERROR;
                    }
                    if ((data_pattern & IEC62301MEAS_DATA_PATTERN.DUMMY_LIMIT_P) > 0)
                    { // 電力上限値を擬似的に生成する指示がある場合
                        // Fires when the sample count is a multiple of data_param. With data_param
                        // 3, the counts 0, 3, 6 and so on are replaced. A data_param of 0 makes
                        // the modulo throw DivideByZeroException, which the catch handles.
                        if (((long)IEC62301Data.m_DataCounter % data_param) == 0)
                        { // 疑似データを生成する周期を満たしている場合は強制的に生成する
                            // The replacement power is the voltage range times the current range.
                            // For example, 150 × 1 gives the string "150.00 W", stored as the
                            // value in slot 0.
                            decimal limit_power_tmp = IEC62301Data.m_UrangeValue * IEC62301Data.m_IrangeValue;
                            string limit_power = limit_power_tmp.ToString("F") + " W";
                            IEC62301Data.m_TestTargetData.m_Power.SetMeasValueString(limit_power, ch_no, 0);
                        }
                    }
                }
            }
            catch (Exception e) { Console.WriteLine("CPw3335.UpdateMeasValueForIec62301.SetValue: err: {0}", e); }
            finally
            {
                // Incremented in finally, so failed samples still advance the count and the
                // DUMMY_LIMIT_P cycle keeps its period.
                IEC62301Data.m_DataCounter++;       // エラー時にも加算
            }
        }
        /// <summary>
        /// Computed once when the type is initialized, from Math.Acos(0.001) passed through the
        /// MathEx conversions. diff_pf uses it as the angular shift applied to the phase angle.
        /// </summary>
        private static double EffectOfPfRadian = MathEx.dir2Rot(90.0 - MathEx.rot2Dir(Math.Acos(0.001)));
        /// <summary>
        /// Estimates measurement uncertainty. It picks reading and full-scale accuracy factors by
        /// load band and frequency, adds a range- and frequency-dependent term and a PF term,
        /// divides the sum by √3 and doubles it.
        /// </summary>
        public override decimal UncertaintyForIec62301(decimal power_value, decimal voltage_value, decimal freq_hz = 50, decimal power_factor = 100M, decimal va = 0)
        {
            if (IEC62301Setting == null)
            {
                // With no IEC setting there are no ranges to scale by, so the result is 0.
                return 0M;
            }
            // 表．Table 9 ‐Effect of measurement uncertainty on maximum allowed power consumption PW3336
            // 実効値を求めるときは，【各限値に掛ける係数，残る係数】をルート２乗計算(分散を用いた場合と等しい計算)する
            CSettingValue voltage_range = IEC62301Setting.m_VoltageRange;
            // The external current range replaces the normal one whenever the input type's Label
            // is anything other than "OFF".
            CSettingValue current_range = (IEC62301Setting.m_CurrentInputType.Label == "OFF") ? IEC62301Setting.m_CurrentRange : IEC62301Setting.m_ExCurrentRange;
            // Full-scale power for the chosen ranges. For example, 150 × 1 gives 150.
            decimal rangeVal = voltage_range.DecimalValue * current_range.DecimalValue;
            // The band checks and the reading term use the magnitude of the power, so negative
            // power is treated like positive.
            decimal temp = Math.Abs(power_value);
            decimal t1 = Math.Abs(voltage_value);
            decimal base_rdg_diff = 0;  // 測定確度中 rdg の部分
            decimal base_fs_diff = 0;   // 測定確度中 fs の部分
            decimal true_power_diff = calc_addtinal_diff(temp, voltage_value, freq_hz, current_range);
            decimal pf_diff = 0;
            // Selects the band by the ratio of power to rangeVal. With rangeVal 150: 60 W gives
            // 120 < 150, the under-50% band; 100 W gives the 50-100% band; 160 W exceeds 150, the
            // over-100% band. Exactly 75 W, half of the range, falls in the 50-100% band.
            if ((temp * 2) < rangeVal)
            {
                base_rdg_diff = rdg_diff_under50(freq_hz);
                base_fs_diff = fs_diff_under50(freq_hz);
            }
            else if (rangeVal < temp)
            {
                base_rdg_diff = rdg_diff_over100(freq_hz);
                base_fs_diff = fs_diff_over100(freq_hz);
            }
            else
            {
                base_rdg_diff = rdg_diff_50to100(freq_hz);
                base_fs_diff = fs_diff_50to100(freq_hz);
            }

            // The PF term depends only on the power factor and the apparent power, not on the
            // band.
            pf_diff = diff_pf(power_factor, va);

            // Worked example: 100 W at 100 V and 50 Hz, with rangeVal 150, is in the 50-100% band.
            // The reading factor is 0.15% (0.0015 × 100 = 0.15), the full-scale factor is 0, and
            // the added term is 0 on a 1 A range. Leaving out the PF term, 0.15 / √3 ≈ 0.0866.
            double temp_d = (double)(base_rdg_diff * temp + base_fs_diff * rangeVal + true_power_diff + pf_diff) / Math.Sqrt(3);
            // The square root of a square is the absolute value, so the result is twice |temp_d|,
            // about 0.173 in the example. A NaN or out-of-range double makes the decimal cast
            // throw.
            return 2M * (decimal)Math.Sqrt(temp_d * temp_d);
        }
        /// <summary>
        /// Reading factor for the under-50% band, returned as a fraction. It is 0.1% up to 1000 Hz,
        /// including 0 Hz. Above that: 5 kHz gives 0.3 + 0.35 = 0.65% (0.0065), 20 kHz gives 1.4%
        /// (0.014), and 100 kHz gives 0.6 + 7 = 7.6% (0.076).
        /// </summary>
        private decimal rdg_diff_under50(decimal freq_hz)    // in %
        {
            decimal temp = 0.1M;
            if (freq_hz > 1000)
            {
                decimal khz = freq_hz / 1000;
                if (khz <= 10)
                {
                    temp = 0.3M + 0.07M * khz;
                }
                else if (khz <= 50)
                {
                    temp = 0.07M * khz;
                }
                else
                {
                    temp = 0.6M + 0.07M * khz;
                }
            }
            return temp / 100;
        }
        /// <summary>
        /// Reading factor for the 50-100% band. It is 0.1% below 0.1 Hz. Then 0.3% below 16 Hz,
        /// 0.2% below 45 Hz, 0.15% up to 66 Hz, 0.2% up to 500 Hz and 0.3% up to 1000 Hz. Higher
        /// frequencies use a linear rule in kHz; for example, 2 kHz gives 0.23 + 0.14 = 0.37%.
        /// </summary>
        private decimal rdg_diff_50to100(decimal freq_hz)    // in %
        {
            decimal temp = 0.1M;
            if (freq_hz >= 0.1M)
            {
                decimal khz = freq_hz / 1000;
                if (freq_hz < 16)
                {
                    temp = 0.3M;
                }
                else if (freq_hz < 45)
                {
                    temp = 0.2M;
                }
                else if (freq_hz <= 66)
                {
                    temp = 0.15M;
                }
                else if (freq_hz <= 500)
                {
                    temp = 0.2M;
                }
                else if (freq_hz <= 1000)
                {
                    temp = 0.3M;
                }
                else if (khz <= 10)
                {
                    temp = 0.23M + 0.07M * khz;
                }
                else if (khz <= 50)
                {
                    temp = 0.3M + 0.07M * khz;
                }
                else
                {
                    temp = 0.9M + 0.07M * khz;
                }
            }
            return temp / 100;
        }
        /// <summary>
        /// Reading factor for the over-100% band. It is 0.2% below 0.1 Hz; otherwise it equals the
        /// 50-100% factor, so 50 Hz gives 0.15% here too.
        /// </summary>
        private decimal rdg_diff_over100(decimal freq_hz)   // in %
        {
            decimal temp = 0.2M;
            if (freq_hz >= 0.1M)
            {
                // rdg_diff_50to100 already divides by 100, so it is scaled back to percent before
                // the division below.
                temp = rdg_diff_50to100(freq_hz) * 100;
            }
            return temp / 100;
        }
        /// <summary>
        /// Full-scale factor for the under-50% band. It is 0.1% below 0.1 Hz, 0.2% below 16 Hz,
        /// 0.1% below 45 Hz, 0.05% up to 66 Hz, 0.1% up to 500 Hz, 0.2% up to 10 kHz and 0.3%
        /// beyond. At 50 Hz with rangeVal 150, this adds 0.0005 × 150 = 0.075.
        /// </summary>
        private decimal fs_diff_under50(decimal freq_hz)     // in %
        {
            decimal temp = 0.1M;
            if (freq_hz >= 0.1M)
            {
                decimal khz = freq_hz / 1000;
                if (freq_hz < 16)
                {
                    temp = 0.2M;
                }
                else if (freq_hz < 45)
                {
                    temp = 0.1M;
                }
                else if (freq_hz <= 66)
                {
                    temp = 0.05M;
                }
                else if (freq_hz <= 500)
                {
                    temp = 0.1M;
                }
                else if (khz <= 10)
                {
                    temp = 0.2M;
                }
                else
                {
                    temp = 0.3M;
                }
            }
            return temp / 100;
        }
        /// <summary>
        /// Full-scale factor for the 50-100% band. It is 0.1% only below 0.1 Hz and zero from 0.1
        /// Hz upward.
        /// </summary>
        private decimal fs_diff_50to100(decimal freq_hz)     // in %
        {
            decimal temp = 0.1M;
            if (freq_hz >= 0.1M)
            {
                temp = 0M;
            }
            return temp / 100;
        }
        /// <summary>
        /// The over-100% band has no full-scale term at any frequency.
        /// </summary>
        private decimal fs_diff_over100(decimal freq_hz)    // in %
        {
            return 0M / 100;
        }
        /// <summary>
        /// Added uncertainty that depends on the current range and the frequency, returned in the
        /// same units as the power terms it is summed with.
        /// </summary>
        private decimal calc_addtinal_diff(decimal power_value , decimal voltage_value, decimal freq_hz , CSettingValue current_range)
        {
            decimal temp = 0;
            // extsyncErrFlg is false, so only the 1 mA and 2 mA range test decides the first term.
            bool extsyncErrFlg = false;
            // I RANGE が1mAまたは2mAに設定されている場合に加算する
            if ((((current_range.DecimalValue == 0.001M) || (current_range.DecimalValue == 0.002M)) | extsyncErrFlg) && (freq_hz > 0))
            {
                // For example, a 1 mA range at 50 Hz and 100 V adds 0.000001 × 100 = 0.0001. This
                // case needs a nonzero frequency, so the 0 Hz assignments below never overwrite
                // it.
                temp += 0.000001M * voltage_value;
            }
            // RMS 電流レンジ > 100mA
            if (current_range.DecimalValue >= 0.2m) 
            {
                // On ranges of 0.2 A and above, 0 Hz sets the term to 0.001 × voltage. Frequencies
                // between 0 and 10 kHz leave it at 0.
                if (freq_hz == 0M)
                {
                    temp = 0.001M * voltage_value;      // 99 mHz
                }
                else if (freq_hz >= 10000M)
                {
                    // For example, 20 kHz and 50 W give 0.02 × 20 × 50 = 20, which divided by 100
                    // is 0.2.
                    decimal temp2 = freq_hz / 1000M;
                    temp = 0.02M * temp2 * power_value;    // 国産は %換算， 有効電力は全レンジ共通で正規化できるから共通化できない．
                    temp /= 100M;
                }
            }
            else
            {
                // Below 0.2 A, only 0 Hz sets a fixed 0.001. The 1 mA and 2 mA term above requires
                // a nonzero frequency, so the two cases never meet.
                if (freq_hz == 0M)
                {
                    temp = 0.001M;      // 99 mHz
                }
            }
            return temp;
        }
        /// <summary>
        /// PF term: the larger change in va × cos(angle) when the angle from the power factor is
        /// shifted by +EffectOfPfRadian or by −EffectOfPfRadian.
        /// </summary>
        private decimal diff_pf(decimal power_factor, decimal va)
        {
            // Acos is defined only for inputs up to 1. An absolute power factor above 1 gives NaN,
            // and the decimal cast of the result then throws, which ends the caller's update in
            // its catch.
            double temp = Math.Acos((double)Math.Abs(power_factor));
            double temp2 = Math.Abs((double)va * (Math.Cos(temp) - Math.Cos(temp + EffectOfPfRadian)));
            double temp3 = Math.Abs((double)va * (Math.Cos(temp) - Math.Cos(temp - EffectOfPfRadian)));
            // For a power factor of 1 the angle is 0, and both shifts give the same value, va × (1
            // − cos EffectOfPfRadian).
            return (decimal)Math.Max(temp2 , temp3);
        }

    }
}
