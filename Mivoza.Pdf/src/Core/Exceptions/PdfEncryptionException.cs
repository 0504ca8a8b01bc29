/*
 * A PdfException subtype with only internal constructors, so only this assembly can create it.
 */
namespace Mivoza.Pdf.Core.Exceptions
{
  using System;

  public class PdfEncryptionException : PdfException
  {
    /// <summary>
    /// Passes a null inner exception to the two-argument constructor.
    /// </summary>
    internal PdfEncryptionException(string message) : this(message, null)
    {
    }

    internal PdfEncryptionException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
}
