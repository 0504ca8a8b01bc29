/*
 * Wraps an annotation dictionary and exposes its rectangle, rotation, flags, appearance and event
 * actions. Rotation, flags, contents and rectangle are read from the dictionary on each call,
 * while the appearance and actions are captured once. GenerateProcess picks a subclass from
 * /Subtype, and the constructor then runs the virtual FindDisk and QuoteVector. Subclasses set
 * annotationType in their own constructors and may override SplitPciture, which CreateAppearance
 * calls. Assigning Page writes the pre-page rectangle to /Rect through GroupProvider and can
 * supply a default /Rotate, and AddSelection builds a rotation matrix from Rotation and the /Rect
 * size.
 */
namespace Mivoza.Pdf.Annotations
{
    using Mivoza.Pdf.Actions;
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;
    using Mivoza.Pdf.Graphics;
    using Mivoza.Pdf.Pcl;

    /// <summary>
    /// Represents an annotation. 
    /// </summary>
    public class PdfAnnotation
    {
        protected double[] doubleBuffer;
        // Annotation type.
        protected PdfAnnotationType annotationType;

        /// <summary>
        /// Backing dictionary for every property. It is replaced through GenerateComponent and
        /// dereferenced without null checks, so it must be non-null.
        /// </summary>
        private PdfCosDictionary cosDictionary;

        /// <summary>
        /// Actions captured from /AA by QuoteVector. Each stays null when its key is missing or not
        /// a dictionary, or when CreateAction does not recognise the /S type.
        /// </summary>
        private PdfAction enterAction;
        private PdfAction exitAction;
        /// <summary>
        /// Also receives the action from /A, which is read after /AA.
        /// </summary>
        private PdfAction mouseDownAction;
        private PdfAction mouseUpAction;
        private PdfAction pageOpenAction;
        private PdfAction pageCloseAction;
        private PdfAction pageVisibleAction;
        private PdfAction pageInvisibleAction;

        /// <summary>
        /// Set only through the internal Page setter. While it is null, VisualRectangle returns the
        /// stored visualRectangle instead of reading /Rect.
        /// </summary>
        protected PdfPage page;

        /// <summary>
        /// Rectangle used before a page exists. When Page is assigned, it is converted and written
        /// to /Rect.
        /// </summary>
        protected PdfVisualRectangle visualRectangle;
        // appearance
        protected PdfAnnotationAppearance appearance;

        /// <summary>
        /// Cleared once NormalAppearance is given a non-null appearance. Setting the appearance
        /// back to null does not restore true.
        /// </summary>
        protected bool isStandardAppearance = true;

        /// <summary>
        /// The virtual FindDisk and QuoteVector run before any subclass constructor body, so
        /// overrides can rely only on base fields and the dictionary, not on fields a subclass
        /// constructor sets.
        /// </summary>
        internal PdfAnnotation(PdfCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;

            // Subclass constructors overwrite this after the base constructor returns, as
            // Pdf3DAnnotation does.
            this.annotationType = PdfAnnotationType.Unknown;
            this.doubleBuffer = new double[32];

            // Find ap.
            FindDisk();
            // Quote additional actions and action.
            QuoteVector();
        }

        /// <summary>
        /// Gets annotation type. Always returns PdfAnnotationType.Unknown for PdfAnnotation class.
        /// </summary>
        public PdfAnnotationType Type
        {
            get
            {
                return this.annotationType;
            }
        }

        /// <summary>
        /// Swapping the dictionary here does not rerun FindDisk or QuoteVector, so the cached
        /// appearance and actions still come from the previous dictionary.
        /// </summary>
        internal PdfCosDictionary GenerateComponent
        {
            get
            {
                return this.cosDictionary;
            }
            set
            {
                this.cosDictionary = value;
            }
        }

        /// <summary>
        /// Gets cos dictionary corresponding to annotation.
        /// </summary>
        public PdfCosDictionary CosDictionary
        {
            get
            {
                return this.cosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets page of the PDF document on which this annotation is located.
        /// </summary>
        public PdfPage Page
        {
            get
            {
                return this.page;
            }
            internal set
            {
                this.page = value;
                if (this.page != null)
                {
                    if (this.visualRectangle != null)
                    {
                        // Writes the pre-page rectangle to /Rect by passing it, with the new page,
                        // through GroupProvider.NavigateClient and the HidePackage setter.
                        HidePackage = GroupProvider.NavigateClient(this.visualRectangle, this.page);
                    }

                    // A rotation already set on the annotation wins. Only an unrotated annotation
                    // inherits the page rotation, and only when the dictionary has no /P entry.
                    if (Rotation == 0)
                    {
                        if (this.page.Rotation != 0 && this.cosDictionary["/P"] == null)
                        {
                            // Goes through the Rotation setter, so a page rotation other than 0,
                            // 90, 180 or 270 throws ArgumentOutOfRangeException here.
                            Rotation = this.page.Rotation;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets value indicating how to rotate the annotation when displaying or printing it.
        /// Default value is 0.
        /// </summary>
        public virtual int Rotation
        {
            get
            {
                // /Rotate falls back to 0 when the key yields no value.
                int rotation = cosDictionary.SaveDevice("/Rotate", 0);
                // Only one 360 is added, so -90 becomes 270 while -450 would become -90.
                if (rotation < 0)
                {
                    rotation = 360 + rotation;
                }
                return rotation;
            }
            set
            {
                // Only the four right-angle values are stored. Any other value, including 360 or
                // -90, throws before the dictionary changes.
                switch (value)
                {
                    case 0:
                    case 90:
                    case 180:
                    case 270:
                        {
                            this.cosDictionary[PdfNames.Rotate] = new PdfCosNumber(value);

                            if (this.appearance != null)
                            {
                                // Keeps an existing appearance in step with the new rotation;
                                // nothing happens when there is no appearance.
                                this.appearance.BatchBuildFile = value;
                            }

                            break;
                        }
                    default:
                        {
                            throw new System.ArgumentOutOfRangeException("Rotation");
                        }
                }
            }
        }

        /// <summary>
        /// Gets annotation contents.
        /// </summary>
        public virtual string Contents
        {
            get
            {
                // Returns an empty string when /Contents is absent.
                return cosDictionary.TestProcess("/Contents", "");
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not to display the annotation on the viewer.
        /// </summary>
        public bool Hidden
        {
            get
            {
                // Mask 2 is the Hidden bit of the /F flags; IsFlagSet shows how the test works.
                return IsFlagSet(2);
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not to print the annotation.
        /// </summary>
        public bool Print
        {
            get
            {
                return IsFlagSet(4);
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not to hide the annotation on the viewer.
        /// </summary>
        public bool NoView
        {
            get
            {
                return IsFlagSet(32);
            }
        }
        /// <summary>
        /// Reads /Rect fresh on each call and returns null when it is missing or not an array.
        /// Callers such as AddSelection therefore need /Rect to be present.
        /// </summary>
        internal virtual PdfStandardRectangle HidePackage
        {
            get
            {
                PdfStandardRectangle pdfRectangle = null;
                PdfCosArray rect = cosDictionary[PdfNames.Rect] as PdfCosArray;
                if (rect != null)
                {
                    pdfRectangle = new PdfStandardRectangle(rect);
                }
                return pdfRectangle;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("PdfRectangle", "The annotation rectangle cannot be null.");
                }

                // Swaps corners so the lower-left holds the smaller values: LLX 200 and URX 50
                // become LLX 50 and URX 200. The rectangle passed in is changed itself.
                if (value.LLX > value.URX)
                {
                    double temp = value.LLX;
                    value.LLX = value.URX;
                    value.URX = temp;
                }

                if (value.LLY > value.URY)
                {
                    double temp = value.LLY;
                    value.LLY = value.URY;
                    value.URY = temp;
                }

                // Stores the rectangle's own array after normalising it.
                this.cosDictionary[PdfNames.Rect] = value.CosArray;
            }
        }

        /// <summary>
        /// Gets annotation rectangle.
        /// </summary>
        public virtual PdfVisualRectangle VisualRectangle
        {
            get
            {
                // Without a page, the stored rectangle is returned as is. With a page, the value
                // is rebuilt on every call from the current /Rect and the page through
                // GroupProvider.PrintServer.
                if (this.page == null)
                {
                    return this.visualRectangle;
                }
                
                return GroupProvider.PrintServer(HidePackage, Page);
            }
        }

        /// <summary>
        /// Gets or sets normal appearance of annotation.
        /// </summary>
        public virtual PdfAnnotationAppearance NormalAppearance
        {
            get
            {
                return this.appearance;
            }
            set
            {
                // Assigning the same appearance again does nothing and leaves /AP untouched.
                if (this.appearance != (value))
                {
                    this.appearance = value;
                    if (this.appearance != null)
                    {
                        // A fresh /AP dictionary replaces the old one, so any /R or /D entries and
                        // other states are dropped. Only the new normal appearance remains.
                        PdfCosDictionary pCosAppearance = new PdfCosDictionary();
                        pCosAppearance[PdfNames.N] = this.appearance.ContentStreamContainer;
                        this.cosDictionary[PdfNames.AP] = pCosAppearance;

                        this.isStandardAppearance = false;
                    }
                    else
                    {
                        // Setting null also sets the /AP entry to null.
                        this.cosDictionary[PdfNames.AP] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Create annotation appearance by using annotation properties.
        /// </summary>
        /// <param name="overrideExisting">A value indicating whether or not to override existing appearance.</param>
        public void CreateAppearance(bool overrideExisting)
        {
            PdfCosDictionary dictionary = this.cosDictionary[PdfNames.AP] as PdfCosDictionary;
            // Builds only when /AP is missing or not a dictionary, unless overrideExisting forces
            // it. SplitPciture is empty in this base class, so the call has no effect for plain
            // annotations.
            if (dictionary == null || overrideExisting)
            {
                SplitPciture();
            }
        }

        /// <summary>
        /// Chooses the wrapper class from /Subtype. Unlike PdfAction.CreateAction it never returns
        /// null: an unrecognised subtype gets a plain PdfAnnotation whose Type stays Unknown. The
        /// dictionary must be non-null.
        /// </summary>
        internal static PdfAnnotation GenerateProcess(PdfCosDictionary cosDictionary)
        {
            PdfAnnotation annotation = null;
            string subType = cosDictionary.TestProcess("/Subtype","");
            if (subType == "/Text")
            {
                annotation = new PdfTextAnnotation(cosDictionary);
            }
            else if (subType == "/Stamp")
            {
                annotation = new PdfRubberStampAnnotation(cosDictionary);
            }
            else if (subType == "/FileAttachment")
            {
                annotation = new PdfFileAttachmentAnnotation(cosDictionary);
            }
            else if (subType == "/Circle")
            {
                annotation = new PdfCircleAnnotation(cosDictionary);
            }
            else if (subType == "/Square")
            {
                annotation = new PdfSquareAnnotation(cosDictionary);
            }
            else if (subType == "/Ink")
            {
                annotation = new PdfInkAnnotation(cosDictionary);
            }
            else if (subType == "/Line")
            {
                annotation = new PdfLineAnnotation(cosDictionary);
            }           
            else if (subType == "/Link")
            {
                annotation = new PdfLinkAnnotation(cosDictionary);
            }
            else if (subType == "/Highlight")
            {
                // The four text-markup subtypes, Highlight, Underline, StrikeOut and Squiggly, all
                // share one class.
                annotation = new PdfTextMarkupAnnotation(cosDictionary);
            }
            else if (subType == "/Underline")
            {
                annotation = new PdfTextMarkupAnnotation(cosDictionary);
            }
            else if (subType == "/StrikeOut")
            {
                annotation = new PdfTextMarkupAnnotation(cosDictionary);
            }
            else if (subType == "/Squiggly")
            {
                annotation = new PdfTextMarkupAnnotation(cosDictionary);
            }
            else if (subType == "/FreeText")
            {
                annotation = new PdfFreeTextAnnotation(cosDictionary);
            }
            else if (subType == "/Screen")
            {
                annotation = new PdfScreenAnnotation(cosDictionary);
            }
            else if (subType == "/Sound")
            {
                annotation = new PdfSoundAnnotation(cosDictionary);
            }
            else if (subType == "/RichMedia")
            {
                annotation = new PdfRichMediaAnnotation(cosDictionary);
            }
            else if (subType == "/Polygon")
            {
                annotation = new PdfPolygonAnnotation(cosDictionary);
            }
            else if (subType == "/PolyLine")
            {
                annotation = new PdfPolylineAnnotation(cosDictionary);
            }
            else if (subType == "/3D")
            {
                annotation = new Pdf3DAnnotation(cosDictionary);
            }
            else if (subType == "/Redact")
            {
                annotation = new PdfRedactionAnnotation(cosDictionary);
            }
            else
            {
                annotation = new PdfAnnotation(cosDictionary);
            }
            return annotation;
        }

        /// <summary>
        /// Hook for subclasses to build an appearance. It is empty here and is reached through
        /// CreateAppearance.
        /// </summary>
        internal virtual void SplitPciture()
        {
        }

        /// <summary>
        /// Captures the appearance only when /AP /N is a single stream. Any other /N, such as a
        /// dictionary of states, leaves appearance null.
        /// </summary>
        internal virtual void FindDisk()
        {
            PdfCosDictionary appearanceDictionary = this.cosDictionary[PdfNames.AP] as PdfCosDictionary;
            if (appearanceDictionary != null)
            {
                PdfCosStream appearanceStream = appearanceDictionary[PdfNames.N] as PdfCosStream;
                if (appearanceStream != null)
                {
                    this.appearance = new PdfAnnotationAppearance(appearanceStream);

                    appearanceStream.FreeXmlFile = false;
                }
            }
        }

        /// <summary>
        /// Runs once, from the constructor, so later edits to /AA or /A are not reflected in the
        /// action fields.
        /// </summary>
        internal virtual void QuoteVector()
        {
            PdfCosDictionary aaDictionary = this.cosDictionary[PdfNames.AA] as PdfCosDictionary;
            if (aaDictionary != null)
            {
                InitAdditionalAction(aaDictionary, "/E", ref this.enterAction);
                InitAdditionalAction(aaDictionary, "/X", ref this.exitAction);
                InitAdditionalAction(aaDictionary, "/D", ref this.mouseDownAction);
                InitAdditionalAction(aaDictionary, "/U", ref this.mouseUpAction);
                InitAdditionalAction(aaDictionary, "/PO", ref this.pageOpenAction);
                InitAdditionalAction(aaDictionary, "/PC", ref this.pageCloseAction);
                InitAdditionalAction(aaDictionary, "/PV", ref this.pageVisibleAction);
                InitAdditionalAction(aaDictionary, "/PI", ref this.pageInvisibleAction);
            }

            PdfCosDictionary aDictionary = cosDictionary[PdfNames.A] as PdfCosDictionary;
            if (aDictionary != null)
            {
                // Because /A is read after /AA, an /A entry replaces a mouse-up action already
                // taken from /AA /U. An unrecognised /A type sets it to null.
                this.mouseUpAction = PdfAction.CreateAction(aDictionary);
            }
        }

        /// <summary>
        /// Initalize additional action.
        /// </summary>
        /// <param name="aaDictionary">Additinal action dictionary.</param>
        /// <param name="actionKey">Type of action.</param>
        /// <param name="action">PdfAction object corresponing to given action.</param>
        protected void InitAdditionalAction(PdfCosDictionary aaDictionary, string actionKey, ref PdfAction action)
        {
            // Leaves the ref target untouched when the key is missing or not a dictionary, so a
            // previous value survives. An unrecognised action type sets the target to null.
            PdfCosDictionary eActionDictionary = aaDictionary[actionKey] as PdfCosDictionary;
            if (eActionDictionary != null)
            {
                action = PdfAction.CreateAction(eActionDictionary);
            }

        }

        /// <summary>
        /// Walks each /AP entry that resolves to a dictionary and hands it to
        /// ProcessAppearanceResources.
        /// </summary>
        internal void SearchDatabase()
        {
            PdfCosDictionary appearanceDictionary = this.cosDictionary[PdfNames.AP] as PdfCosDictionary;
            if (appearanceDictionary != null)
            {
                foreach (string key in appearanceDictionary.Keys)
                {
                    PdfCosName name = PdfNames.GetMatchingName(key);
                    PdfCosDictionary body = appearanceDictionary[name] as PdfCosDictionary;
                    if (body != null)
                    {
                        ProcessAppearanceResources(body);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a six-element [a b c d e f] matrix for Rotation, using the /Rect width or height
        /// as the translation. For 90, (x,y) maps to (width - y, x), so with width 100, (0,0) goes
        /// to (100,0) and (0,50) to (50,0). Rotation 0 or any unmatched value gives the identity.
        /// Any other rotation needs /Rect, because HidePackage is dereferenced.
        /// </summary>
        internal PdfCosArray AddSelection()
        {
            PdfCosArray matrix = new PdfCosArray(new double[] { 1d, 0, 0, 1d, 0, 0 });
            switch (this.Rotation)
            {
                case 90:
                // The base getter turns -90, -180 and -270 into positive angles, so these negative
                // cases apply to overrides or to values below -360.
                case -270:
                    {
                        double deviceX = this.HidePackage.Width;
                        matrix = new PdfCosArray(new double[] { 0, 1d, -1d, 0, deviceX, 0 });
                        break;
                    }
                case 180:
                case -180:
                    {
                        double deviceX = this.HidePackage.Width;
                        double deviceY = this.HidePackage.Height;
                        // For 180, (x,y) maps to (width - x, height - y).
                        matrix = new PdfCosArray(new double[] { -1d, 0, 0, -1d, deviceX, deviceY });
                        break;
                    }
                case 270:
                case -90:
                    {
                        double deviceY = this.HidePackage.Height;
                        // For 270, (x,y) maps to (y, height - x).
                        matrix = new PdfCosArray(new double[] { 0, -1d, 1d, 0, 0, deviceY });
                        break;
                    }
            }
            return matrix;
        }

        private void ProcessAppearanceResources(PdfCosDictionary appearanceEntry)
        {
            // A /Form subtype means the entry is itself a form XObject, whose /Resources are
            // passed on directly.
            string subType = appearanceEntry.GetKeyValueAsString(PdfNames.Subtype, "");
            if (subType == "/Form")
            {
                PdfCosDictionary resource = appearanceEntry[PdfNames.Resources] as PdfCosDictionary;
                if (resource != null)
                {
                    GroupProvider.OrderDrive(resource);
                }
            }
            else
            {
                // Otherwise the entry is treated as a map of appearance states. Each state that is
                // a dictionary has its /Resources passed on, and deeper nesting is not visited.
                string[] keys = appearanceEntry.Keys;
                PdfCosName match = null;
                for (int i = 0; i < keys.Length; i++)
                {
                    match = PdfNames.GetMatchingName(keys[i]);
                    PdfCosDictionary body = appearanceEntry[match] as PdfCosDictionary;
                    if (body != null)
                    {
                        PdfCosDictionary resource = body[PdfNames.Resources] as PdfCosDictionary;
                        if (resource != null)
                        {
                            GroupProvider.OrderDrive(resource);
                        }
                    }
                }
            }
        }

        // Check if the given annotation flag is set.
        private bool IsFlagSet(int mask)
        {
            // A missing or non-numeric /F counts as 0, so every flag then reads false.
            int flag = 0;
            PdfCosNumber f = this.cosDictionary[PdfNames.F] as PdfCosNumber;
            if (f != null)
            {
                flag = (int)f.Value;
            }
            // All bits of the mask must be set. With /F 6, Hidden (2) and Print (4) are true and
            // NoView (32) is false.
            return ((flag & (mask)) == mask);
        }
    }
}
