using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EvnoVia
{
    public partial class C3390 : CCommTarget
    {
        //////////////////////////////
        public struct MeasItemParam3390
        {
            /// <summary>
            /// Each array holds one flag per item of its group, in the order the instrument lists
            /// that group's arguments.
            /// </summary>
            public byte[] norm;
            public byte[] sum;
            public byte[] u;
            public byte[] i;
            public byte[] integ;
            public byte[] eff;
            public byte[] ext;
            public byte[] uideg;
            public byte[][] meas_item_args;

            /// <summary>
            /// The length of each array fixes how many arguments its group sends. uideg exists only
            /// when uideg_enable is true, so every later use must check it for null.
            /// </summary>
            public MeasItemParam3390(bool uideg_enable = false)
            {
                norm = new byte[8];
                sum = new byte[7];
                u = new byte[7];
                i = new byte[7];
                integ = new byte[10];
                eff = new byte[1];
                ext = new byte[1];
                uideg = uideg_enable ? new byte[4] : null;
                // This order must match DataoutQueryStrings, because SetQueryResponse pairs
                // query_responses[i] with meas_item_args[i]. The uideg slot is last, and it may be
                // null.
                meas_item_args = new byte[][]
                {
                    norm, sum, u, i, integ, eff, ext, uideg
                };
            }

            void array_initialize(byte[] array)
            {
                for (int col_idx = 0; col_idx < array.GetLength(0); col_idx++)
                {
                    array[col_idx] = 0;
                }
            }

            /// <summary>
            /// Clears every flag but keeps the same arrays, so meas_item_args still refers to them.
            /// </summary>
            public void reset()
            {
                array_initialize(norm);
                array_initialize(sum);
                array_initialize(u);
                array_initialize(i);
                array_initialize(integ);
                array_initialize(eff);
                array_initialize(ext);
                if (uideg != null) array_initialize(uideg);
            }

            /// <summary>
            /// Builds a single command of groups joined by ';' from the current flags, for example
            /// ":MEAS:ITEM:NORM 1,0,0,0,0,0,0,0;SUM ..." with the given base.
            /// </summary>
            string CommandStrings(string command_string_base)
            {
                string norm_strings = string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                    norm[0], norm[1], norm[2], norm[3], norm[4], norm[5], norm[6], norm[7]);
                string sum_strings = string.Format("{0},{1},{2},{3},{4},{5},{6}",
                    sum[0], sum[1], sum[2], sum[3], sum[4], sum[5], sum[6]);
                string u_strings = string.Format("{0},{1},{2},{3},{4},{5},{6}",
                    u[0], u[1], u[2], u[3], u[4], u[5], u[6]);
                string i_strings = string.Format("{0},{1},{2},{3},{4},{5},{6}",
                    i[0], i[1], i[2], i[3], i[4], i[5], i[6]);
                string integ_strings = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
                    integ[0], integ[1], integ[2], integ[3], integ[4], integ[5], integ[6], integ[7], integ[8], integ[9]);
                string eff_strings = string.Format("{0}",
                    eff[0]);
                string ext_strings = string.Format("{0}",
                    ext[0]);
                string append_strings = string.Empty;
                // When integ[9] is 0, the INTEG group is first sent with its last argument forced
                // to 1, and then sent again after EXT with the real value 0. For example, integ =
                // {1,0,0,0,0,0,0,0,0,0} gives "INTEG 1,...,0,1" and later ";INTEG 1,...,0,0".
                if (integ[9] == 0)
                {
                    integ_strings = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},1",
                        integ[0], integ[1], integ[2], integ[3], integ[4], integ[5], integ[6], integ[7], integ[8]);
                    append_strings = ";INTEG " + string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
                        integ[0], integ[1], integ[2], integ[3], integ[4], integ[5], integ[6], integ[7], integ[8], integ[9]);
                }
                string hikiski = command_string_base +
                    ":NORM " + norm_strings +
                    ";SUM " + sum_strings +
                    ";U " + u_strings +
                    ";I " + i_strings +
                    ";INTEG " + integ_strings +
                    ";EFF " + eff_strings +
                    ";EXT " + ext_strings + append_strings;

                // UID is added only when uideg was allocated, so the command has no UID group
                // without it.
                if (uideg != null)
                {
                    string uideg_strings = string.Format("{0},{1},{2},{3} ",
                        uideg[0], uideg[1], uideg[2], uideg[3]);
                    hikiski += ";UID " + uideg_strings;
                }

                return hikiski;
            }

            public string MeasItemCommandStrings
            {
                get
                {
                    return CommandStrings(":MEAS:ITEM");
                }
            }

            public string DataItemCommandStrings
            {
                get
                {
                    return CommandStrings(":DATA:ITEM");
                }
            }

            internal string[] DataoutQueryStrings
            {
                get
                {
                    // The entries match meas_item_args by index. The final null stands for uideg,
                    // which has no query, so SetQueryResponse skips that slot.
                    return new string[] { ":DATA:ITEM:NORM?", ":DATA:ITEM:SUM?", ":DATA:ITEM:U?", ":DATA:ITEM:I?",
                ":DATA:ITEM:INTEG?", ":DATA:ITEM:EFF?", ":DATA:ITEM:EXT?", null};
                }
            }

            /// <summary>
            /// Each reply field has every non-digit character removed before parsing, so "+1"
            /// becomes 1. A field that is empty or above 255 after that leaves the stored flag
            /// unchanged. Arrays or responses that are null are skipped.
            /// </summary>
            public bool SetQueryResponse(string[] query_responses)
            {
                bool ret = true;
                Regex regex = new Regex("[^0-9]");
                for (int i = 0; i < this.meas_item_args.GetLength(0); i++)
                {
                    if (meas_item_args[i] != null)
                    {
                        if (query_responses[i] != null)
                        {
                            string[] rcv_args = query_responses[i].Split(',');
                            for (int rcv_idx = 0; rcv_idx < rcv_args.GetLength(0); rcv_idx++)
                            {
                                byte val;
                                if (byte.TryParse(regex.Replace(rcv_args[rcv_idx], ""), out val))
                                {
                                    this.meas_item_args[i][rcv_idx] = val;
                                }
                            }
                        }
                    }
                }

                return ret;
            }

            /// <summary>
            /// Setting integ[9] to 0 makes CommandStrings send the INTEG group twice.
            /// </summary>
            public void ClearIntegTime()
            {
                integ[9] = 0;
            }

            /// <summary>
            /// Only a string that begins with ":DATA:ITEM:NORM" is accepted. A null or empty string
            /// returns false.
            /// </summary>
            public bool CheckAcceptableSetting(string setting_string)
            {
                bool ret = false;

                if (!string.IsNullOrEmpty(setting_string) && setting_string.IndexOf(":DATA:ITEM:NORM") == 0)
                {
                    ret = true;
                }

                return ret;
            }
        }

        public struct MeasHarmItemParam3390
        {
            public byte[] list;
            internal HARM_ORD_RANGE m_OrdSel;

            /// <summary>
            /// The int argument is not used. The constructor only allows the fields to be
            /// initialised in this struct.
            /// </summary>
            public MeasHarmItemParam3390(int dummy)
            {
                list = new byte[6];
                // The order selection defaults to the whole range 0..100 with the ALL selection.
                m_OrdSel = new HARM_ORD_RANGE(100, 0, HARM_ORD_RANGE.ORD_SEL.ALL);
            }

            void array_initialize(byte[] array)
            {
                for (int col_idx = 0; col_idx < array.GetLength(0); col_idx++)
                {
                    array[col_idx] = 0;
                }
            }

            public void reset()
            {
                array_initialize(list);
                m_OrdSel.Reset();
            }

            string CommandStrings(string command_string_base)
            {
                string list_strings = string.Format("{0},{1},{2},{3},{4},{5}",
                    list[0], list[1], list[2], list[3], list[4], list[5]);
                string ord_strings = m_OrdSel.GetSettingString();

                string hikiski = command_string_base +
                    ":LIST " + list_strings + ";ORD " + ord_strings;
                    
                return hikiski;
            }

            public string MeasItemCommandStrings
            {
                get
                {
                    return CommandStrings(":MEAS:ITEM:HARM");
                }
            }

            public string DataItemCommandStrings
            {
                get
                {
                    return CommandStrings(":DATA:ITEM:HARM");
                }
            }

            internal string[] DataoutQueryStrings
            {
                get
                {
                    // The order matters: SetQueryResponse reads index 0 as the LIST reply and
                    // index 1 as the ORD reply.
                    return new string[] { ":DATA:ITEM:HARM:LIST?", ":DATA:ITEM:HARM:ORD?" };
                }
            }

            /// <summary>
            /// query_responses[0] fills list using the same digit-only parsing as the main item
            /// struct. The return value is whether the order selection accepted query_responses[1].
            /// </summary>
            public bool SetQueryResponse(string[] query_responses)
            {
                int idx = 0;

                Regex regex = new Regex("[^0-9]");
                string[] rcv_args = query_responses[idx].Split(',');

                for (int rcv_idx = 0; rcv_idx < rcv_args.GetLength(0); rcv_idx++)
                {
                    byte val;
                    if (byte.TryParse(regex.Replace(rcv_args[rcv_idx], ""), out val))
                    {
                        this.list[rcv_idx] = val;
                    }
                }

                idx++;
                return m_OrdSel.SetValue(query_responses[idx]);
            }

            public bool SetOrdRange(HARM_ORD_RANGE harm_ord)
            {
                bool ret = true;
                m_OrdSel = harm_ord;
                return ret;
            }

            /// <summary>
            /// Only a string that begins with ":DATA:ITEM:HARM:LIST" is accepted. A null or empty
            /// string returns false.
            /// </summary>
            public bool CheckAcceptableSetting(string setting_string)
            {
                bool ret = false;
                if (!string.IsNullOrEmpty(setting_string) && setting_string.IndexOf(":DATA:ITEM:HARM:LIST") == 0)
                {
                    ret = true;
                }

                return ret;
            }
        }

        protected class WAVE_DATA_NATIVE
        {
            public static int m_ChNum = 4;
            /// <summary>
            /// Label, rate and limit arrays use index ch*2 for U and ch*2+1 for I. For example,
            /// channel 3 (index 2) uses 4 and 5.
            /// </summary>
            public static int m_IncludeChNum = m_ChNum * 2;
            public float m_SamplingSpeed;
            public int m_PointNumber;
            public int[] m_OutputNumLimit = new int[m_IncludeChNum];
            public string[] m_Label = new string[m_IncludeChNum];
            public float[] m_Rate = new float[m_IncludeChNum];
            /// <summary>
            /// Indexed as [channel, U_I, P2P]. Each cell is an array of samples that is allocated
            /// on first use.
            /// </summary>
            public short[,,][] m_WaveData;

            public enum U_I
            {
                U,
                I,

                TYPE_NUM,
            }

            public enum P2P
            {
                MIN,
                MAX,
                TYPE_NUM,
            }

            public void DisposeWaveData()
            {
                if (m_WaveData != null)
                {
                    m_WaveData = null;
                }
            }

            /// <summary>
            /// Allocates the outer array only once. The sample array for the requested cell is
            /// replaced on every call, so earlier data in that cell is dropped.
            /// </summary>
            private void PrepareWaveDataConTainer(int ch, U_I u_i, P2P max_min, int point_num)
            {
                if (m_WaveData == null)
                {
                    m_WaveData = new short[m_ChNum, (int)U_I.TYPE_NUM, (int)P2P.TYPE_NUM][];
                }

                if (m_WaveData != null)
                {
                    m_WaveData[ch, (int)u_i, (int)max_min] = new short[point_num];
                }
            }

            public const int POS_CH1_DATA_POINT_NUM = 4;
            /// <summary>
            /// The rate block starts at byte 8, after the sampling speed and the point count.
            /// </summary>
            const int POS_CH1_DATA_RATE = POS_CH1_DATA_POINT_NUM + 4;
            /// <summary>
            /// Wave data starts at byte 40. That is 8 header bytes plus 8 rates of 4 bytes each (8
            /// + 32).
            /// </summary>
            const int POS_CH1_DATA_WAVE = POS_CH1_DATA_POINT_NUM + 36;

            //読み込みデータポジション ポジションは先頭文字のデータ番号
            //補足 : byte型データは8bitなのでデータ番号はbitを意識してください
            //1 波形サンプリング速度            float 32byte  <<32bit(4Byte)
            //2 データ点数                      Int    4byte  <<32bit(4Byte)
            //3 CH1  測定速度(データ更新周波数) float  4byte
            //　CH2  測定速度(データ更新周波数) float  4byte
            //　CH3  測定速度(データ更新周波数) float  4byte
            //　CH4  測定速度(データ更新周波数) float  4byte
            //  CH12 測定速度(データ更新周波数) float  4byte
            //　CH34 測定速度(データ更新周波数) float  4byte
            //  CH123測定速度(データ更新周波数) float  4byte
            //4 ch1 U MIN raw   int16*n
            //5 ch1 U MAX raw   int16*n
            //6 ch1 I MIN raw   int16*n
            //7 ch1 I MAX raw   int16*n
            //  to CH4(above x4 times)
            //
            public bool ReadBinaryInfoPart(byte[] binary_data_fixed_part)
            {
                // Byte layout read here: bytes 0-3 hold the sampling speed, bytes 4-7 the point
                // count, and bytes 8-39 eight 4-byte rates. Every value is big-endian and is
                // reversed before BitConverter reads it.
                bool ret = true;
                Console.WriteLine("3390.WAVE_DATA_NATIVE.ReadBinaryInfoPart: start!");

                try
                {
                    //１ 波形サンプリング速度
                    int lenght = 4;
                    byte[] tg = new byte[lenght];
                    System.Array.Copy(binary_data_fixed_part, 0, tg, 0, lenght);
                    byte[] tg2 = ConvertBytesEndian(tg);
                    m_SamplingSpeed = BitConverter.ToSingle(tg2, 0);

                    //２ データ点数
                    lenght = 4;
                    tg = new byte[lenght];
                    System.Array.Copy(binary_data_fixed_part, 4, tg, 0, lenght);
                    tg2 = ConvertBytesEndian(tg);
                    m_PointNumber = BitConverter.ToInt32(tg2, 0); ;

                    //３ 測定速度(データ更新周波数) float
                    lenght = 4;
                    tg = new byte[lenght];
                    // Rate ch is read from offset 8 + 4*ch. For example, ch 7 reads bytes 36-39.
                    for (int ch = 0; ch < m_IncludeChNum; ch++)
                    {
                        lenght = 4;
                        System.Array.Copy(binary_data_fixed_part, 4 * 2 + lenght * ch, tg, 0, lenght);
                        tg2 = ConvertBytesEndian(tg);
                        m_Rate[ch] = BitConverter.ToSingle(tg2, 0); ;
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine("3390.WAVE_DATA_NATIVE.ReadBinaryInfoPart: err: {0}", ex);
                    ret = false;
                }

                Console.WriteLine("3390.WAVE_DATA_NATIVE.ReadBinaryInfoPart: finish!");

                return ret;
            }

            public bool ReadWaveData(int ch, U_I u_i, byte[] wave_data_byte, int start_pos = 0)
            {
                bool ret = true;
                Console.WriteLine("3390.WAVE_DATA_NATIVE.ReadWaveData(ch={0},{1}) start_pos={2}: start! ",
                    ch, u_i.ToString(), start_pos);

                try
                {
                    //　u_i min,maxデータ
                    int lenght = 2;
                    // Each point takes 4 bytes: a 2-byte MAX sample followed by a 2-byte MIN
                    // sample, both big-endian.
                    int bytes_length = lenght * (int)P2P.TYPE_NUM;
                    byte[] tg = new byte[lenght];

                    // The number of points is limited both by the buffer and by the points still
                    // left. For example, 4000 bytes with m_PointNumber 1500 and start_pos 0 gives
                    // min(1000, 1500) = 1000.
                    int point_num = Math.Min(wave_data_byte.GetLength(0) / bytes_length, m_PointNumber - start_pos);

                    // Both cells are allocated to the full point count when a read starts at
                    // position 0 or no cell exists yet, so later chunks keep the earlier data.
                    if (start_pos == 0 || m_WaveData == null || m_WaveData[ch, (int)u_i, (int)P2P.MAX] == null || m_WaveData[ch, (int)u_i, (int)P2P.MIN] == null)
                    {
                        PrepareWaveDataConTainer(ch, u_i, P2P.MAX, m_PointNumber);
                        PrepareWaveDataConTainer(ch, u_i, P2P.MIN, m_PointNumber);
                    }

                    byte[] tg2Min = null;
                    byte[] tg2Max = null;
                    for (int i = 0; i < point_num; i++)
                    {
                        System.Array.Copy(wave_data_byte, i * bytes_length, tg, 0, lenght);
                        tg2Max = ConvertBytesEndian(tg);
                        m_WaveData[ch, (int)u_i, (int)P2P.MAX][start_pos + i] = BitConverter.ToInt16(tg2Max, 0);

                        System.Array.Copy(wave_data_byte, i * bytes_length + lenght, tg, 0, lenght);
                        tg2Min = ConvertBytesEndian(tg);
                        m_WaveData[ch, (int)u_i, (int)P2P.MIN][start_pos + i] = BitConverter.ToInt16(tg2Min, 0);
                    }
                    

                }

                catch (Exception ex)
                {
                    Console.WriteLine("3390.WAVE_DATA_NATIVE.ReadWaveData: err: {0}", ex);
                    ret = false;
                }

                Console.WriteLine("3390.WAVE_DATA_NATIVE.ReadWaveData(id={0},{1}): finish!", ch, u_i.ToString());

                return ret;
            }
            /// <summary>
            /// Returns a reversed copy and leaves the input array unchanged.
            /// </summary>
            public static byte[] ConvertBytesEndian(byte[] bytes)
            {
                byte[] target = new byte[bytes.Length];
                bytes.CopyTo(target, 0);

                Array.Reverse(target);

                return target;
            }
        }

        /// <summary>
        /// Index of GetUseMediaNameList ("USB", "CF").
        /// </summary>
        private enum MEDIA_SELECT
        {
            USB = 0,
            SD = 1,
        }

        public enum CH_INDEX
        {
            CH1, CH2, CH3, CH4, CH12, CH34, CH123,
            TOTAL_CH_NUM,
        };

        public enum ITEM_GRP_3390
        {
            U,
            I,
            P,
            DEG,
            FREQ,
            INTEG,
            EFF,
            OPTION,
            HARM_FREQ,
            HARM,
            NUM,
        };

        public enum INTEG_MODE
        {
            RMS,
            DC,
            MODE_NUM,
            /// <summary>
            /// MODE_NONE is an alias with the same value as RMS.
            /// </summary>
            MODE_NONE = RMS,
        }

        public enum SETTING_TAB
        {
            TAB_SENSOR,
            TAB_INPUT,
            TAB_CALC,
            TAB_TIME_CONTROL,
            TAB_INTERFACE,
            TAB_SYSTEM,
            TAB_MOTOR,
            TAB_DA,
        }

        //3390で使用する設定リスト explicit Arg
        public enum VARIABLE_LIST_INDEX
        {
            CURRENT_RANGE,
            EFF_LOSS_TERM_LIST,
            SYNC_SOURCE_LIST,
            CH_A_UNIT_LIST,
            CH_B_UNIT_LIST,
        }

        /// <summary>
        /// These eight entries are indexed by a wiring-related setting value. The table length must
        /// match the range of that index.
        /// </summary>
        private static readonly bool[] ch1_2_enable_table = new bool[] { 
            false, // NO USE
            true, // E-voltage-1P2W
            true, // 3P3W2M with 3V3A ON
            true, // 3P3W2M with 3V3A OFF
            true, // 1P3W
            true, // 3P3W3M
            false, // NO USE
            false  // NO USE
        };

        private static readonly bool[] ch3_4_enable_table = new bool[] { 
            false, // NO USE
            false, // E-voltage-1P2W
            false, // 3P3W2M with 3V3A ON
            true, // 3P3W2M with 3V3A OFF
            true, // 1P3W
            true, // 3P3W3M
            false, // NO USE
            false  // NO USE
        };

        private static readonly bool[] ch1_2_3_enable_table = new bool[] { 
            false, // NO USE D-POWER-1P2W-4
            false, // NO USE E-voltage-1P2W-6
            false, // NO USE 3P3W2M with 3V3A ON-4
            false, // NO USE 3P3W2M with 3V3A OFF-4
            false, // NO USE 1P3W-4
            false, // NO USE 3P3W3M-4
            true, // 3P3W3M-3
            true  // 3P3W4M-3
        };

        public enum WIRING
        {
            TYPE1_1P2W_1P2W_1P2W_1P2W,
            TYPE2_1P3W_1P2W_1P2W,
            TYPE3_3P3W2M_1P2W_1P2W,
            TYPE4_1P3W_1P3W,
            TYPE5_3P3W2M_1P3W,
            TYPE6_3P3W2M_3P3W2M,
            TYPE7_3P3W3M_1P2W,
            TYPE8_3P4W_1P2W,
            NUM,
            NONE,
            /// <summary>
            /// Bounds of the wiring groups whose channels share one current sensor type:
            /// ONE..TWO pair CH1-2, THREE_SPLIT..THREE_CONT pair CH1-2 and CH3-4,
            /// FOUR_SPLIT..FOUR_CONT join CH1-3.
            /// </summary>
            NO_ACTIVE = NONE,
            ONE = TYPE2_1P3W_1P2W_1P2W,
            TWO = TYPE3_3P3W2M_1P2W_1P2W,
            THREE_SPLIT = TYPE4_1P3W_1P3W,
            THREE_CONT = TYPE6_3P3W2M_3P3W2M,
            FOUR_SPLIT = TYPE7_3P3W3M_1P2W,
            FOUR_CONT = TYPE8_3P4W_1P2W,
        };

        #region 例外コマンド
        /// <summary>
        /// Returns an empty string when the media name matches neither USB nor SD, or when cmdIndex
        /// is past the end of the matching list.
        /// </summary>
        private string GetExecQueryCommandString(int cmdIndex, string strMediaName)
        {
            string strInquire = string.Empty;
            //USB
            if (strMediaName == GetUseMediaNameList[(int)MEDIA_SELECT.USB])
            {
                if (ExecQueryCommandStringListUSB.Count <= cmdIndex)
                {
                    return string.Empty;
                }

                strInquire = ExecQueryCommandStringListUSB[cmdIndex];
            }

            //CF
            if (strMediaName == GetUseMediaNameList[(int)MEDIA_SELECT.SD])
            {
                if (ExecQueryCommandStringListCF.Count <= cmdIndex)
                {
                    return string.Empty;
                }

                strInquire = ExecQueryCommandStringListCF[cmdIndex];
            }

            return strInquire;
        }
        #endregion

        #region オーバーライド用
        public override bool IsRemoteControlEnable
        {
            get
            {
                return false;
            }
        }
        #endregion

        public override bool IsMediaFileDownLoadEnable
        {
            get
            {
                // Media file download is disabled only when the interface type is "COM".
                if (m_CommSetting.if_type == "COM")
                {
                    return false;
                }

                return true;
            }
        }

        public override bool IsWaveFileSaveEnable
        {
            get
            {
                return false;
            }
        }

        public override MediaFileDownloadDisp MFDDisp
        {
            get
            {
                // The two flags are combined with a bitwise OR, so the downloader sees both
                // options at once.
                uint dispFlags = (uint)MediaFileDownloadDisp.BRILAVEL_ONLY
                               | (uint)MediaFileDownloadDisp.ORIGINAL;
                return (MediaFileDownloadDisp)dispFlags;
            }
        }

        public override bool IsFolderDownloadEnable(string foldername)
        {
            if (!base.IsFolderDownloadEnable(foldername))
            {
                return false;
            }


            return true;
        }

        public override bool IsFileDownloadEnable(string fname)
        {
            if (!base.IsFileDownloadEnable(fname))
            {
                return false;
            }

            return true;
        }

        public override void InitializeInstWaveformDataforCSVOut()
        {
            // -1 selects every point, in the same way as the "All" entry in m_PointNumList.
            int pointNumForDisp = -1;
            string unitName_DispFormatU = "{F3}V";
            string unitName_DispFormatI = "{F3}A";
            string unitName_PeakU = "V";
            string unitName_PeakI = "A";
            Color[] initial_colors = InstWaveInitialColors;

            // The chart elements are created only once. The lists below are reset on every call.
            if (m_InstWaveforCSVOut == null)
            {
                ChartElement[][] chart_elements = new ChartElement[3][];
                chart_elements[0] = new ChartElement[] {
                    new ChartElement("U1", initial_colors[0], unitName_DispFormatU, unitName_PeakU),
                    new ChartElement("U2", initial_colors[1], unitName_DispFormatU, unitName_PeakU),
                    new ChartElement("U3", initial_colors[2], unitName_DispFormatU, unitName_PeakU),
                    new ChartElement("U4", initial_colors[3], unitName_DispFormatU, unitName_PeakU),
                };

                chart_elements[1] = new ChartElement[] {
                    new ChartElement("I1", initial_colors[0], unitName_DispFormatI, unitName_PeakI),
                    new ChartElement("I2", initial_colors[1], unitName_DispFormatI, unitName_PeakI),
                    new ChartElement("I3", initial_colors[2], unitName_DispFormatI, unitName_PeakI),
                    new ChartElement("I4", initial_colors[3], unitName_DispFormatI, unitName_PeakI),
                };

                m_InstWaveforCSVOut = new InstWave(pointNumForDisp, chart_elements);
            }
            
            m_InstWaveforCSVOut.m_PointNumList = new ArrayList()
            {
				new ChartPointNum(1000, null),
				new ChartPointNum(5000, null),
				new ChartPointNum(10000, null),
				new ChartPointNum(50000, null),
                new ChartPointNum(-1,"All")
            };

            m_InstWaveforCSVOut.WavePointNumForDisp = pointNumForDisp;
            m_InstWaveforCSVOut.m_LabelFormatX = "{0:F2}ms";
            // Each value scales the visible X span. A value below 1 zooms in, so 0.1 is labelled
            // "x10".
            m_InstWaveforCSVOut.m_AxisDispXMagList = new ArrayList()
            {
                new CSettingValue(0.1M, "x10", "F"),
                new CSettingValue(0.2M, "x5", "F"),
                new CSettingValue(0.5M, "x2", "F"),
                new CSettingValue(1, "x1", "F"),
                new CSettingValue(2, "x1/2", "F"),
                new CSettingValue(5, "x1/5", "F"),
                new CSettingValue(10, "x1/10", "F"),
            };

            m_InstWaveforCSVOut.m_AxisDispYMagList = new ArrayList()
            {
                new CSettingValue(1, "x1", "F"),
                new CSettingValue(2, "x1/2", "F"),
                new CSettingValue(3, "x1/3", "F"),
            };
        }

        public override bool MakeWaveformDataforCSVOut()
        {
            bool ret = false;

            try
            {
                double rangeU = GetRangeValue(RANGE_TYPE.U, 0);
                double rangeI = GetRangeValue(RANGE_TYPE.I, 0);

                // The sample interval in ms is 1000 divided by the sampling speed. For example,
                // 1000 / 500 gives 2 ms per sample.
                m_InstWaveforCSVOut.SampligRate = (1000.0f / m_WaveDataNative.m_SamplingSpeed);

                int ch;
                int chart_idx_u = (int)InstWave.WAVE_TYPE_INDEX.Volt;
                int chart_idx_i = (int)InstWave.WAVE_TYPE_INDEX.Current;
                int wave_point_num_for_disp = m_InstWaveforCSVOut.WavePointNumForDisp;

                for (ch = 0; ch < m_InputChNum; ch++)
                {
                    int ch_u = (int)ch * 2;
                    int ch_i = (int)ch * 2 + 1;

                    m_WaveDataNative.m_Label[ch_u] = string.Format("U{0}", ch + 1);
                    m_WaveDataNative.m_Label[ch_i] = string.Format("I{0}", ch + 1);

                    string ch_name;
                    float sampling_freq;
                    short[][] wave_data;

                    ch_name = m_WaveDataNative.m_Label[ch_u];
                    sampling_freq = m_WaveDataNative.m_Rate[ch_u];
                    // MAX comes before MIN, and SetData receives the pair in that order.
                    wave_data = new short[][]{
                        m_WaveDataNative.m_WaveData[ch, (int)WAVE_DATA_NATIVE.U_I.U, (int)WAVE_DATA_NATIVE.P2P.MAX],
                        m_WaveDataNative.m_WaveData[ch, (int)WAVE_DATA_NATIVE.U_I.U, (int)WAVE_DATA_NATIVE.P2P.MIN],
                    };
                    m_InstWaveforCSVOut.m_ChartElements[chart_idx_u][ch].SetData(ch_name, sampling_freq, wave_data, rangeU, m_InstWaveforCSVOut.SampligRate, wave_point_num_for_disp);

                    ch_name = m_WaveDataNative.m_Label[ch_i];
                    sampling_freq = m_WaveDataNative.m_Rate[ch_i];
                    wave_data = new short[][]{
                        m_WaveDataNative.m_WaveData[ch, (int)WAVE_DATA_NATIVE.U_I.I, (int)WAVE_DATA_NATIVE.P2P.MAX],
                        m_WaveDataNative.m_WaveData[ch, (int)WAVE_DATA_NATIVE.U_I.I, (int)WAVE_DATA_NATIVE.P2P.MIN],
                    };

                    m_InstWaveforCSVOut.m_ChartElements[chart_idx_i][ch].SetData(ch_name, sampling_freq, wave_data, rangeI, m_InstWaveforCSVOut.SampligRate, wave_point_num_for_disp);
                }

                ret = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("3390.MakeWaveformDataforCSVOut: err: {0}", ex);
            }

            return ret;
        }

        public override bool LoadSettingFileBinary()
        {
            //接続機器が変わった情報をMainFormへ伝達する
            string strGOInfo = string.Empty;

            // Joins the option entries with commas and removes the final comma, so {a,b} becomes
            // "a,b". With no entries the string stays empty.
            if (0 < m_binaryFileData.PW3390_GetOPTInfo.Length)
            {
                for (int i = 0; i < m_binaryFileData.PW3390_GetOPTInfo.Length; i++)
                {
                    strGOInfo += m_binaryFileData.PW3390_GetOPTInfo[i] + ",";
                }

                strGOInfo = strGOInfo.Substring(0, strGOInfo.Length - 1);
            }


            m_OptInfo = InitializeCurrentSensorType(strGOInfo);

            // The controls are refreshed for the new option and sensor info before the base load
            // applies values to them.
            UpdateSettingControls();

            //更新の前にフラグセットする
            SettingFlag = true;

            // SettingFlag is true only while the base load runs, and it is cleared afterwards
            // whatever the result.
            bool is_result = base.LoadSettingFileBinary();

            SettingFlag = false;

            return is_result;
        }

        //センサ種別によって固有の設定情報を制御する
        private OPT_INFO InitializeCurrentSensorType(string CurrentSensor)
        {
            //MainFormの更新前に情報を更新する
            GetOptInfo(CurrentSensor);

            if (m_CurrentSensorTypeSetting != null)
            {
                // The CT9920 info is refreshed only when a sensor type setting object exists.
                m_CurrentSensorTypeSetting.UpdateUseCT9920Info(this);
            }

            return m_OptInfo;
        }


    }
}
