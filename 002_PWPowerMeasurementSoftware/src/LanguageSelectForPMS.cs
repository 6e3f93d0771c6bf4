using System;
using System.Globalization;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware.Properties;

namespace PW_PowerMeasurementSoftware
{
	/// <summary>
	/// 表示言語の選択画面：選んだカルチャ名をOKで m_Language に返す
	/// </summary>
	public class LanguageSelectForPMS : Form
	{
		/// <summary>選べる表示言語</summary>
		private static readonly string[] LANGUAGES = { "ja-JP", "en-US" };

		/// <summary>選択されたカルチャ名</summary>
		public string m_Language;

		private System.Windows.Forms.ComboBox cmbbxLanguage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		#region コンストラクタ
		/// <param name="currentCultureName">現在のカルチャ名（一覧にあれば初期選択）</param>
		public LanguageSelectForPMS(string currentCultureName)
		{
			InitializeComponent();
			m_Language = currentCultureName;
			foreach (string name in LANGUAGES)
			{
				cmbbxLanguage.Items.Add(CultureInfo.GetCultureInfo(name));
			}
			cmbbxLanguage.SelectedIndex = Math.Max(0, Array.IndexOf(LANGUAGES, currentCultureName));
		}
		#endregion

		#region Windows フォーム デザイナーで生成されたコード
		private void InitializeComponent()
		{
			this.cmbbxLanguage = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmbbxLanguage
			// 
			this.cmbbxLanguage.DisplayMember = "NativeName";
			this.cmbbxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbbxLanguage.Location = new System.Drawing.Point(12, 12);
			this.cmbbxLanguage.Name = "cmbbxLanguage";
			this.cmbbxLanguage.Size = new System.Drawing.Size(220, 21);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(66, 46);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(152, 46);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// LanguageSelectForPMS
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(244, 84);
			this.Controls.Add(this.cmbbxLanguage);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LanguageSelectForPMS";
			this.ShowInTaskbar = false;
			this.Text = Resources.IDS_LANG;
			this.ResumeLayout(false);
		}
		#endregion

		#region イベントハンドラ処理
		/// <summary>
		/// 選んだ言語のカルチャ名を返して閉じる
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			m_Language = ((CultureInfo)cmbbxLanguage.SelectedItem).Name;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		#endregion
	}
}
