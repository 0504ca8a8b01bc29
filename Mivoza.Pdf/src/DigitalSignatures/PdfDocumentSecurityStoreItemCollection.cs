/*
 * Mirrors a COS array of streams as a collection of store items, forwarding each insert, replace,
 * removal and clear to the same array at the same index so the two lists stay in step.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using System.Collections.ObjectModel;


namespace Mivoza.Pdf.DigitalSignatures
{
	/// <summary>
	/// Represents a collection of DSS items.
	/// </summary>
	/// <seealso cref="System.Collections.ObjectModel.Collection{Mivoza.Pdf.DigitalSignatures.PdfDocumentSecurityStoreItem}" />
	public class PdfDocumentSecurityStoreItemCollection : Collection<PdfDocumentSecurityStoreItem>
	{
		private PdfCosArray itemsArray;

		internal PdfDocumentSecurityStoreItemCollection (PdfCosArray itemsArray)
		{
			this.itemsArray = itemsArray;
			for (int i = 0; i < itemsArray.Length; i++)
			{
				// base.InsertItem is called directly so loading skips the override, which would
				// insert each stream into the array a second time; entries that are not streams
				// become items wrapping null.
				base.InsertItem (i, new PdfDocumentSecurityStoreItem (itemsArray[i] as PdfCosStream));
			}
		}

		/// <exclude />
		protected override void InsertItem (int index, PdfDocumentSecurityStoreItem newItem)
		{
			// Adding an item that is already present does nothing, so neither the collection nor
			// the array changes.
			if (this.IndexOf (newItem) == -1)
			{
				base.InsertItem (index, newItem);
				itemsArray.Insert (index, newItem.CosStream);
			}
		}

		/// <exclude />
		protected override void SetItem (int index, PdfDocumentSecurityStoreItem newItem)
		{
			base.SetItem (index, newItem);
			this.itemsArray[index] = newItem.CosStream;
		}

		/// <exclude />
		protected override void RemoveItem (int index)
		{
			base.RemoveItem (index);
			this.itemsArray.RemoveAt (index);
		}

		/// <exclude />
		protected override void ClearItems ()
		{
			base.ClearItems ();
			this.itemsArray.Clear ();
		}
	}
}
