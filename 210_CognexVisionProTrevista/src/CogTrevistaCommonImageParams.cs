using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Trevista
{
    /// <summary>
    /// The settings of one output image of CogTrevista (no part held them): whether it is made, its pixel type and the
    /// two floating-point values that map to black and to white when it is converted to that type.
    /// </summary>
    [Serializable]
    public class CogTrevistaCommonImageParams : CogSerializableChangedEventBase
    {
        // SfEnabled is the bit the image parameters editor tests.
        public const long SfEnabled = Sf0;
        public const long SfImageType = Sf0 << 1;
        public const long SfBlackLevel = Sf0 << 2;
        public const long SfWhiteLevel = Sf0 << 3;
        private const long Sf0 = 1;
        protected const long SfNextSf = Sf0 << 4;

        private bool mEnabled;
        private CogTrevistaImageTypeConstants mImageType;
        private double mBlackLevel;
        private double mWhiteLevel;

        public CogTrevistaCommonImageParams()
            : this(false, CogTrevistaImageTypeConstants.UInt8, 0f, 1f)
        {
        }

        public CogTrevistaCommonImageParams(float blackLevel, float whiteLevel)
            : this(true, CogTrevistaImageTypeConstants.UInt8, blackLevel, whiteLevel)
        {
        }

        public CogTrevistaCommonImageParams(bool enabled, CogTrevistaImageTypeConstants imageType, float blackLevel, float whiteLevel)
        {
            mEnabled = enabled;
            mImageType = imageType;
            mBlackLevel = blackLevel;
            mWhiteLevel = whiteLevel;
        }

        public CogTrevistaCommonImageParams(CogTrevistaCommonImageParams other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            mEnabled = other.mEnabled;
            mImageType = other.mImageType;
            mBlackLevel = other.mBlackLevel;
            mWhiteLevel = other.mWhiteLevel;
        }

        protected CogTrevistaCommonImageParams(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;
                    OnChanged(SfEnabled);
                }
            }
        }

        public CogTrevistaImageTypeConstants ImageType
        {
            get { return mImageType; }
            set
            {
                if (value != CogTrevistaImageTypeConstants.UInt8 && value != CogTrevistaImageTypeConstants.Signed16)
                    throw new ArgumentOutOfRangeException("ImageType");
                if (mImageType != value)
                {
                    mImageType = value;
                    OnChanged(SfImageType);
                }
            }
        }

        /// <summary>The floating-point value that maps to the lowest grey level.</summary>
        public double BlackLevel
        {
            get { return mBlackLevel; }
            set
            {
                if (mBlackLevel != value)
                {
                    mBlackLevel = value;
                    OnChanged(SfBlackLevel);
                }
            }
        }

        /// <summary>The floating-point value that maps to the highest grey level.</summary>
        public double WhiteLevel
        {
            get { return mWhiteLevel; }
            set
            {
                if (mWhiteLevel != value)
                {
                    mWhiteLevel = value;
                    OnChanged(SfWhiteLevel);
                }
            }
        }
    }

    /// <summary>The depth image's settings: the common ones and how the depth is levelled.</summary>
    [Serializable]
    public class CogTrevistaDepthImageParams : CogTrevistaCommonImageParams
    {
        public const long SfDepthMode = SfNextSf;
        public const long SfDepthLevel = SfNextSf << 1;
        protected new const long SfNextSf = CogTrevistaCommonImageParams.SfNextSf << 2;

        private CogTrevistaDepthModeConstants mDepthMode = CogTrevistaDepthModeConstants.Local;
        // The editor's designer default.
        private int mDepthLevel = 2;

        public CogTrevistaDepthImageParams(float blackLevel, float whiteLevel)
            : base(blackLevel, whiteLevel)
        {
        }

        public CogTrevistaDepthImageParams(CogTrevistaDepthImageParams other)
            : base(other)
        {
            mDepthMode = other.mDepthMode;
            mDepthLevel = other.mDepthLevel;
        }

        protected CogTrevistaDepthImageParams(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        public CogTrevistaDepthModeConstants DepthMode
        {
            get { return mDepthMode; }
            set
            {
                if (value != CogTrevistaDepthModeConstants.Local && value != CogTrevistaDepthModeConstants.Global)
                    throw new ArgumentOutOfRangeException("DepthMode");
                if (mDepthMode != value)
                {
                    mDepthMode = value;
                    OnChanged(SfDepthMode);
                }
            }
        }

        /// <summary>The level of the depth integration; the editor allows 0 and up.</summary>
        public int DepthLevel
        {
            get { return mDepthLevel; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("DepthLevel");
                if (mDepthLevel != value)
                {
                    mDepthLevel = value;
                    OnChanged(SfDepthLevel);
                }
            }
        }
    }
}
