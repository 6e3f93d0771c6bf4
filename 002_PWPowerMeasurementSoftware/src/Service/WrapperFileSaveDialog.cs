/*
 * Shows a SaveFileDialog configured from the base-class options and records the result in the
 * shared ofdDialogResult field. OutputFileName is set only when the user confirms.
 */
using System;
using System.Windows.Forms;


namespace PW_PowerMeasurementSoftware.Service
{
    class WrapperFileSaveDialog : WrapperFileFolderDialogBase
    {
        /// <summary>
        /// File Save Dialog
        /// </summary>



        #region "FileSaveDialogの生成"

        /// <summary>
        /// FileSaveDialog表示
        /// </summary>
        internal void ShowFSDialog(object sender, EventArgs e)
        {
            //SaveFileDialogオブジェクトのインスタンス作成
            using (System.Windows.Forms.SaveFileDialog sfDialog = new System.Windows.Forms.SaveFileDialog())
            {
                //ダイアログの基本設定
                //デフォルトのファイル名
                sfDialog.FileName = m_InitialFileName;
                //initial directory
                sfDialog.InitialDirectory = m_InitialDirectory;
                //filter
                sfDialog.Filter = m_Filter;
                //restore directory
                sfDialog.RestoreDirectory = true;


                //DialogResultの返し
                m_ofdDialogResult = sfDialog.ShowDialog();
                // Any result other than OK keeps the earlier OutputFileName, so callers check
                // ofdDialogResult first.
                if (m_ofdDialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The chosen path may name a file that does not exist yet; IsExistFile lets
                    // the caller tell whether it already does.
                    m_OutputFileName = sfDialog.FileName;
                }
            }

        }

        #endregion

    }
}
