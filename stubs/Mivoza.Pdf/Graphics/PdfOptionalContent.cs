// Stand-in for the Mivoza.Pdf SDK's optional content (layers): the group, the document's optional
// content properties and their display tree, in the form the program builds them. The document
// writes them as /OCProperties when it is saved (see PdfFixedDocument).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Mivoza.Pdf.Graphics.OptionalContent
{
    public class PdfOptionalContentGroup
    {
        public string Name { get; set; }

        public bool Locked { get; set; }

        public PdfOptionalContentGroupDefaultState DefaultState { get; set; }

        public PdfOptionalContentGroupVisibilityState VisibilityState { get; set; }

        public PdfOptionalContentGroupPrintState PrintState { get; set; }

        public PdfOptionalContentGroupExportState ExportState { get; set; }
    }

    public class PdfOptionalContentProperties
    {
        public PdfOptionalContentDisplayTree DisplayTree { get; } = new PdfOptionalContentDisplayTree();
    }

    public class PdfOptionalContentDisplayTree
    {
        public PdfOptionalContentDisplayTreeNodeCollection Nodes { get; } = new PdfOptionalContentDisplayTreeNodeCollection();
    }

    public class PdfOptionalContentDisplayTreeNode
    {
        public PdfOptionalContentDisplayTreeNode(PdfOptionalContentGroup group)
        {
            Group = group;
        }

        public PdfOptionalContentGroup Group { get; }

        internal string Label => Group?.Name;

        public PdfOptionalContentDisplayTreeNodeCollection Nodes { get; } = new PdfOptionalContentDisplayTreeNodeCollection();

        internal IEnumerable<PdfOptionalContentDisplayTreeNode> Flatten() => new[] { this }.Concat(Nodes.SelectMany(n => n.Flatten()));
    }

    public class PdfOptionalContentDisplayTreeNodeCollection : Collection<PdfOptionalContentDisplayTreeNode>
    {
    }
}
