/*
 * Edits the PDF report's comment and uncertainty fields, which live in the condition setting
 * object that the measurement service holds. On load, the form copies those setting fields into
 * its text boxes. OK checks the four uncertainty boxes, writes all eleven boxes back into that
 * same setting object, saves it, and then reuses the Close handler. Close only sets the closing
 * flag and hides the form; it does not dispose it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware.Entity.Serialize;
using PW_PowerMeasurementSoftware.Properties;
using PW_PowerMeasurementSoftware.Service.Logic;

namespace PW_PowerMeasurementSoftware.Presentation
{
	/// <summary>
	/// PDFレポートのコメント入力画面（非モーダル）。試験条件・測定結果・試験所の各コメントと
	/// 不確かさ Uw, Us, Ut, Ux を試験条件設定に書き込み、ExaminationCondition.config に保存する。
	/// 閉じると非表示になり IsClosing が立つ（次に開くときは作り直される）。
	/// </summary>
	public class PDFReportCommentInput : Form
	{
		#region 定数定義
		/// <summary>
		/// Both bounds are inclusive in ChkInputUncertainty. For example, 0 and 999 pass, while
		/// -0.1 and 999.5 are rejected.
		/// </summary>
		private const decimal UNCERTAINTY_MIN = 0;      // 不確かさ入力の下限
		private const decimal UNCERTAINTY_MAX = 999;    // 不確かさ入力の上限
		#endregion

		private MeasurementService m_MeasurementService;
		/// <summary>
		/// Only btnClose_Click sets this to true, and the OK path reaches it through that handler.
		/// Apart from the public setter, nothing here clears it again.
		/// </summary>
		private bool m_IsClosing = false;

		private System.Windows.Forms.TextBox txtbxTemperature;
		private System.Windows.Forms.TextBox txtbxConditionNote;
		private System.Windows.Forms.TextBox txtbxResultNote;
		private System.Windows.Forms.TextBox txtbxUw;
		private System.Windows.Forms.TextBox txtbxUs;
		private System.Windows.Forms.TextBox txtbxUt;
		private System.Windows.Forms.TextBox txtbxUx;
		private System.Windows.Forms.TextBox txtbxReportNo;
		private System.Windows.Forms.TextBox txtbxLaboratoryName;
		private System.Windows.Forms.TextBox txtbxLaboratoryAddress;
		private System.Windows.Forms.TextBox txtbxTestOfficer;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnClose;

		#region コンストラクタ
		public PDFReportCommentInput(MeasurementService _MeasurementService)
		{
			InitializeComponent();
			m_MeasurementService = _MeasurementService;
		}
		#endregion

		#region Windows フォーム デザイナーで生成されたコード
		private void InitializeComponent()
		{
			this.txtbxTemperature = new System.Windows.Forms.TextBox();
			this.txtbxConditionNote = new System.Windows.Forms.TextBox();
			this.txtbxResultNote = new System.Windows.Forms.TextBox();
			this.txtbxUw = new System.Windows.Forms.TextBox();
			this.txtbxUs = new System.Windows.Forms.TextBox();
			this.txtbxUt = new System.Windows.Forms.TextBox();
			this.txtbxUx = new System.Windows.Forms.TextBox();
			this.txtbxReportNo = new System.Windows.Forms.TextBox();
			this.txtbxLaboratoryName = new System.Windows.Forms.TextBox();
			this.txtbxLaboratoryAddress = new System.Windows.Forms.TextBox();
			this.txtbxTestOfficer = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// 入力欄（ラベル, テキストボックス, 上端, 高さ）
			// 
			AddRow(Resources.STR_PDF_CONDITION_AMBIENTTEMP1, this.txtbxTemperature, "txtbxTemperature", 12, 20);
			AddRow(Resources.STR_PDF_APPLIANCE_NOTE, this.txtbxConditionNote, "txtbxConditionNote", 40, 40);
			AddRow(Resources.STR_PDF_MEASURED_DATA_NOTE, this.txtbxResultNote, "txtbxResultNote", 88, 40);
			AddRow(Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UW1, this.txtbxUw, "txtbxUw", 136, 20);
			AddRow(Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_US1, this.txtbxUs, "txtbxUs", 164, 20);
			AddRow(Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UT1, this.txtbxUt, "txtbxUt", 192, 20);
			AddRow(Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UX, this.txtbxUx, "txtbxUx", 220, 20);
			AddRow(Resources.STR_PDF_TEST_LABORATORY_DETAIL_REPORTNO, this.txtbxReportNo, "txtbxReportNo", 256, 20);
			AddRow(Resources.STR_PDF_TEST_LABORATORY_DETAIL_NAMEANDADDRESS1, this.txtbxLaboratoryName, "txtbxLaboratoryName", 284, 20);
			AddRow("", this.txtbxLaboratoryAddress, "txtbxLaboratoryAddress", 312, 20);
			AddRow(Resources.STR_PDF_TEST_LABORATORY_DETAIL_TESTOFFICER, this.txtbxTestOfficer, "txtbxTestOfficer", 340, 20);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(284, 380);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(370, 380);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 26);
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// PDFReportCommentInput
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(464, 418);
			this.ControlBox = false;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "PDFReportCommentInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PDF Report Comment";
			this.Load += new System.EventHandler(this.PDFReportCommentInput_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 左にラベル、右にテキストボックスを置く（高さ20を超える欄は複数行）
		/// </summary>
		private void AddRow(string caption, TextBox textbox, string name, int top, int height)
		{
			Label label = new Label();
			// The label sits 3 pixels below the row top, so its text lines up with the text box
			// beside it.
			label.Location = new Point(12, top + 3);
			label.Size = new Size(190, 18);
			label.Text = caption;
			textbox.Location = new Point(208, top);
			// The rows for the two notes are 40 high, so they become multiline. Every other row is
			// 20 high and stays single-line.
			textbox.Multiline = height > 20;
			textbox.Name = name;
			textbox.Size = new Size(242, height);
			this.Controls.Add(label);
			this.Controls.Add(textbox);
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// フォームを閉じる処理中かどうか
		/// </summary>
		public bool IsClosing
		{
			get { return m_IsClosing; }
			set { m_IsClosing = value; }
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 親画面の左上に合わせて表示位置を決める
		/// </summary>
		public void InitializePosition(Form parentform)
		{
			// The form takes the parent's top-left screen coordinates. This placement holds
			// because StartPosition is Manual.
			this.Top = parentform.Top;
			this.Left = parentform.Left;
		}

		/// <summary>
		/// 不確かさの入力値の確認（空欄は未入力として許す）
		/// </summary>
		/// <param name="textbox">入力欄</param>
		/// <param name="strItemError">エラー時に示す項目名</param>
		/// <returns>数値で範囲内、または空欄の時true</returns>
		private bool ChkInputUncertainty(TextBox textbox, string strItemError)
		{
			decimal value;
			// An empty box counts as "no value" and passes without parsing. A box holding only
			// spaces is not empty, so it goes on to TryParse and fails there.
			if (textbox.Text == "")
			{
				return true;
			}
			// The parse follows the current culture's number format. Only the pass or fail result
			// is used; the typed text is what gets stored.
			if (!decimal.TryParse(textbox.Text, out value))
			{
				MessageBox.Show(strItemError + Environment.NewLine + Resources.STR_PDFREPORTCOMMENTINPUT_ERROR_NUMERICAL);
				return false;
			}
			if (value < UNCERTAINTY_MIN || value > UNCERTAINTY_MAX)
			{
				// The message shows the item name, then a line break, then the range built from
				// the two constants (0 and 999).
				MessageBox.Show(strItemError + Environment.NewLine + string.Format(Resources.STR_PDFREPORTCOMMENTINPUT_ERROR_FROMTO, UNCERTAINTY_MIN, UNCERTAINTY_MAX));
				return false;
			}
			return true;
		}
		#endregion

		#region イベントハンドラ処理
		/// <summary>
		/// 試験条件設定のコメントを表示する
		/// </summary>
		private void PDFReportCommentInput_Load(object sender, EventArgs e)
		{
			// Fields are read from the shared setting each time the form loads, so values saved
			// earlier reappear.
			ExaminationConditionSetting setting = m_MeasurementService.m_ConditionSetting;
			txtbxTemperature.Text = setting.rptCond.Temperature;
			txtbxConditionNote.Text = setting.rptCond.Note;
			txtbxResultNote.Text = setting.rptMeasData.ResultNote;
			txtbxUw.Text = setting.rptMeasData.Uw;
			txtbxUs.Text = setting.rptMeasData.Us;
			txtbxUt.Text = setting.rptMeasData.Ut;
			txtbxUx.Text = setting.rptMeasData.Ux;
			txtbxReportNo.Text = setting.rptTestandLabDateil.ReportNo;
			txtbxLaboratoryName.Text = setting.rptTestandLabDateil.LaboratoryName;
			txtbxLaboratoryAddress.Text = setting.rptTestandLabDateil.LaboratoryAddress;
			txtbxTestOfficer.Text = setting.rptTestandLabDateil.TestOfficer;
		}

		/// <summary>
		/// 入力を試験条件設定に書き込んで保存し、画面を閉じる
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// The checks short-circuit, so at most one message appears and nothing is written. For
			// example, with Uw "abc" and Us "-1", only the Uw error is shown.
			if (!ChkInputUncertainty(txtbxUw, Resources.STR_PDF_MEASURED_DATA_ERROR_Uw) ||
			    !ChkInputUncertainty(txtbxUs, Resources.STR_PDF_MEASURED_DATA_ERROR_Us) ||
			    !ChkInputUncertainty(txtbxUt, Resources.STR_PDF_MEASURED_DATA_ERROR_Ut) ||
			    !ChkInputUncertainty(txtbxUx, Resources.STR_PDF_MEASURED_DATA_ERROR_Ux))
			{
				return;
			}
			// Writing starts only after all four checks pass. The uncertainties are stored as the
			// raw text typed, not as parsed numbers.
			ExaminationConditionSetting setting = m_MeasurementService.m_ConditionSetting;
			setting.rptCond.Temperature = txtbxTemperature.Text;
			setting.rptCond.Note = txtbxConditionNote.Text;
			setting.rptMeasData.ResultNote = txtbxResultNote.Text;
			setting.rptMeasData.Uw = txtbxUw.Text;
			setting.rptMeasData.Us = txtbxUs.Text;
			setting.rptMeasData.Ut = txtbxUt.Text;
			setting.rptMeasData.Ux = txtbxUx.Text;
			setting.rptTestandLabDateil.ReportNo = txtbxReportNo.Text;
			setting.rptTestandLabDateil.LaboratoryName = txtbxLaboratoryName.Text;
			setting.rptTestandLabDateil.LaboratoryAddress = txtbxLaboratoryAddress.Text;
			setting.rptTestandLabDateil.TestOfficer = txtbxTestOfficer.Text;
			// Saving comes after every assignment, so the stored setting includes all eleven
			// fields.
			setting.SaveFile("");

			// Calling the Close handler hides the form and sets the closing flag once the save has
			// returned.
			btnClose_Click(sender, e);
		}

		/// <summary>
		/// 入力を捨てて画面を隠す
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			// The flag is set before the form is hidden.
			m_IsClosing = true;
			this.Visible = false;
		}
		#endregion
	}
}
