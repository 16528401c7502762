/*
 * Builds a filmstrip from the files in one directory and removes frames from it, optionally
 * deleting their files as well. Initialize scans the top level of the path held in the base Source
 * and keeps image and point-cloud files. It turns each file that CreateRecord accepts into a
 * record, wrapped in its own burst and frame, so each accepted file becomes one frame. The Delete
 * overloads let the base class remove frames first, then delete the files of local frames, logging
 * failures instead of rethrowing them.
 */
namespace LocalFilmstripSupport
{
    using global::Cognex.Diagnostics.Logging;
    using global::Cognex.Filmstrip;
    using global::Cognex.Filmstrip.Frame;
    using global::Cognex.InSight.Filmstrip.Models;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    internal partial class LocalPathFilmstrip : global::Cognex.Filmstrip.Filmstrip
    {
        #region Properties

        /// <summary>
        /// Null when the base source is not a string, which Initialize treats as no path being set.
        /// </summary>
        private string Source => base.Source as string;

        #endregion

        #region Methods

        /// <summary>
        /// The record type depends on both contentType and the file's classification. For example,
        /// a point-cloud file found while contentType is Images yields null and is skipped.
        /// </summary>
        private LocalPathRecordModel CreateRecord( string file )
        {
            if ( ContentTypeEnum.Images == contentType && FileTypes.FileClassifier.IsImageFile( file ) )
            {
                return new LocalPathRecordImageModel( file );
            }
            if ( ContentTypeEnum.PointClouds == contentType && FileTypes.FileClassifier.IsPointCloudFile( file ) )
            {
                return new LocalPathRecordPointCloudModel( file );
            }

            // Any other unknown file found in the directory / filesystem will be ignored.
            return null;
        }

        public void Initialize()
        {
            // A failure listing the directory, such as a missing or inaccessible path, is logged
            // with the path. No frames are added in that case, because ToArray reads the whole
            // listing before any frame is built.
            try
            {
                // Do nothing if no path is set
                if ( null == Source ) return;

                // Get collection of frame files in the specified path.
                var fileNames = Directory.EnumerateFiles( Source, Localization.Resources.RGwkbb9bBa( 114 ), SearchOption.TopDirectoryOnly )
                    .Where( fn => FileTypes.FileClassifier.IsImageFile( fn ) || FileTypes.FileClassifier.IsPointCloudFile( fn ) )
                    .ToArray();

                if ( fileNames.Length == 0 ) return;

                // Create burst containing all the acquisition files.
                foreach ( var file in fileNames )
                {
                    // A failure on one file is logged and the loop moves on, so one bad file does
                    // not stop the rest.
                    try
                    {
                        // First check if file is supported by one of the models
                        LocalPathRecordModel record = CreateRecord( file );
                        if ( null == record )
                        {
                            continue;
                        }
                        // Create model instance for each file.
                        LocalPathFrameModel frame = new LocalPathFrameModel();
                        // Every frame gets a fresh burst holding a single record, and every burst
                        // is tagged with the same connected-device source.
                        LocalPathBurstModel burstModel = new LocalPathBurstModel( LocalPathAcquisitionSource.ConnectedDevice );
                        burstModel.Add( record );
                        frame.Add( burstModel );
                        // Frames are added in enumeration order, and Directory.EnumerateFiles does
                        // not guarantee a sorted order.
                        Add( frame );
                    }
                    catch ( Exception ex )
                    {
                        logger.ErrorException( "Filmstrip.Initialize: filename: " + file + ", see exception", ex );
                    }
                }
            }
            catch ( Exception e )
            {
                logger.ErrorException( "Filmstrip.Initialize: path=" + Source + ", see exception", e );
            }
        }

        /// <summary>
        /// The sources returned by the base removal are passed back unchanged, and file deletion is
        /// only an extra step on request.
        /// </summary>
        public override IEnumerable<string> Delete( global::Cognex.Filmstrip.Frame.Model model, bool deleteFromFilesystem )
        {
            IEnumerable<string> acquisitionSources = base.Delete( model, deleteFromFilesystem );

            if ( deleteFromFilesystem )
            {
                // The as-cast skips frames that are not local path frames. Deletion errors are
                // logged at debug level, so the frame stays removed from the strip even if its
                // files remain.
                try
                {
                    ( model as LocalPathFrameModel )?.DeleteFromFilesystem();
                }
                catch ( Exception ex )
                {
                    logger.Debug( "Filmstrip.DeleteFromFilesystem: see exception: " + ex.Message );
                }
            }

            return acquisitionSources;
        }

        public override IEnumerable<string> Delete( IEnumerable<global::Cognex.Filmstrip.Frame.Model> models, bool deleteFromFilesystem )
        {
            IEnumerable<string> acquisitionSources = base.Delete( models, deleteFromFilesystem );

            if ( deleteFromFilesystem )
            {
                try
                {
                    // Because the try wraps the whole loop, the first failing frame ends deletion,
                    // and later frames keep their files even though the base call already removed
                    // them.
                    foreach ( LocalPathFrameModel model in models.OfType<LocalPathFrameModel>() )
                    {
                        model.DeleteFromFilesystem();
                    }
                }
                catch ( Exception ex )
                {
                    logger.Debug( "Filmstrip.DeleteFromFilesystem: see exception: " + ex.Message );
                }
            }

            return acquisitionSources;
        }

        #endregion

    }//end class LocalPathFilmstrip

}//end namespace LocalFilmstripSupport
