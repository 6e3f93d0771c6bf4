/*
 * Drawing helpers of the PDF report on top of the libharu binding: paper size, a text at a
 * position, lines and rectangles, and images.
 */
using System;
using HPdf;
using PW_PowerMeasurementSoftware.Entity.Enum;

namespace PW_PowerMeasurementSoftware.Interop
{
    public static class libHaruWrapper
    {
        /// <summary>
        /// Sets the paper size and direction of a page.
        /// </summary>
        public static void lHWrapSetPaper(HPdfPage page, HPdfPageSizes size, HPdfPageDirection direction)
        {
            page.SetSize(size, direction);
        }

        /// <summary>
        /// Draws a text with its baseline starting at (x, y), in the current fill colour.
        /// </summary>
        public static void lHWrapDrawText(HPdfPage page, HPdfFont font, float fontSize, float x, float y, string str)
        {
            page.SetFontAndSize(font, fontSize);
            page.BeginText();
            page.MoveTextPos(x, y);
            page.ShowText(str);
            page.EndText();
        }

        /// <summary>
        /// Draws a thin black line or rectangle outline.
        /// </summary>
        public static void lHWrapDrawRectLine(HPdfPage page, EmPDF.RECTLINE_TYPE type, float x1, float y1, float x2, float y2)
        {
            lHWrapDrawRectLine(page, type, 1.0f, x1, y1, x2, y2);
        }

        /// <summary>
        /// Draws a black line or rectangle outline of the given width.
        /// </summary>
        public static void lHWrapDrawRectLine(HPdfPage page, EmPDF.RECTLINE_TYPE type, float width, float x1, float y1, float x2, float y2)
        {
            HPdfRGBColor black = new HPdfRGBColor();
            lHWrapDrawRectLine(page, type, width, x1, y1, x2, y2, EmPDF.LINE_TYPE.linetype_Solid, black, EmPDF.STROKEFILL_TYPE.strokefilltype_Stroke, black);
        }

        /// <summary>
        /// Draws a line from (x1, y1) to (x2, y2), or a rectangle with these corners that is
        /// outlined in strokeColor and, with strokefilltype_Fill, filled with fillColor.
        /// </summary>
        public static void lHWrapDrawRectLine(HPdfPage page, EmPDF.RECTLINE_TYPE type, float width, float x1, float y1, float x2, float y2,
            EmPDF.LINE_TYPE lineType, HPdfRGBColor strokeColor, EmPDF.STROKEFILL_TYPE strokeFill, HPdfRGBColor fillColor)
        {
            page.SetLineWidth(width);
            page.SetDash(new ushort[0], 0);
            page.SetRGBStroke(strokeColor.r, strokeColor.g, strokeColor.b);
            if (type == EmPDF.RECTLINE_TYPE.rectlinetype_line)
            {
                page.MoveTo(x1, y1);
                page.LineTo(x2, y2);
                page.Stroke();
                return;
            }
            // The colour is set before the path begins: libharu refuses it inside a path.
            page.SetRGBFill(fillColor.r, fillColor.g, fillColor.b);
            page.Rectangle(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
            if (strokeFill == EmPDF.STROKEFILL_TYPE.strokefilltype_Fill)
            {
                page.FillStroke();
            }
            else
            {
                page.Stroke();
            }
        }

        /// <summary>
        /// Draws an image into the box at (x, y) of the given size; with frame, outlines the box.
        /// </summary>
        public static void lHWrapDrawImage(HPdfPage page, float x, float y, float width, float height, HPdfImage image, bool frame)
        {
            page.DrawImage(image, x, y, width, height);
            if (frame)
            {
                lHWrapDrawRectLine(page, EmPDF.RECTLINE_TYPE.rectlinetype_rect, x, y, x + width, y + height);
            }
        }
    }
}
