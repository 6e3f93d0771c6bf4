/*
 * Holds every value that goes onto one measurement report: the tested product, the test
 * conditions, the measuring instrument and its settings, the results, the uncertainty terms and
 * the laboratory details. Each property is a get/set pair over its own private field. There is no
 * validation, conversion or change notification, so a caller reads back exactly what it stored.
 * All values except ApplianceImage are strings, so numbers and dates arrive already formatted and
 * the caller decides their text. Nothing is initialised, so each field is null until it is set,
 * and no property is tied to any other.
 */
using System;
using System.Drawing;

namespace PW_PowerMeasurementSoftware.DATA
{
    /// <summary>
    /// The class has only the implicit parameterless constructor and no methods. An item is filled
    /// one property at a time after construction, and it can be reused by overwriting single
    /// properties.
    /// </summary>
    public class DT_ReportItem
    {
        /// <summary>
        /// ソフトウェアのバージョン
        /// </summary>
        private string m_SoftwareVersion;
        /// <summary>
        /// Stored as given. Nothing here reads the running assembly's version, so the caller has to
        /// supply this text.
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                return m_SoftwareVersion;
            }
            set
            {
                m_SoftwareVersion = value;
            }
        }

        /// <summary>
        /// ブランド名
        /// </summary>
        private string m_Brand;
        /// <summary>
        /// Brand, Model, Type and Serial are independent strings describing the item under test.
        /// None of them is checked here, and none is built from the others.
        /// </summary>
        public string Brand
        {
            get
            {
                return this.m_Brand;
            }
            set
            {
                this.m_Brand = value;
            }
        }

        /// <summary>
        /// 型式名、モデル名
        /// </summary>
        private string m_Model;
        public string Model
        {
            get
            {
                return this.m_Model;
            }
            set
            {
                this.m_Model = value;
            }
        }

        /// <summary>
        /// 形名
        /// </summary>
        private string m_Type;
        /// <summary>
        /// On this class, item.Type returns this string and not the runtime type of the object. The
        /// runtime type is still available through GetType().
        /// </summary>
        public string Type
        {
            get
            {
                return this.m_Type;
            }
            set
            {
                this.m_Type = value;
            }
        }

        /// <summary>
        /// シリアル番号
        /// </summary>
        private string m_Serial;
        public string Serial
        {
            get
            {
                return this.m_Serial;
            }
            set
            {
                this.m_Serial = value;
            }
        }

        /// <summary>
        /// 製品の分類
        /// </summary>
        private string m_Description;
        public string Description
        {
            get
            {
                return this.m_Description;
            }
            set
            {
                this.m_Description = value;
            }
        }

        /// <summary>
        /// 定格電圧/周波数　V
        /// </summary>
        private string m_Ratedvoltagefrequency;
        /// <summary>
        /// Rated voltage and frequency are kept together as one string. Splitting them, or adding
        /// the units from MeasurementConst.Report, is left to the caller. Testvoltage and
        /// Testfrequency hold the test values as separate strings.
        /// </summary>
        public string Ratedvoltagefrequency
        {
            get
            {
                return this.m_Ratedvoltagefrequency;
            }
            set
            {
                this.m_Ratedvoltagefrequency = value;
            }
        }

        /// <summary>
        /// 詳細、備考
        /// </summary>
        private string m_Detail;
        public string Detail
        {
            get
            {
                return this.m_Detail;
            }
            set
            {
                this.m_Detail = value;
            }
        }

        //--→　20120216　計測自動化対応
        /// <summary>
        /// 自動的にセットされる文字
        /// ※帳票には出力はしないが、Comboboxの右項目に表示して
        /// UserCustomSetting.configに保存をするため、管理変数に入れる。
        /// </summary>
        private string m_Mode;
        /// <summary>
        /// The setter accepts any text. Nothing here limits it to a fixed set of modes or keeps it
        /// consistent with the other fields.
        /// </summary>
        public string Mode
        {
            get
            {
                return this.m_Mode;
            }
            set
            {
                this.m_Mode = value;
            }
        }
        
        //→　20120216　計測自動化対応
        /// <summary>
        /// このプログラムでは使用しない。（PC20000投入に出てくる分類用記入欄にしか使用しないプロパティ）
        /// 使用するとすれば、MainFormの処理関連で使用する。
        /// </summary>
        private string m_Category;
        public string Category
        {
            get
            {
                return this.m_Category;
            }
            set
            {
                this.m_Category = value;
            }
        }

        /// <summary>
        /// 設置時の周囲温度
        /// </summary>
        private string m_Temperature;
        /// <summary>
        /// Kept as text, so the unit and the decimal separator are whatever the caller wrote.
        /// </summary>
        public string Temperature
        {
            get
            {
                return this.m_Temperature;
            }
            set
            {
                this.m_Temperature = value;
            }
        }

        /// <summary>
        /// 試験電圧/ 周波数
        /// </summary>
        private string m_Testvoltage;
        public string Testvoltage
        {
            get
            {
                return this.m_Testvoltage;
            }
            set
            {
                this.m_Testvoltage = value;
            }
        }

        /// <summary>
        /// 試験周波数
        /// </summary>
        private string m_Testfrequency;
        public string Testfrequency
        {
            get
            {
                return this.m_Testfrequency;
            }
            set
            {
                this.m_Testfrequency = value;
            }
        }

        /// <summary>
        ///  計測有効時間
        /// </summary>
        private string m_Measurementperiod;
        /// <summary>
        /// Stored verbatim. It is not derived from CYCLETIME or from any start or end time held by
        /// this class.
        /// </summary>
        public string Measurementperiod
        {
            get
            {
                return this.m_Measurementperiod;
            }
            set
            {
                this.m_Measurementperiod = value;
            }
        }

        //--→　20120216　計測自動化対応　アップ周期[秒]から変更
        /// <summary>
        ///  計測間隔
        /// </summary>
        private string m_CYCLETIME;
        /// <summary>
        /// CYCLETIME and SamplingRate carry the same description but are separate fields. Assigning
        /// one leaves the other unchanged, so the code that fills the report must set whichever one
        /// the output reads, or both.
        /// </summary>
        public string CYCLETIME
        {
            get
            {
                return this.m_CYCLETIME;
            }
            set
            {
                this.m_CYCLETIME = value;
            }
        }

        /// <summary>
        /// クレストファクタ　電圧波高率
        /// </summary>
        private string m_CrestFactorU;
        /// <summary>
        /// Voltage crest factor as text; the current value is kept separately in CrestFactorI.
        /// Neither value is checked here against the CF_UPPER/CF_LOWER limits in MeasurementConst.
        /// Any range check has to happen before the value is stored.
        /// </summary>
        public string CrestFactorU
        {
            get
            {
                return this.m_CrestFactorU;
            }
            set
            {
                this.m_CrestFactorU = value;
            }
        }

        /// <summary>
        /// 全高調波ひずみ率
        /// </summary>
        private string m_UTHD;
        /// <summary>
        /// Stored as entered. The THD_UPPER/THD_LOWER limits in MeasurementConst are not applied by
        /// this property.
        /// </summary>
        public string UTHD
        {
            get
            {
                return this.m_UTHD;
            }
            set
            {
                this.m_UTHD = value;
            }
        }

        /// <summary>
        /// 試験対象機器の写真
        /// </summary>
        private Image m_ApplianceImage;
        /// <summary>
        /// This is the only property that is not a string. The setter keeps the Image reference
        /// itself, so the caller and this item share one object. If the image is disposed
        /// elsewhere, this property points at a disposed image, and nothing here disposes it.
        /// </summary>
        public Image ApplianceImage
        {
            get
            {
                return this.m_ApplianceImage;
            }
            set
            {
                this.m_ApplianceImage = value;
            }
        }

        /// <summary>
        /// 計測装置名称（CT込）
        /// </summary>
        private string m_ApplianceBrand;
        /// <summary>
        /// By their own comments, ApplianceBrand through ApplianceCurrentRange describe the
        /// measuring instrument, while ApplianceImage is described as the tested item. The
        /// Appliance prefix alone does not tell you which device a field belongs to.
        /// </summary>
        public string ApplianceBrand
        {
            get
            {
                return this.m_ApplianceBrand;
            }
            set
            {
                this.m_ApplianceBrand = value;
            }
        }

        /// <summary>
        /// 形名（CT込）
        /// </summary>
        private string m_ApplianceModel;
        public string ApplianceModel
        {
            get
            {
                return this.m_ApplianceModel;
            }
            set
            {
                this.m_ApplianceModel = value;
            }
        }

        /// <summary>
        /// 装置コード
        /// </summary>
        private string m_ApplianceFirmware;
        public string ApplianceFirmware
        {
            get
            {
                return this.m_ApplianceFirmware;
            }
            set
            {
                this.m_ApplianceFirmware = value;
            }
        }

        /// <summary>
        /// シリアル番号
        /// </summary>
        private string m_ApplianceSerialNumber;
        /// <summary>
        /// This is separate from Serial, so the product and the instrument each keep their own
        /// serial number. Nothing copies one into the other.
        /// </summary>
        public string ApplianceSerialNumber
        {
            get
            {
                return this.m_ApplianceSerialNumber;
            }
            set
            {
                this.m_ApplianceSerialNumber = value;
            }
        }

        /// <summary>
        /// 電圧測定レンジ
        /// </summary>
        private string m_ApplianceVoltageRange;
        /// <summary>
        /// The range text is stored verbatim. It is not checked against the instrument's available
        /// ranges, and ApplianceCurrentRange is treated the same way.
        /// </summary>
        public string ApplianceVoltageRange
        {
            get
            {
                return this.m_ApplianceVoltageRange;
            }
            set
            {
                this.m_ApplianceVoltageRange = value;
            }
        }

        /// <summary>
        /// 電流測定レンジ
        /// </summary>
        private string m_ApplianceCurrentRange;
        public string ApplianceCurrentRange
        {
            get
            {
                return this.m_ApplianceCurrentRange;
            }
            set
            {
                this.m_ApplianceCurrentRange = value;
            }
        }

        /// <summary>
        ///  計測メモ
        /// </summary>
        private string m_Note;
        /// <summary>
        /// Note, ResultNote, ReportNote and Detail are four independent free-text fields. The code
        /// that fills and prints the report decides which one appears where.
        /// </summary>
        public string Note
        {
            get
            {
                return this.m_Note;
            }
            set
            {
                this.m_Note = value;
            }
        }

        /// <summary>
        /// 積算エネルギー
        /// </summary>
        private string m_Accumulatedenergy;
        /// <summary>
        /// Energy total as text that is already formatted. Any rounding or conversion from a
        /// numeric value is done before the value is stored.
        /// </summary>
        public string Accumulatedenergy
        {
            get
            {
                return this.m_Accumulatedenergy;
            }
            set
            {
                this.m_Accumulatedenergy = value;
            }
        }
        
        /// <summary>
        /// 有効期間終点
        /// </summary>
        private string m_ValidPeriod;
        /// <summary>
        /// Kept as a string, so the caller fixes the format, whether it is a time or a duration.
        /// </summary>
        public string ValidPeriod
        {
            get
            {
                return this.m_ValidPeriod;
            }
            set
            {
                this.m_ValidPeriod = value;
            }
        }

        /// <summary>
        /// 平均電力
        /// </summary>
        private string m_AveragePower;
        /// <summary>
        /// Average power as text. The caller chooses the conversion from a double and the number of
        /// digits.
        /// </summary>
        public string AveragePower
        {
            get
            {
                return this.m_AveragePower;
            }
            set
            {
                this.m_AveragePower = value;
            }
        }

        /// <summary>
        /// 計測時間
        /// </summary>
        private string m_StopFactorValue;
        public string StopFactorValue
        {
            get
            {
                return this.m_StopFactorValue;
            }
            set
            {
                this.m_StopFactorValue = value;
            }
        }

        /// <summary>
        /// 計測間隔
        /// </summary>
        private string m_SamplingRate;
        public string SamplingRate
        {
            get
            {
                return this.m_SamplingRate;
            }
            set
            {
                this.m_SamplingRate = value;
            }
        }

        /// <summary>
        /// 電力量変動幅
        /// </summary>
        private string m_Powervariation;
        /// <summary>
        /// Stored as text alongside AveragePower. Neither value is computed from the other here.
        /// </summary>
        public string Powervariation
        {
            get
            {
                return this.m_Powervariation;
            }
            set
            {
                this.m_Powervariation = value;
            }
        }

        /// <summary>
        /// 皮相電力 皮相分電力量
        /// </summary>
        private string m_ApparentPower;
        /// <summary>
        /// ApparentPower and RealPowerFactor are set independently. No power-factor relation
        /// between them is enforced.
        /// </summary>
        public string ApparentPower
        {
            get
            {
                return this.m_ApparentPower;
            }
            set
            {
                this.m_ApparentPower = value;
            }
        }

        /// <summary>
        /// 力率
        /// </summary>
        private string m_RealPowerFactor;
        public string RealPowerFactor
        {
            get
            {
                return this.m_RealPowerFactor;
            }
            set
            {
                this.m_RealPowerFactor = value;
            }
        }

        /// <summary>
        /// クレストファクタ　 電流波高率
        /// </summary>
        private string m_CrestFactorI;
        public string CrestFactorI
        {
            get
            {
                return this.m_CrestFactorI;
            }
            set
            {
                this.m_CrestFactorI = value;
            }
        }

        /// <summary>
        /// ユーザ記入欄
        /// </summary>
        private string m_ResultNote;
        public string ResultNote
        {
            get
            {
                return this.m_ResultNote;
            }
            set
            {
                this.m_ResultNote = value;
            }
        }

        /// <summary>
        /// 算出結果
        /// </summary>
        private string m_STATUS;
        /// <summary>
        /// The result text and STATUS_DetailInfo, its supporting remark, are set separately.
        /// Clearing one does not clear the other.
        /// </summary>
        public string STATUS
        {
            get
            {
                return this.m_STATUS;
            }
            set
            {
                this.m_STATUS = value;
            }
        }

        /// <summary>
        /// 備考
        /// </summary>
        private string m_STATUS_DetailInfo;
        public string STATUS_DetailInfo
        {
            get
            {
                return this.m_STATUS_DetailInfo;
            }
            set
            {
                this.m_STATUS_DetailInfo = value;
            }
        }

        /// <summary>
        /// 不確かさU
        /// </summary>
        private string m_UNCERTAINTY_UTOTAL;
        /// <summary>
        /// UNCERTAINTY_UTOTAL and Ux share the same description but are distinct fields. Setting
        /// one does not update the other.
        /// </summary>
        public string UNCERTAINTY_UTOTAL
        {
            get
            {
                return this.m_UNCERTAINTY_UTOTAL;
            }
            set
            {
                this.m_UNCERTAINTY_UTOTAL = value;
            }
        }

        /// <summary>
        /// 不確かさUE
        /// </summary>
        private string m_UNCERTAINTY_UE;
        public string UNCERTAINTY_UE
        {
            get
            {
                return this.m_UNCERTAINTY_UE;
            }
            set
            {
                this.m_UNCERTAINTY_UE = value;
            }
        }

        /// <summary>
        /// 計測誤差
        /// </summary>
        private string m_Uw;
        /// <summary>
        /// Uw, Us and Ut are kept separately, and Us and Ut even carry identical descriptions.
        /// Nothing here combines them into UNCERTAINTY_UE or UNCERTAINTY_UTOTAL, so any combined
        /// value must be stored already computed.
        /// </summary>
        public string Uw
        {
            get
            {
                return this.m_Uw;
            }
            set
            {
                this.m_Uw = value;
            }
        }

        /// <summary>
        /// 試験機器固有の変動
        /// </summary>
        private string m_Us;
        public string Us
        {
            get
            {
                return this.m_Us;
            }
            set
            {
                this.m_Us = value;
            }
        }

        /// <summary>
        /// 試験機器固有の変動
        /// </summary>
        private string m_Ut;
        public string Ut
        {
            get
            {
                return this.m_Ut;
            }
            set
            {
                this.m_Ut = value;
            }
        }

        /// <summary>
        /// 不確かさU
        /// </summary>
        private string m_Ux;
        public string Ux
        {
            get
            {
                return this.m_Ux;
            }
            set
            {
                this.m_Ux = value;
            }
        }

        /// <summary>
        /// 報告書番号
        /// </summary>
        private string m_ReportNo;
        /// <summary>
        /// Kept as a string so that leading zeros or prefixes survive. No uniqueness or format is
        /// enforced.
        /// </summary>
        public string ReportNo
        {
            get
            {
                return this.m_ReportNo;
            }
            set
            {
                this.m_ReportNo = value;
            }
        }

        /// <summary>
        /// 試験実施日
        /// </summary>
        private string m_Dateoftest;
        /// <summary>
        /// A string rather than a DateTime. Whoever fills it fixes the date format, and the value
        /// cannot be sorted or compared as a date without parsing.
        /// </summary>
        public string Dateoftest
        {
            get
            {
                return this.m_Dateoftest;
            }
            set
            {
                this.m_Dateoftest = value;
            }
        }

        /// <summary>
        /// 試験機関名称
        /// </summary>
        private string m_LaboratoryName;
        /// <summary>
        /// LaboratoryName, LaboratoryAddress and TestOfficer are plain text copied onto the report
        /// as set. None of them is looked up or checked here.
        /// </summary>
        public string LaboratoryName
        {
            get
            {
                return this.m_LaboratoryName;
            }
            set
            {
                this.m_LaboratoryName = value;
            }
        }

        /// <summary>
        /// 試験機関所在地
        /// </summary>
        private string m_LaboratoryAddress;
        public string LaboratoryAddress
        {
            get
            {
                return this.m_LaboratoryAddress;
            }
            set
            {
                this.m_LaboratoryAddress = value;
            }
        }

        /// <summary>
        /// 試験実施者
        /// </summary>
        private string m_TestOfficer;
        public string TestOfficer
        {
            get
            {
                return this.m_TestOfficer;
            }
            set
            {
                this.m_TestOfficer = value;
            }
        }

        /// <summary>
        /// 結果備考
        /// </summary>
        private string m_ReportNote;
        /// <summary>
        /// This is the last field of the report. Like the others, it is null until assigned.
        /// </summary>
        public string ReportNote
        {
            get
            {
                return this.m_ReportNote;
            }
            set
            {
                this.m_ReportNote = value;
            }
        }

    }

}
