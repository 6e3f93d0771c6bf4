/*
 * Polls the first communication target on a background thread while the form stays responsive.
 * StartDataReceiveThread waits out any earlier thread and then starts CommunicationThread. That
 * thread checks and opens the target, then loops: it applies settings when
 * m_RequestForSettingUpdate is set, initialises a measurement when m_UpdateDataStart is set, calls
 * UpdateMeasValue, records step durations in the m_UpdateMeasValueProctime slots and sleeps until
 * the next sampling tick. StopDataReceiveThread sets m_ReqCommStop and waits for m_DataReceive to
 * turn STOP, which the loop's finally block does after closing the target.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using EvnoVia;
using PW_PowerMeasurementSoftware.Service.Logic;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.Logger;
using PW_PowerMeasurementSoftware.Presentation;
using System.Threading;
using STS_EXAMINATION = PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION;
using NotifyInformation = PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.NotifyInformation;

namespace PW_PowerMeasurementSoftware
{
    public partial class PW_PowerMeasurementSoftware : Form
    {
        #region Definition and Declaration
	    /// <summary>
	    /// Life-cycle state of the receive thread, held in m_DataReceive. It is ERR when no usable
	    /// target is found, START once the loop is about to run, STOP when a started loop has
	    /// ended, and NEED_REBOOT after an exception is caught in the loop.
	    /// </summary>
	    private enum STS_DATA_RCV
	    {
		    ERR = -1,
		    STANDBY = 0,
		    START,
		    STOP,
            READ,
            NEED_REBOOT
	    };
        #endregion

        #region 通信用のスレッド
        /// <summary>
	    /// 通信用のスレッドプロシージャ
	    /// </summary>
        private void CommunicationThread()
        {
            bool req_comm_stop;
            CCommTarget target;
            // The whole body runs while holding the monitor of the thread object stored in
            // m_DataReceiveThread. StartDataReceiveThread enters that same monitor after Join,
            // before it replaces the field.
            lock (this.m_DataReceiveThread)
            {
            try
            {
            req_comm_stop = false;

            int i,j;
            #region 拡張　遅延時間
            int nDataRecieveIntervalMs;
            // The interval starts at the normal rate. SamplingRate keeps the same value as a
            // millisecond string, because the measurement start below parses it back.
            nDataRecieveIntervalMs = this.m_DataRecieveIntervalMs;
            m_MeasurementService.MeasurementInformationList.SamplingRate = m_DataRecieveIntervalMs.ToString();
            #endregion

            // Only target 0 is polled; every helper in this loop fetches the same slot.
            target = m_CommSaveTargets.GetTarget(0);
            if (target == null)
            {
                // Invoke shows the message box on the UI thread, since this method runs on the
                // receive thread. ERR is set and the method returns before START; the finally
                // block still runs and calls CloseCommTarget.
                this.Invoke(new MessageBoxShowDelegete(MessageBoxShow), global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_COMM_TARGET_NONE);
                this.m_DataReceive = STS_DATA_RCV.ERR;
                return;
            }if(!target.IsAliveTarget())
            {
                //2011.01.26 D2312 通信不可の場合は処理中断
                this.Invoke(new MessageBoxShowDelegete(MessageBoxShow), global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_COMM_TARGET_NONE);
                this.m_DataReceive = STS_DATA_RCV.ERR;
                return;
            }
            //20090527　追加　START
            System.Console.WriteLine("PW_PowerMeasurementSoftware.CommunicationThread: start");
            // START is set only after both checks pass. StopDataReceiveThread waits only when it
            // sees START, and the finally block turns START into STOP.
            this.m_DataReceive = STS_DATA_RCV.START;
            //20090527　追加　END

            System.Console.WriteLine("PW_PowerMeasurementSoftware.CommunicationThread: parallel open");
            this.OpenCommTarget();

            //更新処理時間
            int target_If_KBperSec = target.GetIf().KBytePerSec();
            // An interface slower than 10 KB/s switches to the slow interval. SamplingRate is
            // overwritten too, so the start alignment and the wait below use the same period.
            if (target_If_KBperSec < 10)
            {
                //遅延時間変更
                nDataRecieveIntervalMs = this.m_DataRecieveIntervalMs_Slow;
                m_MeasurementService.MeasurementInformationList.SamplingRate = m_DataRecieveIntervalMs_Slow.ToString();
            }
            // interval_span is both the threshold of the missed-data check and the period the wait
            // logic aims for.
            TimeSpan interval_span = new TimeSpan(0, 0, 0, 0,  nDataRecieveIntervalMs);

            //1スレッド目の画面更新スレッドを一時停止
            //D1765 スレッド被りによるメモリリークを未然に防ぐため画面更新スレット停止
            this.StopTimer();
            //D1765追加　スレッド被りによるメモリリー属を未然に防ぐためタイマーの終了を少し待つ
            System.Threading.Thread.Sleep(PW_PowerMeasurementSoftware.DISP_UPDATE_PERIOD);

            // Forces UpdateSettingOfTarget on the first loop pass, so the target is configured
            // before any value is read.
            this.m_RequestForSettingUpdate = true;

            // Both previous-pass timing arrays are cleared before the first pass. The loops assume
            // 15 slots here and 10 in the service.
            for (i = 0; i < 15; i++)
            {
                m_Old_UpdateMeasValueProctime[i] = new TimeSpan();
            }
            for (j = 0; j < 10; j++)
            {
                m_MeasurementService.Old_UpdateMeasDataProctime[j] = new TimeSpan();
            }

            do
            {
                DateTime st_data_time = DateTime.Now;

                    // Previous-pass timings are saved before this pass overwrites them. The
                    // missed-data check compares slot 8 against this copy and logs its slot 13.
                    for (i = 0; i < 15; i++)
                    {
                        m_Old_UpdateMeasValueProctime[i] = m_UpdateMeasValueProctime[i];
                    }
                    for (j = 0; j < 10; j++)
                    {
                        m_MeasurementService.Old_UpdateMeasDataProctime[j] = m_MeasurementService.UpdateMeasDataProctime[j];
                    }

                if (this.m_RequestForSettingUpdate)
                {
                    // Writes the current conditions to the target and may refresh the
                    // current-range combo box.
                    this.UpdateSettingOfTarget();

                    // Measurement start request: log the appliance initialisation, pause 200 ms,
                    // align the start time, reset and start integration, pass the uncertainty
                    // inputs, and capture instrument and range data for the report.
                    if (this.m_UpdateDataStart)
                    {
                        m_MeasurementService.AddPowerMeasurementLogString(LogOperation.MachineOperationType.InitializeAppliance, "");

                        System.Threading.Thread.Sleep(200);

                        //測定開始時刻をサンプリング周期の倍数に揃える
                        long parsed_sampling_rate = 0;
                        long sampling_rate_ms = 0;
                        // If SamplingRate does not parse as a whole number, both request flags are
                        // cleared and the thread returns. The finally block then closes the target
                        // and turns START into STOP.
                        if (long.TryParse(m_MeasurementService.MeasurementInformationList.SamplingRate, out parsed_sampling_rate))
                        {
                            sampling_rate_ms = parsed_sampling_rate;
                        }
                        else
                        {
                            this.m_UpdateDataStart = false;
                            this.m_RequestForSettingUpdate = false;
                            return;
                        }

                        // The start time is floored to a multiple of the sampling period, in
                        // milliseconds since DateTime.MinValue. With now at 1,000,123 ms and a 500
                        // ms period, 1,000,123 / 500 = 2000, and 2000 × 500 gives 1,000,000. A
                        // period of 0 makes this division throw, and the general catch turns that
                        // into NEED_REBOOT.
                        m_MeasurementService.MeasureStartTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond / sampling_rate_ms * sampling_rate_ms;
                        // The end time is set to the largest representable millisecond value,
                        // which leaves the measurement open-ended here.
                        m_MeasurementService.MeasureEndTime = DateTime.MaxValue.Ticks / TimeSpan.TicksPerMillisecond;
                        // Elapsed milliseconds restart at 0. The wait logic adds them to
                        // MeasureStartTime to find the next tick.
                        m_MeasurementService.PastTimemSec = 0;

                        target.SetIntegState(CCommTarget.INTEG_STATE.RESET, true);
                        target.SetIntegState(CCommTarget.INTEG_STATE.START, false);

                        UncertaintyDataUserInput ud = new UncertaintyDataUserInput();

                        decimal tmp_value = 0;
                        // Each uncertainty field that does not parse as a decimal is passed as 0.
                        ud.m_Uw = decimal.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Uw, out tmp_value) ? tmp_value : 0;
                        ud.m_Us = decimal.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Us, out tmp_value) ? tmp_value : 0;
                        ud.m_Ut = decimal.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Ut, out tmp_value) ? tmp_value : 0;
                        ud.m_Ux = decimal.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Ux, out tmp_value) ? tmp_value : 0;
                        target.IEC62301Data.SetUncertaintyUserInput(ud);

                        //電力情報取得
                        m_MeasurementService.PowerInfomationList.Maker = target.m_IdnData.Maker;
                        m_MeasurementService.PowerInfomationList.ModelName = target.m_IdnData.ModelName;
                        m_MeasurementService.PowerInfomationList.SerialNo = target.m_IdnData.SerialNo;
                        m_MeasurementService.PowerInfomationList.FarmVersion = target.m_IdnData.FarmVersion;
                        //D1765 電流レンジ、電圧レンジは海外出力表示用に修正
                        m_MeasurementService.PowerInfomationList.strCurrentRange = m_MeasurementService.GetCurrentRangeString(target.CurrentRangeList,
                                                                                        target.m_IEC62301.m_Setting.m_CurrentRange.Value);
                        m_MeasurementService.PowerInfomationList.strVoltageRange = m_MeasurementService.GetVoltRangeString(target.VoltageRangeList,
                                                                                        target.m_IEC62301.m_Setting.m_VoltageRange.Value);
                        
                        // Ranges are parsed with the invariant culture, so the decimal point is
                        // read the same way whatever the thread's UI language.
                        m_MeasurementService.PowerInfomationList.dCurrentRange = NumStringUtility.ParseDoubleByInvariantCulture(target.m_IEC62301.m_Setting.m_CurrentRange.Value);
                        m_MeasurementService.PowerInfomationList.dVoltageRange = NumStringUtility.ParseDoubleByInvariantCulture(target.m_IEC62301.m_Setting.m_VoltageRange.Value);

                        // Trend-graph ranges start equal to the measured ranges.
                        m_MeasurementService.PowerInfomationList.dCurrentRange_TrendGraph = m_MeasurementService.PowerInfomationList.dCurrentRange;
                        m_MeasurementService.PowerInfomationList.dVoltageRange_TrendGraph = m_MeasurementService.PowerInfomationList.dVoltageRange;

                        m_MeasurementService.AddPowerMeasurementLogString(LogOperation.MachineOperationType.StartMeasurement, "");
                        // The start request is consumed here, so a later settings update does not
                        // reinitialise the measurement.
                        this.m_UpdateDataStart = false;
                    }

                    // The flag is cleared after handling; the block runs again only when something
                    // sets it.
                    this.m_RequestForSettingUpdate = false;
                }

                // Re-enables the display timer that was stopped on thread entry; later passes
                // leave it enabled.
                StartTimer();

                DateTime dt_typ_flg = DateTime.Now;
                
                m_strUpdateMeasValueProctime[10] = string.Format("設定更新要求{0}",m_RequestForSettingUpdate);
                // Slot 10 holds the time from pass start to here. It covers the timing copies and
                // any settings update.
                m_UpdateMeasValueProctime[10] = new TimeSpan(dt_typ_flg.Ticks - st_data_time.Ticks);

                // Values are read only when auto update is on and TestStartFlag is false.
                // Otherwise the pass only times itself and waits.
                if (m_MeasurementService.bAutoUpdate && !m_MeasurementService.TestStartFlag)
                {
                    UpdateMeasValue();
                }

                DateTime dt_output_flg = DateTime.Now;
                // uptime_span is the duration of UpdateMeasValue alone, and it is stored in slot
                // 11.
                TimeSpan uptime_span = new TimeSpan(dt_output_flg.Ticks - dt_typ_flg.Ticks); 
                TimeSpan uptime_span_Max = new TimeSpan(0);

                m_strUpdateMeasValueProctime[11] = "測定データ取得処理";
                m_UpdateMeasValueProctime[11] = new TimeSpan(uptime_span.Ticks);

                //上記秒数を計測用文字列経過時間を計測
                m_strUpdateMeasValueProctime[8] = "経過時間の取得";
                // Slot 8 holds elapsed measurement time rather than a step duration: PastTimemSec
                // converted from milliseconds to ticks.
                m_UpdateMeasValueProctime[8] = new TimeSpan(m_MeasurementService.PastTimemSec * TimeSpan.TicksPerMillisecond);
                //測定データ抜け確認デバック用
                if (m_UpdateMeasValueProctime[8].Ticks - m_Old_UpdateMeasValueProctime[8].Ticks > interval_span.Ticks)
                {
                    string measurement_err_content = String.Empty;
                    // The log line includes elapsed time only in WARMUP, MEASUREPROGRESS and
                    // MEASURE. Other states log "Before Measurement" instead.
                    if (m_MeasurementService.StatusExamination == STS_EXAMINATION.WARMUP ||
                        m_MeasurementService.StatusExamination == STS_EXAMINATION.MEASUREPROGRESS ||
                        m_MeasurementService.StatusExamination == STS_EXAMINATION.MEASURE)
                    {
                        measurement_err_content = String.Format("PW_PowerMeasurementSoftWare:CommunicationThread:データ抜け発生処理時間:[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:ElapsTime[{4:D2}:{5:D2}:{6:D2}.{7:D3}]{8}", (int)m_Old_UpdateMeasValueProctime[13].TotalHours, (int)m_Old_UpdateMeasValueProctime[13].Minutes,
                                                                (int)m_Old_UpdateMeasValueProctime[13].Seconds, m_Old_UpdateMeasValueProctime[13].Milliseconds,
                                                                (int)m_Old_UpdateMeasValueProctime[8].TotalHours, (int)m_Old_UpdateMeasValueProctime[8].Minutes,
                                                                (int)m_Old_UpdateMeasValueProctime[8].Seconds, m_Old_UpdateMeasValueProctime[8].Milliseconds, System.Environment.NewLine);
                    }
                    else
                    {
                        //測定開始前の状態で測定データ抜けが発生した場合は経過時間を表示しない
                        measurement_err_content = String.Format("PW_PowerMeasurementSoftWare:CommunicationThread:データ抜け発生処理時間:[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:ElapsTime[Before Measurement]{4}", (int)m_Old_UpdateMeasValueProctime[13].TotalHours, (int)m_Old_UpdateMeasValueProctime[13].Minutes,
                                                                (int)m_Old_UpdateMeasValueProctime[13].Seconds, m_UpdateMeasValueProctime[13].Milliseconds, System.Environment.NewLine);
                    }
                    m_MeasurementService.WrapperWritetbl(measurement_err_content);
                }
                //ここまで測定データ抜け確認デバック用

                if (uptime_span_Max.Ticks < uptime_span.Ticks)
                {
                    uptime_span_Max = new TimeSpan(uptime_span.Ticks);
                }

                // Stop request: the peak duration is logged and the loop ends by break. Slots 12
                // and 13 are not written for this pass, and the finally block closes the target.
                if (this.m_ReqCommStop)
                {
                    string updatetime = String.Empty;
                    updatetime = String.Format("PW_PowerMeasurementSoftWare:CommunicationThread:UpdateMeasValueProcTimeMAX:[{0:D2}:{1:D2}:{2:D2}.{3:D3}]",
                                                   uptime_span_Max.Hours, uptime_span_Max.Minutes,
                                                   uptime_span_Max.Seconds, uptime_span_Max.Milliseconds);
                    m_MeasurementService.WrapperWritetbl(updatetime);
                    req_comm_stop = true;
                    break;
                }

                //1ルーチン分の処理時間計測終了
                DateTime et_data_time = DateTime.Now;

                //処理時間計測用
                m_strUpdateMeasValueProctime[12] = "測定データ取得後処理";
                // Slot 12 is the rest of the pass after the settings and read steps: total time
                // minus slots 10 and 11.
                m_UpdateMeasValueProctime[12] = new TimeSpan(et_data_time.Ticks - st_data_time.Ticks 
                    - m_UpdateMeasValueProctime[11].Ticks - m_UpdateMeasValueProctime[10].Ticks);

                //処理時間計測用
                m_strUpdateMeasValueProctime[13] = "測定データ取得処理(処理全体)";
                m_UpdateMeasValueProctime[13] = new TimeSpan(et_data_time.Ticks - st_data_time.Ticks);
                #region 　タイマーの動作制御追加/待ち処理
                TimeSpan wait_span = new TimeSpan(0);
                // During measurement the wait aims at a fixed grid rather than a fixed sleep. The
                // next deadline is MeasureStartTime + PastTimemSec + interval, in ms since
                // DateTime.MinValue. With 1,000,000 + 2,000 + 500 = 1,002,500 ms and now at
                // 1,002,420 ms, the wait is 80 ms; at 1,002,480 ms it would be 20 ms, raised to
                // the 50 ms floor.
                if (this.m_MeasurementService.StatusExamination == STS_EXAMINATION.WARMUP ||
                    this.m_MeasurementService.StatusExamination == STS_EXAMINATION.MEASUREPROGRESS ||
                    this.m_MeasurementService.StatusExamination == STS_EXAMINATION.MEASURE)
                {
                    //測定処理中
                    //  MeasureStartTime 測定開始ミリ秒
                    //  PastTimemSec　経過ミリ秒
                    TimeSpan measure_start_span = new TimeSpan((this.m_MeasurementService.MeasureStartTime  + this.m_MeasurementService.PastTimemSec) * TimeSpan.TicksPerMillisecond + interval_span.Ticks);
                    wait_span = new TimeSpan(measure_start_span.Ticks - DateTime.Now.Ticks);
                    TimeSpan fixed_wait_span = new TimeSpan(0, 0, 0, 0, 50);

                    //待ち時間が50ms割り込んだらは50msを最低待ち時間にする
                    if (wait_span < fixed_wait_span)
                    {
                        // 50 ms is the minimum sleep, so a late pass still yields; a negative wait
                        // also becomes 50 ms.
                        wait_span = fixed_wait_span;
                    }
                }
                else
                {
                    // Before measurement, the time already spent is capped at one interval and
                    // subtracted from it. With 500 ms and 120 ms spent, the wait is 380 ms. With
                    // 600 ms spent, the cap gives 500 and a wait of 0, which is raised to 50 ms.
                    TimeSpan temp_span = DateTime.Now - st_data_time; 
                    //測定開始前は処理時間待ち時間を短くする。ただし、50msを最低待ち時間にする
                    if (interval_span < temp_span)
                    {
                        temp_span = interval_span;
                    }

                    TimeSpan fixed_wait_span = new TimeSpan(0, 0, 0, 0, 50);
                    wait_span = interval_span - temp_span;
                    if (wait_span < fixed_wait_span)
                    {
                        wait_span = fixed_wait_span;
                    }
                }

                System.Threading.Thread.Sleep(wait_span);

                #endregion
                
            } while (true);
            }
            catch (AggregateException e)
            {
                // Each handler logs to the console and to the service table, then marks
                // NEED_REBOOT. The finally block therefore leaves that state unchanged instead of
                // turning it into STOP.
                System.Console.WriteLine("CommunicationThread():" + e.Message + "\n" + e.TargetSite + "\n" + e.StackTrace);
                m_MeasurementService.WrapperWritetbl("CommunicationThread():" + e.Message + "\n" + e.TargetSite + "\n" + e.StackTrace);

                // Handle marks IndexOutOfRangeException entries as handled. If any other inner
                // exception remains, Handle throws a new AggregateException holding them: the
                // lines after it are skipped, the finally block still runs, and the exception
                // leaves the thread.
                e.Handle(x =>
                {
                    if (x is IndexOutOfRangeException)
                    {
                        // handle IndexOutOfRangeException
                        System.Console.WriteLine("IndexOutOfRangeException:" + x.Message + "\n" + e.TargetSite + "\n" + e.StackTrace);
                        m_MeasurementService.WrapperWritetbl("IndexOutOfRangeException:" + x.Message + "\n" + e.TargetSite + "\n" + e.StackTrace);
                        return true;
                    }
                    else
                    {
                        return false; // Let anything else stop the application.
                    }
                });
                e.Flatten();
                m_DataReceive = STS_DATA_RCV.NEED_REBOOT;
            }
            catch (NullReferenceException e)
            {
                System.Console.WriteLine("CommunicationThread():" + e.Message + "\n" + e.TargetSite + "\n" + e.StackTrace);
                m_MeasurementService.WrapperWritetbl("CommunicationThread():NullReferenceException:" + e.Message + "\n" + e.TargetSite + "\n" + e.StackTrace);

                m_DataReceive = STS_DATA_RCV.NEED_REBOOT;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CommunicationThread():" + e.Message + "\n" + e.TargetSite + "\n" + e.StackTrace);
                m_MeasurementService.WrapperWritetbl("CommunicationThread():Exception:" + e.Message + "\n" + e.TargetSite + "\n" + e.StackTrace);

                m_DataReceive = STS_DATA_RCV.NEED_REBOOT;
            }
            finally
            {
                System.Console.WriteLine("PW_PowerMeasurementSoftware.CommunicationThread: parallel close");
                // Closes the target with a 1 s timeout. This runs after every exit path, including
                // the early returns taken before the target was opened.
                this.CloseCommTarget();

                // Only a START state becomes STOP; ERR and NEED_REBOOT are kept.
                if (this.m_DataReceive == STS_DATA_RCV.START)
                {
                    this.m_DataReceive = STS_DATA_RCV.STOP;
                }
                // The stop request is cleared so the next thread started does not exit on its
                // first pass.
                this.m_ReqCommStop = false;
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware.CommunicationThread: fin");
                System.Console.WriteLine("PW_PowerMeasurementSoftware.CommunicationThread: fin");
            }
            }
        }

        /// <summary>
        /// モニタ用：測定機器接続処理
        /// </summary>
        void OpenCommTarget()
        {
            // Uses a 3 s timeout for opening; does nothing when slot 0 is empty.
            CCommTarget target = this.m_CommSaveTargets.GetTarget(0);
            if (target != null)
            {
                // モニタ用　タイムアウトは3秒
                target.m_timeout = 3;
                target.Open();
            }
        }

        /// <summary>
        /// モニタ用：測定機器通信切断処理
        /// </summary>
        void CloseCommTarget()
        {
            // Uses a shorter 1 s timeout for closing; does nothing when slot 0 is empty.
            CCommTarget target = this.m_CommSaveTargets.GetTarget(0);
            if (target != null)
            {
                //モニタ用　タイムアウトは1秒
                target.m_timeout = 1;
                target.Close();
            }
        }

        /// <summary>
        /// プロパティ：測定値取得関数経過時間取得文字列
        /// </summary>
        /// <remarks></remarks>
        public string[] strUpdateMeasValueProctime
        {
            get
            {
                // Returns the array itself, not a copy, so readers see the values the receive
                // thread keeps overwriting.
                return m_strUpdateMeasValueProctime;
            }
        }

        /// <summary>
        /// プロパティ：測定値取得関数経過時間
        /// </summary>
        /// <remarks></remarks>
        public System.TimeSpan[] UpdateMeasValueProctime
        {
            get { return m_UpdateMeasValueProctime; }
        }

        /// <summary>
        /// プロパティ：前回の測定値取得関数経過時間
        /// </summary>
        /// <remarks></remarks>
        public System.TimeSpan[] Old_UpdateMeasValueProctime
        {
            get { return m_Old_UpdateMeasValueProctime; }
        }

        /// <summary>
        /// 測定値データを更新する
        /// </summary>
        private void UpdateMeasValue()
        {
            #region 処理時間計測用START　処理開始時間取得
            // Each timing slot below is the elapsed time since this start minus earlier slots,
            // which gives one step's duration. If slot 0 is 30 ms and 50 ms have passed when slot
            // 1 is taken, slot 1 is 20 ms.
            DateTime st_updatemeasvalue = DateTime.Now;
            #endregion

            int target_number = 0;

            CCommTarget target = this.m_CommSaveTargets.GetTarget(target_number);
            if (target != null)
            {
                // A target in ERROR ends the test. The state goes to COMMERROR, the stop factor
                // and error bit are recorded for the report, and value reading is disabled. The
                // buttons are updated on the UI thread before returning, and no timing slots are
                // written.
                if (target.m_Status == CCommTarget.STATUS.ERROR)
                {
                    m_MeasurementService.Change_STS_MEASUREMENT(STS_EXAMINATION.COMMERROR);

                    OnTestFinish();
                    m_MeasurementService.AddPowerMeasurementLogString(LogOperation.MachineOperationType.ErrorCommunication, "");

                    m_MeasurementService.MeasurementInformationList.StopFactor = "OTHER";
                    m_MeasurementService.MeasurementInformationList.StopFactorValue = 0;
                    m_MeasurementService.MeasurementInformationList.StopErrorContent
                                    = m_MeasurementService.GetPDFReportSTATUSString(LogOperation.MachineOperationType.ErrorCommunication, "");
                    //通信不可フラグを立てる
                    m_MeasurementService.ErrorInfo.MeasurementErrorStatus |= (uint)0x0100;
                    //通信エラーの場合は電力計データを取得しないようにフラグを下げる
                    this.m_UpdateMeasValue = false;
                    // Invoke is used when called off the UI thread, as from CommunicationThread;
                    // the direct call covers callers already on the UI thread.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MyDelegateSetDisplay(SetEnableButton_CommunicationError));
                    }
                    else
                    {
                        SetEnableButton_CommunicationError();
                    }
                    m_MeasurementService.Change_STS_MEASUREMENT(STS_EXAMINATION.COMMERROR);

                    return;
                }
                // Reads the latest values from the instrument into target.IEC62301Data, which
                // every later step reads.
                target.UpdateMeasValueForIec62301(IEC62301MEAS_DATA_PATTERN.NORMAL, 1);
                #region 処理時間計測用START　電力計データ取得処理終了
                DateTime et_updatemeasvalue = DateTime.Now;
                #endregion
                m_strUpdateMeasValueProctime[0] = "エラー判定、電力計からデータ取得";
                m_UpdateMeasValueProctime[0] = new TimeSpan(et_updatemeasvalue.Ticks - st_updatemeasvalue.Ticks);

                    // The display refresh is skipped when IsEnableMeasData_DisplayUpdate returns
                    // false; slot 1 is still written.
                    if (IsEnableMeasData_DisplayUpdate())
                    {
                        m_MeasurementService.UpdateMeasurementDisplayAndPowerInfoDisplay(target.IEC62301Data, this.m_MeasurementService.ExamInformation);
                    }

                    #region 処理時間計測用START　測定値表示処理終了
                    et_updatemeasvalue = DateTime.Now;
                    #endregion
                    m_strUpdateMeasValueProctime[1] = "測定値、グラフの更新";
                    m_UpdateMeasValueProctime[1] = new TimeSpan(et_updatemeasvalue.Ticks - st_updatemeasvalue.Ticks
                        - m_UpdateMeasValueProctime[0].Ticks);

                // Storage, limit checks and end judgement run only in WARMUP, MEASUREPROGRESS or
                // MEASURE.
                if (m_MeasurementService.StatusExamination == STS_EXAMINATION.WARMUP ||
                    (m_MeasurementService.StatusExamination == STS_EXAMINATION.MEASUREPROGRESS) ||
                    m_MeasurementService.StatusExamination == STS_EXAMINATION.MEASURE)
                {
                    bool bIsMeasDataErr = m_MeasurementService.IsMeasDataError(target.IEC62301Data);

                    // Invalid measured data logs the error, switches to ERRORSTOP and ends the
                    // test. The later timing slots of this method keep their previous values.
                    if (bIsMeasDataErr == true)
                    {
                        m_MeasurementService.MeasDataError_OutPutLogString();
                        m_MeasurementService.Change_STS_MEASUREMENT(STS_EXAMINATION.ERRORSTOP);
                        OnTestFinish();
                        return;
                    }

                    #region 処理時間計測用START　測定データ格納前処理終了
                    et_updatemeasvalue = DateTime.Now;
                    #endregion
                    m_strUpdateMeasValueProctime[3] = "測定中：測定値データの格納前(エラーチェック)";
                    m_UpdateMeasValueProctime[3] = new TimeSpan(et_updatemeasvalue.Ticks - st_updatemeasvalue.Ticks
                        - m_UpdateMeasValueProctime[1].Ticks - m_UpdateMeasValueProctime[0].Ticks);

                    #region デバック用　測定記録データ0.5s抜け対応　開始
                    // The time of the UpdateMeasData call is kept in m_UpdateMeasDataCall.
                    m_UpdateMeasDataCall = DateTime.Now;
                    #endregion

                    m_MeasurementService.UpdateMeasData(target);

                    #region 処理時間計測用START　測定データ格納処理終了
                    et_updatemeasvalue = DateTime.Now;
                    #endregion
                    m_strUpdateMeasValueProctime[9] = "測定中：測定値データの格納時間";
                    // Slot 9 also subtracts the service's own slots 5 and 9. Slot 4 below covers
                    // the same storage span without that subtraction.
                    m_UpdateMeasValueProctime[9] = new TimeSpan((et_updatemeasvalue.Ticks - st_updatemeasvalue.Ticks
                                                        - m_UpdateMeasValueProctime[3].Ticks - m_UpdateMeasValueProctime[1].Ticks
                                                        - m_UpdateMeasValueProctime[0].Ticks)-m_MeasurementService.UpdateMeasDataProctime[5].Ticks - m_MeasurementService.UpdateMeasDataProctime[9].Ticks);
                    #region 処理時間計測用START　測定データ格納処理終了
                    et_updatemeasvalue = DateTime.Now;
                    #endregion
                    m_strUpdateMeasValueProctime[4] = "測定中：測定値データの格納時間";
                    m_UpdateMeasValueProctime[4] = new TimeSpan(et_updatemeasvalue.Ticks - st_updatemeasvalue.Ticks
                                                        - m_UpdateMeasValueProctime[3].Ticks - m_UpdateMeasValueProctime[1].Ticks
                                                        - m_UpdateMeasValueProctime[0].Ticks);

                    // The latest power and measurement information is taken from the same data
                    // after it has been stored.
                    m_MeasurementService.GetPowerInformation_latestdata(target.IEC62301Data);
                    m_MeasurementService.GetMeasurementInformation_latestdata(target.IEC62301Data);
                    #region 処理時間計測用START　最新値取得終了
                    et_updatemeasvalue = DateTime.Now;
                    #endregion
                    m_strUpdateMeasValueProctime[5] = "測定中：最新値の取得、セット";
                    m_UpdateMeasValueProctime[5] = new TimeSpan(et_updatemeasvalue.Ticks - st_updatemeasvalue.Ticks
                        -m_UpdateMeasValueProctime[4].Ticks
                        -m_UpdateMeasValueProctime[3].Ticks
                        -m_UpdateMeasValueProctime[1].Ticks
                        -m_UpdateMeasValueProctime[0].Ticks);

                    // Sends a status update notification after the values are stored.
                    m_MeasurementService.ExecuteServiceNotify(new MeasurementEventArgs());
                    #region 処理時間計測用START　ステータス更新通知出し後終了
                    et_updatemeasvalue = DateTime.Now;
                    #endregion

                    m_strUpdateMeasValueProctime[6] = "測定中：ステータス更新通知";
                    m_UpdateMeasValueProctime[6] = new TimeSpan(et_updatemeasvalue.Ticks - st_updatemeasvalue.Ticks
                        -m_UpdateMeasValueProctime[5].Ticks
                        -m_UpdateMeasValueProctime[4].Ticks
                        -m_UpdateMeasValueProctime[3].Ticks
                        -m_UpdateMeasValueProctime[1].Ticks
                        -m_UpdateMeasValueProctime[0].Ticks);

                    m_MeasurementService.CheckUpperLower(target.IEC62301Data);
                    // Once the warm-up time has passed, the state moves to MEASURE, unless the
                    // recorded state is COMMERROR or LEAKOCCUR.
                    if (m_MeasurementService.IsPastWormupTime() && m_MeasurementService.ExamInformation.STS_MEAS_enum != (int)STS_EXAMINATION.COMMERROR
                        && m_MeasurementService.ExamInformation.STS_MEAS_enum != (int)STS_EXAMINATION.LEAKOCCUR)
                    {
                        m_MeasurementService.Change_STS_MEASUREMENT(STS_EXAMINATION.MEASURE);
                    }

                    //何時に終了判定が発生してもここまで到達するので、m_bEndJudgementProcはオフで始動し、
                    //一度呼び出ししたら、フラグをオンにして、再呼び出しの頻度をなくす
                    if (m_MeasurementService.IsEndJudgement() && m_bEndJudgementProc == false)
                    {
                        MeasurementEventArgs e = new MeasurementEventArgs(NotifyInformation.EndJudgement);
                        m_MeasurementService.ExecuteServiceNotify(e);
                    }
                    else if (m_frmStopFactorValue != null && (m_frmStopFactorValue.Visible == true))
                    {                        
                        //終了判定が発生しない場合でも、終止要因で表示するものはないので、終止要因の表示が発生したときのみ表示
                        if ((int)(m_MeasurementService.PastTime_Span.Ticks / TimeSpan.TicksPerSecond) != m_frmStopFactorValue.DisplayPastTime)
                        {
                            MeasurementEventArgs e;
                            //安定性判定に使用する各履歴データを取得する
                            m_MeasurementService.GetStableCheckData();
                            //終了要因表示画面も更新する
                            m_frmStopFactorValue.UpdateMeasurementService(m_MeasurementService);
                            //ステータス更新通知を出す
                            e = new MeasurementEventArgs(NotifyInformation.StopFactorValueUpdate);
                            m_MeasurementService.ExecuteServiceNotify(e);

                        }
                    }

                    #region 処理時間計測用START　測定後処理終了
                    et_updatemeasvalue = DateTime.Now;
                    #endregion
                    m_strUpdateMeasValueProctime[7] = "測定中：許容範囲チェック,終了判定処理呼び出し(非同期)";
                    m_UpdateMeasValueProctime[7] = new TimeSpan(et_updatemeasvalue.Ticks - st_updatemeasvalue.Ticks
                        -m_UpdateMeasValueProctime[6].Ticks
                        -m_UpdateMeasValueProctime[5].Ticks
                        -m_UpdateMeasValueProctime[4].Ticks
                        -m_UpdateMeasValueProctime[3].Ticks
                        -m_UpdateMeasValueProctime[1].Ticks
                        -m_UpdateMeasValueProctime[0].Ticks);
                }
                else
                {
                    //エラー発生時はステータス更新通知を出して、エラー表示最新にさせる
                    m_MeasurementService.ErrorInfo.MeasurementErrorStatus = 0;
                    // Outside a measurement, the error status is cleared to 0 and
                    // MeasDataOverError runs on the UI thread.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MyDelegateSetDisplay(MeasDataOverError));
                    }
                    else
                    {
                        MeasDataOverError();
                    }
                }
                #region 処理時間計測用START　測定データ格納処理終了
                et_updatemeasvalue = DateTime.Now;
                #endregion
                m_strUpdateMeasValueProctime[2] = "測定値データの格納";
                // Slot 2 subtracts only slot 1. It therefore includes the read time of slot 0 and,
                // during measurement, all the later steps.
                m_UpdateMeasValueProctime[2] = new TimeSpan(et_updatemeasvalue.Ticks - st_updatemeasvalue.Ticks
                    - m_UpdateMeasValueProctime[1].Ticks);
            }
        }

        #region 電流レンジ
        /// <summary>
        /// 電力計の設定電流レンジをコンボボックスに反映します。
        /// </summary>
        /// <param name="setting_value">CSettingValue</param>
        private void UpdateCurrentRange(CSettingValue setting_value)
        {
            // When called from the receive thread, the method re-invokes itself on the UI thread
            // with the same value before touching the combo box.
            if (this.cmbbxIRange.InvokeRequired)
            {
                UpdateCurrentRangeDelegate dlgt = new UpdateCurrentRangeDelegate(UpdateCurrentRange);
                this.Invoke(dlgt, setting_value);
            }
            else
            {
                cmbbxIRange.SelectedItem = setting_value;
            }
        }
        #endregion

        /// <summary>
        /// 電力計へ設定を送信
        /// </summary>
        private void UpdateSettingOfTarget()
        {
            CCommTarget target = this.m_CommSaveTargets.GetTarget(0);
            if (target != null)
            {
                //電力計へ設定を書き込む
                int freq = 60;
                // The frequency defaults to 60 when no condition setting exists.
                if (m_MeasurementService.m_ConditionSetting != null)
                {
                    freq = m_MeasurementService.m_ConditionSetting.Cond.FREQ;
                }
                // Sends the test setup for that frequency to the instrument.
                target.SetUpIEC62301Test(freq);

                //画面をオートを表示に更新
                m_MeasurementService.AutoUpdateCheckedChange(true);

                // The range is applied and shown only when the target responds and carries a
                // current range.
                if (target.IsAliveTarget())
                {
                    SettingForIEC62301 info = target.IEC62301Setting;

                    //電流レンジが設定されていたら、コンボボックスに表示
                    if (null != info)
                    {
                        if (null != info.m_CurrentRange)
                        {
                            // The same range is written to the instrument and then selected in the
                            // combo box, which keeps both in step.
                            target.SetCurrentRangeForIec62301(info.m_CurrentRange.Value);
                            UpdateCurrentRange(info.m_CurrentRange);
                        }
                    }
                }
            }

        }

        /// <summary>
	    /// 測定中かどうかを示す
	    /// </summary>
        private bool IsCommActive
        {
            get
            {
                bool isActive = false;
                // True only while a receive thread exists and has not ended.
                if (m_DataReceiveThread != null && m_DataReceiveThread.IsAlive)
                {
                    isActive = true;
                }
                return isActive;
            }
        }

        /// <summary>
        /// 測定開始
        /// </summary>
        private void StartDataReceiveThread()
        {
            try
            {
                if (m_DataReceiveThread != null)
                {
                    // Blocks until any earlier receive thread has finished, then takes and
                    // releases its monitor once. The new thread is created only after the old body
                    // has left its lock.
                    m_DataReceiveThread.Join();

                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(m_DataReceiveThread, ref lockTaken);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(m_DataReceiveThread);
                        }
                    }
                }

                this.m_DataReceiveThread = new System.Threading.Thread(this.CommunicationThread);
                // Thread names carry the current time as text.
                this.m_DataReceiveThread.Name = "DataReceiveThread" + DateTime.Now.ToString();

                string Language = global::PW_PowerMeasurementSoftware.Properties.Settings.Default.Language;
                // The receive thread uses the configured language for resource strings, such as
                // its message boxes. An empty setting copies the caller's UI culture.
                if ("" != Language)
                {
                    this.m_DataReceiveThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(Language);
                }
                else
                {
                    this.m_DataReceiveThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
                }
                this.m_DataReceiveThread.Start();
            }
            catch (Exception e)
            {
                // Start failures are only written to the console; m_DataReceive is not changed.
                System.Console.WriteLine("PW_PowerMeasurementSoftware():StartDataReceiveThread():" + e.Message + " " + e.TargetSite);
            }
        }

        /// <summary>
        /// 測定終了
        /// </summary>
        private STS_DATA_RCV StopDataReceiveThread()
        {
            // Returns the state seen on entry, before stopping. Nothing is done unless the state
            // is START and the thread is alive.
            int wait_time = 100;
            STS_DATA_RCV ret = this.m_DataReceive;
            try
            {
                if (this.m_DataReceive == STS_DATA_RCV.START && this.IsCommActive)
                {
                    
                    // Asks the loop to break on its next pass.
                    this.m_ReqCommStop = true;

                    //STOPになるまで待つ
                    do
                    {
                        // DoEvents keeps the UI message loop running while waiting. The receive
                        // thread needs this, because its Invoke calls block until the UI thread
                        // processes them.
                        System.Threading.Thread.Sleep(PW_PowerMeasurementSoftware.DISP_UPDATE_PERIOD);
                        Application.DoEvents();
                    } while (this.m_DataReceive != STS_DATA_RCV.STOP);
                    
                    if (this.m_DataReceiveThread != null)
                    {
                        this.m_DataReceiveThread = null;
                    }

                    //2008/3/9　MODIFY:スレッド終了を同期用オブジェクトで管理
                    if (this.m_DataReceiveThread != null)
                    {
                        this.m_DataReceiveThread.Join();

                        //2008/3/10　追加　スレッド参加待ち中にm_DataReceiveThreadがnullになる可能性を考慮
                        bool lockTaken = false;
                        try
                        {
                            Monitor.Enter(this.m_DataReceiveThread, ref lockTaken);
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.m_DataReceiveThread);
                            }
                        }
                        //ここまで
                    }

                    while (this.IsCommActive)
                    {
                        System.Threading.Thread.Sleep(wait_time);
                    }
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        private void MessageBoxShow(string message)
        {
            // Target of MessageBoxShowDelegete, run on the UI thread through Invoke.
            MessageBox.Show(message);
        }
        
        #region 表示更新用スレッド
        /// <summary>
        /// Creates the display timer once, ticking every DISP_UPDATE_PERIOD ms. Every call leaves
        /// it disabled until StartTimer is called.
        /// </summary>
        public void CreateTimer()
        {
            if (m_DispUpdateTimer == null)
            {
                m_DispUpdateTimer = new System.Windows.Forms.Timer();
                m_DispUpdateTimer.Tick += new EventHandler(m_DispUpdateTimer_Tick);
                m_DispUpdateTimer.Interval = DISP_UPDATE_PERIOD;
            }

            m_DispUpdateTimer.Enabled = false;
        }

        public void StartTimer()
        {
            if (m_DispUpdateTimer != null)
            {
                m_DispUpdateTimer.Enabled = true;
            }
        }

        public void StopTimer()
        {
            if (m_DispUpdateTimer != null)
            {
                m_DispUpdateTimer.Enabled = false;
            }
        }
        #endregion
        #endregion
    }
}
