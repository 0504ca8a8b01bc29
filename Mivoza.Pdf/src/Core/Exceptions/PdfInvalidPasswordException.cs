/*
 * A PdfException subtype with only internal constructors, so only this assembly can create it.
 */
namespace Mivoza.Pdf.Core.Exceptions
{
  using System;

  public class PdfInvalidPasswordException : PdfException
  {
    /// <summary>
    /// Passes a null inner exception to the two-argument constructor.
    /// </summary>
    internal PdfInvalidPasswordException(string message) : this(message, null)
    {
    }

    internal PdfInvalidPasswordException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
}
