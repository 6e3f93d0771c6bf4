/*
 * Adapts the shared communication-target base to one power-measuring instrument. It decides which
 * settings-dialog controls are enabled from the values of related controls, runs zero adjustments,
 * reads ranges and binary waveforms from the instrument, refreshes cached instrument state, and
 * builds media and file commands. Most instrument methods remember whether the link was already
 * open, open it if needed, send commands, poll ":DEMAG?" while it answers BUSY, and close the link
 * in finally only if they opened it. UpdateWaveformData scales its data with GetRangeValue and
 * fills the chart elements that InisializeInstWaveData creates, so m_InstWave must exist first.
 * Fields such as m_Wiring, m_HoldState and m_IntegMode are refreshed by the Update methods and
 * then read by the enable rules and by IsCongiurableState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.NI4882;
using System.Threading;
namespace EvnoVia
{
    public partial class C3390 : CCommTarget
    {
        #region 設定プロパティ
        #region ダイアログの防止設定メソッドの上書き設定
        /// <summary>
        /// Returns the enabled flags for one settings-dialog item, one entry per channel or per
        /// sub-control, or null when setting_id matches no rule here. Some branches do more than
        /// report: the integration-mode rule writes RMS into m_IntegModeSetting, and the
        /// external-input rules set Enabled on the found control themselves. If a step throws, the
        /// error is logged and whatever result was already built is returned, which may still be
        /// null.
        /// </summary>
        public override bool[] GetSettingEnable(string setting_id)
        {
            // Stays null for an unknown id, which tells the caller that no rule is defined for it.
            bool[] result = null;

            try
            {
                // Read once here because both the integration-mode rule and the vector-display
                // rule need the wiring.
                WIRING wir_setting = GetWiringSetting4InstrumentSetting;

                #region 単語単位で表示するセパレート窓セッティング
                // CURRENT:TYPE 33xx
                if (setting_id == ":CURR{0}:TYPE")
                {
                    // One flag per input channel. A channel's type selector is enabled only when
                    // IsUseCT9920 reports true for that channel.
                    result = new bool[m_InputChNum];
                    for (int ch = 0; ch < m_InputChNum; ch++)
                    {
                        // The chain below starts with a new if, so ":CURR{0}:TYPE" is tested on
                        // its own and the chain that follows is not part of it.
                        result[ch] = m_CurrentSensorTypeSetting.IsUseCT9920(ch);
                    }
                }
                #endregion 単語単位で表示するセパレート窓セッティング
                #region レンジの連動セッティング
                // CURRENT:RANGE E:AC/AC
                if (setting_id == ":CURR{0}:RANG")
                {
                    // A channel's current range is editable only while its auto-range checkbox is
                    // unchecked. If the auto item or its checkbox is missing, the channel stays
                    // enabled.
                    result = new bool[m_InputChNum];
                    CSettingCheckBoxItem auto_ctrl = ((CSettingCheckBoxItem)SearchSettingItem(":CURR{0}:AUTO"));
                    for(int ch = 0; ch < m_InputChNum; ch++)
                    {
                        // Defaults to enabled, so a missing auto-range control cannot lock the
                        // range selector.
                        result[ch] = true;
                        if (auto_ctrl != null)
                        {
                            CheckBox acrc = (CheckBox)auto_ctrl.GetSettingControl(ch);
                            if (acrc != null && acrc.Checked == true)
                            {
                                // Example: with auto checked on channel 2 only, the result is
                                // {true, false, true, true} on a four-channel unit.
                                result[ch] = false;
                            }
                        }
                    }
                }
                // VOLTAGE:RANGE E:AC/AC
                else if (setting_id == ":VOLT{0}:RANG")
                {
                    // Same rule as the current range, but tied to the voltage auto-range checkbox
                    // ":VOLT{0}:AUTO".
                    result = new bool[m_InputChNum];
                    CSettingCheckBoxItem auto_ctrl = ((CSettingCheckBoxItem)SearchSettingItem(":VOLT{0}:AUTO"));
                    for (int ch = 0; ch < m_InputChNum; ch++)
                    {
                        result[ch] = true;
                        if (auto_ctrl != null)
                        {
                            CheckBox acrc = (CheckBox)auto_ctrl.GetSettingControl(ch);
                            if (acrc != null && acrc.Checked == true)
                            {
                                result[ch] = false;
                            }
                        }
                    }
                }
                // Integ[DC]Mode
                else if (setting_id == ":INTEG:MODE{0}")
                {
                    // A channel allows DC integration only if IsIntegModeEnable accepts it for the
                    // current wiring and its sensor is not reported as AC.
                    result = new bool[m_InputChNum];
                    for (int ch = 0; ch < m_InputChNum; ch++)
                    {
                        result[ch] = IsIntegModeEnable(ch, wir_setting);
                        // The AC sensor check runs after the wiring check, so an AC sensor
                        // disables the channel even when the wiring would allow it.
                        if (m_CurrentSensorTypeSetting.GetAcDcTypeString(ch) == "AC") { result[ch] = false; }     // AC電流センサがつながっているパスの状態を優先
                        if (result[ch] == false
                            && m_IntegModeSetting != null)
                        {
                            // A disabled channel has its mode forced to RMS, so the dialog cannot
                            // keep a DC selection that the channel no longer permits.
                            m_IntegModeSetting.SetValue(ch, new string[] { "RMS" }, true); // 使用しない場合は強制的にRMS設定
                        }
                    }
                }
                #endregion レンジの連動セッティング
                #region ベクトルの表示・非表示
                else if (setting_id == ":DELT" || setting_id == ":OPER")
                {
                    // A single flag that is true only for the TYPE7 wiring. Every other wiring
                    // hides these vector settings.
                    result = new bool[1];
                    result[0] = false;
                    if (wir_setting == WIRING.TYPE7_3P3W3M_1P2W)
                    {
                        result[0] = true;
                    }
                }
                #endregion ベクトルの表示・非表示
                #region (自動)保存ファイル数
                else if (setting_id == ":SAVE:AUTO:FOLD")
                {
                    // The automatic save folder is editable only while the ":CARD:AUTO:SAVE" combo
                    // shows "ON". If that item is missing, the empty string leaves the flag false.
                    result = new bool[1];
                    CSettingListItem autosw_setting = ((CSettingListItem)SearchSettingItem(":CARD:AUTO:SAVE", 4));
                    string sw_str1 = string.Empty;

                    if (autosw_setting != null)
                    {
                        ComboBox cb1 = (ComboBox)autosw_setting.GetSettingControl(0);
                        // SelectedValue is cast to string, so this rule expects the combo to be
                        // bound to string values.
                        sw_str1 = (string)cb1.SelectedValue;
                    }
                    if (sw_str1 == "ON")
                    {
                        result[0] = true;
                    }
                }
                #endregion (自動)保存ファイル数
                #region 積算設定
                else if (setting_id == ":INTEG:STAT")
                {
                    // Integration start/stop is enabled unless IsSyncSlaveAll is true.
                    result = new bool[] { !IsSyncSlaveAll };
                    if (m_binaryFileData != null)
                    {
                        // When binary file data is loaded, this is replaced by a single default
                        // false flag, so integration cannot be controlled during playback.
                        result = new bool[1];
                    }
                }
                #endregion 積算設定
                #region 外部モータ入力類の制限
                #region sRBIN baud
                else if (setting_id == ":RS232:BAUD")
                {
                    // Baud rate is enabled for any connection choice other than "THERMO". A
                    // missing connection item leaves the string empty, which also counts as
                    // enabled.
                    result = new bool[1];
                    CSettingListItem ct2rs232_setting = ((CSettingListItem)SearchSettingItem(":RS232:CONN", 4));
                    string ct2rs232_str1 = string.Empty;

                    if (ct2rs232_setting != null)
                    {
                        ComboBox cb1 = (ComboBox)ct2rs232_setting.GetSettingControl(0);
                        ct2rs232_str1 = (string)cb1.SelectedValue;
                    }
                    if (ct2rs232_str1 != "THERMO")
                    {
                        result[0] = true;
                    }
                }
                #endregion sRBIN baud

                #region モータ検知レンジ-EXTA or EXTB
                // EXTX-RANG, EXTX:SCALE
                else if ( setting_id == ":EXTA:RANG" || setting_id == ":EXTB:RANG"
                       || setting_id == ":EXTA:SCAL" || setting_id == ":EXTB:SCAL")
                {
                    // Range and scaling for the analog external inputs apply only while the
                    // related pulse/frequency type reads "OFF". The control's Enabled is set here
                    // as well as in the returned flag.
                    result = new bool[1];
                    // 入力レベル設定
                    string out_type = GetMotorInputTypeString(setting_id);
                    // If the item or its control is missing, result stays a single false flag and
                    // no control is changed.
                    CSettingItem setting_item = SearchSettingItem(setting_id, 6);
                    Control setting_control = (setting_item != null) ? setting_item.GetSettingControl(0) : null;
                    if (setting_control != null){
                        if (out_type == "OFF")
                        {
                            setting_control.Enabled = true;
                            result[0] = true;
                        }
                        else
                        {
                            setting_control.Enabled = false;
                        }
                    }
                }
                #endregion モータ検知レンジ-EXTA or EXTB
                #region モータ周波数-EXTA or Pulse
                else if (setting_id == ":EXTA:FREQ:TORQ" || setting_id == ":EXTA:FREQ:RANG" // Pulse
                    || setting_id == ":EXTB:PULS:FREQ" || setting_id == ":EXTB:PULS:NUMB" || setting_id == ":EXTB:PULS:CHZ"
                    || setting_id == ":EXT:PHAS:OFFS")  // add 2018.05.16
                {
                    // The opposite of the range rule: frequency and pulse settings are enabled
                    // only while the related input type is not "OFF".
                    result = new bool[1];
                    // 入力レベル設定
                    string out_type = GetMotorInputTypeString(setting_id);
                    CSettingItem setting_item = SearchSettingItem(setting_id, 6);
                    Control setting_control = (setting_item != null) ? setting_item.GetSettingControl(0) : null;
                    if (setting_control != null)
                    {
                        if (out_type != "OFF")
                        {
                            setting_control.Enabled = true;
                            result[0] = true;
                        }
                        else
                        {
                            setting_control.Enabled = false;
                        }
                    }

                    //パルス数の上限値
                    if (setting_id == ":EXTB:PULS:NUMB")
                    { 
                        // For the pulse count, the allowed range and step width follow the motor
                        // value in ":EXTB:PULS:MOT". The value is halved with integer division, so
                        // 8 gives 4 and 7 gives 3.
                        CSettingNumUD setMotorAcqInf = ((CSettingNumUD)SearchSettingItem(":EXTB:PULS:MOT", 6));
                        if (setMotorAcqInf != null)
                        {
                            // This cast assumes setting_item was found as a numeric up-down item.
                            // If the lookup failed, the resulting exception is caught and logged
                            // by the outer handler.
                            int motorCnt = setMotorAcqInf.GetSettingValue(0) / 2;
                            ((CSettingNumUD)setting_item).SetRange(60000, (decimal)motorCnt, 0);
                            ((CSettingNumUD)setting_item).SetStepWidth(motorCnt, 0);
                        }
                    }
                    else if (setting_id == ":EXTA:FREQ:RANG")
                    {
                        // ○機能で強制的に上と同様な制御分岐
                        bool[] cl = new bool[result.Length + 1] ;
                        // The frequency range item has two sub-controls, so the single flag is
                        // copied into a two-entry array. For example, {true} becomes {true, true}.
                        cl[0] = cl[1] = result[0];
                        result = cl;
                    }
                }
                #endregion モータ周波数-
                #region モーメントの極間同期調節
                else if (setting_id == ":EXTA:PHAS:ZERO")
                {
                    // Phase zeroing needs both pulse input B switched "ON" and the harmonic sync
                    // source set to "Ext". Both sub-controls get the same flag.
                    bool result_t1 = (m_ExtBPulseSetting.GetSettingString(0).ToString() == "ON");
                    bool result_t2 = (m_HarmSyncSourceSetting.GetSettingString(0).ToString() == "Ext");
                    bool enable_flag = (result_t1 && result_t2);
                    result = new bool[] { enable_flag, enable_flag };
                }
                #endregion モーメントの極間同期調節
                #endregion 外部モータ入力類の制限
                #region リレー順次出力
                #region リレー順次出力の同期時間の機器設定前処理
                else if (setting_id == ":TIME:TIME")
                {
                    // The three time sub-controls share one flag, which is true when the
                    // ":TIME:CONT" combo text, after trimming, is anything but "OFF". A missing
                    // combo yields false.
                    result = new bool[3];
                    CSettingListItem timeout_sw = (CSettingListItem)SearchSettingItem(":TIME:CONT");
                    ComboBox timeout_control = (timeout_sw != null) ? (ComboBox)timeout_sw.GetSettingControl(0) : null;
                    bool timeout_sw_flag = (timeout_control != null) ? (timeout_control.Text.Trim() != "OFF") : false;
                    for (int i = 0; i < 3; i++)
                    {
                        result[i] = timeout_sw_flag;
                    }
                }
                #endregion リレー順次出力の同期時間の機器設定前処理
                #region リレー順次出力の同期条件の機器設定前処理
                else if (setting_id == ":STIM:STAR" || setting_id == ":STIM:STOP")
                {
                    // Start and stop timer settings follow the ":STIM:CONT" combo text in the same
                    // way as the ":TIME:TIME" rule.
                    result = new bool[6];
                    CSettingListItem stimeout_sw = (CSettingListItem)SearchSettingItem(":STIM:CONT");
                    ComboBox stimeout_control = (stimeout_sw != null) ? (ComboBox)stimeout_sw.GetSettingControl(0) : null;
                    bool stimeout_sw_flag = (stimeout_control != null) ? (stimeout_control.Text.Trim() != "OFF") : false;
                    for (int i = 0; i < 5; i++)
                    {
                        result[i] = stimeout_sw_flag;
                    }
                }
                #endregion リレー順次出力の同期条件の機器設定前処理
                #endregion リレー順次出力
                #region D/A波形確認時の出力FSスケーリング
                else if (setting_id == ":AOUT:MON:SCAL")
                {
                    // Analog-output scaling is enabled only while the monitor setting reads "ON".
                    string monitor_num = m_DaOutMonitor.GetSettingString(0);
                    result = new bool[] { (monitor_num == "ON") };
                }
                #endregion スケーリング
                #region WAVE:WAVE?で取得したデータをロードして表示する場合
                // 再生時のダイアログ判定: HOLD
                else if (m_binaryFileData != null && setting_id == ":HOLD")
                {
                    // While loaded waveform data is being shown, all four hold sub-controls are
                    // disabled.
                    result = new bool[4];
                    for (int i = 0; i < 4; i++) { result[i] = false; }
                }
                // 再生時のダイアログ判定: RS232: Clock
                else if (m_binaryFileData != null && setting_id == ":CLOC")
                {
                    // Same playback rule for the five clock sub-controls.
                    result = new bool[5];
                    for (int i = 0; i < 5; i++) { result[i] = false; }
                }
                // 再生時のダイアログ判定: Default
                else if (m_binaryFileData != null && setting_id == "*RST")
                {
                    // A fresh bool array is all false, so reset is disabled during playback.
                    result = new bool[1];
                }
                // 再生時のダイアログ判定: RutoHolding
                else if (m_binaryFileData != null && setting_id == ":DEMA")
                {
                    // A single false flag disables ":DEMA" during playback.
                    result = new bool[1];
                }
                #endregion WAVE:WAVE?で取得したデータをロードして表示する場合
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so callers see the partial or null result and no
                // error.
                Console.WriteLine("C3390.GetSettingEnable: err: {0}", ex);
            }
            return result;
        }

        /// <summary>
        /// Reads the type selector that governs an external-input setting. Ids containing ":EXTB"
        /// map to ":EXTB:PULS", and all others map to ":EXTA:FREQ".
        /// </summary>
        private string GetMotorInputTypeString(string hint_string)
        {
            string result = "OFF";
            string id = (hint_string.IndexOf(":EXTB") >= 0) ? ":EXTB:PULS" : ":EXTA:FREQ";
            // The phase offset id contains no ":EXTB" but is tied to the B pulse selector, so it
            // is redirected here.
            if (hint_string == ":EXT:PHAS:OFFS") { id = ":EXTB:PULS"; } // add 2018.05.16
            CSettingItem pulse_setting_item = SearchSettingItem(id, 6);
            ComboBox cm = (pulse_setting_item != null) ? (ComboBox)pulse_setting_item.GetSettingControl(0) : null;
            if (cm != null)
            {
                // If the selector has no selection, this can become null, and then neither the
                // "OFF" nor the not-"OFF" comparisons of the callers match as they would for a
                // real value.
                result = (string)cm.SelectedValue;
            }
            // Returns "OFF" when the selector item or its control is missing.
            return result;
        }
        #endregion ダイアログの防止設定メソッドの上書き設定
        #endregion 設定プロパティ

        /// <summary>
        /// 零点補正.
        /// </summary>
        /// <returns></returns>
        public override bool ExecZeroAdjust()
        {
            // Reports success only when the instrument finally answers ":DEMAG?" with "OK". Any
            // other final reply, a failed send, or an exception gives false.
            bool result = false;
            // Remembering the open state lets the method borrow a link that the caller already
            // holds without closing it afterwards.
            bool wasOpen = m_Opened;
            try
            {
                if (!wasOpen) { Open(); }
                // Switches the display to the measurement screen and starts zero adjustment in one
                // command. The query is sent only if the send reported more than zero.
                if (m_Opened && SendCommand(":DISP:KEY MEAS;:DEMAG") > 0)
                {
                    // The instrument answers BUSY while zero adjustment is still running. Polling
                    // continues every 500 ms until another reply arrives, with no limit on
                    // attempts.
                    Thread.Sleep(500);
                    string ret = ExecQuery(":DEMAG?");
                    while (ret == "BUSY")
                    {
                        Thread.Sleep(500);
                        ret = ExecQuery(":DEMAG?");
                    }
                    Console.WriteLine("C3390.ExecZeroAdjust: {0}", ret);
                    if (ret == "OK")
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("C3390.ExecZeroAdjust: err: {0}", ex);
            }
            finally
            {
                // Closes only a link that this method opened itself.
                if (!wasOpen) { Close(); }
            }
            return result;
        }

        #region MOTOR
        /// <summary>
        /// モータ入力の零点補正.
        /// </summary>
        /// <returns></returns>
        internal bool ExecMotorZeroAdjust()
        {
            // Does nothing and returns false unless the MOTOR option flag is set.
            bool result = false;
            // Starts as true so that finally does not call Close when the option is absent and the
            // link was never touched.
            bool wasOpen = true;
            try
            {
                if (m_OptInfo.HasFlag(CCommTarget.OPT_INFO.MOTOR))
                {
                    wasOpen = m_Opened;
                    if (!wasOpen) { Open(); }
                    if (m_Opened)
                    {
                        // The measurement screen is selected first with a short pause. Its send
                        // result is ignored, and only the ":EXTA:ZERO" send decides whether
                        // polling starts.
                        SendCommand(":DISP:KEY MEAS");
                        Thread.Sleep(100);
                        if (SendCommand(":EXTA:ZERO") > 0)
                        {
                            Thread.Sleep(500);
                            // External-input zeroing reports completion through the same ":DEMAG?"
                            // query that ExecZeroAdjust uses.
                            string ret = ExecQuery(":DEMAG?");
                            while (ret == "BUSY")
                            {
                                Thread.Sleep(500);
                                ret = ExecQuery(":DEMAG?");
                            }
                            Console.WriteLine("C3390.ExecZeroAdjust: {0}", ret);
                            if (ret == "OK")
                            {
                                result = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("C3390.ExecMotorZeroAdjust: err: {0}", ex);
            }
            finally
            {
                if (!wasOpen) { Close(); }
            }
            return result;
        }

        /// <summary>
        /// モータ入力の位相零点補正.
        /// </summary>
        /// <param name="is_clear">true:補正値をクリアする</param>
        /// <returns></returns>
        internal bool ExecMotorPhaseZeroAdjust(bool is_clear = false)
        {
            // Same flow as ExecMotorZeroAdjust, but it sends ":EXTA:PHAS:ZERO" with SET, or with
            // CLEAR when is_clear is true.
            bool result = false;
            bool wasOpen = true;
            try
            {
                if (m_OptInfo.HasFlag(CCommTarget.OPT_INFO.MOTOR))
                {
                    wasOpen = m_Opened;
                    if (!wasOpen) { Open(); }
                    if (m_Opened)
                    {
                        // The is_clear default is false, so a call with no argument stores a new
                        // phase zero instead of clearing it.
                        string param = is_clear ? "CLEAR" : "SET";
                        SendCommand(":DISP:KEY MEAS");
                        Thread.Sleep(100);
                        if (SendCommand(":EXTA:PHAS:ZERO " + param) > 0)
                        {
                            Thread.Sleep(500);
                            string ret = ExecQuery(":DEMAG?");
                            while (ret == "BUSY")
                            {
                                Thread.Sleep(500);
                                ret = ExecQuery(":DEMAG?");
                            }
                            Console.WriteLine("C3390.ExecZeroAdjust: {0}", ret);
                            if (ret == "OK")
                            {
                                result = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("C3390.ExecMotorPhaseZeroAdjust: err: {0}", ex);
            }
            finally
            {
                if (!wasOpen) { Close(); }
            }
            return result;
        }
        #endregion MOTOR
        #region NORMAL
        #region Range

        /// <summary>
        /// レンジ値を返す.
        /// </summary>
        /// <param name="type">種別.IまたはU</param>
        /// <param name="ch">チャネル.</param>
        /// <returns>レンジ値</returns>
        private double GetRangeValueSingle(RANGE_TYPE type, int ch)
        {
            // Returns 0 for a channel outside 0..m_InputChNum-1, an empty reply, or any exception.
            double result = 0;
            bool wasOpen = m_Opened;
            try
            {
                Console.WriteLine("C3390.GetRangeValue(): start");
                string str = string.Empty;
                string ret = string.Empty;
                string chan = string.Empty;
                if ((ch >= 0) && (ch < m_InputChNum))
                {
                    // Instrument channels are numbered from 1, so index 0 becomes "1".
                    chan = (ch + 1).ToString();
                }
                else
                {
                    // This return still passes through the finally block below.
                    return result;
                }


                if (!wasOpen) { Open(); }

                switch (type)
                {
                    case CCommTarget.RANGE_TYPE.U:
                        // Asks for the range and the VT ratio of the same channel in one query.
                        // The reply is expected as two values separated by ';'.
                        str = string.Format(":VOLT{0}:RANG?;:SCALE{0}:VT?", chan);
                        break;
                    case CCommTarget.RANGE_TYPE.I:
                        str = string.Format(":CURR{0}:RANG?;:SCALE{0}:CT?", chan);
                        break;
                    default:
                        // Any other type gives an empty query. ExecQuery is still called with it,
                        // and a blank reply leaves result at 0.
                        str = string.Empty;
                        break;
                }

                ret = ExecQuery(str); // レンジはこれ！
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    string[] vals = ret.Split(new[] { ';' });
                    switch (type)
                    {
                        case CCommTarget.RANGE_TYPE.U:
                            // The effective full scale is the range times the ratio. For example,
                            // a reply of "300;2" gives 600. A reply with only one field throws and
                            // is logged, so the method returns 0.
                            result = NumStringUtility.ParseDoubleByInvariantCulture(vals[0]) * NumStringUtility.ParseDoubleByInvariantCulture(vals[1]);
                            break;
                        case CCommTarget.RANGE_TYPE.I:
                            // Current uses the range times the CT ratio in the same way.
                            result = NumStringUtility.ParseDoubleByInvariantCulture(vals[0]) * NumStringUtility.ParseDoubleByInvariantCulture(vals[1]);
                            break;
                    }
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("C3390.GetRangeValue: {0}", ex.Message);
            }
            finally
            {
                if (!wasOpen) { Close(); }
            }
            return result;
        }


        /// <summary>
        /// レンジ値を返す.
        /// </summary>
        /// <param name="type">種別.IまたはU</param>
        /// <param name="ch">チャネル.</param>
        /// <returns>レンジ値</returns>
        public override double GetRangeValue(RANGE_TYPE type, int ch = 0)
        {
            // A negative ch means all channels. The largest effective range is returned, so ranges
            // 150, 600 and 300 give 600.
            double result = 0;
            if (ch >= 0)
            {
                result = GetRangeValueSingle(type, ch);
            }
            else
            {
                // Each call to GetRangeValueSingle may open and close the link on its own when the
                // caller has not opened it.
                for (int i=0; i < m_InputChNum; i++)
                {
                    result = Math.Max(result, GetRangeValueSingle(type, i));
                }
            }
            return result;
        }
        #endregion Range
        #endregion NORMAL

        #region 電子計器本体表示波形処理共通メソッド
        #region 波形リアルタイム表示に対応した、表示チャートオブジェクト仕様を作成する
        public override InstWaveChartSetting GetInstWaveChartSetting(System.Windows.Forms.DataVisualization.Charting.Axis axis_x)
        {
            // Starts from the base chart settings and adjusts only scrolling, tooltip and docking.
            InstWaveChartSetting result = base.GetInstWaveChartSetting(axis_x);
            result.ToolTip = false; 
            result.IsDockedInsideChartArea = false;
            // The scroll step is 1% of the visible X span and the smallest zoom is 0.1%. An axis
            // from 0 to 1000 gives 10 and 1.
            result.SmallScrollSize = (axis_x.Maximum - axis_x.Minimum) * 0.01; // リアルタイム波形アプリ
            result.SmallScrollMinSize = (axis_x.Maximum - axis_x.Minimum) * 0.001; // リアルタイム波形アプリ, ズーム表示CursorGridTable
            // The cursor interval is set as a fraction of the span and does not depend on the axis
            // limits.
            result.CursorIntervalXRate = 0.01;// リアルタイム波形アプリ, ズーム表示CursorGridTable

            return result;
        }
        #endregion
        #region 波形データチャート表示初期化
        /// <summary>デフォルトの波形データチャート表示スペックの配色</summary>
        protected virtual System.Drawing.Color[] InstWaveInitialColors
        {
            get
            {
                // Four colors, one per channel. InisializeInstWaveData indexes them 0 to 3, so an
                // override must return at least four.
                return new System.Drawing.Color[] {
                    System.Drawing.Color.Orange, System.Drawing.Color.Yellow, System.Drawing.Color.Aqua, System.Drawing.Color.Gray,
                };
            }
        }
        /// <summary>
        /// Creates the chart elements only once, then resets the point-count choices and the X and
        /// Y magnification lists on every call.
        /// </summary>
        public override void InisializeInstWaveData()
        {
            // The same 1000 serves as the InstWave interval and as the number of points shown.
            int interval_ms = 1000;
            string vFormat = "{F3}V";
            string aFormat = "{F3}A";
            string vUnit = "V";
            string aUnit = "A";
            
            System.Drawing.Color[] colors = InstWaveInitialColors;
            if (m_InstWave == null) {
                // Group 0 holds the four voltage traces and group 1 the four current traces.
                // UpdateWaveformData writes to groups 0 and 1 by channel index. The third group is
                // null.
                ChartElement[][] cElements = new ChartElement[][] {
                    new ChartElement[]{ 
                        new ChartElement("U1", colors[0], vFormat, vUnit ), 
                        new ChartElement("U2", colors[1], vFormat, vUnit ), 
                        new ChartElement("U3", colors[2], vFormat, vUnit ),
                        new ChartElement("U4", colors[3], vFormat, vUnit ),
                    },
                    new ChartElement[]{
                        new ChartElement("I1", colors[0], aFormat, aUnit ),
                        new ChartElement("I2", colors[1], aFormat, aUnit ),
                        new ChartElement("I3", colors[2], aFormat, aUnit ),
                        new ChartElement("I4", colors[3], aFormat, aUnit ),
                    },
                    null
                };
                m_InstWave = new InstWave(interval_ms, cElements);
            }
            // Selectable point counts. The -1 entry is labelled "All".
            m_InstWave.m_PointNumList
                = new System.Collections.ArrayList() {
                    new EvnoVia.ChartPointNum(1000),
                    new EvnoVia.ChartPointNum(5000),
                    new EvnoVia.ChartPointNum(10000),
                    new EvnoVia.ChartPointNum(50000),
                    new EvnoVia.ChartPointNum(-1, "All")
                };
            m_InstWave.WavePointNumForDisp = interval_ms;
            m_InstWave.m_LabelFormatX = "{0:F2}ms";
            // X magnification factors are shown as zoom ratios. A factor of 0.1 shows a tenth of
            // the span and is labelled "x10". A factor of 10 is labelled "x1/10".
            m_InstWave.m_AxisDispXMagList = new System.Collections.ArrayList
            {
                new CSettingValue(0.1M, "x10", "F"),//0
                new CSettingValue(0.2M, "x5","F"),
                new CSettingValue(0.5M, "x2","F"),
                new CSettingValue(1M, "x1","F"),
                new CSettingValue(2, "x1/2" ,"F"),
                new CSettingValue(5, "x1/5","F"),
                new CSettingValue(10, "x1/10","F"),
            };
            // The Y list only zooms out, by factors of 1 to 3.
            m_InstWave.m_AxisDispYMagList = new System.Collections.ArrayList{
                new CSettingValue(1, "x1","F"),
                new CSettingValue(2, "x1/2","F"),
                new CSettingValue(3, "x1/3","F")
            };
        }
        #endregion
        #region 波形計測データ取得

        /// <summary>
        /// 波形データの更新.
        /// </summary>
        /// <returns></returns>
        /// <remarks>true:データの更新に成功した</remarks>
        public override bool UpdateWaveformData()
        {
            // Runs only when m_UpdateRequest is set, and clears the flag afterwards whether or not
            // data was read. True means a full waveform set was received and pushed into the
            // charts.
            bool result = false;
            try
            {
                if (m_InstWave.m_UpdateRequest)
                {
                    // The full scale of channel 1 is read once and used to scale the voltage and
                    // current traces of every channel.
                    double vrange = GetRangeValue(RANGE_TYPE.U, 0);
                    double arange = GetRangeValue(RANGE_TYPE.I, 0);
                    int readBytes = 0;
                    if (WaveDataCondition)
                    {
                        // Up to 101 attempts: killretry is compared before it is incremented, so
                        // the loop stops when the count passes 100.
                        int killretry = 0;
                        int maxretry = 100;
                        bool debug_dump_mode = true;
                        // Reset before reading so that a failed attempt leaves a storage mode of
                        // 0.
                        m_InstWave.WaveStrageMode = 0; // エラーの場合に0と判定するように初期化
                        while (!result)
                        {
                            if (killretry++ > maxretry)
                            {
                                Console.WriteLine("3390.UpdateWaveformData(): Aborted!! ");
                                break;
                            }

                            // A failed send leaves result false and goes straight to the next
                            // attempt with no pause.
                            if (SendCommand(":DOWN:WAVE?") > 0)
                            {
                                // Set optimistically and cleared below if any part of the read
                                // fails. That restarts the whole transfer through the while loop.
                                result = true;
                                Thread.Sleep(50);
                                int len;
                                // The first 9 bytes are read and thrown away so that the next read
                                // starts at the 40-byte information block.
                                int SIZE_BIN_HEADER_LEN = 9; //#6..., header of Binblock data,及び#9文字列取捨用データサイズ指定
                                //simple #9取捨
                                len = RecieveData(SIZE_BIN_HEADER_LEN, false).Count<byte>();


                                //BinBlockに変更して、バイトの読み分けを行う
                                int SIZE_BIN_INFO_LEN = 40;
                                Thread.Sleep(50);
                                byte[] binary_info = RecieveData(SIZE_BIN_INFO_LEN, debug_dump_mode);
                                len = binary_info.GetLength(0);
                                // A short information block means the transfer is out of step. The
                                // method waits 100 ms and requests the whole waveform again.
                                if (len < SIZE_BIN_INFO_LEN)
                                {
                                    Thread.Sleep(100);
                                    result = false;
                                    Console.WriteLine("3390.UpdateWaveformData(): retry!! read binary_info: size={0}", len);
                                    continue;
                                }

                                readBytes += len;

                                // バイナリデータの取得
                                if (m_WaveDataNative == null) { m_WaveDataNative = new WAVE_DATA_NATIVE(); }
                                Console.WriteLine("3390.UpdateWaveformData(): read binary_info: size={0} retry_count={1}", len, killretry);
                                // The information block must be parsed before the data reads,
                                // because it sets m_PointNumber, which fixes the size of each
                                // block.
                                m_WaveDataNative.ReadBinaryInfoPart(binary_info);
                                m_WaveDataNative.DisposeWaveData();

                                // Reads blocks in a fixed order: for each channel, voltage first
                                // and then current.
                                for (int ch = 0; ch < WAVE_DATA_NATIVE.m_ChNum; ch++)
                                {
                                    for (WAVE_DATA_NATIVE.U_I type = WAVE_DATA_NATIVE.U_I.U; type < WAVE_DATA_NATIVE.U_I.I + 1; type++)
                                    {
                                        //Wave dataの読み出し
                                        int SIZE_SHORT = m_WaveDataNative.m_PointNumber * 2 * 2;
                                        Console.WriteLine("3390.UpdateWaveformData: read start: ch:{0},{1} size:{2}", ch, type.ToString(), SIZE_SHORT);
                                        byte[] wave_info = new byte[0];
                                        while (SIZE_SHORT > 0)
                                        {
                                            byte[] element = RecieveData(SIZE_SHORT, false);
                                            if (element.Length == 0)
                                            {
                                                Console.WriteLine("3390.UpdateWaveformData: read_err: ch:{0},{1}, rest:{2}", ch, type.ToString(), SIZE_SHORT );
                                                result = false;
                                                // An empty read ends both loops and sets result to
                                                // false, so the outer while asks for the whole
                                                // waveform again.
                                                ch = WAVE_DATA_NATIVE.m_IncludeChNum;   // 外側for文の:ch終了比較を強制
                                                break;
                                            }
                                            SIZE_SHORT -= element.Length;
                                            int srcIdx = wave_info.Length;
                                            // Pieces from several reads are appended so that
                                            // ReadWaveData receives one contiguous block.
                                            Array.Resize(ref wave_info, wave_info.Length + element.Length);
                                            Array.Copy(element, 0, wave_info, srcIdx, element.Length);
                                        }
                                        if (!result) { break; }
                                        m_WaveDataNative.ReadWaveData(ch, type, wave_info, 0);
                                    }
                                    if (!result) { break; }
                                }

                                if (result)
                                {
                                    // Stores the sampling rate that is passed to every chart
                                    // element below.
                                    m_InstWave.SampligRate = 1000 / m_WaveDataNative.m_SamplingSpeed; //INTERVALは固定1000/サンプリング周期
                                    int i;
                                    int first = 0;
                                    int second = 1;
                                    // Each element receives at most WavePointNumForDisp points,
                                    // which InisializeInstWaveData sets to 1000.
                                    int Numpoint = m_InstWave.WavePointNumForDisp;   // 2019: 保存必要数か表示リアルタイム数の波形を受け取る
                                    for (i = 0; i < m_InputChNum; i++)
                                    {
                                        //チャンネル番号でそれぞれの位置にdataを格納
                                        int posU = i * 2;
                                        int posI = i * 2 + 1;
                                        m_WaveDataNative.m_Label[posU] = string.Format("U{0}", i + 1);
                                        m_WaveDataNative.m_Label[posI] = string.Format("I{0}", i + 1);
                                        // vrange, arange注意
                                        string label = m_WaveDataNative.m_Label[posU];
                                        float samplingRate = m_WaveDataNative.m_Rate[posU];
                                        // Index 1 of the last dimension is passed first and index
                                        // 0 second. SetData receives the two arrays in that order.
                                        short[][] waveData = { m_WaveDataNative.m_WaveData[i, (int)WAVE_DATA_NATIVE.U_I.U, 1], m_WaveDataNative.m_WaveData[i, (int)WAVE_DATA_NATIVE.U_I.U, 0] };
                                        m_InstWave.m_ChartElements[first][i].SetData(label, samplingRate, waveData, vrange, m_InstWave.SampligRate, Numpoint);
                                        label = m_WaveDataNative.m_Label[posI];
                                        samplingRate = m_WaveDataNative.m_Rate[posI];
                                        short[][] waveI = { m_WaveDataNative.m_WaveData[i, (int)WAVE_DATA_NATIVE.U_I.I, 1], m_WaveDataNative.m_WaveData[i, (int)WAVE_DATA_NATIVE.U_I.I, 0] };
                                        m_InstWave.m_ChartElements[second][i].SetData(label, samplingRate, waveI, arange, m_InstWave.SampligRate, Numpoint);
                                    }
                                } // if
                            } // if (.SendCommand(":DOWN:WAVE?") > 0)
                        } // while(!result)
                    }// if (WaveDataCondition)
                    // Clearing the request even after a failed read means the next attempt waits
                    // until someone sets the request again.
                    m_InstWave.m_UpdateRequest = false;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("3390.UpdateWaveformData: err: {0}", err);
            }
            return result;
        }
        #endregion 波形計測データ取得
        #endregion   


        #region 共通設定情報のアップデート系メソッド

        private WIRING WiringString2Setting(string wiring_setting_string)
        {
            // Any string other than TYPE1 to TYPE8, including null or an empty string, falls back
            // to TYPE1.
            WIRING result = WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W;
            switch (wiring_setting_string)
            {
                case "TYPE1":
                    result = WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W;
                    break;
                case "TYPE2":
                    result = WIRING.TYPE2_1P3W_1P2W_1P2W;
                    break;
                case "TYPE3":
                    result = WIRING.TYPE3_3P3W2M_1P2W_1P2W;
                    break;
                case "TYPE4":
                    result = WIRING.TYPE4_1P3W_1P3W;
                    break;
                case "TYPE5":
                    result = WIRING.TYPE5_3P3W2M_1P3W;
                    break;
                case "TYPE6":
                    result = WIRING.TYPE6_3P3W2M_3P3W2M;
                    break;
                case "TYPE7":
                    result = WIRING.TYPE7_3P3W3M_1P2W;
                    break;
                case "TYPE8":
                    result = WIRING.TYPE8_3P4W_1P2W;
                    break;
            }
            return result;
        }

        public override string UpdateWiringSetting(string wir_resp = null)
        {
            // With no response passed in, ":MODE?" is queried unless the link is already in error.
            // The line endings are removed so the switch can match exactly.
            if (string.IsNullOrEmpty(wir_resp))
            {
                if (m_Status != CCommTarget.STATUS.ERROR)
                {
                    wir_resp = ExecQuery(":MODE?").Replace("\r", "").Replace("\n", "");
                }
                // Status is checked again because the query itself may set ERROR. The error is
                // only logged, and wir_resp then keeps its empty value, which maps to TYPE1.
                if (m_Status == CCommTarget.STATUS.ERROR)
                {
                    Console.WriteLine("3390.UpdateWiringSetting()::MODE? CommandError");
                }
            }
            m_Wiring = WiringString2Setting(wir_resp);

            // Returns the raw wiring string, so a caller can reuse it without querying again.
            return wir_resp;
        }
        private void UpdateMotorChUnit()
        {

            // Each unit query runs only while no error is recorded, and the status is checked
            // again after each query. A failure on A therefore skips B.
            if (m_Status != CCommTarget.STATUS.ERROR)
            {
                // A channel whose measurement item is null is skipped, and its unit is not
                // queried.
                if (m_MeasItemExtAch != null)
                    m_MeasItemExtAch.m_MeasUnit = ExecQuery(":EXTA:UNIT?").Replace("\r", "").Replace("\n", "");
            }
            if (m_Status == CCommTarget.STATUS.ERROR)
            {
                Console.WriteLine("3390.UpdateMotorChUnit():::EXTA:UNIT? CommandError");
            }
            if (m_Status != CCommTarget.STATUS.ERROR)
            {        
                if (m_MeasItemExtBch != null)
                    m_MeasItemExtBch.m_MeasUnit = ExecQuery(":EXTB:UNIT?").Replace("\r", "").Replace("\n", "");
            }
            if (m_Status == CCommTarget.STATUS.ERROR)
            {
                Console.WriteLine("3390.UpdateMotorChUnit():::EXTB:UNIT? CommandError");
            }
        }

        private INTEG_MODE IntegString2Setting(string integ_setting_string)
        {
            // Any reply containing "DC" counts as DC. Everything else, including null or an empty
            // string, counts as RMS.
            INTEG_MODE result = INTEG_MODE.RMS;
            if (!string.IsNullOrEmpty(integ_setting_string)
                && integ_setting_string.IndexOf("DC") >= 0)
            {
                result = INTEG_MODE.DC;
            }
            return result;
        }
        private void UpdateIntegMode()
        {
            if (m_Status != CCommTarget.STATUS.ERROR)
            {
                // Queries each channel's mode in order. The first error stops the loop and leaves
                // the remaining channels with their old values.
                for (int ch = 0; ch < m_InputChNum; ch++)
                {
                    string index_str;
                    string ret;
                    index_str = string.Format(":INTEG:MODE{0}?", ch + 1);
                    ret = ExecQuery(index_str).Replace("\r", "").Replace("\n", "");
                    if (m_Status == CCommTarget.STATUS.ERROR)
                    {
                        Console.WriteLine("3390.UpdateIntegMode(ch{0}) CommandError",ch+1);
                        break;
                    }
                    else if (!string.IsNullOrEmpty(ret))
                    {
                        // An empty reply leaves that channel's cached mode unchanged.
                        m_IntegMode[ch] = IntegString2Setting(ret);
                    }
                }
                if (m_Status != CCommTarget.STATUS.ERROR)
                {
                    // Both THD items receive the same array object, so later changes to
                    // m_IntegMode are visible to them without assigning again.
                    m_MeasItemThdRfU.IntegModes = m_IntegMode;
                    m_MeasItemThdRfI.IntegModes = m_IntegMode;
                }
            }
        }
        public override bool UpdateHoldState(string hold_state_resp = null)
        {
            // Always returns true, even when the reply is unknown. An unrecognized reply is
            // treated as OFF.
            bool result = true;
            // Only null triggers the ":HOLD?" query. An empty string passed in skips the query and
            // ends up as OFF.
            if (hold_state_resp == null)
            {
                hold_state_resp = ExecQuery(":HOLD?").Replace("\r", "").Replace("\n", "");
            }
            switch (hold_state_resp)
            {
                case "OFF":
                    m_HoldState = CCommTarget.HOLD_STATE.OFF;
                    break;
                case "ON":
                    m_HoldState = CCommTarget.HOLD_STATE.ON;
                    break;
                case "PEAK":
                    m_HoldState = CCommTarget.HOLD_STATE.PEAK;
                    break;
                default:
                    m_HoldState = CCommTarget.HOLD_STATE.OFF;
                    break;
            }

            return result;
        }
        public override bool SetHoldState(CCommTarget.HOLD_STATE hold_state)
        {
            // Sends the command for the requested hold mode, then reads the hold state back and
            // reports true only if the instrument now shows that mode.
            bool result = true;
            string hold_query = string.Empty;
            switch (hold_state)
            {
                case CCommTarget.HOLD_STATE.OFF:
                    hold_query = ":HOLD OFF";
                    break;
                case CCommTarget.HOLD_STATE.ON:
                    // Hold is switched on with a simulated HOLD key press. If peak hold is active,
                    // ":HOLD OFF" is sent first so the key press gives plain hold.
                    hold_query = ":DISP:KEY HOLD";
                    if (m_HoldState == CCommTarget.HOLD_STATE.PEAK) { hold_query = ":HOLD OFF;" + hold_query; }
                    break;
                case CCommTarget.HOLD_STATE.PEAK:
                    // In peak mode the method presses the HOLD key and does not send ":HOLD PEAK"
                    // again. Otherwise ":HOLD PEAK" is sent.
                    if (m_HoldState == CCommTarget.HOLD_STATE.PEAK) {
                        hold_query = ":DISP:KEY HOLD";
                    }else{ hold_query = ":HOLD PEAK"; }
                    break;
            }
            if (!string.IsNullOrEmpty(hold_query))
            {
                // The measurement screen is selected first, and the result of that send is
                // ignored.
                string meas_query = ":DISP:KEY MEAS;";
                SendCommand(meas_query);
                if (SendCommand(hold_query) <= 0)
                {
                    result = false;
                }
                else
                {
                    // Reading the state back through UpdateHoldState also updates m_HoldState for
                    // the rest of the class.
                    UpdateHoldState();
                    if (m_HoldState != hold_state) { result = false; }
                }
            }
            return result;
        }
        #endregion 共通設定情報のアップデート系メソッド

        #region 初期命令系
        /// <summary>
        /// 前提として、HOLDモードのサンプリング停止状態であることを判定.
        /// </summary>
        /// <returns>真偽値.</returns>
        public override bool IsCongiurableState()
        {
            // Configuration is allowed only when integration is in RESET and hold is OFF. Either
            // condition alone makes the result false.
            bool result = true;

            // Integ:measure state判定
            if (IntegState != INTEG_STATE.RESET)
            {
                result = false;
            }
            // Hold state判定
            if (HoldState != CCommTarget.HOLD_STATE.OFF)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// コンフィギュアブルステイトを更新する.
        /// </summary>
        /// <returns>フィギュアブルステイト真偽値</returns>
        protected override bool UpdateConfigableState()
        {
            // Refreshes integration, hold and sync state from the instrument, then judges from the
            // cached values. An exception is logged, and the judgement then uses whatever values
            // are already cached.
            bool wasOpen = m_Opened;
            try
            {
                Console.WriteLine("3390.UpdateCongiurableState(): start");
                if (!wasOpen){ Open(); }
                if (m_Opened)
                {
                    UpdateIntegState();
                    UpdateHoldState();
                    UpdateSyncState();
                }
                Console.WriteLine("3390.UpdateCongiurableState(): fin.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("3390.UpdateCongiurableState():" + ex.Message + "\n" + ex.TargetSite);
            }
            finally
            {
                if (!wasOpen) { Close(); }
            }

            // Evaluated after finally has closed any link this method opened. IsCongiurableState
            // reads only cached properties and needs no link.
            return IsCongiurableState();
        }
        #endregion

        #region ファイル管理系インターフェース

        /// <summary>
        /// A new list is built on each read, so changes a caller makes to it do not carry over.
        /// </summary>
        public override List<string> GetUseMediaNameList { get { return new List<string>() { "USB", "CF" }; } }

        /// <summary>
        /// デバイス側可変定義部分-:MEDIAの存在
        /// </summary>
        /// <returns></returns>
        public override string CmdExecQueryMediaExist(string strMediaName, CCommTarget.ExecQueryEvenArgs ea)
        {
            string res = string.Empty;
            // Index 0 selects the media-existence query for the named medium.
            res = ExecQuery(GetExecQueryCommandString(0, strMediaName));
            return res;
        }

        /// <summary>
        /// Folder paths longer than 15 characters are rejected by the folder and file listing
        /// queries below.
        /// </summary>
        protected override int iMaxFolderLength { get { return 15; } }

        public override string CmdExecQueryFolderName(string strMediaName, CCommTarget.ExecQueryEvenArgs ea)
        {
            string res = string.Empty;
            // Splitting on the tree-view separator counts the path levels. "DATA" gives one part
            // and "DATA/SUB" gives two.
            string[] folderSplit = (ea.folderPath).Split(ea.treeView_PathSeparator.ToCharArray());
            // Only an empty path or a single top-level folder of up to 15 characters is queried.
            // Anything deeper returns an empty string without contacting the instrument.
            if (ea.folderPath.Length <= iMaxFolderLength && folderSplit != null && folderSplit.Length <= 1)
            {
                // Index 1 is the folder listing command, and the folder path is appended directly.
                res = ExecQuery(GetExecQueryCommandString(1, strMediaName) + ea.folderPath);
            }
            return res;
        }

        public override string CmdExecQueryFileName(string strMediaName, CCommTarget.ExecQueryEvenArgs ea)
        {
            string res = string.Empty;
            string[] folderSplit = (ea.folderPath).Split(ea.treeView_PathSeparator.ToCharArray());
            if (ea.folderPath.Length <= iMaxFolderLength && folderSplit != null && folderSplit.Length <= 1)
            {
                // File listing uses index 2 with the same single-level and length limits as the
                // folder query.
                res = ExecQuery(GetExecQueryCommandString(2, strMediaName) + ea.folderPath);
            }
            return res;
        }

        public override string CmdExecQueryFileSize(string strMediaName, CCommTarget.ExecQueryEvenArgs ea)
        {
            string res = string.Empty;
            // Size queries use the full path from GetfullPath and have no length or depth check
            // here.
            res = ExecQuery(GetExecQueryCommandString(3, strMediaName) + GetfullPath(ea));
            return res;
        }

        public override string CmdExecQueryFileDelete(string strMediaName, CCommTarget.ExecQueryEvenArgs ea)
        {
            string res = string.Empty;
            // The ";*OPC?" suffix makes the instrument reply once deletion is complete, so
            // ExecQuery returns only after that.
            res = ExecQuery(GetExecQueryCommandString(4, strMediaName) + GetfullPath(ea) + CmdExecQueryFileDeleteAddString());
            return res;
        }
        public override string CmdExecQueryFileDeleteAddString() { return ";*OPC?"; }
        public override int CmdExecQueryFilePickUp(string strMediaName, CCommTarget.ExecQueryEvenArgs ea)
        {
            // Builds "file,start,end" and appends ",folder" only when a folder is given. For
            // example, "A.CSV,0,511" or "A.CSV,0,511,DATA".
            string cmd = string.Empty;
            if (ea.folderPath == "")
            {
                cmd = GetExecQueryCommandString(5, strMediaName)
                    + ea.fileName + ","
                    + ea.startByte.ToString() + ","
                    + ea.endByte.ToString();
            }
            else
            {
                cmd = GetExecQueryCommandString(5, strMediaName)
                + ea.fileName + ","
                + ea.startByte.ToString() + ","
                + ea.endByte.ToString() + ","
                + ea.folderPath;
            }
            // Only sends the request and returns SendCommand's count. The file bytes themselves
            // are not read here.
            return SendCommand(cmd);
        }
        #endregion ファイル管理系インターフェース
    }
}
