namespace Cognex.InSight.Filmstrip.Models
{
    using Cognex.Filmstrip.Acquisition;
    using System;
    using System.IO;

    public abstract partial class LocalPathRecordModel : Model
    {
        #region Properties

        /// <summary>
        /// Default override is expected to work for simple filenames in a local path.
        /// If source takes on any other format, then override this.
        /// </summary>
        public virtual string FilePath
        {
            get
            {
                return Source as string;
            }
            set
            {
                // Comparison ignores case, so a change in case alone neither updates Source nor
                // raises a notification.
                if ( false == String.Equals( FilePath, value, StringComparison.OrdinalIgnoreCase ) )
                {
                    Source = value;
                    OnPropertyChanged( nameof( FilePath ) );
                }
            }
        }

        public virtual string GenerateThumbPath() => FilePath;

        /// <summary>
        /// Keeps the original extension and directory; only the base name changes.
        /// </summary>
        public void Rename( String newFileNameWithoutExtension )
        {
            String newFilePath = Path.Combine( Path.GetDirectoryName( FilePath ), newFileNameWithoutExtension + Path.GetExtension( FilePath ) );

            // If the target already exists and the original file is gone, the file was renamed
            // already and the record is pointed at it; a different existing file is not adopted.
            if ( false == File.Exists( newFilePath ) )
            {
                //Only move the file if it hasn't been renamed already
                File.Move( FilePath, newFilePath );
            }
            else if ( File.Exists( FilePath ) && false == String.Equals( FilePath, newFilePath, StringComparison.OrdinalIgnoreCase ) )
            {
                throw new IOException( "A file named " + newFilePath + " already exists." );
            }

            //File update done so update the filepath; the FilePath setter raises its change
            FilePath = newFilePath;
        }

        public bool Playing
        {
            get => playing;
            set
            {
                if ( playing != value )
                {
                    playing = value;
                    OnPropertyChanged( "Playing" );
                    // Raised again for the combined busy state, since it depends on both flags.
                    OnPropertyChanged( global::Localization.Resources.RGwkbb9bBa( 768 ) );
                }
            }
        }

        public bool Recording
        {
            get => recording;
            set
            {
                if ( recording != value )
                {
                    recording = value;
                    OnPropertyChanged( "Recording" );
                    OnPropertyChanged( global::Localization.Resources.RGwkbb9bBa( 768 ) );
                }
            }
        }

        /// <summary>
        /// True while either playback or recording is active.
        /// </summary>
        public bool PlayingRecordBusy { get => Recording || Playing; }

        #endregion Properties
    }
}
