/*
 * Runs the main window's display for a power-meter measurement run. Notifications from the
 * measurement service become control updates, each marshalled onto the UI thread, and the window
 * shows status, elapsed time, the equipment under test and the connected meter. The meter dialog
 * rebuilds entry 0 of the saved connection list, restarts the receive thread and waits for its
 * pending setting request before copying the voltage and current ranges into the service's power
 * information. Cycle-time and time-limit inputs are checked against constant bounds, and error
 * dialogs are deferred to the Idle event. Shutdown unhooks service events, saves settings and
 * closes any open sub-windows.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.IO;

using EvnoVia;

using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Entity.Serialize;
using PW_PowerMeasurementSoftware.Entity.CONST;

using PW_PowerMeasurementSoftware.Service;
using PW_PowerMeasurementSoftware.Service.Logic;

using STS_EXAMINATION = PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION;
using NotifyInformation = PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.NotifyInformation;

namespace PW_PowerMeasurementSoftware
{
    public partial class PW_PowerMeasurementSoftware : Form
    {
        /// <summary>
        /// 終了処理
        /// </summary>
        public void CloseProc()
        {
            // Turns off automatic measurement-data updates before anything is torn down, so that
            // no new data is requested while settings are saved and sub-windows close.
            GetMeasureDataAutoUpdateEnable(false);
            // Both service events were routed to the same handler, so both are removed here. A
            // late notification can then no longer touch controls that are about to close.
            m_MeasurementService.ServiceNotifyEvent -= new MeasurementServiceNotify(this.ServiceNotifyEventHandler);
            m_MeasurementService.ServiceNotifyEvent_JudgementEnd -= new MeasurementServiceNotify(this.ServiceNotifyEventHandler);
            // GetConditionSetting copies the current control values into the condition object
            // first, so the saved file reflects what is on screen at shutdown, not only what the
            // service last held.
            ExaminationConditionSetting condSetting = GetConditionSetting();
            condSetting.SaveFile("");

            // The user custom setting is optional and is saved only when it exists.
            if (m_UserCustomSetting != null)
            {
                m_UserCustomSetting.SaveFile("");
            }
            // 測定対象の設定画面が開かれていたら 閉じる
            if (m_frmMeasureTarget != null)
            {
                // IsClosing is set before Close, and DoEvents lets messages already queued for the
                // window run first. Close and Dispose then release the window, and the field is
                // cleared so a later check sees it as not open.
                m_frmMeasureTarget.IsClosing = true;
                System.Windows.Forms.Application.DoEvents();
                m_frmMeasureTarget.Close();
                m_frmMeasureTarget.Dispose();
                m_frmMeasureTarget = null;
            }
            // 電源電圧の設定画面が開かれていたら 閉じる
            if (m_frmSupplyVoltage != null)
            {
                // Same close sequence as the measurement-target window: flag, pump pending
                // messages, close, dispose, clear the field.
                m_frmSupplyVoltage.IsClosing = true;
                System.Windows.Forms.Application.DoEvents();
                m_frmSupplyVoltage.Close();
                m_frmSupplyVoltage.Dispose();
                m_frmSupplyVoltage = null;
            }

            // PDFレポート作成の設定画面が開かれていたら 閉じる
            if (this.m_frmPDFReportCommentInput != null)
            {
                // Same close sequence, applied to the PDF report comment window.
                this.m_frmPDFReportCommentInput.IsClosing = true;
                System.Windows.Forms.Application.DoEvents();
                this.m_frmPDFReportCommentInput.Close();
                this.m_frmPDFReportCommentInput.Dispose();
                this.m_frmPDFReportCommentInput = null;
            }

            // 停止要因値の画面が開かれていたら 閉じる
            if (this.m_frmStopFactorValue != null)
            {
                // Same close sequence, applied to the stop-factor value window.
                this.m_frmStopFactorValue.IsClosing = true;
                System.Windows.Forms.Application.DoEvents();
                this.m_frmStopFactorValue.Close();
                this.m_frmStopFactorValue.Dispose();
                this.m_frmStopFactorValue = null;
            }

            // Clearing the service information comes last, after every sub-window that might still
            // read it is gone.
            m_MeasurementService.Information_Clear();
        }

        /// <summary>
        /// 閉じるボタン：終了処理の後にメイン画面を閉じる
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // CloseProc must run before Close so that settings are saved and events are unhooked
            // while the form and its controls are still valid.
            CloseProc();
            this.Close();
        }

        /// <summary>
        /// デザイナのタイマーイベント（タイマーは有効にされない）
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// タイマーイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_DispUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Watchdog run on each display-update tick: the receive thread is restarted only when
            // the receive state asks for it and the previous thread has finished.
            try
            {
                // Both conditions are needed. A thread that is still alive is not started a second
                // time, even if the state already says NEED_REBOOT.
                if ((m_DataReceive == STS_DATA_RCV.NEED_REBOOT) &&
                    (!m_DataReceiveThread.IsAlive))
                {
                    Console.WriteLine("MainWindow m_DispUpdateTimer_Tick(): Restart Communication Thread!");
                    // スレッド再起動
                    StartDataReceiveThread();
                }
            }
            catch (Exception ex)
            {
                // Errors are only written to the console, so a failed restart does not stop the
                // timer, and the next tick tries again.
                Console.WriteLine("MainWindow m_DispUpdateTimer_Tick():" + ex.Message);
            }
        }

        /// <summary>
        /// ボタンイネーブルの設定
        /// </summary>
        internal void SetEnableButton_CommunicationError()
        {
            // 通信エラー発生時は 測定開始・測定対象・電源投入を押下不可にする
            btnTestControl.Enabled = false;
            // Only these three buttons are disabled. The file, log and close controls stay usable
            // while communication is down.
            btnMeasureTargetDisp.Enabled = false;
            btnSupplyVoltage.Enabled = false;
        }

        /// <summary>
        /// 表示情報の設定
        /// </summary>
        internal void SetDisplayData()
        {
            // テストの状態
            this.txtbxTestStatus.Text = m_MeasurementService.ExamInformation.STS_MEAS;

            // 背景色変更
            switch (m_MeasurementService.StatusExamination)
            {
                // Picks the status box background from the examination state. Both NG end states
                // share the NG colour, while STOP and any unlisted state fall back to the system
                // control colour.
                case STS_EXAMINATION.STOP:
                    this.txtbxTestStatus.BackColor = SystemColors.Control;
                    break;
                case STS_EXAMINATION.WARMUP:
                    this.txtbxTestStatus.BackColor = m_Warmingup_Color;
                    break;

                case STS_EXAMINATION.MEASURE:
                    this.txtbxTestStatus.BackColor = m_Measurement_Color;
                    break;
                case STS_EXAMINATION.NORMALEND:
                    this.txtbxTestStatus.BackColor = m_End_Manual_Color;
                    break;
                case STS_EXAMINATION.SUSPEND:
                    this.txtbxTestStatus.BackColor = m_Suspend_Color;
                    break;
                case STS_EXAMINATION.COMMERROR:
                    this.txtbxTestStatus.BackColor = m_Commerror_Color;
                    break;
                case STS_EXAMINATION.ERRORSTOP:
                    this.txtbxTestStatus.BackColor = m_ErrorStop_Color;
                    break;
                case STS_EXAMINATION.NORMALENDOK:
                    this.txtbxTestStatus.BackColor = m_EndOK_Color;
                    break;
                case STS_EXAMINATION.NORMALENDNG:
                    this.txtbxTestStatus.BackColor = m_EndNG_Color;
                    break;
                case STS_EXAMINATION.MEASUREPROGRESS:
                    this.txtbxTestStatus.BackColor = m_MeasurementProgress_Color;
                    break;
                case STS_EXAMINATION.NORMALENDNG_OUTOFRANGE:
                    this.txtbxTestStatus.BackColor = m_EndNG_Color;
                    break;
                default:
                    this.txtbxTestStatus.BackColor = SystemColors.Control;
                    break;
            }

            //文字列が小さく表示されないように初期化
            this.txtbxTestStatus.Font = new Font(this.txtbxTestStatus.Font.Name, 27.75f);

            // The font is first reset to the full size, because a smaller font picked for earlier
            // text would otherwise stay. It is shrunk only when the text is wider than the client
            // area less a 5-pixel margin.
            if (m_MeasurementService.GetStringWidth(this.txtbxTestStatus, this.txtbxTestStatus.Text) >
                (this.txtbxTestStatus.ClientSize.Width - 5))
            {
                SetRisizeFont();
            }

            //経過時間の表示
            TimeSpan ts = new TimeSpan(m_MeasurementService.PastTimemSec * 10000L);
            // PastTimemSec is in milliseconds and one millisecond is 10,000 ticks. For example,
            // 3,723,000 ms gives 01:02:03. TotalHours is cast to int, so hours run past 24:
            // 90,000,000 ms shows as 25:00:00.
            this.lblPastTime.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                                                 (int)ts.TotalHours,
                                                  ts.Minutes,
                                                  ts.Seconds);

            //Progress中はprogressbarの色を変える
            ProgressUpdateButton(btnTestControl);
        }

        /// <summary>
        /// Picks the largest of nine fixed point sizes at which the status text fits the box in
        /// both width and height, keeping the box's family and style.
        /// </summary>
        private void SetRisizeFont()
        {
            // The sizes are in ascending order. The search below depends on this, because it stops
            // at the first size that overflows and steps back one.
            float[] sizes = new float[] { 7f, 8f, 10.5f, 12f, 14f, 16f, 20f, 24f, 28f };
            fonts = new Font[sizes.Length];

            Font refFont = this.txtbxTestStatus.Font;
            for (int i = 0; i < sizes.Length; i++)
            {
                Font font = new Font(refFont.FontFamily, sizes[i], refFont.Style);
                fonts[i] = font;
            }
            
            //条件に合致するフォントを探してテキストに適用･･･下から見て、もっとも大きいものを採用する
            using (Graphics g = this.txtbxTestStatus.CreateGraphics())
            for (int i = 0; i < fonts.Length; i++)
            {
                // Each candidate is applied to the box before measuring, so the font left on the
                // box is always the last size that fit. For example, if 16 fits and 20 is too
                // wide, the loop breaks at index 6 with fonts[5] (16) applied. If every size fits,
                // 28 stays.
                this.txtbxTestStatus.Font = fonts[i];
                SizeF sz = g.MeasureString(this.txtbxTestStatus.Text, this.txtbxTestStatus.Font);
                if (sz.Width > this.txtbxTestStatus.Width)
                {
                    // When even the smallest size (index 0) overflows, there is nothing smaller to
                    // fall back to, so the 7-point font already applied is kept.
                    if (i > 0)
                    {
                        this.txtbxTestStatus.Font = fonts[i - 1];
                    }
                    break;
                }
                if (sz.Height > this.txtbxTestStatus.Height)
                {
                    if (i > 0)
                    {
                        this.txtbxTestStatus.Font = fonts[i - 1];
                    }
                    break;
                }
                this.txtbxTestStatus.Font = fonts[i];
            }

            // Only the font that the box keeps stays alive; the box no longer uses refFont.
            foreach (Font font in fonts)
            {
                // The font comparison is by reference: only the array entry the box ended up
                // holding survives, and the other eight fonts are disposed.
                if (font != this.txtbxTestStatus.Font)
                {
                    font.Dispose();
                }
            }
            refFont.Dispose();
        }

        /// <summary>
        /// 測定対象の画像とその情報の設定
        /// </summary>
        private void ChangeEquipImage()
        {
            // Builds the measurement-target button from the equipment settings. The button shows
            // the image file when one exists on disk; otherwise it shows text only, with brand and
            // model allowed two lines.
            string sBtnTextTop = string.Empty;
            if (File.Exists(m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName))
            {
                // The loaded image is used only as a source for scaled copies and is disposed
                // after the copy below, so the file is not held open.
                Image image = Image.FromFile(m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName);
                sBtnTextTop = string.Format("{0}{1} {2}",
                    m_MeasurementService.GetDisplayString_SingleLine(this.btnMeasureTargetDisp, global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_BTNIMAGE_EQUIP),
                    m_MeasurementService.GetDisplayString_SingleLine(this.btnMeasureTargetDisp, m_MeasurementService.m_ConditionSetting.rptEquip.Brand),
                    m_MeasurementService.GetDisplayString_SingleLine(this.btnMeasureTargetDisp, m_MeasurementService.m_ConditionSetting.rptEquip.Model));

                // The single-line text is compared with twice the usable width, on the assumption
                // that it wraps over about two lines. Longer text gets the smaller 40×40 image so
                // that more of the text fits beside it.
                if (m_MeasurementService.GetStringWidth(this.btnMeasureTargetDisp, sBtnTextTop) >
                    (this.btnMeasureTargetDisp.ClientSize.Width - 5) * 2) // 指定幅の２倍で表示できるかを判断
                {
                    this.btnMeasureTargetDisp.Image = new Bitmap(image, 40, 40); // 設定が長文の場合の対応
                }
                else
                {
                    this.btnMeasureTargetDisp.Image = new Bitmap(image, 50, 50);
                }
                image.Dispose();
            }
            else
            {
                // With no image file on disk, any earlier image is removed, so the button does not
                // keep showing a picture for equipment that has none.
                this.btnMeasureTargetDisp.Image = null;
                sBtnTextTop = string.Format("{0}{1} {2}",
                    m_MeasurementService.GetDisplayString_SingleLine(this.btnMeasureTargetDisp, global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_BTNIMAGE_EQUIP),
                    m_MeasurementService.GetDisplayString_MultiLine(this.btnMeasureTargetDisp, m_MeasurementService.m_ConditionSetting.rptEquip.Brand, 2),
                    m_MeasurementService.GetDisplayString_MultiLine(this.btnMeasureTargetDisp, m_MeasurementService.m_ConditionSetting.rptEquip.Model, 2));
            }

            // If Brand and Model both come back empty, the format yields the label plus a single
            // space, which trims to the label alone. The button then shows "None" in their place.
            if (sBtnTextTop.Trim() != global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_BTNIMAGE_EQUIP)
            {
                this.btnMeasureTargetDisp.Text = sBtnTextTop;
            }
            else
            {
                this.btnMeasureTargetDisp.Text = string.Format("{0}{1} {2}", global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_BTNIMAGE_EQUIP, "None", "");
            }
        }

        /// <summary>
        /// 電力計の情報表示
        /// </summary>
        /// <param name="targets"></param>
        private void RegistPowerMeterImage(CCommTargets targets)
        {
            // Only entry 0 of the target list is read. When it has no image, the button is left
            // exactly as it was.
            if (targets.GetTarget(0).Image != null)
            {
                // The meter image is scaled to a fixed 120×80, and the button text shows the
                // resource label followed by the model name reported by the meter.
                this.btnPowerMeterSetting.Image = new Bitmap(targets.GetTarget(0).Image, 120, 80);
                this.btnPowerMeterSetting.Text = string.Format("{0}:{1}", global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_POWER_METER, targets.GetTarget(0).m_IdnData.ModelName);

                // A model name of "NONE", compared after trimming and upper-casing, is treated as
                // no usable identification. The identification fields are logged and the image
                // removed, but the text set above stays.
                if (targets.GetTarget(0).m_IdnData.ModelName.Trim().ToUpper() == "NONE")
                {
                    m_MeasurementService.WrapperWritetbl(
                          string.Format("PW_PowerMeasurementSoftWare RegistPowerMeterImage():Maker={0},ModelName={1},OptionString={2},FarmVersion={3},SerialNo={4}",
                          targets.GetTarget(0).m_IdnData.Maker,
                          targets.GetTarget(0).m_IdnData.ModelName,
                          targets.GetTarget(0).m_IdnData.OptionString,
                          targets.GetTarget(0).m_IdnData.FarmVersion,
                          targets.GetTarget(0).m_IdnData.SerialNo)
                          );
                    this.btnPowerMeterSetting.Image = null;
                }
            }
        }

        /// <summary>
        /// 電力計の情報初期化
        /// </summary>
        private void ClearPowerMeterImage()
        {
            // Restores the button to its no-meter state: no image, and "None" after the
            // power-meter label.
            this.btnPowerMeterSetting.Image = null;
            this.btnPowerMeterSetting.Text = string.Format("{0}: None", global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_POWER_METER);
        }

        /// <summary>
        /// 電力計の接続設定：ダイアログで登録された電力計を機種の解析モデルにして保持し、通信を再開する
        /// </summary>
        private void btnPowerMeterSetting_Click(object sender, EventArgs e)
        {
            // The work target is cleared before the dialog opens, so a value still null afterwards
            // counts as cancelled even if the dialog returned OK.
            this.m_CommTargetWork = null;
            using (AddDlgForPMS dlg = new AddDlgForPMS(string.Empty, m_CommSaveTargets.GetTarget(0)))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK || this.m_CommTargetWork == null)
                {
                    return;
                }
            }

            // Reception is stopped and the old connection closed before entry 0 is replaced, so
            // the receive thread never works on a target that is being swapped out.
            this.StopDataReceiveThread();
            this.CloseCommTarget();

            this.m_CommSaveTargets.SetTarget(0, this.CreateCommTarget(this.m_CommTargetWork));
            CCommTarget target = this.m_CommSaveTargets.GetTarget(0);
            // The current-range list is refreshed for every new target, including one that is not
            // alive, in which case its range list decides what the combo box shows.
            SetIrangeList(target);
            if (target.IsAliveTarget())
            {
                RegistPowerMeterImage(this.m_CommSaveTargets);
            }
            else
            {
                ClearPowerMeterImage();
            }
            // 次回起動時用に保持
            global::PW_PowerMeasurementSoftware.Properties.Settings.Default.ConnectTargets = this.m_CommSaveTargets;

            // The flag is raised before the thread starts. The loop then pumps UI messages every
            // display period until the flag is cleared or communication stops, and only after that
            // is the voltage range applied.
            if (target.IsAliveTarget())
            {
                // 電力計の初期設定(SetUpIEC62301Test)が済んでから、電源電圧に合わせて電圧レンジを設定する
                this.m_RequestForSettingUpdate = true;
                this.StartDataReceiveThread();
                while (this.IsCommActive && this.m_RequestForSettingUpdate)
                {
                    Thread.Sleep(DISP_UPDATE_PERIOD);
                    Application.DoEvents();
                }
                ChangeVoltRange();
            }
        }

        /// <summary>
        /// 電力計の電流レンジ一覧をコンボボックスに表示し、設定中のレンジを選択する
        /// </summary>
        private void SetIrangeList(CCommTarget target)
        {
            // Clears the list before filling it, so a null target or range list leaves the combo
            // box empty. DisplayMember makes each CSettingValue show its Label.
            cmbbxIRange.Items.Clear();
            cmbbxIRange.DisplayMember = "Label";
            if (target == null || target.CurrentRangeList == null)
            {
                return;
            }
            foreach (CSettingValue range in target.CurrentRangeList)
            {
                cmbbxIRange.Items.Add(range);
            }
            // Selecting the meter's current range here raises SelectedIndexChanged. The handler
            // ignores it because the selected object is the same one held in the setting.
            if (target.IEC62301Setting != null && target.IEC62301Setting.m_CurrentRange != null)
            {
                cmbbxIRange.SelectedItem = target.IEC62301Setting.m_CurrentRange;
            }
        }

        /// <summary>
        /// 選択された電流レンジを電力計へ送信するよう要求する
        /// </summary>
        private void cmbbxIRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sends a user-chosen current range to entry 0 and mirrors it into the service's power
            // information.
            CCommTarget target = m_CommSaveTargets.GetTarget(0);
            CSettingValue range = cmbbxIRange.SelectedItem as CSettingValue;
            // 電力計の設定中のレンジを表示しただけの時(UpdateCurrentRange, SetIrangeList)は何もしない
            if (target == null || range == null || target.IEC62301Setting == null || range == target.IEC62301Setting.m_CurrentRange)
            {
                return;
            }
            target.SetCurrentRangeForIec62301(range.Value);
            // The range is only stored on the target. The request flag asks the receive side to
            // send the changed settings to the meter.
            m_RequestForSettingUpdate = true;

            m_MeasurementService.PowerInfomationList.strCurrentRange = m_MeasurementService.GetCurrentRangeString(target.CurrentRangeList, range.Value);
            m_MeasurementService.PowerInfomationList.dCurrentRange = NumStringUtility.ParseDoubleByInvariantCulture(range.Value);
            // The trend-graph range is set to the same parsed value as the comparison range, so
            // the graph and the min/max checks stay on one scale.
            m_MeasurementService.PowerInfomationList.dCurrentRange_TrendGraph = m_MeasurementService.PowerInfomationList.dCurrentRange;
        }

        /// <summary>
        /// 電力計の測定レンジの設定変更
        /// </summary>
        private void ChangeVoltRange()
        {
            // Chooses the voltage range for the configured supply voltage and applies it to entry
            // 0. It then copies the meter's current and voltage range settings into the service,
            // both as display strings and as numbers. Nothing happens when the target is missing
            // or not alive.
            try
            {
                EvnoVia.CCommTarget target = m_CommSaveTargets.GetTarget(0);
                if (target != null && target.IsAliveTarget())
                {
                    // The condition voltage is mapped to a range value first, and that value's
                    // text is then used to look up the matching setting object from the same list.
                    string item = m_MeasurementService.GetVoltRangeValue(target.VoltageRangeList, m_MeasurementService.m_ConditionSetting.Cond.VOLT).ToString();
                    EvnoVia.CSettingValue settingValue = m_MeasurementService.GetVoltRangeSettingValue(target.VoltageRangeList, item);
                    target.SetVoltageRangeForIec62301(settingValue);
                    m_RequestForSettingUpdate = true;

                    // 使用できる全測定レンジにて測定を行うため、
                    // パワーレンジ一致確認で落ちることが無いように、レンジ情報を同期する
                    m_MeasurementService.PowerInfomationList.strCurrentRange = m_MeasurementService.GetCurrentRangeString(target.CurrentRangeList, target.m_IEC62301.m_Setting.m_CurrentRange.Value);
                    // The range strings are taken from the target's IEC 62301 settings rather than
                    // from the combo box, so they match what was set on the target.
                    m_MeasurementService.PowerInfomationList.strVoltageRange = m_MeasurementService.GetVoltRangeString(target.VoltageRangeList, target.m_IEC62301.m_Setting.m_VoltageRange.Value);

                    // 最大値・最小値取得用のレンジを同期する
                    double dCmpIRange = 0.0;
                    // Range values are parsed with invariant culture and the Float and
                    // AllowThousands styles. The result of each parse is not checked before it is
                    // stored.
                    NumStringUtility.TryParseDoubleByInvariantCulture(target.m_IEC62301.m_Setting.m_CurrentRange.Value, out dCmpIRange, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands);
                    m_MeasurementService.PowerInfomationList.dCurrentRange = dCmpIRange;
                    double dCmpVRange = 0.0;
                    NumStringUtility.TryParseDoubleByInvariantCulture(target.m_IEC62301.m_Setting.m_VoltageRange.Value, out dCmpVRange, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands);
                    m_MeasurementService.PowerInfomationList.dVoltageRange = dCmpVRange;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user in a message box, and the ranges are left as
                // they were at the point of failure.
                MessageBox.Show(ex.Message);
                return;
            }
        }

        private void AddTextLog(string sLogString)
        {
            // Appends a line to the log box. Callers on other threads reach this through Invoke in
            // the service notification handler.
            txtbxLog.AppendText(sLogString + Environment.NewLine);
        }

        private void chkAutoUpdateChecked(bool bAutoUpdate)
        {
            // Keeps three things in step: the button caption, the service's auto-update flag and
            // the check state. The check state is written only when it differs from the requested
            // one.
            if (bAutoUpdate)
            {
                chkAutoUpdate.Text = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_BTN_AUTOUPDATE_ON;
                m_MeasurementService.bAutoUpdate = true;
                if (chkAutoUpdate.CheckState != CheckState.Checked)
                {
                    chkAutoUpdate.Checked = true;
                    chkAutoUpdate.CheckState = CheckState.Checked;
                }
            }
            else
            {
                chkAutoUpdate.Text = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_BTN_AUTOUPDATE_OFF;
                m_MeasurementService.bAutoUpdate = false;
                if (chkAutoUpdate.CheckState != CheckState.Unchecked)
                {
                    chkAutoUpdate.Checked = false;
                    chkAutoUpdate.CheckState = CheckState.Unchecked;
                }
            }
        }

        internal void SetDisplay()
        {
            // 測定開始ボタン
            this.btnTestControl.Tag = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_START;
            // Refresh repaints the start/stop button at once, so it shows its start state without
            // waiting for the next paint.
            this.btnTestControl.Refresh();

            // Returns every control that a measurement run may disable to the enabled idle state.
            // The display reset, auto-update off and range reset that follow depend on these
            // controls being usable.
            this.grpFile.Enabled = true;
            this.btnSaveAll.Enabled = true;
            this.btnPDF.Enabled = true;
            this.btnCSV.Enabled = true;

            this.btnSetting.Enabled = true;
            this.btnLoadSetting.Enabled = true;

            this.grpbxPowerMeter.Enabled = true;

            this.cmbbxTestStopMethod.Enabled = true;
            this.checkedListBox1.Enabled = true;
            this.chkAutoUpdate.Enabled = true;

            this.grpCycleTime.Enabled = true;
            this.grpMeasurementTimeLimit.Enabled = true;

            this.txtbxTestStatus.Enabled = true;

            this.btnLogClear.Enabled = true;
            this.btnClipboard.Enabled = true;
            this.txtbxLog.Enabled = true;

            this.btnClose.Enabled = true;

            // Display初期化
            this.InitializeDisplay();

            // 自動更新をOFFにする
            this.chkAutoUpdateChecked(false);

            // 電流レンジの表示を初期化する
            this.Initailize_cmbbxIRange();
        }

        internal void MeasDataOverError()
        {
            // 測定データの表示更新が可能なときは電流レンジの表示を初期化する
            if (this.IsEnableMeasData_DisplayUpdate())
            {
                // The current-range display is reset only when measurement data may currently be
                // shown; otherwise this call does nothing.
                this.Initailize_cmbbxIRange();
            }
        }

        /// <summary>
        /// Receives both service events. Service notifications may arrive off the UI thread, so
        /// each case runs its UI work through a synchronous Invoke when required, or directly
        /// otherwise.
        /// </summary>
        private void ServiceNotifyEventHandler(object sender, MeasurementEventArgs ea)
        {
            try
            {
                switch (ea.NotifyInfo)
                {
                    case NotifyInformation.AutoUpdate:
                        if (this.InvokeRequired)
                        {
                            // The bool argument carries the service's requested auto-update state,
                            // which chkAutoUpdateChecked applies to the button and back to the
                            // service flag.
                            this.Invoke(new MyDelegateAutoUpdate(this.chkAutoUpdateChecked), ea.bAutoUpdate);
                        }
                        else
                        {
                            this.chkAutoUpdateChecked(ea.bAutoUpdate);
                        }
                        break;

                    case NotifyInformation.AddLogString:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MyDelegateAddTextLog(this.AddTextLog),
                                ea.OutPutLogString);
                        }
                        else
                        {
                            this.AddTextLog(ea.OutPutLogString);
                        }
                        break;

                    case NotifyInformation.ChangeEquip:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MyDelegateSetDisplay(this.ChangeEquipImage));
                        }
                        else
                        {
                            this.ChangeEquipImage();
                        }
                        break;

                    case NotifyInformation.ChangeVoltRange:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MyDelegateSetDisplay(this.ChangeVoltRange));
                        }
                        else
                        {
                            this.ChangeVoltRange();
                        }
                        break;
                    case NotifyInformation.EndJudgement:
                        // m_bEndJudgementProc is true only while EndJudgementProc runs. Because
                        // Invoke is synchronous, the flag is cleared only after that method has
                        // finished on the UI thread.
                        m_bEndJudgementProc = true;
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MyDelegateSetDisplay(this.EndJudgementProc));
                        }
                        else
                        {
                            this.EndJudgementProc();
                        }
                        m_bEndJudgementProc = false;
                        break;
                    // Any notification not listed above, such as a status or progress change,
                    // refreshes the status text, colour, elapsed time and progress button.
                    default:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MyDelegateSetDisplay(this.SetDisplayData));
                        }
                        else
                        {
                            this.SetDisplayData();
                        }
                        break;
                }
                // BeginInvoke queues the repaint without waiting, so the notifying thread is not
                // held up by drawing.
                this.BeginInvoke(new MethodInvoker(this.Invalidate));
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and also written through the service's log
                // wrapper together with the stack trace.
                MessageBox.Show(ex.Message);
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware ServiceNotifyEventHandler():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies the control values into the service's existing condition object when there is
        /// one, so other settings already held there are kept. Otherwise a new object is filled.
        /// </summary>
        private ExaminationConditionSetting GetConditionSetting()
        {
            ExaminationConditionSetting condSetting = new ExaminationConditionSetting();
            if (m_MeasurementService != null && m_MeasurementService.m_ConditionSetting != null)
            {
                condSetting = m_MeasurementService.m_ConditionSetting;
            }

            // The stop method is stored as the combo box index, so the order of the combo items
            // defines the meaning of each pattern value.
            condSetting.Cond.MEASURE_END_PATTERN_TYPE = this.cmbbxTestStopMethod.SelectedIndex;

            // All five sampling flags are cleared first, so an unchecked item turns its flag off.
            // Checklist items 0 to 4 then map in order to the five flags.
            condSetting.Cond.SamplingMethod1_LR_Enabled = false;
            condSetting.Cond.SamplingMethod2_CA_Enabled = false;
            condSetting.Cond.SamplingMethod3_SP1_Enabled = false;
            condSetting.Cond.AverageReading4_SP2_Enabled = false;
            condSetting.Cond.AverageReading5_SAE_Enabled = false;
            if (this.checkedListBox1.GetItemChecked(0))
            {
                condSetting.Cond.SamplingMethod1_LR_Enabled = true;
            }
            if (this.checkedListBox1.GetItemChecked(1))
            {
                condSetting.Cond.SamplingMethod2_CA_Enabled = true;
            }
            if (this.checkedListBox1.GetItemChecked(2))
            {
                condSetting.Cond.SamplingMethod3_SP1_Enabled = true;
            }
            if (this.checkedListBox1.GetItemChecked(3))
            {
                condSetting.Cond.AverageReading4_SP2_Enabled = true;
            }
            if (this.checkedListBox1.GetItemChecked(4))
            {
                condSetting.Cond.AverageReading5_SAE_Enabled = true;
            }

            // サイクルタイムの設定
            if (numUDCycle_H.Value >= 0)
            {
                // Cycle time is stored as total seconds: hours × 3600 + minutes × 60 + seconds.
                // For example, 1 h 2 min 30 s gives 3750.
                condSetting.Cond.CYCLETIME = ((int)numUDCycle_H.Value) * 3600;
            }
            if (numUDCycle_M.Value >= 0)
            {
                condSetting.Cond.CYCLETIME += ((int)numUDCycle_M.Value) * 60;
            }
            if (numUDCyccle_sec.Value >= 0)
            {
                condSetting.Cond.CYCLETIME += ((int)numUDCyccle_sec.Value);
            }

            // 測定制限時間の設定
            if (numUDMeasTimeLimit_H.Value >= 0)
            {
                // The measurement time limit is also stored in seconds, built the same way as the
                // cycle time.
                condSetting.Cond.MEASURE_MAXTIME = ((int)numUDMeasTimeLimit_H.Value) * 3600;
            }
            if (numUDMeasTimeLimit_M.Value >= 0)
            {
                condSetting.Cond.MEASURE_MAXTIME += ((int)numUDMeasTimeLimit_M.Value) * 60;
            }
            if (numUDMeasTimeLimit_sec.Value >= 0)
            {
                condSetting.Cond.MEASURE_MAXTIME += ((int)numUDMeasTimeLimit_sec.Value);
            }
            // The output folder is always copied from the service's condition setting, including
            // when a new object was created above.
            condSetting.Cond.strOutPutFolder = m_MeasurementService.m_ConditionSetting.Cond.strOutPutFolder;

            return condSetting;
        }

        /// <summary>
        /// Checks the cycle time entered in hours, minutes and seconds against the constant bounds,
        /// given in seconds. The result is true when it is within them.
        /// </summary>
        private bool chk_numUDCyleValue()
        {
            bool result = true;
            try
            {
                decimal decCycleH = numUDCycle_H.Value;
                decimal decCycleM = numUDCycle_M.Value;
                // Seconds are rounded down to a multiple of 10 before the check, and the rounded
                // value is written back to the control. For example, 37 becomes 30.
                numUDCyccle_sec.Value = (int)(numUDCyccle_sec.Value / 10) * 10;
                decimal decCycleS = numUDCyccle_sec.Value;

                long lTotalCyceTicks = (new TimeSpan((int)decCycleH, (int)decCycleM, (int)decCycleS)).Ticks;
                // The bounds are constants in seconds and are multiplied by TicksPerSecond, so
                // they can be compared with the entered time in ticks.
                TimeSpan tsLimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDCycle_UpperLimit * (long)TimeSpan.TicksPerSecond);
                TimeSpan tsLowerimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit * (long)TimeSpan.TicksPerSecond);

                if (lTotalCyceTicks > tsLimitTime.Ticks)
                {
                    // The error dialog is not shown here. It is hooked to Application.Idle, so it
                    // appears once the current input event has finished, and the handler removes
                    // itself so that it runs only once.
                    Application.Idle += new EventHandler(this.chk_numUDCycle_Upper_Message);
                    result = false;
                }
                if (lTotalCyceTicks < tsLowerimitTime.Ticks)
                {
                    Application.Idle += new EventHandler(this.chk_numUDCycle_Lower_Message);
                    result = false;
                }

                if (result)
                {
                    // On success the Text of each control is rewritten from its Value, so the
                    // displayed text matches the value just checked.
                    numUDCycle_H.Text = numUDCycle_H.Value.ToString();
                    numUDCycle_M.Text = numUDCycle_M.Value.ToString();
                    numUDCyccle_sec.Text = numUDCyccle_sec.Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // A failed check is logged but still returns the current result, which stays true
                // unless a bound was already found to be exceeded.
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware chk_numUDCyleValue():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Runs once from Application.Idle after an over-limit cycle time. It unhooks itself first,
        /// shows both bounds in the error text, then sets the controls to the upper limit.
        /// </summary>
        private void chk_numUDCycle_Upper_Message(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(this.chk_numUDCycle_Upper_Message);

            TimeSpan tsLimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDCycle_UpperLimit * (long)TimeSpan.TicksPerSecond);
            TimeSpan tsLowerimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit * (long)TimeSpan.TicksPerSecond);
            string sErrorText = string.Format(global::PW_PowerMeasurementSoftware.Properties.Resources.STR_PW_POWERMEASUREMENT_ERROR_CYCLETIME_OVERLIMIT, tsLowerimitTime.Hours, tsLowerimitTime.Minutes, tsLowerimitTime.Seconds, tsLimitTime.Hours, tsLimitTime.Minutes, tsLimitTime.Seconds);
            ErrorInformation errorInfo = new ErrorInformation(string.Empty, sErrorText, string.Empty, global::PW_PowerMeasurementSoftware.Properties.Resources.STR_PW_POWERMEASUREMENT_ERROR_INPUTERROR);
            errorInfo.ShowErrorMessage1();

            // The ValueChanged handlers are detached while the limit is written and reattached
            // afterwards, so these programmatic changes do not raise them.
            numUDCycle_H.ValueChanged -= new System.EventHandler(this.numUDCycle_H_ValueChanged);
            numUDCycle_M.ValueChanged -= new System.EventHandler(this.numUDCycle_M_ValueChanged);
            numUDCyccle_sec.ValueChanged -= new System.EventHandler(this.numUDCyccle_sec_ValueChanged);
            // TimeSpan.Hours, Minutes and Seconds are the components of the limit, so, for
            // example, 5400 seconds is written as 1 h 30 min 0 s.
            numUDCycle_H.Value = tsLimitTime.Hours;
            numUDCycle_M.Value = tsLimitTime.Minutes;
            numUDCyccle_sec.Value = tsLimitTime.Seconds;
            // DoEvents runs before the handlers are reattached, so messages produced by the value
            // changes are handled while the handlers are still off.
            System.Windows.Forms.Application.DoEvents();
            numUDCycle_H.ValueChanged += new System.EventHandler(this.numUDCycle_H_ValueChanged);
            numUDCycle_M.ValueChanged += new System.EventHandler(this.numUDCycle_M_ValueChanged);
            numUDCyccle_sec.ValueChanged += new System.EventHandler(this.numUDCyccle_sec_ValueChanged);
        }

        /// <summary>
        /// Lower-limit counterpart of the upper message: same deferred dialog and same
        /// detach-set-reattach sequence, but the controls are set to the lower limit.
        /// </summary>
        private void chk_numUDCycle_Lower_Message(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(this.chk_numUDCycle_Lower_Message);

            TimeSpan tsLimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDCycle_UpperLimit * (long)TimeSpan.TicksPerSecond);
            TimeSpan tsLowerimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit * (long)TimeSpan.TicksPerSecond);
            string sErrorText = string.Format(global::PW_PowerMeasurementSoftware.Properties.Resources.STR_PW_POWERMEASUREMENT_ERROR_CYCLETIME_OVERLIMIT,
                                              tsLowerimitTime.Hours, 
                                              tsLowerimitTime.Minutes, 
                                              tsLowerimitTime.Seconds, 
                                              tsLimitTime.Hours, 
                                              tsLimitTime.Minutes, 
                                              tsLimitTime.Seconds);
            ErrorInformation errorInfo = new ErrorInformation(string.Empty, sErrorText, string.Empty, global::PW_PowerMeasurementSoftware.Properties.Resources.STR_PW_POWERMEASUREMENT_ERROR_INPUTERROR);
            errorInfo.ShowErrorMessage1();

            numUDCycle_H.ValueChanged -= new System.EventHandler(this.numUDCycle_H_ValueChanged);
            numUDCycle_M.ValueChanged -= new System.EventHandler(this.numUDCycle_M_ValueChanged);
            numUDCyccle_sec.ValueChanged -= new System.EventHandler(this.numUDCyccle_sec_ValueChanged);
            // The controls are set to the components of the lower limit.
            numUDCycle_H.Value = tsLowerimitTime.Hours;
            numUDCycle_M.Value = tsLowerimitTime.Minutes;
            numUDCyccle_sec.Value = tsLowerimitTime.Seconds;
            System.Windows.Forms.Application.DoEvents();
            numUDCycle_H.ValueChanged += new System.EventHandler(this.numUDCycle_H_ValueChanged);
            numUDCycle_M.ValueChanged += new System.EventHandler(this.numUDCycle_M_ValueChanged);
            numUDCyccle_sec.ValueChanged += new System.EventHandler(this.numUDCyccle_sec_ValueChanged);
        }

        /// <summary>
        /// Checks the measurement time limit shown in the controls against its own constant bounds.
        /// Unlike the cycle time, the seconds are not rounded.
        /// </summary>
        private bool chk_numUDMeasTimeLimitValue()
        {
            bool result = true;
            try
            {
                decimal decMeasTimeH = numUDMeasTimeLimit_H.Value;
                decimal decMeasTimeM = numUDMeasTimeLimit_M.Value;
                decimal decMeasTimeS = numUDMeasTimeLimit_sec.Value;

                long lTotalCyceTicks = (new TimeSpan((int)decMeasTimeH, (int)decMeasTimeM, (int)decMeasTimeS)).Ticks;
                TimeSpan tsLimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit * (long)TimeSpan.TicksPerSecond);
                TimeSpan tsLowerimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit * (long)TimeSpan.TicksPerSecond);

                if (lTotalCyceTicks > tsLimitTime.Ticks)
                {
                    // An out-of-range time limit also defers its error dialog to Application.Idle,
                    // using the time-limit message handlers.
                    Application.Idle += new EventHandler(this.chk_numUDMeasTimeLimitValue_Upper_Message);
                    result = false;
                }
                if (lTotalCyceTicks < tsLowerimitTime.Ticks)
                {
                    Application.Idle += new EventHandler(this.chk_numUDMeasTimeLimitValue_Lower_Message);
                    result = false;
                }

                if (result)
                {
                    numUDMeasTimeLimit_H.Text = numUDMeasTimeLimit_H.Value.ToString();
                    numUDMeasTimeLimit_M.Text = numUDMeasTimeLimit_M.Value.ToString();
                    numUDMeasTimeLimit_sec.Text = numUDMeasTimeLimit_sec.Value.ToString();
                }
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware chk_numUDMeasTimeLimitValue():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Overload that checks the hours, minutes and seconds passed in rather than the control
        /// values. On success it still rewrites the controls' Text from their own Values.
        /// </summary>
        private bool chk_numUDMeasTimeLimitValue(decimal decMeasTimeH, decimal decMeasTimeM, decimal decMeasTimeS)
        {
            bool result = true;
            try
            {
                // Each decimal is cast to int before the TimeSpan is built, so any fractional part
                // is dropped.
                long lTotalCyceTicks = (new TimeSpan((int)decMeasTimeH, (int)decMeasTimeM, (int)decMeasTimeS)).Ticks;
                TimeSpan tsLimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit * (long)TimeSpan.TicksPerSecond);
                TimeSpan tsLowerimitTime = new TimeSpan(MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit * (long)TimeSpan.TicksPerSecond);

                if (lTotalCyceTicks > tsLimitTime.Ticks)
                {
                    Application.Idle += new EventHandler(this.chk_numUDMeasTimeLimitValue_Upper_Message);
                    result = false;
                }
                if (lTotalCyceTicks < tsLowerimitTime.Ticks)
                {
                    Application.Idle += new EventHandler(this.chk_numUDMeasTimeLimitValue_Lower_Message);
                    result = false;
                }

                if (result)
                {
                    numUDMeasTimeLimit_H.Text = numUDMeasTimeLimit_H.Value.ToString();
                    numUDMeasTimeLimit_M.Text = numUDMeasTimeLimit_M.Value.ToString();
                    numUDMeasTimeLimit_sec.Text = numUDMeasTimeLimit_sec.Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // The log entry carries a different tag from the parameterless version, so the two
                // overloads can be told apart in the log.
                m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware chk_numUDMeasTimeLimitValue(hh,mm,ss):" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return result;
        }
    }
}
