/*
 * Immutable snapshot of a label check result: a rectangle given by X, Y, Width and Height, plus a
 * LabelQuality value. A constructor sets the values once, copying them from another instance or
 * from an ILabelCheckResult, or setting them to zero. After that they are only read through
 * getters.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable()]
	public class CogDLRuntimeLabelCheckResult : CogSerializableObjectBase
	{		
		private int mHeight;
		private double mLabelQuality;
		private int mWidth;
		private int mX;
        private int mY;
        
        public CogDLRuntimeLabelCheckResult(CogDLRuntimeLabelCheckResult other)
		{			
			if (other == null) throw new ArgumentNullException("other");
			mHeight = other.mHeight;
            mLabelQuality = other.mLabelQuality;
            mWidth = other.mWidth;
			mX = other.mX;
			mY = other.mY;
		}

        protected CogDLRuntimeLabelCheckResult(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

        public int Height
		{
			get { return mHeight; }
		}

		public double LabelQuality
		{
			get { return mLabelQuality; }
		}

		public int Width
		{
			get { return mWidth; }
		}

		public int X
		{
			get { return mX; }
		}

		public int Y
		{
			get { return mY; }
		}

        /// <summary>
        /// vlcr is not checked here, so a null argument fails with NullReferenceException at the
        /// first property read instead of ArgumentNullException.
        /// </summary>
        internal CogDLRuntimeLabelCheckResult(ILabelCheckResult vlcr)
        {
            mHeight = vlcr.Height;
            mLabelQuality = vlcr.LabelQuality;
            mWidth = vlcr.Width;
            mX = vlcr.X;
            mY = vlcr.Y;
        }

        /// <summary>
        /// Every field starts at zero: an empty rectangle at the origin with quality 0.0.
        /// </summary>
        internal CogDLRuntimeLabelCheckResult()
        {
            mHeight = 0;
            mLabelQuality = 0.0;
            mWidth = 0;
            mX = 0;
            mY = 0;
        }
    }
}
