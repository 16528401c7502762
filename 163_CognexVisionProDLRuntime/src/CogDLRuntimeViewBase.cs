/*
 * Base class for the view wrappers, holding each view's bookmark, group, memo, labeled and mask
 * flags, mask image, pose, reference pose, size, processing error and invalid message. The
 * internal constructor first runs the default constructor to set defaults, then overwrites every
 * field except the parent from an IView, converting the mask image, the poses and the size. The
 * copy constructor copies the values and rebuilds the poses and the size, but leaves the parent
 * unset. mParent is internal and not serialized, so it is null after deserialization and after
 * copying until code in this assembly sets it.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable]
	public class CogDLRuntimeViewBase : CogSerializableObjectBase, ICogDLRuntimeView
	{
        private bool mBookmark;
        private string mGroup;
        private bool mHasMask;
        private string mInvalidMessage;
        private bool mIsLabeled;
        /// <summary>
        /// mMask and mHasMask are stored separately, and HasMask is taken from the source as is,
        /// not derived from whether Mask is null.
        /// </summary>
        private ICogImage mMask;
        private string mMemo;
        [NonSerialized]
        internal CogDLRuntimeMarking mParent;
        private CogTransform2DLinear mPose;
        private CogDLRuntimeViewErrorConstants mProcessingError;
        private CogTransform2DLinear mRefPose;
        private CogDLRuntimeSize mSize;	

		public CogDLRuntimeViewBase(CogDLRuntimeViewBase other)
		{
            if (other == null)
                throw new ArgumentNullException("other");
			mBookmark = other.mBookmark;
			mGroup = other.mGroup;
			mHasMask = other.mHasMask;
			mInvalidMessage = other.mInvalidMessage;
            mIsLabeled = other.mIsLabeled;
            // The mask is cloned only when it implements ICloneable; otherwise the copy has a null
            // Mask while HasMask keeps the copied value.
            if (other.mMask == null)
                mMask = null;
            else
            {
                ICloneable cloneableMask = other.mMask as ICloneable;
                if (cloneableMask != null)
                    mMask = cloneableMask.Clone() as ICogImage;
                else
                    mMask = null;
            }
            mMemo = other.mMemo;
            // The parent link is not carried over, so a copy belongs to no marking until one is
            // assigned.
            mParent = null;
            mPose = (other.mPose == null ? null : new CogTransform2DLinear(other.mPose));
            mProcessingError = other.mProcessingError;
            mRefPose = (other.mRefPose == null ? null : new CogTransform2DLinear(other.mRefPose));
            mSize = (other.mSize == null ? null : new CogDLRuntimeSize(other.mSize));
        }

        protected CogDLRuntimeViewBase(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

        public bool Bookmark
        {
            get { return mBookmark; }
        }

        public string Group
        {
            get
            {
                return mGroup;
            }
        }

        public bool HasMask
		{
			get
			{
                return mHasMask;
            }
		}

        public string InvalidMessage
        {
            get { return mInvalidMessage; }
        }

        public bool IsLabeled
        {
            get { return mIsLabeled; }
        }

        public ICogImage Mask
		{
			get
			{
                return mMask;
            }
        }

        public string Memo
        {
            get { return mMemo; }
        }

        public CogDLRuntimeMarking Parent
		{
			get
			{
				return mParent;
            }
		}

        public CogTransform2DLinear Pose
        {
            get
            {
                return mPose;
            }
        }

        public CogDLRuntimeViewErrorConstants ProcessingError
        {
            get { return mProcessingError; }
        }

        public CogTransform2DLinear RefPose
        {
            get
            {
                return mRefPose;
            }
        }

        public CogDLRuntimeSize Size
		{
			get
			{
                return mSize;
            }
        }

        internal CogDLRuntimeViewBase(IView vview)
            : this()
        {
            if (vview == null)
                throw new ArgumentNullException("vview");

            mBookmark = vview.Bookmark;
            mGroup = vview.Group;
            mHasMask = vview.HasMask;
            mInvalidMessage = vview.InvalidMessage;
            mIsLabeled = vview.IsLabeled;
            // Mask is the only source field checked for null here; Pose, RefPose and Size are read
            // directly.
            mMask = (vview.Mask == null ? null : vview.Mask.ToCogImage());
            mMemo = vview.Memo;
            mPose = vview.Pose.ToLinear2DTransform();
            // The cast maps the source processing error by its numeric value, so both enumerations
            // need matching values for the mapping to hold.
            mProcessingError = (CogDLRuntimeViewErrorConstants)vview.ProcessingError;
            mRefPose = vview.RefPose.ToLinear2DTransform();
            // Size is built from the source size's width, height and IsEmpty flag.
            mSize = new CogDLRuntimeSize(vview.Size.Width, vview.Size.Height, vview.Size.IsEmpty);
        }

        internal CogDLRuntimeViewBase()
        {
            mBookmark = false;
            mGroup = "";
            mHasMask = false;
            mInvalidMessage = "";
            mIsLabeled = false;
            mMask = null;
            mMemo = "";
            mParent = null;
            mPose = null;
            mProcessingError = CogDLRuntimeViewErrorConstants.None;
            mRefPose = null;
            mSize = null;
        }
    }
}
