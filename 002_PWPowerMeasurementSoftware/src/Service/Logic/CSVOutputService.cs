/*
 * Writes a measurement result to a CSV file. GetCSVOut copies device information, start time,
 * ranges, sampling rate, algorithm, stop factor, valid period and a time-aligned data list from
 * the MeasurementService into a DT_CSVOut. CSVOutput then writes the header block followed by the
 * data table through WriteLine. The StreamWriter is opened in the constructor and held until
 * Dispose, and LineNum counts the lines written through it. GetCSVOut must run before CSVOutput,
 * because the header values, the data rows and the error-marker flag set by GetStopFactor all come
 * from it. Exceptions in these steps are passed to the service's WrapperWritetbl and are not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PW_PowerMeasurementSoftware.DATA;
using Properties = PW_PowerMeasurementSoftware.Properties;
using EvnoVia;

namespace PW_PowerMeasurementSoftware.Service.Logic
{
    /// <summary>
    /// Implements IDisposable because it holds the open StreamWriter, and the file stays open until
    /// Dispose is called.
    /// </summary>
    internal class CSVOutputService : IDisposable
    {
        #region メンバ変数
        /// <summary>測定サービスクラス保持用メンバ変数</summary>
        private MeasurementService m_MeasurementService;

        /// <summary>CSV出力クラス保持用メンバ変数</summary>
        protected DT_CSVOut m_CSVOut;

        /// <summary>行番号退避用メンバ変数</summary>
        private int myLineNum = 1;

        /// <summary>StreamWriterクラス保持用メンバ変数</summary>
        private StreamWriter m_StreamWriter;

        /// <summary>ファイル名保持用プロパティ</summary>
        private string m_FileName;

        /// <summary>エラー出力判定用メンバ変数</summary>
        private bool m_IsAddErrorData = false;

        /// <summary>CSVコンテンツを取得する</summary>
        public DT_CSVOut CSVOut
        {
            get { return this.m_CSVOut; }
        }
        #endregion メンバ変数

        #region コンストラクタ

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <remarks>引数付きのコンストラクタです</remarks>
        public CSVOutputService(MeasurementService _MeasurementService, string filename, bool _IsAppend)
        {

            // Must be set before the writer is opened below, because the IsAppend getter passed to
            // StreamWriter reads this field.
            m_IsAppendMode = _IsAppend;

            this.m_MeasurementService = _MeasurementService;

            // The encoding comes from m_Encoding, which its field initializer has already set to
            // Shift_JIS when this runs. Changing WriteEncoding or IsAppend after construction has
            // no effect on this open writer. With append true an existing file is extended, and
            // with false it is overwritten.
            m_StreamWriter = new StreamWriter(filename, IsAppend, WriteEncoding);

            // Counting starts at 1, so while the writer is open LineNum is the number of the next
            // line to be written. For example, after the 11 header lines and the column-title row
            // it is 13.
            myLineNum = 1;

            this.m_FileName = filename;

            // Starts with an empty data list, so CSVDataOut can run even if GetCSVOut has not
            // replaced it; in that case only the column-title row is written.
            m_CSVOut = new DT_CSVOut();            
            m_CSVOut.DT_CSVOut_DataList = new List<DT_CSVOut_Data>();

        }
        #endregion コンストラクタ

        #region プロパティ
        /// <summary>
        /// 現在書込み位置の行番号を返します
        /// </summary>
        public int LineNum
        {
            // Incremented by WriteLine and set to 0 by Dispose.
            get { return this.myLineNum; }
        }
        private Encoding m_Encoding = Encoding.GetEncoding("Shift_JIS");
        /// <summary>
        /// ファイルエンコードモードを扱います
        /// </summary>
        /// <remarks>初期値はシフトJISです</remarks>
        public Encoding WriteEncoding
        {
            get { return m_Encoding; }
            set { m_Encoding = value; }
        }

        /// <summary>
        /// Defaults to true, but the constructor always overwrites it with its argument before
        /// opening the writer.
        /// </summary>
        private bool m_IsAppendMode = true;
        /// <summary>
        /// 追記モードです
        /// </summary>
        public bool IsAppend
        {
            get { return m_IsAppendMode; }
            set { m_IsAppendMode = value; }
        }
        /// <summary>
        /// 保存ファイル名を返します
        /// </summary>
        public string FileName
        {
            get { return this.m_FileName; }
        }
        #endregion プロパティ

        #region パブリックメソッド

        /// <summary>
        /// CSV出力データ取得処理
        /// </summary>
        public void GetCSVOut()
        {
            try
            {
                m_CSVOut.ApplianceModel = m_MeasurementService.PowerInfomationList.ModelName;
                m_CSVOut.ApplianceSerialNumber = m_MeasurementService.PowerInfomationList.SerialNo;
                m_CSVOut.ApplianceFirmware = m_MeasurementService.PowerInfomationList.FarmVersion;
                // MeasureStartTime is in milliseconds, and multiplying by TicksPerMillisecond
                // (10,000) gives DateTime ticks. The value is therefore read as milliseconds
                // counted from DateTime's zero point, not from the Unix epoch.
                DateTime StartTime = new DateTime(this.m_MeasurementService.MeasureStartTime * TimeSpan.TicksPerMillisecond);
                string delim = NumStringUtility.GetCsvDelim();//デリミタ文字列を取得
                // Year, month, day, hour, minute and second are joined with the CSV delimiter, so
                // the start time fills six cells of its header line. Values are not zero-padded,
                // so 09:05 gives 9 and 5.
                m_CSVOut.StartTime = string.Format("{0}{6}{1}{6}{2}{6}{3}{6}{4}{6}{5}", StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, StartTime.Minute, StartTime.Second, delim);
                m_CSVOut.ApplianceVoltageRange = m_MeasurementService.PowerInfomationList.strVoltageRange;
                m_CSVOut.ApplianceCurrentRange = m_MeasurementService.PowerInfomationList.strCurrentRange;
                // SamplingRate is a millisecond string, so '100' becomes '100ms'.
                m_CSVOut.SamplingRate = string.Format("{0}ms", m_MeasurementService.MeasurementInformationList.SamplingRate);
                m_CSVOut.Algorithm = this.GetAlgorithm();
                // GetStopFactor also sets m_IsAddErrorData, which CSVDataOut reads later to decide
                // whether to append the error marker row.
                m_CSVOut.StopFactor = this.GetStopFactor(m_MeasurementService.MeasurementInformationList.StopFactor, m_MeasurementService.MeasurementInformationList.StopErrorContent);
                m_CSVOut.ValidPeriod = this.GetValidPeriod(m_MeasurementService.MeasurementInformationList.StopFactor);
                m_CSVOut.SoftwareVersion = m_MeasurementService.SoftwareVersion;
                // Replaces the empty list from the constructor. If building it throws, for example
                // on an unparsable or zero sampling rate, the catch below keeps the earlier list
                // and the fields already set.
                m_CSVOut.DT_CSVOut_DataList = this.GetCSVOut_DataList();
            }
            catch (Exception ex)
            {
                // The error is logged through the measurement service and swallowed, so the caller
                // cannot tell from this method whether the data was filled.
                m_MeasurementService.WrapperWritetbl("CSVOutputService GetCSVOut():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }


        public void CSVOutput()
        {
            // Header first, then data table. Each step catches its own exceptions, so a failure in
            // the header part does not stop the data part.
            CSVHeaderOut();
            CSVDataOut();
        }

        /// <summary>
        /// CSVのヘッダ部出力処理
        /// </summary>
        private void CSVHeaderOut()
        {
            try
            {
                //CSV出力用の文字列にCSVに出力する文字列を値を出力
                List<string> line = new List<string>();
                string delim = NumStringUtility.GetCsvDelim();
                // Each header line has the form 'label<delim>value'. All eleven are built before
                // any is written, so an exception while formatting writes none of them.
                line.Add(string.Format("{0}{2}{1}", Properties.Resources.STR_CSV_HEAD_MODEL, m_CSVOut.ApplianceModel, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_SERIAL, m_CSVOut.ApplianceSerialNumber, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_FIRMWARE, m_CSVOut.ApplianceFirmware, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_STARTTIME, m_CSVOut.StartTime, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_VOLTAGERANGE, m_CSVOut.ApplianceVoltageRange, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_CURRENTRANGE, m_CSVOut.ApplianceCurrentRange, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_SAMPLINGRATE, m_CSVOut.SamplingRate, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_ALGORITHM, m_CSVOut.Algorithm, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_STOPFACTOR, m_CSVOut.StopFactor, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_VALIDPERIOD, m_CSVOut.ValidPeriod, delim));
                line.Add(string.Format("{0}{2}{1}",Properties.Resources.STR_CSV_HEAD_SOFTWEREVERSION, m_CSVOut.SoftwareVersion, delim));

                //出力文字列(line)で1行を書込み
                foreach (string l in line)
                {
                    // Goes through WriteLine so that LineNum advances by one per header line.
                    WriteLine(l);
                }
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("CSVOutputService CSVHeaderOut():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// CSVの取得データ部出力処理
        /// </summary>
        private void CSVDataOut()
        {
            try
            {
                string delim = NumStringUtility.GetCsvDelim();
                // The format string places arguments 13 and 14 after argument 4. The 15 columns
                // are therefore: time, VOLTAGE, FREQUENCY, THD, CF, Irms, Ipeak, CF_I, Power, Wh,
                // PowerFactor, ApparentPower, MCR, Uncertainty_Ue, Permitted. The data rows use
                // the same layout, so titles and values stay aligned.
                List<string> line = new List<string>();

                //CSV出力用の文字列にCSVに出力する文字列を値を出力
                line.Add(string.Format("{0}{15}{1}{15}{2}{15}{3}{15}{4}{15}{13}{15}{14}{15}{5}{15}{6}{15}{7}{15}{8}{15}{9}{15}{10}{15}{11}{15}{12}",
                    Properties.Resources.STR_CSV_DATA_TIME,
                    Properties.Resources.STR_CSV_DATA_TESTVOLTAGE, 
                    Properties.Resources.STR_CSV_DATA_TESTFREQUENCY, 
                    Properties.Resources.STR_CSV_DATA_UTHD, 
                    Properties.Resources.STR_CSV_DATA_CFU, 
                    Properties.Resources.STR_CSV_DATA_CFI, 
                    Properties.Resources.STR_CSV_DATA_POWER, 
                    Properties.Resources.STR_CSV_DATA_ACCUMULATEDENERGY, 
                    Properties.Resources.STR_CSV_DATA_REALPOWERFACTOR, 
                    Properties.Resources.STR_CSV_DATA_APPARENTPOWER,
                    Properties.Resources.STR_CSV_DATA_MCR,
                    Properties.Resources.STR_CSV_DATA_UNCERTAINTY_UE,
                    Properties.Resources.STR_CSV_DATA_PERMITTED,
                    Properties.Resources.STR_CSV_DATA_IRMS,
                    Properties.Resources.STR_CSV_DATA_IPEAK,
                    delim));

                //データ件数分取得データ部を出力
                if (m_CSVOut != null && m_CSVOut.DT_CSVOut_DataList != null && m_CSVOut.DT_CSVOut_DataList.Count > 0)
                {
                    // One row per entry. A null or empty list leaves only the title row.
                    foreach (DT_CSVOut_Data dataList in m_CSVOut.DT_CSVOut_DataList)
                    {
                        // ExamPasttime is in seconds and printed with three decimals, so 1.5
                        // becomes 1.500. The other values use their default string form.
                        line.Add(
                            string.Format("{0:f3}{15}{1}{15}{2}{15}{3}{15}{4}{15}{13}{15}{14}{15}{5}{15}{6}{15}{7}{15}{8}{15}{9}{15}{10}{15}{11}{15}{12}",
                            dataList.ExamPasttime, 
                            dataList.VOLTAGE, 
                            dataList.FREQUENCY, 
                            dataList.THD, 
                            dataList.CF,
                            dataList.CF_I,
                            dataList.Power, 
                            dataList.Wh, 
                            dataList.PowerFactor, 
                            dataList.ApparentPower,
                            dataList.MCR,
                            dataList.Uncertainty_Ue,
                            dataList.Permitted,
                            dataList.Irms,
                            dataList.Ipeak,
                            delim));
                    }
                }

                if (m_IsAddErrorData)
                {
                    // Appended only when the stop factor was OTHER: a row of '---' cells joined by
                    // the delimiter, placed after the data rows.
                    line.Add(string.Format("{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}{1}{0}", "---", delim));
                }

                //出力文字列(line)で1行を書込み
                foreach (string l in line)
                {
                    // Rows are written only after the whole list is built. An exception while
                    // building writes nothing, while one during writing leaves the rows already
                    // written in the file.
                    WriteLine(l);
                }
            }
            catch (Exception ex)
            {
                m_MeasurementService.WrapperWritetbl("CSVOutputService CSVDataOut():" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 1行分データの書込処理
        /// </summary>
        /// <param name="lineData"></param>
        public void WriteLine(string lineData)
        {
            // Writes through the writer opened in the constructor. Calling this after Dispose
            // fails because the writer is then null. StreamWriter buffers the text until it is
            // flushed or closed.
            m_StreamWriter.WriteLine(lineData);
            myLineNum++;
        }

        #endregion パブリックメソッド

        #region プライベートメソッド
        /// <summary>
        /// アルゴリズム取得処理
        /// </summary>
        /// <returns></returns>
        private string GetAlgorithm()
        {
            string algorhm = String.Empty;
            // End pattern type 1 yields a single space instead of a method list, and the length
            // check below keeps it as is.
            if (m_MeasurementService.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1)
            {
                algorhm = " ";
            }
            else
            {
                string delim = NumStringUtility.GetCsvDelim();
                // Enabled methods are appended in the fixed order LR, CA, SP1, SP2, SAE, each
                // followed by the delimiter. For example, LR and SP1 with a comma delimiter give
                // 'LR,SP1,'.
                if ((m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod1_LR_Enabled == true))
                {
                    algorhm += "LR" + delim;
                }
                if ((m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod2_CA_Enabled == true))
                {
                    algorhm += "CA" + delim;
                }
                if ((m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled == true))
                {
                    algorhm += "SP1" + delim;
                }
                if ((m_MeasurementService.m_ConditionSetting.Cond.AverageReading4_SP2_Enabled == true))
                {
                    algorhm += "SP2" + delim;
                }
                if ((m_MeasurementService.m_ConditionSetting.Cond.AverageReading5_SAE_Enabled == true))
                {
                    algorhm += "SAE" + delim;
                }
            }
            // Drops the last character, which is the trailing delimiter when the delimiter is one
            // character long, so 'LR,SP1,' becomes 'LR,SP1'. With no method enabled the result
            // stays empty, and the one-character space from type 1 is kept.
            if (algorhm.Length > 1)
            {
                algorhm = algorhm.Substring(0, algorhm.Length - 1);
            }
            

            return algorhm;
        }

        /// <summary>
        /// 停止要因取得処理
        /// </summary>
        /// <param name="StopFactor"></param>
        /// <param name="ErrorContents"></param>
        private string GetStopFactor(string StopFactor, string ErrorContents)
        {
            // 戻り値の初期化
            string result = string.Empty;
            // Reset on every call, so an earlier OTHER result does not keep the marker row on for
            // a later call.
            m_IsAddErrorData = false;

            // Any code not listed, including null, leaves the result empty and the flag false.
            switch (StopFactor)
            {
                case "LR":
                    // 要因 サンプリング(LR)
                    result = Properties.Resources.STR_PDF_MEASURED_VALUE_STATUS_LR;
                    break;

                case "CA":
                    // 要因 サンプリング(CA)
                    result = Properties.Resources.STR_PDF_MEASURED_VALUE_STATUS_CA;
                    break;

                case "SP1":
                    // 要因 平均化（SP1）
                    result = Properties.Resources.STR_PDF_MEASURED_VALUE_STATUS_SP1;
                    break;

                case "SP2":
                    // 要因 平均化（SP2）
                    result = Properties.Resources.STR_PDF_MEASURED_VALUE_STATUS_SP2;
                    break;

                case "SAE":
                    // 要因 平均化（SAE）
                    result = Properties.Resources.STR_PDF_MEASURED_VALUE_STATUS_SAE;
                    break;

                // Test-time end and OTHER show the error text passed in, and string.Format turns a
                // null text into an empty string.
                case "PERIOD":
                    // 要因 試験時間終了
                    result = string.Format("{0}", ErrorContents);
                    break;

                case "OTHER":
                    // 要因 その他
                    result = string.Format("{0}", ErrorContents);

                    // This is the only case that turns on the '---' marker row after the data
                    // table.
                    m_IsAddErrorData = true;

                    break;
            }

            // 戻り値を返す
            return result;
        }

        /// <summary>
        /// 有効測定区間の取得処理
        /// </summary>
        /// <param name="StopFactor"></param>
        /// 
        /// <returns>有効測定区間</returns>
        private string GetValidPeriod(string StopFactor)
        {
            // 測定経過時間
            TimeSpan timeoutStartTime = new TimeSpan((m_MeasurementService.MeasureEndTime - m_MeasurementService.MeasureStartTime) * TimeSpan.TicksPerMillisecond);
            // 測定終了時間
            TimeSpan timeoutEndTime = new TimeSpan(m_MeasurementService.WormupEndTimemSec_aftermeasurement * TimeSpan.TicksPerMillisecond);

            // 戻り値に初期値をセットしておく
            TimeSpan zero = new TimeSpan(0);
            // timeoutStartTime holds the measured span (end minus start) and timeoutEndTime the
            // warm-up end after measurement, both converted from milliseconds. For example, start
            // 0, end 3,600,000 and warm-up end 900,000 give 3600 s and 900 s.
            string delim = NumStringUtility.GetCsvDelim();
            switch (StopFactor)
            {
                case "LR":
                case "CA":
                case "SP1":
                case "SP2":
                case "SAE":
                    // Algorithm stops report 'warm-up end<delim> span' in seconds with six
                    // decimals, such as '900.000000, 3600.000000' with a comma delimiter. The
                    // space after the delimiter is part of the value.
                    return string.Format("{0:f6}{2} {1:f6}", (timeoutEndTime).TotalSeconds, (timeoutStartTime).TotalSeconds, delim);

                case "PERIOD":
                case "OTHER":
                    // PERIOD, OTHER and unknown codes start the valid period at zero, such as
                    // '0.000000, 3600.000000'.
                    return string.Format("{0:f6}{2} {1:f6}", zero.TotalSeconds, (timeoutStartTime).TotalSeconds, delim);

                default:
                    return string.Format("{0:f6}{2} {1:f6}", zero.TotalSeconds, (timeoutStartTime).TotalSeconds, delim);
            }
        }

        /// <summary>
        /// CSV出力用のデータリストを作成する
        /// 【但し、PDFと同じデータ量を持つこと】
        /// </summary>
        /// <returns></returns>
        private List<DT_CSVOut_Data> GetCSVOut_DataList()
        {
            int idx = 0;
            List<DT_CSVOut_Data> retDataList = new List<DT_CSVOut_Data>();
            DT_PowerInformation chkPowerInfo = new DT_PowerInformation();
            DT_MeasurementInformation chkMeasInfo = new DT_MeasurementInformation();
            DT_CSVOut_Data cData = new DT_CSVOut_Data();

            // SamplingRate is parsed as whole milliseconds. A non-numeric string throws
            // FormatException and 0 throws DivideByZeroException on the next line; both are caught
            // in GetCSVOut.
            long DataTimemSec = (long.Parse(m_MeasurementService.MeasurementInformationList.SamplingRate));
            long Datacnt = ((long)((m_MeasurementService.MeasureEndTime - m_MeasurementService.MeasureStartTime) / DataTimemSec));
            // Truncates the span to whole sampling intervals. For example, 10,500 ms at 1,000 ms
            // gives 10 intervals, and Datacnt becomes 10,000 ms, the last timestamp looked up.
            Datacnt = Datacnt * DataTimemSec;

            //延ばす処理
            long Extend_data_cnt = Datacnt / DataTimemSec * m_MeasurementService.iExpandDataNum_forDebug;

            //リストの要素数を作成しておく
            for (long i = 0; i <= Extend_data_cnt; i++)
            {
                // Preallocates Extend_data_cnt + 1 slots, where Extend_data_cnt is intervals times
                // iExpandDataNum_forDebug. For example, 10 intervals give 11 slots with factor 1,
                // and 21 slots with factor 2. Each slot comes from cData.Clone() rather than being
                // cData itself.
                DT_CSVOut_Data clone = (DT_CSVOut_Data)cData.Clone();
                retDataList.Add(clone);
            }


            // A span shorter than one sampling period, or a zero expansion factor, returns one
            // blank row with no values filled.
            if (Extend_data_cnt == 0) //めんどい1個の場合
            {
                return retDataList;
            }
            //データ作成
            int chkPowerIndex = 0;
            // These indexes persist across timestamps, so each scan resumes where the previous one
            // stopped. This relies on both source lists being in ascending ExamPasttime order.
            int chkMeasIndex = 0;
            DT_CSVOut_Data ColOutData;
            DT_CSVOut_Data[] retDataList_Array = null;
            retDataList_Array = new DT_CSVOut_Data[Extend_data_cnt + 1];
            // Steps through 0..Datacnt milliseconds by the sampling rate divided by the expansion
            // factor, for example 1,000/2 = 500 ms. Each step is compared with the entries'
            // ExamPasttime.
            for (long currentTimemSec = 0; currentTimemSec <= Datacnt; currentTimemSec += (DataTimemSec / m_MeasurementService.iExpandDataNum_forDebug))
            {
                chkPowerInfo = null;
                // Skips power entries earlier than the current time and stops at the first later
                // entry or at the list end, taking only an exact match. The index is also capped
                // at Extend_data_cnt.
                for (int i = chkPowerIndex; i <= Extend_data_cnt; i++)
                {
                    chkPowerIndex = i;

                    if (m_MeasurementService.PowerInfomationList.PowerInformationList.Count <= i)
                    {
                        break;
                    }

                    if (m_MeasurementService.PowerInfomationList.PowerInformationList[i].ExamPasttime > currentTimemSec)
                    {
                        break;
                    }

                    if (m_MeasurementService.PowerInfomationList.PowerInformationList[i].ExamPasttime == currentTimemSec)
                    {
                        chkPowerInfo = m_MeasurementService.PowerInfomationList.PowerInformationList[i];
                        break;
                    }
                }

                chkMeasInfo = null;
                // Same forward scan over the measurement list, using its own index.
                for (int i = chkMeasIndex; i <= Extend_data_cnt; i++)
                {
                    chkMeasIndex = i;
                    if (m_MeasurementService.MeasurementInformationList.MeasurementInformationList.Count <= i)
                    {
                        break;
                    }

                    if (m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime > currentTimemSec)
                    {
                        break;
                    }

                    if (m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i].ExamPasttime == currentTimemSec)
                    {
                        chkMeasInfo = m_MeasurementService.MeasurementInformationList.MeasurementInformationList[i];
                        break;
                    }
                }

                // A timestamp with neither entry gets no row. One slot is removed from the end, so
                // filled rows stay packed from index 0 and unused slots are dropped. If the list
                // becomes empty, the loop ends.
                if (chkPowerInfo == null && chkMeasInfo == null)
                {
                    retDataList.RemoveAt(retDataList.Count - 1);
                    //リストの数を減らす時に0を検出したらそのまま抜ける
                    if (retDataList.Count > 0)
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }

                }
                //あまりリストを探さないようにカレントレコード行を持っておいて
                //次に見る前にそこから見るようにする


                ColOutData = retDataList[idx];
                // Stored in seconds, so 1,500 ms becomes 1.5, which CSVDataOut prints as 1.500.
                ColOutData.ExamPasttime = (double)(currentTimemSec / 1000d);
                //class DT_CSVOut_Data
                //PW3335
                if (chkPowerInfo != null)
                {
                    // Voltage-side values come from the power entry. When only a measurement entry
                    // matched, they keep the blank clone's values.
                    ColOutData.VOLTAGE = chkPowerInfo.VOLTAGE;
                    ColOutData.FREQUENCY = chkPowerInfo.FREQUENCY;
                    ColOutData.THD = chkPowerInfo.THD;
                    ColOutData.CF = chkPowerInfo.CF;
                }
                //class DT_CSVOut_Data
                if (chkMeasInfo != null)
                {
                    // Current and power values come from the measurement entry. When only a power
                    // entry matched, they keep the blank values.
                    ColOutData.CF_I = chkMeasInfo.CF_I;
                    ColOutData.Power = chkMeasInfo.Power;
                    ColOutData.Wh = chkMeasInfo.Wh;
                    ColOutData.PowerFactor = chkMeasInfo.PowerFactor;
                    ColOutData.ApparentPower = chkMeasInfo.ApparentPower;
                    ColOutData.MCR = chkMeasInfo.MCR;
                    ColOutData.Uncertainty_Ue = chkMeasInfo.Uncertainty_Ue;
                    ColOutData.Permitted = chkMeasInfo.Permitted;
                    ColOutData.Irms = chkMeasInfo.Irms;
                    ColOutData.Ipeak = chkMeasInfo.Ipeak;

                    // 計算情報
                    ColOutData.CumulativeAve = chkMeasInfo.CumulativeAve;
                    // These calculation values are stored on the row but are not among the columns
                    // CSVDataOut writes.
                    ColOutData.PowerValueSum = chkMeasInfo.PowerValueSum;
                    ColOutData.MeasureDataNum = chkMeasInfo.MeasureDataNum;
                }

                retDataList_Array[idx] = ColOutData;
                // idx advances only for filled rows, while unmatched timestamps shrink the list
                // from its end instead.
                idx++;
            }

            retDataList.CopyTo(retDataList_Array);


            return retDataList;
        }
        /// <summary>
        /// 引数で渡された時間と一致するリストデータを取得する
        /// </summary>
        /// <returns></returns>
        private DT_PowerInformation GetPowerInfo(long ltime, List<DT_PowerInformation> powerInfo_List)
        {
            // Linear search that returns the first entry whose ExamPasttime equals ltime, or null
            // when none matches or the list is empty.
            foreach (var item in powerInfo_List)
            {
                if (item.ExamPasttime == ltime)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 引数で渡された時間と一致するリストデータを取得する
        /// </summary>
        /// <returns></returns>
        private DT_MeasurementInformation GetMeasurementInfo(long ltime, List<DT_MeasurementInformation> measInfo_List)
        {
            // Same search over measurement entries.
            foreach (var item in measInfo_List)
            {
                if (item.ExamPasttime == ltime)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion プライベートメソッド

        #region IDisposeメンバ
        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <remarks>オペレータのstreamwriterを解放する</remarks>
        public void Dispose()
        {
            // Closing flushes the buffered lines to the file, and LineNum is set to 0. A second
            // call finds the writer null and does nothing.
            if (m_StreamWriter != null)
            {
                m_StreamWriter.Close();
                m_StreamWriter.Dispose();
                myLineNum = 0;
            }

            m_StreamWriter = null;
        }
        #endregion

        /// <summary>
        /// CSV出力TestCode
        /// </summary>
        public void MAKE_DUMMY_CSV_DATA()
        {

        }
    }
}
