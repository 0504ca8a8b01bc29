/*
 * A PdfException subtype whose message-only constructor is public, so code outside this assembly
 * can throw it too.
 */
namespace Mivoza.Pdf.Core.Exceptions
{
  using System;

  public class PdfInvalidPageContentException : PdfException
  {
    /// <summary>
    /// Chains to the internal constructor with a null inner exception.
    /// </summary>
    public PdfInvalidPageContentException(string message) : this(message, null)
    {
    }

    internal PdfInvalidPageContentException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
}
