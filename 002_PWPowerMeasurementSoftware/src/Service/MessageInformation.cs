/*
 * Holds a message text, a caption and a button set, and shows them in a message box.
 * ShowErrorMessage2 returns the user's choice so callers can branch on it, while ShowErrorMessage1
 * ignores Buttons.
 */
using System.Windows.Forms;

namespace PW_PowerMeasurementSoftware.Service
{
    public class MessageInformation
    {
        private string m_MessageInfo;
        private string m_Title;
        /// <summary>
        /// Left at its default, MessageBoxButtons.OK, unless the three-argument constructor or the
        /// setter assigns it.
        /// </summary>
        private MessageBoxButtons m_Buttons;

        public MessageInformation()
        {
            m_MessageInfo = string.Empty;
            m_Title = string.Empty;
        }

        public MessageInformation(string _MessageInfo, string _Title)
        {
            m_MessageInfo = _MessageInfo;
            m_Title = _Title;
        }

        public MessageInformation(string _MessageInfo, string _Title, MessageBoxButtons _buttons)
        {
            m_MessageInfo = _MessageInfo;
            m_Title = _Title;
            m_Buttons = _buttons;
        }

        public string MessageInfo
        {
            get { return m_MessageInfo; }
            set { m_MessageInfo = value; }
        }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public MessageBoxButtons Buttons
        {
            get { return m_Buttons; }
            set { m_Buttons = value; }
        }

        public void ShowErrorMessage1()
        {
            // Uses the box's default OK button whatever Buttons holds, and discards the result.
            MessageBox.Show(string.Format("{0}", m_MessageInfo), m_Title);
        }

        public DialogResult ShowErrorMessage2()
        {
            // With the default OK buttons the only possible result is DialogResult.OK.
            return MessageBox.Show(string.Format("{0}", m_MessageInfo), m_Title, m_Buttons);
        }
    }
}
