/*
 * Builds the setting-item trees for the motor-analysis and D/A waveform-output pages, and uploads
 * every setting to the instrument followed by the custom-data (CSV) item selection.
 * CreateSettingItems_Motor and CreateSettingItems_Da return flat arrays of label rows and complex
 * rows, where each leaf carries a short and a long command header, and they keep some items in
 * fields for later use. UploadSetting sends each setting group in order, reading *ESR? between
 * groups, and calls UploadCsvSetting only when every group succeeded. UploadCsvSetting normalizes
 * the CSV selection through a temporary copy of this target: the copy pushes m_CsvSetting's
 * parameters into its measurement items and normalizes them, then this target rebuilds its
 * parameters from the copy's enabled channels and sends them as commands.
 */
namespace EvnoVia
{
    using System;
    using System.Collections;

    /// <summary>
    /// CCommTarget拡張（CSV設定）クラス
    /// </summary>
    public partial class C3390 : CCommTarget
    {
        /// <summary>
        /// カウントモーター用(EXTA/B)を設定項目作成
        /// </summary>
        /// <param name="extb_pulse_freq_list"></param>
        /// <param name="list_padding"></param>
        /// <returns></returns>
        protected virtual CSettingItem[] CreateSettingItems_Motor(ArrayList extb_pulse_freq_list, string list_padding = "")
        {
            // Start from an empty array so that callers get a zero-length result, not null, when
            // the motor option is absent.
            CSettingItem[] citems = new CSettingItem[0];
            // m_OptInfo is cast to the OPT_INFO flags enum, and the whole motor page is built only
            // when the MOTOR bit is set; the D/A option or any other bit has no effect here.
            if(((OPT_INFO)m_OptInfo).HasFlag(OPT_INFO.MOTOR))
            {
                // 入力部
                m_ExtAFreqSetting   = new CSettingListItem(Properties.Resources.STR_MOTOR_INPUT_SETTINGS, ":EXTA:FREQ", ":EXTERNALINA:FREQUENCY", new ArrayList {
                        new CSettingValue("OFF", "  " + Properties.Resources.STR_ANALOGDC_INPUT),
                        new CSettingValue("ON", "  " + Properties.Resources.STR_FREQ_INPUT)
                        }, "OFF", null, CSettingItem.ATTRIUTE.REFLECT_OTHER, "F");
                // The CHA input-mode item and the CHB pulse-mode item are kept in fields and also
                // placed as the first child of the CHA and CHB rows below, so one instance is
                // reachable both from the field and from the returned tree. Both are marked
                // REFLECT_OTHER and default to "OFF".
                m_ExtBPulseSetting  = new CSettingListItem(Properties.Resources.STR_MOTOR_INPUT_SETTINGS, ":EXTB:PULS", ":EXTERNALINB:PULSE", new ArrayList {
                        new CSettingValue("OFF", "  " + Properties.Resources.STR_ANALOGDC_INPUT),
                        new CSettingValue("ON", "  " + Properties.Resources.STR_PULSE_INPUT)
                        }, "OFF", null, CSettingItem.ATTRIUTE.REFLECT_OTHER, "F");
                // The array alternates label rows and complex rows: a label row supplies column
                // headings, such as sync source, LPF and frequency source, for the complex row
                // that follows it, and an empty label row acts as a spacer. The list_padding
                // prefix is prepended to each display text but not to the command value, so the
                // value sent stays "OFF", "5", "f1" and so on.
                citems = new CSettingItem[] {
                    // モーター
                    new CSettingLabelItem(string.Empty),
                    // ラベル部分
                    new CSettingLabelItem(string.Empty, new string[] { Properties.Resources.STR_SYNC_SRC, Properties.Resources.STR_LPF, Properties.Resources.STR_FREQ_SOURCE }),
                    new CSettingComplexItem(Properties.Resources.STR_MOTOR, new CSettingItem[] {
                            new CSettingValiableListItem(Properties.Resources.STR_MOTOR_SYNC_SRC, ":EXTA:SOUR", ":EXTERNALINA:SOURCE", 2, "U1", null, CSettingItem.ATTRIUTE.NONE,
                                                            list_padding, "F"),
                            new CSettingListItem(null, ":EXTA:LPF", ":EXTERNALINA:LPF", new ArrayList {
                                new CSettingValue("OFF", list_padding + "OFF"),
                                new CSettingValue("ON", list_padding + "ON")
                                }, "OFF", null, CSettingItem.ATTRIUTE.NONE, "F"),
                            // スリップ
                            new CSettingListItem(null, ":EXTA:SLIP", ":EXTERNALINA:SLIP", new ArrayList {
                                new CSettingValue("f1", list_padding + "f1"),
                                new CSettingValue("f2", list_padding + "f2"),
                                new CSettingValue("f3", list_padding + "f3"),
                                new CSettingValue("f4", list_padding + "f4")
                                }, "f1", null, CSettingItem.ATTRIUTE.NONE, "F")
                        }, CSettingItem.ATTRIUTE.NONE),
                    // CHAラベル部分
                    new CSettingLabelItem(string.Empty),
                    // ラベル部分
                    new CSettingLabelItem(string.Empty, new string[] { Properties.Resources.STR_INPUT, Properties.Resources.STR_RANGE, Properties.Resources.STR_SCALING }),
                    // CHA
                    new CSettingComplexItem("CHA", new CSettingItem[] {
                            m_ExtAFreqSetting,
                            new CSettingListItem(null, ":EXTA:RANG", ":EXTERNALINA:RANGE", new ArrayList {
                                new CSettingValue("1", list_padding + "1V"),
                                new CSettingValue("5", list_padding + "5V"),
                                new CSettingValue("10", list_padding + "10V")
                                }, "5", null, CSettingItem.ATTRIUTE.NONE, "F0"),
                            // スケーリング
                            new CSettingNumUD(Properties.Resources.STR_VT_RATIO, ":EXTA:SCAL", ":EXTERNALINA:SCALE", 1, null,
                                        new CSettingNumUD.NUM_UD_RANGE(0.01M, 999999.00M, 0.01M, 2), CSettingItem.ATTRIUTE.NONE)
                        }, CSettingItem.ATTRIUTE.NONE),
                    // CHAラベル部分
                    new CSettingLabelItem(string.Empty, new string[] { Properties.Resources.STR_UNIT, Properties.Resources.STR_RATED_TORQUE }),
                    // CHA
                    new CSettingComplexItem("CHA", new CSettingItem[] {
                            new CSettingValiableListItem(null, ":EXTA:UNIT", ":EXTERNALINA:UNIT", 3, "NM", null, CSettingItem.ATTRIUTE.NONE),
                            // トルクレンジ
                            new CSettingNumUD(null, ":EXTA:FREQ:TORQ", ":EXTERNALINA:FREQUENCY:TORQUE", 1, null,
                                        new CSettingNumUD.NUM_UD_RANGE(1M, 999M, 1M, 0))
                        }, CSettingItem.ATTRIUTE.NONE),
                    // 周波数レンジ
                    new CSettingLabelItem(string.Empty, new string[] { Properties.Resources.STR_FREQ_RANGE + "fc",  Properties.Resources.STR_FREQ_RANGE + "fd" }),
                    // CHA
                    new CSettingMotorFreqRange("CHA", ":EXTA:FREQ:RANG", ":EXTERNALINA:FREQUENCY:RANGE",
                                    new CMotorFreqRangeValue(100, 1, 1 * 1000, "kHz", 1, 60, 30), CSettingItem.ATTRIUTE.NONE),

                    // EXT入力
                    new CSettingLabelItem(string.Empty),
                    // ラベル部分
                    new CSettingLabelItem(string.Empty, new string[] { Properties.Resources.STR_INPUT, Properties.Resources.STR_RANGE, Properties.Resources.STR_SCALING }),
                    // CHB
                    new CSettingComplexItem("CHB", new CSettingItem[] {
                            m_ExtBPulseSetting,
                            new CSettingListItem(null, ":EXTB:RANG", ":EXTERNALINB:RANGE", new ArrayList {
                                new CSettingValue("1", list_padding + "1V"),
                                new CSettingValue("5", list_padding + "5V"),
                                new CSettingValue("10", list_padding + "10V")
                                }, "5", null, CSettingItem.ATTRIUTE.NONE, "F0"),
                            // スケーリング
                            new CSettingNumUD(Properties.Resources.STR_VT_RATIO, ":EXTB:SCAL", ":EXTERNALINB:SCALE", 1, null, 
                                        new CSettingNumUD.NUM_UD_RANGE(0.01M, 999999.00M, 0.01M, 2), CSettingItem.ATTRIUTE.NONE)
                        }, CSettingItem.ATTRIUTE.NONE),
                    // CHBラベル部分
                    new CSettingLabelItem(string.Empty, new string[] { Properties.Resources.STR_UNIT, Properties.Resources.STR_MAX_FREQUENCY, Properties.Resources.STR_NUMBER_PULSES }),
                    // CHB
                    new CSettingComplexItem("CHB", new CSettingItem[] {
                            new CSettingValiableListItem(null, ":EXTB:UNIT", ":EXTERNALINB:UNIT", 4, "RPM", null, CSettingItem.ATTRIUTE.NONE),
                            // 最大周波数
                            new CSettingListItem(null, ":EXTB:PULS:FREQ", ":EXTERNALINB:PULSE:FREQUENCY", extb_pulse_freq_list, "5KHZ", null, CSettingItem.ATTRIUTE.DATA_SRC_SHARE, "F"),
                            // パルス数
                            new CSettingNumUD(null, ":EXTB:PULS:NUMB", ":EXTERNALINB:PULSE:NUMBER", 1, null, 
                                        new CSettingNumUD.NUM_UD_RANGE(1, 60000, 1, 0))
                        }, CSettingItem.ATTRIUTE.DELAY_UPLOAD),
                    // CHBラベル部分
                    new CSettingLabelItem(string.Empty, new string[] { Properties.Resources.STR_NUMBER_POLES, "CHZ"+Properties.Resources.STR_INPUT, CreateSettingItemLabel_MotorPhaseZeroAdjust() }),
                    // CHB
                    new CSettingComplexItem("CHB", new CSettingItem[] {
                        //モータ極数
                        new CSettingNumUD(null, ":EXTB:PULS:MOT", ":EXTERNALINB:PULSE:MOTORPOLES", 1, null,
                                        new CSettingNumUD.NUM_UD_RANGE(2, 98, 2, 0),
                                        CSettingItem.ATTRIUTE.REFLECT_OTHER),
                        new CSettingListItem(null, ":EXTB:PULS:CHZ", ":EXTERNALINB:PULSE:CHZ", new ArrayList {
                                new CSettingValue("OFF", list_padding + "OFF"),
                                new CSettingValue("ON", list_padding + "Z"+Properties.Resources.STR_PHASE),
                                new CSettingValue("BPHASE", list_padding + "B"+Properties.Resources.STR_PHASE)
                                }, "OFF", null, CSettingItem.ATTRIUTE.NONE, "F"),
                        CreateSettingItem_MotorPhaseZeroAdjust()
                        }, CSettingItem.ATTRIUTE.REFLECT_OTHER),
                    new CSettingLabelItem(string.Empty),
                    new CSettingMotorZeroAdjExec3390(Properties.Resources.STR_ZERO_ADJ, null, null, CSettingItem.ATTRIUTE.NONE),
                    new CSettingMotorPhaseZeroAdjExec3390(Properties.Resources.STR_PHASE_ZERO_ADJ, ":EXTA:PHAS:ZERO", null, CSettingItem.ATTRIUTE.NONE)
                };
            }
            // Either the empty array from the start or the full motor layout; the contents depend
            // only on the MOTOR flag and the two arguments.
            return citems;
        }

        /// <summary>
        /// 位相CH調整設定アイテムを作成
        /// 回転計装備かどうかでも有効/無効が変わる。
        /// </summary>
        /// <returns></returns>
        protected virtual CSettingItem CreateSettingItem_MotorPhaseZeroAdjust()
        {
            // In this class the null is placed as-is as the third child of the CHB row that holds
            // motor poles and CHZ input, so that row has an empty slot unless an override supplies
            // the phase-zero-adjust item.
            return null;
        }

        /// <summary>
        /// Returns the column heading for the item from CreateSettingItem_MotorPhaseZeroAdjust; it
        /// is called while the label row is being built and goes into the third heading slot.
        /// </summary>
        protected virtual string CreateSettingItemLabel_MotorPhaseZeroAdjust()
        {
            // A null heading here pairs with the null item above, so an override should normally
            // replace both methods together.
            return null;
        }
        /// <summary>
        /// 3390用（D/A出力オプション搭載）のD/A出力設定項目作成
        /// </summary>
        /// <param name="aout_freq_list"></param>
        /// <param name="list_padding"></param>
        /// <returns></returns>
        protected virtual CSettingItem[] CreateSettingItems_Da(ArrayList aout_freq_list, string list_padding = "")
        {
            // One style object is shared by all eight CH9 to CH16 labels: middle-right text and
            // anchoring on all four sides, so each label stretches with its row.
            CSettingLabelItem.STYLE da_item_style = new CSettingLabelItem.STYLE(System.Drawing.ContentAlignment.MiddleRight,
                                true, System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

            // An empty array is returned when the D/A option test below fails.
            CSettingItem[] citems = new CSettingItem[]{};
            // Only an object whose exact runtime type is C3390 is checked for the DA_OUTPUT
            // option; for any derived type the condition is true and the D/A items are always
            // built.
            if (GetType() == typeof(C3390) ? ((OPT_INFO)m_OptInfo).HasFlag(OPT_INFO.DA_OUTPUT) : true)
            {
                // The monitor switch defaults to "ON" and is kept in m_DaOutMonitor; it is marked
                // REFLECT_OTHER, like the motor input-mode items.
                m_DaOutMonitor = new CSettingListItem("", ":AOUT:MON", ":AOUT:MONITOR", new ArrayList {
                                        new CSettingValue("OFF", list_padding + "OFF"),
                                        new CSettingValue("ON", list_padding + "ON")
                                    }, "ON", null, CSettingItem.ATTRIUTE.REFLECT_OTHER, "F");
                // D/A出力項目番号設定
                m_DaOutWaveItem = new CSettingDAoutWaveComplexItem3390(string.Empty, ":AOUT:ITEM", ":AOUT:ITEM",
                                new CSettingItem[] {
                                    new CSettingComplexItem("CH1", new CSettingItem[] {
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1", wave_item_string: "U1"),
                                        new CSettingLabelItem(string.Empty, new string[]{"CH9"}, da_item_style),
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1")
                                        }, CSettingItem.ATTRIUTE.NONE),
                                    new CSettingComplexItem("CH2", new CSettingItem[] {
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1", wave_item_string: "I1"),
                                        new CSettingLabelItem(string.Empty, new string[]{"CH10"}, da_item_style),
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1")
                                        }, CSettingItem.ATTRIUTE.NONE),
                                    new CSettingComplexItem("CH3", new CSettingItem[] {
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1", wave_item_string: "U2"),
                                        new CSettingLabelItem(string.Empty, new string[]{"CH11"}, da_item_style),
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1")
                                        }, CSettingItem.ATTRIUTE.NONE),
                                    new CSettingComplexItem("CH4", new CSettingItem[] {
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1", wave_item_string: "I2"),
                                        new CSettingLabelItem(string.Empty, new string[]{"CH12"}, da_item_style),
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1")
                                        }, CSettingItem.ATTRIUTE.NONE),
                                    new CSettingComplexItem("CH5", new CSettingItem[] {
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1", wave_item_string: "U3"),
                                        new CSettingLabelItem(string.Empty, new string[]{"CH13"}, da_item_style),
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1")
                                        }, CSettingItem.ATTRIUTE.NONE),
                                    new CSettingComplexItem("CH6", new CSettingItem[] {
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1", wave_item_string: "I3"),
                                        new CSettingLabelItem(string.Empty, new string[]{"CH14"}, da_item_style),
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1")
                                        }, CSettingItem.ATTRIUTE.NONE),
                                    new CSettingComplexItem("CH7", new CSettingItem[] {
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1", wave_item_string: "U4"),
                                        new CSettingLabelItem(string.Empty, new string[]{"CH15"}, da_item_style),
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1")
                                        }, CSettingItem.ATTRIUTE.NONE),
                                    new CSettingComplexItem("CH8", new CSettingItem[] {
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1", wave_item_string: "I4"),
                                        new CSettingLabelItem(string.Empty, new string[]{"CH16"}, da_item_style),
                                        new CSettingDAoutContextMenuItem3390(string.Empty, null, null,
                                            new ContextMenuStripForDispItemSel[]{ CreateDaItemMenu() }, initial_value: "Urms1")
                                        }, CSettingItem.ATTRIUTE.NONE)
                                },
                                new int[]{0, 2} );
                // Layout returned: a heading row, one complex row with monitor, output frequency
                // and integration count, a blank label, a heading for the output items, and
                // finally m_DaOutWaveItem. The output-frequency choices come from the caller's
                // aout_freq_list with default "5KHZ" and DATA_SRC_SHARE. In the integration list
                // the value "1" is shown as "1/1" while the other values are shown as they are
                // sent.
                citems = new CSettingItem[] {
                    // D/A 出力
                    new CSettingLabelItem(string.Empty, new string[] { Properties.Resources.STR_WAVEFORM_OUTPUT, Properties.Resources.STR_FREQ_FS, Properties.Resources.STR_INTEG_FS }),
                    new CSettingComplexItem("", new CSettingItem[] {
                            // モニター
                            m_DaOutMonitor,
                            // 出力周波数
                            new CSettingListItem("", ":AOUT:FREQ", ":AOUT:FREQUENCY", aout_freq_list, "5KHZ", null, CSettingItem.ATTRIUTE.DATA_SRC_SHARE, "F"),
                            // Nave積算数
                            new CSettingListItem("", ":AOUT:INTEG", ":AOUT:INTEGRATE", new ArrayList {
                                new CSettingValue("1/10", list_padding + "1/10"),
                                new CSettingValue("1/2", list_padding + "1/2"),
                                new CSettingValue("1", list_padding + "1/1"),
                                new CSettingValue("5", list_padding + "5"),
                                new CSettingValue("10", list_padding + "10"),
                                new CSettingValue("50", list_padding + "50"),
                                new CSettingValue("100", list_padding + "100"),
                                new CSettingValue("500", list_padding + "500"),
                                new CSettingValue("1000", list_padding + "1000"),
                                new CSettingValue("5000", list_padding + "5000"),
                                new CSettingValue("10000", list_padding + "10000")
                                }, "1", null, CSettingItem.ATTRIUTE.NONE, "F0"),

                        }, CSettingItem.ATTRIUTE.NONE),
                    new CSettingLabelItem(null),
                    // ラベル
                    new CSettingLabelItem(string.Empty, new string[] { Properties.Resources.STR_DA_OUTPUT_ITEM }),
                    m_DaOutWaveItem
                };
            }
            // Contains the five entries above when the option test passed, otherwise the empty
            // array.
            return citems;
        }

        /// <summary>
        /// settingsで保存したWAVEFORM OUTPUTの設定をフォームの設定に反映させる
        /// </summary>
        internal void NormalizeDaOutput()
        {
            // m_DaOutWaveItem is assigned only inside CreateSettingItems_Da when the option test
            // passes, so calling this method before that, or on a unit without the option, does
            // nothing.
            if (m_DaOutWaveItem != null)
            {
                // The wave-item object does the work; this method only forwards the call when the
                // item exists.
                m_DaOutWaveItem.NormalizeDaOutput();
            }
        }

        /// <summary>
        /// 全項目アップロードの共通処理（CSV設定含む）
        /// </summary>
        /// <returns></returns>
        public override bool UploadSetting ()
        {
            // Stays false if the connection cannot be opened or there are no setting groups.
            bool ret = false;
            // Records whether the caller already held the connection, so that the close at the end
            // only undoes an open made by this method.
            bool already_open = m_Opened;

            // Any exception skips the rest of the upload, including the sync and integration state
            // updates, and is turned into a false return.
            try
            {
                if (m_Opened == false)
                {
                    // If Open fails without throwing, m_Opened stays false, nothing is sent and
                    // false is returned.
                    Open();
                }

                // Both conditions are needed: an open connection and a built group array; with
                // either missing no command is sent.
                if (m_Opened && m_SettingItems != null)
                {
                    // Length of the first dimension of m_SettingItems, which is the number of
                    // setting groups sent in index order.
                    int grp_cnt = m_SettingItems.GetLength(0);
                    // Assumes success from here; a failing group or a failing CSV upload turns it
                    // back to false.
                    ret = true;

                    // *ESRで直前のコマンドが正常実行されたか確認
                    // 　処理を加える前に、モードチェンジでエラーがおきるかの確認
                    m_LastStb = ExecQuery("*ESR?");
                    // In IEEE 488.2, *ESR? reads and clears the standard event status register, so
                    // this first read discards events left from earlier commands, and each later
                    // read reflects only the group just sent.
                    Console.WriteLine("C3390.UploadSetting(): 開始 *ESR?->{0}", m_LastStb);
                    // Groups are sent in ascending index order; later groups can depend on the
                    // state that earlier groups set on the instrument.
                    for (int i = 0; i < grp_cnt; i++)
                    {
                        // The first group that reports failure stops the loop, so later groups are
                        // not sent and the CSV upload is skipped.
                        if (m_SettingItems[i].UploadSetting() == false)
                        {
                            Console.WriteLine("C3390.UploadSetting(): grp{0}  failed!!", i);
                            ret = false;
                            break;
                        }
                        Console.WriteLine("C3390.UploadSetting(): grp{0} sucess!!", i);
                        // The status byte after each successful group is kept in m_LastStb and
                        // logged, but the loop does not branch on it; only the group's own return
                        // value decides success.
                        m_LastStb = ExecQuery("*ESR?");
                        Console.WriteLine("C3390.UploadSetting(): *ESR?->{0}", m_LastStb);
                    }
                    // The CSV item selection is sent only after every setting group succeeded.
                    if (ret)
                    {
                        // UploadCsvSetting closes and reopens the connection itself, so after this
                        // call the link is open again if the reopen succeeded, even when the
                        // caller had it open before.
                        ret = UploadCsvSetting();
                    }

                    // 同期モード状態更新
                    UpdateSyncState ();
                    // 積算有効状態更新をここでも行う
                    UpdateIntegState (null);
                }

                // Closes only when this method opened the connection, so a caller that held it
                // open keeps it.
                if (already_open == false)
                {
                    Close ();
                }
            }
            catch (Exception ex)
            {
                // The null-conditional call binds before the concatenation, so a null TargetSite
                // adds an empty string rather than throwing inside the handler.
                Console.WriteLine ("C3390.UploadSetting():" + ex.Message + "\n" + ex.TargetSite ?.ToString ());
                // Any exception, whether from opening, a group upload or the CSV upload, makes the
                // whole upload report failure.
                ret = false;
                // Same rule as on the normal path: close only what this method opened.
                if (already_open == false)
                {
                    Close ();
                }
            }
            return ret;
        }

        /// <summary>
        /// カスタムデータ保存（m_CsvSettingへの格納）用の保存設定を正規化する
        /// </summary>
        private void NormalizeCsvSaveSetting()
        {
            // The temporary copy has the same concrete type when this is a CPw3390, and is a plain
            // C3390 for any other type. Working on a copy keeps this object's measurement items
            // unchanged while the save selection is normalized.
            C3390 save_csv_setting = GetType() == typeof(CPw3390) ? new CPw3390(this) : new C3390(this);
            // On the copy, the parameterless overload pushes the copy's m_CsvSetting parameters
            // into its measurement and harmonic items, clearing each item's output flag first.
            save_csv_setting.CopySaveSettingFromMeasParam();

            // The normalization runs on the copy's items, after they have received the CSV
            // parameters.
            save_csv_setting.NormalizeSaveSetting();
            // save_csv_settingの保存値をコピー
            CopyCSVSaveSetting(save_csv_setting);
        }

        /// <summary>
        /// カスタムデータ保存（m_CsvSettingへの格納）用、１データの設定コマンド送信
        /// </summary>
        /// <returns></returns>
        private bool UploadCsvSetting()
        {
            // Starts as success; only a send that returns zero or less, or an exception, makes it
            // false.
            bool ret = true;

            try
            {
                // Reached only from UploadSetting after every setting group has succeeded.
                Console.WriteLine("C3390.UploadCsvSetting: Start");

                // 一旦切断してから接続し直す
                Close();
                // Normalizing happens while the connection is closed; it rebuilds m_CsvSetting's
                // parameters from the temporary copy, so the command strings read below reflect
                // the normalized selection.
                NormalizeCsvSaveSetting();

                // The main measurement items and the harmonic items each produce their own command
                // strings, and both are sent below.
                MeasItemParam3390 meas_param = m_CsvSetting.m_MeasParam;
                var cmd = meas_param.DataItemCommandStrings;

                MeasHarmItemParam3390 measharm_param = m_CsvSetting.m_MeasHarmParam;
                var cmd_harm = measharm_param.DataItemCommandStrings;
                                
                // After the Close above, m_Opened is expected to be false, so this reopens the
                // connection before sending.
                if (m_Opened == false)
                {
                    Open();
                }
                // If the reopen fails without throwing, nothing is sent and the method returns
                // true, because ret is cleared only by a failed send or an exception.
                if (m_Opened)
                {
                    // A send result of zero or less counts as failure; the harmonic commands are
                    // sent only when the main item commands succeeded.
                    if (SendCommand(cmd) <= 0)
                    {
                        ret = false;
                    }
                    else if(SendCommand(cmd_harm) <= 0)
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The connection is not closed here; UploadSetting closes it afterwards when it
                // opened it.
                Console.WriteLine("C3390.UploadCsvSetting():" + ex.Message + "\n" + ex.TargetSite?.ToString());
                ret = false;
            }
            // The connection is left in whatever state Open produced; closing it is the caller's
            // job.
            return ret;
        }


        /// <summary>
        /// カスタムデータ用設定の保存設定を測定アイテムに格納しているMeasParamからコピーする
        /// </summary>
        /// <param name="meas_param"></param>
        private void CopySaveSettingFromMeasParam(MeasItemParam3390 meas_param)
        {
            // Exceptions are logged and swallowed, so items updated before a failure keep their
            // new settings and the caller is not told.
            try
            {
                // m_MeasItems is a jagged array of rows; a null outer array means there is nothing
                // to update.
                if (m_MeasItems != null)
                {
                    int src = m_MeasItems.GetLength(0);
                    for (int src_i = 0; src_i < src; src_i++)
                    {
                        // The first null row ends the scan, so rows after a null row are never
                        // updated even if they are populated.
                        if (m_MeasItems[src_i] == null)
                        {
                            break;
                        }
                        int src_j = m_MeasItems[src_i].GetLength(0);
                        for (int j = 0; j < src_j; j++)
                        {
                            // Each entry must be a CMeasItem3390; any other type throws, and the
                            // exception is caught below.
                            CMeasItem3390 dest = (CMeasItem3390)m_MeasItems[src_i][j];

                            // Clearing the output flag before the update means that only what the
                            // parameter object re-enables stays marked for output.
                            dest.ClearOutputFlag();

                            //保存アイテム更新
                            dest.UpdateSaveSettingFromMeasItemParam(meas_param);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("C3390.CopySaveSettingFromMeasParam: err: {0}", ex);
            }
        }

        /// <summary>
        /// カスタムデータ用設定の保存設定を測定アイテムに格納しているMeasHarmParamからコピーする
        /// </summary>
        /// <param name="meas_harm_param"></param>
        private void CopySaveSettingHarmFromMeasParam(MeasHarmItemParam3390 meas_harm_param)
        {
            // As with the main items, exceptions are logged and swallowed and earlier updates are
            // kept.
            try
            {
                if (m_MeasItemHarmList != null)
                {
                    //アイテムのサイズ
                    int src_len = m_MeasItemHarmList.GetLength(0);
                    for (int src_i = 0; src_i < src_len; src_i++)
                    {
                        CMeasItem3390Harm src = m_MeasItemHarmList[src_i];
                        // The harmonic list is read up to its first null entry; entries after it
                        // are not updated.
                        if (src == null)
                        {
                            break;
                        }

                        //保存アイテム更新
                        src.UpdateSaveSettingFromMeasItemParam(meas_harm_param);
                    }

                    //周波数測定アイテム更新
                    m_MeasItemHarmFreqList[0].UpdateSaveSettingFromMeasItemParam(meas_harm_param);

                }
            }
            catch (Exception ex)
            {
                // Any failure here, including during the frequency-item update, ends the method
                // after logging.
                Console.WriteLine("C3390.CopySaveSettingHarmFromMeasParam: err: {0}", ex);
            }
        }

        /// <summary>
        /// CSV設定の測定アイテムパラメータを返します
        /// </summary>
        /// <returns></returns>
        public MeasItemParam3390 CopyCsvMeasItemParam()
        {
            // A default parameter object is built first, so callers receive a non-null result even
            // when m_CsvSetting is null.
            MeasItemParam3390 meas_param = new MeasItemParam3390();
            if (m_CsvSetting != null)
            {
                // When m_CsvSetting exists, the default is discarded and its stored m_MeasParam is
                // returned.
                meas_param = m_CsvSetting.m_MeasParam;
            }
            return meas_param;
        }
        /// <summary>
        /// CSV設定の測定アイテムパラメータ(高調波)を返します
        /// </summary>
        /// <returns></returns>
        public MeasHarmItemParam3390 CopyCsvMeasItemHarmParam()
        {
            // Same pattern as CopyCsvMeasItemParam: a newly constructed default, replaced by
            // m_CsvSetting's harmonic parameter whenever m_CsvSetting is set.
            MeasHarmItemParam3390 meas_harm_param = new MeasHarmItemParam3390();
            if (m_CsvSetting != null)
            {
                meas_harm_param = m_CsvSetting.m_MeasHarmParam;
            }
            return meas_harm_param;
        }

        /// <summary>
        /// 保存項目の事前処理
        /// </summary>
        /// <param name="from_instrument_setting"></param>
        /// <param name="phase"></param>
        public override void PreProcess4SaveItemSetting(bool from_instrument_setting = false, int phase = 0)
        {
            // Acts only in the second phase (phase 1) of a save that comes from the instrument's
            // settings; for any other combination this override does nothing.
            if (from_instrument_setting && phase == 1)
                CopySaveSettingFromMeasParam();
        }

        /// <summary>
        /// Expects m_CsvSetting to be set, because both of its parameters are read without a null
        /// check. The main items are updated before the harmonic items, and each step swallows its
        /// own exceptions.
        /// </summary>
        public void CopySaveSettingFromMeasParam()
        {
            MeasItemParam3390 meas_param = m_CsvSetting.m_MeasParam;
            MeasHarmItemParam3390 meas_harm_param = m_CsvSetting.m_MeasHarmParam;
            // Both private overloads receive the objects held in m_CsvSetting, so the items are
            // updated from the currently stored CSV selection.
            CopySaveSettingFromMeasParam(meas_param);
            CopySaveSettingHarmFromMeasParam(meas_harm_param);
        }


        /// <summary>
        /// CSV設定をコピーする
        /// </summary>
        /// <param name="src_target"></param>
        public override void CopyCSVSaveSetting(CCommTarget src_target)
        {
            // The main parameter is assigned before the harmonic one, so an exception in the
            // second call leaves the main parameter updated and the harmonic one unchanged.
            try
            {
                // src_target must be a C3390 or a type derived from it; any other type throws
                // InvalidCastException, which is logged below and leaves both parameters
                // unchanged.
                C3390 src = (C3390)src_target;
                //カスタムデータも限りなくコピーしてしまう
                m_CsvSetting.m_MeasParam = src.CopySaveSetting2MeasParam();
                m_CsvSetting.m_MeasHarmParam = src.CopySaveSetting2MeasHarmParam();
            }
            catch (Exception ex)
            {
                Console.WriteLine("CCommTarget.CopySaveSetting: err: {0}", ex);
            }
        }

        /// <summary>
        /// カスタムデータ用設定の保存設定をMeasParamにコピーする
        /// </summary>
        /// <returns></returns>
        internal MeasItemParam3390 CopySaveSetting2MeasParam()
        {
            // The parameter object stored in m_CsvSetting is reset and refilled in place, and the
            // same object is returned.
            MeasItemParam3390 dest_param = m_CsvSetting.m_MeasParam;
            try
            {
                // Reset first so that channels enabled earlier but no longer enabled drop out of
                // the result.
                dest_param.reset();
                if (m_MeasItems != null)
                {
                    int src = m_MeasItems.GetLength(0);
                    for (int src_i = 0; src_i < src; src_i++)
                    {
                        // Stops at the first null row, matching CopySaveSettingFromMeasParam, so
                        // both directions cover the same rows.
                        if (m_MeasItems[src_i] == null)
                        {
                            break;
                        }
                        int src_j = m_MeasItems[src_i].GetLength(0);
                        for (int j = 0; j < src_j; j++)
                        {
                            CMeasItem3390 src_item = (CMeasItem3390)m_MeasItems[src_i][j];

                            //保存アイテム更新
                            for (int ch = 0; ch < src_item.m_ChNum; ch++)
                            {
                                if (src_item.IsEnable(ch))
                                {
                                    src_item.RegistMeasItemParam(dest_param, ch);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the partly filled parameter is still returned, containing
                // the channels registered before the failure.
                Console.WriteLine("C3390.CopySaveSetting2MeasParam: err: {0}", ex);
            }
            // The returned object is m_CsvSetting's own parameter, which CopyCSVSaveSetting then
            // assigns into the target's m_CsvSetting.
            return dest_param;
        }
    }
}
