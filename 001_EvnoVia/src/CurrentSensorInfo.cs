/*
 * Looks up the rated current and AC/DC type of a current sensor in a fixed table keyed by model
 * name. A null, empty or unknown name gives an empty string from the string getters, 0 from
 * GetRating, and ACDC_TYPE.ACDC from GetAcDcType. The dictionary's default comparer matches keys
 * exactly, including case.
 */
using System.Collections.Generic;

namespace EvnoVia
{
    public class CurrentSensorInfo
    {
        /// <summary>
        /// ACDC, AC and DC are 0 to 2, the indexes GetAcDcTypeString uses into its name array, so
        /// their order must match that array.
        /// </summary>
        public enum ACDC_TYPE
        {
            ACDC,
            AC,
            DC,

            TYPE_NUM,
            /// <summary>
            /// 種別なし (not one of the real types)
            /// </summary>
            NONE,
        }

        /// <summary>
        /// MODEL名・定格情報リスト
        /// </summary>
        internal static Dictionary<string, SENSOR_INFO> m_SensorData = new Dictionary<string, SENSOR_INFO>()
            {
                { "CT7642", new SENSOR_INFO(2000, ACDC_TYPE.ACDC) },
                { "CT7742", new SENSOR_INFO(2000, ACDC_TYPE.ACDC) },
                { "CT7044", new SENSOR_INFO(6000, ACDC_TYPE.AC) },
                { "CT7045", new SENSOR_INFO(6000, ACDC_TYPE.AC) },
                { "CT7046", new SENSOR_INFO(6000, ACDC_TYPE.AC) },
            };

        public class SENSOR_INFO
        {
            public int Rating { get; private set; }
            public ACDC_TYPE AcdcType { get; private set; }

            public SENSOR_INFO(int rating, ACDC_TYPE acdc_type)
            {
                Rating = rating;
                AcdcType = acdc_type;
            }
        }

        /// <summary>
        /// 該当する定格電流文字列取得
        /// </summary>
        /// <param name="model_name">型番</param>
        /// <returns>該当データ文字列(定格A)、取得できなかったら空文字列を返す</returns>
        public static string GetRatingString(string model_name)
        {
            // For example, "CT7044" gives "6000A".
            string char_size_string = string.Empty;

            if (!string.IsNullOrEmpty(model_name))
            {
                SENSOR_INFO sensor_info;
                if (m_SensorData.TryGetValue(model_name, out sensor_info))
                {
                    char_size_string = sensor_info.Rating.ToString() + "A";
                }
            }

            return char_size_string;
        }

        public static int GetRating(string model_name)
        {
            int rating = 0;

            if (!string.IsNullOrEmpty(model_name))
            {
                SENSOR_INFO sensor_info;
                if (m_SensorData.TryGetValue(model_name, out sensor_info))
                {
                    rating = sensor_info.Rating;
                }
            }

            return rating;
        }

        public static string GetAcDcTypeString(string model_name)
        {
            string char_acdc_type = string.Empty;

            if (!string.IsNullOrEmpty(model_name))
            {
                SENSOR_INFO sensor_info;
                if (m_SensorData.TryGetValue(model_name, out sensor_info))
                {
                    string[] AcDcTypeStrings = new string[] { "ACDC", "AC", "DC" };
                    // Indexes by the enum's number, so only ACDC, AC and DC map to a name; every
                    // table entry uses one of these three.
                    char_acdc_type = AcDcTypeStrings[(int)sensor_info.AcdcType];
                }
            }

            return char_acdc_type;

        }

        public static ACDC_TYPE GetAcDcType(string model_name)
        {
            // An unknown model reports ACDC, not NONE, so this value alone cannot tell it apart
            // from a real AC/DC sensor.
            ACDC_TYPE ret_acdctype = ACDC_TYPE.ACDC;

            if (!string.IsNullOrEmpty(model_name))
            {
                SENSOR_INFO sensor_info;
                if (m_SensorData.TryGetValue(model_name, out sensor_info))
                {
                    ret_acdctype = sensor_info.AcdcType;
                }
            }

            return ret_acdctype;

        }
    }
}
