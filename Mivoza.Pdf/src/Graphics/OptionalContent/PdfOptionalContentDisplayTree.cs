using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics.OptionalContent
{
  /// <summary>
  /// Specifies viewer application behavior suggestions for how optional content groups should be displayed in a simple graphical user interface.
  /// </summary>
  public class PdfOptionalContentDisplayTree
  {
    /// <summary>
    /// Reads a PDF /Order array. A group or a string starts a node, and a following array becomes
    /// that node's children, unless it starts with a string: that labeled array is a sibling node.
    /// Groups not found in the list are skipped, so a later array attaches to the previous node instead.
    /// </summary>
    internal PdfOptionalContentDisplayTree(PdfCosArray cosOrderArray, PdfOptionalContentGroupList groups)
      : this()
    {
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
            this.nodes.Add(lastNode);
          }
        }
        PdfCosString cosOCTitle = cosOrderArray[i] as PdfCosString;
        if (cosOCTitle != null)
        {
          lastNode = new PdfOptionalContentDisplayTreeNode(cosOCTitle.Value);
          this.nodes.Add(lastNode);
        }
        PdfCosArray cosChildren = cosOrderArray[i] as PdfCosArray;
        if (cosChildren != null)
        {
          if ((lastNode != null) && !((cosChildren.Length > 0) && (cosChildren[0] is PdfCosString)))
          {
            // Replaces the node's children; a second array in a row overwrites the first.
            lastNode.Nodes = new PdfOptionalContentDisplayTreeNodeCollection(cosChildren, groups);
            continue;
          }
          // When an array has no preceding node, or is labeled, its nodes are kept at the top level.
          PdfOptionalContentDisplayTreeNodeCollection childNodes = new PdfOptionalContentDisplayTreeNodeCollection(cosChildren, groups);
          for (int j = 0; j < childNodes.Count; j++)
          {
            this.nodes.Add(childNodes[j]);
          }
        }
      }
    }

    /// <summary>
    /// Initializes a new instance of <see cref="PdfOptionalContentDisplayTree"/> class.
    /// </summary>
    public PdfOptionalContentDisplayTree()
    {
      nodes = new PdfOptionalContentDisplayTreeNodeCollection();
    }

    /// <summary>
    /// Gets the nodes collection.
    /// </summary>
    public PdfOptionalContentDisplayTreeNodeCollection Nodes
    {
      get
      {
        return nodes;
      }
    }

    #region Private Fields

    private PdfOptionalContentDisplayTreeNodeCollection nodes;

    #endregion
  }
}
