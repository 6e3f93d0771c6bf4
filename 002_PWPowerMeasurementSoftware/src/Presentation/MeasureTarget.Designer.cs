namespace PW_PowerMeasurementSoftware.Presentation
{
	partial class MeasureTarget
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MeasureTarget ) );
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.chartTrendData = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.btnMeasureTarget = new System.Windows.Forms.Button();
			this.dgvTargetMeasValue = new System.Windows.Forms.DataGridView();
			this.colmnMinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colmnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colmnMaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnGraphToImage = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnGraphZoomUP = new System.Windows.Forms.Button();
			this.btnGraphZoomDown = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer( this.components );
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			( (System.ComponentModel.ISupportInitialize)( this.chartTrendData ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.dgvTargetMeasValue ) ).BeginInit();
			this.SuspendLayout();
			// 
			// chartTrendData
			// 
			chartArea1.AxisY.MajorGrid.Interval = 0D;
			chartArea1.Name = "ChartArea1";
			this.chartTrendData.ChartAreas.Add( chartArea1 );
			legend1.Name = "Legend1";
			this.chartTrendData.Legends.Add( legend1 );
			resources.ApplyResources( this.chartTrendData, "chartTrendData" );
			this.chartTrendData.Name = "chartTrendData";
			series1.ChartArea = "ChartArea1";
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
			series1.Legend = "Legend1";
			series1.Name = "Watt Hour";
			this.chartTrendData.Series.Add( series1 );
			// 
			// btnMeasureTarget
			// 
			resources.ApplyResources( this.btnMeasureTarget, "btnMeasureTarget" );
			this.btnMeasureTarget.Name = "btnMeasureTarget";
			this.btnMeasureTarget.UseVisualStyleBackColor = true;
			this.btnMeasureTarget.Click += new System.EventHandler( this.btnMeasureTarget_Click );
			// 
			// dgvTargetMeasValue
			// 
			this.dgvTargetMeasValue.AllowUserToAddRows = false;
			this.dgvTargetMeasValue.AllowUserToDeleteRows = false;
			this.dgvTargetMeasValue.AllowUserToResizeColumns = false;
			this.dgvTargetMeasValue.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font( "MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvTargetMeasValue.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvTargetMeasValue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTargetMeasValue.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.colmnMinValue,
            this.colmnValue,
            this.colmnMaxValue} );
			resources.ApplyResources( this.dgvTargetMeasValue, "dgvTargetMeasValue" );
			this.dgvTargetMeasValue.Name = "dgvTargetMeasValue";
			this.dgvTargetMeasValue.ReadOnly = true;
			this.dgvTargetMeasValue.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvTargetMeasValue.RowTemplate.Height = 21;
			// 
			// colmnMinValue
			// 
			resources.ApplyResources( this.colmnMinValue, "colmnMinValue" );
			this.colmnMinValue.Name = "colmnMinValue";
			this.colmnMinValue.ReadOnly = true;
			this.colmnMinValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// colmnValue
			// 
			resources.ApplyResources( this.colmnValue, "colmnValue" );
			this.colmnValue.Name = "colmnValue";
			this.colmnValue.ReadOnly = true;
			this.colmnValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// colmnMaxValue
			// 
			resources.ApplyResources( this.colmnMaxValue, "colmnMaxValue" );
			this.colmnMaxValue.Name = "colmnMaxValue";
			this.colmnMaxValue.ReadOnly = true;
			this.colmnMaxValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// btnGraphToImage
			// 
			resources.ApplyResources( this.btnGraphToImage, "btnGraphToImage" );
			this.btnGraphToImage.Name = "btnGraphToImage";
			this.btnGraphToImage.UseVisualStyleBackColor = true;
			this.btnGraphToImage.Click += new System.EventHandler( this.btnGraphToImage_Click );
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources( this.btnClose, "btnClose" );
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler( this.btnClose_Click );
			// 
			// btnGraphZoomUP
			// 
			resources.ApplyResources( this.btnGraphZoomUP, "btnGraphZoomUP" );
			this.btnGraphZoomUP.Name = "btnGraphZoomUP";
			this.btnGraphZoomUP.UseVisualStyleBackColor = true;
			this.btnGraphZoomUP.Click += new System.EventHandler( this.btnGraphZoomUP_Click );
			// 
			// btnGraphZoomDown
			// 
			resources.ApplyResources( this.btnGraphZoomDown, "btnGraphZoomDown" );
			this.btnGraphZoomDown.Name = "btnGraphZoomDown";
			this.btnGraphZoomDown.UseVisualStyleBackColor = true;
			this.btnGraphZoomDown.Click += new System.EventHandler( this.btnGraphZoomDown_Click );
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
			// 
			// vScrollBar1
			// 
			resources.ApplyResources( this.vScrollBar1, "vScrollBar1" );
			this.vScrollBar1.Maximum = 1009;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler( this.vScrollBar1_Scroll );
			// 
			// MeasureTarget
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ControlBox = false;
			this.Controls.Add( this.vScrollBar1 );
			this.Controls.Add( this.btnGraphZoomDown );
			this.Controls.Add( this.btnGraphZoomUP );
			this.Controls.Add( this.btnClose );
			this.Controls.Add( this.btnGraphToImage );
			this.Controls.Add( this.chartTrendData );
			this.Controls.Add( this.btnMeasureTarget );
			this.Controls.Add( this.dgvTargetMeasValue );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "MeasureTarget";
			this.Activated += new System.EventHandler( this.MeasureTarget_Activated );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.MeasureTarget_FormClosing );
			this.Load += new System.EventHandler( this.MeasureTarget_Load );
			this.Shown += new System.EventHandler( this.MeasureTarget_Shown );
			this.Layout += new System.Windows.Forms.LayoutEventHandler( this.MeasureTarget_Layout );
			( (System.ComponentModel.ISupportInitialize)( this.chartTrendData ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.dgvTargetMeasValue ) ).EndInit();
			this.ResumeLayout( false );

		}

		#endregion

		private System.Windows.Forms.DataVisualization.Charting.Chart chartTrendData;
		private System.Windows.Forms.Button btnMeasureTarget;
		private System.Windows.Forms.DataGridView dgvTargetMeasValue;
		private System.Windows.Forms.Button btnGraphToImage;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnGraphZoomUP;
		private System.Windows.Forms.Button btnGraphZoomDown;
		private System.Windows.Forms.DataGridViewTextBoxColumn colmnMinValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn colmnValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn colmnMaxValue;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
	}
}
