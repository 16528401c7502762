/*
 * Wraps a WinForms data object, such as one from a drag-drop or the clipboard, and forwards every
 * IDataObject call to it unchanged. The constructor builds a fixed list of file names, taken
 * either from the FileDrop path list or by parsing the FileGroupDescriptorW stream. When
 * FileContents is also present, enumeration asks the COM view of the same object for each file's
 * bytes by item index. Each name and its bytes, or null, are paired in a SolmetorFileDropObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Cognex.Common;

namespace Cognex.Explorer.Framework
{
	/// <summary>
	/// Wraps the functionality of a <see cref="IDataObject"/> and provides
	/// supplemental information that would otherwise not be available.
	/// </summary>
	public sealed class SolmetorFileDataObject : IDataObject, IEnumerable<SolmetorFileDropObject>
	{
		#region Constructor, data members.

		public const string FileContents = "FileContents";
		public const string FileGroupDescriptorW = "FileGroupDescriptorW";
		public const string MsSourceUrl = "msSourceUrl";

		/// <summary>
		/// Each descriptor record is 592 bytes. Its name field starts at byte 72 and spans 520
		/// bytes, which is 260 UTF-16 characters padded with nulls.
		/// </summary>
		private const int DescriptorSize = 592;
		private const int DescriptorFileNameIndex = 72;
		private const int DescriptorFileNameSize = 520;

		private readonly IDataObject mDataObject;
		/// <summary>
		/// The same object cast to the COM interface; it is needed because only the COM GetData
		/// accepts an item index through FORMATETC.lindex.
		/// </summary>
		private readonly System.Runtime.InteropServices.ComTypes.IDataObject mComObject;
		private readonly List<string> mFileList = new List<string>();
		/// <summary>
		/// Captured once at construction, and decides whether enumeration fetches any bytes.
		/// </summary>
		private readonly bool mFileContentsPresent;

		public SolmetorFileDataObject(IDataObject dataObject)
		{
			if (dataObject == null)
			{
				throw new ArgumentNullException("dataObject");
			}
			this.mDataObject = dataObject;
			// An object that does not implement the COM interface throws InvalidCastException
			// here, before any file list is built.
			this.mComObject = (System.Runtime.InteropServices.ComTypes.IDataObject)dataObject; //If this fails, it will throw an exception...

			// The list is filled once, so Count, HasFiles and GetFileName do not change
			// afterwards.
			this.FillFileList();

			this.mFileContentsPresent = this.mDataObject.GetDataPresent(FileContents);
		}

		#endregion Constructor, data members.

		#region Properties

		public bool HasFiles => Count > 0;

		public int Count => mFileList.Count;

		#endregion Properties

		#region Methods

		public string GetFileName(int index)
		{
			return mFileList[index];
		}

		private void FillFileList()
		{
			mFileList.Clear();
			// FileDrop takes precedence: when both formats are present, only the path list is
			// used. A FileDrop that also carries MsSourceUrl leaves the list empty, with no
			// fallback to the descriptor.
			if (this.mDataObject.GetDataPresent(DataFormats.FileDrop))
			{
				if (!this.mDataObject.GetDataPresent(MsSourceUrl)) //ezTwain identifier.
				{
					try
					{
						// The as-cast leaves the list empty if the format yields something other
						// than a string array.
						var names = this.mDataObject.GetData(DataFormats.FileDrop) as string[];
						if (names != null)
						{
							this.mFileList.AddRange(names);
						}
					}
					catch (Exception e)
					{
						e.LogAndDebug();
					}
				}
			}
			else if (this.mDataObject.GetDataPresent(FileGroupDescriptorW))
			{//This is not the best choice, there are better, but all the rest also have issues with stream closure, thread access, and dropping down.

				try
				{
					//See http://msdn2.microsoft.com/en-us/library/ms649012.aspx for documentation.
					using (Stream fileDescriptorStream = (Stream)this.mDataObject.GetData(FileGroupDescriptorW))
					{
						byte[] headerData = new byte[4];
						int offset = headerData.Length;

						if (fileDescriptorStream.Length >= offset)
						{
							fileDescriptorStream.Read(headerData, 0, headerData.Length);

							// The first 4 bytes give the record count, and the records follow back
							// to back.
							int itemCount = BitConverter.ToInt32(headerData, 0);

							// offset tracks the end of record i. For example, with a count of 2
							// the stream must hold 4 + 2 × 592 = 1188 bytes.
							for (int i = 0; i < itemCount; i++)
							{
								//http://msdn2.microsoft.com/en-us/library/ms649010.aspx
								offset += DescriptorSize;

								//Gracefully fail if it is an unexpected format.
								if (fileDescriptorStream.Length < offset)
								{
									// Returning here keeps any names already added from earlier
									// records.
									return;
								}

								byte[] descriptor = new byte[DescriptorSize];
								fileDescriptorStream.Read(descriptor, 0, DescriptorSize);

								string name = Encoding.Unicode.GetString(descriptor, /*72*/DescriptorFileNameIndex, /*520*/DescriptorFileNameSize);

								// TrimEnd removes the null padding that fills out the fixed-width
								// name field.
								this.mFileList.Add(name.TrimEnd('\0'));
							}
						}
					}
				}
				catch (Exception e)
				{
					// Any exception from the descriptor path is caught, and the list keeps
					// whatever names were read before it.
					e.ToString();
				}
			}
		}

		#endregion Methods

		#region IDataObject Members

		public object GetData(string format, bool autoConvert)
		{
			return this.mDataObject.GetData(format, autoConvert);
		}

		public object GetData(string format)
		{
			return this.mDataObject.GetData(format);
		}

		public object GetData(Type format)
		{
			return this.mDataObject.GetData(format);
		}

		public void SetData(string format, bool autoConvert, object data)
		{
			this.mDataObject.SetData(format, autoConvert, data);
		}

		public void SetData(string format, object data)
		{
			this.mDataObject.SetData(format, data);
		}

		public void SetData(Type format, object data)
		{
			this.mDataObject.SetData(format, data);
		}

		public void SetData(object data)
		{
			this.mDataObject.SetData(data);
		}

		public bool GetDataPresent(string format, bool autoConvert)
		{
			return this.mDataObject.GetDataPresent(format, autoConvert);
		}

		public bool GetDataPresent(string format)
		{
			return this.mDataObject.GetDataPresent(format);
		}

		public bool GetDataPresent(Type format)
		{
			return this.mDataObject.GetDataPresent(format);
		}

		public string[] GetFormats(bool autoConvert)
		{
			return this.mDataObject.GetFormats(autoConvert);
		}

		public string[] GetFormats()
		{
			return this.mDataObject.GetFormats();
		}

		#endregion IDataObject Members

		#region IEnumerable<SolmetorFileDropObject> Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>
		/// Each enumeration creates new drop objects, and bytes are fetched lazily, one file per
		/// MoveNext, through the COM call.
		/// </summary>
		public IEnumerator<SolmetorFileDropObject> GetEnumerator()
		{
			for (int i = 0; i < this.mFileList.Count; i++)
			{
				yield return new SolmetorFileDropObject(this.mFileList[i], this.mFileContentsPresent ? this.GetFileData(i) : null);
			}
		}

		private byte[] GetFileData(int index)
		{
			// Returns null for an out-of-range index, when FileContents is absent, when the medium
			// holds no stream, or after a logged COMException.
			if (index < 0 || index >= this.Count || !this.mFileContentsPresent)
			{
				return null;
			}

			try
			{
				var fe = default(System.Runtime.InteropServices.ComTypes.FORMATETC);
				fe.cfFormat = (short)DataFormats.GetFormat(SolmetorFileDataObject.FileContents).Id;
				fe.dwAspect = System.Runtime.InteropServices.ComTypes.DVASPECT.DVASPECT_CONTENT;
				// lindex selects which file's contents to return, matching its position in the
				// descriptor list.
				fe.lindex = index;
				fe.ptd = new IntPtr(0);
				fe.tymed = System.Runtime.InteropServices.ComTypes.TYMED.TYMED_ISTREAM;

				System.Runtime.InteropServices.ComTypes.STGMEDIUM medium;
				this.mComObject.GetData(ref fe, out medium);

				if (medium.unionmember != IntPtr.Zero)
				{
					var stream = (System.Runtime.InteropServices.ComTypes.IStream)Marshal.GetObjectForIUnknown(medium.unionmember);
					Marshal.Release(medium.unionmember);

					//I suspect these casting works because the size computes to just a few bytes with a limit of 64kB files.
					System.Runtime.InteropServices.ComTypes.STATSTG stat;
					stream.Stat(out stat, /*STATFLAG.STATFLAG_NOOPEN | STATFLAG.STATFLAG_NONAME*/0);
					int dataSize = (int)stat.cbSize;
					byte[] result = new byte[dataSize];
					byte[] chunk = new byte[dataSize];
					int total = 0;
					// Unmanaged int that receives the number of bytes read. It is reset to 0
					// before each read, so a read that writes nothing counts as 0 and ends the
					// loop.
					IntPtr bytesReadPtr = Marshal.AllocHGlobal(sizeof(int));
					try
					{
						while (total < dataSize)
						{
							Marshal.WriteInt32(bytesReadPtr, 0);
							// Asks for at most the bytes still missing, into the start of chunk,
							// and then copies them to result at position total.
							stream.Read(chunk, dataSize - total, bytesReadPtr);
							int read = Marshal.ReadInt32(bytesReadPtr);
							if (read <= 0)
							{
								break;
							}
							Array.Copy(chunk, 0, result, total, read);
							total += read;
						}
					}
					finally
					{
						Marshal.FreeHGlobal(bytesReadPtr);
					}
					// Shrinks result to the bytes actually read when the stream ended before the
					// size reported by Stat.
					if (total < dataSize)
					{
						Array.Resize(ref result, total);
					}
					Marshal.ReleaseComObject(stream);
					return result;
				}
			}
			catch (COMException ce)
			{
				ce.Log();
			}

			return null;
		}

		#endregion
	}

	/// <summary>
	/// Represents a single file from a <see cref="IDataObject"/>.
	/// </summary>
	public class SolmetorFileDropObject
	{
		#region Constructor, data members.

		/// <summary>
		/// Null when FileContents was absent or could not be read; HasData reports this.
		/// </summary>
		private readonly byte[] mFileData;

		public string FileName { get; private set; }

		public bool HasData => this.mFileData != null;

		public byte[] GetFileData()
		{
			return this.mFileData;
		}

		public SolmetorFileDropObject(string fileName, byte[] data)
		{
			this.FileName = fileName;
			this.mFileData = data;
		}

		#endregion Constructor, data members.
	}
}
