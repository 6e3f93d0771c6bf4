/*
 * A TextBox that accepts only digits, filtering both typed characters and pasted text. OnKeyPress
 * lets through digits, backspace, any character listed in AllowKeyChars and, when allowSpace is
 * on, the space character; every other character is marked handled and dropped. WndProc catches
 * the paste message and passes it on only if the clipboard text consists entirely of ASCII digits.
 * The IME is switched off in the constructor, and the ImeMode property is redeclared so that it
 * cannot be switched back on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace PowerMeasurementSoftware
{
    [DesignerCategory("Code")]
    class NumericTextBox : TextBox
    {
        /// <summary>
        /// Windows message number for a paste request. It is sent by Ctrl+V and by the context-menu
        /// Paste command.
        /// </summary>
        const int WM_PASTE = 0x302;

        [System.Security.Permissions.SecurityPermissionAttribute(
            System.Security.Permissions.SecurityAction.Demand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // Only paste messages are inspected; every other message goes straight to the base
            // TextBox.
            if (m.Msg == WM_PASTE)
            {
                // クリップボードのテキストを取得
                System.Windows.Forms.IDataObject iData = Clipboard.GetDataObject();
                // If the clipboard holds no text, the paste is not blocked here and falls through
                // to the base handler.
                if ((iData != null) && iData.GetDataPresent(DataFormats.Text))
                {
                    // The pattern needs at least one character, so empty clipboard text is also
                    // refused. AllowKeyChars and allowSpace are not consulted here, so a paste
                    // containing a space or an allowed extra character is still rejected.
                    string str = (string)iData.GetData(DataFormats.Text);
                    // 「数字」のみかチェック
                    if (System.Text.RegularExpressions.Regex.IsMatch(str, "^[0-9]+$") == false)
                    {
                        // 数字以外の文字が含まれていたら貼り付けない
                        return;
                    }
                }
            }

            // This is reached for non-paste messages and for paste messages that passed the digit
            // check.
            base.WndProc(ref m);
        }

        /// <summary> キー入力制御用リスト </summary>
        private List<char> _allowKeyChars = new List<char>(new char[] { (char)0x08 });    // コントロールキー

        public NumericTextBox()
            : base()
        {
            // Set through base because the redeclared ImeMode setter below discards every value.
            base.ImeMode = ImeMode.Disable;
        }

        private bool allowSpace = false;

        /// <summary>
        /// 入力言語を取得、または設定します。
        /// </summary>
        /// <returns>
        /// <see cref="T:System.Windows.Forms.ImeMode"/> 列挙値のいずれかです。この値を設定しても効果はありません。
        /// 常にImeMode.Disableが返されます。
        /// </returns>
        /// <exception cref="T:System.ComponentModel.InvalidEnumArgumentException">
        /// <see cref="T:System.Windows.Forms.ImeMode"/> に無効な値が指定されたときにスローされます。
        /// </exception>
        public new ImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }
            // The setter is empty on purpose, so assignments through this property are silently
            // ignored.
            set
            {
            }
        }


        /// <summary>
        /// キー入力制御用リスト
        /// </summary>
        public List<char> AllowKeyChars
        {
            get
            {
                return this._allowKeyChars;
            }
            // The list may be replaced or set to null. OnKeyPress checks for null, and it allows
            // backspace by its own test, so backspace keeps working whatever list is assigned.
            set
            {
                this._allowKeyChars = value;
            }
        }

        /// <summary>
        /// キープレス制御
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The base call runs first, so KeyPress subscribers see every character before the
            // filtering below decides on it.
            base.OnKeyPress(e);

            // 数字
            if (Char.IsDigit(e.KeyChar))
            {
                // 入力値とする
                return;
            }

            // 制御コード
            if (e.KeyChar == (char)0x08 || (this._allowKeyChars != null && this._allowKeyChars.Contains(e.KeyChar)))
            {
                // 入力値とする
                return;
            }

            // スペースキー
            if (this.allowSpace && (e.KeyChar == ' '))
            {
                // 入力値とする
                return;
            }
            // Marking the event handled stops the character from being inserted.
            e.Handled = true;
        }
    }
}
