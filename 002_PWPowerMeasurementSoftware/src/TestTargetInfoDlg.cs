/*
 * Fills the text boxes and picture from the equipment report settings of the shared measurement
 * service when the form loads, and lets the user edit them or pick an image. OK writes every field
 * back and saves the condition settings, while Cancel only closes. When the form is shown, the
 * service's examination status decides whether OK and image selection are enabled. The picture
 * box's ImageLocation carries the chosen image path from selection to saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Service.Logic;

namespace PW_PowerMeasurementSoftware
{
    public partial class TestTargetInfoDlg : Form
    {
        /// <summary>
        /// Shared service whose m_ConditionSetting.rptEquip is both the source and the target of
        /// every field; the Load and Shown handlers dereference it, so it must be set before the
        /// form is shown.
        /// </summary>
        MeasurementService m_MeasurementService;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TestTargetInfoDlg()
        {
            // Leaves m_MeasurementService null, so a dialog built this way would fail in its Load
            // handler when shown.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TestTargetInfoDlg(MeasurementService _MeasurementService)
        {
            InitializeComponent();
            m_MeasurementService = _MeasurementService;
        }

        /// <summary>
        /// Swallowing the caption double-click before base handling stops Windows from maximizing
        /// or restoring this fixed-size dialog.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0xA3) return;                                                                          // 0xA3 = WM_NCLBUTTONDBLCLK
            base.WndProc(ref m);
        }

        /// <summary>
        /// Only the top-left corner is aligned with the parent; the size is unchanged.
        /// </summary>
        public void InitializePosition(Form parentform)
        {
            this.Top  = parentform.Top;
            this.Left = parentform.Left;
        }

        /// <summary>
        /// 機器名入力テキスト初期化
        /// </summary>
        private void InitializeComment()
        {
            // Clears the eight text fields only; the picture is cleared separately by the caller.
            txt_EQUIPMENT_BRAND.Text = "";
            txt_EQUIPMENT_MODEL.Text = "";
            txt_EQUIPMENT_TYPE.Text = "";
            txt_EQUIPMENT_SERIAL.Text = "";
            txt_EQUIPMENT_DESCRIPTION.Text = "";
            txt_EQUIPMENT_MANUFACTUREINFORMATION.Text = "";
            txt_EQUIPMENT_NameOfMode.Text = "";
            txt_EQUIPMENT_CATEGORY.Text = "";
         }

        private void TestTargetInfoDlg_Load(object sender, EventArgs e)
        {
            //機器情報取得
            GetEauipmentInfo();
        }

        private void TestTargetInfoDlg_Shown(object sender, EventArgs e)
        {
            // Runs after Load has filled the fields, so they stay visible and editable during
            // WARMUP, MEASUREPROGRESS and MEASURE, but OK cannot save them; Cancel and both clear
            // buttons stay enabled.
            if (m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.WARMUP 
                || m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS 
                || m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.MEASURE)
            {
                btnOK.Enabled = false ;
                btnImageSelect.Enabled = false ;
            }
            else
            {
                btnOK.Enabled = true;
                btnImageSelect.Enabled = true;
            }
        }

        /// <summary>
        /// 試験対象件情報画像選択ボタン
        /// </summary>
        private void btnImageSelect_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "Image File(*.png,*.jpg,*.bmp,*.gif)|*.png;*.jpg;*.bmp;*.gif|All(*.*)|*.*";

            // Nothing changes if the file dialog is cancelled.
            if (openFileDialog.ShowDialog() == DialogResult.OK) 
            {
                // Setting ImageLocation makes the picture box load the file from that path.
                pctbxTarget.ImageLocation = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// コメントクリアボタン
        /// </summary>
        private void btnClearContent_Click(object sender, EventArgs e)
        {
            InitializeComment();
            // An empty location blanks the picture, and on OK File.Exists fails for it, so the
            // stored image name becomes empty.
            pctbxTarget.ImageLocation = "";
        }
        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //機器情報設定
            SetEauipmentInfo();

            Close();
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GetEauipmentInfo()
        {
            txt_EQUIPMENT_BRAND.Text = m_MeasurementService.m_ConditionSetting.rptEquip.Brand;
            txt_EQUIPMENT_MODEL.Text = m_MeasurementService.m_ConditionSetting.rptEquip.Model;
            txt_EQUIPMENT_TYPE.Text = m_MeasurementService.m_ConditionSetting.rptEquip.Type;
            txt_EQUIPMENT_SERIAL.Text = m_MeasurementService.m_ConditionSetting.rptEquip.Serial;
            txt_EQUIPMENT_DESCRIPTION.Text = m_MeasurementService.m_ConditionSetting.rptEquip.Description;
            txt_EQUIPMENT_MANUFACTUREINFORMATION.Text = m_MeasurementService.m_ConditionSetting.rptEquip.Detail;
            txt_EQUIPMENT_NameOfMode.Text = m_MeasurementService.m_ConditionSetting.rptEquip.Mode;
            txt_EQUIPMENT_CATEGORY.Text = m_MeasurementService.m_ConditionSetting.rptEquip.Category;
            // A missing or moved image file leaves the box blank, and a later OK then stores an
            // empty name.
            if (System.IO.File.Exists(m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName))
            {
                pctbxTarget.ImageLocation = m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName;
            }
            else
            {
                pctbxTarget.ImageLocation = "";
            }
        }

        private void SetEauipmentInfo()
        {
            m_MeasurementService.m_ConditionSetting.rptEquip.Brand = txt_EQUIPMENT_BRAND.Text;
            m_MeasurementService.m_ConditionSetting.rptEquip.Model = txt_EQUIPMENT_MODEL.Text;
            m_MeasurementService.m_ConditionSetting.rptEquip.Type = txt_EQUIPMENT_TYPE.Text;
            m_MeasurementService.m_ConditionSetting.rptEquip.Serial = txt_EQUIPMENT_SERIAL.Text;
            m_MeasurementService.m_ConditionSetting.rptEquip.Description = txt_EQUIPMENT_DESCRIPTION.Text;
            m_MeasurementService.m_ConditionSetting.rptEquip.Detail = txt_EQUIPMENT_MANUFACTUREINFORMATION.Text;
            m_MeasurementService.m_ConditionSetting.rptEquip.Mode = txt_EQUIPMENT_NameOfMode.Text;
            m_MeasurementService.m_ConditionSetting.rptEquip.Category = txt_EQUIPMENT_CATEGORY.Text;
            // The path is kept only if the file still exists at OK time; for example, after Clear
            // the location is empty, so an empty name is saved.
            if (System.IO.File.Exists(pctbxTarget.ImageLocation))
            {
                m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName = pctbxTarget.ImageLocation;
            }
            else
            {
                m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName = "";
            }
            // Called after all fields are assigned, so the persisted settings include every edit
            // from this dialog.
            m_MeasurementService.m_ConditionSetting.SaveFile("");
        }

        private void btnImageClear_Click(object sender, EventArgs e)
        {
            // Clears only the picture, leaving the text fields; the stored image name is emptied
            // on OK.
            pctbxTarget.ImageLocation = "";
        }
    }
}
