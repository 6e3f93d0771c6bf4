namespace PW_PowerMeasurementSoftware.Entity.CONST
{
    /// <summary>
    /// コンストクラス型に移行
    /// </summary>
    public struct MeasurementConst
    {
        #region 判定条件

        public struct Judgement
        {
            /// <summary>
            /// [20120214 計測自動化対応]より小さい電力は、微小な電力による影響で変動幅が大きくなる。
            /// 変動1％以下での判断をすると、間違った判定をしてしまうため、
            /// それを避けるために、下記の値（1W）が電力の平均値において
            /// 1.0W（-0.02dVA、-0.02dW）＜=平均値の時は[0.01W/h]、それ以外は
            /// [%/h]換算を行い、判定時間の判定時間長で再計算して、判定を行う運用に切り替えた。
            /// 上記は、安定判定用であるので多少甘くても、正確には判定をしないため安定に移行と、そのまま判定を継続させて取り漏れ防止になればOK
            /// </summary>
            public const double PowerAverage_Judgement = 1.0;
            /// <summary>
            /// [20120214 計測自動化対応]0.2%の余裕をもたせたのは、終了判定者が正常なのに
            /// なんらかの理由で正常ではないデータを取り込み、無駄な計測をさせないための予防線。
            /// </summary>
            public const double PowerAverage_UpperLimit = 0.0020000000949949026;
            /// <summary>
            /// [20120214 計測自動化対応]0.2%の余裕をもたせたのは、終了判定者が正常なのに
            /// なんらかの理由で正常ではないデータを取り込み、無駄な計測をさせないための予防線。
            /// </summary>
            public const double PowerAverage_LowerLimit = 0.0020000000949949026;

            /// <summary>
            /// 定数クラス　終了判定条件
            /// </summary>
            public struct CONST_TOTALTIME
            {
                //************************************
                //解放用
                //************************************
                /// <summary>
                /// LR区間計測時間[min:分]
                /// </summary>
                public const int totaltime_LR_Release = 15;
                /// <summary>
                /// CA区間計測時間[min:分]
                /// </summary>
                public const int totaltime_CA_Release = 60;
                /// <summary>
                /// SP1区間計測時間[min:分]
                /// </summary>
                public const int totaltime_SP1_Release = 30;
                /// <summary>
                /// SP2区間計測時間[min:分]
                /// </summary>
                public const int totaltime_SP2_Release = 50;
                /// <summary>
                /// SAE区間計測時間[min:分]
                /// </summary>
                public const int totaltime_SAE_Release = 50;

                //************************************
                //Debug用
                //************************************
                /// <summary>
                /// LR区間計測時間[min:分]
                /// </summary>
                public const int totaltime_LR_Debug = 3;
                /// <summary>
                /// CA区間計測時間[min:分]
                /// </summary>
                public const int totaltime_CA_Debug = 6;
                /// <summary>
                /// SP1区間計測時間[min:分]
                /// </summary>
                public const int totaltime_SP1_Debug = 5;
                /// <summary>
                /// SP2区間計測時間[min:分]
                /// </summary>
                public const int totaltime_SP2_Debug = 5;
                /// <summary>
                /// SAE区間計測時間[min:分]
                /// </summary>
                public const int totaltime_SAE_Debug = 5;

                //下記はコンパイル方法に応じて使い分けを行う
                /// <summary>
                /// LR区間計測時間[min:分]
                /// </summary>
                public static int totaltime_LR = totaltime_LR_Release;
                /// <summary>
                /// CA区間計測時間[min:分]
                /// </summary>
                public static int totaltime_CA = totaltime_CA_Release;
                /// <summary>
                /// SP1区間計測時間[min:分]
                /// </summary>
                public static int totaltime_SP1 = totaltime_SP1_Release;
                /// <summary>
                /// SP2区間計測時間[min:分]
                /// </summary>
                public static int totaltime_SP2 = totaltime_SP2_Release;
                /// <summary>
                /// SAE区間計測時間[min:分]
                /// </summary>
                public static int totaltime_SAE = totaltime_SAE_Release;
            }

            /// <summary>
            /// 定数クラス　暖機時間
            /// </summary>
            public struct CONST_WARMUPTIME
            {
                //************************************
                //解放用
                //************************************
                /// <summary>
                /// SP1暖機時間[min:分]
                /// </summary>
                public const int wormuptime_SP1_Release = 10;
                /// <summary>
                /// SP2暖機時間[min:分]
                /// </summary>
                public const int wormuptime_SP2_Release = 30;
                /// <summary>
                /// SAE暖機時間[min:分]
                /// </summary>
                public const int wormuptime_SAE_Release = 30;

                //************************************
                //Debug用
                //************************************
                /// <summary>
                /// SP1暖機時間[min:分]
                /// </summary>
                public const int wormuptime_SP1_Debug = 1;
                /// <summary>
                /// SP2暖機時間[min:分]
                /// </summary>
                public const int wormuptime_SP2_Debug = 3;
                /// <summary>
                /// SAE暖機時間[min:分]
                /// </summary>
                public const int wormuptime_SAE_Debug = 3;

                //下記はコンパイル方法に応じて使い分けを行う
                /// <summary>
                /// SP1暖機時間[min:分]
                /// </summary>
                public static int wormuptime_SP1 = wormuptime_SP1_Release;
                /// <summary>
                /// SP2暖機時間[min:分]
                /// </summary>
                public static int wormuptime_SP2 = wormuptime_SP2_Release;
                /// <summary>
                /// SAE暖機時間[min:分]
                /// </summary>
                public static int wormuptime_SAE = wormuptime_SAE_Release;
            }

            /// <summary>
            /// 定数クラス　最低傾き計測時間[min:分]
            /// </summary>
            public struct CONST_PERIODTIME_MIN
            {
                //************************************
                //解放用
                //************************************
                /// <summary>
                /// 最低傾き計測時間[min:分]　SP両方共通
                /// </summary>
                public const int PeriodTime_Min_SP1_Release = 10;

                //************************************
                //Debug用
                //************************************
                /// <summary>
                /// 最低傾き計測時間[min:分]
                /// </summary>
                public const int PeriodTime_Min_SP1_Debug = 2;

                //下記はコンパイル方法に応じて使い分けを行う
                /// <summary>
                /// 最低傾き計測時間[min:分]
                /// </summary>
                public static int PeriodTime_Min_SP1 = PeriodTime_Min_SP1_Release;
            }

            /// <summary>
            /// 定数クラス判定定義用変数
            /// </summary>
            public struct CONST_NEXT_JUDGEMENTTIME
            {
                /// <summary>
                /// 定数クラス　指定時間毎に判定[min:分] LR
                /// </summary>
                public const int next_judgementtime_LR = 10;
                /// <summary>
                /// 定数クラス　指定時間毎に判定[min:分] CA
                /// </summary>
                public const int next_judgementtime_CA = 10;
                /// <summary>
                /// 定数クラス　指定時間毎に判定[min:分] SP2
                /// </summary>
                public const int next_judgementtime_SP2 = 10;
                /// <summary>
                /// 定数クラス　指定時間毎に判定[min:分] SAE
                /// </summary>
                public const int next_judgementtime_SAE = 10;
            }
        }

        #endregion

        #region ピークホールドカウンタ

        /// <summary>
        /// ピークホールドカウンタ
        /// </summary>
        public struct PW_PowerMeasurement
        {
            /// <summary>
            /// ログフォルダ
            /// </summary>
            public const string LogOutputFolder = @"LogTemp";
            /// <summary>
            /// ログファイル名
            /// </summary>
            public const string LogOutputFilename = @"StanbyPowerTest_Log.txt";

            //************************************
            //解放用
            //************************************
            /// <summary>
            /// 待機検出周期・最大値[秒]　離脱検出設定での、最大値及び最小値を変更した際には調整する。
            /// </summary>
            public const long numUDCycle_UpperLimit_Release = (60L * 60 * 6);   //21,600[秒] 6時間
            /// <summary>
            /// 待機検出周期・最小値[秒]　離脱検出設定での、最大値及び最小値を変更した際には調整する。
            /// </summary>
            public const long numUDCycle_LowerLimit_Release = 60;                // 最小値＝60[秒]

            /// <summary>
            /// 全判定計測時間上限[秒]　自動計測モード　離脱検出設定での、最大値及び最小値を変更した際には調整する。
            /// </summary>
            public const long numUDMeasTime_UpperLimit_Auto_Release = (60L * 60 * 3);	// 最大値 = 3h：10,800[秒]

            /// <summary>
            /// 全判定計測時間上限[秒]　手動計測モード
            /// 離脱検出設定での、最大値及び最小値を変更した際には調整する。
            /// </summary>
            public const long numUDMeasTime_UpperLimit_Manual_Release = 183599;	// 最大値 = 183,599[秒]

            /// <summary>
            /// 全判定計測時間下限[秒]　自動計測モード　
            /// 自動計測で、15分にしているのは、SP1判定が15分との規定があるため
            /// </summary>
            public const long numUDMeasTime_LowerLimit_Auto_Release = (15 * 60);	// 最小値 = 15[分] = 900[秒]
            /// <summary>
            /// 全判定計測時間下限[秒]　手動計測モード　
            /// 手動モードでは1分で、LRの判定が終了する込みの規格に鑑みて設定した。
            /// </summary>
            public const long numUDMeasTime_LowerLimit_Manual_Release = (1 * 60);	// 最小値 = 1[分] = 60[秒]

            //************************************
            //Debug用
            //************************************
            /// <summary>
            /// 待機検出周期・最大値[秒] Debug用
            /// </summary>
            public const long numUDCycle_UpperLimit_Debug = (60L * 60 * 6);   //21,600[秒] 6時間
            /// <summary>
            /// 待機検出周期・最小値[秒] Debug用
            /// </summary>
            public const long numUDCycle_LowerLimit_Debug = 60;                // 最小値＝60[秒]


            /// <summary>
            /// 全判定計測時間下限[秒] Debug用　
            /// </summary>
            public const long numUDMeasTime_LowerLimit_Debug = (1 * 60);	// 最小値 = 1[分] = 60[秒]


            //下記はコンパイル方法に応じて使い分けを行う
            /// <summary>
            /// ピークホールドカウンタ･待機検出周期[秒] 
            /// </summary>
            public static long numUDCycle_UpperLimit = numUDCycle_UpperLimit_Release;
            /// <summary>
            /// ピークホールドカウンタ･待機検出周期[秒]
            /// </summary>
            public static long numUDCycle_LowerLimit = numUDCycle_LowerLimit_Release;

            /// <summary>
            /// 全判定計測時間上限[秒]
            /// </summary>
            public static long numUDMeasTime_UpperLimit = numUDMeasTime_UpperLimit_Auto_Release;
            /// <summary>
            /// 全判定計測時間下限[秒]
            /// </summary>
            public static long numUDMeasTime_LowerLimit = numUDMeasTime_LowerLimit_Auto_Release;
        }

        #endregion

        #region CSV

        /// <summary>
        /// CSV
        /// </summary>
        public struct CSVOut
        {
            /// <summary>
            /// CSV出力ファイル名
            /// </summary>
            public const string CSVOutFileName = @"Data.csv";
        }

        #endregion
        
        #region ExaminationCondition

        public struct ExaminationCondition
        {
            /// <summary>
            /// 安定度の詳細情報を記入したファイル名
            /// </summary>
            public const string StabilityDetectionInformationFileName = @"StabilityDetectionInformation.csv";

            /// <summary>
            /// 条件設定フォルダ名
            /// </summary>
            public const string ConditionSettingFileName = @"ConditionSetting";

            /// <summary>
            /// 試験条件設定ファイル名
            /// </summary>
            public const string FileName = @"ExaminationCondition.config";

            /// <summary>
            /// ユーザカスタム設定ファイル名
            /// </summary>
            public const string UserCustomSettingFileName = @"UserCustom.config";

            /// <summary>
            /// 周波数値
            /// </summary>
            public struct FREQ
            {
                /// <summary>
                /// 50[Hz]
                /// </summary>
                public const string FREQ_50 = @"50";
                /// <summary>
                /// 60[Hz]
                /// </summary>
                public const string FREQ_60 = @"60";

                /// <summary>
                /// 任意
                /// </summary>
                public const string FREQ_CUSTOM = @"500";
            }

            /// <summary>
            /// 電圧値
            /// </summary>
            public struct VOLT
            {
                /// <summary>
                /// 100[V]
                /// </summary>
                public const string VOLT_100 = @"100";
                /// <summary>
                /// 115[V]
                /// </summary>
                public const string VOLT_115 = @"115";

                /// <summary>
                /// 220[V]
                /// </summary>
                public const string VOLT_220 = @"220";
                /// <summary>
                /// 230[V]
                /// </summary>
                public const string VOLT_230 = @"230";

                /// <summary>
                /// 999[V] 
                /// </summary>
                public const string VOLT_CUSTOM = @"999";
            }

            /// <summary>
            /// 判定条件名
            /// </summary>
            public struct JUDGEMENT_NAME
            {
                /// <summary>
                /// 傾斜(期間)
                /// </summary>
                public const string JUDGEMENT_PERIOD = @"PERIOD";

                /// <summary>
                /// 低電力
                /// </summary>
                public const string JUDGEMENT_LR = @"LR";

                /// <summary>
                /// 傾斜強化
                /// </summary>
                public const string JUDGEMENT_CA = @"CA";

                /// <summary>
                /// 標準的待機
                /// </summary>
                public const string JUDGEMENT_SP1 = @"SP1";

                /// <summary>
                /// 標準的待機追加
                /// </summary>
                public const string JUDGEMENT_SP2 = @"SP2";

                /// <summary>
                /// 省エネ待機モード
                /// </summary>
                public const string JUDGEMENT_SAE = @"SAE";

                /// <summary>
                /// 他HPC
                /// </summary>
                public const string JUDGEMENT_OTHER = @"OTHER";
            }
        }
        #endregion

        #region Measurement

        /// <summary>
        /// 計測
        /// </summary>
        public struct Measurement
        {
            /// <summary>
            /// 計測周期[ms]
            /// 計測周期が早すぎると。計測値が更新するのに間に合わない恐れがあるのでここを変更する場合0.1 秒ぐらいの精度がいい。（暫定的に200msにしておく）
            /// </summary>
            public const int MeasCycleTime = 200;

            /// <summary>
            /// 表示用欠測値
            /// </summary>
            public const string stringOverRange = @"o.r";

            /// <summary>
            /// 上下限値　
            /// </summary>
            public struct UPPERLOWER
            {
                /// <summary>
                /// CF上限値
                /// </summary>
                public const double CF_UPPER = 1.49;

                /// <summary>
                /// CF下限値
                /// </summary>
                public const double CF_LOWER = 1.34;

                /// <summary>
                /// THD上限値
                /// </summary>
                public const double THD_UPPER = 0.02;

                /// <summary>
                /// THD下限値
                /// </summary>
                public const double THD_LOWER = 0;

                /// <summary>
                /// 電圧上限値
                /// </summary>
                public const double VOLTAGE_UPPER = 0.01;

                /// <summary>
                /// 電圧下限値
                /// </summary>
                public const double VOLTAGE_LOWER = -0.01;

                /// <summary>
                /// 周波数上限値
                /// </summary>
                public const double FREQUENCY_UPPER = 0.01;

                /// <summary>
                /// 周波数下限値
                /// </summary>
                public const double FREQUENCY_LOWER = 0.01;
            }
        }

        #endregion

        #region Report

        /// <summary>
        /// レポート
        /// </summary>
        public struct Report
        {
            /// <summary>
            /// 帳票出力ファイル名
            /// </summary>
            public const string PDFReportFileName = @"Report.pdf";

            /// <summary>
            /// 帳票固定文字列　定格電圧/電流
            /// </summary>
            public const string VOLT = @"V";

            /// <summary>
            /// 帳票固定文字列　定格周波数
            /// </summary>
            public const string HZ = @"Hz";
        }
        #endregion
    }
}
