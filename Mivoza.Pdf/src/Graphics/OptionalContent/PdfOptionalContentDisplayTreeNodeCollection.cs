using System.Collections.ObjectModel;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics.OptionalContent
{
  /// <summary>
  /// Represent a collection of nodes for <see cref="PdfOptionalContentDisplayTree"/> class.
  /// </summary>
  public class PdfOptionalContentDisplayTreeNodeCollection : Collection<PdfOptionalContentDisplayTreeNode>
  {
    /// <summary>
    /// A string at index 0 marks a labeled array. It is the form ToCosArray writes, so the
    /// following items are redirected into that label node's children.
    /// </summary>
    internal PdfOptionalContentDisplayTreeNodeCollection(PdfCosArray cosOrderArray, PdfOptionalContentGroupList groups)
    {
      var target = this;
      PdfOptionalContentDisplayTreeNode lastNode = null;
      for (int i = 0; i < cosOrderArray.Length; i++)
      {
        PdfCosDictionaryContainer cosOCG = cosOrderArray[i] as PdfCosDictionaryContainer;
        if (cosOCG != null)
        {
          PdfOptionalContentGroup item = groups.GetOptionalContentGroupForCosObject(cosOCG);
          if (item != null)
          {
            lastNode = new PdfOptionalContentDisplayTreeNode(item);
            target.Add(lastNode);
          }
        }
        PdfCosString cosOCTitle = cosOrderArray[i] as PdfCosString;
        if (cosOCTitle != null)
        {
          lastNode = new PdfOptionalContentDisplayTreeNode(cosOCTitle.Value);
          target.Add(lastNode);
          if (i == 0)
          {
            // From here on, nodes are added under the label node instead of this collection.
            target = lastNode.Nodes;
          }
        }
        PdfCosArray cosChildren = cosOrderArray[i] as PdfCosArray;
        if ((cosChildren != null) && (cosChildren.Length > 0) && (cosChildren[0] is PdfCosString))
        {
          // A labeled array is a sibling subtree, not the children of the previous node.
          foreach (PdfOptionalContentDisplayTreeNode labeledNode in new PdfOptionalContentDisplayTreeNodeCollection(cosChildren, groups))
          {
            target.Add(labeledNode);
          }
        }
        else if ((cosChildren != null) && (lastNode != null))
        {
          lastNode.Nodes = new PdfOptionalContentDisplayTreeNodeCollection(cosChildren, groups);
        }
      }
    }

    /// <summary>
    /// Initializes a new instance of <see cref="PdfOptionalContentDisplayTreeNodeCollection"/> class.
    /// </summary>
    public PdfOptionalContentDisplayTreeNodeCollection()
    {
    }

    /// <summary>
    /// A node that is already present is ignored silently, so Add can leave Count unchanged.
    /// </summary>
    protected override void InsertItem(int index, PdfOptionalContentDisplayTreeNode newItem)
    {
      if (IndexOf(newItem) == -1)
      {
        base.InsertItem(index, newItem);
      }
    }

    protected override void SetItem(int index, PdfOptionalContentDisplayTreeNode newItem)
    {
      base.SetItem(index, newItem);
    }

    protected override void RemoveItem(int index)
    {
      base.RemoveItem(index);
    }

    protected override void ClearItems()
    {
      base.ClearItems();
    }

    /// <summary>
    /// Flattens each node's output into one array, so children appear inline after their parent.
    /// </summary>
    internal PdfCosArray Build()
    {
      PdfCosArray cosOCDArray = new PdfCosArray();
      for (int i = 0; i < Count; i++)
      {
        PdfCosArray array = this[i].ToCosArray();
        for (int j = 0; j < array.Length; j++)
        {
          cosOCDArray.Add(array[j]);
        }
      }
      return cosOCDArray;
    }
  }
}
