using System;

namespace EvnoVia
{
    /// <summary>
    /// Reader of one saved PW6001 settings file. The file opens with a 64-byte header that holds
    /// the model name, the firmware version and the serial number as NUL-padded text, in that
    /// order; they are read into the PW6001_ properties.
    /// </summary>
    public class CSettingBinaryFileData_PW6001 : CSettingBinaryFileData
    {
        private const int HEADER_SIZE = 64;

        /// <summary>
        /// Copies the caller's bytes, then reads the header. A failure is only logged and leaves
        /// ReadFileSuccess false, as with the base reader.
        /// </summary>
        public CSettingBinaryFileData_PW6001(Byte[] _binaryDataByteArray) : base()
        {
            m_binaryData_byteArray = new Byte[_binaryDataByteArray.Length];
            Array.Copy(_binaryDataByteArray, this.m_binaryData_byteArray, _binaryDataByteArray.Length);
            try
            {
                InitializeBinaryFileData();
                m_bReadFileSuccess = true;
            }
            catch (Exception exception)
            {
                Console.WriteLine("CSettingBinaryFileData_PW6001.CSettingBinaryFileData_PW6001():" + exception.Message);
            }
        }

        /// <summary>
        /// Copy constructor: reads its own copy of the source's bytes.
        /// </summary>
        public CSettingBinaryFileData_PW6001(CSettingBinaryFileData_PW6001 souceData)
            : this(souceData.m_binaryData_byteArray)
        {
        }

        protected override void InitializeBinaryFileData()
        {
            string[] header = CCommTarget.GetEncodeForFileOutput().GetString(m_binaryData_byteArray, 0, HEADER_SIZE)
                                .Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            PW6001_Modelname = header[0];
            PW6001_FarmVersion = header[1];
            PW6001_SerialNo = header[2];
        }
    }
}
