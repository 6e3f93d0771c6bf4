/*
 * Shows fixed text as a row of Labels, one per initial string, all styled from one STYLE value. By
 * default that style gives bottom-centred text, auto-size, and anchoring to bottom, left and
 * right. The base constructor first makes a single unstyled Label, and SetLabel replaces it only
 * when at least one initial string is given.
 */
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingLabelItem : CSettingItem
    {
        public struct STYLE
        {
            internal System.Drawing.ContentAlignment m_TextAlign;
            internal bool m_AutoSize;
            internal AnchorStyles m_AnchorStyles;

            /// <summary>
            /// These defaults apply only when this constructor is called; default(STYLE) and new
            /// STYLE() leave every field zero.
            /// </summary>
            public STYLE(
                System.Drawing.ContentAlignment text_align = System.Drawing.ContentAlignment.BottomCenter,
                bool auto_size = true,
                AnchorStyles anchor_stypes = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            )
            {
                m_TextAlign = text_align;
                m_AutoSize = auto_size;
                m_AnchorStyles = anchor_stypes;
            }
        }

        private STYLE m_Style;

        public CSettingLabelItem(
                        string disp_label,
                        string[] initial_values = null,
                        STYLE? style = null,
                        ATTRIUTE attr = ATTRIUTE.NONE
            )
                        : base(disp_label, null, null, null, null, attr)
        {

            int num = 0;
            if (initial_values != null)
            {
                num = initial_values.GetLength(0);
            }

            // The style must be stored before SetLabel, which reads it for every label; a null
            // style gives the same values as the STYLE defaults.
            if (style != null)
            {
                m_Style = (STYLE)style;
            }
            else
            {
                m_Style = new STYLE(
                                System.Drawing.ContentAlignment.BottomCenter,
                                true,
                                AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
                );
            }
            SetLabel(num, initial_values);
        }

        private void SetLabel(int create_num, string[] initial_values = null)
        {
            if (create_num > 0)
            {
                this.CreateControlArray(create_num);

                for (int i = 0; i < create_num; i++)
                {
                    m_Controls[i] = new Label();
                    Label lbl = (Label)m_Controls[i];
                    // The label count equals the array length, so each index is in range.
                    lbl.Text = initial_values[i];
                    lbl.TextAlign = m_Style.m_TextAlign;
                    lbl.AutoSize = m_Style.m_AutoSize;
                    lbl.Anchor = m_Style.m_AnchorStyles;
                }
            }
        }
    }
}
