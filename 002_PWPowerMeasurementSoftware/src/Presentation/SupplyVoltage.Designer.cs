namespace PW_PowerMeasurementSoftware.Presentation
{
    partial class SupplyVoltage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupplyVoltage));
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle nominalValueStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle upperLowerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle measValueStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSullyVoltage = new System.Windows.Forms.Button();
            this.dgvSupplyVoltage = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.colmmNominalValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colmnUpperLower = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colmnMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colmnMeasValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colmnMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSupplyVoltage)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSullyVoltage
            // 
            this.btnSullyVoltage.Image = global::PW_PowerMeasurementSoftware.Properties.Resources.btnSullyVoltageImage;
            resources.ApplyResources(this.btnSullyVoltage, "btnSullyVoltage");
            this.btnSullyVoltage.Name = "btnSullyVoltage";
            this.btnSullyVoltage.UseVisualStyleBackColor = true;
            this.btnSullyVoltage.Click += new System.EventHandler(this.btnSullyVoltage_Click);
            // 
            // dgvSupplyVoltage
            // 
            this.dgvSupplyVoltage.AllowUserToAddRows = false;
            this.dgvSupplyVoltage.AllowUserToDeleteRows = false;
            this.dgvSupplyVoltage.AllowUserToResizeColumns = false;
            this.dgvSupplyVoltage.AllowUserToResizeRows = false;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSupplyVoltage.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvSupplyVoltage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSupplyVoltage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colmmNominalValue,
            this.colmnUpperLower,
            this.colmnMin,
            this.colmnMeasValue,
            this.colmnMax});
            resources.ApplyResources(this.dgvSupplyVoltage, "dgvSupplyVoltage");
            this.dgvSupplyVoltage.MultiSelect = false;
            this.dgvSupplyVoltage.Name = "dgvSupplyVoltage";
            this.dgvSupplyVoltage.ReadOnly = true;
            this.dgvSupplyVoltage.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvSupplyVoltage.RowTemplate.Height = 21;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // colmmNominalValue
            // 
            nominalValueStyle.BackColor = System.Drawing.SystemColors.Control;
            nominalValueStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colmmNominalValue.DefaultCellStyle = nominalValueStyle;
            resources.ApplyResources(this.colmmNominalValue, "colmmNominalValue");
            this.colmmNominalValue.Name = "colmmNominalValue";
            this.colmmNominalValue.ReadOnly = true;
            this.colmmNominalValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colmnUpperLower
            // 
            upperLowerStyle.BackColor = System.Drawing.SystemColors.Control;
            upperLowerStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colmnUpperLower.DefaultCellStyle = upperLowerStyle;
            resources.ApplyResources(this.colmnUpperLower, "colmnUpperLower");
            this.colmnUpperLower.Name = "colmnUpperLower";
            this.colmnUpperLower.ReadOnly = true;
            this.colmnUpperLower.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colmnMin
            // 
            resources.ApplyResources(this.colmnMin, "colmnMin");
            this.colmnMin.Name = "colmnMin";
            this.colmnMin.ReadOnly = true;
            this.colmnMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colmnMeasValue
            // 
            measValueStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colmnMeasValue.DefaultCellStyle = measValueStyle;
            resources.ApplyResources(this.colmnMeasValue, "colmnMeasValue");
            this.colmnMeasValue.Name = "colmnMeasValue";
            this.colmnMeasValue.ReadOnly = true;
            this.colmnMeasValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colmnMax
            // 
            resources.ApplyResources(this.colmnMax, "colmnMax");
            this.colmnMax.Name = "colmnMax";
            this.colmnMax.ReadOnly = true;
            this.colmnMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SupplyVoltage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSullyVoltage);
            this.Controls.Add(this.dgvSupplyVoltage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SupplyVoltage";
            this.Activated += new System.EventHandler(this.SupplyVoltage_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SupplyVoltage_FormClosing);
            this.Load += new System.EventHandler(this.SupplyVoltage_Load);
            this.Shown += new System.EventHandler(this.SupplyVoltage_Shown);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SupplyVoltage_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSupplyVoltage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSullyVoltage;
        private System.Windows.Forms.DataGridView dgvSupplyVoltage;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colmmNominalValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colmnUpperLower;
        private System.Windows.Forms.DataGridViewTextBoxColumn colmnMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colmnMeasValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colmnMax;
    }
}
