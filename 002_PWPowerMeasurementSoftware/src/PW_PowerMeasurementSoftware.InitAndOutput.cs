/*
 * Handles part of the main measurement form: warnings when the measurement-time limit is exceeded,
 * small checks that enable or disable parts of the screen, a hidden Shift+Ctrl click that switches
 * judgement times between shortened and normal values, a progress fill painted on the test control
 * button, and saving the PDF report, CSV data and condition-setting file. The two time-limit
 * handlers are attached to Application.Idle elsewhere and detach themselves the first time they
 * run. They read the same MeasurementConst limits that the Shift+Ctrl click rewrites. The three
 * exporters work alone, or as steps of btnSaveAll_Click. In that case the sender is not their own
 * button, so they skip their dialogs and write into Cond.strOutPutFolder. Any failure clears
 * m_IsSaveAllFileCollect, and the save-all summary checks that flag.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Entity.CONST;
using PW_PowerMeasurementSoftware.Entity.Serialize;
using PW_PowerMeasurementSoftware.Logger;
using static PW_PowerMeasurementSoftware.Logger.LogOperation;
using PW_PowerMeasurementSoftware.Service.Logic;
using PW_PowerMeasurementSoftware.Presentation;
using EvnoVia;
using PW_PowerMeasurementSoftware.Service;
using PW_PowerMeasurementSoftware.Properties;
using PowerMeasurementSoftware.Presentation.UserInterface.UIParts.NumUpDown;


namespace PW_PowerMeasurementSoftware
{
    public partial class PW_PowerMeasurementSoftware : System.Windows.Forms.Form
    {
        #region  [イベント定義]

        /// <summary>
        /// Idle callback for an over-limit entry. It unsubscribes first, so each subscription gives
        /// exactly one warning. It then shows the allowed range and sets the hour, minute and
        /// second controls to the upper limit. The upper hours use the truncated TotalHours because
        /// TimeSpan.Hours wraps at 24. For example, 183599 s gives TotalHours 50.99, so the hour
        /// control gets 50, then 59 and 59. Hours would give 2.
        /// </summary>
        private void chk_numUDMeasTimeLimitValue_Upper_Message(object sender, EventArgs e)
        {
            //MouseDownからAllowDropMessage後の処理

            //Upperイベント処理終了
            Application.Idle -= chk_numUDMeasTimeLimitValue_Upper_Message;

            //測定時間(時間)上限(上三桁)表示設定
            TimeSpan timespan_Upper = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit * TimeSpan.TicksPerSecond);
            // The limits are in seconds, and each one is multiplied by TicksPerSecond (10,000,000)
            // to build the TimeSpan, so 900 becomes 0:15:00.
            TimeSpan timespan_Lower = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit * TimeSpan.TicksPerSecond);

            //上限値エラーメッセージ
            string strErrorMessage = string.Format(Properties.Resources.STR_PW_POWERMEASUREMENT_ERROR_MEASURETIME_OVERLIMIT, timespan_Lower.Hours, timespan_Lower.Minutes, timespan_Lower.Seconds,(Int32) timespan_Upper.TotalHours, timespan_Upper.Minutes, timespan_Upper.Seconds);

            // The same range text is used for both the over-limit and under-limit cases, so the
            // user always sees the lower and upper bounds together.
            ErrorInformation err = new ErrorInformation(string.Empty, strErrorMessage, string.Empty, Properties.Resources.STR_PW_POWERMEASUREMENT_ERROR_INPUTERROR);

            // The message is shown before the controls are reset, so the out-of-range value is
            // still visible while it is displayed.
            err.ShowErrorMessage1();

            //変更中はイベントハンドラを削除する(Idle内で行ったイベントで無限ループに陥らないように)
            numUDMeasTimeLimit_H.ValueChanged -= numUDMeasTimeLimit_H_ValueChanged;
            numUDMeasTimeLimit_M.ValueChanged -= numUDMeasTimeLimit_M_ValueChanged;
            numUDMeasTimeLimit_sec.ValueChanged -= numUDMeasTimeLimit_sec_ValueChanged;

            //上限まで制御
            numUDMeasTimeLimit_H.Value = (Int32)timespan_Upper.TotalHours;
            // The hour control was detached above, so setting these values does not call the
            // ValueChanged handlers and cannot schedule another Idle warning.
            numUDMeasTimeLimit_M.Value = timespan_Upper.Minutes;
            numUDMeasTimeLimit_sec.Value = timespan_Upper.Seconds;

            //入力を受け付ける
            Application.DoEvents();

            //変更できたらイベントハンドラを再設定する
            numUDMeasTimeLimit_sec.ValueChanged += numUDMeasTimeLimit_sec_ValueChanged;
            // Handlers are reattached only after DoEvents has pumped the messages that came from
            // the assignments above. Reattaching them in the reverse order of removal has no
            // effect on behavior.
            numUDMeasTimeLimit_M.ValueChanged += numUDMeasTimeLimit_M_ValueChanged;
            numUDMeasTimeLimit_H.ValueChanged += numUDMeasTimeLimit_H_ValueChanged;
        }

        /// <summary>
        /// Counterpart of the upper-limit handler for an under-limit entry. It builds the same
        /// range message but sets the controls to the lower limit. That limit is 60 or 900 seconds
        /// in the shortened and normal settings below, so the Hours, Minutes and Seconds parts fit
        /// without wrapping. For example, 900 becomes 0, 15, 0.
        /// </summary>
        private void chk_numUDMeasTimeLimitValue_Lower_Message(object sender, EventArgs e)
        {
            //MouseDownからAllowDropMessage後の処理

            //Lowerイベント処理終了
            Application.Idle -= chk_numUDMeasTimeLimitValue_Lower_Message;

            //測定時間(時間)上限(上三桁)表示設定
            TimeSpan timespan_Upper = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit * TimeSpan.TicksPerSecond);
            TimeSpan timespan_Lower = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit * TimeSpan.TicksPerSecond);

            //下限値エラーメッセージ
            string strErrorMessage = string.Format(Properties.Resources.STR_PW_POWERMEASUREMENT_ERROR_MEASURETIME_OVERLIMIT, timespan_Lower.Hours, timespan_Lower.Minutes, timespan_Lower.Seconds,(Int32) timespan_Upper.TotalHours, timespan_Upper.Minutes, timespan_Upper.Seconds);

            // The error title comes from the input-error resource, the same one the upper-limit
            // handler uses.
            ErrorInformation err = new ErrorInformation(string.Empty, strErrorMessage, string.Empty, Properties.Resources.STR_PW_POWERMEASUREMENT_ERROR_INPUTERROR);

            err.ShowErrorMessage1();

            //変更中はイベントハンドラを削除する(Idle内で行ったイベントで無限ループに陥らないように)
            numUDMeasTimeLimit_H.ValueChanged -= numUDMeasTimeLimit_H_ValueChanged;
            numUDMeasTimeLimit_M.ValueChanged -= numUDMeasTimeLimit_M_ValueChanged;
            numUDMeasTimeLimit_sec.ValueChanged -= numUDMeasTimeLimit_sec_ValueChanged;

            //下限まで制御
            numUDMeasTimeLimit_H.Value = timespan_Lower.Hours;
            // With a lower limit of 60 s, the controls become 0 h, 1 min, 0 s.
            numUDMeasTimeLimit_M.Value = timespan_Lower.Minutes;
            numUDMeasTimeLimit_sec.Value = timespan_Lower.Seconds;

            //入力を受け付ける
            Application.DoEvents();

            //変更できたらイベントハンドラを再設定する
            numUDMeasTimeLimit_sec.ValueChanged += numUDMeasTimeLimit_sec_ValueChanged;
            numUDMeasTimeLimit_M.ValueChanged += numUDMeasTimeLimit_M_ValueChanged;
            numUDMeasTimeLimit_H.ValueChanged += numUDMeasTimeLimit_H_ValueChanged;
        }

        /// <summary>
        /// 対象の有効チェック
        /// </summary>
        /// <returns>対象の有効か</returns>
        private bool IsTargetEnabled()
        {
            // Only target 0 is checked; Convert.ToInt32("0") is simply 0.
            CCommTarget target1 = m_CommSaveTargets.GetTarget(Convert.ToInt32("0"));
            // The result is false only when the target exists and its status is DisableUnChecked.
            // A missing target (null) counts as enabled.
            if (target1 != null) if (target1.m_Status == CommTgtStatus.DisableUnChecked) return false;
            return true;
        }
        
        /// <summary>
        /// 計測データの自動更新が許可されているかをチェック
        /// </summary>
        /// <returns>更新許可フラグ</returns>
        private bool IsEnableMeasData_DisplayUpdate()
        {
            // Display updates need both an enabled target and the service's bAutoUpdate flag.
            // Either one being false blocks them.
            if (this.IsTargetEnabled() == true && m_MeasurementService.bAutoUpdate == true)
                return true;

            return false;
        }

        /// <summary>
        /// 電源条件初期化
        /// </summary>
        private void InitializeDisplay()
        {
            // In manual stop mode the algorithm list is locked, because the stop condition is not
            // taken from the stability algorithms.
            checkedListBox1.Enabled = !(IsStopConditionManual());
            // This condition reduces to "manual mode, or SP-1 checked". The cycle-time group is
            // disabled only for automatic stop with SP-1 unchecked.
            if ((IsStopConditionManual()) || (!(IsStopConditionManual()) && (IsAlgorithmSP1Checked())))
            {
                grpCycleTime.Enabled = true;
            }
            else
            {
                grpCycleTime.Enabled = false;
            }
            // CheckOnClick toggles an item with a single click instead of a select-then-click.
            checkedListBox1.CheckOnClick = true;
        }

        /// <summary>
        /// 測定終了条件が手動判定モードかを返します
        /// </summary>
        /// <returns></returns>
        private bool IsStopConditionManual()
        {
            // This compares the combo's SelectedIndex with the enum value directly, so the combo
            // items must stay in enum order. With nothing selected the index is -1, which counts
            // as not manual unless the enum value is -1.
            return cmbbxTestStopMethod.SelectedIndex == (int)EmMeasurement.TEST_STOPMETHOD.StopConditionManual;
        }

        /// <summary>
        /// SP-1の安定判定がチェックされているかを返します
        /// </summary>
        /// <returns></returns>
        private bool IsAlgorithmSP1Checked()
        {
            // The enum value is used as the list index. If the list has fewer items,
            // GetItemChecked throws ArgumentOutOfRangeException.
            return checkedListBox1.GetItemChecked((int)EmMeasurement.EmAlgorithm.SP_1__1);
        }

        /// <summary>
        /// 計測レンジセレクトボックスの背景色を変更
        /// </summary>
        private void Initailize_cmbbxIRange()
        {
            // Only the first target is checked for over-range data.
            const int Target = 0;
            CCommTarget target = m_CommSaveTargets.GetTarget(Target);
            if (target != null)
            {
                // The range combo turns red when the service reports the target's IEC62301 data as
                // over range, and goes back to the default window colour otherwise. With no target
                // the colour is left as it was.
                if (m_MeasurementService.IsMeasureDataOverRange(target.IEC62301Data))
                {
                    this.cmbbxIRange.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.cmbbxIRange.BackColor = System.Drawing.SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// 計測値の自動更新の可否を返します
        /// </summary>
        /// <param name="enabled">可否</param>
        private void GetMeasureDataAutoUpdateEnable(bool enabled)
        {
            // Despite the name, nothing is returned. The flag goes to the auto-update checkbox and
            // is also stored in m_UpdateMeasValue.
            chkAutoUpdateChecked(enabled);
            m_UpdateMeasValue = enabled;
        }

        /// <summary>
        /// max時間の任意変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PW_PowerMeasurementSoftware_MouseClick(object sender, MouseEventArgs e)
        {
            // This is true when both Shift and Ctrl are held. The mask only tests those two keys,
            // so an extra Alt does not change the result.
            bool IsWindowsKeyPressed = (Control.ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control);
            if (e.Button == MouseButtons.Right)
            {
                // The menu is built with the modifier flag, so its items can depend on whether
                // Shift+Ctrl was held during the right-click.
                BuildMainContextMenu(IsWindowsKeyPressed);

                // The menu position is the form's screen origin plus the click offset inside the
                // form.
                contextMenuStrip1.Show(this.Left + e.X, this.Top + e.Y);
            }
                
            //このif文は、デバッグ用に時間を短くするための記述。ShiftとCtrlを押しながら画面でクリックすると時間の変更を確認する。
            //↓ここから
            else
            {
                // Any non-right click with Shift+Ctrl opens the time-switch prompt. A plain click
                // does nothing.
                if (IsWindowsKeyPressed)
                {
                    // The timing constants cannot change while warm-up or measurement is running,
                    // because the judgement is reading them.
                    if (m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.WARMUP ||
                        m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS ||
                        m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASURE)
                    {
                        return;
                    }


                    // Yes writes the shortened judgement times and No writes the normal ones, so
                    // the prompt also serves as the way to restore normal values.
                    if (MessageBox.Show("総時間と初期運転時間を変更しますか?(デバッグ用)", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        #region 時間を変更
                        //ウォーミングアップ時間は何かの判定の時使われているのでContittionSettingにも同じ変更が必要
                        MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_LR = 3;
                        // These shortened values replace the normal ones written in the No branch,
                        // for example CA 60 becomes 6 and the SP-2 warm-up 30 becomes 3.
                        MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_CA = 6;
                        MeasurementConst.Judgement.CONST_PERIODTIME_MIN.PeriodTime_Min_SP1 = 2;
                        MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_SP2 = 5;
                        MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_SAE = 5;
                        MeasurementConst.Judgement.CONST_WARMUPTIME.wormuptime_SP1 = 1;
                        MeasurementConst.Judgement.CONST_WARMUPTIME.wormuptime_SP2 = 3;
                        MeasurementConst.Judgement.CONST_WARMUPTIME.wormuptime_SAE = 3;

                        // The orange background marks the form as being in shortened-time mode
                        // until the No branch sets it back to Control.
                        this.BackColor = System.Drawing.Color.Orange;

                        // The cycle limits, 60 to 21600 s, are the same in both branches.
                        MeasurementConst.PW_PowerMeasurement.numUDCycle_UpperLimit = Convert.ToInt64(21600);
                        MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit = Convert.ToInt64(60);

                        // The shortened branch uses a 60 s lower limit for every stop method,
                        // while the normal branch uses 900 s for the automatic stop methods.
                        MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit = Convert.ToInt64(60);
                        if (this.cmbbxTestStopMethod.SelectedIndex == (Int32)EmMeasurement.TEST_STOPMETHOD.StopConditionManual)
                        {
                            MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit = Convert.ToInt64(183599);
                            // The hour control's Maximum is 3 only when the upper limit is 10800 s
                            // (3 h), and 50 otherwise. Here the upper limit is 183599 s (50 h 59
                            // min 59 s), so the Maximum is 50.
                            this.numUDMeasTimeLimit_H.Maximum = (MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit == Convert.ToDecimal(10800) ? 3 : 50);
                        }
                        else
                        {
                            // For automatic stop the upper limit is 10800 s, so the hour control
                            // gets a Maximum of 3.
                            MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit = Convert.ToInt64(10800); //3*60*60 単位:秒
                            this.numUDMeasTimeLimit_H.Maximum = (MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit == Convert.ToDecimal(10800) ? 3 : 50);
                        }

                        #endregion 時間を変更
                    }
                    else
                    {
                        #region 時間を初期化


                        //ウォーミングアップ時間は何かの判定の時使われているのでContittionSettingにも同じ変更が必要
                        MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_LR = 15;
                        // These are the normal judgement values, restored when the user answers
                        // No.
                        MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_CA = 60;
                        MeasurementConst.Judgement.CONST_PERIODTIME_MIN.PeriodTime_Min_SP1 = 10;
                        MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_SP2 = 50;
                        MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_SAE = 50;
                        MeasurementConst.Judgement.CONST_WARMUPTIME.wormuptime_SP1 = 10;
                        MeasurementConst.Judgement.CONST_WARMUPTIME.wormuptime_SP2 = 30;
                        MeasurementConst.Judgement.CONST_WARMUPTIME.wormuptime_SAE = 30;

                        // The default background shows the form is back in normal-time mode.
                        this.BackColor = SystemColors.Control;
                        
                        // These are the same cycle limits as in the shortened branch.
                        MeasurementConst.PW_PowerMeasurement.numUDCycle_UpperLimit = Convert.ToInt64(21600);
                        MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit = Convert.ToInt64(60);

                        if (this.cmbbxTestStopMethod.SelectedIndex == (Int32)EmMeasurement.TEST_STOPMETHOD.StopConditionManual)
                        {
                            // Manual stop allows 60 s up to 183599 s, so the hour control gets a
                            // Maximum of 50.
                            MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit = Convert.ToInt64(60);
                            MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit = Convert.ToInt64(183599);
                            this.numUDMeasTimeLimit_H.Maximum = (MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit == Convert.ToDecimal(10800) ? 3 : 50);
                        }
                        else
                        {
                            // Automatic stop allows 900 s to 10800 s (15 min to 3 h), so the hour
                            // control gets a Maximum of 3.
                            MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit = Convert.ToInt64(900);
                            MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit = Convert.ToInt64(10800); //3*60*60 単位:秒
                            this.numUDMeasTimeLimit_H.Maximum = (MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit == Convert.ToDecimal(10800) ? 3 : 50);
                        }

                        #endregion 時間を初期化
                    }
                }
            }
            //↑ここまで
        }

        /// <summary>
        /// Opens the version dialog modally. The using block disposes it once the dialog closes.
        /// </summary>
        private void VersionInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Splash f = new Splash())
            {
                f.ShowDialog();
            }
        }

        #region [ボタン描画]
        /// <summary>
        /// Paints the progress fill and the caption over the button. The fill width works out to
        /// m_ProgressBtn_value*Width - 4, starting at x=2. For example, with Width 100 and value
        /// 0.5, advance = 0.5*100 - 2 = 48, so the width is 100 - 48 - 6 = 46. The fill is 50%
        /// transparent lime.
        /// </summary>
        private void DrawProgress(System.Windows.Forms.Control Cntl, System.Drawing.Graphics g)
        {
            SolidBrush Fillbrush = new SolidBrush(Color.FromArgb(128, Color.Lime));
            float advance = (1 - m_ProgressBtn_value) * Cntl.Width-2;
            RectangleF Prog = new RectangleF(2, 2, Cntl.Width - advance-6, Cntl.Height-4);
            RectangleF[] ProgressBarPart = { Prog };

            g.FillRectangles(Fillbrush, ProgressBarPart);

            StringFormat SF = new StringFormat();

            SF.Alignment = StringAlignment.Center;
            SF.LineAlignment = StringAlignment.Center;

            // The caption comes from the control's Tag, so Tag must be a string or null for the
            // cast to succeed.
            g.DrawString((string)Cntl.Tag, Cntl.Font, Brushes.Black, new Rectangle(0, 0, Cntl.Size.Width, Cntl.Size.Height), SF);


            // The brush and format are created on every paint, so they are disposed here to
            // release their GDI+ handles.
            SF.Dispose();
            Fillbrush.Dispose();
        }

        private void InitializeProgressButton()
        {
            // Resets the fill fraction. The next repaint shows an empty button.
            m_ProgressBtn_value = 0.0f;
        }

        /// <summary>
        /// This can be called from a worker thread. The fraction update and the Refresh are then
        /// posted to the UI thread with BeginInvoke, without waiting.
        /// </summary>
        private void ProgressUpdateButton(System.Windows.Forms.Control Cntl)
        {
            if (Cntl.InvokeRequired)
            {
                Cntl.BeginInvoke((MethodInvoker)delegate()
                {
                    // The division by 1000 happens before the float cast, so an integer
                    // PastTimemSec is cut to whole seconds. For example, 90,500 ms with a
                    // MEASURE_MAXTIME of 180 gives 90/180 = 0.5.
                    m_ProgressBtn_value = (float)(m_MeasurementService.PastTimemSec/1000) / m_MeasurementService.m_ConditionSetting.Cond.MEASURE_MAXTIME;

                    Cntl.Refresh();

                });
            }
            else
            {
                // This is the same calculation as above, run directly when the caller is already
                // on the UI thread.
                m_ProgressBtn_value = (float)(m_MeasurementService.PastTimemSec / 1000) / m_MeasurementService.m_ConditionSetting.Cond.MEASURE_MAXTIME;

                Cntl.Refresh();
            }
        }

        /// <summary>
        /// Paint handler for the test control button. Refresh in ProgressUpdateButton triggers it.
        /// </summary>
        private void btnTestControl_Paint(object sender, PaintEventArgs e)
        {
            // The handler is for buttons only, because sender is cast to Button.
            DrawProgress((System.Windows.Forms.Button)sender, e.Graphics);
        }
        #endregion [ボタン描画]

        #region [設定・PDF・CSVボタン処理]
        /// <summary>
        /// 設定保存ボタン押下時
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント</param>
        private void btnSaveAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves every output into one user-chosen folder. Cancel returns before any
                // setting is changed.
                using (WrapperFolderSelectDialog fldDialog = new WrapperFolderSelectDialog())
                {
                    fldDialog.Description = Properties.Resources.STR_MSG_INFO_001;
                    fldDialog.InitialDirectory = m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder;

                    // The dialog's result is read from ofdDialogResult rather than a return value.
                    fldDialog.ShowFSDialog(sender, e);
                    if (fldDialog.ofdDialogResult == DialogResult.Cancel)
                    {
                        return;
                    }

                    // The chosen folder is stored first and then replaced by GetSaveFolder's
                    // result. The PDF, CSV and setting exporters are then called with this button
                    // as sender. They skip their dialogs and write into that folder. Each exporter
                    // catches its own errors and clears m_IsSaveAllFileCollect. Afterwards the
                    // folder is set back to the folder the user picked, and the flag decides which
                    // summary is logged.
                    m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder = fldDialog.OutputFolderName;

                    //保存先を使う前に作る
                    m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder = this.GetSaveFolder();

                    //---すべて保存を実行した約束
                    m_IsSaveAllFileCollect = true;
                    
                    //PDFをあるファイル群と一緒に保存する
                    btnPDF_Click(sender, e);

                    //CSVをあるファイル群と一緒に保存する
                    btnCSV_Click(sender, e);

                    //条件設定をあるファイル群と一緒に保存する
                    btnSetting_Click(sender, e);

                    //判定値算出にAll情報を使う
                    if (m_frmStopFactorValue != null)
                    {
                        // The stability-detection CSV is written only when the StopFactorValue
                        // form already exists. The form is then recreated from the current service
                        // before the export.
                        m_frmStopFactorValue = new Presentation.StopFactorValue(m_MeasurementService);

                        //相対パスからフルパスへ書き換える
                        string Fullpath = Path.Combine(m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder, "StabilityDetectionInformation.csv");
                        // The file always has the fixed name StabilityDetectionInformation.csv in
                        // the save folder, and an existing file of that name is overwritten
                        // according to StopFactorValue's handling.
                        m_frmStopFactorValue.StabilityDetectionInformation_Output(Fullpath);
                    }
                    
                    //PDFやCSVは1回作ると変更されてしまうので、オリジナルを入れておく
                    m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder = fldDialog.OutputFolderName;

                    //全てのファイルが保存成功したのかフラグで確認する
                    if (m_IsSaveAllFileCollect)
                    {
                        //保存する
                        m_MeasurementService.AddPowerMeasurementLogString(MachineOperationType.Information, Properties.Resources.STR_MSG_INFO_002);
                    }
                    else
                    {
                        //保存しない
                        m_MeasurementService.AddPowerMeasurementLogString(MachineOperationType.Information, Properties.Resources.STR_MSG_ERROR_038);
                    }
                }
            }
            catch (Exception Ex)
            {
                // Exceptions from the dialog, GetSaveFolder or the stability export end up here.
                // Exporter failures are handled inside the exporters themselves.
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware btnSaveAll_Click():" + Ex.Message + Environment.NewLine + Ex.StackTrace);
                //2017/04/04 #714対策 所属判断不能のエラーメッセージ表示  START
                MessageBox.Show(Properties.Resources.STR_MSG_ERROR_033 + Environment.NewLine + Ex.Message);
                //2017/04/04 #714対策 所属判断不能のエラーメッセージ表示  END
            }
        }

        /// <summary>
        /// PDF出力ボタン押下時
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント</param>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            // Builds and prints the PDF report. It asks for a file name only when the PDF button
            // itself was pressed.
            try
            {
                string strFileName = string.Empty;
                bool sflg = true;

                // Pressing the PDF button directly moves the output folder to the chosen file's
                // directory, so later exports without a dialog go to the same place.
                if (btnPDF.Equals(sender))
                {
                    //PDF出力モード
                    using (WrapperFileSaveDialog fDialog = new WrapperFileSaveDialog())
                    {
                        fDialog.InitialFileName = this.GetInitialPDFFileName();
                        fDialog.InitialDirectory = this.GetInitialFolder();
                        fDialog.Filter = Properties.Resources.STR_MSG_INFO_003;

                        fDialog.ShowFSDialog(sender, e);
                        if (fDialog.ofdDialogResult == DialogResult.Cancel)
                        {
                            return;
                        }

                        strFileName = fDialog.OutputFileName;

                        m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder = Path.GetDirectoryName(strFileName);
                    }

                    sflg = true;
                }
                else
                {
                    // Without a dialog, the name is built from the current output folder and the
                    // default PDF name.
                    strFileName = Path.Combine(m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder, this.GetInitialPDFFileName());
                    // A path longer than 260 characters is rejected before writing. The catch
                    // below shows the PDF error and clears the save-all flag.
                    if (strFileName.Length > 260)
                    {
                        throw new System.IO.PathTooLongException();
                    }

                    // sflg false means the finished PDF is not opened afterwards.
                    sflg = false;
                }

                //---Uncertaintyの取得---
                CCommTarget ct = m_CommSaveTargets.GetTarget(0);
                // Uncertainty values are applied only when target 0 exists. Otherwise the total
                // uncertainty is forced to 0.
                if (ct != null)
                {
                    EvnoVia.UncertaintyDataUserInput ucertaintyinfo = new UncertaintyDataUserInput();
                    // Entries that fail to parse become 0, so empty text and invalid text are
                    // handled the same way.
                    decimal parsedValue = 0;
                    ucertaintyinfo.m_Uw = decimal.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Uw, out parsedValue) ? parsedValue : 0;
                    ucertaintyinfo.m_Us = decimal.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Us, out parsedValue) ? parsedValue : 0;
                    ucertaintyinfo.m_Ut = decimal.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Ut, out parsedValue) ? parsedValue : 0;
                    ucertaintyinfo.m_Ux = decimal.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Ux, out parsedValue) ? parsedValue : 0;
                    // If all four inputs are zero, the user must confirm. No cancels the whole PDF
                    // export without an error message.
                    if (ucertaintyinfo.m_Uw == 0 & ucertaintyinfo.m_Us == 0 & ucertaintyinfo.m_Ut == 0 & ucertaintyinfo.m_Ux == 0)
                    {
                        if (MessageBox.Show(Properties.Resources.STR_MSG_WARNING_031, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            ct.IEC62301Data.SetUncertaintyUserInput(ucertaintyinfo);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        ct.IEC62301Data.SetUncertaintyUserInput(ucertaintyinfo);
                    }
                    // Utotal is calculated after the user inputs are stored on the target, and
                    // combined with Uncertainty_Ue from the measurement information.
                    m_MeasurementService.MeasurementInformationList.Utotal = ct.IEC62301Data.CalcUtotal(m_MeasurementService.MeasurementInformationList.Uncertainty_Ue);
                }
                else
                {
                    m_MeasurementService.MeasurementInformationList.Utotal = 0;
                }
                //------------------------
                
                //PDFService
                m_PDFOutputService = new PDFOutputService(m_MeasurementService, strFileName);

                //初期設定オブジェクトの参照
                m_PDFOutputService.UserCustomSetting = m_UserCustomSetting;
                
                //ユーザ設定画面のイメージをPDFに出力
                if (btnPowerMeterSetting.Image != null)
                {
                    // The image on the power-meter setting button is included in the report only
                    // when the button has one.
                    m_PDFOutputService.ReportItem.ApplianceImage = btnPowerMeterSetting.Image;
                }
                // GetPDFOut runs before the graph image is prepared, and Print runs last.
                m_PDFOutputService.GetPDFOut();

                // The MeasureTarget form is created on first use, so the graph can be rendered
                // even if the user never opened it.
                if (m_frmMeasureTarget == null)
                {
                    m_frmMeasureTarget = new Presentation.MeasureTarget(m_MeasurementService);
                }
                GC.Collect();
                // The graph data is refreshed and captured while layout is suspended, so the
                // report gets the image before Print.
                m_frmMeasureTarget.SuspendLayout();
                m_frmMeasureTarget.UpdateGraphData();
                m_frmMeasureTarget.GetGraphImage();
                m_frmMeasureTarget.ResumeLayout();
                bflag = true;
                m_PDFOutputService.Print();

                // The printed file name is read back from the service, and that is the path that
                // gets opened.
                string strPDFFileName = m_PDFOutputService.PDFfileName;
                if (sflg)
                {
                    // Only a direct button press opens the PDF with its associated application.
                    Process.Start(strPDFFileName);
                }
            }
            catch (Exception Ex)
            {
                Console.Error.WriteLine(Ex.Message);
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftWare btnPDF_Click():" + Ex.Message + Environment.NewLine + Ex.StackTrace);
                //2017/04/04 #714対策 所属判断不能のエラーメッセージ表示  START
                MessageBox.Show(Properties.Resources.STR_MSG_ERROR_034 + Environment.NewLine + Ex.Message);
                //2017/04/04 #714対策 所属判断不能のエラーメッセージ表示  END
                m_IsSaveAllFileCollect = false;
            }
        }

        /// <summary>
        /// CSV出力ボタン押下時
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント</param>
        private void btnCSV_Click(object sender, EventArgs e)
        {
            // Writes the CSV, using the same direct-press and save-all split as the PDF export.
            try
            {
                string strFileName = string.Empty;
                bool sflg = true;

                // Only a direct press shows a dialog, and it also updates the shared output
                // folder.
                if (btnCSV.Equals(sender))
                {
                    using (WrapperFileSaveDialog fDialog = new WrapperFileSaveDialog())
                    {
                        fDialog.InitialFileName = this.GetInitialCSVFileName();
                        fDialog.InitialDirectory = this.GetInitialFolder();
                        fDialog.Filter = Properties.Resources.STR_MSG_INFO_004;

                        fDialog.ShowFSDialog(sender, e);
                        if (fDialog.ofdDialogResult == DialogResult.Cancel)
                        {
                            return;
                        }

                        strFileName = fDialog.OutputFileName;

                        m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder = Path.GetDirectoryName(strFileName);
                    }

                    sflg = true;
                }
                else
                {
                    // Without a dialog, the default CSV name goes into the current output folder.
                    // No path-length check is made here.
                    strFileName = Path.Combine(m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder, this.GetInitialCSVFileName());

                    sflg = false;
                }

                m_CSVOutputService = new CSVOutputService(m_MeasurementService, strFileName, false);
                // GetCSVOut must run before CSVOutput writes the file.
                m_CSVOutputService.GetCSVOut();
                m_CSVOutputService.CSVOutput();

                // The file name is read before Dispose, so it can still be used to open the file
                // afterwards.
                string strCSVFileName = m_CSVOutputService.FileName;
                m_CSVOutputService.Dispose();
                if (sflg)
                {
                    // The CSV is opened only after a direct press.
                    Process.Start(strCSVFileName);
                }
            }
            catch (Exception Ex)
            {
                Console.Error.WriteLine(Ex.Message);
                // The service is disposed on failure as well, if the field holds one.
                if (m_CSVOutputService != null)
                {
                    m_CSVOutputService.Dispose();
                }
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware btnCSV_Click():" + Ex.Message + Environment.NewLine + Ex.StackTrace);
                //2017/04/04 #714対策 所属判断不能のエラーメッセージ表示  START
                MessageBox.Show(Properties.Resources.STR_MSG_ERROR_035  + Environment.NewLine + Ex.Message);
                //2017/04/04 #714対策 所属判断不能のエラーメッセージ表示  END
                m_IsSaveAllFileCollect = false;
            }
        }

        /// <summary>
        /// 設定ボタン押下時
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント</param>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Saves the condition-setting file, taking the current screen settings as they are
            // now.
            try
            {
                string strFileName = string.Empty;

                if (btnSetting.Equals(sender))
                {
                    using (WrapperFileSaveDialog fDialog = new WrapperFileSaveDialog())
                    {
                        // The default name has no extension, and the dialog filter comes from a
                        // resource.
                        fDialog.InitialFileName = "ConditionSetting";
                        fDialog.InitialDirectory = this.GetInitialFolder();
                        fDialog.Filter = Properties.Resources.STR_MSG_INFO_005;

                        fDialog.ShowFSDialog(sender, e);
                        if (fDialog.ofdDialogResult == DialogResult.Cancel)
                        {
                            return;
                        }

                        strFileName = fDialog.OutputFileName;

                        m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder = Path.GetDirectoryName(strFileName);
                    }
                }
                else
                {
                    // During save-all the file goes into the save folder with the fixed name
                    // ConditionSetting.
                    strFileName = Path.Combine(m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder, "ConditionSetting");
                }

                // The TestSetting object collects the targets, the condition settings and the user
                // settings, then writes them in one SaveFile call.
                TestSetting settin = new TestSetting();
                settin.m_CommSaveTargets = m_CommSaveTargets;
                // The saved target count is set to 1, which matches this form's use of target 0
                // everywhere.
                settin.m_CommSaveTargets.m_TargetNum = 1;
                // GetConditionSetting builds the conditions from the form at the time of saving.
                ExaminationConditionSetting ExaminationConditionSetting = GetConditionSetting();
                settin.m_ConditionSetting = ExaminationConditionSetting;
                settin.m_UserCustomSetting = m_UserCustomSetting;

                settin.SaveFile(strFileName);

                // Only a direct press logs the success message. Save-all logs its own summary
                // instead.
                if (btnSetting.Equals(sender))
                {
                    m_MeasurementService.AddPowerMeasurementLogString(MachineOperationType.Information, Properties.Resources.STR_MSG_INFO_006);
                }
            }
            catch (Exception Ex)
            {
                // A failure is logged and shown, and it clears the save-all flag so the combined
                // save reports the error message.
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware btnSetting_Click():" + Ex.Message + Environment.NewLine + Ex.StackTrace);
                //2017/04/04 #714対策 所属判断不能のエラーメッセージ表示  START
                MessageBox.Show(Properties.Resources.STR_MSG_ERROR_036 + Environment.NewLine + Ex.Message);
                //2017/04/04 #714対策 所属判断不能のエラーメッセージ表示  END
                m_IsSaveAllFileCollect = false;
            }
        }
        #endregion
        #endregion

    }
}
