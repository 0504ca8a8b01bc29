namespace Mivoza.Pdf.Annotations
{
    using System.Collections.ObjectModel;
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Represents a collection of 3D cross sections. 
    /// </summary>
    public class Pdf3DCrossSectionCollection : Collection<Pdf3DCrossSection>
    {
        private PdfCosDictionary cosDictionary;

        internal Pdf3DCrossSectionCollection(PdfCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
            // /SA entries that are not dictionaries are skipped.
            var collection = cosDictionary.QuoteConfig("/SA", null);
            if (collection != null)
            {
                for (int i = 0; i < collection.Length; i++)
                {
                    PdfCosDictionary cosCrossSection = collection[i] as PdfCosDictionary;
                    if (cosCrossSection != null)
                    {
                        var crossSection = new Pdf3DCrossSection(cosCrossSection);
                        // base.InsertItem so that loading does not write back into /SA, which
                        // already holds the dictionary.
                        base.InsertItem(this.Count, crossSection);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a 3D cross section into a specified index in this collection.
        /// </summary>
        /// <param name="index">Position in collection where to insert a new cross section.</param>
        /// <param name="newItem">Cross section to insert in the collection.</param>
        protected override void InsertItem(int index, Pdf3DCrossSection newItem)
        {
            var collection = this.cosDictionary.QuoteConfig("/SA", null);
            if (collection == null)
            {
                collection = new PdfCosArray();
                this.cosDictionary[PdfNames.SA] = collection;
            }
            // Items whose dictionary is already in the array are ignored entirely, not added to
            // the collection.
            if (collection.IndexOf(newItem.CosDictionary) == -1)
            {
                base.InsertItem(index, newItem);
                collection.Insert(index, newItem.CosDictionary);
            }
        }

        /// <summary>
        /// Replaces a 3D cross section at specified index in the collection with a specified cross section.
        /// </summary>
        /// <param name="index">Index of the cross section to replace.</param>
        /// <param name="newItem">Value to replace the current value at specified index in the collection.</param>
        protected override void SetItem(int index, Pdf3DCrossSection newItem)
        {
            var collection = this.cosDictionary.QuoteConfig("/SA", null);
            if (collection == null)
            {
                collection = new PdfCosArray();
                this.cosDictionary[PdfNames.SA] = collection;
            }
            base.SetItem(index, newItem);
            // Assumes the array index matches the collection index; skipped non-dictionary entries
            // break that match.
            collection[index] = newItem.CosDictionary;
        }

        /// <summary>
        /// Removes a 3D cross section from collection at a specified index.
        /// </summary>
        /// <param name="index">Index of the item/cross section to remove.</param>
        protected override void RemoveItem(int index)
        {
            Pdf3DCrossSection removedItem = this[index];
            base.RemoveItem(index);
            PdfCosArray collection = this.cosDictionary[PdfNames.SA] as PdfCosArray;
            if (collection != null)
            {
                collection.Remove(removedItem.CosDictionary);
                if (collection.Length == 0)
                {
                    // An empty /SA array is removed rather than left empty.
                    this.cosDictionary[PdfNames.SA] = null;
                }
            }
        }

        /// <summary>
        /// Removes all elements from the Pdf3DCrossSectionCollection.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            // Drops the whole /SA entry, including any non-dictionary entries the collection never
            // held.
            this.cosDictionary[PdfNames.SA] = null;
        }
    }
}
