/*
 * Main window of a power-meter measurement tool. On load it migrates and reads the saved
 * application settings, rebuilds the one communication target as an instrument-specific object,
 * and copies the examination-condition file (or defaults) into the on-screen controls. It then
 * creates the MeasurementService, subscribes to its notifications, starts the display timer and,
 * when the target is alive, starts the data-receive thread. On closing it refuses a user close
 * while a warm-up or measurement is running. Otherwise it stops the receive thread and waits for
 * it, stops the timer, closes communication and saves the target back to the settings. Slot 0 of
 * m_CommSaveTargets is the state shared across these steps: the two loaders write it, Load reads
 * it to decide on receiving, and FormClosing persists it. CreateCommTargetLookModel chooses the
 * target class from the instrument's maker and model-name prefix.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using EvnoVia;
using PowerMeasurementSoftware.Presentation.UserInterface.UIParts.NumUpDown;
using PW_PowerMeasurementSoftware.Properties;
using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.Entity.CONST;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Entity.Serialize;
using PW_PowerMeasurementSoftware.Presentation;
using PW_PowerMeasurementSoftware.Service;
using PW_PowerMeasurementSoftware.Service.Logic;
using PW_PowerMeasurementSoftware.Logger;

namespace PW_PowerMeasurementSoftware
{
    public partial class PW_PowerMeasurementSoftware : Form
    {
        #region  コンストラクタ
        
        /// <summary>
        /// Builds the form and configures the designer-created numeric fields; settings and
        /// services are not touched until the Load event.
        /// </summary>
        public PW_PowerMeasurementSoftware()
        {
            // 透過背景色対応
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // InitializeComponent creates the controls that the following lines dereference, so
            // the PadLeftColumnCnt assignments must come after it.
            InitializeComponent();

            //ver表示
            this.Text = this.Text +" V"+ System.Windows.Forms.Application.ProductVersion.ToString();

            // In the cycle-time group the hour field gets a count of 1 and the minute and second
            // fields a count of 2.
            numUDCycle_H.PadLeftColumnCnt = 1;
            numUDCycle_M.PadLeftColumnCnt = 2;
            numUDCyccle_sec.PadLeftColumnCnt = 2;

            // The time-limit group uses the same counts as the cycle group: 1 for hours, 2 for
            // minutes and seconds.
            numUDMeasTimeLimit_H.PadLeftColumnCnt = 1;
            numUDMeasTimeLimit_M.PadLeftColumnCnt = 2;
            numUDMeasTimeLimit_sec.PadLeftColumnCnt = 2;
        }

        #endregion        

        #region 定数定義

        const int DISP_UPDATE_PERIOD                        = 100;      // Timer.Interval[msec]
        
        /// <summary>
        /// Sizes m_CommSaveTargets; every access in this code uses index 0 only.
        /// </summary>
        public const int m_MaxTargetNum                     = 1;        // 測定対象台数
        
        private int m_DataRecieveIntervalMs                 = 200;      // 測定データ取得サイクル[ms]
        private int m_DataRecieveIntervalMs_Slow            = 1000;

        System.Windows.Forms.Timer m_DispUpdateTimer        = null;     // 画面表示更新タイマーオブジェクト

        #region データ受信関連

        /// <summary>
        /// FormClosing keeps pumping messages for as long as this value is START, so closing
        /// finishes only after the receive side moves it off START.
        /// </summary>
        STS_DATA_RCV                m_DataReceive;                      // データ受信状態
        bool                        m_ReqCommStop;                      // 通信停止要求
        bool                        m_RequestForSettingUpdate;          // 設定更新要求
        bool                        m_UpdateDataStart;                  // データ更新開始
        /// <summary>
        /// FormClosing sets this to null once it has stopped receiving and finished waiting.
        /// </summary>
        volatile Thread             m_DataReceiveThread;                // データ受信スレッド

        #endregion
        
        #region 【通信参加締め対象に紐づく各画面の参照変数群】

        MeasureTarget               m_frmMeasureTarget      = null;
        SupplyVoltage               m_frmSupplyVoltage      = null;
        StopFactorValue             m_frmStopFactorValue    = null;
        PDFReportCommentInput       m_frmPDFReportCommentInput = null;

        #endregion

        #region 判定終了処理関連

        bool       m_bEndJudgementProc;

        #endregion

        #region 変位監視関連

        bool       m_UpdateMeasValue                           = true;

        #endregion
        
        /// <summary>
        /// Holds the single communication target. LoadSetting or the file-based
        /// LoadConditionSetting fills slot 0, Load reads it to decide whether to receive data, and
        /// FormClosing stores it in Settings.
        /// </summary>
        CCommTargets       m_CommSaveTargets                    = new CCommTargets(m_MaxTargetNum);    // アクセスライン属性+通信I/F属性管理
        public CCommTarget m_CommTargetWork                     = new CCommTarget();                   // 各ダイアログ処理作業用

        #region 【トレンドグラフ表示処理関連】

        //-----------------
        // 各コントロール制御登録
        Series m_Ptrend_wave = new Series();
        //-----------------

        /// <summary>
        /// 擬似データ描画用
        /// </summary>
        private Random m_rnd = new Random();

        #endregion

        #region 【配色制御処理（試験状態ごとに配色する）】

        private System.Drawing.Color m_Stop_Color                      = SystemColors.Control;      // 試験終了
        private System.Drawing.Color m_Warmingup_Color                 = Color.Yellow;              // ウォーミングアップ
        private System.Drawing.Color m_Measurement_Color               = Color.Yellow;              // measurement1:継続監視   / measurement2:事前測定
        private System.Drawing.Color m_End_Manual_Color                = Color.Aqua;                // measurement2:手動停止    
        private System.Drawing.Color m_EndOK_Color                     = Color.Aqua;                // 自動停止·OK
        private System.Drawing.Color m_EndNG_Color                     = Color.Red;                 // 自動停止·NG
        private System.Drawing.Color m_MeasurementProgress_Color       = Color.Lime;                // measurement1/2:定時測定強制中
        private System.Drawing.Color m_Suspend_Color                   = Color.Red;                 // 測定中断中
        private System.Drawing.Color m_Commerror_Color                 = Color.Red;                 // 通信エラー中
        private System.Drawing.Color m_ErrorStop_Color                 = Color.Red;                 // 機器エラー中

        #endregion

        #region 【各メニューや各メニュー内の各コマンド呼び出しの制御】

        // 「試験設定条件を読み込みなおす前の、電源計設定情報を維持するため
        private bool m_IsSaveAllFileCollect = true;                  // 初期値を保存するに戻す

        #endregion

        #region 【「機器設定読込関連】

        /// <summary>
        /// Filled in Load from UserCustom.config, or with a default instance when that file is
        /// absent.
        /// </summary>
        UserCustomizeSetting   m_UserCustomSetting                  = null;

        #endregion

        #region 【性能測定処理】

        /// <summary>
        /// Created in Load after the settings and condition file have been read; every log write in
        /// the handlers goes through this service.
        /// </summary>
        MeasurementService     m_MeasurementService                 = null;                              //サービスクラスへのポインタ
        PDFOutputService       m_PDFOutputService                   = null;                              //サービスクラスへのポインタ
        CSVOutputService       m_CSVOutputService                   = null;                              //サービスクラスへのポインタ

        #endregion

        #region デバックテキスト群
        // 現在の値
        private string[] m_strUpdateMeasValueProctime               = new string[15] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };     // プログラム過負荷対策
        
        // 処理時間計測（前回測定時刻との差分)用
        private TimeSpan[] m_UpdateMeasValueProctime                = new TimeSpan[15];
        private TimeSpan[] m_Old_UpdateMeasValueProctime            = new TimeSpan[15];
        #endregion

        Font[] fonts;
        bool bflag = false;

        // プログレスバー関連
        private float m_ProgressBtn_value = 0;

        #endregion

        #region Windows API関連
        /// <summary>
        /// Win32 PrintWindow: copies the visual content of the window hwnd into the device context
        /// hDC, with nFlags selecting the rendering options.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        static extern bool PrintWindow(
            IntPtr hwnd,
            IntPtr hDC,
            uint nFlags
        );
        #endregion

        #region メソッド
        /// <summary>
        /// 条件設定ファイルの存在確認
        /// </summary>
        /// <returns>機器設定と条件設定ファイルが存在する時true</returns>
        private bool IsConditionSettingFileExist()
        {
            // Returns true only when both hold: a saved ConnectTargets object exists in user
            // settings, and ExaminationCondition.config exists under the current working directory
            // (the path is relative).
            if (Settings.Default.ConnectTargets != null &&
                System.IO.File.Exists("ExaminationCondition.config"))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region イベントハンドラ処理
        /// <summary>
        /// 試験条件、機器条件の設定
        /// </summary>
        private void PW_PowerMeasurementSoftware_Load(object sender, EventArgs e)
        {
            // LoadSetting must run first. It fills slot 0 of m_CommSaveTargets, which Load reads
            // further down when deciding whether to start receiving data.
            this.LoadSetting();

            // 試験条件設定情報読み込み
            ExaminationConditionSetting conditionSetting = this.LoadConditionSetting();

            // 使用者カスタマイズ設定

            this.m_UserCustomSetting = this.LoadUserCustomSetting();


            // The caption is emptied, and the Tag holds the start resource string that marks the
            // button's initial action.
            btnTestControl.Text = "";
            btnTestControl.Tag = Properties.Resources.IDS_START;

            // コマンドボタンの制御
            if (!this.IsConditionSettingFileExist())
            {
                // ファイルが存在しない時
                this.grpFile.Enabled = true;
                this.btnSaveAll.Enabled = false;
                this.btnPDF.Enabled = false;
                this.btnCSV.Enabled = false;
                this.btnSetting.Enabled = true;
                this.btnLoadSetting.Enabled = true;
            }
            else
            {
                // ファイルが存在する時
                this.grpFile.Enabled = true;
                this.btnSaveAll.Enabled = false;
                this.btnPDF.Enabled = false;
                this.btnCSV.Enabled = false;
                this.btnSetting.Enabled = true;
                this.btnLoadSetting.Enabled = true;
            }

            // logファイルを作る
            PowerMeasurementLogger Logger = new PowerMeasurementLogger();

            // サービスを初期化
            this.m_MeasurementService = new MeasurementService(Logger, conditionSetting);

            // Any exception from here on is written through the service log with message and stack
            // trace, and every remaining step is skipped. That includes the timer start, event
            // subscription and receive thread.
            try
            {
                // 画面初期化

                this.m_MeasurementService.SoftwareVersion = this.Text;

                this.m_MeasurementService.WrapperSetLogOutputFileName();

                // The examination state starts at STOP. FormClosing only blocks a user close in
                // WARMUP, MEASURE or MEASUREPROGRESS.
                this.m_MeasurementService.Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.STOP);

                #region ①次回バージョンでは、この下部は要らない
                
                // 画面表示に表示するデータをセット
                CCommTargets targets = Settings.Default.ConnectTargets;

                // This check reads the raw saved settings, not m_CommSaveTargets. Only when the
                // saved target has a voltage range list are the ranges applied, and the resulting
                // current and voltage ranges copied as the trend graph's starting ranges.
                if (targets != null && targets.GetTarget(0) != null && (targets.GetTarget(0).VoltageRangeList != null))
                {
                    ChangeVoltRange();

                    //トレンドグラフ用に初期測定速度、初期試験レンジを配列に格納
                    this.m_MeasurementService.PowerInfomationList.dCurrentRange_TrendGraph = this.m_MeasurementService.PowerInfomationList.dCurrentRange;
                    this.m_MeasurementService.PowerInfomationList.dVoltageRange_TrendGraph = this.m_MeasurementService.PowerInfomationList.dVoltageRange;
                }
                
                // Runs whether or not a saved target exists.
                ChangeEquipImage();

                #endregion

                #region 初期化

                // 画面初期化
                InitializeDisplay();
                
                // タイマーを作る
                CreateTimer();
                
                // タイマーをスタートさせる
                StartTimer();

                #endregion

                #region イベントハンドラ処理

                // イベントを利用して、他クラスのメソッド内の処理が終わったのを、画面に通知する
                this.m_MeasurementService.ServiceNotifyEvent += new MeasurementServiceNotify(ServiceNotifyEventHandler);

                //Service側から判定終了通知がきたかどうか
                this.m_MeasurementService.ServiceNotifyEvent_JudgementEnd += new MeasurementServiceNotify(ServiceNotifyEventHandler);

                #endregion

                // 以下で、電源計と通信をして、データを取得する
                CCommTarget target = this.m_CommSaveTargets.GetTarget(0);

                // 通信設定等が正しく設定されているかどうか

                if (target != null && target.IsAliveTarget())
                {
                    // データ受信を開始
                    StartDataReceiveThread();
                }

                this.m_MeasurementService.WrapperFolderCheck();

                // 起動位置算出（画面左端・縦中央に配置）
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                // xx is the screen height. The form is placed at the left edge and centred
                // vertically: for a 1080-pixel screen and a 700-pixel form, dispy = (1080 - 700) /
                // 2 = 190.
                int xx = Screen.GetBounds(this).Height;
                int dispx = 0;
                int dispy = (xx - this.Height) / 2;

                // StartPosition was set to Manual just above so that this location is the one used
                // when the form appears.
                this.DesktopLocation = new System.Drawing.Point(dispx, dispy);
            }
            catch (Exception err)
            {
                this.m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware FormLoad():" + err.Message + Environment.NewLine + err.StackTrace);
            }
        }

        #region ユーザイベント

        // @2021.07.09 guiテスト用に追加
        private void PW_PowerMeasurementSoftware_Shown(object sender, EventArgs e)
        {
            try
            {
                // Runs once the window has first been displayed, after Load has finished. The
                // display data is pushed and then automatic updating is switched off in the
                // service.
                SetDisplayData();
                this.m_MeasurementService.AutoUpdateCheckedChange(false);
            }
            catch (Exception err)
            {
                this.m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware Shown():" + err.Message + Environment.NewLine + err.StackTrace);
            }
        }

        private void PW_PowerMeasurementSoftware_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Every reason except UserClosing only logs a fixed label and then goes on to the
                // full shutdown below.
                switch (e.CloseReason)
                {
                    case CloseReason.ApplicationExitCall:
                        this.m_MeasurementService.WrapperWritetbl(
                            string.Format("{0}",
                                          "ApplicationClose:ApplicationExitCall")
                            );
                        break;
                    case CloseReason.FormOwnerClosing:
                        this.m_MeasurementService.WrapperWritetbl(
                            string.Format("{0}",
                                          "ApplicationClose:FormOwnerClosing")
                            );

                        break;
                    case CloseReason.MdiFormClosing:
                        this.m_MeasurementService.WrapperWritetbl(
                            string.Format("{0}",
                                          "ApplicationClose:MdiFormClosing")
                            );
                        break;
                    case CloseReason.TaskManagerClosing:
                        this.m_MeasurementService.WrapperWritetbl(
                        string.Format("{0}",
                                      "ApplicationClose:TaskManagerClosing")
                        );
                        break;
                    case CloseReason.UserClosing:
                        // A user close is vetoed while a warm-up or measurement is active; in any
                        // other state it falls through to shutdown without a log line.
                        switch (this.m_MeasurementService.StatusExamination)
                        {                                                                                        

                            case EmMeasurement.STS_EXAMINATION.WARMUP:
                            case EmMeasurement.STS_EXAMINATION.MEASURE:
                            case EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS:
                                // Cancel keeps the window open, and the return skips the whole
                                // shutdown, so the receive thread, timer and communication keep
                                // running.
                                e.Cancel = true;
                                return;
                        }
                        break;
                    case CloseReason.WindowsShutDown:
                        this.m_MeasurementService.WrapperWritetbl(
                        string.Format("{0}",
                                      "ApplicationClose:WindowsShutDown")
                        );

                        break;
                    default:
                        this.m_MeasurementService.WrapperWritetbl(
                            string.Format("{0}",
                                          "ApplicationClose:None")
                            );
                        break;

                }

                #region ①次回バージョンでは、この下部は要らない

                // データ受信を停止
                StopDataReceiveThread();

                // The do-while pumps messages at least once and keeps the UI thread responsive
                // while it waits for the receive state to leave START. Closing cannot continue
                // until that happens.
                do
                {
                    Application.DoEvents();

                } while (m_DataReceive == PW_PowerMeasurementSoftware.STS_DATA_RCV.START);

                // データ受信スレッドのインスタンス破棄（生成後にIsBackgroudを切り替えると例外が発生する）
                if (m_DataReceiveThread != null)
                {
                    m_DataReceiveThread = null;
                }

                #endregion

                // タイマーを停止する
                StopTimer();
                CloseCommTarget();

                // 通信情報を保存                            //通信設定関連(①)

                Settings.Default.ConnectTargets = this.m_CommSaveTargets;

                Settings.Default.Save();
            }

            catch (Exception err)
            {
                this.m_MeasurementService.WrapperWritetbl("PW_PowerMeasurementSoftware FormClosing():" + err.Message + Environment.NewLine + err.StackTrace);
            }
        }   
        #endregion

        #endregion

      #region Windows フォーム デザイナで生成されたコード
        #region コンポーネント コード --------------------------------------------------------------------
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpbxPowerMeter;
        private System.Windows.Forms.Button btnPowerMeterSetting;
        private System.Windows.Forms.Label lblIRange;
        private System.Windows.Forms.ComboBox cmbbxIRange;
        private System.Windows.Forms.GroupBox grpbxTestSetting;
        private System.Windows.Forms.Label lblAlgorithm;
        /// <summary>
        /// Items 0 to 4 mirror the five sampling and averaging flags of the condition settings, set
        /// by index in both LoadConditionSetting versions, so the list must hold at least five
        /// items.
        /// </summary>
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Label lblStopCondition;
        /// <summary>
        /// Index 0 is the time-limit mode, capped at 3 hours when values are loaded; index 1 is
        /// chosen when MEASURE_END_PATTERN_TYPE is 1.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbbxTestStopMethod;
        private System.Windows.Forms.GroupBox grpMeasurementTimeLimit;

        private PartsNumericUpDown numUDMeasTimeLimit_sec;
        private PartsNumericUpDown numUDMeasTimeLimit_M;

        private System.Windows.Forms.Label lblMeasTimeLimit_M;
        private System.Windows.Forms.Label lblMeasTimeLimit_H;
        
        private PartsNumericUpDown numUDMeasTimeLimit_H;

        private System.Windows.Forms.GroupBox grpCycleTime;
        /// <summary>
        /// The seconds field of the cycle-time group; hours and minutes sit in numUDCycle_H and
        /// numUDCycle_M.
        /// </summary>
        private PartsNumericUpDown numUDCyccle_sec;
        private PartsNumericUpDown numUDCycle_M;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        private PartsNumericUpDown numUDCycle_H;

        private System.Windows.Forms.Button btnTestControl;
        private System.Windows.Forms.TextBox txtbxLog;
        private System.Windows.Forms.TextBox txtbxTestStatus;
        private System.Windows.Forms.Button btnLogClear;
        private System.Windows.Forms.GroupBox grpFile;
        private System.Windows.Forms.Button btnLoadSetting;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnSaveAll;
        private System.Windows.Forms.Button btnCSV;
        private System.Windows.Forms.Button btnPDF;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer m_Timer;

        private System.Windows.Forms.Label lblPastTime;
        private System.Windows.Forms.Label PastTime;
        private System.Windows.Forms.GroupBox grpbxSettings;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnStopFactorValue;
        private System.Windows.Forms.Button btnMeasureTargetDisp;
        private System.Windows.Forms.Button btnSupplyVoltage;
        private System.Windows.Forms.Button btnPDFCommentInput;
        private System.Windows.Forms.Button btnClipboard;
        private System.Windows.Forms.CheckBox chkAutoUpdate;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem VersionInfoToolStripMenuItem;
        private System.Windows.Forms.Button btnOption;

        #endregion コンポーネント コード ----------------------------------------------------------------

        #endregion Windows フォーム デザイナで生成されたコード

        #region ユーザイベント

        /// <summary>
        /// 機器設定情報をユーザー設定または以前の保存情報をロードして初期化するメソッド
        /// 読み込む際、機種チェックは行わない。
        /// </summary>
        private void LoadSetting()
        {
            //ユーザー設定を読み込む。
            //それをもとに、通信情報を作成する。
            try
            {
                // プロパティに値がセットされていない時は、メジャーアップデート直後のセッティングオブジェクトの状態なので、アップグレードして移行する
                if (!Settings.Default.IsUpgrade)
                {
                    // A settings store whose IsUpgrade is false takes values from the previous
                    // version through Upgrade. The flag is then saved as true, so later starts
                    // skip the migration.
                    Settings.Default.Upgrade();
                    Settings.Default.IsUpgrade = true;
                    Settings.Default.Save();
                }


                // ---------------------------------------
                // 機器設定の読込と、読込後の初期化処理
                // ---------------------------------------
                CCommTargets targets = Settings.Default.ConnectTargets;

                if (targets != null)
                {
                    // Only target 0 is read, matching the one slot sized by m_MaxTargetNum.
                    int targetno = 0;
                    CCommTarget target = targets.GetTarget(targetno);

                    if (target != null)
                    {
                        bool IsImageSaveUsed = false;
                        // This start-up path passes false, whereas the condition-file path passes
                        // true.
                        target.RestoreCommIf(IsImageSaveUsed);

                        //==============================================================================================
                        // 機器情報に紐づいた解析モデルを生成
                        //==============================================================================================
                        this.m_CommSaveTargets.SetTarget(targetno, this.CreateCommTarget(target));

                        //==============================================================================================
                        // 機種に紐づいたIレンジリストを作成
                        SetIrangeList(this.m_CommSaveTargets.GetTarget(0));
                        //==============================================================================================

                        //==============================================================================================
                        // 電源計の画像を登録
                        //==============================================================================================               
                        RegistPowerMeterImage(this.m_CommSaveTargets);
                        //==============================================================================================               
                    }
                }
            }
            catch (Exception e)
            {
                // Reported with a message box because this runs before Load creates the service
                // and its logger.
                MessageBox.Show("MainWindow LoadSetting():" + e.Message);
            }
        }

        /// <summary>
        /// 試験条件情報をロードして初期化する。試験条件情報ファイルが存在しない場合はデフォルトの情報をロード。
        /// </summary>
        /// <returns>試験条件情報の設定値を持つインスタンス</returns>
        private ExaminationConditionSetting LoadConditionSetting()
        {
            // 登録情報ファイル
            ExaminationConditionSetting conditionSetting;
            // The file is looked up under the current working directory; when it is absent, a
            // default-constructed settings object is used instead.
            if (File.Exists("ExaminationCondition.config"))
            {
                conditionSetting = ExaminationConditionSetting.LoadFile("");
            }
            else
            {
                conditionSetting = new ExaminationConditionSetting();
            }

            // リージョン選択の情報が壊れている時用のガード
            if (string.IsNullOrEmpty(conditionSetting.Cond.REGION))
            {
                // 欧州仕様の50HZで設定する。
                conditionSetting.Cond.Index_REGION = 0;
                conditionSetting.Cond.REGION = Properties.Resources.IDS_REGION_EUROPE;
                conditionSetting.Cond.VOLT = int.Parse("230"); //localization対象外
                conditionSetting.Cond.FREQ = int.Parse("50");   //localization対象外
            }

            // 試験終了条件 測定時間制限か、サイクル数か
            if (conditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                this.cmbbxTestStopMethod.SelectedIndex = 1;
            }
            else
            {
                this.cmbbxTestStopMethod.SelectedIndex = 0;
            }

            // チェックボタンにセット
            this.checkedListBox1.SetItemChecked(0, conditionSetting.Cond.SamplingMethod1_LR_Enabled);
            this.checkedListBox1.SetItemChecked(1, conditionSetting.Cond.SamplingMethod2_CA_Enabled);
            this.checkedListBox1.SetItemChecked(2, conditionSetting.Cond.SamplingMethod3_SP1_Enabled);
            this.checkedListBox1.SetItemChecked(3, conditionSetting.Cond.AverageReading4_SP2_Enabled);
            this.checkedListBox1.SetItemChecked(4, conditionSetting.Cond.AverageReading5_SAE_Enabled);

            //測定サイクル
            if (conditionSetting.Cond.CYCLETIME > 0)
            {
                if (conditionSetting.Cond.CYCLETIME > MeasurementConst.PW_PowerMeasurement.numUDCycle_UpperLimit)
                {
                    //maxを超えた場合は、maxにしておく
                    this.numUDCycle_H.Value = MeasurementConst.PW_PowerMeasurement.numUDCycle_UpperLimit / (60 * 60);
                    this.numUDCycle_M.Value = MeasurementConst.PW_PowerMeasurement.numUDCycle_UpperLimit % (60 * 60) / 60;
                    this.numUDCyccle_sec.Value = (MeasurementConst.PW_PowerMeasurement.numUDCycle_UpperLimit % 60);
                }
                else
                {
                    this.numUDCycle_H.Value = (conditionSetting.Cond.CYCLETIME / (60 * 60));
                    this.numUDCycle_M.Value = (conditionSetting.Cond.CYCLETIME % (60 * 60) / 60);
                    this.numUDCyccle_sec.Value = (conditionSetting.Cond.CYCLETIME % (60));
                }
            }
            else
            {
                //最低値にしておく
                this.numUDCycle_H.Value = MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit / (60 * 60);
                this.numUDCycle_M.Value = MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit % (60 * 60) / 60;
                this.numUDCyccle_sec.Value = (MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit % 60);
            }

            // 試験時間が正しくない時は、最小値を入れておく
            if (conditionSetting.Cond.MEASURE_MAXTIME > 0)
            {

                // 限度時間制限
                if ((cmbbxTestStopMethod.SelectedIndex == 0) &&
                        (conditionSetting.Cond.MEASURE_MAXTIME > 10800L))
                {
                    this.numUDMeasTimeLimit_H.Value = 3;
                    this.numUDMeasTimeLimit_M.Value = 0;
                    this.numUDMeasTimeLimit_sec.Value = 0;
                }

                // サイクル指定
                else if (conditionSetting.Cond.MEASURE_MAXTIME > MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit)

                {
                    this.numUDMeasTimeLimit_H.Value = MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit / (60 * 60);
                    this.numUDMeasTimeLimit_M.Value = MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit % (60 * 60) / 60;
                    this.numUDMeasTimeLimit_sec.Value = (MeasurementConst.PW_PowerMeasurement.numUDMeasTime_UpperLimit % 60);
                }
                else
                {
                    this.numUDMeasTimeLimit_H.Value = (conditionSetting.Cond.MEASURE_MAXTIME / (60 * 60));
                    this.numUDMeasTimeLimit_M.Value = (conditionSetting.Cond.MEASURE_MAXTIME % (60 * 60) / 60);
                    this.numUDMeasTimeLimit_sec.Value = (conditionSetting.Cond.MEASURE_MAXTIME % 60);
                }
            }
            else
            {
                this.numUDMeasTimeLimit_H.Value = MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit / (60 * 60);
                this.numUDMeasTimeLimit_M.Value = MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit % (60 * 60) / 60;
                this.numUDMeasTimeLimit_sec.Value = (MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit % 60);
            }

            return conditionSetting;
        }

        /// <summary>
        /// 条件設定ファイルを読み込んで設定情報を適用するメソッド（設定ファイルのロード）
        /// ※ ファイルがない場合の機器設定での初期化はありません
        /// </summary>
        /// <param name="strConditionSettingFileName">条件設定ファイル名</param>
        /// <returns>条件設定の設定内容（ファイルがなかったらnewした空の情報を持つクラスを返す）</returns>
        private TestSetting LoadConditionSetting(string strConditionSettingFileName)
        {
            // The file-based variant returns a TestSetting. A missing file yields a new, empty
            // TestSetting, and neither the controls nor the stored target are touched.
            TestSetting setting;

            //試験条件設定ファイルがなさそうなら終了
            if (!File.Exists(strConditionSettingFileName))
            {
                setting = new TestSetting();
                return setting;
            }
 
            //試験条件設定ファイルがあるとき
            setting = TestSetting.LoadFile(strConditionSettingFileName);

            //条件設定ファイルに機器設定が記載されていないとき、何もせず終了
            if (setting.m_CommSaveTargets == null)
            {
                return setting;
            }

            //一応、電源計の画像はいったん落としておいて、操作前の情報に戻しておく
            ClearPowerMeterImage();

            // 機器設定情報を読み込んで失敗したら何もしない。
            var targets = setting.m_CommSaveTargets;
            if (targets != null)
            {
                int targetno = 0;
                var target = targets.GetTarget(targetno);

                if (target != null)
                {
                    // This file-load path passes true, unlike the start-up path in LoadSetting.
                    target.RestoreCommIf(true);

                    //==============================================================================================
                    // 機器情報に紐づいた解析モデルを生成
                    //==============================================================================================
                    this.m_CommSaveTargets.SetTarget(targetno, this.CreateCommTarget(target));

                    //==============================================================================================
                    // 機種に紐づいたIレンジリストを作成
                    SetIrangeList(this.m_CommSaveTargets.GetTarget(0));
                    //==============================================================================================

                    //==============================================================================================
                    // 電源計の画像を登録
                    //==============================================================================================               
                    RegistPowerMeterImage(this.m_CommSaveTargets);
                    //==============================================================================================     
                }
            }

            //試験条件設定ファイルの、リージョン情報及び、試験終了条件（サイクル終了か、時間制限終了か）を読み込む

            // リージョン選択の情報が壊れている時用のガード
            if (string.IsNullOrEmpty(setting.m_ConditionSetting.Cond.REGION))
            {
                // 欧州仕様の50HZで設定する。
                setting.m_ConditionSetting.Cond.Index_REGION = 0;
                setting.m_ConditionSetting.Cond.REGION = Properties.Resources.IDS_REGION_EUROPE;
                setting.m_ConditionSetting.Cond.VOLT = int.Parse("230");
                setting.m_ConditionSetting.Cond.FREQ = int.Parse("50");
            }

            //試験終了条件 測定時間制限か、サイクル数か
            if (setting.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                // The hour maximum is set before any hour value is assigned: 50 in cycle mode, 3
                // in time-limit mode. In time-limit mode the 10800-second clamp below keeps hours
                // at or under that 3.
                this.cmbbxTestStopMethod.SelectedIndex = 1;

                numUDMeasTimeLimit_H.Maximum = 50;
            }
            else
            {
                this.cmbbxTestStopMethod.SelectedIndex = 0;

                numUDMeasTimeLimit_H.Maximum = 3;
            }

            //試験条件
            this.checkedListBox1.SetItemChecked(0, setting.m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled);
            this.checkedListBox1.SetItemChecked(1, setting.m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled);
            this.checkedListBox1.SetItemChecked(2, setting.m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled);
            this.checkedListBox1.SetItemChecked(3, setting.m_ConditionSetting.Cond.AverageReading4_SP2_Enabled);
            this.checkedListBox1.SetItemChecked(4, setting.m_ConditionSetting.Cond.AverageReading5_SAE_Enabled);
          
            //測定サイクル時間　0以下の場合、min張り付かせ
            if (setting.m_ConditionSetting.Cond.CYCLETIME > 0)
            {
                
                this.numUDCycle_H.Value = (setting.m_ConditionSetting.Cond.CYCLETIME / (60 * 60));
                this.numUDCycle_M.Value = (setting.m_ConditionSetting.Cond.CYCLETIME % (60 * 60) / 60);
                this.numUDCyccle_sec.Value = (setting.m_ConditionSetting.Cond.CYCLETIME % (60));
            }
            else
            {
                this.numUDCycle_H.Value = MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit / (60 * 60);
                this.numUDCycle_M.Value = MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit % (60 * 60) / 60;
                this.numUDCyccle_sec.Value = (MeasurementConst.PW_PowerMeasurement.numUDCycle_LowerLimit % 60);
            }

            //試験終了時間　0以下の場合、min張り付かせ
            if (setting.m_ConditionSetting.Cond.MEASURE_MAXTIME > 0)
            {
                // 試験時間制限モードでかつ試験時間が3時間を超えている時
                if ((cmbbxTestStopMethod.SelectedIndex == 0) &&
                       (setting.m_ConditionSetting.Cond.MEASURE_MAXTIME > 10800L))
                {
                    // 3時間に張り付ける
                    this.numUDMeasTimeLimit_H.Value = 3;
                    this.numUDMeasTimeLimit_M.Value = 0;
                    this.numUDMeasTimeLimit_sec.Value = 0;
                }
                else
                {
                    this.numUDMeasTimeLimit_H.Value = (setting.m_ConditionSetting.Cond.MEASURE_MAXTIME / (60 * 60));
                    this.numUDMeasTimeLimit_M.Value = (setting.m_ConditionSetting.Cond.MEASURE_MAXTIME % (60 * 60) / 60);
                    this.numUDMeasTimeLimit_sec.Value = (setting.m_ConditionSetting.Cond.MEASURE_MAXTIME % 60);
                }
            }
            else
            {
                this.numUDMeasTimeLimit_H.Value = MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit / (60 * 60);
                this.numUDMeasTimeLimit_M.Value = MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit % (60 * 60) / 60;
                this.numUDMeasTimeLimit_sec.Value = (MeasurementConst.PW_PowerMeasurement.numUDMeasTime_LowerLimit % 60);
            }

            return setting;
        }

        /// <summary>
        /// 使用者カスタマイズ設定
        /// </summary>
        private UserCustomizeSetting LoadUserCustomSetting()
        {
            // 使用者カスタマイズ設定
            UserCustomizeSetting usercustomsetting;
            // The file is resolved against the current working directory; when it is absent,
            // default settings are returned.
            if (System.IO.File.Exists("UserCustom.config"))
            {
                usercustomsetting = UserCustomizeSetting.LoadFile();
            }
            else
            {
                usercustomsetting = new UserCustomizeSetting();
            }

            return usercustomsetting;
        }

        /// <summary>
        /// 表示言語の切替
        /// </summary>
        /// <param name="lang">カルチャ名</param>
        private void ChangeLanguage(string lang)
        {
            // CreateSpecificCulture throws for an unknown name before Language is assigned, so a
            // bad name leaves both the UI culture and the stored language unchanged and only
            // writes to the console. Resources read afterwards on this thread use the new culture;
            // existing control captions are not re-read here.
            try
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(lang);
                Settings.Default.Language = lang;
            }
            catch (Exception err)
            {
                Console.WriteLine("MainWindow ChangeLanguage():" + err.Message);
            }
        }

        /// <summary>
        /// メイン画面のコンテキストメニューを作成する
        /// </summary>
        /// <param name="IsExMode">拡張メニューを表示する時true</param>
        private void BuildMainContextMenu(bool IsExMode = false)
        {
            try
            {
                // The menu is rebuilt from scratch on every call, so repeated calls do not pile up
                // items.
                this.contextMenuStrip1.Items.Clear();

                Image noImage = null;
                bool isLink = false;

                // Extended mode puts language, screenshot, an option-button toggle and a separator
                // above the version entry.
                if (IsExMode)
                {
                    // 言語選択
                    ToolStripLabel languageItem = new ToolStripLabel(Properties.Resources.IDS_LANG, noImage, isLink, new EventHandler(languageToolStripMenuItem_Click));
                    this.contextMenuStrip1.Items.Add(languageItem);

                    // スクリーンショット
                    ToolStripLabel screenShotItem = new ToolStripLabel(Properties.Resources.IDS_SCRSHOT, noImage, isLink, new EventHandler(ScreenShotToolStripMenuItem_Click));
                    this.contextMenuStrip1.Items.Add(screenShotItem);

                    // オプションボタン表示切替
                    ToolStripMenuItem optionItem = new ToolStripMenuItem(Properties.Resources.IDS_DISPLAY_OPTION_MENU, noImage, new EventHandler(EnableOptionMenuItem_Click));
                    // The check mark reflects btnOption's visibility at the moment the menu is
                    // built, not later changes.
                    optionItem.Checked = this.btnOption.Visible;
                    this.contextMenuStrip1.Items.Add(optionItem);

                    ToolStripSeparator separator = new ToolStripSeparator();
                    this.contextMenuStrip1.Items.Add(separator);
                }

                // バージョン情報
                ToolStripLabel versionItem = new ToolStripLabel(Properties.Resources.IDS_VER_INFO, noImage, isLink, new EventHandler(ver_info_ToolStripMenuItem_Click));
                this.contextMenuStrip1.Items.Add(versionItem);

                // A blank label with no click handler always ends the menu.
                ToolStripLabel blankItem = new ToolStripLabel(string.Empty, noImage, isLink, null);
                this.contextMenuStrip1.Items.Add(blankItem);
            }
            catch (Exception err)
            {
                Console.WriteLine(" ChangeLanguage():" + err.Message);
            }
        }

        /// <summary>
        /// 言語選択メニュー
        /// </summary>
        private void languageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current UI culture name is passed in as the dialog's starting choice. Only an OK
            // result applies m_Language, and the using block disposes the dialog either way.
            string currentLanguage = Thread.CurrentThread.CurrentUICulture.Name;

            using (LanguageSelectForPMS dialog = new LanguageSelectForPMS(currentLanguage))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;

                DialogResult result = dialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    string selectedLanguage = dialog.m_Language;
                    ChangeLanguage(selectedLanguage);
                }
            }
        }

        /// <summary>
        /// バージョン情報メニュー
        /// </summary>
        private void ver_info_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The splash form is shown modally and disposed by the using block when it closes.
            using (Splash splash = new Splash())
            {
                splash.StartPosition = FormStartPosition.CenterParent;
                splash.ShowDialog();
            }
        }

        // @2019.09.30 1.0.0.1 機種により初期化内容を変更する
        private CCommTarget CreateCommTarget(CCommTarget original_target)
        {
            // With the fallback flag set to true, the lookup returns either a model-specific
            // target or a generic CCommTarget, never null, for a non-null input.
            CCommTarget analyzed_target = CreateCommTargetLookModel(original_target, true);
            return analyzed_target;
        }

        /// <summary>
        /// 通信モデル情報を機種に応じた解析モデルの情報に変換する
        /// </summary>
        /// <param name="original">変換元の通信モデル</param>
        /// <param name="retrun_default_object">解析モデルを生成できなかった時に汎用モデルを返す時true</param>
        /// <returns>解析モデル</returns>
        public static CCommTarget CreateCommTargetLookModel(CCommTarget original, bool retrun_default_object = true)
        {
            CCommTarget analyzed_target = null;
            // original must not be null, since its identification data is read at once.
            var idndata = original.m_IdnData;

            // The maker string must match the literal exactly, as == is an ordinal, case-sensitive
            // comparison; any other maker goes straight to the fallback.
            if (idndata != null && idndata.Maker == "HIOKI")
            {
                // IndexOf(...) == 0 tests for a prefix: the model name must start with it, not
                // merely contain it.
                if (idndata.ModelName.IndexOf("PW3335") == 0) //  モデルのPW3335によるチェック
                {
                    analyzed_target = new EvnoVia.CPw3335(original);
                } 
                else if (idndata.ModelName.IndexOf("PW3336") == 0) //  モデルのPW3336によるチェック
                {
                    // The variant suffix may appear anywhere in a name that already starts with
                    // the base prefix, and it is tested before the plain model because both share
                    // that prefix.
                    if (idndata.ModelName.IndexOf("PW3336S001") >= 0)
                    {
                        analyzed_target = new EvnoVia.CPw3336S001(original);
                    }
                    else
                    {
                        analyzed_target = new EvnoVia.CPw3336(original);
                    }
                }
                else if (idndata.ModelName.IndexOf("PW3337") == 0) //  モデルのPW3337によるチェック
                {
                    analyzed_target = new EvnoVia.CPw3337(original);

                }
                else if (idndata.ModelName.IndexOf("PW6001") == 0) //  モデルのPW6001によるチェック
                {
                    analyzed_target = new EvnoVia.CPw6001(original);
                }
                else if (idndata.ModelName.IndexOf("3332") == 0) //  モデルの3332によるチェック
                {
                    analyzed_target = new EvnoVia.C3332(original);
                }
            }

            //解析モデルを生成できなかった場合は、引数をみて処理を分岐する
            if (analyzed_target == null)
            {
                analyzed_target = (retrun_default_object) ? (new EvnoVia.CCommTarget(original)) : (null);
            }

            //以下の初期化は、各機種毎にやる必要はないので、ここでやっておく
            if (analyzed_target != null)
            {
                //==============================================================================================================
                //機器情報を保存する
                //==============================================================================================================
                if (idndata != null)
                {
                    analyzed_target.m_IdnData = idndata;
                }

                // 表示設定を持っていない場合は、表示項目を初期化する
                if (analyzed_target.m_DispSetting == null && analyzed_target.IsAliveTarget())
                {
                    analyzed_target.m_DispSetting = new EvnoVia.CDispSetting[1];                    

                    int dataitem = 32;
                    analyzed_target.m_DispSetting[0] = new EvnoVia.CDispSetting(dataitem, 0, false);
                    analyzed_target.ResetDispItemAll();
                }
                //==============================================================================================================
            }

            // Null is returned only when no model matched and the caller asked for no default
            // object.
            return analyzed_target;
        }

        #endregion
    }

}
