/*
 * Extension methods that read and build drag-and-drop payloads for playback images. Dropped files
 * arrive either as a file-path list or as a Windows FILEGROUPDESCRIPTORW with separate
 * FileContents streams, and only .tif and .tiff names are kept. For descriptor drops, GetFiles
 * copies each kept file's contents into the temp directory and returns those new paths. The
 * descriptor walk and the contents lookup must use the same entry order, because a file's contents
 * are fetched by its position in the descriptor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal static class DragDropHelper
    {
        internal static class DataFormats
        {
            public const string FileGroupDescriptor = "FileGroupDescriptorW";
            public const string FileContents = "FileContents";
            public const string PlaybackImage = "PlaybackImage";
        }

        private static readonly Cognex.Diagnostics.Logging.ILogger s_logger;

        static DragDropHelper()
        {
            s_logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(DragDropHelper));
        }

        public static bool HasFiles(this IDataObject obj)
        {
            return obj.GetDataPresent(System.Windows.DataFormats.FileDrop) || obj.GetDataPresent(DataFormats.FileGroupDescriptor);
        }

        public static bool HasPlaybackImage(this IDataObject obj)
        {
            return obj.GetDataPresent(DragDropHelper.DataFormats.PlaybackImage);
        }

        /// <summary>
        /// The as-cast returns null when the payload under PlaybackImage is not an AcquiredImage.
        /// </summary>
        public static AcquiredImage GetPlaybackImage(this IDataObject obj)
        {
            return obj.GetData(DataFormats.PlaybackImage) as AcquiredImage;
        }

        /// <summary>
        /// Path-list drops are filtered here, while descriptor names come back already filtered, so
        /// both paths return only TIFF names.
        /// </summary>
        public static string[] GetValidFileNames(this IDataObject obj)
        {
            string[] fileNames;
            if (obj.GetDataPresent(System.Windows.DataFormats.FileDrop))
            {
                fileNames = obj.GetData(System.Windows.DataFormats.FileDrop) as string[];
                if (fileNames == null)
                    fileNames = new string[0];
            }
            else if (obj.GetDataPresent(DataFormats.FileGroupDescriptor))
            {
                return GetDescriptorFileNames(obj);
            }
            else
            {
                return new string[0];
            }
            return fileNames.Where(e_ => IsValidFileSource(e_)).ToArray();
        }

        /// <summary>
        /// Unlike GetValidFileNames, there is no extension filter and descriptor drops yield an
        /// empty array.
        /// </summary>
        public static string[] GetFileNames(this IDataObject obj)
        {
            string[] fileNames;
            if (obj.GetDataPresent(System.Windows.DataFormats.FileDrop))
            {
                fileNames = obj.GetData(System.Windows.DataFormats.FileDrop) as string[];
                if (fileNames == null)
                    fileNames = new string[0];
            }
            else
            {
                return new string[0];
            }
            return fileNames.ToArray();
        }

        public static string[] GetFiles(this IDataObject obj)
        {
            string[] fileNames = obj.GetValidFileNames();
            // Descriptor names point to no file on disk, so each one is remapped into the temp
            // directory and its contents are written there before the paths are returned.
            if (obj.GetDataPresent(DataFormats.FileGroupDescriptor))
            {
                // GetDirectoryName strips the trailing separator, so a temp path of C:\Temp\
                // becomes C:\Temp before the names are combined.
                string tempDir = Path.GetDirectoryName(Path.GetTempPath());
                fileNames = fileNames.Select(s => Path.Combine(tempDir, Path.GetFileName(s))).ToArray();
                obj.SetDataToFiles(fileNames);
            }
            return fileNames;
        }

        public static IDataObject CreatePlaybackImageData(AcquiredImage acquiredImage, Image image)
        {
            // The FileDrop entry lets outside targets receive a real file, and the AcquiredImage
            // entry lets drops inside the application skip reading the file.
            DataObject dataObject = new DataObject(System.Windows.DataFormats.FileDrop, new[] { acquiredImage.Path });
            dataObject.SetData(DataFormats.PlaybackImage, acquiredImage);
            return dataObject;
        }

        private static string[] GetDescriptorFileNames(IDataObject obj)
        {
            return GetDescriptorFileNames(obj, true);
        }

        private static string[] GetDescriptorFileNames(IDataObject obj, bool validOnly)
        {
            string[] result = new string[0];
            var fgds = obj.GetData(DataFormats.FileGroupDescriptor) as Stream;
            if (fgds == null)
                return result;
            // Each FILEDESCRIPTORW record is 592 bytes and holds its UTF-16 name at byte offset
            // 72, as 260 characters or 520 bytes.
            const int FD_SIZE = 592;
            byte[] buffer = new byte[4];
            List<string> list = new List<string>();
            int usedBuffer = buffer.Length;
            // The first 4 bytes hold the record count, so a stream shorter than that holds no
            // names.
            if (fgds.Length < usedBuffer)
                return result;
            fgds.Read(buffer, 0, buffer.Length);
            uint count = BitConverter.ToUInt32(buffer, 0);
            for (long i = 0; i < count; i++)
            {
                usedBuffer += FD_SIZE;
                // A truncated stream ends the loop early: a count of 3 in a stream of 4 + 2×592 =
                // 1188 bytes yields only two names.
                if (fgds.Length < usedBuffer)
                    break;
                var buf = new byte[FD_SIZE];
                fgds.Read(buf, 0, FD_SIZE);
                list.Add(Encoding.Unicode.GetString(buf, 72, 520).TrimEnd('\0'));
            }
            result = list.Where(e_ => !validOnly || IsValidFileSource(e_)).ToArray();
            return result;
        }

        private static bool IsValidFileSource(string fileName)
        {
            var ext = Path.GetExtension(fileName);
            string validExtension = ext?.ToUpperInvariant();
            return validExtension == @".TIFF" || validExtension == @".TIF";
        }

        private static void SetDataToFiles(this IDataObject obj, string[] fileNames)
        {
            // The unfiltered list gives each kept name's position in the descriptor.
            string[] allNames = GetDescriptorFileNames(obj, false);
            int i = 0;
            foreach (var c in fileNames)
            {
                // The stream index follows the descriptor order, skipping entries that were
                // filtered out of the name list.
                while (i < allNames.Length && !IsValidFileSource(allNames[i]))
                    i++;
                // For descriptor names [a.txt, b.tif, c.tif], the first target skips index 0 and
                // reads index 1, and the second reads index 2.
                byte[] buf = obj.GetData(i++);
                // When no contents come back, that file is not written and its path is still
                // returned.
                if (buf == null)
                    continue;
                using (var stream = new System.IO.FileStream(c, System.IO.FileMode.Create))
                {
                    stream.Write(buf, 0, buf.Length);
                }
            }
        }

        private static byte[] GetData(this IDataObject obj, int fileIndex)
        {
            // FileContents can only be fetched per entry through the COM interface, whose
            // FORMATETC lindex selects the entry.
            var com = (System.Runtime.InteropServices.ComTypes.IDataObject)obj;
            try
            {
                System.Runtime.InteropServices.ComTypes.FORMATETC fmt = new System.Runtime.InteropServices.ComTypes.FORMATETC();
                fmt.cfFormat = (short)System.Windows.Forms.DataFormats.GetFormat(DataFormats.FileContents).Id;
                fmt.ptd = new IntPtr(0);
                fmt.dwAspect = System.Runtime.InteropServices.ComTypes.DVASPECT.DVASPECT_CONTENT;
                fmt.lindex = fileIndex;
                fmt.tymed = System.Runtime.InteropServices.ComTypes.TYMED.TYMED_ISTREAM;
                System.Runtime.InteropServices.ComTypes.STGMEDIUM format;
                com.GetData(ref fmt, out format);
                if (format.unionmember == IntPtr.Zero)
                {
                    return null;
                }
                System.Runtime.InteropServices.ComTypes.IStream iStream =
                    (System.Runtime.InteropServices.ComTypes.IStream)Marshal.GetObjectForIUnknown(format.unionmember);
                // GetObjectForIUnknown takes its own reference for the wrapper, so the pointer
                // from the medium is released here.
                Marshal.Release(format.unionmember);
                System.Runtime.InteropServices.ComTypes.STATSTG iStat;
                iStream.Stat(out iStat, 0);
                // The stream size is cast to int, so the whole file is read into a single array.
                var ilength = (int)iStat.cbSize;
                byte[] content = new byte[ilength];
                iStream.Read(content, ilength, IntPtr.Zero);
                Marshal.ReleaseComObject(iStream);
                return content;
            }
            catch (COMException cexp)
            {
                // A COM failure is logged and turned into null, so the caller skips that file.
                s_logger.Error(cexp.Message);
            }
            return null;
        }
    }
}
