/*
 * Shows the readings of the device under test in a nine-row grid and a power trend chart, and
 * keeps both in step with a MeasurementService. While a measurement runs, the service raises
 * ServiceNotifyEvent_MeasDataUpdate, possibly off the UI thread. The handler stores the live data
 * and marshals to SetDisplayData, which fills the grid through UpdateTargetInformation and redraws
 * the chart through DispGraph. When the form is shown, activated or laid out outside a
 * measurement, it fills the grid from the stored totals instead. Cell colours are worked out from
 * the cell text by OverRangeErrorProc. The six chart series live in fields that survive redraws,
 * so DispGraph appends only samples newer than the service's m_latesttime cursor, and the zoom
 * buttons and scroll bar move the Y axis inside the full-scale range.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware;
using PW_PowerMeasurementSoftware.Service.Logic;
using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.DATA;
using System.Windows.Forms.DataVisualization.Charting;
using EvnoVia;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using PW_PowerMeasurementSoftware.Entity.Enum;

using System.Runtime.InteropServices;
using System.Globalization;

using PW_PowerMeasurementSoftware.Properties;

namespace PW_PowerMeasurementSoftware.Presentation
{
	public partial class MeasureTarget : Form
	{

		#region Memberfield

		/// <summary>
		/// Assigned only by the constructor that takes a service. Nearly every method dereferences
		/// it, including the catch blocks that log through WrapperWritetbl, so the form works only
		/// when it is built with that constructor.
		/// </summary>
		private MeasurementService m_MeasurementService;

		/// <summary>
		/// Latest live data set, copied from each GetMeasuredData notification.
		/// UpdateTargetInformation writes nothing while it is null, and IsUtotalMeasValueError
		/// reads its m_MeasError flags. It is public, so code outside this class can also replace
		/// it.
		/// </summary>
		public MeasDataForIEC62301 m_Iec62301Data = null;

		/// <summary>
		/// Stored from the same notification as m_Iec62301Data, so the two always come from one
		/// event.
		/// </summary>
		public DT_ExamInformation m_ExamInformation = null;

		/// <summary>
		/// While true, incoming measurement notifications are dropped. It is set by the Close
		/// button ahead of the delayed hide, cleared at the end of Load, and can also be changed
		/// through the IsClosing property.
		/// </summary>
		private bool m_IsClosing = false;

		/// <summary>
		/// Power trend series, kept across redraws so that DispGraph only appends samples it has
		/// not drawn yet. initialize_power_series_Power and the power_series_Power setter replace
		/// it. An empty instance makes the next redraw replay every sample from time zero.
		/// </summary>
		private Series m_power_series_Power = new Series();
		/// <summary>
		/// Regression-line overlay. Each qualifying redraw clears it and rebuilds it from two
		/// points: the first sample with a non-negative time and the last sample.
		/// </summary>
		private Series power_series_Slope = new Series();
		/// <summary>
		/// Upper average-power limit, drawn as a flat line between the first and last sample times
		/// and rebuilt on every qualifying redraw.
		/// </summary>
		private Series power_series_PowerAverage_Upper = new Series();
		/// <summary>
		/// Lower average-power limit, built the same way as the upper one from
		/// dPowerAverage_LowerLimit.
		/// </summary>
		private Series power_series_PowerAverage_Lower = new Series();
		/// <summary>
		/// Flat line at the cumulative-average maximum reported in the service's TrendGraphData.
		/// </summary>
		private Series power_series_CumulativeAverage_MAX = new Series();
		/// <summary>
		/// Flat line at the cumulative-average minimum reported in the service's TrendGraphData.
		/// </summary>
		private Series power_series_CumulativeAverage_MIN = new Series();

		/// <summary>
		/// Top of the full Y range, refreshed from GetGraphAreaMaxValue by BuildGraph and by each
		/// redraw. The zoom buttons and the scroll bar keep the visible window at or below it. It
		/// holds double.MaxValue only until the first refresh.
		/// </summary>
		private double m_GraphArea_MaxValue = double.MaxValue;
		/// <summary>
		/// Bottom of the full Y range, refreshed from GetGraphAreaMinValue, which returns 0. Zoom
		/// and scroll snap the window up to this floor whenever it would fall below.
		/// </summary>
		private double m_GraphArea_MinValue = double.MinValue;


		/// <summary>
		/// Latches true the first time DispGraph_OverOneDay runs, so the series are reset and the
		/// garbage collector is forced only once per form instance. Nothing in this class sets it
		/// back to false.
		/// </summary>
		private bool bOverOneDay = false;
		/// <summary>
		/// Zoom state. Every redraw reads it to show or hide the vertical scroll bar. BuildGraph, a
		/// full zoom-out and InitializeYAxisValue clear it.
		/// </summary>
		private bool m_Zoomed = false;
		/// <summary>
		/// Number of Y grid divisions. Every axis computation keeps Maximum − Minimum equal to
		/// Interval × 5.
		/// </summary>
		private const int m_ydivnum = 5;

		/// <summary>
		/// One-shot request, set through initialize_YAxisvalue, for the next redraw to reset the Y
		/// axis to the full range. The redraw clears it again.
		/// </summary>
		private bool m_initialize_YAxisvalue = false;

		#region チャートの線色定義
		/// <summary>
		/// Fixed line colours for the six series, applied again each time a series is configured
		/// for drawing.
		/// </summary>
		private Color m_PowerLineColor = System.Drawing.Color.Red;
		private Color m_SlopeLineColor = System.Drawing.Color.Lime;
		private Color m_AvePowerUpperLineColor = System.Drawing.Color.Aqua;
		private Color m_AvePowerLowerLineColor = System.Drawing.Color.Blue;
		private Color m_CumulativeAveMAXLineColor = System.Drawing.Color.Orange;
		private Color m_CumulativeAveMINLineColor = System.Drawing.Color.Gray;
		private System.Random m_rnd = new System.Random();


		// 処理時間計測用
		string[] m_strUpdateMeasValueProctime = new string[] { "", "", "", "", "" };

		/// <summary>
		/// Duration of each of the five stages of the last DispGraph or DispGraph_OverOneDay run.
		/// Each entry is the time since start minus the earlier stages, and it is paired by index
		/// with the label text in m_strUpdateMeasValueProctime.
		/// </summary>
		TimeSpan[] m_UpdateMeasValueProctime = new TimeSpan[5];

		#endregion

		/// <summary>
		/// Time of the last redraw that IsDispGraph allowed while throttling. Starting at
		/// DateTime.MinValue makes the first throttled check pass at once.
		/// </summary>
		private DateTime DispGraphTime = DateTime.MinValue;
		/// <summary>
		/// Candidate division counts. GetScrollbarDivisionNum seeds its result with the first entry
		/// before replacing it with the computed count.
		/// </summary>
		private int[] iYScrollDivnum = { 5, 10, 20, 50, 100, 200, 500 };
		#region 指定されたウィンドウの表示内容を取り込む
		/// <summary>
		/// 指定されたウィンドウの表示内容を取り込む
		/// </summary>
		/// <param name="hwnd">ウィンドウのハンドル</param>
		/// <param name="hDC">デバイスコンテキストのハンドル</param>
		/// <param name="nFlags">取り込み動作のオプションフラグ</param>
		/// <returns>関数が成功すればtrue、失敗すればfalse</returns>
		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "PrintWindow")]
		private static extern bool PrintWindow(
			IntPtr hwnd,		//取り込むウィンドウのハンドル
			IntPtr hDC,		//イメージのデバイスコンテキストに対するハンドル
			uint nFlags);       //取り込み動作のオプションを指定
        #endregion

		#endregion

		#region コンストラクタ
		/// <summary>
		/// PowerMeasurementSoftware.Presentation.MeasureTargetクラスのデフォルトコンストラクタ
		/// </summary>
		public MeasureTarget()
		{
			// Designer-only construction. m_MeasurementService stays null, so the event handlers
			// cannot run on such an instance.
			InitializeComponent();
		}
		/// <summary>
		/// コントローラコンストラクタ（初期起動フォームのみ用）
		/// </summary>
        /// <param name="_MeasurementService">測定サービスへの参照</param>
        public MeasureTarget( MeasurementService _MeasurementService )
		{
			// Child controls must exist before the service is stored, because Load, which uses
			// both, follows this constructor.
			InitializeComponent();
			// Keeps the shared service. This form only subscribes to its event in Load and
			// unsubscribes in CloseHandler or FormClosing.
			this.m_MeasurementService = _MeasurementService;
		}
		#endregion

        #region オーバーライド
		/// <summary>
		/// 非クライアント領域の左ダブルクリック
		/// </summary>
		private const int WM_NCLBUTTONDBLCLK = 0x00A3;

		/// <summary>
		/// ウィンドウメッセージ処理
		/// </summary>
		/// <param name="m"></param>
		/// <remarks>タイトルバーのダブルクリックを無視する</remarks>
		protected override void WndProc( ref Message m )
		{
			// A double-click on the non-client area (WM_NCLBUTTONDBLCLK) is swallowed, so a
			// title-bar double-click cannot maximize or restore this fixed-size window. All other
			// messages reach the default processing.
			switch ( m.Msg )
			{
				case WM_NCLBUTTONDBLCLK:
					return;
			}

			// Every message that is not returned early must reach base.WndProc, or the form would
			// stop painting and responding.
			base.WndProc( ref m );
		}

		#endregion

        /// <summary>
        /// ウィンドウの初期表示位置を設定する
        /// </summary>
        /// <param name="parentform">親ウィンドウのフォーム参照</param>
        public void InitializePosition(Form parentform)
		{
			// Places the window against the parent's right edge with the same top, so the two sit
			// side by side. Call it after the parent has its final position.
			this.Top = parentform.Top;
			this.Left = parentform.Right;
		}

		#region Eventハンドラ
        /// <summary>
        /// フォーム表示時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
		private void MeasureTarget_Shown(object sender, EventArgs e)
		{
			// Outside a measurement, clears the grid selection, fills the grid from the service's
			// stored totals and redraws the chart. During warm-up or measuring it returns at once,
			// because live updates come through the notification path.
			try
			{
				//測定中は表示更新を行わない
				if (m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.WARMUP ||
                    m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS ||
                    m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASURE)
				{
					return;
				}

				//選択セルの解除
				dgvTargetMeasValue.MultiSelect = false;
				// Clearing CurrentCell after turning off MultiSelect leaves no highlighted cell,
				// so the red and grey backgrounds set by OverRangeErrorProc stay visible.
				dgvTargetMeasValue.CurrentCell = null;

				// Must run before UpdateGraphData so the grid reflects the stored totals even if
				// the chart step throws and is logged.
				UpdateTargetInformation_afterMeasurement();

				// Layout is suspended while the chart series and axes are rebuilt, so intermediate
				// states do not trigger extra layout passes.
				this.SuspendLayout();
				UpdateGraphData();
				this.ResumeLayout();
			}
			catch (Exception ex)
			{
				// Failures are only written to the log through the service, with message and stack
				// trace; the user sees nothing.
				m_MeasurementService.WrapperWritetbl("MeasureTarget Shown():" + ex.Message + System.Environment.NewLine + ex.StackTrace);
			}
		}

        /// <summary>
        /// ウィンドウがアクティブになった時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
		private void MeasureTarget_Activated(object sender, EventArgs e)
		{
			// Redraws only the chart on activation, and only outside a measurement. The grid keeps
			// whatever the last update wrote.
			try
			{
				//測定中は表示更新を行わない
				if (m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.WARMUP ||
                    m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS ||
                    m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASURE)
				{
					return;
				}

				this.SuspendLayout();
				UpdateGraphData();
				this.ResumeLayout();
			}
			catch (Exception ex)
			{
				// Activation failures are logged, not shown, so switching windows never brings up
				// an error dialog.
				m_MeasurementService.WrapperWritetbl("MeasureTarget Activated():" + ex.Message + System.Environment.NewLine + ex.StackTrace);
			}

		}
		/// <summary>
		/// レイアウト時のイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MeasureTarget_Layout(object sender, LayoutEventArgs e)
		{
			// Runs on every layout pass, such as resizing or control changes. Outside a
			// measurement it refreshes both grid and chart, so this work repeats as often as
			// Windows Forms performs layout.
			try
			{
				//測定中は表示更新を行わない
				if (m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.WARMUP ||
                    m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS ||
                    m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASURE)
				{
					// Skipped during a measurement so layout passes do not compete with the live
					// redraws driven by notifications.
					return;
				}

				this.SuspendLayout();
				UpdateTargetInformation_afterMeasurement();
				UpdateGraphData();
				this.ResumeLayout();
			}
			catch (Exception ex)
			{
				m_MeasurementService.WrapperWritetbl("MeasureTarget Layout():" + ex.Message + System.Environment.NewLine + ex.StackTrace);
			}
		}
		/// <summary>
		/// フォームロード時の初期化処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void MeasureTarget_Load( object sender, EventArgs e )
		{
			// Builds the placeholder grid, subscribes to measurement updates, then sets the target
			// button's picture and caption from the condition settings. The subscription follows
			// the grid, so no notification can arrive before the grid rows exist.
			try
			{
                // Must come first: every later update indexes grid rows 0 to 8, which only exist
                // after this call.
                InitializeTargetInformation();

				// Receives every service notification. CloseHandler and FormClosing remove the
				// same handler; removing a delegate matches on target and method, so a new
				// delegate instance works for removal.
				m_MeasurementService.ServiceNotifyEvent_MeasDataUpdate += new MeasurementServiceNotify( this.ServiceNotifyMeasurementUpdateEventHandler );

				// Re-arms data reception in case IsClosing was set before the form loaded.
				m_IsClosing = false;

                // 測定対象イメージの更新
                // MeasurementServiceのMeasurementConditionSettingから取得する
                string EquipDisplayString = string.Empty;
                // If the configured picture file is absent, the button gets no image and a wider
                // text argument (4 instead of 2) for the brand and model, because the text has the
                // whole button to itself.
                if( File.Exists( m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName ) )
				{
					Image img = Image.FromFile( m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName );
                    // The caption is the button label followed by brand and model, each passed
                    // through the service's display-string helpers sized for this button.
                    EquipDisplayString = string.Format( "{0}{1} {2}", m_MeasurementService.GetDisplayString_SingleLine( btnMeasureTarget, Resources.IDS_BTNIMAGE_EQUIP ),
                                                                m_MeasurementService.GetDisplayString_MultiLine( btnMeasureTarget, m_MeasurementService.m_ConditionSetting.rptEquip.Brand, 2 ),
                                                                m_MeasurementService.GetDisplayString_MultiLine( btnMeasureTarget, m_MeasurementService.m_ConditionSetting.rptEquip.Model, 2 ) );
                    // The picture is scaled into a 60×60 bitmap so it fits beside the caption
                    // regardless of the source size.
                    btnMeasureTarget.Image = new Bitmap( img, 60, 60 );
                    img.Dispose();
				}
				else
				{
					btnMeasureTarget.Image = null;
                    EquipDisplayString = string.Format( "{0}{1} {2}", m_MeasurementService.GetDisplayString_SingleLine( btnMeasureTarget, Resources.IDS_BTNIMAGE_EQUIP ),
                                                                m_MeasurementService.GetDisplayString_MultiLine( btnMeasureTarget, m_MeasurementService.m_ConditionSetting.rptEquip.Brand, 4 ),
                                                                m_MeasurementService.GetDisplayString_MultiLine( btnMeasureTarget, m_MeasurementService.m_ConditionSetting.rptEquip.Model, 4 ) );
				}

                // If the trimmed caption equals the bare label resource, brand and model added
                // nothing. The button then shows the label followed by "None".
                if( EquipDisplayString.Trim() != Resources.IDS_BTNIMAGE_EQUIP )
                {
                    btnMeasureTarget.Text = EquipDisplayString;
                }
                else
                {
                    btnMeasureTarget.Text = string.Format( "{0}{1} {2}", Resources.IDS_BTNIMAGE_EQUIP, "None", "" );
                }

			}
			catch (Exception ex)
			{
				m_MeasurementService.WrapperWritetbl("MeasureTarget FormLoad():" + ex.Message + System.Environment.NewLine + ex.StackTrace);
			}
		}

		/// <summary>
		/// 機器情報フォームのMeasurementServiceイベント割付情報をはずすだけ
		/// </summary>
		internal void CloseHandler()
		{
			// Lets the owner detach this form from the service without closing it. Removing a
			// handler that is not attached does nothing.
			m_MeasurementService.ServiceNotifyEvent_MeasDataUpdate -= new MeasurementServiceNotify( this.ServiceNotifyMeasurementUpdateEventHandler );
		}
		
		
		/// <summary>
		/// 機器情報フォームのクローズリクエスト
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void MeasureTarget_FormClosing( object sender, FormClosingEventArgs e )
		{
			// Outside a measurement, detaches from the service and disposes the power series.
			// During warm-up or measuring it returns without doing either, and the close itself is
			// not cancelled because e.Cancel is left unchanged.
			try
			{
				//測定中はAccessViolation回避のため何もしない
				if (m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.WARMUP ||
                    m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASURE ||
                    m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS)
				{
					return;
				}

                    // Detaching before disposal keeps later notifications from reaching a form
                    // whose controls are being torn down.
                    m_MeasurementService.ServiceNotifyEvent_MeasDataUpdate -= new MeasurementServiceNotify(this.ServiceNotifyMeasurementUpdateEventHandler);

				// Only the power series is disposed here; the overlay series are left to the chart
				// and the form.
				m_power_series_Power.Dispose();
			}
			catch ( Exception ex )
			{
				// Errors during closing are logged only, so the close continues.
				m_MeasurementService.WrapperWritetbl( "MeasureTarget FormClosing():" + ex.Message + System.Environment.NewLine + ex.StackTrace );
			}
		}

        /// <summary>
        /// 試験対象情報設定ボタンの押下処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
		private void btnMeasureTarget_Click( object sender, EventArgs e )
		{
			// The dialog edits the target information held by the service. It is modal and
			// disposed when it returns, so the refresh below always sees the edited settings.
			using ( TestTargetInfoDlg dlg = new TestTargetInfoDlg( m_MeasurementService ) )
			{
				dlg.ShowDialog( this );
			}

			// 測定対象イメージの更新 MeasurementServiceのMeasurementConditionSettingから取得する
            string EquipDisplayString = string.Empty;
            // Same picture-and-caption logic as in Load, repeated so the button shows the values
            // just entered in the dialog.
            if( File.Exists( m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName ) )
			{
				Image img = Image.FromFile( m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName );
                EquipDisplayString = string.Format( "{0}{1} {2}", m_MeasurementService.GetDisplayString_SingleLine( btnMeasureTarget, Resources.IDS_BTNIMAGE_EQUIP ),
                                                            m_MeasurementService.GetDisplayString_MultiLine( btnMeasureTarget, m_MeasurementService.m_ConditionSetting.rptEquip.Brand, 2 ),
                                                            m_MeasurementService.GetDisplayString_MultiLine( btnMeasureTarget, m_MeasurementService.m_ConditionSetting.rptEquip.Model, 2 ) );
                Image oldImage = btnMeasureTarget.Image;
                btnMeasureTarget.Image = new Bitmap( img, 60, 60 );
                img.Dispose();
                if( oldImage != null )
                {
                    oldImage.Dispose();
                }
			}
			else
			{
				btnMeasureTarget.Image = null;
                EquipDisplayString = string.Format( "{0}{1} {2}", m_MeasurementService.GetDisplayString_SingleLine( btnMeasureTarget, Resources.IDS_BTNIMAGE_EQUIP ),
                                                            m_MeasurementService.GetDisplayString_MultiLine( btnMeasureTarget, m_MeasurementService.m_ConditionSetting.rptEquip.Brand, 4 ),
                                                            m_MeasurementService.GetDisplayString_MultiLine( btnMeasureTarget, m_MeasurementService.m_ConditionSetting.rptEquip.Model, 4 ) );
			}

            if( EquipDisplayString.Trim() != Resources.IDS_BTNIMAGE_EQUIP )
            {
                btnMeasureTarget.Text = EquipDisplayString;
            }
            else
            {
                btnMeasureTarget.Text = string.Format( "{0}{1} {2}", Resources.IDS_BTNIMAGE_EQUIP, "None", "" );
            }

			// Broadcasts ChangeEquip to every subscriber. This form's own handler reacts to it
			// only with Invalidate, because it handles GetMeasuredData alone.
			MeasurementEventArgs args = new MeasurementEventArgs( EmMeasurement.NotifyInformation.ChangeEquip );
			this.m_MeasurementService.ExecuteServiceNotify( args );

			//選択セルの解除
			dgvTargetMeasValue.MultiSelect = false;
			// Clears the grid selection that the dialog's return of focus could leave behind.
			dgvTargetMeasValue.CurrentCell = null;
		}

        /// <summary>
        /// 閉じるボタン押下処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
		private void btnClose_Click( object sender, EventArgs e )
		{
            // Set first so notifications arriving during the 100 ms delay are dropped. It stays
            // true after hiding, so the form keeps ignoring data until IsClosing is reset.
            m_IsClosing = true;

            // ディレイタイマーを起動し0.1秒後にフォームを非表示
            this.timer1.Enabled = true;
            // timer1 is enabled before its interval is set. The tick can only arrive through the
            // message loop after this handler returns, so the 100 ms value is in place by then.
            this.timer1.Interval = 100;
		}

        /// <summary>
        /// ディレイタイマー満了時にフォームを非表示にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick( object sender, EventArgs e )
        {
            // Disabling first makes the timer one-shot, so the form is hidden once per Close
            // click.
            this.timer1.Enabled = false;
            // Only hides the window. The form is not closed or disposed, its event subscription
            // stays, and FormClosing does not run.
            this.Visible = false;
        }

		#endregion

		#region 加工作用のある値を返さない処理

        #region グラフズームアップボタン押下イベント
        /// <summary>
        /// グラフズームアップボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void btnGraphZoomUP_Click( object sender, EventArgs e )
        {
            // Needs at least two samples, since both the trend and the Power_MAX/Power_MIN range
            // are meaningless before that.
            if ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count <= 1 )
                return;
            // Zoom中フラグ
            m_Zoomed = true;
            // スクロールバー表示
            vScrollBar1.Visible = true;

            // All zoom state lives on the first chart area's Y axis, which BuildGraph renamed to
            // "main".
            Axis axisY = this.chartTrendData.ChartAreas[ 0 ].AxisY;

            // 表示中の波形Y軸最大値
            double dYValueMax = 0;
            // 表示中の波形Y軸最小値
            double dYValueMin = 0;
            // Takes the power maximum and minimum of the whole measurement, not of the points
            // currently visible.
            GetGraphData_MaxMin( out dYValueMax, out dYValueMin );

            // The current bounds and interval are kept so the zero-range case below can put them
            // back unchanged.
            double dOldMax = axisY.Maximum;
            double dOldMin = axisY.Minimum;
            Double dOldInterval = axisY.Interval;

            // Zooms to the measured power band, with bounds rounded by ToHalfAdjust. For example,
            // Power_MAX 1.23456 becomes 1.2346 and Power_MIN 1.2 stays 1.2.
            axisY.Maximum = ToHalfAdjust( dYValueMax, 3 );
            axisY.Minimum = ToHalfAdjust( dYValueMin, 3 );
            // One fifth of the span, rounded. For the band above, (1.2346 − 1.2) / 5 = 0.00692
            // becomes 0.0069.
            axisY.Interval = ToHalfAdjust( ( axisY.Maximum - axisY.Minimum ) / m_ydivnum, 3 );
            // The smallest allowed step is 1 % of the full range spread over 5 divisions. With a
            // full range of 130 W that is 130 × 0.01 / 5 = 0.26, so the 0.0069 step above is too
            // fine.
            if ( axisY.Interval < m_GraphArea_MaxValue * 0.01 / m_ydivnum )
            {
            // 最小間隔を常に保ち、最大値最小値は中央値を基準に幅を作る。			
            // 間隔が0かつ最大値も0のときは元に戻す
                if ( axisY.Interval != 0 || ( axisY.Interval == 0 && m_GraphArea_MaxValue != 0 ) )
                {
                    // Widens to the minimum step around the band's centre. With step 0.26, centre
                    // 1.2 + 0.0346 / 2 = 1.2173 gives a maximum of 1.2173 + 0.65 = 1.8673 and a
                    // minimum of 0.5673.
                    axisY.Interval = (double)( m_GraphArea_MaxValue * 0.01 / m_ydivnum );
                    axisY.Maximum = axisY.Minimum + (double)( axisY.Maximum - axisY.Minimum ) / 2 + axisY.Interval * m_ydivnum / 2;
                    axisY.Minimum = axisY.Maximum - axisY.Interval * m_ydivnum;
                    // If the centred window dips below zero, it is pinned to the bottom of the
                    // full range. For a centre of 0.3, the window becomes 0 to 1.3 instead of
                    // −0.35 to 0.95.
                    if ( axisY.Minimum < 0 )
                    {
                        axisY.Maximum = m_GraphArea_MinValue + axisY.Interval * m_ydivnum;
                        axisY.Minimum = m_GraphArea_MinValue;
                    }

                }
                else
                {
                    // Zero-width case: the saved bounds and interval come back, so the axis never
                    // gets a zero interval.
                    axisY.Interval = dOldInterval;
                    axisY.Maximum = dOldMax;
                    axisY.Minimum = dOldMin;
                }

            }

            // 横の点線は目盛りと同幅
            axisY.MajorGrid.Interval = axisY.Interval;
            // スクロールバーの設定
            // スクロールの最大数=目盛りの分割数+5（固定値）
            vScrollBar1.Maximum = GetScrollbarDivisionNum() + m_ydivnum;
            // スクロールバーの現在地設定
            vScrollBar1.Value = GetvScrollBarPosition_ZoomUp();
        }
        #endregion

        #region グラフズームダウンボタン押下イベント
        /// <summary>
        /// グラフズームダウンボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void btnGraphZoomDown_Click( object sender, EventArgs e )
        {
            // Same two-sample requirement as zooming in.
            if ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count <= 1 )
                return;

            // Zooming out adds one interval above and below the current window, clamped to the
            // full range. Which branch runs depends on which edge would cross its limit.
            Axis axisY = this.chartTrendData.ChartAreas[ 0 ].AxisY;
            // 最大値、最小値が範囲外になる場合は限界値に修正
            if ( axisY.Minimum - axisY.Interval < m_GraphArea_MinValue && axisY.Maximum + axisY.Interval > m_GraphArea_MaxValue )
            {
                // 最大最小値とも範囲越えの場合、最大最小を規定値にする。
                axisY.Minimum = m_GraphArea_MinValue;
                axisY.Maximum = m_GraphArea_MaxValue;
                // Zoom解除
                m_Zoomed = false;
                // スクロールバー非表示
                vScrollBar1.Visible = false;
            }
            else if ( axisY.Maximum + axisY.Interval > m_GraphArea_MaxValue )
            {
                // 最大越えの場合、最大値を規定値にして、最小値は最大値に合わせて調整する。
                axisY.Maximum = m_GraphArea_MaxValue;
                // Only the top would overflow, so the top is pinned at full scale and the window
                // grows downward by one interval.
                axisY.Minimum -= axisY.Interval;
                // Zoom中
                m_Zoomed = true;
                // スクロールバー表示
                vScrollBar1.Visible = true;

            }
            else if ( axisY.Minimum - axisY.Interval < m_GraphArea_MinValue )
            {
                // 最小越えの場合、最小値を規定値にして、最大値は最小値に合わせて調整する
                axisY.Maximum += axisY.Interval;
                // Only the bottom would overflow, so the window is pinned to the floor and grows
                // upward by one interval.
                axisY.Minimum = m_GraphArea_MinValue;
                // Zoom中
                m_Zoomed = true;
                // スクロールバー表示
                vScrollBar1.Visible = true;
            }
            else
            {
                // 両方とも規定値内なら最大値と最小値を両方とも広げる。
                axisY.Maximum += axisY.Interval;
                // Both edges have room, so the span grows by two intervals. For example,
                // 0.5673–1.8673 with step 0.26 becomes 0.3073–2.1273.
                axisY.Minimum -= axisY.Interval;
                // Zoom中
                m_Zoomed = true;
                // スクロールバー表示
                vScrollBar1.Visible = true;
            }
            // The step is recomputed from the widened span, keeping 5 divisions. For the example
            // above, 1.82 / 5 gives 0.364.
            axisY.Interval = ToHalfAdjust( ( axisY.Maximum - axisY.Minimum ) / m_ydivnum, 3 );

            // Grid spacing is kept equal to the new step.
            axisY.MajorGrid.Interval = axisY.Interval;
            // スクロールバーの設定
            // スクロールの最大数=目盛りの分割数+5（固定値）
            vScrollBar1.Maximum = GetScrollbarDivisionNum() + m_ydivnum;
            // スクロールバーの現在地設定
            vScrollBar1.Value = GetvScrollBarPosition_ZoomDown();
        }
        #endregion

		#endregion

        #region グラフ生成
        /// <summary>
        /// グラフ作成
        /// </summary>
        internal void BuildGraph()
        {
            // Resets the chart to its idle state: zoom cleared, the Y axis at the full range, and
            // only the power series attached. Called when not measuring and from outside the form.
            System.Windows.Forms.DataVisualization.Charting.DataPoint point;
            // ビルド時にはズーム状態を解除する
            m_Zoomed = false;
            //スクロールバー非表示
            vScrollBar1.Visible = false;
            //グラフ規定値
            m_GraphArea_MaxValue = GetGraphAreaMaxValue();
            m_GraphArea_MinValue = GetGraphAreaMinValue();

            #region グラフデータの構築
            // グラフデータを削除する
            chartTrendData.Series.Clear();
            chartTrendData.Series.Dispose();
            //ダミーのデータを作る
            if (m_power_series_Power.Points.Count <= 0)
            {
                initialize_series();
                point = new System.Windows.Forms.DataVisualization.Charting.DataPoint( 0, 0 );
                m_power_series_Power.Points.Add( point );

                point = new System.Windows.Forms.DataVisualization.Charting.DataPoint( 1, 0 );
                m_power_series_Power.Points.Add( point );
            }
            m_power_series_Power.ChartType		= SeriesChartType.FastLine;
            m_power_series_Power.LegendText		= "Power";
            m_power_series_Power.Color			= m_PowerLineColor;
            // Renames the designer's "ChartArea1" to "main", the area name that DispGraph assigns
            // to every series. Without the rename, series added later would reference an area that
            // does not exist.
            this.chartTrendData.ChartAreas[0].Name = "main";
            this.chartTrendData.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
            Axis axisX = this.chartTrendData.ChartAreas[0].AxisX;
            // The X bounds are the OLE Automation dates of DateTime ticks 0 and 1, the same origin
            // DispGraph uses for its X minimum, so the elapsed-time axis starts at the same place.
            axisX.Minimum = new DateTime(0).ToOADate();
            axisX.Maximum = new DateTime(1).ToOADate();

            axisX.Title = "Time(hh:mm:ss)";
            axisX.LabelAutoFitMaxFontSize = 8;

            //Y軸の最大値、最小値を定義する
            Axis axis = this.chartTrendData.ChartAreas[ 0 ].AxisY;
            // Y spans the full range from 0 to full scale. For example, a range product of 100
            // gives 130 and a "#0.000" label format.
            axis.Maximum = GetGraphAreaMaxValue();
            axis.Minimum = GetGraphAreaMinValue();
            axis.LabelStyle.Format = GetYLabelStyleFormat( axis.Maximum );
            // Five equal divisions of the full range, such as 130 / 5 = 26.
            axis.Interval = ToHalfAdjust( ( axis.Maximum - axis.Minimum ) / m_ydivnum, 3 );
            axis.MajorGrid.Interval = axis.Interval;
            axis.Title = "Power[W]";
            axis.TextOrientation = TextOrientation.Rotated270;
            axis.TitleAlignment = StringAlignment.Center;
            // FixedCount keeps the axis from choosing its own label count, so the explicit
            // Interval decides the grid.
            axis.IntervalAutoMode = IntervalAutoMode.FixedCount;
            axis.LabelAutoFitMaxFontSize = 8;
            // The chart's built-in zoom is off; zooming only happens through the two buttons and
            // the scroll bar.
            axis.ScaleView.Zoomable = false;
            // Only the power series is attached here. The overlays are attached by DispGraph once
            // they have points.
            this.chartTrendData.Series.Add( m_power_series_Power );
            #endregion

        }
        #endregion

		#region 試験対象情報の初期化
		/// <summary>
		/// 試験対象情報の初期化
		/// </summary>
		internal void InitializeTargetInformation()
		{
			// Rebuilds the nine grid rows in a fixed order: power, uncertainty, average power,
			// energy, apparent power, RMS current, peak current, crest factor and power factor.
			// Every other method indexes these rows by number, so the order is a contract. The
			// placeholders contain "---", which the colouring reads as "not measured".
			dgvTargetMeasValue.Rows.Clear();
			dgvTargetMeasValue.Rows.Add();

            // 初期値を設定する
            int iRow = 0;
            // Row 0: power. Each row fills the value, max and min cells by column name, so the
            // column display order set in the designer does not matter.
            dgvTargetMeasValue.Rows[iRow].HeaderCell.Value = Resources.IDS_POWER;
            DataGridViewTextBoxCell cellColmnValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells[ "colmnValue" ];
            cellColmnValue.Value = "---W";
            cellColmnValue.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewTextBoxCell cellColmnMaxValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells[ "colmnMaxValue" ];
            cellColmnMaxValue.Value = "---W";
            cellColmnMaxValue.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewTextBoxCell cellColmnMinValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells[ "colmnMinValue" ];
            cellColmnMinValue.Value = "---W";
            cellColmnMinValue.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvTargetMeasValue.Rows.Add();
            iRow = 1;
            // Row 1 holds the uncertainty with a two-line header. When the grid has a default
            // font, the header uses it at 8 points so both lines fit.
            dgvTargetMeasValue.Rows[iRow].HeaderCell.Value = Resources.IDS_UNCERTAINTY1 + Environment.NewLine + Resources.IDS_UNCERTAINTY2;
            if ( dgvTargetMeasValue.DefaultCellStyle.Font != null )
            {
                Font rowHeaderFont = new Font( dgvTargetMeasValue.DefaultCellStyle.Font.Name, 8f );
                dgvTargetMeasValue.Rows[iRow].HeaderCell.Style.Font = rowHeaderFont;
            }
            DataGridViewTextBoxCell cellColmnValue_U = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_U.Value = "---W";
            cellColmnValue_U.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // In row 1 the max column holds the permitted uncertainty rather than a maximum.
            DataGridViewTextBoxCell cellColmnMaxValue_Upermitted = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_Upermitted.Value = "---W";
            cellColmnMaxValue_Upermitted.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMinValue_Notitle = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            // The min column of the uncertainty row has no meaning and keeps "---" permanently.
            cellColmnMinValue_Notitle.Value = "---";
            cellColmnMinValue_Notitle.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvTargetMeasValue.Rows.Add();
            iRow = 2;
            // Row 2: average power. Only the value column is used; max and min stay "---".
            dgvTargetMeasValue.Rows[iRow].HeaderCell.Value = Resources.IDS_POWER_AVE;
            DataGridViewTextBoxCell cellColmnValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_PowerAverage.Value = "---W";
            cellColmnValue_PowerAverage.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMaxValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_PowerAverage.Value = "---";
            cellColmnMaxValue_PowerAverage.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMinValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_PowerAverage.Value = "---";
            cellColmnMinValue_PowerAverage.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvTargetMeasValue.Rows.Add();
            iRow = 3;
            // Row 3: accumulated energy in Wh. Only the value column is used.
            dgvTargetMeasValue.Rows[iRow].HeaderCell.Value = Resources.IDS_POWER_ACC;
            DataGridViewTextBoxCell cellColmnValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_TotalPower.Value = "---Wh";
            cellColmnValue_TotalPower.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMaxValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_TotalPower.Value = "---";
            cellColmnMaxValue_TotalPower.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMinValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_TotalPower.Value = "---";
            cellColmnMinValue_TotalPower.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvTargetMeasValue.Rows.Add();
            iRow = 4;
            // Row 4: apparent power in VA, with current, max and min.
            dgvTargetMeasValue.Rows[iRow].HeaderCell.Value = Resources.IDS_POWER_APPARENT;
            DataGridViewTextBoxCell cellColmnValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_VA.Value = "---VA";
            cellColmnValue_VA.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMaxValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_VA.Value = "---VA";
            cellColmnMaxValue_VA.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMinValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_VA.Value = "---VA";
            cellColmnMinValue_VA.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvTargetMeasValue.Rows.Add();
            iRow = 5;
            // Row 5: RMS value. Its placeholders have no unit, because the unit comes with the
            // measured string later.
            dgvTargetMeasValue.Rows[iRow].HeaderCell.Value = Resources.IDS_RMS_VALUE;
            DataGridViewTextBoxCell cellColmnValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_Irms.Value = "---";
            cellColmnValue_Irms.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMaxValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_Irms.Value = "---";
            cellColmnMaxValue_Irms.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMinValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_Irms.Value = "---";
            cellColmnMinValue_Irms.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvTargetMeasValue.Rows.Add();
            iRow = 6;
            // Row 6: peak value, laid out like row 5.
            dgvTargetMeasValue.Rows[iRow].HeaderCell.Value = Resources.IDS_PEAK_VALUE;
            DataGridViewTextBoxCell cellColmnValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_Ipeak.Value = "---";
            cellColmnValue_Ipeak.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMaxValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_Ipeak.Value = "---";
            cellColmnMaxValue_Ipeak.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMinValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_Ipeak.Value = "---";
            cellColmnMinValue_Ipeak.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvTargetMeasValue.Rows.Add();
            iRow = 7;

            // Row 7: crest factor, a ratio shown without a unit.
            dgvTargetMeasValue.Rows[iRow].HeaderCell.Value = Resources.IDS_CF_I;
            DataGridViewTextBoxCell cellColmnValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_CfI.Value = "---";
            cellColmnValue_CfI.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMaxValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_CfI.Value = "---";
            cellColmnMaxValue_CfI.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMinValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_CfI.Value = "---";
            cellColmnMinValue_CfI.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvTargetMeasValue.Rows.Add();
            iRow = 8;
            // Row 8: power factor. Its measured text later gets a (LEAD) or (LAG) prefix from
            // GetRealPowerFactorPhase.
            dgvTargetMeasValue.Rows[iRow].HeaderCell.Value = Resources.IDS_PF;
            DataGridViewTextBoxCell cellColmnValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_Pf.Value = "---";
            cellColmnValue_Pf.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMaxValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_Pf.Value = "---";
            cellColmnMaxValue_Pf.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewTextBoxCell cellColmnMinValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_Pf.Value = "---";
            cellColmnMinValue_Pf.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // 行ヘッダと列の幅を調整する
            dgvTargetMeasValue.AutoResizeRowHeadersWidth( DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders );
            dgvTargetMeasValue.Columns[ "colmnValue" ].Width = 94;
            dgvTargetMeasValue.Columns[ "colmnMaxValue" ].Width = 93;
            dgvTargetMeasValue.Columns[ "colmnMinValue" ].Width = 93;
            dgvTargetMeasValue.RowHeadersWidth = 161;
            dgvTargetMeasValue.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // 測定が開始されておらず、測定シーケンスが[ウォームアップ][測定中][測定解析実施中]でなければ
            // グラフの表示も初期表示状態にしておく
            if ( false == m_MeasurementService.TestStartFlag &&
                 EmMeasurement.STS_EXAMINATION.WARMUP != m_MeasurementService.StatusExamination &&
                 EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS != m_MeasurementService.StatusExamination &&
                 EmMeasurement.STS_EXAMINATION.MEASURE != m_MeasurementService.StatusExamination )
            {
			    BuildGraph();
            }
			// Turns every placeholder cell grey, since all texts now contain "---".
			OverRangeErrorProc();
		}

		#region 試験対象情報の更新(Chart内)
		/// <summary>
		/// 試験対象情報の更新
		/// </summary>
		private void UpdateTargetInformation()
		{
            // Fills the grid from the live data set. Each row is written only when its item exists
            // in m_TestTargetData, so an absent item keeps its previous text.
            if( m_Iec62301Data != null )
            {
                EvnoVia.MeasDataForIEC62301 iec62301DispData = m_Iec62301Data;
                // Range index 0 and the trailing 0 are passed to every GetMeasValueString and
                // GetMeasValue call, so all cells read the same slot of each measurement item.
                int iRangeNum = 0;
                int iRow = 0;
                if( iec62301DispData.m_TestTargetData.m_Power != null )
                {
                    iRow = 0;
                    DataGridViewTextBoxCell cellColmnValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells[ "colmnValue" ];
                    // The second argument selects the actual value here and, cast from
                    // MeasItemState, the MAX and MIN values for the other two cells. The trailing
                    // true is passed unchanged to the item's formatter.
                    cellColmnValue.Value = iec62301DispData.m_TestTargetData.m_Power.GetMeasValueString( iRangeNum, (int)MeasValStat.ActualValue, 0, true );
                    DataGridViewTextBoxCell cellColmnMaxValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
                    cellColmnMaxValue.Value = iec62301DispData.m_TestTargetData.m_Power.GetMeasValueString( iRangeNum, (int)MeasItemState.MAX, 0, true );
                    DataGridViewTextBoxCell cellColmnMinValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
                    cellColmnMinValue.Value = iec62301DispData.m_TestTargetData.m_Power.GetMeasValueString( iRangeNum, (int)MeasItemState.MIN, 0, true );
                }

                iRow = 1;
                DataGridViewTextBoxCell cellColmnValue_U = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
                // Uncertainty is formatted with the invariant culture to three decimals plus W.
                // For example, 0.01234 shows as "0.012W" whatever the Windows locale.
                cellColmnValue_U.Value = string.Format( CultureInfo.InvariantCulture, "{0:f3}{1}", iec62301DispData.m_UncertaintyData.Ue, "W" );
                cellColmnValue_U.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                DataGridViewTextBoxCell cellColmnMaxValue_Upermitted = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
                // The max column shows the permitted uncertainty, matching the layout from
                // InitializeTargetInformation.
                cellColmnMaxValue_Upermitted.Value = string.Format( CultureInfo.InvariantCulture, "{0:f3}{1}", iec62301DispData.m_UncertaintyData.Upermitted, "W" );
                cellColmnMaxValue_Upermitted.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                DataGridViewTextBoxCell cellColmnMinValue_Notitle = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
                cellColmnMinValue_Notitle.Value = "---";
                cellColmnMinValue_Notitle.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 平均電力値は算出されるまで表示しない
                iRow = 2;
                DataGridViewTextBoxCell cellColmnValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
                // Average power comes from the service, not the live data set, and shows a
                // placeholder until the service has a positive value. An exactly zero average
                // therefore also appears as "---W".
                if ( m_MeasurementService.MeasurementInformationList.PowerAverage <= 0 )
                {
                    cellColmnValue_PowerAverage.Value = "---W";
                }
                else
                {
                    cellColmnValue_PowerAverage.Value = string.Format( "{0:f3}{1}", m_MeasurementService.MeasurementInformationList.PowerAverage, m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString );
                }
                DataGridViewTextBoxCell cellColmnMaxValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
                cellColmnMaxValue_PowerAverage.Value = "---";
                DataGridViewTextBoxCell cellColmnMinValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
                cellColmnMinValue_PowerAverage.Value = "---";

                EvnoVia.CMeasItem iec62301DispWh = iec62301DispData.m_TestTargetData.m_Wh;
                iRow = 3;
                DataGridViewTextBoxCell cellColmnValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells[ "colmnValue" ];
                // Energy source order: the service's IntegPower when positive, else the device's
                // Wh reading when positive, else the placeholder. A reading of 0.000 Wh is
                // therefore shown as "---Wh".
                if ( m_MeasurementService.MeasurementInformationList.IntegPower <= 0 )
                {
                    if ( iec62301DispWh == null || iec62301DispWh.GetMeasValue( iRangeNum, (int)MeasValStat.ActualValue, 0 ) <= 0 )
                    {
                        cellColmnValue_TotalPower.Value = "---Wh";
                    }
                    else
                    {
                        cellColmnValue_TotalPower.Value = iec62301DispWh.GetMeasValueString( iRangeNum, (int)MeasValStat.ActualValue, 0, true );
                    }
                }
                else
                {
                    cellColmnValue_TotalPower.Value = string.Format( "{0:f3}{1}", m_MeasurementService.MeasurementInformationList.IntegPower, m_MeasurementService.MeasurementInformationList.IntegPower_UnitString );
                }
                DataGridViewTextBoxCell cellColmnMaxValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
                cellColmnMaxValue_TotalPower.Value = "---";
                DataGridViewTextBoxCell cellColmnMinValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
                cellColmnMinValue_TotalPower.Value = "---";

                // Apparent power follows the same value/MAX/MIN pattern as power.
                if( iec62301DispData.m_TestTargetData.m_VA != null )
                {
                    iRow = 4;
                    DataGridViewTextBoxCell cellColmnValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
                    cellColmnValue_VA.Value = iec62301DispData.m_TestTargetData.m_VA.GetMeasValueString( iRangeNum, (int)MeasValStat.ActualValue, 0, true );
                    DataGridViewTextBoxCell cellColmnMaxValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
                    cellColmnMaxValue_VA.Value = iec62301DispData.m_TestTargetData.m_VA.GetMeasValueString( iRangeNum, (int)MeasItemState.MAX, 0, true );
                    DataGridViewTextBoxCell cellColmnMinValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
                    cellColmnMinValue_VA.Value = iec62301DispData.m_TestTargetData.m_VA.GetMeasValueString( iRangeNum, (int)MeasItemState.MIN, 0, true );

                }

                if( iec62301DispData.m_TestTargetData.m_Irms != null )
                {
                    iRow = 5;
                    DataGridViewTextBoxCell cellColmnValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
                    cellColmnValue_Irms.Value = iec62301DispData.m_TestTargetData.m_Irms.GetMeasValueString( iRangeNum, (int)MeasValStat.ActualValue, 0, true );
                    DataGridViewTextBoxCell cellColmnMaxValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
                    cellColmnMaxValue_Irms.Value = iec62301DispData.m_TestTargetData.m_Irms.GetMeasValueString( iRangeNum, (int)MeasItemState.MAX, 0, true );
                    DataGridViewTextBoxCell cellColmnMinValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
                    cellColmnMinValue_Irms.Value = iec62301DispData.m_TestTargetData.m_Irms.GetMeasValueString( iRangeNum, (int)MeasItemState.MIN, 0, true );
                }

                if( iec62301DispData.m_TestTargetData.m_Ipk != null )
                {
                    iRow = 6;
                    DataGridViewTextBoxCell cellColmnValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
                    cellColmnValue_Ipeak.Value = iec62301DispData.m_TestTargetData.m_Ipk.GetMeasValueString( iRangeNum, (int)MeasValStat.ActualValue, 0, true );
                    DataGridViewTextBoxCell cellColmnMaxValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
                    cellColmnMaxValue_Ipeak.Value = iec62301DispData.m_TestTargetData.m_Ipk.GetMeasValueString( iRangeNum, (int)MeasItemState.MAX, 0, true );
                    DataGridViewTextBoxCell cellColmnMinValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
                    cellColmnMinValue_Ipeak.Value = iec62301DispData.m_TestTargetData.m_Ipk.GetMeasValueString( iRangeNum, (int)MeasItemState.MIN, 0, true );
                }

                if( iec62301DispData.m_TestTargetData.m_CfI != null )
                {
                    iRow = 7;
                    DataGridViewTextBoxCell cellColmnValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
                    cellColmnValue_CfI.Value = iec62301DispData.m_TestTargetData.m_CfI.GetMeasValueString( iRangeNum, (int)MeasValStat.ActualValue, 0, true );
                    DataGridViewTextBoxCell cellColmnMaxValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
                    cellColmnMaxValue_CfI.Value = iec62301DispData.m_TestTargetData.m_CfI.GetMeasValueString( iRangeNum, (int)MeasItemState.MAX, 0, true );
                    DataGridViewTextBoxCell cellColmnMinValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
                    cellColmnMinValue_CfI.Value = iec62301DispData.m_TestTargetData.m_CfI.GetMeasValueString( iRangeNum, (int)MeasItemState.MIN, 0, true );
                }

                // Power factor goes through GetRealPowerFactorPhase, so the sign becomes a
                // (LEAD)/(LAG) prefix and the digits always use a dot as decimal separator.
                if( iec62301DispData.m_TestTargetData.m_Pf != null )
                {
                    iRow = 8;

                    // 符号付Pf表示
                    bool force_invariant_culture = true;
                    DataGridViewTextBoxCell cellColmnValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
                    // The numeric value is read with GetMeasValue rather than the item's own
                    // string, because the sign has to be inspected before formatting.
                    cellColmnValue_Pf.Value = GetRealPowerFactorPhase(iec62301DispData.m_TestTargetData.m_Pf.GetMeasValue(iRangeNum, (int)MeasValStat.ActualValue, 0), force_invariant_culture);
                    DataGridViewTextBoxCell cellColmnMaxValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
                    cellColmnMaxValue_Pf.Value = GetRealPowerFactorPhase(iec62301DispData.m_TestTargetData.m_Pf.GetMeasValue(iRangeNum, (int)MeasItemState.MAX, 0), force_invariant_culture);
                    DataGridViewTextBoxCell cellColmnMinValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
                    cellColmnMinValue_Pf.Value = GetRealPowerFactorPhase(iec62301DispData.m_TestTargetData.m_Pf.GetMeasValue(iRangeNum, (int)MeasItemState.MIN, 0), force_invariant_culture);
                }

                // Colours derive from the new texts, so recolouring must follow the text updates;
                // a red "o.r" cell reverts to white once a normal value replaces it.
                OverRangeErrorProc();
            }
           
		}
        #endregion

		/// <summary>
		/// 力率の正負を判断し、(LEAD)/(LAG)付きで文字列化する
		/// </summary>
		/// <param name="dRealPowerFactor">力率</param>
		/// <param name="force_invariant_culture">InvariantCultureで書式化する場合はtrue</param>
		/// <returns></returns>
		/// <remarks></remarks>
		private string GetRealPowerFactorPhase(double dRealPowerFactor, bool force_invariant_culture = false)
		{
			//負の力率は(LEAD)、それ以外は(LAG)で表現する
			string buf = dRealPowerFactor < 0 ? "(LEAD)" : "(LAG)";
			// A negative factor becomes "(LEAD)" and anything else, zero included, becomes
			// "(LAG)". Only the magnitude is printed. For example, −0.5 gives "(LEAD)0.500" and
			// 0.87654 gives "(LAG)0.877".
			dRealPowerFactor = System.Math.Abs(dRealPowerFactor);

			// With the flag false, the current culture applies, so a comma-decimal locale prints
			// "(LAG)0,877"; every caller in this form passes true.
			var cc = force_invariant_culture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;

			string strRealPowerFactor = string.Format(cc, "{0:f3}", dRealPowerFactor);


			buf = buf + strRealPowerFactor;
			return buf;
		}

        /// <summary>
        /// 測定現在値の通知イベントを受け取る
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="ea">イベント引数</param>
        public void ServiceNotifyMeasurementUpdateEventHandler( object sender, MeasurementEventArgs ea )
        {
			// May run on the service's thread. Only GetMeasuredData updates the form; it stores
			// the data and then redraws on the UI thread. Every notification, of any kind, ends
			// with Invalidate.
			try
			{
				// Other notification kinds, such as the ChangeEquip sent by this form, skip
				// straight to Invalidate.
				if (EmMeasurement.NotifyInformation.GetMeasuredData == ea.NotifyInfo)
				{
                    // A hidden or closing form drops the data without storing it, so showing the
                    // window again shows the data from the last accepted notification until the
                    // next one arrives.
                    if (false == this.Visible || IsClosing) { return; }
					// Both fields are written before the display update, so SetDisplayData reads
					// one consistent event's data.
					m_Iec62301Data = ea.m_Iec62301Data;
					m_ExamInformation = ea.m_ExamInformation;

                    // UIスレッドで表示を更新する
					if (this.InvokeRequired)
					{
						// Invoke blocks the notifying thread until the grid and chart update
						// finishes on the UI thread, so a slow redraw delays the service's caller.
						this.Invoke(new MyDelegateSetDisplay(this.SetDisplayData));
					}
					else
					{
						SetDisplayData();
					}
				}
				// Requests a repaint for every notification, including the ones dropped above.
				this.BeginInvoke(new MethodInvoker(this.Invalidate));
			}
			catch (System.ObjectDisposedException ex)
			{
				// A disposed form still subscribed to the service raises ObjectDisposedException
				// here; it is only logged, so the service keeps running.
				m_MeasurementService.WrapperWritetbl("MeasureTarget ServiceNotifyMeasurementUpdate() odex:" + ex.Message + System.Environment.NewLine + ex.StackTrace);
			}
			catch (Exception ex)
			{
				// Any other failure shows a message box and is logged. Because the handler runs
				// once per notification, a repeating failure raises repeated dialogs.
				MessageBox.Show(ex.Message);
				m_MeasurementService.WrapperWritetbl("MeasureTarget ServiceNotifyMeasurementUpdate() ex:" + ex.Message + System.Environment.NewLine + ex.StackTrace);
			}

            
		}
		#endregion

        #region SetDisplayData()
        /// <summary>
        /// UI-thread target of the live update. The grid is refreshed on every notification, but
        /// the chart only during warm-up or measuring, which is the opposite of the
        /// Shown/Activated/Layout guards.
        /// </summary>
        internal void SetDisplayData()
		{
			// Grid first: DispGraph can return early when throttled, but the grid should always
			// show the newest values.
			UpdateTargetInformation();

			if (m_MeasurementService.StatusExamination == global::PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION.WARMUP ||
                m_MeasurementService.StatusExamination == global::PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS ||
                m_MeasurementService.StatusExamination == global::PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION.MEASURE)
			{
				DispGraph();
			}
		}
        #endregion

        /// <summary>
        /// グラフの更新が可能かチェック
        /// </summary>
        /// <returns></returns>
        private bool IsDispGraph()
        {
        #region 処理概要
        //測定点数により、以下の間隔でグラフへの折れ線追加を実施する。
        //測定点数が多い場合、グラフへの折れ線追加処理に時間が掛かるため、追加処理の間引きを実施する。
        //10,000点以下:間引き無し /10,001 ～ 100,000点:最低間隔1秒 /100,001 ～ 1,000,000点:最低10秒  /1,000,001点以上:最低1分
        #endregion

            long lTimeSamplingMsec = 0;
            // Throttles chart updates by sample count: up to 10,000 samples every call may redraw;
            // above that a redraw needs 1 s, above 100,000 samples 10 s, and above 1,000,000
            // samples 60 s since the last allowed redraw. A redraw rescans every sample, so its
            // cost grows with the count.
            int iPointTotal = 0;

            // サンプリングレートの確認ができない場合は処理不可
            if( !NumStringUtility.TryParseLongByInvariantCulture( m_MeasurementService.MeasurementInformationList.SamplingRate, out lTimeSamplingMsec, NumberStyles.Integer ) )
            {
                // 処理不可を返す
                return false;
            }
            // 現在の測定点数
            iPointTotal = m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count;

            // DateTime ticks are 100 ns, so 600,000,000 ticks is 60 s. For example, with 1,200,000
            // samples and the last redraw 45 s ago, the check fails and the chart waits.
            if( 1000000 < iPointTotal )
            {
                // 100万超過なら前回の描画時間+ 1分の時間を越えていれば更新可能
                if( ( DateTime.Now.Ticks - DispGraphTime.Ticks ) > ( 600000000 * 1 ) )
                {
                    // The stamp is taken only when a throttled redraw is granted. Below 10,001
                    // samples it is never updated, so the first check after crossing 10,000 passes
                    // at once.
                    DispGraphTime = DateTime.Now;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if( 100000 < iPointTotal )
            {
                // 10万超過なら前回の描画時間+ 10秒の時間を越えていれば更新可能
                if( ( DateTime.Now.Ticks - DispGraphTime.Ticks ) > ( 100000000 * 1 ) )
                {
                    DispGraphTime = DateTime.Now;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if( 10000 < iPointTotal )
            {
                // 1万超過なら前回の描画時間+ 1秒の時間を越えていれば更新可能
                if( ( DateTime.Now.Ticks - DispGraphTime.Ticks ) > ( 10000000 * 1 ) )
                {
                    DispGraphTime = DateTime.Now;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if( iPointTotal <= 10000 )
            {
                // 総点数チェック
                return true;
            }

            // 更新しないということでFalseを返す
            return false;
        }

        #region グラフデータの更新１（リアルタイム）

        /// <summary>
        /// グラフデータ初期化
        /// 試験対象情報グラフ更新１（リアルタイム測定）
        /// </summary>
        /// <returns></returns>
        private Series DispGraph()
        {
            // Start time for the stage timings and for the slow-redraw log at the end.
            DateTime fr = System.DateTime.Now;
            // グラフ更新存否確認
            // 下記登録アルゴリズムに時間が掛かるので高速化のため処理時間指定で間引き対応
            if( false == IsDispGraph() ) { return null; }

            long lMsec = 0;
            // With one sample or none, there is nothing to draw a line through, so the current
            // series is returned unchanged.
            if ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count <= 1 )
                return m_power_series_Power;

            // Once the last sample is a full day old, drawing moves to DispGraph_OverOneDay, which
            // uses a numeric X scale.
            if ( IsMeasurementTimeOverOneDay() )
            {
                return DispGraph_OverOneDay();
            }

            // グラフのデータをリロードするため
            // グラフのデータを削除する
            chartTrendData.Series.Clear();
            chartTrendData.Series.Dispose();
            //変化点系列
            m_power_series_Power.ChartType = SeriesChartType.FastLine;
            m_power_series_Power.LegendText = "Power";
            m_power_series_Power.Color = m_PowerLineColor;
            // DateTime X values let the "HH:mm:ss" label format show the elapsed time.
            m_power_series_Power.XValueType = ChartValueType.DateTime;
            // Must match the name BuildGraph gave the chart area, or the series cannot be drawn.
            m_power_series_Power.ChartArea = "main";
            m_power_series_Power.SmartLabelStyle.Enabled = true;


            int iRangeOverDays = 0;

            // X値は経過日数と1日未満の時刻の和で表す
            DateTime dati = System.DateTime.Now;
            m_strUpdateMeasValueProctime[0] = "グラフの初期化";
            m_UpdateMeasValueProctime[0] = new TimeSpan( dati.Ticks - fr.Ticks );

            if( null != m_MeasurementService )
            {
                if ( null != m_MeasurementService.MeasurementInformationList )
                {
                    if ( null != m_MeasurementService.MeasurementInformationList.MeasurementInformationList )
                    {

                        lMsec = 0;
                        DataPoint point;
                        TimeSpan latesttime;
                        DateTime nowtime;
                        // The append cursor lives on the service as m_latesttime. It is honoured
                        // only while the series already has points; an empty series starts from
                        // zero and replays every sample.
                        if ( 0 < m_power_series_Power.Points.Count )
                        {
                            point = m_power_series_Power.Points[m_power_series_Power.Points.Count - 1];
                            latesttime = m_MeasurementService.m_latesttime;
                        }
                        else

                        {
                            latesttime = new TimeSpan( 0 );
                        }
                        // Every call walks the whole sample list but appends only samples later
                        // than the cursor. ExamPasttime is in milliseconds and × 10000 turns it
                        // into ticks for the comparison.
                        for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                        {
                            // 前回追加済みの時刻より後の点だけを追加する
                            if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime &&
                                 latesttime.Ticks < m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 )
                            {
                                // Splits the elapsed time into whole days and a remainder. For
                                // example, 3,723,000 ms is 37,230,000,000 ticks, 0 days, so the
                                // point's time is 01:02:03 and its X value is that DateTime's OLE
                                // Automation date.
                                iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                                if (0 <iRangeOverDays)
                                {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                                }
                                else
                                {
                                    nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 ));
                                }
                                // X is the whole-day count plus the OLE Automation date of the
                                // remaining time, and Y is the sample's power.
                                point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].Power );
                                m_power_series_Power.Points.Add( point );
                            }
                }

                        // 最後に追加した時刻を保持する
                        if ( 0 < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count )
                        {
                            // Moves the cursor to the last sample after the loop, so the next
                            // redraw starts after it even if that sample was already drawn.
                            m_MeasurementService.m_latesttime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 );
                        }

                        dati = System.DateTime.Now;
                        m_strUpdateMeasValueProctime[1] = "グラフデータ作成：電力値";
                        // Stage 1 time excludes stage 0; each later stage subtracts all earlier
                        // ones in the same way.
                        m_UpdateMeasValueProctime[1] = new TimeSpan( dati.Ticks - fr.Ticks - m_UpdateMeasValueProctime[0].Ticks );

                        #region GetUpdateGraphData();
                        //線形回帰の傾きは判定時間経過後に表示する。
                        if ( ( 0 == m_MeasurementService.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE ) && m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled &&
                        ( m_MeasurementService.MeasurementInformationList.ExamPasttime >= global::PW_PowerMeasurementSoftware.Entity.CONST.MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_LR * 60 * 1000 ) )
                        {
                            // Overlays are cleared and rebuilt on each qualifying redraw, unlike
                            // the incrementally grown power series.
                            power_series_Slope.Points.Clear();
                            power_series_Slope.ChartType = SeriesChartType.FastLine;
                            power_series_Slope.LegendText = "Slope";
                            power_series_Slope.Color = m_SlopeLineColor;
                            power_series_Slope.XValueType = ChartValueType.DateTime;
                            power_series_Slope.ChartArea = "main";
                            // Finds the first sample with a non-negative time; the break below
                            // keeps only that one as the line's start.
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                                    if (0 < iRangeOverDays)
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                                    }
                                    else
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 ));
                                    }
                                    // The line's value is dSlope × elapsed milliseconds +
                                    // dIntercept, so the slope is per millisecond. For example,
                                    // slope 1e-7, intercept 0.5 and 3,600,000 ms give 0.86 W.
                                    point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), m_MeasurementService.TrendGraphData.dSlope * m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime + m_MeasurementService.TrendGraphData.dIntercept );
                                    power_series_Slope.Points.Add( point );
                                    break;
                                }
                            }

                            // The end point uses the last sample, so the straight regression line
                            // spans the whole measured time.
                            iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                            if (0 < iRangeOverDays) //データが1日以上になる場合
                            {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                            }
                            else //データが1日未満の場合
                            {
                                nowtime = new DateTime( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 );
                            }
                            point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), m_MeasurementService.TrendGraphData.dSlope * m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime + m_MeasurementService.TrendGraphData.dIntercept );
                            power_series_Slope.Points.Add( point );
                        }
                        dati = System.DateTime.Now;
                        m_strUpdateMeasValueProctime[2] = "グラフデータ作成：線形回帰の傾き";
                        m_UpdateMeasValueProctime[2] = new TimeSpan( dati.Ticks - fr.Ticks - m_UpdateMeasValueProctime[1].Ticks - m_UpdateMeasValueProctime[0].Ticks );
                        //累加平均と測定データの±0.2％は判定時間経過後に表示する。
                        if ( ( 0 == m_MeasurementService.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE ) && m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled &&
                             ( m_MeasurementService.MeasurementInformationList.ExamPasttime >= global::PW_PowerMeasurementSoftware.Entity.CONST.MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_CA * 60 * 1000 ) )
                        {
                            power_series_PowerAverage_Upper.Points.Clear();
                            power_series_PowerAverage_Upper.ChartType = SeriesChartType.FastLine;
                            power_series_PowerAverage_Upper.LegendText = "PowerAverage_Upper";
                            power_series_PowerAverage_Upper.Color = m_AvePowerUpperLineColor;
                            power_series_PowerAverage_Upper.XValueType = ChartValueType.DateTime;
                            power_series_PowerAverage_Upper.ChartArea = "main";
                            // Each of these overlays is a flat line from the first to the last
                            // sample time at a single value taken from TrendGraphData.
                            double dPowerAverage = m_MeasurementService.TrendGraphData.dPowerAverage_UpperLimit;
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                                    if (0 < iRangeOverDays)
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                                    }
                                    else
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 ));
                                    }
                                    point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), dPowerAverage );
                                    power_series_PowerAverage_Upper.Points.Add( point );
                                    break;
                                }
                            }
                            iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                            if (0 < iRangeOverDays)
                            {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                            }
                            else
                            {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 ));
                            }
                            point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), dPowerAverage );
                            power_series_PowerAverage_Upper.Points.Add( point );

                            power_series_PowerAverage_Lower.Points.Clear();
                            power_series_PowerAverage_Lower.ChartType = SeriesChartType.FastLine;
                            power_series_PowerAverage_Lower.LegendText = "PowerAverage_Lower";
                            power_series_PowerAverage_Lower.Color = m_AvePowerLowerLineColor;
                            power_series_PowerAverage_Lower.XValueType = ChartValueType.DateTime;
                            power_series_PowerAverage_Lower.ChartArea = "main";
                            // The lower limit reuses the same local variable after the upper line
                            // is finished.
                            dPowerAverage = m_MeasurementService.TrendGraphData.dPowerAverage_LowerLimit;
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                                    if (0 < iRangeOverDays)
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                                    }
                                    else
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 ));
                                    }
                                    point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), dPowerAverage );
                                    power_series_PowerAverage_Lower.Points.Add( point );
                                    break;
                                }
                            }
                            iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                            if (0 < iRangeOverDays)
                            {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                            }
                            else
                            {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 ));
                            }
                            point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), dPowerAverage );
                            power_series_PowerAverage_Lower.Points.Add( point );

                            power_series_CumulativeAverage_MAX.Points.Clear();
                            power_series_CumulativeAverage_MAX.ChartType = SeriesChartType.FastLine;
                            power_series_CumulativeAverage_MAX.LegendText = "CumulativeAverage_MAX";
                            power_series_CumulativeAverage_MAX.Color = m_CumulativeAveMAXLineColor;
                            power_series_CumulativeAverage_MAX.XValueType = ChartValueType.DateTime;
                            power_series_CumulativeAverage_MAX.ChartArea = "main";
                            // Flat line at the cumulative-average maximum, built with the same
                            // first-and-last-point pattern.
                            double dcumulativeave_MAX = m_MeasurementService.TrendGraphData.dcumulativeave_MAX;
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                                    if (0 < iRangeOverDays)
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                                    }
                                    else
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 ));
                                    }
                                    point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), dcumulativeave_MAX );
                                    power_series_CumulativeAverage_MAX.Points.Add( point );
                                    break;
                                }
                            }
                            iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                            if (0 < iRangeOverDays)
                            {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                            }
                            else
                            {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 ));
                            }
                            point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), dcumulativeave_MAX );
                            power_series_CumulativeAverage_MAX.Points.Add( point );

                            power_series_CumulativeAverage_MIN.Points.Clear();
                            power_series_CumulativeAverage_MIN.ChartType = SeriesChartType.FastLine;
                            power_series_CumulativeAverage_MIN.LegendText = "CumulativeAverage_MIN";
                            power_series_CumulativeAverage_MIN.Color = m_CumulativeAveMINLineColor;
                            power_series_CumulativeAverage_MIN.XValueType = ChartValueType.DateTime;
                            power_series_CumulativeAverage_MIN.ChartArea = "main";
                            // Flat line at the cumulative-average minimum, the last of the four
                            // overlays.
                            double dcumulativeave_MIN = m_MeasurementService.TrendGraphData.dcumulativeave_MIN;
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                                    if (0 < iRangeOverDays)
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                                    }
                                    else
                                    {
                                        nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 ));
                                    }
                                    point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), dcumulativeave_MIN );
                                    power_series_CumulativeAverage_MIN.Points.Add( point );
                                    break;
                                }
                            }
                            iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                            if (0 < iRangeOverDays)
                            {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                            }
                            else
                            {
                                nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 ));
                            }
                            point = new DataPoint( (int)iRangeOverDays + nowtime.ToOADate(), dcumulativeave_MIN );
                            power_series_CumulativeAverage_MIN.Points.Add( point );
                        }
                        #endregion
                        dati = System.DateTime.Now;
                        m_strUpdateMeasValueProctime[3] = "グラフデータ作成：累加平均と測定データの±0.2％";
                        m_UpdateMeasValueProctime[3] = new TimeSpan( dati.Ticks - fr.Ticks - m_UpdateMeasValueProctime[2].Ticks - m_UpdateMeasValueProctime[1].Ticks - m_UpdateMeasValueProctime[0].Ticks );

                        #region グラフ描画の設定
                        // The range is fetched again on each redraw, so a change of measurement
                        // range during the test changes the full scale.
                        m_GraphArea_MaxValue = GetGraphAreaMaxValue();
                        m_GraphArea_MinValue = GetGraphAreaMinValue();

                        this.chartTrendData.ChartAreas[0].Name = "main";
                        this.chartTrendData.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
                        // The X axis runs from the DateTime origin to the last sample's time, so
                        // the whole measurement always fits horizontally.
                        this.chartTrendData.ChartAreas[0].AxisX.Minimum = new DateTime(0).ToOADate();
                        iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
                        if (0 < iRangeOverDays)
                        {
                            nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 - 864000000000 * iRangeOverDays ) );
                        }
                        else
                        {
                            nowtime = new DateTime( ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 ));
                        }
                        this.chartTrendData.ChartAreas[ 0 ].AxisX.Maximum = iRangeOverDays + nowtime.ToOADate();								//最後の値
                        this.chartTrendData.ChartAreas[0].AxisX.Title = "Time(hh:mm:ss)";
                        // VariableCount lets the chart choose how many time labels fit.
                        this.chartTrendData.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
                        this.chartTrendData.ChartAreas[ 0 ].AxisX.LabelAutoFitMaxFontSize = 8;

                        //Y軸の最大値、最小値を定義する
                        Axis axis = this.chartTrendData.ChartAreas[ 0 ].AxisY;
                        // A pending reset request puts the axis at the full range once and is then
                        // cleared.
                        if ( m_initialize_YAxisvalue )
                        {
                            // 初期化時、またはトレンドモード切替時
                            axis.Maximum = m_GraphArea_MaxValue;
                            axis.Minimum = m_GraphArea_MinValue;
                            m_initialize_YAxisvalue = false;
                        }
                        else
                        {
                            // 通常時
                            if ( axis.Maximum > m_GraphArea_MaxValue )
                            {
                                // 最大値が現在の値域より大きければ値域に合わせる
                                axis.Maximum = m_GraphArea_MaxValue;
                            }
                            if ( axis.Minimum < m_GraphArea_MinValue )
                            {
                                // 最小値が現在の値域より小さければ値域に合わせる
                                axis.Minimum = m_GraphArea_MinValue;
                            }

                        }
                        // Label precision follows the full range, not the zoomed window, so
                        // zooming does not change the number of decimals.
                        axis.LabelStyle.Format = GetYLabelStyleFormat( m_GraphArea_MaxValue );
                        // 目盛り間隔設定
                        axis.Interval = ToHalfAdjust( ( axis.Maximum - axis.Minimum ) / m_ydivnum, 3 );
                        // A negative interval means Maximum ended up below Minimum, so the axis is
                        // rebuilt from the full range.
                        if ( axis.Interval < 0 )
                        {
                            axis.Maximum = GetGraphAreaMaxValue();
                            axis.Minimum = GetGraphAreaMinValue();
                            axis.Interval = ToHalfAdjust( ( axis.Maximum - axis.Minimum ) / m_ydivnum, 3 );
                            axis.MajorGrid.Interval = axis.Interval;
                        }

                        // 最小間隔を常に保ち、最大値最小値は中央値を基準に幅を作る。			
                        if ( axis.Interval < ( m_GraphArea_MaxValue * 0.01 / m_ydivnum ) )
                        {
                            axis.Interval = (double)( m_GraphArea_MaxValue * 0.01 / m_ydivnum );
                            axis.Maximum = axis.Minimum + (double)( axis.Maximum - axis.Minimum ) / 2 + axis.Interval * m_ydivnum / 2;
                            axis.Minimum = axis.Maximum - axis.Interval * m_ydivnum;
                            if ( axis.Minimum < 0 )
                            {
                                axis.Maximum = m_GraphArea_MinValue + axis.Interval * m_ydivnum;
                                axis.Minimum = m_GraphArea_MinValue;
                            }
                        }
                        // 目盛りと同幅の横点線
                        axis.MajorGrid.Interval = axis.Interval;


                        axis.Title = "Power[W]";
                        axis.TextOrientation = TextOrientation.Rotated270;
                        axis.TitleAlignment = StringAlignment.Center;
                        axis.IntervalAutoMode = IntervalAutoMode.FixedCount;
                        axis.LabelAutoFitMaxFontSize = 8;

                        // Zoom中ならスクロールバー表示
                        if ( true == m_Zoomed )
                        {
                            vScrollBar1.Visible = true;
                        }
                        else
                        {
                            vScrollBar1.Visible = false;
                        }
                        // Each series is re-attached only if it has points and no series of that
                        // name is in the chart yet. A hit is simply discarded through s, so the
                        // same name is never added twice.
                        Series s=null;
                        if( ( null != m_power_series_Power ) && ( 0 < m_power_series_Power.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( m_power_series_Power.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( m_power_series_Power ); }
                        }
                        if( ( null != power_series_Slope ) && ( 0 < power_series_Slope.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_Slope.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_Slope ); }
                        }
                        if( ( null != power_series_PowerAverage_Upper ) && ( 0 < power_series_PowerAverage_Upper.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_PowerAverage_Upper.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_PowerAverage_Upper ); }
                        }
                        if( ( null != power_series_PowerAverage_Lower ) && ( 0 < power_series_PowerAverage_Lower.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_PowerAverage_Lower.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_PowerAverage_Lower ); }
                        }
                        if( ( null != power_series_CumulativeAverage_MAX ) && ( 0 < power_series_CumulativeAverage_MAX.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_CumulativeAverage_MAX.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_CumulativeAverage_MAX ); }
                        }
                        if( ( null != power_series_CumulativeAverage_MIN ) && ( 0 < power_series_CumulativeAverage_MIN.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_CumulativeAverage_MIN.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_CumulativeAverage_MIN ); }
                        }
                        #endregion
                        // Stage 4 covers axis setup and re-attaching the series.
                        dati = System.DateTime.Now;
                        m_strUpdateMeasValueProctime[4] = "測定値データの格納";
                        m_UpdateMeasValueProctime[4] = new TimeSpan( dati.Ticks - fr.Ticks - m_UpdateMeasValueProctime[3].Ticks - m_UpdateMeasValueProctime[2].Ticks - m_UpdateMeasValueProctime[1].Ticks - m_UpdateMeasValueProctime[0].Ticks );
                        //パフォーマンス結果
                        DateTime to = System.DateTime.Now;
                        TimeSpan span;
                        span = new TimeSpan( to.Ticks - fr.Ticks );
                        // Only redraws slower than 200 ms are reported. (int)TotalHours lets the
                        // hour field exceed 24.
                        if ( span.TotalMilliseconds > 200 )
                        {
                            Console.WriteLine( "試験対象情報DispGraph():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]", (int)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds );
                            string strPerformance = string.Empty;
                            // During a measurement the log line also gives the elapsed measurement
                            // time; otherwise it says "Before Measurement".
                            if ( m_MeasurementService.StatusExamination == global::PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION.WARMUP ||
                                 m_MeasurementService.StatusExamination == global::PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS ||
                                 m_MeasurementService.StatusExamination == global::PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION.MEASURE )
                            {
                                strPerformance = string.Format( "試験対象情報DispGraph():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:ElapsTime[{4:D2}:{5:D2}:{6:D2}.{7:D3}]", (int)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds,
                                                                                   (int)m_MeasurementService.PastTime_Span.TotalHours, m_MeasurementService.PastTime_Span.Minutes, m_MeasurementService.PastTime_Span.Seconds, m_MeasurementService.PastTime_Span.Milliseconds );
                            }
                            else
                            {
                                strPerformance = string.Format( "試験対象情報DispGraph():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:ElapsTime[Before Measurement]", (int)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds );
                            }
                            m_MeasurementService.WrapperWritetbl( strPerformance );
                        }

                        // The power series is returned so callers through MyDelegateUpdateDisplay
                        // get the updated series.
                        return m_power_series_Power;
                    }
                }
            }
            return m_power_series_Power;
        }
        #endregion
        #region グラフデータの更新２（保存データ）
        /// <summary>
        /// グラフデータ初期化
        /// 試験対象情報グラフ更新２（測定時間が1日以上）
        /// </summary>
        /// <returns></returns>
        private Series DispGraph_OverOneDay()
        {
            // Redraws with a purely numeric X scale once the test is a day or longer, with the
            // same five timed stages as DispGraph.
            DateTime fr = System.DateTime.Now;
            long lMsec = 0;

            // On first entry the six series are replaced, which drops all DateTime-based points.
            // The new empty power series makes the loop below replay every sample on the new
            // scale.
            if ( false == bOverOneDay )
            {
                initialize_series();
                bOverOneDay = true;
                // Forces a full collection so the discarded series' point storage is reclaimed at
                // once.
                System.GC.Collect();	// 一日超えモードになるべく早くメモリ解放させるため
            }
            // グラフのデータをリロードするため
            // グラフのデータを削除する
            chartTrendData.Series.Clear();
            chartTrendData.Series.Dispose();
            //変化点系列
            m_power_series_Power.ChartType = SeriesChartType.FastLine;
            m_power_series_Power.LegendText = "Power";
            m_power_series_Power.Color = m_PowerLineColor;
            m_power_series_Power.XValueType = ChartValueType.DateTime;
            m_power_series_Power.ChartArea = "main";
            m_power_series_Power.SmartLabelStyle.Enabled = true;

            DateTime datiTemp1 = System.DateTime.Now;
            m_strUpdateMeasValueProctime[0] = "グラフの初期化";
            m_UpdateMeasValueProctime[0] = new TimeSpan( datiTemp1.Ticks - fr.Ticks );
            if ( null != m_MeasurementService )
            {
                if ( null != m_MeasurementService.MeasurementInformationList )
                {
                    if ( null != m_MeasurementService.MeasurementInformationList.MeasurementInformationList )
                    {
                        lMsec = 0;
                        DataPoint point;
                        TimeSpan latesttime, nowtime;
                        // Same cursor rule as DispGraph: the service's m_latesttime applies only
                        // while the power series already holds points.
                        if ( 0 < m_power_series_Power.Points.Count )
                        {
                            point = m_power_series_Power.Points[m_power_series_Power.Points.Count - 1];
                            latesttime = m_MeasurementService.m_latesttime;
                        }
                        else
                        {
                            latesttime = new TimeSpan( 0 );
                        }
                        for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                        {
                            if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                            {
                                // 前回追加済みの時刻より後の点だけを追加する
                                if ( latesttime.Ticks < m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 )
                                {
                                    nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 );
                                    // X is TotalHours / 24 / 60. For example, 36 h gives 36 / 24 /
                                    // 60 = 0.025. The axis maximum below uses the same formula, so
                                    // points and axis agree.
                                    point = new DataPoint( nowtime.TotalHours / 24 / 60, m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].Power );
                                    m_power_series_Power.Points.Add( point );
                                }
                            }
                        }

                        // 最後に追加した時刻を保持する
                        if ( 0 < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count )
                        {
                            // Advances the shared cursor to the last sample, exactly as DispGraph
                            // does.
                            m_MeasurementService.m_latesttime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 );

                        }
                        DateTime datiTemp2 = System.DateTime.Now;
                        m_strUpdateMeasValueProctime[1] = "グラフデータ作成：電力値";
                        m_UpdateMeasValueProctime[1] = new TimeSpan( datiTemp2.Ticks - fr.Ticks - m_UpdateMeasValueProctime[0].Ticks );
                        #region GetUpdateGraphData();
                        //線形回帰の傾きは判定時間経過後に表示する。
                        if ( ( 0 == m_MeasurementService.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE ) && m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled &&
                        ( m_MeasurementService.MeasurementInformationList.ExamPasttime >= global::PW_PowerMeasurementSoftware.Entity.CONST.MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_LR * 60 * 1000 ) )
                        {
                            power_series_Slope.Points.Clear();
                            power_series_Slope.ChartType = SeriesChartType.FastLine;
                            power_series_Slope.LegendText = "Slope";
                            power_series_Slope.Color = m_SlopeLineColor;
                            // Overlays here use plain Double X values on the same TotalHours / 24
                            // / 60 scale as the power points.
                            power_series_Slope.XValueType = ChartValueType.Double;
                            power_series_Slope.ChartArea = "main";
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 );
                                    // Same slope-per-millisecond formula as DispGraph, evaluated
                                    // at the first sample with a non-negative time.
                                    point = new DataPoint( nowtime.TotalHours / 24 / 60, m_MeasurementService.TrendGraphData.dSlope * m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime + m_MeasurementService.TrendGraphData.dIntercept );
                                    power_series_Slope.Points.Add( point );
                                    break;
                                }
                            }

                            // The end point again uses the last sample so the line covers the
                            // whole test.
                            nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 );
                            point = new DataPoint( nowtime.TotalHours / 24 / 60, m_MeasurementService.TrendGraphData.dSlope * m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime + m_MeasurementService.TrendGraphData.dIntercept );
                            power_series_Slope.Points.Add( point );

                        }
                        DateTime datiTemp3 = System.DateTime.Now;
                        m_strUpdateMeasValueProctime[2] = "グラフデータ作成：線形回帰の傾き";
                        m_UpdateMeasValueProctime[2] = new TimeSpan( datiTemp3.Ticks - fr.Ticks - m_UpdateMeasValueProctime[1].Ticks - m_UpdateMeasValueProctime[0].Ticks );
                        //累加平均と測定データの±0.2％は判定時間経過後に表示する。
                        if ( ( 0 == m_MeasurementService.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE ) && m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled &&
                             ( m_MeasurementService.MeasurementInformationList.ExamPasttime >= global::PW_PowerMeasurementSoftware.Entity.CONST.MeasurementConst.Judgement.CONST_TOTALTIME.totaltime_CA * 60 * 1000 ) )
                        {
                            power_series_PowerAverage_Upper.Points.Clear();
                            power_series_PowerAverage_Upper.ChartType = SeriesChartType.FastLine;
                            power_series_PowerAverage_Upper.LegendText = "PowerAverage_Upper";
                            power_series_PowerAverage_Upper.Color = m_AvePowerUpperLineColor;
                            power_series_PowerAverage_Upper.XValueType = ChartValueType.Double;
                            power_series_PowerAverage_Upper.ChartArea = "main";
                            // The four flat overlays follow the same first-and-last-point pattern
                            // as in DispGraph, with numeric X.
                            double dPowerAverage = m_MeasurementService.TrendGraphData.dPowerAverage_UpperLimit;
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 );
                                    point = new DataPoint( nowtime.TotalHours / 24 / 60, dPowerAverage );
                                    power_series_PowerAverage_Upper.Points.Add( point );
                                    break;
                                }
                            }
                            nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 );
                            point = new DataPoint( nowtime.TotalHours / 24 / 60, dPowerAverage );
                            power_series_PowerAverage_Upper.Points.Add( point );

                            power_series_PowerAverage_Lower.Points.Clear();
                            power_series_PowerAverage_Lower.ChartType = SeriesChartType.FastLine;
                            power_series_PowerAverage_Lower.LegendText = "PowerAverage_Lower";
                            power_series_PowerAverage_Lower.Color = m_AvePowerLowerLineColor;
                            power_series_PowerAverage_Lower.XValueType = ChartValueType.Double;
                            power_series_PowerAverage_Lower.ChartArea = "main";
                            dPowerAverage = m_MeasurementService.TrendGraphData.dPowerAverage_LowerLimit;
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 );
                                    point = new DataPoint( nowtime.TotalHours / 24 / 60, dPowerAverage );
                                    power_series_PowerAverage_Lower.Points.Add( point );
                                    break;
                                }
                            }
                            nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 );
                            point = new DataPoint( nowtime.TotalHours / 24 / 60, dPowerAverage );
                            power_series_PowerAverage_Lower.Points.Add( point );

                            power_series_CumulativeAverage_MAX.Points.Clear();
                            power_series_CumulativeAverage_MAX.ChartType = SeriesChartType.FastLine;
                            power_series_CumulativeAverage_MAX.LegendText = "CumulativeAverage_MAX";
                            power_series_CumulativeAverage_MAX.Color = m_CumulativeAveMAXLineColor;
                            power_series_CumulativeAverage_MAX.XValueType = ChartValueType.Double;
                            power_series_CumulativeAverage_MAX.ChartArea = "main";
                            double dcumulativeave_MAX = m_MeasurementService.TrendGraphData.dcumulativeave_MAX;
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 );
                                    point = new DataPoint( nowtime.TotalHours / 24 / 60, dcumulativeave_MAX );
                                    power_series_CumulativeAverage_MAX.Points.Add( point );
                                    break;
                                }
                            }
                            nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 );
                            point = new DataPoint( nowtime.TotalHours / 24 / 60, dcumulativeave_MAX );
                            power_series_CumulativeAverage_MAX.Points.Add( point );

                            power_series_CumulativeAverage_MIN.Points.Clear();
                            power_series_CumulativeAverage_MIN.ChartType = SeriesChartType.FastLine;
                            power_series_CumulativeAverage_MIN.LegendText = "CumulativeAverage_MIN";
                            power_series_CumulativeAverage_MIN.Color = m_CumulativeAveMINLineColor;
                            power_series_CumulativeAverage_MIN.XValueType = ChartValueType.Double;
                            power_series_CumulativeAverage_MIN.ChartArea = "main";
                            double dcumulativeave_MIN = m_MeasurementService.TrendGraphData.dcumulativeave_MIN;
                            for ( int i = 0; i < m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count; i++ )
                            {
                                if ( lMsec <= m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime )
                                {
                                    nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime * 10000 );
                                    point = new DataPoint( nowtime.TotalHours / 24 / 60, dcumulativeave_MIN );
                                    power_series_CumulativeAverage_MIN.Points.Add( point );
                                    break;
                                }
                            }
                            nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 );
                            point = new DataPoint( nowtime.TotalHours / 24 / 60, dcumulativeave_MIN );
                            power_series_CumulativeAverage_MIN.Points.Add( point );
                        }
                        DateTime datiTemp4 = System.DateTime.Now;
                        m_strUpdateMeasValueProctime[3] = "グラフデータ作成：累加平均と測定データの±0.2％";
                        m_UpdateMeasValueProctime[3] = new TimeSpan( datiTemp4.Ticks - fr.Ticks - m_UpdateMeasValueProctime[2].Ticks - m_UpdateMeasValueProctime[1].Ticks - m_UpdateMeasValueProctime[0].Ticks );
                        #endregion

                        #region グラフ描画の設定（1日以上）
                        // The range is refreshed here as well, so a range change late in a long
                        // test still rescales the axis.
                        m_GraphArea_MaxValue = GetGraphAreaMaxValue();
                        m_GraphArea_MinValue = GetGraphAreaMinValue();

                        this.chartTrendData.ChartAreas[0].Name = "main";
                        // The X axis runs from 0 to the last sample's value, labelled with format
                        // "mm" and the title "Time(hh)".
                        this.chartTrendData.ChartAreas[0].AxisX.LabelStyle.Format = "mm";
                        this.chartTrendData.ChartAreas[0].AxisX.Minimum = 0;
                        nowtime = new TimeSpan( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 );
                        this.chartTrendData.ChartAreas[0].AxisX.Maximum = nowtime.TotalHours / 24 / 60;
                        this.chartTrendData.ChartAreas[0].AxisX.Title = "Time(hh)";
                        this.chartTrendData.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
                        this.chartTrendData.ChartAreas[0].AxisX.LabelAutoFitMaxFontSize = 8;
                        this.chartTrendData.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Auto;

                        //Y軸の最大値、最小値を定義する
                        Axis axis = this.chartTrendData.ChartAreas[ 0 ].AxisY;
                        // Same one-shot reset and clamp-to-range logic as in DispGraph.
                        if ( m_initialize_YAxisvalue )
                        {
                            // 初期化時、またはトレンドモード切替時
                            axis.Maximum = m_GraphArea_MaxValue;
                            axis.Minimum = m_GraphArea_MinValue;
                            m_initialize_YAxisvalue = false;
                        }
                        else
                        {
                            // 通常時
                            if ( axis.Maximum > m_GraphArea_MaxValue )
                            {
                                // 最大値が現在の値域より大きければ値域に合わせる
                                axis.Maximum = m_GraphArea_MaxValue;
                            }
                            if ( axis.Minimum < m_GraphArea_MinValue )
                            {
                                // 最小値が現在の値域より小さければ値域に合わせる
                                axis.Minimum = m_GraphArea_MinValue;
                            }

                        }
                        axis.LabelStyle.Format = GetYLabelStyleFormat( m_GraphArea_MaxValue );
                        // 目盛り間隔設定
                        axis.Interval = ToHalfAdjust( ( axis.Maximum - axis.Minimum ) / m_ydivnum, 3 );
                        axis.MajorGrid.Interval = axis.Interval;

                        axis.Title = "Power[W]";
                        axis.TextOrientation = TextOrientation.Rotated270;
                        axis.TitleAlignment = StringAlignment.Center;
                        axis.IntervalAutoMode = IntervalAutoMode.FixedCount;
                        axis.LabelAutoFitMaxFontSize = 8;

                        // Zoom中ならスクロールバー表示
                        if ( true == m_Zoomed )
                        {
                            vScrollBar1.Visible = true;
                        }
                        else
                        {
                            vScrollBar1.Visible = false;
                        }
                        Series s = null;
                        // Same re-attach rule: a series is added only if it has points and its
                        // name is not already present.
                        if( ( null != m_power_series_Power ) && ( 0 < m_power_series_Power.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( m_power_series_Power.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( m_power_series_Power ); }
                        }
                        if( ( null != power_series_Slope ) && ( 0 < power_series_Slope.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_Slope.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_Slope ); }
                        }
                        if( ( null != power_series_PowerAverage_Upper ) && ( 0 < power_series_PowerAverage_Upper.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_PowerAverage_Upper.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_PowerAverage_Upper ); }
                        }
                        if( ( null != power_series_PowerAverage_Lower ) && ( 0 < power_series_PowerAverage_Lower.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_PowerAverage_Lower.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_PowerAverage_Lower ); }
                        }
                        if( ( null != power_series_CumulativeAverage_MAX ) && ( 0 < power_series_CumulativeAverage_MAX.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_CumulativeAverage_MAX.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_CumulativeAverage_MAX ); }
                        }
                        if( ( null != power_series_CumulativeAverage_MIN ) && ( 0 < power_series_CumulativeAverage_MIN.Points.Count ) )
                        {
                            s = this.chartTrendData.Series.FindByName( power_series_CumulativeAverage_MIN.Name );
                            if( null != s ) { s = null; }
                            else { this.chartTrendData.Series.Add( power_series_CumulativeAverage_MIN ); }
                        }
                        #endregion
                        DateTime datiTemp5 = System.DateTime.Now;
                        m_strUpdateMeasValueProctime[4] = "測定値データの格納";
                        m_UpdateMeasValueProctime[4] = new TimeSpan( datiTemp5.Ticks - fr.Ticks - m_UpdateMeasValueProctime[3].Ticks - m_UpdateMeasValueProctime[2].Ticks - m_UpdateMeasValueProctime[1].Ticks - m_UpdateMeasValueProctime[0].Ticks );
                        //パフォーマンス結果
                        DateTime to = System.DateTime.Now;
                        TimeSpan span;
                        span = new TimeSpan( to.Ticks - fr.Ticks );
                        // Slow-redraw reporting identical to DispGraph, with the same method name
                        // in the message.
                        if ( span.TotalMilliseconds > 200 )
                        {
                            Console.WriteLine( "試験対象情報DispGraph():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]", (int)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds );
                            string strPerformance = string.Empty;
                            if ( m_MeasurementService.StatusExamination == global::PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION.WARMUP ||
                                 m_MeasurementService.StatusExamination == global::PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS ||
                                 m_MeasurementService.StatusExamination == global::PW_PowerMeasurementSoftware.Entity.Enum.EmMeasurement.STS_EXAMINATION.MEASURE )
                            {
                                strPerformance = string.Format( "試験対象情報DispGraph():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:ElapsTime[{4:D2}:{5:D2}:{6:D2}.{7:D3}]", (int)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds,
                                                                                                    (int)m_MeasurementService.PastTime_Span.TotalHours, m_MeasurementService.PastTime_Span.Minutes, m_MeasurementService.PastTime_Span.Seconds, m_MeasurementService.PastTime_Span.Milliseconds );
                            }
                            else
                            {
                                strPerformance = string.Format( "試験対象情報DispGraph():[{0:D2}:{1:D2}:{2:D2}.{3:D3}]:ElapsTime[Before Measurement]", (int)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds );
                            }
                            m_MeasurementService.WrapperWritetbl( strPerformance );
                        }

                        return m_power_series_Power;
                    }
                }
            }
            return m_power_series_Power;
        }
        #endregion
        /// <summary>
        /// 測定時間が24時間以上かどうか判定する
        /// </summary>
        /// <returns></returns>
        private bool IsMeasurementTimeOverOneDay()
        {
            // Whole days in the last sample's elapsed time. Exactly 86,400,000 ms gives 1 and
            // true; 86,399,999 ms gives 0 and false. The list must not be empty; DispGraph checks
            // for more than one sample before calling.
            int iRangeOverDays = (int)( m_MeasurementService.MeasurementInformationList.MeasurementInformationList[m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count - 1].ExamPasttime * 10000 / 864000000000 );	// 一日のTicks長（864000000000）で割って何日になるか補正値を求める
            if ( 0 != iRangeOverDays )
            {
                return true;
            }
            return false;
        }

        #region Y軸の目盛り幅を求める
        /// <summary>
        /// 指定間隔より大きい最小の目盛り幅(0.001～500の1、2、5系列)を返す。
        /// 該当が無い場合は最大の500を返す。
        /// </summary>
        private decimal GetYDivValue( decimal dInterval )
        {
            // Steps follow the 1-2-5 pattern from 0.001 to 500. The first step strictly greater
            // than the requested interval is returned, so 0.03 gives 0.05, 0.05 gives 0.1, and
            // anything from 500 upward gives 500.
            decimal[] iYValue = { 0.001M, 0.002M, 0.005M, 0.01M,0.02M, 0.05M, 0.1M, 0.2M, 0.5M, 1M, 2M, 5M, 10M, 20M, 50M, 100M, 200M, 500M };

            foreach ( decimal iValue in iYValue )
            {
                if ( iValue > dInterval )
                {
                    return iValue;
                }
            }
            return iYValue[iYValue.Length - 1];
        }
        #endregion

        #region チャート編集
        #region 試験対象情報を更新(Chart内)
        /// <summary>
        /// 試験対象情報を更新(Chart内)
        /// </summary>
        internal void UpdateGraphData()
        {
            // Called from event handlers and from outside. Off the UI thread it runs DispGraph
            // through a blocking Invoke and discards the returned series.
            if ( this.InvokeRequired )
            {
                //呼出元がGUIスレッドでない場合はGUIスレッドで実行する
                this.Invoke( new MyDelegateUpdateDisplay( this.DispGraph ) );
                return;
            }
            DispGraph();
        }
        #endregion

        #region GetGraphImage
        /// <summary>
        /// グラフイメージをファイルに保存する
        /// </summary>
        internal void GetGraphImage()
        {
            //カレントディレクトリにChartImage.pngグラフが保存される
            using ( MemoryStream ms = new MemoryStream() )
            {
                // The chart is rendered to PNG in memory, decoded into a Bitmap and written to
                // "ChartImage.png" in the process's current directory, replacing any earlier file
                // of that name.
                chartTrendData.SaveImage( ms, System.Drawing.Imaging.ImageFormat.Png );
                Bitmap bmp = new Bitmap( ms );
                bmp.Save( "ChartImage.png", System.Drawing.Imaging.ImageFormat.Png );
                bmp.Dispose();
            }
        }
        #endregion

        #region 補正なしで四捨五入する処理
        /// <summary>
        /// 四捨五入
        /// </summary>
        /// <param name="dValue">四捨五入する値</param>
        /// <param name="iDigits">小数点以下に残す桁数</param>
        /// <returns>四捨五入した結果</returns>
        private double ToHalfAdjust( double dValue, int iDigits )
        {
            // The scaled value is rounded to one decimal place, away from zero at the midpoint,
            // and scaled back. For example, 0.12345 with 3 digits gives 123.45 → 123.5 → 0.1235,
            // and 1.23456 gives 1.2346.
            double a = System.Math.Pow( 10, iDigits );
            double b = 0;

            b = System.Math.Round( dValue * a, 1, MidpointRounding.AwayFromZero ) / a;

            return b;
        }
        #endregion

        #region 切り上げ
        /// <summary>
        /// 切り上げ
        /// </summary>
        /// <param name="dValue">切り上げする値</param>
        /// <param name="iDigits">小数点以下に残す桁数</param>
        /// <returns>切り上げした結果</returns>
        private double ToRoundUp( double dValue, int iDigits )
        {
            // Rounds away from zero at the given number of decimals. For example, 1.2341 with 3
            // digits gives 1.235, and −1.2341 gives −1.235 through Floor.
            double a = System.Math.Pow( 10, iDigits );

            //0より大きい数値の場合
            if ( 0 < dValue )
            {
                return System.Math.Ceiling( dValue * a ) / a;
            }

            return System.Math.Floor( dValue * a ) / a;
        }
        #endregion

        #region 切り捨て
        /// <summary>
        /// 切り捨て
        /// </summary>
        /// <param name="dValue">切り捨てする値</param>
        /// <param name="iDigits">小数点以下に残す桁数</param>
        /// <returns>切り捨てした結果</returns>
        private double ToRoundDown( double dValue, int iDigits )
        {
            // Rounds toward zero at the given number of decimals. For example, 1.2349 with 3
            // digits gives 1.234, and −1.2349 gives −1.234 through Ceiling.
            double a = System.Math.Pow( 10, iDigits );

            //0より大きい数値の場合
            if ( 0 < dValue )
            {
                return System.Math.Floor( dValue * a ) / a;
            }

            return System.Math.Ceiling( dValue * a ) / a;
        }
        #endregion

        #region 試験対象情報を更新(Chart外)
        /// <summary>
        /// 試験対象情報を更新(Chart外).
        /// </summary>
        internal void UpdateTargetInformation_afterMeasurement()
        {
            // Fills the grid from the service's stored totals after a measurement. The grid rows
            // must exist, and the sample list must be present and non-empty; otherwise the cells
            // keep their current text.
            if ( dgvTargetMeasValue.Rows.Count < 1 )
            {
                return;
            }

            if ( null == m_MeasurementService.MeasurementInformationList )
            {
                return;
            }

            if ( m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count <= 0 )
            {
                return;
            }

            int iRow = 0;
            DataGridViewTextBoxCell cellColmnValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            // These cells use the current culture's decimal separator and the service's unit
            // strings. The uncertainty row below is the exception and is always formatted with a
            // dot.
            cellColmnValue.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Power, m_MeasurementService.MeasurementInformationList.Power_UnitString);
            DataGridViewTextBoxCell cellColmnMaxValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Power_MAX, m_MeasurementService.MeasurementInformationList.Power_UnitString);
            DataGridViewTextBoxCell cellColmnMinValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Power_MIN, m_MeasurementService.MeasurementInformationList.Power_UnitString);

            iRow = 1;
            DataGridViewTextBoxCell cellColmnValue_U = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            // Invariant culture with three decimals plus the service's unit string, matching the
            // live uncertainty format.
            cellColmnValue_U.Value = string.Format( CultureInfo.InvariantCulture, "{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Uncertainty_Ue,
                                                                                               m_MeasurementService.MeasurementInformationList.Uncertainty_Ue_UnitString );
            DataGridViewTextBoxCell cellColmnMaxValue_Upermitted = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_Upermitted.Value = string.Format( CultureInfo.InvariantCulture, "{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Permitted,
                                                                                                m_MeasurementService.MeasurementInformationList.Permitted_UnitString );
            DataGridViewTextBoxCell cellColmnMinValue_Notitle = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_Notitle.Value = "---";

            // 平均電力値
            iRow = 2;
            DataGridViewTextBoxCell cellColmnValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            // Unlike the live path, the stored average is shown even when it is zero or negative.
            cellColmnValue_PowerAverage.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.PowerAverage, m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString);
            DataGridViewTextBoxCell cellColmnMaxValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_PowerAverage.Value = "---";
            DataGridViewTextBoxCell cellColmnMinValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_PowerAverage.Value = "---";

            iRow = 3;

            DataGridViewTextBoxCell cellColmnValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            // Stored energy is shown as is, with no fallback to a device reading.
            cellColmnValue_TotalPower.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.IntegPower, m_MeasurementService.MeasurementInformationList.IntegPower_UnitString);
            DataGridViewTextBoxCell cellColmnMaxValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_TotalPower.Value = "---";
            DataGridViewTextBoxCell cellColmnMinValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_TotalPower.Value = "---";

            iRow = 4;
            DataGridViewTextBoxCell cellColmnValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_VA.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.ApparentPower, m_MeasurementService.MeasurementInformationList.ApparentPower_UnitString);
            DataGridViewTextBoxCell cellColmnMaxValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_VA.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.ApparentPower_MAX, m_MeasurementService.MeasurementInformationList.ApparentPower_UnitString);
            DataGridViewTextBoxCell cellColmnMinValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_VA.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.ApparentPower_MIN, m_MeasurementService.MeasurementInformationList.ApparentPower_UnitString);

            iRow = 5;
            DataGridViewTextBoxCell cellColmnValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_Irms.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Irms, m_MeasurementService.MeasurementInformationList.Irms_UnitString);
            DataGridViewTextBoxCell cellColmnMaxValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_Irms.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Irms_MAX, m_MeasurementService.MeasurementInformationList.Irms_UnitString);
            DataGridViewTextBoxCell cellColmnMinValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_Irms.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Irms_MIN, m_MeasurementService.MeasurementInformationList.Irms_UnitString);

            iRow = 6;
            DataGridViewTextBoxCell cellColmnValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_Ipeak.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Ipeak, m_MeasurementService.MeasurementInformationList.Ipeak_UnitString);
            DataGridViewTextBoxCell cellColmnMaxValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_Ipeak.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Ipeak_MAX, m_MeasurementService.MeasurementInformationList.Ipeak_UnitString);
            DataGridViewTextBoxCell cellColmnMinValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_Ipeak.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.Ipeak_MIN, m_MeasurementService.MeasurementInformationList.Ipeak_UnitString);

            iRow = 7;
            DataGridViewTextBoxCell cellColmnValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            cellColmnValue_CfI.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.CF_I, m_MeasurementService.MeasurementInformationList.CF_I_UnitString);
            DataGridViewTextBoxCell cellColmnMaxValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            cellColmnMaxValue_CfI.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.CF_I_MAX, m_MeasurementService.MeasurementInformationList.CF_I_UnitString);
            DataGridViewTextBoxCell cellColmnMinValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            cellColmnMinValue_CfI.Value = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.CF_I_MIN, m_MeasurementService.MeasurementInformationList.CF_I_UnitString);

            iRow = 8;

            // 力率値

			string PF_Unit = m_MeasurementService.MeasurementInformationList.PowerFactor_UnitString;
			// Power factor gets its (LEAD)/(LAG) prefix from GetRealPowerFactorPhase with the
			// invariant culture, then the service's unit string.
			bool force_invariant_culture = true;

            DataGridViewTextBoxCell cellColmnValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
			double PF = m_MeasurementService.MeasurementInformationList.PowerFactor;
			// For example, PF −0.9 with an empty unit string shows "(LEAD)0.900".
			cellColmnValue_Pf.Value = string.Format("{0}{1}", GetRealPowerFactorPhase(PF, force_invariant_culture)	, PF_Unit);
            DataGridViewTextBoxCell cellColmnMaxValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
			double maxPF = m_MeasurementService.MeasurementInformationList.PowerFactor_MAX;
			cellColmnMaxValue_Pf.Value = string.Format("{0}{1}", GetRealPowerFactorPhase(maxPF, force_invariant_culture), PF_Unit);
            DataGridViewTextBoxCell cellColmnMinValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
			double minPF = m_MeasurementService.MeasurementInformationList.PowerFactor_MIN;
			cellColmnMinValue_Pf.Value = string.Format("{0}{1}", GetRealPowerFactorPhase(minPF, force_invariant_culture), PF_Unit);

            // Uses the post-measurement colouring, which also checks the service's error status
            // for the uncertainty cell.
            OverRangeErrorProc_afterMeasurement();
        }
        #endregion
        #region 文字列から数値抜き出し
        /// <summary>
        /// 文字列から数字のみ抜き出して数値にする
        /// </summary>
        /// <param name="strValue">対象文字列</param>
        /// <returns>文字列から抜き出した数値</returns>
        private double GetNumberFromString(string strValue)
        {
            // Concatenates every character from '0' through '9' in order and parses the result. A
            // string without any such character makes double.Parse throw.
            string strNumber = "";

            foreach ( char c in strValue )
            {
                if ( 0 <= c.CompareTo( '0' ) && c.CompareTo( '9' ) <= 0 )
                {
                    // 0～9の範囲にあれば
                    strNumber += c;
                }
            }

            return double.Parse( strNumber );
        }
        #endregion
        #region 測定値エラー判定
        /// <summary>
        /// エラー（オーバーレンジ）チェック
        /// </summary>
        private void OverRangeErrorProc()
        {
            #region 行1 電力
            // Colours all 27 cells from their text: red when the cell's check reports an error,
            // grey (SystemColors.Control) when the text contains "---", white otherwise. The error
            // check comes first, so a cell matching both is red. Every cell must hold a value,
            // because Value.ToString() is called on each.
            int iRow = 0;
            // 電力
            DataGridViewTextBoxCell cellColmnValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            // The power checks look for "o.r" in the text, the marker GetMeasValueString-formatted
            // cells are checked for.
            if ( IsPowerMeasValueError() )
            {
                cellColmnValue.Style.BackColor = Color.Red;
            }
            else if ( cellColmnValue.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnValue.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnValue.Style.BackColor = Color.White;
            }

            // 最大値
            DataGridViewTextBoxCell cellColmnMaxValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            if ( IsPowerMaxValueError() )
            {
                cellColmnMaxValue.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMaxValue.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMaxValue.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMaxValue.Style.BackColor = Color.White;
            }

            // 最小値
            DataGridViewTextBoxCell cellColmnMinValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            if ( IsPowerMinValueError() )
            {
                cellColmnMinValue.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMinValue.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMinValue.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMinValue.Style.BackColor = Color.White;
            }

            #endregion

            #region 行2 不確かさ(U)
            // In the uncertainty row the value cell also turns red on a flag in the live data, not
            // only on its text.
            iRow = 1;
            // 不確かさ(U)
            DataGridViewTextBoxCell cellColmnValue_U = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            if ( IsUtotalMeasValueError() )
            {
                cellColmnValue_U.Style.BackColor = Color.Red;
            }
            else if ( cellColmnValue_U.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnValue_U.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnValue_U.Style.BackColor = Color.White;
            }

            // 許容値
            DataGridViewTextBoxCell cellColmnMaxValue_Upermitted = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            if ( IsUpermittedMeasValueError() )
            {
                cellColmnMaxValue_Upermitted.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMaxValue_Upermitted.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMaxValue_Upermitted.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMaxValue_Upermitted.Style.BackColor = Color.White;
            }

            // 最小値
            DataGridViewTextBoxCell cellColmnMinValue_Notitle = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            if ( IsNotitleValueError() )
            {
                cellColmnMinValue_Notitle.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMinValue_Notitle.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMinValue_Notitle.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMinValue_Notitle.Style.BackColor = Color.White;
            }

            #endregion

            #region 行3 平均電力値
            // Rows 2 and 3 hold "---" in their max and min cells, so those cells stay grey unless
            // an "o.r" marker appears.
            iRow = 2;
            // 平均電力値
            DataGridViewTextBoxCell cellColmnValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            if ( IsPowerAverageValueError() )
            {
                cellColmnValue_PowerAverage.Style.BackColor = Color.Red;
            }
            else if ( cellColmnValue_PowerAverage.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnValue_PowerAverage.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnValue_PowerAverage.Style.BackColor = Color.White;
            }

            // 最大値
            DataGridViewTextBoxCell cellColmnMaxValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            if ( IsPowerAverageMaxValueError() )
            {
                cellColmnMaxValue_PowerAverage.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMaxValue_PowerAverage.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMaxValue_PowerAverage.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMaxValue_PowerAverage.Style.BackColor = Color.White;
            }

            // 最小値
            DataGridViewTextBoxCell cellColmnMinValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            if ( IsPowerAverageMinValueError() )
            {
                cellColmnMinValue_PowerAverage.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMinValue_PowerAverage.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMinValue_PowerAverage.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMinValue_PowerAverage.Style.BackColor = Color.White;
            }

            #endregion

            #region 行4 電力量
            iRow = 3;
            // 電力量
            DataGridViewTextBoxCell cellColmnValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            if ( IsIntegPowerValueError() )
            {
                cellColmnValue_TotalPower.Style.BackColor = Color.Red;
            }
            else if ( cellColmnValue_TotalPower.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnValue_TotalPower.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnValue_TotalPower.Style.BackColor = Color.White;
            }

            // 最大値
            DataGridViewTextBoxCell cellColmnMaxValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            if ( IsIntegPowerMaxValueError() )
            {
                cellColmnMaxValue_TotalPower.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMaxValue_TotalPower.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMaxValue_TotalPower.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMaxValue_TotalPower.Style.BackColor = Color.White;
            }

            // 最小値
            DataGridViewTextBoxCell cellColmnMinValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            if ( IsIntegPowerMinValueError() )
            {
                cellColmnMinValue_TotalPower.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMinValue_TotalPower.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMinValue_TotalPower.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMinValue_TotalPower.Style.BackColor = Color.White;
            }
            #endregion

            #region 行5 見掛け電力
            // Rows 4 to 8 use the same three-way rule; only the row index and the check method
            // change.
            iRow = 4;
            // 見掛け電力
            DataGridViewTextBoxCell cellColmnValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            if ( IsApparentPowerMeasValueError() )
            {
                cellColmnValue_VA.Style.BackColor = Color.Red;
            }
            else if ( cellColmnValue_VA.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnValue_VA.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnValue_VA.Style.BackColor = Color.White;
            }

            // 最大値
            DataGridViewTextBoxCell cellColmnMaxValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            if ( IsApparentPowerMaxValueError() )
            {
                cellColmnMaxValue_VA.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMaxValue_VA.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMaxValue_VA.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMaxValue_VA.Style.BackColor = Color.White;
            }

            // 最小値
            DataGridViewTextBoxCell cellColmnMinValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            if ( IsApparentPowerMinValueError() )
            {
                cellColmnMinValue_VA.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMinValue_VA.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMinValue_VA.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMinValue_VA.Style.BackColor = Color.White;
            }
            #endregion

            #region 行6 I入力実効値
            iRow = 5;
            // I入力実効値
            DataGridViewTextBoxCell cellColmnValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            if ( IsIrmsMeasValueError() )
            {
                cellColmnValue_Irms.Style.BackColor = Color.Red;
            }
            else if ( cellColmnValue_Irms.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnValue_Irms.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnValue_Irms.Style.BackColor = Color.White;
            }

            // 最大値
            DataGridViewTextBoxCell cellColmnMaxValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            if ( IsIrmsMaxValueError() )
            {
                cellColmnMaxValue_Irms.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMaxValue_Irms.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMaxValue_Irms.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMaxValue_Irms.Style.BackColor = Color.White;
            }

            // 最小値
            DataGridViewTextBoxCell cellColmnMinValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            if ( IsIrmsMinValueError() )
            {
                cellColmnMinValue_Irms.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMinValue_Irms.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMinValue_Irms.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMinValue_Irms.Style.BackColor = Color.White;
            }

            #endregion

            #region 行7 I入力ピーク値
            iRow = 6;
            // I入力ピーク値
            DataGridViewTextBoxCell cellColmnValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            if ( IsIpeakMeasValueError() )
            {
                cellColmnValue_Ipeak.Style.BackColor = Color.Red;
            }
            else if ( cellColmnValue_Ipeak.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnValue_Ipeak.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnValue_Ipeak.Style.BackColor = Color.White;
            }

            // 最大値
            DataGridViewTextBoxCell cellColmnMaxValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            if ( IsIpeakMaxValueError() )
            {
                cellColmnMaxValue_Ipeak.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMaxValue_Ipeak.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMaxValue_Ipeak.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMaxValue_Ipeak.Style.BackColor = Color.White;
            }

            // 最小値
            DataGridViewTextBoxCell cellColmnMinValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            if ( IsIpeakMinValueError() )
            {
                cellColmnMinValue_Ipeak.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMinValue_Ipeak.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMinValue_Ipeak.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMinValue_Ipeak.Style.BackColor = Color.White;
            }

            #endregion

            #region 行8 波高率（Ipeak/Irms）
            iRow = 7;
            // 波高率（Ipeak/Irms）
            DataGridViewTextBoxCell cellColmnValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            if ( IsCfIMeasValueError() )
            {
                cellColmnValue_CfI.Style.BackColor = Color.Red;
            }
            else if ( cellColmnValue_CfI.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnValue_CfI.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnValue_CfI.Style.BackColor = Color.White;
            }

            // 最大値
            DataGridViewTextBoxCell cellColmnMaxValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            if ( IsCfIMaxValueError() )
            {
                cellColmnMaxValue_CfI.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMaxValue_CfI.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMaxValue_CfI.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMaxValue_CfI.Style.BackColor = Color.White;
            }

            // 最小値
            DataGridViewTextBoxCell cellColmnMinValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            if ( IsCfIMinValueError() )
            {
                cellColmnMinValue_CfI.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMinValue_CfI.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMinValue_CfI.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMinValue_CfI.Style.BackColor = Color.White;
            }
            #endregion

            #region 行9 力率
            // For the power factor, the "(LEAD)" or "(LAG)" prefix does not affect the result,
            // since only "o.r" and "---" are searched for.
            iRow = 8;
            // 力率
            DataGridViewTextBoxCell cellColmnValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            if ( IsPfMeasValueError() )
            {
                cellColmnValue_Pf.Style.BackColor = Color.Red;
            }
            else if ( cellColmnValue_Pf.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnValue_Pf.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnValue_Pf.Style.BackColor = Color.White;
            }

            // 最大値
            DataGridViewTextBoxCell cellColmnMaxValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            if ( IsPfMaxValueError() )
            {
                cellColmnMaxValue_Pf.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMaxValue_Pf.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMaxValue_Pf.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMaxValue_Pf.Style.BackColor = Color.White;
            }

            // 最小値
            DataGridViewTextBoxCell cellColmnMinValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            if ( IsPfMinValueError() )
            {
                cellColmnMinValue_Pf.Style.BackColor = Color.Red;
            }
            else if ( cellColmnMinValue_Pf.Value.ToString().Contains( "---" ) )
            {
                // 未測定
                cellColmnMinValue_Pf.Style.BackColor = SystemColors.Control;
            }
            else
            {
                cellColmnMinValue_Pf.Style.BackColor = Color.White;
            }
            #endregion
        }

        /// <summary>
        /// 成績書表示用試験対象情報テーブルのエラーチェック
        /// </summary>
        private void OverRangeErrorProc_afterMeasurement()
		{
            // Runs the generic pass, then recolours the uncertainty value cell using the service's
            // error status, overriding whatever the generic pass set for that cell.
            OverRangeErrorProc();

            #region 行2 不確かさ(U)
            int iRow = 1;
            // 不確かさ(U)
            DataGridViewTextBoxCell cellColmnValue_U = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            // The stored-result check replaces the live-data flag. A cell that only contains "o.r"
            // is coloured red here only if the status bit is also set.
            if ( IsUtotalMeasValueError_afterMeasurement() )
			{
                cellColmnValue_U.Style.BackColor = Color.Red;
			}
			else if ( cellColmnValue_U.Value.ToString().Contains( "---" ) )
			{
                // 未測定
                cellColmnValue_U.Style.BackColor = SystemColors.Control;
            }
			else
			{
                cellColmnValue_U.Style.BackColor = Color.White;
			}

            #endregion
		}
        #endregion

        #region 個別の測定エラーチェック
        #region 4.1.4 電力
        /// <summary>
        /// 電力の測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsPowerMeasValueError()
        {
            // Each single-cell check reads the grid cell's current text, so it is only as current
            // as the last update that wrote the grid.
            int iRow = 0;
            DataGridViewTextBoxCell cellColmnValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            return cellColmnValue.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 電力の最大値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsPowerMaxValueError()
        {
            int iRow = 0;
            DataGridViewTextBoxCell cellColmnMaxValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            return cellColmnMaxValue.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 電力の最小値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsPowerMinValueError()
        {
            int iRow = 0;
            DataGridViewTextBoxCell cellColmnMinValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            return cellColmnMinValue.Value.ToString().Contains("o.r");
        }
        #endregion

        #region 4.1.5 不確かさ(U）
        /// <summary>
        /// 不確かさ(U)の測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsUtotalMeasValueError()
        {
            int iRow = 1;
            DataGridViewTextBoxCell cellColmnValue_U = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            // With live data present, bit 0x40000000 of m_MeasError marks the uncertainty as red
            // regardless of the text. Without live data only the "o.r" marker counts.
            if( m_Iec62301Data != null )
            {
                // 表示データオーバーフロー
                if( ( (int)m_Iec62301Data.m_MeasError & 0x40000000 ) == 0x40000000 )
                {
                    return true;
                }
            }

            return cellColmnValue_U.Value.ToString().Contains( "o.r" );
        }
        /// <summary>
        /// 成績書表示用試験対象情報テーブル：不確かさ(U)測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsUtotalMeasValueError_afterMeasurement()
        {
            // Tests only the highest bit of MeasurementErrorStatus. The cell text is not consulted
            // here.
            if ( ( m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & 0x80000000u ) == 0x80000000u )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 不確かさ(U)許容値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsUpermittedMeasValueError()
        {
            // The permitted-uncertainty cell turns red only on an "o.r" marker.
            int iRow = 1;
            DataGridViewTextBoxCell cellColmnMaxValue = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            return cellColmnMaxValue.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 不確かさ(U)最小値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsNotitleValueError()
        {
            // The unused min cell of the uncertainty row keeps "---", so this check stays false
            // unless that text changes.
            int iRow = 1;
            DataGridViewTextBoxCell cellColmnMinValue_Notitle = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            return cellColmnMinValue_Notitle.Value.ToString().Contains( "o.r" );
        }

        #endregion

        #region 4.1.6 平均電力値
        /// <summary>
        /// 平均電力値の測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsPowerAverageValueError()
        {
            int iRow = 2;
            DataGridViewTextBoxCell cellColmnValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            return cellColmnValue_PowerAverage.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 平均電力値の最大値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsPowerAverageMaxValueError()
        {
            int iRow = 2;
            DataGridViewTextBoxCell cellColmnMaxValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            return cellColmnMaxValue_PowerAverage.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 平均電力値の最小値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsPowerAverageMinValueError()
        {
            int iRow = 2;
            DataGridViewTextBoxCell cellColmnMinValue_PowerAverage = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            return cellColmnMinValue_PowerAverage.Value.ToString().Contains( "o.r" );
        }

        #endregion

        #region 4.1.7 電力量
        /// <summary>
        /// 電力量の測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsIntegPowerValueError()
        {
            // Energy value cell: red only on "o.r". The live path writes either a device string or
            // a formatted number, and only the device string can carry the marker.
            int iRow = 3;
            DataGridViewTextBoxCell cellColmnValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            return cellColmnValue_TotalPower.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 電力量の最大値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsIntegPowerMaxValueError()
        {
            int iRow = 3;
            DataGridViewTextBoxCell cellColmnMaxValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            return cellColmnMaxValue_TotalPower.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 電力量の最小値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsIntegPowerMinValueError()
        {
            int iRow = 3;
            DataGridViewTextBoxCell cellColmnMinValue_TotalPower = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            return cellColmnMinValue_TotalPower.Value.ToString().Contains( "o.r" );
        }
        #endregion

        #region 4.1.9 見掛け電力
        /// <summary>
        /// 見掛け電力の測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsApparentPowerMeasValueError()
        {
            int iRow = 4;
            DataGridViewTextBoxCell cellColmnValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            return cellColmnValue_VA.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 見掛け電力の最大値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsApparentPowerMaxValueError()
        {
            int iRow = 4;
            DataGridViewTextBoxCell cellColmnMaxValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            return cellColmnMaxValue_VA.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 見掛け電力の最小値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsApparentPowerMinValueError()
        {
            int iRow = 4;
            DataGridViewTextBoxCell cellColmnMinValue_VA = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            return cellColmnMinValue_VA.Value.ToString().Contains( "o.r" );
        }
        #endregion

        #region 4.2.1 I入力実効値
        /// <summary>
        /// I入力実効値の測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsIrmsMeasValueError()
        {
            int iRow = 5;
            DataGridViewTextBoxCell cellColmnValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            return cellColmnValue_Irms.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// I入力実効値の最大値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsIrmsMaxValueError()
        {
            int iRow = 5;
            DataGridViewTextBoxCell cellColmnMaxValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            return cellColmnMaxValue_Irms.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// I入力実効値の最小値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsIrmsMinValueError()
        {
            int iRow = 5;
            DataGridViewTextBoxCell cellColmnMinValue_Irms = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            return cellColmnMinValue_Irms.Value.ToString().Contains( "o.r" );
        }
        #endregion

        #region 4.2.2 I入力ピーク値
        /// <summary>
        /// I入力ピーク値の測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsIpeakMeasValueError()
        {
            int iRow = 6;
            DataGridViewTextBoxCell cellColmnValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            return cellColmnValue_Ipeak.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// I入力ピーク値の最大値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsIpeakMaxValueError()
        {
            int iRow = 6;
            DataGridViewTextBoxCell cellColmnMaxValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            return cellColmnMaxValue_Ipeak.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// I入力ピーク値の最小値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsIpeakMinValueError()
        {
            int iRow = 6;
            DataGridViewTextBoxCell cellColmnMinValue_Ipeak = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            return cellColmnMinValue_Ipeak.Value.ToString().Contains( "o.r" );
        }
        #endregion

        #region 4.3.2 波高率（Ipeak/Irms）
        /// <summary>
        /// 波高率（Ipeak/Irms）の測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsCfIMeasValueError()
        {
            int iRow = 7;
            DataGridViewTextBoxCell cellColmnValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            return cellColmnValue_CfI.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 波高率（Ipeak/Irms）の最大値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsCfIMaxValueError()
        {
            int iRow = 7;
            DataGridViewTextBoxCell cellColmnMaxValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            return cellColmnMaxValue_CfI.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 波高率（Ipeak/Irms）の最小値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsCfIMinValueError()
        {
            int iRow = 7;
            DataGridViewTextBoxCell cellColmnMinValue_CfI = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            return cellColmnMinValue_CfI.Value.ToString().Contains( "o.r" );
        }
        #endregion

        #region 4.3.3 力率
        /// <summary>
        /// 力率の測定値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsPfMeasValueError()
        {
            // Power-factor cells are built by GetRealPowerFactorPhase from a number, so their text
            // does not contain "o.r" unless a unit string supplies it.
            int iRow = 8;
            DataGridViewTextBoxCell cellColmnValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnValue"];
            return cellColmnValue_Pf.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 力率の最大値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsPfMaxValueError()
        {
            int iRow = 8;
            DataGridViewTextBoxCell cellColmnMaxValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMaxValue"];
            return cellColmnMaxValue_Pf.Value.ToString().Contains( "o.r" );
        }

        /// <summary>
        /// 力率の最小値エラー判定
        /// </summary>
        /// <returns>エラー状態時はTrue</returns>
        private bool IsPfMinValueError()
        {
            int iRow = 8;
            DataGridViewTextBoxCell cellColmnMinValue_Pf = (DataGridViewTextBoxCell)dgvTargetMeasValue.Rows[iRow].Cells["colmnMinValue"];
            return cellColmnMinValue_Pf.Value.ToString().Contains( "o.r" );
        }
       #endregion

        #endregion
        #endregion

        #region 表示イベント

        #region グラフイメージを保存する
        /// <summary>
        /// グラフイメージを保存する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void btnGraphToImage_Click(object sender, EventArgs e)
        {
            //カレントディレクトリにChartImage.pngグラフが保存される
            using ( MemoryStream ms = new MemoryStream() )
            {
                // Same PNG export as GetGraphImage, triggered by the button. It writes to the
                // current directory, not to a chosen path.
                chartTrendData.SaveImage( ms, System.Drawing.Imaging.ImageFormat.Png );
                Bitmap bmp = new Bitmap( ms );
                bmp.Save( "ChartImage.png", System.Drawing.Imaging.ImageFormat.Png );
                bmp.Dispose();
            }
        }
        #endregion

        #region スクロールバーを動かす度に呼び出されるEventハンドラ
        /// <summary>
        /// スクロールバー表示イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void vScrollBar1_Scroll( object sender, ScrollEventArgs e )
        {
            // Both scroll positions are written to the console on every scroll step.
            System.Console.WriteLine( e.NewValue );
            System.Console.WriteLine( e.OldValue );

            Axis axis = this.chartTrendData.ChartAreas[ 0 ].AxisY;
            // スクロールバーの現在地によりグラフの描画領域を決定
            axis.Maximum = m_GraphArea_MaxValue - axis.Interval * e.NewValue;
            axis.Minimum = axis.Maximum - axis.Interval * m_ydivnum;
            // Near the bottom the window is pinned to the floor while keeping its five-interval
            // height, so scrolling past the end shows the same window.
            if ( axis.Minimum < m_GraphArea_MinValue )
            {
                // 最小値が規定値より下回った場合最小値に合わせて最大値を調整する
                axis.Maximum = m_GraphArea_MinValue + axis.Interval * m_ydivnum;
                axis.Minimum = m_GraphArea_MinValue;
            }
        }
        #endregion

        /// <summary>
        /// Y軸初期化
        /// </summary>
        internal void InitializeYAxisValue()
        {
            // Resets the Y bounds and clears the zoom flag, but leaves the interval, grid spacing
            // and scroll bar as they are until the next redraw recalculates them.
            Axis axis = this.chartTrendData.ChartAreas[ 0 ].AxisY;
            axis.Maximum = GetGraphAreaMaxValue();
            axis.Minimum = GetGraphAreaMinValue();
            m_Zoomed = false;
        }

        #region スクロールバー関連の設定
        /// <summary>
        /// グラフ最大値を目盛り間隔で割ったスクロール分割数を返す
        /// </summary>
        /// <returns></returns>
        private int GetScrollbarDivisionNum()
        {
            // The truncated number of intervals in the full range. For example, 130 / 26 gives 5.
            // It depends on the axis interval having been set before the call.
            int iResult = iYScrollDivnum[ 0 ];

            Axis axis = this.chartTrendData.ChartAreas[ 0 ].AxisY;
            double dMaxValue = GetGraphAreaMaxValue();

            iResult = (int)( dMaxValue / axis.Interval );

            return iResult;
        }

        private int GetvScrollBarPosition_ZoomUp()
        {
            // Returns the first position whose window top lies below the current axis maximum. For
            // example, full scale 130, step 0.26 and maximum 1.8673 require 130 − 0.26·i < 1.8673,
            // so i = 493. It returns 0 if no position below Maximum qualifies.
            Axis dAxis = this.chartTrendData.ChartAreas[ 0 ].AxisY;
            double dGraphMaxValue = GetGraphAreaMaxValue();
            for ( int i = 0 ; i < vScrollBar1.Maximum ; i++ )
            {
                if ( dAxis.Maximum > ( dGraphMaxValue - dAxis.Interval * i ) )
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same search as the ZoomUp helper but one position earlier. If none qualifies it returns
        /// Maximum − 5, which equals the division count because Maximum was set to that count plus
        /// 5.
        /// </summary>
        private int GetvScrollBarPosition_ZoomDown()
        {
            Axis dAxis = this.chartTrendData.ChartAreas[ 0 ].AxisY;
            double dGraphMaxValue = GetGraphAreaMaxValue();
            for ( int i = 0 ; i < vScrollBar1.Maximum ; i++ )
            {
                if ( dAxis.Maximum > ( dGraphMaxValue - dAxis.Interval * i ) )
                {
                    return i - 1;
                }
            }

            return vScrollBar1.Maximum - 5;
        }

        /// <summary>
        /// グラフ最大値を取得
        /// </summary>
        /// <returns></returns>
        private double GetGraphAreaMaxValue()
        {
            // Without power information the full scale is 0, which is the case in which zooming in
            // restores the old view.
            if ( null == m_MeasurementService.PowerInfomationList )
            {
                return 0;
            }

            // Full scale is current range × voltage range × 1.3. For example, 0.1 A and 100 V give
            // 13 W. A zero product gives 1, so the axis always has a non-zero height.
            if ((m_MeasurementService.PowerInfomationList.dCurrentRange_TrendGraph * m_MeasurementService.PowerInfomationList.dVoltageRange_TrendGraph * 1.3) != 0)
            {
                return m_MeasurementService.PowerInfomationList.dCurrentRange_TrendGraph * m_MeasurementService.PowerInfomationList.dVoltageRange_TrendGraph * 1.3;
            }
			return 1;
		}

        /// <summary>
        /// グラフ最小値を取得
        /// </summary>
        /// <returns></returns>
        private double GetGraphAreaMinValue()
        {
            // 最小値が0より小さくなることは考えなくて良いとの判断
            return 0;
        }

        /// <summary>
        /// The parameter shadows the field of the same name, so only the passed value decides the
        /// format: below 1 gives six decimals (0.65), below 1000 gives three (13), and otherwise
        /// one (1300).
        /// </summary>
        private string GetYLabelStyleFormat( double m_GraphArea_MaxValue )
        {
            // グラフの最大値が1より低い場合、小数点以下６桁表示
            if ( m_GraphArea_MaxValue < 1 )
            {
                return "#0.000000";
            }
            else if ( m_GraphArea_MaxValue < 1000 )
            {
                return "#0.000";
            }

            return "#0.0";
        }
        #endregion
        /// <summary>
        /// Whole-measurement extremes from the service; zooming in uses them as the band to show.
        /// </summary>
        private void GetGraphData_MaxMin( out double dPowerMax , out double dPowerMin )
        {
            dPowerMax = m_MeasurementService.MeasurementInformationList.Power_MAX;
            dPowerMin = m_MeasurementService.MeasurementInformationList.Power_MIN;
        }
        #endregion

        internal void initialize_series()
        {
            // Series must be replaced on the UI thread. From another thread the work runs through
            // a blocking Invoke, and the call returns only after replacement.
            if ( this.InvokeRequired )
            {
                this.Invoke( new MyDelegateinitialize_series( this.initialize_power_series_Power ) );
                return;
            }
            initialize_power_series_Power();
        }

        private void initialize_power_series_Power()
        {
            // Each old series is disposed and replaced with an empty one. The empty power series
            // makes the next redraw replay all samples from time zero, whatever the service's
            // cursor says.
            if ( null != m_power_series_Power )
            {
                m_power_series_Power.Dispose();
                m_power_series_Power = null;
            }
            m_power_series_Power = new Series();

            if ( null != power_series_Slope )
            {
                power_series_Slope.Dispose();
                power_series_Slope = null;
            }
            power_series_Slope = new Series();

            if ( null != power_series_PowerAverage_Upper )
            {
                power_series_PowerAverage_Upper.Dispose();
                power_series_PowerAverage_Upper = null;
            }
            power_series_PowerAverage_Upper = new Series();

            if ( null != power_series_PowerAverage_Lower )
            {
                power_series_PowerAverage_Lower.Dispose();
                power_series_PowerAverage_Lower = null;
            }
            power_series_PowerAverage_Lower = new Series();

            if ( null != power_series_CumulativeAverage_MAX )
            {
                power_series_CumulativeAverage_MAX.Dispose();
                power_series_CumulativeAverage_MAX = null;
            }
            power_series_CumulativeAverage_MAX = new Series();

            if ( null != power_series_CumulativeAverage_MIN )
            {
                power_series_CumulativeAverage_MIN.Dispose();
                power_series_CumulativeAverage_MIN = null;
            }
            power_series_CumulativeAverage_MIN = new Series();
        }

        /// <summary>
        /// Setting this true asks the next redraw to reset the Y axis to the full range; the redraw
        /// clears it.
        /// </summary>
        internal bool initialize_YAxisvalue
        {
            get { return m_initialize_YAxisvalue; }
            set { m_initialize_YAxisvalue = value; }
        }

        /// <summary>
        /// フォームを閉じる処理中かどうか
        /// </summary>
        public bool IsClosing
        {
            // Read by the notification handler: while true, incoming data is dropped.
            get { return m_IsClosing; }
            set { m_IsClosing = value; }
        }

        /// <summary>
        /// 電力値系列の設定
        /// </summary>
        internal Series power_series_Power
        {
            // Replaces the power series from outside. If the new series is empty, the next redraw
            // replays every sample; otherwise appending resumes from the service's cursor.
            set { m_power_series_Power = value; }
        }

        #region Delegate Form
        /// <summary>
        /// The delegate signatures match SetDisplayData, DispGraph and
        /// initialize_power_series_Power, the three methods marshalled onto the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void MyDelegateSetDisplay();
        private delegate Series MyDelegateUpdateDisplay();
        private delegate void MyDelegateinitialize_series();
        #endregion

        #region プリント画面作成用
        /// <summary>
        /// PrintScreen用に当該フォームの画面イメージを取得
        /// </summary>
        /// <returns></returns>
        public Bitmap CaptureScreenShot()
        {
            // The bitmap covers the whole window, border and title bar included. The caller owns
            // the returned bitmap and must dispose it.
            Bitmap bmp = new Bitmap( this.Width, this.Height );
            Graphics gr = Graphics.FromImage( bmp );
            // The device context is borrowed from the Graphics object for PrintWindow to draw
            // into.
            IntPtr dc = gr.GetHdc();
            // Flag 0 asks PrintWindow for the full window, not just the client area, and it
            // renders even parts hidden behind other windows.
            PrintWindow( this.Handle, dc, 0 );
            // The device context must be released before the Graphics is disposed and before the
            // bitmap is used, or the drawn pixels may not be committed.
            gr.ReleaseHdc( dc );
            gr.Dispose();

            return bmp;
        }
        #endregion

    }
}
