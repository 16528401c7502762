/*
 * Builds a filmstrip from the image or point-cloud files in one folder and, when frames are
 * deleted from the data source, also removes their files. ImportFromFolder scans Source, turns
 * each file matching ContentType into a record inside a new burst inside a new frame, and adds
 * that frame. Both Delete overloads let the base class remove frames first, then call
 * DeleteFromFilesystem on local frames, always returning the base result.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip;
using Cognex.InSight.Filmstrip.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FrameModel = Cognex.Filmstrip.Frame.Model;

namespace LocalFilmstrip
{
    internal class LocalPathFilmstrip : Filmstrip
    {
        /// <summary>
        /// Null when the base source is not a string, in which case ImportFromFolder adds nothing.
        /// </summary>
        private string Source => base.Source as string;

        public void ImportFromFolder()
        {
            try
            {
                if (Source == null)
                {
                    return;
                }

                // Only the folder's top level is scanned; this filter accepts both file kinds, and
                // GetRecordFile narrows them by ContentType.
                var filesInDirectory = Directory
                    .EnumerateFiles(Source, "*.*", SearchOption.TopDirectoryOnly)
                    .Where(fn => FileOperations.Default.IsImageFile(fn) || FileOperations.Default.IsFormattedPointCloudFile(fn))
                    .ToArray();

                if (filesInDirectory.Length == 0)
                {
                    return;
                }

                foreach (var fileName in filesInDirectory)
                {
                    // A per-file try means one unreadable file is logged and the rest still
                    // import.
                    try
                    {
                        var record = GetRecordFile(fileName);

                        if (record != null)
                        {
                            // Each file gets its own burst and frame, so the filmstrip holds one
                            // frame per file.
                            var burst = new LocalPathBurstModel(LocalPathAcquisitionSource.ConnectedDevice);
                            burst.Add(record);
                            var frame = new LocalPathFrameModel();
                            frame.Add(burst);
                            Add(frame);
                        }
                    }
                    catch (Exception exception)
                    {
                        LogManager.GetLogger(nameof(LocalPathFilmstrip))
                           .ErrorException($"{fileName} file cannot be added in the data source'.", exception);
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(nameof(LocalPathFilmstrip))
                 .ErrorException($"Local Path Filmstrip data cannot be load from the local data source specified '{Source}'.", exception);
                return;
            }
        }

        /// <summary>
        /// Get Local Record File.
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <returns>Return local path record</returns>
        private LocalPathRecordModel GetRecordFile(string fileName)
        {
            // Returns null for a file of the other kind, for example an image file when
            // ContentType is PointClouds, and the caller then skips it.
            if (ContentType == ContentTypeEnum.Images && FileOperations.Default.IsImageFile(fileName))
            {
                return new LocalPathRecordImageModel(fileName);
            }

            if (ContentType == ContentTypeEnum.PointClouds && FileOperations.Default.IsFormattedPointCloudFile(fileName))
            {
                return new LocalPathRecordPointCloudModel(fileName);
            }

            return null;
        }

        public override IEnumerable<string> Delete(FrameModel frame, bool deleteInDataSource)
        {
            // The base deletion runs even when deleteInDataSource is false; only the file removal
            // depends on the flag.
            var deletionResult = base.Delete(frame, deleteInDataSource);

            if(!deleteInDataSource)
            {
                return deletionResult;
            }

            // Filesystem errors are logged at Debug level and swallowed, so the caller still gets
            // the base result.
            try
            {
                (frame as LocalPathFrameModel)?.DeleteFromFilesystem();
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(nameof(LocalPathFilmstrip))
                 .Debug($"Trying to delete from filesystem, received the following exception: {exception.Message}");
            }

            return deletionResult;
        }

        public override IEnumerable<string> Delete(IEnumerable<FrameModel> frame, bool deleteInDataSource)
        {
            var deletionResult = base.Delete(frame, deleteInDataSource);

            if (!deleteInDataSource)
            {
                return deletionResult;
            }

            try
            {
                // Frames of other types are skipped; since the try wraps the whole loop, one
                // failure stops file removal for the frames after it.
                foreach(var l in frame.OfType<LocalPathFrameModel>())
                {
                    l.DeleteFromFilesystem();
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(nameof(LocalPathFilmstrip))
                 .Debug($"Trying to delete from filesystem, received the following exception: {exception.Message}");
            }
            return deletionResult;
        }

    }
}
