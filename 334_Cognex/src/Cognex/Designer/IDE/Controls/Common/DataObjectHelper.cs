/*
 * Extension methods on the WPF IDataObject read files offered by drag and drop or the clipboard.
 * HasFiles accepts either a plain file-drop path list or a file group descriptor, which describes
 * files that may exist only inside the source application. GetFileNames returns the path array
 * when one is present, and otherwise parses the names out of the descriptor stream. GetFileData
 * then fetches the bytes of one described file by its index, through the COM IDataObject
 * interface, as an IStream. COM failures are written to the shared static Logger, and the method
 * returns null.
 */
using System;
using System.Text;
using System.Windows;
using Cognex.Designer.IDE.Controls.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.IDE.Controls.Common
{
    /// <summary>
    /// Utility methods to retrieve files from an IDataObject, which is given by drag & drop or the clip board
    /// </summary>
    public static class DataObjectHelper
    {
        #region Public methods

        /// <summary>
        /// True when either format is announced; it does not check that the data can actually be
        /// read.
        /// </summary>
        public static bool HasFiles(this IDataObject obj)
        {
            return obj.GetDataPresent(System.Windows.DataFormats.FileDrop) ||
                   obj.GetDataPresent(DataFormats.FileGroupDescriptor);
        }

        /// <summary>
        /// Retrieves and returns an enumerable list of file names from an IDataObject, if applicable
        /// </summary>
        /// <param name="obj">An IDataObject object that contains file drop data</param>
        /// <returns>Enumerable list of file names;  An empty list if there are no files in the IDataObject</returns>
        public static System.Collections.Generic.IEnumerable<string> GetFileNames(this IDataObject obj)
        {
            // An empty array, not null, is returned whenever nothing usable is found, so callers
            // can always enumerate the result.
            var emptyResult = new string[] {};

            if (obj.GetDataPresent(System.Windows.DataFormats.FileDrop))
            {
                // A FileDrop payload that is not a string array also falls back to the empty
                // result.
                return obj.GetData(System.Windows.DataFormats.FileDrop) as string[] ?? emptyResult;
            }
            else if (obj.GetDataPresent(DataFormats.FileGroupDescriptor))
            {
                // The plain path list wins when both formats are present; the descriptor is parsed
                // only without it.
                return GetFileNamesFromDragData(obj);
            }

            return emptyResult;
        }

        public static byte[] GetFileData(this IDataObject obj, int index)
        {
            // This cast happens outside the try block, so an object without the COM interface
            // throws InvalidCastException rather than being logged.
            var dataObject = (System.Runtime.InteropServices.ComTypes.IDataObject)obj;

            try
            {
                // Asks for the FileContents format as an IStream; lindex picks which descriptor
                // entry's data is returned, so index should follow the order of the names from
                // GetFileNamesFromDragData.
                var formatetc = new System.Runtime.InteropServices.ComTypes.FORMATETC
                {
                    cfFormat = (short)System.Windows.Forms.DataFormats.GetFormat(DataFormats.FileContents).Id,
                    dwAspect = System.Runtime.InteropServices.ComTypes.DVASPECT.DVASPECT_CONTENT,
                    lindex = index,
                    ptd = new IntPtr(0),
                    tymed = System.Runtime.InteropServices.ComTypes.TYMED.TYMED_ISTREAM
                };

                System.Runtime.InteropServices.ComTypes.STGMEDIUM medium;

                // A failing HRESULT surfaces as a COMException, which the catch below logs before
                // null is returned.
                dataObject.GetData(ref formatetc, out medium);

                // With a null stream pointer nothing is read and the method falls through to
                // return null.
                if (medium.unionmember != IntPtr.Zero)
                {
                    // The runtime wrapper holds its own reference to the stream, so the medium's
                    // raw pointer is released right after.
                    var istream = (System.Runtime.InteropServices.ComTypes.IStream)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(medium.unionmember);
                    System.Runtime.InteropServices.Marshal.Release(medium.unionmember);

                    System.Runtime.InteropServices.ComTypes.STATSTG iStreamStat;
                    istream.Stat(out iStreamStat, 0);
                    // The stream's reported size sets the buffer length; for example, a cbSize of
                    // 1000 gives a 1000-byte array.
                    var iStreamSize = (int)iStreamStat.cbSize;

                    var fileData = new byte[iStreamSize];

                    // A stream may return fewer bytes than asked for, so reading goes on until the
                    // whole size is read or the stream gives no more.
                    var chunk = new byte[iStreamSize];
                    // Unmanaged int that IStream.Read fills with the number of bytes it actually
                    // delivered.
                    var pcbRead = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(sizeof(int));
                    try
                    {
                        var total = 0;
                        while (total < iStreamSize)
                        {
                            // Each read lands at the start of chunk and asks only for what is
                            // left; with 1000 bytes, a first read of 600 is copied to 0..599, and
                            // the next asks for 400.
                            istream.Read(chunk, iStreamSize - total, pcbRead);
                            var read = System.Runtime.InteropServices.Marshal.ReadInt32(pcbRead);
                            // A zero or negative count ends the loop early, leaving the unread
                            // tail of fileData as zeros.
                            if (read <= 0)
                                break;
                            Array.Copy(chunk, 0, fileData, total, read);
                            total += read;
                        }
                    }
                    finally
                    {
                        // Freed in finally so the unmanaged int is released even when Read throws.
                        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pcbRead);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(istream);

                    return fileData;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Logger.Error(ex.Message);
            }

            return null;
        }

        #endregion

        #region Private methods
        #region Static Fields

        /// <summary>
        /// One logger is shared by every call of this static class.
        /// </summary>
        private static readonly ILogger Logger =
            LogManager.GetLogger(typeof(DataObjectHelper));

        #endregion


        /// <summary>
        /// Parses the Windows FILEGROUPDESCRIPTORW layout: a 4-byte file count, followed by
        /// 592-byte FILEDESCRIPTORW entries that hold a 520-byte UTF-16 name at offset 72.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> GetFileNamesFromDragData(IDataObject d)
        {
            const string fileGroupDescriptorId = "FileGroupDescriptorW";
            var emptyResult = new string[] {};

            if (!d.GetDataPresent(fileGroupDescriptorId))
                return emptyResult;

            // Data that is not delivered as a Stream yields the empty result.
            if (!(d.GetData(fileGroupDescriptorId) is System.IO.Stream stream))
                return emptyResult;

            // Get No. of files from first 4 bytes
            var fileGroupDescriptor = new byte[4];            
            // offset counts the bytes the parser expects to have consumed; it is compared with the
            // stream length before each read.
            var offset = fileGroupDescriptor.Length;

            var streamLength = stream.Length;
            // A stream too short to hold the count gives an empty result.
            if (streamLength < offset)
                return emptyResult;
            
            stream.Read(fileGroupDescriptor, 0, fileGroupDescriptor.Length);
            var noOfFiles = BitConverter.ToUInt32(fileGroupDescriptor, 0);

            // Get the file name of each file
            var fileNames = new System.Collections.Generic.List<string>();
            for (var i = 0; i < noOfFiles; i++)
            {
                const int fileDescriptorSize = 592;

                offset += fileDescriptorSize;

                // A stream shorter than the count claims stops parsing and keeps the names read so
                // far; a count of 3 in a 1188-byte stream (4 + 2 × 592) yields two names.
                if (streamLength < offset)
                    break;                
                
                var fileDescriptor = new byte[fileDescriptorSize];
                stream.Read(fileDescriptor, 0, fileDescriptorSize);

                const int fileNameOffset = 72;
                const int fileNameLength = 520;
                // The name field is fixed-size and padded with NUL characters, which are trimmed
                // from the end.
                var fileName = Encoding.Unicode.GetString(fileDescriptor, fileNameOffset, fileNameLength).TrimEnd((char)0);
                    
                fileNames.Add(fileName);
            }
            
            return fileNames;            
        }

        #endregion

        /// <summary>
        /// This nested class hides System.Windows.DataFormats inside DataObjectHelper, which is why
        /// FileDrop is written with its full namespace above.
        /// </summary>
        public static class DataFormats
        {
            public const string FileGroupDescriptor = "FileGroupDescriptorW";
            public const string FileContents = "FileContents";
        }
    }
}
