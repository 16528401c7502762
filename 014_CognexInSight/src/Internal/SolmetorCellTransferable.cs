using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// A class that can be used as a wrapper around a cell string so that it
	/// can be put on the Windows clipboard.
	/// </summary>
	/// <since>1.0</since>
	[Serializable, ComVisible(false)]
	public sealed class SolmetorCellTransferable : ISolmetorCellClipboard
	{
		/// <summary>
		/// Holds the serialized cell range exactly as given; the array is not copied, so the caller
		/// must not change it after SetClipboard.
		/// </summary>
		private readonly byte[] mRawData;

		private SolmetorCellTransferable(byte[] rawData)
		{
			mRawData = rawData;
		}

		/// <summary>
		/// Returns true if this cell data is the data on the clipboard.
		/// </summary>
		/// <since>1.0</since>
		public bool IsDataOnClipboard
		{
			get
			{
				// Equality is byte-for-byte against the clipboard copy; a null or different-length
				// buffer on either side counts as not present.
				byte[] buffer = GetClipboard();
				if (buffer == null || mRawData == null || buffer.Length != mRawData.Length)
					return false;
				for (int i = 0; i < buffer.Length; i++)
					if (buffer[i] != mRawData[i])
						return false;
				return true;
			}
		}

		/// <summary>
		/// Gets the data cell buffer that is on the clipboard
		/// </summary>
		/// <returns>a byte[] of the data cell on the clipboard or null if
		/// there is not a Cell on the clipboard.</returns>
		/// <since>1.0</since>
		public static byte[] GetClipboard()
		{
			byte[] buffer = null;
			IDataObject data = Clipboard.GetDataObject();
			// Only data put there by SetClipboard in this format is recognized; plain text from
			// other programs yields null.
			if (data != null && data.GetDataPresent(typeof(SolmetorCellTransferable)))
			{
				object o = data.GetData(typeof(SolmetorCellTransferable));
				if (o is SolmetorCellTransferable)
				{
					SolmetorCellTransferable transfer = (SolmetorCellTransferable)o;
					buffer = transfer.mRawData;
				}
			}
			return buffer;
		}

		/// <since>1.0</since>
		public static SolmetorCellRange GetCellRange()
		{
			// Any parse failure is swallowed, so callers get SolmetorCellRange.Empty both for an empty
			// clipboard and for unreadable data.
			SolmetorCellRange cellRange = SolmetorCellRange.Empty;
            Stream inStream = null;
			try
			{
				byte[] data = GetClipboard();
				if (data != null)
				{
					inStream = new System.IO.MemoryStream(data);
					cellRange = Snippet.GetCellRange(inStream, true);
				}
			}
			catch { }
			finally
			{
                // Closed in finally so the stream is released even when parsing throws.
                if (inStream != null)
				    inStream.Close();
			}
			return cellRange;
		}

		/// <summary>
		/// Sets the cell data to be placed on the clipboard
		/// </summary>
		/// <param name="buffer">A byte[] of the cell range to be placed on the clipboard.</param>
		/// <since>1.0</since>
		public static SolmetorCellTransferable SetClipboard(byte[] buffer)
		{
			SolmetorCellTransferable myTransferable = null;
			// A null buffer leaves the clipboard untouched and returns null.
			if (buffer != null)
			{
				myTransferable = new SolmetorCellTransferable(buffer);
				// need to send some unicode data so Excel will take it
				IDataObject data = new DataObject(myTransferable);
				// The text is only a placeholder so spreadsheet programs accept the paste; the
				// real cell data travels in the SolmetorCellTransferable format.
				data.SetData(DataFormats.UnicodeText,"1  2 3");
				Clipboard.SetDataObject(data);
			}
			return myTransferable;
		}

		/// <summary>
		/// Sets the cell data to be placed on the clipboard
		/// </summary>
		/// <param name="buffer">A byte[] of the cell range to be placed on the clipboard.</param>
		/// <param name="cellData">A string of the cell data.</param>
		/// <since>1.0</since>
		public static SolmetorCellTransferable SetClipboard(byte[] buffer, string cellData)
		{
			SolmetorCellTransferable myTransferable = null;
			if (buffer != null)
			{
				myTransferable = new SolmetorCellTransferable(buffer);
				// need to send some unicode data so Excel will take it
				IDataObject data = new DataObject(myTransferable);
				// Unlike the one-argument overload, the caller supplies the text, so other
				// programs paste the actual cell contents.
				data.SetData(DataFormats.UnicodeText, cellData);
				Clipboard.SetDataObject(data);
			}
			return myTransferable;
		}

		/// <summary>
		/// Gets a boolean value that indicates whether or not cell data is on the clipboard
		/// </summary>
		/// <since>1.0</since>
		public static bool ClipboardDataPresent
		{
			get
			{
				IDataObject data = Clipboard.GetDataObject();
				return (data != null && data.GetDataPresent(typeof(SolmetorCellTransferable)));
			}
		}
	}
}
