/*
 * A base class for the stability judgements, holding the state and the arithmetic that each
 * judgement uses on lists of DT_MeasurementInformation. Initialize stores the MeasurementService
 * and takes a snapshot of the elapsed test time, and derived judgements compare that snapshot with
 * the next-check time through IsJudgementTime. The helpers compute a least-squares line of power
 * against elapsed time, the mean power, the energy difference between the first and last samples,
 * and the range of cumulative averages. The IJudgement members here are stubs that succeed.
 * Derived classes hide them with new instead of overriding them, so a call made through a
 * JudgementBase reference reaches these stubs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PW_PowerMeasurementSoftware.Interface;
using PW_PowerMeasurementSoftware.DATA;
using PW_PowerMeasurementSoftware.Entity.CONST;

namespace PW_PowerMeasurementSoftware.Service.Logic
{
    public class JudgementBase : IJudgement, IDisposable
    {
        #region 各判定共通インプット

        /// <summary>
        /// Length in milliseconds of the window that a judgement covers. Derived classes set it,
        /// and the judgement methods read it.
        /// </summary>
        protected long m_TotalTime_mSec;
        public long GetTotalTime_mSec
        {
            get { return m_TotalTime_mSec; }
            set { m_TotalTime_mSec = value; }
        }

        /// <summary>
        /// Elapsed test time in milliseconds, copied once in Initialize. It changes only when
        /// Initialize is called again.
        /// </summary>
        protected long m_PastTimemSec;
        protected TimeSpan m_PastTime_Span 
        {
            // Multiplying milliseconds by 10,000 converts them to TimeSpan ticks of 100 ns; for
            // example, 1,500 ms becomes 15,000,000 ticks, which is 1.5 s.
            get { return new TimeSpan(m_PastTimemSec * 10000L); }
        }
        /// <summary>
        /// Elapsed time, in ms, at which the next judgement is due. IsJudgementTime compares it
        /// with the elapsed time.
        /// </summary>
        protected long m_NextCheckTime_mSec;
        public long NextCheckTime_mSec
        {
            get { return m_NextCheckTime_mSec; }
            set { m_NextCheckTime_mSec = value; }
        }

        protected MeasurementService m_MeasurementService;
        protected int m_ch;

        #endregion 各判定共通インプット

        #region 各判定共通アウトプット

        protected bool m_IsStableCheckDataUpdate;
        public bool IsStableCheckDataUpdate
        {
            get
            {
                return m_IsStableCheckDataUpdate;
            }
            set
            {
                m_IsStableCheckDataUpdate = value;
            }
        }

        /// <summary>
        /// A flag that derived checks combine with their own condition. It starts as true.
        /// </summary>
        protected bool m_retvalue = true;

        #endregion 各判定共通インプット

        #region コンストラクタ,Dispose

        public JudgementBase() { }

        #endregion コンストラクタ,Dispose

        #region 各判定共通
        /// <summary>
        /// 傾きの取得
        /// </summary>
        protected double GetSLOPE(List<DT_MeasurementInformation> measInfoList)
        {
            // If the regression reports failure, 0 is returned. A slope of 0 therefore cannot be
            // told apart from a failed fit.
            double fSLOPE = 0;
            double fINTERCEPT = 0;

            if (GetLinearRegression(measInfoList, ref fSLOPE, ref fINTERCEPT))
            {
                return fSLOPE;
            }

            return 0;
        }

        protected double GetINTERCEPT(List<DT_MeasurementInformation> measInfoList)
        {
            double fSLOPE = 0;
            double fINTERCEPT = 0;

            if (GetLinearRegression(measInfoList, ref fSLOPE, ref fINTERCEPT))
            {
                return fINTERCEPT;
            }

            return 0;
        }

        /// <summary>
        /// 最小二乗法
        /// </summary>
        /// <param name="measInfoList"></param>
        /// <param name="fSLOPE"></param>
        /// <param name="fINTERCEPT"></param>
        /// <returns></returns>
        protected bool LinearRegression(List<DT_MeasurementInformation> measInfoList,
                                        ref double fSLOPE, ref double fINTERCEPT)
        {
            return GetLinearRegression(measInfoList, ref fSLOPE, ref fINTERCEPT); 
        }

        /// <summary>
        /// Fits power = slope × elapsed time + intercept by least squares. For example, with the
        /// points (0,1) and (1,3): cnt is 2, sumX is 1, sumXX is 1, sumY is 4 and sumYX is 3. The
        /// denominator is 2·1−1² = 1, the slope is (2·3−1·4)/1 = 2, and the intercept is
        /// (1·4−1·3)/1 = 1.
        /// </summary>
        private bool GetLinearRegression(List<DT_MeasurementInformation> measInfoList,
                                        ref double fSLOPE, ref double fINTERCEPT)
        {
            try
            {
                double sumX = 0;
                double sumXX = 0;
                double sumY = 0;
                double sumYY = 0;
                double sumYX = 0;
                int cnt = 0;

                // A null list throws inside the try block, so the method returns false and leaves
                // the ref values as they were.
                for (int index = 0, chSize = measInfoList.Count; index < chSize; index++)
                {
                    long x = measInfoList[index].ExamPasttime;
                    double y = measInfoList[index].Power;

                    //計算
                    sumX += x;
                    // x is a long, so x * x is multiplied in integer arithmetic before the result
                    // is added to the double sum.
                    sumXX += x * x;
                    sumY += y;
                    sumYY += y * y;
                    sumYX += x * y;
                    cnt++;
                }

                // For an empty list, or when all x values are equal, the denominator is 0. Double
                // division then gives NaN or infinity without throwing, so the method still
                // returns true.
                double tmpFunc1_Denom = (cnt * sumXX) - (sumX * sumX);
                double tmpFunc1_Numer1 = (cnt * sumYX) - (sumX * sumY);
                double tmpFunc1_Numer2 = (sumXX * sumY) - (sumX * sumYX);
                double slope = (double)tmpFunc1_Numer1 / (double)tmpFunc1_Denom;
                double intercept = (double)tmpFunc1_Numer2 / (double)tmpFunc1_Denom;

                fSLOPE = (double)slope;
                fINTERCEPT = (double)intercept;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 積算平均電力を取得
        /// </summary>
        /// <param name="measinfolist"></param>
        /// <param name="fcumulativeave_MAX">積算平均電力最大値</param>
        /// <param name="fcumulativeave_MIN">積算平均電力最小値</param>
        /// <returns></returns>
        protected bool GetCumulativeAverage(List<DT_MeasurementInformation> measinfolist,
                                            ref double fcumulativeave_MAX,
                                            ref double fcumulativeave_MIN)
        {
            try
            {
                // Both outputs are reset before the loop. An empty list therefore returns true
                // with 0 and 0, and a null list sets 0 and 0 and then returns false.
                fcumulativeave_MAX = 0;
                fcumulativeave_MIN = 0;

                for (int i = 0; i < measinfolist.Count; i++)
                {
                    if (i == 0)
                    {
                        fcumulativeave_MAX = measinfolist[i].CumulativeAve;
                        fcumulativeave_MIN = measinfolist[i].CumulativeAve;
                    }
                    else
                    {
                        if (measinfolist[i].CumulativeAve > fcumulativeave_MAX)
                        {
                            fcumulativeave_MAX = measinfolist[i].CumulativeAve;
                        }
                        if (measinfolist[i].CumulativeAve < fcumulativeave_MIN)
                        {
                            fcumulativeave_MIN = measinfolist[i].CumulativeAve;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 平均電力取得
        /// </summary>
        /// <param name="measlist"></param>
        /// <returns></returns>
        protected double GetPowerAverage(List<DT_MeasurementInformation> measlist)
        {
            // A null or empty list gives an average of 0 rather than a division by zero.
            if ((measlist == null) || (measlist.Count == 0))
            {
                return 0;
            }

            double fPowerValue = 0;
            int cnt = 0;

            foreach (DT_MeasurementInformation measinfo in measlist)
            {
                fPowerValue += measinfo.Power;
                cnt++;
            }
            fPowerValue = fPowerValue / cnt;

            return fPowerValue;
        }

        /// <summary>
        /// 積算電力取得
        /// </summary>
        /// <param name="measlist"></param>
        /// <returns></returns>
        protected double GetIntegPower(List<DT_MeasurementInformation> measlist)
        {
            if ((measlist == null) || (measlist.Count == 0))
            {
                return 0;
            }

            // Energy used over the list: the Wh reading of the last sample minus that of the
            // first. This assumes the list is in time order, and a single sample gives 0.
            return measlist[measlist.Count - 1].Wh - measlist[0].Wh;
        }

        #endregion 各判定共通

        #region IJudgement

        public void Initialize()
        {
        }

        public void Initialize(MeasurementService _measservice)
        {
            m_MeasurementService = _measservice;

            // The snapshot of elapsed time is taken here. Anything that relies on the current time
            // must call Initialize again first.
            m_PastTimemSec = _measservice.MeasurementInformationList.ExamPasttime;
        }

        public bool ChkMain()
        {
            return true;
        }

        public bool ChkTotalTime()
        {
            return true;
        }

        public bool IsJudgementTime(long lPastTimemsec)
        {
            // A judgement is due once the elapsed time reaches or passes NextCheckTime_mSec;
            // equality counts as due.
            return (m_NextCheckTime_mSec <= lPastTimemsec);
        }

        public void GetNextCheckTime_mSec()
        {
        }

        public bool IsPastWarmUpTime()
        {
            return true;
        }

        #endregion IJudgement

        #region CSV出力

        /// <summary>
        /// CSV出力
        /// </summary>
        /// <param name="strJUDGEMENT_NAME">判定条件名</param>
        /// <param name="MeasInfoList_CalcPeriod">CSV出力対象リスト</param>
        internal void OutPutCSVData(string strJUDGEMENT_NAME, List<DT_MeasurementInformation> MeasInfoList_CalcPeriod)
        {
            // The relative file name resolves against the process's current directory, one file
            // per judgement name.
            string strfilename = string.Format("testdata_{0}.csv",
                                                strJUDGEMENT_NAME);
            // With append set to false, each call overwrites the previous file for the same
            // judgement.
            bool append = false; //追記モード
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift_jis");
            string sendstr = string.Empty;
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strfilename, append, enc))
            {
                foreach (DT_MeasurementInformation measinfo in MeasInfoList_CalcPeriod)
                {
                    // One "elapsed-ms,power" line is written per sample, with no header row.
                    sendstr = string.Format("{0},{1}",
                                            measinfo.ExamPasttime,
                                            measinfo.Power);
                    sw.WriteLine(sendstr);
                }
            }
        }
        #endregion CSV出力

        public void Dispose()
        {
        }
    }
}
