using Cognex.Extensions;
using Cognex.Filmstrip;
using Cognex.Filmstrip.Defaults;
using Cognex.InSight.Filmstrip.Import;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.InSight.Filmstrip.Models
{
	/// <summary>
	/// A model for a frame pointing to existing resources on local storage path. 
	/// </summary>
	public class LocalPathFrameModel : Frame.Model
	{
		/// <summary>
		/// Gets the associated record(s) from this frame and its burst(s).
		/// Contrary to inherited <see cref="Frame.Model.Acquisitions"/> property (which returns all acquisitions), 
		/// this property only returns acquisition pointing to either a JPG or a VPP file.
		/// </summary>
		public IEnumerable<LocalPathRecordModel> Records => Bursts.SelectMany(burst => burst.Acquisitions).OfType<LocalPathRecordModel>();

		/// <summary>
		/// Gets the path of the first record found in frame, whatever the type of acquisition.
		/// </summary>
		public string RecordFilePath => Records.FirstOrDefault()?.FilePath;

		/// <summary>
		/// Gets the file name of the first recorded file found in frame, whatever the type of acquisition.
		/// </summary>
		public string RecordFileName => Path.GetFileNameWithoutExtension(RecordFilePath);

		/// <summary>
		/// Gets the name this frame.
		/// </summary>
		public override string Name => DefaultFrameNameHelper.GetFrameNameFrom(RecordFileName);

		/// <summary>
		/// Gets the counter of this frame, read from the file name of the first record found in frame.
		/// </summary>
		public override uint? Counter => DefaultFrameNameHelper.GetFrameCounterFrom(RecordFileName);

		/// <summary>
		/// Gets the creation time of the first record found in frame as a string.
		/// </summary>
		public string RecordingTimeStamp => DefaultFrameNameHelper.GetTimeStampFrom(RecordFileName) ?? TryGetTimeStampFromCreationTime();
		
		/// <summary>
		/// Used only when the file name carries no time stamp. "u" gives a sortable universal form
		/// such as "2020-01-02 03:04:05Z", built from the local creation time without converting
		/// it.
		/// </summary>
		private string TryGetTimeStampFromCreationTime()
		{
			// A null or malformed path, or a denied access, throws here; any failure yields a null
			// time stamp instead of escaping a property getter.
			try { return File.GetCreationTime(RecordFilePath).ToString("u"); }
			catch { return null; }
		}
		
		/// <summary>
		/// Deletes the burst related files from the file system.
		/// </summary>
		public void DeleteFromFilesystem()
		{
			// Only local-path bursts know which files they own; other burst types are left on
			// disk.
			var localPathBursts = Bursts.OfType<LocalPathBurstModel>();
			// The query is enumerated twice, once per pass, so all record files are deleted before
			// any thumbnail.
			localPathBursts.SelectMany(b => b.GetFilesPathToDelete()).ForEach(fn => LocalStorage.Delete(fn, isImage: true));
			// Thumbnails are deleted with isImage false, so storage can treat them apart from the
			// recorded images.
			localPathBursts.SelectMany(b => b.GetThumbsPathToDelete()).ForEach(fn => LocalStorage.Delete(fn, isImage: false));
		}
	}
}
