/*
 * A PdfException subtype with only internal constructors, so only this assembly can create it.
 */
namespace Mivoza.Pdf.Core.Exceptions
{
  using System;

  public class PdfInvalidDataException : PdfException
  {
    /// <summary>
    /// Delegates with a null inner exception, leaving InnerException null.
    /// </summary>
    internal PdfInvalidDataException(string message) : this(message, null)
    {
    }

    internal PdfInvalidDataException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
}
