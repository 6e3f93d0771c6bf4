/*
 * Keeps a fixed grid of labels in step with the stability-check state held by a shared
 * MeasurementService, with one column per check method at indices 0 to 4 of StableCheckCondition.
 * Load subscribes to the service's stop-factor update event, and each notification is marshalled
 * to the UI thread to rewrite the labels of every enabled method. Shown, Activated and Layout
 * first copy the five enable switches from the condition settings into the service's condition
 * entries and then refresh the same way. Millisecond counts become HH:MM:SS text with unbounded
 * hours through one helper, and the method-0 slope gets a metric prefix chosen from the size of
 * that method's average power. The same values, built straight from the service rather than read
 * back from the labels, can be written to a Shift_JIS CSV file, and the window can render itself
 * into a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.Entity.Enum;
using System.Drawing;
using System.Runtime.InteropServices;
using PW_PowerMeasurementSoftware.Service.Logic;

namespace PW_PowerMeasurementSoftware.Presentation
{
    public partial class StopFactorValue : Form
    {
        /// <summary>
        /// Shared service whose Stablecheck data is read on every refresh, and into whose condition
        /// entries this form writes the enable flags; it is replaced only through
        /// UpdateMeasurementService.
        /// </summary>
        MeasurementService m_MeasurementService;
        /// <summary>
        /// Every value label that InitLabelText resets to "---", filled in the constructor; caption
        /// and header labels are not in it, so their designer text survives a reset.
        /// </summary>
        private Label[] m_lblControl;
        /// <summary>
        /// Set by the Close button and cleared again on Load; exposed through IsClosing.
        /// </summary>
        private bool m_IsClosing;

        /// <summary>
        /// True after the Close button has hidden the window and false again once Load runs; the
        /// setter lets outside code change the flag directly.
        /// </summary>
        public bool IsClosing
        {
            get
            {
                return m_IsClosing;
            }
            set
            {
                m_IsClosing = value;
            }
        }

        #region 初期化
        /// <summary>
        /// InitializeComponent must run first because it creates the label objects that the array
        /// below captures; the service is stored only afterwards, so anything raised during
        /// InitializeComponent sees a null service.
        /// </summary>
        public StopFactorValue(MeasurementService _MeasurementService)
        {
            InitializeComponent();
            m_MeasurementService = _MeasurementService;

            // The declared length must equal the number of initializers or the code does not
            // compile: 3 timestamp labels plus 26 rows of 5 methods gives 3 + 130 = 133, so adding
            // a label here means raising the number as well.
            m_lblControl = new Label[133]
            {
                lblStartTime
                ,lblEndTime
                ,lblPastTime
                ,lblTotalTime_Cond1
                ,lblTotalTime_Cond2
                ,lblTotalTime_Cond3
                ,lblTotalTime_Cond4
                ,lblTotalTime_Cond5
                ,lblWormupEndTime_Cond1
                ,lblWormupEndTime_Cond2
                ,lblWormupEndTime_Cond3
                ,lblWormupEndTime_Cond4
                ,lblWormupEndTime_Cond5
                ,lblCalcTime_Cond1
                ,lblCalcTime_Cond2
                ,lblCalcTime_Cond3
                ,lblCalcTime_Cond4
                ,lblCalcTime_Cond5
                ,lblPowerAverage_Cond1
                ,lblPowerAverage_Cond2
                ,lblPowerAverage_Cond3
                ,lblPowerAverage_Cond4
                ,lblPowerAverage_Cond5
                ,lblCycleTimeNum_Cond1
                ,lblCycleTimeNum_Cond2
                ,lblCycleTimeNum_Cond3
                ,lblCycleTimeNum_Cond4
                ,lblCycleTimeNum_Cond5
                ,lblCycleTime_Cond1
                ,lblCycleTime_Cond2
                ,lblCycleTime_Cond3
                ,lblCycleTime_Cond4
                ,lblCycleTime_Cond5
                ,lblPeriod1_StartTime_Cond1
                ,lblPeriod1_StartTime_Cond2
                ,lblPeriod1_StartTime_Cond3
                ,lblPeriod1_StartTime_Cond4
                ,lblPeriod1_StartTime_Cond5
                ,lblPeriod1_CenterTime_Cond1
                ,lblPeriod1_CenterTime_Cond2
                ,lblPeriod1_CenterTime_Cond3
                ,lblPeriod1_CenterTime_Cond4
                ,lblPeriod1_CenterTime_Cond5
                ,lblPeriod1_TimeSpan_Cond1
                ,lblPeriod1_TimeSpan_Cond2
                ,lblPeriod1_TimeSpan_Cond3
                ,lblPeriod1_TimeSpan_Cond4
                ,lblPeriod1_TimeSpan_Cond5
                ,lblPowerAverage1_Cond1
                ,lblPowerAverage1_Cond2
                ,lblPowerAverage1_Cond3
                ,lblPowerAverage1_Cond4
                ,lblPowerAverage1_Cond5
                ,lblIntegPower1_Cond1
                ,lblIntegPower1_Cond2
                ,lblIntegPower1_Cond3
                ,lblIntegPower1_Cond4
                ,lblIntegPower1_Cond5
                ,lblPeriod2_StartTime_Cond1
                ,lblPeriod2_StartTime_Cond2
                ,lblPeriod2_StartTime_Cond3
                ,lblPeriod2_StartTime_Cond4
                ,lblPeriod2_StartTime_Cond5
                ,lblPeriod2_CenterTime_Cond1
                ,lblPeriod2_CenterTime_Cond2
                ,lblPeriod2_CenterTime_Cond3
                ,lblPeriod2_CenterTime_Cond4
                ,lblPeriod2_CenterTime_Cond5
                ,lblPeriod2_TimeSpan_Cond1
                ,lblPeriod2_TimeSpan_Cond2
                ,lblPeriod2_TimeSpan_Cond3
                ,lblPeriod2_TimeSpan_Cond4
                ,lblPeriod2_TimeSpan_Cond5
                ,lblPowerAverage2_Cond1
                ,lblPowerAverage2_Cond2
                ,lblPowerAverage2_Cond3
                ,lblPowerAverage2_Cond4
                ,lblPowerAverage2_Cond5
                ,lblIntegPower2_Cond1
                ,lblIntegPower2_Cond2
                ,lblIntegPower2_Cond3
                ,lblIntegPower2_Cond4
                ,lblIntegPower2_Cond5
                ,lblSectionCompare_PowerAverage_Cond1
                ,lblSectionCompare_PowerAverage_Cond2
                ,lblSectionCompare_PowerAverage_Cond3
                ,lblSectionCompare_PowerAverage_Cond4
                ,lblSectionCompare_PowerAverage_Cond5
                ,lblSectionCompare_IntegPower_Cond1
                ,lblSectionCompare_IntegPower_Cond2
                ,lblSectionCompare_IntegPower_Cond3
                ,lblSectionCompare_IntegPower_Cond4
                ,lblSectionCompare_IntegPower_Cond5
                ,lblSectionCompare_Time_Cond1
                ,lblSectionCompare_Time_Cond2
                ,lblSectionCompare_Time_Cond3
                ,lblSectionCompare_Time_Cond4
                ,lblSectionCompare_Time_Cond5
                ,lblSlope_Cond1
                ,lblSlope_Cond2
                ,lblSlope_Cond3
                ,lblSlope_Cond4
                ,lblSlope_Cond5
                ,lblcumulativeave_MAX_Cond1
                ,lblcumulativeave_MAX_Cond2
                ,lblcumulativeave_MAX_Cond3
                ,lblcumulativeave_MAX_Cond4
                ,lblcumulativeave_MAX_Cond5
                ,lblcumulativeave_MIN_Cond1
                ,lblcumulativeave_MIN_Cond2
                ,lblcumulativeave_MIN_Cond3
                ,lblcumulativeave_MIN_Cond4
                ,lblcumulativeave_MIN_Cond5
                ,lblPowerAverage_UpperLimit_Cond1
                ,lblPowerAverage_UpperLimit_Cond2
                ,lblPowerAverage_UpperLimit_Cond3
                ,lblPowerAverage_UpperLimit_Cond4
                ,lblPowerAverage_UpperLimit_Cond5
                ,lblPowerAverage_LowerLimit_Cond1
                ,lblPowerAverage_LowerLimit_Cond2
                ,lblPowerAverage_LowerLimit_Cond3
                ,lblPowerAverage_LowerLimit_Cond4
                ,lblPowerAverage_LowerLimit_Cond5
                ,lblSectionCompare_Cond1
                ,lblSectionCompare_Cond2
                ,lblSectionCompare_Cond3
                ,lblSectionCompare_Cond4
                ,lblSectionCompare_Cond5
                ,lblNextCheckTime_Cond1
                ,lblNextCheckTime_Cond2
                ,lblNextCheckTime_Cond3
                ,lblNextCheckTime_Cond4
                ,lblNextCheckTime_Cond5
            };
        }

        /// <summary>
        /// Every window message passes through unchanged except the one with this code, which
        /// returns before the base procedure sees it, so the default handling Windows gives that
        /// message never runs for this form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0xA3)
                return;
            base.WndProc(ref m);
        }

        /// <summary>
        /// Puts this window's top-left corner on the parent's top-left corner; the size is not
        /// touched, so a larger window overhangs the parent to the right and below.
        /// </summary>
        public void InitializePosition(Form parentform)
        {
            this.Top = parentform.Top;
            this.Left = parentform.Left;
        }

        /// <summary>
        /// Hides the window instead of closing it, so FormClosing does not run here and the update
        /// subscription stays attached while the form is invisible; refreshes keep writing to the
        /// hidden labels.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The flag is raised before hiding, so anything that reacts to the visibility change
            // already sees it as true.
            m_IsClosing = true;
            this.Visible = false;
        }

        /// <summary>
        /// Only the reference changes; the update-event subscription made in Load stays on
        /// whichever service was current at that time, while the next refresh reads from the new
        /// one.
        /// </summary>
        public void UpdateMeasurementService(MeasurementService _MeasurementService)
        {
            m_MeasurementService = _MeasurementService;
        }

        /// <summary>
        /// Reads the current Stablecheck values and writes them as text: the three timestamps
        /// always, then for each method only the labels that method produces, and only when its
        /// IsConditionEnabled flag is set; labels of disabled methods keep their previous text,
        /// normally "---" from InitLabelText.
        /// </summary>
        private void UpdateTargetInformation()
        {
            // Suspends the form's layout so the many text changes below are laid out once at
            // ResumeLayout instead of after each label.
            SuspendLayout();

            // ExamPasttime is in milliseconds and one millisecond is 10,000 TimeSpan ticks of 100
            // ns, so 3,723,000 ms becomes 37,230,000,000 ticks, shown below as 01:02:03.
            TimeSpan _PastTime = new TimeSpan(m_MeasurementService.Stablecheck.ExamPasttime * 10000);
            // TotalHours is cast instead of using Hours so the field keeps counting past one day:
            // 90,000,000 ms gives 25:00:00 rather than 01:00:00.
            lblPastTime.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)_PastTime.TotalHours, _PastTime.Minutes, _PastTime.Seconds);
            // The start time is always written, with no placeholder check like the one applied to
            // the end time below.
            lblStartTime.Text = m_MeasurementService.Stablecheck.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
            // Both sides are reduced to whole milliseconds before comparing, so an EndTime stored
            // at DateTime.MaxValue still matches after losing its sub-millisecond ticks; that case
            // shows "---" instead of a date.
            if (m_MeasurementService.Stablecheck.EndTime.Ticks / 10000 == DateTime.MaxValue.Ticks / 10000)
            {
                lblEndTime.Text = "---";
            }
            else
            {
                lblEndTime.Text = m_MeasurementService.Stablecheck.EndTime.ToString("yyyy/MM/dd HH:mm:ss");
            }
            // When the end-pattern type equals 1, none of the per-method labels are touched and
            // they keep their earlier text; only the start, end and elapsed times refresh.
            if (m_MeasurementService.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE != 1)
            {
                // Method at index 0: total, warm-up and calculation times, average power, start of
                // sliding period 1, slope and time to the next check.
                if (m_MeasurementService.Stablecheck.StableCheckCondition[0].IsConditionEnabled)
                {
                    lblTotalTime_Cond1.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].GetTotalTime_mSec);         //測定開始からの合計所要時間
                    lblWormupEndTime_Cond1.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].WormupEndTimemSec); //暖機終了までの時間
                    lblCalcTime_Cond1.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].CalcTimemSec);             //演算所要時間;
                    // Power is printed with six decimals and a bare W, with no prefix scaling,
                    // unlike the slope below.
                    lblPowerAverage_Cond1.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[0].dPowerAverage);               //電力の平均値
                    lblPeriod1_StartTime_Cond1.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].Period1_StartTime);           //スライディング期間1の開始時間
                    // The starting values are overwritten by the out parameters of
                    // GetSubUnitChangeValue.
                    double _Slope = 0;
                    string sub_unit = "";
                    // The prefix is chosen from method 0's average power, and the helper also
                    // reads the slope from method 0; an average of 250.5 W with a slope of 0.002
                    // produces the text 2.000000mW/h.
                    GetSubUnitChangeValue(m_MeasurementService.Stablecheck.StableCheckCondition[0].dPowerAverage, out _Slope, "W", out sub_unit);
                    lblSlope_Cond1.Text = string.Format("{0:f6}{1}W/h", _Slope, sub_unit);
                    // Twelve characters is the longest text kept at normal size: 2.000000mW/h has
                    // exactly 12 and stays, while 12.345678mW/h has 13 and switches to a smaller
                    // font in the slope label's own family.
                    if (lblSlope_Cond1.Text.Length > 12 && lblSlope_Cond1.Font.Size != lblPowerAverage_Cond1.Font.Size - 1)
                    {
                        // The size comes from lblPowerAverage_Cond1 minus one rather than from
                        // this label, so repeated refreshes set the same reduced size instead of
                        // shrinking the text further each time.
                        Font f = new Font(lblSlope_Cond1.Font.FontFamily, lblPowerAverage_Cond1.Font.Size - 1);  //フォント
                        lblSlope_Cond1.Font = f;
                    }
                    lblNextCheckTime_Cond1.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].NextCheckTime_mSec);			//次の判定までにかかると予定する時間
                }
                // Method at index 1 adds the maximum and minimum of the cumulative average and the
                // upper and lower power-average limits, all in watts with six decimals.
                if (m_MeasurementService.Stablecheck.StableCheckCondition[1].IsConditionEnabled)
                {
                    lblTotalTime_Cond2.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].GetTotalTime_mSec);         //測定開始からの合計所要時間
                    lblWormupEndTime_Cond2.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].WormupEndTimemSec); //暖機終了までの時間
                    lblCalcTime_Cond2.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].CalcTimemSec);             //演算所要時間;
                    lblPowerAverage_Cond2.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dPowerAverage);               //電力の平均値
                    lblPeriod1_StartTime_Cond2.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].Period1_StartTime);					  //スライディング期間1の開始時間
                    // These four rows are written only for index 1; the same rows in the other
                    // columns stay at "---".
                    lblcumulativeave_MAX_Cond2.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dcumulativeave_MAX);           //累積平均平均値の最大値
                    lblcumulativeave_MIN_Cond2.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dcumulativeave_MIN);           //累積平均平均値の最小値
                    lblPowerAverage_UpperLimit_Cond2.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dPowerAverage_UpperLimit);       //電力の平均値上限
                    lblPowerAverage_LowerLimit_Cond2.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dPowerAverage_LowerLimit);       //電力の平均値下限
                    lblNextCheckTime_Cond2.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].NextCheckTime_mSec);			//次の判定までにかかると予定する時間
                }
                // Method at index 2 shows a cycle count and cycle time, two sliding periods each
                // with start, centre, width and average power, and the section comparison built
                // from them.
                if (m_MeasurementService.Stablecheck.StableCheckCondition[2].IsConditionEnabled)
                {
                    lblTotalTime_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].GetTotalTime_mSec);         //測定開始からの合計所要時間
                    lblWormupEndTime_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].WormupEndTimemSec); //暖機終了までの時間
                    lblCalcTime_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].CalcTimemSec);             //演算所要時間
                    lblPowerAverage_Cond3.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[2].dPowerAverage);         //電力の平均値
                    // The cycle count is written as a plain number with no unit; no other column
                    // fills this row.
                    lblCycleTimeNum_Cond3.Text = string.Format("{0}", m_MeasurementService.Stablecheck.StableCheckCondition[2].CycleTimeNum);                 //サイクル数
                    // CycleTime is multiplied by 1000 because GetTimeSpanString takes
                    // milliseconds, so a CycleTime of 90 is shown as 00:01:30.
                    lblCycleTime_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].CycleTime * 1000);                   //サイクル時間
                    lblPeriod1_StartTime_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period1_StartTime);           //スライディング期間1の開始時間
                    lblPeriod1_CenterTime_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period1_CenterTime);         //スライディング期間1の中心時間
                    lblPeriod1_TimeSpan_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period1_TimeSpan);           //スライディング期間1の時間幅
                    lblPowerAverage1_Cond3.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[2].dPowerAverage1);         //スライディング期間1の電力の平均値
                    lblPeriod2_StartTime_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period2_StartTime);         //スライディング期間2の開始時間
                    lblPeriod2_CenterTime_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period2_CenterTime);       //スライディング期間2の中心時間
                    lblPeriod2_TimeSpan_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period2_TimeSpan);           //スライディング期間2の時間幅
                    lblPowerAverage2_Cond3.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[2].dPowerAverage2);         //スライディング期間2の電力の平均値
                    // The section-comparison target is an average power in W here, while index 4
                    // shows an energy in Wh for the same idea.
                    lblSectionCompare_PowerAverage_Cond3.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[2].dSectionCompare_PowerAverage);//区間比較の対象電力の平均値
                    lblSectionCompare_Time_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].lSectionCompare_Time);   //区間比較の時間
                    // The comparison result is printed with a W/h unit and no prefix scaling,
                    // unlike the method-0 slope.
                    lblSectionCompare_Cond3.Text = string.Format("{0:f6}W/h", m_MeasurementService.Stablecheck.StableCheckCondition[2].dSectionCompare);   //区間比較
                    lblNextCheckTime_Cond3.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].NextCheckTime_mSec);			//次の判定までにかかると予定する時間
                }
                // Method at index 3 fills the same period and section-comparison rows as index 2
                // but has no cycle rows.
                if (m_MeasurementService.Stablecheck.StableCheckCondition[3].IsConditionEnabled)
                {
                    lblTotalTime_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].GetTotalTime_mSec);         //測定開始からの合計所要時間
                    lblWormupEndTime_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].WormupEndTimemSec); //暖機終了までの時間
                    lblCalcTime_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].CalcTimemSec);             //演算所要時間
                    lblPowerAverage_Cond4.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[3].dPowerAverage);         //電力の平均値
                    lblPeriod1_StartTime_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period1_StartTime);         //スライディング期間1の開始時間
                    lblPeriod1_CenterTime_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period1_CenterTime);       //スライディング期間1の中心時間
                    lblPeriod1_TimeSpan_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period1_TimeSpan);           //スライディング期間1の時間幅
                    lblPowerAverage1_Cond4.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[3].dPowerAverage1);         //スライディング期間1の電力の平均値
                    lblPeriod2_StartTime_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period2_StartTime);         //スライディング期間2の開始時間
                    lblPeriod2_CenterTime_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period2_CenterTime);       //スライディング期間2の中心時間
                    lblPeriod2_TimeSpan_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period2_TimeSpan);           //スライディング期間2の時間幅
                    lblPowerAverage2_Cond4.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[3].dPowerAverage2);         //スライディング期間2の電力の平均値
                    lblSectionCompare_PowerAverage_Cond4.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[3].dSectionCompare_PowerAverage);//区間比較の対象電力の平均値
                    lblSectionCompare_Time_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].lSectionCompare_Time);   //区間比較の時間
                    lblSectionCompare_Cond4.Text = string.Format("{0:f6}W/h", m_MeasurementService.Stablecheck.StableCheckCondition[3].dSectionCompare);   //区間比較
                    lblNextCheckTime_Cond4.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].NextCheckTime_mSec);			//次の判定までにかかると予定する時間
                }
                // Method at index 4 shows integrated energy in Wh for each sliding period and for
                // the comparison target, in the rows where indices 2 and 3 show average power.
                if (m_MeasurementService.Stablecheck.StableCheckCondition[4].IsConditionEnabled)
                {
                    lblTotalTime_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].GetTotalTime_mSec);         //測定開始からの合計所要時間
                    lblWormupEndTime_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].WormupEndTimemSec); //暖機終了までの時間
                    lblCalcTime_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].CalcTimemSec);             //演算所要時間
                    lblPowerAverage_Cond5.Text = string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[4].dPowerAverage);         //電力の平均値
                    lblPeriod1_StartTime_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period1_StartTime);         //スライディング期間1の開始時間
                    lblPeriod1_CenterTime_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period1_CenterTime);       //スライディング期間1の中心時間
                    lblPeriod1_TimeSpan_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period1_TimeSpan);           //スライディング期間1の時間幅
                    // Energy rows use the Wh unit with six decimals, so 0.25 Wh prints as
                    // 0.250000Wh.
                    lblIntegPower1_Cond5.Text = string.Format("{0:f6}Wh", m_MeasurementService.Stablecheck.StableCheckCondition[4].dIntegPower1);         //スライディング期間1の電力量
                    lblPeriod2_StartTime_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period2_StartTime);         //スライディング期間2の開始時間
                    lblPeriod2_CenterTime_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period2_CenterTime);       //スライディング期間2の中心時間
                    lblPeriod2_TimeSpan_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period2_TimeSpan);           //スライディング期間2の時間幅
                    lblIntegPower2_Cond5.Text = string.Format("{0:f6}Wh", m_MeasurementService.Stablecheck.StableCheckCondition[4].dIntegPower2);         //スライディング期間2の電力量
                    lblSectionCompare_IntegPower_Cond5.Text = string.Format("{0:f6}Wh", m_MeasurementService.Stablecheck.StableCheckCondition[4].dSectionCompare_IntegPower);//区間比較の対象電力量
                    lblSectionCompare_Time_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].lSectionCompare_Time);   //区間比較の時間
                    lblSectionCompare_Cond5.Text = string.Format("{0:f6}W/h", m_MeasurementService.Stablecheck.StableCheckCondition[4].dSectionCompare);   //区間比較
                    lblNextCheckTime_Cond5.Text = GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].NextCheckTime_mSec);			//次の判定までにかかると予定する時間
                }
            }
            // Ends the suspension from the top of the method and performs any layout requested
            // while it was suspended.
            ResumeLayout();
        }

        /// <summary>
        /// Runs when the service raises its update event, possibly on a non-UI thread; when
        /// InvokeRequired is true the refresh is sent through the form's message loop with a
        /// blocking Invoke, so the raising thread waits until the labels are written.
        /// </summary>
        public void ServiceNotifyStopFactorValueUpdateEventHandler(Object sender, global::PW_PowerMeasurementSoftware.Entity.MeasurementEventArgs ea)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MyDelegateSetDisplay d = new MyDelegateSetDisplay(SetDisplayData);
                    // Invoke rethrows on this thread any exception thrown by SetDisplayData, so
                    // failures in either branch reach the catch below.
                    this.Invoke(d);
                }
                else
                {
                    SetDisplayData();
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown to the user in a message box, whereas the form's lifecycle
                // handlers write theirs to the service log.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Parameterless delegate matching SetDisplayData, needed because Invoke takes a Delegate
        /// instance.
        /// </summary>
        private delegate void MyDelegateSetDisplay();
        /// <summary>
        /// Entry point for the marshalled event and for outside callers; it makes no thread check,
        /// so a caller off the UI thread has to go through Invoke itself.
        /// </summary>
        internal void SetDisplayData()
        {
            UpdateTargetInformation();
        }

        /// <summary>
        /// Formats a millisecond count as HH:MM:SS with unbounded hours and seconds truncated:
        /// 59,999 ms gives 00:00:59 and 93,784,000 ms gives 26:03:04.
        /// </summary>
        private string GetTimeSpanString(long lTime)
        {
            // Milliseconds times 10,000 gives TimeSpan ticks, the same conversion used for the
            // elapsed time above.
            TimeSpan _CalcTime = new TimeSpan((long)(lTime) * 10000);
            return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)_CalcTime.TotalHours, _CalcTime.Minutes, _CalcTime.Seconds);
        }

        /// <summary>
        /// Subscribes to the update event each time Load runs and resets IsClosing; a failure is
        /// written to the service log and not shown.
        /// </summary>
        private void StopFactorValue_Load(object sender, EventArgs e)
        {
            try
            {
                // From here on the service holds a reference to this form through the handler
                // until FormClosing removes it.
                m_MeasurementService.ServiceNotifyEvent_StopFactorValueUpdate += new MeasurementServiceNotify(ServiceNotifyStopFactorValueUpdateEventHandler);
                m_IsClosing = false;
            }
            catch (Exception ex)
            {
                // The log entry names the handler and carries the message and stack trace, so Load
                // failures can be told apart from the other handlers' entries.
                m_MeasurementService.WrapperWritetbl("StopFactorValue FormLoad():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes the update subscription when the form really closes, except while a measurement
        /// phase is running.
        /// </summary>
        private void StopFactorValue_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // During warm-up, measurement or measurement progress the handler leaves early and
                // keeps the subscription; the close itself is not cancelled, since e.Cancel is
                // never set.
                if ( m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.WARMUP
                   || m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASURE
                   || m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS)
                {
                    return;
                }
                // A new delegate built from the same instance and method compares equal to the one
                // added in Load, so this removes that subscription.
                m_MeasurementService.ServiceNotifyEvent_StopFactorValueUpdate -= new MeasurementServiceNotify(ServiceNotifyStopFactorValueUpdateEventHandler);
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("StopFactorValue FormClosing():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs on first display: clears every value label to "---", copies the five enable
        /// switches into the service's condition entries, then refreshes.
        /// </summary>
        private void StopFactorValue_Shown(object sender, EventArgs e)
        {
            try
            {
                // Clearing comes first so that methods which stay disabled show "---", because
                // UpdateTargetInformation skips their labels.
                InitLabelText();
                // The switches are written into shared service state, index 0 to 4 in the same
                // order as the grid columns and the export columns, so the flags read by
                // UpdateTargetInformation match the settings at this moment.
                m_MeasurementService.Stablecheck.StableCheckCondition[0].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[1].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[2].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[3].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.AverageReading4_SP2_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[4].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.AverageReading5_SAE_Enabled;
                // Must follow the flag copy because every per-method block in the refresh is gated
                // on IsConditionEnabled.
                UpdateTargetInformation();
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("StopFactorValue Shown():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Repeats the flag copy and refresh each time the window is activated but does not clear
        /// labels first, so a method switched off since the last clear keeps its last values on
        /// screen.
        /// </summary>
        private void StopFactorValue_Activated(object sender, EventArgs e)
        {
            try
            {
                m_MeasurementService.Stablecheck.StableCheckCondition[0].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[1].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[2].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[3].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.AverageReading4_SP2_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[4].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.AverageReading5_SAE_Enabled;
                UpdateTargetInformation();
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("StopFactorValue Activated():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same flag copy and refresh on every Layout event of the form, again without clearing
        /// labels first.
        /// </summary>
        private void StopFactorValue_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
            	// Layout is raised by the PerformLayout at the end of InitializeComponent, before
            	// the constructor has stored the service, so this check lets that first pass
            	// return without touching it.
            	if (m_MeasurementService == null)
                    return;
                
                m_MeasurementService.Stablecheck.StableCheckCondition[0].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[1].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[2].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[3].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.AverageReading4_SP2_Enabled;
                m_MeasurementService.Stablecheck.StableCheckCondition[4].IsConditionEnabled = m_MeasurementService.m_ConditionSetting.Cond.AverageReading5_SAE_Enabled;
                UpdateTargetInformation();
            }
            catch (Exception ex)
            {
                // The log call goes through the service, so it is reached only after the null
                // check above has passed.
                m_MeasurementService.WrapperWritetbl("StopFactorValue Layout():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Resets every label in m_lblControl to "---", including the start, end and elapsed time
        /// labels, which the next refresh then fills again.
        /// </summary>
        public void InitLabelText()
        {
            foreach (var item in m_lblControl)
            {
                item.Text = "---";
            }
        }

        /// <summary>
        /// サフィックスを変換します
        /// </summary>
        private void GetSubUnitChangeValue(double dAveragePower, out double dSlope, string PowerAverage_UnitString, out string sub_unit)
        {
            // Prefix helper: the slope is always taken from method 0, and dAveragePower only
            // decides which prefix and scale factor apply to it.
            string _WString = string.Empty;
            PowerAverage_UnitString = PowerAverage_UnitString.Replace("W", "");
            int _Mul = 0;
            int _LenCount = 0;
            // The slope is read here whatever power value was passed in; the caller supplies only
            // the power that selects the prefix.
            dSlope = m_MeasurementService.Stablecheck.StableCheckCondition[0].dSlope;
            sub_unit = "";

            // Any average below 1, including zero and negatives, takes the milli branch and
            // returns early: 0.5 W with a slope of 0.003 gives 3 and "m".
            if (dAveragePower < 1)
            {
                _Mul = 1000;
                sub_unit = "m";

                dSlope = dSlope * _Mul;
                dAveragePower = dAveragePower / _Mul;
                return;
            }

            // The number of digits in the integer part picks the prefix: 250.5 has 3 digits,
            // 1500.2 has 4 and 2,500,000.0 has 7.
            int _Number = (int)dAveragePower;
            _LenCount = _Number.ToString().Length;
            switch (_LenCount)
            {
                // One to three digits scale the slope up by 1000 into milli, so 0.004 becomes 4
                // with "m".
                case 1:
                case 2:
                case 3:
                    sub_unit = "m";
                    dSlope = dSlope * 1000;
                    break;
                // Four to six digits leave the slope unscaled with no prefix.
                case 4:
                case 5:
                case 6:
                    sub_unit = "";
                    break;
                // Seven to nine digits divide by 1000 for kilo, so a slope of 5000 becomes 5 with
                // "k".
                case 7:
                case 8:
                case 9:
                    sub_unit = "k";
                    dSlope = dSlope / 1000.0;
                    break;
                // Ten or more digits divide by a million for mega; the default branch leaves the
                // slope unscaled and the prefix empty as set above.
                case 10:
                case 11:
                case 12:
                    sub_unit = "M";
                    dSlope = dSlope / 1000000.0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ユーザ指定されたフォルダに安定判定のログを出力する
        /// </summary>
        internal void StabilityDetectionInformation_Output(string filename)
        {
            // The writer is declared outside the try so the finally block can close it whatever
            // happens inside.
            System.IO.StreamWriter sw = null;
            try
            {
                // False opens the file for overwriting, so an earlier export at the same path is
                // replaced, not extended.
                bool fAppend = false;
                // The file is opened before any row is built, so a failure while building rows
                // leaves it created but empty.
                sw = new System.IO.StreamWriter(filename, fAppend, System.Text.Encoding.GetEncoding("Shift_JIS"));
                int i = 1;
                List<string> _list = new List<string>();
                // Header row: an empty corner cell, then the five method headers label9 to label13
                // in the same order as indices 0 to 4.
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}"
                                        , "", label9.Text, label10.Text, label11.Text, label12.Text, label13.Text));
                // Each data row starts with its caption label's text and has one cell per method;
                // a method switched off in the settings, or one that has no such value, gets
                // "---".
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}"
                                        , label14.Text
                                        , IsLR_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].GetTotalTime_mSec) : "---"
                                        , IsCA_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].GetTotalTime_mSec) : "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].GetTotalTime_mSec) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].GetTotalTime_mSec) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].GetTotalTime_mSec) : "---"));                        //測定開始からの合計所要時間
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label20.Text
                                        , IsLR_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].WormupEndTimemSec) : "---"
                                        , IsCA_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].WormupEndTimemSec) : "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].WormupEndTimemSec) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].WormupEndTimemSec) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].WormupEndTimemSec) : "---")); //暖機終了までの時間
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label26.Text
                                        , IsLR_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].CalcTimemSec) : "---"
                                        , IsCA_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].CalcTimemSec) : "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].CalcTimemSec) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].CalcTimemSec) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].CalcTimemSec) : "---"));           //演算所要時間;
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label32.Text
                                        , IsLR_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[0].dPowerAverage) : "---"
                                        , IsCA_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dPowerAverage) : "---"
                                        , IsSP1_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[2].dPowerAverage) : "---"
                                        , IsSP2_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[3].dPowerAverage) : "---"
                                        , IsSAE_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[4].dPowerAverage) : "---"));    //電力の平均値
                // Cycle count and cycle time exist only for index 2, so the other four cells are
                // fixed at "---".
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label38.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? string.Format("{0}", m_MeasurementService.Stablecheck.StableCheckCondition[2].CycleTimeNum) : "---"
                                        , "---"
                                        , "---")); //サイクル数
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label44.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].CycleTime * 1000) : "---"
                                        , "---"
                                        , "---")); //サイクル時間
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label50.Text
                                        , IsLR_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].Period1_StartTime) : "---"
                                        , IsCA_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].Period1_StartTime) : "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period1_StartTime) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period1_StartTime) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period1_StartTime) : "---"));  //スライディング期間1の開始時間
                // Centre time and width of period 1 are filled for indices 2 to 4 only, matching
                // the labels the refresh writes.
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label56.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period1_CenterTime) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period1_CenterTime) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period1_CenterTime) : "---"));//スライディング期間1の中心時間
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label62.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period1_TimeSpan) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period1_TimeSpan) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period1_TimeSpan) : "---"));           //スライディング期間1の時間幅
                // Average power of period 1 is filled for indices 2 and 3; index 4 reports energy
                // in its own row below.
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label68.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[2].dPowerAverage1) : "---"
                                        , IsSP2_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[3].dPowerAverage1) : "---"
                                        , "---"));                    //スライディング期間1の電力の平均値
                // Energy rows are filled only in the index-4 column, in Wh.
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label74.Text
                                        , "---"
                                        , "---"
                                        , "---"
                                        , "---"
                                        , IsSAE_Enabled() ? string.Format("{0:f6}Wh", m_MeasurementService.Stablecheck.StableCheckCondition[4].dIntegPower1) : "---"));         //スライディング期間1の電力量
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label80.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period2_StartTime) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period2_StartTime) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period2_StartTime) : "---"));   //スライディング期間2の開始時間
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label86.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period2_CenterTime) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period2_CenterTime) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period2_CenterTime) : "---"));  //スライディング期間2の中心時間
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label92.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].Period2_TimeSpan) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].Period2_TimeSpan) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].Period2_TimeSpan) : "---"));           //スライディング期間2の時間幅
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label98.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[2].dPowerAverage2) : "---"
                                        , IsSP2_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[3].dPowerAverage2) : "---"
                                        , "---")); //スライディング期間2の電力の平均値
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label104.Text
                                        , "---"
                                        , "---"
                                        , "---"
                                        , "---"
                                        , IsSAE_Enabled() ? string.Format("{0:f6}Wh", m_MeasurementService.Stablecheck.StableCheckCondition[4].dIntegPower2) : "---"));                     //スライディング期間2の電力量
                // The comparison target appears as an average power for indices 2 and 3 and, in
                // the next row, as an energy for index 4.
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label110.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[2].dSectionCompare_PowerAverage) : "---"
                                        , IsSP2_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[3].dSectionCompare_PowerAverage) : "---"
                                        , "---"));     //区間比較の対象電力の平均値
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label116.Text
                                        , "---"
                                        , "---"
                                        , "---"
                                        , "---"
                                        , IsSAE_Enabled() ? string.Format("{0:f6}Wh", m_MeasurementService.Stablecheck.StableCheckCondition[4].dSectionCompare_IntegPower) : "---"));       //区間比較の対象電力量
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label122.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].lSectionCompare_Time) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].lSectionCompare_Time) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].lSectionCompare_Time) : "---"));   //区間比較の時間
                // The out values below are assigned by GetSubUnitChangeValue, not by these
                // starting values.
                double _Slope = 0;
                string sub_unit = "";
                // The prefix helper runs even when method 0 is off; its result is used only when
                // IsLR_Enabled is true.
                GetSubUnitChangeValue(m_MeasurementService.Stablecheck.StableCheckCondition[0].dPowerAverage, out _Slope, "W", out sub_unit);
                // Slope row: only the index-0 column carries a value, printed with the chosen
                // prefix, e.g. 2.000000mW/h.
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label128.Text
                                        , IsLR_Enabled() ? string.Format("{0:f6}{1}W/h", _Slope, sub_unit) : "---"
                                        , "---"
                                        , "---"
                                        , "---"
                                        , "---"));   //傾き
                // The cumulative-average and limit rows carry a value only in the index-1 column.
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label134.Text
                                        , "---"
                                        , IsCA_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dcumulativeave_MAX) : "---"
                                        , "---"
                                        , "---"
                                        , "---"));   //累積平均平均値の最大値
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label140.Text
                                        , "---"
                                        , IsCA_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dcumulativeave_MIN) : "---"
                                        , "---"
                                        , "---"
                                        , "---"));   //累積平均平均値の最小値
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label146.Text
                                        , "---"
                                        , IsCA_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dPowerAverage_UpperLimit) : "---"
                                        , "---"
                                        , "---"
                                        , "---"));   //電力の平均値上限
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label16.Text
                                        , "---"
                                        , IsCA_Enabled() ? string.Format("{0:f6}W", m_MeasurementService.Stablecheck.StableCheckCondition[1].dPowerAverage_LowerLimit) : "---"
                                        , "---"
                                        , "---"
                                        , "---"));   //電力の平均値下限
                // Section-comparison results for indices 2 to 4, in W/h without prefix scaling, as
                // on screen.
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label18.Text
                                        , "---"
                                        , "---"
                                        , IsSP1_Enabled() ? string.Format("{0:f6}W/h", m_MeasurementService.Stablecheck.StableCheckCondition[2].dSectionCompare) : "---"
                                        , IsSP2_Enabled() ? string.Format("{0:f6}W/h", m_MeasurementService.Stablecheck.StableCheckCondition[3].dSectionCompare) : "---"
                                        , IsSAE_Enabled() ? string.Format("{0:f6}W/h", m_MeasurementService.Stablecheck.StableCheckCondition[4].dSectionCompare) : "---"));   //区間比較
                // Time to the next check is the only per-method row filled for all five methods
                // apart from the time rows at the top.
                _list.Add(string.Format("{0},{1},{2},{3},{4},{5}", label21.Text
                                        , IsLR_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[0].NextCheckTime_mSec) : "---"
                                        , IsCA_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[1].NextCheckTime_mSec) : "---"
                                        , IsSP1_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[2].NextCheckTime_mSec) : "---"
                                        , IsSP2_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[3].NextCheckTime_mSec) : "---"
                                        , IsSAE_Enabled() ? GetTimeSpanString(m_MeasurementService.Stablecheck.StableCheckCondition[4].NextCheckTime_mSec) : "---"));			//次の判定までにかかると予定する時間

                // Rows are written only after all have been built, in list order, one per line.
                foreach (var line in _list)
                {
                    sw.WriteLine(line);
                    i++;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a path that cannot be opened, is written to the service
                // log; the caller receives no exception and no result.
                m_MeasurementService.WrapperWritetbl("StopFactorValue StabilityDetectionInformation_Output():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // The writer is null when opening the file failed, so there is nothing to close in
                // that case.
                if (sw != null)
                {
                    // Close flushes the buffered text and releases the file; the Dispose after it
                    // has nothing left to release.
                    sw.Close();
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// These five helpers read the enable switches straight from the condition settings, so the
        /// export follows the settings even when the copies in StableCheckCondition have not been
        /// refreshed yet.
        /// </summary>
        private bool IsLR_Enabled()
        {
            return m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled;
        }

        private bool IsCA_Enabled()
        {
            return m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled;
        }

        private bool IsSP1_Enabled()
        {
            return m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled;
        }

        private bool IsSP2_Enabled()
        {
            return m_MeasurementService.m_ConditionSetting.Cond.AverageReading4_SP2_Enabled;
        }

        private bool IsSAE_Enabled()
        {
            return m_MeasurementService.m_ConditionSetting.Cond.AverageReading5_SAE_Enabled;
        }

        /// <summary>
        /// 経過時間を取得する
        /// </summary>
        internal int DisplayPastTime
        {
            get
            {
                // Elapsed time in whole seconds, with the remainder dropped by integer division:
                // 125,900 ms gives 125.
                return (int)(m_MeasurementService.Stablecheck.ExamPasttime / 1000);
            }
        }

        /// <summary>
        /// 画面のキャプチャを取得する
        /// </summary>
        public Bitmap CaptureScreenShot()
        {
            //Bitmapの作成
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            //GraphicsオブジェクトのGetHdcメソッドを呼びだすには、
            //Graphicsオブジェクトはビットマップから作成したものである必要がある
            Graphics g = Graphics.FromImage(bmp);
            // The bitmap's device context is borrowed here and must be released before the bitmap
            // is used or the Graphics is disposed; PrintWindow asks the window to paint itself
            // into it at the form's outer size, border included.
            IntPtr hdc = g.GetHdc();

            //ウィンドウを印刷する
            PrintWindow(this.Handle, hdc, 0);

            //解放
            g.ReleaseHdc(hdc);
            // Disposing the Graphics leaves the bitmap and the image drawn into it intact.
            g.Dispose();
            
            // The caller owns the returned bitmap and is responsible for disposing it.
            return bmp;
        }

        /// <summary>
        /// Binds user32's PrintWindow; CaptureScreenShot passes the form's own handle, the bitmap's
        /// device context and a flags value of zero.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool PrintWindow(
            IntPtr hwnd,    //ウィンドウのハンドル
            IntPtr hDC,     //デバイスコンテキストのハンドル
            uint nFlags     //オプション
        );
        #endregion
    }
}
