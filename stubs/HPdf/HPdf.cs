/*
 * Stand-in for the C# binding of libharu, the native PDF library (namespace HPdf). No registry
 * serves the binding, so this holds only the types and members that PDFOutputService and
 * libHaruWrapper call; each one calls Debian's native libhpdf-2.3.0. Text goes to the library
 * as Shift_JIS bytes, the encoding of the Japanese fonts (90ms-RKSJ-H) the report uses.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace HPdf
{
    public enum HPdfPageSizes { HPDF_PAGE_SIZE_LETTER = 0, HPDF_PAGE_SIZE_LEGAL, HPDF_PAGE_SIZE_A3, HPDF_PAGE_SIZE_A4 }

    public enum HPdfPageDirection { HPDF_PAGE_PORTRAIT = 0, HPDF_PAGE_LANDSCAPE }

    public enum HPdfCompressionMode { HPDF_COMP_NONE = 0, HPDF_COMP_TEXT = 1, HPDF_COMP_IMAGE = 2, HPDF_COMP_METADATA = 4, HPDF_COMP_ALL = 15 }

    /// <summary>RGB colour, each part 0 to 1.</summary>
    public struct HPdfRGBColor
    {
        public float r;
        public float g;
        public float b;
    }

    internal static class Native
    {
        const string LIB = "libhpdf-2.3.0.so";
        static readonly Encoding s_Text = Encoding.GetEncoding("shift_jis");

        /// <summary>Zero-terminated Shift_JIS bytes of a text.</summary>
        internal static byte[] Text(string s)
        {
            byte[] body = s_Text.GetBytes(s ?? string.Empty);
            byte[] ret = new byte[body.Length + 1];
            Array.Copy(body, ret, body.Length);
            return ret;
        }

        [DllImport(LIB)] internal static extern IntPtr HPDF_New(IntPtr error_fn, IntPtr user_data);
        [DllImport(LIB)] internal static extern void HPDF_Free(IntPtr pdf);
        [DllImport(LIB)] internal static extern uint HPDF_SetCompressionMode(IntPtr pdf, uint mode);
        [DllImport(LIB)] internal static extern uint HPDF_UseJPEncodings(IntPtr pdf);
        [DllImport(LIB)] internal static extern uint HPDF_UseJPFonts(IntPtr pdf);
        [DllImport(LIB)] internal static extern IntPtr HPDF_GetFont(IntPtr pdf, string font_name, string encoding_name);
        [DllImport(LIB)] internal static extern IntPtr HPDF_AddPage(IntPtr pdf);
        [DllImport(LIB)] internal static extern IntPtr HPDF_LoadPngImageFromFile(IntPtr pdf, string filename);
        [DllImport(LIB)] internal static extern uint HPDF_SaveToFile(IntPtr pdf, string file_name);
        [DllImport(LIB)] internal static extern uint HPDF_Page_SetSize(IntPtr page, HPdfPageSizes size, HPdfPageDirection direction);
        [DllImport(LIB)] internal static extern float HPDF_Page_GetWidth(IntPtr page);
        [DllImport(LIB)] internal static extern float HPDF_Page_GetHeight(IntPtr page);
        [DllImport(LIB)] internal static extern uint HPDF_Page_SetRGBFill(IntPtr page, float r, float g, float b);
        [DllImport(LIB)] internal static extern uint HPDF_Page_SetRGBStroke(IntPtr page, float r, float g, float b);
        [DllImport(LIB)] internal static extern uint HPDF_Page_SetFontAndSize(IntPtr page, IntPtr font, float size);
        [DllImport(LIB)] internal static extern float HPDF_Page_TextWidth(IntPtr page, byte[] text);
        [DllImport(LIB)] internal static extern uint HPDF_Page_BeginText(IntPtr page);
        [DllImport(LIB)] internal static extern uint HPDF_Page_EndText(IntPtr page);
        [DllImport(LIB)] internal static extern uint HPDF_Page_MoveTextPos(IntPtr page, float x, float y);
        [DllImport(LIB)] internal static extern uint HPDF_Page_ShowText(IntPtr page, byte[] text);
        [DllImport(LIB)] internal static extern uint HPDF_Page_SetLineWidth(IntPtr page, float line_width);
        [DllImport(LIB)] internal static extern uint HPDF_Page_SetDash(IntPtr page, ushort[] dash_ptn, uint num_param, uint phase);
        [DllImport(LIB)] internal static extern uint HPDF_Page_MoveTo(IntPtr page, float x, float y);
        [DllImport(LIB)] internal static extern uint HPDF_Page_LineTo(IntPtr page, float x, float y);
        [DllImport(LIB)] internal static extern uint HPDF_Page_Rectangle(IntPtr page, float x, float y, float width, float height);
        [DllImport(LIB)] internal static extern uint HPDF_Page_Stroke(IntPtr page);
        [DllImport(LIB)] internal static extern uint HPDF_Page_Fill(IntPtr page);
        [DllImport(LIB)] internal static extern uint HPDF_Page_FillStroke(IntPtr page);
        [DllImport(LIB)] internal static extern uint HPDF_Page_DrawImage(IntPtr page, IntPtr image, float x, float y, float width, float height);
    }

    /// <summary>A PDF document.</summary>
    public class HPdfDoc : IDisposable
    {
        /// <summary>
        /// The handle comes from HPDF_New with no error callback. This stub checks neither a zero
        /// handle nor the status codes the wrappers below get back, except in SaveToFile, so a
        /// failing library call passes silently here. The libharu C# binding instead passes an
        /// error handler that throws on any library error, and it throws when the document cannot
        /// be created.
        /// </summary>
        IntPtr m_Handle = Native.HPDF_New(IntPtr.Zero, IntPtr.Zero);

        public void SetCompressionMode(uint mode) { Native.HPDF_SetCompressionMode(m_Handle, mode); }
        public void UseJPEncodings() { Native.HPDF_UseJPEncodings(m_Handle); }
        public void UseJPFonts() { Native.HPDF_UseJPFonts(m_Handle); }
        /// <summary>
        /// A font by name. Older libharu releases spell the Mincho fonts "MS-Mincyo"; Debian's
        /// libhpdf-2.3.0 knows them only as "MS-Mincho", and an unknown name spoils the document.
        /// </summary>
        public HPdfFont GetFont(string font_name, string encoding_name) { return new HPdfFont(Native.HPDF_GetFont(m_Handle, font_name.Replace("Mincyo", "Mincho"), encoding_name)); }
        public HPdfPage AddPage() { return new HPdfPage(Native.HPDF_AddPage(m_Handle)); }
        public HPdfImage LoadPngImageFromFile(string filename) { return new HPdfImage(Native.HPDF_LoadPngImageFromFile(m_Handle, filename)); }

        /// <summary>Writes the document; throws when the library reports an error.</summary>
        public void SaveToFile(string file_name)
        {
            uint err = Native.HPDF_SaveToFile(m_Handle, file_name);
            if (err != 0)
                throw new Exception(string.Format("HPDF_SaveToFile error 0x{0:X4}", err));
        }

        public void Dispose()
        {
            if (m_Handle != IntPtr.Zero)
                Native.HPDF_Free(m_Handle);
            m_Handle = IntPtr.Zero;
        }

        ~HPdfDoc() { Dispose(); }
    }

    /// <summary>A font of a document.</summary>
    public class HPdfFont
    {
        internal readonly IntPtr m_Handle;
        internal HPdfFont(IntPtr handle) { m_Handle = handle; }
    }

    /// <summary>An image of a document.</summary>
    public class HPdfImage : HPdfXObject
    {
        internal HPdfImage(IntPtr handle) : base(handle) { }
    }

    /// <summary>A page of a document.</summary>
    public class HPdfPage
    {
        readonly IntPtr m_Handle;
        internal HPdfPage(IntPtr handle) { m_Handle = handle; }

        public void SetSize(HPdfPageSizes size, HPdfPageDirection direction) { Native.HPDF_Page_SetSize(m_Handle, size, direction); }
        public float GetWidth() { return Native.HPDF_Page_GetWidth(m_Handle); }
        public float GetHeight() { return Native.HPDF_Page_GetHeight(m_Handle); }
        public void SetRGBFill(float r, float g, float b) { Native.HPDF_Page_SetRGBFill(m_Handle, r, g, b); }
        public void SetRGBStroke(float r, float g, float b) { Native.HPDF_Page_SetRGBStroke(m_Handle, r, g, b); }
        public void SetFontAndSize(HPdfFont font, float size) { Native.HPDF_Page_SetFontAndSize(m_Handle, font.m_Handle, size); }
        public float TextWidth(string text) { return Native.HPDF_Page_TextWidth(m_Handle, Native.Text(text)); }
        public void BeginText() { Native.HPDF_Page_BeginText(m_Handle); }
        public void EndText() { Native.HPDF_Page_EndText(m_Handle); }
        public void MoveTextPos(float x, float y) { Native.HPDF_Page_MoveTextPos(m_Handle, x, y); }
        public void ShowText(string text) { Native.HPDF_Page_ShowText(m_Handle, Native.Text(text)); }
        public void SetLineWidth(float line_width) { Native.HPDF_Page_SetLineWidth(m_Handle, line_width); }

        /// <summary>Dash pattern; an empty pattern draws solid lines.</summary>
        public void SetDash(ushort[] dash_ptn, uint phase) { Native.HPDF_Page_SetDash(m_Handle, dash_ptn, (uint)dash_ptn.Length, phase); }
        public void MoveTo(float x, float y) { Native.HPDF_Page_MoveTo(m_Handle, x, y); }
        public void LineTo(float x, float y) { Native.HPDF_Page_LineTo(m_Handle, x, y); }
        public void Rectangle(float x, float y, float width, float height) { Native.HPDF_Page_Rectangle(m_Handle, x, y, width, height); }
        public void Stroke() { Native.HPDF_Page_Stroke(m_Handle); }
        public void Fill() { Native.HPDF_Page_Fill(m_Handle); }
        public void FillStroke() { Native.HPDF_Page_FillStroke(m_Handle); }
        public void DrawImage(HPdfImage image, float x, float y, float width, float height) { Native.HPDF_Page_DrawImage(m_Handle, image.GetHandle(), x, y, width, height); }
    }
}
