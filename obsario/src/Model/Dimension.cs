/*
 * Width and height held as decimals and set together by the constructor.
 */
namespace obsario.Model
{
    public class Dimension
    {
        public Dimension(decimal width, decimal height)
        {
            Width = width;
            Height = height;
        }

        public decimal Width { get; set; }
        public decimal Height { get; set; }
    }
}
