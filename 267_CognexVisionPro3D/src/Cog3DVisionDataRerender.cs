using System;
using System.Diagnostics;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Output for the Cog3DVisionDataReRender tool.
    /// </summary>
    [Serializable()]
    public class Cog3DVisionDataRerenderResult : CogSerializableObjectBase
    {
        // member variables to handle deserialization
        private CogImage16Range mRangeImage;
        private CogImage16Grey mGreyImage;
        private IPellaRioData mVisionData;
        /// <exclude/>
        internal Cog3DVisionDataRerenderResult(
            CogImage16Range rangeImage,
            CogImage16Grey greyImage,
            IPellaRioData visionData)
        {
            mRangeImage = rangeImage;
            mGreyImage = greyImage;
            mVisionData = visionData;
        }
        /// <exclude/>
        internal Cog3DVisionDataRerenderResult()
        {
            mRangeImage = null;
            mGreyImage = null;
            mVisionData = null;
        }
        /// <exclude/>
        protected Cog3DVisionDataRerenderResult(
            SerializationInfo Info,
            StreamingContext Ctxt) :
            base(Info, Ctxt)
        {
        }
        /// <summary>
        /// Initialize this instance with the contents of another.
        /// </summary>
        /// <param name="Other">The instance to copy.</param>
        /// <exception cref="System.ArgumentNullException">
        ///   When Other is null.</exception>
        public Cog3DVisionDataRerenderResult(
            Cog3DVisionDataRerenderResult Other)
        {
            if (Other == null)
            {
                throw new System.ArgumentNullException("Other");
            }

            // References are copied, so the new result shares its images with Other.
            mRangeImage = Other.mRangeImage;
            mGreyImage = Other.mGreyImage;
            mVisionData = Other.mVisionData;
        }

        /// <summary>
        /// The output range image.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.AllErrors)]
        public CogImage16Range RangeImage
        {
            get { return mRangeImage; }
        }
        /// <summary>
        /// The output grey image.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.AllErrors)]
        public CogImage16Grey GreyImage
        {
            get { return mGreyImage; }
        }
        /// <summary>
        /// The output vision data. Returned only if some input data
        /// cannot live in the selected output image.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.AllErrors)]
        public IPellaRioData VisionData
        {
            get { return mVisionData; }
        }
    }

    /// <summary>
    /// Can be used to re-render one or more images onto a surface.
    /// </summary>
    [Serializable()]
    public class Cog3DVisionDataRerender
        : CogSerializableChangedEventBase, IDeserializationCallback
    {
        // determines whether the following members have been deserialized yet:
        [NonSerialized()]
        private bool mIsDeserialized;

        // internal operator
        private Cog3DVisionDataStitch mStitchOperator;
        /// <summary>
        /// The caller's requested outputs, kept separately from the stitch operator's setting
        /// because the stitch always has Range forced on while running.
        /// </summary>
        private Cog3DVisionDataStitchOutputConstants mOutputEnable;

        // state flag constants
        private const long Sf0 = 1L;
        /// <summary>
        /// Constant for OutputSpaceName3D state flag.
        /// </summary>
        public const long SfOutputSpaceName3D = Sf0 << 0;
        /// <summary>
        /// Constant for OutputEnable state flag.
        /// </summary>
        public const long SfOutputEnable = Sf0 << 1;
        /// <summary>
        /// Constant for OutputImageScaleMode state flag.
        /// </summary>
        public const long SfOutputImageScaleMode = Sf0 << 2;
        /// <summary>
        /// Constant for OutputImageXScale state flag.
        /// </summary>
        public const long SfOutputImageXScale = Sf0 << 3;
        /// <summary>
        /// Constant for OutputImageYScale state flag.
        /// </summary>
        public const long SfOutputImageYScale = Sf0 << 4;
        /// <summary>
        /// Constant for OutputImageZScale state flag.
        /// </summary>
        public const long SfOutputImageZScale = Sf0 << 5;
        /// <summary>
        /// Constant for OutputImageXYMode state flag.
        /// </summary>
        public const long SfOutputImageXYMode = Sf0 << 6;
        /// <summary>
        /// Constant for OutputImageXMin state flag.
        /// </summary>
        public const long SfOutputImageXMin = Sf0 << 7;
        /// <summary>
        /// Constant for OutputImageXMax state flag.
        /// </summary>
        public const long SfOutputImageXMax = Sf0 << 8;
        /// <summary>
        /// Constant for OutputImageYMin state flag.
        /// </summary>
        public const long SfOutputImageYMin = Sf0 << 9;
        /// <summary>
        /// Constant for OutputImageYMax state flag.
        /// </summary>
        public const long SfOutputImageYMax = Sf0 << 10;
        /// <summary>
        /// Constant for OutputImageZMode state flag.
        /// </summary>
        public const long SfOutputImageZMode = Sf0 << 11;
        /// <summary>
        /// Constant for OutputImageZMin state flag.
        /// </summary>
        public const long SfOutputImageZMin = Sf0 << 12;
        /// <summary>
        /// Constant for OutputImageZContinuityThresholdEnabled state flag.
        /// </summary>
        public const long SfOutputImageZContinuityThresholdEnabled = Sf0 << 13;
        /// <summary>
        /// Constant for OutputImageZContinuityThreshold state flag.
        /// </summary>
        public const long SfOutputImageZContinuityThreshold = Sf0 << 14;
        /// <summary>
        /// Start of state flag constants for derived classes.
        /// </summary>
        protected const long SfNextSf = Sf0 << 15;

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <remarks>
        /// The Changed event has no subscribers after using this constructor.
        /// </remarks>
        /// <param name="Other">The instance to copy.</param>
        public Cog3DVisionDataRerender(Cog3DVisionDataRerender Other)
        {
            if (Other == null)
            {
                throw new ArgumentNullException("Other");
            }

            mIsDeserialized = false;
            HasChanged = Other.HasChanged;
            mOutputEnable = Other.mOutputEnable;
            // The stitch operator is deep-copied rather than shared, so changing settings on the
            // copy never affects the original.
            mStitchOperator = new Cog3DVisionDataStitch(
                Other.mStitchOperator);
            if (mStitchOperator == null)
            {
                throw new OutOfMemoryException();
            }
            // The copy receives its own stitch operator and subscribes to it. Subscribers to the
            // original's Changed event are not carried over.
            mStitchOperator.Changed += OnStitchOperatorChanged;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public Cog3DVisionDataRerender()
        {
            mIsDeserialized = false;
            // Range only is the default output.
            mOutputEnable = Cog3DVisionDataStitchOutputConstants.Range;
            mStitchOperator = new Cog3DVisionDataStitch();
            if (mStitchOperator == null)
            {
                throw new OutOfMemoryException();
            }
            // The shared space is set to the root "^", so the output is rendered in a space
            // reachable from the input's root.
            mStitchOperator.SharedSpaceName3D = "^";
            mStitchOperator.Changed += OnStitchOperatorChanged;
        }

        /// <exclude/>
        protected Cog3DVisionDataRerender(
            SerializationInfo Info,
            StreamingContext Ctxt) :
            base(Info, Ctxt)
        {
            mIsDeserialized = false;
        }

        /// <exclude/>
        public virtual void OnDeserialization(object sender)
        {
            // This guards against a repeated callback. Without it, the handler would be attached
            // twice and every stitch change would raise duplicate Changed events.
            if (!mIsDeserialized)
            {
                mIsDeserialized = true;
                if (mStitchOperator == null)
                {
                    throw new CogInternalErrorException();
                }
                // Event subscriptions are not serialized, so the forwarding handler has to be
                // reattached after deserialization.
                mStitchOperator.Changed += OnStitchOperatorChanged;
            }
        }

        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputSpaceName3D"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.AllErrors)]
        public string OutputSpaceName3D
        {
            get { return mStitchOperator.OutputSpaceName3D; }
            set { mStitchOperator.OutputSpaceName3D = value; }
        }
        /// <summary>
        /// Indicates whether the output range and/or grey image must be created.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.AllErrors)]
        public Cog3DVisionDataStitchOutputConstants OutputEnable
        {
            get { return mOutputEnable; }
            set
            {
                // Changed is raised only on a real change. Assigning the same value is a no-op.
                if (value != mOutputEnable)
                {
                    mOutputEnable = value;
                    OnChanged(SfOutputEnable);
                }
            }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageScaleMode"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public Cog3DVisionDataStitchScaleModeConstants OutputImageScaleMode
        {
            get { return mStitchOperator.OutputImageScaleMode; }
            set { mStitchOperator.OutputImageScaleMode = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageXScale"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public double OutputImageXScale
        {
            get { return mStitchOperator.OutputImageXScale; }
            set { mStitchOperator.OutputImageXScale = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageYScale"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public double OutputImageYScale
        {
            get { return mStitchOperator.OutputImageYScale; }
            set { mStitchOperator.OutputImageYScale = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageZScale"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public double OutputImageZScale
        {
            get { return mStitchOperator.OutputImageZScale; }
            set { mStitchOperator.OutputImageZScale = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageXYMode"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public Cog3DVisionDataStitchXYModeConstants OutputImageXYMode
        {
            get {return mStitchOperator.OutputImageXYMode;}
            set { mStitchOperator.OutputImageXYMode = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageXMin"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public double OutputImageXMin
        {
            get { return mStitchOperator.OutputImageXMin; }
            set { mStitchOperator.OutputImageXMin = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageXMax"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public double OutputImageXMax
        {
            get { return mStitchOperator.OutputImageXMax; }
            set { mStitchOperator.OutputImageXMax = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageYMin"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public double OutputImageYMin
        {
            get { return mStitchOperator.OutputImageYMin; }
            set { mStitchOperator.OutputImageYMin = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageYMax"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public double OutputImageYMax
        {
            get { return mStitchOperator.OutputImageYMax; }
            set { mStitchOperator.OutputImageYMax = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageZMode"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public Cog3DVisionDataStitchZModeConstants OutputImageZMode
        {
            get { return mStitchOperator.OutputImageZMode; }
            set { mStitchOperator.OutputImageZMode = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageZMin"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public double OutputImageZMin
        {
            get { return mStitchOperator.OutputImageZMin; }
            set { mStitchOperator.OutputImageZMin = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageZContinuityThresholdEnabled"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public bool OutputImageZContinuityThresholdEnabled
        {
            get { return mStitchOperator.OutputImageZContinuityThresholdEnabled; }
            set { mStitchOperator.OutputImageZContinuityThresholdEnabled = value; }
        }
        /// <summary>
        /// See <see cref="Cog3DVisionDataStitch.OutputImageZContinuityThreshold"/>.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.SomeErrors)]
        public double OutputImageZContinuityThreshold
        {
            get { return mStitchOperator.OutputImageZContinuityThreshold; }
            set { mStitchOperator.OutputImageZContinuityThreshold = value; }
        }

        /// <summary>
        /// Executes the 3D Render Range tool.
        /// </summary>
        /// <remarks>
        /// This compatibility method is equivalent to calling
        /// <see cref="ExtractImages"/>,
        /// <see cref="ValidateImages"/>, and
        /// <see cref="ProcessImages"/>
        /// in sequence.
        /// </remarks>
        /// 
        /// <param name="inputVisionData">
        /// The input container which might contain one or more range and/or
        /// one or more grey images.
        /// </param>
        /// 
        /// <returns>
        /// One or more images rendered by a particular surface.
        /// </returns>
        public Cog3DVisionDataRerenderResult Execute(
            IPellaRioData inputVisionData)
        {
            CogImage16Grey inputGreyImage = null;
            CogImage16Range inputRangeImage = null;
            CogImage16Range outputRangeImage = null;
            PellaRioDataContainer outputVisionData = null;

            // Extract the input images.
            ExtractImages(
                inputVisionData,
                out inputRangeImage,
                out inputGreyImage,
                out outputRangeImage,
                out outputVisionData);

            // Validate images by checking their compatiblity with input data.
            ValidateImages(
                outputVisionData,
                inputRangeImage,
                inputGreyImage,
                outputRangeImage);

            // Create the output images.
            return ProcessImages(inputRangeImage, inputGreyImage);
        }

        /// <summary>
        /// This translates the stitch operator's state flags into this class's own flags and raises
        /// Changed only when at least one forwarded setting changed. OutputEnable is not forwarded,
        /// because this class keeps its own copy of it.
        /// </summary>
        private void OnStitchOperatorChanged(
            object sender,
            CogChangedEventArgs e)
        {
            long flags = e.StateFlags;
            long newflags = 0;

            if ((flags & Cog3DVisionDataStitch.SfOutputSpaceName3D) != 0)
            {
                // This is the first match, so a plain assignment is used here. Every later match
                // ORs its flag in.
                newflags = SfOutputSpaceName3D;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageScaleMode)
                != 0)
            {
                newflags |= SfOutputImageScaleMode;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageXScale)
                != 0)
            {
                newflags |= SfOutputImageXScale;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageYScale)
                != 0)
            {
                newflags |= SfOutputImageYScale;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageZScale)
                != 0)
            {
                newflags |= SfOutputImageZScale;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageXYMode)
                != 0)
            {
                newflags |= SfOutputImageXYMode;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageXMin)
                != 0)
            {
                newflags |= SfOutputImageXMin;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageXMax)
                != 0)
            {
                newflags |= SfOutputImageXMax;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageYMin)
                != 0)
            {
                newflags |= SfOutputImageYMin;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageYMax)
                != 0)
            {
                newflags |= SfOutputImageYMax;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageZMode)
                != 0)
            {
                newflags |= SfOutputImageZMode;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageZMin)
                != 0)
            {
                newflags |= SfOutputImageZMin;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageZContinuityThresholdEnabled)
                != 0)
            {
                newflags |= SfOutputImageZContinuityThresholdEnabled;
            }
            if ((flags & Cog3DVisionDataStitch.SfOutputImageZContinuityThreshold)
                != 0)
            {
                newflags |= SfOutputImageZContinuityThreshold;
            }

            // Stitch changes that map to none of these flags, such as the OutputEnable value set
            // during execution, raise no Changed event.
            if (newflags != 0)
            {
                OnChanged(newflags);
            }
        }

        /// <summary>
        /// Extracts the input images.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method locates the single input image contained within the
        /// input container and returns it. If both inputs exist and are
        /// compatible, then it should be possible to process them
        /// together to compute the output geometry.
        /// </para>
        /// </remarks>
        /// 
        /// <param name="inputVisionData">
        /// The input container which might contain a range and/or a grey image.
        /// </param>
        /// 
        /// <param name="inputRangeImage">
        /// The input range image or <see langword="null"/> if no input range
        /// image exists within the input container.
        /// </param>
        /// 
        /// <param name="inputGreyImage">
        /// The input grey image or <see langword="null"/> if no input grey
        /// image exists within the input container.
        /// </param>
        /// 
        /// <param name="outputSpaceSourceImage">
        /// The input image which defines the surface onto which the output
        /// surface will be rendered.
        /// </param>
        /// 
        /// <param name="inputVisionDataContainer">
        /// The input vision data container. Returned to avoid recreation.
        /// </param>
        internal void ExtractImages(
            IPellaRioData inputVisionData,
            out CogImage16Range inputRangeImage,
            out CogImage16Grey inputGreyImage,
            out CogImage16Range outputSpaceSourceImage,
            out PellaRioDataContainer inputVisionDataContainer)
        {
            if (inputVisionData == null)
            {
                throw new ArgumentNullException("inputVisionData");
            }
            PellaRioDataContainer container = new PellaRioDataContainer();
            if (container == null)
            {
                throw new OutOfMemoryException();
            }
            // The input is wrapped under the fixed key "InputVisionData" so that the stitch
            // operator sees one named input. ProcessImages later relies on this key in space
            // names.
            container.Add("InputVisionData", inputVisionData);

            CogImage16Range[] rangeImages = null;
            CogImage16Grey[] greyImages = null;
            string[] inputNames = null;
            CogImage16Range spaceVisionData = null;

            // Always enable the range output when any output is enabled.
            int outputEnable = (int)mOutputEnable;
            if (outputEnable != 0)
            {
                outputEnable |= (int)Cog3DVisionDataStitchOutputConstants.Range;
            }
            mStitchOperator.OutputEnable =
                (Cog3DVisionDataStitchOutputConstants)outputEnable;

            mStitchOperator.ExtractImages(
                container,
                out rangeImages,
                out greyImages,
                out inputNames,
                out spaceVisionData);
            
            inputRangeImage = null;
            // The stitch may return several images. Only the first range image and the first grey
            // image are used, and a missing or empty array yields null.
            if (rangeImages != null && rangeImages.Length > 0)
            {
                inputRangeImage = rangeImages[0];
            }
            inputGreyImage = null;
            if (greyImages != null && greyImages.Length > 0)
            {
                inputGreyImage = greyImages[0];
            }

            outputSpaceSourceImage = spaceVisionData;
            inputVisionDataContainer = container;
        }

        /// <summary>
        /// Validates the images.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Ensures that the input images are compatible.
        /// </para>
        /// </remarks>
        /// 
        /// <param name="inputVisionData">
        /// The input container which might contain a range and/or a grey image.
        /// </param>
        /// 
        /// <param name="inputRangeImage">
        /// The input range image.
        /// </param>
        /// 
        /// <param name="inputGreyImage">
        /// The input grey image.
        /// </param>
        /// 
        /// <param name="outputSpaceSourceImage">
        /// The input image which defines the surface onto which the output
        /// surface will be rendered.
        /// </param>
        internal void ValidateImages(
            PellaRioDataContainer inputVisionData,
            CogImage16Range inputRangeImage,
            CogImage16Grey inputGreyImage,
            CogImage16Range outputSpaceSourceImage)
        {
            if (inputVisionData == null)
            {
                throw new ArgumentNullException("inputVisionData");
            }

            // Each image is wrapped in a one-element array. A null grey image is passed as a null
            // element rather than an empty array.
            mStitchOperator.ValidateImages(
                inputVisionData,
                new CogImage16Range[] { inputRangeImage },
                new CogImage16Grey[] { inputGreyImage },
                outputSpaceSourceImage);
        }

        /// <summary>
        /// Process the input images to create the output images of a given
        /// surface.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method functions like <see cref="Execute"/> except it
        /// runs on pre-extracted input images. This method creates and
        /// fills in the output range and/or grey image.
        /// </para>
        /// <para>
        /// Inputs:
        /// A range and/or grey image.
        /// </para>
        /// <para>
        /// Outputs:
        /// An output range image containing the combined x, y, and z
        /// coordinates computed during the combination of the input
        /// images. The input vision data might be returned if it is
        /// determined that other data within the input container
        /// cannot be expressed in the coordinate space defined by
        /// the intersection images.
        /// </para>
        /// </remarks>
        /// 
        /// <param name="inputRangeImage">
        /// The input range image.
        /// </param>
        /// 
        /// <param name="inputGreyImage">
        /// The input grey image.
        /// </param>
        /// 
        /// <returns>
        /// The output intersection results which might include a range and/or
        /// a grey image as well as the rest of the input vision data.
        /// </returns>
        /// 
        /// <seealso cref="ExtractImages"/>
        /// <seealso cref="ValidateImages"/>
        internal Cog3DVisionDataRerenderResult ProcessImages(
            CogImage16Range inputRangeImage,
            CogImage16Grey inputGreyImage)
        {
            // A range image is required. A grey image may be null and is passed through in its
            // one-element array.
            if (inputRangeImage == null)
            {
                throw new ArgumentNullException("ProcessImages");
            }

            // Run the stitch operator to generate the range and grey images.
            CogImage16Range[] inputRangeImages =
                new CogImage16Range[] { inputRangeImage };
            CogImage16Grey[] inputGreyImages =
                new CogImage16Grey[] { inputGreyImage };
            // This name must match the key used in ExtractImages, because the space-name prefix
            // check below depends on it.
            string[] inputNames = new string[] { "InputVisionData" };

            // Always enable the range output when any output is enabled.
            int outputEnable = (int)mOutputEnable;
            if (outputEnable != 0)
            {
                outputEnable |= (int)Cog3DVisionDataStitchOutputConstants.Range;
            }
            mStitchOperator.OutputEnable =
                (Cog3DVisionDataStitchOutputConstants)outputEnable;
            Cog3DVisionDataStitchResult result = mStitchOperator.ProcessImages(
                inputRangeImages,
                inputGreyImages,
                inputNames,
                inputRangeImage
                );

            if (result == null)
            {
                throw new CogInternalErrorException("ExecuteFinal");
            }

            CogImage16Range outRangeImage = result.RangeImage;
            CogImage16Grey outGreyImage = result.GreyImage;
            // A null range image from the stitch is treated as an internal error, because every
            // later step derives transforms from it.
            if (outRangeImage == null)
            {
                throw new CogInternalErrorException("ExecuteFinal");
            }

            // Unpack results.
            bool outRangeImageEnabled = ((mOutputEnable & (Cog3DVisionDataStitchOutputConstants.Range)) != 0);
            bool outGreyImageEnabled = ((mOutputEnable & (Cog3DVisionDataStitchOutputConstants.Grey)) != 0);

            // Push the range and grey image into the input space.
            outRangeImage.PixelFromRootTransform3D = outRangeImage.GetTransform3D(
                "^",
                "InputVisionData");

            // The tree is replaced before the selected space name is read and rewritten. Reversing
            // the order would try to set a stripped name against the container-rooted tree.
            outRangeImage.CoordinateSpaceTree3D = inputRangeImage.CoordinateSpaceTree3D;
            string newSpaceName3D = outRangeImage.SelectedSpaceName3D;

            // The output range image's selected 3D space name must be nested under the
            // "InputVisionData" entry that ExtractImages added to the container. Any other prefix
            // means the stitch result does not match the expected layout, and processing stops
            // with an internal error instead of producing a wrong space name.
            if (!newSpaceName3D.StartsWith("@\\InputVisionData\\"))
            {
                throw new CogInternalErrorException("ExecuteFinal");
            }
            // 18 is the length of the prefix "@\InputVisionData\" (the backslashes are escaped in
            // the literal). Stripping it makes the selected space relative to the input image's
            // own tree, which was assigned just above. If the container key changes, this length
            // and the prefix check must change with it.
            newSpaceName3D = newSpaceName3D.Substring(18);
            outRangeImage.SelectedSpaceName3D = newSpaceName3D;            
            
            //
            // Add pixel from root transform for convenience.
            //
            ICogTransform2D transform2D = outRangeImage.GetTransform("^", outRangeImage.SelectedSpaceName);
            // The 2D pixel-from-root is rebuilt as the inverse of the current pixel-from-root
            // composed with the root-to-selected-space transform. Passing true to ChangeTransform
            // attaches it to the selected space, so that space maps back to pixels for
            // convenience.
            ICogTransform2D pixelFromRootTransform = outRangeImage.PixelFromRootTransform.InvertBase().
                ComposeBase(transform2D);
            outRangeImage.CoordinateSpaceTree.ChangeTransform(outRangeImage.SelectedSpaceName, pixelFromRootTransform, true);

            if (outGreyImage != null)
            {
                // The grey output shares the range output's pixel transform, so both images index
                // the same geometry. This happens before either image may be nulled below.
                outGreyImage.PixelFromRootTransform = outRangeImage.PixelFromRootTransform;
            }
            IPellaRioData outVisionData = null;
            if (outRangeImageEnabled)
            {
                outVisionData = (IPellaRioData)outRangeImage;
            }
            else
            {
                // The range image is always produced internally because the stitch needs it, but
                // it is dropped from the result when the caller did not enable Range.
                outRangeImage = null;
            }
            if (outGreyImageEnabled)
            {
                // When only Grey is enabled, the result's vision data is the grey image. When both
                // are enabled, the container built below overrides this assignment.
                outVisionData = (IPellaRioData)outGreyImage;
            }
            else
            {
                outGreyImage = null;
            }
            // With both outputs enabled, they are returned together under the keys "Range" and
            // "Grey".
            if (outRangeImageEnabled && outGreyImageEnabled)
            {
                PellaRioDataContainer container = new PellaRioDataContainer();
                container.Add("Range", (IPellaRioData)outRangeImage);
                container.Add("Grey", (IPellaRioData)outGreyImage);
                outVisionData = container;
            }
            // Disabled outputs are null here. VisionData holds the single enabled image, a
            // container when both are enabled, or null when none is.
            return (new Cog3DVisionDataRerenderResult(
                outRangeImage, outGreyImage,
                outVisionData));
        }
    }
}
