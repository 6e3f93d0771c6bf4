/*
 * Stores measurement conditions and report comment text as XML in a file named
 * ExaminationCondition.config inside a given folder. ExaminationConditionSetting holds one
 * Condition and four report-comment objects, and XmlSerializer writes their public fields as
 * nested elements. SaveFile writes the whole object, LoadFile builds a new one from the file, and
 * DeleteFile removes the file and returns a status code instead of throwing.
 */
using System;
using System.IO;
using System.Xml.Serialization;


namespace PW_PowerMeasurementSoftware.Entity.Serialize
{
    #region showmessage 測定条件設定シリアライズ

    [Serializable]
    public class ExaminationConditionSetting
    {
        #region ファイルを保存、読込、削除

        public void SaveFile(string fullpath)
        {
            // fullpath is the folder, not the file; FileMode.Create empties an existing file
            // first, so no leftover XML from a longer earlier save stays at the end.
            using (FileStream fs = new FileStream(System.IO.Path.Combine(fullpath, "ExaminationCondition.config"), FileMode.Create))
            {
                var sirializer = new XmlSerializer(typeof(ExaminationConditionSetting));
                sirializer.Serialize(fs, this);
            }
        }

        public static ExaminationConditionSetting LoadFile(string fullpath)
        {
            // FileMode.Open throws if the file is missing, and that exception, like a
            // deserialization error, reaches the caller; nothing here catches it.
            using (FileStream fs = new FileStream(System.IO.Path.Combine(fullpath, "ExaminationCondition.config"), FileMode.Open))
            {
                var sirializer = new XmlSerializer(typeof(ExaminationConditionSetting));
                return (ExaminationConditionSetting)sirializer.Deserialize(fs);                
            }
        }

        /// <summary>
        /// Returns 0 on success, -2 when access is denied and -1 for any other failure; File.Delete
        /// does not throw for a missing file, so that case also returns 0.
        /// </summary>
        public static int DeleteFile(string fullpath)
        {
            try
            {
                //設定ファイルを削除する
                System.IO.File.Delete(System.IO.Path.Combine(fullpath, "ExaminationCondition.config"));
            }
            catch (System.UnauthorizedAccessException)
            {
                // This catch must stay above the general one; C# rejects a specific catch placed
                // after a catch of Exception.
                return -2;
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }
        #endregion
       
        #region 測定条件
        /// <summary>
        /// XmlSerializer creates the object with its parameterless constructor before reading
        /// elements, so a section missing from the file keeps this empty default instead of being
        /// null.
        /// </summary>
        public Condition Cond = new Condition();
        #endregion

        #region 新規レポートコメント

        /// <summary>
        /// Each section becomes its own XML element named after its field, so renaming a field
        /// stops older files from filling it on load.
        /// </summary>
        public ReportCommentEquipment           rptEquip = new ReportCommentEquipment();
        public ReportCommentCondition           rptCond = new ReportCommentCondition();
        public ReportCommentMeasuredData        rptMeasData = new ReportCommentMeasuredData();
        public ReportCommentTestandLaboratorydetails   rptTestandLabDateil = new ReportCommentTestandLaboratorydetails();

        #endregion
    }
    #endregion

    #region 測定条件
    public class Condition
    {
        /// <summary>
        /// Int fields absent from the file load as 0; null strings are left out when saving and
        /// come back as null.
        /// </summary>
        public int MEASURE_END_PATTERN_TYPE;          //測定終了条件

        //選択されたサンプリング数メソッド
        public bool SamplingMethod1_LR_Enabled;         //サンプリング数メソッド１
        public bool SamplingMethod2_CA_Enabled;         //サンプリング数メソッド２
        public bool SamplingMethod3_SP1_Enabled;        //サンプリング数メソッド３
        public bool AverageReading4_SP2_Enabled;        //サンプリング数メソッド４
        public bool AverageReading5_SAE_Enabled;        //サンプリング数メソッド５
        //地域　others
        public int  Index_REGION;                       //選択した地域
        //地域　
        public string REGION;                           //地域         
        public int  VOLT;                               //電源電圧 
        public int  FREQ;                               //周波数　 
        //地域   others
        public int  VOLT_OTHER;                         //電源電圧 
        public int  FREQ_OTHER;                         //周波数　
        public int MEASURE_MAXTIME;                     //測定経過
        public int CYCLETIME;                           //測定回数
        public string strOutPutFolder;                  //出力先フォルダ

    }
    #endregion

    #region 新規レポートコメント

    public class ReportCommentEquipment
    {
        //機器
        public string EquipmentImageFileName; //機器画像
        public string Brand;                  //ブランド
        public string Model;                  //モデル
        public string Type;                   //タイプ
        public string Serial;                 //S/N
        public string Description;            //説明
        public string Detail;                 //詳細
        public string Mode;                   //モード
        public string Category;               //カテゴリ

    }

    public class ReportCommentCondition
    {

        //条件
        public string ApplianceImageFileName;       //被試験機器画像
        public string Temperature;                   //温度(°C)
        public string UTHD;                          //U(%)THD 
        public string Note;                          //備考 
    }

    public class ReportCommentMeasuredData
    {
        //測定結果
        public string ResultNote;    //メモ
        //測定データ
        public string Uw;
        public string Us;
        public string Ut;
        public string Ux;
    }

    public class ReportCommentTestandLaboratorydetails
    {
        //試験ラボ情報
        public string ReportNo;         //レポート番号
        public string LaboratoryName;   //ラボ名称
        public string LaboratoryAddress;//ラボ住所
        public string TestOfficer;      //試験担当者
    }
    #endregion
}
