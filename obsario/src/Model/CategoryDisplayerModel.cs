/*
 * Holds a category's icon background color, glyph and text color plus its TradCode.
 */
namespace obsario.Model
{
    public class CategoryDisplayerModel
    {
        public string IconBgColor { get; set; }
        public string IconGlyph { get; set; }
        public string IconTextColor { get; set; }
        public string TradCode { get; set; }
    }
}
