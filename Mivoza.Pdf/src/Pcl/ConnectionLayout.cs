/*
 * Records where an object came from: its original stream position, an object number and a source
 * key character, plus a PdfCosObject that is filled in after construction through Data.
 */
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Pcl
{
	internal class ConnectionLayout
	{
		private long originalPosition;
		private int objectNumber;
		private char sourceKey;

		private PdfCosObject data;

		internal ConnectionLayout(long originalPosition, int objectNumber, char sourceKey)
		{
			this.originalPosition = originalPosition;
			this.objectNumber = objectNumber;
			this.sourceKey = sourceKey;
		}

		internal long OriginalPosition
		{
			get { return originalPosition; }
		}

		internal char SourceKey
		{
			get { return sourceKey; }
		}

		internal PdfCosObject Data
		{
			get { return data; }
			set { data = value; }
		}
	}
}
