namespace PW_PowerMeasurementSoftware
{
    partial class AddDlgForPMS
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDlgForPMS));
            this.lblIndexNo = new System.Windows.Forms.Label();
            this.txtBxIndexNo = new System.Windows.Forms.TextBox();
            this.tabIfSelect = new System.Windows.Forms.TabControl();
            this.tabLan = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.txtbxMacAddress = new System.Windows.Forms.TextBox();
            this.txtbxIpAddr0 = new System.Windows.Forms.TextBox();
            this.lblMacAddress = new System.Windows.Forms.Label();
            this.txtbxIpAddr3 = new System.Windows.Forms.TextBox();
            this.txtbxIpAddr1 = new System.Windows.Forms.TextBox();
            this.txtbxIpAddr2 = new System.Windows.Forms.TextBox();
            this.tabGpib = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblGpibAddress = new System.Windows.Forms.Label();
            this.txtbxGpibAddress = new PowerMeasurementSoftware.NumericTextBox();
            this.numtxtbxBoardNo = new PowerMeasurementSoftware.NumericTextBox();
            this.lblBoardNo = new System.Windows.Forms.Label();
            this.tabSerialPort = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.cmbbxComPort = new System.Windows.Forms.ComboBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblTimeOut = new System.Windows.Forms.Label();
            this.lstbxTimeout = new System.Windows.Forms.ListBox();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.txtbxSerialNo = new System.Windows.Forms.TextBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.txtbxModelName = new System.Windows.Forms.TextBox();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRegist = new System.Windows.Forms.Button();
            this.lblFarmVersion = new System.Windows.Forms.Label();
            this.txtbxFarmVersion = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tabIfSelect.SuspendLayout();
            this.tabLan.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tabGpib.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tabSerialPort.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblIndexNo
            // 
            resources.ApplyResources(this.lblIndexNo, "lblIndexNo");
            this.lblIndexNo.Name = "lblIndexNo";
            // 
            // txtBxIndexNo
            // 
            resources.ApplyResources(this.txtBxIndexNo, "txtBxIndexNo");
            this.txtBxIndexNo.Name = "txtBxIndexNo";
            // 
            // tabIfSelect
            // 
            this.tabIfSelect.Controls.Add(this.tabLan);
            this.tabIfSelect.Controls.Add(this.tabGpib);
            this.tabIfSelect.Controls.Add(this.tabSerialPort);
            resources.ApplyResources(this.tabIfSelect, "tabIfSelect");
            this.tabIfSelect.Name = "tabIfSelect";
            this.tabIfSelect.SelectedIndex = 0;
            this.tabIfSelect.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabIfSelect_Selected);
            this.tabIfSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabIfSelect_KeyDown);
            this.tabIfSelect.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabIfSelect_KeyUp);
            // 
            // tabLan
            // 
            this.tabLan.Controls.Add(this.tableLayoutPanel7);
            resources.ApplyResources(this.tabLan, "tabLan");
            this.tabLan.Name = "tabLan";
            this.tabLan.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.lblIpAddress, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.txtbxMacAddress, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.txtbxIpAddr0, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.lblMacAddress, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.txtbxIpAddr3, 4, 0);
            this.tableLayoutPanel7.Controls.Add(this.txtbxIpAddr1, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.txtbxIpAddr2, 3, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // lblIpAddress
            // 
            resources.ApplyResources(this.lblIpAddress, "lblIpAddress");
            this.lblIpAddress.Name = "lblIpAddress";
            // 
            // txtbxMacAddress
            // 
            resources.ApplyResources(this.txtbxMacAddress, "txtbxMacAddress");
            this.tableLayoutPanel7.SetColumnSpan(this.txtbxMacAddress, 4);
            this.txtbxMacAddress.Name = "txtbxMacAddress";
            this.txtbxMacAddress.ReadOnly = true;
            // 
            // txtbxIpAddr0
            // 
            resources.ApplyResources(this.txtbxIpAddr0, "txtbxIpAddr0");
            this.txtbxIpAddr0.Name = "txtbxIpAddr0";
            // 
            // lblMacAddress
            // 
            resources.ApplyResources(this.lblMacAddress, "lblMacAddress");
            this.lblMacAddress.Name = "lblMacAddress";
            // 
            // txtbxIpAddr3
            // 
            resources.ApplyResources(this.txtbxIpAddr3, "txtbxIpAddr3");
            this.txtbxIpAddr3.Name = "txtbxIpAddr3";
            // 
            // txtbxIpAddr1
            // 
            resources.ApplyResources(this.txtbxIpAddr1, "txtbxIpAddr1");
            this.txtbxIpAddr1.Name = "txtbxIpAddr1";
            // 
            // txtbxIpAddr2
            // 
            resources.ApplyResources(this.txtbxIpAddr2, "txtbxIpAddr2");
            this.txtbxIpAddr2.Name = "txtbxIpAddr2";
            // 
            // tabGpib
            // 
            this.tabGpib.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.tabGpib, "tabGpib");
            this.tabGpib.Name = "tabGpib";
            this.tabGpib.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.lblGpibAddress, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtbxGpibAddress, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.numtxtbxBoardNo, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblBoardNo, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lblGpibAddress
            // 
            resources.ApplyResources(this.lblGpibAddress, "lblGpibAddress");
            this.lblGpibAddress.Name = "lblGpibAddress";
            // 
            // txtbxGpibAddress
            // 
            this.txtbxGpibAddress.AllowKeyChars = ((System.Collections.Generic.List<char>)(resources.GetObject("txtbxGpibAddress.AllowKeyChars")));
            resources.ApplyResources(this.txtbxGpibAddress, "txtbxGpibAddress");
            this.txtbxGpibAddress.Name = "txtbxGpibAddress";
            // 
            // numtxtbxBoardNo
            // 
            this.numtxtbxBoardNo.AllowKeyChars = ((System.Collections.Generic.List<char>)(resources.GetObject("numtxtbxBoardNo.AllowKeyChars")));
            resources.ApplyResources(this.numtxtbxBoardNo, "numtxtbxBoardNo");
            this.numtxtbxBoardNo.Name = "numtxtbxBoardNo";
            // 
            // lblBoardNo
            // 
            resources.ApplyResources(this.lblBoardNo, "lblBoardNo");
            this.lblBoardNo.Name = "lblBoardNo";
            // 
            // tabSerialPort
            // 
            this.tabSerialPort.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tabSerialPort, "tabSerialPort");
            this.tabSerialPort.Name = "tabSerialPort";
            this.tabSerialPort.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cmbBaudRate, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbbxComPort, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblComPort, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblBaudRate, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cmbBaudRate
            // 
            resources.ApplyResources(this.cmbBaudRate, "cmbBaudRate");
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
            resources.GetString("cmbBaudRate.Items"),
            resources.GetString("cmbBaudRate.Items1")});
            this.cmbBaudRate.Name = "cmbBaudRate";
            // 
            // cmbbxComPort
            // 
            this.cmbbxComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxComPort.FormattingEnabled = true;
            resources.ApplyResources(this.cmbbxComPort, "cmbbxComPort");
            this.cmbbxComPort.Name = "cmbbxComPort";
            // 
            // lblComPort
            // 
            resources.ApplyResources(this.lblComPort, "lblComPort");
            this.lblComPort.Name = "lblComPort";
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // lblTimeOut
            // 
            resources.ApplyResources(this.lblTimeOut, "lblTimeOut");
            this.lblTimeOut.Name = "lblTimeOut";
            // 
            // lstbxTimeout
            // 
            resources.ApplyResources(this.lstbxTimeout, "lstbxTimeout");
            this.lstbxTimeout.DisplayMember = "1";
            this.lstbxTimeout.FormatString = "N0";
            this.lstbxTimeout.FormattingEnabled = true;
            this.lstbxTimeout.Items.AddRange(new object[] {
            resources.GetString("lstbxTimeout.Items"),
            resources.GetString("lstbxTimeout.Items1"),
            resources.GetString("lstbxTimeout.Items2"),
            resources.GetString("lstbxTimeout.Items3"),
            resources.GetString("lstbxTimeout.Items4"),
            resources.GetString("lstbxTimeout.Items5")});
            this.lstbxTimeout.Name = "lstbxTimeout";
            this.lstbxTimeout.ValueMember = "1";
            // 
            // lblSerialNo
            // 
            resources.ApplyResources(this.lblSerialNo, "lblSerialNo");
            this.lblSerialNo.Name = "lblSerialNo";
            // 
            // txtbxSerialNo
            // 
            resources.ApplyResources(this.txtbxSerialNo, "txtbxSerialNo");
            this.txtbxSerialNo.Name = "txtbxSerialNo";
            this.txtbxSerialNo.ReadOnly = true;
            // 
            // lblModel
            // 
            resources.ApplyResources(this.lblModel, "lblModel");
            this.lblModel.Name = "lblModel";
            // 
            // txtbxModelName
            // 
            resources.ApplyResources(this.txtbxModelName, "txtbxModelName");
            this.txtbxModelName.Name = "txtbxModelName";
            this.txtbxModelName.ReadOnly = true;
            // 
            // btnCheck
            // 
            resources.ApplyResources(this.btnCheck, "btnCheck");
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRegist
            // 
            resources.ApplyResources(this.btnRegist, "btnRegist");
            this.btnRegist.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // lblFarmVersion
            // 
            resources.ApplyResources(this.lblFarmVersion, "lblFarmVersion");
            this.lblFarmVersion.Name = "lblFarmVersion";
            // 
            // txtbxFarmVersion
            // 
            resources.ApplyResources(this.txtbxFarmVersion, "txtbxFarmVersion");
            this.txtbxFarmVersion.Name = "txtbxFarmVersion";
            this.txtbxFarmVersion.ReadOnly = true;
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblModel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSerialNo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFarmVersion, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtbxModelName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtbxSerialNo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtbxFarmVersion, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.txtBxIndexNo, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblIndexNo, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.btnCheck, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnRegist, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.btnClear, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.btnCancel, 0, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.lblTimeOut, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.lstbxTimeout, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // AddDlgForPMS
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel6);
            this.Controls.Add(this.tableLayoutPanel5);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tabIfSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AddDlgForPMS";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.AddDlg_Load);
            this.tabIfSelect.ResumeLayout(false);
            this.tabLan.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tabGpib.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tabSerialPort.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblIndexNo;
        private System.Windows.Forms.TextBox txtBxIndexNo;
        private System.Windows.Forms.TabControl tabIfSelect;
        private System.Windows.Forms.TabPage tabLan;
        private System.Windows.Forms.TextBox txtbxIpAddr3;
        private System.Windows.Forms.TextBox txtbxIpAddr2;
        private System.Windows.Forms.TextBox txtbxIpAddr1;
        private System.Windows.Forms.TextBox txtbxIpAddr0;
        private System.Windows.Forms.Label lblIpAddress;
        private System.Windows.Forms.TabPage tabGpib;
        private System.Windows.Forms.TabPage tabSerialPort;
        private System.Windows.Forms.TextBox txtbxMacAddress;
        private System.Windows.Forms.Label lblMacAddress;
        private System.Windows.Forms.Label lblTimeOut;
        private System.Windows.Forms.ListBox lstbxTimeout;
        private System.Windows.Forms.Label lblSerialNo;
        private System.Windows.Forms.TextBox txtbxSerialNo;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.TextBox txtbxModelName;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.Label lblFarmVersion;
        private System.Windows.Forms.TextBox txtbxFarmVersion;
        private System.Windows.Forms.Label lblGpibAddress;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.ComboBox cmbbxComPort;
        private PowerMeasurementSoftware.NumericTextBox txtbxGpibAddress;
        private PowerMeasurementSoftware.NumericTextBox numtxtbxBoardNo;
        private System.Windows.Forms.Label lblBoardNo;
    }
}
