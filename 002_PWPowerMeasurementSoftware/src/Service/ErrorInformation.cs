using System.Windows.Forms;

namespace PW_PowerMeasurementSoftware.Service
{
    public class ErrorInformation
    {
        private string m_ErrCode;
        private string m_ErrMessage;
        private string m_ErrFactor;
        private uint m_MeasurementErrorStatus;
        private string m_Title;

        public ErrorInformation()
        {
            m_ErrCode = string.Empty;
            m_ErrMessage = string.Empty;
            m_ErrFactor = string.Empty;
            m_Title = string.Empty;
        }

        public ErrorInformation(string _ErrCode, string _ErrMessage, string _ErrFactor, string _Title)
        {
            m_ErrCode = _ErrCode;
            m_ErrMessage = _ErrMessage;
            m_ErrFactor = _ErrFactor;
            m_Title = _Title;
        }

        public string ErrCode
        {
            get { return m_ErrCode; }
            set { m_ErrCode = value; }
        }

        public string ErrMessage
        {
            get { return m_ErrMessage; }
            set { m_ErrMessage = value; }
        }

        public string ErrFactor
        {
            get { return m_ErrFactor; }
            set { m_ErrFactor = value; }
        }

        public uint MeasurementErrorStatus
        {
            get { return m_MeasurementErrorStatus; }
            set { m_MeasurementErrorStatus = value; }
        }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }


        public void ShowErrorMessage1()
        {
            MessageBox.Show(string.Format("{0}", m_ErrMessage), m_Title);
        }
        public void ShowErrorMessage2()
        {
            MessageBox.Show(string.Format("{0}\n{1}", m_ErrMessage, m_ErrFactor), m_Title);
        }
        public void ShowErrorMessage3()
        {
            MessageBox.Show(string.Format("{0}:{1}\n{2}", m_ErrCode, m_ErrMessage, m_ErrFactor), m_Title);
        }
    }
}
