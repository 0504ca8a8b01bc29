/*
 * Reads a transparency group from its dictionary. The color space is built once in the constructor
 * from the /CS entry. The isolated and knockout flags are read from cosGroup on each access.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
  public class PdfTransparencyGroup : PdfGroupXObject
  {
    internal PdfTransparencyGroup(PdfCosDictionary groupDictionary)
      : base(groupDictionary)
    {
      PdfCosObject cosColorSpace = groupDictionary[PdfNames.CS];
      // When /CS is absent, colorSpace stays null.
      if (cosColorSpace != null)
      {
        this.colorSpace = PdfColorSpace.CreateFromCosColorSpace(cosColorSpace);
      }
    }

    public PdfColorSpace ColorSpace
    {
      get
      {
        return colorSpace;
      }
    }

    public bool Isolated
    {
      get
      {
        // A missing /I gives false, and /K below behaves the same way.
        return cosGroup.GetKeyValueAsBool(PdfNames.I, false);
      }
    }

    public bool Knockout
    {
      get
      {
        return cosGroup.GetKeyValueAsBool(PdfNames.K, false);
      }
    }
    #region Private Fields

    private PdfColorSpace colorSpace;


    #endregion
  }
}
