/*
 * Groups one device's setting values into six public section objects, one per nested class:
 * version text, measurement, system, display, save, and a separate seconds-plus-milliseconds time
 * record. The class derives from CSettingBinaryFileDataViewClass, and its only code is the
 * constructor, which creates every section so a new instance exposes no null section. The nested
 * classes only declare public fields with defaults and have no methods, so nothing here validates
 * ranges, converts values, or keeps paired numeric and text fields in step. Numeric fields start
 * at zero, scalar strings start empty, and string-array elements start as null.
 */
namespace EvnoVia
{
    //****************************************************************
    //
    //              -- 設定ファイル読込み クラス（PW3390） --
    //
    //****************************************************************
    public class CSettingBinaryFileDataViewClass_PW3390 : CSettingBinaryFileDataViewClass
    {
        /// <summary>
        /// Version section; created in the constructor, but as a public field it can be replaced or
        /// set to null by any caller, so readers should not assume it stays non-null.
        /// </summary>
        public PW3390_SETTING_VIEW_VERSIONINFO m_PW3390_SETTING_VIEW_VERSIONINFO;
        /// <summary>
        /// Measurement section. It holds most of the numeric settings and its own two time objects,
        /// which are separate from the top-level time object declared below.
        /// </summary>
        public PW3390_SETTING_VIEW_SET_MEAS m_PW3390_SETTING_VIEW_SET_MEAS;
        /// <summary>
        /// System section; every member is a single byte, so a new instance has all ten values at
        /// zero.
        /// </summary>
        public PW3390_SETTING_VIEW_SET_SYS m_PW3390_SETTING_VIEW_SET_SYS;
        /// <summary>
        /// Display section. Most members are individual scalar fields rather than arrays, so code
        /// that walks channels or items must name each field explicitly.
        /// </summary>
        public PW3390_SETTING_VIEW_SET_DISP m_PW3390_SETTING_VIEW_SET_DISP;
        /// <summary>
        /// Save section; mostly per-item ON/OFF byte arrays of length 3, 4 or 7, plus two directory
        /// strings.
        /// </summary>
        public PW3390_SETTING_VIEW_SET_SAVE m_PW3390_SETTING_VIEW_SET_SAVE;
        /// <summary>
        /// Stand-alone time record at the top level. It is a different object from
        /// MEAS.start_time_ep and MEAS.stop_time_ep, so setting one does not change the others.
        /// </summary>
        public PW3390_SETTING_VIEW_EPTIME_3390 m_PW3390_SETTING_VIEW_EPTIME_3390;

        /// <summary>
        /// Creates all six sections with their parameterless constructors. Each nested constructor
        /// only runs field initializers and reads nothing from the others, so the order of these
        /// assignments does not matter.
        /// </summary>
        public CSettingBinaryFileDataViewClass_PW3390()
        {
            m_PW3390_SETTING_VIEW_VERSIONINFO = new PW3390_SETTING_VIEW_VERSIONINFO();
            m_PW3390_SETTING_VIEW_SET_MEAS = new PW3390_SETTING_VIEW_SET_MEAS();
            m_PW3390_SETTING_VIEW_SET_SYS = new PW3390_SETTING_VIEW_SET_SYS();
            m_PW3390_SETTING_VIEW_SET_DISP = new PW3390_SETTING_VIEW_SET_DISP();
            m_PW3390_SETTING_VIEW_SET_SAVE = new PW3390_SETTING_VIEW_SET_SAVE();
            // This instance is new and unrelated to the two time objects that the MEAS initializer
            // already created inside m_PW3390_SETTING_VIEW_SET_MEAS.
            m_PW3390_SETTING_VIEW_EPTIME_3390 = new PW3390_SETTING_VIEW_EPTIME_3390();
        }

        //****************************************************************
        //
        //              -- バージョン情報構造体 --
        //
        //****************************************************************
        public class PW3390_SETTING_VIEW_VERSIONINFO
        {
            /// <summary>
            /// Both version strings start as string.Empty, not null, so they can be concatenated or
            /// measured without a null check until someone assigns null.
            /// </summary>
            public string Farmversion = string.Empty;                //!< ファームバージョン
            /// <summary>
            /// Stored independently of Farmversion; no code here derives one from the other, so
            /// each must be set on its own.
            /// </summary>
            public string verNo = string.Empty;                      //!< ファームバージョン (A.xx.xx)
        }

        //****************************************************************
        //
        //              -- 測定設定情報(P.3-32) 32byte --
        //
        //****************************************************************
        public class PW3390_SETTING_VIEW_SET_MEAS
        {
            /// <summary>
            /// A byte holds 0 to 255. Mode fields like this carry a raw code, and no enum or check
            /// here limits it to the codes listed in the tags.
            /// </summary>
            public byte wiring;                                         //!< [+0]接続形式         
            /// <summary>
            /// Four elements, indexes 0 to 3, all zero at start. The length is fixed by the
            /// initializer, but the field is public and could be replaced by an array of another
            /// length.
            /// </summary>
            public byte[] syncsrc = new byte[4];                        //!< [+1]同期入力         
            public byte syncharm;                                       //!< [+2]同期次数         
            public byte is_master;                                      //!< [+3]親子設定         
            public byte event_type;                                     //!< [+4]入力イベント     
            public byte auto_type;                                      //!< [+5]オートレンジ     
            /// <summary>
            /// uauto and iauto are parallel four-element arrays, one entry per input, indexes 0 to
            /// 3; nothing keeps them the same length if either is reassigned.
            /// </summary>
            public byte[] uauto = new byte[4];                          //!< [+6] オート：U[1]-[4]
            public byte[] iauto = new byte[4];                          //!< [+10] オート：I[1]-[4]
            /// <summary>
            /// The urange, irange_in, irange_out and sensor arrays share the four-entry shape; a
            /// zero entry is also the default, so a zero cannot tell an unset entry from one set to
            /// zero.
            /// </summary>
            public byte[] urange = new byte[4];                         //!< [+14] 電圧レンジ/センサ感度[1]-[4] 0：omit<A125>
            public byte[] irange_in = new byte[4];                      //!< [+18] センサ入力電流レンジ[1]-[4] 0：omit
            public byte[] irange_out = new byte[4];                     //!< [+22] センサ出力電圧レンジ[1]-[4] 0：omit<A125>
            public byte[] sensor = new byte[4];                         //!< [+26]センサ種別[1]-[4] 0：omit
            public byte[] sens_ct7000s_type = new byte[4];              //!< [+30]                 [1]-[4]
            public byte[] sens_phase_correct = new byte[4];             //!< [+34] 位相補正 ON/OFF [1]-[4]
            /// <summary>
            /// new string[4] yields four null references, not empty strings, unlike the scalar
            /// string fields. Code that reads spc_khz_asc[i] or spc_deg_asc[i] before filling it
            /// must handle null.
            /// </summary>
            public string[] spc_khz_asc = new string[4];                //!< [+46] 位相補正基準周波数 [1]～[4]
            public string[] spc_deg_asc = new string[4];                //!< [+66] 位相補正値 [1]～[4]
            /// <summary>
            /// This and the following single-byte switches default to 0, so an unfilled instance
            /// reads as the 0 case of each listed meaning.
            /// </summary>
            public byte sens_detect;                                    //!< [+86] センサ感度方式 0：制御なし 1：OUTPUT-INPUT 関係の確認
            public byte zcfilt;                                         //!< [+87] ゼロクロスフィルタ 0：OFF 1：ON
            public byte is_deltay;                                      //!< [+88] Δ-Y換算 
            public byte[] u_lpf = new byte[4];                          //!< [+89] LPF 0:OFF 1:ON<A125>
            public byte[] i_lpf = new byte[4];                          //!< [+93] LPF 0:OFF 1:ON<A125>
            /// <summary>
            /// integ_type, urect, irect and freq_ui are further four-entry per-input arrays; each
            /// entry is a small code in a byte, and no bounds check is applied here.
            /// </summary>
            public byte[] integ_type = new byte[4];                     //!< [+97] 積算種別 0:実効 1:整流 2:交流成分
            public byte average;                                        //!< [+101] 平均化回数 0:OFF 1:2回 2:4回 3:8回 
            public byte lower_freq;                                     //!< [+102] 下限周波数フィルタ 0:OFF 1:ON
            public byte[] urect = new byte[4];                          //!< [+103] 電圧整流種別 0:平均整流値 1:実効整流値
            public byte[] irect = new byte[4];                          //!< [+107] 電流整流種別 0:平均整流値 1:実効整流値
            /// <summary>
            /// The tags give these levels the range 0-9, but the byte type accepts up to 255 and
            /// nothing here clamps the value.
            /// </summary>
            public byte zsp_level;                                      //!< [+111] ゼロスキップレベル 0-9
            public byte itg_level;                                      //!< [+112] 積算スキップレベル 0-9
            public byte thd_fr;                                         //!< [+113] THD 高調波率の定義
            public byte[] freq_ui = new byte[4];                        //!< [+114] 交流モード時の周波数設定(0〜3) 0：Uを使用 1：Iを使用
            public byte op_exp;                                         //!< [+118] 分数高調波成分 0:OFF 1:ON
            public byte unb_exp;                                        //!< [+119] 対称座標高調波成分 0:OFF 1:ON

            /// <summary>
            /// Each MEAS instance creates its own start and stop time objects, so two MEAS
            /// instances never share them unless a caller assigns one object to both.
            /// </summary>
            public PW3390_SETTING_VIEW_EPTIME_3390 start_time_ep = new PW3390_SETTING_VIEW_EPTIME_3390();
                                                                        //!< [+120]～[+123] [+126]～[+127] タイマ測定開始時刻(UTC) sec, msec                                           
            public PW3390_SETTING_VIEW_EPTIME_3390 stop_time_ep = new PW3390_SETTING_VIEW_EPTIME_3390();
                                                                        //!< [+128]～[+131] [+134]～[+135] タイマ測定終了時刻(UTC) sec, msec
            public string start_time_string = string.Empty;             //!< タイマ開始時刻文字列
            public string stop_time_string = string.Empty;              //!< タイマ終了時刻文字列
            /// <summary>
            /// Six separate 0/1 bytes, three for inputs and three for outputs, rather than two
            /// arrays; a loop over them must list each name.
            /// </summary>
            public byte pin_1;                                          //!< [+136] 入力接続表示1 0:OFF 1:ON
            public byte pin_2;                                          //!< [+137] 入力接続表示2 0:OFF 1:ON
            public byte pin_3;                                          //!< [+138] 入力接続表示3 0:OFF 1:ON
            public byte pout_1;                                         //!< [+139] 出力接続表示1 0:OFF 1:ON
            public byte pout_2;                                         //!< [+140] 出力接続表示2 0:OFF 1:ON
            public byte pout_3;                                         //!< [+141] 出力接続表示3 0:OFF 1:ON
            /// <summary>
            /// The FFT bytes carry raw selector codes with no meaning defined in this class; all
            /// default to 0.
            /// </summary>
            public byte fft_secdiv;                                     //!< [+142]
            public byte fft_calc;                                       //!< [+143]
            public byte fft_point;                                      //!< [+144]
            public byte fft_ch;                                         //!< [+145]
            public byte fft_window;                                     //!< [+146]
            public byte fft_bottom;                                     //!< [+147]
            public byte interval;                                       //!< [+148]
            public byte timer;                                          //!< [+149]
            /// <summary>
            /// An unsigned 32-bit value, 0 to 4294967295. Assigning it from a signed int needs a
            /// cast, and a negative source wraps, for example -1 becomes 4294967295 in unchecked
            /// code.
            /// </summary>
            public uint timer_val;                                      //!< [+150]          
            public byte time_ctrl;                                      //!< [+154]
            /// <summary>
            /// vt, ct and sc are four-entry float arrays. A float cannot store most two-decimal
            /// values exactly (0.01 becomes a nearby binary value), so comparing one with a parsed
            /// string by == can fail.
            /// </summary>
            public float[] vt = new float[4];                           //!< [+156]  0.00～9999.00, 1/100
            public float[] ct = new float[4];                           //!< [+172]  
            public float[] sc = new float[4];                           //!< [+188]  
            /// <summary>
            /// The _asc arrays hold the text form of the matching float arrays, element for
            /// element; like every string array here, their elements start null and are not
            /// refreshed when the floats change.
            /// </summary>
            public string[] vt_asc = new string[4];                     //!< [+188]          
            public string[] ct_asc = new string[4];                     //!< [+202]          
            public string[] sc_asc = new string[4];

            /// <summary>
            /// is_da defaults to 0 along with the other D/A bytes, so an unfilled instance reads as
            /// D/A off if 0 means OFF.
            /// </summary>
            public byte is_da;                                          //!< [+216]
            /// <summary>
            /// Sixteen 16-bit signed entries, from -32768 to 32767. It is the only short array in
            /// MEAS, so code that copies the D/A items must size for 16 rather than 4.
            /// </summary>
            public short[] da_outitem = new short[16];                  //!< [+217]
            public byte is_motor;                                       //!< [+217]
            public byte da_integ_mag;                                   //!< [+248]
            public byte da_monitor;
            public byte da_monitor_scale;

            /// <summary>
            /// m_sync, m_lpf and ma_intype are single bytes with raw codes; all default to 0.
            /// </summary>
            public byte m_sync;                                         //!< [+232]
            public byte m_lpf;                                          //!< [+233]
            public byte ma_intype;                                      //!< [+234]
            /// <summary>
            /// ma_cfreq and ma_wfreq are signed ints, so a negative value is accepted by the type
            /// even though a frequency would not be negative; no check is made here.
            /// </summary>
            public int ma_cfreq;                                        //!< [+235]
            public int ma_wfreq;                                        //!< [+239]
            public byte ma_unit;                                        //!< [+243]
            public byte ma_range;                                       //!< [+244]
            /// <summary>
            /// ma_sc and ma_torque each pair a float with a text field (ma_sc_asc, ma_torque_asc).
            /// The text fields start empty and are not derived from the floats.
            /// </summary>
            public float ma_sc;                                         //!< [+245]
            public string ma_sc_asc = string.Empty;                     //!< 入力補正値（トルク）
            public float ma_torque;                                     //!< [+251]
            public string ma_torque_asc = string.Empty;                 //!< 換算式（トルク）
            /// <summary>
            /// The mb_ fields mirror part of the ma_ group (input type, unit, range, scale) for a
            /// second input, plus a pulse count.
            /// </summary>
            public byte mb_intype;                                      //!< [+255]
            public byte mb_unit;                                        //!< [+256]
            public byte mb_range;                                       //!< [+257]
            /// <summary>
            /// ushort gives 0 to 65535; a larger source value must be checked before a cast,
            /// because an unchecked cast keeps only the low 16 bits (70000 becomes 4464).
            /// </summary>
            public ushort mb_ppc;                                       //!< [+258]
            /// <summary>
            /// Float scale with its own text field, mb_sc_asc; as with ma_sc, the two are set
            /// separately.
            /// </summary>
            public float mb_sc;                                         //!< [+260]
            public string mb_sc_asc = string.Empty;                     //!< 入力補正値（回転数）
            /// <summary>
            /// Signed 32-bit; defaults to 0 like the other numeric fields.
            /// </summary>
            public int freq_max;                                        //!< [+264]
            /// <summary>
            /// mz_use and mz_poles are raw bytes; a pole count of 0 is the default and gets no
            /// special handling here.
            /// </summary>
            public byte mz_use;                                         //!< [+268]
            public byte mz_poles;                                       //!< [+269]
            /// <summary>
            /// These four fields have no offset tag. _as and as_mag are bytes, slip is a signed
            /// short, and mot_ph_ofs is a float, all starting at zero.
            /// </summary>
            public byte _as;
            public byte as_mag;
            public short slip;
            public float mot_ph_ofs;
            /// <summary>
            /// Six text fields for efficiency and loss power labels, each starting as string.Empty;
            /// they are independent strings, not an array, so each is read and written by name.
            /// </summary>
            public string eta_child_1 = string.Empty;                   //!< 機械側消費電力（効率測定）
            public string eta_child_2 = string.Empty;                   //!< 機械側消費電力（損失測定）
            public string eta_child_3 = string.Empty;                   //!< 機械側消費電力（損失測定）
            public string eta_mather_1 = string.Empty;                  //!< 系統側消費電力（効率測定）
            public string eta_mather_2 = string.Empty;                  //!< 系統側消費電力（損失測定）
            public string eta_mather_3 = string.Empty;                  //!< 系統側消費電力（損失測定）
        }

        //****************************************************************
        //
        //              -- システム設定情報(P.3-38) 16byte --
        //
        //****************************************************************
        public class PW3390_SETTING_VIEW_SET_SYS
        {
            /// <summary>
            /// All ten system settings are bytes holding raw codes, for example lang or temp_unit,
            /// with no mapping to text or units in this class.
            /// </summary>
            public byte id;                                             //!< [+0]ID番号
            public byte cfov_indicate;                                  //!< [+1]CF残量表示の設定
            public byte color_scheme;                                   //!< [+2]カラーテーマ
            public byte start_page;                                     //!< [+3]起動時のページ
            public byte back_light;                                     //!< [+4]バックライト輝度
            public byte brightness;                                     //!< [+5]液晶ディスプレイの輝度
            /// <summary>
            /// No temperature unit or offset is applied here; the byte is stored exactly as given.
            /// </summary>
            public byte fan_on_temp;                                    //!< [+6]ファン起動温度<A334>
            public byte beep;                                           //!< [+7]ブザー
            public byte lang;                                           //!< [+8]言語
            public byte temp_unit;                                      //!< [+9]温度表示           
        }

        //****************************************************************
        //
        //              -- 表示設定情報(P.3-41) 58byte --
        //
        //****************************************************************
        public class PW3390_SETTING_VIEW_SET_DISP
        {
            /// <summary>
            /// The first four display bytes are tagged with both a trailing // and a //! comment;
            /// only function and meas_page carry offsets, and all four default to 0.
            /// </summary>
            public byte function;   // 測定メイン画面の表示機能                                //!< [+0]
            public byte meas_page;  // 測定メイン画面の選択ページ                              //!< [+1]
            public byte ch_tab;     // 結果表示のチャンネルスクロールのタブ
            public byte ch_content; // 結果表示のチャンネルスクロールの表示項目
            //-----------------------------------------------------
            // DT_HARM_BAR                      棒グラフ
            //-----------------------------------------------------
            public byte harm_bar_ch_1;                                    //!< [+2]
            public byte harm_bar_ch_2;                                    //!< [+3]
            public byte harm_bar_ch_3;                                    //!< [+4]
            public byte harm_bar_ch_4;                                    //!< [+5]
            public byte harm_bar_ch_5;                                    //!< [+6]
            public byte harm_bar_ch_6;                                    //!< [+7]
            public byte harm_bar_ch_7;                                    //!< [+8]
            public byte harm_bar_linlog;                                  //!< [+9]
            //-----------------------------------------------------
            // DT_HARM_LIST                     リスト表
            //-----------------------------------------------------
            public byte harm_list_ch_1;                                   //!< [+10]
            public byte harm_list_ch_2;                                   //!< [+11]
            public byte harm_list_ch_3;                                   //!< [+12]
            public byte harm_list_ch_4;                                   //!< [+13]
            public byte harm_list_ch_5;                                   //!< [+14]
            public byte harm_list_ch_6;                                   //!< [+15]
            public byte harm_list_ch_7;                                   //!< [+16]
            public byte harm_item;                                        //!< [+17]
            public byte harm_list_style;                                  //!< [+18]
            //-----------------------------------------------------
            // DT_HARM_VECT                     ベクトル図
            //-----------------------------------------------------
            public byte harm_vect_linlog;                                 //!< [+18]
            public byte harm_ord;                                         //!< [+19]
            public byte vect_disp_ch1;                                    //!< [+20]
            public byte vect_disp_ch2;                                    //!< [+21] 
            public byte vect_disp_ch3;                                    //!< [+22] 
            public byte vect_disp_ch4;                                    //!< [+23] 
            public byte vect_mag;                                         //!< [+24] 
            //-----------------------------------------------------
            // DT_VALUE
            //-----------------------------------------------------
            public byte sel_num;                                          //!< [+30] DT_VALUE 表示項目数 0:4 1:8 2:16 3:32
            public byte sel_disp;                                         //!< [+31] DT_VALUE 対象表示Ch 
            /// <summary>
            /// The item groups hold 4 + 8 + 16 + 32 = 60 shorts. The tags step by 2 per short, so
            /// +32 through +150 covers (150 - 32) / 2 + 1 = 60 fields.
            /// </summary>
            public short sel_item4_01;                                    //!< [+32] DT_VALUE 4項目    項目01
            public short sel_item4_02;                                    //!< [+34] DT_VALUE 4項目    項目02
            public short sel_item4_03;                                    //!< [+36] DT_VALUE 4項目    項目03
            public short sel_item4_04;                                    //!< [+38] DT_VALUE 4項目    項目04
            public short sel_item8_01;                                    //!< [+40] DT_VALUE 8項目    項目01
            public short sel_item8_02;                                    //!< [+42] DT_VALUE 8項目    項目02
            public short sel_item8_03;                                    //!< [+44] DT_VALUE 8項目    項目03
            public short sel_item8_04;                                    //!< [+46] DT_VALUE 8項目    項目04
            public short sel_item8_05;                                    //!< [+48] DT_VALUE 8項目    項目05
            public short sel_item8_06;                                    //!< [+50] DT_VALUE 8項目    項目06
            public short sel_item8_07;                                    //!< [+52] DT_VALUE 8項目    項目07
            public short sel_item8_08;                                    //!< [+54] DT_VALUE 8項目    項目08
            /// <summary>
            /// A 16-item group as separate fields; selecting item n of this group means picking
            /// sel_item16_0n or sel_item16_nn by name, since there is no array.
            /// </summary>
            public short sel_item16_01;                                   //!< [+56] DT_VALUE 16項目   項目01
            public short sel_item16_02;                                   //!< [+58] DT_VALUE 16項目   項目02
            public short sel_item16_03;                                   //!< [+60] DT_VALUE 16項目   項目03
            public short sel_item16_04;                                   //!< [+62] DT_VALUE 16項目   項目04
            public short sel_item16_05;                                   //!< [+64] DT_VALUE 16項目   項目05
            public short sel_item16_06;                                   //!< [+66] DT_VALUE 16項目   項目06
            public short sel_item16_07;                                   //!< [+68] DT_VALUE 16項目   項目07
            public short sel_item16_08;                                   //!< [+70] DT_VALUE 16項目   項目08
            public short sel_item16_09;                                   //!< [+72] DT_VALUE 16項目   項目09
            public short sel_item16_10;                                   //!< [+74] DT_VALUE 16項目   項目10
            public short sel_item16_11;                                   //!< [+76] DT_VALUE 16項目   項目11
            public short sel_item16_12;                                   //!< [+78] DT_VALUE 16項目   項目12
            public short sel_item16_13;                                   //!< [+80] DT_VALUE 16項目   項目13
            public short sel_item16_14;                                   //!< [+82] DT_VALUE 16項目   項目14
            public short sel_item16_15;                                   //!< [+84] DT_VALUE 16項目   項目15
            public short sel_item16_16;                                   //!< [+86] DT_VALUE 16項目   項目16
            /// <summary>
            /// The 32-item group is the largest; its tags run from +88 to +150, which at 2 bytes
            /// per short gives 32 entries.
            /// </summary>
            public short sel_item32_01;                                   //!< [+88] DT_VALUE 32項目   項目01
            public short sel_item32_02;                                   //!< [+90] DT_VALUE 32項目   項目02
            public short sel_item32_03;                                   //!< [+92] DT_VALUE 32項目   項目03
            public short sel_item32_04;                                   //!< [+94] DT_VALUE 32項目   項目04
            public short sel_item32_05;                                   //!< [+96] DT_VALUE 32項目   項目05
            public short sel_item32_06;                                   //!< [+98] DT_VALUE 32項目   項目06
            public short sel_item32_07;                                   //!< [+100] DT_VALUE 32項目  項目07
            public short sel_item32_08;                                   //!< [+102] DT_VALUE 32項目  項目08
            public short sel_item32_09;                                   //!< [+104] DT_VALUE 32項目  項目09
            public short sel_item32_10;                                   //!< [+106] DT_VALUE 32項目  項目10
            public short sel_item32_11;                                   //!< [+108] DT_VALUE 32項目  項目11
            public short sel_item32_12;                                   //!< [+110] DT_VALUE 32項目  項目12
            public short sel_item32_13;                                   //!< [+112] DT_VALUE 32項目  項目13
            public short sel_item32_14;                                   //!< [+114] DT_VALUE 32項目  項目14
            public short sel_item32_15;                                   //!< [+116] DT_VALUE 32項目  項目15
            public short sel_item32_16;                                   //!< [+118] DT_VALUE 32項目  項目16
            public short sel_item32_17;                                   //!< [+120] DT_VALUE 32項目  項目17
            public short sel_item32_18;                                   //!< [+122] DT_VALUE 32項目  項目18
            public short sel_item32_19;                                   //!< [+124] DT_VALUE 32項目  項目19
            public short sel_item32_20;                                   //!< [+126] DT_VALUE 32項目  項目20
            public short sel_item32_21;                                   //!< [+128] DT_VALUE 32項目  項目21
            public short sel_item32_22;                                   //!< [+130] DT_VALUE 32項目  項目22
            public short sel_item32_23;                                   //!< [+132] DT_VALUE 32項目  項目23
            public short sel_item32_24;                                   //!< [+134] DT_VALUE 32項目  項目24
            public short sel_item32_25;                                   //!< [+136] DT_VALUE 32項目  項目25
            public short sel_item32_26;                                   //!< [+138] DT_VALUE 32項目  項目26
            public short sel_item32_27;                                   //!< [+140] DT_VALUE 32項目  項目27
            public short sel_item32_28;                                   //!< [+142] DT_VALUE 32項目  項目28
            public short sel_item32_29;                                   //!< [+144] DT_VALUE 32項目  項目29
            public short sel_item32_30;                                   //!< [+146] DT_VALUE 32項目  項目30
            public short sel_item32_31;                                   //!< [+148] DT_VALUE 32項目  項目31
            public short sel_item32_32;                                   //!< [+150] DT_VALUE 32項目  項目32
            //-----------------------------------------------------
            // DT_WAVE
            //-----------------------------------------------------
            public byte wave_view;             /* [+152] */
            public byte wave_u_draw_ch1;       /* [+153] */
            public byte wave_u_draw_ch2;       /* [+154] */
            public byte wave_u_draw_ch3;       /* [+155] */
            public byte wave_u_draw_ch4;       /* [+156] */
            public byte wave_i_draw_ch1;       /* [+157] */
            public byte wave_i_draw_ch2;       /* [+158] */
            public byte wave_i_draw_ch3;       /* [+159] */
            public byte wave_i_draw_ch4;       /* [+160] */
            public byte wave_zoom_x;           /* [+161] */
            public byte wave_zoom_uy;          /* [+162] */
            public byte wave_zoom_iy;          /* [+163] */
            //-----------------------------------------------------
            // FFT波形
            //-----------------------------------------------------
            public byte fft_x_linlog;          /* [+164] */
            public byte fft_y_linlog;          /* [+165] */
            public byte fft_zoom_y;            /* [+166] */
            //-----------------------------------------------------
            // DT_XY
            //-----------------------------------------------------
            public short xy_xitem;             /* [+167] */
            public short xy_yitem1;            /* [+169] */
            public short xy_yitem2;            /* [+171] */
            public byte xy_plot_meth;          /* [+173] */
            //-----------------------------------------------------
            // WIR
            //-----------------------------------------------------
            public byte wir_chk_view;          /* [+174] */
            public short wir_phase_limit;      /* [+175] */
            public short wir_phase_gap;        /* [+177] */
            //-----------------------------------------------------
            // 時系列グラフ
            //-----------------------------------------------------
            public byte series_view;           /* [+179] */
            public short series_sto_item_01;   /* [+180] */
            public short series_sto_item_02;   /* [+182] */
            public short series_sto_item_03;   /* [+184] */
            public short series_sto_item_04;   /* [+186] */
            public short series_sto_item_05;   /* [+188] */
            public short series_sto_item_06;   /* [+190] */
            public short series_sto_item_07;   /* [+192] */
            public short series_sto_item_08;   /* [+194] */
            public short series_sto_item_09;   /* [+196] */
            public short series_sto_item_10;   /* [+198] */
            public short series_sto_item_11;   /* [+200] */
            public short series_sto_item_12;   /* [+202] */
            public short series_sto_item_13;   /* [+204] */
            public short series_sto_item_14;   /* [+206] */
            public short series_sto_item_15;   /* [+208] */
            public short series_sto_item_16;   /* [+210] */
            /// <summary>
            /// Second block of sixteen series selectors. Its tags continue from +212 to +242 at 2
            /// bytes each, which gives 16 entries.
            /// </summary>
            public short series_item_01;       /* [+212] */
            public short series_item_02;       /* [+214] */
            public short series_item_03;       /* [+216] */
            public short series_item_04;       /* [+218] */
            public short series_item_05;       /* [+220] */
            public short series_item_06;       /* [+222] */
            public short series_item_07;       /* [+224] */
            public short series_item_08;       /* [+226] */
            public short series_item_09;       /* [+228] */
            public short series_item_10;       /* [+230] */
            public short series_item_11;       /* [+232] */
            public short series_item_12;       /* [+234] */
            public short series_item_13;       /* [+236] */
            public short series_item_14;       /* [+238] */
            public short series_item_15;       /* [+240] */
            public short series_item_16;       /* [+242] */
            //-----------------------------------------------------
            public byte set_page;              //!< [+250]
            public byte file_page;             //!< [+251]
        }

        //****************************************************************
        //
        //              -- 保存設定情報(P.3-59) 321byte --
        //
        //****************************************************************
        public class PW3390_SETTING_VIEW_SET_SAVE
        {
            /// <summary>
            /// Save selections. Each byte or array entry is a 0/1 switch per item; an instance left
            /// unfilled therefore has every item switched off.
            /// </summary>
            public byte uunb;                                           //!< [+0]  電圧不平衡率 0：OFF 1:ON
            public byte iunb;                                           //!< [+1]  電流不平衡率 0：OFF 1:ON
            public byte temp;                                           //!< [+2]  温度 0：OFF 1:ON
            public byte chA;                                            //!< [+3]  CH-A 0：OFF 1:ON
            public byte chB;                                            //!< [+4]  CH-B 0：OFF 1:ON
            /// <summary>
            /// pm and slip have no offset tag; they are plain bytes defaulting to 0, and this slip
            /// is a separate field from MEAS.slip.
            /// </summary>
            public byte pm;
            public byte slip;
            /// <summary>
            /// Four-entry flag array, indexes 0 to 3; entry count and index must match the
            /// per-input arrays in MEAS when both are walked together.
            /// </summary>
            public byte[] f = new byte[4];                              //!< [+5] 周波数[1]～[4] 0：OFF 1:ON
            /// <summary>
            /// Seven-entry arrays such as urms, umn and uac have indexes 0 to 6. By the tag, the
            /// first three are per-phase, the next three are line-to-line, and the seventh is a
            /// combined value, so the seventh entry is index 6.
            /// </summary>
            public byte[] urms = new byte[7];                           //!< [+9] 全高調波電圧[1]～[3]：各相、[4]～[6]：線間、[7]：3P3W3M換算式を使用して求められる3相平均(Urms3p3w3m) 0：OFF 1:ON
            public byte[] umn = new byte[7];                            //!< [+16] 基本波電圧 同上
            public byte[] uac = new byte[7];                            //!< [+23]交流成分電圧 同上
            /// <summary>
            /// Four-entry variants keep three per-phase flags plus one combined flag at index 3;
            /// mixing them up with the seven-entry layout shifts the combined flag.
            /// </summary>
            public byte[] udc = new byte[4];                            //!< [+30]直流成分電圧[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Udc3p3w3m) 0：OFF 1:ON
            public byte[] ufnd = new byte[4];                           //!< [+34] 基本波成分電圧[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Ufnd3p3w3m)
            public byte[] upkp = new byte[4];                           //!< [+38]波高率+[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Upk+max_3p3w3m)
            public byte[] upkm = new byte[4];                           //!< [+42]波高率-[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Upk-max_3p3w3m)
            public byte[] uthd = new byte[4];                           //!< [+46]THD[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Uthd_3p3w3m)
            /// <summary>
            /// The current arrays follow the same 7/4 split as the voltage arrays above, so the two
            /// groups can be handled by the same index logic.
            /// </summary>
            public byte[] irms = new byte[7];                           //!< [+50] 全高調波電流[1]～[3]：各相、[4]～[6]：線間、[7]：3P3W3M換算式を使用して求められる3相平均(Irms3p3w3m)
            public byte[] imn = new byte[7];                            //!< [+57] 基本波電流 同上
            public byte[] iac = new byte[7];                            //!< [+64]交流成分電流 同上
            public byte[] idc = new byte[4];                            //!< [+71]直流成分電流[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Idc3p3w3m)
            public byte[] ifnd = new byte[4];                           //!< [+75]基本波成分電流[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Ifnd3p3w3m)
            public byte[] ipkp = new byte[4];                           //!< [+79]波高率+[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Ipk+max_3p3w3m)
            public byte[] ipkm = new byte[4];                           //!< [+83]波高率-[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Ipk-max_3p3w3m)
            public byte[] ithd = new byte[4];                           //!< [+87]THD[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Ithd_3p3w3m)
            /// <summary>
            /// The power arrays p, s, q, pf and ph each have seven entries; index 3 is the total
            /// and indexes 4 to 6 are further combined values, per the tag.
            /// </summary>
            public byte[] p = new byte[7];                              //!< [+91] 有効電力[1]～[3]：各相、[4]：3相合計、[5]：U1-U2+U3平均、[6]：U1-U3+U3平均、[7]：3P3W3M換算式を使用して求められる3相平均(P3p3w3m)
            public byte[] s = new byte[7];                              //!< [+98] 皮相電力 同上
            public byte[] q = new byte[7];                              //!< [+105]無効電力 同上
            public byte[] pf = new byte[7];                             //!< [+112]力率 同上
            public byte[] ph = new byte[7];                             //!< [+119]位相差
            public byte[] ihp = new byte[4];                            //!< [+126] 波高率正[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Ipk+max_3p3w3m)
            public byte[] ihm = new byte[4];                            //!< [+130]波高率負[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Ipk-max_3p3w3m)
            public byte[] ih = new byte[4];                             //!< [+134]THD[1]～[3]：各相、[4]：3P3W3M換算式を使用して求められる3相平均(Ithd_3p3w3m)
            //----------------------------------------------------------
            // ３次高調波
            //----------------------------------------------------------
            public byte[] wpp = new byte[7];                            //!< [+138]
            public byte[] wpm = new byte[7];                            //!< [+145]
            public byte[] wp = new byte[7];                             //!< [+152]
            //-----------------------------------------------------------
            public byte[] effi = new byte[3];                           //!< [+159] 効率[1]～[3]：各系統
            public byte[] loss = new byte[3];                           //!< [+162] 損失[1]～[3]：各系統
            /// <summary>
            /// The per-channel harmonic max and phase arrays have four entries, while pk and
            /// theta_pk below have seven; lengths differ between neighbouring fields.
            /// </summary>
            public byte[] uk = new byte[4];                             //!< [+165]振幅最大値[1]～[4]：各ch、n次高調波成分
            public byte[] theta_uk = new byte[4];                       //!< [+169] 振幅最大値のときの位相角[1]～[4]：各ch、n次高調波成分
            public byte[] ik = new byte[4];                             //!< [+173]振幅最大値[1]～[4]：各ch、n次高調波成分
            public byte[] theta_ik = new byte[4];                       //!< [+177]振幅最大値のときの位相角[1]～[4]：各ch、n次高調波成分
            public byte[] pk = new byte[7];                             //!< [+181] 207 その他のパラメータ（最大・最小値と位相角）
            public byte[] theta_pk = new byte[7];                       //!< [+188]振幅最大値のときの位相角[1]～[7]：各ch、n次高調波成分
            public byte[] hduk = new byte[4];                           //!< [+195]
            public byte[] hdik = new byte[4];                           //!< [+199]

            //----------------------------------------------------------
            // DT_HARM_BAR
            //----------------------------------------------------------
            public byte[] hdpk = new byte[7];                           //!< [+203] HD調波成分実効値(Ifund1-n)

            //----------------------------------------------------------
            //                      [ 04010-08070 ]
            //----------------------------------------------------------
            public byte etime;                                          //!< [+210]データ保存の時刻
            public byte msec;                                           //!< [+211]ミリ秒
            public byte csv_select;                                     //!< [+212]csvデータの記録
            //----------------------------------------------------------
            // 07000互換更新(0x00a15b92以降)
            //----------------------------------------------------------
            public string save_dir = string.Empty;                      //!< [+213]保存先ディレクトリ([+213]～[+237])
            /// <summary>
            /// out_deg, min_deg and max_deg are single bytes whose codes pick a phase; values
            /// outside the listed codes are not rejected.
            /// </summary>
            public byte out_deg;                                        //!< [+324] 出力換算式の適用位相 0：U/I位相差 1：U位相
            public byte min_deg;                                        //!< [+325] 平均消費電力量最小値の適用位相  0：U1I1 1：U2I2 2：U3I3
                                                                        //                                          3：U4I4(PW3390/3193のみ)
            public byte max_deg;                                        //!< [+326] 平均消費電力量最大値の適用位相 同上
            //-----------------------------------------------------------
            // FFTパラメータ
            //-----------------------------------------------------------
            public byte harm_src_freq;//!< [+327]基本波周波数[1]～[4] 0：OFF 1:ON
            public byte fft_peak;     //!< [+331]波高率 0：OFF 1:ON
            //----------------------------------------------------------- 
            // 画面保存
            //----------------------------------------------------------- 
            public byte auto_save_mode;                                 //!< [+332]自動保存モード設定
            public byte screen_shot_media;                              //!< [+333]画面の自動保存の対象メディア
            public string screen_save_dir = string.Empty;               //!< [+334]保存先ディレクトリ([+334]～[+358])
        }

        //****************************************************************
        //
        //              -- 時刻設定情報(UNIX時刻) 16byte --
        //
        //****************************************************************
        public class PW3390_SETTING_VIEW_EPTIME_3390
        {
            /// <summary>
            /// Unsigned seconds, 0 to 4294967295. Because the field is uint, a negative seconds
            /// count cannot be stored; it must be rejected or cast before assignment.
            /// </summary>
            public uint sec;                                            //!< 秒
            /// <summary>
            /// A signed short, -32768 to 32767. Nothing here limits it to 0-999, so a caller that
            /// builds a timestamp from sec and msec must check the range itself; for example, msec
            /// 1500 would need carrying as sec + 1 and msec 500.
            /// </summary>
            public short msec;                                          //!< ミリセコンド
        }
    }
}
