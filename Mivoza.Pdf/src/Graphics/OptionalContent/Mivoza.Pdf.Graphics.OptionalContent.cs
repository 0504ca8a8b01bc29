using Mivoza.Pdf;

namespace Mivoza.Pdf.Graphics.OptionalContent
{
    /// <summary>
    /// Specifies the state of the optional content group by default.
    /// </summary>
    public enum PdfOptionalContentGroupDefaultState
    {
        /// <summary>
        /// Visible when document is loaded.
        /// </summary>
        On,
        /// <summary>
        /// Hidden when document is loadded.
        /// </summary>
        Off,
        /// <summary>
        /// Visible or hidden based on the document configuration.
        /// </summary>
        None
    }

    /// <summary>
    /// Specifies the visibility of the optional content group when exporting document.
    /// </summary>
    public enum PdfOptionalContentGroupExportState
    {
        /// <summary>
        /// Exported when visible.
        /// </summary>
        ExportWhenVisible,
        /// <summary>
        /// Always exported.
        /// </summary>
        AlwaysExport,
        /// <summary>
        /// Never exported.
        /// </summary>
        NeverExport,
        /// <summary>
        /// Always exported, as AlwaysExport.
        /// </summary>
        AlwaysOn = AlwaysExport
    }

    /// <summary>
    /// Specifies the visibility of the optional content group during the printing.
    /// </summary>
    public enum PdfOptionalContentGroupPrintState
    {
        /// <summary>
        /// Printed when visible.
        /// </summary>
        PrintWhenVisible,
        /// <summary>
        /// Always printed.
        /// </summary>
        AlwaysPrint,
        /// <summary>
        /// Never printed.
        /// </summary>
        NeverPrint,
        /// <summary>
        /// Always printed, as AlwaysPrint.
        /// </summary>
        AlwaysOn = AlwaysPrint
    }

    /// <summary>
    /// Specifies the visibility of the optional content group.
    /// </summary>
    public enum PdfOptionalContentGroupVisibilityState
    {
        /// <summary>
        /// Visible when on and hidden when off.
        /// </summary>
        VisibleWhenOn,
        /// <summary>
        /// Always visible.
        /// </summary>
        AlwaysVisible,
        /// <summary>
        /// Never visible.
        /// </summary>
        NeverVisible,
        /// <summary>
        /// Visible when on, as VisibleWhenOn.
        /// </summary>
        Enabled = VisibleWhenOn
    }
}
