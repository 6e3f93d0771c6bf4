/*
 * Extends ContextMenuStrip so a menu can carry the setting value, the communication target and the
 * button it was opened for. The base class only stores these. SetValue(string) and
 * SetClickedEventHandar are hooks for derived menus and here only write to the console.
 * CopyPropaties moves the stored value and button to another menu and then calls the hook so that
 * menu can attach its handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvnoVia;


namespace EvnoVia
{
    /// <summary>
    /// コンテキストメニューストリップに呼び出し元情報を保持させる
    /// </summary>
    [DesignerCategory("Code")]
    public class ContextMenuStripAddInfo: ContextMenuStrip
    {
        /// <summary>
        /// 選択したアイテムの保持。保持するだけ。
        /// </summary>
        protected CSettingValue m_SelectedValue;

        /// <summary>
        /// 通信対象
        /// </summary>
        internal CCommTarget m_CommTarget;

        /// <summary>
        /// 操作したボタンの保持。保持するだけ。
        /// </summary>
        protected Button m_Parent;

        public CSettingValue SelectedValue
        {
            get
            {
                return m_SelectedValue;
            }
        }
        /// <summary>
        /// コンテキストメニューストリップで使う値のコピー
        /// </summary>
        /// <param name="src"></param>
        public void CopyPropaties(ContextMenuStripAddInfo src)
        {
            // m_CommTarget is not copied; the target given to this menu's constructor stays. The
            // hook is called after m_Parent is set, so an override can use the button.
            m_SelectedValue = src.SelectedValue;
            m_Parent = src.m_Parent;
            SetClickedEventHandar(m_Parent);
        }

        public ContextMenuStripAddInfo(CCommTarget target = null)
        {
            m_CommTarget = target;
        }

        /// <summary>
        /// 戻り値はない
        /// </summary>
        /// <param name="setting_string"></param>
        public virtual void SetValue(String setting_string)
        {
            Console.WriteLine("ContextMenuStripAddInfo.SetValue() called");
        }

        // セッター
        public virtual void SetValue(CSettingValue setting_value)
        {
            // SelectedValue reads this field, so an override that replaces this setter has to
            // store the value itself for the getter to see it.
            m_SelectedValue = setting_value;
        }

        public virtual void SetClickedEventHandar(Button parent_button)
        {
            Console.WriteLine("ContextMenuStripAddInfo.SetClickedEventHandar() called");
        }
    }// class ContextMenuStripAddInfo
}// namespace EvnoVia
