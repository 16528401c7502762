using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.MiroDor.Exceptions;

namespace Cognex.VisionPro.MiroDor
{
    /// <summary>
    ///  Defines a segmenter result.
    /// </summary>
    [Serializable()]
    public class CogSegmentResult : CogSerializableObjectBase, IDisposable
    {
        /// <summary>
        /// For internal use only.
        /// For internal use only.
        /// </summary>
        [System.NonSerialized]
        private bool mIsDisposed;


        /// <summary>
        /// For internal use only.
        /// For internal use only.
        /// </summary>
        CogImage8Grey mHeatmap;


        /// <summary>
        /// For internal use only.
        /// For internal use only.
        /// </summary>
        string mClass;

        /// <summary>
        /// For internal use only.
        /// For internal use only.
        /// </summary>
        string mClassIdentifier;

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <param name="visionResult"></param>
        internal CogSegmentResult( 
            MivaNix.MiroDor.SegmentResult visionResult)
        {
            // Fields start out empty so a null result, or one without a class item, still yields
            // "" rather than null from Class and ClassIdentifier.
            mIsDisposed = false;
            this.mClass = "";
            this.mClassIdentifier = "";
            this.mHeatmap = null;
            if (visionResult != null)
            {
                if (visionResult.ClassItem != null)
                {
                    // A null class or identifier is normalised to "", so callers never need a null
                    // check on these properties.
                    string mClass = visionResult.ClassItem.Class;
                    this.mClass =
                        (mClass == null) ?
                        "" :
                        mClass;
                    string mClassIdentifier = visionResult.ClassItem.Identifier;
                    this.mClassIdentifier =
                        (mClassIdentifier == null) ?
                        "" :
                        mClassIdentifier;
                }
                // The heatmap is converted even when ClassItem is null, so a result can have a
                // heatmap but an empty class.
                this.mHeatmap = CogCoreConverters.MakeCogImage8Grey(visionResult.Heatmap);
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <param name="className"></param>
        /// <param name="classIdentifier"></param>
        /// <param name="heatmap"></param>
        internal CogSegmentResult(
            string className,
            string classIdentifier,
            CogImage8Grey heatmap)
        {
            mIsDisposed = false;

            // The same null-to-empty rule as the interop constructor applies, keeping both
            // creation paths consistent.
            this.mClass =
                (className == null) ?
                "" :
                className;
            this.mClassIdentifier =
                (classIdentifier == null) ?
                "" :
                classIdentifier;
            // The heatmap is stored by reference, so the caller hands over the image rather than
            // keeping a separate copy.
            this.mHeatmap = heatmap;
        }

        /// <summary>
        /// Leaves every field at its default, so Class and ClassIdentifier return null here instead
        /// of "".
        /// </summary>
        internal CogSegmentResult()
        {
        }

        #region Serialization
        /// <summary>
        ///   Constructor in support of deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected CogSegmentResult(SerializationInfo info,
                                    StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
        #endregion

        #region Constructors and Disposers
        /// <overload>
        ///  Constructs a <see cref="CogSegmentResult"/>, optionally from another one.
        /// </overload>
        /// <summary>
        ///  Constructs a deep copy of another <see cref="CogSegmentResult"/>.
        /// </summary>
        /// <param name="other">
        ///  The <see cref="CogSegmentResult"/> to copy from.
        /// </param>
        public CogSegmentResult(CogSegmentResult other)
        {
            if (other == null)
                throw (new ArgumentNullException("other"));
            // A disposed source has already lost its heatmap, so copying it would silently produce
            // an incomplete result.
            if (other.mIsDisposed)
                throw (new ArgumentException("other"));

            mIsDisposed = false;
            this.mClass = other.mClass;
            this.mClassIdentifier = other.mClassIdentifier;
            // The heatmap is duplicated, so disposing either result leaves the other's image
            // intact; the strings are immutable and can be shared.
            this.mHeatmap = (other.mHeatmap != null) ? new CogImage8Grey(other.mHeatmap) : null;
        }

        /// <summary>
        ///   Performs additional dispose work for derived classes.
        ///   Not meant to be called directly.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(
            bool disposing)
        {
            // Only an explicit Dispose releases anything; a call with disposing false does
            // nothing.
            if (disposing)
                ReleaseResources();
        }


        /// <summary>
        ///   Sets this object to the empty state in which no memory is allocated
        ///   and the object cannot be used for anything.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            // The object is already in its empty state, so a finalizer pass would have nothing
            // left to do.
            GC.SuppressFinalize(this);
        }

        private void ReleaseResources()
        {
            // Only the reference is dropped; any other holder of the same heatmap keeps a usable
            // image.
            mHeatmap = null;
            // Once set, every property getter and the copy constructor reject this object; calling
            // Dispose again is harmless.
            mIsDisposed = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the class for the image.
        /// </summary>
        public string Class
        {
            get
            {
                // Class and ClassIdentifier are kept after disposal, but access is still refused,
                // so all properties behave the same.
                if (mIsDisposed)
                    throw (new ObjectDisposedException("Class"));
                return this.mClass;
            }
        }

        /// <summary>
        /// Returns the class identifier for the image.
        /// </summary>
        public string ClassIdentifier
        {
            get
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException("ClassIdentifier"));
                return this.mClassIdentifier;
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        public CogImage8Grey Heatmap
        {
            get
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException("Heatmap"));
                // May be null when the result was built without a heatmap.
                return this.mHeatmap;
            }
        }

        #endregion
    }
}
