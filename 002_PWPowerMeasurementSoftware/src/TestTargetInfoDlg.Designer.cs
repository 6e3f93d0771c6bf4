namespace PW_PowerMeasurementSoftware
{
    partial class TestTargetInfoDlg
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestTargetInfoDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.grpEquipment = new System.Windows.Forms.GroupBox();
            this.btnImageClear = new System.Windows.Forms.Button();
            this.pctbxTarget = new System.Windows.Forms.PictureBox();
            this.btnImageSelect = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_EQUIPMENT_CATEGORY = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txt_EQUIPMENT_NameOfMode = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_EQUIPMENT_MANUFACTUREINFORMATION = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_EQUIPMENT_SERIAL = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_EQUIPMENT_TYPE = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_EQUIPMENT_MODEL = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_EQUIPMENT_DESCRIPTION = new System.Windows.Forms.TextBox();
            this.txt_EQUIPMENT_BRAND = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClearContent = new System.Windows.Forms.Button();
            this.grpEquipment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxTarget)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // grpEquipment
            // 
            this.grpEquipment.Controls.Add(this.btnImageClear);
            this.grpEquipment.Controls.Add(this.pctbxTarget);
            this.grpEquipment.Controls.Add(this.btnImageSelect);
            this.grpEquipment.Controls.Add(this.label2);
            this.grpEquipment.Controls.Add(this.txt_EQUIPMENT_CATEGORY);
            this.grpEquipment.Controls.Add(this.label10);
            this.grpEquipment.Controls.Add(this.txt_EQUIPMENT_NameOfMode);
            this.grpEquipment.Controls.Add(this.label9);
            this.grpEquipment.Controls.Add(this.txt_EQUIPMENT_MANUFACTUREINFORMATION);
            this.grpEquipment.Controls.Add(this.label8);
            this.grpEquipment.Controls.Add(this.txt_EQUIPMENT_SERIAL);
            this.grpEquipment.Controls.Add(this.label7);
            this.grpEquipment.Controls.Add(this.txt_EQUIPMENT_TYPE);
            this.grpEquipment.Controls.Add(this.label6);
            this.grpEquipment.Controls.Add(this.txt_EQUIPMENT_MODEL);
            this.grpEquipment.Controls.Add(this.label5);
            this.grpEquipment.Controls.Add(this.txt_EQUIPMENT_DESCRIPTION);
            this.grpEquipment.Controls.Add(this.txt_EQUIPMENT_BRAND);
            this.grpEquipment.Controls.Add(this.label3);
            this.grpEquipment.Controls.Add(this.label4);
            resources.ApplyResources(this.grpEquipment, "grpEquipment");
            this.grpEquipment.Name = "grpEquipment";
            this.grpEquipment.TabStop = false;
            // 
            // btnImageClear
            // 
            resources.ApplyResources(this.btnImageClear, "btnImageClear");
            this.btnImageClear.Name = "btnImageClear";
            this.btnImageClear.UseVisualStyleBackColor = true;
            this.btnImageClear.Click += new System.EventHandler(this.btnImageClear_Click);
            // 
            // pctbxTarget
            // 
            resources.ApplyResources(this.pctbxTarget, "pctbxTarget");
            this.pctbxTarget.Name = "pctbxTarget";
            this.pctbxTarget.TabStop = false;
            // 
            // btnImageSelect
            // 
            resources.ApplyResources(this.btnImageSelect, "btnImageSelect");
            this.btnImageSelect.Name = "btnImageSelect";
            this.btnImageSelect.UseVisualStyleBackColor = true;
            this.btnImageSelect.Click += new System.EventHandler(this.btnImageSelect_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txt_EQUIPMENT_CATEGORY
            // 
            resources.ApplyResources(this.txt_EQUIPMENT_CATEGORY, "txt_EQUIPMENT_CATEGORY");
            this.txt_EQUIPMENT_CATEGORY.Name = "txt_EQUIPMENT_CATEGORY";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txt_EQUIPMENT_NameOfMode
            // 
            resources.ApplyResources(this.txt_EQUIPMENT_NameOfMode, "txt_EQUIPMENT_NameOfMode");
            this.txt_EQUIPMENT_NameOfMode.Name = "txt_EQUIPMENT_NameOfMode";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txt_EQUIPMENT_MANUFACTUREINFORMATION
            // 
            resources.ApplyResources(this.txt_EQUIPMENT_MANUFACTUREINFORMATION, "txt_EQUIPMENT_MANUFACTUREINFORMATION");
            this.txt_EQUIPMENT_MANUFACTUREINFORMATION.Name = "txt_EQUIPMENT_MANUFACTUREINFORMATION";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txt_EQUIPMENT_SERIAL
            // 
            resources.ApplyResources(this.txt_EQUIPMENT_SERIAL, "txt_EQUIPMENT_SERIAL");
            this.txt_EQUIPMENT_SERIAL.Name = "txt_EQUIPMENT_SERIAL";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txt_EQUIPMENT_TYPE
            // 
            resources.ApplyResources(this.txt_EQUIPMENT_TYPE, "txt_EQUIPMENT_TYPE");
            this.txt_EQUIPMENT_TYPE.Name = "txt_EQUIPMENT_TYPE";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txt_EQUIPMENT_MODEL
            // 
            resources.ApplyResources(this.txt_EQUIPMENT_MODEL, "txt_EQUIPMENT_MODEL");
            this.txt_EQUIPMENT_MODEL.Name = "txt_EQUIPMENT_MODEL";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txt_EQUIPMENT_DESCRIPTION
            // 
            resources.ApplyResources(this.txt_EQUIPMENT_DESCRIPTION, "txt_EQUIPMENT_DESCRIPTION");
            this.txt_EQUIPMENT_DESCRIPTION.Name = "txt_EQUIPMENT_DESCRIPTION";
            // 
            // txt_EQUIPMENT_BRAND
            // 
            resources.ApplyResources(this.txt_EQUIPMENT_BRAND, "txt_EQUIPMENT_BRAND");
            this.txt_EQUIPMENT_BRAND.Name = "txt_EQUIPMENT_BRAND";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClearContent
            // 
            resources.ApplyResources(this.btnClearContent, "btnClearContent");
            this.btnClearContent.Name = "btnClearContent";
            this.btnClearContent.UseVisualStyleBackColor = true;
            this.btnClearContent.Click += new System.EventHandler(this.btnClearContent_Click);
            // 
            // TestTargetInfoDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.btnClearContent);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpEquipment);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "TestTargetInfoDlg";
            this.Load += new System.EventHandler(this.TestTargetInfoDlg_Load);
            this.Shown += new System.EventHandler(this.TestTargetInfoDlg_Shown);
            this.grpEquipment.ResumeLayout(false);
            this.grpEquipment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxTarget)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpEquipment;
        private System.Windows.Forms.TextBox txt_EQUIPMENT_CATEGORY;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txt_EQUIPMENT_NameOfMode;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txt_EQUIPMENT_MANUFACTUREINFORMATION;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txt_EQUIPMENT_SERIAL;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_EQUIPMENT_TYPE;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt_EQUIPMENT_MODEL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_EQUIPMENT_DESCRIPTION;
        private System.Windows.Forms.TextBox txt_EQUIPMENT_BRAND;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClearContent;
        private System.Windows.Forms.Button btnImageSelect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pctbxTarget;
        private System.Windows.Forms.Button btnImageClear;
    }
}
