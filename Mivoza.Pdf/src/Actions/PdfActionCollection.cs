namespace Mivoza.Pdf.Actions
{
    using System.Collections.ObjectModel;
    using Mivoza.Pdf.Core.Cos;
    using System.Collections.Generic;

    /// <summary>
    /// Collection of PdfAction objects.
    /// </summary>
    public class PdfActionCollection : Collection<PdfAction>
    {
        private PdfCosArray cosArray;
        internal PdfActionCollection(PdfCosArray cosArray)
        {
            // Kept so later inserts and removals are mirrored into the underlying array.
            this.cosArray = cosArray;
            // initialize collection form cos array
            for (int i = 0; i < cosArray.Length; i++)
            {
                PdfCosDictionary cosAction = cosArray[i] as PdfCosDictionary;
                if (cosAction != null)
                {
                    PdfAction action = PdfAction.CreateAction(cosAction);
                    // Calls the base method directly so the override does not write the dictionary
                    // back into the array it was read from.
                    base.InsertItem(this.Count, action);
                }
            }
        }

        /// <summary>
        /// Inserts an PdfAction at the specified index
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="newAction">The object to insert. The value can be null for reference types.</param>
        protected override void InsertItem(int index, PdfAction newAction)
        {
            base.InsertItem(index, newAction);
            // insert action in array
            if (this.cosArray.IndexOf(newAction.CosAction) == -1)
            {
                this.cosArray.Insert(index, newAction.CosAction);
            }
        }

        /// <summary>
        /// Replaces element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="action">The new value for the element at the specified index. The value can be null for reference types.</param>
        protected override void SetItem(int index, PdfAction action)
        {
            PdfAction oldAction = this[index];
            base.SetItem(index, action);
            int cosIndex = oldAction != null ? this.cosArray.IndexOf(oldAction.CosAction) : -1;
            if (cosIndex != -1)
            {
                this.cosArray.Remove(oldAction.CosAction);
                if (action != null)
                {
                    this.cosArray.Insert(cosIndex, action.CosAction);
                }
            }
        }

        /// <summary>
        /// Removes the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            // Captured before the base removal because the item is no longer reachable by index
            // afterwards.
            PdfAction removedAction = this[index];
            base.RemoveItem(index);
            if (removedAction != null)
            {
                // Removes by dictionary, so the first matching entry goes even if the array order
                // differs from the collection.
                this.cosArray.Remove(removedAction.CosAction);
            }
        }

        /// <summary>
        /// Removes all elements from the PdfActionCollection. 
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            this.cosArray.Clear();
        }
    }
}
