namespace Mivoza.Pdf.Graphics.Text
{
    /// <summary>
    /// Specifies the text rendering mode.
    /// </summary>
    public enum PdfTextRenderingMode
    {
        /// <summary>
        /// Default rendering mode.
        /// </summary>
        Default = -1,
        /// <summary>
        /// Fill text.
        /// </summary>
        FillText = 0,
        /// <summary>
        /// Stroke text.
        /// </summary>
        StrokeText = 1,
        /// <summary>
        /// Fill and stroke text.
        /// </summary>
        FillStrokeText = 2,
        /// <summary>
        /// Neither fill nor stroke text.
        /// </summary>
        NoFillNoStrokeText = 3,
        /// <summary>
        /// Fill text and add it to the clipping path.
        /// </summary>
        FillAndClipText = 4,
        /// <summary>
        /// Stroke text and add it to the clipping path.
        /// </summary>
        StrokeAndClipText = 5,
        /// <summary>
        /// Fill and stroke text and add it to the clipping path.
        /// </summary>
        FillStrokeAndClipText = 6,
        /// <summary>
        /// Add text to the clipping path.
        /// </summary>
        ClipText = 7
    }
}
