/*
 * Collects the enumerations that the measurement code shares. They cover the choices for voltage,
 * frequency, recording interval, recording duration, test condition and measure mode, the states
 * an examination passes through, and the kinds of notification sent between windows through the
 * measurement service. The supply-voltage window reads STS_EXAMINATION to decide whether to keep
 * its subscription when closing, and it raises NotifyInformation.ChangeVoltRange after its
 * settings dialog returns OK.
 */
using System;

namespace PW_PowerMeasurementSoftware.Entity.Enum
{
    public class EmMeasurement
    {
        #region --EmCondition

        /// <summary>
        /// Values are fixed at 0 and 1, so stored settings keep their meaning even if members are
        /// reordered.
        /// </summary>
        public enum CND_VOLT_RNG
        {
            _100V = 0,
            _200V = 1,
        }

        public enum CND_FREQ_RNG
        {
            _50Hz = 0,
            _60Hz = 1,
        }

        public enum CND_VOLT
        {
            _100V = 0,
            _200V = 1,
        }

        public enum CND_FREQ
        {
            _50Hz = 0,
            _60Hz = 1,
        }
        #endregion

        #region --Examination
        /// <summary>
        /// Members take implicit values from 0 in declared order, so inserting one shifts every
        /// later value. WARMUP, MEASURE and MEASUREPROGRESS are the states in which the
        /// supply-voltage window keeps its subscription on closing.
        /// </summary>
        public enum STS_EXAMINATION
        {
            NOTREADY,
            READY,

            STANBY,

            WARMUP,
            WARMUPCOMPLETION,

            MEASURE,
            ENDMEASURE,

            MEASUREPROGRESS,
            MEASURECOMPLETE,
            
            EXPORT,

            WARMUPSTOP,
            MEASURECANCEL,

            MEASUREERROREND,
            MEASUREDBERROR,
            ERROREND,

            FORMCLOSING,
            EXIT,

            STOP,
            NORMALEND,
            SUSPEND,
            COMMERROR,
            ERRORSTOP,
            NORMALENDOK,
            NORMALENDNG,
            NORMALENDNG_OUTOFRANGE,
            LEAKOCCUR,
        }

        public enum LPF_STS
        {
            START,
            STOP,
        }

        public enum CND_WAVEREC_MODE
        {
            OFF,
            PEAK,
            ALL,
        }

        /// <summary>
        /// Each value is a position in the list, not a duration: _10S is 3.
        /// </summary>
        public enum CND_RECORDING
        {
            _1S = 0,
            _2S = 1,
            _5S = 2,
            _10S = 3,
            _30S = 4,
            _60S = 5,
        }

        /// <summary>
        /// Values run from 0 to 33 in order of duration, so only the name gives the time: _60MIN is
        /// 10.
        /// </summary>
        public enum CND_RECORDING_TIME
        {
            _30S = 0,
            _1MIN = 1,
            _2MIN = 2,
            _5MIN = 3,
            _10MIN = 4,
            _15MIN = 5,
            _20MIN = 6,
            _30MIN = 7,
            _40MIN = 8,
            _50MIN = 9,
            _60MIN = 10,
            _120MIN = 11,
            _180MIN = 12,
            _240MIN = 13,
            _300MIN = 14,
            _360MIN = 15,
            _420MIN = 16,
            _480MIN = 17,
            _540MIN = 18,
            _600MIN = 19,
            _660MIN = 20,
            _720MIN = 21,
            _780MIN = 22,
            _840MIN = 23,
            _900MIN = 24,
            _960MIN = 25,
            _1020MIN = 26,
            _1080MIN = 27,
            _1140MIN = 28,
            _1200MIN = 29,
            _1260MIN = 30,
            _1320MIN = 31,
            _1380MIN = 32,
            _1440MIN = 33,
        }

        public enum CND_TEST_CONDITION
        {
            CS = 0,
            CO = 1,
            SS = 2,
            CF = 3,
            CT = 4,
        }

        /// <summary>
        /// Numbering starts at 1, so default(CND_MEASURE_MODE) is 0 and matches no member.
        /// </summary>
        public enum CND_MEASURE_MODE
        {
            PUTOUT = 1,
            OUTPUT_CHARGE_CONFIRM = 2,
            OUTPUT_CHARGE_MAINTAIN = 3,
        }
        
        #endregion

        #region --NotifyInformation, NotifyEminatio
        public enum NotifyInformation
        {
            UpdateMeasurementSetting,

            ChangeMainTabMode,

            ChangeVoltRange,

            ChangeCounfigurationResult,

            ChangeMeasurementLimit,

            AutoUpdate,
            AddLogString,
            ChangeEquip,
            EndJudgement,
            StopFactorValueUpdate,
            GetMeasuredData,
        }

        public enum NotifyExamination
        {
            ReFlesh,

            UpdateRecode,

            ViewFileSave,
        }      
        #endregion

        #region --TestStopMethod, Algorithm
        /// <summary>
        /// 試験停止方法（試験停止方法コンボボックスのインデックス）
        /// </summary>
        public enum TEST_STOPMETHOD
        {
            StopConditionManual = 1,
        }

        /// <summary>
        /// 判定アルゴリズム（アルゴリズム選択リストのインデックス：0 LR, 1 CA, 2 SP1, 3 SP2, 4 SAE）
        /// </summary>
        public enum EmAlgorithm
        {
            SP_1__1 = 2,
        }
        #endregion
    }
}
