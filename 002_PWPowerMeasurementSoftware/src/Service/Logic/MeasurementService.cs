/*
 * Collects one sample per call from a power meter's data object, runs limit and error checks on
 * it, decides when a test ends, and reports progress to the view. UpdateMeasData appends one
 * supply record and one load record per call to two growing lists, timestamped in milliseconds
 * since the start. IsMeasDataError and CheckUpperLower fold faults into a bit-field in
 * m_ErrorInfo, mirrored into m_ErrorInfo_Examination. EndJudgement asks each enabled judgement
 * object (LR, CA, SP1, SP2, SAE) in that order whether the run is stable, or ends it on a time
 * limit, and records the stop factor. After a run, CopyMeasurementData and the
 * GetInformation_aftermeasurement methods reduce the end-judge lists to report values. View
 * notifications go through ExecuteServiceNotify, which invokes the subscribed delegates
 * asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using PW_PowerMeasurementSoftware.DATA;
using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Properties;
using PW_PowerMeasurementSoftware.Entity.Serialize;
using PW_PowerMeasurementSoftware.Logger;

using EvnoVia;




namespace PW_PowerMeasurementSoftware.Service.Logic
{
    /// <summary>
    /// 測定デバイスを定期的に確認し、Viewへ通知する
    /// </summary>
    public class MeasurementService : IDisposable
    {
        //---------------デリゲート-Event or Reciever 
        public event MeasurementServiceNotify ServiceNotifyEvent;
        /// <summary>
        /// MeasurementService → Receiver 測定値更新
        /// </summary>
        public event MeasurementServiceNotify ServiceNotifyEvent_MeasDataUpdate;
        /// <summary>
        /// MeasurementService → Receiver 電源情報更新
        /// </summary>
        public event MeasurementServiceNotify ServiceNotifyEvent_PowerDataUpdate;
        /// <summary>
        /// MeasurementService → Receiver 試験判定通知（Normal End）
        /// </summary>
        public event MeasurementServiceNotify ServiceNotifyEvent_JudgementEnd;
        /// <summary>
        /// MeasurementService → Receiver 安定度判定値 更新
        /// </summary>
        public event MeasurementServiceNotify ServiceNotifyEvent_StopFactorValueUpdate;

        //-------------------------------------------------


        /// <summary>
        /// 測定開始日時
        /// </summary>
        private long m_MeasureStartTime;
        /// <summary>
        /// 測定終了日時
        /// </summary>
        private long m_MeasureEndTime;
        /// <summary>
        /// 開始後の経過時間
        /// </summary>
        protected long m_PastTimemSec = 0;
        /// <summary>
        /// ウォームアップ時間終了期間
        /// </summary>
        private long m_WormupEndTimemSec;


        /// <summary>
        /// Test conditions read on almost every call: rated VOLT and FREQ, MEASURE_END_PATTERN_TYPE
        /// (1 selects the fixed-time mode), MEASURE_MAXTIME in seconds, CYCLETIME, and one enable
        /// flag for each of the five judgement methods. It is set only by the main constructor, so
        /// the parameterless constructor leaves it null and every method that reads Cond then needs
        /// it assigned by other means.
        /// </summary>
        internal ExaminationConditionSetting m_ConditionSetting;



        // パワー情報関連
        private Int32 m_ch = 0;

        /// <summary>
        /// 試験判定インタフェース_LRクラス
        /// </summary>
        protected Judgement_LR m_judge_LR;
        /// <summary>
        /// 試験判定インタフェース_CAクラス
        /// </summary>
        protected Judgement_CA m_judge_CA;
        /// <summary>
        /// 試験判定インタフェース_SP1クラス
        /// </summary>
        protected Judgement_SP1 m_judge_SP1;
        /// <summary>
        /// 試験判定インタフェース_SP2クラス
        /// </summary>
        protected Judgement_SP2 m_judge_SP2;
        /// <summary>
        /// 試験判定インタフェース_SAEクラス
        /// </summary>
        protected Judgement_SAE m_judge_SAE;


        // 測定値集合点
        protected DT_MeasurementInformationList m_MeasurementInformationList;
        // パワー情報入力点
        protected DT_PowerInformationList m_PowerInfomationList;



        // 測定値集合点
        protected DT_MeasurementInformationList m_MeasurementInformationList_EndJudge;
        // パワー情報入力点
        protected DT_PowerInformationList m_PowerInfomationList_EndJudge;


        /// <summary>
        /// 試験情報
        /// </summary>
        protected DT_ExamInformation m_ExamInformation;

        /// <summary>
        /// ログ出力処理クラス
        /// </summary>
        private IMeasureLogger m_MeasLogger;

        /// <summary>
        /// 安定度確認データ
        /// </summary>
        private DT_StableCheck m_Stablecheck;

        /// <summary>
        /// エラー情報
        /// </summary>
        private ErrorInformation m_ErrorInfo;
        /// <summary>
        /// エラー情報-試験判定向け
        /// </summary>
        private ErrorInformation m_ErrorInfo_Examination;


        /// <summary>
        /// 傾向グラフデータ
        /// </summary>
        private DT_TrendGraph m_TrendGraphData;


        // 外部とやり取りするパラメータ
        private EmMeasurement.STS_EXAMINATION m_StatusExamination = EmMeasurement.STS_EXAMINATION.STOP;
        /// <summary>
        /// 自動更新チェック状態
        /// </summary>
        private bool m_bAutoUpdate;
        /// <summary>
        /// ソフトウェアバージョン
        /// </summary>
        private string m_SoftwareVersion;
        /// <summary>
        /// 試験開始フラグ
        /// </summary>
        private bool m_TestStartFlag;

        /// <summary>
        /// 1ms単位の直行時間、ログなどの表示はこちらを使用してください
        /// </summary>
        public long MeasureStartTime
        {
            // UpdateMeasData subtracts this from DateTime.Now.Ticks / 10000, so it must hold a
            // millisecond count on that same scale; GetStableCheckData multiplies it by 10000 to
            // turn it back into a DateTime.
            get { return this.m_MeasureStartTime; }
            set { this.m_MeasureStartTime = value; }
        }

        /// <summary>
        /// Kept on the same millisecond scale as MeasureStartTime; in the shown code only
        /// GetStableCheckData reads it, turning it back into a DateTime for the stability-check
        /// display.
        /// </summary>
        public long MeasureEndTime
        {
            get { return this.m_MeasureEndTime; }
            set { this.m_MeasureEndTime = value; }
        }

        /// <summary>
        /// 測定開始からの経過時間(mSec)
        /// </summary>
        public long PastTimemSec
        {
            // Milliseconds since the start, already rounded down to a multiple of the sampling
            // rate by UpdateMeasData; every time limit, judgement call and log timestamp in this
            // class reads this value.
            get { return this.m_PastTimemSec; }
            set { this.m_PastTimemSec = value; }
        }

        internal TimeSpan PastTime_Span
        {
            // A TimeSpan tick is 100 ns, so milliseconds times 10000 gives ticks: 1500 ms becomes
            // 15,000,000 ticks, which is 1.5 s, the offset used in log lines.
            get { return new TimeSpan(this.m_PastTimemSec * 10000); }
        }

        /// <summary>
        /// 待ち時間
        /// </summary>
        public long WormupEndTimemSec
        {
            // Written only by GetSetWormupTime, which stores the earliest warm-up end among the
            // enabled judgement methods, or 0 in fixed-time mode.
            get { return this.m_WormupEndTimemSec; }
        }

        /// <summary>
        /// ウォーミングアップ期間かどうかを判断する
        /// </summary>
        /// <returns></returns>
        internal Boolean IsPastWormupTime()
        {
            // Still in warm-up while elapsed time is at or below the end point, so the boundary
            // belongs to warm-up: with an end of 300000 ms, 300000 returns false and the next
            // sample at 300200 returns true. Before GetSetWormupTime runs the end is 0, so any
            // positive elapsed time counts as past warm-up.
            if (m_WormupEndTimemSec >= m_PastTimemSec)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 測定項目値リスト
        /// </summary>
        public DT_MeasurementInformationList MeasurementInformationList
        {
            // Returns whatever list object is current; Information_Clear disposes it and builds a
            // new one, so a reference kept across a clear points at the old, disposed list.
            get { return this.m_MeasurementInformationList; }
        }

        /// <summary>
        /// パワー値リスト
        /// </summary>
        public DT_PowerInformationList PowerInfomationList
        {
            get { return this.m_PowerInfomationList; }
        }


    /// <summary>
    /// 測定項目値リスト_終了時（安定度判定NGとなるケースではループ進行時に、値が更新していくためのもの）
    /// </summary>
    public DT_MeasurementInformationList MeasurementInformationList_EndJudge
    {
      // Filled only by CopyMeasurementData, which appends newer samples, so it keeps growing
      // during the run; the report methods at the end of a run read their samples from this list
      // rather than from the live one.
      get { return this.m_MeasurementInformationList_EndJudge; }
    }

    /// <summary>
    /// パワー値リスト_終了時（安定度判定NGとなるケースではループ進行時に、値が更新していくためのもの）
    /// </summary>
    public DT_PowerInformationList PowerInfomationList_EndJudge
    {
      // Filled by CopyMeasurementData in the same way as the measurement end-judge list, with only
      // supply records newer than its last entry appended.
      get { return this.m_PowerInfomationList_EndJudge; }
    }


    /// <summary>
        /// 試験条件
        /// </summary>
        public DT_ExamInformation ExamInformation
        {
            // Holds the status text and its integer code, both written together by
            // Change_STS_MEASUREMENT; EndJudgement compares these to decide whether to switch to
            // MEASURE.
            get { return m_ExamInformation; }
        }

        /// <summary>
        /// 情報出力
        /// </summary>
        public IMeasureLogger MeasLogger
        {
            // The logger is the clone made in the constructor; the Wrapper methods cast it to
            // PowerMeasurementLogger, so it must be that type.
            get { return m_MeasLogger; }
        }

        /// <summary>
        /// 安定度確認データ
        /// </summary>
        public DT_StableCheck Stablecheck
        {
            // Filled by GetStableCheckData: slot 0 is LR, 1 CA, 2 SP1, 3 SP2 and 4 SAE.
            get { return this.m_Stablecheck; }
        }


        /// <summary>
        /// エラー情報
        /// </summary>
        public ErrorInformation ErrorInfo
        {
            // Bit-field of measurement faults and limit violations; bits are only added with |=,
            // and the whole object is replaced by Initialize, so a fault stays recorded until the
            // next Initialize or Information_Clear.
            get { return this.m_ErrorInfo; }
            set { m_ErrorInfo = value; }
        }
        /// <summary>
        /// エラー情報-試験判定向け
        /// </summary>
        public ErrorInformation ErrorInfo_Examination
        {
            // Copy of the error bits used for the final verdict; IsPowerInformationOutofRange and
            // IsMeasureInformationOutofRange read this one, and only the latter also clears a bit
            // in it.
            get { return this.m_ErrorInfo_Examination; }
            set { m_ErrorInfo_Examination = value; }
        }

        /// <summary>
        /// 傾向グラフデータ
        /// </summary>
        public DT_TrendGraph TrendGraphData
        {
            // Not created by the constructors; only Information_Clear creates it or a caller
            // assigns it here, and EndJudgement writes slope, intercept and limit values into it
            // whenever LR or CA reaches a judgement, so it must exist by then.
            get { return this.m_TrendGraphData; }
            set { m_TrendGraphData = value; }
        }




        // 外部とやり取りするパラメータ
        /// <summary>
        /// 試験ステータス(カスタマイズする場合はそちらに値が変更する為に本値が優先となる)
        /// </summary>
        public EmMeasurement.STS_EXAMINATION StatusExamination
        {
            // Changes only through Change_STS_MEASUREMENT; the after-measurement methods switch on
            // it to choose how report values are derived.
            get { return m_StatusExamination; }
        } 
        /// <summary>
        /// 自動更新チェック状態
        /// </summary>
        public bool bAutoUpdate
        {
            get { return this.m_bAutoUpdate; }
            set { m_bAutoUpdate = value; }
        }

        /// <summary>
        /// ソフトウェアバージョン　表示用
        /// </summary>
        public string SoftwareVersion
        {
            get { return this.m_SoftwareVersion; }
            set { this.m_SoftwareVersion = value; }
        }

        /// <summary>
        /// 試験開始フラグ
        /// </summary>
        public bool TestStartFlag
        {
            get { return this.m_TestStartFlag; }
            set { this.m_TestStartFlag = value; }
        }

        #region 開発用



        /// <summary>
        /// Number of records stored per sample in UpdateMeasData; with 1 the expansion loops do not
        /// run, and with 4 each sample adds three extra records spaced a quarter of the sampling
        /// rate apart.
        /// </summary>
        internal int iExpandDataNum_forDebug = 1;

        internal TimeSpan m_latesttime = new TimeSpan(0);



        /// <summary>
        /// The two live lists and their two end-judge copies are created here, then Initialize
        /// writes the default supply limits into the live power list, which is why it has to be the
        /// last step.
        /// </summary>
        public MeasurementService(PowerMeasurementLogger logger, ExaminationConditionSetting _ConditionSetting)
        {
            // Stores a clone instead of the caller's logger, so this service keeps its own logger
            // instance; the Wrapper methods later cast it to PowerMeasurementLogger.
            m_MeasLogger = logger.CloneCopy();
            m_ConditionSetting = _ConditionSetting;

            // 測定クラスが保持する値の初期化
            m_MeasurementInformationList = new DT_MeasurementInformationList();

            // PWのログ情報用リスト
            m_PowerInfomationList = new DT_PowerInformationList(_ConditionSetting);

            // 測定クラス（安定判定条件を満たした時の過渡期のデータ保持用リスト）
            m_MeasurementInformationList_EndJudge = new DT_MeasurementInformationList();
       
            // PWクラス（安定判定条件を満たした時の過渡期のデータ保持用リスト）
            m_PowerInfomationList_EndJudge = new DT_PowerInformationList(_ConditionSetting);

            // 試験条件
            m_ExamInformation = new DT_ExamInformation();
            
            // 安定度確認データ
            m_Stablecheck = new DT_StableCheck();

            // エラー情報
            m_ErrorInfo = new ErrorInformation();

            // Initialize writes into m_PowerInfomationList and replaces both error objects, so it
            // must follow the list creation above.
            Initialize();
        }

        /// <summary>
        /// Creates only the power list, which Initialize needs; the measurement lists, condition
        /// setting, exam information and stability data stay null, so most methods cannot run on an
        /// instance built this way.
        /// </summary>
        public MeasurementService()
        {
            m_PowerInfomationList = new DT_PowerInformationList();
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // Called by both constructors and at the end of Information_Clear; it resets the
            // supply limits on the current power list and starts with empty error bits.
            try
            {
                // パワー情報関連
                // デフォルト値は変えないでください
                m_PowerInfomationList.CF_UPPER = 1.49;
                m_PowerInfomationList.CF_LOWER = 1.34;

                // Stored as fractions; CheckUpperLower multiplies them by 100, so 0.02 becomes a
                // 2.0 % upper limit for the harmonic distortion reading and 0.0 % the lower one.
                m_PowerInfomationList.THD_UPPER = 0.02;
                m_PowerInfomationList.THD_LOWER = 0.0;

                // Relative limits added to the rated VOLT: with 230 V, the upper bound is 230 +
                // 0.01 × 230 = 232.3 V and the lower one 230 + (−0.01) × 230 = 227.7 V, so the
                // lower value carries its own minus sign.
                m_PowerInfomationList.VOLTAGE_UPPER = 0.01;
                m_PowerInfomationList.VOLTAGE_LOWER = -0.01;

                // Relative limits for rated FREQ; unlike the voltage pair both are positive,
                // because CheckUpperLower computes (1 + upper) × FREQ and (1 − lower) × FREQ: with
                // 50 Hz that gives 50.5 Hz and 49.5 Hz.
                m_PowerInfomationList.FREQUENCY_UPPER = 0.01;
                m_PowerInfomationList.FREQUENCY_LOWER = 0.01;

                // エラー情報
                m_ErrorInfo = new ErrorInformation();
                // A fresh pair of error objects means every fault and limit bit starts cleared,
                // including the once-only log guards in IsMeasDataError and CheckUpperLower.
                m_ErrorInfo_Examination = new ErrorInformation();
                m_ErrorInfo.MeasurementErrorStatus = 0x00;

            }
            catch (Exception)
            {
                // The catch only rethrows with the original stack, so a failure here, for example
                // a null power list, reaches the caller unchanged.
                throw;
            }
        }



        /// <summary>
        /// 測定データの定期収集処理のデバッグ計測_測定データ収集し始めてからの各処理の時間(前処理 + 電源情報+数値項目+試験情報+ステータス表示更新)
        /// </summary>
        public string[] strUpdateMeasDataProctime { get { return m_strUpdateMeasDataProctime; } }
        /// <summary>
        /// 測定データの定期収集処理のデバッグ計測_測定データ収集した後の各処理の時間(前処理 + 電源情報+数値項目+試験情報+ステータス表示更新)
        /// </summary>
        public TimeSpan[] UpdateMeasDataProctime { get { return m_UpdateMeasDataProctime; } }
        /// <summary>
        /// 測定データの定期収集処理のデバッグ計測_各処理の個々の時間
        /// </summary>
        public TimeSpan[] Old_UpdateMeasDataProctime { get { return m_Old_UpdateMeasDataProctime; } }

        /// <summary>
        /// Ten slots of stage names and durations filled by UpdateMeasData; slots 0 to 4 hold one
        /// stage each, 5 the whole call and 9 the delay before the call began.
        /// </summary>
        private string[] m_strUpdateMeasDataProctime = { "", "", "", "", "", "", "", "", "", "" };
        private TimeSpan[] m_UpdateMeasDataProctime = new TimeSpan[10];
        private TimeSpan[] m_Old_UpdateMeasDataProctime = new TimeSpan[10];


        #endregion


        #region 測定データ収集

        /// <summary>
        /// 測定データ更新
        /// </summary>
        public void UpdateMeasData(CCommTarget target)
        {
            //-----デバッグ用
            DateTime tDebugTime0, tDebugTime1;
            // tDebugTime0 marks the start of this call; each later slot subtracts it and the
            // durations of the earlier slots, so slot n holds only the time spent in stage n.
            tDebugTime0 = DateTime.Now;
            this.m_strUpdateMeasDataProctime[9] = "定期収集：関数の呼び出しオーバヘッド時間";
            // Time from the moment stored in the static m_UpdateMeasDataCall field of
            // PW_PowerMeasurementSoftware up to entry here, recorded as the call overhead.
            this.m_UpdateMeasDataProctime[9] = new TimeSpan(tDebugTime0.Ticks - PW_PowerMeasurementSoftware.m_UpdateMeasDataCall.Ticks);

            // Source of every value read below; each item is null-checked before use, so an item
            // the meter does not supply leaves the record field at its default.
            MeasDataForIEC62301 Iec62301Data = target.IEC62301Data;
            // long.Parse throws on a null or non-numeric string, so SamplingRate must be set
            // before the first call; Information_Clear keeps it across a reset for that reason.
            long SamplingRate = long.Parse(m_MeasurementInformationList.SamplingRate);

            // Now in milliseconds minus the start in milliseconds gives the raw elapsed time.
            PastTimemSec = (DateTime.Now.Ticks / 10000 - m_MeasureStartTime);
            // Integer division then multiplication rounds down to the sampling grid: with a rate
            // of 200, a raw 1,234 ms becomes 1,200 ms, so every record falls on a multiple of the
            // rate and the judgement time checks see regular steps.
            PastTimemSec = (PastTimemSec / SamplingRate) * SamplingRate;


            //-----デバッグ用
            tDebugTime1 = DateTime.Now;
            this.m_strUpdateMeasDataProctime[0] = "定期収集：前処理";
            m_UpdateMeasDataProctime[0] = new TimeSpan(tDebugTime1.Ticks - tDebugTime0.Ticks);

            #region パワー情報取得
            // パワー管理に情報を登録

            DT_PowerInformation pi = new DT_PowerInformation();
            // The same rounded time stamps the supply record, the measurement record and the log
            // lines written for NaN values.
            pi.ExamPasttime = m_PastTimemSec;
            // 電圧設定
            if (Iec62301Data.m_PowerSourceData.m_Voltage != null)
            {
                // The arguments are m_ch and two zeros; GetMeasurementInformation_latestdata and
                // GetPowerInformation_latestdata pass 1 and 2 as the second argument for the
                // maximum and minimum, so index 0 here is the present value.
                pi.VOLTAGE = Iec62301Data.m_PowerSourceData.m_Voltage.GetMeasValue(m_ch, 0, 0);
                // A NaN is still stored in the record; only the text form of the raw reading is
                // written to the table log so the cause can be seen later.
                if (Double.IsNaN(pi.VOLTAGE))
                {
                    string strData = Iec62301Data.m_PowerSourceData.m_Voltage.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, VOLTAGE={1},VOLTAGE_STR={2}", pi.ExamPasttime, pi.VOLTAGE, strData));
                }
            }
            // 周波数設定
            if (Iec62301Data.m_PowerSourceData.m_FreqU != null)
            {
                pi.FREQUENCY = Iec62301Data.m_PowerSourceData.m_FreqU.GetMeasValue(m_ch, 0, 0);
                if (Double.IsNaN(pi.FREQUENCY))
                {
                    string strData = Iec62301Data.m_PowerSourceData.m_FreqU.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, FREQUENCY={1},FREQUENCY_STR={2}", pi.ExamPasttime, pi.FREQUENCY, strData));
                }
            }
            // CF_U設定
            if (Iec62301Data.m_PowerSourceData.m_CfU != null)
            {
                pi.CF = Iec62301Data.m_PowerSourceData.m_CfU.GetMeasValue(m_ch, 0, 0);
                if (Double.IsNaN(pi.CF))
                {
                    string strData = Iec62301Data.m_PowerSourceData.m_CfU.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, CF={1},CF_STR={2}", pi.ExamPasttime, pi.CF, strData));
                }
            }
            // THD_U設定
            if (Iec62301Data.m_PowerSourceData.m_ThdU != null)
            {
                pi.THD = Iec62301Data.m_PowerSourceData.m_ThdU.GetMeasValue(m_ch, 0, 0);
                if (Double.IsNaN(pi.THD))
                {
                    string strData = Iec62301Data.m_PowerSourceData.m_ThdU.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, THD={1},THD_STR={2}", pi.ExamPasttime, pi.THD, strData));
                }
            }

            // PW管理にパワー情報を登録する為の処理。仕様修正する際は合わせて確認してください。
            m_PowerInfomationList.PowerInformationList.Add(pi);
            // Extra records made by the expansion loop copy only VOLTAGE and a shifted time; their
            // other fields stay at the defaults of a new record.
            DT_PowerInformation pic;
            for (int i = 1; i < iExpandDataNum_forDebug; i++)
            {
                pic = new DT_PowerInformation();
                pic.VOLTAGE = pi.VOLTAGE;
                // The offset step is the rate divided by the expansion count: rate 200 and count 4
                // give steps of 50 ms, so the extra records sit at +50, +100 and +150 ms after the
                // real one.
                pic.ExamPasttime = m_PastTimemSec + (int.Parse(m_MeasurementInformationList.SamplingRate) / iExpandDataNum_forDebug) * i;
                m_PowerInfomationList.PowerInformationList.Add(pic);
            }
            // The list-level time follows the real sample, not the last expanded record.
            m_PowerInfomationList.ExamPasttime = pi.ExamPasttime;

            #endregion

            //-----デバッグ用
            tDebugTime1 = DateTime.Now;
            this.m_strUpdateMeasDataProctime[1] = "定期収集：電源情報";
            // Elapsed time since the call began minus the pre-processing slot leaves the time
            // spent on the supply readings.
            m_UpdateMeasDataProctime[1] = new TimeSpan(tDebugTime1.Ticks - tDebugTime0.Ticks - this.m_UpdateMeasDataProctime[0].Ticks);
            #region 測定値取得

            // One load-side record per call; the entries the judgement methods evaluate come from
            // the list it is added to.
            DT_MeasurementInformation mi = new DT_MeasurementInformation();
            #region ExamPasttime
            mi.ExamPasttime = m_PastTimemSec;
            #endregion
            #region Power
            if (Iec62301Data.m_TestTargetData.m_Power != null)
            {
                // Active power; GetPowerAverage later averages this field over the valid period.
                mi.Power = (Iec62301Data.m_TestTargetData.m_Power.GetMeasValue(m_ch, 0, 0));
                if (Double.IsNaN(mi.Power))
                {
                    string strData = Iec62301Data.m_TestTargetData.m_Power.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, Power={1},Power_STR={2}", pi.ExamPasttime, mi.Power, strData));
                }
            }
            #endregion
            #region ApparentPower
            if (Iec62301Data.m_TestTargetData.m_VA != null)
            {
                mi.ApparentPower = (Iec62301Data.m_TestTargetData.m_VA.GetMeasValue(m_ch, 0, 0));
                if (Double.IsNaN(mi.ApparentPower))
                {
                    string strData = Iec62301Data.m_TestTargetData.m_VA.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, ApparentPower={1},ApparentPower_STR={2}", pi.ExamPasttime, mi.ApparentPower, strData));
                }
            }
            #endregion
            #region CF_I
            if (Iec62301Data.m_TestTargetData.m_CfI != null)
            {
                mi.CF_I = (Iec62301Data.m_TestTargetData.m_CfI.GetMeasValue(m_ch, 0, 0));
                if (Double.IsNaN(mi.CF_I))
                {
                    string strData = Iec62301Data.m_TestTargetData.m_CfI.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, CF_I={1},CF_I_STR={2}", pi.ExamPasttime, mi.CF_I, strData));
                }
            }
            #endregion
            #region PowerFactor
            if (Iec62301Data.m_TestTargetData.m_Pf != null)
            {
                mi.PowerFactor = Iec62301Data.m_TestTargetData.m_Pf.GetMeasValue(m_ch, 0, 0);
                if (Double.IsNaN(mi.PowerFactor))
                {
                    string strData = Iec62301Data.m_TestTargetData.m_Pf.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, PowerFactor={1},PowerFactor_STR={2}", pi.ExamPasttime, mi.PowerFactor, strData));
                }
            }
            #endregion
            #region Wh(IntegralPower)
            if (Iec62301Data.m_TestTargetData.m_Wh != null)
            {
                mi.Wh = (Iec62301Data.m_TestTargetData.m_Wh.GetMeasValue(m_ch, 0, 0));
                if (Double.IsNaN(mi.Wh))
                {
                    string strData = Iec62301Data.m_TestTargetData.m_Wh.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, Wh={1},Wh_STR={2}", pi.ExamPasttime, mi.Wh, strData));
                }
            }
            #endregion
            #region WhTime
            if (Iec62301Data.m_TestTargetData.m_IntegTime != null)
            {
                mi.WhTime = (Iec62301Data.m_TestTargetData.m_IntegTime.GetMeasValue(m_ch, 0, 0));
                if (Double.IsNaN(mi.WhTime))
                {
                    string strData = Iec62301Data.m_TestTargetData.m_IntegTime.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, WhTime={1},WhTime_STR={2}", pi.ExamPasttime, mi.WhTime, strData));
                }
            }
            #endregion
            #region MCR
            // The uncertainty block is optional; when it is missing, MCR, Uncertainty_Ue and
            // Permitted keep the record's defaults.
            if (Iec62301Data.m_UncertaintyData != null)
            {
                if (Iec62301Data.m_UncertaintyData.m_Mcr != null)
                {
                    // Read once into a double so NaN can be tested before the conversion to
                    // decimal below.
                    double dvalue = Iec62301Data.m_UncertaintyData.m_Mcr.GetMeasValue(m_ch, 0, 0);
                    if (Double.IsNaN(dvalue))
                    {
                        // Converting NaN to decimal throws an OverflowException, so a NaN reading
                        // is stored as 0 and only its text form is logged.
                        mi.MCR = 0;
                        //最終データとしてログ出力する場合はデバッグにとどめておいてください
                        string strData = Iec62301Data.m_UncertaintyData.m_Mcr.GetMeasValueString(m_ch, 0, 0, true);
                        WrapperWritetbl(string.Format("PastTime {0:f3}, MCR={1},MCR_STR={2}", pi.ExamPasttime, mi.MCR, strData));
                    }
                    else
                    {
                        // The reading is fetched a second time here rather than reusing dvalue;
                        // the value is then narrowed to decimal for the MCR field.
                        mi.MCR = (decimal)(double)Iec62301Data.m_UncertaintyData.m_Mcr.GetMeasValue(m_ch, 0, 0);
                    }
                }
                // Copied as supplied by the meter; IsMeasureInformationOutofRange later compares
                // Permitted against Uncertainty_Ue for each record in the valid period.
                mi.Uncertainty_Ue = Iec62301Data.m_UncertaintyData.Ue;
                mi.Permitted = Iec62301Data.m_UncertaintyData.Upermitted;
            }
            #endregion
            #region Irms
            if (Iec62301Data.m_TestTargetData.m_Irms != null)
            {
                mi.Irms = (Iec62301Data.m_TestTargetData.m_Irms.GetMeasValue(m_ch, 0, 0));
                if (Double.IsNaN(mi.Irms))
                {
                    string strData = Iec62301Data.m_TestTargetData.m_Irms.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, Irms={1},Irms_STR={2}", pi.ExamPasttime, mi.Irms, strData));
                }
            }
            #endregion
            #region Ipeak
            if (Iec62301Data.m_TestTargetData.m_Ipk != null)
            {
                mi.Ipeak = (Iec62301Data.m_TestTargetData.m_Ipk.GetMeasValue(m_ch, 0, 0));
                if (Double.IsNaN(mi.Ipeak))
                {
                    string strData = Iec62301Data.m_TestTargetData.m_Ipk.GetMeasValueString(m_ch, 0, 0, true);
                    WrapperWritetbl(string.Format("PastTime {0:f3}, Ipeak={1},Ipeak_STR={2}", pi.ExamPasttime, mi.Ipeak, strData));
                }
            }
            #endregion
            #region 有効測定期間の測定値関連

            // 累計平均値
            mi.CumulativeAve = 0;
            // 電力値の累計
            mi.PowerValueSum = 0;
            //  測定データ個数
            mi.MeasureDataNum = 0;


            #endregion

            // 測定データを各判定機能に引き渡したい場合は、測定値情報集合点に新規登録してください
            m_MeasurementInformationList.MeasurementInformationList.Add(mi);
            // Same expansion as for the supply list: extra records carry only Power and a shifted
            // time, and with iExpandDataNum_forDebug at 1 none are made.
            DT_MeasurementInformation mic;
            for (int i = 1; i < iExpandDataNum_forDebug; i++)
            {
                mic = new DT_MeasurementInformation();
                mic.Power = mi.Power;
                mic.ExamPasttime = m_PastTimemSec + (int.Parse(m_MeasurementInformationList.SamplingRate) / iExpandDataNum_forDebug) * i;
                m_MeasurementInformationList.MeasurementInformationList.Add(mic);
            }

            // Keeps the list's time equal to the real sample of this call.
            m_MeasurementInformationList.ExamPasttime = mi.ExamPasttime;

            #endregion






            //-----デバッグ用
            tDebugTime1 = DateTime.Now;
            this.m_strUpdateMeasDataProctime[2] = "定期収集：測定値情報";
            // Each slot subtracts all earlier slots from the time since entry, so this one holds
            // only the measurement-record stage.
            m_UpdateMeasDataProctime[2] = new TimeSpan(tDebugTime1.Ticks - tDebugTime0.Ticks - this.m_UpdateMeasDataProctime[0].Ticks - this.m_UpdateMeasDataProctime[1].Ticks);



            //-----デバッグ用
            tDebugTime1 = DateTime.Now;
            this.m_strUpdateMeasDataProctime[3] = "定期収集：試験情報";
            m_UpdateMeasDataProctime[3] = new TimeSpan(tDebugTime1.Ticks - tDebugTime0.Ticks - this.m_UpdateMeasDataProctime[0].Ticks - this.m_UpdateMeasDataProctime[1].Ticks - this.m_UpdateMeasDataProctime[2].Ticks);


            //-----デバッグ用
            tDebugTime1 = DateTime.Now;
            this.m_strUpdateMeasDataProctime[4] = "定期収集：ステータス更新通知(経過時間など)";
            m_UpdateMeasDataProctime[4] = new TimeSpan(tDebugTime1.Ticks - tDebugTime0.Ticks - this.m_UpdateMeasDataProctime[0].Ticks - this.m_UpdateMeasDataProctime[1].Ticks - this.m_UpdateMeasDataProctime[2].Ticks - this.m_UpdateMeasDataProctime[3].Ticks);



            //-----デバッグ用
            tDebugTime1 = DateTime.Now;
            this.m_strUpdateMeasDataProctime[5] = "定期収集：定期収集処理UpdateMeasData";
            // Slot 5 is the whole call from entry to here, without subtracting the stage slots.
            m_UpdateMeasDataProctime[5] = new TimeSpan(tDebugTime1.Ticks - tDebugTime0.Ticks);

        }

        /// <summary>
        /// 測定都データエラー処理
        /// </summary>
        /// <returns></returns>
        public Boolean IsMeasDataError(MeasDataForIEC62301 Iec62301Data)
        {

            // A null data object is treated as no error.
            if (Iec62301Data != null)
            {
                // 高調波同期不成立
                if ((Iec62301Data.m_MeasError & MeasureError.HARM_SYNC_ERROR) == MeasureError.HARM_SYNC_ERROR)
                {
                    // The checks run in a fixed priority and the first match returns true, so only
                    // one blocking bit is added per call even if the meter reports several; later
                    // calls can add further bits because the status only accumulates.
                    m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.HARM_SYNC_ERROR;
                    return true;
                }
                // 測定レンジ超過(P)
                if ((Iec62301Data.m_MeasError & MeasureError.RANGE_OVER_P) == MeasureError.RANGE_OVER_P)
                {
                    m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.RANGE_OVER_P;
                    return true;
                }
                // 波形同期エラー
                if ((Iec62301Data.m_MeasError & MeasureError.SYNC_ERROR) == MeasureError.SYNC_ERROR)
                {
                    m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.SYNC_ERROR;
                    return true;
                }
                // 測定レンジ超過(Irms)
                if ((Iec62301Data.m_MeasError & MeasureError.RANGE_OVER_I) == MeasureError.RANGE_OVER_I)
                {
                    m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.RANGE_OVER_I;
                    return true;
                }
                // 測定レンジ超過(Urms)
                if ((Iec62301Data.m_MeasError & MeasureError.RANGE_OVER_U) == MeasureError.RANGE_OVER_U)
                {
                    m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.RANGE_OVER_U;
                    return true;
                }
                // 波高値オーバー（電流）
                if ((Iec62301Data.m_MeasError & MeasureError.PEAK_OVER_I) == MeasureError.PEAK_OVER_I)
                {
                    m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.PEAK_OVER_I;
                    return true;
                }

                // 不確かさがエラー
                if ((Iec62301Data.m_MeasError & MeasureError.ERROR_DATA) == MeasureError.ERROR_DATA)
                {
                    // 二重に記録しないように単発で登録する
                    if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.ERROR_DATA) != ErrorInformation.ERROR_DATA)
                    {
                        // Built only when the ERROR_DATA bit is not yet set, so the uncertainty
                        // message is logged once per run even though the meter may report it on
                        // every sample.
                        String strMag = String.Empty;
                        // The resource format receives Ue first and the permitted value second
                        // from the uncertainty block.
                        strMag = String.Format(Resources.STR_LOG_UNCERTAINTY_ERROR, Iec62301Data.m_UncertaintyData.Ue, Iec62301Data.m_UncertaintyData.Upermitted);
                        AddPowerMeasurementLogString(LogOperation.MachineOperationType.OverLimit, strMag);


                        // Setting the bit is what suppresses the message on later samples until
                        // Initialize replaces m_ErrorInfo.
                        m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.ERROR_DATA;
                        // Copies the whole bit-field, not only this bit, so the examination copy
                        // also picks up any bits set earlier.
                        m_ErrorInfo_Examination.MeasurementErrorStatus = m_ErrorInfo.MeasurementErrorStatus;
                    }

                    // 不確かさがエラーは、測定停止にはしないのでreturnさせない
                    return false;
                }
            }
            // Reached with no blocking error, or with only the uncertainty error, which is
            // reported but does not stop the measurement.
            return false;
        }

        /// <summary>
        /// Turns the accumulated blocking error bits into log lines and stop information. Each set
        /// bit is handled in turn, and because each branch overwrites StopFactor, StopFactorValue
        /// and StopErrorContent, the last set bit in this order decides the stored reason: a status
        /// with both SYNC_ERROR and PEAK_OVER_I ends up with the peak-over message.
        /// </summary>
        public void MeasDataError_OutPutLogString()
        {

            // 高調波同期不成立
            if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.HARM_SYNC_ERROR) == ErrorInformation.HARM_SYNC_ERROR)
            {
                // An error line and a finish line are joined with a newline so the view receives
                // both in one AddLogString notification, and the same text goes to the table log.
                String strTmp = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_HARM_SYNC_ERROR, PastTime_Span) + Environment.NewLine;
                strTmp += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_ERRORFINISH_HARM_SYNC_ERROR, PastTime_Span);
                MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strTmp);

                // Routed to the general event, since AddLogString is none of the three kinds
                // ExecuteServiceNotify treats separately.
                ExecuteServiceNotify(ea);

                WrapperWritetbl(strTmp);

                // 安定度判定制御オブジェクトは、停止とともにクリアされるので、エラーメッセージは試験情報に直接登録する。
                MeasurementInformationList.StopFactor = "OTHER";
                // The reason is written straight into the live measurement list with the fixed
                // factor "OTHER" and a value of 0, so it survives the clearing of the judgement
                // objects that follows a stop.
                MeasurementInformationList.StopFactorValue = 0;
                // GetPDFReportSTATUSString puts the Error prefix from resources in front of the
                // same message used for the log line.
                MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString( LogOperation.MachineOperationType.Error ,Resources.STR_LOG_ERROR_HARM_SYNC_ERROR);

            }
            // 測定レンジ超過(P)
            if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.RANGE_OVER_P) == ErrorInformation.RANGE_OVER_P)
            {
                // This branch uses AddPowerMeasurementLogString twice, so the error and finish
                // lines reach the view as two separate notifications, each stamped with the
                // current elapsed time.
                AddPowerMeasurementLogString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_RANGE_OVER_P);

                AddPowerMeasurementLogString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_ERRORFINISH_RANGE_OVER_P);

                // 安定度判定制御オブジェクトは、停止とともにクリアされるので、エラーメッセージは試験情報に直接登録する。
                MeasurementInformationList.StopFactor = "OTHER";
                MeasurementInformationList.StopFactorValue = 0;
                MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_RANGE_OVER_P); ;
            }
            // 波形同期エラー
            if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.SYNC_ERROR) == ErrorInformation.SYNC_ERROR)
            {
                // Same pattern as the harmonic-sync branch: two logger lines joined and sent as
                // one notification, then written to the table log.
                String strTmp = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_SYNC_ERROR, PastTime_Span) + Environment.NewLine;
                strTmp += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_ERRORFINISH_SYNC_ERROR, PastTime_Span);
                MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strTmp);

                ExecuteServiceNotify(ea);

                WrapperWritetbl(strTmp);

                // 安定度判定制御オブジェクトは、停止とともにクリアされるので、エラーメッセージは試験情報に直接登録する。
                MeasurementInformationList.StopFactor = "OTHER";
                MeasurementInformationList.StopFactorValue = 0;
                MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_SYNC_ERROR) ;

            }
            // 測定レンジ超過(Irms)
            if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.RANGE_OVER_I) == ErrorInformation.RANGE_OVER_I)
            {
                // Current range overflow: same error-plus-finish message pair, and the stop reason
                // is again recorded as "OTHER".
                String strTmp = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_RANGE_OVER_I, PastTime_Span) + Environment.NewLine;
                strTmp += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_ERRORFINISH_RANGE_OVER_I, PastTime_Span);
                MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strTmp);

                ExecuteServiceNotify(ea);

                WrapperWritetbl(strTmp);

                // 安定度判定制御オブジェクトは、停止とともにクリアされるので、エラーメッセージは試験情報に直接登録する。
                MeasurementInformationList.StopFactor = "OTHER";
                MeasurementInformationList.StopFactorValue = 0;
                MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_RANGE_OVER_I);

            }
            // 測定レンジ超過(Urms)
            if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.RANGE_OVER_U) == ErrorInformation.RANGE_OVER_U)
            {
                // Voltage range overflow follows the same steps with its own resource texts.
                String strTmp = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_RANGE_OVER_U, PastTime_Span) + Environment.NewLine;
                strTmp += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_ERRORFINISH_RANGE_OVER_U, PastTime_Span);
                MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strTmp);

                ExecuteServiceNotify(ea);

                WrapperWritetbl(strTmp);

                // 安定度判定制御オブジェクトは、停止とともにクリアされるので、エラーメッセージは試験情報に直接登録する。
                MeasurementInformationList.StopFactor = "OTHER";
                MeasurementInformationList.StopFactorValue = 0;
                MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_RANGE_OVER_U);

            }
            // 波高値オーバー（電流）
            if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.PEAK_OVER_I) == ErrorInformation.PEAK_OVER_I)
            {
                // Current peak overflow follows the same steps with its own resource texts.
                String strTmp = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_PEAK_OVER_I, PastTime_Span) + Environment.NewLine;
                strTmp += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_ERRORFINISH_PEAK_OVER_I, PastTime_Span);
                MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strTmp);

                ExecuteServiceNotify(ea);

                WrapperWritetbl(strTmp);

                // 安定度判定制御オブジェクトは、停止とともにクリアされるので、エラーメッセージは試験情報に直接登録する。
                MeasurementInformationList.StopFactor = "OTHER";
                MeasurementInformationList.StopFactorValue = 0;
                MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_PEAK_OVER_I);

            }
            // 波高値オーバー（電圧）
            if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.PEAK_OVER_U) == ErrorInformation.PEAK_OVER_U)
            {
                // Voltage peak overflow is handled here in the same way.
                String strTmp = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_PEAK_OVER_U, PastTime_Span) + Environment.NewLine;
                strTmp += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_ERRORFINISH_PEAK_OVER_U, PastTime_Span);
                MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strTmp);

                ExecuteServiceNotify(ea);

                WrapperWritetbl(strTmp);

                // 安定度判定制御オブジェクトは、停止とともにクリアされるので、エラーメッセージは試験情報に直接登録する。
                MeasurementInformationList.StopFactor = "OTHER";
                MeasurementInformationList.StopFactorValue = 0;
                MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString(LogOperation.MachineOperationType.Error, Resources.STR_LOG_ERROR_PEAK_OVER_U);

            }

        }

        /// <summary>
        /// 上下限値確認処理
        /// </summary>
        /// <param name="Iec62301Data"></param>
        public void CheckUpperLower(MeasDataForIEC62301 Iec62301Data)
        {
            // A null data object skips all checks and leaves the examination copy of the error
            // bits untouched.
            if (Iec62301Data != null)
            {
                // Channel 0 is read here for all four supply items.
                int lCh = 0;

                // 電圧設定
                CMeasItem Voltage = Iec62301Data.m_PowerSourceData.m_Voltage;
                if (Voltage != null)
                {
                    #region 上限値確認
                    // The reading is named as an upper value but is used for both the upper and
                    // the lower comparison below.
                    double lItemValueElectUpper = (double)Voltage.GetMeasValue(lCh, 0, 0);
                    // Rated voltage plus the relative upper limit: with VOLT 230 and the default
                    // 0.01 this is 232.3 V, so a reading of 233.0 V is over the limit.
                    double lElectUpper = (double)m_ConditionSetting.Cond.VOLT + (m_PowerInfomationList.VOLTAGE_UPPER * ((double)m_ConditionSetting.Cond.VOLT));
                    // 上限値を超えているか
                    if (lItemValueElectUpper > lElectUpper)
                    {

                        // The bit test keeps the message to once per run; after the first
                        // violation, further samples over the limit add no more log lines.
                        if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.VOLTAGE_OVER_UPPER) != ErrorInformation.VOLTAGE_OVER_UPPER)
                        {
                            String strTmp = string.Empty;
                            strTmp = string.Format("{0}:({1:f2}V > {2:f2}V)", Resources.STR_LOG_OVERLIMIT_VOLT, lItemValueElectUpper, lElectUpper);
                            AddPowerMeasurementLogString(LogOperation.MachineOperationType.OverLimit, strTmp);
                            // The bit is set after the log line so the next sample sees it and
                            // skips logging.
                            m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.VOLTAGE_OVER_UPPER;
                        }
                    }
                    #endregion

                    #region 下限値確認
                    // VOLTAGE_LOWER is negative by default, so the addition lowers the bound: 230
                    // + (−0.01 × 230) = 227.7 V. A NaN reading compares false both ways and sets
                    // no bit.
                    double lElectLower = (double)m_ConditionSetting.Cond.VOLT + (m_PowerInfomationList.VOLTAGE_LOWER * (double)m_ConditionSetting.Cond.VOLT);
                    // 下限値を下回っているか
                    if (lItemValueElectUpper < lElectLower)
                    {
                        if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.VOLTAGE_OVER_LOWER) != ErrorInformation.VOLTAGE_OVER_LOWER)
                        {
                            String strTmp = string.Empty;
                            strTmp = string.Format("{0}:({1:f2}V < {2:f2}V)", Resources.STR_LOG_UNDERLIMIT_VOLT, lItemValueElectUpper, lElectLower);
                            AddPowerMeasurementLogString(LogOperation.MachineOperationType.UnderLimit, strTmp);
                            m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.VOLTAGE_OVER_LOWER;
                        }
                    }
                    #endregion
                }
                // 周波数
                CMeasItem FreqU = Iec62301Data.m_PowerSourceData.m_FreqU;
                if (FreqU != null)
                {
                    #region 上限値確認
                    // Upper bound is (1 + 0.01) × FREQ: with 60 Hz rated, 60.6 Hz.
                    double lElectUpper = ((1.0 + m_PowerInfomationList.FREQUENCY_UPPER) * (double)m_ConditionSetting.Cond.FREQ);
                    double lItemValue = (double)FreqU.GetMeasValue(lCh, 0, 0);
                    // 上限値を超えているか
                    if (lItemValue > lElectUpper)
                    {

                        if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.FREQUENCY_OVER_UPPER) != ErrorInformation.FREQUENCY_OVER_UPPER)
                        {
                            String strTmp = string.Empty;
                            strTmp = string.Format("{0}:({1}Hz > {2}Hz)", Resources.STR_LOG_OVERLIMIT_FREQ, lItemValue, lElectUpper);
                            AddPowerMeasurementLogString(LogOperation.MachineOperationType.OverLimit, strTmp);
                            m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.FREQUENCY_OVER_UPPER;
                        }
                    }
                    #endregion

                    #region 下限値確認
                    // Lower bound uses subtraction, so FREQUENCY_LOWER must be stored as a
                    // positive fraction: (1 − 0.01) × 60 = 59.4 Hz.
                    double lElectLower = ((1.0 - m_PowerInfomationList.FREQUENCY_LOWER) * (double)m_ConditionSetting.Cond.FREQ);
                    // 下限値を下回っているか
                    if (lItemValue < lElectLower)
                    {

                        if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.FREQUENCY_OVER_LOWER) != ErrorInformation.FREQUENCY_OVER_LOWER)
                        {
                            String strTmp = string.Empty;
                            strTmp = string.Format("{0}:({1}Hz < {2}Hz)", Resources.STR_LOG_UNDERLIMIT_FREQ, lItemValue, lElectLower);
                            AddPowerMeasurementLogString(LogOperation.MachineOperationType.UnderLimit, strTmp);
                            m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.FREQUENCY_OVER_LOWER;
                        }
                    }
                    #endregion
                }
                // 波高率
                CMeasItem CfU = Iec62301Data.m_PowerSourceData.m_CfU;
                if (CfU != null)
                {
                    #region 上限値確認
                    // Crest factor limits are absolute values, not relative to a rated value, so
                    // the rated conditions play no part here.
                    double lRitUpper = m_PowerInfomationList.CF_UPPER;
                    double lRitLower = m_PowerInfomationList.CF_LOWER;
                    // A reading of 1.50 exceeds the default 1.49 and sets CF_OVER_UPPER; 1.30 is
                    // below 1.34 and sets CF_OVER_LOWER.
                    double lItemValue = (double)CfU.GetMeasValue(lCh, 0, 0);

                    // 上限値を超えているか
                    if (lItemValue > lRitUpper)
                    {

                        // Each of the eight limit bits has its own once-only guard, so an upper
                        // and a lower violation of the same item can both be logged during one
                        // run.
                        if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.CF_OVER_UPPER) != ErrorInformation.CF_OVER_UPPER)
                        {
                            String strTmp = string.Empty;
                            strTmp = string.Format("{0}:({1:f2} > {2:f2})", Resources.STR_LOG_OVERLIMIT_CFU, lItemValue, lRitUpper);
                            AddPowerMeasurementLogString(LogOperation.MachineOperationType.OverLimit, strTmp);
                            m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.CF_OVER_UPPER;
                        }
                    }
                    #endregion

                    #region 下限値確認

                    // 下限値を下回っているか
                    if (lItemValue < lRitLower)
                    {
                        if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.CF_OVER_LOWER) != ErrorInformation.CF_OVER_LOWER)
                        {
                            String strTmp = string.Empty;
                            strTmp = string.Format("{0}:({1:f2} < {2:f2})", Resources.STR_LOG_UNDERLIMIT_CFU, lItemValue, lRitLower);
                            AddPowerMeasurementLogString(LogOperation.MachineOperationType.UnderLimit, strTmp);
                            m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.CF_OVER_LOWER;
                        }
                    }
                    #endregion
                }
                // 高調波ひずみ率
                CMeasItem ThdU = Iec62301Data.m_PowerSourceData.m_ThdU;
                if (ThdU != null)
                {
                    #region 上限値確認
                    // The reading is compared as a percent, so the stored fractions are scaled:
                    // 0.02 becomes 2.0, and a reading of 2.5 is over the limit.
                    double lThdUpper = m_PowerInfomationList.THD_UPPER * 100.0;//値がOKかどうか、％にする必要があるね
                    double lThdLower = m_PowerInfomationList.THD_LOWER * 100.0;//値がOKかどうか、％にする必要があるね

                    double lItemValue = (double)ThdU.GetMeasValue(lCh, 0, 0);


                    // 上限値を超えているか
                    if (lItemValue > lThdUpper)
                    {

                        if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.THD_OVER_UPPER) != ErrorInformation.THD_OVER_UPPER)
                        {

                            String strTmp = string.Empty;
                            strTmp = string.Format("{0}:({1:f2}% > {2:f2}%)", Resources.STR_LOG_OVERLIMIT_THD, lItemValue, lThdUpper);
                            AddPowerMeasurementLogString(LogOperation.MachineOperationType.OverLimit, strTmp);
                            m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.THD_OVER_UPPER;
                        }
                    }
                    #endregion

                    #region 下限値確認
                    // 下限値を下回っているか
                    if (lItemValue < lThdLower)
                    {

                        if ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.THD_OVER_LOWER) != ErrorInformation.THD_OVER_LOWER)
                        {
                            String strTmp = string.Empty;
                            strTmp = string.Format("{0}:({1:f2}% < {2:f2}%)", Resources.STR_LOG_UNDERLIMIT_THD, lItemValue, lThdLower);
                            AddPowerMeasurementLogString(LogOperation.MachineOperationType.UnderLimit, strTmp);
                            m_ErrorInfo.MeasurementErrorStatus |= ErrorInformation.THD_OVER_LOWER;
                        }
                    }
                    #endregion
                }

                // The examination copy is refreshed on every call that has data, carrying every
                // bit collected so far, including measurement faults from IsMeasDataError.
                m_ErrorInfo_Examination.MeasurementErrorStatus = m_ErrorInfo.MeasurementErrorStatus;

            }
        }

        #endregion

        /// <summary>
        /// 試験終了判定
        /// </summary>
        /// <returns>終了する場合はTrue</returns>
        internal Boolean IsEndJudgement()
        {

            // 測定時間法の場合
            if (m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                // 最大測定時間を超えていないか
                if (m_PastTimemSec > m_ConditionSetting.Cond.MEASURE_MAXTIME * 1000 ||
                        m_PastTimemSec > m_ConditionSetting.Cond.CYCLETIME * 10 * 1000) 
                {
                    // In fixed-time mode the run ends after MEASURE_MAXTIME seconds or ten times
                    // CYCLETIME seconds, whichever comes first: with 900 and 60, after 600,000 ms.
                    return true;
                }
             }
            else
            {
                // タイムアウト判定が必要である
                // 判定が有効な方法を確認しておいて超える場合はOKを返す
                if (m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled)
                {
                    // The judgement object is fetched and initialised with this service before
                    // asking whether its judgement time has come; any enabled method reaching its
                    // time ends the check with true.
                    m_judge_LR = Judgement_LR.GetInstance();
                    m_judge_LR.Initialize(this);
                    if (m_judge_LR.IsJudgementTime(m_PastTimemSec) == true) 
                    {
                        return true;
                    }
                }
                if (m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled)
                {
                    m_judge_CA = Judgement_CA.GetInstance();
                    m_judge_CA.Initialize(this);
                    if (m_judge_CA.IsJudgementTime(m_PastTimemSec) == true)
                    {
                        return true;
                    }
                }
                if (m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled)
                {
                    // SP1 is queried without being fetched or initialised here, so m_judge_SP1
                    // must already have been set by an earlier call such as GetSetWormupTime,
                    // GetTotalTime_Max or EndJudgement.
                    if (m_judge_SP1.IsJudgementTime(m_PastTimemSec) == true)
                    {
                        return true;
                    }
                }
                if (m_ConditionSetting.Cond.AverageReading4_SP2_Enabled)
                {
                    m_judge_SP2 = Judgement_SP2.GetInstance();
                    m_judge_SP2.Initialize(this);
                    if (m_judge_SP2.IsJudgementTime(m_PastTimemSec) == true)
                    {
                        return true;
                    }
                }
                if (m_ConditionSetting.Cond.AverageReading5_SAE_Enabled)
                {
                    m_judge_SAE = Judgement_SAE.GetInstance();
                    m_judge_SAE.Initialize(this);
                    if (m_judge_SAE.IsJudgementTime(m_PastTimemSec) == true)
                    {
                        return true;
                    }
                }

                // 最大測定時間を超えたか
                if (m_PastTimemSec > m_ConditionSetting.Cond.MEASURE_MAXTIME * 1000)
                {
                    // The time limit applies in every judgement mode, even when no method has
                    // reached its judgement time: 3600 s ends the check after 3,600,000 ms.
                    return true;
                }
            }

            // False means no enabled method is due and the limits have not been reached.
            return false;
        }

        /// <summary>
        /// 試験終了判定処理
        /// </summary>
        /// <returns></returns>
        public Boolean EndJudgement()
        {
            // Collects the not-yet-stable messages of every method evaluated in this call; an OK
            // result resets it, and at the end of the checks it is written as one StabilityNG log
            // line.
            String strTmp = string.Empty;
            String strLogFooter1 = string.Empty;

            // 測定時間法の場合
            if (m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                // The status is compared as display text against the resource string; switching to
                // MEASURE on the first call makes the fixed-time mode skip warm-up entirely.
                if (m_ExamInformation.STS_MEAS != Resources.IDS_STS_MEASUREMENT_MEASURE)
                {
                    // Change_STS_MEASUREMENT also raises a view notification, so this happens only
                    // once because the text check above fails afterwards.
                    Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASURE);
                }

                // 最大測定時間を超えていないか
                // または、MEASURE_MAXTIME <  CYCLETIME の場合は CYCLETIME でも、サンプリングを終了する
                if (m_PastTimemSec > m_ConditionSetting.Cond.MEASURE_MAXTIME * 1000 ||
                        m_PastTimemSec > m_ConditionSetting.Cond.CYCLETIME * 10 * 1000)
                {
                    // 試験情報のセットのみ行う
                    m_MeasurementInformationList.StopFactor = "PERIOD";
                    // Fixed-time runs store "PERIOD" with a value of 0, which GetCalcTime later
                    // maps to a window from 0 to MEASURE_MAXTIME.
                    m_MeasurementInformationList.StopFactorValue = 0;
                    m_MeasurementInformationList.StopErrorContent = "";

                    string strTMP = string.Empty;
                    // Picks the message for the limit that was reached first: MEASURE_MAXTIME 900
                    // against ten cycles of 60 (600) selects the cycle-time text, and
                    // MEASURE_MAXTIME 300 against 600 selects the maximum-time text.
                    if (m_ConditionSetting.Cond.MEASURE_MAXTIME >= m_ConditionSetting.Cond.CYCLETIME * 10)
                    {
                        m_MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_TIMELIMITFINISH_MANUAL_CYCLETIME);
                        strTMP = Resources.STR_LOG_TIMELIMITFINISH_MANUAL_CYCLETIME; ;
                    }
                    else 
                    {
                        m_MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_TIMELIMITFINISH_MANUAL_MEASURE_MAXTIME);
                        strTMP = Resources.STR_LOG_TIMELIMITFINISH_MANUAL_MEASURE_MAXTIME;
                    }
                    //ログメッセージセット
                    AddPowerMeasurementLogString(LogOperation.MachineOperationType.Finish, strTMP);
                    // NORMALEND marks the fixed-time finish, which
                    // GetInformation_aftermeasurement_All routes to the Other path.
                    Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.NORMALEND);

                    return true;
                }

                // In fixed-time mode the judgement methods are never consulted, even if their
                // enable flags are set.
                return false;
            }

            // 各試験判定方法毎の条件確認
            if (m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled)
            {
                #region 判定方法ごとの試験判定処理

                // Methods are evaluated in the order LR, CA, SP1, SP2, SAE; the first one that
                // judges the run stable returns true, so later methods are not evaluated in that
                // call.
                m_judge_LR = Judgement_LR.GetInstance();
                m_judge_LR.Initialize(this);

                // 測定経過時間がウォーミングアップ時間内だった場合、測定中ステータスに変更する
                if (m_judge_LR.IsPastWarmUpTime() == true && m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASURE &&
                    m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS )
                {
                    // Moves the status out of warm-up once the method reports its warm-up has
                    // passed, unless a measuring status is already set, so the notification is not
                    // repeated each sample.
                    Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASURE);
                }

                // Judgement only runs at the method's own check points; between them this block
                // does nothing besides the warm-up status switch above.
                if (m_judge_LR.IsJudgementTime(m_PastTimemSec) == true)
                {
                    // Tells GetStableCheckData to copy this method's condition into the display
                    // data; that method clears the flag again.
                    m_judge_LR.IsStableCheckDataUpdate = true;

                    // 安定度判定通知（LRを使用）
                    {
                        // The return value is not used; the call is made before re-initialising,
                        // and the judgement object's state after it decides the next check point.
                        m_judge_LR.GetNextCheckTime_mSec();

                        // Initialised a second time after GetNextCheckTime_mSec so ChkMain works
                        // on the current lists of this service.
                        m_judge_LR.Initialize(this);
                        // 結果取得
                        if (m_judge_LR.ChkMain())
                        {
                            // The factor, its value and the judgement condition are stored for the
                            // report; LR uses single values, so the MIN/MAX fields are zeroed.
                            m_MeasurementInformationList.StopFactor = "LR";
                            m_MeasurementInformationList.StopFactorValue = m_judge_LR.dJudgementValue;
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_LR.dJudgementCondition;
                            m_MeasurementInformationList.StopFactorValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorValue_MAX = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = 0;
                            m_MeasurementInformationList.StopErrorContent = "";

                            strTmp = string.Empty;
                            // The log line carries the method name, the computed value and the
                            // condition value in that order.
                            strTmp = string.Format(Resources.STR_LOG_STABLEOK_LR, "LR", m_judge_LR.dJudgementValue, m_judge_LR.dJudgementCondition);
                            // StabilityOK and Finish lines are joined with a newline and sent in
                            // one notification, then written to the table log with a timestamp.
                            strLogFooter1 = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.StabilityOK, strTmp, PastTime_Span) + Environment.NewLine;
                            strTmp = string.Format(Resources.STR_LOG_STABLEOKFINISH_LR, "LR");
                            strLogFooter1 += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, strTmp, PastTime_Span);
                            MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strLogFooter1);
                            // AddLogString is sent to the general event, asynchronously.
                            ExecuteServiceNotify(ea);
                            WrapperWritetbl(strLogFooter1);
                            // Registers the data point on the judgement object before the status
                            // change, so a following GetStableCheckData can show it.
                            m_judge_LR.RegistStableCheckOneData();
                            // Slope and intercept of the LR fit go into the trend graph data,
                            // which must exist by now.
                            m_TrendGraphData.dSlope = m_judge_LR.dSlope;
                            m_TrendGraphData.dIntercept = m_judge_LR.dIntercept;

                            // NORMALENDOK later selects
                            // GetInformataion_aftermeasurement_NormalEndOK, which builds the
                            // report over the window that GetCalcTime takes from the LR object.
                            Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.NORMALENDOK);

                            return true;
                        }
                        else 
                        {
                            // 停止後ログ表示用
                            m_MeasurementInformationList.StopFactor = "LR";
                            // The same stop data are kept on a not-yet-stable result, so if the
                            // run is stopped later the last LR values are what the report shows.
                            m_MeasurementInformationList.StopFactorValue = m_judge_LR.dJudgementValue;
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_LR.dJudgementCondition;
                            m_MeasurementInformationList.StopFactorValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorValue_MAX = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = 0;
                            m_MeasurementInformationList.StopErrorContent = "";

                            // 判定待ち・・
                            strTmp += String.Format(Resources.STR_LOG_STABLENG_LR + " ", "LR", m_judge_LR.dJudgementValue, m_judge_LR.dJudgementCondition);

                            // Even without stability the point is registered and the trend graph
                            // updated, so the display follows every judgement.
                            m_judge_LR.RegistStableCheckOneData();
                            m_TrendGraphData.dSlope = m_judge_LR.dSlope;
                            m_TrendGraphData.dIntercept = m_judge_LR.dIntercept;
                        }
                        // Reached only after a not-yet-stable result, because a stable one has
                        // already returned; it marks that judging has started.
                        Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS);
                    }
                }
                #endregion
            }

            if (m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled)
            {
                #region 判定方法ごとの試験判定処理

                // CA mirrors the LR steps; its results are a band of cumulative averages compared
                // with upper and lower power-average limits instead of a single value.
                m_judge_CA = Judgement_CA.GetInstance();
                m_judge_CA.Initialize(this);

                // 測定経過時間がウォーミングアップ時間内だった場合、測定中ステータスに変更する
                if (m_judge_CA.IsPastWarmUpTime() == true && m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASURE &&
                    m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS)
                {
                    Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASURE);
                }

                if (m_judge_CA.IsJudgementTime(m_PastTimemSec) == true)
                {
                    m_judge_CA.IsStableCheckDataUpdate = true;

                    // 安定度判定通知（CAを使用）
                    {
                        m_judge_CA.GetNextCheckTime_mSec();

                        m_judge_CA.Initialize(this);
                        // 結果取得
                        if (m_judge_CA.ChkMain())
                        {
                            m_MeasurementInformationList.StopFactor = "CA";
                            // For CA the judge value holds the power average, and MIN/MAX hold the
                            // observed cumulative-average band and the allowed limits;
                            // StopFactorValue is left as it was.
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_CA.dPowerAverage;
                            m_MeasurementInformationList.StopFactorValue_MIN = m_judge_CA.dcumulativeave_MIN;
                            m_MeasurementInformationList.StopFactorValue_MAX = m_judge_CA.dcumulativeave_MAX;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = m_judge_CA.dPowerAverage_LowerLimit;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = m_judge_CA.dPowerAverage_UpperLimit;
                            m_MeasurementInformationList.StopErrorContent = "";
                            strTmp = string.Empty;
                            // The format receives the observed minimum and maximum of the
                            // cumulative average, then the lower and upper limits.
                            strTmp = string.Format(Resources.STR_LOG_STABLEOK_CA, "CA", m_judge_CA.dcumulativeave_MIN, m_judge_CA.dcumulativeave_MAX, m_judge_CA.dPowerAverage_LowerLimit, m_judge_CA.dPowerAverage_UpperLimit);
                            strLogFooter1 = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.StabilityOK, strTmp, PastTime_Span) + Environment.NewLine;
                            strTmp = string.Format(Resources.STR_LOG_STABLEOKFINISH_CA, "CA");
                            strLogFooter1 += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, strTmp, PastTime_Span);
                            MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strLogFooter1);
                            ExecuteServiceNotify(ea);
                            WrapperWritetbl(strLogFooter1);
                            m_judge_CA.RegistStableCheckOneData();
                            // The four CA band values are copied to the trend graph so the view
                            // can draw the limits and the observed range.
                            m_TrendGraphData.dPowerAverage_UpperLimit = m_judge_CA.dPowerAverage_UpperLimit;
                            m_TrendGraphData.dPowerAverage_LowerLimit = m_judge_CA.dPowerAverage_LowerLimit;
                            m_TrendGraphData.dcumulativeave_MAX = m_judge_CA.dcumulativeave_MAX;
                            m_TrendGraphData.dcumulativeave_MIN = m_judge_CA.dcumulativeave_MIN;


                            Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.NORMALENDOK);

                            return true;
                        }
                        else 
                        {
                            // 停止後ログ表示用

                            m_MeasurementInformationList.StopFactor = "CA";
                            // On a not-yet-stable CA result the same fields are kept up to date so
                            // a later stop shows the latest band.
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_CA.dPowerAverage;
                            m_MeasurementInformationList.StopFactorValue_MIN = m_judge_CA.dcumulativeave_MIN;
                            m_MeasurementInformationList.StopFactorValue_MAX = m_judge_CA.dcumulativeave_MAX;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = m_judge_CA.dPowerAverage_LowerLimit;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = m_judge_CA.dPowerAverage_UpperLimit;
                            m_MeasurementInformationList.StopErrorContent = "";

                            // 判定待ち・・
                            strTmp += String.Format(Resources.STR_LOG_STABLENG_CA + " ", "CA", m_judge_CA.dcumulativeave_MIN, m_judge_CA.dcumulativeave_MAX, m_judge_CA.dPowerAverage_LowerLimit, m_judge_CA.dPowerAverage_UpperLimit);

                            m_judge_CA.RegistStableCheckOneData();
                            m_TrendGraphData.dPowerAverage_UpperLimit = m_judge_CA.dPowerAverage_UpperLimit;
                            m_TrendGraphData.dPowerAverage_LowerLimit = m_judge_CA.dPowerAverage_LowerLimit;
                            m_TrendGraphData.dcumulativeave_MAX = m_judge_CA.dcumulativeave_MAX;
                            m_TrendGraphData.dcumulativeave_MIN = m_judge_CA.dcumulativeave_MIN;
                        }
                        // Status becomes MEASUREPROGRESS after an unstable CA judgement, as for
                        // LR.
                        Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS);
                    }
                }
                #endregion
            }

            if (m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled)
            {
                #region 判定方法ごとの試験判定処理

                // SP1 follows the LR steps with single judgement and condition values; it does not
                // update the trend graph.
                m_judge_SP1 = Judgement_SP1.GetInstance();
                m_judge_SP1.Initialize(this);

                // 測定経過時間がウォーミングアップ時間内だった場合、測定中ステータスに変更する
                if (m_judge_SP1.IsPastWarmUpTime() == true && m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASURE &&
                    m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS)
                {
                    Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASURE);
                }

                // Judgement for SP1 runs only at its own check points, as for the other methods.
                if (m_judge_SP1.IsJudgementTime(m_PastTimemSec) == true)
                {
                    m_judge_SP1.IsStableCheckDataUpdate = true;

                    // 安定度判定通知（SP1を使用）
                    {
                        m_judge_SP1.GetNextCheckTime_mSec();

                        m_judge_SP1.Initialize(this);
                        // 結果取得
                        if (m_judge_SP1.ChkMain())
                        {
                            m_MeasurementInformationList.StopFactor = "SP1";
                            m_MeasurementInformationList.StopFactorValue = m_judge_SP1.dJudgementValue;
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_SP1.dJudgementCondition;
                            m_MeasurementInformationList.StopFactorValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorValue_MAX = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = 0;
                            m_MeasurementInformationList.StopErrorContent = "";
                            strTmp = string.Empty;
                            strTmp = string.Format(Resources.STR_LOG_STABLEOK_SP1, "SP1", m_judge_SP1.dJudgementValue, m_judge_SP1.dJudgementCondition);
                            strLogFooter1 = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.StabilityOK, strTmp, PastTime_Span) + Environment.NewLine;
                            strTmp = string.Format(Resources.STR_LOG_STABLEOKFINISH_SP1, "SP1");
                            strLogFooter1 += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, strTmp, PastTime_Span);
                            MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strLogFooter1);
                            ExecuteServiceNotify(ea);
                            WrapperWritetbl(strLogFooter1);
                            // Registered before the status change so the stability display can
                            // pick up the final SP1 point.
                            m_judge_SP1.RegistStableCheckOneData();

                            Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.NORMALENDOK);

                            return true;
                        }
                        else 
                        {
                            // 停止後ログ表示用
                            m_MeasurementInformationList.StopFactor = "SP1";
                            m_MeasurementInformationList.StopFactorValue = m_judge_SP1.dJudgementValue;
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_SP1.dJudgementCondition;
                            m_MeasurementInformationList.StopFactorValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorValue_MAX = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = 0;
                            m_MeasurementInformationList.StopErrorContent = "";
                            // 判定待ち・・
                            strTmp += String.Format(Resources.STR_LOG_STABLENG_SP1 + " ", "SP1", m_judge_SP1.dJudgementValue, m_judge_SP1.dJudgementCondition);

                            m_judge_SP1.RegistStableCheckOneData();
                        }
                        Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS);
                    }
                }
                #endregion
            }

            // SP2 follows the same steps as SP1, with its own resource texts and check points.
            if (m_ConditionSetting.Cond.AverageReading4_SP2_Enabled)
            {
                #region 判定方法ごとの試験判定処理

                m_judge_SP2 = Judgement_SP2.GetInstance();
                m_judge_SP2.Initialize(this);

                // 測定経過時間がウォーミングアップ時間内だった場合、測定中ステータスに変更する
                if (m_judge_SP2.IsPastWarmUpTime() == true && m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASURE &&
                    m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS)
                {
                    Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASURE);
                }

                // SP2 judgement runs only at its own check points, as for the other methods.
                if (m_judge_SP2.IsJudgementTime(m_PastTimemSec) == true)
                {
                    m_judge_SP2.IsStableCheckDataUpdate = true;

                    // 安定度判定通知（SP2を使用）
                    {
                        m_judge_SP2.GetNextCheckTime_mSec();

                        m_judge_SP2.Initialize(this);
                        // 結果取得
                        if (m_judge_SP2.ChkMain())
                        {
                            m_MeasurementInformationList.StopFactor = "SP2";
                            m_MeasurementInformationList.StopFactorValue = m_judge_SP2.dJudgementValue;
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_SP2.dJudgementCondition;
                            m_MeasurementInformationList.StopFactorValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorValue_MAX = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = 0;
                            m_MeasurementInformationList.StopErrorContent = "";
                            strTmp = string.Empty;
                            strTmp = string.Format(Resources.STR_LOG_STABLEOK_SP2, "SP2", m_judge_SP2.dJudgementValue, m_judge_SP2.dJudgementCondition);
                            strLogFooter1 = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.StabilityOK, strTmp, PastTime_Span) + Environment.NewLine;
                            strTmp = string.Format(Resources.STR_LOG_STABLEOKFINISH_SP2, "SP2");
                            strLogFooter1 += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, strTmp, PastTime_Span);
                            MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strLogFooter1);
                            ExecuteServiceNotify(ea);
                            WrapperWritetbl(strLogFooter1);
                            m_judge_SP2.RegistStableCheckOneData();

                            Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.NORMALENDOK);

                            return true;
                        }
                        else 
                        {
                            // 停止後ログ表示用
                            m_MeasurementInformationList.StopFactor = "SP2";
                            m_MeasurementInformationList.StopFactorValue = m_judge_SP2.dJudgementValue;
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_SP2.dJudgementCondition;
                            m_MeasurementInformationList.StopFactorValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorValue_MAX = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = 0;
                            m_MeasurementInformationList.StopErrorContent = "";

                            // 判定待ち・・
                            strTmp += String.Format(Resources.STR_LOG_STABLENG_SP2 + " ", "SP2", m_judge_SP2.dJudgementValue, m_judge_SP2.dJudgementCondition);

                            m_judge_SP2.RegistStableCheckOneData();
                        }
                        Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS);
                    }
                }
                #endregion
            }

            // SAE follows the same steps as SP1, with its own resource texts and check points.
            if (m_ConditionSetting.Cond.AverageReading5_SAE_Enabled)
            {
                #region 判定方法ごとの試験判定処理

                m_judge_SAE = Judgement_SAE.GetInstance();
                m_judge_SAE.Initialize(this);

                // 測定経過時間がウォーミングアップ時間内だった場合、測定中ステータスに変更する
                if (m_judge_SAE.IsPastWarmUpTime() == true && m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASURE &&
                    m_ExamInformation.STS_MEAS_enum != (int)EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS)
                {
                    Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASURE);
                }

                // SAE judgement runs only at its own check points, as for the other methods.
                if (m_judge_SAE.IsJudgementTime(m_PastTimemSec) == true)
                {
                    m_judge_SAE.IsStableCheckDataUpdate = true;

                    // 安定度判定通知（SAEを使用）
                    {
                        m_judge_SAE.GetNextCheckTime_mSec();

                        m_judge_SAE.Initialize(this);
                        // 結果取得
                        if (m_judge_SAE.ChkMain())
                        {
                            m_MeasurementInformationList.StopFactor = "SAE";
                            m_MeasurementInformationList.StopFactorValue = m_judge_SAE.dJudgementValue;
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_SAE.dJudgementCondition;
                            m_MeasurementInformationList.StopFactorValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorValue_MAX = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = 0;
                            m_MeasurementInformationList.StopErrorContent = "";
                            strTmp = string.Empty;
                            strTmp = string.Format(Resources.STR_LOG_STABLEOK_SAE, "SAE", m_judge_SAE.dJudgementValue, m_judge_SAE.dJudgementCondition);
                            strLogFooter1 = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.StabilityOK, strTmp, PastTime_Span) + Environment.NewLine;
                            strTmp = string.Format(Resources.STR_LOG_STABLEOKFINISH_SAE, "SAE");
                            strLogFooter1 += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, strTmp, PastTime_Span);
                            MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strLogFooter1);
                            ExecuteServiceNotify(ea);
                            WrapperWritetbl(strLogFooter1);
                            m_judge_SAE.RegistStableCheckOneData();

                            Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.NORMALENDOK);

                            return true;
                        }
                        else 
                        {
                            // 停止後ログ表示用
                            m_MeasurementInformationList.StopFactor = "SAE";
                            m_MeasurementInformationList.StopFactorValue = m_judge_SAE.dJudgementValue;
                            m_MeasurementInformationList.StopFactorJudgeValue = m_judge_SAE.dJudgementCondition;
                            m_MeasurementInformationList.StopFactorValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorValue_MAX = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MIN = 0;
                            m_MeasurementInformationList.StopFactorJudgeValue_MAX = 0;
                            m_MeasurementInformationList.StopErrorContent = "";
                            // 判定待ち・・
                            strTmp += String.Format(Resources.STR_LOG_STABLENG_SAE + " ", "SAE", m_judge_SAE.dJudgementValue, m_judge_SAE.dJudgementCondition);

                            m_judge_SAE.RegistStableCheckOneData();
                        }
                        Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS);
                    }
                }
                #endregion
            }

            #region ログ出力処理
            // Only not-yet-stable messages reach here, since any stable result has already
            // returned; they are logged once per call as one StabilityNG line.
            if (string.IsNullOrWhiteSpace(strTmp) == false)
            {
                AddPowerMeasurementLogString(LogOperation.MachineOperationType.StabilityNG, strTmp);
            }

            #endregion



            // 最大測定時間を超えたか
            if (m_PastTimemSec > m_ConditionSetting.Cond.MEASURE_MAXTIME * 1000)
            {
                // The time limit overrides whatever factor a method stored above, so a run that
                // never became stable is reported as "PERIOD".
                m_MeasurementInformationList.StopFactor = "PERIOD";
                m_MeasurementInformationList.StopFactorValue = 0;

                // Written through the property, which returns the same live list object.
                MeasurementInformationList.StopErrorContent = GetPDFReportSTATUSString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_TIMELIMITFINISH_AUTO_TIMELIMIT);
                long dummy_measure = 0;

                // MEASURE_MAXTIME is in seconds and one second is 10,000,000 ticks, so this gives
                // the limit as TimeSpan ticks.
                dummy_measure = m_ConditionSetting.Cond.MEASURE_MAXTIME * 10000000L;


                TimeSpan lTimeMEASURE_MAXTIME = new TimeSpan(dummy_measure);

                strTmp = string.Empty;


                // Hours are taken from TotalHours so limits over a day are not folded: 3,661 s
                // prints as 1 hour, 1 minute, 1 second, and 90,000 s as 25 hours, 0, 0.
                strTmp = string.Format(Resources.STR_LOG_TIMELIMITFINISH_AUTO_MEASURE_MAXTIME, (int)lTimeMEASURE_MAXTIME.TotalHours, lTimeMEASURE_MAXTIME.Minutes, lTimeMEASURE_MAXTIME.Seconds);

                // An Abort line with the formatted limit and a Finish line are sent together, as
                // in the other stop paths.
                strLogFooter1 = m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Abort, strTmp, PastTime_Span) + Environment.NewLine;

                strLogFooter1 += m_MeasLogger.GetLoggerString(LogOperation.MachineOperationType.Finish, Resources.STR_LOG_TIMELIMITFINISH_AUTO_TIMELIMIT, PastTime_Span);
                MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, strLogFooter1);

                // Sent to the general event before the table log is written.
                ExecuteServiceNotify(ea);

                WrapperWritetbl(strLogFooter1);

                // 時間制限による終了は NORMALENDNG とする
                Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION.NORMALENDNG);

                // NORMALENDNG leads GetInformation_aftermeasurement_Other to use MEASURE_MAXTIME ×
                // 1000 as the end of the report window.
                return true;
            }

            // False means the run continues: no method was stable and no limit was reached.
            return false;
        }

        #region IDisposableメンバ
        /// <summary>
        /// オブジェクト破棄時に呼び出される
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// 試験ステータス変更
        /// </summary>
        /// <param name="enumsts"></param>
        internal void Change_STS_MEASUREMENT(EmMeasurement.STS_EXAMINATION enumsts)
        {
            // The enum field is set first; the switch then writes the matching display text and
            // integer code into m_ExamInformation.
            m_StatusExamination = enumsts;

            // Every status has its own resource text; an unknown value falls back to the STOP text
            // and code, while the enum field keeps the value that was passed.
            switch (enumsts)
            {
                case EmMeasurement.STS_EXAMINATION.STOP:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_STOP;
                    // The integer form is what EndJudgement compares when deciding on the warm-up
                    // to MEASURE switch.
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.STOP;
                    break;

                case EmMeasurement.STS_EXAMINATION.WARMUP:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_WARMUP;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.WARMUP;
                    break;

                case EmMeasurement.STS_EXAMINATION.MEASURE:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_MEASURE;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.MEASURE;
                    break;

                case EmMeasurement.STS_EXAMINATION.NORMALEND:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_END;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.NORMALEND;
                    break;

                case EmMeasurement.STS_EXAMINATION.SUSPEND:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_SUSPEND;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.SUSPEND;
                    break;

                case EmMeasurement.STS_EXAMINATION.COMMERROR:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_COMMERROR;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.COMMERROR;
                    break;

                case EmMeasurement.STS_EXAMINATION.ERRORSTOP:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_ERROR;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.ERRORSTOP;
                    break;

                case EmMeasurement.STS_EXAMINATION.NORMALENDOK:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_NORMALENDOK;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.NORMALENDOK;
                    break;

                case EmMeasurement.STS_EXAMINATION.NORMALENDNG:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_NORMALENDNG;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.NORMALENDNG;
                    break;

                case EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_MEASUREPROGRESS;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS;
                    break;
                case EmMeasurement.STS_EXAMINATION.NORMALENDNG_OUTOFRANGE:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_NORMALENDNG_OUTOFRANGE;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.NORMALENDNG_OUTOFRANGE;
                    break;

                // The fallback keeps the display consistent for any value outside the listed
                // cases.
                default:
                    m_ExamInformation.STS_MEAS = Resources.IDS_STS_MEASUREMENT_STOP;
                    m_ExamInformation.STS_MEAS_enum = (int)EmMeasurement.STS_EXAMINATION.STOP;
                    break;
            }

            // A default MeasurementEventArgs is routed by its NotifyInfo like any other, so a
            // status change notifies the view on every call, even when the status is unchanged.
            ExecuteServiceNotify(new MeasurementEventArgs());
        }



        #region event実行系メソッド
        /// <summary>
        /// Viewへの通知イベントを実行
        /// </summary>
        /// <param name="ea"></param>
        public void ExecuteServiceNotify(MeasurementEventArgs ea)
        {
            // Measured-data updates go to two subscribers, the measurement display and the supply
            // display, each started with BeginInvoke; the method returns right after, so the
            // general event never sees this kind.
            if (ea.NotifyInfo == EmMeasurement.NotifyInformation.GetMeasuredData)
                {
                    // 測定値表示Delegateが登録されているなら・・・
                    if (this.ServiceNotifyEvent_MeasDataUpdate != null)
                    {
                        // 非同期にViewを処理を行わせる
                        this.ServiceNotifyEvent_MeasDataUpdate.BeginInvoke(this, ea, new AsyncCallback(this.ServiceNotify_MeasDataUpdateCallBack), null);
                    }

                    // パワー情報表示Delegateが登録されているなら・・・
                    if (this.ServiceNotifyEvent_PowerDataUpdate != null)
                    {
                        // 非同期にViewを処理を行わせる
                        this.ServiceNotifyEvent_PowerDataUpdate.BeginInvoke(this, ea, new AsyncCallback(this.ServiceNotify_PowerDataUpdateCallBack), null);
                    }

                    // Each kind below also returns early, so every notification reaches exactly
                    // one of the four routes. Delegate BeginInvoke needs a delegate with a single
                    // target, so each event can hold one subscriber, and its callback calls
                    // EndInvoke through the same event field.
                    return;
                }


            // 試験判定結果が変わらなかったときに、試験判定結果更新通知が来なくなるのでここで受ける為に条件に分類確認を書きました。
            if (ea.NotifyInfo == EmMeasurement.NotifyInformation.EndJudgement)
            {
                // 試験判定結果更新表示Delegateが登録されているなら・・・
                if (this.ServiceNotifyEvent_JudgementEnd != null)
                {
                    // 非同期にViewを処理を行わせる
                    this.ServiceNotifyEvent_JudgementEnd.BeginInvoke(this, ea, new AsyncCallback(this.ServiceNotify_JudgementEndCallBack), null);
                }

                // Judgement-end notifications only go to their own event; when no subscriber is
                // registered they are dropped.
                return;
            }

            if (ea.NotifyInfo == EmMeasurement.NotifyInformation.StopFactorValueUpdate)
            {
                // Delegateが登録されているなら・・・
                if (this.ServiceNotifyEvent_StopFactorValueUpdate != null)
                {
                    // 非同期にViewを処理を行わせる
                    this.ServiceNotifyEvent_StopFactorValueUpdate.BeginInvoke(this, ea, new AsyncCallback(this.ServiceNotify_StopFactorValueUpdateCallBack), null);
                }
                // Stop-factor value updates go only to their own event; everything else, including
                // log lines and status changes, goes to ServiceNotifyEvent.
                return;
            }

            // 上記以外の通知
            if (this.ServiceNotifyEvent != null)
            {
                // 非同期にViewを処理を行わせる
                this.ServiceNotifyEvent.BeginInvoke(this, ea, new AsyncCallback(this.ServiceNotifyCallBack), null);
            }
        }
        /// <summary>
        /// 一般的な通知
        /// </summary>
        /// <param name="ar"></param>
        private void ServiceNotifyCallBack(IAsyncResult ar)
        {
            // Endメソッドで結果を受け取る
            this.ServiceNotifyEvent.EndInvoke(ar);
        }
        /// <summary>
        /// 測定値表示通知
        /// </summary>
        /// <param name="ar"></param>
        private void ServiceNotify_MeasDataUpdateCallBack(IAsyncResult ar)
        {
            // Endメソッドで結果を受け取る
            this.ServiceNotifyEvent_MeasDataUpdate.EndInvoke(ar);
        }
        /// <summary>
        /// 電源情報取得通知
        /// </summary>
        /// <param name="ar"></param>
        private void ServiceNotify_PowerDataUpdateCallBack(IAsyncResult ar)
        {
            // Endメソッドで結果を受け取る
            this.ServiceNotifyEvent_PowerDataUpdate.EndInvoke(ar);
        }
        /// <summary>
        /// 試験判定結果通知
        /// </summary>
        /// <param name="ar"></param>
        private void ServiceNotify_JudgementEndCallBack(IAsyncResult ar)
        {
            // Endメソッドで結果を受け取る
            this.ServiceNotifyEvent_JudgementEnd.EndInvoke(ar);
        }

        /// <summary>
        /// 試験判定結果通知(安定度判定値を更新)通知
        /// </summary>
        /// <param name="ar"></param>
        private void ServiceNotify_StopFactorValueUpdateCallBack(IAsyncResult ar)
        {
            // Endメソッドで結果を受け取る
            this.ServiceNotifyEvent_StopFactorValueUpdate.EndInvoke(ar);
        }


        #endregion


        #region 測定終了時の情報取得＆リザルト用情報確定
        /// <summary>
        /// Window end, in milliseconds, set by GetCalcTime or by
        /// GetInformation_aftermeasurement_Other and used to cut the end-judge list for the report.
        /// </summary>
        private long m_TotalTime_mSec_aftermeasurement;
        /// <summary>
        /// Window start in milliseconds; samples at or before it are excluded from the report. It
        /// is 0 for "PERIOD" and stays unchanged when GetCalcTime meets an unlisted factor.
        /// </summary>
        private long m_WormupEndTimemSec_aftermeasurement;

        /// <summary>
        /// Exposes the window limits computed by the last after-measurement call.
        /// </summary>
        internal long TotalTime_mSec_aftermeasurement { get { return this.m_TotalTime_mSec_aftermeasurement; } }
        internal long WormupEndTimemSec_aftermeasurement { get { return this.m_WormupEndTimemSec_aftermeasurement; } }

        /// <summary>
        ///  最新の取得した測定値
        /// </summary>
        /// <param name="Iec62301Data"></param>
        internal void GetPowerInformation_latestdata(MeasDataForIEC62301 Iec62301Data)
        {
            // With no samples yet, nothing is read from the meter, so this is safe to call before
            // the first UpdateMeasData.
            if (m_PowerInfomationList.PowerInformationList.Count < 1) { return; }

            DT_PowerInformation dtpi = m_PowerInfomationList.PowerInformationList[m_PowerInfomationList.PowerInformationList.Count - 1];
            // Unlike UpdateMeasData, the items are not null-checked here, so all four supply items
            // must be present in the data object.
            m_PowerInfomationList.CF = Iec62301Data.m_PowerSourceData.m_CfU.GetMeasValue(m_ch, 0, 0);
            // Second index 1 reads the maximum and 2 the minimum for this item, as the target
            // fields show.
            m_PowerInfomationList.CF_MAX = Iec62301Data.m_PowerSourceData.m_CfU.GetMeasValue(m_ch, 1, 0);
            m_PowerInfomationList.CF_MIN = Iec62301Data.m_PowerSourceData.m_CfU.GetMeasValue(m_ch, 2, 0);
            // A unit string is taken from the meter only while the stored one is blank, so the
            // first non-blank unit stays for the rest of the run.
            if (string.IsNullOrWhiteSpace(m_PowerInfomationList.CF_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_PowerSourceData.m_CfU.m_MeasUnit) == false)
            {
                m_PowerInfomationList.CF_UnitString = Iec62301Data.m_PowerSourceData.m_CfU.m_MeasUnit;
            }

            m_PowerInfomationList.THD = Iec62301Data.m_PowerSourceData.m_ThdU.GetMeasValue(m_ch, 0, 0);
            m_PowerInfomationList.THD_MAX = Iec62301Data.m_PowerSourceData.m_ThdU.GetMeasValue(m_ch, 1, 0);
            m_PowerInfomationList.THD_MIN = Iec62301Data.m_PowerSourceData.m_ThdU.GetMeasValue(m_ch, 2, 0);
            if (string.IsNullOrWhiteSpace(m_PowerInfomationList.THD_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_PowerSourceData.m_ThdU.m_MeasUnit) == false)
            {
                m_PowerInfomationList.THD_UnitString = Iec62301Data.m_PowerSourceData.m_ThdU.m_MeasUnit;
            }

            m_PowerInfomationList.VOLTAGE = Iec62301Data.m_PowerSourceData.m_Voltage.GetMeasValue(m_ch, 0, 0);
            m_PowerInfomationList.VOLTAGE_MAX = Iec62301Data.m_PowerSourceData.m_Voltage.GetMeasValue(m_ch, 1, 0);
            m_PowerInfomationList.VOLTAGE_MIN = Iec62301Data.m_PowerSourceData.m_Voltage.GetMeasValue(m_ch, 2, 0);
            if (string.IsNullOrWhiteSpace(m_PowerInfomationList.VOLTAGE_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_PowerSourceData.m_Voltage.m_MeasUnit) == false)
            {
                m_PowerInfomationList.VOLTAGE_UnitString = Iec62301Data.m_PowerSourceData.m_Voltage.m_MeasUnit;
            }

            m_PowerInfomationList.FREQUENCY = Iec62301Data.m_PowerSourceData.m_FreqU.GetMeasValue(m_ch, 0, 0);
            m_PowerInfomationList.FREQUENCY_MAX = Iec62301Data.m_PowerSourceData.m_FreqU.GetMeasValue(m_ch, 1, 0);
            m_PowerInfomationList.FREQUENCY_MIN = Iec62301Data.m_PowerSourceData.m_FreqU.GetMeasValue(m_ch, 2, 0);
            if (string.IsNullOrWhiteSpace(m_PowerInfomationList.FREQUENCY_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_PowerSourceData.m_FreqU.m_MeasUnit) == false)
            {
                m_PowerInfomationList.FREQUENCY_UnitString = Iec62301Data.m_PowerSourceData.m_FreqU.m_MeasUnit;
            }

        }

        private DT_PowerInformationList m_powerinfo_aftermeasurement;
        private List<DT_PowerInformation> m_PowerInfoList_CalcPeriod;

        /// <summary>
        /// 終了時条件における採用パワー情報の取得
        /// </summary>
        /// <param name="PowerInformationList"></param>
        /// <param name="WormupEndTimemSec"></param>
        /// <param name="TotalTime_mSec"></param>
        private void GetPowerInformation_aftermeasurement(List<DT_PowerInformation> PowerInformationList, long WormupEndTimemSec, long TotalTime_mSec)
        {
            int i = 0;
            m_powerinfo_aftermeasurement = new DT_PowerInformationList();
            m_PowerInfoList_CalcPeriod = new List<DT_PowerInformation>();

            foreach (DT_PowerInformation di in PowerInformationList)
            {
                if (di.ExamPasttime > WormupEndTimemSec && di.ExamPasttime <= TotalTime_mSec)
                {
                    m_PowerInfoList_CalcPeriod.Add(di);

                    if (i == 0)
                    {
                        m_powerinfo_aftermeasurement.CF = di.CF;
                        m_powerinfo_aftermeasurement.CF_MAX = di.CF;
                        m_powerinfo_aftermeasurement.CF_MIN = di.CF;

                        m_powerinfo_aftermeasurement.THD = di.THD;
                        m_powerinfo_aftermeasurement.THD_MAX = di.THD;
                        m_powerinfo_aftermeasurement.THD_MIN = di.THD;

                        m_powerinfo_aftermeasurement.VOLTAGE = di.VOLTAGE;
                        m_powerinfo_aftermeasurement.VOLTAGE_MAX = di.VOLTAGE;
                        m_powerinfo_aftermeasurement.VOLTAGE_MIN = di.VOLTAGE;

                        m_powerinfo_aftermeasurement.FREQUENCY = di.FREQUENCY;
                        m_powerinfo_aftermeasurement.FREQUENCY_MAX = di.FREQUENCY;
                        m_powerinfo_aftermeasurement.FREQUENCY_MIN = di.FREQUENCY;
                    }
                    else
                    {
                        m_powerinfo_aftermeasurement.CF = di.CF;
                        if (m_powerinfo_aftermeasurement.CF_MAX < m_powerinfo_aftermeasurement.CF)
                        {
                            m_powerinfo_aftermeasurement.CF_MAX = m_powerinfo_aftermeasurement.CF;
                        }

                        if (m_powerinfo_aftermeasurement.CF_MIN > m_powerinfo_aftermeasurement.CF)
                        {
                            m_powerinfo_aftermeasurement.CF_MIN = m_powerinfo_aftermeasurement.CF;
                        }

                        m_powerinfo_aftermeasurement.THD = di.THD;
                        if (m_powerinfo_aftermeasurement.THD_MAX < m_powerinfo_aftermeasurement.THD)
                        {
                            m_powerinfo_aftermeasurement.THD_MAX = m_powerinfo_aftermeasurement.THD;
                        }

                        if (m_powerinfo_aftermeasurement.THD_MIN > m_powerinfo_aftermeasurement.THD)
                        {
                            m_powerinfo_aftermeasurement.THD_MIN = m_powerinfo_aftermeasurement.THD;
                        }

                        m_powerinfo_aftermeasurement.VOLTAGE = di.VOLTAGE;
                        if (m_powerinfo_aftermeasurement.VOLTAGE_MAX < m_powerinfo_aftermeasurement.VOLTAGE)
                        {
                            m_powerinfo_aftermeasurement.VOLTAGE_MAX = m_powerinfo_aftermeasurement.VOLTAGE;
                        }

                        if (m_powerinfo_aftermeasurement.VOLTAGE_MIN > m_powerinfo_aftermeasurement.VOLTAGE)
                        {
                            m_powerinfo_aftermeasurement.VOLTAGE_MIN = m_powerinfo_aftermeasurement.VOLTAGE;
                        }

                        m_powerinfo_aftermeasurement.FREQUENCY = di.FREQUENCY;
                        if (m_powerinfo_aftermeasurement.FREQUENCY_MAX < m_powerinfo_aftermeasurement.FREQUENCY)
                        {
                            m_powerinfo_aftermeasurement.FREQUENCY_MAX = m_powerinfo_aftermeasurement.FREQUENCY;
                        }

                        if (m_powerinfo_aftermeasurement.FREQUENCY_MIN > m_powerinfo_aftermeasurement.FREQUENCY)
                        {
                            m_powerinfo_aftermeasurement.FREQUENCY_MIN = m_powerinfo_aftermeasurement.FREQUENCY;
                        }
                    }

                    i++;
                }
            }

            m_PowerInfomationList.CF = m_powerinfo_aftermeasurement.CF;
            m_PowerInfomationList.CF_MAX = m_powerinfo_aftermeasurement.CF_MAX;
            m_PowerInfomationList.CF_MIN = m_powerinfo_aftermeasurement.CF_MIN;

            m_PowerInfomationList.THD = m_powerinfo_aftermeasurement.THD;
            m_PowerInfomationList.THD_MAX = m_powerinfo_aftermeasurement.THD_MAX;
            m_PowerInfomationList.THD_MIN = m_powerinfo_aftermeasurement.THD_MIN;

            m_PowerInfomationList.VOLTAGE = m_powerinfo_aftermeasurement.VOLTAGE;
            m_PowerInfomationList.VOLTAGE_MAX = m_powerinfo_aftermeasurement.VOLTAGE_MAX;
            m_PowerInfomationList.VOLTAGE_MIN = m_powerinfo_aftermeasurement.VOLTAGE_MIN;

            m_PowerInfomationList.FREQUENCY = m_powerinfo_aftermeasurement.FREQUENCY;
            m_PowerInfomationList.FREQUENCY_MAX = m_powerinfo_aftermeasurement.FREQUENCY_MAX;
            m_PowerInfomationList.FREQUENCY_MIN = m_powerinfo_aftermeasurement.FREQUENCY_MIN;
        }

        /// <summary>
        /// 最新測定データの更新
        /// </summary>
        /// <param name="Iec62301Data"></param>
        internal void GetMeasurementInformation_latestdata(MeasDataForIEC62301 Iec62301Data)
        {
            // As for the supply values, nothing is read before the first sample has been recorded.
            if (m_MeasurementInformationList.MeasurementInformationList.Count < 1) { return; }

            DT_MeasurementInformation dtmi = m_MeasurementInformationList.MeasurementInformationList[m_MeasurementInformationList.MeasurementInformationList.Count - 1];
            // Power, VA, CfI, Pf, Wh, Irms, Ipk and the uncertainty block are read without null
            // checks, so all of them must be present.
            m_MeasurementInformationList.Power = Iec62301Data.m_TestTargetData.m_Power.GetMeasValue(m_ch, 0, 0);
            m_MeasurementInformationList.Power_MAX = Iec62301Data.m_TestTargetData.m_Power.GetMeasValue(m_ch, 1, 0);
            m_MeasurementInformationList.Power_MIN = Iec62301Data.m_TestTargetData.m_Power.GetMeasValue(m_ch, 2, 0);
            if (string.IsNullOrWhiteSpace(m_MeasurementInformationList.Power_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_TestTargetData.m_Power.m_MeasUnit) == false)
            {
                m_MeasurementInformationList.Power_UnitString = Iec62301Data.m_TestTargetData.m_Power.m_MeasUnit;
            }

            m_MeasurementInformationList.ApparentPower = Iec62301Data.m_TestTargetData.m_VA.GetMeasValue(m_ch, 0, 0);
            m_MeasurementInformationList.ApparentPower_MAX = Iec62301Data.m_TestTargetData.m_VA.GetMeasValue(m_ch, 1, 0);
            m_MeasurementInformationList.ApparentPower_MIN = Iec62301Data.m_TestTargetData.m_VA.GetMeasValue(m_ch, 2, 0);
            if (string.IsNullOrWhiteSpace(m_MeasurementInformationList.ApparentPower_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_TestTargetData.m_VA.m_MeasUnit) == false)
            {
                m_MeasurementInformationList.ApparentPower_UnitString = Iec62301Data.m_TestTargetData.m_VA.m_MeasUnit;
            }

            m_MeasurementInformationList.CF_I = Iec62301Data.m_TestTargetData.m_CfI.GetMeasValue(m_ch, 0, 0);
            m_MeasurementInformationList.CF_I_MAX = Iec62301Data.m_TestTargetData.m_CfI.GetMeasValue(m_ch, 1, 0);
            m_MeasurementInformationList.CF_I_MIN = Iec62301Data.m_TestTargetData.m_CfI.GetMeasValue(m_ch, 2, 0);
            if (string.IsNullOrWhiteSpace(m_MeasurementInformationList.CF_I_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_TestTargetData.m_CfI.m_MeasUnit) == false)
            {
                m_MeasurementInformationList.CF_I_UnitString = Iec62301Data.m_TestTargetData.m_CfI.m_MeasUnit;
            }

            m_MeasurementInformationList.PowerFactor = Iec62301Data.m_TestTargetData.m_Pf.GetMeasValue(m_ch, 0, 0);
            m_MeasurementInformationList.PowerFactor_MAX = Iec62301Data.m_TestTargetData.m_Pf.GetMeasValue(m_ch, 1, 0);
            m_MeasurementInformationList.PowerFactor_MIN = Iec62301Data.m_TestTargetData.m_Pf.GetMeasValue(m_ch, 2, 0);
            if (string.IsNullOrWhiteSpace(m_MeasurementInformationList.PowerFactor_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_TestTargetData.m_Pf.m_MeasUnit) == false)
            {
                m_MeasurementInformationList.PowerFactor_UnitString = Iec62301Data.m_TestTargetData.m_Pf.m_MeasUnit;
            }

            // The power-average unit is taken from the power item, since the average is computed
            // from power readings.
            if (string.IsNullOrWhiteSpace(m_MeasurementInformationList.PowerAverage_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_TestTargetData.m_Power.m_MeasUnit) == false)
            {
                m_MeasurementInformationList.PowerAverage_UnitString = Iec62301Data.m_TestTargetData.m_Power.m_MeasUnit;
            }

            if (string.IsNullOrWhiteSpace(m_MeasurementInformationList.IntegPower_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_TestTargetData.m_Wh.m_MeasUnit) == false)
            {
                m_MeasurementInformationList.IntegPower_UnitString = Iec62301Data.m_TestTargetData.m_Wh.m_MeasUnit;
            }

            // The uncertainty values are stored with a fixed unit string of "W", not the meter's
            // unit.
            m_MeasurementInformationList.Uncertainty_Ue = Iec62301Data.m_UncertaintyData.Ue;
            m_MeasurementInformationList.Uncertainty_Ue_UnitString = "W";


            m_MeasurementInformationList.Permitted = Iec62301Data.m_UncertaintyData.Upermitted;
            m_MeasurementInformationList.Permitted_UnitString = "W";

            m_MeasurementInformationList.Irms = Iec62301Data.m_TestTargetData.m_Irms.GetMeasValue(m_ch, 0, 0);
            m_MeasurementInformationList.Irms_MAX = Iec62301Data.m_TestTargetData.m_Irms.GetMeasValue(m_ch, 1, 0);
            m_MeasurementInformationList.Irms_MIN = Iec62301Data.m_TestTargetData.m_Irms.GetMeasValue(m_ch, 2, 0);
            if (string.IsNullOrWhiteSpace(m_MeasurementInformationList.Irms_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_TestTargetData.m_Irms.m_MeasUnit) == false)
            {
                m_MeasurementInformationList.Irms_UnitString = Iec62301Data.m_TestTargetData.m_Irms.m_MeasUnit;
            }

            m_MeasurementInformationList.Ipeak = Iec62301Data.m_TestTargetData.m_Ipk.GetMeasValue(m_ch, 0, 0);
            m_MeasurementInformationList.Ipeak_MAX = Iec62301Data.m_TestTargetData.m_Ipk.GetMeasValue(m_ch, 1, 0);
            m_MeasurementInformationList.Ipeak_MIN = Iec62301Data.m_TestTargetData.m_Ipk.GetMeasValue(m_ch, 2, 0);
            if (string.IsNullOrWhiteSpace(m_MeasurementInformationList.Ipeak_UnitString) && string.IsNullOrWhiteSpace(Iec62301Data.m_TestTargetData.m_Ipk.m_MeasUnit) == false)
            {
                m_MeasurementInformationList.Ipeak_UnitString = Iec62301Data.m_TestTargetData.m_Ipk.m_MeasUnit;
            }
        }

        private DT_MeasurementInformationList m_measinfo_aftermeasurement;
        private List<DT_MeasurementInformation> m_MeasInfoList_CalcPeriod;

        /// <summary>
        /// 終了時条件における採用測定値の取得
        /// </summary>
        /// <param name="MeasurementInformationList"></param>
        /// <param name="WormupEndTimemSec"></param>
        /// <param name="TotalTime_mSec"></param>
        private void GetMeasurementInformation_aftermeasurement(List<DT_MeasurementInformation> MeasurementInformationList, long WormupEndTimemSec, long TotalTime_mSec)
        {
            // i counts only samples inside the window, so the first sample in the window seeds the
            // value, maximum and minimum fields.
            int i = 0;
            // Scratch objects rebuilt on every call; the results are copied field by field into
            // the live measurement list at the end.
            m_measinfo_aftermeasurement = new DT_MeasurementInformationList();
            m_MeasInfoList_CalcPeriod = new List<DT_MeasurementInformation>();
            foreach (DT_MeasurementInformation mi in MeasurementInformationList)
            {
                // The window excludes its start and includes its end: with a warm-up end of
                // 300,000 and a total of 900,000, samples stamped 300,000 are left out and 900,000
                // is kept.
                if (mi.ExamPasttime > WormupEndTimemSec
                    && mi.ExamPasttime <= TotalTime_mSec)
                {
                    m_MeasInfoList_CalcPeriod.Add(mi);

                    // Seeding from the first sample in the window avoids comparing against default
                    // values, which would give a wrong minimum when every reading is positive.
                    if (i == 0)
                    {
                        m_measinfo_aftermeasurement.Power = mi.Power;
                        m_measinfo_aftermeasurement.Power_MAX = mi.Power;
                        m_measinfo_aftermeasurement.Power_MIN = mi.Power;

                        m_measinfo_aftermeasurement.ApparentPower = mi.ApparentPower;
                        m_measinfo_aftermeasurement.ApparentPower_MAX = mi.ApparentPower;
                        m_measinfo_aftermeasurement.ApparentPower_MIN = mi.ApparentPower;

                        m_measinfo_aftermeasurement.CF_I = mi.CF_I;
                        m_measinfo_aftermeasurement.CF_I_MAX = mi.CF_I;
                        m_measinfo_aftermeasurement.CF_I_MIN = mi.CF_I;

                        m_measinfo_aftermeasurement.PowerFactor = mi.PowerFactor;
                        m_measinfo_aftermeasurement.PowerFactor_MAX = mi.PowerFactor;
                        m_measinfo_aftermeasurement.PowerFactor_MIN = mi.PowerFactor;

                        m_measinfo_aftermeasurement.Uncertainty_Ue = mi.Uncertainty_Ue;
                        m_measinfo_aftermeasurement.Permitted = mi.Permitted;

                        m_measinfo_aftermeasurement.Irms = mi.Irms;
                        m_measinfo_aftermeasurement.Irms_MAX = mi.Irms;
                        m_measinfo_aftermeasurement.Irms_MIN = mi.Irms;

                        m_measinfo_aftermeasurement.Ipeak = mi.Ipeak;
                        m_measinfo_aftermeasurement.Ipeak_MAX = mi.Ipeak;
                        m_measinfo_aftermeasurement.Ipeak_MIN = mi.Ipeak;

                    }
                    else
                    {
                        // The present value ends as the last sample in the window, while the
                        // maximum and minimum track the extremes.
                        m_measinfo_aftermeasurement.Power = mi.Power;
                        if (m_measinfo_aftermeasurement.Power_MAX < m_measinfo_aftermeasurement.Power)
                        {
                            m_measinfo_aftermeasurement.Power_MAX = m_measinfo_aftermeasurement.Power;
                        }
                        if (m_measinfo_aftermeasurement.Power_MIN > m_measinfo_aftermeasurement.Power)
                        {
                            m_measinfo_aftermeasurement.Power_MIN = m_measinfo_aftermeasurement.Power;
                        }

                        m_measinfo_aftermeasurement.ApparentPower = mi.ApparentPower;
                        if (m_measinfo_aftermeasurement.ApparentPower_MAX < m_measinfo_aftermeasurement.ApparentPower)
                        {
                            m_measinfo_aftermeasurement.ApparentPower_MAX = m_measinfo_aftermeasurement.ApparentPower;
                        }
                        if (m_measinfo_aftermeasurement.ApparentPower_MIN > m_measinfo_aftermeasurement.ApparentPower)
                        {
                            m_measinfo_aftermeasurement.ApparentPower_MIN = m_measinfo_aftermeasurement.ApparentPower;
                        }

                        m_measinfo_aftermeasurement.CF_I = mi.CF_I;
                        if (m_measinfo_aftermeasurement.CF_I_MAX < m_measinfo_aftermeasurement.CF_I)
                        {
                            m_measinfo_aftermeasurement.CF_I_MAX = m_measinfo_aftermeasurement.CF_I;
                        }
                        if (m_measinfo_aftermeasurement.CF_I_MIN > m_measinfo_aftermeasurement.CF_I)
                        {
                            m_measinfo_aftermeasurement.CF_I_MIN = m_measinfo_aftermeasurement.CF_I;
                        }

                        m_measinfo_aftermeasurement.PowerFactor = mi.PowerFactor;
                        // Power factor extremes are compared by magnitude but stored with their
                        // sign: with −0.9 and 0.5, −0.9 becomes the maximum and 0.5 the minimum.
                        if (Math.Abs(m_measinfo_aftermeasurement.PowerFactor_MAX) < Math.Abs(m_measinfo_aftermeasurement.PowerFactor))
                        {
                            m_measinfo_aftermeasurement.PowerFactor_MAX = m_measinfo_aftermeasurement.PowerFactor;
                        }
                        if (Math.Abs(m_measinfo_aftermeasurement.PowerFactor_MIN) > Math.Abs(m_measinfo_aftermeasurement.PowerFactor))
                        {
                            m_measinfo_aftermeasurement.PowerFactor_MIN = m_measinfo_aftermeasurement.PowerFactor;
                        }

                        // Uncertainty keeps the largest value in the window, while Permitted keeps
                        // the value of the last sample.
                        if (m_measinfo_aftermeasurement.Uncertainty_Ue < mi.Uncertainty_Ue)
                        {
                            m_measinfo_aftermeasurement.Uncertainty_Ue = mi.Uncertainty_Ue;
                        }

                        m_measinfo_aftermeasurement.Permitted = mi.Permitted;

                        m_measinfo_aftermeasurement.Irms = mi.Irms;
                        if (m_measinfo_aftermeasurement.Irms_MAX < m_measinfo_aftermeasurement.Irms)
                        {
                            // Irms and Ipeak compare against the scratch copy, which already holds
                            // the current sample, and store the same sample's value.
                            m_measinfo_aftermeasurement.Irms_MAX = mi.Irms;
                        }
                        if (m_measinfo_aftermeasurement.Irms_MIN > m_measinfo_aftermeasurement.Irms)
                        {
                            m_measinfo_aftermeasurement.Irms_MIN = mi.Irms;
                        }

                        m_measinfo_aftermeasurement.Ipeak = mi.Ipeak;
                        if (m_measinfo_aftermeasurement.Ipeak_MAX < m_measinfo_aftermeasurement.Ipeak)
                        {
                            m_measinfo_aftermeasurement.Ipeak_MAX = mi.Ipeak;
                        }
                        if (m_measinfo_aftermeasurement.Ipeak_MIN > m_measinfo_aftermeasurement.Ipeak)
                        {
                            m_measinfo_aftermeasurement.Ipeak_MIN = mi.Ipeak;
                        }
                    }

                    i++;
                }
            }


            //各方法に共通部分。ここで有効測定期間以外の測定値を基に、平均値や積算値を計算して取得する。対象は測定値の平均値（PowerAverage）と積算値(IntegPower)
            double powerave = this.GetPowerAverage(m_MeasInfoList_CalcPeriod);
            // Both are computed from the windowed samples: the mean of Power and the Wh
            // difference, or the last Wh in fixed-time mode.
            double powerint = this.GetIntegPower(m_MeasInfoList_CalcPeriod);

            #region 測定値の更新
            // Valid period is the window length: 900,000 − 300,000 = 600,000 ms.
            m_MeasurementInformationList.ValidPeriod = TotalTime_mSec - WormupEndTimemSec;


            m_MeasurementInformationList.Power = m_measinfo_aftermeasurement.Power;
            m_MeasurementInformationList.Power_MAX = m_measinfo_aftermeasurement.Power_MAX;
            m_MeasurementInformationList.Power_MIN = m_measinfo_aftermeasurement.Power_MIN;

            m_MeasurementInformationList.ApparentPower = m_measinfo_aftermeasurement.ApparentPower;
            m_MeasurementInformationList.ApparentPower_MAX = m_measinfo_aftermeasurement.ApparentPower_MAX;
            m_MeasurementInformationList.ApparentPower_MIN = m_measinfo_aftermeasurement.ApparentPower_MIN;

            m_MeasurementInformationList.CF_I = m_measinfo_aftermeasurement.CF_I;
            m_MeasurementInformationList.CF_I_MAX = m_measinfo_aftermeasurement.CF_I_MAX;
            m_MeasurementInformationList.CF_I_MIN = m_measinfo_aftermeasurement.CF_I_MIN;

            m_MeasurementInformationList.PowerFactor = m_measinfo_aftermeasurement.PowerFactor;
            m_MeasurementInformationList.PowerFactor_MAX = m_measinfo_aftermeasurement.PowerFactor_MAX;
            m_MeasurementInformationList.PowerFactor_MIN = m_measinfo_aftermeasurement.PowerFactor_MIN;

            m_MeasurementInformationList.PowerAverage = powerave;

            m_MeasurementInformationList.IntegPower = powerint;

            m_MeasurementInformationList.Uncertainty_Ue = m_measinfo_aftermeasurement.Uncertainty_Ue;
            m_MeasurementInformationList.Permitted = m_measinfo_aftermeasurement.Permitted;

            m_MeasurementInformationList.Irms = m_measinfo_aftermeasurement.Irms;
            m_MeasurementInformationList.Irms_MAX = m_measinfo_aftermeasurement.Irms_MAX;
            m_MeasurementInformationList.Irms_MIN = m_measinfo_aftermeasurement.Irms_MIN;

            m_MeasurementInformationList.Ipeak = m_measinfo_aftermeasurement.Ipeak;
            m_MeasurementInformationList.Ipeak_MAX = m_measinfo_aftermeasurement.Ipeak_MAX;
            m_MeasurementInformationList.Ipeak_MIN = m_measinfo_aftermeasurement.Ipeak_MIN;

            // The list's time is set to the window end rather than the last sample time.
            m_MeasurementInformationList.ExamPasttime = TotalTime_mSec;

            #endregion
        }

        /// <summary>
        /// 終了要因に応じて、ウォーミングアップ終了時間と総測定時間を取得する
        /// </summary>
        private void GetCalcTime()
        {
            // Chooses the window from the judgement object named by the stop factor; for "PERIOD"
            // the window runs from 0 to the time limit, and any other factor, such as "OTHER",
            // leaves both fields as they were.
            switch (m_MeasurementInformationList.StopFactor)
            {
                case "LR":
                    // The judgement object must still exist; after Information_Clear clears the
                    // static instances, these fields here still point at the previous objects.
                    m_WormupEndTimemSec_aftermeasurement = m_judge_LR.WormupEndTimemSec;
                    m_TotalTime_mSec_aftermeasurement = m_judge_LR.GetTotalTime_mSec;
                    break;

                case "CA":
                    m_WormupEndTimemSec_aftermeasurement = m_judge_CA.WormupEndTimemSec;
                    m_TotalTime_mSec_aftermeasurement = m_judge_CA.GetTotalTime_mSec;
                    break;

                case "SP1":
                    m_WormupEndTimemSec_aftermeasurement = m_judge_SP1.WormupEndTimemSec;
                    m_TotalTime_mSec_aftermeasurement = m_judge_SP1.GetTotalTime_mSec;
                    break;

                case "SP2":
                    m_WormupEndTimemSec_aftermeasurement = m_judge_SP2.WormupEndTimemSec;
                    m_TotalTime_mSec_aftermeasurement = m_judge_SP2.GetTotalTime_mSec;
                    break;

                case "SAE":
                    m_WormupEndTimemSec_aftermeasurement = m_judge_SAE.WormupEndTimemSec;
                    m_TotalTime_mSec_aftermeasurement = m_judge_SAE.GetTotalTime_mSec;
                    break;

                case "PERIOD":
                    // MEASURE_MAXTIME is in seconds: 1800 gives a window end of 1,800,000 ms.
                    m_WormupEndTimemSec_aftermeasurement = 0;
                    m_TotalTime_mSec_aftermeasurement = m_ConditionSetting.Cond.MEASURE_MAXTIME * 1000;
                    break;
            }
        }

        /// <summary>
        /// 終了時条件：判定OK判定により試験を終了した場合の取得　（試験情報については、この関数の前処理で取得されている物とみなします
        /// </summary>
        internal void GetInformataion_aftermeasurement_NormalEndOK()
        {
            // The window depends on the stop factor, so GetCalcTime must run before the list is
            // cut.
            GetCalcTime();
            // Reads the end-judge list, which CopyMeasurementData must have filled first.
            GetMeasurementInformation_aftermeasurement(this.m_MeasurementInformationList_EndJudge.MeasurementInformationList, m_WormupEndTimemSec_aftermeasurement, m_TotalTime_mSec_aftermeasurement);
        }
        /// <summary>
        /// 終了時条件：ｵｰﾄﾘﾐｯﾄ・ｴﾗｰによる試験終了
        /// </summary>
        internal void GetInformation_aftermeasurement_Other()
        {
            // For end states other than a stable stop there is no warm-up cut; only the window end
            // is chosen here.
            switch (this.StatusExamination)
            {
                case EmMeasurement.STS_EXAMINATION.NORMALEND:
                // Manual and time-limit stops both use the configured limit in milliseconds as the
                // window end.
                case EmMeasurement.STS_EXAMINATION.NORMALENDNG:
                    // この条件で、時間制限で切れた場合、	NORMALENDNG	に変更したが
                    m_TotalTime_mSec_aftermeasurement = m_ConditionSetting.Cond.MEASURE_MAXTIME * 1000;
                    break;
                case EmMeasurement.STS_EXAMINATION.NORMALENDNG_OUTOFRANGE:
                    // An out-of-range end keeps the judgement window, since the stop factor still
                    // names a judgement method.
                    GetCalcTime();
                    break;
                default:
                    // Errors, suspensions and communication faults cut the window at the last time
                    // stored in the end-judge list.
                    m_TotalTime_mSec_aftermeasurement = m_MeasurementInformationList_EndJudge.ExamPasttime;
                    break;
            }

            // The start of the window is not passed, so these paths take every sample from the
            // start up to the end time.
            GetMeasurementInformation_aftermeasurement_Other(this.m_MeasurementInformationList_EndJudge.MeasurementInformationList, m_TotalTime_mSec_aftermeasurement);
        }

        /// <summary>
        ///  終了時条件におけっｒ採用測定値の取得
        /// </summary>
        /// <param name="MeasurementInformationList"></param>
        /// <param name="TotalTime_mSec"></param>
        private void GetMeasurementInformation_aftermeasurement_Other(List<DT_MeasurementInformation> MeasurementInformationList, long TotalTime_mSec)
        {
            // Only uncertainty, permitted value, average and integrated energy are recomputed on
            // this path; power extremes and the other fields keep their earlier values.
            int i = 0;

            m_measinfo_aftermeasurement = new DT_MeasurementInformationList();
            m_MeasInfoList_CalcPeriod = new List<DT_MeasurementInformation>();
            foreach (DT_MeasurementInformation mi in MeasurementInformationList)
            {
                // Only the upper bound is applied, so warm-up samples are included in the average
                // and the energy.
                if (mi.ExamPasttime <= TotalTime_mSec)
                {
                    m_MeasInfoList_CalcPeriod.Add(mi);

                    if (i == 0)
                    {
                        // The first sample seeds the uncertainty and permitted values; later ones
                        // keep the largest Ue and the last Permitted.
                        m_measinfo_aftermeasurement.Uncertainty_Ue = mi.Uncertainty_Ue;
                        m_measinfo_aftermeasurement.Permitted = mi.Permitted;
                    }
                    else
                    {
                        if (m_measinfo_aftermeasurement.Uncertainty_Ue < mi.Uncertainty_Ue)
                        {
                            m_measinfo_aftermeasurement.Uncertainty_Ue = mi.Uncertainty_Ue;
                        }
                        m_measinfo_aftermeasurement.Permitted = mi.Permitted;
                    }

                    i++;
                }
            }

            //各方法に共通部分。ここで有効測定期間以外の測定値を基に、平均値や積算値を計算して取得する。対象は測定値の平均値（PowerAverage）と積算値(IntegPower)
            double powerave = this.GetPowerAverage(m_MeasInfoList_CalcPeriod);
            double powerint = this.GetIntegPower(m_MeasInfoList_CalcPeriod);

            #region 測定値の更新
            // The valid period is the whole window from zero to the end time.
            m_MeasurementInformationList.ValidPeriod = TotalTime_mSec;

            m_MeasurementInformationList.PowerAverage = powerave;
            m_MeasurementInformationList.IntegPower = powerint;

            m_MeasurementInformationList.Uncertainty_Ue = m_measinfo_aftermeasurement.Uncertainty_Ue;
            m_MeasurementInformationList.Permitted = m_measinfo_aftermeasurement.Permitted;
            m_MeasurementInformationList.ExamPasttime = TotalTime_mSec;
            #endregion
        }


        /// <summary>
        /// 終了時条件：すべての測定値・試験情報を取得する関数
        /// </summary>
        internal void GetInformation_aftermeasurement_All()
        {
            // NORMALENDOK takes the judged window; every other listed end state takes the Other
            // path. MEASUREPROGRESS and any unlisted status leave the report values unchanged.
            switch (this.StatusExamination)
            {
                case EmMeasurement.STS_EXAMINATION.NORMALENDOK:
                    GetInformataion_aftermeasurement_NormalEndOK();
                    break;
                case EmMeasurement.STS_EXAMINATION.NORMALEND:        //手動
                case EmMeasurement.STS_EXAMINATION.ERRORSTOP:         //エラー
                case EmMeasurement.STS_EXAMINATION.SUSPEND:          //中断
                case EmMeasurement.STS_EXAMINATION.COMMERROR:        //通信エラー
                case EmMeasurement.STS_EXAMINATION.NORMALENDNG:      //時間指定NG終了
                case EmMeasurement.STS_EXAMINATION.NORMALENDNG_OUTOFRANGE:      //時間指定NG終了-測定範囲外（内部情報が測定値規定範囲外）
                    GetInformation_aftermeasurement_Other();
                    break;
                case EmMeasurement.STS_EXAMINATION.MEASUREPROGRESS:
                    break;
            }
        }

        #endregion
        #region 計算処理



        /// <summary>
        /// 測定値の平均を取得する
        /// </summary>
        /// <returns></returns>
        protected double GetPowerAverage(List<DT_MeasurementInformation> measlist)
        {
            // An empty or null list gives 0 instead of a division by zero.
            if (measlist == null||measlist.Count==0)
            {
                return 0;
            }

            double ret = 0;
            int index = 0;
            foreach (DT_MeasurementInformation item in measlist)
            {
                ret += item.Power;
                index++;
            }
            // Arithmetic mean of Power: readings of 10, 12 and 14 give 12.
            ret = ret / index;

            return ret;
        }


        /// <summary>
        /// 積算情報の平均を取得する
        /// </summary>
        /// <returns></returns>
        protected double GetIntegPower(List<DT_MeasurementInformation> measlist)
        {
            // An empty or null list gives 0 for the energy.
            if (measlist == null || measlist.Count == 0)
            {
                return 0;
            }

            // In fixed-time mode the integration is treated as running from the start, so the last
            // sample's Wh is the total.
            if (m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                return measlist[measlist.Count - 1].Wh;
            }

            // In judgement mode the energy within the window is the difference of the cumulative
            // readings: 1.20 at the first sample and 1.50 at the last give 0.30.
            return measlist[measlist.Count - 1].Wh - measlist[0].Wh;
        }

        /// <summary>
        /// Fills the stability-check display data. Times come from the stored millisecond values;
        /// each method's slot gets a fresh condition only when its judgement has just run (flag set
        /// by EndJudgement or stableCheckDiplay_Update), and the flag is cleared here, so a
        /// condition is shown as enabled only in the first call after a judgement.
        /// </summary>
        public void GetStableCheckData()
        {
            // 安定度確認データ要素更新

            // 経過時間
            m_Stablecheck.ExamPasttime = PastTimemSec;
            // 試験開始時間
            m_Stablecheck.StartTime = new DateTime(this.m_MeasureStartTime * 10000);
            // 試験終了時間（現時点）
            m_Stablecheck.EndTime = new DateTime(this.m_MeasureEndTime * 10000);

            // Slot 0 belongs to LR; a disabled method is always shown as disabled.
            if (m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled)
            {
                // The judgement object must exist here, since it is read whenever its method is
                // enabled.
                if (m_judge_LR.IsStableCheckDataUpdate)
                {
                    // Clearing the flag first means the next call marks this slot disabled unless
                    // a new judgement has run.
                    m_judge_LR.IsStableCheckDataUpdate = false;
                    m_Stablecheck.StableCheckCondition[0] = m_judge_LR.StableCheckOneCondition;
                    m_Stablecheck.StableCheckCondition[0].IsConditionEnabled = m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled;
                }
                else 
                {
                    // Between judgements the slot keeps its old condition but is marked disabled.
                    m_Stablecheck.StableCheckCondition[0].IsConditionEnabled = false;
                }
            }
            else
            {
                // With the method off, the assigned flag is false.
                m_Stablecheck.StableCheckCondition[0].IsConditionEnabled = m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled;
            }

            if (m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled)
            {
                if (m_judge_CA.IsStableCheckDataUpdate)
                {
                    m_judge_CA.IsStableCheckDataUpdate = false;
                    m_Stablecheck.StableCheckCondition[1] = m_judge_CA.StableCheckOneCondition;
                    m_Stablecheck.StableCheckCondition[1].IsConditionEnabled = m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled;
                }
                else
                {
                    m_Stablecheck.StableCheckCondition[1].IsConditionEnabled = false;
                }
            }
            else
            {
                m_Stablecheck.StableCheckCondition[1].IsConditionEnabled = m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled;
            }

            if (m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled)
            {
                if (m_judge_SP1.IsStableCheckDataUpdate)
                {
                    m_judge_SP1.IsStableCheckDataUpdate = false;
                    m_Stablecheck.StableCheckCondition[2] = m_judge_SP1.StableCheckOneCondition;
                    m_Stablecheck.StableCheckCondition[2].IsConditionEnabled = m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled;
                }
                else
                {
                    m_Stablecheck.StableCheckCondition[2].IsConditionEnabled = false;
                }
            }
            else
            {
                m_Stablecheck.StableCheckCondition[2].IsConditionEnabled = m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled;
            }

            if (m_ConditionSetting.Cond.AverageReading4_SP2_Enabled)
            {
                if (m_judge_SP2.IsStableCheckDataUpdate)
                {
                    m_judge_SP2.IsStableCheckDataUpdate = false;
                    m_Stablecheck.StableCheckCondition[3] = m_judge_SP2.StableCheckOneCondition;
                    m_Stablecheck.StableCheckCondition[3].IsConditionEnabled = m_ConditionSetting.Cond.AverageReading4_SP2_Enabled;
                }
                else
                {
                    m_Stablecheck.StableCheckCondition[3].IsConditionEnabled = false;
                }
            }
            else
            {
                m_Stablecheck.StableCheckCondition[3].IsConditionEnabled = m_ConditionSetting.Cond.AverageReading4_SP2_Enabled;
            }

            if (m_ConditionSetting.Cond.AverageReading5_SAE_Enabled)
            {
                if (m_judge_SAE.IsStableCheckDataUpdate)
                {
                    m_judge_SAE.IsStableCheckDataUpdate = false;
                    m_Stablecheck.StableCheckCondition[4] = m_judge_SAE.StableCheckOneCondition;
                    m_Stablecheck.StableCheckCondition[4].IsConditionEnabled = m_ConditionSetting.Cond.AverageReading5_SAE_Enabled;
                }
                else
                {
                    m_Stablecheck.StableCheckCondition[4].IsConditionEnabled = false;
                }
            }
            else
            {
                m_Stablecheck.StableCheckCondition[4].IsConditionEnabled = m_ConditionSetting.Cond.AverageReading5_SAE_Enabled;
            }
        }

        /// <summary>
        /// ﾚﾝｼﾞ値文字列表示（前回値の処理を踏襲） 
        /// </summary>
        /// <param name="al"></param>
        /// <param name="strCurrentRange"></param>
        /// <returns></returns>
        public string GetCurrentRangeString(ArrayList al, string strCurrentRange)
        {
            // ArrayListがnullならば空文字列を返す
            if (al == null)
            {
                // A null list yields an empty label.
                return string.Empty;
            }

            // Returns the label of the first entry whose decimal value equals the parsed range;
            // the string is parsed again for every entry.
            for (int i = 0; i < al.Count; i++)
            {
                CSettingValue settingValue = (CSettingValue)al[i];
                decimal current;
                // Parsed with the invariant culture, so "0.5" is read the same way whatever the
                // system's decimal separator.
                NumStringUtility.TryParseDecimalByInvariantCulture(strCurrentRange, out current,  NumberStyles.Number);

                // Exact decimal equality: "0.50" matches an entry of 0.5, because decimal equality
                // ignores trailing zeros.
                if (settingValue.DecimalValue == current)
                {
                    // ﾚﾝｼﾞ値文字列返信
                    return settingValue.Label;
                }
            }
            // 空文辞列返信
            return string.Empty;
        }

        /// <summary>
        /// 基準電圧ﾚﾝｼﾞ値文字列表示（前回値の処理を踏襲） 
        /// </summary>
        /// <param name="al"></param>
        /// <param name="strVoltRange"></param>
        /// <returns></returns>
        public string GetVoltRangeString(ArrayList al, string strVoltRange)
        {
            // ArrayListがnullならば空文字列を返す
            if (al == null)
            {
                // Same search as for the current range, for the voltage range list.
                return string.Empty;
            }

            for (int i = 0; i < al.Count; i++)
            {
                CSettingValue settingValue = (CSettingValue)al[i];
                decimal current;
                NumStringUtility.TryParseDecimalByInvariantCulture(strVoltRange, out current, NumberStyles.Number);

                if (settingValue.DecimalValue == current)
                {
                    // ﾚﾝｼﾞ値文字列返信
                    return settingValue.Label;
                }
            }

            // 空文辞列返信
            return string.Empty;
        }

        /// <summary>
        /// CSettingValueクラスの返却
        /// </summary>
        /// <param name="al"></param>
        /// <param name="strVoltRange"></param>
        /// <returns></returns>
        public CSettingValue GetVoltRangeSettingValue(ArrayList al, string strVoltRange)
        {
            // ArrayListがnullならばnullを返す
            if (al == null)
            {
                // Returns the matching entry itself, or null when the list is null or nothing
                // matches.
                return null;
            }

            for (int i = 0; i < al.Count; i++)
            {
                CSettingValue settingValue = (CSettingValue)al[i];
                // decimal.Parse uses the current culture and throws a FormatException on text that
                // is not a number.
                decimal current = decimal.Parse(strVoltRange);

                if (settingValue.DecimalValue == current)
                {
                    return settingValue;
                }
            }

            // 該当なし
            return null;
        }

        /// <summary>
        /// ﾚﾝｼﾞ値計算
        /// </summary>
        /// <param name="al"></param>
        /// <param name="dVolvalue">定格値</param>
        public decimal GetVoltRangeValue(ArrayList al, int dVolvalue)
        {
            // ArrayListがnullならば0を返す
            if (al == null)
            {
                // Picks the smallest listed range strictly above the rated value, assuming the
                // list is in ascending order: with 150, 300, 600 and 230 it returns 300, with 300
                // it also returns 600, and with 700 it falls back to the last entry, 600.
                return 0;
            }

            // ﾚﾝｼﾞ候補値分ループ
            for (int i = 0; i < al.Count; i++)
            {
                CSettingValue settingValue = (CSettingValue)al[i];
                // Strictly greater, so a rated value equal to a range moves on to the next one.
                if (settingValue.DecimalValue > dVolvalue)
                {
                    // ﾚﾝｼﾞ値
                    return settingValue.DecimalValue;
                }
            }
            // ﾚﾝｼﾞ値
            return ((CSettingValue)al[al.Count - 1]).DecimalValue;
        }
        #endregion

        // 本処理は、画面表示専用の安定度確認条件更新用メソッドです。
        /// <summary>
        /// 安定度確認表示の更新
        /// </summary>
        public void stableCheckDiplay_Update()
        {
            // LR法
            if (m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled)
            {
                // Used for the display only: each enabled method is fetched, initialised, flagged
                // and asked to register a data point, so the next GetStableCheckData copies its
                // condition.
                m_judge_LR = Judgement_LR.GetInstance();
                m_judge_LR.Initialize(this);
                // Setting the flag is what makes GetStableCheckData copy this method's condition
                // on its next call.
                m_judge_LR.IsStableCheckDataUpdate = true;
                m_judge_LR.RegistStableCheckOneData();
            }

            // CA法
            if (m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled)
            {
                m_judge_CA = Judgement_CA.GetInstance();
                m_judge_CA.Initialize(this);
                m_judge_CA.IsStableCheckDataUpdate = true;
                m_judge_CA.RegistStableCheckOneData();
            }

            // SP1法
            if (m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled)
            {
                m_judge_SP1 = Judgement_SP1.GetInstance();
                m_judge_SP1.Initialize(this);
                m_judge_SP1.IsStableCheckDataUpdate = true;
                m_judge_SP1.RegistStableCheckOneData();
            }

            // SP2法
            if (m_ConditionSetting.Cond.AverageReading4_SP2_Enabled)
            {
                m_judge_SP2 = Judgement_SP2.GetInstance();
                m_judge_SP2.Initialize(this);
                m_judge_SP2.IsStableCheckDataUpdate = true;
                m_judge_SP2.RegistStableCheckOneData();
            }

            // SAE法
            if (m_ConditionSetting.Cond.AverageReading5_SAE_Enabled)
            {
                m_judge_SAE = Judgement_SAE.GetInstance();
                m_judge_SAE.Initialize(this);
                m_judge_SAE.IsStableCheckDataUpdate = true;
                m_judge_SAE.RegistStableCheckOneData();
            }
        }

        // 試験情報確認用メソッド
        #region 試験情報確認

        /// <summary>
        /// 測定値をもとに安定度判定確認を行い、上下限とエラーステータスを確認
        /// </summary>
        /// <returns></returns>
        internal bool IsMeasureInformationOutofRange()
        {
            // Only a stop by a judgement method is checked; "PERIOD" and any other factor leave
            // the flag as it is and only report it.
            switch (m_MeasurementInformationList.StopFactor)
            {
                case "LR":
                case "CA":
                case "SP1":
                case "SP2":
                case "SAE":
                    // エラーフラグをクリア
                    if ((m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.STABLEOK_POWER_MEASURE_OUTOFRANGE) != 0)
                    {
                        // XOR toggles the bit, so it is applied only when the bit is set; that
                        // makes it a clear.
                        m_ErrorInfo_Examination.MeasurementErrorStatus ^= ErrorInformation.STABLEOK_POWER_MEASURE_OUTOFRANGE;
                    }

                    int i = 0;

                    // The window comes from the judgement object named by the stop factor, as in
                    // the report path.
                    GetCalcTime();

                    // The same scratch fields used by the report methods are rebuilt here, so
                    // calling this method replaces what they hold.
                    m_MeasInfoList_CalcPeriod = new List<DT_MeasurementInformation>();
                    m_measinfo_aftermeasurement = new DT_MeasurementInformationList();

                    foreach (DT_MeasurementInformation mi in this.m_MeasurementInformationList_EndJudge.MeasurementInformationList)
                    {
                        // Same window as the report: after warm-up, up to and including the total
                        // time.
                        if (mi.ExamPasttime > m_WormupEndTimemSec_aftermeasurement &&
                            mi.ExamPasttime <= m_TotalTime_mSec_aftermeasurement)
                        {
                            m_MeasInfoList_CalcPeriod.Add(mi);

                            if (i == 0)
                            {
                                m_measinfo_aftermeasurement.Uncertainty_Ue = mi.Uncertainty_Ue;
                                m_measinfo_aftermeasurement.Permitted = mi.Permitted;
                            }
                            else
                            {
                                if (m_measinfo_aftermeasurement.Uncertainty_Ue < mi.Uncertainty_Ue)
                                {
                                    m_measinfo_aftermeasurement.Uncertainty_Ue = mi.Uncertainty_Ue;
                                }
                                m_measinfo_aftermeasurement.Permitted = mi.Permitted;
                            }

                            // A sample is out of range once its measured uncertainty reaches the
                            // permitted value: Permitted 0.05 with Ue 0.06, or both 0.05, sets the
                            // flag.
                            if (mi.Permitted <= mi.Uncertainty_Ue)
                            {
                                m_ErrorInfo_Examination.MeasurementErrorStatus |= ErrorInformation.STABLEOK_POWER_MEASURE_OUTOFRANGE;
                                // The first failing sample is enough; the rest of the window is
                                // not scanned.
                                break;
                            }
                        }
                    }

                    break; //case終了
                // For "PERIOD" the flag keeps whatever value it already had.
                case "PERIOD":
                    break; //case終了
            }

            // True when the out-of-range bit is set after the scan.
            return ((m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.STABLEOK_POWER_MEASURE_OUTOFRANGE) == ErrorInformation.STABLEOK_POWER_MEASURE_OUTOFRANGE);
        }

        /// <summary>
        /// 電源情報をもとに上下限確認をしてエラーステータスを確認
        /// </summary>
        /// <returns></returns>
        internal bool IsPowerInformationOutofRange()
        {

            // True when any of the eight supply limit bits collected by CheckUpperLower has
            // reached the examination copy.
            return ((m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.VOLTAGE_OVER_UPPER) == ErrorInformation.VOLTAGE_OVER_UPPER ||
                    (m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.FREQUENCY_OVER_UPPER) == ErrorInformation.FREQUENCY_OVER_UPPER ||
                    (m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.CF_OVER_UPPER) == ErrorInformation.CF_OVER_UPPER ||
                    (m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.THD_OVER_UPPER) == ErrorInformation.THD_OVER_UPPER ||
                    (m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.VOLTAGE_OVER_LOWER) == ErrorInformation.VOLTAGE_OVER_LOWER ||
                    (m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.FREQUENCY_OVER_LOWER) == ErrorInformation.FREQUENCY_OVER_LOWER ||
                    (m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.CF_OVER_LOWER) == ErrorInformation.CF_OVER_LOWER ||
                    (m_ErrorInfo_Examination.MeasurementErrorStatus & ErrorInformation.THD_OVER_LOWER) == ErrorInformation.THD_OVER_LOWER);
        }

        /// <summary>
        /// エラーステータスから電流のレンジオーバー又は波高値オーバーのｴﾗｰがあるかを確認するメソッド
        /// </summary>
        /// <returns></returns>
        internal bool IsRangeOverError_I()
        {
            // A null error object or an empty bit-field means no current overload.
            if (m_ErrorInfo == null || m_ErrorInfo.MeasurementErrorStatus == 0)
            {
                return false;
            }
            return ((m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.RANGE_OVER_I) == ErrorInformation.RANGE_OVER_I  ||
                    (m_ErrorInfo.MeasurementErrorStatus & ErrorInformation.PEAK_OVER_I) == ErrorInformation.PEAK_OVER_I);
        }
        
        /// <summary>
        /// 測定値データが"o.r"（上限値内でない）値をもっているかどうか
        /// </summary>
        /// <returns></returns>
        internal bool IsMeasureDataOverRange(MeasDataForIEC62301 Iec62301Data)
        {
            // Channel 0 is read for each item; the meter's text for an out-of-range value contains
            // "o.r", which the code looks for in each reading.
            int ch = 0;
            CMeasItem PowerItem = Iec62301Data.m_TestTargetData.m_Power;
            if (PowerItem != null)
            {
                String strData = PowerItem.GetMeasValueString(ch, 0, 0, true);
                // The items are checked in the order Power, Wh, VA, m_CfI and m_Pf; the first
                // match returns true and missing items are skipped.
                if (strData.Contains("o.r"))
                {
                    return true;
                }
            }
            CMeasItem WhItem = Iec62301Data.m_TestTargetData.m_Wh;
            if (WhItem != null)
            {
                String strData = WhItem.GetMeasValueString(ch, 0, 0, true);
                if (strData.Contains("o.r"))
                {
                    return true;
                }
            }
            CMeasItem VaItem = Iec62301Data.m_TestTargetData.m_VA;
            if (VaItem != null)
            {
                String strData = VaItem.GetMeasValueString(ch, 0, 0, true);
                if (strData.Contains("o.r"))
                {
                    return true;
                }
            }
            // This entry reads the m_CfI item.
            CMeasItem IpkItem = Iec62301Data.m_TestTargetData.m_CfI;
            if (IpkItem != null)
            {
                String strData = IpkItem.GetMeasValueString(ch, 0, 0, true);
                if (strData.Contains("o.r"))
                {
                    return true;
                }
            }
            // This entry reads the m_Pf item.
            CMeasItem IrmsItem = Iec62301Data.m_TestTargetData.m_Pf;
            if (IrmsItem != null)
            {
                String strData = IrmsItem.GetMeasValueString(ch, 0, 0, true);
                if (strData.Contains("o.r"))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 測定データが存在するか否か
        /// </summary>
        /// <returns></returns>
        internal bool IsMeasuredDataExist()
        {
            // Both lists must hold at least one sample; one empty list is enough to report no
            // data.
            if (m_MeasurementInformationList.MeasurementInformationList.Count > 0
                && m_PowerInfomationList.PowerInformationList.Count > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// ファイルのパスの長さチェック
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal bool IsFilePathNameMaxLengthError(string fileName)
        {
            //ディレクトリは248文字以内
            string dir = Path.GetDirectoryName(fileName);
            // Path.GetDirectoryName returns only the directory part; a directory of 248 characters
            // or more is rejected, so 247 is the longest accepted.
            if (dir.Length >= 248)
            {
                return true;
            }

            //ファイル名260文字以内
            dir = Path.GetFileName(fileName);
            // The file name alone is checked against 260 characters, separately from the
            // directory.
            if (dir.Length >= 260)
            {
                return true;
            }
            return false;

        }

        #endregion
        // 試験情報クリア用メソッド
        #region 情報クリア

        /// <summary>
        /// 各判定方法判定制御の内容クリア＆データ破棄
        /// </summary>
        public void Information_Clear()
        {
            // サンプリングレートは通信スレッド開始時にのみ設定されるので引き継ぐ
            string strSamplingRate = m_MeasurementInformationList.SamplingRate;

            // 取得値情報
            m_MeasurementInformationList.MeasurementInformationList.Clear();
            // The lists are emptied, detached and disposed before new objects replace them below.
            m_MeasurementInformationList.MeasurementInformationList = null;
            // Dispose is called after the inner list has been set to null.
            m_MeasurementInformationList.Dispose();

            // 電源情報情報
            m_PowerInfomationList.PowerInformationList.Clear();
            m_PowerInfomationList.PowerInformationList = null;
            // The supply list is torn down the same way as the measurement list.
            m_PowerInfomationList.Dispose();

            // 停止時情報確認
            m_MeasurementInformationList_EndJudge.Dispose();
            // The end-judge copies are disposed without clearing their inner lists first.
            m_PowerInfomationList_EndJudge.Dispose();

            // 試験情報
            m_ExamInformation = null;

            // 安定度確認データ
            m_Stablecheck = null;

            // エラー情報
            m_ErrorInfo = null;

            // 傾向グラフデータ
            m_TrendGraphData = null;



            //
            // 試験情報作り直し
            //

            // 取得値情報
            m_MeasurementInformationList = new DT_MeasurementInformationList();
            // The sampling rate saved above is written back, since UpdateMeasData parses it on
            // every call and it is not set again at this point.
            m_MeasurementInformationList.SamplingRate = strSamplingRate;

            // パワー情報
            m_PowerInfomationList = new DT_PowerInformationList(m_ConditionSetting);

            // 停止時情報確認
            m_MeasurementInformationList_EndJudge = new DT_MeasurementInformationList();
            // 停止時情報確認
            m_PowerInfomationList_EndJudge = new DT_PowerInformationList(m_ConditionSetting);

            // 試験情報
            m_ExamInformation = new DT_ExamInformation();
      
            // 安定度確認データ
            m_Stablecheck = new DT_StableCheck();


            // 各判定方法のインスタンスを破棄
            Judgement_LR.m_Judgement_LR = null;
            // The static instance field of each judgement class is set to null. The instance
            // fields m_judge_LR and so on in this class still refer to the old objects until the
            // next GetInstance call replaces them.
            Judgement_CA.m_Judgement_CA = null;
            Judgement_SP1.m_Judgement_SP1 = null;
            Judgement_SP2.m_Judgement_SP2 = null;
            // After the rebuild, Initialize writes the default limits into the new power list and
            // creates fresh error objects, which also replaces the null m_ErrorInfo set above.
            Judgement_SAE.m_Judgement_SAE = null;

            // 傾向グラフデータ
            m_TrendGraphData = new DT_TrendGraph();



            // エラー情報
            Initialize();

        }
        #endregion
        #region ログ出力系
        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="ope"></param>
        /// <param name="msg"></param>
        public void AddPowerMeasurementLogString(LogOperation.MachineOperationType ope, string msg)
        {
            // Uses the elapsed time in milliseconds converted to ticks, so log lines carry the
            // time since the start, not the clock time.
            TimeSpan span = new TimeSpan(m_PastTimemSec * 10000);



            //経過時間プラスして追加をすること
            string LogString = m_MeasLogger.GetLoggerString(ope, msg, span);

            // The formatted line goes to the view through the general event and is written to the
            // table log with a clock timestamp.
            MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AddLogString, LogString);
            ExecuteServiceNotify(ea);

            // WrapperWritetbl adds the clock time in front, so the table has both the clock time
            // and the elapsed time.
            WrapperWritetbl(LogString);
        }

        /// <summary>
        /// 自動更新のチェック状態を変更する
        /// </summary>
        /// <param name="bChecked"></param>
        public void AutoUpdateCheckedChange(bool bChecked)
        {
            // Carries the new check state to the view; the field bAutoUpdate is not changed here.
            MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.AutoUpdate, bChecked);
            ExecuteServiceNotify(ea);
        }
        
        /// <summary>
        /// 各種文字列から前に語句を付けて返す
        /// </summary>
        /// <param name="ope"></param>
        /// <param name="msg"></param>
        public string GetPDFReportSTATUSString(LogOperation.MachineOperationType ope, string msg)
        {
            // Operation types not listed below, such as StabilityOK or StabilityNG, give an empty
            // string.
            string lStatusString = string.Empty;
            string lstr = string.Empty;

            // Each case puts a resource prefix directly before the message, with no separator in
            // between.
            switch (ope)
            {
                case LogOperation.MachineOperationType.Abort:
                    lstr = Resources.STR_LOG_Abort;
                    lStatusString = string.Format("{0}{1}", lstr, msg);
                    break;
                case LogOperation.MachineOperationType.Finish:
                    lstr = Resources.STR_LOG_Finish;
                    lStatusString = string.Format("{0}{1}", lstr, msg);
                    break;
                case LogOperation.MachineOperationType.OverLimit:
                    lstr = Resources.STR_LOG_OverLimit;
                    lStatusString = string.Format("{0}{1}", lstr, msg);
                    break;
                case LogOperation.MachineOperationType.UnderLimit:
                    // UnderLimit takes the same prefix text as OverLimit.
                    lstr = Resources.STR_LOG_OverLimit;
                    lStatusString = string.Format("{0}{1}", lstr, msg);
                    break;
                case LogOperation.MachineOperationType.Error:
                    lstr = Resources.STR_LOG_Error;
                    lStatusString = string.Format("{0}{1}", lstr, msg);
                    break;
                case LogOperation.MachineOperationType.ErrorCommunication:
                    lstr = Resources.STR_LOG_ErrorCommunication;
                    lStatusString = string.Format("{0}{1}", lstr, msg);
                    break;
                case LogOperation.MachineOperationType.ErrorOther:
                    lstr = Resources.STR_LOG_ErrorOther;
                    lStatusString = string.Format("{0}{1}", lstr, msg);
                    break;
            }

            // This text goes into StopErrorContent in the stop paths above.
            return lStatusString;


        }

        /// <summary>
        /// Hands the folder check to the concrete logger; the cast needs the stored logger to be a
        /// PowerMeasurementLogger.
        /// </summary>
        public void WrapperFolderCheck()
        {
            PowerMeasurementLogger rulogger = (PowerMeasurementLogger)this.m_MeasLogger;
            rulogger.FolderCheck();
        }
        /// <summary>
        /// Hands the log file name setup to the concrete logger, with the same cast requirement.
        /// </summary>
        public void WrapperSetLogOutputFileName()
        {
            PowerMeasurementLogger plogger = (PowerMeasurementLogger)this.m_MeasLogger;
            plogger.SetLogOutputFileName();
        }

        /// <summary>
        /// Writes one table line: the current clock time as year/month/day
        /// hour:minute:second.millisecond with zero padding, then a space and the message.
        /// </summary>
        public void WrapperWritetbl(string Message)
        {
            PowerMeasurementLogger plogger = (PowerMeasurementLogger)this.m_MeasLogger;

            //yyyy/mm/dd hh:mm:ss.fff メッセージ
            DateTime dt = DateTime.Now;
            // The D formats pad with zeros, so month 3 becomes 03 and millisecond 7 becomes 007.
            string strSaveString = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}.{6:D3} {7}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond, Message);

            plogger.WriteTable(strSaveString);
        }
        #endregion

        #region 文字表示仕様に沿って、ランレングスを表示する為の文字列を切り詰める表示処理
        /// <summary>
        /// Controlで文字列を表示する場合の文字列長さ取得
        /// </summary>
        /// <param name="Cntl">表示を行うTextBox</param>
        /// <param name="str">表示文字列</param>
        /// <returns>そのTextBoxに対して文字列の長さを返す</returns>
        internal float GetStringWidth(System.Windows.Forms.Control Cntl, string str)
        {
            // The Graphics object is disposed by the using block; the width is measured with the
            // control's own font.
            using (Graphics g = Cntl.CreateGraphics())
            {
                return g.MeasureString(str, Cntl.Font).Width;
            }
        }

        /// <summary>
        /// 単一行のTextBoxに対して制限長さ分のみを返す
        /// </summary>
        /// <param name="Cntl">表示を行うTextBox</param>
        /// <param name="str">表示文字列</param>
        /// <returns>車線行のTextBoxに対して制限長さ分のみ</returns>
        internal string GetDisplayString_SingleLine(System.Windows.Forms.Control Cntl, string str)
        {
            // Null or empty text is returned as it came in.
            if (string.IsNullOrEmpty(str) || str.Length == 0)
            {
                return str;
            }

            float strlen = GetStringWidth(Cntl, str);

            // Ten pixels of the client width are kept as a margin: in a 200 px box, text up to
            // just under 190 px is returned whole.
            Size sz = Cntl.ClientSize;

            // Text narrower than the usable width is returned unchanged and no truncation loop
            // runs.
            if (sz.Width - 10 > strlen)
            {
                return str;
            }

            string tmpstr = string.Empty;
            float tmplen = 0;
            string returnstr = string.Empty;
            // Grows the prefix one character at a time, with "..." attached, until it becomes too
            // wide.
            for (int i = 0; i < str.Length; i++)
            {
                // At i the prefix has i characters; at i equal to 0 it is "..." alone.
                tmpstr = str.Substring(0, i) + "...";
                tmplen = GetStringWidth(Cntl, tmpstr);
                if (sz.Width - 10 < tmplen)
                {
                    // If even "..." does not fit, the whole text is returned.
                    if (i == 0)
                    {
                        returnstr = str;
                        break;
                    }
                    // The prefix of i−1 characters fitted on the previous pass, so this is the
                    // longest prefix that fits with the ellipsis.
                    returnstr = str.Substring(0, i - 1) + "...";
                    break;
                }
            }

            // If every prefix with the ellipsis fits, the loop finishes without a match and this
            // returns the empty string.
            return returnstr;
        }


        /// <summary>
        /// 単一行のTextBoxに対して制限長さ分のみを返す。 "..."は付けない
        /// </summary>
        /// <param name="Cntl">表示を行うTextBox</param>
        /// <param name="str">表示文字列</param>
        /// <returns>車線行のTextBoxに対して制限長さ分のみ</returns>
        internal string GetDisplayString_SingleLine_OnlyString(System.Windows.Forms.Control Cntl, string str)
        {
            // Same search as GetDisplayString_SingleLine without the ellipsis;
            // GetDisplayString_MultiLine uses it to cut a full line.
            if (string.IsNullOrEmpty(str) || str.Length == 0)
            {
                return str;
            }

            float strlen = GetStringWidth(Cntl, str);

            Size sz = Cntl.ClientSize;

            if (sz.Width - 10 > strlen)
            {
                return str;
            }

            string tmpstr = string.Empty;
            float tmplen = 0;
            string returnstr = string.Empty;
            for (int i = 0; i < str.Length; i++)
            {
                // Only the bare prefix is measured here, so each line can hold a few more
                // characters than with the ellipsis.
                tmpstr = str.Substring(0, i);
                tmplen = GetStringWidth(Cntl, tmpstr);
                if (sz.Width - 10 < tmplen)
                {
                    if (i == 0)
                    {
                        returnstr = str;
                        break;
                    }
                    // i−1 characters is the last prefix that fitted; the caller removes exactly
                    // that many characters from the remaining text.
                    returnstr = str.Substring(0, i - 1);
                    break;
                }
            }

            return returnstr;
        }



        /// <summary>
        /// 複数行のTextBoxに対して全角のランレングスを示す為に制限長さ分ずつを返す
        /// </summary>
        /// <param name="Cntl">表示を行うTextBox</param>
        /// <param name="str">表示文字列</param>
        /// <param name="linenum">表示行</param>
        /// <returns>複数行のTextBoxに対して制限長さ分を累積した文字列</returns>
        internal string GetDisplayString_MultiLine(System.Windows.Forms.Control Cntl, string str, int linenum)
        {
            // Fills up to linenum lines: each full line is cut to the box width, and the last
            // allowed line ends with "...".
            if (string.IsNullOrEmpty(str) || str.Length == 0)
            {
                return str;
            }

            float strlen = GetStringWidth(Cntl, str);

            Size sz = Cntl.ClientSize;

            string tmpstr = str;
            string disp = string.Empty;
            string aaa = string.Empty;
            // i counts the lines used; it starts at 1 for the first line.
            int i = 1;

            // 設定した行数を超えるまで
            while (true)
            {

                // If the rest of the text fits on one line it is returned unchanged and the loop
                // stops.
                disp = GetDisplayString_SingleLine(Cntl, tmpstr);

                // Equal text means the rest fits, so it is appended and the loop stops.
                if (tmpstr.Equals(disp))
                {
                    // 指定文字数を超えない段階で制限文字が一致した場合，即時終了
                    aaa += tmpstr;
                    break;
                }

                // 指定最大行数だったら ，加算してから抜ける
                if (i >= linenum)
                {
                    // 制限行の文字が終わる位置（改行）まで取得する
                    aaa += disp;
                    // On the last allowed line the ellipsis form is appended, which ends the
                    // result.
                    break;
                }


                //次の行の表示文字列を取得する
                disp = GetDisplayString_SingleLine_OnlyString(Cntl, tmpstr);
                // The lines are concatenated with no separator, so the result relies on the
                // control wrapping at the same width.
                aaa += disp;
                // Removes exactly the characters just placed, so the next line starts where this
                // one ended.
                tmpstr = tmpstr.Substring(disp.Length);

                // The loop ends at the latest when i reaches linenum, even if a line returns
                // empty.
                i += 1;
            }

            string returnstr = aaa;
            return returnstr;
        }
        #endregion
        #region ダミーデータ処理（ファイル処理の動作確認で、測定値関連が動いていない部分の確認用） 開発分解出荷実施時に消す
        /// <summary>
        /// 測定ダミーデータ生成
        /// </summary>
        /// <param name="Iec62301Data"></param>
        public void MAKE_DUMMY_MEAS_DATA(MeasDataForIEC62301 Iec62301Data)
        {
            // Sampling rate for the generated series; a rate that cannot be parsed falls back to
            // 200 ms.
            long SamplingRate = 0;
            long dSamplingRate = 0;

            // TryParse avoids the exception long.Parse would raise on a missing or invalid rate.
            if (long.TryParse(m_MeasurementInformationList.SamplingRate, out SamplingRate))
            {
                dSamplingRate = SamplingRate;
            }
            else
            {
                dSamplingRate = 200;
            }

            // Elapsed time since the start in ticks; the start is kept in milliseconds, hence the
            // multiplication by 10000.
            TimeSpan tmpspan = new TimeSpan(DateTime.Now.Ticks - m_MeasureStartTime * 10000);

            int i;
            // 経過時間をサンプリングレートで割って作成するデータ数を求める
            int gotbase = (int)(tmpspan.TotalMilliseconds / dSamplingRate);
            // The count is elapsed milliseconds over the rate, truncated: 10,500 ms at 200 ms
            // gives 52 records, at 0, 200, …, 10,200 ms.
            Random rnd = new Random();

            // The text forms of the readings are requested, but the results are not kept.
            Iec62301Data.m_PowerSourceData.m_Voltage.GetMeasValueString(0, 0, 0, true);
            Iec62301Data.m_PowerSourceData.m_FreqU.GetMeasValueString(0, 0, 0, true);
            Iec62301Data.m_PowerSourceData.m_CfU.GetMeasValueString(0, 0, 0, true);
            Iec62301Data.m_PowerSourceData.m_ThdU.GetMeasValueString(0, 0, 0, true);
            Iec62301Data.m_TestTargetData.m_Power.GetMeasValueString(0, 0, 0, true);
            Iec62301Data.m_TestTargetData.m_Pf.GetMeasValueString(0, 0, 0, true);
            Iec62301Data.m_TestTargetData.m_CfI.GetMeasValueString(0, 0, 0, true);
            Iec62301Data.m_TestTargetData.m_Pf.GetMeasValueString(0, 0, 0, true);
            Iec62301Data.m_TestTargetData.m_Wh.GetMeasValueString(0, 0, 0, true);

            // パワー情報・測定値情報の元データ
            DT_PowerInformation dtpi = new DT_PowerInformation();
            DT_MeasurementInformation dtmi = new DT_MeasurementInformation();

            // Each call appends a full series starting at time 0 to the current lists, without
            // removing earlier entries.
            for (i = 0; i < gotbase; i++)
            {
                double gotvalue = 0;


                // パワー情報を作成する
                DT_PowerInformation rpi = dtpi.CloneCopy();
                // Supply records are clones of one empty record with only the time set.
                rpi.ExamPasttime = i * dSamplingRate;
                m_PowerInfomationList.PowerInformationList.Add(rpi);
                m_PowerInfomationList.ExamPasttime = rpi.ExamPasttime;



                //測定値情報を作成する

                DT_MeasurementInformation rdtmi = dtmi.CloneCopy();

                rdtmi.ExamPasttime = i * dSamplingRate;
                if (Iec62301Data.m_TestTargetData.m_Power != null)
                {
                    rdtmi.Power = (Iec62301Data.m_TestTargetData.m_Power.GetMeasValue(0, 0, 0));
                    // rnd.Next(2) returns 0 or 1, so the factor is −1 or 0: each record's power is
                    // either 1 % lower than the reading or unchanged.
                    gotvalue = rdtmi.Power * 0.01 * (rnd.Next(2) - 1);
                    rdtmi.Power += gotvalue;
                }


                m_MeasurementInformationList.MeasurementInformationList.Add(rdtmi);
            }
            // The elapsed time is set to the end of the series: 52 × 200 = 10,400 ms.
            m_PastTimemSec = gotbase * dSamplingRate;

            // 経過時間
            m_MeasurementInformationList.ExamPasttime = gotbase * dSamplingRate;
            m_PowerInfomationList.ExamPasttime = gotbase * dSamplingRate;

            // The summary fields are then taken from the meter's current readings, the same way as
            // during a live run.
            this.GetPowerInformation_latestdata(Iec62301Data);
            this.GetMeasurementInformation_latestdata(Iec62301Data);
        }



        /// <summary>
        /// ランダムのデータ作成の為の基本処理
        /// </summary>
        /// <param name="strvalue"></param>
        protected string GetRndomValueString(string strvalue, Random rnd, double exp)
        {

            double rndvalue = 0;
            string strtempend = string.Empty;

            // The value is expected as a number, optionally followed by a space and a unit.
            String strtemp = strvalue.Trim();
            if (string.IsNullOrEmpty(strvalue)) { return strvalue; }

            // Without a space the whole text must be a number; with a space only the part before
            // the first space is parsed. Text that does not parse is returned unchanged.
            if (strtemp.IndexOf(" ") < 0)
            {
                if (!(double.TryParse(strtemp, out rndvalue))) { return strvalue; }
                // A bare number gets a single space as suffix, so "12.5" becomes "12.5 " or "11.5
                // " with exp 1.
                strtempend = " ";
            }
            else
            {
                if (!(double.TryParse(strtemp.Substring(0, strtemp.IndexOf(" ")), out rndvalue))) { return strvalue; }
                // The suffix keeps the space and the unit: "12.5 W" yields " W", and with exp 1
                // the result is "11.5 W" or "12.5 W".
                strtempend = strtemp.Substring(strtemp.Trim().IndexOf(" "));
            }


            // rnd.Next(2) − 1 is −1 or 0, so the value is lowered by exp or left as it was.
            rndvalue = rndvalue + (exp * (rnd.Next(2) - 1));


            // The number is formatted with the default format of the current culture.
            strtemp = string.Format("{0}{1}", rndvalue, strtempend);

            return strtemp;
        }

        /// <summary>
        /// ランダムのデータ作成の為の基本処理（数値部分のみを返す場合）
        /// </summary>
        /// <param name="strvalue"></param>
        protected string GetRndomValueString_NumberPart(string strvalue, Random rnd, double exp)
        {

            // Same parse and offset as GetRndomValueString, but only the number is returned,
            // without any unit.
            double rndvalue = 0;
            string strtempend = string.Empty;

            String strtemp = strvalue.Trim();
            if (string.IsNullOrEmpty(strvalue)) { return strvalue; }

            if (strtemp.IndexOf(" ") < 0)
            {
                if (!(double.TryParse(strtemp, out rndvalue))) { return strvalue; }
            }
            else
            {
                if (!(double.TryParse(strtemp.Substring(0, strtemp.IndexOf(" ")), out rndvalue))) { return strvalue; }
                // The suffix is worked out but not used in the result.
                strtempend = strtemp.Substring(strtemp.Trim().IndexOf(" "));
            }


            rndvalue = rndvalue + (exp * (rnd.Next(2) - 1));


            // "12.5 W" with exp 1 gives "11.5" or "12.5".
            strtemp = string.Format("{0}", rndvalue);

            return strtemp;
        }



        #endregion


        #region CSV出力処理


        /// <summary>
        /// 試験条件ごとの判定方法のCSVファイルを出力する
        /// </summary>
        public void OutPutCSVData()
        {
            // Fixed-time mode writes no judgement CSV files at all.
            string strLogFooter1 = string.Empty;

            if( m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                return;
            }

            // LR法のCSVファイル
            if (m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled)
            {
                #region LR法のCSVデータ出力
                

                // Each enabled method is fetched and initialised with this service before it
                // writes its own CSV file.
                m_judge_LR = Judgement_LR.GetInstance();
                m_judge_LR.Initialize(this);
                m_judge_LR.OutPutCSVData();
                #endregion
            }
            // CA法のCSVファイル
            if (m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled)
            {
                #region CA法のCSVデータ出力

                m_judge_CA = Judgement_CA.GetInstance();
                m_judge_CA.Initialize(this);
                m_judge_CA.OutPutCSVData();
                #endregion
            }
            // SP1法のCSVファイル
            if (m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled)
            {
                #region SP1法のCSVデータ出力

                m_judge_SP1 = Judgement_SP1.GetInstance();
                m_judge_SP1.Initialize(this);
                m_judge_SP1.OutPutCSVData();
                #endregion
            }
            // SP2法のCSVファイル
            if (m_ConditionSetting.Cond.AverageReading4_SP2_Enabled)
            {
                #region SP2法のCSVデータ出力

                m_judge_SP2 = Judgement_SP2.GetInstance();
                m_judge_SP2.Initialize(this);
                m_judge_SP2.OutPutCSVData();
                #endregion
            }
            // SAE法のCSVファイル
            if (m_ConditionSetting.Cond.AverageReading5_SAE_Enabled)
            {
                #region SAE法のCSVデータ出力

                m_judge_SAE = Judgement_SAE.GetInstance();
                m_judge_SAE.Initialize(this);
                m_judge_SAE.OutPutCSVData();
                #endregion
            }
        }

        #endregion




        #region 画面更新
        /// <summary>
        /// 値を取得して、直接表示を変更させてしまう処理
        /// </summary>
        /// <param name="_Iec62301Data"></param>
        /// <param name="_ExamInformation"></param>
        internal void UpdateMeasurementDisplayAndPowerInfoDisplay(EvnoVia.MeasDataForIEC62301 _Iec62301Data, DT_ExamInformation _ExamInformation)
        {
            // The raw data object and the exam information are passed through unchanged; the
            // GetMeasuredData kind sends them to both display events.
            MeasurementEventArgs ea = new MeasurementEventArgs(EmMeasurement.NotifyInformation.GetMeasuredData, _Iec62301Data, _ExamInformation);

            ExecuteServiceNotify(ea);
        }
        #endregion



        /// <summary>
        /// 総合測定時間（有効期間）算出_これはビューで使う予定なので測り作るが、サンプリングレートに基づいて一定収集は別の機能）
        /// </summary>
        /// <returns></returns>
        internal TimeSpan GetTotalTime_Max()
        {

            // Fixed-time mode has no judged end, so the result is zero.
            if (m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                return new TimeSpan(0); ;
            }


            // Keeps the largest total time among the enabled methods, as the longest any judgement
            // can run.
            long rTotalTime_mSec = 0;


            #region 各方法における判定「終了」時間（＝測定項目値を取得していく時間 ＝サンプリング時間）を求める場合

            //LR法による判定「終了」時間（＝測定項目値を取得していく時間 ＝サンプリング時間）まで計算時間を取得する場合
            if (m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled)
            {
                m_judge_LR = Judgement_LR.GetInstance();
                m_judge_LR.Initialize(this);
                // With LR at 1,800,000 ms and CA at 2,400,000 ms, the result is 2,400,000 ms,
                // which is 40 minutes.
                if (rTotalTime_mSec < m_judge_LR.GetTotalTime_mSec)
                {
                    rTotalTime_mSec = m_judge_LR.GetTotalTime_mSec;
                }
            }


            //CA法による判定「終了」時間（＝測定項目値を取得していく時間 ＝サンプリング時間）まで計算時間を取得する場合
            if (m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled)
            {
                m_judge_CA = Judgement_CA.GetInstance();
                m_judge_CA.Initialize(this);
                if (rTotalTime_mSec < m_judge_CA.GetTotalTime_mSec)
                {
                    rTotalTime_mSec = m_judge_CA.GetTotalTime_mSec;
                }
            }

            //SP1法による判定「終了」時間（＝測定項目値を取得していく時間 ＝サンプリング時間）まで計算時間を取得する場合
            if (m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled)
            {
                m_judge_SP1 = Judgement_SP1.GetInstance();
                // SP1's total time and next check point are reset to 0 before Initialize; the
                // other methods are initialised without such a reset.
                m_judge_SP1.GetTotalTime_mSec = 0;
                m_judge_SP1.NextCheckTime_mSec = 0;
                m_judge_SP1.Initialize(this);
                if (rTotalTime_mSec < m_judge_SP1.GetTotalTime_mSec)
                {
                    rTotalTime_mSec = m_judge_SP1.GetTotalTime_mSec;
                }
            }

            //SP2法による判定「終了」時間（＝測定項目値を取得していく時間 ＝サンプリング時間）まで計算時間を取得する場合
            if (m_ConditionSetting.Cond.AverageReading4_SP2_Enabled)
            {
                m_judge_SP2 = Judgement_SP2.GetInstance();
                m_judge_SP2.Initialize(this);
                if (rTotalTime_mSec < m_judge_SP2.GetTotalTime_mSec)
                {
                    rTotalTime_mSec = m_judge_SP2.GetTotalTime_mSec;
                }
            }

            //SAE法による判定「終了」時間（＝測定項目値を取得していく時間 ＝サンプリング時間）まで計算時間を取得する場合
            if (m_ConditionSetting.Cond.AverageReading5_SAE_Enabled)
            {
                m_judge_SAE = Judgement_SAE.GetInstance();
                m_judge_SAE.Initialize(this);
                if (rTotalTime_mSec < m_judge_SAE.GetTotalTime_mSec)
                {
                    rTotalTime_mSec = m_judge_SAE.GetTotalTime_mSec;
                }
            }
            #endregion


            // Milliseconds times 10000 gives TimeSpan ticks.
            return new TimeSpan(rTotalTime_mSec * 10000);
        }

        /// <summary>
        /// 現在の経過時間で判定時刻に達している判定方式の表示名を取得する処理
        /// </summary>
        /// <returns></returns>
        internal string GetAlgorithm()
        {
            // Builds a comma list of the methods whose judgement time has come at the current
            // elapsed time, plus "PERIOD" past the limit; fixed-time mode yields "Manual" or an
            // empty string.
            string rAglorithmS = "";


            // 測定時間法の場合
            if (m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                // 最大測定時間を超えていないか
                // または、MEASURE_MAXTIME <  CYCLETIME の場合は CYCLETIME でも、サンプリングを終了する
                if (m_PastTimemSec > m_ConditionSetting.Cond.MEASURE_MAXTIME * 1000 ||
                        m_PastTimemSec > m_ConditionSetting.Cond.CYCLETIME * 10 * 1000)
                {
                    // 判定文字列は、実行方式名の文字列でOK。
                    rAglorithmS += "Manual";

                }
            }
            else
            {
                // 各試験判定方法毎の条件確認
                if (m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled)
                {
                    m_judge_LR = Judgement_LR.GetInstance();
                    m_judge_LR.Initialize(this);

                    // A method is listed whenever its judgement time is reached, whether or not
                    // its judgement was stable.
                    if (m_judge_LR.IsJudgementTime(m_PastTimemSec))
                    {
                        rAglorithmS += "LR,";
                    }
                }
                if (m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled)
                {
                    m_judge_CA = Judgement_CA.GetInstance();
                    m_judge_CA.Initialize(this);
                    if (m_judge_CA.IsJudgementTime(m_PastTimemSec))
                    {
                        rAglorithmS += "CA,";
                    }
                }
                if (m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled)
                {
                    // SP1 is queried without being fetched or initialised, so m_judge_SP1 must
                    // already be set by an earlier call.
                    if (m_judge_SP1.IsJudgementTime(m_PastTimemSec))
                    {
                        rAglorithmS += "SP1,";
                    }
                }
                if (m_ConditionSetting.Cond.AverageReading4_SP2_Enabled)
                {
                    m_judge_SP2 = Judgement_SP2.GetInstance();
                    m_judge_SP2.Initialize(this);
                    if (m_judge_SP2.IsJudgementTime(m_PastTimemSec))
                    {
                        rAglorithmS += "SP2,";
                    }
                }
                if (m_ConditionSetting.Cond.AverageReading5_SAE_Enabled)
                {
                    m_judge_SAE = Judgement_SAE.GetInstance();
                    m_judge_SAE.Initialize(this);
                    if (m_judge_SAE.IsJudgementTime(m_PastTimemSec))
                    {
                        rAglorithmS += "SAE,";
                    }
                }

                // 最大測定時間を超えたか
                if (m_PastTimemSec > m_ConditionSetting.Cond.MEASURE_MAXTIME * 1000)
                {
                    // 判定文字列は、実行方式名の文字列でOK。
                    rAglorithmS += "PERIOD,";
                }


                // 最終文字削除
                if (rAglorithmS.Length > 0)
                {
                    // Removes the trailing comma: "LR,CA,PERIOD," becomes "LR,CA,PERIOD". With
                    // nothing listed the empty string is returned.
                    rAglorithmS = rAglorithmS.Substring(0, rAglorithmS.Length - 1);
                }

            }
            // Fixed-time results never had a trailing comma, so they are returned as built.
            return rAglorithmS;
        }




        #region 測定データを m_MeasurementInformationList_EndJudge m_PowerInfomationList_EndJudge にコピーする
        /// <summary>
        /// m_MeasurementInformationList　m_PowerInfomationListを　m_MeasurementInformationList_EndJudge m_PowerInfomationList_EndJudgeにコピーして放り込む
        /// </summary>
        internal void CopyMeasurementData()
        {
            #region データ調査
            // Counts are taken once at the start, so samples added during the copy are left for
            // the next call.
            int iCountM = m_MeasurementInformationList.MeasurementInformationList.Count;
            int iCountP = m_PowerInfomationList.PowerInformationList.Count;

            #endregion

            #region 値コピー処理
            // Summary fields are copied one by one, overwriting the end-judge values on every
            // call.
            m_MeasurementInformationList_EndJudge.ApparentPower = m_MeasurementInformationList.ApparentPower;
            m_MeasurementInformationList_EndJudge.ApparentPower_MAX = m_MeasurementInformationList.ApparentPower_MAX;
            m_MeasurementInformationList_EndJudge.ApparentPower_MIN = m_MeasurementInformationList.ApparentPower_MIN;
            m_MeasurementInformationList_EndJudge.ApparentPower_UnitString = m_MeasurementInformationList.ApparentPower_UnitString;
            m_MeasurementInformationList_EndJudge.CF_I = m_MeasurementInformationList.CF_I;
            m_MeasurementInformationList_EndJudge.CF_I_MAX = m_MeasurementInformationList.CF_I_MAX;
            m_MeasurementInformationList_EndJudge.CF_I_MIN = m_MeasurementInformationList.CF_I_MIN;
            m_MeasurementInformationList_EndJudge.CF_I_UnitString = m_MeasurementInformationList.CF_I_UnitString;
            m_MeasurementInformationList_EndJudge.ExamPasttime = m_MeasurementInformationList.ExamPasttime;
            m_MeasurementInformationList_EndJudge.IntegPower = m_MeasurementInformationList.IntegPower;
            m_MeasurementInformationList_EndJudge.IntegPower_UnitString = m_MeasurementInformationList.IntegPower_UnitString;
            m_MeasurementInformationList_EndJudge.Ipeak = m_MeasurementInformationList.Ipeak;
            m_MeasurementInformationList_EndJudge.Ipeak_MAX = m_MeasurementInformationList.Ipeak_MAX;
            m_MeasurementInformationList_EndJudge.Ipeak_MIN = m_MeasurementInformationList.Ipeak_MIN;
            m_MeasurementInformationList_EndJudge.Ipeak_UnitString = m_MeasurementInformationList.Ipeak_UnitString;
            m_MeasurementInformationList_EndJudge.Irms = m_MeasurementInformationList.Irms;
            m_MeasurementInformationList_EndJudge.Irms_MAX = m_MeasurementInformationList.Irms_MAX;
            m_MeasurementInformationList_EndJudge.Irms_MIN = m_MeasurementInformationList.Irms_MIN;
            m_MeasurementInformationList_EndJudge.Irms_UnitString = m_MeasurementInformationList.Irms_UnitString;
            m_MeasurementInformationList_EndJudge.Permitted = m_MeasurementInformationList.Permitted;
            m_MeasurementInformationList_EndJudge.Permitted_UnitString = m_MeasurementInformationList.Permitted_UnitString;
            m_MeasurementInformationList_EndJudge.Power = m_MeasurementInformationList.Power;
            m_MeasurementInformationList_EndJudge.Power_MAX = m_MeasurementInformationList.Power_MAX;
            m_MeasurementInformationList_EndJudge.Power_MIN = m_MeasurementInformationList.Power_MIN;
            m_MeasurementInformationList_EndJudge.Power_UnitString = m_MeasurementInformationList.Power_UnitString;
            m_MeasurementInformationList_EndJudge.PowerAverage = m_MeasurementInformationList.PowerAverage;
            m_MeasurementInformationList_EndJudge.PowerAverage_UnitString = m_MeasurementInformationList.PowerAverage_UnitString;
            m_MeasurementInformationList_EndJudge.PowerFactor = m_MeasurementInformationList.PowerFactor;
            m_MeasurementInformationList_EndJudge.PowerFactor_MAX = m_MeasurementInformationList.PowerFactor_MAX;
            m_MeasurementInformationList_EndJudge.PowerFactor_MIN = m_MeasurementInformationList.PowerFactor_MIN;
            m_MeasurementInformationList_EndJudge.PowerFactor_UnitString = m_MeasurementInformationList.PowerFactor_UnitString;
            m_MeasurementInformationList_EndJudge.SamplingRate = m_MeasurementInformationList.SamplingRate;
            m_MeasurementInformationList_EndJudge.StopErrorContent = m_MeasurementInformationList.StopErrorContent;
            m_MeasurementInformationList_EndJudge.StopFactor = m_MeasurementInformationList.StopFactor;
            m_MeasurementInformationList_EndJudge.StopFactorJudgeValue = m_MeasurementInformationList.StopFactorJudgeValue;
            m_MeasurementInformationList_EndJudge.StopFactorJudgeValue_MAX = m_MeasurementInformationList.StopFactorJudgeValue_MAX;
            m_MeasurementInformationList_EndJudge.StopFactorJudgeValue_MIN = m_MeasurementInformationList.StopFactorJudgeValue_MIN;
            m_MeasurementInformationList_EndJudge.StopFactorValue = m_MeasurementInformationList.StopFactorValue;
            m_MeasurementInformationList_EndJudge.StopFactorValue_MAX = m_MeasurementInformationList.StopFactorValue_MAX;
            m_MeasurementInformationList_EndJudge.StopFactorValue_MIN = m_MeasurementInformationList.StopFactorValue_MIN;
            m_MeasurementInformationList_EndJudge.Uncertainty_Ue = m_MeasurementInformationList.Uncertainty_Ue;
            m_MeasurementInformationList_EndJudge.Uncertainty_Ue_UnitString = m_MeasurementInformationList.Uncertainty_Ue_UnitString;
            m_MeasurementInformationList_EndJudge.Utotal = m_MeasurementInformationList.Utotal;
            m_MeasurementInformationList_EndJudge.ValidPeriod = m_MeasurementInformationList.ValidPeriod;
            #endregion

            #region データ追加
            // Latest time already in the end-judge list, or 0 when it is empty.
            long aa = 0;
            // Only samples newer than the last copied one are appended, so repeated calls never
            // duplicate: with 4,000 already copied and samples at 3,800, 4,000 and 4,200, only
            // 4,200 is added.
            if (m_MeasurementInformationList_EndJudge.MeasurementInformationList.Count > 0)
            {
                aa = m_MeasurementInformationList_EndJudge.MeasurementInformationList[m_MeasurementInformationList_EndJudge.MeasurementInformationList.Count - 1].ExamPasttime;
            }

            for (int i = 0; i < iCountM; i++)
            {
                DT_MeasurementInformation Mdi = m_MeasurementInformationList.MeasurementInformationList[i];
                // With an empty target the bound is 0, so a sample stamped exactly 0 is not
                // copied.
                if (aa < Mdi.ExamPasttime)
                {
                    // Each copied sample is a new object, so later changes to the live list
                    // entries do not reach the end-judge list.
                    DT_MeasurementInformation Mrdi = new DT_MeasurementInformation();
                    Mrdi.ApparentPower = Mdi.ApparentPower;
                    Mrdi.CF_I = Mdi.CF_I;
                    Mrdi.CumulativeAve = Mdi.CumulativeAve;
                    Mrdi.ExamPasttime = Mdi.ExamPasttime;
                    Mrdi.Ipeak = Mdi.Ipeak;
                    Mrdi.Irms = Mdi.Irms;
                    Mrdi.MCR = Mdi.MCR;
                    Mrdi.MeasureDataNum = Mdi.MeasureDataNum;
                    Mrdi.Permitted = Mdi.Permitted;
                    Mrdi.Power = Mdi.Power;
                    Mrdi.PowerFactor = Mdi.PowerFactor;
                    Mrdi.PowerValueSum = Mdi.PowerValueSum;
                    Mrdi.Uncertainty_Ue = Mdi.Uncertainty_Ue;
                    Mrdi.Wh = Mdi.Wh;
                    Mrdi.WhTime = Mdi.WhTime;

                    m_MeasurementInformationList_EndJudge.MeasurementInformationList.Add(Mrdi);
                }
            }

            #region パワー情報
            // 以下値のコピー
            m_PowerInfomationList_EndJudge.CF = m_PowerInfomationList.CF;
            // The supply summary, the limits and the device details are copied the same way,
            // overwriting on every call.
            m_PowerInfomationList_EndJudge.CF_LOWER = m_PowerInfomationList.CF_LOWER;
            m_PowerInfomationList_EndJudge.CF_MAX = m_PowerInfomationList.CF_MAX;
            m_PowerInfomationList_EndJudge.CF_MIN = m_PowerInfomationList.CF_MIN;
            m_PowerInfomationList_EndJudge.CF_UnitString = m_PowerInfomationList.CF_UnitString;
            m_PowerInfomationList_EndJudge.CF_UPPER = m_PowerInfomationList.CF_UPPER;
            m_PowerInfomationList_EndJudge.ConditionSetting = m_PowerInfomationList.ConditionSetting;
            m_PowerInfomationList_EndJudge.dCurrentRange = m_PowerInfomationList.dCurrentRange;
            m_PowerInfomationList_EndJudge.dVoltageRange = m_PowerInfomationList.dVoltageRange;
            m_PowerInfomationList_EndJudge.ExamPasttime = m_PowerInfomationList.ExamPasttime;
            m_PowerInfomationList_EndJudge.FarmVersion = m_PowerInfomationList.FarmVersion;
            m_PowerInfomationList_EndJudge.FREQ = m_PowerInfomationList.FREQ;
            m_PowerInfomationList_EndJudge.FREQUENCY = m_PowerInfomationList.FREQUENCY;
            m_PowerInfomationList_EndJudge.FREQUENCY_LOWER = m_PowerInfomationList.FREQUENCY_LOWER;

            m_PowerInfomationList_EndJudge.FREQUENCY_MAX = m_PowerInfomationList.FREQUENCY_MAX;
            m_PowerInfomationList_EndJudge.FREQUENCY_MIN = m_PowerInfomationList.FREQUENCY_MIN;
            m_PowerInfomationList_EndJudge.FREQUENCY_UnitString = m_PowerInfomationList.FREQUENCY_UnitString;
            m_PowerInfomationList_EndJudge.FREQUENCY_UPPER = m_PowerInfomationList.FREQUENCY_UPPER;
            m_PowerInfomationList_EndJudge.Maker = m_PowerInfomationList.Maker;
            m_PowerInfomationList_EndJudge.ModelName = m_PowerInfomationList.ModelName;
            m_PowerInfomationList_EndJudge.SerialNo = m_PowerInfomationList.SerialNo;
            m_PowerInfomationList_EndJudge.strCurrentRange = m_PowerInfomationList.strCurrentRange;
            m_PowerInfomationList_EndJudge.strVoltageRange = m_PowerInfomationList.strVoltageRange;
            m_PowerInfomationList_EndJudge.THD = m_PowerInfomationList.THD;
            m_PowerInfomationList_EndJudge.THD_LOWER = m_PowerInfomationList.THD_LOWER;
            m_PowerInfomationList_EndJudge.THD_MAX = m_PowerInfomationList.THD_MAX;
            m_PowerInfomationList_EndJudge.THD_MIN = m_PowerInfomationList.THD_MIN;
            m_PowerInfomationList_EndJudge.THD_UnitString = m_PowerInfomationList.THD_UnitString;
            m_PowerInfomationList_EndJudge.THD_UPPER = m_PowerInfomationList.THD_UPPER;
            m_PowerInfomationList_EndJudge.VOLT = m_PowerInfomationList.VOLT;
            m_PowerInfomationList_EndJudge.VOLTAGE = m_PowerInfomationList.VOLTAGE;
            m_PowerInfomationList_EndJudge.VOLTAGE_LOWER = m_PowerInfomationList.VOLTAGE_LOWER;
            m_PowerInfomationList_EndJudge.VOLTAGE_MAX = m_PowerInfomationList.VOLTAGE_MAX;
            m_PowerInfomationList_EndJudge.VOLTAGE_MIN = m_PowerInfomationList.VOLTAGE_MIN;
            m_PowerInfomationList_EndJudge.VOLTAGE_UnitString = m_PowerInfomationList.VOLTAGE_UnitString;
            m_PowerInfomationList_EndJudge.VOLTAGE_UPPER = m_PowerInfomationList.VOLTAGE_UPPER;

            // Same incremental rule for supply records, using the last time already in the supply
            // end-judge list.
            aa = 0;
            if (m_PowerInfomationList_EndJudge.PowerInformationList.Count > 0)
            {
                aa = m_PowerInfomationList_EndJudge.PowerInformationList[m_PowerInfomationList_EndJudge.PowerInformationList.Count - 1].ExamPasttime;
            }

            for (int i = 0; i < iCountP; i++)
            {
                DT_PowerInformation Mdi = m_PowerInfomationList.PowerInformationList[i];
                // Only records newer than the last copied one are added; each new record carries
                // CF, frequency, THD, voltage and the time.
                if (aa < Mdi.ExamPasttime)
                {
                    DT_PowerInformation Mpi = new DT_PowerInformation();
                    Mpi.CF = Mdi.CF;
                    Mpi.ExamPasttime = Mdi.ExamPasttime;
                    Mpi.FREQUENCY = Mdi.FREQUENCY;
                    Mpi.THD = Mdi.THD;
                    Mpi.VOLTAGE = Mdi.VOLTAGE;

                    m_PowerInfomationList_EndJudge.PowerInformationList.Add(Mpi);
                }
            }

            #endregion
            #endregion
        }
        #endregion


        #region ウォーミングアップ時間取得

        /// <summary>
        /// 各試験判定方法から取得したウォーミングアップ時間で最小値をウォーミングアップ終了時間として使用
        /// (試験の中止の場合などはこれを呼び出してはいけない)
        /// </summary>
        internal void GetSetWormupTime()
        {
            // Starts from the largest long so the first enabled method's value is taken; if no
            // method is enabled it stays there and IsPastWormupTime always returns false.
            m_WormupEndTimemSec = Int64.MaxValue;
            // Fixed-time mode has no warm-up, so the end is 0 and every positive elapsed time
            // counts as past warm-up.
            if( m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                m_WormupEndTimemSec = 0;
                return;
            }

            // Each enabled method is fetched and initialised, which also sets the m_judge fields
            // that IsEndJudgement and GetAlgorithm read for SP1.
            if (m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled)
            {
                m_judge_LR = Judgement_LR.GetInstance();
                m_judge_LR.Initialize(this);

                // Keeps the earliest end: LR at 300,000 ms and CA at 600,000 ms give 300,000 ms.
                if (m_WormupEndTimemSec > m_judge_LR.WormupEndTimemSec)
                { 
                    m_WormupEndTimemSec = m_judge_LR.WormupEndTimemSec; 
                }
            }
            if (m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled)
            {
                m_judge_CA = Judgement_CA.GetInstance();
                m_judge_CA.Initialize(this);

                if (m_WormupEndTimemSec > m_judge_CA.WormupEndTimemSec)
                { 
                    m_WormupEndTimemSec = m_judge_CA.WormupEndTimemSec;
                }
            }
            if (m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled)
            {
                m_judge_SP1 = Judgement_SP1.GetInstance();
                m_judge_SP1.Initialize(this);

                if (m_WormupEndTimemSec > m_judge_SP1.WormupEndTimemSec)
                { 
                    m_WormupEndTimemSec = m_judge_SP1.WormupEndTimemSec;
                }
            }
            if (m_ConditionSetting.Cond.AverageReading4_SP2_Enabled)
            {
                m_judge_SP2 = Judgement_SP2.GetInstance();
                m_judge_SP2.Initialize(this);

                if (m_WormupEndTimemSec > m_judge_SP2.WormupEndTimemSec)
                { 
                    m_WormupEndTimemSec = m_judge_SP2.WormupEndTimemSec;
                }
            }
            if (m_ConditionSetting.Cond.AverageReading5_SAE_Enabled)
            {
                m_judge_SAE = Judgement_SAE.GetInstance();
                m_judge_SAE.Initialize(this);

                if (m_WormupEndTimemSec > m_judge_SAE.WormupEndTimemSec)
                { 
                    m_WormupEndTimemSec = m_judge_SAE.WormupEndTimemSec;
                }
            }

        }



        #endregion

    }
}
