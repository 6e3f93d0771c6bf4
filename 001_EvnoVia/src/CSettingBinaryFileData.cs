/*
 * Loads a whole binary settings file into memory and passes it to an overridable parsing hook,
 * recording whether both steps finished without an exception. The base class gives subclasses
 * helpers for decoding: turning a count of seconds into a date counted from 1980-01-01, reversing
 * byte order, and a key-to-list collection. Its parsing, serialising and query methods are empty
 * defaults, and the long runs of virtual auto-properties are storage slots that derived classes
 * may fill or override. The constructor fixes the call order: read the bytes, run
 * InitializeBinaryFileData, then set the success flag.
 */
using System;
using System.IO;

namespace EvnoVia
{
    public class CSettingBinaryFileData
    {
        /// <summary>
        /// Set true only after both the file read and InitializeBinaryFileData return; stays false
        /// with the parameterless constructor or after any exception.
        /// </summary>
        protected bool m_bReadFileSuccess;

        /// <summary>
        /// Holds the complete file contents from File.ReadAllBytes; null until the path constructor
        /// runs, and still filled if the read succeeded but InitializeBinaryFileData then threw.
        /// </summary>
        protected byte[] m_binaryData_byteArray;
        /// <summary>
        /// Start point that Sec_To_DateTime adds to; its Kind is Unspecified, so the dates built
        /// from it carry no time zone.
        /// </summary>
        private static DateTime EPOCH_DATETIME = new DateTime(1980, 1, 1, 0, 0, 0, 0);
        /// <summary>
        /// 360,000 equals 3,600 seconds times 100, the number of 10 ms steps in an hour, the same
        /// 10 ms unit as TICKS_10MSEC.
        /// </summary>
        protected const int ONE_HOUR = 360000;
        /// <summary>
        /// Seconds in a day (86,400); with the next two constants it gives the seconds in a day, an
        /// hour (3,600) and a minute (60).
        /// </summary>
        protected const int CHANGE_DAY = (24 * 60 * 60);
        protected const int CHANGE_HOUR = (60 * 60);
        protected const int CHANGE_MIN = 60;
        /// <summary>
        /// Evaluates to 345,600, the number of seconds in four days.
        /// </summary>
        protected const int HOUR_DATA = (4 * 24 * 60 * 60);
        /// <summary>
        /// TimeSpan ticks are 100 ns, so 10,000,000 ticks make one second; Sec_To_DateTime
        /// multiplies by this.
        /// </summary>
        protected const int CHANGE_TICKS = 10000000;
        /// <summary>
        /// 100,000 ticks of 100 ns each make 10 ms.
        /// </summary>
        protected const int TICKS_10MSEC = 100000;

        /// <summary>
        /// A dictionary whose values are lists, so one key can collect several values, duplicates
        /// included. Every member is protected, so it is reachable only from a class derived from
        /// MultiDictionary itself.
        /// </summary>
        protected class MultiDictionary<TKey, TValue>
        {
            /// <summary>
            /// The reference is readonly: Clear and Remove empty it, but the dictionary object
            /// itself is never replaced.
            /// </summary>
            readonly System.Collections.Generic.Dictionary<TKey, System.Collections.Generic.List<TValue>> m_Dictionary = new System.Collections.Generic.Dictionary<TKey, System.Collections.Generic.List<TValue>>();

            /// <summary>
            /// Getting a missing key throws KeyNotFoundException; setting replaces the key's whole
            /// list rather than appending to it.
            /// </summary>
            protected System.Collections.Generic.List<TValue> this[TKey key]
            {
                get
                {
                    return m_Dictionary[key];
                }
                set
                {
                    m_Dictionary[key] = value;
                }
            }

            protected System.Collections.Generic.Dictionary<TKey, System.Collections.Generic.List<TValue>>.KeyCollection Keys
            {
                get
                {
                    return m_Dictionary.Keys;
                }
            }

            protected System.Collections.Generic.Dictionary<TKey, System.Collections.Generic.List<TValue>>.ValueCollection Values
            {
                get
                {
                    return m_Dictionary.Values;
                }
            }

            protected int Count
            {
                get
                {
                    return m_Dictionary.Count;
                }
            }

            /// <summary>
            /// Creates an empty list the first time a key is seen, then appends; a value already
            /// present is added again, not merged. For example, Add("a", 1) twice gives "a" -&gt;
            /// [1, 1].
            /// </summary>
            protected void Add(TKey key, TValue value)
            {
                if (!m_Dictionary.ContainsKey(key))
                    m_Dictionary.Add(key, new System.Collections.Generic.List<TValue>());

                m_Dictionary[key].Add(value);
            }

            /// <summary>
            /// An empty params array adds nothing and, unlike a single-value Add, creates no entry
            /// for the key.
            /// </summary>
            protected void Add(TKey key, params TValue[] values)
            {
                foreach (TValue value in values)
                    Add(key, value);
            }

            /// <summary>
            /// Each element goes through the single-value Add, so the key's list is created only
            /// when the sequence has at least one element; a null sequence throws
            /// NullReferenceException at the foreach.
            /// </summary>
            protected void Add(TKey key, System.Collections.Generic.IEnumerable<TValue> values)
            {
                foreach (TValue value in values)
                    Add(key, value);
            }

            /// <summary>
            /// Indexes the dictionary directly, so a key that was never added throws
            /// KeyNotFoundException instead of returning false. It removes only the first equal
            /// value and keeps the key even when its list becomes empty.
            /// </summary>
            protected bool Remove(TKey key, TValue value)
            {
                return m_Dictionary[key].Remove(value);
            }

            /// <summary>
            /// Drops the key together with its whole list; returns false if the key was absent.
            /// </summary>
            protected bool Remove(TKey key)
            {
                return m_Dictionary.Remove(key);
            }

            protected void Clear()
            {
                m_Dictionary.Clear();
            }

            /// <summary>
            /// Like Remove(key, value), this throws KeyNotFoundException for an unknown key rather
            /// than returning false.
            /// </summary>
            protected bool Contains(TKey key, TValue value)
            {
                return m_Dictionary[key].Contains(value);
            }

            protected bool ContainsKey(TKey key)
            {
                return m_Dictionary.ContainsKey(key);
            }

            /// <summary>
            /// An iterator, so pairs are produced lazily; adding or removing keys while a caller is
            /// still iterating makes the underlying Dictionary enumerator throw
            /// InvalidOperationException. The lists handed out are the stored ones, so changing
            /// them changes the collection.
            /// </summary>
            protected System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<TKey, System.Collections.Generic.List<TValue>>> GetEnumerator()
            {
                foreach (System.Collections.Generic.KeyValuePair<TKey, System.Collections.Generic.List<TValue>> pair in m_Dictionary)
                    yield return pair;
            }
        }

        /// <summary>
        /// Read-only view of m_bReadFileSuccess; callers need to check it after construction
        /// because the constructor catches exceptions instead of letting them escape.
        /// </summary>
        public bool ReadFileSuccess
        {
            get { return m_bReadFileSuccess; }
        }

        /// <summary>
        /// Treats the argument as whole seconds after 1980-01-01 00:00:00. The largest uint,
        /// 4,294,967,295 seconds, is about 136 years, so the result stays well inside DateTime's
        /// range and Add cannot throw.
        /// </summary>
        protected static DateTime Sec_To_DateTime(uint elapsdtime)
        {
            DateTime tempdatetime;
            // The seconds are widened to long before multiplying, so the product cannot overflow even for
            // uint.MaxValue seconds. For example, 3600 gives 36,000,000,000 ticks, which is
            // 1980-01-01 01:00:00.
            long elapsedTicks = (long)elapsdtime * CHANGE_TICKS;
            TimeSpan span = new TimeSpan(elapsedTicks);
            tempdatetime = EPOCH_DATETIME.Add(span);
            return tempdatetime;
        }

        /// <summary>
        /// Returns a reversed copy and leaves the input untouched; for example, {0x12, 0x34, 0x56}
        /// becomes {0x56, 0x34, 0x12}. An empty array gives an empty array, and null throws at
        /// bytes.Length.
        /// </summary>
        protected static byte[] ConvertBytesEndian(byte[] bytes)
        {
            byte[] returnbytes = new byte[bytes.Length];
            bytes.CopyTo(returnbytes, 0);
            Array.Reverse(returnbytes);
            return returnbytes;
        }

        /// <summary>
        /// Leaves the byte array null and ReadFileSuccess false, and never calls
        /// InitializeBinaryFileData.
        /// </summary>
        public CSettingBinaryFileData()
        {
        }

        public CSettingBinaryFileData(string _filePath)
        {
            try
            {
                // The whole file is read into memory before any parsing starts, so parsing works
                // on the array alone.
                m_binaryData_byteArray = File.ReadAllBytes(_filePath);
                int filesetsize = m_binaryData_byteArray.Length;
                // Virtual call from the base constructor: an override runs before the derived
                // class's own constructor body, so it can rely only on m_binaryData_byteArray and
                // field initialisers, not on values set in that body.
                InitializeBinaryFileData();
                // Reached only when neither the read nor the hook threw, so the flag means parsing
                // finished as well as reading.
                m_bReadFileSuccess = true;
            }
            catch (Exception exception)
            {
                // Any exception ends here, whether from a missing file, an I/O error or the
                // override itself. It is only written to the console, so ReadFileSuccess is the
                // caller's only signal.
                Console.WriteLine("CSettingBinaryFileData.CSettingBinaryFileData():" + exception.Message + "\n" + exception.TargetSite);
                m_bReadFileSuccess = false;
            }
        }

        /// <summary>
        /// The base version does nothing, so a plain CSettingBinaryFileData built from a path
        /// reports success as soon as the file is read.
        /// </summary>
        protected virtual void InitializeBinaryFileData()
        { }

        // バイナリデータ（構造体）→バイナリデータ（配列）
        internal virtual byte[] StructureDatatoByteArrayData()
        {
            // The base result is null, so a caller using a class that does not override this must
            // handle a null array.
            return null;
        }

        /// <summary>
        /// The default answers no query: it returns false and sets retString to null, since an out
        /// parameter must be assigned before returning.
        /// </summary>
        internal virtual bool GetQueryAnswerStringFromBinaryData(int sub_index_x, int sub_index_y, string strQueryString, string strQueryStringLong, out string[] retString)
        {
            bool flag = false;
            retString = null;

            return flag;
        }

        // PW3390
        public virtual string PW3390_FarmVersion { get; set; }
        /// <summary>
        /// These virtual auto-properties just store what is assigned; unset string and array
        /// properties are null, so arrays must be checked for null before indexing.
        /// </summary>
        public virtual string[] PW3390_GetOPTInfo { get; set; }
        public virtual string[] PW3390_sensor { get; set; }
        public virtual string[] PW3390_sens_phase_correct { get; set; }
        public virtual string[] PW3390_spc_khz_asc { get; set; }
        public virtual string[] PW3390_spc_deg_asc { get; set; }
        public virtual string PW3390_wiring { get; set; }
        public virtual string[] PW3390_syncsrc { get; set; }
        public virtual string[] PW3390_uauto { get; set; }
        public virtual string[] PW3390_urange { get; set; }
        public virtual string[] PW3390_urect { get; set; }
        public virtual string[] PW3390_vt { get; set; }
        public virtual string[] PW3390_iauto { get; set; }
        public virtual string[] PW3390_irange { get; set; }
        public virtual string[] PW3390_irect { get; set; }
        public virtual string[] PW3390_ct { get; set; }
        public virtual string[] PW3390_lpf { get; set; }
        public virtual string[] PW3390_integ_type { get; set; }
        public virtual string[] PW3390_freq_ui { get; set; }
        public virtual string PW3390_lower_freq { get; set; }
        public virtual string PW3390_syncharm { get; set; }
        public virtual string PW3390_thd_fr { get; set; }
        public virtual string PW3390_is_deltay { get; set; }
        public virtual string PW3390_op_exp { get; set; }
        public virtual string[] PW3390_pin { get; set; }
        public virtual string[] PW3390_pout { get; set; }
        public virtual string PW3390_fft_secdiv { get; set; }
        public virtual string PW3390_fft_point { get; set; }
        public virtual string PW3390_fft_bottom { get; set; }
        public virtual string PW3390_fft_ch { get; set; }
        public virtual string PW3390_fft_window { get; set; }
        public virtual string PW3390_average { get; set; }
        public virtual string PW3390_zcfilt { get; set; }
        public virtual string PW3390_auto_type { get; set; }
        public virtual string PW3390_interval { get; set; }
        public virtual string PW3390_timer { get; set; }
        public virtual string PW3390_timer_val { get; set; }
        public virtual string PW3390_time_ctrl { get; set; }
        public virtual string PW3390_start_time_ep { get; set; }
        public virtual string PW3390_stop_time_ep { get; set; }
        public virtual string PW3390_is_master { get; set; }
        public virtual string PW3390_event_type { get; set; }
        public virtual string PW3390_screen_shot_media { get; set; }
        public virtual string PW3390_screen_save_dir { get; set; }
        public virtual string PW3390_auto_save_mode { get; set; }
        public virtual string PW3390_save_dir { get; set; }
        public virtual string PW3390_lang { get; set; }
        public virtual string PW3390_color_scheme { get; set; }
        public virtual string PW3390_beep { get; set; }
        public virtual string PW3390_back_light { get; set; }
        public virtual string PW3390_start_page { get; set; }
        public virtual string PW3390_zsp_level { get; set; }
        public virtual string PW3390_csv_select { get; set; }
        public virtual string PW3390_m_sync { get; set; }
        public virtual string PW3390_m_lpf { get; set; }
        public virtual string PW3390_slip { get; set; }
        public virtual string PW3390_ma_intype { get; set; }
        public virtual string PW3390_ma_range { get; set; }
        public virtual string PW3390_ma_sc_asc { get; set; }
        public virtual string PW3390_ma_unit { get; set; }
        public virtual string PW3390_ma_torque_asc { get; set; }
        public virtual string PW3390_ma_cfreqwfreq { get; set; }
        public virtual string PW3390_mb_intype { get; set; }
        public virtual string PW3390_mb_range { get; set; }
        public virtual string PW3390_mb_sc_asc { get; set; }
        public virtual string PW3390_mb_unit { get; set; }
        public virtual string PW3390_mb_ppc { get; set; }
        public virtual string PW3390_mz_poles { get; set; }
        public virtual string PW3390_mz_use { get; set; }
        public virtual string PW3390_da_monitor { get; set; }
        public virtual string PW3390_freq_max { get; set; }
        public virtual string PW3390_da_integ_mag { get; set; }
        public virtual string PW3390_da_monitor_scale { get; set; }
        public virtual string PW3390_da_outitem { get; set; }
        /// <summary>
        /// Byte-typed flags read 0 when never set, unlike the string properties, which read null.
        /// </summary>
        public virtual byte PW3390_is_da { get; set; }
        public virtual byte PW3390_is_motor { get; set; }       

        // PW6001
        public virtual string PW6001_Modelname   {set; get;}
        /// <summary>
        /// Same storage-only pattern as the PW3390 group; an override may compute a value instead
        /// of storing it.
        /// </summary>
        public virtual string PW6001_FarmVersion {set; get;}
        public virtual string PW6001_SerialNo    {set; get;} 
        /// <summary>
        /// An int, so it reads 0 rather than null when never set.
        /// </summary>
        public virtual int    PW6001_unit_num    {set; get;} 
        public virtual string PW6001_unit_assign {set; get;} 
        public virtual string[] PW6001_wiring    {set; get;} 
        public virtual string[] PW6001_iinput_select {set; get;} 
        public virtual string[] PW6001_bnc_name      {set; get;} 
        public virtual string[] PW6001_syncsrc       {set; get;} 
        public virtual string[] PW6001_uauto         {set; get;} 
        public virtual string[] PW6001_urange        {set; get;} 
        public virtual string[] PW6001_iauto         {set; get;} 
        public virtual string[] PW6001_irange        {set; get;} 
        public virtual string[] PW6001_in_lpf        {set; get;} 
        public virtual string[] PW6001_vt            {set; get;} 
        public virtual string[] PW6001_ct            {set; get;} 
        public virtual string[] PW6001_sensor_pahse_correct {set; get;} 
        public virtual string[] PW6001_spc_hz_asc_ch        {set; get;} 
        public virtual string[] PW6001_spc_deg_asc_ch       {set; get;} 
        public virtual string[] PW6001_phase_conv           {set; get;} 
        public virtual string[] PW6001_urect          {set; get;} 
        public virtual string[] PW6001_irect          {set; get;} 
        public virtual string[] PW6001_freq_sel       {set; get;} 
        public virtual string[] PW6001_upper_freq     {set; get;} 
        public virtual string[] PW6001_lower_freq     {set; get;} 
        public virtual string[] PW6001_hpf            {set; get;} 
        public virtual string[] PW6001_integ_type     {set; get;} 
        public virtual string   PW6001_data_update_period {set; get;} 
        public virtual string   PW6001_auto_range_type    {set; get;} 
        public virtual string   PW6001_harm_mode          {set; get;} 
        public virtual string   PW6001_harm_group         {set; get;} 
        public virtual string   PW6001_harm_max_ord       {set; get;} 
        public virtual string   PW6001_thd_sel            {set; get;} 
        public virtual string   PW6001_zsp_level_x10      {set; get;} 
        public virtual string   PW6001_avg_mode           {set; get;} 
        public virtual string   PW6001_avg_time           {set; get;} 
        public virtual string   PW6001_math               {set; get;} 
        public virtual string   PW6001_m_type             {set; get;} 
        public virtual string   PW6001_m_upper_freq       {set; get;} 
        public virtual string   PW6001_m_lower_freq       {set; get;} 
        public virtual string[] PW6001_m_sync_src    {set; get;} 
        public virtual string   PW6001_m_pattern     {set; get;} 
        public virtual string[] PW6001_m_input       {set; get;} 
        public virtual string[] PW6001_m_ana_lpf     {set; get;} 
        public virtual string[] PW6001_m_lpf_logi    {set; get;} 
        public virtual string[] PW6001_m_req         {set; get;} 
        public virtual string[] PW6001_m_range       {set; get;} 
        public virtual string[] PW6001_m_sc_tor      {set; get;} 
        public virtual string   PW6001_m_sc_rpm      {set; get;} 
        public virtual string[] PW6001_m_tunit       {set; get;} 
        public virtual string[] PW6001_m_pole        {set; get;} 
        public virtual string[] PW6001_m_pulse_num   {set; get;} 
        public virtual string[] PW6001_m_slip_f      {set; get;} 
        /// <summary>
        /// Here pin and pout are separate single strings, numbered 1 to 4, whereas the PW3390 group
        /// keeps PW3390_pin and PW3390_pout as arrays.
        /// </summary>
        public virtual string PW6001_pin1 { get; set; }
        public virtual string PW6001_pin2 { get; set; }
        public virtual string PW6001_pin3 { get; set; }
        public virtual string PW6001_pin4 { get; set; }
        public virtual string PW6001_pout1 { get; set; }
        public virtual string PW6001_pout2 { get; set; }
        public virtual string PW6001_pout3 { get; set; }
        public virtual string PW6001_pout4 { get; set; }
        public virtual string PW6001_lang { get; set; }
        public virtual string PW6001_start_page { get; set; }
        public virtual string PW6001_interval { get; set; }
        public virtual string PW6001_timer { get; set; }
        public virtual string PW6001_timer_val { get; set; }
        public virtual string PW6001_time_ctrl { get; set; }
        public virtual string PW6001_start_time_ep { get; set; }
        public virtual string PW6001_stop_time_ep { get; set; }
        public virtual string PW6001_beep { get; set; }
        public virtual string PW6001_csv_select { get; set; }
        public virtual string PW6001_auto_save_mode { get; set; }
        public virtual string PW6001_prtsc_info { get; set; }
        public virtual string PW6001_save_dir_auto { get; set; }
        public virtual string PW6001_save_dir_manu { get; set; }
        public virtual string PW6001_screen_save_dir { get; set; }
        public virtual string PW6001_data_comment { get; set; }
        public virtual string PW6001_prtsc_comment { get; set; }
        public virtual string PW6001_dhcp { get; set; }
        public virtual string PW6001_ip_adr { get; set; }
        public virtual string PW6001_net_mask { get; set; }
        public virtual string PW6001_gateway { get; set; }
        public virtual string PW6001_gpib_adr { get; set; }
        public virtual string PW6001_rs_connect { get; set; }
        public virtual string PW6001_rs_baud { get; set; }
        public virtual string PW6001_interlock { get; set; }
        public virtual string PW6001_xxxxxx { get; set; }
        public virtual string PW6001_da_monitor { get; set; }
        public virtual string PW6001_da_monitor_scale { get; set; }
        public virtual string PW6001_da_integ_mag { get; set; }
        public virtual string PW6001_da_outitem { get; set; }
        public virtual string PW6001_storage_skip { get; set; }
        public virtual string PW6001_fft_sspeed { get; set; }
        public virtual string PW6001_storage_length { get; set; }
    }

    /// <summary>
    /// Abstract with only a protected constructor, so it can be created only through a subclass; it
    /// declares no members of its own.
    /// </summary>
    public abstract class CSettingBinaryFileDataViewClass
    {
        protected CSettingBinaryFileDataViewClass()
        {
        }
    }
}
