/*
 * Holds the result for one named color group: the pixel count and images kept by the base result,
 * plus a group name. The name is set once, either by the internal constructor or by copying
 * another group result, and cannot be changed afterwards. This class and its base each keep their
 * own disposed flag. Disposal runs this class's step first and then the base's in a finally block,
 * so the base part is disposed even if the first step throws. After disposal GroupName throws
 * ObjectDisposedException.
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

    [Serializable()]
    public class CogColorExtractorGroupResult : CogColorExtractorResult
    {
        #region Private Data Members

        [NonSerialized()]
        private bool mIsDisposed;
        private string  mGroupName;

        #endregion Private Data Members

        #region Constructors

        private CogColorExtractorGroupResult()
        {
        }

        internal CogColorExtractorGroupResult( string groupName, bool pixelCountValid, int pixelCount, CogImage8Grey greyscaleImage, CogImage24PlanarColor colorImage )
            : base( pixelCountValid, pixelCount, greyscaleImage, colorImage )
        {
            // Stays false until every step has finished, so the finally block can tell a failed
            // construction from a good one.
            bool completed = false;

            try
            {
                mIsDisposed = false;

                // A null name is stored as an empty string, so GroupName never returns null for
                // objects built here, and string.Copy gives this object its own string instance.
                mGroupName = groupName == null ? "" : string.Copy( groupName );

                completed = true;
            }
            finally
            {
                if ( !completed )
                {
                    // Construction failed after the base had stored the images, so the base part
                    // is disposed to drop those references before the exception leaves.
                    base.Dispose( true );
                }
            }
        }

        /// <param name="info">See base class.</param>
        /// <param name="ctxt">See base class.</param>
        protected CogColorExtractorGroupResult( SerializationInfo info, StreamingContext ctxt )
            : base( info, ctxt )
        {}

        /// <summary>
        /// The base copy constructor runs before this body and copies the count and image pixels;
        /// this body then checks this class's own disposed flag on Other and copies the name.
        /// </summary>
        public CogColorExtractorGroupResult( CogColorExtractorGroupResult Other )
            : base( Other )
        {
            bool completed = false;

            try
            {
                if ( Other == null )
                {
                    throw new System.ArgumentNullException( "Other" );
                }
                if ( Other.mIsDisposed )
                {
                    throw new System.ArgumentException( "Other" );
                }

                mIsDisposed = false;

                mGroupName  = string.Copy( Other.mGroupName );

                completed = true;
            }
            finally
            {
                if ( !completed )
                {
                    // A throw anywhere in the body disposes the base part, so the image copies
                    // made by the base constructor are not left held by a half-built object.
                    base.Dispose( true );
                }
            }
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
            // Only this level's flag is set here; the base flag is set by base.Dispose, which the
            // override calls afterwards.
            this.mIsDisposed = true;
        }

        #endregion Private Methods

        #region Public Properties

        // group name
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public string GroupName
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "GroupName" );
                }

                return mGroupName;
            }
        }

        #endregion Public Properties

        #region IDisposable Members, Destructor, and Private Method

        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool A_0 )
        {
            // Both branches do the same work and differ only in the flag passed on to the base,
            // and try/finally makes sure the base part is disposed even if this level's step
            // throws.
            if ( A_0 )
            {
                // dispose managed resources
                try
                {
                    DisposeDangerous();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                try
                {
                    DisposeNoncritical();
                }
                finally
                {
                    base.Dispose( false );
                }
            }   // end of if-else
        }

        #endregion IDisposable Members, Destructor, and Private Method
    }
}
