using System;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware.Properties;

namespace PW_PowerMeasurementSoftware
{
	/// <summary>
	/// バージョン情報画面：ソフトの絵、製品名と版数
	/// </summary>
	public class Splash : Form
	{
		private System.Windows.Forms.PictureBox pctbxLogo;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button btnOK;

		#region コンストラクタ
		public Splash()
		{
			InitializeComponent();
			lblVersion.Text = Application.ProductName + Environment.NewLine + "Version " + Application.ProductVersion;
		}
		#endregion

		#region Windows フォーム デザイナーで生成されたコード
		private void InitializeComponent()
		{
			this.pctbxLogo = new System.Windows.Forms.PictureBox();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pctbxLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// pctbxLogo
			// 
			this.pctbxLogo.Image = Resources.StandbyPower1;
			this.pctbxLogo.Location = new System.Drawing.Point(12, 12);
			this.pctbxLogo.Name = "pctbxLogo";
			this.pctbxLogo.Size = new System.Drawing.Size(64, 64);
			this.pctbxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(88, 12);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(220, 64);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(228, 86);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// Splash
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(320, 124);
			this.Controls.Add(this.pctbxLogo);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = Resources.StandbyPower;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Splash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = Resources.IDS_VER_INFO;
			((System.ComponentModel.ISupportInitialize)(this.pctbxLogo)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
