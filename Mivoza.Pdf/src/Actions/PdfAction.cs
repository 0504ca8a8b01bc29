/*
 * Base class for typed wrappers around PDF action dictionaries. CreateAction reads /S and builds
 * the matching subclass. It returns null for a null dictionary or an unrecognised type. The base
 * constructor keeps the dictionary and, when /Next is an array, wraps its entries in a
 * PdfActionCollection. That collection calls CreateAction for each dictionary entry, so chained
 * actions are built recursively. CosAction exposes the same dictionary the subclass reads, so
 * edits through it change the wrapped dictionary itself.
 */
namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Abstract base class for PDF actions.
    /// </summary>
    public abstract class PdfAction
    {
        // PdfCosDictionary corresponding to this action.
        private PdfCosDictionary cosDictionary;
        /// <summary>
        /// Null unless /Next holds an array, so a /Next given as a single dictionary is not
        /// wrapped. The collection mirrors its own edits into that same array.
        /// </summary>
        private PdfActionCollection nextActionCollection;

        /// <summary>
        /// Initializes a new instance of PdfAction class.
        /// </summary>
        /// <param name="cosAction">PdfCosDictionary encapsulated by this PdfAction.</param>
        protected PdfAction(PdfCosDictionary cosAction)
        {
            // The dictionary must be non-null because the next line indexes it; CreateAction is
            // the path that guards against null.
            this.cosDictionary = cosAction;
            PdfCosArray nextActions = cosAction[PdfNames.Next] as PdfCosArray;
            if (nextActions != null)
            {
                this.nextActionCollection = new PdfActionCollection(nextActions);
            }
        }

        /// <summary>
        /// Gets PdfCosDictionary corresponding to this PdfAction object.
        /// </summary>
        public PdfCosDictionary CosAction
        {
            get
            {
                return this.cosDictionary;
            }
        }

        /// <summary>
        /// Creates PdfAction object by passing corresponding PdfCosDictionary
        /// </summary>
        /// <param name="cosAction">Some action PdfCosDictionary</param>
        /// <returns>PdfAction object.</returns>
        public static PdfAction CreateAction(PdfCosDictionary cosAction)
        {
            PdfAction action = null;
            if (cosAction != null)
            {
                // /S is compared with its leading slash. A missing /S falls to the default
                // argument and matches no branch.
                string actionType = cosAction.TestProcess("/S", "");
                if (actionType == "/GoTo")
                {
                    action = new PdfGoToAction(cosAction);
                }
                else if (actionType == "/GoToR")
                {
                    action = new PdfRemoteGoToAction(cosAction);
                }
                else if (actionType == "/Launch")
                {
                    action = new PdfLaunchAction(cosAction);
                }
                else if (actionType == "/URI")
                {
                    action = new PdfUriAction(cosAction);
                }
                else if (actionType == "/JavaScript")
                {
                    action = new PdfJavaScriptAction(cosAction);
                }
                else if (actionType == "/SubmitForm")
                {
                    action = new PdfSubmitFormAction(cosAction);
                }
                else if (actionType == "/ResetForm")
                {
                    action = new PdfResetFormAction(cosAction);
                }
                else if (actionType == "/Hide")
                {
                    action = new PdfHideAction(cosAction);
                }
                else if (actionType == "/Named")
                {
                    action = new PdfNamedAction(cosAction);
                }
                else if (actionType == "/GoTo3DView")
                {
                    action = new PdfGoTo3DViewAction(cosAction);
                }
            }

            // Null for a null dictionary or an unrecognised type, so PdfActionCollection can hold
            // null items and callers must check the result.
            return action;
        }
    }
}
