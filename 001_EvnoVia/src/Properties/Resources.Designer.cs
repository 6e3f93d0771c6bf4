namespace EvnoVia.Properties {
    /// <summary>
    ///   指定された型の、ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder によって自動生成されました
    // クラスを再生成するには、resgen または Visual Studio のようなツールを使用します。
    // メンバーを追加または削除するには、.ResX ファイルを編集してから、/str オプションを指定して
    // resgen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvnoVia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Icon BRILAVEL {
            get {
                object obj = ResourceManager.GetObject("BRILAVEL", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Icon BRILAVEL_OLD {
            get {
                object obj = ResourceManager.GetObject("BRILAVEL_OLD", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BRILAVEL3332_Image {
            get {
                object obj = ResourceManager.GetObject("BRILAVEL3332_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon icon_3390 {
            get {
                object obj = ResourceManager.GetObject("icon_3390", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap IMG3333 {
            get {
                object obj = ResourceManager.GetObject("IMG3333", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon PW3335 {
            get {
                object obj = ResourceManager.GetObject("PW3335", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap PW3335_Image {
            get {
                object obj = ResourceManager.GetObject("PW3335_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon PW3337_forPCapp {
            get {
                object obj = ResourceManager.GetObject("PW3337_forPCapp", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap PW3337_Image {
            get {
                object obj = ResourceManager.GetObject("PW3337_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon PW6001 {
            get {
                object obj = ResourceManager.GetObject("PW6001", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string STR__PNF {
            get {
                return ResourceManager.GetString("STR__PNF", resourceCulture);
            }
        }
        
        public static string STR_ADJ_CLEAR {
            get {
                return ResourceManager.GetString("STR_ADJ_CLEAR", resourceCulture);
            }
        }
        
        public static string STR_ANALOG_LPF {
            get {
                return ResourceManager.GetString("STR_ANALOG_LPF", resourceCulture);
            }
        }
        
        public static string STR_ANALOGDC_INPUT {
            get {
                return ResourceManager.GetString("STR_ANALOGDC_INPUT", resourceCulture);
            }
        }
        
        public static string STR_ANALYSIS_CH {
            get {
                return ResourceManager.GetString("STR_ANALYSIS_CH", resourceCulture);
            }
        }
        
        public static string STR_ANGLE {
            get {
                return ResourceManager.GetString("STR_ANGLE", resourceCulture);
            }
        }
        
        public static string STR_AUTO_RANGE {
            get {
                return ResourceManager.GetString("STR_AUTO_RANGE", resourceCulture);
            }
        }
        
        public static string STR_AUTO_SAVE {
            get {
                return ResourceManager.GetString("STR_AUTO_SAVE", resourceCulture);
            }
        }
        
        public static string STR_AUTO_SAVE_FOLDER {
            get {
                return ResourceManager.GetString("STR_AUTO_SAVE_FOLDER", resourceCulture);
            }
        }
        
        public static string STR_AUTO_SAVE_SETTING {
            get {
                return ResourceManager.GetString("STR_AUTO_SAVE_SETTING", resourceCulture);
            }
        }
        
        public static string STR_AVERAGING {
            get {
                return ResourceManager.GetString("STR_AVERAGING", resourceCulture);
            }
        }
        
        public static string STR_AVG_MODE {
            get {
                return ResourceManager.GetString("STR_AVG_MODE", resourceCulture);
            }
        }
        
        public static string STR_AVG_TIMES {
            get {
                return ResourceManager.GetString("STR_AVG_TIMES", resourceCulture);
            }
        }
        
        public static string STR_BEEP {
            get {
                return ResourceManager.GetString("STR_BEEP", resourceCulture);
            }
        }
        
        public static string STR_CALCURATION {
            get {
                return ResourceManager.GetString("STR_CALCURATION", resourceCulture);
            }
        }
        
        public static string STR_CANNOT_LOAD_FILE {
            get {
                return ResourceManager.GetString("STR_CANNOT_LOAD_FILE", resourceCulture);
            }
        }
        
        public static string STR_CENTER_FREQ {
            get {
                return ResourceManager.GetString("STR_CENTER_FREQ", resourceCulture);
            }
        }
        
        public static string STR_CF_CARD {
            get {
                return ResourceManager.GetString("STR_CF_CARD", resourceCulture);
            }
        }
        
        public static string STR_CHANNEL {
            get {
                return ResourceManager.GetString("STR_CHANNEL", resourceCulture);
            }
        }
        
        public static string STR_CLEAR {
            get {
                return ResourceManager.GetString("STR_CLEAR", resourceCulture);
            }
        }
        
        public static string STR_CLOCK {
            get {
                return ResourceManager.GetString("STR_CLOCK", resourceCulture);
            }
        }
        
        public static string STR_CMD_SEPA {
            get {
                return ResourceManager.GetString("STR_CMD_SEPA", resourceCulture);
            }
        }
        
        public static string STR_CMD_TERM {
            get {
                return ResourceManager.GetString("STR_CMD_TERM", resourceCulture);
            }
        }
        
        public static string STR_COLOR {
            get {
                return ResourceManager.GetString("STR_COLOR", resourceCulture);
            }
        }
        
        public static string STR_COMM_SPEED {
            get {
                return ResourceManager.GetString("STR_COMM_SPEED", resourceCulture);
            }
        }
        
        public static string STR_COMMA {
            get {
                return ResourceManager.GetString("STR_COMMA", resourceCulture);
            }
        }
        
        public static string STR_COMP_LIMIT {
            get {
                return ResourceManager.GetString("STR_COMP_LIMIT", resourceCulture);
            }
        }
        
        public static string STR_COMPARATOR {
            get {
                return ResourceManager.GetString("STR_COMPARATOR", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED {
            get {
                return ResourceManager.GetString("STR_COMPLETED", resourceCulture);
            }
        }
        
        public static string STR_CONNECTION {
            get {
                return ResourceManager.GetString("STR_CONNECTION", resourceCulture);
            }
        }
        
        public static string STR_CONTROL {
            get {
                return ResourceManager.GetString("STR_CONTROL", resourceCulture);
            }
        }
        
        public static string STR_CORRECT_VALUE_SETTINGS_FREQ {
            get {
                return ResourceManager.GetString("STR_CORRECT_VALUE_SETTINGS_FREQ", resourceCulture);
            }
        }
        
        public static string STR_CORRECT_VALUE_SETTINGS_PHASE_DIFF {
            get {
                return ResourceManager.GetString("STR_CORRECT_VALUE_SETTINGS_PHASE_DIFF", resourceCulture);
            }
        }
        
        public static string STR_CSV_FORMAT {
            get {
                return ResourceManager.GetString("STR_CSV_FORMAT", resourceCulture);
            }
        }
        
        public static string STR_CT_RATIO {
            get {
                return ResourceManager.GetString("STR_CT_RATIO", resourceCulture);
            }
        }
        
        public static string STR_CURR_AUTO {
            get {
                return ResourceManager.GetString("STR_CURR_AUTO", resourceCulture);
            }
        }
        
        public static string STR_CURR_RANGE {
            get {
                return ResourceManager.GetString("STR_CURR_RANGE", resourceCulture);
            }
        }
        
        public static string STR_CURR_SENSOR {
            get {
                return ResourceManager.GetString("STR_CURR_SENSOR", resourceCulture);
            }
        }
        
        public static string STR_CURR_WAVE_PK {
            get {
                return ResourceManager.GetString("STR_CURR_WAVE_PK", resourceCulture);
            }
        }
        
        public static string STR_CURRENT {
            get {
                return ResourceManager.GetString("STR_CURRENT", resourceCulture);
            }
        }
        
        public static string STR_DA {
            get {
                return ResourceManager.GetString("STR_DA", resourceCulture);
            }
        }
        
        public static string STR_DA_ANALOG {
            get {
                return ResourceManager.GetString("STR_DA_ANALOG", resourceCulture);
            }
        }
        
        public static string STR_DA_IRANGE {
            get {
                return ResourceManager.GetString("STR_DA_IRANGE", resourceCulture);
            }
        }
        
        public static string STR_DA_OUTPUT {
            get {
                return ResourceManager.GetString("STR_DA_OUTPUT", resourceCulture);
            }
        }
        
        public static string STR_DA_OUTPUT_ITEM {
            get {
                return ResourceManager.GetString("STR_DA_OUTPUT_ITEM", resourceCulture);
            }
        }
        
        public static string STR_DA_SWITCH {
            get {
                return ResourceManager.GetString("STR_DA_SWITCH", resourceCulture);
            }
        }
        
        public static string STR_DA_WAVEFORM {
            get {
                return ResourceManager.GetString("STR_DA_WAVEFORM", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_INST {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_INST", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_10A {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_10A", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_10A_FOR_COMMAND {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_10A_FOR_COMMAND", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_1A {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_1A", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_1A_FOR_COMMAND {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_1A_FOR_COMMAND", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_200mA {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_200mA", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_200mA_FOR_COMMAND {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_200mA_FOR_COMMAND", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_20A {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_20A", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_20A_FOR_COMMAND {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_20A_FOR_COMMAND", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_20AFIX {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_20AFIX", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_20AFIX_FOR_COMMAND {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_20AFIX_FOR_COMMAND", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_2A {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_2A", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_2A_FOR_COMMAND {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_2A_FOR_COMMAND", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_500mA {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_500mA", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_500mA_FOR_COMMAND {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_500mA_FOR_COMMAND", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_5A {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_5A", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_5A_FOR_COMMAND {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_5A_FOR_COMMAND", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_PARTIAL {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_PARTIAL", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_TOTAL {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_TOTAL", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_IRANGE_TOTAL_FOR_COMMAND {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_IRANGE_TOTAL_FOR_COMMAND", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_MAX {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_MAX", resourceCulture);
            }
        }
        
        public static string STR_DATA_TYPE_MIN {
            get {
                return ResourceManager.GetString("STR_DATA_TYPE_MIN", resourceCulture);
            }
        }
        
        public static string STR_DAY {
            get {
                return ResourceManager.GetString("STR_DAY", resourceCulture);
            }
        }
        
        public static string STR_DELTA_CONVERSION {
            get {
                return ResourceManager.GetString("STR_DELTA_CONVERSION", resourceCulture);
            }
        }
        
        public static string STR_DHCP {
            get {
                return ResourceManager.GetString("STR_DHCP", resourceCulture);
            }
        }
        
        public static string STR_DISP {
            get {
                return ResourceManager.GetString("STR_DISP", resourceCulture);
            }
        }
        
        public static string STR_DISP_MODE {
            get {
                return ResourceManager.GetString("STR_DISP_MODE", resourceCulture);
            }
        }
        
        public static string STR_DISP_MODE_HCON {
            get {
                return ResourceManager.GetString("STR_DISP_MODE_HCON", resourceCulture);
            }
        }
        
        public static string STR_DISP_MODE_HOSCON {
            get {
                return ResourceManager.GetString("STR_DISP_MODE_HOSCON", resourceCulture);
            }
        }
        
        public static string STR_DISP_MODE_HOSRMS {
            get {
                return ResourceManager.GetString("STR_DISP_MODE_HOSRMS", resourceCulture);
            }
        }
        
        public static string STR_DISP_MODE_HRMS {
            get {
                return ResourceManager.GetString("STR_DISP_MODE_HRMS", resourceCulture);
            }
        }
        
        public static string STR_DISP_MODE_NORM {
            get {
                return ResourceManager.GetString("STR_DISP_MODE_NORM", resourceCulture);
            }
        }
        
        public static string STR_DISP_SETTING {
            get {
                return ResourceManager.GetString("STR_DISP_SETTING", resourceCulture);
            }
        }
        
        public static string STR_DISP_UPDATE_TIMING {
            get {
                return ResourceManager.GetString("STR_DISP_UPDATE_TIMING", resourceCulture);
            }
        }
        
        public static string STR_DOWNLOAD {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string STR_EFF {
            get {
                return ResourceManager.GetString("STR_EFF", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_1_PIN {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_1_PIN", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_1_POUT {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_1_POUT", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_2_PIN {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_2_PIN", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_2_POUT {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_2_POUT", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_3_PIN {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_3_PIN", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_3_POUT {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_3_POUT", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_4_PIN {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_4_PIN", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_4_POUT {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_4_POUT", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_PIN {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_PIN", resourceCulture);
            }
        }
        
        public static string STR_EFF_LOSS_CALC_POUT {
            get {
                return ResourceManager.GetString("STR_EFF_LOSS_CALC_POUT", resourceCulture);
            }
        }
        
        public static string STR_ETC {
            get {
                return ResourceManager.GetString("STR_ETC", resourceCulture);
            }
        }
        
        public static string STR_ETXerror {
            get {
                return ResourceManager.GetString("STR_ETXerror", resourceCulture);
            }
        }
        
        public static string STR_EXEC {
            get {
                return ResourceManager.GetString("STR_EXEC", resourceCulture);
            }
        }
        
        public static string STR_EXEC_IMMEDIATELY {
            get {
                return ResourceManager.GetString("STR_EXEC_IMMEDIATELY", resourceCulture);
            }
        }
        
        public static string STR_EXEC_SYS_RESET {
            get {
                return ResourceManager.GetString("STR_EXEC_SYS_RESET", resourceCulture);
            }
        }
        
        public static string STR_EXEC_ZERO_ADJ {
            get {
                return ResourceManager.GetString("STR_EXEC_ZERO_ADJ", resourceCulture);
            }
        }
        
        public static string STR_EXECUTING {
            get {
                return ResourceManager.GetString("STR_EXECUTING", resourceCulture);
            }
        }
        
        public static string STR_EXT_CURR_SENSOR {
            get {
                return ResourceManager.GetString("STR_EXT_CURR_SENSOR", resourceCulture);
            }
        }
        
        public static string STR_EXT_SYNC {
            get {
                return ResourceManager.GetString("STR_EXT_SYNC", resourceCulture);
            }
        }
        
        public static string STR_FAIL_ZERO_ADJ {
            get {
                return ResourceManager.GetString("STR_FAIL_ZERO_ADJ", resourceCulture);
            }
        }
        
        public static string STR_FFT_WINDOW_TYPE {
            get {
                return ResourceManager.GetString("STR_FFT_WINDOW_TYPE", resourceCulture);
            }
        }
        
        public static string STR_FREQ {
            get {
                return ResourceManager.GetString("STR_FREQ", resourceCulture);
            }
        }
        
        public static string STR_FREQ_AUTO {
            get {
                return ResourceManager.GetString("STR_FREQ_AUTO", resourceCulture);
            }
        }
        
        public static string STR_FREQ_FS {
            get {
                return ResourceManager.GetString("STR_FREQ_FS", resourceCulture);
            }
        }
        
        public static string STR_FREQ_INPUT {
            get {
                return ResourceManager.GetString("STR_FREQ_INPUT", resourceCulture);
            }
        }
        
        public static string STR_FREQ_RANGE {
            get {
                return ResourceManager.GetString("STR_FREQ_RANGE", resourceCulture);
            }
        }
        
        public static string STR_FREQ_RANGE1 {
            get {
                return ResourceManager.GetString("STR_FREQ_RANGE1", resourceCulture);
            }
        }
        
        public static string STR_FREQ_SOURCE {
            get {
                return ResourceManager.GetString("STR_FREQ_SOURCE", resourceCulture);
            }
        }
        
        public static string STR_FREQ_SRC {
            get {
                return ResourceManager.GetString("STR_FREQ_SRC", resourceCulture);
            }
        }
        
        public static string STR_GPIB_ADDR {
            get {
                return ResourceManager.GetString("STR_GPIB_ADDR", resourceCulture);
            }
        }
        
        public static string STR_GPIB_IF {
            get {
                return ResourceManager.GetString("STR_GPIB_IF", resourceCulture);
            }
        }
        
        public static string STR_HARM_I {
            get {
                return ResourceManager.GetString("STR_HARM_I", resourceCulture);
            }
        }
        
        public static string STR_HARM_ITEM_LEVEL {
            get {
                return ResourceManager.GetString("STR_HARM_ITEM_LEVEL", resourceCulture);
            }
        }
        
        public static string STR_HARM_ITEM_PERCENT {
            get {
                return ResourceManager.GetString("STR_HARM_ITEM_PERCENT", resourceCulture);
            }
        }
        
        public static string STR_HARM_ITEM_PHASE {
            get {
                return ResourceManager.GetString("STR_HARM_ITEM_PHASE", resourceCulture);
            }
        }
        
        public static string STR_HARM_ORD_UPPER_LIMIT {
            get {
                return ResourceManager.GetString("STR_HARM_ORD_UPPER_LIMIT", resourceCulture);
            }
        }
        
        public static string STR_HARM_P {
            get {
                return ResourceManager.GetString("STR_HARM_P", resourceCulture);
            }
        }
        
        public static string STR_HARM_SYNC_SRC {
            get {
                return ResourceManager.GetString("STR_HARM_SYNC_SRC", resourceCulture);
            }
        }
        
        public static string STR_HARM_U {
            get {
                return ResourceManager.GetString("STR_HARM_U", resourceCulture);
            }
        }
        
        public static string STR_HARMONIC {
            get {
                return ResourceManager.GetString("STR_HARMONIC", resourceCulture);
            }
        }
        
        public static string STR_HARMONIC_GROUPING {
            get {
                return ResourceManager.GetString("STR_HARMONIC_GROUPING", resourceCulture);
            }
        }
        
        public static string STR_HARMONIC_MODE {
            get {
                return ResourceManager.GetString("STR_HARMONIC_MODE", resourceCulture);
            }
        }
        
        public static string STR_HARMONICS {
            get {
                return ResourceManager.GetString("STR_HARMONICS", resourceCulture);
            }
        }
        
        public static string STR_HARMONICS_SRC_FREQ {
            get {
                return ResourceManager.GetString("STR_HARMONICS_SRC_FREQ", resourceCulture);
            }
        }
        
        public static string STR_HOLD {
            get {
                return ResourceManager.GetString("STR_HOLD", resourceCulture);
            }
        }
        
        public static string STR_HOUR {
            get {
                return ResourceManager.GetString("STR_HOUR", resourceCulture);
            }
        }
        
        public static string STR_HOUR1 {
            get {
                return ResourceManager.GetString("STR_HOUR1", resourceCulture);
            }
        }
        
        public static string STR_I_EXT_RANGE_SELECT {
            get {
                return ResourceManager.GetString("STR_I_EXT_RANGE_SELECT", resourceCulture);
            }
        }
        
        public static string STR_I_INPUT {
            get {
                return ResourceManager.GetString("STR_I_INPUT", resourceCulture);
            }
        }
        
        public static string STR_I_RANGE_SELECT {
            get {
                return ResourceManager.GetString("STR_I_RANGE_SELECT", resourceCulture);
            }
        }
        
        public static string STR_I_RECTIFIER {
            get {
                return ResourceManager.GetString("STR_I_RECTIFIER", resourceCulture);
            }
        }
        
        public static string STR_IF {
            get {
                return ResourceManager.GetString("STR_IF", resourceCulture);
            }
        }
        
        public static string STR_INPUT {
            get {
                return ResourceManager.GetString("STR_INPUT", resourceCulture);
            }
        }
        
        public static string STR_INPUT_COMMENT {
            get {
                return ResourceManager.GetString("STR_INPUT_COMMENT", resourceCulture);
            }
        }
        
        public static string STR_INPUT_RANGE_SELECT {
            get {
                return ResourceManager.GetString("STR_INPUT_RANGE_SELECT", resourceCulture);
            }
        }
        
        public static string STR_INPUT_SETTING {
            get {
                return ResourceManager.GetString("STR_INPUT_SETTING", resourceCulture);
            }
        }
        
        public static string STR_INSTALLED {
            get {
                return ResourceManager.GetString("STR_INSTALLED", resourceCulture);
            }
        }
        
        public static string STR_INTEG {
            get {
                return ResourceManager.GetString("STR_INTEG", resourceCulture);
            }
        }
        
        public static string STR_INTEG_AUTO {
            get {
                return ResourceManager.GetString("STR_INTEG_AUTO", resourceCulture);
            }
        }
        
        public static string STR_INTEG_FS {
            get {
                return ResourceManager.GetString("STR_INTEG_FS", resourceCulture);
            }
        }
        
        public static string STR_INTEG_MODE {
            get {
                return ResourceManager.GetString("STR_INTEG_MODE", resourceCulture);
            }
        }
        
        public static string STR_INTEG_START_WARNING {
            get {
                return ResourceManager.GetString("STR_INTEG_START_WARNING", resourceCulture);
            }
        }
        
        public static string STR_INTEG_TIME {
            get {
                return ResourceManager.GetString("STR_INTEG_TIME", resourceCulture);
            }
        }
        
        public static string STR_INTEGRATING {
            get {
                return ResourceManager.GetString("STR_INTEGRATING", resourceCulture);
            }
        }
        
        public static string STR_INTERLOCK {
            get {
                return ResourceManager.GetString("STR_INTERLOCK", resourceCulture);
            }
        }
        
        public static string STR_ITEM {
            get {
                return ResourceManager.GetString("STR_ITEM", resourceCulture);
            }
        }
        
        public static string STR_LAN_IP_ADDR {
            get {
                return ResourceManager.GetString("STR_LAN_IP_ADDR", resourceCulture);
            }
        }
        
        public static string STR_LAN_IP_GATEWAY {
            get {
                return ResourceManager.GetString("STR_LAN_IP_GATEWAY", resourceCulture);
            }
        }
        
        public static string STR_LAN_IP_MASK {
            get {
                return ResourceManager.GetString("STR_LAN_IP_MASK", resourceCulture);
            }
        }
        
        public static string STR_LANGUAGE {
            get {
                return ResourceManager.GetString("STR_LANGUAGE", resourceCulture);
            }
        }
        
        public static string STR_LCD_BACKLIGHT {
            get {
                return ResourceManager.GetString("STR_LCD_BACKLIGHT", resourceCulture);
            }
        }
        
        public static string STR_LINK_SETUP_INFO {
            get {
                return ResourceManager.GetString("STR_LINK_SETUP_INFO", resourceCulture);
            }
        }
        
        public static string STR_LOWER_LIMIT_FREQUENCY {
            get {
                return ResourceManager.GetString("STR_LOWER_LIMIT_FREQUENCY", resourceCulture);
            }
        }
        
        public static string STR_LOWERST_NOISE {
            get {
                return ResourceManager.GetString("STR_LOWERST_NOISE", resourceCulture);
            }
        }
        
        public static string STR_LPF {
            get {
                return ResourceManager.GetString("STR_LPF", resourceCulture);
            }
        }
        
        public static string STR_MAC_ADDRESS {
            get {
                return ResourceManager.GetString("STR_MAC_ADDRESS", resourceCulture);
            }
        }
        
        public static string STR_MANUAL_SAVE_FOLDER {
            get {
                return ResourceManager.GetString("STR_MANUAL_SAVE_FOLDER", resourceCulture);
            }
        }
        
        public static string STR_MANUAL_SAVE_INPUT_COMMENT {
            get {
                return ResourceManager.GetString("STR_MANUAL_SAVE_INPUT_COMMENT", resourceCulture);
            }
        }
        
        public static string STR_MANUAL_SAVE_SETTING {
            get {
                return ResourceManager.GetString("STR_MANUAL_SAVE_SETTING", resourceCulture);
            }
        }
        
        public static string STR_MASTER {
            get {
                return ResourceManager.GetString("STR_MASTER", resourceCulture);
            }
        }
        
        public static string STR_MAX_FREQ {
            get {
                return ResourceManager.GetString("STR_MAX_FREQ", resourceCulture);
            }
        }
        
        public static string STR_MAX_FREQUENCY {
            get {
                return ResourceManager.GetString("STR_MAX_FREQUENCY", resourceCulture);
            }
        }
        
        public static string STR_MEAS_INTERVAL {
            get {
                return ResourceManager.GetString("STR_MEAS_INTERVAL", resourceCulture);
            }
        }
        
        public static string STR_MEAS_SETTING {
            get {
                return ResourceManager.GetString("STR_MEAS_SETTING", resourceCulture);
            }
        }
        
        public static string STR_MEASITEM {
            get {
                return ResourceManager.GetString("STR_MEASITEM", resourceCulture);
            }
        }
        
        public static string STR_MEASITEM_FFFF {
            get {
                return ResourceManager.GetString("STR_MEASITEM_FFFF", resourceCulture);
            }
        }
        
        public static string STR_MEASITEM_FVFF {
            get {
                return ResourceManager.GetString("STR_MEASITEM_FVFF", resourceCulture);
            }
        }
        
        public static string STR_MEASITEM_TSOO {
            get {
                return ResourceManager.GetString("STR_MEASITEM_TSOO", resourceCulture);
            }
        }
        
        public static string STR_MEASITEM_TSOZ {
            get {
                return ResourceManager.GetString("STR_MEASITEM_TSOZ", resourceCulture);
            }
        }
        
        public static string STR_MEASITEM_TSSO {
            get {
                return ResourceManager.GetString("STR_MEASITEM_TSSO", resourceCulture);
            }
        }
        
        public static string STR_MEASITEM_TSSZ {
            get {
                return ResourceManager.GetString("STR_MEASITEM_TSSZ", resourceCulture);
            }
        }
        
        public static string STR_MEASITEM_VFFF {
            get {
                return ResourceManager.GetString("STR_MEASITEM_VFFF", resourceCulture);
            }
        }
        
        public static string STR_MEASITEM_VVFF {
            get {
                return ResourceManager.GetString("STR_MEASITEM_VVFF", resourceCulture);
            }
        }
        
        public static string STR_MEDIA {
            get {
                return ResourceManager.GetString("STR_MEDIA", resourceCulture);
            }
        }
        
        public static string STR_MIN_FREQ {
            get {
                return ResourceManager.GetString("STR_MIN_FREQ", resourceCulture);
            }
        }
        
        public static string STR_MINUTE {
            get {
                return ResourceManager.GetString("STR_MINUTE", resourceCulture);
            }
        }
        
        public static string STR_MINUTE1 {
            get {
                return ResourceManager.GetString("STR_MINUTE1", resourceCulture);
            }
        }
        
        public static string STR_MONTH {
            get {
                return ResourceManager.GetString("STR_MONTH", resourceCulture);
            }
        }
        
        public static string STR_MOTOR {
            get {
                return ResourceManager.GetString("STR_MOTOR", resourceCulture);
            }
        }
        
        public static string STR_MOTOR_INPUT_SETTINGS {
            get {
                return ResourceManager.GetString("STR_MOTOR_INPUT_SETTINGS", resourceCulture);
            }
        }
        
        public static string STR_MOTOR_SYNC_SRC {
            get {
                return ResourceManager.GetString("STR_MOTOR_SYNC_SRC", resourceCulture);
            }
        }
        
        public static string STR_NARROW {
            get {
                return ResourceManager.GetString("STR_NARROW", resourceCulture);
            }
        }
        
        public static string STR_NOISE_ANALYSIS {
            get {
                return ResourceManager.GetString("STR_NOISE_ANALYSIS", resourceCulture);
            }
        }
        
        public static string STR_NOT_INSTALLED {
            get {
                return ResourceManager.GetString("STR_NOT_INSTALLED", resourceCulture);
            }
        }
        
        public static string STR_NUMBER_POLES {
            get {
                return ResourceManager.GetString("STR_NUMBER_POLES", resourceCulture);
            }
        }
        
        public static string STR_NUMBER_PULSES {
            get {
                return ResourceManager.GetString("STR_NUMBER_PULSES", resourceCulture);
            }
        }
        
        public static string STR_OPE_DUAL {
            get {
                return ResourceManager.GetString("STR_OPE_DUAL", resourceCulture);
            }
        }
        
        public static string STR_OPE_IND {
            get {
                return ResourceManager.GetString("STR_OPE_IND", resourceCulture);
            }
        }
        
        public static string STR_OPE_MODE {
            get {
                return ResourceManager.GetString("STR_OPE_MODE", resourceCulture);
            }
        }
        
        public static string STR_OPE_SINGLE {
            get {
                return ResourceManager.GetString("STR_OPE_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_OPERATION {
            get {
                return ResourceManager.GetString("STR_OPERATION", resourceCulture);
            }
        }
        
        public static string STR_OPTION {
            get {
                return ResourceManager.GetString("STR_OPTION", resourceCulture);
            }
        }
        
        public static string STR_ORDER {
            get {
                return ResourceManager.GetString("STR_ORDER", resourceCulture);
            }
        }
        
        public static string STR_ORDER_ALL {
            get {
                return ResourceManager.GetString("STR_ORDER_ALL", resourceCulture);
            }
        }
        
        public static string STR_ORDER_EVEN {
            get {
                return ResourceManager.GetString("STR_ORDER_EVEN", resourceCulture);
            }
        }
        
        public static string STR_ORDER_ODD {
            get {
                return ResourceManager.GetString("STR_ORDER_ODD", resourceCulture);
            }
        }
        
        public static string STR_OUTPUT_RANGE {
            get {
                return ResourceManager.GetString("STR_OUTPUT_RANGE", resourceCulture);
            }
        }
        
        public static string STR_PCTIME_SENDING {
            get {
                return ResourceManager.GetString("STR_PCTIME_SENDING", resourceCulture);
            }
        }
        
        public static string STR_PEAK_HOLD {
            get {
                return ResourceManager.GetString("STR_PEAK_HOLD", resourceCulture);
            }
        }
        
        public static string STR_PHASE {
            get {
                return ResourceManager.GetString("STR_PHASE", resourceCulture);
            }
        }
        
        public static string STR_PHASE_ADJUST {
            get {
                return ResourceManager.GetString("STR_PHASE_ADJUST", resourceCulture);
            }
        }
        
        public static string STR_PHASE_ANGLE {
            get {
                return ResourceManager.GetString("STR_PHASE_ANGLE", resourceCulture);
            }
        }
        
        public static string STR_PHASE_CORRECT {
            get {
                return ResourceManager.GetString("STR_PHASE_CORRECT", resourceCulture);
            }
        }
        
        public static string STR_PHASE_ZERO_ADJ {
            get {
                return ResourceManager.GetString("STR_PHASE_ZERO_ADJ", resourceCulture);
            }
        }
        
        public static string STR_PLEASE_WAIT {
            get {
                return ResourceManager.GetString("STR_PLEASE_WAIT", resourceCulture);
            }
        }
        
        public static string STR_POINTS {
            get {
                return ResourceManager.GetString("STR_POINTS", resourceCulture);
            }
        }
        
        public static string STR_POWER {
            get {
                return ResourceManager.GetString("STR_POWER", resourceCulture);
            }
        }
        
        public static string STR_POWER_CALCULATION {
            get {
                return ResourceManager.GetString("STR_POWER_CALCULATION", resourceCulture);
            }
        }
        
        public static string STR_POWER_FREQ {
            get {
                return ResourceManager.GetString("STR_POWER_FREQ", resourceCulture);
            }
        }
        
        public static string STR_PRINT_INTERVAL {
            get {
                return ResourceManager.GetString("STR_PRINT_INTERVAL", resourceCulture);
            }
        }
        
        public static string STR_PRINTER {
            get {
                return ResourceManager.GetString("STR_PRINTER", resourceCulture);
            }
        }
        
        public static string STR_PULSE_INPUT {
            get {
                return ResourceManager.GetString("STR_PULSE_INPUT", resourceCulture);
            }
        }
        
        public static string STR_PW3335_ARANGE_INTEG {
            get {
                return ResourceManager.GetString("STR_PW3335_ARANGE_INTEG", resourceCulture);
            }
        }
        
        public static string STR_RANGE {
            get {
                return ResourceManager.GetString("STR_RANGE", resourceCulture);
            }
        }
        
        public static string STR_RATE {
            get {
                return ResourceManager.GetString("STR_RATE", resourceCulture);
            }
        }
        
        public static string STR_RATED_TORQUE {
            get {
                return ResourceManager.GetString("STR_RATED_TORQUE", resourceCulture);
            }
        }
        
        public static string STR_RATING {
            get {
                return ResourceManager.GetString("STR_RATING", resourceCulture);
            }
        }
        
        public static string STR_REAL_TIME {
            get {
                return ResourceManager.GetString("STR_REAL_TIME", resourceCulture);
            }
        }
        
        public static string STR_REAL_TIME_END_TIME {
            get {
                return ResourceManager.GetString("STR_REAL_TIME_END_TIME", resourceCulture);
            }
        }
        
        public static string STR_REAL_TIME_START_TIME {
            get {
                return ResourceManager.GetString("STR_REAL_TIME_START_TIME", resourceCulture);
            }
        }
        
        public static string STR_RecieveDataRetryerror {
            get {
                return ResourceManager.GetString("STR_RecieveDataRetryerror", resourceCulture);
            }
        }
        
        public static string STR_RECORD_ITEMS {
            get {
                return ResourceManager.GetString("STR_RECORD_ITEMS", resourceCulture);
            }
        }
        
        public static string STR_RECORD_ITEMS1 {
            get {
                return ResourceManager.GetString("STR_RECORD_ITEMS1", resourceCulture);
            }
        }
        
        public static string STR_RECORD_ITEMS2 {
            get {
                return ResourceManager.GetString("STR_RECORD_ITEMS2", resourceCulture);
            }
        }
        
        public static string STR_RECTIFIER {
            get {
                return ResourceManager.GetString("STR_RECTIFIER", resourceCulture);
            }
        }
        
        public static string STR_RESET {
            get {
                return ResourceManager.GetString("STR_RESET", resourceCulture);
            }
        }
        
        public static string STR_RESET1 {
            get {
                return ResourceManager.GetString("STR_RESET1", resourceCulture);
            }
        }
        
        public static string STR_RESPONSE {
            get {
                return ResourceManager.GetString("STR_RESPONSE", resourceCulture);
            }
        }
        
        public static string STR_RMS {
            get {
                return ResourceManager.GetString("STR_RMS", resourceCulture);
            }
        }
        
        public static string STR_RS_ANSWER {
            get {
                return ResourceManager.GetString("STR_RS_ANSWER", resourceCulture);
            }
        }
        
        public static string STR_RS_IF {
            get {
                return ResourceManager.GetString("STR_RS_IF", resourceCulture);
            }
        }
        
        public static string STR_RS_POWER {
            get {
                return ResourceManager.GetString("STR_RS_POWER", resourceCulture);
            }
        }
        
        public static string STR_SAMPLING_FREQ {
            get {
                return ResourceManager.GetString("STR_SAMPLING_FREQ", resourceCulture);
            }
        }
        
        public static string STR_SAVE {
            get {
                return ResourceManager.GetString("STR_SAVE", resourceCulture);
            }
        }
        
        public static string STR_SAVE_FOLDER {
            get {
                return ResourceManager.GetString("STR_SAVE_FOLDER", resourceCulture);
            }
        }
        
        public static string STR_SC {
            get {
                return ResourceManager.GetString("STR_SC", resourceCulture);
            }
        }
        
        public static string STR_SCALING {
            get {
                return ResourceManager.GetString("STR_SCALING", resourceCulture);
            }
        }
        
        public static string STR_SCALING_SPD {
            get {
                return ResourceManager.GetString("STR_SCALING_SPD", resourceCulture);
            }
        }
        
        public static string STR_SCALING_SPD_CH {
            get {
                return ResourceManager.GetString("STR_SCALING_SPD_CH", resourceCulture);
            }
        }
        
        public static string STR_SCALING_TQ {
            get {
                return ResourceManager.GetString("STR_SCALING_TQ", resourceCulture);
            }
        }
        
        public static string STR_SCREEN_COPY_FOLDER {
            get {
                return ResourceManager.GetString("STR_SCREEN_COPY_FOLDER", resourceCulture);
            }
        }
        
        public static string STR_SCREEN_COPY_INPUT_COMMENT {
            get {
                return ResourceManager.GetString("STR_SCREEN_COPY_INPUT_COMMENT", resourceCulture);
            }
        }
        
        public static string STR_SCREEN_COPY_SETTING {
            get {
                return ResourceManager.GetString("STR_SCREEN_COPY_SETTING", resourceCulture);
            }
        }
        
        public static string STR_SECOND {
            get {
                return ResourceManager.GetString("STR_SECOND", resourceCulture);
            }
        }
        
        public static string STR_SECOND1 {
            get {
                return ResourceManager.GetString("STR_SECOND1", resourceCulture);
            }
        }
        
        public static string STR_SEMICOLON {
            get {
                return ResourceManager.GetString("STR_SEMICOLON", resourceCulture);
            }
        }
        
        public static string STR_SENSOR {
            get {
                return ResourceManager.GetString("STR_SENSOR", resourceCulture);
            }
        }
        
        public static string STR_SETTIME_SENDING {
            get {
                return ResourceManager.GetString("STR_SETTIME_SENDING", resourceCulture);
            }
        }
        
        public static string STR_SETTING {
            get {
                return ResourceManager.GetString("STR_SETTING", resourceCulture);
            }
        }
        
        public static string STR_SLAVE {
            get {
                return ResourceManager.GetString("STR_SLAVE", resourceCulture);
            }
        }
        
        public static string STR_SLIP {
            get {
                return ResourceManager.GetString("STR_SLIP", resourceCulture);
            }
        }
        
        public static string STR_START_SCREEN {
            get {
                return ResourceManager.GetString("STR_START_SCREEN", resourceCulture);
            }
        }
        
        public static string STR_START_SCREEN_LAST {
            get {
                return ResourceManager.GetString("STR_START_SCREEN_LAST", resourceCulture);
            }
        }
        
        public static string STR_START_SCREEN_WIRING {
            get {
                return ResourceManager.GetString("STR_START_SCREEN_WIRING", resourceCulture);
            }
        }
        
        public static string STR_STATUS {
            get {
                return ResourceManager.GetString("STR_STATUS", resourceCulture);
            }
        }
        
        public static string STR_STORAGE_LENGTH {
            get {
                return ResourceManager.GetString("STR_STORAGE_LENGTH", resourceCulture);
            }
        }
        
        public static string STR_STORAGE_MODE {
            get {
                return ResourceManager.GetString("STR_STORAGE_MODE", resourceCulture);
            }
        }
        
        public static string STR_STRONG {
            get {
                return ResourceManager.GetString("STR_STRONG", resourceCulture);
            }
        }
        
        public static string STR_STXerror {
            get {
                return ResourceManager.GetString("STR_STXerror", resourceCulture);
            }
        }
        
        public static string STR_SYNC_DETECT_LEVEL {
            get {
                return ResourceManager.GetString("STR_SYNC_DETECT_LEVEL", resourceCulture);
            }
        }
        
        public static string STR_SYNC_EVENT {
            get {
                return ResourceManager.GetString("STR_SYNC_EVENT", resourceCulture);
            }
        }
        
        public static string STR_SYNC_SOURCE {
            get {
                return ResourceManager.GetString("STR_SYNC_SOURCE", resourceCulture);
            }
        }
        
        public static string STR_SYNC_SRC {
            get {
                return ResourceManager.GetString("STR_SYNC_SRC", resourceCulture);
            }
        }
        
        public static string STR_SYSTEM {
            get {
                return ResourceManager.GetString("STR_SYSTEM", resourceCulture);
            }
        }
        
        public static string STR_SYSTEM_RESET {
            get {
                return ResourceManager.GetString("STR_SYSTEM_RESET", resourceCulture);
            }
        }
        
        public static string STR_TAB_CALCULATION {
            get {
                return ResourceManager.GetString("STR_TAB_CALCULATION", resourceCulture);
            }
        }
        
        public static string STR_TAB_COMMON {
            get {
                return ResourceManager.GetString("STR_TAB_COMMON", resourceCulture);
            }
        }
        
        public static string STR_TAB_CONFIG {
            get {
                return ResourceManager.GetString("STR_TAB_CONFIG", resourceCulture);
            }
        }
        
        public static string STR_TAB_DATASAVE {
            get {
                return ResourceManager.GetString("STR_TAB_DATASAVE", resourceCulture);
            }
        }
        
        public static string STR_TAB_MOTOR {
            get {
                return ResourceManager.GetString("STR_TAB_MOTOR", resourceCulture);
            }
        }
        
        public static string STR_TAB_WIRING {
            get {
                return ResourceManager.GetString("STR_TAB_WIRING", resourceCulture);
            }
        }
        
        public static string STR_TABLE_NO {
            get {
                return ResourceManager.GetString("STR_TABLE_NO", resourceCulture);
            }
        }
        
        public static string STR_TERMINAL {
            get {
                return ResourceManager.GetString("STR_TERMINAL", resourceCulture);
            }
        }
        
        public static string STR_THD_ORDER {
            get {
                return ResourceManager.GetString("STR_THD_ORDER", resourceCulture);
            }
        }
        
        public static string STR_THD_TYPE {
            get {
                return ResourceManager.GetString("STR_THD_TYPE", resourceCulture);
            }
        }
        
        public static string STR_THERMO {
            get {
                return ResourceManager.GetString("STR_THERMO", resourceCulture);
            }
        }
        
        public static string STR_TIME_CONTROL {
            get {
                return ResourceManager.GetString("STR_TIME_CONTROL", resourceCulture);
            }
        }
        
        public static string STR_TIME_INTERVAL {
            get {
                return ResourceManager.GetString("STR_TIME_INTERVAL", resourceCulture);
            }
        }
        
        public static string STR_TIMEOUT {
            get {
                return ResourceManager.GetString("STR_TIMEOUT", resourceCulture);
            }
        }
        
        public static string STR_TIMER_MODE {
            get {
                return ResourceManager.GetString("STR_TIMER_MODE", resourceCulture);
            }
        }
        
        public static string STR_TIMER_SETTING {
            get {
                return ResourceManager.GetString("STR_TIMER_SETTING", resourceCulture);
            }
        }
        
        public static string STR_U_RANGE_SELECT {
            get {
                return ResourceManager.GetString("STR_U_RANGE_SELECT", resourceCulture);
            }
        }
        
        public static string STR_U_RECTIFIER {
            get {
                return ResourceManager.GetString("STR_U_RECTIFIER", resourceCulture);
            }
        }
        
        public static string STR_UDF {
            get {
                return ResourceManager.GetString("STR_UDF", resourceCulture);
            }
        }
        
        public static string STR_UNIT {
            get {
                return ResourceManager.GetString("STR_UNIT", resourceCulture);
            }
        }
        
        public static string STR_UNIT_TQ {
            get {
                return ResourceManager.GetString("STR_UNIT_TQ", resourceCulture);
            }
        }
        
        public static string STR_UPPER_LIMIT_FREQUENCY {
            get {
                return ResourceManager.GetString("STR_UPPER_LIMIT_FREQUENCY", resourceCulture);
            }
        }
        
        public static string STR_USB_MEMORY {
            get {
                return ResourceManager.GetString("STR_USB_MEMORY", resourceCulture);
            }
        }
        
        public static string STR_VIRTUAL_DA {
            get {
                return ResourceManager.GetString("STR_VIRTUAL_DA", resourceCulture);
            }
        }
        
        public static string STR_VOLT_AUTO {
            get {
                return ResourceManager.GetString("STR_VOLT_AUTO", resourceCulture);
            }
        }
        
        public static string STR_VOLT_RANGE {
            get {
                return ResourceManager.GetString("STR_VOLT_RANGE", resourceCulture);
            }
        }
        
        public static string STR_VOLT_WAVE_PK {
            get {
                return ResourceManager.GetString("STR_VOLT_WAVE_PK", resourceCulture);
            }
        }
        
        public static string STR_VOLTAGE {
            get {
                return ResourceManager.GetString("STR_VOLTAGE", resourceCulture);
            }
        }
        
        public static string STR_VT_RATIO {
            get {
                return ResourceManager.GetString("STR_VT_RATIO", resourceCulture);
            }
        }
        
        public static string STR_WAVE {
            get {
                return ResourceManager.GetString("STR_WAVE", resourceCulture);
            }
        }
        
        public static string STR_WAVE_DISP_DECAYED {
            get {
                return ResourceManager.GetString("STR_WAVE_DISP_DECAYED", resourceCulture);
            }
        }
        
        public static string STR_WAVEFORM_OUTPUT {
            get {
                return ResourceManager.GetString("STR_WAVEFORM_OUTPUT", resourceCulture);
            }
        }
        
        public static string STR_WEAK {
            get {
                return ResourceManager.GetString("STR_WEAK", resourceCulture);
            }
        }
        
        public static string STR_WIDE {
            get {
                return ResourceManager.GetString("STR_WIDE", resourceCulture);
            }
        }
        
        public static string STR_WIRING {
            get {
                return ResourceManager.GetString("STR_WIRING", resourceCulture);
            }
        }
        
        public static string STR_WIRING_DATA {
            get {
                return ResourceManager.GetString("STR_WIRING_DATA", resourceCulture);
            }
        }
        
        public static string STR_YEAR {
            get {
                return ResourceManager.GetString("STR_YEAR", resourceCulture);
            }
        }
        
        public static string STR_ZC_HPF {
            get {
                return ResourceManager.GetString("STR_ZC_HPF", resourceCulture);
            }
        }
        
        public static string STR_ZERO_ADJ {
            get {
                return ResourceManager.GetString("STR_ZERO_ADJ", resourceCulture);
            }
        }
        
        public static string STR_ZERO_CROSS_FILTER {
            get {
                return ResourceManager.GetString("STR_ZERO_CROSS_FILTER", resourceCulture);
            }
        }
        
        public static string STR_ZERO_SUPPRESS {
            get {
                return ResourceManager.GetString("STR_ZERO_SUPPRESS", resourceCulture);
            }
        }
    }
}
