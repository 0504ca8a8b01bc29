/*
 * A Box that also holds text content, its translated content and a page ID.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PdfBox : Box
    {
        public string Content { get; set; } 
        public string TranslatedContent { get; set; } 
        public int PageId { get; set; }
        public PdfBox(decimal left, decimal top, decimal right, decimal bottom, string content, string translation, int pageId) : base(left, top, right, bottom)
        {
            this.Content = content;
            this.TranslatedContent = translation;
            this.PageId = pageId;
        }

        /// <summary>
        /// Passes every field to the constructor, so a field added later must be added here too or
        /// copies will lose it.
        /// </summary>
        public override Box Clone()
        {
            return new PdfBox(this.Left, this.Top, this.Right, this.Bottom, this.Content, this.TranslatedContent, this.PageId);
        }
    }
}
