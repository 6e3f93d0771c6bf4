/*
 * Builds the whole settings model of the power meter as ten tabs of CSettingItems, then fills each
 * tab through SetItems with rows built from CSettingItem subclasses. Most rows pair an abbreviated
 * and a full command string, marked get and set in the inline comments, with a list of
 * CSettingValue choices (instrument value and padded display text), a default, optional index
 * strings and ATTRIUTE flags. Per-channel rows share index arrays sized by m_InputChNum, and some
 * lists are built once and reused by several rows. The array is created before any SetItems call,
 * and each index 0 to 9 used below must match the order of the constructor entries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.NI4882;

namespace EvnoVia
{
    public partial class CPw6001 : CCommTarget
    {
      
#region メソッド
        //----------------------------------------------------------------
        // メソッド名     : BuildSettingItems
        // 機能概要       : 設定タブ名および設定項目の初期化処理
        // 返回値         : 無し
        //----------------------------------------------------------------
        override public void BuildSettingItems(bool force_renew = false)
        {
            // 設定タブ数 
            m_SettingItems = null;

            if ((m_SettingItems != null) && !force_renew) return;

            // PW測定器
            m_SettingItems = new CSettingItems[] {
              new CSettingItems(this, Properties.Resources.STR_TAB_WIRING       , 6),// 結線設定タブ
              new CSettingItems(this, Properties.Resources.STR_INPUT_SETTING  , 6),//測定CH入力設定タブ
              new CSettingItems(this, Properties.Resources.STR_TAB_COMMON      , 4),// 共通設定タブ
              new CSettingItems(this, Properties.Resources.STR_TAB_CALCULATION , 4),// 演算設定タブ
              new CSettingItems(this, Properties.Resources.STR_TAB_MOTOR       , 4),// モータ入力設定
              new CSettingItems(this, Properties.Resources.STR_TAB_CONFIG      , 6),// 本体設定タブ
              new CSettingItems(this, Properties.Resources.STR_TAB_DATASAVE    , 4),// データ保存設定タブ
              new CSettingItems(this,Properties.Resources.STR_IF,5),//インターフェース
              new CSettingItems(this,Properties.Resources.STR_DA,6),//DA出力
              new CSettingItems(this, Properties.Resources.STR_WAVE      , 4),// 店波形設定タブ
            };
            // Index 2 of m_SettingItems is the third entry, the STR_TAB_COMMON tab, and its item
            // list is the one holding the harmonic mode, grouping, order and THD type rows. If
            // tabs are reordered or inserted in the array above, this number has to move with that
            // tab, or code reading m_HarmSettingGrpNo will address a different tab.
            m_HarmSettingGrpNo = 2;            // 高調波設定タブ番号

            // 結線設定タブの作成
            string[][] ls_wiringch = new string[][] { new string[m_InputChNum] };
            // Column header texts for the per-channel label rows on tabs 0 and 1. They are built
            // in the loop below from the same numbers as ls_wiringch, so both arrays always have
            // m_InputChNum entries.
            string[] ls_wiring_upd = new string[m_InputChNum];
            // One flag per input channel, all set to false in the loop below, even though a new
            // bool array already holds false in every slot. This same array instance is handed to
            // both the voltage auto-range and the current auto-range checkbox rows on tab 0.
            bool[] lb_auto_upd = new bool[m_InputChNum];
            // Fills all three per-channel arrays in a single pass. With m_InputChNum = 6,
            // ls_wiringch[0] becomes "1" to "6", ls_wiring_upd becomes "CH1" to "CH6", and
            // lb_auto_upd holds six false values. With m_InputChNum = 0 the loop body never runs,
            // and every per-channel row receives empty arrays.
            for (int li_ch = 0; li_ch < m_InputChNum; li_ch++)
            {
                // Channel numbers are 1-based, so li_ch + 1 turns loop index 0 into "1". These
                // strings are the per-channel index strings passed to the CH_DATA rows next to
                // command templates containing {0}, such as ":CURR{0}:INP".
                ls_wiringch[0][li_ch] = (li_ch + 1).ToString( );
                // Reuses the number string just stored, so each header stays in step with its
                // index string. For example, li_ch = 2 gives "3" and then "CH3".
                ls_wiring_upd[li_ch] = "CH" + ls_wiringch[0][li_ch];
                // Explicit initial state of each channel's auto-range flag, kept in the same loop
                // so its length matches the index strings.
                lb_auto_upd[li_ch] = false;
            }

            // 共通結線設定リストを作成する
            ArrayList array_list_items_for_wiring = CreateWiringSettingList( "" );

            // Four column captions for the label row at the top of tab 3. The count matches
            // li_num_eff_loss_upper, which sets the number of index strings for the efficiency and
            // loss rows under these columns.
            string[] p_unit = { "Item1", "Item2", "Item3", "Item4" };  // テスト用単位
            // A one-row, one-entry index array holding "1". It is passed as the index strings to
            // both motor sync source rows inside the motor input tab, whose command strings
            // (":EXT1:SOUR", ":EXT2:SOUR") contain no {0} placeholder.
            string[][] p_magni = { new string[] { "1" } };
            
            // Shared label style: text centred, border shown, and anchored to all four sides. It
            // is used for the integration start warning row, which also carries FULL_WIDE_SETTING,
            // and for the D/A13 to D/A20 labels on the D/A output tab. Rows built with a null
            // style do not use it.
            CSettingLabelItem.STYLE stDefaultStyle = new CSettingLabelItem.STYLE( ContentAlignment.MiddleCenter,
                                                          true,		//BorderVisible
                                                          AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right//アンカー
                                                        );


            // 結線設定タブの組み立て
            m_SettingItems[0].SetItems(new CSettingItem[] {
                new CSettingListItem( Properties.Resources.STR_WIRING , // 結線
                                      ":MODE"                         , // 結線取得通信コメント
                                      ":MODE"                           ,// 結線設定通信コメント
                                      array_list_items_for_wiring     , // リストボックスリストアイテム
                                      "TYPE1"                            ,// デフォルトアイテム
                                      null                            , // インデックス文字列配列
                                      (CSettingItem.ATTRIUTE) (CSettingItem.ATTRIUTE.REFLECT_OTHER | CSettingItem.ATTRIUTE.CHANGE_INFOMATION),
                                      "F"
                                  ),


                new CSettingLabelItem( "", ls_wiring_upd, null, CSettingItem.ATTRIUTE.NONE ),
                new CSettingWiringDataListItem(
                                      Properties.Resources.STR_WIRING_DATA, // 結線方式
                                      ":WIR{0}"                          , // 結線取得通信コメント :WIR{0}
                                      ":WIRING{0}"                      ,// 結線設定通信コメント :WIRING{0}
                                      CSettingWiringDataListItem.CreateDispComboboxListItemMenu( ), // リストボックスリストアイテム
                                      "1P2W"                              ,// デフォルトアイテム
                                      ls_wiringch                         ,// インデックス文字列配列
                                      CSettingItem.ATTRIUTE.CH_DATA        ,
                                      "F"
                                  ),
    
                // 測定入力設定
                new CSettingListItem(Properties.Resources.STR_I_INPUT,  ":CURR{0}:INP", ":CURRENT{0}:INPUT",
                                    new ArrayList( ) { new CSettingValue( "Probe1", "    Probe1" ),
                                                                     new CSettingValue( "Probe2",      "    Probe2" ) }                            ,//List( Probe1 Probe2)
                                    "Probe1",ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"
                                    ),

                // レンジ
                new CSettingRateItemList(Properties.Resources.STR_RATE, ":CURR{0}:RATE", ":CURRENT{0}:RATE",
                                         new ArrayList( ) { new CSettingValue(     "2AC" , "    2AC" ),
                                                                     new CSettingValue( "2ACDC" ,      "    2ACDC" ),
                                                                     new CSettingValue(    "20AC" , "    20AC" ),
                                                                     new CSettingValue(    "20ACDC" , "    20ACDC" ),
                                                                     new CSettingValue(     "200AC" , "    200AC" ),
                                                                     new CSettingValue(     "200ACDC" , "    200ACDC" ),
                                                                     new CSettingValue(     "1kAC" , "    1kAC" ),
                                                                     new CSettingValue(     "1kACDC" , "    1kACDC" ),
                                                                     new CSettingValue(     "2kAC" , "    2kAC" ),
                                                                     new CSettingValue(     "2kACDC" , "    2kACDC" ),
                                                                     new CSettingValue(        "5AC" , "    5AC" ),
                                                                     new CSettingValue(     "5ACDC" , "    5ACDC" ),
                                                                     new CSettingValue(     "50AC" , "    50AC" ),
                                                                     new CSettingValue(     "50ACDC" , "    50ACDC" ),
                                                                     new CSettingValue(     "500AC" , "    500AC" ),
                                                                     new CSettingValue(     "500ACDC" , "    500ACDC" ),
                                                                     new CSettingValue(     "5kAC" , "    5kAC" ),
                                                                     new CSettingValue(     "5kACDC" , "    5kACDC" ),
                                                                     new CSettingValue(     "100uV/A" , "    100uV/A" ),
                                                                     new CSettingValue(     "1mV/A" , "    1mV/A" ),
                                                                     new CSettingValue(     "10mV/A" , "    10mV/A" ),
                                                                     new CSettingValue(     "100mV/A" , "    100mV/A" ),
                                                                     new CSettingValue(     "1V/A" , "    1V/A" ),
                                                                     new CSettingValue(     "3273" , "    3273" ),
                                                                     new CSettingValue(     "3274" , "    3274" ),
                                                                     new CSettingValue(     "3275" , "    3275" ),
                                                                     new CSettingValue(     "3276" , "    3276" ),
                                                                     new CSettingValue(     "CT6700" , "    CT6700" ),
                                                                     new CSettingValue(     "CT6701" , "    CT6701" ),                                                             }               ,
                                         null,ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.REFLECT_OTHER, "F0"
                                        ),



                // 同期源設定
                new CSettingSourceItemList(
                                      Properties.Resources.STR_SYNC_SRC , // 同期源
                                      ":SOUR{0}"                         , // 結線取得通信コメント :SOUR{0}
                                      ":SOURCE{0}"                      ,// 結線設定通信コメント :SOUR{0}
                                      CreateSyncronizedSource(list_padding_7), // リストボックスリストアイテム
                                      "U1"                                ,// デフォルトアイテム
                                      ls_wiringch                         ,// インデックス文字列配列
                                      CSettingItem.ATTRIUTE.CH_DATA        ,
                                      "F"
                                  ),


                new CSettingCheckBoxItem(Properties.Resources.STR_VOLT_AUTO, ":VOLT{0}:AUTO",":VOLTAGE{0}:AUTO",lb_auto_upd,ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.REFLECT_OTHER), // e.g.

                new CSettingListItem(Properties.Resources.STR_VOLT_RANGE,":VOLT{0}:RANG",":VOLTAGE{0}:RANGE",
                                    new ArrayList( ) { new CSettingValue( new decimal(1500), "    " + 1500 + "V","F" ),
                                                                     new CSettingValue( new decimal(600),  "    " + 600 + "V","F" ),
                                                                     new CSettingValue( new decimal(300),  "    " + 300 + "V","F" ),
                                                                     new CSettingValue( new decimal(150),  "    " + 150 + "V","F" ),
                                                                     new CSettingValue( new decimal(60),   "    " + 60 + "V","F" ),
                                                                     new CSettingValue( new decimal(30),   "    " + 30 + "V","F" ),
                                                                     new CSettingValue( new decimal(15),   "    " + 15 + "V","F" ),
                                                                     new CSettingValue( new decimal(6),    "    " + 6 + "V","F" ) }                            ,
                                    "150",ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA,"F"
                                    ),
                new CSettingCheckBoxItem(Properties.Resources.STR_CURR_AUTO, ":CURR{0}:AUTO",":CURRENT{0}:AUTO",lb_auto_upd,ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.REFLECT_OTHER),
                // 電流レンジ
                new CSettingValiableListItem(Properties.Resources.STR_CURR_RANGE, // 電流レンジ
                                            ":CURR{0}:RANG"                     , // 結線取得通信コメント
                                            ":CURRENT{0}:RANGE"                 ,// 結線設定通信コメント
                                            0,
                                            "20",                               // レンジリスポンスが"AUTO"の時の表記
                                            ls_wiringch                          ,// インデックス文字列配列
                                            CSettingItem.ATTRIUTE.CH_DATA        ,
                                            list_padding,
                                            "F2"
                                            ),
                // Low pass filter 
                new CSettingListItem( Properties.Resources.STR_LPF,
                                      ":LPF{0}"                                          , // 結線取得通信コメント
                                      ":LPF{0}"                                                ,// 結線設定通信コメント
                                      new ArrayList( ) { new CSettingValue( "OFF",  "    OFF" ),
                                                                     new CSettingValue( "500kHz",  "    500kHz" ),
                                                                     new CSettingValue( "100kHz", "    100kHz" ),
                                                                     new CSettingValue( "50kHz",  "    50kHz" ),
                                                                     new CSettingValue( "10kHz", "    10kHz" ),
                                                                     new CSettingValue( "5kHz",  "    5kHz" ),
                                                                     new CSettingValue( "1kHz", "    1kHz" ),
                                                                     new CSettingValue( "500Hz",  "    500Hz" ),
                                                                    },
                                                                    "OFF"                           ,
                                                                    ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA, "F"
                                    ),
               }
            );


            // 測定CH入力設定
            m_SettingItems[1].SetItems( new CSettingItem[] {
                new CSettingLabelItem( "",  ls_wiring_upd,null,CSettingItem.ATTRIUTE.NONE)  ,
                new CSettingVT_Pw6001( Properties.Resources.STR_VT_RATIO, ":SCAL{0}:VT", ":SCALE{0}:VT",  1,           ls_wiringch, CSettingItem.ATTRIUTE.CH_DATA ), // e.g.
                new CSettingCT_Pw6001( Properties.Resources.STR_CT_RATIO, ":SCAL{0}:CT", ":SCALE{0}:CT", 1  ,          ls_wiringch, CSettingItem.ATTRIUTE.CH_DATA),
                new CSettingListItem("Phase Shift",    ":CURR{0}:CORR", ":CURRENT{0}:CORRECT",
                                    new ArrayList( ) { new CSettingValue( "ON",
                                                                     "    ON"  ),
                                                                     new CSettingValue( "OFF",
                                                                     "    OFF" ),
                                                                   },
                                                                    "OFF"                           ,
                                                                    ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"
                                    ),
                // 振幅補正オフセット値
                new CSettingFrequencyADJOffset( Properties.Resources.STR_CORRECT_VALUE_SETTINGS_FREQ + "(kHz)", ":CURR{0}:FREQ", ":CURRENT{0}:FREQUENCY", 300, ls_wiringch, CSettingItem.ATTRIUTE.CH_DATA ), // e.g.
                new CSettingPhaseADJOffset( Properties.Resources.STR_CORRECT_VALUE_SETTINGS_PHASE_DIFF + "(°)", ":CURR{0}:DEGR", ":CURRENT{0}:DEGREE",0, ls_wiringch, CSettingItem.ATTRIUTE.CH_DATA ), // e.g.

                // デルタ→Y変換
                new CSettingComplexItem( Properties.Resources.STR_DELTA_CONVERSION,                                    // e.g.
                                              new CSettingItem[] {

                                                                    new CSettingListItem(Properties.Resources.STR_DELTA_CONVERSION + "123", ":DELT123",":DELTAY123",
                                                                                                        new ArrayList( ) { new CSettingValue( "ON",  "    ON" ),
                                                                                                                           new CSettingValue( "OFF", "    OFF" ),
                                                                                                                         },"OFF",null,CSettingItem.ATTRIUTE.NONE,"F"
                                                                                        ),
                                                                    new CSettingListItem(Properties.Resources.STR_DELTA_CONVERSION + "123", ":DELT123",":DELTAY123",
                                                                                                        new ArrayList( ) { new CSettingValue( "ON",  "    ON" ),
                                                                                                                           new CSettingValue( "OFF", "    OFF" ),
                                                                                                                         },"OFF",null,CSettingItem.ATTRIUTE.READ_ONLY,"F"
                                                                                        ),

                                                                    new CSettingListItem(Properties.Resources.STR_DELTA_CONVERSION + "123", ":DELT123",":DELTAY123",
                                                                                                         new ArrayList( ) { new CSettingValue( "ON",  "    ON" ),
                                                                                                                           new CSettingValue( "OFF", "    OFF" ),
                                                                                                                          },"OFF",null, CSettingItem.ATTRIUTE.READ_ONLY,"F"
                                                                                        ),
                                                                    new CSettingListItem(Properties.Resources.STR_DELTA_CONVERSION+ "456", ":DELT456", ":DELTAY456",
                                                                                                        new ArrayList( ) { new CSettingValue( "ON",  "    ON" ),
                                                                                                                           new CSettingValue( "OFF", "    OFF" ),
                                                                                                                          },"OFF",null,CSettingItem.ATTRIUTE.NONE,"F"
                                                                                        ),

                                                                    new CSettingListItem(Properties.Resources.STR_DELTA_CONVERSION + "456", ":DELT456", ":DELTAY456",
                                                                                                         new ArrayList( ) { new CSettingValue( "ON",  "    ON" ),
                                                                                                                           new CSettingValue( "OFF", "    OFF" ),
                                                                                                                          },"OFF",null, CSettingItem.ATTRIUTE.READ_ONLY,"F"
                                                                                        ),
                                                                    new CSettingListItem(Properties.Resources.STR_DELTA_CONVERSION + "456", ":DELT456", ":DELTAY456",
                                                                                                         new ArrayList( ) { new CSettingValue( "ON",  "    ON" ),
                                                                                                                           new CSettingValue( "OFF", "    OFF" ),
                                                                                                                          },"OFF",null, CSettingItem.ATTRIUTE.READ_ONLY,"F"
                                                                                        )


                                                                },CSettingItem.ATTRIUTE.ALWAYS_ENABLE
                                          ),
                // 電圧整流回路
                new CSettingListItem(Properties.Resources.STR_U_RECTIFIER,    ":VOLT{0}:MEAN", ":VOLTAGE{0}:MEAN",
                                    new ArrayList( ) { new CSettingValue( "ON",  "    MEAN" ),
                                                                     new CSettingValue( "OFF", "    RMS" ),
                                                                   },
                                                                    "OFF"                           ,
                                                                    ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA, "F"
                                    ),
                // 電流整流回路
                new CSettingListItem(Properties.Resources.STR_I_RECTIFIER,    ":CURR{0}:MEAN", ":CURRENT{0}:MEAN",
                                    new ArrayList( ) { new CSettingValue( "ON",  "    MEAN" ),
                                                                     new CSettingValue( "OFF", "    RMS" ),
                                                                   },
                                                                    "OFF"                           ,
                                                                    ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA, "F"
                                    ),

                new CSettingListItem(Properties.Resources.STR_FREQ_SOURCE   ,
                                     ":FREQ:SOUR{0}", ":FREQUENCY:SOURCE{0}",
                                    new ArrayList( ) {  new CSettingValue( "U",     "    U" ),
                                                        new CSettingValue( "I",     "    I" ),
                                                                   },
                                                                    "U"        ,
                                                                    ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA, "F"
                                    ),
                // freq_uppper fileset
                 new CSettingListItem(Properties.Resources.STR_UPPER_LIMIT_FREQUENCY,    ":FREQ{0}:UPP", ":FREQUENCY{0}:UPPER",
                                    new ArrayList( ) {  new CSettingValue( "2MHz","    2MHz" ),
                                                        new CSettingValue( "500kHz",     "    500kHz" ),
                                                        new CSettingValue( "100kHz",     "    100kHz" ),
                                                        new CSettingValue( "50kHz" ,    "    50kHz" ),
                                                        new CSettingValue( "10kHz" ,    "    10kHz" ),
                                                        new CSettingValue( "5kHz" ,     "    5kHz" ),
                                                        new CSettingValue( "1kHz" ,     "    1kHz" ),
                                                        new CSettingValue( "500Hz" ,     "    500Hz" ),
                                                        new CSettingValue( "100Hz"  ,    "    100Hz" ),

                                                                   },
                                                                    "2MHz"                           ,
                                                                    ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA, "F"
                                    ),
                // fileset2
                 new CSettingListItem(Properties.Resources.STR_LOWER_LIMIT_FREQUENCY,    ":FREQ{0}:LOW", ":FREQUENCY{0}:LOWER",
                                    new ArrayList( ) {  new CSettingValue( "100kHz",     "    100kHz" ),
                                                        new CSettingValue( "10kHz" ,    "    10kHz" ),
                                                        new CSettingValue( "1kHz" ,     "    1kHz" ),
                                                        new CSettingValue( "100Hz" ,     "    100Hz" ),
                                                        new CSettingValue( "10Hz"  ,    "    10Hz" ),
                                                        new CSettingValue( "1Hz"  ,    "    1Hz" ),
                                                        new CSettingValue( "100mHz"  ,    "    0.1Hz" ),
                                                                   },
                                                                    "10Hz"                           ,
                                                                    ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"
                                    ),
                // ZCフィルタの追加
                new CSettingListItem(Properties.Resources.STR_ZC_HPF   ,         // ZCフィルタ
                                     ":FREQ{0}:HPF", ":FREQUENCY{0}:HPF",
                                    new ArrayList( ) {  new CSettingValue( "ON",     "    ON" ),
                                                        new CSettingValue( "OFF",     "    OFF" ),
                                                                   },
                                                                    "ON"        ,
                                                                    ls_wiringch,CSettingItem.ATTRIUTE.CH_DATA, "F"
                                    ),

                new CSettingListItem(Properties.Resources.STR_INTEG_MODE,                     // 積算モード
                                     ":INTEG:MODE{0}", ":INTEGRATE:MODE{0}",
                                    new ArrayList( ) {  new CSettingValue( "RMS",     "    RMS" ),
                                                        new CSettingValue( "DC",     "    DC" ),
                                                                   },
                                                                    "RMS"        ,
                                                                    ls_wiringch, CSettingItem.ATTRIUTE.CH_DATA, "F"
                                    ),

                new CSettingInformationItemPw6001MeasValue(Properties.Resources.STR_VOLTAGE,":MEAS? Urms{0}", ":MEASURE? Urms{0}",
                                                           ls_wiringch, CSettingItem.ATTRIUTE.REGULAR_UPDATE, "V" ), 
                new CSettingInformationItemPw6001MeasValue(Properties.Resources.STR_CURRENT,":MEAS? Irms{0}", ":MEASURE? Irms{0}",
                                                           ls_wiringch, CSettingItem.ATTRIUTE.REGULAR_UPDATE, "A" )

               }
              );
                
            // 測定設定タブの組み立て
            m_SettingItems[2].SetItems( new CSettingItem[] {
                new CSettingHoldState(Properties.Resources.STR_HOLD, ":HOLD", ":HOLD",
                                     new ArrayList( ) {  new CSettingValue( "OFF" ),
                                                       new CSettingValue( "ON" ),
                                                       new CSettingValue( "PEAK" ),
                                                       },
                                                       "OFF",null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE|CSettingItem.ATTRIUTE.UPDATE_MEASURE_VALUE
                 ),
                new CSettingLabelItem( null, new string [] { " ", " ", " "},null,CSettingItem.ATTRIUTE.NONE)  ,
                new CSettingLabelItem(null,  new string [] { " ", Properties.Resources.STR_EXEC_IMMEDIATELY, Properties.Resources.STR_EXEC_IMMEDIATELY}, null,CSettingItem.ATTRIUTE.NONE)  ,

                new CSettingIntegState(Properties.Resources.STR_INTEG, ":INTEG:STAT", ":INTEGRATE:STATE",
                                     new ArrayList( ) {  new CSettingValue( "START" ),
                                                       new CSettingValue( "STOP" ),
                                                       new CSettingValue( "RESET" ),
                                                       },
                                                       "STOP",null,CSettingItem.ATTRIUTE.ALWAYS_ENABLE|CSettingItem.ATTRIUTE.UPDATE_MEASURE_VALUE
                 ),
                new CSettingLabelItem( null, new string [] { Properties.Resources.STR_INTEG_START_WARNING},stDefaultStyle,CSettingItem.ATTRIUTE.FULL_WIDE_SETTING),
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE),

                // ゼロ校正
                new CSettingDemagExec( Properties.Resources.STR_ZERO_ADJ , ":DEMA", ":DEMAG", CSettingItem.ATTRIUTE.NONE ),	// e.g.

                // 測定レートリスト
                new CSettingListItem(Properties.Resources.STR_MEAS_INTERVAL,
                                     ":RATE", ":RATE",
                                    new ArrayList( ) {  new CSettingValue( "10ms",     "          10ms" ),
                                                        new CSettingValue( "50ms",     "          50ms" ),
                                                        new CSettingValue( "200ms",     "          200ms" ),
                                                                   },
                                                                    "50ms"        ,
                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                    ),

                new CSettingListItem(Properties.Resources.STR_AUTO_RANGE,
                                     ":AUTO", ":AUTORANGE",
                                    new ArrayList( ) {  new CSettingValue( "WIDE",     "          WIDE" ),
                                                        new CSettingValue( "NARROW",     "          NARROW" ),
                                                                   },
                                                                    "NARROW"        ,
                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                    ),
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE),

                new CSettingLabelItem( Properties.Resources.STR_HARMONIC, null,null,CSettingItem.ATTRIUTE.NONE),

                // 高調波測定モード
                new CSettingListItem(Properties.Resources.STR_HARMONIC_MODE,
                                     ":HARM:MODE", ":HARMONIC:MODE",
                                    new ArrayList( ) {  new CSettingValue( "IEC",     "          IEC" ),
                                                        new CSettingValue( "WIDE",     "          WideBand" ),
                                                                   },
                                                                    "WIDE"        ,
                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                    ),
               
                // 高調波グルーピングの追加
                new CSettingListItem(Properties.Resources.STR_HARMONIC_GROUPING,
                                     ":HARM:GROU", ":HARMONIC:GROUP",
                                    new ArrayList( ) {  new CSettingValue( "OFF",     "          OFF" ),
                                                        new CSettingValue( "TYPE1",     "          TYPE1" ),
                                                        new CSettingValue( "TYPE2",     "          TYPE2" ),
                                                                   },
                                                                    "TYPE2"        ,
                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                    ),
                // 高調波次数
                new CSettingHarmOrderUpper( Properties.Resources.STR_THD_ORDER, ":HARM:ORD", ":HARMonic:ORDer", 100, null, CSettingItem.ATTRIUTE.NONE ),
                // 高調波測定モード(THD タイプ)
                new CSettingListItem(Properties.Resources.STR_THD_TYPE,
                                     ":HARM:THD", ":HARMONIC:THD",
                                    new ArrayList( ) {  new CSettingValue( "F",     "          THD-F" ),
                                                        new CSettingValue( "R",     "          THD-R" ),
                                                                   },
                                                                    "F"        ,
                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                    ),
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE),
                new CSettingLabelItem( Properties.Resources.STR_CALCURATION, null,null,CSettingItem.ATTRIUTE.NONE),
                // ゼロサジ
                new CSettingListItem(Properties.Resources.STR_ZERO_SUPPRESS,
                                     ":ZERO", ":ZEROSP",
                                    new ArrayList( ) {  new CSettingValue( "OFF",     "          OFF" ),
                                                        new CSettingValue( "0.1%",     "          0.1%F.S." ),
                                                        new CSettingValue( "0.5%",     "          0.5%F.S." ),
                                                                   },
                                                                    "OFF"        ,
                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                    ),
                // 平均化モード
                new CSettingListItem(Properties.Resources.STR_AVG_MODE,
                                     ":AVE:MODE", ":AVERAGING:MODE",
                                    new ArrayList( ) {  new CSettingValue( "OFF",     "          OFF" ),
                                                        new CSettingValue( "ADD",     "          ADD" ),
                                                        new CSettingValue( "FAST",     "          FAST" ),
                                                        new CSettingValue( "MID",     "          MID" ),
                                                        new CSettingValue( "SLOW",     "          SLOW" ),
                                                                   },
                                                                    "OFF"        ,
                                                                    null,CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"
                                    ),
                // 平均時間
                new CSettingListItem(Properties.Resources.STR_AVG_TIMES,
                                     ":AVE:TIME", ":AVERAGING:TIMES",
                                    new ArrayList( ) {  new CSettingValue( "5",     "          5" ),
                                                        new CSettingValue( "10",     "          10" ),
                                                        new CSettingValue( "20",     "          20" ),
                                                        new CSettingValue( "50",     "          50" ),
                                                        new CSettingValue( "100",     "          100" ),
                                                                   },
                                                                    "10"        ,
                                                                    null,CSettingItem.ATTRIUTE.NONE, "F0"
                                    ),

                 // 電力演算の追加
                new CSettingListItem(Properties.Resources.STR_POWER_CALCULATION,              // power calculation
                                     ":MATH", ":MATH",
                                    new ArrayList( ) {  new CSettingValue( decimal.One,     "          TYPE1" ,"F"),
                                                        new CSettingValue( new decimal(2),     "          TYPE2" ,"F"),
                                                        new CSettingValue( new decimal(3),     "          TYPE3" ,"F"),
                                                                   },
                                                                    "TYPE1"        ,
                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                    ),
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE)
            }
             );




            // 効率・損失計算算タブの設定
            // 表示用文字列リスト
            int li_num_eff_loss_upper = 4;

            // 演算設定用インデックス文字列
            string[][] ls_eff_loss = new string[][] { new string[li_num_eff_loss_upper] };
            // Builds the index strings "1" to "4" for the efficiency and loss rows, the same way
            // the channel loop above builds ls_wiringch. The bound is li_num_eff_loss_upper, not
            // m_InputChNum, so this tab keeps four entries whatever the channel count is.
            for (int li_idx = 0; li_idx < li_num_eff_loss_upper; li_idx++)
            {
                // Keeps the 1-based numbering used for the channel index strings, so index 0 holds
                // "1" and index 3 holds "4".
                ls_eff_loss[0][li_idx] = (li_idx + 1).ToString( );
            }

            // The operation choice list is created once, padded with list_padding_10, and the same
            // ArrayList instance is passed to all eight CSettingEfficientLossSettingListItem rows
            // below. Every Pin and Pout row for CALC1 to CALC4 therefore offers the same choices,
            // with "P1" as the default.
            ArrayList ls_eff_loss_operation_list = CreateEfficientLossOperation( list_padding_10 );
            // 効率・損失算算タブの組み立て
            m_SettingItems[3].SetItems( new CSettingItem[] {
                // 単位テキストボックス
                new CSettingLabelItem( "", p_unit, null, CSettingItem.ATTRIUTE.NONE ),

                new CSettingEfficientLossSettingListItem( Properties.Resources.STR_EFF_LOSS_CALC_1_PIN, ":CALC1:PIN", ":CALCULATE1:PIN", ls_eff_loss_operation_list, "P1", ls_eff_loss, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingEfficientLossSettingListItem( Properties.Resources.STR_EFF_LOSS_CALC_1_POUT, ":CALC1:POUT", ":CALCULATE1:POUT", ls_eff_loss_operation_list, "P1", ls_eff_loss, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingEfficientLossSettingListItem( Properties.Resources.STR_EFF_LOSS_CALC_2_PIN, ":CALC2:PIN", ":CALCULATE2:PIN", ls_eff_loss_operation_list, "P1", ls_eff_loss, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingEfficientLossSettingListItem( Properties.Resources.STR_EFF_LOSS_CALC_2_POUT, ":CALC2:POUT", ":CALCULATE2:POUT", ls_eff_loss_operation_list, "P1", ls_eff_loss, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingEfficientLossSettingListItem( Properties.Resources.STR_EFF_LOSS_CALC_3_PIN, ":CALC3:PIN", ":CALCULATE3:PIN", ls_eff_loss_operation_list, "P1", ls_eff_loss, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingEfficientLossSettingListItem( Properties.Resources.STR_EFF_LOSS_CALC_3_POUT, ":CALC3:POUT", ":CALCULATE3:POUT", ls_eff_loss_operation_list, "P1", ls_eff_loss, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingEfficientLossSettingListItem( Properties.Resources.STR_EFF_LOSS_CALC_4_PIN, ":CALC4:PIN", ":CALCULATE4:PIN", ls_eff_loss_operation_list, "P1", ls_eff_loss, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingEfficientLossSettingListItem( Properties.Resources.STR_EFF_LOSS_CALC_4_POUT, ":CALC4:POUT", ":CALCULATE4:POUT", ls_eff_loss_operation_list, "P1", ls_eff_loss, CSettingItem.ATTRIUTE.NONE, "F")

            }
             );





            // モータ入力設定
            m_SettingItems[4].SetItems( new CSettingItem[] {
                // Operation Mode
                new CSettingListItem(     Properties.Resources.STR_OPE_MODE,
                                     ":EXT:MODE", ":EXTERNALIN:MODE",
                                    new ArrayList( ) {  new CSettingValue( "SINGLE",     list_padding_7 + Properties.Resources.STR_OPE_SINGLE ),
                                                        new CSettingValue( "DUAL",     list_padding_7 + Properties.Resources.STR_OPE_DUAL ),
                                                        new CSettingValue( "IND",    list_padding_7 + Properties.Resources.STR_OPE_IND ),
                                                                   },
                                                                    "SINGLE"        ,
                                                                    null,CSettingItem.ATTRIUTE.REFLECT_OTHER,"F"
                                    ),
                // 最大周波数
                new CSettingListItem(Properties.Resources.STR_MAX_FREQ  ,                     // モータ最大周波数
                                     ":EXT:FREQ:UPP", ":EXTERNALIN:FREQUENCY:UPPER",
                                     new ArrayList( ) {  new CSettingValue( "2MHz",     "       2MHz" ),
                                                         new CSettingValue( "500kHz",    "       500kHz" ),
                                                         new CSettingValue( "100kHz",    "       100kHz" ),
                                                         new CSettingValue( "50kHz",     "       50kHz" ),
                                                         new CSettingValue( "10kHz",     "       10kHz" ),
                                                         new CSettingValue( "5kHz",      "       5kHz" ),
                                                         new CSettingValue( "1kHz",      "       1kHz" ),
                                                         new CSettingValue( "500Hz",     "       500Hz" ),
                                                         new CSettingValue( "100Hz",     "       100Hz" ),
                                                                   },
                                                                    "2MHz",null,CSettingItem.ATTRIUTE.NONE, "F"
                                    ),
                  // モータ最小周波数
                new CSettingListItem(Properties.Resources.STR_MIN_FREQ  ,
                                     ":EXT:FREQ:LOW", ":EXTERNALIN:FREQUENCY:LOWER",
                                     new ArrayList( ) {  new CSettingValue( "100Hz",     "       100Hz" ),
                                                         new CSettingValue( "10Hz",      "       10Hz" ),
                                                         new CSettingValue( "1Hz",       "       1Hz" ),
                                                         new CSettingValue( "100mHz",    "       0.1Hz" ),
                                                                   },
                                                                    "10Hz",null,CSettingItem.ATTRIUTE.NONE, "F"
                                    ),
                new CSettingLabelItem( "", new string [] { "CH A", "CH B", "CH C", "CH D"},null,CSettingItem.ATTRIUTE.NONE),
                // モータ同期モードの追加
                new CSettingExternalComplexItemList(Properties.Resources.STR_SYNC_SOURCE,                     // モータ同期ソース
                                           new CSettingItem[]{
                                                 new CSettingSourceItemList(
                                                              Properties.Resources.STR_SYNC_SOURCE           , // 同期源
                                                              ":EXT1:SOUR"                                       , // 結線取得通信コメント
                                                              ":EXTERNALIN1:SOURCE"                                ,// 結線設定通信コメント
                                                              CreateSyncronizedSource(list_padding_7)        , // リストボックスリストアイテム
                                                              "DC"                                ,// デフォルトアイテム
                                                              p_magni                             ,// インデックス文字列配列
                                                              CSettingItem.ATTRIUTE.REFLECT_OTHER ,// ::SOURceを参照する
                                                              "F"
                                                          ),
                                                 new CSettingSourceItemList(
                                                              Properties.Resources.STR_SYNC_SOURCE           , // 同期源
                                                              ":EXT2:SOUR"                                        , // 結線取得通信コメント
                                                              ":EXTERNALIN2:SOURCE"                             ,// 結線設定通信コメント
                                                              CreateSyncronizedSource(list_padding_7)        , // リストボックスリストアイテム
                                                              "DC"                                ,// デフォルトアイテム
                                                              p_magni                             ,// インデックス文字列配列
                                                              CSettingItem.ATTRIUTE.REFLECT_OTHER ,// ::SOURceを参照する
                                                              "F"
                                                          ),


                                                       },CSettingItem.ATTRIUTE.NONE
                       ),
                 new CSettingExternalInPatternList(Properties.Resources.STR_MEASITEM                     // 測定項目項目
                                     , ":EXT:PATT", ":EXTERNALIN:PATTERN",
                                     new ArrayList( ) {  new CSettingValue( "TSSZ", list_padding_7 + Properties.Resources.STR_MEASITEM_TSSZ ),
                                                         new CSettingValue( "TSSO", list_padding_7 + Properties.Resources.STR_MEASITEM_TSSO ),
                                                         new CSettingValue( "TSOZ", list_padding_7 + Properties.Resources.STR_MEASITEM_TSOZ ),
                                                         new CSettingValue( "TSOO", list_padding_7 + Properties.Resources.STR_MEASITEM_TSOO ),
                                                                   },
                  "TSOO"        ,null,CSettingItem.ATTRIUTE.REFLECT_OTHER | CSettingItem.ATTRIUTE.UPDATE_MEASURE_VALUE, "F"),



                // モータ入力設定
                new CSettingExternalComplexItemList(Properties.Resources.STR_MOTOR_INPUT_SETTINGS,
                                           new CSettingItem[]{

                                                 new CSettingFrequencyItemList(4,4, //ch11
                                                              Properties.Resources.STR_MOTOR_INPUT_SETTINGS + "(CH A)"           , // 測定対象モータ測定設定
                                                              ":EXTA:FREQ"                                       , // 結線取得通信コメント
                                                              ":EXTERNALINA:FREQUENCY"                           , // 結線設定通信コメント
                                                              new ArrayList( ) { new CSettingValue( "ON",      list_padding_7 + Properties.Resources.STR_FREQ_INPUT ),
                                                                           new CSettingValue( "OFF",       list_padding_7 + Properties.Resources.STR_ANALOGDC_INPUT ),
                                                                         },
                                                              "ON"                                ,// デフォルトアイテム
                                                              null      ,
                                                              CSettingItem.ATTRIUTE.REFLECT_OTHER ,
                                                              "F"
                                                          ),
                                                 new CSettingFrequencyItemList(4,5, //ch12
                                                              Properties.Resources.STR_MOTOR_INPUT_SETTINGS + "(CH B)"           , // 測定対象モータ測定設定
                                                              ":EXTB:FREQ"                                       , // 結線取得通信コメント
                                                              ":EXTERNALINB:FREQUENCY"                           , // 結線設定通信コメント
                                                              new ArrayList( ) { new CSettingValue( "ON",      list_padding_7 + Properties.Resources.STR_PULSE_INPUT ),
                                                                           new CSettingValue( "OFF",       list_padding_7 + Properties.Resources.STR_ANALOGDC_INPUT ),
                                                                         },
                                                              "ON"                                ,// デフォルトアイテム
                                                              null      ,
                                                              CSettingItem.ATTRIUTE.REFLECT_OTHER ,
                                                              "F"
                                                          ),
                                                 new CSettingDispTextBox(Properties.Resources.STR_MOTOR_INPUT_SETTINGS + "(CH C)", null, null, "Pulse",null,CSettingItem.ATTRIUTE.DISP_ONLY),
                                                 new CSettingDispTextBox(Properties.Resources.STR_MOTOR_INPUT_SETTINGS + "(CH D)", null, null, "Pulse",null,CSettingItem.ATTRIUTE.DISP_ONLY)
                                                       },CSettingItem.ATTRIUTE.NONE
                ),
                // アナログLPFの追加
                new CSettingExternalComplexItemList(Properties.Resources.STR_ANALOG_LPF,
                                           new CSettingItem[]{
                                                 new CSettingListItem(Properties.Resources.STR_CHANNEL + "A " + Properties.Resources.STR_ANALOG_LPF,         // MotorChAのアナログLPF
                                                                      ":EXTA:ANAL:LPF", ":EXTERNALINA:ANALOG:LPF",
                                                                      new ArrayList( ) {  new CSettingValue( "ON",         "       ON" ),
                                                                                          new CSettingValue( "OFF",        "       OFF" ),
                                                                                                   },
                                                                                                    "ON"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                                                     ),
                                                 new CSettingListItem(Properties.Resources.STR_CHANNEL + "B " + Properties.Resources.STR_ANALOG_LPF,         // MotorChBのアナログLPF
                                                                      ":EXTB:ANAL:LPF", ":EXTERNALINB:ANALOG:LPF",
                                                                      new ArrayList( ) {  new CSettingValue( "ON",         "       ON" ),
                                                                                          new CSettingValue( "OFF",        "       OFF" ),
                                                                                                   },
                                                                                                    "ON"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                                                     ),
                                                 null,
                                                 null
                                                       },CSettingItem.ATTRIUTE.NONE
                ),
                // Pulseフィルタの追加
                new CSettingExternalComplexItemList(Properties.Resources.STR__PNF,
                                           new CSettingItem[]{
                                                 new CSettingListItem(Properties.Resources.STR_CHANNEL + "A " + Properties.Resources.STR__PNF,         // MotorChAのPulseフィルタ
                                                                      ":EXTA:PULS:LPF", ":EXTERNALINA:PULSE:LPF",
                                                                      new ArrayList( ) {  new CSettingValue( "OFF",        "       OFF" ),
                                                                                          new CSettingValue( "WEAK",         "       Weak" ),
                                                                                          new CSettingValue( "STRONG",       "       Strong" ),
                                                                                                   },
                                                                                                    "OFF"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                                                     ),
                                                 new CSettingListItem(Properties.Resources.STR_CHANNEL + "B " + Properties.Resources.STR__PNF,         // MotorChBのPulseフィルタ
                                                                      ":EXTB:PULS:LPF", ":EXTERNALINB:PULSE:LPF",
                                                                      new ArrayList( ) {  new CSettingValue( "OFF",        "       OFF" ),
                                                                                          new CSettingValue( "WEAK",         "       Weak" ),
                                                                                          new CSettingValue( "STRONG",       "       Strong" ),
                                                                                                   },
                                                                                                    "OFF"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"
                                                                     ),

                                                 new CSettingListItem(Properties.Resources.STR_CHANNEL + "C " + Properties.Resources.STR__PNF,         // MotorChCのPulseフィルタ
                                                                      ":EXTC:PULS:LPF", ":EXTERNALINC:PULSE:LPF",
                                                                      new ArrayList( ) {  new CSettingValue( "OFF",        "       OFF" ),
                                                                                          new CSettingValue( "WEAK",         "       Weak" ),
                                                                                          new CSettingValue( "STRONG",       "       Strong" ),
                                                                                                   },
                                                                                                    "OFF"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                                                     ),

                                                 new CSettingListItem(Properties.Resources.STR_CHANNEL + "D " + Properties.Resources.STR__PNF,         // MotorChDのPulseフィルタ
                                                                      ":EXTD:PULS:LPF", ":EXTERNALIND:PULSE:LPF",
                                                                      new ArrayList( ) {  new CSettingValue( "OFF",        "       OFF" ),
                                                                                          new CSettingValue( "WEAK",         "       Weak" ),
                                                                                          new CSettingValue( "STRONG",       "       Strong" ),
                                                                                                   },
                                                                                                    "OFF"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                                                     ),


                                                       },CSettingItem.ATTRIUTE.NONE
                ),
                // Analog 入力設定
                // 中心周波数
                new CSettingExternalComplexItemList(Properties.Resources.STR_CENTER_FREQ,
                                           new CSettingItem[]{
                                                 new CSettingCenterFrequency(0,
                                                                             Properties.Resources.STR_CHANNEL + "A " + Properties.Resources.STR_CENTER_FREQ,                 // Analog ChA中心周波数
                                                                             ":EXT1:FREQ:RANG", ":EXTERNALIN1:FREQUENCY:RANGE",
                                                                             0,null,CSettingItem.ATTRIUTE.NONE
                                                                             ),
                                                 new CSettingCenterFrequency(1,
                                                                             Properties.Resources.STR_CHANNEL + "B " + Properties.Resources.STR_CENTER_FREQ,                 // Analog ChB中心周波数
                                                                             ":EXT2:FREQ:RANG", ":EXTERNALIN2:FREQUENCY:RANGE",
                                                                             0,null,CSettingItem.ATTRIUTE.NONE
                                                                             ),

                                                 null,
                                                 null
                                                       },CSettingItem.ATTRIUTE.NONE
                ),

                // 周波数レンジ
                new CSettingExternalComplexItemList(Properties.Resources.STR_FREQ_RANGE1,
                                           new CSettingItem[]{
                                                 new CSettingFrequencyRange(0,
                                                                             Properties.Resources.STR_CHANNEL + "A " + Properties.Resources.STR_FREQ_RANGE1,
                                                                             "", "",
                                                                             0,null,CSettingItem.ATTRIUTE.NONE
                                                                             ),
                                                 new CSettingFrequencyRange(1,
                                                                             Properties.Resources.STR_CHANNEL + "B " + Properties.Resources.STR_FREQ_RANGE1,
                                                                             "", "",
                                                                             0, null, CSettingItem.ATTRIUTE.NONE
                                                                             ),

                                                 null,
                                                 null
                                                       },CSettingItem.ATTRIUTE.NONE
                ),

                // Analogレンジ
                 new CSettingExternalComplexItemList(Properties.Resources.STR_VOLT_RANGE,
                                           new CSettingItem[]{
                                                 new CSettingListItem(Properties.Resources.STR_VOLT_RANGE+"(CHA)",
                                                                      ":EXTA:RANG", ":EXTERNALINA:RANGE",
                                                                      new ArrayList( ) {  new CSettingValue( "1",         "       1V" ),
                                                                                          new CSettingValue( "5",        "       5V" ),
                                                                                          new CSettingValue( "10",        "       10V" ),
                                                                                                   },
                                                                                                    "10"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.NONE,"F0"
                                                                     ),
                                                 new CSettingListItem(Properties.Resources.STR_VOLT_RANGE+"(CHB)",
                                                                      ":EXTB:RANG", ":EXTERNALINB:RANGE",
                                                                      new ArrayList( ) {  new CSettingValue( "1",         "       1V" ),
                                                                                          new CSettingValue( "5",        "       5V" ),
                                                                                          new CSettingValue( "10",        "       10V" ),
                                                                                                   },
                                                                                                    "10"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.NONE, "F0"
                                                                     ),
                                                 null,
                                                 null
                                                       },CSettingItem.ATTRIUTE.NONE
                ),
                // トルクスケーリング
                new CSettingExternalComplexItemList(Properties.Resources.STR_SCALING_TQ,
                                           new CSettingItem[]{
                                                 new CSettingTorque(Properties.Resources.STR_CHANNEL + "A " + Properties.Resources.STR_SCALING_TQ,
                                                                    ":EXT1:SCAL:TORQ",":EXTERNALIN1:SCALE:TORQUE",0,null,CSettingItem.ATTRIUTE.NONE
                                                                    ),
                                                 new CSettingTorque(Properties.Resources.STR_CHANNEL + "B " + Properties.Resources.STR_SCALING_TQ,
                                                                    ":EXT2:SCAL:TORQ",":EXTERNALIN2:SCALE:TORQUE",0,null,CSettingItem.ATTRIUTE.NONE
                                                                    ),
                                                 null,
                                                 null
                                                       },CSettingItem.ATTRIUTE.ALWAYS_ENABLE
                ),

                // 回転速度スケーリング
                new CSettingExternalComplexItemList(Properties.Resources.STR_SCALING_SPD,
                                           new CSettingItem[]{
                                                 null,
                                                 new CSettingRateSpeed(Properties.Resources.STR_SCALING_SPD_CH,
                                                                       ":EXT:SCAL:SPEE",":EXTERNALIN:SCALE:SPEED",
                                                                          0,null,CSettingItem.ATTRIUTE.NONE
                                                                     ),
                                                 null
                                                 ,
                                                 null
                                                       },CSettingItem.ATTRIUTE.NONE
                ),

                // トルク単位
                new CSettingExternalComplexItemList(Properties.Resources.STR_UNIT_TQ,
                                           new CSettingItem[]{
                                                 new CSettingListItem(Properties.Resources.STR_UNIT_TQ+"1",
                                                                     ":EXT1:UNIT", ":EXTERNALIN1:UNIT",
                                                                    new ArrayList( ) {  new CSettingValue( "mNm",         "       mNm" ),
                                                                                        new CSettingValue( "Nm" ,         "       Nm" ),
                                                                                        new CSettingValue( "kNm" ,         "       kNm" ),
                                                                                                   },
                                                                                                    "Nm"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                                                     ),
                                                  new CSettingListItem(Properties.Resources.STR_UNIT_TQ+"2",
                                                                     ":EXT2:UNIT", ":EXTERNALIN2:UNIT",
                                                                    new ArrayList( ) {  new CSettingValue( "mNm",         "       mNm" ),
                                                                                        new CSettingValue( "Nm" ,         "       Nm" ),
                                                                                        new CSettingValue( "kNm" ,         "       kNm" ),
                                                                                                   },
                                                                                                    "Nm"        ,
                                                                                                    null,CSettingItem.ATTRIUTE.NONE, "F"
                                                                     ),
                                                 null,
                                                 null
                                                       },CSettingItem.ATTRIUTE.NONE
                ),




                // 極数(CHB-D)
                new CSettingExternalComplexItemList(Properties.Resources.STR_NUMBER_POLES,
                                           new CSettingItem[]{
                                                 null,
                                                 new CSettingPulseMotorpoles(2,
                                                                            Properties.Resources.STR_CHANNEL + "B " + Properties.Resources.STR_NUMBER_POLES,
                                                                            ":EXT1:PULS:MOT",":EXTERNALIN1:PULSE:MOTORPOLES",0,null,CSettingItem.ATTRIUTE.NONE
                                                                           ),
                                                 new CSettingPulseMotorpoles(3,
                                                                             Properties.Resources.STR_CHANNEL + "C " + Properties.Resources.STR_NUMBER_POLES,
                                                                             ":EXT1:PULS:MOT",":EXTERNALIN1:PULSE:MOTORPOLES",0,null, CSettingItem.ATTRIUTE.NONE
                                                                             ),
                                                 new CSettingPulseMotorpoles(4,
                                                                             Properties.Resources.STR_CHANNEL + "D " + Properties.Resources.STR_NUMBER_POLES,
                                                                             ":EXT2:PULS:MOT",":EXTERNALIN2:PULSE:MOTORPOLES",0,null, CSettingItem.ATTRIUTE.NONE
                                                                             ),

                                                       },CSettingItem.ATTRIUTE.NONE
                ),

                // パルス数
                new CSettingExternalComplexItemList(Properties.Resources.STR_NUMBER_PULSES,
                                           new CSettingItem[]{
                                                   null,
                                                   new CSettingPulseNumber(2,
                                                                              Properties.Resources.STR_CHANNEL + "B " + Properties.Resources.STR_NUMBER_PULSES,
                                                                              ":EXT1:PULS:NUMB",":EXTERNALIN1:PULSE:NUMBER",0,null, CSettingItem.ATTRIUTE.NONE
                                                                             ),
                                                   new CSettingPulseNumber(3,
                                                                              Properties.Resources.STR_CHANNEL + "C " + Properties.Resources.STR_NUMBER_PULSES,
                                                                              ":EXT1:PULS:NUMB",":EXTERNALIN1:PULSE:NUMBER",0, null, CSettingItem.ATTRIUTE.NONE
                                                                             ),
                                                   new CSettingPulseNumber(4,
                                                                              Properties.Resources.STR_CHANNEL + "D " + Properties.Resources.STR_NUMBER_PULSES,
                                                                              ":EXT2:PULS:NUMB",":EXTERNALIN2:PULSE:NUMBER",0, null, CSettingItem.ATTRIUTE.NONE
                                                                             ),



                                                },CSettingItem.ATTRIUTE.NONE
                ),

                // スリップ（CHB-D)
                new CSettingExternalComplexItemList(Properties.Resources.STR_SLIP,
                                           new CSettingItem[]{
                                                    null,
                                                    new CSettingSlipItemList( 2,
                                                                              Properties.Resources.STR_CHANNEL + "B " + Properties.Resources.STR_SLIP,
                                                                               ":EXT1:SLIP",":EXTERNALIN1:SLIP",CreateSlipList( list_padding_7 )      ,
                                                                              "f1",null,CSettingItem.ATTRIUTE.NONE, "F"
                                                                             ),
                                                    new CSettingSlipItemList( 3,
                                                                              Properties.Resources.STR_CHANNEL + "C " + Properties.Resources.STR_SLIP,
                                                                               ":EXT1:SLIP",":EXTERNALIN1:SLIP",CreateSlipList( list_padding_7 )      ,
                                                                              "f1",null, CSettingItem.ATTRIUTE.NONE, "F"
                                                                             ),
                                                    new CSettingSlipItemList( 4,
                                                                              Properties.Resources.STR_CHANNEL + "D " + Properties.Resources.STR_SLIP,
                                                                               ":EXT2:SLIP",":EXTERNALIN2:SLIP",CreateSlipList( list_padding_7 )      ,
                                                                              "f1",null, CSettingItem.ATTRIUTE.NONE, "F"
                                                                             ),
                                            },CSettingItem.ATTRIUTE.NONE
                )



             }
              );
                


            // 本体設定タブの組み立て
            m_SettingItems[5].SetItems( new CSettingItem[] {

                new CSettingListItem(Properties.Resources.STR_LANGUAGE,
                                     ":LANG", ":LANG",
                                    new ArrayList( ) {  new CSettingValue( "JAPANESE",     "    JAPANESE" ),
                                                        new CSettingValue( "ENGLISH",     "    ENGLISH" ),
                                                        new CSettingValue( "CHINESE",     "    CHINESE" ),
                                                                   },
                                                                    "JAPANESE"        ,
                                                                    null,CSettingItem.ATTRIUTE.REFLECT_OTHER|CSettingItem.ATTRIUTE.UPDATE_MEASURE_VALUE, "F"
                                    ),
                new CSettingListItem(Properties.Resources.STR_START_SCREEN,
                                     ":DISP:SET:STAR", ":DISPLAY:SET:STARTING",
                                    new ArrayList( ) {  new CSettingValue( "BACKUP",     list_padding + Properties.Resources.STR_START_SCREEN_LAST ),
                                                        new CSettingValue( "WIRING",     list_padding + Properties.Resources.STR_START_SCREEN_WIRING ),
                                                                   },
                                                                    "WIRING"        ,
                                                                    null,CSettingItem.ATTRIUTE.REFLECT_OTHER | CSettingItem.ATTRIUTE.UPDATE_MEASURE_VALUE, "F"
                                    ),
                // 時刻設定
                new CSettingLabelItem(string.Empty,new string[]{Properties.Resources.STR_YEAR??"",Properties.Resources.STR_MONTH??"",Properties.Resources.STR_DAY??"",Properties.Resources.STR_HOUR??"",Properties.Resources.STR_MINUTE??"",Properties.Resources.STR_SECOND??"" },null,CSettingItem.ATTRIUTE.NONE),
                new CSettingDateTime( Properties.Resources.STR_CLOCK, ":CLOC", ":CLOCK",                   // Clock
                                        System.DateTime.Now.Year , System.DateTime.Now.Month ,    System.DateTime.Now.Day ,
                                        System.DateTime.Now.Hour , System.DateTime.Now.Minute ,   System.DateTime.Now.Second ,
                                        CSettingItem.ATTRIUTE.NONE, false ),
                // 時刻の設定ボタン
                new CSettingSendTimeExec( "", ":CLOC", ":CLOC",CSettingItem.ATTRIUTE.NONE,CSettingSendTimeExec.STYLE.NONE),
                // SPACER挿入
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE)  ,
                //Time Interval
                new CSettingListItem(Properties.Resources.STR_TIME_INTERVAL,
                                            ":INTER"                     ,
                                            ":INTER"                 ,
                                            new ArrayList( ) { new CSettingValue( "OFF",     "    OFF" ),
                                                                new CSettingValue( "10ms",     "    10ms" ),
                                                                new CSettingValue( "50ms" ,"    50ms"),
                                                                new CSettingValue("200ms","    200ms"),
                                                                new CSettingValue("500ms" ,"    500ms"),
                                                                new CSettingValue("1s",    "    1s" ),
                                                                new CSettingValue("5s" ,   "    5s" ),
                                                                new CSettingValue("10s" ,   "    10s" ),
                                                                new CSettingValue("15s" ,   "    15s" ),
                                                                new CSettingValue("30s" ,   "    30s" ),
                                                                new CSettingValue("1min",  "    1min"),
                                                                new CSettingValue("5min",  "    5min"),
                                                                new CSettingValue("10min",  "    10min"),
                                                                new CSettingValue("15min",  "    15min"),
                                                                new CSettingValue("30min",  "    30min"),
                                                                new CSettingValue("60min",  "    60min" ),
                                                              },
                                            "1s",null, CSettingItem.ATTRIUTE.NONE, "F"
                                        ),
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE)  ,

                // TIMER:CNTL
                new CSettingListItem(Properties.Resources.STR_TIMER_MODE,              // タイマーモード
                                     ":TIME:CONT", ":TIMER:CONTROL",
                                    new ArrayList( ) {  new CSettingValue( "ON",     "    ON" ),
                                                        new CSettingValue( "OFF",     "    OFF" ),
                                                                   },
                                                                    "OFF"        ,
                                                                    null,CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"
                                    ),
                 // Timer
                new CSettingLabelItem(string.Empty,new string[]{Properties.Resources.STR_HOUR??"",Properties.Resources.STR_MINUTE??"",Properties.Resources.STR_SECOND??"" },null,CSettingItem.ATTRIUTE.NONE),
                new CSettingTime_Pw6001( Properties.Resources.STR_TIMER_SETTING, ":TIME:TIME", ":TIMER:TIME", 1, 0, 0, CSettingItem.ATTRIUTE.NONE),  // e.g.
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE)  ,

                // リアルタイムメニュー
                new CSettingListItem(Properties.Resources.STR_REAL_TIME,             // スケジュール
                                     ":STIM:CONT", ":STIME:CONTROL",
                                    new ArrayList( ) {  new CSettingValue( "ON",     "    ON" ),
                                                        new CSettingValue( "OFF",     "    OFF" ),
                                                                   },
                                                                    "OFF"        ,
                                                                    null,CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"
                                    ),
                // schedule
                new CSettingLabelItem(string.Empty,new string[]{Properties.Resources.STR_YEAR??"",Properties.Resources.STR_MONTH??"",Properties.Resources.STR_DAY??"",Properties.Resources.STR_HOUR??"",Properties.Resources.STR_MINUTE??"" },null,CSettingItem.ATTRIUTE.NONE),
                new CSettingDateTime( Properties.Resources.STR_REAL_TIME_START_TIME, ":STIM:STAR", ":STIME:STARTTIME",                   // リアルタイムメニュースタート時刻
                                        System.DateTime.Now.Year , System.DateTime.Now.Month ,    System.DateTime.Now.Day ,
                                        System.DateTime.Now.Hour , System.DateTime.Now.Minute ,  
                                        CSettingItem.ATTRIUTE.NONE, true ),
                new CSettingDateTime( Properties.Resources.STR_REAL_TIME_END_TIME, ":STIM:STOP", ":STIM:STOP",                   // リアルタイムメニュー終了時刻
                                        System.DateTime.Now.Year , System.DateTime.Now.Month ,    System.DateTime.Now.Day ,
                                        System.DateTime.Now.Hour , System.DateTime.Now.Minute, 
                                        CSettingItem.ATTRIUTE.NONE,true ),
                // SPACER挿入
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE)  ,

                new CSettingResetButton( Properties.Resources.STR_RESET,"*RST","*RST",null ,null ,CSettingItem.ATTRIUTE.NONE ) ,	// e.g.
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE)  ,
                new CSettingListItem(Properties.Resources.STR_BEEP,
                                     ":BEEP", ":BEEP",
                                    new ArrayList( ) {  new CSettingValue( "ON",     "    ON" ),
                                                        new CSettingValue( "OFF",     "    OFF" ),
                                                                   },
                                                                    "OFF"        ,
                                                                    null,CSettingItem.ATTRIUTE.ALWAYS_ENABLE, "F"
                                    )
             }
              );


            // データ保存設定タブの組み立て
            m_SettingItems[6].SetItems( new CSettingItem[] {
                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE)  ,
                new CSettingLabelItem(string.Empty , new string[] { Properties.Resources.STR_AUTO_SAVE_SETTING , Properties.Resources.STR_MANUAL_SAVE_SETTING, Properties.Resources.STR_SCREEN_COPY_SETTING},null, CSettingItem.ATTRIUTE.NONE),	// e.g.

                new CSettingListItem(Properties.Resources.STR_CSV_FORMAT, ":FILE:SEP", ":FILE:SEPARATOR",
                                    new ArrayList( ) { new CSettingValue( "CSV",  "          CSV" ),
                                                       new CSettingValue( "SSV",  "          SSV" ),
                                                     },"CSV",null,CSettingItem.ATTRIUTE.NONE,"F"
                             ),

                new CSettingComplexItem( Properties.Resources.STR_AUTO_SAVE,                                    // e.g.
                                              new CSettingItem[] {
                                                                   
                                                                    new CSettingListItem(Properties.Resources.STR_SAVE, ":FILE:AUTO:SAVE", ":FILE:AUTO:SAVE",
                                                                                                        new ArrayList( ) { new CSettingValue( "ON",  "          ON" ),
                                                                                                                           new CSettingValue( "OFF", "          OFF" ),
                                                                                                                         },"OFF",null,
                                                                                                         CSettingItem.ATTRIUTE.REFLECT_OTHER,"F"
                                                                                        ),
                                                                    new CSettingLabelItem( string.Empty, new string [] {Properties.Resources.STR_LINK_SETUP_INFO},null,CSettingItem.ATTRIUTE.NONE)      ,
                                                                    new CSettingListItem(Properties.Resources.STR_LINK_SETUP_INFO, ":COPY:INF", ":COPY:INFORMATION",
                                                                                                        new ArrayList( ) { new CSettingValue( "ON",  "          ON" ),
                                                                                                                           new CSettingValue( "OFF", "          OFF" ),
                                                                                                                         },"ON",null,CSettingItem.ATTRIUTE.NONE,"F"
                                                                                        ),
                                                               },CSettingItem.ATTRIUTE.ALWAYS_ENABLE
                                          ),
                new CSettingComplexItem( Properties.Resources.STR_SAVE_FOLDER,                                    // e.g.
                                              new CSettingItem[] {
                                                                    new CSettingDispFolderTextBox(Properties.Resources.STR_AUTO_SAVE_FOLDER, ":SAVE:AUTO:FOLD", ":SAVE:AUTO:FOLDERNAME", "AUTO6001"  ,null,                      //  "保存先フォルダ名"
                                                                                                  CSettingItem.ATTRIUTE.NONE,9
                                                                                    ),
                                                                    new CSettingDispFolderTextBox(Properties.Resources.STR_MANUAL_SAVE_FOLDER, ":SAVE:FOLD", ":SAVE:FOLDERNAME", "MANU6001",null,
                                                                                                  CSettingItem.ATTRIUTE.NONE,9
                                                                                    ),
                                                                    new CSettingDispFolderTextBox(Properties.Resources.STR_SCREEN_COPY_FOLDER, ":COPY:FOLD", ":COPY:FOLDERNAME", "COPY6001" ,null,
                                                                                                  CSettingItem.ATTRIUTE.NONE,9
                                                                                    ),
                                                                   },CSettingItem.ATTRIUTE.NONE
                                          ),
                                          new CSettingComplexItem(Properties.Resources.STR_INPUT_COMMENT, // header 入力の追加
                                              new CSettingItem[] {
                                                                   null,
                                                                   new CSettingListItem(Properties.Resources.STR_MANUAL_SAVE_INPUT_COMMENT, ":SAVE:COMM", ":SAVE:COMMENT",
                                                                                                        new ArrayList( ) { new CSettingValue( "ON",  "          ON" ),
                                                                                                                           new CSettingValue( "OFF", "          OFF" ),
                                                                                                                         },"OFF",null,CSettingItem.ATTRIUTE.NONE,"F"
                                                                                        ),
                                                                    new CSettingListItem(Properties.Resources.STR_SCREEN_COPY_INPUT_COMMENT, ":COPY:COMM", ":COPY:COMMENT",
                                                                                                        new ArrayList( ) { new CSettingValue( "OFF", "          OFF" ),
                                                                                                                           new CSettingValue( "TEXT", "          TEXT" ),
                                                                                                                           new CSettingValue( "BMP", "          BMP" ),
                                                                                                                         },"OFF",null,CSettingItem.ATTRIUTE.NONE,"F"
                                                                                        ),
                                                               },CSettingItem.ATTRIUTE.ALWAYS_ENABLE
                                          ),

                new CSettingLabelItem( null, new string [] { " "},null,CSettingItem.ATTRIUTE.NONE)  ,

                new CSettingCSVSaveMeasItemButton( Properties.Resources.STR_RECORD_ITEMS,
				":DATA:ITEM:NORM;:DATA:ITEM:U;:DATA:ITEM:USUM;:DATA:ITEM:I;:DATA:ITEM:ISUM;:DATA:ITEM:P;:DATA:ITEM:PSUM;:DATA:ITEM:INTEG"
				+ ";:DATA:ITEM:EXT;:DATA:ITEM:EFF;"
                +":DATA:SLAV:NORM;:DATA:SLAV:U;:DATA:SLAV:USUM;:DATA:SLAV:I;:DATA:SLAV:ISUM;:DATA:SLAV:P;:DATA:SLAV:PSUM;:DATA:SLAV:INTEG"
				+ ";:DATA:SLAV:EXT;:DATA:SLAV:EFF;"
                +":DATA:ITEM:UDF;:DATA:SLAV:UDF;"
// ここより高調波
				+":DATA:ITEM:HARM:ORD;:DATA:ITEM:HARM:LIST"
				,
						":DATAOUT:ITEM:NORMAL;:DATAOUT:ITEM:U;:DATAOUT:ITEM:USUM;:DATAOUT:ITEM:I;:DATAOUT:ITEM:ISUM;:DATAOUT:ITEM:P;:DATAOUT:ITEM:PSUM;:DATAOUT:ITEM:INTEGRATE"
                +";:DATAOUT:ITEM:EXTERNALIN;:DATAOUT:ITEM:EFFICIENCY;"
                +":DATAOUT:SLAVE:NORMAL;:DATAOUT:SLAVE:U;:DATAOUT:SLAVE:USUM;:DATAOUT:SLAVE:I;:DATAOUT:SLAVE:ISUM;:DATAOUT:SLAVE:P;:DATAOUT:SLAVE:PSUM;:DATAOUT:SLAVE:INTEGRATE"
                +";:DATAOUT:SLAVE:EXTERNALIN;:DATAOUT:SLAVE:EFFICIENCY;"
                +":DATAOUT:ITEM:UDF;:DATAOUT:SLAVE:UDF;"
				+":DATAOUT:ITEM:HARMONIC:ORDER;:DATAOUT:ITEM:HARMONIC:LIST"
				,
						"8;10;3;10;3;9;9;10;5;2;8;10;3;10;3;9;9;10;5;2;2;2;3;12",
                        null,null,CSettingItem.ATTRIUTE.NONE
                    )
             }
              );


            // インターフェースタブの組み立て
            m_SettingItems[7].SetItems( new CSettingItem[] {
                new CSettingLabelItem( null , new string[] { " ", " ", " ", " "} , null, CSettingItem.ATTRIUTE.NONE) , 	// e.g.
                new CSettingLabelItem(string.Empty , new string[] { "LAN"}, null, CSettingItem.ATTRIUTE.NONE) , 	// e.g.

                new CSettingListItem(Properties.Resources.STR_DHCP, ":IP:DHCP",":IP:DHCP",
                                    new ArrayList( ) {  new CSettingValue( "OFF" , "OFF" ),
                                                        new CSettingValue( "ON" , "ON" )
                                                                    },"OFF",null,CSettingItem.ATTRIUTE.DISP_ONLY|CSettingItem.ATTRIUTE.CHANGE_INFOMATION,"F"
                             ),
                new CSettingIpAddr( Properties.Resources.STR_LAN_IP_ADDR, ":IP:ADDR", ":IP:ADDRESS", new int[4]{0,0,0,0} ,CSettingItem.ATTRIUTE.DISP_ONLY),
                new CSettingIpAddr( Properties.Resources.STR_LAN_IP_MASK, ":IP:SUBN", ":IP:SUBNETMASK", new int[4]{0,0,0,0} ,CSettingItem.ATTRIUTE.DISP_ONLY),
                new CSettingIpAddr( Properties.Resources.STR_LAN_IP_GATEWAY, ":IP:DEF", ":IP:DEFAULTGATEWAY", new int[4]{0,0,0,0} ,CSettingItem.ATTRIUTE.DISP_ONLY),
                new CSettingLabelItem( null , new string[] { " "} , null, CSettingItem.ATTRIUTE.NONE) , 	// e.g.
                new CSettingLabelItem(string.Empty , new string[] { "GP-IB"}, null, CSettingItem.ATTRIUTE.NONE) , 	// e.g.

                new CSettingGpibAddr( Properties.Resources.STR_GPIB_ADDR, ":GPIB:ADDR", ":GPIB:ADDRESS", 1 ,CSettingItem.ATTRIUTE.DISP_ONLY),
                new CSettingLabelItem( null , new string[] { " "} , null, CSettingItem.ATTRIUTE.NONE) , 	// e.g.
                new CSettingLabelItem(string.Empty , new string[] { "RS-232C"}, null, CSettingItem.ATTRIUTE.NONE) , 	// e.g.
                new CSettingListItem(Properties.Resources.STR_CONNECTION , ":RS232:CONN",":RS232C:CONNECT",
                                    new ArrayList( ) { new CSettingValue( "RS"  , "RS-232C" ),
                                                       new CSettingValue( "BT"  , "Bluetooth" ),
                                                       new CSettingValue( "EXT" , "EXT Ctrl" )},"RS",null,CSettingItem.ATTRIUTE.DISP_ONLY,"F"
                             ),
                new CSettingListItem( Properties.Resources.STR_COMM_SPEED, ":RS232:BAUD", ":RS232C:BAUD",
                                    new ArrayList( ) { new CSettingValue( "9600bps" , "9600bps" ),
                                                       new CSettingValue( "19200bps" , "19200bps" ),
                                                       new CSettingValue( "38400bps" , "38400bps" ),
                                                       new CSettingValue( "57600bps" , "57600bps" ),
                                                       new CSettingValue( "115200bps" , "115200bps" ),
                                                       new CSettingValue("230400bps","230400bps")},"38400bps",null,CSettingItem.ATTRIUTE.DISP_ONLY,"F"
                             ),

                new CSettingLabelItem( null , new string[] { " "} , null, CSettingItem.ATTRIUTE.NONE) , 	// e.g.
                new CSettingLabelItem(string.Empty , new string[] { Properties.Resources.STR_INTERLOCK}, null, CSettingItem.ATTRIUTE.NONE) , 	// e.g.
                new CSettingListItem( Properties.Resources.STR_CONTROL, ":SYNC:CONT", ":SYNC:CONTROL",
                                    new ArrayList( ) { new CSettingValue( "OFF" , "OFF" ),
                                                       new CSettingValue( "MASTERWAVE" , "MASTER WAVE" ),
                                                       new CSettingValue( "MASTERMEAS" , "MASTER MEAS." ),
                                                       new CSettingValue( "SLAVEWAVE" , "SLAVE WAVE" ),
                                                       new CSettingValue( "SLAVEMEAS" , "SLAVE MEAS." )},"OFF",null,CSettingItem.ATTRIUTE.DISP_ONLY,"F"
                             ),
                new CSettingListItem( Properties.Resources.STR_STATUS, ":SYNC:STAT", ":SYNC:STATUS",
                                    new ArrayList( ) { new CSettingValue( "Y" , "OK" ),
                                                       new CSettingValue( "N" , "ERR:" )},"Y",null,CSettingItem.ATTRIUTE.DISP_ONLY,"F"
                             )
             }
              );


            // D/A出力タブの組み立て
            m_SettingItems[8].SetItems( new CSettingItem[] {
                new CSettingListItem( Properties.Resources.STR_WAVEFORM_OUTPUT, ":AOUT:MON", ":AOUT:MONITOR",
                                    new ArrayList( ) { new CSettingValue( "ON" , "ON" ),
                                                       new CSettingValue( "OFF" , "OFF" ),
                                                     },
                                                     "ON", null, CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"
                             ),
                new CSettingListItem( Properties.Resources.STR_OUTPUT_RANGE, ":AOUT:MON:SCAL", ":AOUT:MONITOR:SCALE",
                                    new ArrayList( ) { new CSettingValue( "1" , "1V f.s." ),
                                                       new CSettingValue( "2" , "2V f.s." ),
                                                     },
                                                     "1", null, CSettingItem.ATTRIUTE.NONE, "F0"
                             ),
                new CSettingListItem( Properties.Resources.STR_INTEG_FS, ":AOUT:INTEG", ":AOUT:INTEGRATE",
                                    new ArrayList( ) { new CSettingValue( "1/10"  , "1/10" ),
                                                       new CSettingValue( "1/2"   , "1/2" ),
                                                       new CSettingValue( "1"     , "1" ),
                                                       new CSettingValue( "5"     , "5" ),
                                                       new CSettingValue( "10"    , "10" ),
                                                       new CSettingValue( "50"    , "50" ),
                                                       new CSettingValue( "100"   , "100" ),
                                                       new CSettingValue( "500"   , "500" ),
                                                       new CSettingValue( "1000"  , "1000" ),
                                                       new CSettingValue( "5000"  , "5000" ),
                                                       new CSettingValue( "10000" , "10000" ),
                                    },
                                                     "1", null, CSettingItem.ATTRIUTE.NONE, "F0"
                             ),

                new CSettingLabelItem( null , new string[] { " "} , null, CSettingItem.ATTRIUTE.NONE),
                // D/A1, D/A13
                new CSettingComplexItem( "D/A1", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A1", null,null,"U1",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A1",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                new CSettingLabelItem( "D/A13" , new string[] { "D/A13"} , stDefaultStyle, CSettingItem.ATTRIUTE.NONE),
												new CSettingContextMenuItem("D/A13",":AOUT:ITEM",":AOUT:ITEM",
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE)
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                // D/A2, D/A14
                new CSettingComplexItem( "D/A2", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A2", null,null,"I1",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A2",null,null,
												   new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                new CSettingLabelItem( "D/A14" , new string[] { "D/A14"} , stDefaultStyle, CSettingItem.ATTRIUTE.NONE),
												new CSettingContextMenuItem("D/A14",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE)
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                // D/A3, D/A15
                new CSettingComplexItem( "D/A3", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A3", null,null,"U2",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A3",null,null,
												  new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                new CSettingLabelItem( "D/A15" , new string[] { "D/A15"} , stDefaultStyle, CSettingItem.ATTRIUTE.NONE),
												new CSettingContextMenuItem("D/A15",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE)
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                // D/A4, D/A16
                new CSettingComplexItem( "D/A4", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A4", null,null,"I2",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A4",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                new CSettingLabelItem( "D/A16" , new string[] { "D/A16"} , stDefaultStyle, CSettingItem.ATTRIUTE.NONE),
												new CSettingContextMenuItem("D/A16",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE)
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                // D/A5, D/A17
                new CSettingComplexItem( "D/A5", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A5", null,null,"U3",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A5",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                new CSettingLabelItem( "D/A17" , new string[] { "D/A17"} , stDefaultStyle, CSettingItem.ATTRIUTE.NONE),
												new CSettingContextMenuItem("D/A17",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE)
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                // D/A6, D/A18
                new CSettingComplexItem( "D/A6", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A6", null,null,"I3",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A6",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                new CSettingLabelItem( "D/A18" , new string[] { "D/A18"} , stDefaultStyle, CSettingItem.ATTRIUTE.NONE),
												new CSettingContextMenuItem("D/A18",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE)
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                // D/A7, D/A19
                new CSettingComplexItem( "D/A7", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A7", null,null,"U4",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A7",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                new CSettingLabelItem( "D/A19" , new string[] { "D/A19"} , stDefaultStyle, CSettingItem.ATTRIUTE.NONE),
												new CSettingContextMenuItem("D/A19",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE)
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                // D/A8, D/A20
                new CSettingComplexItem( "D/A8", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A8", null,null,"I4",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A8",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                new CSettingLabelItem( "D/A20" , new string[] { "D/A20"} , stDefaultStyle, CSettingItem.ATTRIUTE.NONE),
												new CSettingContextMenuItem("D/A20",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE)
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),


                // D/A9 ~D/A12
                new CSettingComplexItem( "D/A9", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A9", null,null,"U5",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A9",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                null,
                                                                null
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                new CSettingComplexItem( "D/A10", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A10", null,null,"I5",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A10",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                null,
                                                                null
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                new CSettingComplexItem( "D/A11", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A11", null,null,"U6",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A11",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                null,
                                                                null
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),

                new CSettingComplexItem( "D/A12", new CSettingItem[] {
                                                                new CSettingDispTextBox("D/A12", null,null,"I6",null,CSettingItem.ATTRIUTE.DISP_ONLY), // e.g.
												new CSettingContextMenuItem("D/A12",null,null,
												    new ContextMenuStripForDispItemSel[]{CreateDaItemMenu()},
                                                    "Urms1",
													CSettingItem.ATTRIUTE.NONE),
                                                                null,
                                                                null
                                                                            },
                                         CSettingItem.ATTRIUTE.NONE),
             }
              );


            // 店波形設定タブの組み立て
            m_SettingItems[9].SetItems( new CSettingItem[] {
                new CSettingListItem( Properties.Resources.STR_STORAGE_MODE, ":WAVE:MODE", ":WAVE:MODE",
                                    new ArrayList( ) { new CSettingValue( "PEAK" , "          P-P" ),   // P-P
                                                       new CSettingValue( "DECI" , "          DECI" ) // DECI
                                                     },
                                                     "PEAK", null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE, "F"
                             ),
                new CSettingListItem( Properties.Resources.STR_SAMPLING_FREQ, ":FFT:SAMP", ":FFT:SAMPLING",
                                    new ArrayList( ) { new CSettingValue( "10kHz"    , "          10kHz"   ),
                                                       new CSettingValue( "25kHz"    , "          25kHz"   ),
                                                       new CSettingValue( "50kHz"    , "          50kHz"   ),
                                                       new CSettingValue( "100kHz"   , "          100kHz"  ),
                                                       new CSettingValue( "250kHz"   , "          250kHz"  ),
                                                       new CSettingValue( "500kHz"   , "          500kHz"  ),
                                                       new CSettingValue( "1MHz"     , "          1MHz"    ),
                                                       new CSettingValue( "2.5MHz"   , "          2.5MHz"  ),
                                                       new CSettingValue( "5MHz"     , "          5MHz"    )
                                                     },
                                                     "500kHz", null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE, "F"
                             ),
                new CSettingListItem( Properties.Resources.STR_STORAGE_LENGTH, ":WAVE:SHOT", ":WAVE:SHOT",
                                    new ArrayList( ) { new CSettingValue( "1k" , "          1k" ),
                                                       new CSettingValue( "5k" , "          5k" ),
                                                       new CSettingValue( "10k" , "          10k" ),
                                                       new CSettingValue( "50k" , "          50k" ),
                                                       new CSettingValue( "100k" , "          100k" ),
                                                       new CSettingValue( "500k" , "          500k" ),
                                                       new CSettingValue( "1M" , "          1M" ),
                                                     },
                                                     "10k", null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE, "F"
                             ),
             }
              );

        }

#endregion
    }
}
