/*
 * Adapts the inherited CPw3337 communication class to a two-input model. Both constructors replace
 * the title line used for setting files, SetInputChNum fixes the input count at two, and the
 * wiring list offers four TYPE entries.
 */
using System.Collections;

//*****************************************************************************
//
// ハードウェア向製品 PW3336 (V1.10～)の通信
//  PW3337 (V1.10～)の通信クラスを継承しております。
//
//*****************************************************************************

namespace EvnoVia
{
    [System.Serializable]
    public class CPw3336 : CPw3337
    {
        public CPw3336()
        {
            m_SettingTitle = "// PW3336 SettingFile";
        }
        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above, because C#
        /// prefers the overload that omits no optional parameter.
        /// </summary>
        public CPw3336(CCommTarget original = null)
            : base(original)
        {
            m_SettingTitle = "// PW3336 SettingFile";
        }
        // INPUT0,1(L1,L2)
        /// <summary>
        /// 入力端数(Lxの数)を設定
        /// </summary>
        protected override void SetInputChNum()
        {
            m_InputChNum = 2;
        }

        /// <summary>
        /// 結線設定リスト作成
        /// </summary>
        /// <param name="list_padding">
        /// 設定リスト項目の表示時インデントパディング
        /// </param>
        /// <returns>CSettingValue</returns>
        protected override ArrayList CreateWiringSettingList(string list_padding)
        {
            // Padding is prepended to each label, so a padding of two spaces shows TYPE2 as "
            // 1P3W".
            return new ArrayList
                {
                    new CSettingValue("TYPE1", list_padding+"1P2W*2"),
                    new CSettingValue("TYPE2", list_padding+"1P3W"),
                    new CSettingValue("TYPE3", list_padding+"3P3W"),
                    new CSettingValue("TYPE4", list_padding+"3P3W2M"),
                };
        }
    } // class CPw3336 - END
} // namespace EvnoVia - END
