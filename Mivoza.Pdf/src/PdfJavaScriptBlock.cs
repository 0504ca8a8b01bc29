using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Pcl;
using System;

namespace Mivoza.Pdf
{
	/// <summary>
	/// Represents a javascript block.
	/// </summary>
	public class PdfJavaScriptBlock
	{
		private PdfCosDictionary actionDictionary = null;
		private PdfCosString name = null;

		/// <exclude />
		public PdfJavaScriptBlock()
		{
			PdfCosStream scriptStream = new PdfCosStream();
			// The action is built with S set to JavaScript and an empty stream as JS, which the
			// loading constructor then replaces.
			this.actionDictionary = new PdfCosDictionaryContainer();
			this.actionDictionary[PdfNames.S] = PdfNames.JavaScript;
			this.actionDictionary[PdfNames.JS] = scriptStream;

			this.name = new PdfCosString();
		}

		/// <exclude />
		internal PdfJavaScriptBlock(PdfCosDictionary cosDictionary)
			: this()
		{
			PdfCosObject js = cosDictionary[PdfNames.JS];
			// case no js element
			if (js == null)
			{
				js = new PdfCosStream();
				this.actionDictionary[PdfNames.JS] = js; 
			}
			else if(js is PdfCosString)
			{
				string source = ((PdfCosString)js).Value;
				js = new PdfCosStream();
				this.actionDictionary[PdfNames.JS] = js;
				this.SourceCode = source;
			}
			else
			{
				this.actionDictionary[PdfNames.JS] = js;
			}
		}

		/// <exclude />
		internal PdfCosDictionary ActionDictionary
		{
			get { return this.actionDictionary; }
		}

		/// <exclude />
		internal PdfCosString Key
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Gets the name of the block.
		/// </summary>
		/// <value>
		/// The name of the block.
		/// </value>
		public string Name
		{
			get { return this.name.Value; }
		}

		/// <summary>
		/// Sets the source code.
		/// </summary>
		/// <value>
		/// The source code.
		/// </value>
		/// <exception cref="System.ArgumentNullException">Script;script cannot be null.</exception>
		public string SourceCode
		{
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ("Script", "script cannot be null.");
				}

				// The text is encoded with the same codec that is used for attachment names.
				byte[] buffer = ViewDesigner.OpenDialog.OrderProcess(value);
				PdfBlockStream blockStream = new PdfBlockStream();
				blockStream.Write(buffer, 0, buffer.Length);
				buffer = null;

				PdfCosStream js = this.actionDictionary[PdfNames.JS] as PdfCosStream;
				// Only scripts longer than 32 bytes are Flate-compressed; shorter ones are stored
				// as they are, with no Filter entry.
				if (blockStream.Length > 32)
				{
					blockStream = (PdfBlockStream)OptionsToken.CheckQueue(blockStream);
					js[PdfNames.Filter] = PdfNames.FlateDecode;
				}
				else
				{
					js[PdfNames.Filter] = null;
				}
				js.InternalStream = blockStream;
			}
		}
	}
}
