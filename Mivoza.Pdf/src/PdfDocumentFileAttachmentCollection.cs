/*
 * Loads the catalog's embedded-files name tree into a flat array of key and file specification
 * pairs, then keeps that array, and the catalog's AF array when present, in step with the
 * collection. Item k sits at array positions 2k and 2k+1, and each override keeps that pairing.
 * ChangeToolbar rewrites every key through ViewDesigner and then sorts the items by key in ordinal
 * order, with each swap passing through SetItem so the array is reordered as well.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Pcl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Mivoza.Pdf
{
	/// <summary>
	/// Represents a PDF document file attachment collection.
	/// </summary>
	[System.Reflection.DefaultMember("Item")]
	public class PdfDocumentFileAttachmentCollection : Collection<PdfDocumentFileAttachment>
	{
		private PdfCosArray associatedFiles = null;
		private PdfCosArray namesArray;

		internal PdfDocumentFileAttachmentCollection(PdfCosDictionary catalog)
		{
			PdfCosDictionary names = catalog[PdfNames.Names] as PdfCosDictionary;
			if (names != null)
			{
				PdfCosDictionary embeddedFiles = names[PdfNames.EmbeddedFiles] as PdfCosDictionary;
				if (embeddedFiles != null)
				{
					this.namesArray = FlattenNameTree (embeddedFiles);
				}
			}

			// Without a Names or EmbeddedFiles dictionary, the collection starts over a new empty
			// array that is not attached to the catalog.
			if (this.namesArray == null)
			{
				this.namesArray = new PdfCosArray ();
			}

			// AF is optional; when it is absent, attachment changes touch only the name array.
			this.associatedFiles = catalog["/AF"] as PdfCosArray;

			// Pairs are read in steps of two, so array [k0, d0, k1, d1] gives items 0 and 1;
			// base.InsertItem skips the override so nothing is added to the arrays again.
			for (int i = 0; i < this.namesArray.Length; i = i + 2)
			{
				PdfCosDictionary namesValue = this.namesArray[i + 1] as PdfCosDictionary;
				PdfDocumentFileAttachment newItem = new PdfDocumentFileAttachment (namesValue);
				newItem.Key = this.namesArray[i] as PdfCosString;
				base.InsertItem (i / 2, newItem);
			}
		}

		/// <exclude />
		internal PdfCosArray NamesArray
		{
			get { return this.namesArray; }
		}


		/// <exclude />
		private PdfCosArray FlattenNameTree (PdfCosDictionary rootNode)
		{
			PdfCosArray result = new PdfCosArray ();
			this.CollectNames (result, rootNode);
			return result;
		}

		private void CollectNames (PdfCosArray result, PdfCosDictionary node)
		{
			this.CollectNames (result, node, new List<PdfCosDictionary> ());
		}

		private void CollectNames (PdfCosArray result, PdfCosDictionary node, List<PdfCosDictionary> visited)
		{
			// A node already visited, compared by reference, is skipped, so a Kids chain that
			// loops back ends instead of recursing forever.
			foreach (PdfCosDictionary seen in visited)
			{
				if (Object.ReferenceEquals (seen, node))
				{
					return;
				}
			}
			visited.Add (node);

			PdfCosArray names = node[PdfNames.Names] as PdfCosArray;
			if (names != null)
			{
				for (int i = 0; i < names.Length; i = i + 2)
				{
					PdfCosString file = names[i] as PdfCosString;
					PdfCosDictionary aFile = names[i + 1] as PdfCosDictionary;

					// Only the value is checked, so a pair whose value is not a dictionary is
					// dropped.
					if (aFile != null)
					{
						result.Add (file);
						result.Add (aFile);
					}
				}
			}

			PdfCosArray kids = node[PdfNames.Kids] as PdfCosArray;
			if (kids != null)
			{
				for (int i = 0; i < kids.Length; i++)
				{
					PdfCosDictionary kid = kids[i] as PdfCosDictionary;

					if (kid != null)
					{
						this.CollectNames (result, kid, visited);
					}
				}
			}
		}

		/// <exclude />
		protected override void InsertItem (int index, PdfDocumentFileAttachment newItem)
		{
			if (this.IndexOf (newItem) == -1)
			{
				base.InsertItem (index, newItem);
				// An empty key is filled in place with the tick count followed by the new Count,
				// e.g. ticks 500 and Count 3 give "5003".
				if (String.IsNullOrEmpty (newItem.Key.Value))
				{
					newItem.Key.Value = DateTime.Now.Ticks.ToString () + this.Count.ToString ();
				}
				// The key goes in before the dictionary so the pair lands at 2*index and
				// 2*index+1.
				this.namesArray.Insert (index * 2, newItem.Key);
				this.namesArray.Insert (index * 2 + 1, newItem.FileSpecification.CosDictionary);


				// A file specification is added to AF only once, even when several items share it.
				if (this.associatedFiles != null && this.associatedFiles.IndexOf (newItem.FileSpecification.CosDictionary) == -1)
				{
					this.associatedFiles.Add (newItem.FileSpecification.CosDictionary);
				}
			}
		}

		/// <exclude />
		protected override void SetItem (int index, PdfDocumentFileAttachment newItem)
		{
			base.SetItem (index, newItem);
			this.namesArray[index * 2] = newItem.Key;
			this.namesArray[index * 2 + 1] = newItem.FileSpecification.CosDictionary;

			if (this.associatedFiles != null && this.associatedFiles.IndexOf (newItem.FileSpecification.CosDictionary) == -1)
			{
				this.associatedFiles.Add (newItem.FileSpecification.CosDictionary);
			}
		}

		/// <exclude />
		protected override void RemoveItem (int index)
		{
			PdfDocumentFileAttachment item = this[index];
			base.RemoveItem (index);
			// The value at 2*index+1 is removed first so that the key's position 2*index is still
			// valid for the second removal.
			this.namesArray.RemoveAt (index * 2 + 1);
			this.namesArray.RemoveAt (index * 2);
			if (this.associatedFiles != null && this.associatedFiles.IndexOf (item.FileSpecification.CosDictionary) != -1)
			{
				this.associatedFiles.Remove (item.FileSpecification.CosDictionary);
			}
		}

		/// <exclude />
		protected override void ClearItems ()
		{
			// Both arrays are emptied before the base list, and AF is cleared entirely, including
			// entries not tied to any attachment.
			this.namesArray.Clear ();
			if (this.associatedFiles != null)
			{
				this.associatedFiles.Clear ();
			}
			base.ClearItems ();
		}

		/// <exclude />
		internal void ChangeToolbar ()
		{
			bool flag = false;
			ViewDesigner viewDesigner = ViewDesigner.OpenDialog;
			
			for (int i = 0; i < this.Count; i++)
			{
				// Each key is passed through ViewDesigner.OrderProcess and then RegisterXmlFile,
				// and the result replaces the key text in place.
				this[i].Key.Value = viewDesigner.RegisterXmlFile (viewDesigner.OrderProcess (this[i].Key.Value));
			}

			// Bubble sort by String.CompareOrdinal that repeats until a full pass makes no swap;
			// each swap goes through SetItem, so namesArray follows the new order.
			while (!flag)
			{
				flag = true;
				for (int i = 0; i < this.Count - 1; i++)
				{
					if (String.CompareOrdinal (this[i].Key.Value, this[i + 1].Key.Value) > 0)
					{
						var temp = this[i];
						this[i] = this[i + 1];
						this[i + 1] = temp;
						flag = false;
					}
				}
			}
		}
	}
}
