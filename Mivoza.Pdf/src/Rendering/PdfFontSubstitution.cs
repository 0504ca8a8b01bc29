using System.Collections.Generic;
using System.IO;
using Mivoza.Pdf.Render.Pcl;

namespace Mivoza.Pdf.Rendering
{
	/// <summary>
	/// Provides a mechanism for replacing fonts in the rendered output.
	/// </summary>
	public class PdfFontSubstitution
	{
		/// <summary>
		/// Neither dictionary is created here, so both properties return null until a value is
		/// assigned.
		/// </summary>
		Dictionary<string, GlyphData> loadedFonts;
		Dictionary<string, Stream> mappings;

        internal Dictionary<string, GlyphData> LoadedFonts
        {
            get { return loadedFonts; }
        }

        public Dictionary<string, Stream> Mappings
        {
            get { return mappings; }
        }
    }
}
