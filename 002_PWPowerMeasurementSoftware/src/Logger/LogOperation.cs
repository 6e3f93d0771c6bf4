/*
 * Holds the codes used in logging. MachineOperationType selects the text and layout in
 * GetLoggerString. Values are grouped: 1 to 8 are test steps, 40 and 41 are limit events, 90 to 92
 * are errors.
 */
namespace PW_PowerMeasurementSoftware.Logger {
    /// <summary>
    /// ログ操作クラス
    /// </summary>
    public class LogOperation {


        #region #ログの操作方法
        /// <summary>
        /// ログの操作方法
        /// </summary>
        public enum Type {
            /// <summary>
            /// Codes form groups: 1 to 3 are log lifecycle, 10 to 12 are changes to the file, 90 is
            /// an error.
            /// </summary>
            Begin = 1,        //ログを開始する
            End = 2,        //ログを終了する
            Operate = 3,    //ログを操作する
            CreateNew = 10,    //ログを新規作成する
            Update = 11,    //ログを更新する
            Delete = 12,    //ログを削除する
            Error = 90      //エラーを検知した
        }
        #endregion

        #region #測定機の状態
        public enum MachineOperationType {
            StartLog = 1,
            InitializeAppliance = 2,
            StartMeasurement = 3,
            StabilityNG = 4,
            StabilityOK = 5,
            Abort = 6,
            Finish = 7,
            Information = 8,
            OverLimit = 40,
            UnderLimit = 41,
            Error = 90,
            ErrorCommunication = 91,
            ErrorOther = 92,
        }
        #endregion
    }
}
