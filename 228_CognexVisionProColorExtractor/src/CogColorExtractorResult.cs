/*
 * Carries the outcome of one color extraction: a pixel count, a flag saying whether that count
 * holds, and optional greyscale and color output images. The internal constructor stores the given
 * image references as they are. The public copy constructor makes pixel copies, so a copy does not
 * share image objects with its source. Disposing only drops the image references and sets a flag,
 * and every property getter checks that flag first and then throws ObjectDisposedException.
 * CogColorExtractorGroupResult extends this by overriding Dispose(bool) and calling back into it.
 */
namespace Cognex.VisionPro.ColorExtractor
{
    using System;
    using System.Runtime;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Display;
    using Cognex.VisionPro.Implementation.Resources;

    /// <summary>
    ///  Results structure of CogColorExtractor tool
    /// </summary>
    [Serializable()]
    public class CogColorExtractorResult : CogSerializableObjectBase, IDisposable
    {
        #region Private Data Members

        /// <summary>
        /// Not serialized, so a deserialized result starts with the flag false and can be read.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;
        private bool                    mPixelCountValid;
        private int                     mPixelCount;
        private CogImage8Grey           mGreyscaleImage;
        private CogImage24PlanarColor   mColorImage;

        #endregion Private Data Members

        #region Constructors

        /// <summary>
        /// The images are kept by reference with no copy, so later changes to them by the caller
        /// show through the getters; either image may be null.
        /// </summary>
        internal CogColorExtractorResult( bool pixelCountValid, int pixelCount, CogImage8Grey greyscaleImage, CogImage24PlanarColor colorImage )
        {
            mIsDisposed = false;

            mPixelCountValid        = pixelCountValid;
            mPixelCount             = pixelCount;
            mGreyscaleImage         = greyscaleImage;
            mColorImage             = colorImage;
        }

        /// <summary>
        /// Leaves every field at its default: count 0, count not valid, no images, not disposed.
        /// </summary>
        internal CogColorExtractorResult()
        {
        }

        /// <param name="info">See base class.</param>
        /// <param name="ctxt">See base class.</param>
        protected CogColorExtractorResult( SerializationInfo info, StreamingContext ctxt )
            : base( info, ctxt )
        {}

        public CogColorExtractorResult( CogColorExtractorResult Other )
        {

            // Other is checked before any field is read, so a null or disposed source throws and
            // nothing is copied.
            if ( Other == null )
            {
                throw new System.ArgumentNullException( "Other" );
            }
            if ( Other.mIsDisposed )
            {
                throw new System.ArgumentException( "Other" );
            }

            mIsDisposed = false;

            mPixelCountValid        = Other.mPixelCountValid;
            mPixelCount             = Other.mPixelCount;
            // Copy with CopyPixels gives this result its own image objects, and a null source
            // image stays null rather than failing.
            mGreyscaleImage         = Other.mGreyscaleImage == null ? null : Other.mGreyscaleImage.Copy( CogImageCopyModeConstants.CopyPixels );
            mColorImage             = Other.mColorImage == null ? null : Other.mColorImage.Copy( CogImageCopyModeConstants.CopyPixels );

        }

        #endregion Constructors

        #region Private Methods

        [HandleProcessCorruptedStateExceptions]
        private void DisposeDangerous()
        {
            DisposeNoncritical();
        }

        private void DisposeNoncritical()
        {
            // The guard makes a second Dispose do nothing more; the images are only dereferenced
            // here, and Dispose is not called on them.
            if ( !this.mIsDisposed )
            {
                this.mGreyscaleImage = null;
                this.mColorImage = null;
            }
            this.mIsDisposed = true;
        }

        #endregion Private Methods

        #region Public Properties

        // Whether the pixel count property is valid
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public bool PixelCountValid
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "PixelCountValid" );
                }

                return mPixelCountValid;
            }
        }

        // result
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public int PixelCount
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "PixelCount" );
                }

                return mPixelCount;
            }
        }

        // output greyscale image of CogColorExtractor, dependent on runtime parameters
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public CogImage8Grey GreyscaleImage
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "GreyscaleImage" );
                }

                // Returns the stored reference itself, so the caller and this result hold the same
                // image object.
                return mGreyscaleImage;
            }
        }

        // output color image of CogColorExtractor, dependent on run-time params
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public CogImage24PlanarColor ColorImage
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "ColorImage" );
                }

                return mColorImage;
            }
        }

        #endregion Public Properties

        #region IDisposable Members, Destructor, and Private Method

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool A_0 )
        {
            // Both branches run the same cleanup, so disposal with either flag value leaves the
            // object in the same state.
            if ( A_0 )
            {
                // dispose managed resources
                DisposeDangerous();
            }
            else
            {
                DisposeNoncritical();
            }
        }

        public void Dispose()
        {
            Dispose( true );
            // Cleanup has already run, so the runtime is told not to finalize this object.
            GC.SuppressFinalize( this );
        }

        #endregion IDisposable Members, Destructor, and Private Method
    }
}
