namespace PW_PowerMeasurementSoftware.Logger {
    using System;

    /// <summary>
    /// ログ出力処理インタフェース
    /// </summary>
    public interface IMeasureLogger {
        /// <summary>
        /// ログ出力文字列を生成する
        /// </summary>
        string GetLoggerString(LogOperation.MachineOperationType ope, string Message, TimeSpan dtPastTime);
    }
}
