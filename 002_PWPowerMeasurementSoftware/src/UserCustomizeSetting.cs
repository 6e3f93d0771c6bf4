using System;
using System.IO;
using System.Xml.Serialization;
using PW_PowerMeasurementSoftware.Entity.CONST;

namespace PW_PowerMeasurementSoftware
{
    /// <summary>
    /// 使用者カスタマイズ設定（UserCustom.config）：PDF出力の小数桁数と規格名表示
    /// </summary>
    [Serializable]
    public class UserCustomizeSetting
    {
        #region ファイルを保存、読込

        /// <summary>
        /// フォルダ fullpath（""はカレントフォルダ）の UserCustom.config に保存する
        /// </summary>
        public void SaveFile(string fullpath)
        {
            using (FileStream fs = new FileStream(Path.Combine(fullpath, MeasurementConst.ExaminationCondition.UserCustomSettingFileName), FileMode.Create))
            {
                new XmlSerializer(typeof(UserCustomizeSetting)).Serialize(fs, this);
            }
        }

        /// <summary>
        /// カレントフォルダの UserCustom.config を読み込む
        /// </summary>
        public static UserCustomizeSetting LoadFile()
        {
            using (FileStream fs = new FileStream(MeasurementConst.ExaminationCondition.UserCustomSettingFileName, FileMode.Open))
            {
                return (UserCustomizeSetting)new XmlSerializer(typeof(UserCustomizeSetting)).Deserialize(fs);
            }
        }
        #endregion

        #region PDF出力
        public int PdfDecimalPlacesCf = 2;          // 波高率の小数桁数
        public int PdfDecimalPlacesUthd = 2;        // 電圧THDの小数桁数
        public int PdfDecimalPlacesQ = 3;           // 皮相電力の小数桁数
        public int PdfDecimalPlacesPf = 3;          // 力率の小数桁数
        public bool PdfOutputStandardName = false;  // 表題に規格名(IEC62301)を付ける
        #endregion
    }
}
