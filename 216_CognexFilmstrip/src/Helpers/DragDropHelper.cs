/*
 * Handles the drag-and-drop formats the filmstrip uses, built on DataObjectHelper. Incoming drops
 * are filtered to .bmp/.jpg images or to .zip files. Outgoing drags attach playback view-model
 * objects under custom format names, alongside a FileDrop list of their image paths so that other
 * drop targets can receive plain files. For virtual files that only exist as descriptor entries,
 * GetFiles copies their contents into the temporary directory and returns those new paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;
using System.Windows.Controls;
using Cognex.Diagnostics.Logging;
using WpfDataObject = System.Windows.IDataObject;
using WpfDataFormats = System.Windows.DataFormats;
using System.Windows.Forms;
using Message = System.Windows.Forms.Message;

namespace Cognex.Filmstrip.Helpers
{
    internal static class DragDropHelper
    {
        /// <summary>
        /// These format names tie the Add methods that store view models to the Get and Has methods
        /// that read them back.
        /// </summary>
        internal static class DataFormats
        {
            public const string PlaybackAcquisition = "PlaybackAcquisition";
            public const string PlaybackFrames = "PlaybackFrames";
        }

        /// <summary>
        /// The extension match ignores case, so "a.JPG" passes, but ".jpeg" does not.
        /// </summary>
        public static string[] GetValidImageFileNames(this WpfDataObject obj)
        {
            return DataObjectHelper.GetFileNames(obj).Where(HasValidImageExtension).ToArray();
        }

        public static string[] GetValidZipFileNames(this WpfDataObject obj)
        {
            return DataObjectHelper.GetFileNames(obj).Where(HasValidZipExtension).ToArray();
        }

        /// <summary>
        /// Null when the format is absent or its payload is not an IAcquisitionViewModel.
        /// </summary>
        public static IAcquisitionViewModel GetPlaybackImage(this WpfDataObject obj)
        {
            return obj.GetData(DataFormats.PlaybackAcquisition) as IAcquisitionViewModel;
        }

        public static bool HasPlaybackImage(this WpfDataObject obj)
        {
            return obj.GetDataPresent(DataFormats.PlaybackAcquisition);
        }

        public static bool HasPlaybackFrames(this WpfDataObject obj)
        {
            return obj.GetDataPresent(DataFormats.PlaybackFrames);
        }

        /// <summary>
        /// Parses and filters the full name list just to answer yes or no.
        /// </summary>
        public static bool HasImageFileNames(this WpfDataObject obj)
        {
            return obj.GetValidImageFileNames().Any();
        }

        public static IEnumerable<IFrameViewModel> GetFrameViewModels(this WpfDataObject obj)
        {
            return obj.GetData(DataFormats.PlaybackFrames) as IEnumerable<IFrameViewModel>;
        }

        /// <summary>
        /// FileDrop sources return their real paths unchanged. With a descriptor, each name is
        /// rebased to its bare file name in the temp directory, and the contents are written there,
        /// replacing any file with that name; e.g. "dir\b.jpg" becomes tempDir\b.jpg.
        /// </summary>
        public static string[] GetFiles(this WpfDataObject obj)
        {
            var fileNames = obj.GetValidImageFileNames();

            if (!obj.GetDataPresent(DataObjectHelper.DataFormats.FileGroupDescriptor))
            {
                return fileNames;
            }

            // GetDirectoryName yields the directory part of Environment.TempPath, not the path
            // itself.
            var tempDir = System.IO.Path.GetDirectoryName(Environment.TempPath);
            fileNames = fileNames.Select(s => System.IO.Path.Combine(tempDir, System.IO.Path.GetFileName(s))).ToArray();

            obj.WriteFileContents(fileNames);
            return fileNames;
        }

        /// <summary>
        /// The FileDrop list gets every image of every burst of every frame, in that order, and the
        /// frames object itself is stored under PlaybackFrames.
        /// </summary>
        public static void AddPlaybackFramesData(WpfDataObject dataObj, IEnumerable<IFrameViewModel> frames)
        {
            AddFileDropData(dataObj,
                frames.SelectMany(fvm => fvm.Bursts.SelectMany((bvm => bvm.Images))));

            dataObj.SetData(DataFormats.PlaybackFrames, frames);
        }

        public static void AddPlaybackAcquisitionData(WpfDataObject dataObj, IAcquisitionViewModel acquisition)
        {
            AddFileDropData(dataObj, new[] {acquisition});
            dataObj.SetData(DataFormats.PlaybackAcquisition, acquisition);
        }

        /// <summary>
        /// Placeholder EmptyAcquisitionViewModel entries are dropped, and the rest contribute their
        /// model's Path.
        /// </summary>
        private static void AddFileDropData(WpfDataObject dataObj, IEnumerable<IAcquisitionViewModel> acquisitions)
        {
            var fileNames = acquisitions
                .Where(vm => !(vm is EmptyAcquisitionViewModel))
                .Select(vm => vm.Model.Path).ToArray();
            dataObj.SetData(WpfDataFormats.FileDrop, fileNames);
        }

        /// <summary>
        /// A null path gives a null extension and so counts as invalid rather than throwing.
        /// </summary>
        private static bool HasValidImageExtension(string path)
        {
            var extension = System.IO.Path.GetExtension(path)?.ToUpperInvariant();
            return (extension == ".BMP" || extension == ".JPG");
        }

        private static bool HasValidZipExtension(string path)
        {
            var extension = System.IO.Path.GetExtension(path)?.ToUpperInvariant();
            return extension == ".ZIP";
        }

        /// <summary>
        /// filePaths must be the image-filtered names in the same order as the descriptor list. A
        /// null buffer skips writing that file, but its path stays in the array GetFiles returns.
        /// </summary>
        private static void WriteFileContents(this WpfDataObject data, string[] filePaths)
        {
            var names = DataObjectHelper.GetFileNames(data).ToArray();
            var i = 0;
            foreach (var path in filePaths)
            {
                // The index passed to GetFileData is the position in the descriptor list, skipping
                // names that are not images, so the contents are matched to names by order.
                while (!HasValidImageExtension(names[i])) i++;
                var buffer = data.GetFileData(i++);
                if (buffer == null) continue;
                // FileMode.Create truncates any existing file of that name.
                using (var fs = new FileStream(path, FileMode.Create))
                {
                    fs.Write(buffer, 0, buffer.Length);
                }
            }
        }
    }
}
