using System;
using System.IO;
using System.Xml.Serialization;
using EvnoVia;


namespace PW_PowerMeasurementSoftware.Entity.Serialize
{
    #region 条件設定ファイル（機器設定＋試験条件＋使用者カスタマイズ設定）シリアライズ

    [Serializable]
    public class TestSetting
    {
        #region ファイルを保存、読込

        public void SaveFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                var sirializer = new XmlSerializer(typeof(TestSetting));
                sirializer.Serialize(fs, this);
            }
        }

        public static TestSetting LoadFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open))
            {
                var sirializer = new XmlSerializer(typeof(TestSetting));
                return (TestSetting)sirializer.Deserialize(fs);
            }
        }
        #endregion

        public CCommTargets                 m_CommSaveTargets = null;                               // 機器設定（なければnull）
        public ExaminationConditionSetting  m_ConditionSetting = new ExaminationConditionSetting();  // 試験条件
        public UserCustomizeSetting         m_UserCustomSetting = new UserCustomizeSetting();        // 使用者カスタマイズ設定
    }
    #endregion
}
