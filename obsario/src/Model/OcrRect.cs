/*
 * An OCR rectangle on top of Box, adding a copy that keeps the OcrRect type and a union of two
 * rectangles.
 */
using System;
using System.Linq;

namespace obsario.Model
{
    public class OcrRect : Box
    {
        public OcrRect() : base() { }
        public OcrRect(decimal left, decimal top, decimal right, decimal bottom) : base(left, top, right, bottom) { }
        public override Box Clone()
        {
            return new OcrRect(this.Left, this.Top, this.Right, this.Bottom);
        }

        /// <summary>
        /// Takes the minimum left and top and the maximum right and bottom: (1,2,5,6) with
        /// (3,0,4,9) gives (1,0,5,9).
        /// </summary>
        public static OcrRect Union(OcrRect a, OcrRect b)
        {
            return new OcrRect(Math.Min(a.Left, b.Left), Math.Min(a.Top, b.Top), Math.Max(a.Right, b.Right), Math.Max(a.Bottom, b.Bottom));
        }
    }
}
