/*
 * Builds a one-page A4 measurement report PDF from the state of a MeasurementService. GetPDFOut
 * reads equipment, condition, power-supply and measurement values from the service and its
 * condition setting, and formats them into strings on the shared DT_ReportItem. It must run before
 * Print, because the drawing methods read only that item. Print creates the document and fills
 * m_detail_font. It then draws the table grid, the images, the fixed labels and finally the
 * values, and saves to the file name given to the constructor. UserCustomSetting must be assigned
 * first, because both steps read its decimal-place and title options.
 */
using System;
using System.IO;
using System.Drawing;

using PW_PowerMeasurementSoftware.Entity;
using PW_PowerMeasurementSoftware.Entity.Enum;
using PW_PowerMeasurementSoftware.Interop;

using PW_PowerMeasurementSoftware.DATA;
using PW_PowerMeasurementSoftware.Properties;

using HPdf;
using System.Drawing.Drawing2D;
namespace PW_PowerMeasurementSoftware.Service.Logic
{
    /// <summary>
    /// One instance writes one report file, whose path is fixed at construction; the service,
    /// report item and font table are shared by all methods.
    /// </summary>
    class PDFOutputService
    {
        /// <summary>
        /// Selects which supply quantity GetPowerInformationOutofRangeString tests; callers cast
        /// these values to int, and the switch there compares against the same casts.
        /// </summary>
        enum PowerInformationKind
        {
            enumTestvoltage = 0,
            enumTestfrequency = 1,
            enumCrestFactorU = 2,
            enumUTHD = 3,
        }
        #region field
        /// <summary>
        /// Source of every reported value; in this class it is assigned only in the constructor.
        /// </summary>
        private MeasurementService m_MeasurementService;
        
        /// <summary>
        /// Created empty in the constructor, filled by GetPDFOut or MAKE_DUMMY_REPORT_DATA, and
        /// read field by field by SetPDFValue.
        /// </summary>
        protected DT_ReportItem m_ReportItem;
        public DT_ReportItem ReportItem
        {
            get
            {
                return m_ReportItem;
            }
        }
        #endregion

        /// <summary>
        /// Sixteen fonts loaded by Print: four typefaces, each in regular, bold, italic and
        /// bold-italic order; index 8 is the one every drawing method uses.
        /// </summary>
        HPdfFont[] m_detail_font = new HPdfFont[16];
        /// <summary>
        /// Output path; Print deletes any existing file here before saving.
        /// </summary>
        string m_fileName = "";
        public string PDFfileName
        {
            get
            {
                return m_fileName;
            }
        }
        /// <summary>
        /// Readable only inside this class; GetPDFOut, GetRealPowerFactorPhase and SetPDFItem
        /// dereference it, so it must be set before they run or a NullReferenceException follows.
        /// </summary>
        public UserCustomizeSetting UserCustomSetting { private get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="PDFOutputService"/> class.
        /// </summary>
        public PDFOutputService(MeasurementService _MeasurementService, string outputFileName)
        {
            m_MeasurementService = _MeasurementService;            
            // The item exists before GetPDFOut runs, so ReportItem can be read or filled by
            // MAKE_DUMMY_REPORT_DATA first.
            m_ReportItem = new DT_ReportItem();
            m_fileName = outputFileName;
        }

        /// <summary>
        /// Collects the measurement report items.
        /// </summary>
        public void GetPDFOut()
        {
            // Each field below is formatted to its final printed text here, because SetPDFValue
            // draws the strings without further formatting.
            m_ReportItem.SoftwareVersion = m_MeasurementService.SoftwareVersion;

            m_ReportItem.Brand = m_MeasurementService.m_ConditionSetting.rptEquip.Brand;
            m_ReportItem.Model = m_MeasurementService.m_ConditionSetting.rptEquip.Model;
            m_ReportItem.Type = m_MeasurementService.m_ConditionSetting.rptEquip.Type;
            m_ReportItem.Serial = m_MeasurementService.m_ConditionSetting.rptEquip.Serial;
            m_ReportItem.Description = m_MeasurementService.m_ConditionSetting.rptEquip.Description;
            // Rated values use default ToString with literal units, e.g. VOLT 100 and FREQ 50 give
            // "100V/50Hz".
            m_ReportItem.Ratedvoltagefrequency = string.Format("{0}{1}/{2}{3}",
                                                m_MeasurementService.PowerInfomationList.VOLT, "V", m_MeasurementService.PowerInfomationList.FREQ, "Hz");
            m_ReportItem.Detail = m_MeasurementService.m_ConditionSetting.rptEquip.Detail;
            m_ReportItem.Mode = m_MeasurementService.m_ConditionSetting.rptEquip.Mode;
            m_ReportItem.Category = m_MeasurementService.m_ConditionSetting.rptEquip.Category;
            m_ReportItem.Temperature = m_MeasurementService.m_ConditionSetting.rptCond.Temperature;

            // Pattern is max/min, each followed by the unit, then a space and the out-of-range
            // marker: max 101.23, min 99.87, unit V give "101.2V/99.9V " plus "*" when either
            // voltage limit flag is set. The space stays even when the marker is empty.
            m_ReportItem.Testvoltage = string.Format("{0:f1}{2}/{1:f1}{2} {3}",
                m_MeasurementService.PowerInfomationList.VOLTAGE_MAX, m_MeasurementService.PowerInfomationList.VOLTAGE_MIN,
                m_MeasurementService.PowerInfomationList.VOLTAGE_UnitString,
                GetPowerInformationOutofRangeString((int)PowerInformationKind.enumTestvoltage)) ;

            m_ReportItem.Testfrequency = string.Format("{0:f1}{2}/{1:f1}{2} {3}",
                m_MeasurementService.PowerInfomationList.FREQUENCY_MAX, m_MeasurementService.PowerInfomationList.FREQUENCY_MIN,
                m_MeasurementService.PowerInfomationList.FREQUENCY_UnitString,
                GetPowerInformationOutofRangeString((int)PowerInformationKind.enumTestfrequency)) ;
            // Elapsed exam time; hours come from TotalHours truncated to int, so runs longer than
            // a day keep counting, e.g. 26 h 5 min 3 s prints 26:05:03 instead of 02:05:03.
            TimeSpan tsMeasurementTime = m_MeasurementService.PowerInfomationList.ExamPastTimespan;

            m_ReportItem.Measurementperiod = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)tsMeasurementTime.TotalHours, tsMeasurementTime.Minutes, tsMeasurementTime.Seconds); 

            // "---" unless the end pattern uses a cycle time; see GetCYCLETIME_DisplayString.
            m_ReportItem.CYCLETIME = GetCYCLETIME_DisplayString();
            DT_PowerInformationList wPowerInformtionList = m_MeasurementService.PowerInfomationList;
            // The user's decimal count is spliced into the format string, so PdfDecimalPlacesCf =
            // 3 yields "{0:f3}{2}/{1:f3}{2} {3}". The same count is reused below for the current
            // crest factor.
            string wCafStr = UserCustomSetting.PdfDecimalPlacesCf.ToString();
            string wCrestFactorUTemp = "{0:f" + wCafStr + "}{2}/{1:f" + wCafStr + "}{2} {3}";
            m_ReportItem.CrestFactorU = string.Format(wCrestFactorUTemp,
                wPowerInformtionList.CF_MAX, wPowerInformtionList.CF_MIN,
                wPowerInformtionList.CF_UnitString,
                GetPowerInformationOutofRangeString((int)PowerInformationKind.enumCrestFactorU)
                );
            // Same construction as the crest factor, driven by PdfDecimalPlacesUthd and the UTHD
            // out-of-range flags.
            string wThdStr = UserCustomSetting.PdfDecimalPlacesUthd.ToString();
            string wUTHDTemp = "{0:f" + wThdStr + "}{2}/{1:f" + wThdStr + "}{2} {3}";
            m_ReportItem.UTHD = string.Format(wUTHDTemp,
                wPowerInformtionList.THD_MAX, wPowerInformtionList.THD_MIN,
                wPowerInformtionList.THD_UnitString,
                GetPowerInformationOutofRangeString((int)PowerInformationKind.enumUTHD));

            // Power meter identity and range strings are copied as given by the service.
            m_ReportItem.ApplianceBrand = m_MeasurementService.PowerInfomationList.Maker;
            m_ReportItem.ApplianceModel = m_MeasurementService.PowerInfomationList.ModelName;
            m_ReportItem.ApplianceFirmware = m_MeasurementService.PowerInfomationList.FarmVersion;
            m_ReportItem.ApplianceSerialNumber = m_MeasurementService.PowerInfomationList.SerialNo;
            m_ReportItem.ApplianceVoltageRange = m_MeasurementService.PowerInfomationList.strVoltageRange;
            m_ReportItem.ApplianceCurrentRange = m_MeasurementService.PowerInfomationList.strCurrentRange;
            
            m_ReportItem.Note = m_MeasurementService.m_ConditionSetting.rptCond.Note;
            
            // Accumulated energy always uses three decimals, independent of the user's decimal
            // settings.
            m_ReportItem.Accumulatedenergy = string.Format("{0:f3}{1}", m_MeasurementService.MeasurementInformationList.IntegPower, m_MeasurementService.MeasurementInformationList.IntegPower_UnitString);
            // ValidPeriod is multiplied by 10000 to turn milliseconds into TimeSpan ticks of 100
            // ns, e.g. 90000 becomes 00:01:30.
            tsMeasurementTime = new TimeSpan(m_MeasurementService.MeasurementInformationList.ValidPeriod * 10000);
            m_ReportItem.ValidPeriod = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)tsMeasurementTime.TotalHours, tsMeasurementTime.Minutes, tsMeasurementTime.Seconds); 

            // Prints "---" unless the examination ended in one of the accepted states.
            m_ReportItem.AveragePower = GetAveragePowerValue(m_MeasurementService.MeasurementInformationList.StopFactor);

            // Placeholders only: every one is overwritten through the out parameters below.
            double StopFactorValue = 0.0;
            double StopFactorJudgeValue = 0.0;
            double StopFactorValue_MIN = 0.0;
            double StopFactorJudgeValue_MIN = 0.0;
            double StopFactorValue_MAX = 0.0;
            double StopFactorJudgeValue_MAX = 0.0;
            string sub_unit = "";

           
            // Rescales the stop-factor value and judge value and picks a prefix from the size of
            // the average power. For example, with prefix m and unit string W, the unit passed
            // below becomes "mW/h".
            GetSubUnitChangeValue(m_MeasurementService.MeasurementInformationList.StopFactor,
                                m_MeasurementService.MeasurementInformationList.PowerAverage,
                                out StopFactorValue, out StopFactorJudgeValue,
                                out StopFactorValue_MIN, out StopFactorJudgeValue_MIN,
                                out StopFactorValue_MAX, out StopFactorJudgeValue_MAX,
                                m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString, out sub_unit);
            // The unit argument is prefix + average-power unit + "/h"; the template chosen inside
            // depends on the stop-factor code and the judge value.
            m_ReportItem.StopFactorValue = GetReportStopFactorValue(m_MeasurementService.MeasurementInformationList.StopFactor,
                                StopFactorValue, StopFactorJudgeValue, StopFactorValue_MIN,
                                StopFactorJudgeValue_MIN,
                                StopFactorValue_MAX, StopFactorJudgeValue_MAX,
                                sub_unit + m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString + "/h");
            // Sampling rate is printed unformatted with an "ms" suffix.
            m_ReportItem.SamplingRate = string.Format("{0}ms", m_MeasurementService.MeasurementInformationList.SamplingRate);
            // Percent spread between maximum and minimum power, or "---" when the maximum is zero.
            m_ReportItem.Powervariation = GetPowervariation();

            DT_MeasurementInformationList wMeasData = m_MeasurementService.MeasurementInformationList;
            // Apparent power uses its own decimal setting, with the max value first and then the
            // min, each followed by the unit.
            string wPowerDecimalPlaces = UserCustomSetting.PdfDecimalPlacesQ.ToString();
            string wPowerStrFormat = "{0:f" + wPowerDecimalPlaces + "}{2}/{1:f" + wPowerDecimalPlaces + "}{2}";

            m_ReportItem.ApparentPower = string.Format(wPowerStrFormat, wMeasData.ApparentPower_MAX, wMeasData.ApparentPower_MIN, wMeasData.ApparentPower_UnitString);

            // No numeric format here: GetRealPowerFactorPhase applies the lead/lag tag and the
            // decimal count, and only the unit is appended.
            m_ReportItem.RealPowerFactor = string.Format("{0}{2}/{1}{2}",
                GetRealPowerFactorPhase(wMeasData.PowerFactor_MAX), GetRealPowerFactorPhase(wMeasData.PowerFactor_MIN),
                wMeasData.PowerFactor_UnitString);

            // Same decimal count as the voltage crest factor, but without the out-of-range slot
            // {3}.
            string wCafiStr = "{0:f" + wCafStr + "}{2}/{1:f" + wCafStr + "}{2}";

            m_ReportItem.CrestFactorI = string.Format(wCafiStr, wMeasData.CF_I_MAX, wMeasData.CF_I_MIN, wMeasData.CF_I_UnitString);
            m_ReportItem.ResultNote = m_MeasurementService.m_ConditionSetting.rptMeasData.ResultNote;
            // Status and detail both derive from the stop-factor code; the detail also folds in
            // supply-range and uncertainty-calculation flags.
            m_ReportItem.STATUS = GetReportResult(m_MeasurementService.MeasurementInformationList.StopFactor, m_MeasurementService.MeasurementInformationList.StopErrorContent);
            m_ReportItem.STATUS_DetailInfo = GetReportResultDetail(m_MeasurementService.MeasurementInformationList.StopFactor, m_MeasurementService.MeasurementInformationList.StopErrorContent);
            // Both uncertainty totals use four decimals and Ue's unit string.
            m_ReportItem.UNCERTAINTY_UE = string.Format("{0:f4}{1}", m_MeasurementService.MeasurementInformationList.Uncertainty_Ue,m_MeasurementService.MeasurementInformationList.Uncertainty_Ue_UnitString);
            m_ReportItem.UNCERTAINTY_UTOTAL = string.Format("{0:f4}{1}", m_MeasurementService.MeasurementInformationList.Utotal,m_MeasurementService.MeasurementInformationList.Uncertainty_Ue_UnitString);
            // "#0.000" keeps at least one integer digit and exactly three decimals, so "0.0057"
            // prints as "0.006" and an empty entry as "0.000".
            string strFormat = "#0.000";
            m_ReportItem.Uw = string.Format("{0}{1}", GetUncertaintyData(m_MeasurementService.m_ConditionSetting.rptMeasData.Uw, strFormat), m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString) ;
            m_ReportItem.Us = string.Format("{0}{1}", GetUncertaintyData(m_MeasurementService.m_ConditionSetting.rptMeasData.Us, strFormat), m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString);
            m_ReportItem.Ut = string.Format("{0}{1}", GetUncertaintyData(m_MeasurementService.m_ConditionSetting.rptMeasData.Ut, strFormat), m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString);
            m_ReportItem.Ux = string.Format("{0}{1}", GetUncertaintyData(m_MeasurementService.m_ConditionSetting.rptMeasData.Ux, strFormat), m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString);
            m_ReportItem.ReportNo = m_MeasurementService.m_ConditionSetting.rptTestandLabDateil.ReportNo;
            // MeasureEndTime is treated as milliseconds from DateTime's zero point and converted
            // to ticks; only the date part is printed, as year/month/day.
            DateTime dt = new DateTime(m_MeasurementService.MeasureEndTime * 10000);
            m_ReportItem.Dateoftest = string.Format("{0:D4}/{1:D2}/{2:D2}", dt.Year, dt.Month, dt.Day);
            m_ReportItem.LaboratoryName = m_MeasurementService.m_ConditionSetting.rptTestandLabDateil.LaboratoryName;
            m_ReportItem.LaboratoryAddress = m_MeasurementService.m_ConditionSetting.rptTestandLabDateil.LaboratoryAddress;
            m_ReportItem.TestOfficer = m_MeasurementService.m_ConditionSetting.rptTestandLabDateil.TestOfficer;
        }

        /// <summary>
        /// Converts a user-entered uncertainty string to a number and renders it with strFormat.
        /// Null or empty input gives zero formatted. Other text goes through double.Parse under the
        /// current culture, so non-numeric text throws FormatException out of GetPDFOut.
        /// </summary>
        private string GetUncertaintyData(string UncertaintyData, string strFormat)
        {
            double wUncertainsty = 0.0;
            if (string.IsNullOrEmpty(UncertaintyData))
            {
                return wUncertainsty.ToString(strFormat);
            }
            // The substring spans the whole string, so the full text is parsed.
            wUncertainsty = double.Parse(UncertaintyData.Substring(0, UncertaintyData.Length));
            return wUncertainsty.ToString(strFormat);
        }

        /// <summary>
        /// Renders a signed power factor with a phase tag. A negative value is tagged LEAD and
        /// printed as its absolute value; zero or positive is tagged LAG. With PdfDecimalPlacesPf =
        /// 2, -0.853 gives "(LEAD)0.85" and 0.9 gives "(LAG)0.90".
        /// </summary>
        private string GetRealPowerFactorPhase(double dRealPowerFactor)
        {
            string wRealPowerFactor = UserCustomSetting.PdfDecimalPlacesPf.ToString();
            string wTemp = "{0:f" + wRealPowerFactor + "}";
            if (dRealPowerFactor < 0)
            {
                return "(LEAD)" + string.Format(wTemp, Math.Abs(dRealPowerFactor));
            }
            else
            {
                return "(LAG)" + string.Format(wTemp, dRealPowerFactor);            
            }
        }
        /// <summary>
        /// Copies the six stop-factor values from the measurement list. Only for the LR code does
        /// it rescale the current value and judge value to a prefix chosen by the magnitude of
        /// dAveragePower. The min and max values pass through unchanged in every case, and other
        /// codes leave sub_unit empty.
        /// </summary>
        private void GetSubUnitChangeValue(string StopFactor, double dAveragePower,
                        out double dStopFactorValue , out double dStopFactorJudgeValue,
                        out double dStopFactorValue_MIN, out double dStopFactorJudgeValue_MIN,
                        out double dStopFactorValue_MAX, out double dStopFactorJudgeValue_MAX,
                        string PowerAverage_UnitString, out string sub_unit)
        {
            dStopFactorValue = m_MeasurementService.MeasurementInformationList.StopFactorValue;
            dStopFactorJudgeValue = m_MeasurementService.MeasurementInformationList.StopFactorJudgeValue;
            dStopFactorValue_MIN = m_MeasurementService.MeasurementInformationList.StopFactorValue_MIN;
            dStopFactorJudgeValue_MIN = m_MeasurementService.MeasurementInformationList.StopFactorJudgeValue_MIN;
            dStopFactorValue_MAX = m_MeasurementService.MeasurementInformationList.StopFactorValue_MAX;
            dStopFactorJudgeValue_MAX = m_MeasurementService.MeasurementInformationList.StopFactorJudgeValue_MAX;
            // These defaults mean no prefix and no scaling, which is what non-LR codes and
            // unmatched digit counts end with.
            sub_unit = "";
            int n10Power = 0;
            int upperDigitCount = 0;

            switch (StopFactor)
            {
                case "LR":
                    n10Power = 0;
                    // Any average below 1, negatives included, switches straight to the milli
                    // prefix.
                    if (dAveragePower < 1)
                    {
                        n10Power = 1000;
                        sub_unit = "m";
                        dStopFactorValue = dStopFactorValue * n10Power;
                        dStopFactorJudgeValue = dStopFactorJudgeValue * n10Power;
                    }
                    else
                    {
                        // Counts the digits of the truncated integer part: 25.3 gives "25", two
                        // digits; 1500.0 gives "1500", four digits.
                        upperDigitCount = ((int)dAveragePower).ToString().Length;
                        // Digit-count groups pick the prefix: 1-3 multiply by 1000 with m, 4-6
                        // keep the values with no prefix, 7-9 divide by 1000 with k, 10-12 divide
                        // by a million with M. Other counts change nothing. Example: average 25.3
                        // and stop value 0.004 give 4 with prefix m.
                        switch (upperDigitCount)
                        {
                            case 1:
                            case 2:
                            case 3:
                                n10Power = 1000;
                                sub_unit = "m";
                                dStopFactorValue = dStopFactorValue * n10Power;
                                dStopFactorJudgeValue = dStopFactorJudgeValue * n10Power;
                                break;
                            case 4:
                            case 5:
                            case 6:
                                n10Power = 1;
                                sub_unit = "";
                                dStopFactorValue = dStopFactorValue * n10Power;
                                dStopFactorJudgeValue = dStopFactorJudgeValue * n10Power;
                                break;
                            case 7:
                            case 8:
                            case 9:
                                n10Power = 1000;
                                sub_unit = "k";
                                dStopFactorValue = dStopFactorValue / n10Power;
                                dStopFactorJudgeValue = dStopFactorJudgeValue / n10Power;
                                break;
                            case 10:
                            case 11:
                            case 12:
                                n10Power = 1000 * 1000;
                                sub_unit = "M";
                                dStopFactorValue = dStopFactorValue / n10Power;
                                dStopFactorJudgeValue = dStopFactorJudgeValue / n10Power;
                                break;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Shows the average power with two decimals and its unit only for the NORMALEND,
        /// NORMALENDOK, NORMALENDNG, NORMALENDNG_OUTOFRANGE and SUSPEND states; any other state
        /// prints "---".
        /// </summary>
        private string GetAveragePowerValue(string StopFactor)
        {
            if (m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.NORMALEND ||
                m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.NORMALENDOK ||
                m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.NORMALENDNG||
                m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.NORMALENDNG_OUTOFRANGE ||
                m_MeasurementService.StatusExamination == EmMeasurement.STS_EXAMINATION.SUSPEND
                )
            {
                return	string.Format("{0:f2}{1}", m_MeasurementService.MeasurementInformationList.PowerAverage, m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString);
            }
            return "---";
        }

        /// <summary>
        /// Chooses a resource template for the stop-factor line and fills it. LR, SP1, SP2 and SAE
        /// share one branch that splits on the judge value, and CA prints its min/max pair. Any
        /// other code, or a template that formats to an empty string, falls back to the NODATA
        /// resource.
        /// </summary>
        private string GetReportStopFactorValue(string StopFactor, double StopFactorValue, double StopFactorJudgeValue, 
                        double StopFactorValue_MIN, double StopFactorJudgeValue_MIN, double StopFactorValue_MAX, double StopFactorJudgeValue_MAX, string UnitString)
        {
            string strStopFactorValue = string.Empty;

            switch (StopFactor)
            {
                case "LR":
                case "SP1":
                case "SP2":
                case "SAE":
                    // A judge value of exactly 1 takes this first branch; the template receives
                    // value, judge value and unit as {0}-{2}.
                    if (1 <= StopFactorJudgeValue)
                    {
                        strStopFactorValue = string.Format(
                            Resources.STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NOTCA_UNDER1W, StopFactorValue, StopFactorJudgeValue, UnitString);
                        
                    }
                    else
                    {
                        // This template gets a fourth, empty argument after the unit, so it may
                        // reference {3}.
                        strStopFactorValue = string.Format(
                            Resources.STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NOTCA_OVER1W, StopFactorValue, StopFactorJudgeValue, UnitString, "");
                    }
                    break;
                case "CA":
                    // The argument order is judge min, value min, value max, judge max, unit, so
                    // the resource placeholders {0}-{4} must follow that order.
                    strStopFactorValue = string.Format(Resources.STR_PDF_MEASURED_DATA_STOPFACTORVALUE_CA, StopFactorJudgeValue_MIN, StopFactorValue_MIN, StopFactorValue_MAX, StopFactorJudgeValue_MAX, UnitString);
                    break;
                
            }
            if(!string.IsNullOrEmpty(strStopFactorValue))
            {
                return strStopFactorValue;
            }
            return Resources.STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NODATA;
        }

        /// <summary>
        /// Spread of power as a percentage of the maximum, (max - min) / max * 100, with three
        /// decimals: max 10.0 and min 9.5 give "5.000%". A zero maximum returns "---" instead of
        /// dividing by zero.
        /// </summary>
        private string GetPowervariation()
        {
            double wPowerVariationValue;
            double dMax = m_MeasurementService.MeasurementInformationList.Power_MAX;
            double dMin = m_MeasurementService.MeasurementInformationList.Power_MIN;
            if (dMax == 0)
            {
                return "---";
            }
            
            wPowerVariationValue = ((dMax - dMin ) / dMax ) * 100;
            return	string.Format("{0:f3}%", wPowerVariationValue);
        }
        /// <summary>
        /// Maps the stop-factor code to its localized status resource; unlisted codes, including
        /// PERIOD and OTHER, get the NODATA resource.
        /// </summary>
        private string GetReportResult(string StopFactor, string ErrorContents)
        {
            string strResult = string.Empty;

            switch (StopFactor)
            {
                case "LR":
                    strResult = Resources.STR_PDF_MEASURED_VALUE_STATUS_LR;
                    break;
                case "CA":
                    strResult = Resources.STR_PDF_MEASURED_VALUE_STATUS_CA;
                    break;
                case "SP1":
                    strResult = Resources.STR_PDF_MEASURED_VALUE_STATUS_SP1;
                    break;
                case "SP2":
                    strResult = Resources.STR_PDF_MEASURED_VALUE_STATUS_SP2;
                    break;
                case "SAE":
                    strResult = Resources.STR_PDF_MEASURED_VALUE_STATUS_SAE;
                    break;

            }

            if (!string.IsNullOrEmpty(strResult))
            {
                return strResult;
            }
            return Resources.STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NODATA;
           
        }

        /// <summary>
        /// Builds the multi-line detail text drawn under the uncertainty table. Each entry ends
        /// with Environment.NewLine, so the newline-splitting MultiLine overload gives it its own
        /// row.
        /// </summary>
        private string GetReportResultDetail(string StopFactor, string ErrorContents)
        {
            //走査終了理由
            string strExaminationDetail = string.Empty;

            // Only NORMALEND and NORMALENDNG_OUTOFRANGE start with the normal-end line; this reads
            // ExamInformation.STS_MEAS_enum, not the StatusExamination used by
            // GetAveragePowerValue.
            if (m_MeasurementService.ExamInformation.STS_MEAS_enum == (int)EmMeasurement.STS_EXAMINATION.NORMALEND ||
                m_MeasurementService.ExamInformation.STS_MEAS_enum == (int)EmMeasurement.STS_EXAMINATION.NORMALENDNG_OUTOFRANGE)
            {
                strExaminationDetail = string.Format("{0}{1}", Resources.STR_PDF_MEASURED_DATA_NORMALEND, Environment.NewLine);
            }
            // PERIOD and OTHER assign rather than append, so their error text replaces any
            // normal-end line set above.
            switch (StopFactor)
            {
                case "PERIOD":
                    strExaminationDetail = string.Format("{0}{1}", ErrorContents, Environment.NewLine);
                    break;
                case "OTHER":
                    strExaminationDetail = string.Format("{0}{1}", ErrorContents, Environment.NewLine);
                    break;
            }

            //電源条件の範囲外
            if (IsPowerInformationOutofRange_PDF())
            {
                // Added after the stop reason when any of the eight supply min/max flags is set.
                strExaminationDetail += string.Format("{0}{1}", Resources.STR_PDF_MEASURED_DATA_STATUS_OUTOFRANGE, Environment.NewLine);
            }
            //不確かさ計算エラー
            if ((m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (UInt32)MEASUREMENT_EXAMINATION_ERROR.CALCERROR) == (UInt32)MEASUREMENT_EXAMINATION_ERROR.CALCERROR)
            {
                // Added when the CALCERROR bit is set; this and the out-of-range line can both
                // appear.
                strExaminationDetail += string.Format("{0}{1}", Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_ERROR, Environment.NewLine);
            }

            return strExaminationDetail;
        }

        /// <summary>
        /// Combines Ue with the four user-entered components as a root sum of squares. For example,
        /// Ue 0.003 and Uw 0.004 with the rest 0 give "0.0050" plus the average-power unit. Text
        /// that fails to parse counts as 0, and its raw value is logged through WrapperWritetbl.
        /// </summary>
        private string GetUNCERTAINTY_UTOTAL()
        {
            double TempUncertainty = 0.0;
            double tmpUe = 0.0;
            double tmpUw = 0.0;
            double tmpUs = 0.0;
            double tmpUt = 0.0;
            double tmpUx = 0.0;
            string strUencer1 = string.Empty;
            string strUencer2 = string.Empty;
            tmpUe = (double)m_MeasurementService.MeasurementInformationList.Uncertainty_Ue;
            // TryParse already yields 0 on failure; the explicit reset and the log line record
            // which component was rejected.
            if (!double.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Uw, out tmpUw))
            {
                tmpUw = 0.0;
                m_MeasurementService.WrapperWritetbl(string.Format("{0}:{1}", "PDFOutputService:GetUNCERTAINTY_UTOTAL:Uw=", m_MeasurementService.m_ConditionSetting.rptMeasData.Uw));
            }
            if (!double.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Us, out tmpUs))
            {
                tmpUs = 0.0;
                m_MeasurementService.WrapperWritetbl(string.Format("{0}:{1}", "PDFOutputService:GetUNCERTAINTY_UTOTAL:Us=", m_MeasurementService.m_ConditionSetting.rptMeasData.Us));
            }
            if (!double.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Ut, out tmpUt))
            {
                tmpUt = 0.0;
                m_MeasurementService.WrapperWritetbl(string.Format("{0}:{1}", "PDFOutputService:GetUNCERTAINTY_UTOTAL:Ut=", m_MeasurementService.m_ConditionSetting.rptMeasData.Ut));
            }
            if (!double.TryParse(m_MeasurementService.m_ConditionSetting.rptMeasData.Ux, out tmpUx))
            {
                tmpUx = 0.0;
                m_MeasurementService.WrapperWritetbl(string.Format("{0}:{1}", "PDFOutputService:GetUNCERTAINTY_UTOTAL:Ux=", m_MeasurementService.m_ConditionSetting.rptMeasData.Ux));
            }
            TempUncertainty = System.Math.Sqrt((tmpUe * tmpUe) + (tmpUw * tmpUw) + (tmpUs * tmpUs) + (tmpUt * tmpUt) + (tmpUx * tmpUx));
            return string.Format("{0:f4}{1}", TempUncertainty, m_MeasurementService.MeasurementInformationList.PowerAverage_UnitString);
        }

        /// <summary>
        /// Shows the configured cycle time only for end pattern 1, or for pattern 0 with SP1
        /// sampling enabled; every other combination prints "---".
        /// </summary>
        private string GetCYCLETIME_DisplayString()
        {
            if (m_MeasurementService.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 1 ||
                (m_MeasurementService.m_ConditionSetting.Cond.MEASURE_END_PATTERN_TYPE == 0 &&
                    m_MeasurementService.m_ConditionSetting.Cond.SamplingMethod3_SP1_Enabled))
            {
                // CYCLETIME is taken as seconds of 10,000,000 ticks each, and the L suffix keeps
                // the product in 64 bits. For example, 3725 prints 01:02:05.
                TimeSpan tsMeasurementTime = new TimeSpan(m_MeasurementService.m_ConditionSetting.Cond.CYCLETIME * 10000000L);
                return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)tsMeasurementTime.TotalHours, tsMeasurementTime.Minutes, tsMeasurementTime.Seconds); 
            }
            else
            {
                return "---";
            }
        }

        /// <summary>
        /// Returns "*" when the maximum or the minimum out-of-range flag of the selected quantity
        /// is set in MeasurementErrorStatus, and an empty string otherwise or for an unknown kind.
        /// Each test masks and compares with the flag itself, so a multi-bit flag counts only when
        /// all its bits are set.
        /// </summary>
        private string GetPowerInformationOutofRangeString(int PowerInfo)
        {
            switch (PowerInfo)
            {
                case (int)PowerInformationKind.enumTestvoltage:

                    if ((m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_SYSTOLIC_VOLTAGE)
                ==(uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_SYSTOLIC_VOLTAGE ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_SYSTOLIC_VOLTAGE)
                ==(uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_SYSTOLIC_VOLTAGE)
                    {
                        return "*";
                    }
                    break;
                case (int)PowerInformationKind.enumTestfrequency:
                    if ((m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_SYSTOLIC_FREQUENCY)
                == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_SYSTOLIC_FREQUENCY ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_SYSTOLIC_FREQUENCY)
                == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_SYSTOLIC_FREQUENCY)
                    {
                        return "*";
                    }
                    break;
                case (int)PowerInformationKind.enumCrestFactorU:
                    if ((m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_CRESTFACTOR_U)
    == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_CRESTFACTOR_U ||
                    (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_CRESTFACTOR_U)
    == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_CRESTFACTOR_U)
                    {
                        return "*";
                    }
                    break;
                case (int)PowerInformationKind.enumUTHD:
                    if ((m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_UTHD)
    == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_UTHD ||
                    (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_UTHD)
    == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_UTHD)
                    {
                        return "*";
                    }
                    break;
                default:
                    return "";
            }
            return "";
        }

        /// <summary>
        /// True when any of the eight min/max flags for voltage, frequency, voltage crest factor or
        /// UTHD is set. That is exactly when GetPowerInformationOutofRangeString would mark at
        /// least one of the four kinds with "*".
        /// </summary>
        private bool IsPowerInformationOutofRange_PDF()
        {
            return (

                 (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_SYSTOLIC_VOLTAGE)
                ==(uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_SYSTOLIC_VOLTAGE ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_SYSTOLIC_VOLTAGE)
                ==(uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_SYSTOLIC_VOLTAGE ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_SYSTOLIC_FREQUENCY)
                == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_SYSTOLIC_FREQUENCY ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_SYSTOLIC_FREQUENCY)
                == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_SYSTOLIC_FREQUENCY ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_CRESTFACTOR_U)
    == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_CRESTFACTOR_U ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_CRESTFACTOR_U)
    == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_CRESTFACTOR_U ||
    (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_UTHD)
    == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MAXIMUM_UTHD ||
                (m_MeasurementService.ErrorInfo_Examination.MeasurementErrorStatus & (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_UTHD)
    == (uint)MEASUREMENT_EXAMINATION_ERROR.OUTOFRANGE_MINIMUM_UTHD);
        }

        /// <summary>
        /// Prints this instance.
        /// </summary>
        public void Print()
        {
            // A new in-memory document per call, so repeated Print calls rebuild the whole page
            // from the current report item.
            HPdfDoc pdf = new HPdfDoc(); //PDFオブジェクトを作業ドキュメントに作成します。
            pdf.SetCompressionMode((uint)HPdfCompressionMode.HPDF_COMP_ALL);

            // Japanese encodings and fonts must be enabled before the Japanese font names below
            // can be requested from GetFont.
            pdf.UseJPEncodings(); //属性をセットすることで日本語が使用可能になります。
            pdf.UseJPFonts();
            HPdfFont normal_gothic_font = pdf.GetFont("Helvetica", null);

            // Indices 0-3 and 8-11 use the fixed-pitch 90ms-RKSJ-H encoding, and 4-7 and 12-15 the
            // proportional 90msp-RKSJ-H. The drawing methods pick fonts by array index, so
            // reordering changes the report's font.
            m_detail_font[0] = pdf.GetFont("MS-Mincyo", "90ms-RKSJ-H");//MS明朝フォント
            m_detail_font[1] = pdf.GetFont("MS-Mincyo,Bold", "90ms-RKSJ-H");//MS明朝フォント
            m_detail_font[2] = pdf.GetFont("MS-Mincyo,Italic", "90ms-RKSJ-H");//MS明朝フォント
            m_detail_font[3] = pdf.GetFont("MS-Mincyo,BoldItalic", "90ms-RKSJ-H");//MS明朝フォント
            m_detail_font[4] = pdf.GetFont("MS-PMincyo", "90msp-RKSJ-H");//MSP明朝フォント
            m_detail_font[5] = pdf.GetFont("MS-PMincyo,Bold", "90msp-RKSJ-H");//MSP明朝フォント
            m_detail_font[6] = pdf.GetFont("MS-PMincyo,Italic", "90msp-RKSJ-H");//MSP明朝フォント
            m_detail_font[7] = pdf.GetFont("MS-PMincyo,BoldItalic", "90msp-RKSJ-H");//MSP明朝フォント
            m_detail_font[8] = pdf.GetFont("MS-Gothic", "90ms-RKSJ-H");//MSゴシックフォント
            m_detail_font[9] = pdf.GetFont("MS-Gothic,Bold", "90ms-RKSJ-H");//MSゴシックフォント
            m_detail_font[10] = pdf.GetFont("MS-Gothic,Italic", "90ms-RKSJ-H");//MSゴシックフォント
            m_detail_font[11] = pdf.GetFont("MS-Gothic,BoldItalic", "90ms-RKSJ-H");//MSゴシックフォント
            m_detail_font[12] = pdf.GetFont("MS-PGothic", "90msp-RKSJ-H");//MSPゴシックフォント
            m_detail_font[13] = pdf.GetFont("MS-PGothic,Bold", "90msp-RKSJ-H");//MSPゴシックフォント
            m_detail_font[14] = pdf.GetFont("MS-PGothic,Italic", "90msp-RKSJ-H");//MSPゴシックフォント
            m_detail_font[15] = pdf.GetFont("MS-PGothic,BoldItalic", "90msp-RKSJ-H");//MSPゴシックフォント
            // All grid and text coordinates assume an A4 portrait page, so the size is set before
            // anything is drawn.
            HPdfPage ReportPage = pdf.AddPage();
            libHaruWrapper.lHWrapSetPaper(ReportPage, HPdfPageSizes.HPDF_PAGE_SIZE_A4, HPdfPageDirection.HPDF_PAGE_PORTRAIT);
            // Draw order matters: the grid and filled header cells come first, then the images,
            // labels and values on top, so later text is not covered by a filled cell.
            SetPDFLine(ReportPage);
            SetPDFImage(pdf, ReportPage);
            SetPDFItem(pdf, ReportPage);
            SetPDFValue(pdf, ReportPage);
            //=================================================================
            //PDFを保存
            //=================================================================
            if (File.Exists(m_fileName))
            {
                // An existing report at the path is removed before the new one is written.
                File.Delete(m_fileName);
            }
            pdf.SaveToFile(m_fileName); //PDFファイルにレポート出力。
        }

        /// <summary>
        /// Sets the PDF item.
        /// </summary>
        /// <param name="pdf">The PDF.</param>
        /// <param name="page">The page.</param>
        private void SetPDFItem(HPdfDoc pdf, HPdfPage page)
        {
            // All labels use font index 8, so Print must have filled the table before this runs.
            HPdfFont normal_gothic_font = m_detail_font[8];

            //------------------------------------
            //タイトル
            string StringTitle = Resources.STR_PDF_TITLE;
            // The standard name is appended before measuring, so the centring below accounts for
            // the longer title.
            if (UserCustomSetting.PdfOutputStandardName)
            {
                StringTitle += Resources.STR_PDF_STANDARD_NAME_IEC62301;
            }
            page.SetRGBFill(0.0F, 0.0F, 0.0F);
            // Font and size are set before TextWidth so the title width is measured at 24 points.
            page.SetFontAndSize(normal_gothic_font, 24);
            float textWidth = page.TextWidth(StringTitle);
            page.BeginText();
            // PDF coordinates start at the bottom left, so height - 50 puts the baseline 50 points
            // below the top edge, and (width - textWidth) / 2 centres the title.
            page.MoveTextPos((page.GetWidth() - textWidth) / 2, page.GetHeight() - 50);
            page.ShowText(StringTitle);
            page.EndText();
            //------------------------------------

            string strMeasurementPCVersion = m_ReportItem.SoftwareVersion;
            // Label texts come from localized resources; the 0/1/2-suffixed sets are drawn at
            // three heights within one row, as shown below.
            string strSummary = Resources.STR_PDF_SUMMARY;                      //概要
            string strEquipmentBrand = Resources.STR_PDF_EQUIPMENT_BRAND;       //メーカー
            string strEquipmentModel = Resources.STR_PDF_EQUIPMENT_MODEL;       //型式/品番
            string strEquipmentType = Resources.STR_PDF_EQUIPMENT_TYPE;         //シリーズ名
            string strEquipmentSerial = Resources.STR_PDF_EQUIPMENT_SERIAL;     //機器番号
            string strEquipmentDescription = Resources.STR_PDF_EQUIPMENT_DESCRIPTION;   //備考
            string strEquipmentRatedvoltagefrequency1 = Resources.STR_PDF_EQUIPMENT_RATEDVOLTFREQ1;
            string strEquipmentRatedvoltagefrequency2 = Resources.STR_PDF_EQUIPMENT_RATEDVOLTFREQ2;
            string strApplianceAttributes = Resources.STR_PDF_EQUIPMENT_MANUFACTUREINFORMATION; //製造者記載情報
            string strEquipmentMode = Resources.STR_PDF_EQUIPMENT_NameOfMode;    // モードの名称
            string strEquipmentCategory = Resources.STR_PDF_EQUIPMENT_CATEGORY; //カテゴリ
            string strAppliance = Resources.STR_PDF_EQUIPMENT;                  //機器

            string strTemperature1 = Resources.STR_PDF_CONDITION_AMBIENTTEMP1;    // 周囲温度
            string strTemperature2 = Resources.STR_PDF_CONDITION_AMBIENTTEMP2;
            string strTestvoltage0 = Resources.STR_PDF_CONDITION_TESTVOLTAGE;     //試験電圧
            string strTestvoltage1 = Resources.STR_PDF_CONDITION_TESTVOLTAGE1;   //試験電圧１
            string strTestvoltage2 = Resources.STR_PDF_CONDITION_TESTVOLTAGE2;   //試験電圧２
            string strTestfrequency0 = Resources.STR_PDF_CONDITION_TESTFREQUENCY;  //試験周波数
            string strTestfrequency1 = Resources.STR_PDF_CONDITION_TESTFREQUENCY1;//試験周波数1
            string strTestfrequency2 = Resources.STR_PDF_CONDITION_TESTFREQUENCY2;//試験周波数2
            string strMeasurementPeriod = Resources.STR_PDF_CONDITION_MEASUREMENTPERIOD;//記録期間
            string strCrestFactorU1 = Resources.STR_PDF_CONDITION_CFU;
            string strCrestFactorU2 = Resources.STR_PDF_CONDITION_CFU1;
            string strCrestFactorU3 = Resources.STR_PDF_CONDITION_CFU2;
            string strUTHD1 = Resources.STR_PDF_CONDITION_UTHD;
            string strUTHD2 = Resources.STR_PDF_CONDITION_UTHD1;
            string strUTHD3 = Resources.STR_PDF_CONDITION_UTHD2;
            string strOutofRange0 = Resources.STR_PDF_CONDITION_OutofRange;
            string strCondition0 = Resources.STR_PDF_CONDITION;                                                // 試験状態
            string strCondition1 = Resources.STR_PDF_CONDITION1;                                              // 試験状態
            string strCondition2 = Resources.STR_PDF_CONDITION2;                                              // 試験状態
            string strPowerSupply0 = Resources.STR_PDF_CONDITION_POWERSUPPLY1;
            string strPowerSupply1 = Resources.STR_PDF_CONDITION_POWERSUPPLY2;
            string strCycletime = Resources.STR_PDF_CYCLETIME;                   //サイクルタイム
     
            string strApplianceBrand = Resources.STR_PDF_APPLIANCE_BRAND;                    //電力計機種名
            string strApplianceModel = Resources.STR_PDF_APPLIANCE_MODEL;                  //電力計モデル
            string strApplianceFirmware = Resources.STR_PDF_APPLIANCE_FIRMWARE;                // ファームウェア
            string strApplianceSerialNumber = Resources.STR_PDF_APPLIANCE_SERIAL;       //電力計シリアル番号
            string strApplianceVoltageRange = Resources.STR_PDF_APPLIANCE_VOLTAGE;           //電圧レンジ
            string strApplianceCurrentRange = Resources.STR_PDF_APPLIANCE_CURRENT;           //電流レンジ
            string strApplianceNote = Resources.STR_PDF_APPLIANCE_NOTE;               //電力計概要備考
            string strAppliance1 = Resources.STR_PDF_APPLIANCE;                          //電力計
            string strAverageEnergyConsumption = Resources.STR_PDF_MEASURED_DATA_ACCUMULATEDENERGY;    // 積算データ
            string strValidPeriod0 = Resources.STR_PDF_MEASURED_DATA_VALIDPERIOD;                          // 有効時間
            string strValidPeriod1 = Resources.STR_PDF_MEASURED_DATA_VALIDPERIOD1;                        // 有効時間
            string strValidPeriod2 = Resources.STR_PDF_MEASURED_DATA_VALIDPERIOD2;                        // 有効時間
            string strAveragePower = Resources.STR_PDF_MEASURED_DATA_AVERAGEPOWER;                                                     // 平均電力値
            string strMeasuredData = Resources.STR_PDF_MEASURED_DATA_RESULT;
            string strStopFactorValue1 = Resources.STR_PDF_MEASURED_DATA_STOPFACTORVALUE1;                                              // 走査終了要因　値
            string strStopFactorValue2 = Resources.STR_PDF_MEASURED_DATA_STOPFACTORVALUE2;                                              // 走査終了要因　値
            string strSamplingRate = Resources.STR_PDF_MEASURED_DATA_SAMPLINGRATE;                       //サンプリングレート
            string strPowerVariation1 = Resources.STR_PDF_MEASURED_DATA_POWERVARIATION1;                                                  // 電力の変動幅
            string strPowerVariation2 = Resources.STR_PDF_MEASURED_DATA_POWERVARIATION2;                                                  // 電力の変動幅
            string strApparentPower0 = Resources.STR_PDF_MEASURED_DATA_APPARENTPOWER;                     //皮相電力
            string strApparentPower1 = Resources.STR_PDF_MEASURED_DATA_APPARENTPOWER1;                                                 // 皮相電力
            string strApparentPower2 = Resources.STR_PDF_MEASURED_DATA_APPARENTPOWER2;                                                 // 皮相電力
            string strRealPowerFactor0 = Resources.STR_PDF_MEASURED_DATA_REALPOWERFACTOR;                                                 // 力率
            string strRealPowerFactor1 = Resources.STR_PDF_MEASURED_DATA_REALPOWERFACTOR1;                                                 // 力率
            string strRealPowerFactor2 = Resources.STR_PDF_MEASURED_DATA_REALPOWERFACTOR2;                                                 // 力率
            string strCrestFactorI0 = Resources.STR_PDF_MEASURED_DATA_CFI;                                                               // 電流波形クレストファクタ
            string strCrestFactorI1 = Resources.STR_PDF_MEASURED_DATA_CFI1;                                                               // 電流波形クレストファクタ
            string strCrestFactorI2 = Resources.STR_PDF_MEASURED_DATA_CFI2;                                                               // 電流波形クレストファクタ
            string strMeasuredDataNote = Resources.STR_PDF_MEASURED_DATA_NOTE;                
            string strTrendGraph = Resources.STR_PDF_MEASURED_DATA_TRENDGRAPH;  
            string strMeasuredData0 = Resources.STR_PDF_MEASURED_DATA_STATUS;
            string strMeasuredData1 = Resources.STR_PDF_MEASURED_DATA_STATUS1;
            string strMeasuredData2 = Resources.STR_PDF_MEASURED_DATA_STATUS2;
            string strUncertainityUTotal0 = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UTOTAL;      //uc
            string strUncertainityUE1 = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UE1;             //Ue(電力計)
            string strUncertainityUE2 = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UE2;             //Ue(電力計)
            string strUncertainityUW1 = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UW1;             //Uw(総消費電力)
            string strUncertainityUW2 = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UW2;             //Uw(総消費電力)
            string strUncertainityUS1 = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_US1;             //Us(皮相電力)
            string strUncertainityUS2 = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_US2;             //Us(皮相電力)
            string strUncertainityUT1 = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UT1;             //Ut(電源条件)
            string strUncertainityUT2 = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UT2;             //Ut(電源条件)
            string strUncertainityUX3 = Resources.STR_PDF_MEASURED_DATA_REMARKS;                      //備考
            string strUncertainityUx = Resources.STR_PDF_MEASURED_DATA_UNCERTAINTY_UX;               //Ux(その他)
            string strResult0 = Resources.STR_PDF_MEASURED_DATA;                                     //試験結果
            string strResult1 = Resources.STR_PDF_MEASURED_DATA1;                                    //試験結果
            string strResult2 = Resources.STR_PDF_MEASURED_DATA2;                                    //試験結果

            string strLaboratoryReportNo = Resources.STR_PDF_TEST_LABORATORY_DETAIL_REPORTNO;  //報告書No.
            string strLaboratoryDate = Resources.STR_PDF_TEST_LABORATORY_DETAIL_DATE;       //試験日
            string strLaboratoryApplicantName1 = Resources.STR_PDF_TEST_LABORATORY_DETAIL_APPLICANTNAME1; //試験依頼者
            string strLaboratoryApplicantName2 = Resources.STR_PDF_TEST_LABORATORY_DETAIL_APPLICANTNAME2; //試験依頼者
            string strLaboratoryNameAndAddress1 = Resources.STR_PDF_TEST_LABORATORY_DETAIL_NAMEANDADDRESS1;//試験所名称及び住所
            string strLaboratoryNameAndAddress2 = Resources.STR_PDF_TEST_LABORATORY_DETAIL_NAMEANDADDRESS2;//試験所名称及び住所
            string strLaboratoryTestOfficer = Resources.STR_PDF_TEST_LABORATORY_DETAIL_TESTOFFICER;  //試験者
            string strLaboratoryNote = Resources.STR_PDF_TEST_LABORATORY_DETAIL_NOTE;        //試験所備考
            string strLaboratoryDetail1 = Resources.STR_PDF_TEST_LABORATORY_DETAIL1;
            string strLaboratoryDetail2 = Resources.STR_PDF_TEST_LABORATORY_DETAIL2;
            string strLaboratoryDetail3 = Resources.STR_PDF_TEST_LABORATORY_DETAIL3;

            string strItem = Properties.Resources.STR_PDF_TEST_ITEM;          //項目
            string strValue = Properties.Resources.STR_PDF_TEST_VALUE;        //試験結果

            //---------------------------------------------
            //0:左
            //1:中央
            //2:右
            //---------------------------------------------

            int x = 30;
            // Each block has an anchor (x, y) at its top-left corner. Rows step down 10 points,
            // and the +2 offsets lift text just above each row line. SetPDFLine and SetPDFValue
            // use the same anchors, so moving a block means editing all three methods.
            int y = 760;
            // Right-aligned so the version text ends at x + 540, the right edge of every
            // full-width frame.
            WrapperDrawText(page, normal_gothic_font, 9, x + 540, y + 2, strMeasurementPCVersion, 2);

            //--------------------------
            // 概要
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 10, x + 2, y + 2, strSummary);//見出し
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 2, y - 10 + 2, strLaboratoryDate);                //試験日
            // Label pairs are joined with a space and wrapped at 120 points, the width of this
            // block's label column.
            MultiLine(page, normal_gothic_font, 9, x + 2, y - 20 + 2, strTemperature1 + " " + strTemperature2, 120, 10, 0);       //周囲温度
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 2, y - 30 + 2, strMeasuredDataNote);                //備考

            //--------------------------
            //機器
            x = 30;
            // The equipment block's frame spans y 700 down to 620; the description and
            // manufacturer texts are drawn below that frame.
            y = 700;
            // Column headers sit in the block's first 10-point row, over the label and value
            // columns.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 75, y - 10 + 2, strItem);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 360, y - 10 + 2, strValue);
            // Block title, centred with alignment 1 in the 50-point left column; 35 and 677 equal
            // x + 5 and y - 23 for this anchor.
            MultiLine(page, normal_gothic_font, 9, 35, 677, strAppliance, 50, 10, 1);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 20 + 2, strEquipmentBrand);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 30 + 2, strEquipmentModel);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 40 + 2, strEquipmentType);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 50 + 2, strEquipmentSerial);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 60 + 2, strEquipmentRatedvoltagefrequency1 + " " + strEquipmentRatedvoltagefrequency2, 120, 10, 0);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 70 + 2, strEquipmentMode);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 80 + 2, strEquipmentCategory);
            // Full-width labels below the grid; their values are drawn by SetPDFValue at y - 100
            // and y - 140.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 2, y - 90 + 2, strEquipmentDescription);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 2, y - 130 + 2, strApplianceAttributes);

            // --------------------------
            // 測定結果
            x = 30;
            // The result block holds measured values in the left table (x to x + 295) and
            // uncertainties in the right table (x + 305 to x + 540).
            y = 530;
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 75, y - 10 + 2, strItem);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 230, y - 10 + 2, strValue);
            // The 0 string sits at y - 90 with the 1 and 2 strings 5 points above and below; the
            // same pattern recurs for the other 0/1/2 label sets.
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 90 + 2, strResult0, 50, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 85 + 2, strResult1, 50, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 95 + 2, strResult2, 50, 10, 1);
            // Average power is the only 11-point label, matching its 11-point value in
            // SetPDFValue.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 11, x + 60 + 2, y - 24 + 2, strAveragePower);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 35 + 2, strAverageEnergyConsumption);
            // The valid-period labels wrap at 105 points, inside the 110-point label column from x
            // + 60 to x + 170.
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 50 + 2, strValidPeriod0, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 45 + 2, strValidPeriod1, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 55 + 2, strValidPeriod2, 105, 10, 0);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 65 + 2, strMeasuredData1);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 75 + 2, strMeasuredData2);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 85 + 2, strStopFactorValue1);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 95 + 2, strStopFactorValue2);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 105 + 2, strSamplingRate);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 115 + 2, strPowerVariation1);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 125 + 2, strPowerVariation2);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 140 + 2, strApparentPower0, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 135 + 2, strApparentPower1, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 145 + 2, strApparentPower2, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 160 + 2, strRealPowerFactor0, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 155 + 2, strRealPowerFactor1, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 165 + 2, strRealPowerFactor2, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 180 + 2, strCrestFactorI0, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 175 + 2, strCrestFactorI1, 105, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 185 + 2, strCrestFactorI2, 105, 10, 0);
            // 不確かさ
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 360, y - 10 + 2, strItem);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 480, y - 10 + 2, strValue);
            // The total label starts at x + 305 and the component labels at x + 315, matching the
            // indented row lines drawn in SetPDFLine.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 305 + 2, y - 23 + 2, strUncertainityUTotal0);
            MultiLine(page, normal_gothic_font, 9, x + 315 + 2, y - 40 + 2, strUncertainityUE1, 115, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 315 + 2, y - 45 + 2, strUncertainityUE2, 115, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 315 + 2, y - 60 + 2, strUncertainityUW1, 115, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 315 + 2, y - 65 + 2, strUncertainityUW2, 115, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 315 + 2, y - 80 + 2, strUncertainityUS1, 115, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 315 + 2, y - 85 + 2, strUncertainityUS2, 115, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 315 + 2, y - 100 + 2, strUncertainityUT1, 115, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 315 + 2, y - 105 + 2, strUncertainityUT2, 115, 10, 0);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 315 + 2, y - 120 + 2, strUncertainityUx);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 305 + 2, y - 135 + 2, strUncertainityUX3);

            // --------------------------
            // 試験条件
            x = 30;
            // The conditions block takes the left half at the bottom of the page, 265 points wide.
            y = 205;
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 75, y - 10 + 2, strItem);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 200, y - 10 + 2, strValue);
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 65 + 2, strCondition0, 50, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 60 + 2, strCondition1, 50, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 70 + 2, strCondition2, 50, 10, 1);
            // The power-supply labels are centred in a 25-point column that SetPDFLine closes with
            // a line at x + 90, spanning the voltage and frequency rows.
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 30 + 2, strPowerSupply0, 25, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 40 + 2, strPowerSupply1, 25, 10, 1);
            // The voltage and frequency labels sit right of that column, in 65 points before the
            // value divider at x + 160.
            MultiLine(page, normal_gothic_font, 9, x + 90 + 2, y - 25 + 2, strTestvoltage0, 65, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 90 + 2, y - 20 + 2, strTestvoltage1, 65, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 90 + 2, y - 30 + 2, strTestvoltage2, 65, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 90 + 2, y - 45 + 2, strTestfrequency0, 65, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 90 + 2, y - 40 + 2, strTestfrequency1, 65, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 90 + 2, y - 50 + 2, strTestfrequency2, 65, 10, 0);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 60 + 2, strMeasurementPeriod);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 70 + 2, strCycletime);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 85 + 2, strCrestFactorU1, 95, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 80 + 2, strCrestFactorU2, 95, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 90 + 2, strCrestFactorU3, 95, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 105 + 2, strUTHD1, 95, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 100 + 2, strUTHD2, 95, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 110 + 2, strUTHD3, 95, 10, 0);
            // The out-of-range legend sits just below this block's frame, without the +2 lift.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 2, y - 120, strOutofRange0);

            // --------------------------
            // 電力計
            x = 305;
            // The power meter block takes the right half beside the conditions block, sharing its
            // top edge.
            y = 205;
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 75, y - 10 + 2, strItem);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 205, y - 10 + 2, strValue);
            // Centred title in the left column; the appliance image from SetPDFImage is drawn in
            // the same column.
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 25 + 2, strAppliance1, 50, 10, 1);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 20 + 2, strApplianceBrand);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 30 + 2, strApplianceModel);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 40 + 2, strApplianceFirmware);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 50 + 2, strApplianceSerialNumber);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 60 + 2, strApplianceVoltageRange);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 70 + 2, strApplianceCurrentRange);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 2, y - 80 + 2, strApplianceNote);

            // --------------------------
            // 試験所概要
            x = 30;
            // The lab block is the lowest frame on the page; its three titles sit on consecutive
            // rows instead of the 5-point stacking used above.
            y = 70;
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 75, y - 10 + 2, strItem);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 360, y - 10 + 2, strValue);
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 25 + 2, strLaboratoryDetail1, 50, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 35 + 2, strLaboratoryDetail2, 50, 10, 1);
            MultiLine(page, normal_gothic_font, 9, x + 5, y - 45 + 2, strLaboratoryDetail3, 50, 10, 1);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 20 + 2, strLaboratoryReportNo);           //報告書No.
            // Joined label pairs wrap at 120 points, inside the 130-point label column that ends
            // at x + 190.
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 30 + 2, strLaboratoryApplicantName1 + " " + strLaboratoryApplicantName2, 120, 10, 0);
            MultiLine(page, normal_gothic_font, 9, x + 60 + 2, y - 40 + 2, strLaboratoryNameAndAddress1 + " " + strLaboratoryNameAndAddress2, 120, 10, 0);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 60 + 2, y - 50 + 2, strLaboratoryTestOfficer);
        }

        /// <summary>
        /// Sets the PDF line.
        /// </summary>
        /// <param name="page">The page.</param>
        private void SetPDFLine(HPdfPage page)
        {
            //---------------------------------------------
            //概要
            //---------------------------------------------
            int x = 30;
            // The summary frame spans y 760 down to 710, with header and date rows and a vertical
            // divider at x + 120 between labels and values.
            int y = 760;
            // --- 上位ブロック1-1
            // 外枠
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 2, x, y - 50, x + 540, y);
            // 段落1-1（見だし）
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x, y - 10, x + 540, y - 10);
            // 段落1-2 周囲温度
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x, y - 20, x + 540, y - 20);

            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 120, y - 50, x + 120, y);

            //---------------------------------------------
            //機器構成
            //---------------------------------------------
            x = 30;
            // The equipment frame spans y 700 down to 620; row lines start at x + 60 to leave the
            // title column open.
            y = 700;
            // --- 中位ブロック2-1
            // 外枠
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 2, x, y - 80, x + 540, y);
            // 段落2-1（見だし）
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x, 690, x + 540, 690);
            // 段落2-2
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 20, x + 540, y - 20);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 30, x + 540, y - 30);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 40, x + 540, y - 40);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 50, x + 540, y - 50);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 60, x + 540, y - 60);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 70, x + 540, y - 70);
            // x + 60 separates the title column from the labels below the header row; x + 190
            // separates labels from values over the full height.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 80, x + 60, y - 10);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 190, y - 80, x + 190, y);
            // 段落2-3
            HPdfRGBColor fillcolor;
            // HPdfRGBColor is a struct used without new, so every component must be assigned
            // before use; the same values are reassigned before each block.
            HPdfRGBColor rectlolor;
            rectlolor.r = 0;
            rectlolor.g = 0;
            rectlolor.b = 0;
            // Byte components are divided by 0xFF because the library takes colour components in
            // the 0-1 range.
            fillcolor.r = 0xD8 / (float)0xFF;
            fillcolor.g = 0xE4 / (float)0xFF;
            fillcolor.b = 0xBC / (float)0xFF;

            // Filled header cells cover the header row; text drawn later by SetPDFItem lands on
            // top.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x, (y - 10), x + 190, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x + 190, (y - 10), x + 540, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);

            //---------------------------------------------
            //結果
            //---------------------------------------------
            x = 30;
            // The result frame spans y 530 down to 345; the chart image fills the gap below it.
            y = 530;
            // 下位ブロック3-1
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 2, x, y - 185, x + 540, y);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x, (y - 10), x + 295, y - 10);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 25, x + 295, y - 25);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 35, x + 295, y - 35);

            // Row heights vary, 15, 10 and 20 points, so two-line labels such as valid period,
            // status and stop factor get 20-point rows.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 55, x + 295, y - 55);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 75, x + 295, y - 75);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 95, x + 295, y - 95);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 105, x + 295, y - 105);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 125, x + 295, y - 125);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 145, x + 295, y - 145);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 165, x + 295, y - 165);
            
            //ValidPeriodのサイズ調整の為、調整
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 185, x + 60, y - 10);
            // x + 170 divides labels from values; SetPDFValue starts values at x + 172.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 170, y - 185, x + 170, y);

            // Vertical lines at x + 295 and x + 305 leave a 10-point gap between the
            // measured-value table and the uncertainty table.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 295, y - 185, x + 295, y);
            rectlolor.r = 0;
            rectlolor.g = 0;
            rectlolor.b = 0;
            fillcolor.r = 0xD8 / (float)0xFF;
            fillcolor.g = 0xE4 / (float)0xFF;
            fillcolor.b = 0xBC / (float)0xFF;

            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x, (y - 10), x + 170, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x + 170, (y - 10), x + 295, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);


            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 305, (y - 10), x + 540, y - 10);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 305, (y - 25), x + 540, y - 25);
            // The Ue, Uw, Us and Ut rows are 20 points tall and indented to x + 315; the total and
            // Ux rows start at x + 305.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 315, (y - 45), x + 540, y - 45);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 315, (y - 65), x + 540, y - 65);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 315, (y - 85), x + 540, y - 85);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 315, (y - 105), x + 540, y - 105);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 305, (y - 125), x + 540, y - 125);

            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 305, (y - 185), x + 305, y);

            // The indent line closes the left edge of the component rows only, between y - 25 and
            // y - 125.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 315, (y - 125), x + 315, (y - 25));

            // x + 435 splits labels from values down to y - 125; the area below is left open for
            // the multi-line status detail.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 435, (y - 125), x + 435, y);
            rectlolor.r = 0;
            rectlolor.g = 0;
            rectlolor.b = 0;
            fillcolor.r = 0xD8 / (float)0xFF;
            fillcolor.g = 0xE4 / (float)0xFF;
            fillcolor.b = 0xBC / (float)0xFF;

            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x + 305, (y - 10), x + 435, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x + 435, (y - 10), x + 540, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);
            //---------------------------------------------
            //試験条件
            //---------------------------------------------
            x = 30;
            // The conditions frame spans y 205 down to 95.
            y = 205;

            // 左下ブロック4-1
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 2, x, y - 110, x + 265, y);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x, (y - 10), x + 265, y - 10);

            //行位置変更
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 90, y - 30, x + 265, y - 30);
            // The top supply rows are split only from x + 90, so the supply label column between x
            // + 60 and x + 90 spans both the voltage and frequency rows.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 50, x + 265, y - 50);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 60, x + 265, y - 60);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 70, x + 265, y - 70);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 90, x + 265, y - 90);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 110, x + 60, y - 10);
            // This short vertical line bounds the supply column over the voltage and frequency
            // rows only (y - 10 to y - 50).
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 90, y - 50, x + 90, y - 10);
            // x + 160 divides labels from values; condition values start at x + 162.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 160, y - 110, x + 160, y);

            // 段落4-1
            rectlolor.r = 0;
            rectlolor.g = 0;
            rectlolor.b = 0;
            fillcolor.r = 0xD8 / (float)0xFF;
            fillcolor.g = 0xE4 / (float)0xFF;
            fillcolor.b = 0xBC / (float)0xFF;

            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x, (y - 10), x + 160, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x + 160, (y - 10), x + 265, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);



            x = 305;
            // The power meter frame spans y 205 down to 135 on the right half.
            y = 205;

            // --- 右下ブロック4-2
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 2, x, y - 70, x + 265, y);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x, (y - 10), x + 265, y - 10);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 20, x + 265, y - 20);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 30, x + 265, y - 30);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 40, x + 265, y - 40);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 50, x + 265, y - 50);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 60, x + 265, y - 60);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 70, x + 60, y - 10);
            // x + 170 divides the meter labels from their values at x + 172.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 170, y - 70, x + 170, y);

            // 段落4-2
            rectlolor.r = 0;
            rectlolor.g = 0;
            rectlolor.b = 0;
            fillcolor.r = 0xD8 / (float)0xFF;
            fillcolor.g = 0xE4 / (float)0xFF;
            fillcolor.b = 0xBC / (float)0xFF;

            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x, (y - 10), x + 170, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x + 170, (y - 10), x + 265, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);


            //---------------------------------------------
            //試験所備考
            //---------------------------------------------
            x = 30;
            // The lab frame spans y 70 down to 20 at the foot of the page.
            y = 70;

            // --- 下ブロック4-3
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 2, x, y - 50, x + 540, y);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x, (y - 10), x + 540, y - 10);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 20, x + 540, y - 20);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 30, x + 540, y - 30);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 40, x + 540, y - 40);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 60, y - 50, x + 60, y - 10);
            // x + 190 divides the lab labels from their values at x + 192.
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_line, x + 190, y - 50, x + 190, y);

            // 段落4-3
            rectlolor.r = 0;
            rectlolor.g = 0;
            rectlolor.b = 0;
            fillcolor.r = 0xD8 / (float)0xFF;
            fillcolor.g = 0xE4 / (float)0xFF;
            fillcolor.b = 0xBC / (float)0xFF;

            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x, (y - 10), x + 190, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);
            libHaruWrapper.lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, 1.0f, x + 190, (y - 10), x + 540, y, EmPDF.LINE_TYPE.linetype_Solid, rectlolor, EmPDF.STROKEFILL_TYPE.strokefilltype_Fill, fillcolor);

        }

        /// <summary>
        /// Sets the PDF values.
        /// </summary>
        /// <param name="pdf">The PDF.</param>
        /// <param name="page">The page.</param>
        private void SetPDFValue(HPdfDoc pdf, HPdfPage page)
        {
            // Fill is reset to black so values are drawn in black, whatever fill colour earlier
            // drawing on the page left set.
            HPdfFont normal_gothic_font = m_detail_font[8];
            page.SetRGBFill(0.0F, 0.0F, 0.0F);
            int x = 30;
            int y = 760;
            // Values start at x + 122, just right of the divider at x + 120.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 120 + 2, y - 10 + 2, m_ReportItem.Dateoftest);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 120 + 2, y - 20 + 2, m_ReportItem.Temperature);

            // The result note wraps at 410 points so it stays inside the value column that ends at
            // x + 540.
            MultiLine(page, normal_gothic_font, 9, x + 120 + 2, y - 30 + 2, m_ReportItem.ResultNote, 410, 10, 0);//試験結果概要

            //機器部
            x = 30;
            y = 700;
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 20 + 2, m_ReportItem.Brand);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 30 + 2, m_ReportItem.Model);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 40 + 2, m_ReportItem.Type);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 50 + 2, m_ReportItem.Serial);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 60 + 2, m_ReportItem.Ratedvoltagefrequency);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 70 + 2, m_ReportItem.Mode);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 80 + 2, m_ReportItem.Category);
            // Description and detail wrap across the full 540-point width below the equipment
            // frame, 40 points apart.
            MultiLine(page, normal_gothic_font, 9, x + 2, y - 100 + 2, m_ReportItem.Description, 540, 10, 0);                //機器概要備考
            MultiLine(page, normal_gothic_font, 9, x + 2, y - 140 + 2, m_ReportItem.Detail, 540, 10, 0);                 //機器モデル品番概要等

            x = 30;
            y = 530;

            // Average power is drawn at 11 points to match its label.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 11, x + 170 + 2, y - 24 + 2, m_ReportItem.AveragePower);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 35 + 2, m_ReportItem.Accumulatedenergy);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 50 + 2, m_ReportItem.ValidPeriod);                //有効時間
            // Status wraps at 120 points; its 20-point row fits two 10-point lines.
            MultiLine(page, normal_gothic_font, 9, x + 170 + 2, y - 65 + 2, m_ReportItem.STATUS, 120, 10, 0);                  //ステータス

            // 検査終了要因の文字列が多い場合は、文字のポイントを選んで表示する。
            if (m_ReportItem.StopFactorValue.Length > 50)
            {
                // Text longer than 50 characters drops to 8 points, while the wrap width stays 120
                // points. Width is measured with the page's current font state, not this size.
                MultiLine(page, normal_gothic_font, 8, x + 170 + 2, y - 85 + 2, m_ReportItem.StopFactorValue, 120, 10, 0);         //走査終了要因 値
            }
            else
            {
                MultiLine(page, normal_gothic_font, 9, x + 170 + 2, y - 85 + 2, m_ReportItem.StopFactorValue, 120, 10, 0);         //走査終了要因 値
            }

            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 105 + 2, m_ReportItem.SamplingRate);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 120 + 2, m_ReportItem.Powervariation);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 140 + 2, m_ReportItem.ApparentPower);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 160 + 2, m_ReportItem.RealPowerFactor);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 180 + 2, m_ReportItem.CrestFactorI);

            // Uncertainty values start at x + 437, right of the divider at x + 435.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 435 + 2, y - 23 + 2, m_ReportItem.UNCERTAINTY_UTOTAL);//不確かさ計算
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 435 + 2, y - 40 + 2, m_ReportItem.UNCERTAINTY_UE);
            MultiLine(page, normal_gothic_font, 9, x + 435 + 2, y - 60 + 2, m_ReportItem.Uw, 100, 10, 0);                    //Uw(総消費電力)
            MultiLine(page, normal_gothic_font, 9, x + 435 + 2, y - 80 + 2, m_ReportItem.Us, 100, 10, 0);                    //Us(皮相電力)
            MultiLine(page, normal_gothic_font, 9, x + 435 + 2, y - 100 + 2, m_ReportItem.Ut, 100, 10, 0);                   //Ut(電源条件)
            MultiLine(page, normal_gothic_font, 9, x + 435 + 2, y - 120 + 2, m_ReportItem.Ux, 100, 10, 0);                   //Ux(その他)

            // Detail lines from GetReportResultDetail are drawn one per row, 10 points apart,
            // below the uncertainty rows; a '/' in the text also starts a new row.
            MultiLine(page, normal_gothic_font, 9, x + 315 + 2, y - 145 + 2, m_ReportItem.STATUS_DetailInfo,10);

            x = 30;
            y = 205;

            // Each condition value sits on the row of its label, e.g. voltage at y - 25, the
            // middle of its 20-point row.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 160 + 2, y - 25 + 2, m_ReportItem.Testvoltage);           //試験電圧1～2
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 160 + 2, y - 45 + 2, m_ReportItem.Testfrequency);           //試験周波数1～2
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 160 + 2, y - 60 + 2, m_ReportItem.Measurementperiod);       //記録期間
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 160 + 2, y - 70 + 2, m_ReportItem.CYCLETIME);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 160 + 2, y - 85 + 2, m_ReportItem.CrestFactorU);       //電源波形クレストファクター値
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 160 + 2, y - 105 + 2, m_ReportItem.UTHD);

            x = 305;
            y = 205;
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 20 + 2, m_ReportItem.ApplianceBrand);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 30 + 2, m_ReportItem.ApplianceModel);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 40 + 2, m_ReportItem.ApplianceFirmware);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 50 + 2, m_ReportItem.ApplianceSerialNumber);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 60 + 2, m_ReportItem.ApplianceVoltageRange);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 170 + 2, y - 70 + 2, m_ReportItem.ApplianceCurrentRange);

            // The meter note wraps at 260 points below the meter frame.
            MultiLine(page, normal_gothic_font, 9, x + 2, y - 90 + 2, m_ReportItem.Note, 260, 10, 0);                //注意事項

            x = 30;
            y = 70;
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 20 + 2, m_ReportItem.ReportNo);           //報告書No.
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 30 + 2, m_ReportItem.LaboratoryName);     //試験所
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 40 + 2, m_ReportItem.LaboratoryAddress);
            libHaruWrapper.lHWrapDrawText(page, normal_gothic_font, 9, x + 190 + 2, y - 50 + 2, m_ReportItem.TestOfficer);
      
            // ReportNote is drawn below the lab frame; in this class only MAKE_DUMMY_REPORT_DATA
            // assigns it.
            MultiLine(page, normal_gothic_font, 9, x + 2, y - 70 + 2, m_ReportItem.ReportNote, 260, 10, 0);
        }


        /// <summary>
        /// Sets the PDF image.
        /// </summary>
        /// <param name="pdf">The PDF.</param>
        /// <param name="page">The page.</param>
        private void SetPDFImage(HPdfDoc pdf, HPdfPage page)
        {
            //機器図像
            if ( (File.Exists(m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName)) )
            {
                // The image is copied into a new Bitmap and the original disposed, releasing the
                // file that Image.FromFile keeps open. The copy is re-saved as PNG because the
                // loader used here reads PNG files.
                Image bmp = Image.FromFile(m_MeasurementService.m_ConditionSetting.rptEquip.EquipmentImageFileName);
                ImageConverter cv = new ImageConverter();
                Bitmap bmp2 = new Bitmap(bmp);
                bmp.Dispose();
                // A relative path, so the file lands in the current working directory and each
                // report overwrites it.
                bmp2.Save("EquipmentImage.png", System.Drawing.Imaging.ImageFormat.Png);
                bmp2.Dispose();

                HPdfImage image = pdf.LoadPngImageFromFile("EquipmentImage.png");
                // Drawn at 55 by 50 points in the equipment block's left title column, below its
                // centred title.
                libHaruWrapper.lHWrapDrawImage(page, 30 + 2, 623, 55, 50, image, false);
            }

            // GetPDFOut does not assign ApplianceImage; the image is drawn only when it has been
            // set on ReportItem.
            if (m_ReportItem.ApplianceImage != null )
            {
                // The source image stays undisposed here because it still belongs to the report
                // item; only the PNG copy is disposed.
                Image bmp = m_ReportItem.ApplianceImage;
                ImageConverter cv = new ImageConverter();
                Bitmap bmp2 = new Bitmap(bmp);
                bmp2.Save("PowerMeterImage.png", System.Drawing.Imaging.ImageFormat.Png);
                bmp2.Dispose();

                HPdfImage image = pdf.LoadPngImageFromFile("PowerMeterImage.png");

                // Drawn at 54 by 36 points in the meter block's left column, below its title.
                libHaruWrapper.lHWrapDrawImage(page, 308, 137, 54, 36, image, false);
            }

            //チャート画像挿入

            HPdfImage image1 = pdf.LoadPngImageFromFile("ChartImage.png");

            // ChartImage.png is loaded from the working directory without an existence check, so
            // it must exist before Print. It fills the band between the conditions block (top 205)
            // and the result block (bottom 345).
            libHaruWrapper.lHWrapDrawImage(page, 10, 210, 550, 130, image1, false);
        }


        /// <summary>
        /// Multi-line display text on the document.
        /// </summary>
        /// <param name="page">PDF document</param>
        /// <param name="font">PDF document font of character</param>
        /// <param name="fontSize">PDF document font size of characters</param>
        /// <param name="x1">PDF document text position of row direction</param>
        /// <param name="y1">PDF document text position of column direction</param>
        /// <param name="str">Character string to draw</param>
        /// <param name="num">The number of character of the line limitation</param>
        /// <param name="lineH">Character row-to-row space</param>
        private void MultiLine(HPdfPage page, HPdfFont font, float fontSize, float x1, float y1, string str, int num, int lineH)
        {
            var newStr = string.Empty;
            var tmpStr = str;
            var row = 0;
            // Cuts fixed chunks of num characters regardless of their width, each row lineH points
            // lower: "ABCDEFG" with num 3 draws ABC, DEF and G.
            while (tmpStr.Length > num)
            {
                newStr = tmpStr.Substring(0, num);
                libHaruWrapper.lHWrapDrawText(page, font, fontSize, x1, y1 - row * lineH, newStr);
                tmpStr = tmpStr.Substring(num);
                row += 1;
            }

            libHaruWrapper.lHWrapDrawText(page, font, fontSize, x1, y1 - row * lineH, tmpStr);
        }

        /// <summary>
        /// Wraps by measured width, drawing on each row the longest prefix that fits widthperline,
        /// lineH points apart. Rows are left-aligned for alignment 0 and centred within
        /// widthperline otherwise. Widths come from page.TextWidth, which measures with the page's
        /// current font and size rather than the font argument.
        /// </summary>
        private void MultiLine(HPdfPage page, HPdfFont font, float fontSize, float x1, float y1, string str, float widthperline, int lineH, int alignment)
        {
            // Blank or null text draws nothing.
            if(string.IsNullOrWhiteSpace( str))
                return;

            var newStr = string.Empty;
            var tmpStr = str;
            var row = 0;
            var bConvert = false;
            float fTempWidth = 0.0F;
            while (true)
            {
                // Grows the prefix one character at a time. When the first i characters exceed the
                // width, the first i - 1 are drawn and the rest starts the next row. Only prefixes
                // shorter than the whole remainder are tested.
                for (int i = 0; i < tmpStr.Length; i++)
                {
                    if (page.TextWidth(tmpStr.Substring(0, i)) > widthperline)
                    {
                        newStr = tmpStr.Substring(0, i - 1);
                        if (alignment == 0)
                        {
                            libHaruWrapper.lHWrapDrawText(page, font, fontSize, x1, y1 - row * lineH, newStr);
                        }
                        else
                        {
                            fTempWidth = page.TextWidth(tmpStr.Substring(0, i - 1));
                            libHaruWrapper.lHWrapDrawText(page, font, fontSize, x1 + (widthperline - fTempWidth) / 2, y1 - row * lineH, newStr);
                        }

                        tmpStr = tmpStr.Substring(i - 1);
                        row += 1;
                        bConvert = true;
                        break;
                    }
                }

                // A full pass with no overflow means the remainder is the final piece, so the loop
                // ends.
                if (!bConvert)
                {
                    break;
                }
                bConvert = false;
            }

            if (alignment == 0)
            {
                libHaruWrapper.lHWrapDrawText(page, font, fontSize, x1, y1 - row * lineH, tmpStr);
            }
            else
            {
                fTempWidth = page.TextWidth(tmpStr);

                // Centring adds half the unused width: widthperline 50 and text width 30 start the
                // text at x1 + 10.
                libHaruWrapper.lHWrapDrawText(page, font, fontSize, x1 + (widthperline - fTempWidth) / 2, y1 - row * lineH, tmpStr);
            }
        }
        /// <summary>
        /// Draws one row per segment: Environment.NewLine is first turned into '/', and the text is
        /// split on '/', so both line breaks and slashes start new rows. A trailing newline leaves
        /// a final empty segment, drawn as empty text.
        /// </summary>
        private void MultiLine(HPdfPage page, HPdfFont font, float fontSize, float x1, float y1, string str, int lineH)
        {
            if (string.IsNullOrWhiteSpace(str)) return ;
            var tmpStr = str.Replace(Environment.NewLine, "/");
            string[] tmpArray = tmpStr.Split('/');
            string text = string.Empty;
            for(int i = 0;i < tmpArray.Length;i++)
            {
                text = tmpArray[i];
                libHaruWrapper.lHWrapDrawText(page, font, fontSize, x1, y1 - i * lineH, text);
            }

        }

        /// <summary>
        /// Alignment 0 draws at x1. Alignment 2 treats x1 as the right edge, setting font and size
        /// first so TextWidth measures this text: width 40 at x1 570 starts at 530. Blank text and
        /// other alignment values draw nothing.
        /// </summary>
        private void WrapperDrawText(HPdfPage page, HPdfFont font, float fontSize, float x1, float y1, string str,int alignment)
        {
            if(string.IsNullOrWhiteSpace(str))
                return ;
            float TextWidth = 0.0F;

            if (alignment == 0)
            {
                libHaruWrapper.lHWrapDrawText(page, font, fontSize, x1, y1, str);
            }
            if (alignment == 2)
            {
                page.SetFontAndSize(font, fontSize);
                TextWidth = page.TextWidth(str);

                libHaruWrapper.lHWrapDrawText(page, font, fontSize, x1 - TextWidth, y1, str);
            }
        }

        /// <summary>
        /// Test Data
        /// </summary>
        public void MAKE_DUMMY_REPORT_DATA()
        {
            // Overwrites report fields with fixed sample values so the layout can be checked
            // without a measurement; fields not set here keep their current contents.
            m_ReportItem.Brand = "Contoso";
            m_ReportItem.Model = "Z1002";
            m_ReportItem.Type = "N/A";
            m_ReportItem.Serial = "123456798";
            m_ReportItem.Description = "DELL Optiplex230";
            m_ReportItem.Detail = "製品製造者詳細";
            m_ReportItem.Mode = "Stanby";
            m_ReportItem.Temperature = "23.0±0.3℃";
            m_ReportItem.Note = "電力計備考";
            m_ReportItem.ResultNote = "試験結果備考";
            // These fields are stored as final strings with units, because SetPDFValue prints them
            // exactly as given.
            m_ReportItem.Uw = "0.000W";
            m_ReportItem.Us = "0.0057W";
            m_ReportItem.Ut = "0.004W";
            m_ReportItem.Ux = "0.000W";

            m_ReportItem.ReportNo = "No. 123456";
            m_ReportItem.LaboratoryName = "TEST Place";
            m_ReportItem.LaboratoryAddress = "Japan";
            m_ReportItem.TestOfficer = "Jane Doe";
            m_ReportItem.ReportNote = "試験、試験所の詳細備考";

        }
    }
}
