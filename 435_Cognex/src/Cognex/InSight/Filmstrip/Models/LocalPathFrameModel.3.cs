using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DefaultFrameNameHelper = Cognex.Filmstrip.FrameNameGenerator;
using Model = Cognex.Filmstrip.Frame.Model;
using Microsoft.VisualBasic.FileIO;

namespace Cognex.InSight.Filmstrip.Models
{
    /// <summary>
    /// Name, Counter and timestamp all come from the first record's file name, so frame naming
    /// relies on that file name's format.
    /// </summary>
    public class LocalPathFrameModel : Model
    {
        /// <summary>
        /// Gets the collection of <see cref="LocalPathRecordModel"/>s stored in this Frame.
        /// </summary>
        public IEnumerable<LocalPathRecordModel> Records => Bursts.SelectMany(burst => burst.Acquisitions)
            .OfType<LocalPathRecordModel>();

        /// <summary>
        /// Gets the filepath of the first <see cref="LocalPathRecordModel"/> stored in this Frame.
        /// </summary>
        public string RecordFilePath => Records.FirstOrDefault()?.FilePath;

        /// <summary>
        /// Gets the filename without extension of the first <see cref="LocalPathRecordModel"/> stored in this Frame.
        /// </summary>
        public string RecordFileName => Path.GetFileNameWithoutExtension(RecordFilePath);

        /// <summary>
        /// Gets the frame name from the first record in this frame's <see cref="RecordFileName"/>.
        /// </summary>
        public override string Name => DefaultFrameNameHelper.GetFrameNameFrom(RecordFileName);
        
        /// <summary>
        /// Gets the solution counter <see cref="uint"/> from the first record in this frame's <see cref="RecordFileName"/>.
        /// </summary>
        public override uint? Counter => DefaultFrameNameHelper.GetFrameCounterFrom(RecordFileName);
        
        /// <summary>
        /// Gets the timestamp from the first record in this frame's <see cref="RecordFileName"/>.
        /// If there is no timestamp present in <see cref="RecordFileName"/>, returns the timestamp as a 
        /// <see cref="string"/> formatted "yyyy-MM-dd_HH-mm-ss.f" from the creation time of the file at the <see cref="RecordFilePath"/>.
        /// </summary>
        public string RecordingTimeStamp => DefaultFrameNameHelper.GetTimeStampFrom(RecordFileName) ?? GetCreationTimeStamp();

        /// <summary>
        /// Falls back to the file's creation time; returns null rather than throwing when the path
        /// is null or the file cannot be read, for example "2024-01-05_09-30-12.4" with tenths of a
        /// second.
        /// </summary>
        private string GetCreationTimeStamp()
        {
            try
            {
                return File.GetCreationTime(RecordFilePath).ToString("yyyy-MM-dd_HH-mm-ss.f");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets a <see cref="IEnumerable{T}"/> of all of the
        /// <see cref="string"/> of the <see cref="LocalPathRecordModel.FilePath"/>s
        /// stored in this frame.
        /// </summary>
        /// <returns><see cref="IEnumerable{T}"/> of file path <see cref="string"/>s</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<string> GetFileNames()
        {
            // Only LocalPathBurstModel bursts are searched, so records held in other burst types
            // are never deleted by DeleteFromFilesystem.
            return Bursts.OfType<LocalPathBurstModel>().SelectMany(b => b.GetFileNames());
        }

        /// <summary>
        /// Deletes all files stored in this <see cref="LocalPathFrameModel"/> in the filesystem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteFromFilesystem()
        {
            foreach (var filePath in GetFileNames())
            {
                // Files already removed outside the viewer are skipped instead of raising an
                // error.
                if (!File.Exists(filePath))
                    continue;
                // Shows a dialog only on error and sends the file to the recycle bin rather than
                // deleting it permanently.
                FileSystem.DeleteFile(filePath, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
            }
        }
    }
}
