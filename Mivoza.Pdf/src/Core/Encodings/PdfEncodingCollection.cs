namespace Mivoza.Pdf.Core.Encodings
{
  using System.Collections.ObjectModel;

  /// <summary>
  /// Public collection with an internal constructor, so only this assembly creates instances.
  /// </summary>
  public class PdfEncodingCollection : Collection<PdfEncoding>
  {
    internal PdfEncodingCollection()
    {
    }
  }
}
