/*
 * Shows a FolderBrowserDialog with the base-class Description and starting folder, writing the
 * selection to OutputFolderName only on OK. Filter and InitialFileName are not used here.
 */
using System;

namespace PW_PowerMeasurementSoftware.Service
{
    class WrapperFolderSelectDialog : WrapperFileFolderDialogBase
    {
        /// <summary>
        /// フォルダ選択ダイアログ
        /// </summary>

          #region "FolderSelectDialogの生成"

        internal void ShowFSDialog(object sender, EventArgs e)
        {
  
            using (System.Windows.Forms.FolderBrowserDialog fbDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                
                //Description
                fbDialog.Description = m_Description;
                //対話ボックスの初期ディレクトリ
                fbDialog.SelectedPath = m_InitialDirectory;

                // ShowDialog blocks until the dialog closes, and the using block disposes it
                // afterwards.
                m_ofdDialogResult= fbDialog.ShowDialog();
                //DialogResultの返し
                if (m_ofdDialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    m_OutputFolderName = fbDialog.SelectedPath;
                }
            }

        }

        #endregion

    }
}
