using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.ServiceLocator;
using System.IO;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Playback
{
	/// <summary>
	/// Extension methods for dragging playback images and dropped files, including copying dropped
	/// file contents to temp files.
	/// </summary>
	internal static class PlaybackDragDropHelper
	{
		internal static class DataFormats
		{
			/// <summary>
			/// A format used to extract a playback sequence image from a data object.
			/// </summary>
			public const string PlaybackImage = "PlaybackImage";
		}

		/// <summary>
		/// Get a string array of valid names from a data object
		/// </summary>
		/// <param name="obj"><see cref="IDataObject"/></param>
		/// <returns>String array of Acqusitions not in use by runtime.</returns>
		public static string[] GetValidFileNames(this IDataObject obj) => obj.GetFileNames().Where(IsValidFileName).ToArray();

		private static bool IsValidFileName(string s)
		{
			// The check is case-insensitive. Names with no extension pass, and .tvs and .cal files
			// are dropped.
			var ext = Path.GetExtension(s);
			if (ext == null)
			{
				return false;
			}
			var extension = ext.ToUpperInvariant();
			return extension != ".TVS" && extension != ".CAL";
		}

		public static AcquisitionViewModel GetPlaybackImage(this IDataObject obj) =>
			obj.GetData(DataFormats.PlaybackImage) as AcquisitionViewModel;
		public static bool HasPlaybackImage(this IDataObject obj) =>
			obj.GetDataPresent(DataFormats.PlaybackImage);

		/// <summary>
		/// Gets the file paths from the drop data object.
		/// </summary>
		/// <param name="obj">The data object.</param>
		/// <returns>Array of file paths.</returns>
		public static string[] GetFiles(this IDataObject obj)
		{
			var files = obj.GetValidFileNames();
			// Without file contents data, the filtered names are returned as they are and nothing is
			// written.
			if (!obj.GetDataPresent("FileContents"))
			{
				return files;
			}

			// Deserialized streams as files are opened with FileMode.Open so we can't replay them here
			// so we need to write them to the temp directory and perform the replay using those instead.
			// Then we will need to delete those files at the end of the replay session.
			var tempFileProvider = Locator.Current.GetInstance<ITemporaryPathProvider>();
			var tempPath = Path.GetDirectoryName(tempFileProvider.TempPath);
			// Only the file name is kept, so each copy lands in the folder part of TempPath.
			files = files.Select(s => Path.Combine(tempPath, Path.GetFileName(s))).ToArray();
			obj.WriteFileData(files);

			return files;
		}

		public static IDataObject CreatePlaybackImageData(AcquisitionViewModel acquisition)
		{
			// FileDrop carries the path for targets outside the tool, and PlaybackImage carries
			// the view model for drops within it.
			var data = new DataObject(System.Windows.DataFormats.FileDrop, new[] { acquisition.Path });
			data.SetData(DataFormats.PlaybackImage, acquisition);
			return data;
		}

		/// <summary>
		/// Writes the file contents held by the data object to the specified file paths.
		/// </summary>
		/// <param name="obj">The data object.</param>
		/// <param name="files">The file paths to write to, in the order of the file contents.</param>
		private static void WriteFileData(this IDataObject obj, string[] files)
		{
			var names = obj.GetFileNames().ToArray();
			var index = 0;
			foreach (var file in files)
			{
				// Contents are fetched by position in the data object's own name list, skipping the
				// names that GetValidFileNames left out. FileMode.Create overwrites any existing
				// file with the same name; a file whose contents cannot be had is not written.
				while (!IsValidFileName(names[index])) index++;
				var data = (byte[])DataObjectHelper.GetFileData(obj, index++);
				if (data == null) continue;
				using (var stream = new FileStream(file, FileMode.Create))
				{
					stream.Write(data, 0, data.Length);
				}
			}
		}
	}
}
