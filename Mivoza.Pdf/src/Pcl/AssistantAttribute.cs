/*
 * Wraps a BitmapEventArgs filter and turns bytes into output in two stages: decode sizes and fills
 * a buffer for one chunk, FinalizeCode collects what the filter still holds, and Decode joins both
 * into one array.
 */
using System;
using System.IO;

namespace Mivoza.Pdf.Pcl
{
	internal class AssistantAttribute
	{
		private BitmapEventArgs filter;

		public AssistantAttribute(bool flag, byte[] primaryData, byte[] secondaryData)
		{
			filter = new BitmapEventArgs();
			// The filter gets secondaryData ahead of primaryData; when flag is set, secondaryData
			// is also run through decode and its output discarded.
			filter.ChangeToolbar(flag, secondaryData, primaryData);

			if (flag)
				decode(secondaryData, 0, secondaryData.Length);
		}

		internal byte[] decode(byte[] input, int offset, int count)
		{
			int outputLength = filter.CheckQueue(count);

			byte[] output = null;
			// A size of zero or less leaves the buffer null, so callers must check for null.
			if (outputLength > 0)
			{
				output = new byte[outputLength];
			}
			else
			{
				outputLength = 0;
			}

			filter.RegisterXmlFile(input, offset, count, output, 0);

			return output;
		}

		internal byte[] FinalizeCode()
		{
			int outputLength = filter.InsertClient(0);

			byte[] output = new byte[outputLength];

			int bytesWritten = 0;

			bytesWritten = filter.InsertActivity(output, 0);
			// The filter may write fewer bytes than it sized; 16 sized and 11 written returns an
			// 11-byte copy.
			if (bytesWritten != output.Length)
			{
				byte[] trimmed = new byte[bytesWritten];
				Array.Copy(output, 0, trimmed, 0, bytesWritten);
				return trimmed;
			}

			return output;
		}

		internal byte[] Decode(byte[] input)
		{
			using (MemoryStream outputStream = new MemoryStream())
			{
				byte[] output = decode(input, 0, input.Length);
				if (output != null && output.Length > 0)
				{
					outputStream.Write(output, 0, output.Length);
				}

				// An exception from finalization is caught, so the result then holds only the
				// decode bytes.
				try
				{
					byte[] finalBlock = FinalizeCode();
					outputStream.Write(finalBlock, 0, finalBlock.Length);
				}
				catch
				{ }

				return outputStream.ToArray();
			}
		}
	}
}
