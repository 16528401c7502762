/*
 * Builds a filmstrip from the files in one local directory, turning each accepted file into a
 * record inside its own burst and frame. The FrameSpec decides which record type is created, and
 * files that don't match it are skipped. Both Delete overrides first call the base deletion. When
 * toRecycleBin is set, they also send the frames' files to the recycle bin and log any failure
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Filmstrip;
using Cognex.InSight.Filmstrip.Models;
using Frame = Cognex.Filmstrip.Frame;


namespace LocalFilmstripImport
{
    /// <summary>
    /// Class <c>LocalPathFilmstrip</c> provides an implementation of <see cref="Filmstrip"/> for files in a local directory.
    /// </summary>
    internal partial class LocalPathFilmstrip : Filmstrip
    {
        /// <summary>
        /// If the base Source is not a string, this is null and ImportFiles does nothing.
        /// </summary>
        private string Source => base.Source as string;

        /// <summary>
        /// Fills this <see cref="LocalPathFilmstrip"/> with one frame for each supported file in the source directory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImportFiles()
        {
            try
            {
                if (Source == null)
                    return;
                
                // Only top-level files that pass either type check are kept. ToArray finishes the
                // directory scan before any frame is added, and scan errors reach the outer catch.
                var fileNames = Directory.EnumerateFiles(Source, "*", SearchOption.TopDirectoryOnly)
                    .Where(fn => FileTypes.FileTypeChecks.IsImageFile(fn) || FileTypes.FileTypeChecks.IsPointCloudFile(fn))
                    .ToArray();

                if (fileNames.Length == 0)
                    return;
                
                foreach (var fn in fileNames)
                {
                    // Each file has its own try, so one unreadable file is logged and the rest are
                    // still imported.
                    try
                    {
                        var record = GetRecordModelFromFile(fn);

                        if (record == null)
                            continue;
                        
                        // Each file gets a separate burst and frame. For example, three matching
                        // files give three frames, each holding one burst with one record.
                        var burst = new LocalPathBurstModel(LocalPathAcquisitionSource.ConnectedDevice);

                        burst.Add(record);

                        var frameModel = new LocalPathFrameModel();

                        frameModel.Add(burst);

                        Add(frameModel);
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorException($"Exception found when adding {fn} to LocalPathFilmstrip.", e);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException($"Exception found when adding files in {Source} to LocalPathFilmstrip.", e);
            }
        }

        public override IEnumerable<string> Delete(Frame.Model frame, bool toRecycleBin)
        {
            var result = base.Delete(frame, toRecycleBin);

            // Without the recycle bin, this override leaves the files on disk and only returns the
            // base result.
            if (!toRecycleBin)
                return result;

            // Filesystem errors are swallowed and logged, and the base result is still returned.
            try
            {
                (frame as LocalPathFrameModel)?.DeleteFromFilesystem();
            }
            catch (Exception e)
            {
                Logger.Debug("Exception received when deleting Frame: " + e.Message);
            }

            return result;
        }

        public override IEnumerable<string> Delete(IEnumerable<Frame.Model> frames, bool toRecycleBin)
        {
            var result = base.Delete(frames, toRecycleBin);

            if (!toRecycleBin)
                return result;

            try
            {
                // Frames of other types are ignored. A failure on one frame stops file deletion
                // for the frames after it.
                foreach (var frame in frames.OfType<LocalPathFrameModel>())
                    frame.DeleteFromFilesystem();
            }
            catch (Exception e)
            {
                Logger.Debug("Exception received when deleting Frame: " + e.Message);
            }

            return result;
        }

        private LocalPathRecordModel GetRecordModelFromFile(string fileName)
        {
            // The file must match the content type of the FrameSpec. For example, an image file
            // under PointClouds returns null and is skipped. Any other spec gives null for every
            // file, so nothing is imported.
            switch (FrameSpec)
            {
                case ContentTypeEnum.Images:
                {
                    if (FileTypes.FileTypeChecks.IsImageFile(fileName))
                        return new LocalPathRecordImageModel(fileName);
                    return null;
                }
                case ContentTypeEnum.PointClouds:
                {
                    if (FileTypes.FileTypeChecks.IsPointCloudFile(fileName))
                        return new LocalPathRecordPointCloudModel(fileName);
                    return null;
                }
                default:
                    return null;
            }
        }
    }
}
