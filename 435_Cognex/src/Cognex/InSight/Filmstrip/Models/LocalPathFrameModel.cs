using Cognex.Extensions;
using Cognex.Filmstrip.Defaults;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FrameModel = Cognex.Filmstrip.Frame.Model;

namespace Cognex.InSight.Filmstrip.Models
{
    public class LocalPathFrameModel : FrameModel
    {
        /// <summary>
        /// Flattens every burst's acquisitions and keeps only local-path records, so a frame with
        /// no such record yields an empty sequence.
        /// </summary>
        public IEnumerable<LocalPathRecordModel> Records => Bursts.SelectMany(burst => burst.Acquisitions).OfType<LocalPathRecordModel>();

        /// <summary>
        /// Get the full path to the record
        /// </summary>
        public string RecordFilePath => Records.FirstOrDefault()?.FilePath;

        /// <summary>
        /// Get the name of the Record, not the full path
        /// </summary>
        public string RecordFileName => Path.GetFileNameWithoutExtension(RecordFilePath);

        /// <summary>
        /// Get the fram e name
        /// </summary>
        public override string Name => DefaultFrameNameHelper.GetFrameNameFrom(RecordFileName);

        /// <summary>
        /// Get the counter form the Record file information.
        /// </summary>
        public override uint? Counter => DefaultFrameNameHelper.GetFrameCounterFrom(RecordFileName);

        /// <summary>
        /// Get the timestamp from the Record file information.
        /// </summary>
        public string RecordingTimeStamp => DefaultFrameNameHelper.GetTimeStampFrom(RecordFileName) ?? GetCreationTime();

        /// <summary>
        /// Fallback when the file name carries no timestamp; any failure reading the file's
        /// creation time yields null instead of throwing.
        /// </summary>
        private string GetCreationTime()
        {
            try
            {
                return File.GetCreationTime(RecordFilePath).ToString("HH:mm:ss.ffff");
            }
            catch
            {
                return null;
            }
        }

        public void DeleteFromFilesystem()
        {
            // Only local-path bursts know which files and thumbnails belong to them; other burst
            // types are skipped.
            var localPathBursts = Bursts.OfType<LocalPathBurstModel>();
            // Record files are removed before thumbnails, with true passed for the files and false
            // for the thumbnails.
            localPathBursts
                .SelectMany(b => b.GetFilesPathToDelete())
                .ForEach(fn => FileOperations.Default.TryRemoveFile(fn, true));

            localPathBursts
                .SelectMany(b => b.GetThumbsPathToDelete())
                .ForEach(fn => FileOperations.Default.TryRemoveFile(fn, false));
        }
    }
}
