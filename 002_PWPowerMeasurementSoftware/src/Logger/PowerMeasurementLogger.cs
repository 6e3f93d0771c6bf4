/*
 * Builds and writes the standby power test log. SetLogOutputFileName must run before WriteTable:
 * it calls FolderCheck to prepare LogTemp beside the executable and today's two-digit day-of-month
 * subfolder, then stores a timestamped file path in m_LogOutputFileName. GetLoggerString turns an
 * operation type, a message and an elapsed time into one line, and WriteTable appends that line
 * with retries. Because day folders are named only by day of month, each one is reused every
 * month, so FolderCheck clears out files from earlier months before a new log starts.
 */
namespace PW_PowerMeasurementSoftware.Logger {
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// PowerMeasurementLogger
    /// </summary>
    public class PowerMeasurementLogger : IMeasureLogger, ICloneable {

        #region #01.メンバ変数
        /// <summary>
        /// Full path of the current log file, set only by SetLogOutputFileName; it is the only
        /// field, so Clone copies share it.
        /// </summary>
        private string m_LogOutputFileName = string.Empty;       //ログ出力ファイル名
        #endregion

        #region #02.プロパティ
        /// <summary>
        /// ログ出力用ファイル名
        /// </summary>
        public string LogOutputFilename {
            get { return this.m_LogOutputFileName; }
        }
        #endregion

        #region #03.ログ出力パス及び出力ファイル名の設定
        /// <summary>
        /// ログ出力パス及び出力ファイル名の設定
        /// </summary>
        internal void SetLogOutputFileName() {
            //ログ出力用フォルダーの確認
            FolderCheck();
            //ログ出力用ファイル名の設定
            this.m_LogOutputFileName = Path.Combine(Path.Combine(GetLogOutputFolder(), DateTime.Now.Day.ToString("00")), GetLogOutputFilename());
        }
        #endregion

        #region #04.ファイルの書き込み
        /// <summary>
        /// ファイルの書き込み(引数で指定された内容の書き込み)
        /// </summary>
        /// <param name="Message">書き込む内容</param>
        public void WriteTable(string Message) {
            // Makes up to 10 append attempts and leaves the loop on the first one that succeeds;
            // if all 10 fail, the method returns and nothing is written.
            for (int icnt = 0; icnt < 10; icnt++) {
                try {
                    if (icnt == 0) {
                        File.AppendAllText(this.m_LogOutputFileName, Message + Environment.NewLine);
                    }
                    else {
                        // Retries are prefixed with their attempt number, e.g. a write that
                        // succeeds on the third try starts with "Retrynum = 2,".
                        File.AppendAllText(this.m_LogOutputFileName, string.Format("Retrynum = {0},", icnt) + Message + Environment.NewLine);
                    }

                }
                catch (Exception ex) {
                    string eMsg = "PowerMEasurementLogger:WriteTable():" + ex.Message + "\n" + ex.TargetSite + "\n" + ex.StackTrace;
                    // Processes pending window messages and then waits 50 ms, so the form keeps
                    // responding while the file is busy.
                    Application.DoEvents();
                    Thread.Sleep(50);
                    continue;
                }
                // Reached only when the append did not throw.
                break;
            }
        }
        #endregion

        #region #05.ログ出力文字列の生成
        /// <summary>
        /// ログ出力文字列を生成する
        /// </summary>
        /// <param name="ope">作業内容</param>
        /// <param name="Message">備考</param>
        /// <param name="dtPastTime">経過時間</param>
        /// <returns>ログ出力文字列</returns>

        public string GetLoggerString(LogOperation.MachineOperationType ope, string Message, TimeSpan dtPastTime) {
            string rereturn = string.Empty;
            string logComment = string.Empty;

            // Choosing a case picks both the resource text and the layout: StartLog,
            // InitializeAppliance and Abort give text plus message, Information gives the message
            // alone, and the other cases add an elapsed-time prefix.
            switch (ope) {
                case LogOperation.MachineOperationType.StartLog:
                    logComment = Properties.Resources.STR_LOG_StartLog;
                    rereturn = string.Format("{0}{1}", logComment, Message);
                    break;
                case LogOperation.MachineOperationType.InitializeAppliance:
                    logComment = Properties.Resources.STR_LOG_InitializeAppliance;
                    rereturn = string.Format("{0}{1}", logComment, Message);
                    break;
                case LogOperation.MachineOperationType.StartMeasurement:
                    logComment = Properties.Resources.STR_LOG_StartMeasurement;
                    // Hours come from TotalHours cast to int, so they do not wrap after a day: 26
                    // h 5 min 3 s gives "26:05:03 " followed by the text and the message with no
                    // separator.
                    rereturn = string.Format("{0:D2}:{1:D2}:{2:D2} {3}{4}", (int)dtPastTime.TotalHours, dtPastTime.Minutes, dtPastTime.Seconds, logComment, Message);
                    break;
                case LogOperation.MachineOperationType.StabilityNG:
                    logComment = Properties.Resources.STR_LOG_StabilityNG;
                    rereturn = string.Format("{0:D2}:{1:D2}:{2:D2} {3}{4}", (int)dtPastTime.TotalHours, dtPastTime.Minutes, dtPastTime.Seconds, logComment, Message);
                    break;
                case LogOperation.MachineOperationType.StabilityOK:
                    logComment = Properties.Resources.STR_LOG_StabilityOK;
                    rereturn = string.Format("{0:D2}:{1:D2}:{2:D2} {3}{4}", (int)dtPastTime.TotalHours, dtPastTime.Minutes, dtPastTime.Seconds, logComment, Message);
                    break;
                case LogOperation.MachineOperationType.Abort:
                    logComment = Properties.Resources.STR_LOG_Abort;
                    rereturn = string.Format("{0}{1}", logComment, Message);
                    break;
                case LogOperation.MachineOperationType.Finish:
                    logComment = Properties.Resources.STR_LOG_Finish;
                    rereturn = string.Format("{0:D2}:{1:D2}:{2:D2} {3}{4}", (int)dtPastTime.TotalHours, dtPastTime.Minutes, dtPastTime.Seconds, logComment, Message);
                    break;
                case LogOperation.MachineOperationType.OverLimit:
                    logComment = Properties.Resources.STR_LOG_OverLimit;
                    rereturn = string.Format("{0:D2}:{1:D2}:{2:D2} {3}{4}", (int)dtPastTime.TotalHours, dtPastTime.Minutes, dtPastTime.Seconds, logComment, Message);
                    break;
                case LogOperation.MachineOperationType.UnderLimit:
                    logComment = Properties.Resources.STR_LOG_UnderLimit;
                    rereturn = string.Format("{0:D2}:{1:D2}:{2:D2} {3}{4}", (int)dtPastTime.TotalHours, dtPastTime.Minutes, dtPastTime.Seconds, logComment, Message);
                    break;
                case LogOperation.MachineOperationType.Error:
                    logComment = Properties.Resources.STR_LOG_Error;
                    rereturn = string.Format("{0:D2}:{1:D2}:{2:D2} {3}{4}", (int)dtPastTime.TotalHours, dtPastTime.Minutes, dtPastTime.Seconds, logComment, Message);
                    break;
                case LogOperation.MachineOperationType.ErrorCommunication:
                    logComment = Properties.Resources.STR_LOG_ErrorCommunication;
                    rereturn = string.Format("{0:D2}:{1:D2}:{2:D2} {3}{4}", (int)dtPastTime.TotalHours, dtPastTime.Minutes, dtPastTime.Seconds, logComment, Message);
                    break;
                case LogOperation.MachineOperationType.ErrorOther:
                    logComment = Properties.Resources.STR_LOG_ErrorOther;
                    rereturn = string.Format("{0:D2}:{1:D2}:{2:D2} {3}{4}", (int)dtPastTime.TotalHours, dtPastTime.Minutes, dtPastTime.Seconds, logComment, Message);
                    break;
                case LogOperation.MachineOperationType.Information:
                    logComment = "";
                    rereturn = Message;
                    break;
                // An operation type not listed above produces an empty string.
                default:
                    break;
            }

            return rereturn;
        }
        #endregion

        public IMeasureLogger CloneCopy() {
            // MemberwiseClone gives a shallow copy, so the copy starts with the same log file
            // path.
            return (PowerMeasurementLogger)this.Clone();
        }

        #region #06.ログ出力開始時におけるログ出力用ファイルの確認
        /// <summary>
        /// ログ出力開始時におけるログ出力用ファイルの確認
        /// </summary>
        public void FolderCheck() {
            //パス取得（ログ出力用フォルダーの取得）
            string logFolderPath = GetLogOutputFolder();
            string[] logFileAry = null;

            try {

                //フォルダーがない場合はフォルダーを生成する
                if (!Directory.Exists(logFolderPath)) {
                    //LogFolder、LogFile生成
                    Directory.CreateDirectory(logFolderPath);
                    // A new root folder has nothing to clean up, so only today's day folder is
                    // created and logFileAry stays null.
                    Directory.CreateDirectory(Path.Combine(logFolderPath, DateTime.Now.Day.ToString("00")));
                }
                else {
                    // The day folder is created if missing; only a folder that already existed is
                    // scanned for old files.
                    if (!Directory.Exists(Path.Combine(logFolderPath, DateTime.Now.Day.ToString("00")))) {
                        Directory.CreateDirectory(Path.Combine(logFolderPath, DateTime.Now.Day.ToString("00")));
                    }
                    else {
                        //LogFileAryに入ったファイルを削除する
                        logFileAry = Directory.GetFiles(Path.Combine(logFolderPath, DateTime.Now.Day.ToString("00")));
                    }
                }

                //ファイルを削除する：現在時刻(yyyyMMdd)以外のファイルを削除します
                if (logFileAry != null) {
                    // A file is kept only if its name contains today's yyyyMMdd. Names from
                    // GetLogOutputFilename begin with that stamp, so in folder "05" a log from the
                    // 5th of an earlier month is deleted.
                    foreach (string filePath in logFileAry) {
                        //現在時刻(yyyyMMdd)以外のファイルを削除する
                        if (!Path.GetFileName(filePath).Contains(DateTime.Now.ToString("yyyyMMdd"))) {
                            // If a delete throws, the catch blocks below end the check, later
                            // files stay in place, and the caller carries on.
                            File.Delete(filePath);

                        }
                    }
                }

            }
            catch (IOException ioe) {
                string eMsg = "CheckLogFolderIOError():" + ioe.Message;
            }
            catch (Exception e) {
                string eMsg = "CheckLogFolderExError():" + e.Message;
            }
        }
        #endregion

        #region #07.ログ出力先フォルダパスを取得する
        /// <summary>
        /// ログ出力先フォルダパスを取得する
        /// </summary>
        /// <returns>ログ出力先フォルダパス</returns>
        private string GetLogOutputFolder() {
            string logFolderPath = string.Empty;

            //ログ出力先フォルダ設定
            logFolderPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"LogTemp");

            return logFolderPath;

        }
        #endregion

        #region #08.出力する「ログファイル名」を取得する
        /// <summary>
        /// 出力する「ログファイル名」を取得する
        /// </summary>
        /// <returns>ログ出力ファイル名</returns>
        private string GetLogOutputFilename() {
            // The seconds-level stamp makes each run's file name unique and, through its yyyyMMdd
            // part, lets FolderCheck tell whether the file is from today.
            return string.Format("{0}_{1}", DateTime.Now.ToString("yyyyMMddHHmmss"), "StanbyPowerTest_Log.txt");
        }
        #endregion

        public object Clone() {
            return this.MemberwiseClone();
        }
    }
}
