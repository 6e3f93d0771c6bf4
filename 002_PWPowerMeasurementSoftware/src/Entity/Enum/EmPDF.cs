/*
 * Enumerations for the report's drawing calls (libHaruWrapper): what to draw, the line style,
 * and whether a rectangle is only outlined or also filled.
 */
using System;

namespace PW_PowerMeasurementSoftware.Entity.Enum
{
    public class EmPDF
    {
        /// <summary>A straight line between two points, or a rectangle with them as corners.</summary>
        public enum RECTLINE_TYPE
        {
            rectlinetype_line = 0,
            rectlinetype_rect = 1,
        }

        public enum LINE_TYPE
        {
            linetype_Solid = 0,
        }

        public enum STROKEFILL_TYPE
        {
            strokefilltype_Stroke = 0,
            strokefilltype_Fill = 1,
        }
    }
}
