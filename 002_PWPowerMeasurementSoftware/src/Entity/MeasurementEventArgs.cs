/*
 * Carries a measurement event's payload to subscribers as an EventArgs subclass. Each constructor
 * fills only the fields for one kind of notification: a status string, a notify value with log
 * text or an auto-update flag, or measurement data with system information. Any field a
 * constructor leaves unset keeps its initializer or type default: the status stays at the
 * stop-status resource string, the log text stays empty, the flag stays false and the data
 * references stay null.
 */
using System;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Properties;
using EvnoVia;
using PW_PowerMeasurementSoftware.DATA;

namespace PW_PowerMeasurementSoftware.Entity
{
    /// <summary>
    /// 測定イベントデータ型
    /// </summary>
    public class MeasurementEventArgs : EventArgs
    {
        #region	--- Members
        /// <summary>測定イベント通知情報</summary>
        private EmMeasurement.NotifyInformation m_NotifyInfo;
        /// <summary>ステータス（初期値：測定停止中）</summary>
        private string m_strStatusExamination = Resources.IDS_STS_MEASUREMENT_STOP;
        /// <summary>測定データ</summary>
        public MeasDataForIEC62301 m_Iec62301Data;
        /// <summary>システム情報</summary>
        public DT_ExamInformation m_ExamInformation;
        /// <summary>出力ログ情報</summary>
        private string m_OutPutLogString = string.Empty;
        /// <summary>
        /// Set only by the bool-taking constructor or the bAutoUpdate setter; otherwise false.
        /// </summary>
        private bool m_bAutoUpdate;

        #endregion

        /// <summary>
        /// 測定イベント通知情報
        /// </summary>
        public EmMeasurement.NotifyInformation NotifyInfo
        {
            // Holds the type's default value when the args were built by a constructor without
            // notifyID.
            get { return m_NotifyInfo; }
        }

        /// <summary>
        /// 出力ログ情報
        /// </summary>
        public string OutPutLogString
        {
            get { return m_OutPutLogString; }
        }

        /// <summary>
        /// Writable after construction, unlike NotifyInfo and OutPutLogString, so a handler can
        /// change it on the shared args.
        /// </summary>
        public bool bAutoUpdate
        {
            get { return m_bAutoUpdate; }
            set { m_bAutoUpdate = value; }
        }


        #region	--- コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MeasurementEventArgs() { }
        /// <summary>
        /// ステータスの情報取得
        /// </summary>
        /// <param name="sts">ステータス</param>
        public MeasurementEventArgs(string sts)
        {
            // Replaces the stop-status default; this class exposes no accessor for the status.
            m_strStatusExamination = sts;
        }
        /// <summary>
        /// 測定データの情報取得
        /// </summary>
        /// <param name="_Iec62301Data">測定データ</param>
        /// <param name="_ExamInformation">システム情報</param>
        public MeasurementEventArgs(MeasDataForIEC62301 _Iec62301Data, DT_ExamInformation _ExamInformation)
        {
            // The references are stored as given, so a null argument leaves the public field null.
            m_Iec62301Data = _Iec62301Data;

            m_ExamInformation = _ExamInformation;
        }
        /// <summary>
        /// 測定イベント通知情報
        /// </summary>
        /// <param name="notifyID">測定イベント通知情報</param>
        public MeasurementEventArgs(EmMeasurement.NotifyInformation notifyID)
        {
            m_NotifyInfo = notifyID;
        }
        /// <summary>
        /// 測定イベント通知情報
        /// </summary>
        /// <param name="notifyID">測定イベント通知情報</param>
        /// <param name="OutPutLogString">出力ログ情報</param>
        public MeasurementEventArgs(EmMeasurement.NotifyInformation notifyID,string OutPutLogString)
        {
            m_NotifyInfo = notifyID;
            // Overrides the empty default; a null argument is kept as null.
            m_OutPutLogString = OutPutLogString;
        }
        /// <summary>
        /// 測定イベント通知情報
        /// </summary>
        /// <param name="notifyID">測定イベント通知情報</param>
        /// <param name="_bChecked">bAutoUpdateの値</param>
        public MeasurementEventArgs(EmMeasurement.NotifyInformation notifyID, bool _bChecked)
        {
            m_NotifyInfo = notifyID;
            m_bAutoUpdate = _bChecked;
        }
        /// <summary>
        /// 測定イベント通知情報
        /// </summary>
        /// <param name="notifyID">測定イベント通知情報</param>
        /// <param name="_Iec62301Data">測定データ</param>
        /// <param name="_ExamInformation">システム情報</param>
        public MeasurementEventArgs(EmMeasurement.NotifyInformation notifyID, MeasDataForIEC62301 _Iec62301Data, DT_ExamInformation _ExamInformation)
        {
            // NotifyInfo alongside data, so handlers can tell which notification the data belongs
            // to.
            m_NotifyInfo = notifyID;

            m_Iec62301Data = _Iec62301Data;

            m_ExamInformation = _ExamInformation;
        }
        #endregion
    }
}
