/*
 * Holds optional content groups behind a gate. Inserts and replacements throw
 * NotSupportedException unless internal code has set AllowInsert to true. Removal and clearing
 * always throw, so the collection can only grow or have items replaced.
 */
using System;
using System.Collections.ObjectModel;

namespace Mivoza.Pdf.Graphics.OptionalContent
{
  /// <summary>
  /// Represents collection of PDF content groups.
  /// </summary>
  public class PdfOptionalContentGroupCollection : Collection<PdfOptionalContentGroup>
  {
    /// <summary>
    /// Inserting and replacing are refused until AllowInsert is set to true. Removing and clearing
    /// always throw.
    /// </summary>
    internal PdfOptionalContentGroupCollection()
    {
      allowInsert = false;
    }

    /// <summary>
    /// Write-only. Code that fills the collection must set this to true first, and it can set it
    /// back to false afterwards to close the collection again.
    /// </summary>
    internal bool AllowInsert
    {
      set
      {
        allowInsert = value;
      }
    }
    protected override void InsertItem(int index, PdfOptionalContentGroup item)
    {
      if (!allowInsert)
      {
        throw new NotSupportedException("Optional content groups cannot be inserted in the collection.");
      }
      base.InsertItem(index, item);
    }

    /// <summary>
    /// Replacing an item goes through the same gate as inserting one.
    /// </summary>
    protected override void SetItem(int index, PdfOptionalContentGroup item)
    {
      if (!allowInsert)
      {
        throw new NotSupportedException("Optional content groups cannot be inserted in the collection.");
      }
      base.SetItem(index, item);
    }

    /// <summary>
    /// Clear on the collection lands here, so it throws even when the collection is already empty.
    /// </summary>
    protected override void ClearItems()
    {
      throw new NotSupportedException("Optional content groups cannot be removed.");
    }

    protected override void RemoveItem(int index)
    {
      throw new NotSupportedException("Optional content groups cannot be removed.");
    }

    #region Private Fields

    private bool allowInsert;

    #endregion
  }
}
