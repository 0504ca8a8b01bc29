/*
 * Declares an icon loader that returns a stream for a character key, one of three sizes and a hex
 * color.
 */
using System.IO;

namespace obsario.Mobile.Core.Services
{
    public enum SplatSize
    {
        Normal,
        Small,
        Large
    }

    public interface ISplatImageLoaderService
    {
        Stream FontIcon(string charKey, SplatSize size, string hexColor);
    }
}
