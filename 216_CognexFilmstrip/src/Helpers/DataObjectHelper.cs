/*
 * Reads file names and file contents out of WPF drag-and-drop data objects. There are two sources.
 * The FileDrop format carries ready path strings. The shell's virtual-file pair,
 * FileGroupDescriptorW plus FileContents, carries a binary block of names, and each file's bytes
 * must be fetched separately by index through the COM IDataObject interface. GetFileNames prefers
 * FileDrop whenever it is present. The index passed to GetFileData is the position of a name in
 * the descriptor list parsed by GetFileNamesFromFileGroupDescriptor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Runtime.InteropServices.ComTypes;
using Cognex.Diagnostics.Logging;
using ComDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;
using WpfDataObject = System.Windows.IDataObject;
using WpfDataFormats = System.Windows.DataFormats;
using FormsDataFormats = System.Windows.Forms.DataFormats;

namespace Cognex.Filmstrip.Helpers
{
    internal static class DataObjectHelper
    {
        /// <summary>
        /// Used only to record COM failures in GetFileData.
        /// </summary>
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(DataObjectHelper));
        /// <summary>
        /// Names of the shell virtual-file formats; the "W" descriptor holds UTF-16 names, which is
        /// why names are decoded with Encoding.Unicode below.
        /// </summary>
        internal static class DataFormats
        {
            public const string FileGroupDescriptor = "FileGroupDescriptorW";
            public const string FileContents = "FileContents";
        }

        /// <summary>
        /// True if either format is present; this does not check that any name can actually be
        /// parsed.
        /// </summary>
        public static bool HasFiles(this WpfDataObject obj)
        {
            return obj.GetDataPresent(WpfDataFormats.FileDrop) ||
                   obj.GetDataPresent(DataFormats.FileGroupDescriptor);
        }

        /// <summary>
        /// Never returns null: a FileDrop payload that is not a string[], or the absence of both
        /// formats, yields an empty array.
        /// </summary>
        public static IEnumerable<string> GetFileNames(this WpfDataObject obj)
        {
            string[] emptyFileNames = new string[0];

            if (obj.GetDataPresent(WpfDataFormats.FileDrop))
            {
                return obj.GetData(WpfDataFormats.FileDrop) as string[] ?? emptyFileNames;
            }

            if (obj.GetDataPresent(DataFormats.FileGroupDescriptor))
            {
                return GetFileNamesFromFileGroupDescriptor(obj);
            }
            return emptyFileNames;
        }

        /// <summary>
        /// The cast to the COM interface throws if the object does not implement it, and only
        /// COMException is caught. Null is returned when the request fails or the medium carries no
        /// stream.
        /// </summary>
        public static byte[] GetFileData(this WpfDataObject obj, int index)
        {
            var dataObj = (ComDataObject) obj;

            try
            {
                // Asks for the FileContents of the file at position index, delivered as an
                // IStream; the numeric format id comes from the Windows Forms format registry and
                // is narrowed to short as FORMATETC requires.
                var formatetc = new FORMATETC
                {
                    cfFormat = (short) FormsDataFormats.GetFormat(DataFormats.FileContents).Id,
                    dwAspect = DVASPECT.DVASPECT_CONTENT,
                    lindex = index,
                    ptd = new IntPtr(0),
                    tymed = TYMED.TYMED_ISTREAM,
                };

                dataObj.GetData(ref formatetc, out STGMEDIUM medium);

                if (medium.unionmember != IntPtr.Zero)
                {
                    var retrieval = (IStream) System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(medium.unionmember);
                    System.Runtime.InteropServices.Marshal.Release(medium.unionmember);
                    // Stat supplies the total size, which fixes both buffers and the loop bound.
                    retrieval.Stat(out STATSTG stat, 0);
                    var size = (int) stat.cbSize;

                    var data = new byte[size];
                    var chunk = new byte[size];
                    // pcbRead is an unmanaged int that Read fills with the byte count; the finally
                    // frees it even if Read throws.
                    var pcbRead = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(sizeof(int));
                    try
                    {
                        var total = 0;
                        // Reads until size bytes have arrived or the stream reports zero, so a
                        // short stream leaves the tail of data as zeros; e.g. with size 1000, a
                        // first read of 600 makes the next call ask for 400.
                        while (total < size)
                        {
                            retrieval.Read(chunk, size - total, pcbRead);
                            var read = System.Runtime.InteropServices.Marshal.ReadInt32(pcbRead);
                            if (read <= 0)
                            {
                                break;
                            }
                            Array.Copy(chunk, 0, data, total, read);
                            total += read;
                        }
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pcbRead);
                    }

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(retrieval);
                    return data;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                _logger.Error(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// The descriptor block starts with a 4-byte file count, read with BitConverter, and is
        /// followed by fixed-size records, each with a NUL-padded UTF-16 name.
        /// </summary>
        private static IEnumerable<string> GetFileNamesFromFileGroupDescriptor(WpfDataObject obj)
        {
            string[] emptyFileNames = new string[0];

            if (!obj.GetDataPresent(DataFormats.FileGroupDescriptor))
            {
                return emptyFileNames;
            }

            var fileGroupDescriptor = obj.GetData(DataFormats.FileGroupDescriptor) as Stream;
            if (fileGroupDescriptor == null)
            {
                return emptyFileNames;
            }

            const int uintSize = 4;
            var fileCountBytes = new byte[uintSize];
            var fileNames = new List<string>();

            var readLength = fileCountBytes.Length;
            // A stream too short to hold the count yields no names.
            if (fileGroupDescriptor.Length < readLength)
            {
                return emptyFileNames;
            }
            fileGroupDescriptor.Read(fileCountBytes, 0, fileCountBytes.Length);

            var fileCount = BitConverter.ToUInt32(fileCountBytes, 0);

            // Each name sits at byte 72 of its record, and a record is 72 + 520 = 592 bytes; e.g.
            // a count of 2 needs 4 + 1184 = 1188 bytes in all.
            const int fileNameOffset = 18 * uintSize;
            const int descriptorSize = fileNameOffset + (260 * sizeof(char));
            for (var i = 0u; i < fileCount; i++)
            {
                // readLength is the number of bytes needed through this record; at the first
                // record that would run past the stream end, the loop stops and keeps the names
                // parsed so far, so a 900-byte stream with a count of 2 returns one name.
                readLength += descriptorSize;
                if (fileGroupDescriptor.Length < readLength)
                {
                    break;
                }

                var desc = new byte[descriptorSize];
                fileGroupDescriptor.Read(desc, 0, descriptorSize);
                // All 520 name bytes are decoded, and only the trailing NUL characters are
                // trimmed.
                fileNames.Add(Encoding.Unicode.GetString(desc, fileNameOffset, 260 * sizeof(char)).TrimEnd('\0'));
            }
            return fileNames;
        }
    }
}
