/*
 * Handles the main window's operator actions for a power-measurement run: loading a saved test
 * setting, opening the four tool windows, building default report, data and result-folder names,
 * judging the end of a test, and saving screenshots. Loading a setting tears down the tool
 * windows, the receive thread, the timer and the meter link, then swaps in the loaded condition,
 * targets and user settings. It then rebuilds the display, restarts the timer, and starts the
 * receive thread when the first target is alive. Each tool window is kept in a field and reused;
 * it is shown owned by this form and reshown when hidden, and any show that takes over 200 ms is
 * logged. All file and folder names come from the brand, model, mode and report number held in the
 * condition setting shared through m_MeasurementService.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EvnoVia;
using PowerMeasurementSoftware.Presentation.UserInterface.UIParts.NumUpDown;
using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.Entity.CONST;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Entity.Serialize;
using PW_PowerMeasurementSoftware.Logger;
using PW_PowerMeasurementSoftware.Properties;
using PW_PowerMeasurementSoftware.Presentation;
using PW_PowerMeasurementSoftware.Service;
using PW_PowerMeasurementSoftware.Service.Logic;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;
using System.Diagnostics;

#endregion



namespace PW_PowerMeasurementSoftware
{
    public partial class PW_PowerMeasurementSoftware : Form
    {
        #region 機器接続確認部イベント
        /// <summary>
        /// 設定ファイルの読み込み処理
        /// </summary>
        private void btnLoadSetting_Click(object sender, EventArgs e)
        {
            // The order matters: the file is chosen first, so a cancel leaves everything running.
            // Notifications are detached, and every tool window, the receive thread, the timer and
            // the meter link are stopped before the loaded setting replaces the old one, so no
            // handler or thread runs against a setting that is being replaced.
            try
            {
                string FilePath = string.Empty;
                using (WrapperFileOpenDialog dialog = new WrapperFileOpenDialog())
                {
                    dialog.InitialFileName = "ConditionSetting";
                    // Starts in the stored output folder when it exists, otherwise in the user's
                    // Personal folder (see GetInitialFolder).
                    dialog.InitialDirectory = GetInitialFolder();
                    dialog.Filter = Resources.STR_MSG_INFO_005;
                    dialog.ShowOFDialog(sender, e);
                    // Cancel returns before anything is torn down, so the running state stays
                    // exactly as it was.
                    if (dialog.ofdDialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    FilePath = dialog.OutputFileName;
                    //2015.03.30:試験結果の保存先ディレクトリを記憶するよう修正 
                    m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder = Path.GetDirectoryName(FilePath);
                } //using (WrapperFileOpenDialog dialog = new WrapperFileOpenDialog())
                // Removing the handlers here and adding them back after the reload keeps each
                // handler subscribed only once; removing a handler that is not attached does
                // nothing.
                m_MeasurementService.ServiceNotifyEvent -= new MeasurementServiceNotify(ServiceNotifyEventHandler);
                m_MeasurementService.ServiceNotifyEvent_JudgementEnd -= new MeasurementServiceNotify(ServiceNotifyEventHandler);
                if (m_frmMeasureTarget != null)
                {
                    // IsClosing is set before Close, and DoEvents lets queued window messages run
                    // first. The same four steps repeat for each tool window and leave every field
                    // null, so the show buttons build fresh windows later.
                    m_frmMeasureTarget.IsClosing = true;
                    Application.DoEvents();
                    m_frmMeasureTarget.Close();
                    m_frmMeasureTarget.Dispose();
                    m_frmMeasureTarget = null;
                }
                if (m_frmSupplyVoltage != null)
                {
                    m_frmSupplyVoltage.IsClosing = true;
                    Application.DoEvents();
                    m_frmSupplyVoltage.Close();
                    m_frmSupplyVoltage.Dispose();
                    m_frmSupplyVoltage = null;
                }
                if (m_frmPDFReportCommentInput != null)
                {
                    m_frmPDFReportCommentInput.IsClosing = true;
                    Application.DoEvents();
                    m_frmPDFReportCommentInput.Close();
                    m_frmPDFReportCommentInput.Dispose();
                    m_frmPDFReportCommentInput = null;
                }
                if (m_frmStopFactorValue != null)
                {
                    m_frmStopFactorValue.IsClosing = true;
                    Application.DoEvents();
                    m_frmStopFactorValue.Close();
                    m_frmStopFactorValue.Dispose();
                    m_frmStopFactorValue = null;
                }
                // Polling stops before the file is read, so the swap below happens with no receive
                // thread or timer running.
                StopDataReceiveThread();
                StopTimer();
                CloseCommTarget();
                // LoadConditionSetting returns the three parts that replace the current condition
                // setting, communication targets and user settings; if it throws, control jumps to
                // the catch with the old windows and polling already torn down.
                TestSetting ts = LoadConditionSetting(FilePath);

                //試験条件
                m_MeasurementService.m_ConditionSetting = ts.m_ConditionSetting;

                //通信対象
                m_CommSaveTargets = ts.m_CommSaveTargets;

                //ユーザー設定
                m_UserCustomSetting = ts.m_UserCustomSetting;

                // The test status is forced to STOP after every load, whatever it was before.
                m_MeasurementService.Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.STOP);
                // The voltage range is refreshed only when saved connection targets exist and the
                // first one has a voltage range list.
                if (Settings.Default.ConnectTargets != null)
                {
                    if (Settings.Default.ConnectTargets.GetTarget(0) != null &&
                        Settings.Default.ConnectTargets.GetTarget(0).VoltageRangeList != null)
                    {
                        ChangeVoltRange();
                    }
                }
                ChangeEquipImage();
                InitializeDisplay();
                // -------------------------------------------------------
                //タイマー作成、停止
                //メッセージが"設定ファイルを読み込みました。"の場合でも、
                //IPアドレスが重複してもタイマーをまわしたい場合
                //があるので、メッセージ表示の前にタイマー及びスレッドの
                //制御をおこなう
                // -------------------------------------------------------
                CreateTimer();
                StartTimer();
                // Handlers are reattached only after the display has been rebuilt and the timer is
                // running.
                m_MeasurementService.ServiceNotifyEvent += new MeasurementServiceNotify(ServiceNotifyEventHandler);
                m_MeasurementService.ServiceNotifyEvent_JudgementEnd += new MeasurementServiceNotify(ServiceNotifyEventHandler);
                //2020.03.30:ステータス表示を適正に表示するよう
                //以下の修正
                //
                //機器未接続、電源ON書き込み失敗の状態で設定ファイルを開く場合は、
                //測定開始になるのでメッセージは設定読込みのみ行う

                EvnoVia.CCommTarget commTarget = m_CommSaveTargets.GetTarget(0);
                // Only the first target is checked; the receive thread starts only when that
                // target is connected, otherwise the load just shows the message.
                if (null != commTarget && commTarget.IsAliveTarget())
                {
                    StartDataReceiveThread();
                }

                //設定ファイルを読み込みました。
                MessageInformation msg = new MessageInformation(Resources.STR_MSG_INFO_007,Resources.STR_MSG_TITLE_SETTINGREAD);
                msg.ShowErrorMessage1();
            }
            catch (Exception ex)
            {
                // The exception is logged with its stack trace and then shown. Nothing is
                // restored, so a failure after the teardown leaves the tool windows closed, and a
                // failure before CreateTimer leaves the timer and receive thread stopped.
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware btnLoadSetting_Click():" + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show(Resources.STR_MSG_ERROR_037 + Environment.NewLine + ex.Message); //設定ファイルの読み込みに失敗しました。
            }
        }
        #endregion

        #region 初期PDFファイル名の取得
        /// <summary>
        /// Builds the default report name as Report_Brand_Model_Mode_ReportNo.pdf and passes it
        /// through ValidFileName. For Brand "A", an empty Model, Mode "M1" and ReportNo "R9" the
        /// text is "Report_A__M1_R9.pdf", because empty parts still keep their underscores.
        /// </summary>
        private string GetInitialPDFFileName()
        {
            //2015.03.26:試験結果書き込み処理部にて使用していたメソッドを移動
            string Brand = m_MeasurementService.m_ConditionSetting.rptEquip.Brand;
            string Model = m_MeasurementService.m_ConditionSetting.rptEquip.Model;
            string Mode = m_MeasurementService.m_ConditionSetting.rptEquip.Mode;
            string ReportNo = m_MeasurementService.m_ConditionSetting.rptTestandLabDateil.ReportNo;
            // Only when all four fields are empty is the bare "Report.pdf" returned, and it does
            // not go through ValidFileName.
            if (string.IsNullOrEmpty(Brand)
                && string.IsNullOrEmpty(Model)
                && string.IsNullOrEmpty(Mode)
                && string.IsNullOrEmpty(ReportNo))
            {
                return "Report.pdf";
            }
            return WrapperFileFolderDialogBase.ValidFileName(
                Path.GetFileNameWithoutExtension("Report.pdf") + "_" +
                Brand + "_" + Model + "_" + Mode + "_" + ReportNo +
                Path.GetExtension("Report.pdf"));
        }
        #endregion

        #region 初期CSVファイル名の取得
        /// <summary>
        /// Same pattern as the report name but with the "Data.csv" base, so both files of a test
        /// share one suffix. For example, Brand "A", Model "B", an empty Mode and ReportNo "7" give
        /// "Data_A_B__7.csv" before ValidFileName.
        /// </summary>
        private string GetInitialCSVFileName()
        {
            //2015.03.26:試験結果書き込み処理部にて使用していたメソッドを移動
            string Brand = m_MeasurementService.m_ConditionSetting.rptEquip.Brand;
            string Model = m_MeasurementService.m_ConditionSetting.rptEquip.Model;
            string Mode = m_MeasurementService.m_ConditionSetting.rptEquip.Mode;
            string ReportNo = m_MeasurementService.m_ConditionSetting.rptTestandLabDateil.ReportNo;
            if (string.IsNullOrEmpty(Brand)
                && string.IsNullOrEmpty(Model)
                && string.IsNullOrEmpty(Mode)
                && string.IsNullOrEmpty(ReportNo))
            {
                return "Data.csv";
            }
            return WrapperFileFolderDialogBase.ValidFileName(
                Path.GetFileNameWithoutExtension("Data.csv") + "_" +
                Brand + "_" + Model + "_" + Mode + "_" + ReportNo +
                Path.GetExtension("Data.csv"));
        }
        #endregion

        #region 初期フォルダの取得
        /// <summary>
        /// Returns the stored output folder only when IsExistFolder confirms it, so an unset or
        /// removed folder falls back to the user's Personal folder.
        /// </summary>
        private string GetInitialFolder()
        {
            //2015.03.13:保存先フォルダの設定不正によりPDFファイル出力のヌルポを修正
            if (WrapperFileFolderDialogBase.IsExistFolder(m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder))
            {
                return m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder;
            }
            else
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }
        #endregion

        #region 結果保存用フォルダの取得
        /// <summary>
        /// Creates and returns a new result folder under the output folder, named from brand,
        /// model, mode and the test start time, plus a two-digit counter that keeps the name
        /// unique.
        /// </summary>
        private string GetSaveFolder()
        {
            //2015.03.26:試験結果書き込み処理部にて使用していたメソッドを移動
            string folderName = string.Empty;
            string Brand = m_MeasurementService.m_ConditionSetting.rptEquip.Brand;
            string Model = m_MeasurementService.m_ConditionSetting.rptEquip.Model;
            string Mode = m_MeasurementService.m_ConditionSetting.rptEquip.Mode;
            // MeasureStartTime is taken as milliseconds and scaled by TimeSpan.TicksPerMillisecond
            // (10,000) to get DateTime ticks; for example, 1,000 ms becomes 10,000,000 ticks.
            DateTime MeasureStartDate = new DateTime(m_MeasurementService.MeasureStartTime * TimeSpan.TicksPerMillisecond);
            // Tries counters 00, 01, 02 and onward up to DISP_UPDATE_PERIOD minus one and stops at
            // the first name that does not exist yet. If every candidate already exists, the last
            // one is returned without being created.
            for (int i = 0; i < DISP_UPDATE_PERIOD; i++)
            {
                // ReportNo is not part of the folder name. When brand, model and mode are all
                // empty, the name is only date, time and counter, as in yyyyMMdd_HHmmss_00.
                if (string.IsNullOrEmpty(Brand)
                    && string.IsNullOrEmpty(Model)
                    && string.IsNullOrEmpty(Mode))
                {
                    //未入力の場合は試験開始日時の文字列変換を使用する
                    folderName = WrapperFileFolderDialogBase.ValidFileName(
                        string.Format("{0}_{1}_{2:D2}",
                        MeasureStartDate.ToString("yyyyMMdd"),
                        MeasureStartDate.ToString("HHmmss"),
                        i));
                }
                else
                {
                    // With Brand "B", Model "M", Mode "X" and counter 1, the pattern gives
                    // B_M_X_yyyyMMdd_HHmmss_01; an empty part leaves a doubled underscore.
                    folderName = WrapperFileFolderDialogBase.ValidFileName(
                        string.Format("{0}_{1}_{2}_{3}_{4}_{5:D2}",
                        Brand,
                        Model,
                        Mode,
                        MeasureStartDate.ToString("yyyyMMdd"),
                        MeasureStartDate.ToString("HHmmss"), i));
                }
                folderName = Path.Combine(m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder,
                    folderName);
                if (!WrapperFileFolderDialogBase.IsExistFolder(folderName))
                {
                    // CreateDirectory is called only here, so the returned path exists whenever
                    // the loop ended through this break.
                    Directory.CreateDirectory(folderName);
                    break;
                }
            }
            return folderName;
        }
        #endregion

        #region 試験対象情報画面処理
        /// <summary>
        /// Shows the test-target window, creating it on first use and rebuilding it once when a
        /// test is running.
        /// </summary>
        private void btnMeasureTargetDisp_Click(object sender, EventArgs e)
        {
            //2016.03.22:試験対象情報ダイアログを処理抜け出し後に閉じるよう修正
            DateTime StartDate = DateTime.Now;
            // While bflag is set and a warm-up or measurement is running, the existing window is
            // closed, disposed and rebuilt; clearing bflag makes later clicks reuse the new one.
            // This branch expects m_frmMeasureTarget to be non-null.
            if (bflag &&
                (m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.WARMUP ||
                 m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASURE ||
                 m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS))
            {
                m_frmMeasureTarget.CloseHandler();
                m_frmMeasureTarget.Dispose();
                m_frmMeasureTarget = null;
                // The Y axis and position are set before Show, so the rebuilt window opens aligned
                // with this form.
                m_frmMeasureTarget = new MeasureTarget(m_MeasurementService);
                m_frmMeasureTarget.InitializeYAxisValue();
                m_frmMeasureTarget.InitializePosition(this);
                m_frmMeasureTarget.Show(this);
                bflag = false;
            }
            else
            {
                //2015.03.23:試験対象情報ダイアログの位置を調整する処理を追加
                if (m_frmMeasureTarget == null)
                {
                    // A freshly shown window is visible, so the Visible check below only acts on a
                    // window that was created earlier and then hidden.
                    m_frmMeasureTarget = new MeasureTarget(m_MeasurementService);
                    m_frmMeasureTarget.InitializeYAxisValue();
                    m_frmMeasureTarget.InitializePosition(this);
                    m_frmMeasureTarget.Show(this);
                }
                // A hidden window is reused: IsClosing is cleared, and the window is placed next
                // to this form again before it is shown.
                if (!this.m_frmMeasureTarget.Visible)
                {
                    m_frmMeasureTarget.IsClosing = false;
                    //2015.03.23:試験対象情報ダイアログの位置を調整する処理を追加
                    m_frmMeasureTarget.InitializePosition(this);
                    m_frmMeasureTarget.Show(this);
                }
            }
            DateTime EndDate = DateTime.Now;
            // The time from click to shown is logged only when it exceeds 200 ms, as
            // hours:minutes:seconds.milliseconds. For example, 1,234 ms gives 00:00:01.234; hours
            // come from TotalHours, so a span longer than a day does not wrap.
            TimeSpan ts = new TimeSpan(EndDate.Ticks - StartDate.Ticks);
            if (ts.TotalMilliseconds > 200)
            {
                string str = string.Empty;
                str = string.Format("PW_PowerMeasurementSoftWare:btnMeasureTargetDisp_Click():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:処理内容 試験対象情報画面表示",
                    (int)ts.TotalHours,
                    ts.Minutes,
                    ts.Seconds,
                    ts.Milliseconds);
                m_MeasurementService.WrapperWritetbl(str);
            }
        }
        #endregion
        #region 電源設定画面処理
        /// <summary>
        /// Shows the power-supply window, reusing one instance: it is created on the first click
        /// and reshown at the form-relative position whenever it is hidden.
        /// </summary>
        private void btnSupplyVoltage_Click(object sender, EventArgs e)
        {
            //2016.03.22:電源設定ダイアログを処理抜け出し後に閉じるよう修正
            DateTime StartDate = DateTime.Now;
            if (m_frmSupplyVoltage == null)
            {
                m_frmSupplyVoltage = new SupplyVoltage(m_MeasurementService);
                m_frmSupplyVoltage.InitializePosition(this);
                m_frmSupplyVoltage.Show(this);
            }
            //2015.03.23:電源設定ダイアログの位置を調整する処理を追加
            if (!m_frmSupplyVoltage.Visible)
            {
                m_frmSupplyVoltage.IsClosing = false;
                m_frmSupplyVoltage.InitializePosition(this);
                m_frmSupplyVoltage.Show(this);
            } 
            DateTime EndDate = DateTime.Now;
            TimeSpan ts = new TimeSpan(EndDate.Ticks - StartDate.Ticks);
            // Uses the same 200 ms threshold and log format as the test-target window.
            if (ts.TotalMilliseconds > 200)
            {
                string str = string.Empty;
                str = string.Format("PW_PowerMeasurementSoftWare:btnSupplyVoltage_Click():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:処理内容 電源設定画面表示",
                    (int)ts.TotalHours,
                    ts.Minutes,
                    ts.Seconds,
                    ts.Milliseconds);
                m_MeasurementService.WrapperWritetbl(str);
            }
        }
        #endregion
        #region PDFコメント入力画面処理
        /// <summary>
        /// Shows the report-comment window under the same reuse rules, except that an instance
        /// flagged IsClosing is dropped and a new one is built.
        /// </summary>
        private void btnPDFCommentInput_Click(object sender, EventArgs e)
        {
            //2016.03.22:PDFコメント入力ダイアログを処理抜け出し後に閉じるよう修正
            DateTime StartDate = DateTime.Now;
            // The dropped instance is only unreferenced here, not disposed.
            if (m_frmPDFReportCommentInput != null && m_frmPDFReportCommentInput.IsClosing)
            {
                m_frmPDFReportCommentInput = null;
            }
            if (m_frmPDFReportCommentInput == null)
            {
                m_frmPDFReportCommentInput = new PDFReportCommentInput(m_MeasurementService);
                m_frmPDFReportCommentInput.InitializePosition(this);
                m_frmPDFReportCommentInput.Show(this);
            }
            //2015.03.23:PDFコメント入力ダイアログの位置を調整する処理を追加
            if (!m_frmPDFReportCommentInput.Visible)
            {
                m_frmPDFReportCommentInput.IsClosing = false;
                //2015.03.23:PDFコメント入力ダイアログの位置を調整する処理を追加
                m_frmPDFReportCommentInput.InitializePosition(this);
                m_frmPDFReportCommentInput.Show(this);
            }
            DateTime EndDate = DateTime.Now;
            TimeSpan ts = new TimeSpan(EndDate.Ticks - StartDate.Ticks);
            if (ts.TotalMilliseconds > 200)
            {
                string str = string.Empty;
                str = string.Format("PW_PowerMeasurementSoftWare:btnPDFCommentInput_Click():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:処理内容 PDFコメント入力画面表示",
                    (int)ts.TotalHours,
                    ts.Minutes,
                    ts.Seconds,
                    ts.Milliseconds);
                m_MeasurementService.WrapperWritetbl(str);
            }
        }
        #endregion
        #region 安定性判定条件画面処理
        /// <summary>
        /// Shows the stability-criteria window; InitLabelText runs once, when the window is created
        /// and before its first Show.
        /// </summary>
        private void btnStopFactorValue_Click(object sender, EventArgs e)
        {
            //2016.03.22:安定性判定条件ダイアログを処理抜け出し後に閉じるよう修正
            DateTime StartDate = DateTime.Now;
            if (m_frmStopFactorValue == null)
            {
                m_frmStopFactorValue = new StopFactorValue(m_MeasurementService);
                m_frmStopFactorValue.InitializePosition(this);
                //2018.08.14 追加
                m_frmStopFactorValue.InitLabelText();
                m_frmStopFactorValue.Show(this);
            }
            // Unlike the other windows, a hidden instance is simply made visible again, keeping
            // its last position and labels.
            if (!m_frmStopFactorValue.Visible)
            {
                m_frmStopFactorValue.IsClosing = false;
                m_frmStopFactorValue.Visible = true;
            }
            DateTime EndDate = DateTime.Now;
            TimeSpan ts = new TimeSpan(EndDate.Ticks - StartDate.Ticks);
            if (ts.TotalMilliseconds > 200)
            {
                string str = string.Empty;
                str = string.Format("PW_PowerMeasurementSoftWare:btnStopFactorValue_Click():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:処理内容 安定性判定条件画面表示",
                    (int)ts.TotalHours,
                    ts.Minutes,
                    ts.Seconds,
                    ts.Milliseconds);
                m_MeasurementService.WrapperWritetbl(str);
            }
        }
        #endregion
        #region ログクリア処理
        /// <summary>
        /// ログ表示領域をクリアする
        /// </summary>
        private void btnLogClear_Click(object sender, EventArgs e)
        {
            txtbxLog.Clear();
        }
        #endregion

        #region ログコピー処理
        /// <summary>
        /// ログ表示領域の内容をクリップボードにコピーする
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The clipboard is cleared first, so an empty log leaves it empty instead of holding
            // older text. SetText is skipped for empty text because it rejects null or empty
            // strings.
            Clipboard.Clear();
            if (!string.IsNullOrEmpty(txtbxLog.Text))
            {
                Clipboard.SetText(txtbxLog.Text);
            }
        }
        #endregion

        #region 充放電終了時間イベント
        private void numUDCycle_H_Leave(object sender, EventArgs e)
        {
        }

        private void numUDCycle_M_Leave(object sender, EventArgs e)
        {
        }

        private void numUDCyccle_sec_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hour, minute and second each run the same check, so changing any one part revalidates
        /// the whole cycle time.
        /// </summary>
        private void numUDCycle_H_ValueChanged(object sender, EventArgs e)
        {
            this.chk_numUDCyleValue();
        }

        private void numUDCycle_M_ValueChanged(object sender, EventArgs e)
        {
            this.chk_numUDCyleValue();
        }

        private void numUDCyccle_sec_ValueChanged(object sender, EventArgs e)
        {
            this.chk_numUDCyleValue();
        }
        #endregion

        #region 計測終了時間イベント
        private void numUDMeasTimeLimit_H_Leave(object sender, EventArgs e)
        {
        }

        private void numUDMeasTimeLimit_M_Leave(object sender, EventArgs e)
        {
        }

        private void numUDMeasTimeLimit_sec_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The time-limit boxes follow the same rule: a change to any of the three parts runs
        /// chk_numUDMeasTimeLimitValue.
        /// </summary>
        private void numUDMeasTimeLimit_H_ValueChanged(object sender, EventArgs e)
        {
            this.chk_numUDMeasTimeLimitValue();
        }

        private void numUDMeasTimeLimit_M_ValueChanged(object sender, EventArgs e)
        {
            this.chk_numUDMeasTimeLimitValue();
        }

        private void numUDMeasTimeLimit_sec_ValueChanged(object sender, EventArgs e)
        {
            this.chk_numUDMeasTimeLimitValue();
        }
        #endregion

        private void cmbbxTestStopMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
           // Index 1 allows a limit of 60 to 183,599 seconds (183,599 s is 50:59:59). Any other
           // index allows 900 to 10,800 seconds, which is 15 to 180 minutes. These values are
           // written to shared MeasurementConst fields, so every reader of those fields sees the
           // change.
           if(this.cmbbxTestStopMethod.SelectedIndex==1)
            {
                MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit = 60;
                MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit = 183599;
                // The hour box maximum follows the upper limit just set: 10,800 gives 3 hours, and
                // any other value gives 50.
                this.numUDMeasTimeLimit_H.Maximum=
                    MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit==10800?3:50;
            }
            else
            {
                MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit = 900;
                MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit = 10800;//15分~180分
                this.numUDMeasTimeLimit_H.Maximum =
                    MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit == 10800?3:50;
            }
            // When the form background is orange, the lower limit becomes 60 whichever index is
            // selected, overriding the branch above.
            if (this.BackColor == Color.Orange)
            {
                MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit = 60;
            }
            // The display is rebuilt last so that it reflects the new limits.
            InitializeDisplay();
        }

        #region 電圧測定ch有効無効切替処理

        /// <summary>
        /// Changing the voltage-channel selection rebuilds the display, and a double-click does the
        /// same.
        /// </summary>
        private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            InitializeDisplay();
        }
        private void checkedListBox1_MouseClick(object sender, MouseEventArgs e)
        {
        }
        private void checkedListBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            InitializeDisplay();
        }
        #endregion

        /// <summary>
        /// m_UpdateMeasValue is set on the first change and never cleared here. The sender is cast
        /// to CheckBox, so this handler only works for check boxes.
        /// </summary>
        private void chkAutoUpdate_CheckedChanged(object sender, EventArgs e)
        {
            //2015.03.13:試験結果書き込み処理ワーニング回避
            if (!m_UpdateMeasValue)
            {
                m_UpdateMeasValue = true;
            }
            CheckBox CB = (CheckBox)sender;
            chkAutoUpdateChecked(CB.Checked);
        }

        /// <summary>
        /// 試験開始/停止：停止中は試験を開始し、試験中はユーザーによる停止として試験を終える
        /// </summary>
        private void btnTestControl_Click(object sender, EventArgs e)
        {
            EmMeasurement.STS_EXAMINATION sts = m_MeasurementService.StatusExamination;
            if (sts == EmMeasurement.STS_EXAMINATION.WARMUP ||
                sts == EmMeasurement.STS_EXAMINATION.MEASURE ||
                sts == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS)
            {
                m_MeasurementService.Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.SUSPEND);
                m_MeasurementService.AddPowerMeasurementLogString(LogOperation.MachineOperationType.Abort, Resources.STR_LOG_USERCANCELFINISH);
                m_MeasurementService.CopyMeasurementData();
                m_MeasurementService.GetInformation_aftermeasurement_All();
                OnTestFinish();
                return;
            }

            CCommTarget target = m_CommSaveTargets.GetTarget(0);
            if (target == null || !target.IsAliveTarget() || !this.IsCommActive)
            {
                MessageBox.Show(Resources.IDS_COMM_TARGET_NONE);
                return;
            }
            ExaminationConditionSetting condition = GetConditionSetting();
            if (IsTestTimeLimitSettingCanceled())
            {
                return;
            }
            // 制限時間の確認で「はい」なら制限時間が変わったので、条件を読み直す
            condition = GetConditionSetting();

            // 試験開始の準備中は測定値を取り込まない
            m_MeasurementService.TestStartFlag = true;
            m_MeasurementService.Information_Clear();
            m_MeasurementService.PowerInfomationList.VOLT = condition.Cond.VOLT;
            m_MeasurementService.PowerInfomationList.FREQ = condition.Cond.FREQ;
            m_MeasurementService.GetSetWormupTime();

            InitializeProgressButton();
            this.btnTestControl.Tag = Resources.IDS_STOP;
            this.btnTestControl.Refresh();
            this.grpFile.Enabled = false;
            this.grpbxPowerMeter.Enabled = false;
            this.cmbbxTestStopMethod.Enabled = false;
            this.checkedListBox1.Enabled = false;
            this.chkAutoUpdate.Enabled = false;
            this.grpCycleTime.Enabled = false;
            this.grpMeasurementTimeLimit.Enabled = false;
            this.btnClose.Enabled = false;
            if (m_frmMeasureTarget != null)
            {
                m_frmMeasureTarget.initialize_series();
                m_frmMeasureTarget.InitializeYAxisValue();
            }
            bflag = false;

            this.chkAutoUpdateChecked(true);
            m_MeasurementService.Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.WARMUP);
            m_UpdateDataStart = true;
            m_RequestForSettingUpdate = true;
            // 通信スレッドが試験開始時刻を決めるまで待つ
            while (m_UpdateDataStart && this.IsCommActive)
            {
                System.Threading.Thread.Sleep(DISP_UPDATE_PERIOD);
                Application.DoEvents();
            }
            m_MeasurementService.TestStartFlag = false;
        }

        /// <summary>
        /// 試験終了処理：終了時刻を記録し、積算を止めて、画面を停止中の表示に戻す(通信スレッドからも呼ばれる)
        /// </summary>
        private void OnTestFinish()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(OnTestFinish));
                return;
            }
            m_MeasurementService.MeasureEndTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            CCommTarget target = m_CommSaveTargets.GetTarget(0);
            if (target != null && target.IsAliveTarget())
            {
                target.SetIntegState(CCommTarget.INTEG_STATE.STOP);
            }
            m_MeasurementService.TestStartFlag = false;
            SetDisplay();
            m_MeasurementService.AddPowerMeasurementLogString(LogOperation.MachineOperationType.Finish, "");
        }

        /// <summary>
        /// Runs the post-judgement step. Only the first communication target is used; when it is
        /// missing, the method only logs timings.
        /// </summary>
        private void EndJudgementProc()
        {
            //2015.03.23:試験終了時の試験結果取得後処理の処理時間測定
            DateTime StartJudgmentProcDate = new DateTime();
            DateTime EndJudgmentProcDate = new DateTime();
            DateTime EndCopyMeasurementDataDate = new DateTime();

            StartJudgmentProcDate = DateTime.Now;
            // The measurement data is copied before judging, and this copy is timed separately
            // from the whole step.
            m_MeasurementService.CopyMeasurementData();
            EndCopyMeasurementDataDate = DateTime.Now;
            TimeSpan tsM;

            int i = 0;
            //終了判定後処理
            EvnoVia.CCommTarget commTarget = m_CommSaveTargets.GetTarget(i);
            if (null != commTarget)
            {
                bool IntegratedTime_Under1Hour_CanNotGetInformationAfterTest = false;
                // A true result leads to the finish steps below and an early return. The timing
                // lines at the end are therefore written only while the test is still in progress
                // or when no target exists.
                IntegratedTime_Under1Hour_CanNotGetInformationAfterTest = m_MeasurementService.EndJudgement();
                MeasurementEventArgs tMea = null;
                if (IntegratedTime_Under1Hour_CanNotGetInformationAfterTest)
                {
                    // Each out-of-range check can set the NORMALENDNG_OUTOFRANGE status, and only
                    // the power check also logs an error line. Both checks may fire; the status
                    // simply ends as out of range.
                    if (m_MeasurementService.IsPowerInformationOutofRange())
                    {
                        m_MeasurementService.AddPowerMeasurementLogString(LogOperation.MachineOperationType.Error,
                        Resources.STR_MSG_ERROR_032);
                        m_MeasurementService.Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.NORMALENDNG_OUTOFRANGE);
                    }
                    if (m_MeasurementService.IsMeasureInformationOutofRange())
                    {
                        m_MeasurementService.Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.NORMALENDNG_OUTOFRANGE);
                    }
                    // After-test information is fetched before OnTestFinish, and the stability
                    // data is refreshed afterwards.
                    m_MeasurementService.GetInformation_aftermeasurement_All();


                    //試験結果集計終了処理(合格と判定した場合の処理)
                    OnTestFinish();
                    m_MeasurementService.GetStableCheckData();
                    // The stability window receives the service even when it is hidden, but the
                    // update notice is raised only if the window is visible.
                    if (m_frmStopFactorValue != null)
                    {
                        m_frmStopFactorValue.UpdateMeasurementService(m_MeasurementService);
                        if (m_frmStopFactorValue.Visible)
                        {
                            tMea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.StopFactorValueUpdate);
                            m_MeasurementService.ExecuteServiceNotify(tMea);
                        }
                    }
                    return;
                }
                else //試験結果集計終了処理(合格と判定しなかった場合の処理)
                {
                    // 試験進行時の処理
                    m_MeasurementService.GetStableCheckData();
                    if (m_frmStopFactorValue != null && m_frmStopFactorValue.Visible)
                    {
                        m_frmStopFactorValue.UpdateMeasurementService(m_MeasurementService);
                        if (m_frmStopFactorValue.Visible)
                        {
                            tMea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.StopFactorValueUpdate);
                            m_MeasurementService.ExecuteServiceNotify(tMea);
                        }
                    }
                }
            }
            EndJudgmentProcDate = DateTime.Now;
            // The first log line holds only the data-copy time. The second holds the elapsed test
            // time from PastTime_Span, the time for the whole step and the algorithm name, each
            // time as hours:minutes:seconds.milliseconds.
            tsM = new TimeSpan(EndCopyMeasurementDataDate.Ticks - StartJudgmentProcDate.Ticks);
            m_MeasurementService.WrapperWritetbl(
                string.Format("判定データ作成：処理時間={0:D2}:{1:D2}:{2:D2}.{3:D3}",
                                (int)tsM.TotalHours, tsM.Minutes, tsM.Seconds, tsM.Milliseconds));
            string Algorithm = m_MeasurementService.GetAlgorithm();
            tsM = new TimeSpan(EndJudgmentProcDate.Ticks - StartJudgmentProcDate.Ticks);

            m_MeasurementService.WrapperWritetbl(
                string.Format("終了判定：経過時間={0:D2}:{1:D2}:{2:D2}.{3:D3}、処理時間={4:D2}:{5:D2}:{6:D2}.{7:D3}、判定アルゴリズム={8}",
                                (int)m_MeasurementService.PastTime_Span.TotalHours,
                                m_MeasurementService.PastTime_Span.Minutes,
                                m_MeasurementService.PastTime_Span.Seconds,
                                m_MeasurementService.PastTime_Span.Milliseconds,
                                (int)tsM.TotalHours, tsM.Minutes, tsM.Seconds, tsM.Milliseconds,
                                Algorithm));
        }

        /// <summary>
        /// Returns true when the caller should cancel: the configured time limit is shorter than
        /// the service's maximum total time, and the user does not agree to go on. False means
        /// continue.
        /// </summary>
        private bool IsTestTimeLimitSettingCanceled()
        {
            // MEASURE_END_PATTERN_TYPE 1 skips the check entirely and never cancels.
            if (m_MeasurementService.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                //自動停止None設定時は何もしない。
                return false;
            }
            //試験時間
            decimal h = numUDMeasTimeLimit_H.Value;
            decimal m = numUDMeasTimeLimit_M.Value;
            decimal s = numUDMeasTimeLimit_sec.Value;
            // TimeSpan normalises the parts, so 0 h 75 min 0 s becomes 1:15:00 before the
            // comparison.
            TimeSpan ts_Max = new TimeSpan((int)h, (int)m, (int)s);
            TimeSpan ts_Comp = new TimeSpan(m_MeasurementService.GetTotalTime_Max().Ticks);
            string strMsg;

            MessageInformation msg;
            // Only a limit strictly shorter than the maximum total time prompts the user; an equal
            // limit passes. For example, a 3:00:00 limit against 3:20:15 shows 3, 20 and 15 in the
            // prompt.
            if (ts_Comp.Ticks > ts_Max.Ticks)
            {
                strMsg = string.Format(Resources.STR_MSG_WARNING_041,
                (int)ts_Comp.TotalHours,
                ts_Comp.Minutes,
                ts_Comp.Seconds);

                msg = new MessageInformation(strMsg, "", MessageBoxButtons.YesNoCancel);
                DialogResult rs = msg.ShowErrorMessage2();

                // Yes raises the limit to the maximum total time, but only after
                // chk_numUDMeasTimeLimitValue accepts those values; if it refuses, the whole
                // action is cancelled.
                if (rs == DialogResult.Yes)
                {
                    if (!chk_numUDMeasTimeLimitValue(
                        (decimal)(int)ts_Comp.TotalHours, (decimal)ts_Comp.Minutes, (decimal)ts_Comp.Seconds))
                    {
                        return true;
                    }
                    // The ValueChanged handlers are detached while the three boxes are set, so the
                    // per-box check never runs on a half-updated time. They are reattached in
                    // reverse order afterwards.
                    this.numUDMeasTimeLimit_H.ValueChanged -=
                            new System.EventHandler(this.numUDMeasTimeLimit_H_ValueChanged);
                    this.numUDMeasTimeLimit_M.ValueChanged -=
                        new System.EventHandler(this.numUDMeasTimeLimit_M_ValueChanged);
                    this.numUDMeasTimeLimit_sec.ValueChanged -=
                        new System.EventHandler(this.numUDMeasTimeLimit_sec_ValueChanged);
                    numUDMeasTimeLimit_H.Value = (decimal)(int)ts_Comp.TotalHours;
                    numUDMeasTimeLimit_M.Value = (decimal)ts_Comp.Minutes;
                    numUDMeasTimeLimit_sec.Value = (decimal)ts_Comp.Seconds;
                    this.numUDMeasTimeLimit_sec.ValueChanged +=
                        new System.EventHandler(this.numUDMeasTimeLimit_sec_ValueChanged);
                    this.numUDMeasTimeLimit_M.ValueChanged +=
                        new System.EventHandler(this.numUDMeasTimeLimit_M_ValueChanged);
                    this.numUDMeasTimeLimit_H.ValueChanged +=
                            new System.EventHandler(this.numUDMeasTimeLimit_H_ValueChanged);
                    return false;
                }
                else if (rs == DialogResult.No)
                {
                    // No keeps the shorter limit and continues.
                    return false;
                }
                else if (rs == DialogResult.Cancel)
                {
                    // Cancel stops the action.
                    return true;
                }
            }
            // No conflict, or any other dialog result, continues.
            return false;
        }

        /// <summary>
        /// Returns a bitmap of this whole window drawn by the Windows PrintWindow call with flag 0;
        /// the caller owns the bitmap and must dispose it.
        /// </summary>
        public Bitmap CaptureScreenShot()
        {
            Bitmap BMP = new Bitmap(Width, Height);

            Graphics g = Graphics.FromImage(BMP);

            // PrintWindow draws into this device context, which must be released before the
            // Graphics object is disposed.
            IntPtr hdc = g.GetHdc();
            PrintWindow(Handle, hdc, 0);
            g.ReleaseHdc(hdc);

            g.Dispose();

            return BMP;
        }

        /// <summary>
        /// The chosen folder becomes the stored output folder. Each capture goes into a new
        /// subfolder named from the current time as yyyyMMdd_HHmmss.
        /// </summary>
        private void ScreenShotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (WrapperFolderSelectDialog dialog = new WrapperFolderSelectDialog())
            {
                dialog.Description = Resources.STR_MSG_INFO_001;
                dialog.InitialDirectory = m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder;
                dialog.ShowFSDialog(sender, e);
                if (dialog.ofdDialogResult == DialogResult.Cancel)
                {
                    return;
                }
                m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder = dialog.OutputFolderName;
                string output_pdf_folder_name = Path.DirectorySeparatorChar + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                SaveScreenShot(dialog.OutputFolderName + output_pdf_folder_name);
            }
        }

        /// <summary>
        /// Saves the main window and each open tool window as PNG files into output_path.
        /// </summary>
        private void SaveScreenShot(string output_path)
        {
            try
            {
                Bitmap BMP_frmMain = CaptureScreenShot();

                if (!File.Exists(output_path))
                {
                    // CreateDirectory also creates any missing parent folders and does nothing if
                    // the folder already exists.
                    Directory.CreateDirectory(output_path);
                }
                string file_name = Path.Combine(output_path, "MainScreen.png");
                BMP_frmMain.Save(file_name, ImageFormat.Png);
                BMP_frmMain.Dispose();

                // A tool window is captured only if it exists and is not flagged IsClosing; the
                // report-comment window is never captured.
                if (m_frmMeasureTarget != null && !m_frmMeasureTarget.IsClosing)
                {
                    Bitmap BMP_frmMeasureTarget = m_frmMeasureTarget.CaptureScreenShot();
                    file_name = Path.Combine(output_path, "MeasureTarget.png");
                    BMP_frmMeasureTarget.Save(file_name, ImageFormat.Png);
                    BMP_frmMeasureTarget.Dispose();
                }

                if (m_frmSupplyVoltage != null && !m_frmSupplyVoltage.IsClosing)
                {
                    Bitmap BMP_frmSupplyVoltage = m_frmSupplyVoltage.CaptureScreenShot();
                    file_name = Path.Combine(output_path, "SupplyVoltage.png");
                    BMP_frmSupplyVoltage.Save(file_name, ImageFormat.Png);
                    BMP_frmSupplyVoltage.Dispose();
                }

                if (m_frmStopFactorValue != null && !m_frmStopFactorValue.IsClosing)
                {
                    Bitmap BMP_frmStopFactorValue = m_frmStopFactorValue.CaptureScreenShot();
                    file_name = Path.Combine(output_path, "StopFactor.png");
                    BMP_frmStopFactorValue.Save(file_name, ImageFormat.Png);
                    BMP_frmStopFactorValue.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any failure is written to the console and swallowed. Windows after the failing
                // one are not saved, and the caller is not told.
                Console.WriteLine("MainWindow SaveScreenShot():" + ex.Message);
            }
        }

        /// <summary>
        /// The options dialog is modal and always receives m_UserCustomSetting, which is created
        /// with defaults when no setting has been loaded.
        /// </summary>
        private void btnOption_Click(object sender, EventArgs e)
        {
            if (m_UserCustomSetting == null)
            {
                m_UserCustomSetting = new UserCustomizeSetting();
            }
            using (OptionSetting os = new OptionSetting(m_UserCustomSetting))
            {
                os.ShowDialog(this);
            }
        }

        private void EnableOptionMenuItem_Click(object sender, EventArgs e)
        {
            // Each click toggles the menu item's check state, which drives whether the Option
            // button is visible.
            ToolStripMenuItem mItem = (ToolStripMenuItem)sender;
            mItem.Checked = !mItem.Checked;
            btnOption.Visible = mItem.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, and then the base form
            // cleans up its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
