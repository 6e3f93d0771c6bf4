namespace PW_PowerMeasurementSoftware.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスによって使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PW_PowerMeasurementSoftware.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース厳密に型指定されたクラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを探します。
        /// </summary>
        internal static System.Drawing.Bitmap btnSullyVoltageImage {
            get {
                object obj = ResourceManager.GetObject("btnSullyVoltageImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string IDS_ABORT {
            get {
                return ResourceManager.GetString("IDS_ABORT", resourceCulture);
            }
        }
        
        internal static string IDS_BTN_AUTOUPDATE_OFF {
            get {
                return ResourceManager.GetString("IDS_BTN_AUTOUPDATE_OFF", resourceCulture);
            }
        }
        
        internal static string IDS_BTN_AUTOUPDATE_ON {
            get {
                return ResourceManager.GetString("IDS_BTN_AUTOUPDATE_ON", resourceCulture);
            }
        }
        
        internal static string IDS_BTNIMAGE_EQUIP {
            get {
                return ResourceManager.GetString("IDS_BTNIMAGE_EQUIP", resourceCulture);
            }
        }
        
        internal static string IDS_BTNIMAGE_POWERMETER {
            get {
                return ResourceManager.GetString("IDS_BTNIMAGE_POWERMETER", resourceCulture);
            }
        }
        
        internal static string IDS_CF {
            get {
                return ResourceManager.GetString("IDS_CF", resourceCulture);
            }
        }
        
        internal static string IDS_CF_I {
            get {
                return ResourceManager.GetString("IDS_CF_I", resourceCulture);
            }
        }
        
        internal static string IDS_COMM_TARGET_NONE {
            get {
                return ResourceManager.GetString("IDS_COMM_TARGET_NONE", resourceCulture);
            }
        }
        
        internal static string IDS_CREST_FACTOR {
            get {
                return ResourceManager.GetString("IDS_CREST_FACTOR", resourceCulture);
            }
        }
        
        internal static string IDS_DISPLAY_OPTION_MENU {
            get {
                return ResourceManager.GetString("IDS_DISPLAY_OPTION_MENU", resourceCulture);
            }
        }
        
        internal static string IDS_FREQUENCY {
            get {
                return ResourceManager.GetString("IDS_FREQUENCY", resourceCulture);
            }
        }
        
        internal static string IDS_LANG {
            get {
                return ResourceManager.GetString("IDS_LANG", resourceCulture);
            }
        }
        
        internal static string IDS_PEAK_VALUE {
            get {
                return ResourceManager.GetString("IDS_PEAK_VALUE", resourceCulture);
            }
        }
        
        internal static string IDS_PF {
            get {
                return ResourceManager.GetString("IDS_PF", resourceCulture);
            }
        }
        
        internal static string IDS_POWER {
            get {
                return ResourceManager.GetString("IDS_POWER", resourceCulture);
            }
        }
        
        internal static string IDS_POWER_ACC {
            get {
                return ResourceManager.GetString("IDS_POWER_ACC", resourceCulture);
            }
        }
        
        internal static string IDS_POWER_APPARENT {
            get {
                return ResourceManager.GetString("IDS_POWER_APPARENT", resourceCulture);
            }
        }
        
        internal static string IDS_POWER_AVE {
            get {
                return ResourceManager.GetString("IDS_POWER_AVE", resourceCulture);
            }
        }
        
        internal static string IDS_POWER_METER {
            get {
                return ResourceManager.GetString("IDS_POWER_METER", resourceCulture);
            }
        }
        
        internal static string IDS_REGION_AUSTRARIA {
            get {
                return ResourceManager.GetString("IDS_REGION_AUSTRARIA", resourceCulture);
            }
        }
        
        internal static string IDS_REGION_CHINA {
            get {
                return ResourceManager.GetString("IDS_REGION_CHINA", resourceCulture);
            }
        }
        
        internal static string IDS_REGION_CUSTOM {
            get {
                return ResourceManager.GetString("IDS_REGION_CUSTOM", resourceCulture);
            }
        }
        
        internal static string IDS_REGION_EASTJAPAN {
            get {
                return ResourceManager.GetString("IDS_REGION_EASTJAPAN", resourceCulture);
            }
        }
        
        internal static string IDS_REGION_EUROPE {
            get {
                return ResourceManager.GetString("IDS_REGION_EUROPE", resourceCulture);
            }
        }
        
        internal static string IDS_REGION_NORTHAMERICA {
            get {
                return ResourceManager.GetString("IDS_REGION_NORTHAMERICA", resourceCulture);
            }
        }
        
        internal static string IDS_REGION_WESTJAPAN {
            get {
                return ResourceManager.GetString("IDS_REGION_WESTJAPAN", resourceCulture);
            }
        }
        
        internal static string IDS_RMS_VALUE {
            get {
                return ResourceManager.GetString("IDS_RMS_VALUE", resourceCulture);
            }
        }
        
        internal static string IDS_SCRSHOT {
            get {
                return ResourceManager.GetString("IDS_SCRSHOT", resourceCulture);
            }
        }
        
        internal static string IDS_START {
            get {
                return ResourceManager.GetString("IDS_START", resourceCulture);
            }
        }
        
        internal static string IDS_STOP {
            get {
                return ResourceManager.GetString("IDS_STOP", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_COMMERROR {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_COMMERROR", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_END {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_END", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_ERROR {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_ERROR", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_MEASURE {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_MEASURE", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_MEASUREPROGRESS {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_MEASUREPROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_NORMALENDNG {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_NORMALENDNG", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_NORMALENDNG_OUTOFRANGE {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_NORMALENDNG_OUTOFRANGE", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_NORMALENDOK {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_NORMALENDOK", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_STOP {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_STOP", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_SUSPEND {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_SUSPEND", resourceCulture);
            }
        }
        
        internal static string IDS_STS_MEASUREMENT_WARMUP {
            get {
                return ResourceManager.GetString("IDS_STS_MEASUREMENT_WARMUP", resourceCulture);
            }
        }
        
        internal static string IDS_THD {
            get {
                return ResourceManager.GetString("IDS_THD", resourceCulture);
            }
        }
        
        internal static string IDS_UNCERTAINTY {
            get {
                return ResourceManager.GetString("IDS_UNCERTAINTY", resourceCulture);
            }
        }
        
        internal static string IDS_UNCERTAINTY1 {
            get {
                return ResourceManager.GetString("IDS_UNCERTAINTY1", resourceCulture);
            }
        }
        
        internal static string IDS_UNCERTAINTY2 {
            get {
                return ResourceManager.GetString("IDS_UNCERTAINTY2", resourceCulture);
            }
        }
        
        internal static string IDS_UNKNOWN_TARGET_TYPE {
            get {
                return ResourceManager.GetString("IDS_UNKNOWN_TARGET_TYPE", resourceCulture);
            }
        }
        
        internal static string IDS_VER_INFO {
            get {
                return ResourceManager.GetString("IDS_VER_INFO", resourceCulture);
            }
        }
        
        internal static string IDS_VOLTAGE {
            get {
                return ResourceManager.GetString("IDS_VOLTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StandbyPower {
            get {
                object obj = ResourceManager.GetObject("StandbyPower", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを探します。
        /// </summary>
        internal static System.Drawing.Bitmap StandbyPower1 {
            get {
                object obj = ResourceManager.GetObject("StandbyPower1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string STR_CSV_DATA_ACCUMULATEDENERGY {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_ACCUMULATEDENERGY", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_APPARENTPOWER {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_APPARENTPOWER", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_CFI {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_CFI", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_CFU {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_CFU", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_IPEAK {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_IPEAK", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_IRMS {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_IRMS", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_MCR {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_MCR", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_PERMITTED {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_PERMITTED", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_POWER {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_POWER", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_REALPOWERFACTOR {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_REALPOWERFACTOR", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_TESTFREQUENCY {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_TESTFREQUENCY", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_TESTVOLTAGE {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_TESTVOLTAGE", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_TIME {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_TIME", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_UNCERTAINTY_UE {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_UNCERTAINTY_UE", resourceCulture);
            }
        }
        
        internal static string STR_CSV_DATA_UTHD {
            get {
                return ResourceManager.GetString("STR_CSV_DATA_UTHD", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_ALGORITHM {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_ALGORITHM", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_CURRENTRANGE {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_CURRENTRANGE", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_FIRMWARE {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_FIRMWARE", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_MODEL {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_MODEL", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_SAMPLINGRATE {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_SAMPLINGRATE", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_SERIAL {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_SERIAL", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_SOFTWEREVERSION {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_SOFTWEREVERSION", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_STARTTIME {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_STARTTIME", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_STOPFACTOR {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_STOPFACTOR", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_VALIDPERIOD {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_VALIDPERIOD", resourceCulture);
            }
        }
        
        internal static string STR_CSV_HEAD_VOLTAGERANGE {
            get {
                return ResourceManager.GetString("STR_CSV_HEAD_VOLTAGERANGE", resourceCulture);
            }
        }
        
        internal static string STR_LOG_Abort {
            get {
                return ResourceManager.GetString("STR_LOG_Abort", resourceCulture);
            }
        }
        
        internal static string STR_LOG_Error {
            get {
                return ResourceManager.GetString("STR_LOG_Error", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERROR_HARM_SYNC_ERROR {
            get {
                return ResourceManager.GetString("STR_LOG_ERROR_HARM_SYNC_ERROR", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERROR_PEAK_OVER_I {
            get {
                return ResourceManager.GetString("STR_LOG_ERROR_PEAK_OVER_I", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERROR_PEAK_OVER_U {
            get {
                return ResourceManager.GetString("STR_LOG_ERROR_PEAK_OVER_U", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERROR_RANGE_OVER_I {
            get {
                return ResourceManager.GetString("STR_LOG_ERROR_RANGE_OVER_I", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERROR_RANGE_OVER_P {
            get {
                return ResourceManager.GetString("STR_LOG_ERROR_RANGE_OVER_P", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERROR_RANGE_OVER_U {
            get {
                return ResourceManager.GetString("STR_LOG_ERROR_RANGE_OVER_U", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERROR_SYNC_ERROR {
            get {
                return ResourceManager.GetString("STR_LOG_ERROR_SYNC_ERROR", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ErrorCommunication {
            get {
                return ResourceManager.GetString("STR_LOG_ErrorCommunication", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERRORFINISH_HARM_SYNC_ERROR {
            get {
                return ResourceManager.GetString("STR_LOG_ERRORFINISH_HARM_SYNC_ERROR", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERRORFINISH_PEAK_OVER_I {
            get {
                return ResourceManager.GetString("STR_LOG_ERRORFINISH_PEAK_OVER_I", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERRORFINISH_PEAK_OVER_U {
            get {
                return ResourceManager.GetString("STR_LOG_ERRORFINISH_PEAK_OVER_U", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERRORFINISH_RANGE_OVER_I {
            get {
                return ResourceManager.GetString("STR_LOG_ERRORFINISH_RANGE_OVER_I", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERRORFINISH_RANGE_OVER_P {
            get {
                return ResourceManager.GetString("STR_LOG_ERRORFINISH_RANGE_OVER_P", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERRORFINISH_RANGE_OVER_U {
            get {
                return ResourceManager.GetString("STR_LOG_ERRORFINISH_RANGE_OVER_U", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ERRORFINISH_SYNC_ERROR {
            get {
                return ResourceManager.GetString("STR_LOG_ERRORFINISH_SYNC_ERROR", resourceCulture);
            }
        }
        
        internal static string STR_LOG_ErrorOther {
            get {
                return ResourceManager.GetString("STR_LOG_ErrorOther", resourceCulture);
            }
        }
        
        internal static string STR_LOG_Finish {
            get {
                return ResourceManager.GetString("STR_LOG_Finish", resourceCulture);
            }
        }
        
        internal static string STR_LOG_InitializeAppliance {
            get {
                return ResourceManager.GetString("STR_LOG_InitializeAppliance", resourceCulture);
            }
        }
        
        internal static string STR_LOG_OverLimit {
            get {
                return ResourceManager.GetString("STR_LOG_OverLimit", resourceCulture);
            }
        }
        
        internal static string STR_LOG_OVERLIMIT_CFU {
            get {
                return ResourceManager.GetString("STR_LOG_OVERLIMIT_CFU", resourceCulture);
            }
        }
        
        internal static string STR_LOG_OVERLIMIT_FREQ {
            get {
                return ResourceManager.GetString("STR_LOG_OVERLIMIT_FREQ", resourceCulture);
            }
        }
        
        internal static string STR_LOG_OVERLIMIT_THD {
            get {
                return ResourceManager.GetString("STR_LOG_OVERLIMIT_THD", resourceCulture);
            }
        }
        
        internal static string STR_LOG_OVERLIMIT_VOLT {
            get {
                return ResourceManager.GetString("STR_LOG_OVERLIMIT_VOLT", resourceCulture);
            }
        }
        
        internal static string STR_LOG_StabilityNG {
            get {
                return ResourceManager.GetString("STR_LOG_StabilityNG", resourceCulture);
            }
        }
        
        internal static string STR_LOG_StabilityOK {
            get {
                return ResourceManager.GetString("STR_LOG_StabilityOK", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLENG_CA {
            get {
                return ResourceManager.GetString("STR_LOG_STABLENG_CA", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLENG_LR {
            get {
                return ResourceManager.GetString("STR_LOG_STABLENG_LR", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLENG_SAE {
            get {
                return ResourceManager.GetString("STR_LOG_STABLENG_SAE", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLENG_SP1 {
            get {
                return ResourceManager.GetString("STR_LOG_STABLENG_SP1", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLENG_SP2 {
            get {
                return ResourceManager.GetString("STR_LOG_STABLENG_SP2", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOK_CA {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOK_CA", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOK_LR {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOK_LR", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOK_SAE {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOK_SAE", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOK_SP1 {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOK_SP1", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOK_SP2 {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOK_SP2", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOKFINISH_CA {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOKFINISH_CA", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOKFINISH_LR {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOKFINISH_LR", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOKFINISH_SAE {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOKFINISH_SAE", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOKFINISH_SP1 {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOKFINISH_SP1", resourceCulture);
            }
        }
        
        internal static string STR_LOG_STABLEOKFINISH_SP2 {
            get {
                return ResourceManager.GetString("STR_LOG_STABLEOKFINISH_SP2", resourceCulture);
            }
        }
        
        internal static string STR_LOG_StartLog {
            get {
                return ResourceManager.GetString("STR_LOG_StartLog", resourceCulture);
            }
        }
        
        internal static string STR_LOG_StartMeasurement {
            get {
                return ResourceManager.GetString("STR_LOG_StartMeasurement", resourceCulture);
            }
        }
        
        internal static string STR_LOG_TIMELIMITFINISH_AUTO_MEASURE_MAXTIME {
            get {
                return ResourceManager.GetString("STR_LOG_TIMELIMITFINISH_AUTO_MEASURE_MAXTIME", resourceCulture);
            }
        }
        
        internal static string STR_LOG_TIMELIMITFINISH_AUTO_TIMELIMIT {
            get {
                return ResourceManager.GetString("STR_LOG_TIMELIMITFINISH_AUTO_TIMELIMIT", resourceCulture);
            }
        }
        
        internal static string STR_LOG_TIMELIMITFINISH_MANUAL_CYCLETIME {
            get {
                return ResourceManager.GetString("STR_LOG_TIMELIMITFINISH_MANUAL_CYCLETIME", resourceCulture);
            }
        }
        
        internal static string STR_LOG_TIMELIMITFINISH_MANUAL_MEASURE_MAXTIME {
            get {
                return ResourceManager.GetString("STR_LOG_TIMELIMITFINISH_MANUAL_MEASURE_MAXTIME", resourceCulture);
            }
        }
        
        internal static string STR_LOG_UNCERTAINTY_ERROR {
            get {
                return ResourceManager.GetString("STR_LOG_UNCERTAINTY_ERROR", resourceCulture);
            }
        }
        
        internal static string STR_LOG_UnderLimit {
            get {
                return ResourceManager.GetString("STR_LOG_UnderLimit", resourceCulture);
            }
        }
        
        internal static string STR_LOG_UNDERLIMIT_CFU {
            get {
                return ResourceManager.GetString("STR_LOG_UNDERLIMIT_CFU", resourceCulture);
            }
        }
        
        internal static string STR_LOG_UNDERLIMIT_FREQ {
            get {
                return ResourceManager.GetString("STR_LOG_UNDERLIMIT_FREQ", resourceCulture);
            }
        }
        
        internal static string STR_LOG_UNDERLIMIT_THD {
            get {
                return ResourceManager.GetString("STR_LOG_UNDERLIMIT_THD", resourceCulture);
            }
        }
        
        internal static string STR_LOG_UNDERLIMIT_VOLT {
            get {
                return ResourceManager.GetString("STR_LOG_UNDERLIMIT_VOLT", resourceCulture);
            }
        }
        
        internal static string STR_LOG_USERCANCELFINISH {
            get {
                return ResourceManager.GetString("STR_LOG_USERCANCELFINISH", resourceCulture);
            }
        }
        
        internal static string STR_LOG_USERCANCELFINISH2 {
            get {
                return ResourceManager.GetString("STR_LOG_USERCANCELFINISH2", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_001 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_001", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_011 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_011", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_021 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_021", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_031 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_031", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_032 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_032", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_033 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_033", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_034 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_034", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_035 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_035", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_036 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_036", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_037 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_037", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_038 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_038", resourceCulture);
            }
        }
        
        internal static string STR_MSG_ERROR_040 {
            get {
                return ResourceManager.GetString("STR_MSG_ERROR_040", resourceCulture);
            }
        }
        
        internal static string STR_MSG_INFO_001 {
            get {
                return ResourceManager.GetString("STR_MSG_INFO_001", resourceCulture);
            }
        }
        
        internal static string STR_MSG_INFO_002 {
            get {
                return ResourceManager.GetString("STR_MSG_INFO_002", resourceCulture);
            }
        }
        
        internal static string STR_MSG_INFO_003 {
            get {
                return ResourceManager.GetString("STR_MSG_INFO_003", resourceCulture);
            }
        }
        
        internal static string STR_MSG_INFO_004 {
            get {
                return ResourceManager.GetString("STR_MSG_INFO_004", resourceCulture);
            }
        }
        
        internal static string STR_MSG_INFO_005 {
            get {
                return ResourceManager.GetString("STR_MSG_INFO_005", resourceCulture);
            }
        }
        
        internal static string STR_MSG_INFO_006 {
            get {
                return ResourceManager.GetString("STR_MSG_INFO_006", resourceCulture);
            }
        }
        
        internal static string STR_MSG_INFO_007 {
            get {
                return ResourceManager.GetString("STR_MSG_INFO_007", resourceCulture);
            }
        }
        
        internal static string STR_MSG_TITLE_CSVOUT {
            get {
                return ResourceManager.GetString("STR_MSG_TITLE_CSVOUT", resourceCulture);
            }
        }
        
        internal static string STR_MSG_TITLE_ERROR {
            get {
                return ResourceManager.GetString("STR_MSG_TITLE_ERROR", resourceCulture);
            }
        }
        
        internal static string STR_MSG_TITLE_PDFOUT {
            get {
                return ResourceManager.GetString("STR_MSG_TITLE_PDFOUT", resourceCulture);
            }
        }
        
        internal static string STR_MSG_TITLE_SETTINGREAD {
            get {
                return ResourceManager.GetString("STR_MSG_TITLE_SETTINGREAD", resourceCulture);
            }
        }
        
        internal static string STR_MSG_WARNING_001 {
            get {
                return ResourceManager.GetString("STR_MSG_WARNING_001", resourceCulture);
            }
        }
        
        internal static string STR_MSG_WARNING_021 {
            get {
                return ResourceManager.GetString("STR_MSG_WARNING_021", resourceCulture);
            }
        }
        
        internal static string STR_MSG_WARNING_031 {
            get {
                return ResourceManager.GetString("STR_MSG_WARNING_031", resourceCulture);
            }
        }
        
        internal static string STR_MSG_WARNING_040 {
            get {
                return ResourceManager.GetString("STR_MSG_WARNING_040", resourceCulture);
            }
        }
        
        internal static string STR_MSG_WARNING_041 {
            get {
                return ResourceManager.GetString("STR_MSG_WARNING_041", resourceCulture);
            }
        }
        
        internal static string STR_PDF_APPLIANCE {
            get {
                return ResourceManager.GetString("STR_PDF_APPLIANCE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_APPLIANCE_BRAND {
            get {
                return ResourceManager.GetString("STR_PDF_APPLIANCE_BRAND", resourceCulture);
            }
        }
        
        internal static string STR_PDF_APPLIANCE_CURRENT {
            get {
                return ResourceManager.GetString("STR_PDF_APPLIANCE_CURRENT", resourceCulture);
            }
        }
        
        internal static string STR_PDF_APPLIANCE_FIRMWARE {
            get {
                return ResourceManager.GetString("STR_PDF_APPLIANCE_FIRMWARE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_APPLIANCE_MODEL {
            get {
                return ResourceManager.GetString("STR_PDF_APPLIANCE_MODEL", resourceCulture);
            }
        }
        
        internal static string STR_PDF_APPLIANCE_NOTE {
            get {
                return ResourceManager.GetString("STR_PDF_APPLIANCE_NOTE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_APPLIANCE_SERIAL {
            get {
                return ResourceManager.GetString("STR_PDF_APPLIANCE_SERIAL", resourceCulture);
            }
        }
        
        internal static string STR_PDF_APPLIANCE_VOLTAGE {
            get {
                return ResourceManager.GetString("STR_PDF_APPLIANCE_VOLTAGE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_AMBIENTTEMP1 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_AMBIENTTEMP1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_AMBIENTTEMP2 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_AMBIENTTEMP2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_CFU {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_CFU", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_CFU1 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_CFU1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_CFU2 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_CFU2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_MEASUREMENTPERIOD {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_MEASUREMENTPERIOD", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_OutofRange {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_OutofRange", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_POWERSUPPLY1 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_POWERSUPPLY1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_POWERSUPPLY2 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_POWERSUPPLY2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_TESTFREQUENCY {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_TESTFREQUENCY", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_TESTFREQUENCY1 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_TESTFREQUENCY1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_TESTFREQUENCY2 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_TESTFREQUENCY2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_TESTVOLTAGE {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_TESTVOLTAGE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_TESTVOLTAGE1 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_TESTVOLTAGE1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_TESTVOLTAGE2 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_TESTVOLTAGE2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_UTHD {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_UTHD", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_UTHD1 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_UTHD1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION_UTHD2 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION_UTHD2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION1 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CONDITION2 {
            get {
                return ResourceManager.GetString("STR_PDF_CONDITION2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_CYCLETIME {
            get {
                return ResourceManager.GetString("STR_PDF_CYCLETIME", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_BRAND {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_BRAND", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_CATEGORY {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_CATEGORY", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_MANUFACTUREINFORMATION {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_MANUFACTUREINFORMATION", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_MODEL {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_MODEL", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_NameOfMode {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_NameOfMode", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_RATEDVOLTFREQ1 {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_RATEDVOLTFREQ1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_RATEDVOLTFREQ2 {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_RATEDVOLTFREQ2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_SERIAL {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_SERIAL", resourceCulture);
            }
        }
        
        internal static string STR_PDF_EQUIPMENT_TYPE {
            get {
                return ResourceManager.GetString("STR_PDF_EQUIPMENT_TYPE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_ACCUMULATEDENERGY {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_ACCUMULATEDENERGY", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_APPARENTPOWER {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_APPARENTPOWER", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_APPARENTPOWER1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_APPARENTPOWER1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_APPARENTPOWER2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_APPARENTPOWER2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_AVERAGEPOWER {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_AVERAGEPOWER", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_CFI {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_CFI", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_CFI1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_CFI1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_CFI2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_CFI2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_ERROR_Us {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_ERROR_Us", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_ERROR_Ut {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_ERROR_Ut", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_ERROR_Uw {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_ERROR_Uw", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_ERROR_Ux {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_ERROR_Ux", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_NORMALEND {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_NORMALEND", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_NOTE {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_NOTE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_POWERVARIATION1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_POWERVARIATION1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_POWERVARIATION2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_POWERVARIATION2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_REALPOWERFACTOR {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_REALPOWERFACTOR", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_REALPOWERFACTOR1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_REALPOWERFACTOR1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_REALPOWERFACTOR2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_REALPOWERFACTOR2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_REMARKS {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_REMARKS", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_RESULT {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_RESULT", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_SAMPLINGRATE {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_SAMPLINGRATE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STATUS {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STATUS", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STATUS_OUTOFRANGE {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STATUS_OUTOFRANGE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STATUS1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STATUS1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STATUS2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STATUS2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STOPFACTORVALUE {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STOPFACTORVALUE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STOPFACTORVALUE_CA {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STOPFACTORVALUE_CA", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NODATA {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NODATA", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NOTCA_OVER1W {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NOTCA_OVER1W", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NOTCA_OVER1W_ADDSTR {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NOTCA_OVER1W_ADDSTR", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NOTCA_UNDER1W {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STOPFACTORVALUE_NOTCA_UNDER1W", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STOPFACTORVALUE1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STOPFACTORVALUE1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_STOPFACTORVALUE2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_STOPFACTORVALUE2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_TRENDGRAPH {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_TRENDGRAPH", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_ERROR {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_ERROR", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_UE1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_UE1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_UE2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_UE2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_US1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_US1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_US2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_US2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_UT1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_UT1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_UT2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_UT2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_UTOTAL {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_UTOTAL", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_UW1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_UW1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_UW2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_UW2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_UNCERTAINTY_UX {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_UNCERTAINTY_UX", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_VALIDPERIOD {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_VALIDPERIOD", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_VALIDPERIOD1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_VALIDPERIOD1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA_VALIDPERIOD2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA_VALIDPERIOD2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_DATA2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_DATA2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_VALUE_STATUS_CA {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_VALUE_STATUS_CA", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_VALUE_STATUS_LR {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_VALUE_STATUS_LR", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_VALUE_STATUS_SAE {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_VALUE_STATUS_SAE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_VALUE_STATUS_SP1 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_VALUE_STATUS_SP1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_MEASURED_VALUE_STATUS_SP2 {
            get {
                return ResourceManager.GetString("STR_PDF_MEASURED_VALUE_STATUS_SP2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_STANDARD_NAME_IEC62301 {
            get {
                return ResourceManager.GetString("STR_PDF_STANDARD_NAME_IEC62301", resourceCulture);
            }
        }
        
        internal static string STR_PDF_SUMMARY {
            get {
                return ResourceManager.GetString("STR_PDF_SUMMARY", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_ITEM {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_ITEM", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL_APPLICANTNAME1 {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL_APPLICANTNAME1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL_APPLICANTNAME2 {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL_APPLICANTNAME2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL_DATE {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL_DATE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL_NAMEANDADDRESS1 {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL_NAMEANDADDRESS1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL_NAMEANDADDRESS2 {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL_NAMEANDADDRESS2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL_NOTE {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL_NOTE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL_REPORTNO {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL_REPORTNO", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL_TESTOFFICER {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL_TESTOFFICER", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL1 {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL1", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL2 {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL2", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_LABORATORY_DETAIL3 {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_LABORATORY_DETAIL3", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TEST_VALUE {
            get {
                return ResourceManager.GetString("STR_PDF_TEST_VALUE", resourceCulture);
            }
        }
        
        internal static string STR_PDF_TITLE {
            get {
                return ResourceManager.GetString("STR_PDF_TITLE", resourceCulture);
            }
        }
        
        internal static string STR_PDFREPORTCOMMENTINPUT_ERROR_FROMTO {
            get {
                return ResourceManager.GetString("STR_PDFREPORTCOMMENTINPUT_ERROR_FROMTO", resourceCulture);
            }
        }
        
        internal static string STR_PDFREPORTCOMMENTINPUT_ERROR_NUMERICAL {
            get {
                return ResourceManager.GetString("STR_PDFREPORTCOMMENTINPUT_ERROR_NUMERICAL", resourceCulture);
            }
        }
        
        internal static string STR_PW_POWERMEASUREMENT_ERROR_CYCLETIME_OVERLIMIT {
            get {
                return ResourceManager.GetString("STR_PW_POWERMEASUREMENT_ERROR_CYCLETIME_OVERLIMIT", resourceCulture);
            }
        }
        
        internal static string STR_PW_POWERMEASUREMENT_ERROR_INPUTERROR {
            get {
                return ResourceManager.GetString("STR_PW_POWERMEASUREMENT_ERROR_INPUTERROR", resourceCulture);
            }
        }
        
        internal static string STR_PW_POWERMEASUREMENT_ERROR_MEASURETIME_OVERLIMIT {
            get {
                return ResourceManager.GetString("STR_PW_POWERMEASUREMENT_ERROR_MEASURETIME_OVERLIMIT", resourceCulture);
            }
        }
        
        internal static string STR_SUPPLYVOLTAGE_ERROR_FREQ_FROMTO {
            get {
                return ResourceManager.GetString("STR_SUPPLYVOLTAGE_ERROR_FREQ_FROMTO", resourceCulture);
            }
        }
        
        internal static string STR_SUPPLYVOLTAGE_ERROR_FREQ_NUMERICAL {
            get {
                return ResourceManager.GetString("STR_SUPPLYVOLTAGE_ERROR_FREQ_NUMERICAL", resourceCulture);
            }
        }
        
        internal static string STR_SUPPLYVOLTAGE_ERROR_VOLT_FROMTO {
            get {
                return ResourceManager.GetString("STR_SUPPLYVOLTAGE_ERROR_VOLT_FROMTO", resourceCulture);
            }
        }
        
        internal static string STR_SUPPLYVOLTAGE_ERROR_VOLT_NUMERICAL {
            get {
                return ResourceManager.GetString("STR_SUPPLYVOLTAGE_ERROR_VOLT_NUMERICAL", resourceCulture);
            }
        }
    }
}
