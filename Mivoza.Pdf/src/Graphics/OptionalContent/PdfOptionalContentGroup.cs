/*
 * Wraps an optional content group dictionary and reports the group's states. The default state and
 * the lock flag live only in this object's fields. The visibility, print and export states are
 * read from the dictionary's /Usage entry on every get. All three getters fall back to a
 * conditional default unless the matching subdictionary gives /ON or /OFF.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics.OptionalContent
{
  /// <summary>
  /// Represents PDF content group (optional content).
  /// </summary>
  public class PdfOptionalContentGroup
  {
    /// <summary>
    /// Keeps the dictionary by reference. defaultState starts at None and locked at false, and
    /// neither value is written into the dictionary.
    /// </summary>
    internal PdfOptionalContentGroup(PdfCosDictionary cosGroupDictionary)
    {
      this.cosGroupDictionary = cosGroupDictionary;
      defaultState = PdfOptionalContentGroupDefaultState.None;
    }

    /// <summary>
    /// PdfOptionalContentGroupList matches /OCGs and /Order entries to groups by this exact
    /// dictionary, so it must stay the same object, which the readonly field ensures.
    /// </summary>
    internal PdfCosDictionary CosDictionary
    {
      get
      {
        return cosGroupDictionary;
      }
    }

    /// <summary>
    /// Gets or sets the default state of the group.
    /// </summary>
    public PdfOptionalContentGroupDefaultState DefaultState
    {
      get
      {
        return defaultState;
      }
      // Only the field changes. The group dictionary is left as it is.
      set
      {
        defaultState = value;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating that group is locked.
    /// </summary>
    public bool Locked
    {
      get
      {
        return locked;
      }
      // Like DefaultState, this flag is kept only in the field.
      set
      {
        locked = value;
      }
    }

    /// <summary>
    /// Gets the group visibility state.
    /// </summary>
    public PdfOptionalContentGroupVisibilityState VisibilityState
    {
      get
      {
        // VisibleWhenOn is returned when /Usage or its /View entry is not a dictionary, or when
        // /ViewState is neither /ON nor /OFF.
        var retValue = PdfOptionalContentGroupVisibilityState.VisibleWhenOn;
        var usage = this.cosGroupDictionary[PdfNames.Usage] as PdfCosDictionary;
        if (usage != null)
        {
          var view = usage[PdfNames.View] as PdfCosDictionary;
          if (view != null)
          {
            // The result is compared as a name with its leading slash: "/ON" maps to AlwaysVisible
            // and "/OFF" to NeverVisible.
            var state = view.TestProcess("/ViewState", "");
            if (state == "/ON")
            {
              retValue = PdfOptionalContentGroupVisibilityState.AlwaysVisible;
            }
            else if (state == "/OFF")
            {
              retValue = PdfOptionalContentGroupVisibilityState.NeverVisible;
            }
          }
        }
        return retValue;
      }
    }

    /// <summary>
    /// Gets the print state.
    /// </summary>
    public PdfOptionalContentGroupPrintState PrintState
    {
      get
      {
        // Uses the same fallback rule through /Print and /PrintState, defaulting to
        // PrintWhenVisible.
        var retValue = PdfOptionalContentGroupPrintState.PrintWhenVisible;
        var usage = cosGroupDictionary[PdfNames.Usage] as PdfCosDictionary;
        if (usage != null)
        {
          var print = usage[PdfNames.Print] as PdfCosDictionary;
          if (print != null)
          {
            var state = print.TestProcess("/PrintState", "");
            if (state == "/ON")
            {
              retValue = PdfOptionalContentGroupPrintState.AlwaysPrint;
            }
            else if (state == "/OFF")
            {
              retValue = PdfOptionalContentGroupPrintState.NeverPrint;
            }
          }
        }
        return retValue;
      }
    }

    /// <summary>
    /// Gets the export state.
    /// </summary>
    public PdfOptionalContentGroupExportState ExportState
    {
      get
      {
        // Uses the same fallback rule through /Export and /ExportState, defaulting to
        // ExportWhenVisible.
        var retValue = PdfOptionalContentGroupExportState.ExportWhenVisible;
        var usage = cosGroupDictionary[PdfNames.Usage] as PdfCosDictionary;
        if (usage != null)
        {
          var export = usage[PdfNames.Export] as PdfCosDictionary;
          if (export != null)
          {
            var state = export.TestProcess("/ExportState", "");
            if (state == "/ON")
            {
              retValue = PdfOptionalContentGroupExportState.AlwaysExport;
            }
            else if (state == "/OFF")
            {
              retValue = PdfOptionalContentGroupExportState.NeverExport;
            }
          }
        }
        return retValue;
      }
    }

    #region Private Fields

    private readonly PdfCosDictionary cosGroupDictionary;
    private PdfOptionalContentGroupDefaultState defaultState;
    private bool locked;

    #endregion
  }
}
