using System;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics.OptionalContent
{
  /// <summary>
  /// Represents a node in a display tree.
  /// </summary>
  public class PdfOptionalContentDisplayTreeNode
  {
    /// <summary>
    /// Initializies a new instance of <see cref="PdfOptionalContentDisplayTreeNode"/> class with specified group.
    /// </summary>
    /// <param name="group">Optional content group.</param>
    public PdfOptionalContentDisplayTreeNode(PdfOptionalContentGroup group)
    {
      // Goes through the setter, so a null group throws here.
      Group = group;
      label = null;
      nodes = new PdfOptionalContentDisplayTreeNodeCollection();
    }

    /// <summary>
    /// Initializies a new instance of <see cref="PdfOptionalContentDisplayTreeNode"/> class with specified label.
    /// </summary>
    /// <param name="label">Node label.</param>
    public PdfOptionalContentDisplayTreeNode(string label)
    {
      // A label and a group are mutually exclusive: each setter clears the other field.
      Label = label;
      group = null;
      nodes = new PdfOptionalContentDisplayTreeNodeCollection();
    }

    /// <summary>
    /// Sets the name of the node.
    /// </summary>
    public string Label
    {
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException("Label");
        }
        label = value;
        group = null;
      }
    }

    /// <summary>
    /// Sets the group associated with the node.
    /// </summary>
    public PdfOptionalContentGroup Group
    {
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException("Group");
        }
        group = value;
        label = null;
      }
    }

    /// <summary>
    /// Gets child nodes.
    /// </summary>
    public PdfOptionalContentDisplayTreeNodeCollection Nodes
    {
      get
      {
        return nodes;
      }
      internal set
      {
        nodes = value;
      }
    }

    /// <summary>
    /// Serializes for /Order. A group gives the group followed by its child array. A label with
    /// children gives one array that starts with the string. A bare label gives an array holding only the string.
    /// The caller flattens the result.
    /// </summary>
    internal PdfCosArray ToCosArray()
    {
      PdfCosArray cosArray = new PdfCosArray();
      if (group != null)
      {
        cosArray.Add(group.CosDictionary);
        if (nodes.Count > 0)
        {
          // The children go in as a single nested array after the group, which is the form the
          // reading constructors attach to the preceding node.
          cosArray.Add(nodes.Build());
        }
      }
      else if (nodes.Count > 0)
      {
        PdfCosArray labeledArray = new PdfCosArray();
        labeledArray.Add(new PdfCosString(label));
        PdfCosArray childArray = nodes.Build();
        for (int i = 0; i < childArray.Length; i++)
        {
          labeledArray.Add(childArray[i]);
        }
        cosArray.Add(labeledArray);
      }
      else
      {
        PdfCosArray labeledArray = new PdfCosArray();
        labeledArray.Add(new PdfCosString(label));
        cosArray.Add(labeledArray);
      }
      return cosArray;
    }

    #region Private Fields

    private string label;
    private PdfOptionalContentGroup group;
    private PdfOptionalContentDisplayTreeNodeCollection nodes;

    #endregion
  }
}
