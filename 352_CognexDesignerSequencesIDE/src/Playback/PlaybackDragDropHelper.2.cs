/*
 * Extension helpers for dragging and dropping playback images. GetValidFileNames keeps dropped
 * BMP, JPG or PNG files. GetFiles also writes dropped virtual file contents to disk.
 * CreatePlaybackImageData builds a data object with a file-drop path plus the acquisition under a
 * custom format, which HasPlaybackImage and GetPlaybackImage read back.
 */
using System.IO;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal static class PlaybackDragDropHelper
    {
        public static string[] GetValidFileNames(this IDataObject obj)
        {
            return DataObjectHelper.GetFileNames(obj).Where(a =>
            {
                // The extension is upper-cased before comparison, so photo.Png passes, while files
                // without an extension are dropped.
                string ext = Path.GetExtension(a)?.ToUpperInvariant() ?? null;

                return ext == ".BMP" || ext == ".JPG" || ext == ".PNG";
            }).ToArray();
        }

        public static AcquisitionViewModel GetPlaybackImage(this IDataObject obj)
        {
            return obj.GetData(DataFormats.PlaybackImage) as AcquisitionViewModel;
        }

        public static bool HasPlaybackImage(this IDataObject obj)
        {
            return obj.GetDataPresent(DataFormats.PlaybackImage);
        }

        public static string[] GetFiles(this IDataObject obj)
        {
            var files = GetValidFileNames(obj);

            // When the drop carries FileContents, each file's bytes are written into the folder of
            // the temporary path under its original file name, and the returned names point at
            // those copies.
            if (obj.GetDataPresent("FileContents"))
            {
                int num = 0;
                var provider = Locator.Current.GetInstance<ITemporaryPathProvider>();
                string dir = Path.GetDirectoryName(provider.TempPath);

                files = files.Select(s => Path.Combine(dir, Path.GetFileName(s))).ToArray();

                foreach (var file in files)
                {
                    // Contents are fetched by position in the filtered name list, and an existing
                    // file of the same name is overwritten.
                    var data = DataObjectHelper.GetFileData(obj, num++);

                    using (var stream = new FileStream(file, FileMode.Create))
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
            }

            return files;
        }

        public static IDataObject CreatePlaybackImageData(AcquisitionViewModel acquisition)
        {
            DataObject data = new DataObject(System.Windows.DataFormats.FileDrop, new string[] { acquisition.Path });

            data.SetData(DataFormats.PlaybackImage, acquisition);

            return data;
        }

        internal static class DataFormats
        {
            public const string PlaybackImage = "PlaybackImage";
        }
    }
}
