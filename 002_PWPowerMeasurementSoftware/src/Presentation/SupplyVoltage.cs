/*
 * Keeps a four-row grid of supply readings up to date and colours each cell by its limits. Load
 * builds the rows with placeholders and subscribes to the service's power-data event. Each
 * notification stores the latest snapshot and moves onto the UI thread, where
 * UpdatePowerInformation fills the cells from the measurement items and OverRangeErrorProc colours
 * them. Shown and every Layout instead rewrite the measured, max and min cells from the service's
 * PowerInfomationList and colour the measured column from error status bits. Rows are addressed by
 * fixed index 0–3 and columns by name, and the colour checks read back cell text, so the fill and
 * colour passes depend on the same row order and text markers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvnoVia;
using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Service.Logic;
namespace PW_PowerMeasurementSoftware.Presentation
{
    public partial class SupplyVoltage : Form
    {
        /// <summary>
        /// Set only by the constructor that takes a service. Load, the notification handler,
        /// FormClosing and every catch block reach through it, so the form needs that constructor
        /// in order to work.
        /// </summary>
        private MeasurementService m_MeasurementService;

        /// <summary>
        /// Latest snapshot handed over by a power-data notification. It is null until the first
        /// notification arrives. While it is null, UpdatePowerInformation leaves the cells
        /// unchanged and the measured-value checks fall back to the cell text alone.
        /// </summary>
        public MeasDataForIEC62301 m_Iec62301Data;

        public global::PW_PowerMeasurementSoftware.DATA.DT_ExamInformation m_ExamInformation;

        /// <summary>
        /// Set to true by the close button so that notifications arriving during the short hide
        /// delay are ignored. Only Load and the public setter clear it.
        /// </summary>
        private bool m_IsClosing;

        #region プロパティ
        /// <summary>
        /// Read by the notification handler. Other code can reset it before the hidden form is
        /// shown again.
        /// </summary>
        public bool IsClosing
        {
            get { return m_IsClosing; }
            set { m_IsClosing = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Builds the controls only. m_MeasurementService stays null with this constructor.
        /// </summary>
        public SupplyVoltage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// 画面の初期化を行う。各変数の初期化を行う。
        /// </summary> 
        /// <param name="_MeasurementService">測定サービス</param>
        public SupplyVoltage(MeasurementService _MeasurementService)
        {
            InitializeComponent();

            // Every handler in this form uses the service for settings, limits, status and
            // logging.
            m_MeasurementService = _MeasurementService;
        }

        /// <summary>
        /// Win32 call that asks the window to paint itself into a given device context.
        /// CaptureScreenShot uses it to copy the form into a bitmap.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool PrintWindow(IntPtr hwnd, IntPtr hDC, uint nFlags);

        protected override void WndProc(ref Message m)
        {
            // A message with this number returns here without reaching base.WndProc, so its
            // default handling never runs for this window.
            if (m.Msg == 0xa3)
                return;

            base.WndProc(ref m);
        }
        #endregion

        #region イベント
        /// <summary>
        /// Docks the window to the right edge of the parent, with the bottom edges aligned. For
        /// example, a parent with Bottom 700 and Right 1000 and this form 300 high gives Top 400
        /// and Left 1000.
        /// </summary>
        public void InitializePosition(Form parentform)
        {
            this.Top = parentform.Bottom - this.Height;
            this.Left = parentform.Right;            
        }
       
        /// <summary>
        /// この画面がShownされた時に呼ばれる
        /// </summary> 
        private void SupplyVoltage_Shown(object sender, EventArgs e)
        {
            try
            {
                dgvSupplyVoltage.MultiSelect = false;
                // Clearing the current cell removes the selection highlight that the grid
                // otherwise puts on the first cell.
                dgvSupplyVoltage.CurrentCell = null;

                // Fills the measured, max and min cells from the service's stored values, so the
                // window opens showing the last results rather than placeholders.
                UpdatePowerInformation_afterMeasurement();
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("SupplyVoltage Shown():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// この画面がActivatedされた時に呼ばれる
        /// </summary> 
        private void SupplyVoltage_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// この画面がLayoutされた時に呼ばれる
        /// </summary> 
        private void SupplyVoltage_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
                // Layout can fire before Load has added the rows. The update below indexes rows
                // 0–3 directly, so it must not run on an empty grid.
                if (dgvSupplyVoltage.Rows.Count < 1)
                {
                    return;
                }

                // Layout fires on many size and visibility changes. Each one rewrites the
                // measured, max and min cells from PowerInfomationList and recolours them from the
                // error status bits, which replaces whatever the last live notification wrote.
                UpdatePowerInformation_afterMeasurement();
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("SupplyVoltage Layout():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        
        /// <summary>
        /// この画面がLoad時呼ばれる
        /// </summary> 
        private void SupplyVoltage_Load(object sender, EventArgs e)
        {
            try
            {
                // The rows must exist before the subscription below, because a notification
                // indexes rows 0–3 straight away.
                InitializePowerInformation();
                // From here on, power-data updates from the service reach
                // ServiceNotifyPowerInfoUpdateEventHandler.
                m_MeasurementService.ServiceNotifyEvent_PowerDataUpdate += new MeasurementServiceNotify(ServiceNotifyPowerInfoUpdateEventHandler);

                // Lets notifications through again. This is the only place besides the IsClosing
                // setter that clears the flag.
                m_IsClosing = false;
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("SupplyVoltage FormLoad():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void SupplyVoltage_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // During warm-up or measurement the method returns early and keeps the event
                // subscription. In any other state it unsubscribes.
                if (m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.WARMUP ||
                   m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASURE ||
                   m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS)
                {
                    return;
                }
                    
                // A new delegate for the same instance and method compares equal to the one added
                // in Load, so this removes that subscription.
                m_MeasurementService.ServiceNotifyEvent_PowerDataUpdate -= new MeasurementServiceNotify(ServiceNotifyPowerInfoUpdateEventHandler);
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("SupplyVoltage FormLoad():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void btnSullyVoltage_Click(object sender, EventArgs e)
        {
            DialogResult rtnRes;
            // The dialog is modal and owned by this form. It is disposed when the using block
            // ends.
            using (SupplyVoltageDlg dlg = new SupplyVoltageDlg(m_MeasurementService))
            {
                rtnRes = dlg.ShowDialog(this);

                // Rebuilds every row from the current settings and limits, whatever the dialog
                // returned, so the nominal values and ranges always match the stored conditions.
                InitializePowerInformation();

                dgvSupplyVoltage.MultiSelect = false;
                dgvSupplyVoltage.CurrentCell = null;
            }

            if (rtnRes == DialogResult.OK)
            {
                // Only an OK result broadcasts ChangeVoltRange through the service, so other
                // listeners refresh only when settings were accepted.
                m_MeasurementService.ExecuteServiceNotify(new MeasurementEventArgs(EmMeasurement.NotifyInformation.ChangeVoltRange));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Blocks any notification that arrives before the form is hidden.
            m_IsClosing = true;

            // The form hides on the first tick, about 100 ms later, rather than at once.
            timer1.Enabled = true;
            timer1.Interval = 100;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes this a one-shot tick.
            timer1.Enabled = false;
            // Hiding does not close or dispose the form, so the subscription, the grid and the
            // stored snapshot all survive until the form is shown again.
            this.Visible = false;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Clears the grid and rebuilds four rows in fixed order: voltage 0, frequency 1, CF 2 and
        /// THD 3. Every other method indexes the rows by these numbers. Each cell starts with a
        /// "---" placeholder, which the colouring pass paints grey, except the nominal and range
        /// cells, which are computed from the conditions and limits. Existing snapshot data, if
        /// any, is then applied, column widths are set and colours are refreshed.
        /// </summary>
        internal void InitializePowerInformation()
        {
            // Removing the rows also drops any per-cell colours and values left from earlier data.
            dgvSupplyVoltage.Rows.Clear();

            /////////////////測定値（Vrms）/////////////////
            dgvSupplyVoltage.Rows.Add();
            // Row header text comes from the resources, so the row labels can be localised.
            dgvSupplyVoltage.Rows[0].HeaderCell.Value = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_VOLTAGE;

            int iRowIndex = 0;
            //測定値
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];
            // The "---" text marks a cell with no reading. OverRangeErrorProc paints such a cell
            // in the Control colour unless its error check fires.
            measValueCell.Value = "---V";
            measValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //標準値
            DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmmNominalValue"];
            // The nominal value is the configured voltage followed by V, for example 230V.
            nominalValueCell.Value = m_MeasurementService.m_ConditionSetting.Cond.VOLT.ToString() + "V";
            nominalValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最大値
            DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMax"];
            maxValueCell.Value = "---V";
            maxValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最小値
            DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMin"];
            minValueCell.Value = "---V";
            minValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //上下限値値
            DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnUpperLower"];

            // The maximum adds the upper fraction of the nominal voltage. With VOLT 230 and
            // VOLTAGE_UPPER 0.01, voltMax is 230 + 2.3 = 232.3.
            var voltMax = m_MeasurementService.m_ConditionSetting.Cond.VOLT + (m_MeasurementService.PowerInfomationList.VOLTAGE_UPPER * m_MeasurementService.m_ConditionSetting.Cond.VOLT);
            // The lower fraction is added, not subtracted, so the minimum falls below nominal only
            // when VOLTAGE_LOWER is negative. With VOLT 230 and VOLTAGE_LOWER -0.01, voltMin is
            // 227.7.
            var voltMin = (m_MeasurementService.m_ConditionSetting.Cond.VOLT + (m_MeasurementService.PowerInfomationList.VOLTAGE_LOWER * m_MeasurementService.m_ConditionSetting.Cond.VOLT));

            upperLowerValueCell.Value = voltMin.ToString() + "～" + voltMax.ToString();
            upperLowerValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            /////////////////測定値（Hz）/////////////////
            dgvSupplyVoltage.Rows.Add();
            dgvSupplyVoltage.Rows[1].HeaderCell.Value = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_FREQUENCY;

            int iRowIndex_freq = 1;

            //測定値
            DataGridViewTextBoxCell freqmeasValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMeasValue"];
            freqmeasValueCell.Value = "---Hz";
            freqmeasValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //標準値
            DataGridViewTextBoxCell freqnominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmmNominalValue"];
            freqnominalValueCell.Value = m_MeasurementService.m_ConditionSetting.Cond.FREQ.ToString() + "Hz";
            freqnominalValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最大値
            DataGridViewTextBoxCell freqmaxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMax"];
            freqmaxValueCell.Value = "---Hz";
            freqmaxValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最小値
            DataGridViewTextBoxCell freqminValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMin"];
            freqminValueCell.Value = "---Hz";
            freqminValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //上下限値値
            DataGridViewTextBoxCell freqUpperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnUpperLower"];

            // Unlike the voltage range, both frequency fractions are given as positive magnitudes.
            // With FREQ 50 and FREQUENCY_UPPER 0.01, freqUpper is 50.5.
            var freqUpper = (1 + m_MeasurementService.PowerInfomationList.FREQUENCY_UPPER) * m_MeasurementService.m_ConditionSetting.Cond.FREQ;
            // The lower fraction is subtracted here. With FREQ 50 and FREQUENCY_LOWER 0.01,
            // freqLower is 49.5, so the cell shows 49.5～50.5.
            var freqLower = (1 - m_MeasurementService.PowerInfomationList.FREQUENCY_LOWER) * m_MeasurementService.m_ConditionSetting.Cond.FREQ;

            freqUpperLowerValueCell.Value = freqLower.ToString() + "～" + freqUpper.ToString();
            freqUpperLowerValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            /////////////////測定値（CF）/////////////////
            dgvSupplyVoltage.Rows.Add();
            dgvSupplyVoltage.Rows[2].HeaderCell.Value = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_CF;

            int iRowIndex_cf = 2;

            //測定値
            DataGridViewTextBoxCell cfmeasValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMeasValue"];
            cfmeasValueCell.Value = "---";
            cfmeasValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //標準値
            DataGridViewTextBoxCell cfnominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmmNominalValue"];
            cfnominalValueCell.Value = "---";
            cfnominalValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最大値
            DataGridViewTextBoxCell cfmaxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMax"];
            cfmaxValueCell.Value = "---";
            cfmaxValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最小値
            DataGridViewTextBoxCell cfminValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMin"];
            cfminValueCell.Value = "---";
            cfminValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //上下限値値
            DataGridViewTextBoxCell cfUpperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnUpperLower"];

            // The crest-factor limits are absolute values and do not depend on any nominal.
            var cfUpper = m_MeasurementService.PowerInfomationList.CF_UPPER;
            var cfLower = m_MeasurementService.PowerInfomationList.CF_LOWER;

            cfUpperLowerValueCell.Value = cfLower.ToString() + "～" + cfUpper.ToString();
            cfUpperLowerValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            /////////////////測定値（THD）/////////////////
            dgvSupplyVoltage.Rows.Add();
            dgvSupplyVoltage.Rows[3].HeaderCell.Value = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_THD;

            int iRowIndex_thd = 3;
            //測定値
            DataGridViewTextBoxCell thdmeasValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMeasValue"];
            thdmeasValueCell.Value = "---%";
            thdmeasValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //標準値
            DataGridViewTextBoxCell thdnominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmmNominalValue"];
            thdnominalValueCell.Value = "---";
            thdnominalValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最大値
            DataGridViewTextBoxCell thdmaxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMax"];
            thdmaxValueCell.Value = "---%";
            thdmaxValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最小値
            DataGridViewTextBoxCell thdminValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMin"];
            thdminValueCell.Value = "---%";
            thdminValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //上下限値値
            DataGridViewTextBoxCell thdUpperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnUpperLower"];

            // The THD limits are scaled by 100 for display. The measured-value check scales them
            // the same way, so the text and the colour agree.
            var thdUpper = m_MeasurementService.PowerInfomationList.THD_UPPER * 100;
            var thdLower = m_MeasurementService.PowerInfomationList.THD_LOWER * 100;

            // The lower limit uses "0.00" and the upper "#.00". For example, THD_LOWER 0 and
            // THD_UPPER 0.05 display as 0.00～5.00.
            thdUpperLowerValueCell.Value = thdLower.ToString("0.00") + "～" + thdUpper.ToString("#.00");
            thdUpperLowerValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Applies the current snapshot, if one exists, over the placeholders just written.
            UpdatePowerInformation();

            // Fixed pixel widths, because the designer disallows column resizing.
            dgvSupplyVoltage.Columns["colmnMeasValue"].Width = 70;
            dgvSupplyVoltage.Columns["colmmNominalValue"].Width = 55;
            dgvSupplyVoltage.Columns["colmnMax"].Width = 60;
            dgvSupplyVoltage.Columns["colmnMin"].Width = 60;
            dgvSupplyVoltage.Columns["colmnUpperLower"].Width = 83;
            // The row header gets whatever width is left after the listed column widths and a
            // 12-pixel margin. For example, a grid 400 wide gives 400 − 55 − 83 − 70 − 60 − 60 −
            // 12 = 60.
            dgvSupplyVoltage.RowHeadersWidth = dgvSupplyVoltage.Width - dgvSupplyVoltage.Columns["colmmNominalValue"].Width
                - dgvSupplyVoltage.Columns["colmnUpperLower"].Width - dgvSupplyVoltage.Columns["colmnMeasValue"].Width
                - dgvSupplyVoltage.Columns["colmnMax"].Width - dgvSupplyVoltage.Columns["colmnMin"].Width - 12;

            // UpdatePowerInformation colours cells only when snapshot data exists, so this call
            // makes sure the placeholder cells get their grey too.
            OverRangeErrorProc();
        }

        /// <summary>
        /// Copies the current snapshot into the grid. Each of the four measurement items fills its
        /// own row and is skipped if it is null. The measured, max and min columns come from the
        /// item's own strings, while the nominal and range cells are recomputed from the service
        /// settings. If there is no snapshot at all, nothing is written and no colouring runs.
        /// </summary>
        private void UpdatePowerInformation()
        {
            // Resets the grid-wide background. Per-cell styles set by the colouring pass still
            // take precedence over it.
            dgvSupplyVoltage.DefaultCellStyle.BackColor = SystemColors.Window;

            // No notification has arrived yet, so the cells keep whatever text they have.
            if (m_Iec62301Data != null)
            {
                MeasDataForIEC62301 meas62301 = m_Iec62301Data;
                int iUnitIndex = 0;

                CMeasItem volt = meas62301.m_PowerSourceData.m_Voltage;

                if (volt != null)
                {
                    dgvSupplyVoltage.Rows[0].HeaderCell.Value = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_VOLTAGE;

                    int iRowIndex = 0;
                    //測定値
                    DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];
                    // The second argument selects what the item reports: 0 fills the measured
                    // column here, 1 the max column and 2 the min column.
                    measValueCell.Value = volt.GetMeasValueString(iUnitIndex, 0, 0, true);
                    measValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //標準値
                    DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmmNominalValue"];
                    nominalValueCell.Value = m_MeasurementService.m_ConditionSetting.Cond.VOLT.ToString() + "V";
                    nominalValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //最大値
                    DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMax"];
                    // Same item with selector 1, shown in the max column.
                    maxValueCell.Value = volt.GetMeasValueString(iUnitIndex, 1, 0, true);
                    maxValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //最小値
                    DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMin"];
                    // Same item with selector 2, shown in the min column.
                    minValueCell.Value = volt.GetMeasValueString(iUnitIndex, 2, 0, true);
                    minValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //上下限値値
                    DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnUpperLower"];
                    // Uses the same range formula as InitializePowerInformation, so a settings
                    // change made since then appears with the next notification.
                    var voltMax = m_MeasurementService.m_ConditionSetting.Cond.VOLT + (m_MeasurementService.PowerInfomationList.VOLTAGE_UPPER * m_MeasurementService.m_ConditionSetting.Cond.VOLT);
                    var voltMin = (m_MeasurementService.m_ConditionSetting.Cond.VOLT + (m_MeasurementService.PowerInfomationList.VOLTAGE_LOWER * m_MeasurementService.m_ConditionSetting.Cond.VOLT));

                    upperLowerValueCell.Value = voltMin.ToString() + "～" + voltMax.ToString();
                    upperLowerValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                CMeasItem freqVolt = meas62301.m_PowerSourceData.m_FreqU;

                if (freqVolt != null)
                {
                    int iRowIndex_freq = 1;
                    dgvSupplyVoltage.Rows[1].HeaderCell.Value = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_FREQUENCY;

                    //測定値
                    DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMeasValue"];
                    measValueCell.Value = freqVolt.GetMeasValueString(iUnitIndex, 0, 0, true);
                    measValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //標準値
                    DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmmNominalValue"];
                    nominalValueCell.Value = m_MeasurementService.m_ConditionSetting.Cond.FREQ.ToString() + "Hz";
                    nominalValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //最大値
                    DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMax"];
                    maxValueCell.Value = freqVolt.GetMeasValueString(iUnitIndex, 1, 0, true);
                    maxValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //最小値
                    DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMin"];
                    minValueCell.Value = freqVolt.GetMeasValueString(iUnitIndex, 2, 0, true);
                    minValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //上下限値値
                    DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnUpperLower"];

                    var freqUpper = (1 + m_MeasurementService.PowerInfomationList.FREQUENCY_UPPER) * m_MeasurementService.m_ConditionSetting.Cond.FREQ;
                    var freqLower = (1 - m_MeasurementService.PowerInfomationList.FREQUENCY_LOWER) * m_MeasurementService.m_ConditionSetting.Cond.FREQ;

                    upperLowerValueCell.Value = freqLower.ToString() + "～" + freqUpper.ToString();
                    upperLowerValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                CMeasItem cfVolt = meas62301.m_PowerSourceData.m_CfU;

                if (cfVolt != null)
                {
                    int iRowIndex_cf = 2;
                    dgvSupplyVoltage.Rows[2].HeaderCell.Value = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_CF;

                    //測定値
                    DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMeasValue"];
                    // The crest-factor row has no nominal value. Only the measured, max and min
                    // readings come from the item.
                    measValueCell.Value = cfVolt.GetMeasValueString(iUnitIndex, 0, 0 , true);
                    measValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //標準値
                    DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmmNominalValue"];
                    // There is no nominal crest factor, so the placeholder stays and the cell
                    // remains Control-coloured.
                    nominalValueCell.Value = "---";
                    nominalValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //最大値
                    DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMax"];
                    maxValueCell.Value = cfVolt.GetMeasValueString(iUnitIndex, 1, 0, true);
                    maxValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //最小値
                    DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMin"];
                    minValueCell.Value = cfVolt.GetMeasValueString(iUnitIndex, 2, 0, true);
                    minValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //上下限値値
                    DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnUpperLower"];

                    var cfUpper = m_MeasurementService.PowerInfomationList.CF_UPPER;
                    var cfLower = m_MeasurementService.PowerInfomationList.CF_LOWER;

                    upperLowerValueCell.Value = cfLower.ToString() + "～" + cfUpper.ToString();
                    upperLowerValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                CMeasItem thdUVolt = meas62301.m_PowerSourceData.m_ThdU;

                if (thdUVolt != null)
                {
                    int iRowIndex_thd = 3;
                    dgvSupplyVoltage.Rows[3].HeaderCell.Value = global::PW_PowerMeasurementSoftware.Properties.Resources.IDS_THD;

                    //測定値
                    DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMeasValue"];
                    measValueCell.Value = thdUVolt.GetMeasValueString(iUnitIndex, 0, 0, true);
                    measValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //標準値
                    DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmmNominalValue"];
                    nominalValueCell.Value = "---";
                    nominalValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //最大値
                    DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMax"];
                    maxValueCell.Value = thdUVolt.GetMeasValueString(iUnitIndex, 1, 0, true);
                    maxValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //最小値
                    DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMin"];
                    minValueCell.Value = thdUVolt.GetMeasValueString(iUnitIndex, 2, 0, true);
                    minValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //上下限値値
                    DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnUpperLower"];

                    // Scaled to percent, like the range written at start-up.
                    double thdUpper = m_MeasurementService.PowerInfomationList.THD_UPPER * 100;
                    double thdLower = m_MeasurementService.PowerInfomationList.THD_LOWER * 100;

                    upperLowerValueCell.Value = thdLower.ToString("0.00") + "～" + thdUpper.ToString("#.00");
                    upperLowerValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Runs only when a snapshot exists. The measured-value checks inside it read that
                // snapshot and compare it against the limits.
                OverRangeErrorProc();
            }
            
        }

        /// <summary>
        /// メイン画面からサービス経由で通知された処理
        /// </summary> 
        public void ServiceNotifyPowerInfoUpdateEventHandler(object sender, MeasurementEventArgs ea)
        {
            // Called by the service for each power-data update, possibly from a non-UI thread.
            // Updates are dropped while the form is hidden or closing. The snapshot fields are
            // written on the caller's thread, and the grid work is then moved onto the UI thread.
            try
            {
                // A hidden form skips the update, so the shown grid can lag behind the service
                // until the next notification after it becomes visible again.
                if (!Visible || IsClosing)
                {
                    return;
                }

                // Stored before marshalling so that SetDisplayData and the limit checks on the UI
                // thread read this snapshot.
                m_Iec62301Data = ea.m_Iec62301Data;
                m_ExamInformation = ea.m_ExamInformation;

                if (InvokeRequired)
                {
                    // Invoke blocks the notifying thread until the grid has been updated on the UI
                    // thread, so the service waits for this form on every update.
                    Invoke(new MyDelegateSetDisplay(SetDisplayData));
                }
                else
                {
                    SetDisplayData(); 
                }

                // Asks for a repaint of the form after the cells change.
                BeginInvoke(new MethodInvoker(Invalidate));
            }
            catch (ObjectDisposedException odex)
            {
                // Raised when the form has already been disposed while a notification is in
                // flight. It is only logged, with no message box.
                m_MeasurementService.WrapperWritetbl("SupplyVoltage ServiceNotifyMeasurementUpdate() odex:" + odex.Message + Environment.NewLine + odex.StackTrace);
            }
            catch (Exception ex)
            {
                // Any other failure is logged and also shown to the user. On a non-UI thread the
                // message box is not owned by this form.
                m_MeasurementService.WrapperWritetbl("SupplyVoltage ServiceNotifyMeasurementUpdate() ex:" + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
           
        }

        /// <summary>
        /// Target of the Invoke delegate, so the grid update runs on the UI thread.
        /// </summary>
        internal void SetDisplayData()
        {
            UpdatePowerInformation();
        }

        /// <summary>
        /// Rewrites the measured, max and min cells of all four rows from the service's
        /// PowerInfomationList instead of the snapshot. The nominal and range cells are left as
        /// they are. It needs rows 0–3 to exist, so Layout guards it. Each value has three decimals
        /// and its unit string, so VOLTAGE 230.1234 with unit "V" shows as 230.123V.
        /// </summary>
        internal void UpdatePowerInformation_afterMeasurement()
        {
            int iRowIndex = 0;
            //測定値
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];
            // The "f3" format rounds to three decimals. Because a number is always written, the
            // "---" branch of the colour checks does not fire for these cells.
            measValueCell.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.VOLTAGE, m_MeasurementService.PowerInfomationList.VOLTAGE_UnitString);

            //最大値
            DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMax"];
            maxValueCell.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.VOLTAGE_MAX, m_MeasurementService.PowerInfomationList.VOLTAGE_UnitString);

            //最小値
            DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMin"];
            minValueCell.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.VOLTAGE_MIN, m_MeasurementService.PowerInfomationList.VOLTAGE_UnitString);

            //////////////////////////////////////
            int iRowIndexFreq = 1;
            //測定値
            DataGridViewTextBoxCell measValueCellFreq = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndexFreq].Cells["colmnMeasValue"];
            measValueCellFreq.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.FREQUENCY, m_MeasurementService.PowerInfomationList.FREQUENCY_UnitString);
            measValueCellFreq.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最大値
            DataGridViewTextBoxCell maxValueCellFreq = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndexFreq].Cells["colmnMax"];
            maxValueCellFreq.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.FREQUENCY_MAX, m_MeasurementService.PowerInfomationList.FREQUENCY_UnitString);
            maxValueCellFreq.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最小値
            DataGridViewTextBoxCell minValueCellFreq = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndexFreq].Cells["colmnMin"];
            minValueCellFreq.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.FREQUENCY_MIN, m_MeasurementService.PowerInfomationList.FREQUENCY_UnitString);
            minValueCellFreq.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //////////////////////////////////////
            int iRowIndexCf = 2;
            //測定値
            DataGridViewTextBoxCell measValueCellCf = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndexCf].Cells["colmnMeasValue"];
            measValueCellCf.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.CF, m_MeasurementService.PowerInfomationList.CF_UnitString);
            measValueCellCf.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最大値
            DataGridViewTextBoxCell maxValueCellCf = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndexCf].Cells["colmnMax"];
            maxValueCellCf.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.CF_MAX, m_MeasurementService.PowerInfomationList.CF_UnitString);
            maxValueCellCf.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最小値
            DataGridViewTextBoxCell minValueCellCf = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndexCf].Cells["colmnMin"];
            minValueCellCf.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.CF_MIN, m_MeasurementService.PowerInfomationList.CF_UnitString);
            minValueCellCf.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //////////////////////////////////////
            int iRowIndexThd = 3;
            //測定値
            DataGridViewTextBoxCell measValueCellThd = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndexThd].Cells["colmnMeasValue"];
            measValueCellThd.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.THD, m_MeasurementService.PowerInfomationList.THD_UnitString);
            measValueCellThd.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最大値
            DataGridViewTextBoxCell maxValueCellThd = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndexThd].Cells["colmnMax"];
            maxValueCellThd.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.THD_MAX, m_MeasurementService.PowerInfomationList.THD_UnitString);
            maxValueCellThd.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //最小値
            DataGridViewTextBoxCell minValueCellThd = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndexThd].Cells["colmnMin"];
            minValueCellThd.Value = String.Format("{0:f3}{1}", m_MeasurementService.PowerInfomationList.THD_MIN, m_MeasurementService.PowerInfomationList.THD_UnitString);
            minValueCellThd.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Colours with the status-bit rules, because these values come from the service lists
            // rather than a snapshot.
            OverRangeErrorProc_afterMEasurement();
        }

        /// <summary>
        /// OverRangeエラー発生処理
        /// </summary> 
        private void OverRangeErrorProc()
        {
            // Colours every cell of the four rows. A cell is red when its check is true. Otherwise
            // it is Control when its text contains "---". Otherwise the measured, max and min
            // columns turn White, while the nominal and range columns stay Control in both
            // non-error cases. The error check comes first, so a placeholder cell can still turn
            // red.
            int iRowIndex = 0;

            //電圧測定値（上下限値オーバー検出）
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];
            // This check compares the snapshot reading with the limits as well as looking for
            // "o.r" in the text.
            if (IsVoltageMeasValueError())
            {
                measValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (measValueCell.Value.ToString().Contains("---"))
            {
                // No reading yet. Greying it separates an empty cell from a valid white one.
                measValueCell.Style.BackColor = SystemColors.Control;   
            }
            else
            {
                measValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //標準値表示
            DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmmNominalValue"];
            // The nominal cell is painted the same Control colour whether or not it holds "---".
            // Only a red error changes it.
            if (IsVoltageNominalValueError())
            {
                nominalValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (nominalValueCell.Value.ToString().Contains("---"))
            {
                nominalValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                nominalValueCell.Style.BackColor = SystemColors.Control;
            }

            //最大値表示
            DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMax"];
            if (IsVoltageMaxValueError())
            {
                maxValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (maxValueCell.Value.ToString().Contains("---"))
            {
                maxValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                maxValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //最小値表示
            DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMin"];
            if (IsVoltageMinValueError())
            {
                minValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (minValueCell.Value.ToString().Contains("---"))
            {
                minValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                minValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //標準値表示
            DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnUpperLower"];
            // The range cell is red only if its text contains "o.r". Otherwise it is always
            // Control.
            if (IsVoltageUpperLowerError())
            {
                upperLowerValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (upperLowerValueCell.Value.ToString().Contains("---"))
            {
                upperLowerValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                upperLowerValueCell.Style.BackColor = SystemColors.Control;
            }

            //////////////////////////////////////////////////////////////
            int iRowIndex_freq = 1;
           
            //周波数測定値（上下限値オーバー検出）
            DataGridViewTextBoxCell measFreqValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMeasValue"];
            // Frequency uses the same three-way rule, with the measured cell checked against the
            // frequency range.
            if (IsFreqMeasValueError())
            {
                measFreqValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (measFreqValueCell.Value.ToString().Contains("---"))
            {
                measFreqValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                measFreqValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //標準値表示
            DataGridViewTextBoxCell nominalFreqValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmmNominalValue"];
            if (IsFreqNominalValueError())
            {
                nominalFreqValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (nominalFreqValueCell.Value.ToString().Contains("---"))
            {
                nominalFreqValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                nominalFreqValueCell.Style.BackColor = SystemColors.Control;
            }

            //最大値表示
            DataGridViewTextBoxCell maxFreqValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMax"];
            if (IsFreqMaxValueError())
            {
                maxFreqValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (maxFreqValueCell.Value.ToString().Contains("---"))
            {
                maxFreqValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                maxFreqValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //最小値表示
            DataGridViewTextBoxCell minFreqValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMin"];
            if (IsFreqMinValueError())
            {
                minFreqValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (minFreqValueCell.Value.ToString().Contains("---"))
            {
                minFreqValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                minFreqValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //上下限表示
            DataGridViewTextBoxCell upperLowerFreqValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnUpperLower"];
            if (IsFreqUpperLowerError())
            {
                upperLowerFreqValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (upperLowerFreqValueCell.Value.ToString().Contains("---"))
            {
                upperLowerFreqValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                upperLowerFreqValueCell.Style.BackColor = SystemColors.Control;
            }

            //////////////////////////////////////////////////////////////
            int iRowIndex_cf = 2;

            //測定値（上下限値オーバー検出）
            DataGridViewTextBoxCell measCfValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMeasValue"];
            // Crest factor follows the same pattern, with the measured cell checked against
            // CF_LOWER and CF_UPPER.
            if (IsCfMeasValueError())
            {
                measCfValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (measCfValueCell.Value.ToString().Contains("---"))
            {
                measCfValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                measCfValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //標準値表示
            DataGridViewTextBoxCell nominalCfValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmmNominalValue"];
            if (IsCfNominalValueError())
            {
                nominalCfValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (nominalCfValueCell.Value.ToString().Contains("---"))
            {
                nominalCfValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                nominalCfValueCell.Style.BackColor = SystemColors.Control;
            }

            //最大値表示
            DataGridViewTextBoxCell maxCfValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMax"];
            if (IsCfMaxValueError())
            {
                maxCfValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (maxCfValueCell.Value.ToString().Contains("---"))
            {
                maxCfValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                maxCfValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //最小値表示
            DataGridViewTextBoxCell minCfValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMin"];
            if (IsCfMinValueError())
            {
                minCfValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (minCfValueCell.Value.ToString().Contains("---"))
            {
                minCfValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                minCfValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //上下限表示
            DataGridViewTextBoxCell upperLowerCfValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnUpperLower"];
            if (IsCfUpperLowerError())
            {
                upperLowerCfValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (upperLowerCfValueCell.Value.ToString().Contains("---"))
            {
                upperLowerCfValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                upperLowerCfValueCell.Style.BackColor = SystemColors.Control;
            }

            //////////////////////////////////////////////////////////////
            int iRowIndex_thd = 3;
            
            //残留高調波性分（u）測定値（上下限値オーバー検出）
            DataGridViewTextBoxCell measThdValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMeasValue"];
            // THD follows the same pattern, with the measured cell checked against the
            // percent-scaled THD limits.
            if (IsThdMeasValueError())
            {
                measThdValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (measThdValueCell.Value.ToString().Contains("---"))
            {
                measThdValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                measThdValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //標準値表示
            DataGridViewTextBoxCell nominalThdValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmmNominalValue"];
            if (IsThdNominalValueError())
            {
                nominalThdValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (nominalThdValueCell.Value.ToString().Contains("---"))
            {
                nominalThdValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                nominalThdValueCell.Style.BackColor = SystemColors.Control;
            }

            //最大値表示
            DataGridViewTextBoxCell maxThdValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMax"];
            if (IsThdMaxValueError())
            {
                maxThdValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (maxThdValueCell.Value.ToString().Contains("---"))
            {
                maxThdValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                maxThdValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //最小値表示
            DataGridViewTextBoxCell minThdValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMin"];
            if (IsThdMinValueError())
            {
                minThdValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (minThdValueCell.Value.ToString().Contains("---"))
            {
                minThdValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                minThdValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //上下限表示
            DataGridViewTextBoxCell upperLowerThdValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnUpperLower"];
            if (IsThdUpperLowerError())
            {
                upperLowerThdValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (upperLowerThdValueCell.Value.ToString().Contains("---"))
            {
                upperLowerThdValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                upperLowerThdValueCell.Style.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Runs the normal colouring first so that every cell gets a colour, then repaints only the
        /// measured column of each row. There, a measured cell turns red from the service's error
        /// status bits or from "o.r" in its text, not from a comparison with the limits. The order
        /// matters: if it were reversed, the snapshot-based check would overwrite these colours.
        /// </summary>
        private void OverRangeErrorProc_afterMEasurement()
        {
            // Besides the other columns, this also colours the measured cells from the snapshot,
            // if one exists. The lines below then replace those colours.
            OverRangeErrorProc();

            int iRowIndex = 0;

            //電圧測定値（上下限値オーバー検出）
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];
            // The voltage measured cell is red when either of its two status bits is set.
            if (IsVoltageMeasValueError_afterMeasurement())
            {
                measValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (measValueCell.Value.ToString().Contains("---"))
            {
                measValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                measValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //周波数測定値（上下限値オーバー検出）
            int iRowIndex_freq = 1;
            DataGridViewTextBoxCell measFreqValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_freq].Cells["colmnMeasValue"];
            if (IsFreqMeasValueError_afterMeasurement())
            {
                measFreqValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (measFreqValueCell.Value.ToString().Contains("---"))
            {
                measFreqValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                measFreqValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //測定値（上下限値オーバー検出）
            int iRowIndex_cf = 2;
            DataGridViewTextBoxCell measCfValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_cf].Cells["colmnMeasValue"];
            if (IsCfMeasValueError_afterMeasurement())
            {
                measCfValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (measCfValueCell.Value.ToString().Contains("---"))
            {
                measCfValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                measCfValueCell.Style.BackColor = System.Drawing.Color.White;
            }

            //残留高調波性分（u）測定値（上下限値オーバー検出）
            int iRowIndex_thd = 3;
            DataGridViewTextBoxCell measThdValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex_thd].Cells["colmnMeasValue"];
            if (IsThdMeasValueError_afterMeasurement())
            {
                measThdValueCell.Style.BackColor = System.Drawing.Color.Red;
            }
            else if (measThdValueCell.Value.ToString().Contains("---"))
            {
                measThdValueCell.Style.BackColor = SystemColors.Control;
            }
            else
            {
                measThdValueCell.Style.BackColor = System.Drawing.Color.White;
            }
        }

        //電圧測定値
        private bool IsVoltageMeasValueError()
        {
            // The voltage reading is out of range when it lies strictly above the upper bound or
            // strictly below the lower bound, which are computed exactly as in the displayed
            // range. A value equal to a bound passes. Without a snapshot, or when the reading is
            // within range, the cell text decides: "o.r" means an error.
            int iRowIndex = 0;
            bool err = false;
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];

            if (m_Iec62301Data != null)
            {
                MeasDataForIEC62301 meas62301 = m_Iec62301Data;
                int iUnitIndex = 0;
                CMeasItem volt = meas62301.m_PowerSourceData.m_Voltage;
                // With VOLT 230, VOLTAGE_UPPER 0.01 and VOLTAGE_LOWER -0.01, upper is 232.3 and
                // lower is 227.7, so a reading of 232.4 returns true.
                double upper = m_MeasurementService.m_ConditionSetting.Cond.VOLT + (m_MeasurementService.PowerInfomationList.VOLTAGE_UPPER * m_MeasurementService.m_ConditionSetting.Cond.VOLT);
                double lower = (m_MeasurementService.m_ConditionSetting.Cond.VOLT + (m_MeasurementService.PowerInfomationList.VOLTAGE_LOWER * m_MeasurementService.m_ConditionSetting.Cond.VOLT));

                // Selector 0 reads the same quantity that UpdatePowerInformation shows in the
                // measured column.
                if (volt != null && (volt.GetMeasValue(iUnitIndex, 0, 0) > upper || volt.GetMeasValue(iUnitIndex, 0, 0) < lower))
                {
                    return true;
                }
            }

            // Reached when there is no snapshot or the reading is within limits. The text marker
            // can still flag the cell.
            if (measValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //電圧測定値
        private bool IsVoltageMeasValueError_afterMeasurement()
        {
            // Does not look at any snapshot. The voltage result comes only from the service's
            // status word and the cell text.
            int iRowIndex = 0;
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];

            // Each mask is compared with itself after the AND, so the test is whether that single
            // bit is set. All other bits in the status word are ignored.
            if ((m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & 16384u) == 16384u ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & 1024u) == 1024u)
            {
                return true;
            }

            if (measValueCell.Value.ToString().Contains("o.r"))
            {
                return true;
            }

            return false;
        }

        //電圧標準値
        private bool IsVoltageNominalValueError()
        {
            // The nominal, max, min and range checks below all test their cell text only for the
            // "o.r" marker. They never compare numbers.
            int iRowIndex = 0;
            bool err = false;
            DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmmNominalValue"];
            if (nominalValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //電圧最大値
        private bool IsVoltageMaxValueError()
        {
            int iRowIndex = 0;
            bool err = false;
            DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMax"];

            if (maxValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //電圧最小値
        private bool IsVoltageMinValueError()
        {
            int iRowIndex = 0;
            bool err = false;
            DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMin"];

            if (minValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //電圧上下限値
        private bool IsVoltageUpperLowerError()
        {
            int iRowIndex = 0;
            bool err = false;
            DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnUpperLower"];

            if (upperLowerValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //周波数測定値
        private bool IsFreqMeasValueError()
        {
            // The frequency reading is compared with the same bounds as the displayed range, using
            // strict comparisons. With FREQ 50 and both fractions at 0.01, 50.6 returns true and
            // 50.5 does not.
            int iRowIndex = 1;
            bool err = false;
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];

            if (m_Iec62301Data != null)
            {
                MeasDataForIEC62301 meas62301 = m_Iec62301Data;
                int iUnitIndex = 0;
                CMeasItem freq = meas62301.m_PowerSourceData.m_FreqU;
                // The upper bound adds the upper fraction and the lower bound subtracts the lower
                // fraction, as in the displayed range.
                double upper = (1 + m_MeasurementService.PowerInfomationList.FREQUENCY_UPPER) * m_MeasurementService.m_ConditionSetting.Cond.FREQ;
                double lower = (1 - m_MeasurementService.PowerInfomationList.FREQUENCY_LOWER) * m_MeasurementService.m_ConditionSetting.Cond.FREQ;
                if (freq != null && (freq.GetMeasValue(iUnitIndex, 0, 0) > upper || freq.GetMeasValue(iUnitIndex, 0, 0) < lower))
                {
                    return true;
                }
            }

            if (measValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //周波数測定値
        private bool IsFreqMeasValueError_afterMeasurement()
        {
            // The frequency result comes from its own pair of status bits or from "o.r" in the
            // cell text.
            int iRowIndex = 1;
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];

            // This pair of masks is separate from the voltage pair, so a voltage error never
            // reddens the frequency cell.
            if ((m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & 32768u) == 32768u ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & 2048u) == 2048u)
            {
                return true;
            }

            if (measValueCell.Value.ToString().Contains("o.r"))
            {
                return true;
            }

            return false;
        }

        //周波数標準値
        private bool IsFreqNominalValueError()
        {
            int iRowIndex = 1;
            bool err = false;
            DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmmNominalValue"];
            if (nominalValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //周波数最大値
        private bool IsFreqMaxValueError()
        {
            int iRowIndex = 1;
            bool err = false;
            DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMax"];
            if (maxValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //周波数最小値
        private bool IsFreqMinValueError()
        {
            int iRowIndex = 1;
            bool err = false;
            DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMin"];
            if (minValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //周波数上下限値
        private bool IsFreqUpperLowerError()
        {
            int iRowIndex = 1;
            bool err = false;
            DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnUpperLower"];

            if (upperLowerValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //CF測定値
        private bool IsCfMeasValueError()
        {
            // Crest factor is compared directly with the absolute limits CF_LOWER and CF_UPPER,
            // with no nominal involved. A value equal to a limit passes.
            int iRowIndex = 2;
            bool err = false;
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];

            if (m_Iec62301Data != null)
            {
                MeasDataForIEC62301 meas62301 = m_Iec62301Data;
                int iUnitIndex = 0;
                CMeasItem cf = meas62301.m_PowerSourceData.m_CfU;
                double upper = m_MeasurementService.PowerInfomationList.CF_UPPER;
                double lower = m_MeasurementService.PowerInfomationList.CF_LOWER;
                if (cf != null && (cf.GetMeasValue(iUnitIndex, 0, 0) > upper || cf.GetMeasValue(iUnitIndex, 0, 0) < lower))
                {
                    return true;
                }
            }

            if (measValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //CF測定値
        private bool IsCfMeasValueError_afterMeasurement()
        {
            int iRowIndex = 2;
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];

            // Crest factor has its own pair of status bits, tested the same way as the voltage
            // pair.
            if ((m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & 65536u) == 65536u ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & 4096u) == 4096u)
            {
                return true;
            }

            if (measValueCell.Value.ToString().Contains("o.r"))
            {
                return true;
            }

            return false;
        }

        //CF標準値
        private bool IsCfNominalValueError()
        {
            int iRowIndex = 2;
            bool err = false;
            DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmmNominalValue"];
            if (nominalValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //CF最大値
        private bool IsCfMaxValueError()
        {
            int iRowIndex = 2;
            bool err = false;
            DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMax"];
            if (maxValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //CF最小値
        private bool IsCfMinValueError()
        {
            int iRowIndex = 2;
            bool err = false;
            DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMin"];
            if (minValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //CF上下限値
        private bool IsCfUpperLowerError()
        {
            int iRowIndex = 2;
            bool err = false;
            DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnUpperLower"];

            if (upperLowerValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //THD測定値
        private bool IsThdMeasValueError()
        {
            // THD is compared with percent-scaled limits. With THD_UPPER 0.05 the upper bound is
            // 5, so a reading of 5.2 returns true.
            int iRowIndex = 3;
            bool err = false;
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];

            if (m_Iec62301Data != null)
            {
                MeasDataForIEC62301 meas62301 = m_Iec62301Data;
                int iUnitIndex = 0;
                CMeasItem cf = meas62301.m_PowerSourceData.m_ThdU;
                // Scaled to percent, like the range text, so the comparison matches what the user
                // sees.
                double upper = m_MeasurementService.PowerInfomationList.THD_UPPER * 100;
                double lower = m_MeasurementService.PowerInfomationList.THD_LOWER * 100;
                if (cf != null && (cf.GetMeasValue(iUnitIndex, 0, 0) > upper || cf.GetMeasValue(iUnitIndex, 0, 0) < lower))
                {
                    return true;
                }
            }

            if (measValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }

            return err;
        }

        //THD測定値
        private bool IsThdMeasValueError_afterMeasurement()
        {
            int iRowIndex = 3;
            DataGridViewTextBoxCell measValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMeasValue"];           

            // THD has its own pair of status bits, tested the same way as the other rows.
            if ((m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & 131072u) == 131072u ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & 8192u) == 8192u)
            {
                return true;
            }

            if (measValueCell.Value.ToString().Contains("o.r"))
            {
                return true;
            }

            return false;
        }

        //THD標準値
        private bool IsThdNominalValueError()
        {
            int iRowIndex = 3;
            bool err = false;
            DataGridViewTextBoxCell nominalValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmmNominalValue"];
            if (nominalValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //THD最大値
        private bool IsThdMaxValueError()
        {
            int iRowIndex = 3;
            bool err = false;
            DataGridViewTextBoxCell maxValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMax"];
            if (maxValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //THD最小値
        private bool IsThdMinValueError()
        {
            int iRowIndex = 3;
            bool err = false;
            DataGridViewTextBoxCell minValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnMin"];
            if (minValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        //THD上下限値
        private bool IsThdUpperLowerError()
        {
            int iRowIndex = 3;
            bool err = false;
            DataGridViewTextBoxCell upperLowerValueCell = (DataGridViewTextBoxCell)dgvSupplyVoltage.Rows[iRowIndex].Cells["colmnUpperLower"];

            if (upperLowerValueCell.Value.ToString().Contains("o.r"))
            {
                err = true;
            }
            return err;
        }

        /// <summary>
        /// 画面をキャプチャする
        /// Bitmap型で返す
        /// </summary>
        /// <returns>画面イメージ</returns>
        public Bitmap CaptureScreenShot()
        {
            // The bitmap uses the form's outer size, so the capture includes the border and
            // caption as well as the client area.
            Bitmap bmp = new Bitmap(this.Width, this.Height);
           
            Graphics graphics = Graphics.FromImage(bmp);
           
            // While the device context is held, the Graphics object cannot be used for drawing, so
            // the context must be released before the Graphics is disposed.
            IntPtr dc = graphics.GetHdc();
          
            // Flag 0 asks for the whole window. The return value is not checked, so a failed print
            // still returns a bitmap.
            PrintWindow(this.Handle, dc, 0);
           
            graphics.ReleaseHdc(dc);
           
            graphics.Dispose();
         
            // The method keeps no reference to the bitmap, so the caller owns it and must dispose
            // it.
            return bmp;                     
        }
        #endregion

        #region defenition
        /// <summary>
        /// A parameterless delegate, so that Invoke can run SetDisplayData on the UI thread.
        /// </summary>
        private delegate void MyDelegateSetDisplay();
        #endregion
    }
}
