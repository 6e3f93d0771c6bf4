/*
 * Shows an OpenFileDialog configured from the base-class options. On OK it stores the chosen path
 * in OutputFileName, and the result is kept in ofdDialogResult for the caller to check. The sender
 * and e parameters are unused; the signature lets the method be wired to a UI event.
 */
using System;

namespace PW_PowerMeasurementSoftware.Service
{
    class WrapperFileOpenDialog : WrapperFileFolderDialogBase
    {
        /// <summary>
        /// OpenFileDialog Controller
        /// </summary>

        #region "ShowOFDialog"

        /// <summary>
        ///OpenFileDialog表示
        /// </summary>
        internal void ShowOFDialog(object sender, EventArgs e)
        {
            //OpenFileDialogオブジェクトのインスタンス作成
            using (System.Windows.Forms.OpenFileDialog ofDialog = new System.Windows.Forms.OpenFileDialog())
            {
                //ダイアログの基本設定
                //デフォルトのファイル名
                ofDialog.FileName = m_InitialFileName;
                //initial directory
                ofDialog.InitialDirectory = m_InitialDirectory;
                //filter
                ofDialog.Filter = m_Filter;
                //restore directory
                ofDialog.RestoreDirectory=true;


                //DialogResultの返し
                m_ofdDialogResult= ofDialog.ShowDialog();
                // Cancel leaves OutputFileName unchanged, so callers check ofdDialogResult before
                // using it.
                if (m_ofdDialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    m_OutputFileName = ofDialog.FileName;
                }
            }
        }

        #endregion

    }
}
