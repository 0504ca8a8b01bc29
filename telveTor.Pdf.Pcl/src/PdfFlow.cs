using System;
using Mivoza.Pdf;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Graphics.Text;

namespace telveTor.Pdf.Pcl
{
    /// <summary>
    /// How to draw PdfFlowable
    /// </summary>
    [Flags]
    public enum PdfFlowableDrawOption : byte
    {
        /// <summary>
        /// Draw Flowable
        /// </summary>
        Draw = 0x1,

        /// <summary>
        /// Measure flowable
        /// </summary>
        Measure = 0x2,

        /// <summary>
        /// Skip control newpage when try to draw flowable
        /// </summary>
        SkipPageControl = 0x4
    }

    /// <summary>
    /// Contains Border Types 
    /// </summary>
    [Flags]
    public enum PdfBorderType : byte
    {
        /// <summary>
        /// None of border
        /// </summary>
        None = 0,

        /// <summary>
        /// Vertical borders for exterior
        /// </summary>
        ExteriorVertical = 0x1,

        /// <summary>
        /// Horizontal Borders for exterior
        /// </summary>
        ExteriorHorizontal = 0x2,

        /// <summary>
        /// All Exterior (exterior verticals + exterior horizontals)
        /// </summary>
        AllExterior = 0x3,

        /// <summary>
        /// Vertical borders
        /// </summary>
        Vertical = 0x4,

        /// <summary>
        /// Horizontal borders
        /// </summary>
        Horizontal = 0x8,

        /// <summary>
        /// Draw all borders.
        /// </summary>
        All = 0xF,

        /// <summary>
        /// Exterior only, under the names the reports use for it.
        /// </summary>
        Outline = AllExterior,
        Around = AllExterior,
        Square = AllExterior,

        /// <summary>
        /// Lines above and below the table, under the names the reports use for them.
        /// </summary>
        Top = ExteriorHorizontal,
        Bottom = ExteriorHorizontal,

        /// <summary>
        /// A line between rows.
        /// </summary>
        SingleLine = Horizontal,

        /// <summary>
        /// Lines above, between and below the rows.
        /// </summary>
        Rows = ExteriorHorizontal | Horizontal,
        HorizonalLines = ExteriorHorizontal | Horizontal,

        /// <summary>
        /// Inner borders only (between rows and between columns).
        /// </summary>
        Inner = Vertical | Horizontal,
        Internal = Vertical | Horizontal,

        /// <summary>
        /// Exterior and inner borders.
        /// </summary>
        DoubleSiblings = All
    }
}
