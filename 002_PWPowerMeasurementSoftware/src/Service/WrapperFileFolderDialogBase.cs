/*
 * Holds the state shared by the dialog wrappers: input options (description, initial file name,
 * directory, filter), outputs (the chosen folder or file) and the last DialogResult. The
 * subclasses that show the actual dialogs read and write all of it. Static helpers check whether a
 * file or folder exists and turn a string into something usable as a file name.
 */
using System;

namespace PW_PowerMeasurementSoftware.Service
{
    /// <summary>
    /// ファイルやフォルダの取得・実在チェックを行う項目をクラス化
    /// </summary>
    class WrapperFileFolderDialogBase : IDisposable
    {
        /// <summary>
        /// Does nothing; the field initialisers already set every string to empty.
        /// </summary>
        public WrapperFileFolderDialogBase()
        {

        }

        /// <summary>
        /// Dialog
        /// </summary>
        //内包オブジェクトのプロパティ
        protected String m_Description = String.Empty;
        /// <summary>
        /// Empty-string defaults mean that options never set reach the dialog as empty text rather
        /// than null.
        /// </summary>
        protected String m_InitialFileName = String.Empty;
        protected String m_InitialDirectory = String.Empty;
        protected String m_Filter = String.Empty;
        protected String m_OutputFolderName = String.Empty;
        protected String m_OutputFileName = String.Empty;

        /// <summary>
        /// Defaults to DialogResult.None, so reading it before any dialog has been shown gives
        /// None, not OK or Cancel.
        /// </summary>
        protected System.Windows.Forms.DialogResult m_ofdDialogResult;

        #region "Description プロパティ"

        public String Description
        {
            //取得
            get
            {
                return m_Description;
            }
            //設定
            set
            {
                m_Description = value;
            }
        }

        #endregion

        #region "InitialFileName プロパティ"

        public String InitialFileName
        {
            //取得
            get
            {
                return m_InitialFileName;
            }
            //設定
            set
            {
                m_InitialFileName = value;
            }
        }

        #endregion

        #region "InitialDirectory プロパティ"

        public String InitialDirectory
        {
            //取得
            get
            {
                return m_InitialDirectory;
            }
            //設定
            set
            {
                m_InitialDirectory = value;
            }
        }

        #endregion

        #region "Filter プロパティ"

        public String Filter
        {
            //取得
            get
            {
                return m_Filter;
            }
            //設定
            set
            {
                m_Filter = value;
            }
        }

        #endregion

        #region "FileName プロパティ(Folder)"

        public String OutputFolderName
        {
            //取得
            get
            {
                // Only a dialog that returns OK changes this, so after a cancel it still holds the
                // previous selection or the empty default.
                return m_OutputFolderName;
            }
            //設定
            set
            {
                m_OutputFolderName = value;
            }
        }

        #endregion

        #region "FileName プロパティ(FileName)"

        public String OutputFileName
        {
            //取得
            get
            {
                return m_OutputFileName;
            }
            //設定
            set
            {
                m_OutputFileName = value;
            }
        }

        #endregion

        #region ofdDialogResult プロパティ

        public System.Windows.Forms.DialogResult ofdDialogResult
        {
            get
            {
                return m_ofdDialogResult;
            }
            set
            {
                m_ofdDialogResult = value;
            }
        }

        #endregion

        #region 指定したパスのフォルダが実在するかのチェック

        /// <summary>
        /// 指定したパスのフォルダが実在するかのチェック
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        internal static bool IsExistFolder(string filepath)
        {
            // Directory.Exists returns false rather than throwing for null, empty or malformed
            // paths, and also for a path that names a file.
            return System.IO.Directory.Exists(filepath);
        }

        #endregion

        #region 指定したパスの名前が実在するかのチェック

        /// <summary>
        /// 指定したパスの名前が実在するかのチェック
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal static bool IsExistFile(string fileName)
        {
            // File.Exists likewise returns false for null or invalid paths and for a path naming a
            // directory.
            return System.IO.File.Exists(fileName);
        }
        #endregion

        #region 命名に使用できない文字のチェック

        /// <summary>
        /// 命名に使用できない文字のチェック
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        internal static string ValidFileName(string s)
        {
            //無効な文字を置き換えます
            string fileName = s;

            //置き換える予定の現在のサーバーで可能な無効なパス文字を取得する
            char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();
            // Every invalid file-name character, path separators included, becomes '_': on Windows
            // "a/b:c" turns into "a_b_c", so pass a bare name, not a full path.
            foreach (char invalidPathChar in invalidPathChars)
            {
                // String.Replace returns a new string, so the result is reassigned on each pass; a
                // null input throws at the first Replace.
                fileName= fileName.Replace(invalidPathChar, '_');
            }
            return fileName;
        }
        #endregion


        #region IDisposableメンバ

        /// <summary>
        /// Empty because the wrapper holds no resources; each dialog is created and disposed inside
        /// its Show method.
        /// </summary>
        public void Dispose()
        {
           
        }

        #endregion
    }
}
