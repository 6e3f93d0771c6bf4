using System;
using System.Globalization;

namespace EvnoVia
{
    /// <summary>
    /// Measured item whose value arrives as an "h:m:s" time string rather than a number; numeric
    /// access converts that text to seconds.
    /// </summary>
    public class CMeasItem6001IntegTime : CMeasItemPw6001InstOnly
    {
        #region constructor
        #region constructor(none)
        public CMeasItem6001IntegTime()
        {
        }
        #endregion

        #region constructor(label, meas_unit, meas_q_label, ch_exist_attr, ord)
        public CMeasItem6001IntegTime(string label, string meas_unit, string meas_q_label
            , CMeasItemPw6001.CH_ATTR_PW6001 ch_exist_attr, int ord = 0
            , int da_output_num = 1, int vda_output_num = 1, CMeasItem.OPTION option = CMeasItem.OPTION.NONE)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, ord, da_output_num, vda_output_num, option)
        {            
        }
        #endregion
        #endregion

        #region Public Function
        public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string str = String.Empty;
            try
            {
                // Any bad channel index or missing attribute lands in the catch below, and the
                // caller gets an empty string.
                MEAS_ITEM_ATTR attr = this.m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                str = attr.m_MeasValueString;
                // A string flagged invalid is blanked, so callers see empty text rather than a
                // stale or placeholder reading.
                if (!(attr.IsValidMeasString()))
                {
                    str = String.Empty;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMeasItem6001IntegTime.GetMeasValueString: {0}", ex.Message);
            }
            return str;
        }

        public override double GetMeasValue(int ch = 0, int data_type_no = 0, int ord = 0)
        {
            double dMeasValue = 0;

            try
            {
                string tempString = GetMeasValueString(ch, data_type_no, ord, false);
                // The value is the elapsed time in seconds, e.g. "1:02:03" gives 3723. An empty or
                // unparsable string gives 0.
                dMeasValue = Trans2TimeSpan(tempString).TotalSeconds;
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMeasItem6001Time.GetMeasValue: {0}", ex.Message);
            }

            return dMeasValue;
        }

        public override Exp3Value GetExp3Value(int ch = 0, int data_type_no = 0, int ord = 0)
        {
            Exp3Value mv = null;

            try
            {
                double tempDouble = GetMeasValue(ch, data_type_no, ord);
                // Seconds are returned unscaled, so the exponent stays 0.
                int tempUnitExponent = 0;

                mv = new Exp3Value(tempDouble, "sec", tempUnitExponent);
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMeasItem6001Time.GetExp3Value: {0}", ex.Message);
            }

            return mv;
        }
        #endregion

        #region internal method
        TimeSpan Trans2TimeSpan(string meas_value_string)
        {
            int h = 0;
            int m = 0;
            int s = 0;

            try
            {
                // Fields are split on ':' and read as hours, minutes and seconds. Fewer than three
                // fields throws, and the fields parsed before the throw are kept, the rest stay 0.
                string[] tempStringArray = meas_value_string.Split(":"[0]);
                h = NumStringUtility.ParseIntByInvariantCulture(tempStringArray[0], NumberStyles.Integer);
                m = NumStringUtility.ParseIntByInvariantCulture(tempStringArray[1], NumberStyles.Integer);
                s = NumStringUtility.ParseIntByInvariantCulture(tempStringArray[2], NumberStyles.Integer);
            }
            catch( Exception ex )
            {
                Console.WriteLine("CMeasItem6001Time.Trans2TimeSpan: {0}", ex.Message);
            }

            // TimeSpan normalises large fields, so "0:90:00" becomes 1.5 hours (5400 s).
            return (new TimeSpan(h, m, s));
        }
        #endregion
    }
}
