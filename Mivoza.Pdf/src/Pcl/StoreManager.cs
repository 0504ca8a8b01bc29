/*
 * Holds the state for reading objects from one PDF stream: an object number, the stream, a
 * security handler, a protection flag, a current position and an xref array of longs.
 */
using System;
using System.IO;
using Mivoza.Pdf.Core.Security;

namespace Mivoza.Pdf.Pcl
{
	internal class StoreManager
	{
		private int objectNumber;
		private Stream pdfStream;
		private PdfSecurityHandler securityHandler;
		private long[] xref;
		private long position;
		private bool isProtected;

		internal StoreManager(int objectNumber, Stream pdfStream, PdfSecurityHandler securityHandler, bool isProtected)
		{
			this.objectNumber = objectNumber;
			this.pdfStream = pdfStream;
			// The flag is kept as IsProtected and never changes after construction.
			this.isProtected = isProtected;
			this.securityHandler = securityHandler;
		}

		internal PdfSecurityHandler SecurityHandler
		{
			get { return securityHandler; }
			set { securityHandler = value; }
		}

		internal long[] XRef
		{
			get { return xref; }
			set { xref = value; }
		}

		internal long Position
		{
			get { return position; }
			set { position = value; }
		}

		internal bool IsProtected
		{
			get { return isProtected; }
		}

		/// <summary>
		/// Resizes xref to index + 1 entries, so index 9 gives length 10; Array.Resize keeps
		/// existing entries, creates the array when xref is null and truncates when it was longer.
		/// </summary>
		internal void EnsureObjectIndex(long index)
		{
			Array.Resize<long>(ref xref, (int)(index + 1L));
		}

		internal int ObjectNumber
		{
			get { return objectNumber; }
		}

		internal Stream PdfStream
		{
			get { return pdfStream; }
		}
	}
}
