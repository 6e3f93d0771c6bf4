/*
 * Edits four PDF decimal-place counts and a standard-name option in a fixed-size dialog. The
 * constructor builds the controls first and then loads them from the given UserCustomizeSetting.
 * Only the OK handler writes the control values back to that object and sets DialogResult.OK;
 * Cancel or Escape closes with DialogResult.Cancel and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware.Properties;

namespace PW_PowerMeasurementSoftware
{
	/// <summary>
	/// オプション設定画面：PDF出力の小数桁数（波高率, 電圧THD, 皮相電力, 力率）と規格名表示を、
	/// OKで渡された使用者カスタマイズ設定に書き込む
	/// </summary>
	public class OptionSetting : Form
	{
		/// <summary>
		/// Setting object that the constructor reads and only btnOK_Click writes.
		/// </summary>
		private UserCustomizeSetting m_UserCustomSetting;

		private System.Windows.Forms.Label lblDecimalPlaces;
		private System.Windows.Forms.NumericUpDown numUDCf;
		private System.Windows.Forms.NumericUpDown numUDUthd;
		private System.Windows.Forms.NumericUpDown numUDQ;
		private System.Windows.Forms.NumericUpDown numUDPf;
		private System.Windows.Forms.CheckBox chkStandardName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		#region コンストラクタ
		public OptionSetting(UserCustomizeSetting setting)
		{
			// InitializeComponent must run first. AddRow sets each NumericUpDown's range to 0–6
			// there, so a loaded value outside that range makes the Value assignments below throw
			// ArgumentOutOfRangeException.
			InitializeComponent();
			m_UserCustomSetting = setting;
			numUDCf.Value = setting.PdfDecimalPlacesCf;
			numUDUthd.Value = setting.PdfDecimalPlacesUthd;
			numUDQ.Value = setting.PdfDecimalPlacesQ;
			numUDPf.Value = setting.PdfDecimalPlacesPf;
			chkStandardName.Checked = setting.PdfOutputStandardName;
		}
		#endregion

		#region Windows フォーム デザイナーで生成されたコード
		private void InitializeComponent()
		{
			this.lblDecimalPlaces = new System.Windows.Forms.Label();
			this.numUDCf = new System.Windows.Forms.NumericUpDown();
			this.numUDUthd = new System.Windows.Forms.NumericUpDown();
			this.numUDQ = new System.Windows.Forms.NumericUpDown();
			this.numUDPf = new System.Windows.Forms.NumericUpDown();
			this.chkStandardName = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDecimalPlaces
			// 
			this.lblDecimalPlaces.Location = new System.Drawing.Point(12, 12);
			this.lblDecimalPlaces.Name = "lblDecimalPlaces";
			this.lblDecimalPlaces.Size = new System.Drawing.Size(260, 18);
			this.lblDecimalPlaces.Text = "PDF: decimal places";
			// 
			// 桁数の入力欄（項目名, 入力欄, 上端）
			// 
			AddRow(Resources.IDS_CREST_FACTOR, this.numUDCf, "numUDCf", 36);
			AddRow(Resources.IDS_THD, this.numUDUthd, "numUDUthd", 64);
			AddRow(Resources.IDS_POWER_APPARENT, this.numUDQ, "numUDQ", 92);
			AddRow(Resources.IDS_PF, this.numUDPf, "numUDPf", 120);
			// 
			// chkStandardName
			// 
			this.chkStandardName.Location = new System.Drawing.Point(12, 152);
			this.chkStandardName.Name = "chkStandardName";
			this.chkStandardName.Size = new System.Drawing.Size(260, 20);
			this.chkStandardName.Text = "PDF title + " + Resources.STR_PDF_STANDARD_NAME_IEC62301;
			this.chkStandardName.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(106, 186);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(192, 186);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// OptionSetting
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 224);
			this.Controls.Add(this.lblDecimalPlaces);
			this.Controls.Add(this.chkStandardName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Option";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 左に項目名、右に桁数（0～6）の入力欄を置く
		/// </summary>
		private void AddRow(string caption, NumericUpDown numud, string name, int top)
		{
			Label label = new Label();
			label.Location = new Point(24, top + 3);
			label.Size = new Size(170, 18);
			label.Text = caption;
			numud.Location = new Point(200, top);
			numud.Maximum = 6;
			numud.Name = name;
			numud.Size = new Size(72, 20);
			// AddRow is also what adds each NumericUpDown to Controls; InitializeComponent adds
			// only the label, check box and buttons directly.
			this.Controls.Add(label);
			this.Controls.Add(numud);
		}
		#endregion

		#region イベントハンドラ処理
		/// <summary>
		/// 入力を使用者カスタマイズ設定に書き込んで閉じる
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			m_UserCustomSetting.PdfDecimalPlacesCf = (int)numUDCf.Value;
			m_UserCustomSetting.PdfDecimalPlacesUthd = (int)numUDUthd.Value;
			m_UserCustomSetting.PdfDecimalPlacesQ = (int)numUDQ.Value;
			m_UserCustomSetting.PdfDecimalPlacesPf = (int)numUDPf.Value;
			m_UserCustomSetting.PdfOutputStandardName = chkStandardName.Checked;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		#endregion
	}
}
