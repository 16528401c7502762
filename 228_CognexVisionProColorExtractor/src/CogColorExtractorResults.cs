/*
 * Bundles one overall color extraction result with a collection of per-group results. The public
 * copy constructor makes deep copies of both parts. The overall result copies its image pixels,
 * and the collection copies each group result in turn through the group result copy constructor.
 * Disposal only drops the two references and sets a flag, and it does not call Dispose on either
 * child. After that, both getters throw ObjectDisposedException.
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
    public class CogColorExtractorResults : CogSerializableObjectBase, IDisposable
    {
        #region Private Data Members

        /// <summary>
        /// Not serialized, so the flag is false after deserialization.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;
        private CogColorExtractorResult             mOverallResult;
        private CogColorExtractorGroupResultCollection      mGroupResults;

        #endregion Private Data Members

        #region Constructors

        /// <summary>
        /// Leaves both the overall result and the group collection null.
        /// </summary>
        private CogColorExtractorResults()
        {
        }

        /// <param name="info">See base class.</param>
        /// <param name="ctxt">See base class.</param>
        protected CogColorExtractorResults( SerializationInfo info, StreamingContext ctxt )
            : base( info, ctxt )
        {}

        public CogColorExtractorResults( CogColorExtractorResults Other )
        {

            // Both checks come before any copying, so a bad source throws before any child copies
            // are made.
            if ( Other == null )
            {
                throw new System.ArgumentNullException( "Other" );
            }
            if ( Other.mIsDisposed )
            {
                throw new System.ArgumentException( "Other" );
            }

            mIsDisposed = false;

            // Neither child of Other may be null here, because the result and collection copy
            // constructors each throw ArgumentNullException for a null source.
            mOverallResult = new CogColorExtractorResult( Other.mOverallResult );
            mGroupResults = new CogColorExtractorGroupResultCollection( Other.mGroupResults );
        }

        #endregion Constructors

        #region Private Methods

        [HandleProcessCorruptedStateExceptions()]
        private void DisposeDangerous()
        {
            DisposeNoncritical();
        }

        private void DisposeNoncritical()
        {
            // The guard makes a repeated Dispose do no further work, and the children are released
            // by reference only.
            if ( !this.mIsDisposed )
            {
                this.mOverallResult = null;
                this.mGroupResults = null;
            }
            this.mIsDisposed = true;
        }

        #endregion Private Methods

        // current overall result of CogColorExtractor
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public CogColorExtractorResult OverallResult
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "OverallResult" );
                }

                // Returns the held object, not a copy, so changes made through it affect these
                // results.
                return this.mOverallResult;
            }
        }

        // current per-group results of CogColorExtractor
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public CogColorExtractorGroupResultCollection GroupResults
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "GroupResults" );
                }

                return mGroupResults;
            }
        }

        #region IDisposable Members, Destructor, and Private Method

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool A_0 )
        {
            // Both branches run the same cleanup, which only clears the two references and sets
            // the flag.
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
            // After this call the getters throw, and finalization is suppressed because cleanup
            // has already run.
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        #endregion IDisposable Members, Destructor, and Private Method
    }
}
