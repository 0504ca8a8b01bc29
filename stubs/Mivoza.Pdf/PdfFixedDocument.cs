// Stand-in for the Mivoza.Pdf SDK's document model (PdfFixedDocument, PdfPage, the page collection,
// PdfFile and PdfPageContent): PdfSharpCore writes and edits the document, PdfPig reads it back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Graphics.OptionalContent;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf.IO;
using SharpDocument = PdfSharpCore.Pdf.PdfDocument;
using SharpPage = PdfSharpCore.Pdf.PdfPage;

namespace Mivoza.Pdf
{
    public class PdfFixedDocument
    {
        readonly byte[] source;
        SharpDocument sharp;
        UglyToad.PdfPig.PdfDocument reader;

        /// <summary>A new, empty document.</summary>
        public PdfFixedDocument()
        {
            sharp = newSharpDocument();
            Pages = new PdfPageCollection(this);
        }

        /// <summary>Loads a PDF; its pages can be read, rendered, drawn on and saved again.</summary>
        public PdfFixedDocument(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            source = copy.ToArray();
            Pages = new PdfPageCollection(this);
            var pig = Reader;
            for (var i = 0; i < pig.NumberOfPages; i++)
            {
                var p = pig.GetPage(i + 1);
                Pages.Attach(new PdfPage(this, i, p.Width, p.Height, p.Rotation.Value));
            }
        }

        public PdfPageCollection Pages { get; }

        public PdfOptionalContentProperties OptionalContentProperties { get; set; }

        /// <summary>The writer's document; a loaded PDF is opened for editing on first need.</summary>
        internal SharpDocument Sharp
        {
            get
            {
                if (sharp == null)
                {
                    sharp = PdfReader.Open(new MemoryStream(source), PdfDocumentOpenMode.Modify);
                    sharp.Options.CompressContentStreams = true;
                }
                return sharp;
            }
        }

        /// <summary>The reader's view of the document as it stands.</summary>
        internal UglyToad.PdfPig.PdfDocument Reader
        {
            get
            {
                if (reader == null) reader = UglyToad.PdfPig.PdfDocument.Open(ToArray());
                return reader;
            }
        }

        public void Save(Stream stream)
        {
            var doc = Sharp;
            foreach (var page in Pages) page.CloseGraphics();
            writeOptionalContent(doc);
            doc.Save(stream, false);
            reader?.Dispose();
            reader = null;
        }

        /// <summary>The bytes of the document: the loaded file while nothing was drawn, else the saved state.</summary>
        internal byte[] ToArray()
        {
            if (sharp == null && source != null) return source;
            var ms = new MemoryStream();
            Save(ms);
            return ms.ToArray();
        }

        static SharpDocument newSharpDocument()
        {
            var doc = new SharpDocument();
            doc.Options.CompressContentStreams = true;
            return doc;
        }

        #region optional content

        readonly List<PdfOptionalContentGroup> groups = new();
        readonly Dictionary<PdfOptionalContentGroup, PdfSharpCore.Pdf.PdfDictionary> groupDictionaries = new();

        /// <summary>Makes the group's dictionary and names it in the page's resources; returns the name.</summary>
        internal string RegisterOptionalContentGroup(PdfOptionalContentGroup group, SharpPage page)
        {
            var dict = groupDictionary(group);
            var resources = page.Resources;
            var properties = resources.Elements.GetDictionary("/Properties");
            if (properties == null)
            {
                properties = new PdfSharpCore.Pdf.PdfDictionary(Sharp);
                resources.Elements["/Properties"] = properties;
            }
            var name = "oc" + (groups.IndexOf(group) + 1);
            properties.Elements["/" + name] = dict.Reference;
            return name;
        }

        PdfSharpCore.Pdf.PdfDictionary groupDictionary(PdfOptionalContentGroup group)
        {
            if (groupDictionaries.TryGetValue(group, out var dict)) return dict;
            dict = new PdfSharpCore.Pdf.PdfDictionary(Sharp);
            dict.Elements["/Type"] = new PdfSharpCore.Pdf.PdfName("/OCG");
            dict.Elements["/Name"] = new PdfSharpCore.Pdf.PdfString(group.Name ?? string.Empty);
            var usage = new PdfSharpCore.Pdf.PdfDictionary(Sharp);
            void state(string key, string stateKey, string value)
            {
                if (value == null) return;
                var d = new PdfSharpCore.Pdf.PdfDictionary(Sharp);
                d.Elements[stateKey] = new PdfSharpCore.Pdf.PdfName(value);
                usage.Elements[key] = d;
            }
            state("/View", "/ViewState", group.VisibilityState switch { PdfOptionalContentGroupVisibilityState.AlwaysVisible => "/ON", PdfOptionalContentGroupVisibilityState.NeverVisible => "/OFF", _ => null });
            state("/Print", "/PrintState", group.PrintState switch { PdfOptionalContentGroupPrintState.AlwaysPrint => "/ON", PdfOptionalContentGroupPrintState.NeverPrint => "/OFF", _ => null });
            state("/Export", "/ExportState", group.ExportState switch { PdfOptionalContentGroupExportState.AlwaysExport => "/ON", PdfOptionalContentGroupExportState.NeverExport => "/OFF", _ => null });
            if (usage.Elements.Count > 0) dict.Elements["/Usage"] = usage;
            Sharp.Internals.AddObject(dict);
            groups.Add(group);
            groupDictionaries[group] = dict;
            return dict;
        }

        /// <summary>Writes /OCProperties: the groups, their default states and the display tree's order.</summary>
        void writeOptionalContent(SharpDocument doc)
        {
            var tree = OptionalContentProperties?.DisplayTree;
            if (tree != null)
                foreach (var node in tree.Nodes.SelectMany(n => n.Flatten()))
                    if (node.Group != null) groupDictionary(node.Group);
            if (groups.Count == 0) return;
            PdfSharpCore.Pdf.PdfArray refs(IEnumerable<PdfOptionalContentGroup> items)
            {
                var array = new PdfSharpCore.Pdf.PdfArray(doc);
                foreach (var g in items) array.Elements.Add(groupDictionaries[g].Reference);
                return array;
            }
            PdfSharpCore.Pdf.PdfArray order(IEnumerable<PdfOptionalContentDisplayTreeNode> nodes)
            {
                var array = new PdfSharpCore.Pdf.PdfArray(doc);
                foreach (var node in nodes)
                {
                    if (node.Group != null) array.Elements.Add(groupDictionaries[node.Group].Reference);
                    else array.Elements.Add(new PdfSharpCore.Pdf.PdfString(node.Label ?? string.Empty));
                    if (node.Nodes.Count > 0) array.Elements.Add(order(node.Nodes));
                }
                return array;
            }
            var config = new PdfSharpCore.Pdf.PdfDictionary(doc);
            config.Elements["/Order"] = tree != null ? order(tree.Nodes) : refs(groups);
            config.Elements["/ON"] = refs(groups.Where(g => g.DefaultState != PdfOptionalContentGroupDefaultState.Off));
            config.Elements["/OFF"] = refs(groups.Where(g => g.DefaultState == PdfOptionalContentGroupDefaultState.Off));
            config.Elements["/Locked"] = refs(groups.Where(g => g.Locked));
            var properties = new PdfSharpCore.Pdf.PdfDictionary(doc);
            properties.Elements["/OCGs"] = refs(groups);
            properties.Elements["/D"] = config;
            doc.Internals.Catalog.Elements["/OCProperties"] = properties;
        }

        #endregion
    }

    public class PdfPageCollection : IEnumerable<PdfPage>
    {
        readonly PdfFixedDocument document;
        readonly List<PdfPage> pages = new();

        internal PdfPageCollection(PdfFixedDocument document)
        {
            this.document = document;
        }

        public int Count => pages.Count;

        public PdfPage this[int index] => pages[index];

        /// <summary>Adds a new A4 portrait page.</summary>
        public PdfPage Add()
        {
            var page = new PdfPage();
            Add(page);
            return page;
        }

        public void Add(PdfPage page)
        {
            page.Attach(document, document.Sharp.AddPage());
            pages.Add(page);
        }

        public void Clear()
        {
            foreach (var page in pages) page.CloseGraphics();
            while (document.Sharp.PageCount > 0) document.Sharp.Pages.RemoveAt(0);
            pages.Clear();
        }

        internal void Attach(PdfPage page) => pages.Add(page);

        public IEnumerator<PdfPage> GetEnumerator() => pages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfPage
    {
        double width = 595;
        double height = 842;
        int rotation;
        SharpPage sharpPage;
        PdfGraphics graphics;
        int index = -1;

        /// <summary>A new A4 portrait page, drawn on once it is added to a document.</summary>
        public PdfPage() { }

        internal PdfPage(PdfFixedDocument document, int index, double width, double height, int rotation)
        {
            Document = document;
            this.index = index;
            this.width = width;
            this.height = height;
            this.rotation = rotation;
        }

        internal PdfFixedDocument Document { get; private set; }

        /// <summary>Place of the page in its document, counted from 0.</summary>
        internal int Index => index >= 0 ? index : Document.Pages.ToList().IndexOf(this);

        public double Width
        {
            get => width;
            set { width = value; applySize(); }
        }

        public double Height
        {
            get => height;
            set { height = value; applySize(); }
        }

        /// <summary>
        /// Turn of the page in degrees clockwise. A new page turned by 90 or 270 is laid out as its
        /// landscape form, so what is drawn on it stands upright.
        /// </summary>
        public int Rotation
        {
            get => rotation;
            set { rotation = value; applySize(); }
        }

        public PdfGraphics Graphics => graphics ??= new PdfGraphics(this);

        internal SharpPage SharpPage => sharpPage ??= Document.Sharp.Pages[Index];

        internal void Attach(PdfFixedDocument document, SharpPage page)
        {
            Document = document;
            sharpPage = page;
            applySize();
        }

        internal void CloseGraphics() => graphics?.Close();

        void applySize()
        {
            // Only pages made here are sized; a loaded page keeps its own boxes.
            if (sharpPage == null || index >= 0) return;
            var turned = rotation % 180 != 0;
            sharpPage.Width = XUnit.FromPoint(turned ? height : width);
            sharpPage.Height = XUnit.FromPoint(turned ? width : height);
        }
    }

    /// <summary>A PDF opened to take its pages into another document.</summary>
    public class PdfFile
    {
        readonly byte[] data;
        readonly SharpDocument document;

        public PdfFile(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            data = copy.ToArray();
            document = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Import);
        }

        public int PageCount => document.PageCount;

        public PdfPageContent[] ExtractPageContent(int firstPage, int lastPage)
        {
            return ExtractPageContent(firstPage, lastPage, false, false);
        }

        /// <summary>
        /// The content of pages firstPage..lastPage (counted from 0), each to be drawn as a form.
        /// A form carries the page's content stream: annotations and form fields that only live in
        /// widgets are not drawn in, whatever the two flags ask.
        /// </summary>
        public PdfPageContent[] ExtractPageContent(int firstPage, int lastPage, bool includeAnnotations, bool includeFormFields)
        {
            var result = new List<PdfPageContent>();
            for (var i = firstPage; i <= lastPage; i++)
            {
                var page = document.Pages[i];
                result.Add(new PdfPageContent(data, i, page.Width.Point, page.Height.Point));
            }
            return result.ToArray();
        }
    }

    /// <summary>The content of one page of a PdfFile.</summary>
    public class PdfPageContent
    {
        readonly byte[] data;
        readonly int pageIndex;

        internal PdfPageContent(byte[] data, int pageIndex, double width, double height)
        {
            this.data = data;
            this.pageIndex = pageIndex;
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }

        internal XPdfForm CreateForm()
        {
            var form = XPdfForm.FromStream(new MemoryStream(data));
            form.PageNumber = pageIndex + 1;
            return form;
        }
    }
}
