/*
 * Holds PW6001 setting values as plain in-memory objects, with one nested class per settings block
 * so other code can read or fill each value by field name. The outer class derives from
 * CSettingBinaryFileDataViewClass. Its constructor creates one instance of every block, and the
 * save-selection block gets two independent instances. The nested classes only declare public
 * fields with default values, so nothing here reads bytes, checks ranges, converts units or keeps
 * related fields in step. Arrays are allocated at fixed lengths, but string arrays and the UDF
 * reference array start with null elements until something assigns them.
 */
namespace EvnoVia{

    //設定用クラスビューファイル用構造体
    public class CSettingBinaryFileDataViewClass_PW6001 : CSettingBinaryFileDataViewClass
    {
        /// <summary>
        /// Measurement block, the first of the twelve block references filled in by the
        /// constructor. Each block is a class instance, so passing the reference on shares the same
        /// object, and a change made through any holder is seen by all the others.
        /// </summary>
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DATA_SETMEAS          m_PW6001_SETTING_VIEW_SET_DATA_SETMEAS;
        /// <summary>
        /// Interface block with serial, network, GPIB and file-name settings; its fields are simple
        /// values and strings, with no nested objects.
        /// </summary>
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DATA_SETINTF          m_PW6001_SETTING_VIEW_SET_DATA_SETINTF;
        /// <summary>
        /// The master and slave save blocks share one type but receive separate instances, so
        /// writing to one never alters the other.
        /// </summary>
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DATA_SETSAVE          m_PW6001_SETTING_VIEW_SET_DATA_SETSAVE_MASTER;
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DATA_SETSAVE          m_PW6001_SETTING_VIEW_SET_DATA_SETSAVE_SLAVE;
        /// <summary>
        /// Display, zoom and cursor state follow as three independent blocks; none of them refers
        /// to another.
        /// </summary>
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DISP                  m_PW6001_SETTING_VIEW_SET_DISP;
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_ZOOM                  m_PW6001_SETTING_VIEW_SET_ZOOM;
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_CURSOR                m_PW6001_SETTING_VIEW_SET_CURSOR;
        /// <summary>
        /// The DA monitor and XY plot blocks are held here directly, not through the
        /// PW6001_SETTING_SET_PLOT wrapper declared further down, which creates its own separate
        /// instances.
        /// </summary>
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_PLOT_SETDAMONITOR     m_PW6001_SETTING_VIEW_SET_PLOT_SETDAMONITOR;
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_PLOT_SETXYPLOT        m_PW6001_SETTING_VIEW_SET_PLOT_SETXYPLOT;
        /// <summary>
        /// Stand-alone time record, distinct from start_time_ep and stop_time_ep inside the
        /// measurement block; those get their own instances, so a change here is not seen there.
        /// </summary>
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EPTIME_6001               m_PW6001_SETTING_VIEW_EPTIME_6001;
        /// <summary>
        /// A single UDF record at this level; the measurement block separately declares an array of
        /// ten UDF references that begin as null and are not linked to this object.
        /// </summary>
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_UDF                       m_PW6001_SETTING_VIEW_UDF;
        /// <summary>
        /// Separate from the event_trig instance nested in the measurement block; the two objects
        /// start equal but are not linked.
        /// </summary>
        public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EVENT_TRIG                m_PW6001_SETTING_VIEW_EVENT_TRIG;

        /// <summary>
        /// Creates a fresh instance for every block field, so none of the twelve references is null
        /// once construction finishes. Each nested object's own arrays and strings come from its
        /// field initializers, which run as part of each new expression. Element-level nulls inside
        /// string or reference arrays remain, though.
        /// </summary>
        public CSettingBinaryFileDataViewClass_PW6001()
        {
            m_PW6001_SETTING_VIEW_SET_DATA_SETMEAS          = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DATA_SETMEAS();
            m_PW6001_SETTING_VIEW_SET_DATA_SETINTF          = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DATA_SETINTF();
            m_PW6001_SETTING_VIEW_SET_DATA_SETSAVE_MASTER   = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DATA_SETSAVE();
            m_PW6001_SETTING_VIEW_SET_DATA_SETSAVE_SLAVE    = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DATA_SETSAVE();
            m_PW6001_SETTING_VIEW_SET_DISP                  = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_DISP();
            m_PW6001_SETTING_VIEW_SET_ZOOM                  = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_ZOOM();
            m_PW6001_SETTING_VIEW_SET_CURSOR                = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_CURSOR();
            m_PW6001_SETTING_VIEW_SET_PLOT_SETDAMONITOR     = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_PLOT_SETDAMONITOR();
            m_PW6001_SETTING_VIEW_SET_PLOT_SETXYPLOT        = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_SET_PLOT_SETXYPLOT();
            m_PW6001_SETTING_VIEW_EPTIME_6001               = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EPTIME_6001();
            m_PW6001_SETTING_VIEW_UDF                       = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_UDF();
            m_PW6001_SETTING_VIEW_EVENT_TRIG                = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EVENT_TRIG();
        }
       
        /// <summary>
        /// Largest block: header strings, wiring and range codes, sensor data, motor and D/A
        /// options, FFT, trigger and save settings, plus nested time, UDF and event-trigger
        /// objects. Most per-item arrays have six entries (indexes 0 to 5), but others here have 3,
        /// 4, 8, 10, 12, 16, 20 or 32, so loops should use each array's own Length rather than a
        /// shared constant.
        /// </summary>
        public class PW6001_SETTING_VIEW_SET_DATA_SETMEAS{
           
            //ヘッダーデータ
            public string             model                              = string.Empty;
            /// <summary>
            /// Like model above, version and serial_no default to the empty string rather than
            /// null, so they can be compared or concatenated before anything assigns them.
            /// </summary>
            public string             version                            = string.Empty;
            public string             serial_no                          = string.Empty;
            public byte               unit_num                           = 0;                    //メイン/サブ数
            /// <summary>
            /// The default of 0 is not among the values listed in the trailing comment, so a
            /// freshly built object carries an unlisted value here until it is assigned.
            /// </summary>
            public byte               dual_mode                          = 0;                    //メイン/サブ数 (1:メイン 2:サブ)

            //本体機器データ
            public byte[]             wiring                             = new byte[6];          //結線方式
            public byte               unit_assign                        = 0;
            public byte               interlock                          = 0;
            public byte               slave_unit_num                     = 0;
            public byte               slave_trans_num                    = 0;
            public byte[]             sync_src                           = new byte[6];          //同期元
            public byte               ext_event_type                     = 0;
            /// <summary>
            /// Only three entries, unlike the six-entry arrays around it; index 3 or higher throws
            /// IndexOutOfRangeException.
            /// </summary>
            public byte[]             slave_trans_ch                     = new byte[3];
            public byte[]             uauto                              = new byte[6];          //自動レンジ
            public byte[]             iauto                              = new byte[6];          //自動レンジ
            public byte               auto_range_type                    = 0;
            /// <summary>
            /// urange holds byte codes and urange_out holds floats at the same six positions; this
            /// class does not derive one from the other, so whoever fills one must update the
            /// other.
            /// </summary>
            public byte[]             urange                             = new byte[6];          //固定レンジ
            public float[]            urange_out                         = new float[6];         //変成比を乗算したレンジ出力値
            /// <summary>
            /// iinput_select and the two irange_in arrays are byte codes; their float counterparts
            /// irange_out_univ and irange_out_bnc are declared with the sensor correction values
            /// below.
            /// </summary>
            public byte[]             iinput_select                      = new byte[6];
            public byte[]             irange_in_univ                     = new byte[6];
            public byte[]             irange_in_bnc                      = new byte[6];
            public byte               fft_sclale                         = 0;
            public byte               zcfilt                             = 0;
            public byte               zc_mask_time                       = 0;
            public byte               data_update_period                 = 0;
            public byte               avg_type                           = 0;
            public byte               avg_exp                            = 0;
            /// <summary>
            /// Signed 16-bit, so it holds -32768 to 32767, a wider range than the byte fields
            /// around it.
            /// </summary>
            public short              avg_times                          = 0;
            /// <summary>
            /// Declared as byte, so whatever scaling the suffix implies, the stored value is
            /// limited to 0 through 255.
            /// </summary>
            public byte               zsp_level_x10                      = 0;
            public byte               thd_sel                            = 0;
            public byte               op_exp                             = 0;
            public byte               phase_type                         = 0;
            public byte               unb_exp                            = 0;
            public byte               harm_mode                          = 0;
            public byte               harm_group                         = 0;
            public byte               harm_max_ord                       = 0;

            //センサユニット設定
            public byte[]             sensor_id                          = new byte[6];          //センサユニットID
            public byte[]             sensor_pahse_correct               = new byte[6];          //位相補正ON/OFF
            /// <summary>
            /// String arrays such as spc_hz_asc and spc_deg_asc are allocated with six null slots,
            /// not empty strings, unlike the single string fields; check each element for null
            /// before use.
            /// </summary>
            public string[]           spc_hz_asc                         = new string[6];        //ユーザー設定入力値
            public string[]           spc_deg_asc                        = new string[6];        //ユーザー設定入力値 
            public byte[]             sensor_name                        = new byte[6];          //センサユニット型番
            public byte[]             sensor_rating                      = new byte[6];          //センサユニット定格（クランプセンサのみ
            public byte[]             bnc_name                           = new byte[6];          //センサユニット名称

            //センサユニット補正値
            public float[]            spc_hz                             = new float[6];         //位相補正周波数
            public float[]            spc_deg                            = new float[6];         //位相補正位相角
            /// <summary>
            /// Float counterparts of irange_in_univ and irange_in_bnc; as with urange and
            /// urange_out, nothing here computes one array from the other.
            /// </summary>
            public float[]            irange_out_univ                    = new float[6];
            public float[]            irange_out_bnc                     = new float[6];
            public float[]            irange_out                         = new float[6];         //電流レンジ（変成比乗算済み）
            public float[]            irange_out_nosc                    = new float[6];         //補正なし（理論値）電流レンジ

            //CTゲイン補正値
            public float[]            vt                                 = new float[6];
            public float[]            ct                                 = new float[6];
            public float[]            sc                                 = new float[6];

            //演算項目測定選択
            public byte[]             phase_conv                         = new byte[6];          //位相補正
            public byte[]             lower_freq                         = new byte[6];          //下限周波数
            public byte[]             upper_freq                         = new byte[6];          //上限周波数
            public byte[]             hpf                                = new byte[6];          //HPF
            public byte[]             in_lpf                             = new byte[6];          //入力LPF
            public byte[]             integ_type                         = new byte[6];          //積算演算
            public byte[]             urect                              = new byte[6];          //電圧整流
            public byte[]             irect                              = new byte[6];          //電流整流
            public byte[]             freq_sel                           = new byte[6];          //周波数確定

            //Δ-Y変換
            public float[]            m_ph_adj_ofs                       = new float[6];          
            
            public byte               m_type                             = 0;                    //モータの種類
            public byte               m_pattern                          = 0;                    //モータの種類

            /// <summary>
            /// Motor settings come as separate scalar fields in pairs (Motor1/Motor2) or in fours
            /// (ChA to ChD) rather than as arrays, so code cannot loop over them by index and must
            /// name each field.
            /// </summary>
            public byte               m_sync_src_Motor1                  = 0;                    //周波数測定元
            public byte               m_sync_src_Motor2                  = 0;                    //周波数測定元
            public byte               m_ana_lpf_Motor1                   = 0;                    //アナログLPFカットオフ周波数
            public byte               m_ana_lpf_Motor2                   = 0;                    //アナログLPFカットオフ周波数
            public byte               m_lpf_logi_ChA                     = 0;                    //デジタルLPF
            public byte               m_lpf_logi_ChB                     = 0;                    //デジタルLPF
            public byte               m_lpf_logi_ChC                     = 0;                    //デジタルLPF
            public byte               m_lpf_logi_ChD                     = 0;                    //デジタルLPF
            public byte               m_input_ChA                        = 0;                    //入力信号
            public byte               m_input_ChB                        = 0;                    //入力信号
            public byte               m_input_ChC                        = 0;                    //入力信号
            public byte               m_input_ChD                        = 0;                    //入力信号
            /// <summary>
            /// Custom and one-shot frequencies are signed 32-bit ints and exist only for ChA and
            /// ChB, while the LPF and input fields above cover ChA through ChD.
            /// </summary>
            public int                m_cfreq_ChA                        = 0;                    //カスタム周波数
            public int                m_cfreq_ChB                        = 0;                    //カスタム周波数
            public int                m_wfreq_ChA                        = 0;                    //ワンショット周波数
            public int                m_wfreq_ChB                        = 0;                    //ワンショット周波数

            public byte               m_tunit_Motor1                     = 0;                    // モータトルク単位
            public byte               m_tunit_Motor2                     = 0;                    // モータトルク単位
            public byte               m_range_Motor1                     = 0;                    // モータ機械出力レンジ
            public byte               m_range_Motor2                     = 0;                    // モータ機械出力レンジ
            /// <summary>
            /// Each motor's torque scale is held as a float and, just below, as a string; no code
            /// here keeps the two forms consistent.
            /// </summary>
            public float              m_sc_tor_Motor1                    = 0;                    // モータ機械出力スケール値
            public float              m_sc_tor_Motor2                    = 0;                    // モータ機械出力スケール値
            public string             m_sc_tor_asc_Motor1                = string.Empty;         // モータ機械出力スケールasc値
            public string             m_sc_tor_asc_Motor2                = string.Empty;         // モータ機械出力スケールasc値
            /// <summary>
            /// Unlike torque, the rotation-speed scale is a single float and string shared by both
            /// motors rather than a Motor1/Motor2 pair.
            /// </summary>
            public float              m_sc_rpm                           = 0;                    // モータ回転速度スケール値
            public string             m_sc_rpm_asc                       = string.Empty;         // モータ回転速度スケールasc値
            public byte               m_pole_Motor1                      = 0;                    //極数
            public byte               m_pole_Motor2                      = 0;                    //極数
            /// <summary>
            /// ushort, so pulse counts range from 0 to 65535 and cannot be negative.
            /// </summary>
            public ushort             m_pulse_num_Motor1                 = 0;                    //パルス数
            public ushort             m_pulse_num_Motor2                 = 0;                    //パルス数
            public byte               m_upper_freq                       = 0;                    // すべり演算周波数上限
            public byte               m_lower_freq                       = 0;                    // すべり演算周波数下限
            public byte               direction_mag                      = 0;                    // 入力0に同期する回転方向
            public byte               m_slip_f_Motor1                    = 0;                    // すべり演算基本周波数
            public byte               m_slip_f_Motor2                    = 0;                    // すべり演算基本周波数
            public byte               m_slip_f_Motor_padding             = 0;

            public float              mot_ph_ofs_Motor1                  = 0;                    // モータ位相補正、単位 deg
            public float              mot_ph_ofs_Motor2                  = 0;                    // モータ位相補正、単位 deg

            /// <summary>
            /// The D/A and general options that follow are single bytes, each holding 0 to 255 and
            /// defaulting to 0.
            /// </summary>
            public byte               da_integ_mag                       = 0;                    // D/A積算出力値
            public byte               da_monitor                         = 0;                    // D/Aモニタ出力値
            public byte               da_monitor_scale                   = 0;                    // スケール倍率（4ブロック×160ch）仕様上は80chのみ使用
            public byte               da_filt_smooth                     = 0;                    // D/A平滑化フィルタ
            public byte               da_filt_high                       = 0;                    // D/A高域強調フィルタ
            public byte               lang                               = 0;
            public byte               beep                               = 0;
            public byte               start_screen                       = 0;
            public byte               sync_z_edge                        = 0;

            //積分設定
            public byte               storage_length                     = 0;
            public byte               storage_roll                       = 0;   
            public byte               storage_skip                       = 0;    
            /// <summary>
            /// uint, so this start value cannot be negative and can reach 4294967295, far beyond
            /// the byte-sized FFT options that follow.
            /// </summary>
            public uint               fft_start                          = 0;                    //FFT演算時験時間
            public byte               fft_sspeed                         = 0;                    //FFT揮発速度
            public byte               fft_calc                           = 0;                    //FFT演算選択
            public byte               fft_point                          = 0;                    //FFT演算点数
            public byte               fft_ch                             = 0;                    //FFT演算CH
            public byte               fft_window                         = 0;                    //FFT窓関数
            /// <summary>
            /// Signed short, so it can hold negative values, unlike the byte fields around it.
            /// </summary>
            public short              fft_bottom_kHz                     = 0;                    //FFT現象閾値
            public byte               fft_sspeed_mot                     = 0;                    //FFT揮発速度
            public byte               fft_sspeed_mot_padding             = 0;                    
            /// <summary>
            /// storage_length_mot is a 32-bit uint while storage_length is a byte. Copying the
            /// first into the second needs a cast, and an unchecked cast keeps only the low eight
            /// bits; for example, 300 becomes 44.
            /// </summary>
            public uint               storage_length_mot                 = 0;
            /// <summary>
            /// uint seconds value, 0 to 4294967295, unrelated in type to the byte-sized timer field
            /// in the save settings below.
            /// </summary>
            public uint               timer_sec                          = 0;

            //トリガ設定
            public byte               trig_mode                          = 0;                    //トリガ動作
            public byte               pre_trig                           = 0;                    //プレトリガ
            public byte               trig_src                           = 0;                    //トリガソース
            public byte               trig_slope                         = 0;                    //トリガスロープ
            /// <summary>
            /// Signed 16-bit, range -32768 to 32767; the field stores the integer as given and
            /// applies no scaling itself.
            /// </summary>
            public short              trig_level_x10                     = 0;                    //トリガレベル * 10
            /// <summary>
            /// Signed short, while the two trigger points below are uints; moving a value between
            /// them needs a range check, because negative shorts have no uint equivalent.
            /// </summary>
            public short              fft_start_dot                      = 0;                    //FFT演算開始点
            /// <summary>
            /// Two separate uint trigger points, one plain and one for the motor; nothing here ties
            /// one to the other.
            /// </summary>
            public uint               trig_point                         = 0;                    //トリガポイント
            public uint               trig_point_mot                     = 0;                    //トリガポイント

            //保存設定
            public byte               output_interval                    = 0;                    //外部出力データ出力周期
            public byte               timer                              = 0;                    //タイマー
            public byte               time_ctrl                          = 0;
            public byte               is_option                          = 0;

            //short配列
            public short[]             pout1                             = new short[4];
            public short[]             pout2                             = new short[4];
            public short[]             pout3                             = new short[4];
            public short[]             pout4                             = new short[4];
            public short[]             pin1                              = new short[4];
            public short[]             pin2                              = new short[4];
            public short[]             pin3                              = new short[4];
            public short[]             pin4                              = new short[4];

            //測定開始日時
            public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EPTIME_6001      start_time_ep = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EPTIME_6001();
            public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EPTIME_6001      stop_time_ep = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EPTIME_6001();
            /// <summary>
            /// Text forms of the start and stop times begin empty, and nothing here derives them
            /// from the sec and msec values above.
            /// </summary>
            public         string                                                                       start_time_string = string.Empty;
            public         string                                                                       stop_time_string = string.Empty;

            //文字列配列
            public         string[]                                                                     vt_asc = new string[6];
            public         string[]                                                                     ct_asc = new string[6];
            public         string[]                                                                     sc_asc = new string[6];

            //DAモニタ出力項目
            public         short[]                  da_outitem = new short[20];                             //20
            //UDF
            public         PW6001_SETTING_VIEW_UDF[]         udf                                          = new PW6001_SETTING_VIEW_UDF[10];  // 10
            //カスタム表示の項目
            public         short[]                   custom_4                                           = new short[4];
            /// <summary>
            /// custom_4 through custom_32 each have as many entries as their suffix, so custom_8
            /// runs from index 0 to 7. The udf array just above holds ten references that stay null
            /// until assigned, so each udf[i] must be created before its fields are read or
            /// written.
            /// </summary>
            public         short[]                   custom_8                                           = new short[8];
            public         short[]                   custom_12                                          = new short[12];
            public         short[]                   custom_16                                          = new short[16];
            public         short[]                   custom_32                                          = new short[32];
            /// <summary>
            /// Created here with its own instance, separate from the outer
            /// m_PW6001_SETTING_VIEW_EVENT_TRIG, so a change to one does not show in the other.
            /// </summary>
            public         CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EVENT_TRIG      event_trig                        = new CSettingBinaryFileDataViewClass_PW6001.PW6001_SETTING_VIEW_EVENT_TRIG();
        }
        
        /// <summary>
        /// Interface block. All scalar settings default to 0 and all strings to empty, so a new
        /// object never holds null strings.
        /// </summary>
        public class PW6001_SETTING_VIEW_SET_DATA_SETINTF{
            
            //インターフェース設定
            public byte               rs_connect                         = 0;                    //RS-232C接続先選択
            public byte               rs_baud                            = 0;                    //ボーレート設定
            public byte               rs_flow                            = 0;                    //フロー制御設定
            public byte               delimiter                          = 0;                    //ターミネータ
            public byte               dhcp                               = 0;                    //ＤＨＣＰ
            /// <summary>
            /// Each address field holds four bytes, one per dotted octet, so an address a.b.c.d is
            /// stored as {a, b, c, d}; a freshly built object holds all zeros in each of the three.
            /// </summary>
            public byte[]             ip_adr                             = new  byte[4];         //ＩＰアドレス
            public byte[]             net_mask                           = new  byte[4];         //サブネット
            public byte[]             gateway                            = new  byte[4];         //ゲートウェイ
            public byte               gpib_adr                           = 0;                    //GPIBアドレス
            public byte               gpib_delim                         = 0;                    //GPIBターミネータ
            public byte               header                             = 0;                    //応答ヘッダ
            public byte               separator                          = 0;                    //区切り文字
            /// <summary>
            /// File names and FTP credentials are plain strings that default to empty, not null.
            /// </summary>
            public string             fname_interval                     = string.Empty;         //インターバルファイル名
            public string             fname_manual                       = string.Empty;         //マニュアルセイブファイル名
            public string             user_name                          = string.Empty;         //FTPユーザ名
            public string             pass_word                          = string.Empty;         //FTPパスワード
        }
            
        /// <summary>
        /// Save-target selection block, created twice by the outer class as master and slave. Its
        /// byte arrays differ in length by item (2, 4, 6, 12 or 16), so each must be indexed within
        /// its own Length.
        /// </summary>
        public class PW6001_SETTING_VIEW_SET_DATA_SETSAVE{
            
            public byte               mstat                              = 0;                    //手動保存対象
            public byte               etime                              = 0;                    //手動保存経過時間
            public byte               msec                               = 0;                    //手動保存ミリ秒
            public byte               out_ord                            = 0;                    //指定次数
            /// <summary>
            /// Signed shorts; no code in this class makes sure that min_ord stays at or below
            /// max_ord.
            /// </summary>
            public short              min_ord                            = 0;                    //個別次数最小
            public short              max_ord                            = 0;                    //個別次数最大
            public byte               fft_peak                           = 0;                    //FFTピーク
            public byte               save_media                         = 0;                    //保存先
            public byte               auto_save_mode                     = 0;                    //自動保存のファイル形式
            public byte               extension                          = 0;                    //ファイル拡張子
            public byte               csv_select                         = 0;                    //ファイル形式
            public byte               wave_select                        = 0;                    //信号波形ファイルの保存方法
            public byte               data_comment                       = 0;                    //データコメント
            public byte               prtsc_comment                      = 0;                    //印刷イメージコメント
            public byte               prtsc_info                         = 0;                    //印刷イメージ情報

            //Byte配列
            //元ソースコードPW3336では2バイトだったものを1バイトに変更しています
            public byte[]             urms                               = new byte[12];         //表示対象ビット
            public byte[]             umean                              = new byte[12];         //Bit0～B3
            public byte[]             uac                                = new byte[12];
            /// <summary>
            /// udc, idc and freq have six entries where urms and similar arrays have twelve, so an
            /// index valid for one may fail for another; for example, index 8 works in urms but
            /// throws in udc.
            /// </summary>
            public byte[]             udc                                = new byte[6];         //Bit0～B1
            public byte[]             ufnd                               = new byte[12];
            public byte[]             upeakp                             = new byte[6];
            public byte[]             upeakm                             = new byte[6];
            public byte[]             uthd                               = new byte[6];
            public byte[]             irms                               = new byte[12];
            public byte[]             imean                              = new byte[12];
            public byte[]             iac                                = new byte[12];
            public byte[]             idc                                = new byte[6];        //Bit0～B1
            public byte[]             ifnd                               = new byte[12];
            public byte[]             ipeakp                             = new byte[6];
            public byte[]             ipeakm                             = new byte[6];
            public byte[]             ithd                               = new byte[6];
            public byte[]             p                                  = new byte[12];
            public byte[]             pfnd                               = new byte[12];
            public byte[]             q                                  = new byte[12];
            public byte[]             qfnd                               = new byte[12];
            public byte[]             s                                  = new byte[12];
            public byte[]             sfnd                               = new byte[12];
            public byte[]             pf                                 = new byte[12];
            public byte[]             pffnd                              = new byte[12];
            public byte[]             ph                                 = new byte[12];
            public byte[]             freq                               = new byte[6];       //Bit0～B1
            /// <summary>
            /// effi and loss have four entries, and the unbalance and motor arrays below have two,
            /// so indexes above 1 fail on those.
            /// </summary>
            public byte[]             effi                               = new byte[4];
            public byte[]             loss                               = new byte[4];
            public byte[]             uunb                               = new byte[2];
            public byte[]             iunb                               = new byte[2];
            public byte[]             mtor                               = new byte[2];
            public byte[]             mrpm                               = new byte[2];
            public byte[]             mp                                 = new byte[2];
            public byte[]             mslip                              = new byte[2];
            public byte[]             mfree                              = new byte[4];      //Bit0～B1
            public byte[]             ihp                                = new byte[6];
            public byte[]             ihm                                = new byte[6];
            public byte[]             ih                                 = new byte[6];
            public byte[]             wpp                                = new byte[12];
            public byte[]             wpm                                = new byte[12];
            public byte[]             wp                                 = new byte[12];
            public byte[]             udeg                               = new byte[6];
            public byte[]             ideg                               = new byte[6];
            public byte[]             urip                               = new byte[6];
            public byte[]             irip                               = new byte[6];
            /// <summary>
            /// This udf is a sixteen-entry byte array and has no type link to the
            /// PW6001_SETTING_VIEW_UDF records elsewhere in this file.
            /// </summary>
            public byte[]             udf                                = new byte[16];
            public byte[]             uk                                 = new byte[6];
            public byte[]             uk_dist                            = new byte[6];
            public byte[]             uk_anble                           = new byte[6];
            public byte[]             ik                                 = new byte[6];
            public byte[]             ik_dist                            = new byte[6];
            public byte[]             ik_angle                           = new byte[6];
            public byte[]             pk                                 = new byte[12];
            public byte[]             pk_dist                            = new byte[12];
            public byte[]             pk_angle                           = new byte[12];

            //自動保存パス
            public string              save_dir_auto                     = string.Empty;
            public string              save_dir_manu                     = string.Empty;

            //スクリーン保存
            public string              screen_save_dir                   = string.Empty;
        }

        /// <summary>
        /// Display-state block. The wave-view arrays share a length of 16, the vector-view order,
        /// scale and channel arrays a length of 3, and theVectorViewEnable alone has 18 entries.
        /// </summary>
        public class PW6001_SETTING_VIEW_SET_DISP{
           
            public byte[]           selectedView                = new byte[4];
            public byte             selectedIdx                 = 0;
            public byte             selectedScreen              = 0;
            public byte             theBasicViewContent         = 0;
            public byte[]           selectedMeasView            = new byte[5];                       //選択した測定ブロック

            /// <summary>
            /// Offset and color are int arrays while scale and visible are byte arrays, all 16
            /// long, so the same index picks matching entries across the four.
            /// </summary>
            public int[]            theWaveViewOffset           = new int[16];
            public byte[]           theWaveViewScale            = new byte[16];
            public int[]            theWaveViewColor            = new int[16];
            public byte[]           theWaveViewVisible          = new byte[16];

            /// <summary>
            /// ushort order values, 0 to 65535, three entries like the vector scale and channel
            /// arrays below.
            /// </summary>
            public ushort[]         theVectorViewSelectOrder    = new ushort[3];
            public int[]            theVectorViewScale          = new int[3];
            public byte[]           theVectorViewEnable         = new byte[18];
            public byte             theCustomViewNumItems       = 0;
            public int[]            theVectorViewCh             = new int[3];
            public byte             theListViewType             = 0;
            public byte             theListViewPattern          = 0;
            /// <summary>
            /// The selected channel and item arrays are both twelve long, so they can be read in
            /// parallel by index.
            /// </summary>
            public byte[]           theListViewSelectedCH       = new byte[12];
            public byte[]           theListViewSelectedItem     = new byte[12];
            public byte             theBarViewScale             = 0;
            public byte             theBarViewOrderNum          = 0;
            /// <summary>
            /// Eight visibility flags for the DA monitor view and two for the XY plot view; index
            /// ranges are 0 to 7 and 0 to 1.
            /// </summary>
            public byte[]           theDAMonitorViewPlotVisible = new byte[8];
            public byte[]           theXYPlotViewPlotVisible    = new byte[2];
            //2.99版以降に新規追加
            public float[]          theTouchPointGainError      = new float[2];
            public float[]          theTouchPointOffsetError    = new float[2];
            public byte             sysRstFlag                  = 0;
        }

        /// <summary>
        /// Zoom state: a 32-bit uint position, a 16-bit short dot count and two byte options, all
        /// zero by default.
        /// </summary>
        public class PW6001_SETTING_VIEW_SET_ZOOM{
            public uint                 areaPosition                = 0;
            public short                areaPositionDotNum          = 0;
            public byte                 mag                         = 0;
            public byte                 interp                      = 0;
        }

        /// <summary>
        /// X and Y cursor fields mirror each other: each axis has a uint position, a short dot
        /// count, a flag byte and a padding byte, in the same order.
        /// </summary>
        public class PW6001_SETTING_VIEW_SET_CURSOR{
            public uint                 x_position                  = 0;
            public short                x_positonDotNum             = 0;
            public byte                 x_maxMinFlag                = 0;
            public byte                 x_maxMinFlag_padding        = 0;
            public uint                 y_position                  = 0;
            public short                y_positonDotNum             = 0;
            public byte                 y_maxMinFlag                = 0;
            public byte                 y_maxMinFlag_padding        = 0;
        }


        /// <summary>
        /// Bundles one DA monitor block and one XY plot block, each created by its own field
        /// initializer. These instances are separate from the outer class's
        /// m_PW6001_SETTING_VIEW_SET_PLOT_SETDAMONITOR and m_PW6001_SETTING_VIEW_SET_PLOT_SETXYPLOT
        /// fields, so updating one set leaves the other unchanged.
        /// </summary>
        public class PW6001_SETTING_SET_PLOT{
            public         PW6001_SETTING_VIEW_SET_PLOT_SETDAMONITOR       SetDAMonitor                = new PW6001_SETTING_VIEW_SET_PLOT_SETDAMONITOR();
            public         PW6001_SETTING_VIEW_SET_PLOT_SETXYPLOT          SetXYPlot                   = new PW6001_SETTING_VIEW_SET_PLOT_SETXYPLOT();
        }

        /// <summary>
        /// autoScale, scaleMaxAsc and scaleMinAsc have eight entries while the float scaleMax and
        /// scaleMin have four, so an index from 4 to 7 works on the flags and strings but throws on
        /// the floats.
        /// </summary>
        public class PW6001_SETTING_VIEW_SET_PLOT_SETDAMONITOR{
            public byte             timeScale                               = 0;
            public byte[]           autoScale                               = new byte[8];
            public float[]          scaleMax                                = new float[4];
            public float[]          scaleMin                                = new float[4];
            public string[]         scaleMaxAsc                             = new string[8];
            public string[]         scaleMinAsc                             = new string[8];
        }

        
        /// <summary>
        /// Float and string scale arrays here are all four long, so they line up index by index;
        /// the string arrays begin with null elements.
        /// </summary>
        public class PW6001_SETTING_VIEW_SET_PLOT_SETXYPLOT{
           
            public float[]          scaleMax                                = new float[4];
            public float[]          scaleMin                                = new float[4];
       
            //ASC版
            public string[]         scaleMaxAsc                             = new string[4];
            public string[]         scaleMinAsc                             = new string[4];
       
            //線の種類、マーカの種類
            public byte[]           lineDots                                = new byte[2];
            public byte[]           penUpDown                               = new byte[2];
        }

        /// <summary>
        /// Time split into a uint seconds count (0 to 4294967295) and a short millisecond part. The
        /// short type accepts values such as 1500 or negatives, so nothing here limits msec to 0
        /// through 999.
        /// </summary>
        public class PW6001_SETTING_VIEW_EPTIME_6001{
            public uint                 sec                                 = 0;
            public short                msec                                = 0;
        }


        /// <summary>
        /// One user-defined function record. item and func have four slots and opr has three, one
        /// fewer. const_str and constant are four-slot twins holding the text and float forms.
        /// upper_str, unit_str and rpn are separate strings, and no code here builds rpn from the
        /// other fields.
        /// </summary>
        public class PW6001_SETTING_VIEW_UDF{
            public float                upper                               = 0;
            public short[]              item                                = new short[4];
            public byte[]               func                                = new byte[4];
            public byte[]               opr                                 = new byte[3];
            public string[]             const_str                           = new string[4];
            public string               upper_str                           = string.Empty;
            public string               unit_str                            = string.Empty;
            public string               rpn                                 = string.Empty;
            public float[]              constant                            = new float[4];
        }
        
        /// <summary>
        /// Event-trigger block. select, condition and each threshold form have four entries while
        /// logic has three, and the threshold is kept three ways, as string, float and short, with
        /// nothing here keeping them aligned.
        /// </summary>
        public class PW6001_SETTING_VIEW_EVENT_TRIG{           
            public byte                 is_use                       = 0;
            public byte                 logic_pattern                = 0;
            public byte[]               logic                        = new byte[3];
            public byte[]               select                       = new byte[4];
            public byte[]               condition                    = new byte[4];
            public string[]             threshold_asc                = new string[4];
            public float[]              threshold                    = new float[4];
            public short[]              threshold_short              = new short[4];
            /// <summary>
            /// Two single-byte options that default to 0 like the rest of the block.
            /// </summary>
            public byte                 force                        = 0;
            public byte                 force_timeout                = 0;
        }
    }
}
