namespace PW_PowerMeasurementSoftware.Presentation
{
    partial class StopFactorValue
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StopFactorValue));
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblNextCheckTime_Cond1 = new System.Windows.Forms.Label();
            this.lblPowerAverage_UpperLimit_Cond4 = new System.Windows.Forms.Label();
            this.lblPowerAverage_UpperLimit_Cond5 = new System.Windows.Forms.Label();
            this.lblPowerAverage_UpperLimit_Cond2 = new System.Windows.Forms.Label();
            this.lblPowerAverage_UpperLimit_Cond3 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MIN_Cond4 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MIN_Cond5 = new System.Windows.Forms.Label();
            this.label146 = new System.Windows.Forms.Label();
            this.lblPowerAverage_UpperLimit_Cond1 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MIN_Cond2 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MIN_Cond3 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MIN_Cond1 = new System.Windows.Forms.Label();
            this.label140 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MAX_Cond5 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MAX_Cond4 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MAX_Cond3 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MAX_Cond2 = new System.Windows.Forms.Label();
            this.lblcumulativeave_MAX_Cond1 = new System.Windows.Forms.Label();
            this.label134 = new System.Windows.Forms.Label();
            this.lblSlope_Cond5 = new System.Windows.Forms.Label();
            this.lblSlope_Cond4 = new System.Windows.Forms.Label();
            this.lblSlope_Cond3 = new System.Windows.Forms.Label();
            this.lblSlope_Cond2 = new System.Windows.Forms.Label();
            this.lblSlope_Cond1 = new System.Windows.Forms.Label();
            this.label128 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Time_Cond5 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Time_Cond4 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Time_Cond3 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Time_Cond2 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Time_Cond1 = new System.Windows.Forms.Label();
            this.label122 = new System.Windows.Forms.Label();
            this.lblSectionCompare_IntegPower_Cond5 = new System.Windows.Forms.Label();
            this.lblSectionCompare_IntegPower_Cond4 = new System.Windows.Forms.Label();
            this.lblSectionCompare_IntegPower_Cond3 = new System.Windows.Forms.Label();
            this.lblSectionCompare_IntegPower_Cond2 = new System.Windows.Forms.Label();
            this.lblSectionCompare_IntegPower_Cond1 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.lblSectionCompare_PowerAverage_Cond5 = new System.Windows.Forms.Label();
            this.lblSectionCompare_PowerAverage_Cond4 = new System.Windows.Forms.Label();
            this.lblSectionCompare_PowerAverage_Cond3 = new System.Windows.Forms.Label();
            this.lblSectionCompare_PowerAverage_Cond2 = new System.Windows.Forms.Label();
            this.lblSectionCompare_PowerAverage_Cond1 = new System.Windows.Forms.Label();
            this.label110 = new System.Windows.Forms.Label();
            this.lblIntegPower2_Cond5 = new System.Windows.Forms.Label();
            this.lblIntegPower2_Cond4 = new System.Windows.Forms.Label();
            this.lblIntegPower2_Cond3 = new System.Windows.Forms.Label();
            this.lblIntegPower2_Cond2 = new System.Windows.Forms.Label();
            this.lblIntegPower2_Cond1 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.lblPowerAverage2_Cond5 = new System.Windows.Forms.Label();
            this.lblPowerAverage2_Cond4 = new System.Windows.Forms.Label();
            this.lblPeriod2_TimeSpan_Cond1 = new System.Windows.Forms.Label();
            this.lblPeriod2_TimeSpan_Cond2 = new System.Windows.Forms.Label();
            this.lblPeriod2_TimeSpan_Cond3 = new System.Windows.Forms.Label();
            this.lblPeriod2_TimeSpan_Cond4 = new System.Windows.Forms.Label();
            this.lblPeriod2_TimeSpan_Cond5 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.lblPowerAverage2_Cond1 = new System.Windows.Forms.Label();
            this.lblPowerAverage2_Cond2 = new System.Windows.Forms.Label();
            this.lblPowerAverage2_Cond3 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.lblPeriod2_CenterTime_Cond5 = new System.Windows.Forms.Label();
            this.lblPeriod2_CenterTime_Cond4 = new System.Windows.Forms.Label();
            this.lblPeriod2_CenterTime_Cond3 = new System.Windows.Forms.Label();
            this.lblPeriod2_CenterTime_Cond2 = new System.Windows.Forms.Label();
            this.lblPeriod2_CenterTime_Cond1 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.lblPeriod2_StartTime_Cond5 = new System.Windows.Forms.Label();
            this.lblPeriod2_StartTime_Cond4 = new System.Windows.Forms.Label();
            this.lblPeriod2_StartTime_Cond3 = new System.Windows.Forms.Label();
            this.lblPeriod2_StartTime_Cond2 = new System.Windows.Forms.Label();
            this.lblPeriod2_StartTime_Cond1 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.lblIntegPower1_Cond5 = new System.Windows.Forms.Label();
            this.lblIntegPower1_Cond4 = new System.Windows.Forms.Label();
            this.lblIntegPower1_Cond3 = new System.Windows.Forms.Label();
            this.lblIntegPower1_Cond2 = new System.Windows.Forms.Label();
            this.lblIntegPower1_Cond1 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.lblPowerAverage1_Cond5 = new System.Windows.Forms.Label();
            this.lblPowerAverage1_Cond4 = new System.Windows.Forms.Label();
            this.lblPowerAverage1_Cond3 = new System.Windows.Forms.Label();
            this.lblPowerAverage1_Cond2 = new System.Windows.Forms.Label();
            this.lblPowerAverage1_Cond1 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.lblPeriod1_TimeSpan_Cond5 = new System.Windows.Forms.Label();
            this.lblPeriod1_TimeSpan_Cond4 = new System.Windows.Forms.Label();
            this.lblPeriod1_TimeSpan_Cond3 = new System.Windows.Forms.Label();
            this.lblPeriod1_TimeSpan_Cond2 = new System.Windows.Forms.Label();
            this.lblPeriod1_TimeSpan_Cond1 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.lblPeriod1_CenterTime_Cond5 = new System.Windows.Forms.Label();
            this.lblPeriod1_CenterTime_Cond4 = new System.Windows.Forms.Label();
            this.lblPeriod1_CenterTime_Cond3 = new System.Windows.Forms.Label();
            this.lblPeriod1_CenterTime_Cond2 = new System.Windows.Forms.Label();
            this.lblPeriod1_CenterTime_Cond1 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.lblPeriod1_StartTime_Cond5 = new System.Windows.Forms.Label();
            this.lblPeriod1_StartTime_Cond4 = new System.Windows.Forms.Label();
            this.lblPeriod1_StartTime_Cond3 = new System.Windows.Forms.Label();
            this.lblPeriod1_StartTime_Cond2 = new System.Windows.Forms.Label();
            this.lblPeriod1_StartTime_Cond1 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.lblCycleTime_Cond5 = new System.Windows.Forms.Label();
            this.lblCycleTime_Cond4 = new System.Windows.Forms.Label();
            this.lblCycleTime_Cond3 = new System.Windows.Forms.Label();
            this.lblCycleTime_Cond2 = new System.Windows.Forms.Label();
            this.lblCycleTime_Cond1 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.lblCycleTimeNum_Cond5 = new System.Windows.Forms.Label();
            this.lblCycleTimeNum_Cond4 = new System.Windows.Forms.Label();
            this.lblCycleTimeNum_Cond3 = new System.Windows.Forms.Label();
            this.lblCycleTimeNum_Cond2 = new System.Windows.Forms.Label();
            this.lblCycleTimeNum_Cond1 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.lblPowerAverage_Cond5 = new System.Windows.Forms.Label();
            this.lblPowerAverage_Cond4 = new System.Windows.Forms.Label();
            this.lblPowerAverage_Cond3 = new System.Windows.Forms.Label();
            this.lblPowerAverage_Cond2 = new System.Windows.Forms.Label();
            this.lblPowerAverage_Cond1 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblCalcTime_Cond5 = new System.Windows.Forms.Label();
            this.lblCalcTime_Cond4 = new System.Windows.Forms.Label();
            this.lblCalcTime_Cond3 = new System.Windows.Forms.Label();
            this.lblCalcTime_Cond2 = new System.Windows.Forms.Label();
            this.lblCalcTime_Cond1 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblWormupEndTime_Cond5 = new System.Windows.Forms.Label();
            this.lblWormupEndTime_Cond4 = new System.Windows.Forms.Label();
            this.lblWormupEndTime_Cond3 = new System.Windows.Forms.Label();
            this.lblWormupEndTime_Cond2 = new System.Windows.Forms.Label();
            this.lblWormupEndTime_Cond1 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblTotalTime_Cond5 = new System.Windows.Forms.Label();
            this.lblTotalTime_Cond4 = new System.Windows.Forms.Label();
            this.lblTotalTime_Cond3 = new System.Windows.Forms.Label();
            this.lblTotalTime_Cond2 = new System.Windows.Forms.Label();
            this.lblTotalTime_Cond1 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblPowerAverage_LowerLimit_Cond5 = new System.Windows.Forms.Label();
            this.lblPowerAverage_LowerLimit_Cond2 = new System.Windows.Forms.Label();
            this.lblPowerAverage_LowerLimit_Cond3 = new System.Windows.Forms.Label();
            this.lblPowerAverage_LowerLimit_Cond4 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Cond2 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Cond3 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Cond4 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Cond5 = new System.Windows.Forms.Label();
            this.lblNextCheckTime_Cond2 = new System.Windows.Forms.Label();
            this.lblNextCheckTime_Cond3 = new System.Windows.Forms.Label();
            this.lblNextCheckTime_Cond4 = new System.Windows.Forms.Label();
            this.lblNextCheckTime_Cond5 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblPowerAverage_LowerLimit_Cond1 = new System.Windows.Forms.Label();
            this.lblSectionCompare_Cond1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblPastTime = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblNextCheckTime_Cond1, 1, 26);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_UpperLimit_Cond4, 4, 23);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_UpperLimit_Cond5, 5, 23);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_UpperLimit_Cond2, 2, 23);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_UpperLimit_Cond3, 3, 23);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MIN_Cond4, 4, 22);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MIN_Cond5, 5, 22);
            this.tableLayoutPanel1.Controls.Add(this.label146, 0, 23);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_UpperLimit_Cond1, 1, 23);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MIN_Cond2, 2, 22);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MIN_Cond3, 3, 22);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MIN_Cond1, 1, 22);
            this.tableLayoutPanel1.Controls.Add(this.label140, 0, 22);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MAX_Cond5, 5, 21);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MAX_Cond4, 4, 21);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MAX_Cond3, 3, 21);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MAX_Cond2, 2, 21);
            this.tableLayoutPanel1.Controls.Add(this.lblcumulativeave_MAX_Cond1, 1, 21);
            this.tableLayoutPanel1.Controls.Add(this.label134, 0, 21);
            this.tableLayoutPanel1.Controls.Add(this.lblSlope_Cond5, 5, 20);
            this.tableLayoutPanel1.Controls.Add(this.lblSlope_Cond4, 4, 20);
            this.tableLayoutPanel1.Controls.Add(this.lblSlope_Cond3, 3, 20);
            this.tableLayoutPanel1.Controls.Add(this.lblSlope_Cond2, 2, 20);
            this.tableLayoutPanel1.Controls.Add(this.lblSlope_Cond1, 1, 20);
            this.tableLayoutPanel1.Controls.Add(this.label128, 0, 20);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Time_Cond5, 5, 19);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Time_Cond4, 4, 19);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Time_Cond3, 3, 19);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Time_Cond2, 2, 19);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Time_Cond1, 1, 19);
            this.tableLayoutPanel1.Controls.Add(this.label122, 0, 19);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_IntegPower_Cond5, 5, 18);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_IntegPower_Cond4, 4, 18);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_IntegPower_Cond3, 3, 18);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_IntegPower_Cond2, 2, 18);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_IntegPower_Cond1, 1, 18);
            this.tableLayoutPanel1.Controls.Add(this.label116, 0, 18);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_PowerAverage_Cond5, 5, 17);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_PowerAverage_Cond4, 4, 17);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_PowerAverage_Cond3, 3, 17);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_PowerAverage_Cond2, 2, 17);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_PowerAverage_Cond1, 1, 17);
            this.tableLayoutPanel1.Controls.Add(this.label110, 0, 17);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower2_Cond5, 5, 16);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower2_Cond4, 4, 16);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower2_Cond3, 3, 16);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower2_Cond2, 2, 16);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower2_Cond1, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.label104, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage2_Cond5, 5, 15);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage2_Cond4, 4, 15);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_TimeSpan_Cond1, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_TimeSpan_Cond2, 2, 14);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_TimeSpan_Cond3, 3, 14);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_TimeSpan_Cond4, 4, 14);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_TimeSpan_Cond5, 5, 14);
            this.tableLayoutPanel1.Controls.Add(this.label98, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage2_Cond1, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage2_Cond2, 2, 15);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage2_Cond3, 3, 15);
            this.tableLayoutPanel1.Controls.Add(this.label92, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_CenterTime_Cond5, 5, 13);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_CenterTime_Cond4, 4, 13);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_CenterTime_Cond3, 3, 13);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_CenterTime_Cond2, 2, 13);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_CenterTime_Cond1, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.label86, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_StartTime_Cond5, 5, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_StartTime_Cond4, 4, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_StartTime_Cond3, 3, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_StartTime_Cond2, 2, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod2_StartTime_Cond1, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.label80, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower1_Cond5, 5, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower1_Cond4, 4, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower1_Cond3, 3, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower1_Cond2, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblIntegPower1_Cond1, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.label74, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage1_Cond5, 5, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage1_Cond4, 4, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage1_Cond3, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage1_Cond2, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage1_Cond1, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.label68, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_TimeSpan_Cond5, 5, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_TimeSpan_Cond4, 4, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_TimeSpan_Cond3, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_TimeSpan_Cond2, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_TimeSpan_Cond1, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.label62, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_CenterTime_Cond5, 5, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_CenterTime_Cond4, 4, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_CenterTime_Cond3, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_CenterTime_Cond2, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_CenterTime_Cond1, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.label56, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_StartTime_Cond5, 5, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_StartTime_Cond4, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_StartTime_Cond3, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_StartTime_Cond2, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblPeriod1_StartTime_Cond1, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label50, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTime_Cond5, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTime_Cond4, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTime_Cond3, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTime_Cond2, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTime_Cond1, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label44, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTimeNum_Cond5, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTimeNum_Cond4, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTimeNum_Cond3, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTimeNum_Cond2, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCycleTimeNum_Cond1, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label38, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_Cond5, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_Cond4, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_Cond3, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_Cond2, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_Cond1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label32, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblCalcTime_Cond5, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCalcTime_Cond4, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCalcTime_Cond3, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCalcTime_Cond2, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCalcTime_Cond1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label26, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblWormupEndTime_Cond5, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblWormupEndTime_Cond4, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblWormupEndTime_Cond3, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblWormupEndTime_Cond2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblWormupEndTime_Cond1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label20, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTotalTime_Cond5, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTotalTime_Cond4, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTotalTime_Cond3, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTotalTime_Cond2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTotalTime_Cond1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label13, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label12, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label11, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label10, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label9, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label16, 0, 24);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_LowerLimit_Cond5, 5, 24);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_LowerLimit_Cond2, 2, 24);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_LowerLimit_Cond3, 3, 24);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_LowerLimit_Cond4, 4, 24);
            this.tableLayoutPanel1.Controls.Add(this.label18, 0, 25);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Cond2, 2, 25);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Cond3, 3, 25);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Cond4, 4, 25);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Cond5, 5, 25);
            this.tableLayoutPanel1.Controls.Add(this.lblNextCheckTime_Cond2, 2, 26);
            this.tableLayoutPanel1.Controls.Add(this.lblNextCheckTime_Cond3, 3, 26);
            this.tableLayoutPanel1.Controls.Add(this.lblNextCheckTime_Cond4, 4, 26);
            this.tableLayoutPanel1.Controls.Add(this.lblNextCheckTime_Cond5, 5, 26);
            this.tableLayoutPanel1.Controls.Add(this.label21, 0, 26);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerAverage_LowerLimit_Cond1, 1, 24);
            this.tableLayoutPanel1.Controls.Add(this.lblSectionCompare_Cond1, 1, 25);
            this.tableLayoutPanel1.MaximumSize = new System.Drawing.Size(725, 439);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(725, 439);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblNextCheckTime_Cond1
            // 
            resources.ApplyResources(this.lblNextCheckTime_Cond1, "lblNextCheckTime_Cond1");
            this.lblNextCheckTime_Cond1.Name = "lblNextCheckTime_Cond1";
            // 
            // lblPowerAverage_UpperLimit_Cond4
            // 
            resources.ApplyResources(this.lblPowerAverage_UpperLimit_Cond4, "lblPowerAverage_UpperLimit_Cond4");
            this.lblPowerAverage_UpperLimit_Cond4.Name = "lblPowerAverage_UpperLimit_Cond4";
            // 
            // lblPowerAverage_UpperLimit_Cond5
            // 
            resources.ApplyResources(this.lblPowerAverage_UpperLimit_Cond5, "lblPowerAverage_UpperLimit_Cond5");
            this.lblPowerAverage_UpperLimit_Cond5.Name = "lblPowerAverage_UpperLimit_Cond5";
            // 
            // lblPowerAverage_UpperLimit_Cond2
            // 
            resources.ApplyResources(this.lblPowerAverage_UpperLimit_Cond2, "lblPowerAverage_UpperLimit_Cond2");
            this.lblPowerAverage_UpperLimit_Cond2.Name = "lblPowerAverage_UpperLimit_Cond2";
            // 
            // lblPowerAverage_UpperLimit_Cond3
            // 
            resources.ApplyResources(this.lblPowerAverage_UpperLimit_Cond3, "lblPowerAverage_UpperLimit_Cond3");
            this.lblPowerAverage_UpperLimit_Cond3.Name = "lblPowerAverage_UpperLimit_Cond3";
            // 
            // lblcumulativeave_MIN_Cond4
            // 
            resources.ApplyResources(this.lblcumulativeave_MIN_Cond4, "lblcumulativeave_MIN_Cond4");
            this.lblcumulativeave_MIN_Cond4.Name = "lblcumulativeave_MIN_Cond4";
            // 
            // lblcumulativeave_MIN_Cond5
            // 
            resources.ApplyResources(this.lblcumulativeave_MIN_Cond5, "lblcumulativeave_MIN_Cond5");
            this.lblcumulativeave_MIN_Cond5.Name = "lblcumulativeave_MIN_Cond5";
            // 
            // label146
            // 
            resources.ApplyResources(this.label146, "label146");
            this.label146.Name = "label146";
            // 
            // lblPowerAverage_UpperLimit_Cond1
            // 
            resources.ApplyResources(this.lblPowerAverage_UpperLimit_Cond1, "lblPowerAverage_UpperLimit_Cond1");
            this.lblPowerAverage_UpperLimit_Cond1.Name = "lblPowerAverage_UpperLimit_Cond1";
            // 
            // lblcumulativeave_MIN_Cond2
            // 
            resources.ApplyResources(this.lblcumulativeave_MIN_Cond2, "lblcumulativeave_MIN_Cond2");
            this.lblcumulativeave_MIN_Cond2.Name = "lblcumulativeave_MIN_Cond2";
            // 
            // lblcumulativeave_MIN_Cond3
            // 
            resources.ApplyResources(this.lblcumulativeave_MIN_Cond3, "lblcumulativeave_MIN_Cond3");
            this.lblcumulativeave_MIN_Cond3.Name = "lblcumulativeave_MIN_Cond3";
            // 
            // lblcumulativeave_MIN_Cond1
            // 
            resources.ApplyResources(this.lblcumulativeave_MIN_Cond1, "lblcumulativeave_MIN_Cond1");
            this.lblcumulativeave_MIN_Cond1.Name = "lblcumulativeave_MIN_Cond1";
            // 
            // label140
            // 
            resources.ApplyResources(this.label140, "label140");
            this.label140.Name = "label140";
            // 
            // lblcumulativeave_MAX_Cond5
            // 
            resources.ApplyResources(this.lblcumulativeave_MAX_Cond5, "lblcumulativeave_MAX_Cond5");
            this.lblcumulativeave_MAX_Cond5.Name = "lblcumulativeave_MAX_Cond5";
            // 
            // lblcumulativeave_MAX_Cond4
            // 
            resources.ApplyResources(this.lblcumulativeave_MAX_Cond4, "lblcumulativeave_MAX_Cond4");
            this.lblcumulativeave_MAX_Cond4.Name = "lblcumulativeave_MAX_Cond4";
            // 
            // lblcumulativeave_MAX_Cond3
            // 
            resources.ApplyResources(this.lblcumulativeave_MAX_Cond3, "lblcumulativeave_MAX_Cond3");
            this.lblcumulativeave_MAX_Cond3.Name = "lblcumulativeave_MAX_Cond3";
            // 
            // lblcumulativeave_MAX_Cond2
            // 
            resources.ApplyResources(this.lblcumulativeave_MAX_Cond2, "lblcumulativeave_MAX_Cond2");
            this.lblcumulativeave_MAX_Cond2.Name = "lblcumulativeave_MAX_Cond2";
            // 
            // lblcumulativeave_MAX_Cond1
            // 
            resources.ApplyResources(this.lblcumulativeave_MAX_Cond1, "lblcumulativeave_MAX_Cond1");
            this.lblcumulativeave_MAX_Cond1.Name = "lblcumulativeave_MAX_Cond1";
            // 
            // label134
            // 
            resources.ApplyResources(this.label134, "label134");
            this.label134.Name = "label134";
            // 
            // lblSlope_Cond5
            // 
            resources.ApplyResources(this.lblSlope_Cond5, "lblSlope_Cond5");
            this.lblSlope_Cond5.Name = "lblSlope_Cond5";
            // 
            // lblSlope_Cond4
            // 
            resources.ApplyResources(this.lblSlope_Cond4, "lblSlope_Cond4");
            this.lblSlope_Cond4.Name = "lblSlope_Cond4";
            // 
            // lblSlope_Cond3
            // 
            resources.ApplyResources(this.lblSlope_Cond3, "lblSlope_Cond3");
            this.lblSlope_Cond3.Name = "lblSlope_Cond3";
            // 
            // lblSlope_Cond2
            // 
            resources.ApplyResources(this.lblSlope_Cond2, "lblSlope_Cond2");
            this.lblSlope_Cond2.Name = "lblSlope_Cond2";
            // 
            // lblSlope_Cond1
            // 
            resources.ApplyResources(this.lblSlope_Cond1, "lblSlope_Cond1");
            this.lblSlope_Cond1.Name = "lblSlope_Cond1";
            // 
            // label128
            // 
            resources.ApplyResources(this.label128, "label128");
            this.label128.Name = "label128";
            // 
            // lblSectionCompare_Time_Cond5
            // 
            resources.ApplyResources(this.lblSectionCompare_Time_Cond5, "lblSectionCompare_Time_Cond5");
            this.lblSectionCompare_Time_Cond5.Name = "lblSectionCompare_Time_Cond5";
            // 
            // lblSectionCompare_Time_Cond4
            // 
            resources.ApplyResources(this.lblSectionCompare_Time_Cond4, "lblSectionCompare_Time_Cond4");
            this.lblSectionCompare_Time_Cond4.Name = "lblSectionCompare_Time_Cond4";
            // 
            // lblSectionCompare_Time_Cond3
            // 
            resources.ApplyResources(this.lblSectionCompare_Time_Cond3, "lblSectionCompare_Time_Cond3");
            this.lblSectionCompare_Time_Cond3.Name = "lblSectionCompare_Time_Cond3";
            // 
            // lblSectionCompare_Time_Cond2
            // 
            resources.ApplyResources(this.lblSectionCompare_Time_Cond2, "lblSectionCompare_Time_Cond2");
            this.lblSectionCompare_Time_Cond2.Name = "lblSectionCompare_Time_Cond2";
            // 
            // lblSectionCompare_Time_Cond1
            // 
            resources.ApplyResources(this.lblSectionCompare_Time_Cond1, "lblSectionCompare_Time_Cond1");
            this.lblSectionCompare_Time_Cond1.Name = "lblSectionCompare_Time_Cond1";
            // 
            // label122
            // 
            resources.ApplyResources(this.label122, "label122");
            this.label122.Name = "label122";
            // 
            // lblSectionCompare_IntegPower_Cond5
            // 
            resources.ApplyResources(this.lblSectionCompare_IntegPower_Cond5, "lblSectionCompare_IntegPower_Cond5");
            this.lblSectionCompare_IntegPower_Cond5.Name = "lblSectionCompare_IntegPower_Cond5";
            // 
            // lblSectionCompare_IntegPower_Cond4
            // 
            resources.ApplyResources(this.lblSectionCompare_IntegPower_Cond4, "lblSectionCompare_IntegPower_Cond4");
            this.lblSectionCompare_IntegPower_Cond4.Name = "lblSectionCompare_IntegPower_Cond4";
            // 
            // lblSectionCompare_IntegPower_Cond3
            // 
            resources.ApplyResources(this.lblSectionCompare_IntegPower_Cond3, "lblSectionCompare_IntegPower_Cond3");
            this.lblSectionCompare_IntegPower_Cond3.Name = "lblSectionCompare_IntegPower_Cond3";
            // 
            // lblSectionCompare_IntegPower_Cond2
            // 
            resources.ApplyResources(this.lblSectionCompare_IntegPower_Cond2, "lblSectionCompare_IntegPower_Cond2");
            this.lblSectionCompare_IntegPower_Cond2.Name = "lblSectionCompare_IntegPower_Cond2";
            // 
            // lblSectionCompare_IntegPower_Cond1
            // 
            resources.ApplyResources(this.lblSectionCompare_IntegPower_Cond1, "lblSectionCompare_IntegPower_Cond1");
            this.lblSectionCompare_IntegPower_Cond1.Name = "lblSectionCompare_IntegPower_Cond1";
            // 
            // label116
            // 
            resources.ApplyResources(this.label116, "label116");
            this.label116.Name = "label116";
            // 
            // lblSectionCompare_PowerAverage_Cond5
            // 
            resources.ApplyResources(this.lblSectionCompare_PowerAverage_Cond5, "lblSectionCompare_PowerAverage_Cond5");
            this.lblSectionCompare_PowerAverage_Cond5.Name = "lblSectionCompare_PowerAverage_Cond5";
            // 
            // lblSectionCompare_PowerAverage_Cond4
            // 
            resources.ApplyResources(this.lblSectionCompare_PowerAverage_Cond4, "lblSectionCompare_PowerAverage_Cond4");
            this.lblSectionCompare_PowerAverage_Cond4.Name = "lblSectionCompare_PowerAverage_Cond4";
            // 
            // lblSectionCompare_PowerAverage_Cond3
            // 
            resources.ApplyResources(this.lblSectionCompare_PowerAverage_Cond3, "lblSectionCompare_PowerAverage_Cond3");
            this.lblSectionCompare_PowerAverage_Cond3.Name = "lblSectionCompare_PowerAverage_Cond3";
            // 
            // lblSectionCompare_PowerAverage_Cond2
            // 
            resources.ApplyResources(this.lblSectionCompare_PowerAverage_Cond2, "lblSectionCompare_PowerAverage_Cond2");
            this.lblSectionCompare_PowerAverage_Cond2.Name = "lblSectionCompare_PowerAverage_Cond2";
            // 
            // lblSectionCompare_PowerAverage_Cond1
            // 
            resources.ApplyResources(this.lblSectionCompare_PowerAverage_Cond1, "lblSectionCompare_PowerAverage_Cond1");
            this.lblSectionCompare_PowerAverage_Cond1.Name = "lblSectionCompare_PowerAverage_Cond1";
            // 
            // label110
            // 
            resources.ApplyResources(this.label110, "label110");
            this.label110.Name = "label110";
            // 
            // lblIntegPower2_Cond5
            // 
            resources.ApplyResources(this.lblIntegPower2_Cond5, "lblIntegPower2_Cond5");
            this.lblIntegPower2_Cond5.Name = "lblIntegPower2_Cond5";
            // 
            // lblIntegPower2_Cond4
            // 
            resources.ApplyResources(this.lblIntegPower2_Cond4, "lblIntegPower2_Cond4");
            this.lblIntegPower2_Cond4.Name = "lblIntegPower2_Cond4";
            // 
            // lblIntegPower2_Cond3
            // 
            resources.ApplyResources(this.lblIntegPower2_Cond3, "lblIntegPower2_Cond3");
            this.lblIntegPower2_Cond3.Name = "lblIntegPower2_Cond3";
            // 
            // lblIntegPower2_Cond2
            // 
            resources.ApplyResources(this.lblIntegPower2_Cond2, "lblIntegPower2_Cond2");
            this.lblIntegPower2_Cond2.Name = "lblIntegPower2_Cond2";
            // 
            // lblIntegPower2_Cond1
            // 
            resources.ApplyResources(this.lblIntegPower2_Cond1, "lblIntegPower2_Cond1");
            this.lblIntegPower2_Cond1.Name = "lblIntegPower2_Cond1";
            // 
            // label104
            // 
            resources.ApplyResources(this.label104, "label104");
            this.label104.Name = "label104";
            // 
            // lblPowerAverage2_Cond5
            // 
            resources.ApplyResources(this.lblPowerAverage2_Cond5, "lblPowerAverage2_Cond5");
            this.lblPowerAverage2_Cond5.Name = "lblPowerAverage2_Cond5";
            // 
            // lblPowerAverage2_Cond4
            // 
            resources.ApplyResources(this.lblPowerAverage2_Cond4, "lblPowerAverage2_Cond4");
            this.lblPowerAverage2_Cond4.Name = "lblPowerAverage2_Cond4";
            // 
            // lblPeriod2_TimeSpan_Cond1
            // 
            resources.ApplyResources(this.lblPeriod2_TimeSpan_Cond1, "lblPeriod2_TimeSpan_Cond1");
            this.lblPeriod2_TimeSpan_Cond1.Name = "lblPeriod2_TimeSpan_Cond1";
            // 
            // lblPeriod2_TimeSpan_Cond2
            // 
            resources.ApplyResources(this.lblPeriod2_TimeSpan_Cond2, "lblPeriod2_TimeSpan_Cond2");
            this.lblPeriod2_TimeSpan_Cond2.Name = "lblPeriod2_TimeSpan_Cond2";
            // 
            // lblPeriod2_TimeSpan_Cond3
            // 
            resources.ApplyResources(this.lblPeriod2_TimeSpan_Cond3, "lblPeriod2_TimeSpan_Cond3");
            this.lblPeriod2_TimeSpan_Cond3.Name = "lblPeriod2_TimeSpan_Cond3";
            // 
            // lblPeriod2_TimeSpan_Cond4
            // 
            resources.ApplyResources(this.lblPeriod2_TimeSpan_Cond4, "lblPeriod2_TimeSpan_Cond4");
            this.lblPeriod2_TimeSpan_Cond4.Name = "lblPeriod2_TimeSpan_Cond4";
            // 
            // lblPeriod2_TimeSpan_Cond5
            // 
            resources.ApplyResources(this.lblPeriod2_TimeSpan_Cond5, "lblPeriod2_TimeSpan_Cond5");
            this.lblPeriod2_TimeSpan_Cond5.Name = "lblPeriod2_TimeSpan_Cond5";
            // 
            // label98
            // 
            resources.ApplyResources(this.label98, "label98");
            this.label98.Name = "label98";
            // 
            // lblPowerAverage2_Cond1
            // 
            resources.ApplyResources(this.lblPowerAverage2_Cond1, "lblPowerAverage2_Cond1");
            this.lblPowerAverage2_Cond1.Name = "lblPowerAverage2_Cond1";
            // 
            // lblPowerAverage2_Cond2
            // 
            resources.ApplyResources(this.lblPowerAverage2_Cond2, "lblPowerAverage2_Cond2");
            this.lblPowerAverage2_Cond2.Name = "lblPowerAverage2_Cond2";
            // 
            // lblPowerAverage2_Cond3
            // 
            resources.ApplyResources(this.lblPowerAverage2_Cond3, "lblPowerAverage2_Cond3");
            this.lblPowerAverage2_Cond3.Name = "lblPowerAverage2_Cond3";
            // 
            // label92
            // 
            resources.ApplyResources(this.label92, "label92");
            this.label92.Name = "label92";
            // 
            // lblPeriod2_CenterTime_Cond5
            // 
            resources.ApplyResources(this.lblPeriod2_CenterTime_Cond5, "lblPeriod2_CenterTime_Cond5");
            this.lblPeriod2_CenterTime_Cond5.Name = "lblPeriod2_CenterTime_Cond5";
            // 
            // lblPeriod2_CenterTime_Cond4
            // 
            resources.ApplyResources(this.lblPeriod2_CenterTime_Cond4, "lblPeriod2_CenterTime_Cond4");
            this.lblPeriod2_CenterTime_Cond4.Name = "lblPeriod2_CenterTime_Cond4";
            // 
            // lblPeriod2_CenterTime_Cond3
            // 
            resources.ApplyResources(this.lblPeriod2_CenterTime_Cond3, "lblPeriod2_CenterTime_Cond3");
            this.lblPeriod2_CenterTime_Cond3.Name = "lblPeriod2_CenterTime_Cond3";
            // 
            // lblPeriod2_CenterTime_Cond2
            // 
            resources.ApplyResources(this.lblPeriod2_CenterTime_Cond2, "lblPeriod2_CenterTime_Cond2");
            this.lblPeriod2_CenterTime_Cond2.Name = "lblPeriod2_CenterTime_Cond2";
            // 
            // lblPeriod2_CenterTime_Cond1
            // 
            resources.ApplyResources(this.lblPeriod2_CenterTime_Cond1, "lblPeriod2_CenterTime_Cond1");
            this.lblPeriod2_CenterTime_Cond1.Name = "lblPeriod2_CenterTime_Cond1";
            // 
            // label86
            // 
            resources.ApplyResources(this.label86, "label86");
            this.label86.Name = "label86";
            // 
            // lblPeriod2_StartTime_Cond5
            // 
            resources.ApplyResources(this.lblPeriod2_StartTime_Cond5, "lblPeriod2_StartTime_Cond5");
            this.lblPeriod2_StartTime_Cond5.Name = "lblPeriod2_StartTime_Cond5";
            // 
            // lblPeriod2_StartTime_Cond4
            // 
            resources.ApplyResources(this.lblPeriod2_StartTime_Cond4, "lblPeriod2_StartTime_Cond4");
            this.lblPeriod2_StartTime_Cond4.Name = "lblPeriod2_StartTime_Cond4";
            // 
            // lblPeriod2_StartTime_Cond3
            // 
            resources.ApplyResources(this.lblPeriod2_StartTime_Cond3, "lblPeriod2_StartTime_Cond3");
            this.lblPeriod2_StartTime_Cond3.Name = "lblPeriod2_StartTime_Cond3";
            // 
            // lblPeriod2_StartTime_Cond2
            // 
            resources.ApplyResources(this.lblPeriod2_StartTime_Cond2, "lblPeriod2_StartTime_Cond2");
            this.lblPeriod2_StartTime_Cond2.Name = "lblPeriod2_StartTime_Cond2";
            // 
            // lblPeriod2_StartTime_Cond1
            // 
            resources.ApplyResources(this.lblPeriod2_StartTime_Cond1, "lblPeriod2_StartTime_Cond1");
            this.lblPeriod2_StartTime_Cond1.Name = "lblPeriod2_StartTime_Cond1";
            // 
            // label80
            // 
            resources.ApplyResources(this.label80, "label80");
            this.label80.Name = "label80";
            // 
            // lblIntegPower1_Cond5
            // 
            resources.ApplyResources(this.lblIntegPower1_Cond5, "lblIntegPower1_Cond5");
            this.lblIntegPower1_Cond5.Name = "lblIntegPower1_Cond5";
            // 
            // lblIntegPower1_Cond4
            // 
            resources.ApplyResources(this.lblIntegPower1_Cond4, "lblIntegPower1_Cond4");
            this.lblIntegPower1_Cond4.Name = "lblIntegPower1_Cond4";
            // 
            // lblIntegPower1_Cond3
            // 
            resources.ApplyResources(this.lblIntegPower1_Cond3, "lblIntegPower1_Cond3");
            this.lblIntegPower1_Cond3.Name = "lblIntegPower1_Cond3";
            // 
            // lblIntegPower1_Cond2
            // 
            resources.ApplyResources(this.lblIntegPower1_Cond2, "lblIntegPower1_Cond2");
            this.lblIntegPower1_Cond2.Name = "lblIntegPower1_Cond2";
            // 
            // lblIntegPower1_Cond1
            // 
            resources.ApplyResources(this.lblIntegPower1_Cond1, "lblIntegPower1_Cond1");
            this.lblIntegPower1_Cond1.Name = "lblIntegPower1_Cond1";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // lblPowerAverage1_Cond5
            // 
            resources.ApplyResources(this.lblPowerAverage1_Cond5, "lblPowerAverage1_Cond5");
            this.lblPowerAverage1_Cond5.Name = "lblPowerAverage1_Cond5";
            // 
            // lblPowerAverage1_Cond4
            // 
            resources.ApplyResources(this.lblPowerAverage1_Cond4, "lblPowerAverage1_Cond4");
            this.lblPowerAverage1_Cond4.Name = "lblPowerAverage1_Cond4";
            // 
            // lblPowerAverage1_Cond3
            // 
            resources.ApplyResources(this.lblPowerAverage1_Cond3, "lblPowerAverage1_Cond3");
            this.lblPowerAverage1_Cond3.Name = "lblPowerAverage1_Cond3";
            // 
            // lblPowerAverage1_Cond2
            // 
            resources.ApplyResources(this.lblPowerAverage1_Cond2, "lblPowerAverage1_Cond2");
            this.lblPowerAverage1_Cond2.Name = "lblPowerAverage1_Cond2";
            // 
            // lblPowerAverage1_Cond1
            // 
            resources.ApplyResources(this.lblPowerAverage1_Cond1, "lblPowerAverage1_Cond1");
            this.lblPowerAverage1_Cond1.Name = "lblPowerAverage1_Cond1";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // lblPeriod1_TimeSpan_Cond5
            // 
            resources.ApplyResources(this.lblPeriod1_TimeSpan_Cond5, "lblPeriod1_TimeSpan_Cond5");
            this.lblPeriod1_TimeSpan_Cond5.Name = "lblPeriod1_TimeSpan_Cond5";
            // 
            // lblPeriod1_TimeSpan_Cond4
            // 
            resources.ApplyResources(this.lblPeriod1_TimeSpan_Cond4, "lblPeriod1_TimeSpan_Cond4");
            this.lblPeriod1_TimeSpan_Cond4.Name = "lblPeriod1_TimeSpan_Cond4";
            // 
            // lblPeriod1_TimeSpan_Cond3
            // 
            resources.ApplyResources(this.lblPeriod1_TimeSpan_Cond3, "lblPeriod1_TimeSpan_Cond3");
            this.lblPeriod1_TimeSpan_Cond3.Name = "lblPeriod1_TimeSpan_Cond3";
            // 
            // lblPeriod1_TimeSpan_Cond2
            // 
            resources.ApplyResources(this.lblPeriod1_TimeSpan_Cond2, "lblPeriod1_TimeSpan_Cond2");
            this.lblPeriod1_TimeSpan_Cond2.Name = "lblPeriod1_TimeSpan_Cond2";
            // 
            // lblPeriod1_TimeSpan_Cond1
            // 
            resources.ApplyResources(this.lblPeriod1_TimeSpan_Cond1, "lblPeriod1_TimeSpan_Cond1");
            this.lblPeriod1_TimeSpan_Cond1.Name = "lblPeriod1_TimeSpan_Cond1";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // lblPeriod1_CenterTime_Cond5
            // 
            resources.ApplyResources(this.lblPeriod1_CenterTime_Cond5, "lblPeriod1_CenterTime_Cond5");
            this.lblPeriod1_CenterTime_Cond5.Name = "lblPeriod1_CenterTime_Cond5";
            // 
            // lblPeriod1_CenterTime_Cond4
            // 
            resources.ApplyResources(this.lblPeriod1_CenterTime_Cond4, "lblPeriod1_CenterTime_Cond4");
            this.lblPeriod1_CenterTime_Cond4.Name = "lblPeriod1_CenterTime_Cond4";
            // 
            // lblPeriod1_CenterTime_Cond3
            // 
            resources.ApplyResources(this.lblPeriod1_CenterTime_Cond3, "lblPeriod1_CenterTime_Cond3");
            this.lblPeriod1_CenterTime_Cond3.Name = "lblPeriod1_CenterTime_Cond3";
            // 
            // lblPeriod1_CenterTime_Cond2
            // 
            resources.ApplyResources(this.lblPeriod1_CenterTime_Cond2, "lblPeriod1_CenterTime_Cond2");
            this.lblPeriod1_CenterTime_Cond2.Name = "lblPeriod1_CenterTime_Cond2";
            // 
            // lblPeriod1_CenterTime_Cond1
            // 
            resources.ApplyResources(this.lblPeriod1_CenterTime_Cond1, "lblPeriod1_CenterTime_Cond1");
            this.lblPeriod1_CenterTime_Cond1.Name = "lblPeriod1_CenterTime_Cond1";
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // lblPeriod1_StartTime_Cond5
            // 
            resources.ApplyResources(this.lblPeriod1_StartTime_Cond5, "lblPeriod1_StartTime_Cond5");
            this.lblPeriod1_StartTime_Cond5.Name = "lblPeriod1_StartTime_Cond5";
            // 
            // lblPeriod1_StartTime_Cond4
            // 
            resources.ApplyResources(this.lblPeriod1_StartTime_Cond4, "lblPeriod1_StartTime_Cond4");
            this.lblPeriod1_StartTime_Cond4.Name = "lblPeriod1_StartTime_Cond4";
            // 
            // lblPeriod1_StartTime_Cond3
            // 
            resources.ApplyResources(this.lblPeriod1_StartTime_Cond3, "lblPeriod1_StartTime_Cond3");
            this.lblPeriod1_StartTime_Cond3.Name = "lblPeriod1_StartTime_Cond3";
            // 
            // lblPeriod1_StartTime_Cond2
            // 
            resources.ApplyResources(this.lblPeriod1_StartTime_Cond2, "lblPeriod1_StartTime_Cond2");
            this.lblPeriod1_StartTime_Cond2.Name = "lblPeriod1_StartTime_Cond2";
            // 
            // lblPeriod1_StartTime_Cond1
            // 
            resources.ApplyResources(this.lblPeriod1_StartTime_Cond1, "lblPeriod1_StartTime_Cond1");
            this.lblPeriod1_StartTime_Cond1.Name = "lblPeriod1_StartTime_Cond1";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // lblCycleTime_Cond5
            // 
            resources.ApplyResources(this.lblCycleTime_Cond5, "lblCycleTime_Cond5");
            this.lblCycleTime_Cond5.Name = "lblCycleTime_Cond5";
            // 
            // lblCycleTime_Cond4
            // 
            resources.ApplyResources(this.lblCycleTime_Cond4, "lblCycleTime_Cond4");
            this.lblCycleTime_Cond4.Name = "lblCycleTime_Cond4";
            // 
            // lblCycleTime_Cond3
            // 
            resources.ApplyResources(this.lblCycleTime_Cond3, "lblCycleTime_Cond3");
            this.lblCycleTime_Cond3.Name = "lblCycleTime_Cond3";
            // 
            // lblCycleTime_Cond2
            // 
            resources.ApplyResources(this.lblCycleTime_Cond2, "lblCycleTime_Cond2");
            this.lblCycleTime_Cond2.Name = "lblCycleTime_Cond2";
            // 
            // lblCycleTime_Cond1
            // 
            resources.ApplyResources(this.lblCycleTime_Cond1, "lblCycleTime_Cond1");
            this.lblCycleTime_Cond1.Name = "lblCycleTime_Cond1";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // lblCycleTimeNum_Cond5
            // 
            resources.ApplyResources(this.lblCycleTimeNum_Cond5, "lblCycleTimeNum_Cond5");
            this.lblCycleTimeNum_Cond5.Name = "lblCycleTimeNum_Cond5";
            // 
            // lblCycleTimeNum_Cond4
            // 
            resources.ApplyResources(this.lblCycleTimeNum_Cond4, "lblCycleTimeNum_Cond4");
            this.lblCycleTimeNum_Cond4.Name = "lblCycleTimeNum_Cond4";
            // 
            // lblCycleTimeNum_Cond3
            // 
            resources.ApplyResources(this.lblCycleTimeNum_Cond3, "lblCycleTimeNum_Cond3");
            this.lblCycleTimeNum_Cond3.Name = "lblCycleTimeNum_Cond3";
            // 
            // lblCycleTimeNum_Cond2
            // 
            resources.ApplyResources(this.lblCycleTimeNum_Cond2, "lblCycleTimeNum_Cond2");
            this.lblCycleTimeNum_Cond2.Name = "lblCycleTimeNum_Cond2";
            // 
            // lblCycleTimeNum_Cond1
            // 
            resources.ApplyResources(this.lblCycleTimeNum_Cond1, "lblCycleTimeNum_Cond1");
            this.lblCycleTimeNum_Cond1.Name = "lblCycleTimeNum_Cond1";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // lblPowerAverage_Cond5
            // 
            resources.ApplyResources(this.lblPowerAverage_Cond5, "lblPowerAverage_Cond5");
            this.lblPowerAverage_Cond5.Name = "lblPowerAverage_Cond5";
            // 
            // lblPowerAverage_Cond4
            // 
            resources.ApplyResources(this.lblPowerAverage_Cond4, "lblPowerAverage_Cond4");
            this.lblPowerAverage_Cond4.Name = "lblPowerAverage_Cond4";
            // 
            // lblPowerAverage_Cond3
            // 
            resources.ApplyResources(this.lblPowerAverage_Cond3, "lblPowerAverage_Cond3");
            this.lblPowerAverage_Cond3.Name = "lblPowerAverage_Cond3";
            // 
            // lblPowerAverage_Cond2
            // 
            resources.ApplyResources(this.lblPowerAverage_Cond2, "lblPowerAverage_Cond2");
            this.lblPowerAverage_Cond2.Name = "lblPowerAverage_Cond2";
            // 
            // lblPowerAverage_Cond1
            // 
            resources.ApplyResources(this.lblPowerAverage_Cond1, "lblPowerAverage_Cond1");
            this.lblPowerAverage_Cond1.Name = "lblPowerAverage_Cond1";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // lblCalcTime_Cond5
            // 
            resources.ApplyResources(this.lblCalcTime_Cond5, "lblCalcTime_Cond5");
            this.lblCalcTime_Cond5.Name = "lblCalcTime_Cond5";
            // 
            // lblCalcTime_Cond4
            // 
            resources.ApplyResources(this.lblCalcTime_Cond4, "lblCalcTime_Cond4");
            this.lblCalcTime_Cond4.Name = "lblCalcTime_Cond4";
            // 
            // lblCalcTime_Cond3
            // 
            resources.ApplyResources(this.lblCalcTime_Cond3, "lblCalcTime_Cond3");
            this.lblCalcTime_Cond3.Name = "lblCalcTime_Cond3";
            // 
            // lblCalcTime_Cond2
            // 
            resources.ApplyResources(this.lblCalcTime_Cond2, "lblCalcTime_Cond2");
            this.lblCalcTime_Cond2.Name = "lblCalcTime_Cond2";
            // 
            // lblCalcTime_Cond1
            // 
            resources.ApplyResources(this.lblCalcTime_Cond1, "lblCalcTime_Cond1");
            this.lblCalcTime_Cond1.Name = "lblCalcTime_Cond1";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // lblWormupEndTime_Cond5
            // 
            resources.ApplyResources(this.lblWormupEndTime_Cond5, "lblWormupEndTime_Cond5");
            this.lblWormupEndTime_Cond5.Name = "lblWormupEndTime_Cond5";
            // 
            // lblWormupEndTime_Cond4
            // 
            resources.ApplyResources(this.lblWormupEndTime_Cond4, "lblWormupEndTime_Cond4");
            this.lblWormupEndTime_Cond4.Name = "lblWormupEndTime_Cond4";
            // 
            // lblWormupEndTime_Cond3
            // 
            resources.ApplyResources(this.lblWormupEndTime_Cond3, "lblWormupEndTime_Cond3");
            this.lblWormupEndTime_Cond3.Name = "lblWormupEndTime_Cond3";
            // 
            // lblWormupEndTime_Cond2
            // 
            resources.ApplyResources(this.lblWormupEndTime_Cond2, "lblWormupEndTime_Cond2");
            this.lblWormupEndTime_Cond2.Name = "lblWormupEndTime_Cond2";
            // 
            // lblWormupEndTime_Cond1
            // 
            resources.ApplyResources(this.lblWormupEndTime_Cond1, "lblWormupEndTime_Cond1");
            this.lblWormupEndTime_Cond1.Name = "lblWormupEndTime_Cond1";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // lblTotalTime_Cond5
            // 
            resources.ApplyResources(this.lblTotalTime_Cond5, "lblTotalTime_Cond5");
            this.lblTotalTime_Cond5.Name = "lblTotalTime_Cond5";
            // 
            // lblTotalTime_Cond4
            // 
            resources.ApplyResources(this.lblTotalTime_Cond4, "lblTotalTime_Cond4");
            this.lblTotalTime_Cond4.Name = "lblTotalTime_Cond4";
            // 
            // lblTotalTime_Cond3
            // 
            resources.ApplyResources(this.lblTotalTime_Cond3, "lblTotalTime_Cond3");
            this.lblTotalTime_Cond3.Name = "lblTotalTime_Cond3";
            // 
            // lblTotalTime_Cond2
            // 
            resources.ApplyResources(this.lblTotalTime_Cond2, "lblTotalTime_Cond2");
            this.lblTotalTime_Cond2.Name = "lblTotalTime_Cond2";
            // 
            // lblTotalTime_Cond1
            // 
            resources.ApplyResources(this.lblTotalTime_Cond1, "lblTotalTime_Cond1");
            this.lblTotalTime_Cond1.Name = "lblTotalTime_Cond1";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // lblPowerAverage_LowerLimit_Cond5
            // 
            resources.ApplyResources(this.lblPowerAverage_LowerLimit_Cond5, "lblPowerAverage_LowerLimit_Cond5");
            this.lblPowerAverage_LowerLimit_Cond5.Name = "lblPowerAverage_LowerLimit_Cond5";
            // 
            // lblPowerAverage_LowerLimit_Cond2
            // 
            resources.ApplyResources(this.lblPowerAverage_LowerLimit_Cond2, "lblPowerAverage_LowerLimit_Cond2");
            this.lblPowerAverage_LowerLimit_Cond2.Name = "lblPowerAverage_LowerLimit_Cond2";
            // 
            // lblPowerAverage_LowerLimit_Cond3
            // 
            resources.ApplyResources(this.lblPowerAverage_LowerLimit_Cond3, "lblPowerAverage_LowerLimit_Cond3");
            this.lblPowerAverage_LowerLimit_Cond3.Name = "lblPowerAverage_LowerLimit_Cond3";
            // 
            // lblPowerAverage_LowerLimit_Cond4
            // 
            resources.ApplyResources(this.lblPowerAverage_LowerLimit_Cond4, "lblPowerAverage_LowerLimit_Cond4");
            this.lblPowerAverage_LowerLimit_Cond4.Name = "lblPowerAverage_LowerLimit_Cond4";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // lblSectionCompare_Cond2
            // 
            resources.ApplyResources(this.lblSectionCompare_Cond2, "lblSectionCompare_Cond2");
            this.lblSectionCompare_Cond2.Name = "lblSectionCompare_Cond2";
            // 
            // lblSectionCompare_Cond3
            // 
            resources.ApplyResources(this.lblSectionCompare_Cond3, "lblSectionCompare_Cond3");
            this.lblSectionCompare_Cond3.Name = "lblSectionCompare_Cond3";
            // 
            // lblSectionCompare_Cond4
            // 
            resources.ApplyResources(this.lblSectionCompare_Cond4, "lblSectionCompare_Cond4");
            this.lblSectionCompare_Cond4.Name = "lblSectionCompare_Cond4";
            // 
            // lblSectionCompare_Cond5
            // 
            resources.ApplyResources(this.lblSectionCompare_Cond5, "lblSectionCompare_Cond5");
            this.lblSectionCompare_Cond5.Name = "lblSectionCompare_Cond5";
            // 
            // lblNextCheckTime_Cond2
            // 
            resources.ApplyResources(this.lblNextCheckTime_Cond2, "lblNextCheckTime_Cond2");
            this.lblNextCheckTime_Cond2.Name = "lblNextCheckTime_Cond2";
            // 
            // lblNextCheckTime_Cond3
            // 
            resources.ApplyResources(this.lblNextCheckTime_Cond3, "lblNextCheckTime_Cond3");
            this.lblNextCheckTime_Cond3.Name = "lblNextCheckTime_Cond3";
            // 
            // lblNextCheckTime_Cond4
            // 
            resources.ApplyResources(this.lblNextCheckTime_Cond4, "lblNextCheckTime_Cond4");
            this.lblNextCheckTime_Cond4.Name = "lblNextCheckTime_Cond4";
            // 
            // lblNextCheckTime_Cond5
            // 
            resources.ApplyResources(this.lblNextCheckTime_Cond5, "lblNextCheckTime_Cond5");
            this.lblNextCheckTime_Cond5.Name = "lblNextCheckTime_Cond5";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // lblPowerAverage_LowerLimit_Cond1
            // 
            resources.ApplyResources(this.lblPowerAverage_LowerLimit_Cond1, "lblPowerAverage_LowerLimit_Cond1");
            this.lblPowerAverage_LowerLimit_Cond1.Name = "lblPowerAverage_LowerLimit_Cond1";
            // 
            // lblSectionCompare_Cond1
            // 
            resources.ApplyResources(this.lblSectionCompare_Cond1, "lblSectionCompare_Cond1");
            this.lblSectionCompare_Cond1.Name = "lblSectionCompare_Cond1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.Name = "lblStartTime";
            // 
            // lblEndTime
            // 
            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.Name = "lblEndTime";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lblPastTime
            // 
            resources.ApplyResources(this.lblPastTime, "lblPastTime");
            this.lblPastTime.Name = "lblPastTime";
            // 
            // StopFactorValue
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ControlBox = false;
            this.Controls.Add(this.lblPastTime);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblEndTime);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "StopFactorValue";
            this.Activated += new System.EventHandler(this.StopFactorValue_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StopFactorValue_FormClosing);
            this.Load += new System.EventHandler(this.StopFactorValue_Load);
            this.Shown += new System.EventHandler(this.StopFactorValue_Shown);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.StopFactorValue_Layout);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblWormupEndTime_Cond5;
        private System.Windows.Forms.Label lblWormupEndTime_Cond4;
        private System.Windows.Forms.Label lblWormupEndTime_Cond3;
        private System.Windows.Forms.Label lblWormupEndTime_Cond2;
        private System.Windows.Forms.Label lblWormupEndTime_Cond1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblTotalTime_Cond5;
        private System.Windows.Forms.Label lblTotalTime_Cond4;
        private System.Windows.Forms.Label lblTotalTime_Cond3;
        private System.Windows.Forms.Label lblTotalTime_Cond2;
        private System.Windows.Forms.Label lblTotalTime_Cond1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblPastTime;
        private System.Windows.Forms.Label lblPowerAverage_UpperLimit_Cond4;
        private System.Windows.Forms.Label lblPowerAverage_UpperLimit_Cond5;
        private System.Windows.Forms.Label lblPowerAverage_UpperLimit_Cond2;
        private System.Windows.Forms.Label lblPowerAverage_UpperLimit_Cond3;
        private System.Windows.Forms.Label lblcumulativeave_MIN_Cond4;
        private System.Windows.Forms.Label lblcumulativeave_MIN_Cond5;
        private System.Windows.Forms.Label label146;
        private System.Windows.Forms.Label lblPowerAverage_UpperLimit_Cond1;
        private System.Windows.Forms.Label lblcumulativeave_MIN_Cond2;
        private System.Windows.Forms.Label lblcumulativeave_MIN_Cond3;
        private System.Windows.Forms.Label lblcumulativeave_MIN_Cond1;
        private System.Windows.Forms.Label label140;
        private System.Windows.Forms.Label lblcumulativeave_MAX_Cond5;
        private System.Windows.Forms.Label lblcumulativeave_MAX_Cond4;
        private System.Windows.Forms.Label lblcumulativeave_MAX_Cond3;
        private System.Windows.Forms.Label lblcumulativeave_MAX_Cond2;
        private System.Windows.Forms.Label lblcumulativeave_MAX_Cond1;
        private System.Windows.Forms.Label label134;
        private System.Windows.Forms.Label lblSlope_Cond5;
        private System.Windows.Forms.Label lblSlope_Cond4;
        private System.Windows.Forms.Label lblSlope_Cond3;
        private System.Windows.Forms.Label lblSlope_Cond2;
        private System.Windows.Forms.Label lblSlope_Cond1;
        private System.Windows.Forms.Label label128;
        private System.Windows.Forms.Label lblSectionCompare_Time_Cond5;
        private System.Windows.Forms.Label lblSectionCompare_Time_Cond4;
        private System.Windows.Forms.Label lblSectionCompare_Time_Cond3;
        private System.Windows.Forms.Label lblSectionCompare_Time_Cond2;
        private System.Windows.Forms.Label lblSectionCompare_Time_Cond1;
        private System.Windows.Forms.Label label122;
        private System.Windows.Forms.Label lblSectionCompare_IntegPower_Cond5;
        private System.Windows.Forms.Label lblSectionCompare_IntegPower_Cond4;
        private System.Windows.Forms.Label lblSectionCompare_IntegPower_Cond3;
        private System.Windows.Forms.Label lblSectionCompare_IntegPower_Cond2;
        private System.Windows.Forms.Label lblSectionCompare_IntegPower_Cond1;
        private System.Windows.Forms.Label label116;
        private System.Windows.Forms.Label lblSectionCompare_PowerAverage_Cond5;
        private System.Windows.Forms.Label lblSectionCompare_PowerAverage_Cond4;
        private System.Windows.Forms.Label lblSectionCompare_PowerAverage_Cond3;
        private System.Windows.Forms.Label lblSectionCompare_PowerAverage_Cond2;
        private System.Windows.Forms.Label lblSectionCompare_PowerAverage_Cond1;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.Label lblIntegPower2_Cond5;
        private System.Windows.Forms.Label lblIntegPower2_Cond4;
        private System.Windows.Forms.Label lblIntegPower2_Cond3;
        private System.Windows.Forms.Label lblIntegPower2_Cond2;
        private System.Windows.Forms.Label lblIntegPower2_Cond1;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.Label lblPowerAverage2_Cond5;
        private System.Windows.Forms.Label lblPowerAverage2_Cond4;
        private System.Windows.Forms.Label lblPeriod2_TimeSpan_Cond1;
        private System.Windows.Forms.Label lblPeriod2_TimeSpan_Cond2;
        private System.Windows.Forms.Label lblPeriod2_TimeSpan_Cond3;
        private System.Windows.Forms.Label lblPeriod2_TimeSpan_Cond4;
        private System.Windows.Forms.Label lblPeriod2_TimeSpan_Cond5;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.Label lblPowerAverage2_Cond1;
        private System.Windows.Forms.Label lblPowerAverage2_Cond2;
        private System.Windows.Forms.Label lblPowerAverage2_Cond3;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label lblPeriod2_CenterTime_Cond5;
        private System.Windows.Forms.Label lblPeriod2_CenterTime_Cond4;
        private System.Windows.Forms.Label lblPeriod2_CenterTime_Cond3;
        private System.Windows.Forms.Label lblPeriod2_CenterTime_Cond2;
        private System.Windows.Forms.Label lblPeriod2_CenterTime_Cond1;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label lblPeriod2_StartTime_Cond5;
        private System.Windows.Forms.Label lblPeriod2_StartTime_Cond4;
        private System.Windows.Forms.Label lblPeriod2_StartTime_Cond3;
        private System.Windows.Forms.Label lblPeriod2_StartTime_Cond2;
        private System.Windows.Forms.Label lblPeriod2_StartTime_Cond1;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label lblIntegPower1_Cond5;
        private System.Windows.Forms.Label lblIntegPower1_Cond4;
        private System.Windows.Forms.Label lblIntegPower1_Cond3;
        private System.Windows.Forms.Label lblIntegPower1_Cond2;
        private System.Windows.Forms.Label lblIntegPower1_Cond1;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label lblPowerAverage1_Cond5;
        private System.Windows.Forms.Label lblPowerAverage1_Cond4;
        private System.Windows.Forms.Label lblPowerAverage1_Cond3;
        private System.Windows.Forms.Label lblPowerAverage1_Cond2;
        private System.Windows.Forms.Label lblPowerAverage1_Cond1;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label lblPeriod1_TimeSpan_Cond5;
        private System.Windows.Forms.Label lblPeriod1_TimeSpan_Cond4;
        private System.Windows.Forms.Label lblPeriod1_TimeSpan_Cond3;
        private System.Windows.Forms.Label lblPeriod1_TimeSpan_Cond2;
        private System.Windows.Forms.Label lblPeriod1_TimeSpan_Cond1;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label lblPeriod1_CenterTime_Cond5;
        private System.Windows.Forms.Label lblPeriod1_CenterTime_Cond4;
        private System.Windows.Forms.Label lblPeriod1_CenterTime_Cond3;
        private System.Windows.Forms.Label lblPeriod1_CenterTime_Cond2;
        private System.Windows.Forms.Label lblPeriod1_CenterTime_Cond1;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label lblPeriod1_StartTime_Cond5;
        private System.Windows.Forms.Label lblPeriod1_StartTime_Cond4;
        private System.Windows.Forms.Label lblPeriod1_StartTime_Cond3;
        private System.Windows.Forms.Label lblPeriod1_StartTime_Cond2;
        private System.Windows.Forms.Label lblPeriod1_StartTime_Cond1;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label lblCycleTime_Cond5;
        private System.Windows.Forms.Label lblCycleTime_Cond4;
        private System.Windows.Forms.Label lblCycleTime_Cond3;
        private System.Windows.Forms.Label lblCycleTime_Cond2;
        private System.Windows.Forms.Label lblCycleTime_Cond1;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label lblCycleTimeNum_Cond5;
        private System.Windows.Forms.Label lblCycleTimeNum_Cond4;
        private System.Windows.Forms.Label lblCycleTimeNum_Cond3;
        private System.Windows.Forms.Label lblCycleTimeNum_Cond2;
        private System.Windows.Forms.Label lblCycleTimeNum_Cond1;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label lblPowerAverage_Cond5;
        private System.Windows.Forms.Label lblPowerAverage_Cond4;
        private System.Windows.Forms.Label lblPowerAverage_Cond3;
        private System.Windows.Forms.Label lblPowerAverage_Cond2;
        private System.Windows.Forms.Label lblPowerAverage_Cond1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblCalcTime_Cond5;
        private System.Windows.Forms.Label lblCalcTime_Cond4;
        private System.Windows.Forms.Label lblCalcTime_Cond3;
        private System.Windows.Forms.Label lblCalcTime_Cond2;
        private System.Windows.Forms.Label lblCalcTime_Cond1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblPowerAverage_LowerLimit_Cond5;
        private System.Windows.Forms.Label lblPowerAverage_LowerLimit_Cond2;
        private System.Windows.Forms.Label lblPowerAverage_LowerLimit_Cond3;
        private System.Windows.Forms.Label lblPowerAverage_LowerLimit_Cond4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblSectionCompare_Cond2;
        private System.Windows.Forms.Label lblSectionCompare_Cond3;
        private System.Windows.Forms.Label lblSectionCompare_Cond4;
        private System.Windows.Forms.Label lblSectionCompare_Cond5;
        private System.Windows.Forms.Label lblNextCheckTime_Cond2;
        private System.Windows.Forms.Label lblNextCheckTime_Cond3;
        private System.Windows.Forms.Label lblNextCheckTime_Cond4;
        private System.Windows.Forms.Label lblNextCheckTime_Cond5;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblNextCheckTime_Cond1;
        private System.Windows.Forms.Label lblPowerAverage_LowerLimit_Cond1;
        private System.Windows.Forms.Label lblSectionCompare_Cond1;
    }
}
