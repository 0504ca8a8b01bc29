/*
 * Loads the catalog's JavaScript name tree into a flat array of name and action dictionary pairs
 * and mirrors every collection change into it, with item k at positions 2k and 2k+1. Loading walks
 * Names and Kids with a visited list to avoid cycles and rebuilds a block from each action
 * dictionary. SortByName orders the items by name through SetItem so the array follows.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Mivoza.Pdf
{
	/// <summary>
	/// Represents a PDF javascript block collection.
	/// </summary>
	[System.Reflection.DefaultMember("Item")]
	public class PdfJavaScriptBlockCollection : Collection<PdfJavaScriptBlock>
	{
		private PdfCosArray namesArray = null;

		/// <exclude />
		internal PdfJavaScriptBlockCollection(PdfCosDictionary catalog)
		{
			PdfCosDictionary names = catalog[PdfNames.Names] as PdfCosDictionary;
			if (names != null)
			{
				PdfCosDictionary javascript = names[PdfNames.JavaScript] as PdfCosDictionary;
				if (javascript != null)
				{
					this.namesArray = this.FlattenNameTree(javascript);
				}
			}
			// Without a JavaScript tree the array is new and is not placed in the catalog.
			if (this.namesArray == null)
			{
				this.namesArray = new PdfCosArray();
			}

			for (int i = 0; i < this.namesArray.Length; i = i + 2)
			{
				PdfCosDictionary namesValue = this.namesArray[i + 1] as PdfCosDictionary;

				// The block builds its own action dictionary and copies or converts the JS entry
				// into it, so its ActionDictionary is not the dictionary read from the tree.
				PdfJavaScriptBlock newItem = new PdfJavaScriptBlock(namesValue);
				newItem.Key = this.namesArray[i] as PdfCosString;
				base.InsertItem(i / 2, newItem);
			}
		}

		/// <exclude />
		internal PdfCosArray NamesArray
		{
			get { return this.namesArray; }
		}

		/// <exclude />
		private PdfCosArray FlattenNameTree(PdfCosDictionary rootNode)
		{
			PdfCosArray cosArray = new PdfCosArray();
			CollectNames(cosArray, rootNode);
			return cosArray;
		}

		private void CollectNames(PdfCosArray result, PdfCosDictionary node)
		{
			CollectNames(result, node, new List<PdfCosDictionary>());
		}

		private void CollectNames(PdfCosArray result, PdfCosDictionary node, List<PdfCosDictionary> visited)
		{
			foreach (PdfCosDictionary seen in visited)
			{
				if (Object.ReferenceEquals(seen, node))
				{
					return;
				}
			}
			visited.Add(node);

			PdfCosArray names = node[PdfNames.Names] as PdfCosArray;
			if (names != null)
			{
				// Integer halving ignores a trailing unpaired entry, e.g. a length of 5 gives 2
				// pairs; pairs with a non-string name or a non-dictionary value are dropped.
				int num = names.Length / 2;
				for (int i = 0; i < num; i++)
				{
					PdfCosString name = names[2 * i] as PdfCosString;
					PdfCosDictionary js = names[2 * i + 1] as PdfCosDictionary;

					if (name != null && js != null)
					{
						result.Add(name);
						result.Add(js);
					}
				}
			}
			PdfCosArray kids = node[PdfNames.Kids] as PdfCosArray;
			if (kids != null)
			{
				for (int i = 0; i < kids.Length; i++)
				{
					PdfCosDictionary cosDictionary = kids[i] as PdfCosDictionary;

					if (cosDictionary != null)
					{
						CollectNames(result, cosDictionary, visited);
					}
				}
			}
		}


		/// <exclude />
		protected override void InsertItem(int index, PdfJavaScriptBlock newItem)
		{
			if (this.IndexOf(newItem) == -1)
			{
				base.InsertItem(index, newItem);
				// A block with no name gets a generated key of ticks followed by the new Count,
				// e.g. ticks 500 and Count 3 give "5003"; the block's own Key is not updated, so
				// Name stays empty.
				if (String.IsNullOrEmpty(newItem.Name))
				{
					this.namesArray.Insert(index * 2, new PdfCosString(DateTime.Now.Ticks.ToString() + this.Count.ToString()));
				}
				else
				{
					this.namesArray.Insert(index * 2, newItem.Key);
				}
				this.namesArray.Insert(index * 2 + 1, newItem.ActionDictionary);
			}
		}

		/// <exclude />
		protected override void SetItem(int index, PdfJavaScriptBlock newItem)
		{
			base.SetItem(index, newItem);
			if (String.IsNullOrEmpty(newItem.Name))
			{
				// Here the generated key uses the index instead of the count, e.g. ticks 500 at
				// index 2 give "5002".
				this.namesArray[index * 2] = new PdfCosString(DateTime.Now.Ticks.ToString() + index.ToString());
			}
			else
			{
				this.namesArray[index * 2] = newItem.Key;
			}
			this.namesArray[index * 2 + 1] = newItem.ActionDictionary;
		}

		/// <exclude />
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			// The value is removed first, then the key, so position 2*index still points at the
			// key.
			this.namesArray.RemoveAt(index * 2 + 1);
			this.namesArray.RemoveAt(index * 2);
		}

		/// <exclude />
		protected override void ClearItems()
		{
			this.namesArray.Clear();
			base.ClearItems();
		}

		/// <exclude />
		internal void SortByName()
		{
			bool flag = false;
			while (!flag)
			{
				flag = true;
				for (int i = 0; i < this.Count - 1; i++)
				{
					// Names are compared with string.CompareTo, which is culture-sensitive, unlike
					// the ordinal comparison used for attachments; swaps go through SetItem so
					// namesArray is reordered too.
					if (this[i].Name.CompareTo(this[i + 1].Name) > 0)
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
