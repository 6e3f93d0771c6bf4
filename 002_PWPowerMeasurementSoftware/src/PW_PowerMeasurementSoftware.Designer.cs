using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;        // 使用出力データ型作成時

using System.Threading;
using System.Windows.Forms;

using EvnoVia;
using PowerMeasurementSoftware.Presentation.UserInterface.UIParts.NumUpDown;

using System.Windows.Forms.DataVisualization.Charting;

using PW_PowerMeasurementSoftware.DATA;



namespace PW_PowerMeasurementSoftware
{
    /// <summary>
    /// 本ソフトのメインフォームクラス
    /// </summary>
    public partial class PW_PowerMeasurementSoftware : Form
    {
        internal static DateTime m_UpdateMeasDataCall = default(DateTime);

        private delegate void MessageBoxShowDelegete(string message);
        private delegate void MyDelegateAddTextLog(string msg);
        private delegate void MyDelegateAutoUpdate(bool bChecked);
        private delegate void MyDelegateSetDisplay();
        private delegate void UpdateCurrentRangeDelegate(CSettingValue setting_value);

        #region Windows フォーム デザイナーで生成されたコード
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PW_PowerMeasurementSoftware));
            this.grpbxPowerMeter = new System.Windows.Forms.GroupBox();
            this.cmbbxIRange = new System.Windows.Forms.ComboBox();
            this.lblIRange = new System.Windows.Forms.Label();
            this.btnPowerMeterSetting = new System.Windows.Forms.Button();
            this.grpbxTestSetting = new System.Windows.Forms.GroupBox();
            this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
            this.btnClipboard = new System.Windows.Forms.Button();
            this.lblPastTime = new System.Windows.Forms.Label();
            this.PastTime = new System.Windows.Forms.Label();
            this.btnLogClear = new System.Windows.Forms.Button();
            this.txtbxLog = new System.Windows.Forms.TextBox();
            this.txtbxTestStatus = new System.Windows.Forms.TextBox();
            this.grpCycleTime = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnTestControl = new System.Windows.Forms.Button();
            this.grpMeasurementTimeLimit = new System.Windows.Forms.GroupBox();
            this.lblMeasTimeLimit_M = new System.Windows.Forms.Label();
            this.lblMeasTimeLimit_H = new System.Windows.Forms.Label();
            this.lblAlgorithm = new System.Windows.Forms.Label();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.lblStopCondition = new System.Windows.Forms.Label();
            this.cmbbxTestStopMethod = new System.Windows.Forms.ComboBox();
            this.grpFile = new System.Windows.Forms.GroupBox();
            this.btnLoadSetting = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnSaveAll = new System.Windows.Forms.Button();
            this.btnCSV = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.grpbxSettings = new System.Windows.Forms.GroupBox();
            this.btnPDFCommentInput = new System.Windows.Forms.Button();
            this.btnSupplyVoltage = new System.Windows.Forms.Button();
            this.btnMeasureTargetDisp = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnStopFactorValue = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.VersionInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOption = new System.Windows.Forms.Button();
            this.numUDCyccle_sec = new PartsNumericUpDown();
            this.numUDCycle_M = new PartsNumericUpDown();
            this.numUDCycle_H = new PartsNumericUpDown();
            this.numUDMeasTimeLimit_sec = new PartsNumericUpDown();
            this.numUDMeasTimeLimit_M = new PartsNumericUpDown();
            this.numUDMeasTimeLimit_H = new PartsNumericUpDown();
            this.grpbxPowerMeter.SuspendLayout();
            this.grpbxTestSetting.SuspendLayout();
            this.grpCycleTime.SuspendLayout();
            this.grpMeasurementTimeLimit.SuspendLayout();
            this.grpFile.SuspendLayout();
            this.grpbxSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDCyccle_sec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDCycle_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDCycle_H)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDMeasTimeLimit_sec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDMeasTimeLimit_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDMeasTimeLimit_H)).BeginInit();
            this.SuspendLayout();
            // 
            // grpbxPowerMeter
            // 
            this.grpbxPowerMeter.Controls.Add(this.cmbbxIRange);
            this.grpbxPowerMeter.Controls.Add(this.lblIRange);
            this.grpbxPowerMeter.Controls.Add(this.btnPowerMeterSetting);
            resources.ApplyResources(this.grpbxPowerMeter, "grpbxPowerMeter");
            this.grpbxPowerMeter.Name = "grpbxPowerMeter";
            this.grpbxPowerMeter.TabStop = false;
            // 
            // cmbbxIRange
            // 
            this.cmbbxIRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxIRange.FormattingEnabled = true;
            resources.ApplyResources(this.cmbbxIRange, "cmbbxIRange");
            this.cmbbxIRange.Name = "cmbbxIRange";
            this.cmbbxIRange.SelectedIndexChanged += new System.EventHandler(this.cmbbxIRange_SelectedIndexChanged);
            // 
            // lblIRange
            // 
            resources.ApplyResources(this.lblIRange, "lblIRange");
            this.lblIRange.Name = "lblIRange";
            // 
            // btnPowerMeterSetting
            // 
            resources.ApplyResources(this.btnPowerMeterSetting, "btnPowerMeterSetting");
            this.btnPowerMeterSetting.Name = "btnPowerMeterSetting";
            this.btnPowerMeterSetting.UseVisualStyleBackColor = true;
            this.btnPowerMeterSetting.Click += new System.EventHandler(this.btnPowerMeterSetting_Click);
            // 
            // grpbxTestSetting
            // 
            this.grpbxTestSetting.BackColor = System.Drawing.Color.Transparent;
            this.grpbxTestSetting.Controls.Add(this.chkAutoUpdate);
            this.grpbxTestSetting.Controls.Add(this.btnClipboard);
            this.grpbxTestSetting.Controls.Add(this.lblPastTime);
            this.grpbxTestSetting.Controls.Add(this.PastTime);
            this.grpbxTestSetting.Controls.Add(this.btnLogClear);
            this.grpbxTestSetting.Controls.Add(this.txtbxLog);
            this.grpbxTestSetting.Controls.Add(this.txtbxTestStatus);
            this.grpbxTestSetting.Controls.Add(this.grpCycleTime);
            this.grpbxTestSetting.Controls.Add(this.btnTestControl);
            this.grpbxTestSetting.Controls.Add(this.grpMeasurementTimeLimit);
            this.grpbxTestSetting.Controls.Add(this.lblAlgorithm);
            this.grpbxTestSetting.Controls.Add(this.checkedListBox1);
            this.grpbxTestSetting.Controls.Add(this.lblStopCondition);
            this.grpbxTestSetting.Controls.Add(this.cmbbxTestStopMethod);
            resources.ApplyResources(this.grpbxTestSetting, "grpbxTestSetting");
            this.grpbxTestSetting.Name = "grpbxTestSetting";
            this.grpbxTestSetting.TabStop = false;
            // 
            // chkAutoUpdate
            // 
            resources.ApplyResources(this.chkAutoUpdate, "chkAutoUpdate");
            this.chkAutoUpdate.FlatAppearance.CheckedBackColor = System.Drawing.Color.Cyan;
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.UseVisualStyleBackColor = true;
            this.chkAutoUpdate.CheckedChanged += new System.EventHandler(this.chkAutoUpdate_CheckedChanged);
            // 
            // btnClipboard
            // 
            resources.ApplyResources(this.btnClipboard, "btnClipboard");
            this.btnClipboard.Name = "btnClipboard";
            this.btnClipboard.UseVisualStyleBackColor = true;
            this.btnClipboard.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblPastTime
            // 
            resources.ApplyResources(this.lblPastTime, "lblPastTime");
            this.lblPastTime.Name = "lblPastTime";
            // 
            // PastTime
            // 
            resources.ApplyResources(this.PastTime, "PastTime");
            this.PastTime.Name = "PastTime";
            // 
            // btnLogClear
            // 
            resources.ApplyResources(this.btnLogClear, "btnLogClear");
            this.btnLogClear.Name = "btnLogClear";
            this.btnLogClear.UseVisualStyleBackColor = true;
            this.btnLogClear.Click += new System.EventHandler(this.btnLogClear_Click);
            // 
            // txtbxLog
            // 
            resources.ApplyResources(this.txtbxLog, "txtbxLog");
            this.txtbxLog.Name = "txtbxLog";
            this.txtbxLog.ReadOnly = true;
            this.txtbxLog.TabStop = false;
            // 
            // txtbxTestStatus
            // 
            resources.ApplyResources(this.txtbxTestStatus, "txtbxTestStatus");
            this.txtbxTestStatus.Name = "txtbxTestStatus";
            this.txtbxTestStatus.ReadOnly = true;
            this.txtbxTestStatus.TabStop = false;
            // 
            // grpCycleTime
            // 
            this.grpCycleTime.Controls.Add(this.numUDCyccle_sec);
            this.grpCycleTime.Controls.Add(this.numUDCycle_M);
            this.grpCycleTime.Controls.Add(this.label1);
            this.grpCycleTime.Controls.Add(this.label2);
            this.grpCycleTime.Controls.Add(this.numUDCycle_H);
            resources.ApplyResources(this.grpCycleTime, "grpCycleTime");
            this.grpCycleTime.Name = "grpCycleTime";
            this.grpCycleTime.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnTestControl
            // 
            this.btnTestControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnTestControl, "btnTestControl");
            this.btnTestControl.Name = "btnTestControl";
            this.btnTestControl.UseVisualStyleBackColor = false;
            this.btnTestControl.Click += new System.EventHandler(this.btnTestControl_Click);
            this.btnTestControl.Paint += new System.Windows.Forms.PaintEventHandler(this.btnTestControl_Paint);
            // 
            // grpMeasurementTimeLimit
            // 
            this.grpMeasurementTimeLimit.Controls.Add(this.numUDMeasTimeLimit_sec);
            this.grpMeasurementTimeLimit.Controls.Add(this.numUDMeasTimeLimit_M);
            this.grpMeasurementTimeLimit.Controls.Add(this.lblMeasTimeLimit_M);
            this.grpMeasurementTimeLimit.Controls.Add(this.lblMeasTimeLimit_H);
            this.grpMeasurementTimeLimit.Controls.Add(this.numUDMeasTimeLimit_H);
            resources.ApplyResources(this.grpMeasurementTimeLimit, "grpMeasurementTimeLimit");
            this.grpMeasurementTimeLimit.Name = "grpMeasurementTimeLimit";
            this.grpMeasurementTimeLimit.TabStop = false;
            // 
            // lblMeasTimeLimit_M
            // 
            resources.ApplyResources(this.lblMeasTimeLimit_M, "lblMeasTimeLimit_M");
            this.lblMeasTimeLimit_M.Name = "lblMeasTimeLimit_M";
            // 
            // lblMeasTimeLimit_H
            // 
            resources.ApplyResources(this.lblMeasTimeLimit_H, "lblMeasTimeLimit_H");
            this.lblMeasTimeLimit_H.Name = "lblMeasTimeLimit_H";
            // 
            // lblAlgorithm
            // 
            resources.ApplyResources(this.lblAlgorithm, "lblAlgorithm");
            this.lblAlgorithm.Name = "lblAlgorithm";
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Items.AddRange(new object[] {
            resources.GetString("checkedListBox1.Items"),
            resources.GetString("checkedListBox1.Items1"),
            resources.GetString("checkedListBox1.Items2"),
            resources.GetString("checkedListBox1.Items3"),
            resources.GetString("checkedListBox1.Items4")});
            resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseClick);
            this.checkedListBox1.SelectedValueChanged += new System.EventHandler(this.checkedListBox1_SelectedValueChanged);
            this.checkedListBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseDoubleClick);
            // 
            // lblStopCondition
            // 
            resources.ApplyResources(this.lblStopCondition, "lblStopCondition");
            this.lblStopCondition.Name = "lblStopCondition";
            // 
            // cmbbxTestStopMethod
            // 
            this.cmbbxTestStopMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxTestStopMethod.FormattingEnabled = true;
            this.cmbbxTestStopMethod.Items.AddRange(new object[] {
            resources.GetString("cmbbxTestStopMethod.Items"),
            resources.GetString("cmbbxTestStopMethod.Items1")});
            resources.ApplyResources(this.cmbbxTestStopMethod, "cmbbxTestStopMethod");
            this.cmbbxTestStopMethod.Name = "cmbbxTestStopMethod";
            this.cmbbxTestStopMethod.SelectedIndexChanged += new System.EventHandler(this.cmbbxTestStopMethod_SelectedIndexChanged);
            // 
            // grpFile
            // 
            this.grpFile.Controls.Add(this.btnLoadSetting);
            this.grpFile.Controls.Add(this.btnSetting);
            this.grpFile.Controls.Add(this.btnSaveAll);
            this.grpFile.Controls.Add(this.btnCSV);
            this.grpFile.Controls.Add(this.btnPDF);
            resources.ApplyResources(this.grpFile, "grpFile");
            this.grpFile.Name = "grpFile";
            this.grpFile.TabStop = false;
            // 
            // btnLoadSetting
            // 
            resources.ApplyResources(this.btnLoadSetting, "btnLoadSetting");
            this.btnLoadSetting.Name = "btnLoadSetting";
            this.btnLoadSetting.UseVisualStyleBackColor = true;
            this.btnLoadSetting.Click += new System.EventHandler(this.btnLoadSetting_Click);
            // 
            // btnSetting
            // 
            resources.ApplyResources(this.btnSetting, "btnSetting");
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnSaveAll
            // 
            resources.ApplyResources(this.btnSaveAll, "btnSaveAll");
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.UseVisualStyleBackColor = true;
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // btnCSV
            // 
            resources.ApplyResources(this.btnCSV, "btnCSV");
            this.btnCSV.Name = "btnCSV";
            this.btnCSV.UseVisualStyleBackColor = true;
            this.btnCSV.Click += new System.EventHandler(this.btnCSV_Click);
            // 
            // btnPDF
            // 
            resources.ApplyResources(this.btnPDF, "btnPDF");
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // m_Timer
            // 
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // grpbxSettings
            // 
            this.grpbxSettings.Controls.Add(this.btnPDFCommentInput);
            this.grpbxSettings.Controls.Add(this.btnSupplyVoltage);
            this.grpbxSettings.Controls.Add(this.btnMeasureTargetDisp);
            resources.ApplyResources(this.grpbxSettings, "grpbxSettings");
            this.grpbxSettings.Name = "grpbxSettings";
            this.grpbxSettings.TabStop = false;
            // 
            // btnPDFCommentInput
            // 
            resources.ApplyResources(this.btnPDFCommentInput, "btnPDFCommentInput");
            this.btnPDFCommentInput.Name = "btnPDFCommentInput";
            this.btnPDFCommentInput.UseVisualStyleBackColor = true;
            this.btnPDFCommentInput.Click += new System.EventHandler(this.btnPDFCommentInput_Click);
            // 
            // btnSupplyVoltage
            // 
            this.btnSupplyVoltage.Image = global::PW_PowerMeasurementSoftware.Properties.Resources.btnSullyVoltageImage;
            resources.ApplyResources(this.btnSupplyVoltage, "btnSupplyVoltage");
            this.btnSupplyVoltage.Name = "btnSupplyVoltage";
            this.btnSupplyVoltage.UseVisualStyleBackColor = true;
            this.btnSupplyVoltage.Click += new System.EventHandler(this.btnSupplyVoltage_Click);
            // 
            // btnMeasureTargetDisp
            // 
            resources.ApplyResources(this.btnMeasureTargetDisp, "btnMeasureTargetDisp");
            this.btnMeasureTargetDisp.Name = "btnMeasureTargetDisp";
            this.btnMeasureTargetDisp.UseVisualStyleBackColor = true;
            this.btnMeasureTargetDisp.Click += new System.EventHandler(this.btnMeasureTargetDisp_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnStopFactorValue);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnStopFactorValue
            // 
            resources.ApplyResources(this.btnStopFactorValue, "btnStopFactorValue");
            this.btnStopFactorValue.Name = "btnStopFactorValue";
            this.btnStopFactorValue.UseVisualStyleBackColor = true;
            this.btnStopFactorValue.Click += new System.EventHandler(this.btnStopFactorValue_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VersionInfoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // VersionInfoToolStripMenuItem
            // 
            this.VersionInfoToolStripMenuItem.Name = "VersionInfoToolStripMenuItem";
            resources.ApplyResources(this.VersionInfoToolStripMenuItem, "VersionInfoToolStripMenuItem");
            this.VersionInfoToolStripMenuItem.Click += new System.EventHandler(this.VersionInfoToolStripMenuItem_Click);
            // 
            // btnOption
            // 
            resources.ApplyResources(this.btnOption, "btnOption");
            this.btnOption.Name = "btnOption";
            this.btnOption.UseVisualStyleBackColor = true;
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // numUDCyccle_sec
            // 
            this.numUDCyccle_sec.BackColor = System.Drawing.SystemColors.Window;
            this.numUDCyccle_sec.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numUDCyccle_sec, "numUDCyccle_sec");
            this.numUDCyccle_sec.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numUDCyccle_sec.Name = "numUDCyccle_sec";
            this.numUDCyccle_sec.ValueChanged += new System.EventHandler(this.numUDCyccle_sec_ValueChanged);
            this.numUDCyccle_sec.Leave += new System.EventHandler(this.numUDCyccle_sec_Leave);
            // 
            // numUDCycle_M
            // 
            this.numUDCycle_M.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numUDCycle_M, "numUDCycle_M");
            this.numUDCycle_M.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numUDCycle_M.Name = "numUDCycle_M";
            this.numUDCycle_M.ValueChanged += new System.EventHandler(this.numUDCycle_M_ValueChanged);
            this.numUDCycle_M.Leave += new System.EventHandler(this.numUDCycle_M_Leave);
            // 
            // numUDCycle_H
            // 
            this.numUDCycle_H.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numUDCycle_H, "numUDCycle_H");
            this.numUDCycle_H.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numUDCycle_H.Name = "numUDCycle_H";
            this.numUDCycle_H.ValueChanged += new System.EventHandler(this.numUDCycle_H_ValueChanged);
            this.numUDCycle_H.Leave += new System.EventHandler(this.numUDCycle_H_Leave);
            // 
            // numUDMeasTimeLimit_sec
            // 
            this.numUDMeasTimeLimit_sec.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numUDMeasTimeLimit_sec, "numUDMeasTimeLimit_sec");
            this.numUDMeasTimeLimit_sec.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numUDMeasTimeLimit_sec.Name = "numUDMeasTimeLimit_sec";
            this.numUDMeasTimeLimit_sec.ValueChanged += new System.EventHandler(this.numUDMeasTimeLimit_sec_ValueChanged);
            this.numUDMeasTimeLimit_sec.Leave += new System.EventHandler(this.numUDMeasTimeLimit_sec_Leave);
            // 
            // numUDMeasTimeLimit_M
            // 
            this.numUDMeasTimeLimit_M.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numUDMeasTimeLimit_M, "numUDMeasTimeLimit_M");
            this.numUDMeasTimeLimit_M.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numUDMeasTimeLimit_M.Name = "numUDMeasTimeLimit_M";
            this.numUDMeasTimeLimit_M.ValueChanged += new System.EventHandler(this.numUDMeasTimeLimit_M_ValueChanged);
            this.numUDMeasTimeLimit_M.Leave += new System.EventHandler(this.numUDMeasTimeLimit_M_Leave);
            // 
            // numUDMeasTimeLimit_H
            // 
            this.numUDMeasTimeLimit_H.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numUDMeasTimeLimit_H, "numUDMeasTimeLimit_H");
            this.numUDMeasTimeLimit_H.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numUDMeasTimeLimit_H.Name = "numUDMeasTimeLimit_H";
            this.numUDMeasTimeLimit_H.ValueChanged += new System.EventHandler(this.numUDMeasTimeLimit_H_ValueChanged);
            this.numUDMeasTimeLimit_H.Leave += new System.EventHandler(this.numUDMeasTimeLimit_H_Leave);
            // 
            // PW_PowerMeasurementSoftware
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOption);
            this.Controls.Add(this.grpbxTestSetting);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpbxSettings);
            this.Controls.Add(this.grpFile);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpbxPowerMeter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PW_PowerMeasurementSoftware";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PW_PowerMeasurementSoftware_FormClosing);
            this.Load += new System.EventHandler(this.PW_PowerMeasurementSoftware_Load);
            this.Shown += new System.EventHandler(this.PW_PowerMeasurementSoftware_Shown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PW_PowerMeasurementSoftware_MouseClick);
            this.grpbxPowerMeter.ResumeLayout(false);
            this.grpbxPowerMeter.PerformLayout();
            this.grpbxTestSetting.ResumeLayout(false);
            this.grpbxTestSetting.PerformLayout();
            this.grpCycleTime.ResumeLayout(false);
            this.grpCycleTime.PerformLayout();
            this.grpMeasurementTimeLimit.ResumeLayout(false);
            this.grpMeasurementTimeLimit.PerformLayout();
            this.grpFile.ResumeLayout(false);
            this.grpbxSettings.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUDCyccle_sec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDCycle_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDCycle_H)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDMeasTimeLimit_sec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDMeasTimeLimit_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDMeasTimeLimit_H)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Windows フォーム デザイナーで生成されたコード
    }
}
