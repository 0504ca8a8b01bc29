/*
 * The base exception that the other exception types here derive from; its constructors are
 * internal, so only this assembly can create it directly.
 */
namespace Mivoza.Pdf.Core.Exceptions
{
  using System;

  public class PdfException : Exception
  {
    internal PdfException(string message) : this(message, null)
    {
    }

    internal PdfException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
}
