using System.Collections.ObjectModel;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics.OptionalContent
{
  internal class PdfOptionalContentGroupList : Collection<PdfOptionalContentGroup>
  {
    internal PdfOptionalContentGroupList()
    {
      cosOCGArray = new PdfCosArray();
    }

    /// <summary>
    /// Initializies a new instance of <see cref="PdfOptionalContentGroupList"/> class with specified optional content properties dictionary.
    /// </summary>
    /// <param name="cosOCPropertiesDictionary">Optional content properties dictionary.</param>
    internal PdfOptionalContentGroupList(PdfCosDictionary cosOCPropertiesDictionary)
    {
      // If /OCGs is missing, a new array is stored in the dictionary so that later additions are
      // written back to it.
      cosOCGArray = cosOCPropertiesDictionary[PdfNames.OCGs] as PdfCosArray;
      if (cosOCGArray == null)
      {
        cosOCGArray = new PdfCosArray();
        cosOCPropertiesDictionary[PdfNames.OCGs] = cosOCGArray;
      }
      for (int i = 0; i < cosOCGArray.Length; i++)
      {
        // Entries that are not dictionaries are skipped, so list indexes can differ from indexes
        // in the array.
        PdfCosDictionary dictionary = cosOCGArray[i] as PdfCosDictionary;
        if (dictionary != null)
        {
          PdfOptionalContentGroup item = new PdfOptionalContentGroup(dictionary);
          // Calls the base method so the override does not insert the dictionary into the array a
          // second time.
          base.InsertItem(base.Count, item);
        }
      }
    }

    internal PdfCosArray CosOCGArray
    {
      get
      {
        return cosOCGArray;
      }
      set
      {
        cosOCGArray = value;
      }
    }

    protected override void InsertItem(int index, PdfOptionalContentGroup newItem)
    {
      if (IndexOf(newItem) == -1)
      {
        base.InsertItem(index, newItem);
      }
      // Keeps the array in step with the list. An index past its end appends instead.
      if (cosOCGArray.IndexOf(newItem.CosDictionary) == -1)
      {
        if (index > cosOCGArray.Length)
        {
          cosOCGArray.Add(newItem.CosDictionary);
        }
        else
        {
          cosOCGArray.Insert(index, newItem.CosDictionary);
        }
      }
    }

    protected override void SetItem(int index, PdfOptionalContentGroup newItem)
    {
      // The array can hold entries the list skips, so the group is found by its dictionary.
      cosOCGArray[cosOCGArray.IndexOf(this[index].CosDictionary)] = newItem.CosDictionary;
      base.SetItem(index, newItem);
    }

    protected override void RemoveItem(int index)
    {
      cosOCGArray.RemoveAt(cosOCGArray.IndexOf(this[index].CosDictionary));
      base.RemoveItem(index);
    }

    protected override void ClearItems()
    {
      base.ClearItems();
      cosOCGArray.Clear();
    }

    internal PdfOptionalContentGroup GetOptionalContentGroupForCosObject(PdfCosObject cosOCG)
    {
      PdfOptionalContentGroup retValue = null;
      // Looks up the group whose dictionary is the given object. It returns null when no group in
      // the list has it.
      foreach (PdfOptionalContentGroup item in this)
      {
        if (object.Equals(item.CosDictionary, cosOCG))
        {
          retValue = item;
          break;
        }
      }
      return retValue;
    }

    #region Private Fields
    private PdfCosArray cosOCGArray;
    #endregion
  }
}
