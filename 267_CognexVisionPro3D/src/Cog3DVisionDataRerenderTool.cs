/*
 * Wraps a Cog3DVisionDataRerender operator as a VisionPro tool that turns 3D vision data, either a
 * bare CogImage16Range or a two-entry container holding a range and a grey image, into output
 * range and grey images. InternalRun clears the previous result, has the run params extract,
 * validate and process the input images, and caches inputs, outputs and a destination polygon for
 * the last-run record. The current record shows the inputs, a setup image built by
 * ComputeSetupImage, and a cyan rectangle that is kept in step both ways with the run params' XY
 * output limits. Change handlers on the run params, the input data and the rectangle are attached
 * on construction, assignment and deserialization and detached on reassignment and disposal.
 * Serialization can strip images out of the input container, depending on the serialization
 * context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro3D
{
	[CogDefaultToolInputTerminal(0, "InputVisionData", "InputVisionData")]
	[CogDefaultToolOutputTerminal(0, "Result.RangeImage", "Result.RangeImage")]
	[Serializable]
	[Editor("Cognex.VisionPro3D.Cog3DVisionDataRerenderEditV2, Cognex.VisionPro3D.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class Cog3DVisionDataRerenderTool : CogToolBase
	{
		/// <summary>
		/// Set by the first OnDeserialization call so that a repeated callback does not attach a
		/// second set of handlers.
		/// </summary>
		[NonSerialized]
		private bool mDeserialized;
		/// <summary>
		/// Editable rectangle for the run params' XY output limits. It is not serialized and is
		/// rebuilt by SetupXYBounds from the limits, and it stays null while the width or height is
		/// not positive.
		/// </summary>
		[NonSerialized]
		private CogRectangle mXYBounds;
		private Cog3DVisionDataRerender mRunParams;
		[NonSerialized]
		private IPellaRioData mInputVisionData;
		[CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
		private CogImage16Range mSetupImage;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private Cog3DVisionDataRerenderResult mResult;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogImage16Range mLastRunOutputRangeImage;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogImage16Grey mLastRunOutputGreyImage;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogImage16Range mLastRunInputRangeImage;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogImage16Grey mLastRunInputGreyImage;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private ICogShape mLastRunDestinationRectangle;
		/// <summary>
		/// Holds the same value as SfLastRunRecordEnable.
		/// </summary>
		private const long Sf0 = 32;

        public const long SfLastRunRecordEnable = 32;

        public const long SfLastRunRecordDiagEnable = 64;

        public const long SfCurrentRecordEnable = 128;

        public const long SfRunParams = 256;

        public const long SfInputVisionData = 512;

        public const long SfResult = 1024;

        public const long SfSetupImage = 2048;

        /// <summary>
        /// First bit above this class's flags, so a derived class can define further flags without
        /// overlap.
        /// </summary>
        protected const long SfNextSf = 4096;

        #region Constructor, finalizer, and Dispose method
        /// <summary>
        /// Deep-copies run params, setup image and result. A PellaRioDataContainer input is
        /// copied, while any other input object is shared by reference.
        /// </summary>
        public Cog3DVisionDataRerenderTool(Cog3DVisionDataRerenderTool Other)
            : base(Other)
        {
            // Fields are nulled before the try block so that the finally block has known values if
            // an exception is thrown.
            mDeserialized = false;
            mXYBounds = null;
            mRunParams = null;
            mInputVisionData = null;
            mSetupImage = null;
            mResult = null;

            bool ok = false;
            try
            {
                if (Other == null)
                {
                    throw new ArgumentNullException("Other");
                }

                // The change flag is copied, so a clone of a modified tool also reports itself as
                // modified.
                HasChanged = Other.HasChanged;

                mDeserialized = Other.mDeserialized;

                if (Other.mRunParams != null)
                {
                    // Run params get a deep copy, and this tool then builds its own rectangle and
                    // subscribes to the copy rather than to Other's instance.
                    mRunParams = new Cog3DVisionDataRerender(Other.mRunParams);
                    this.SetupXYBounds();
                    mRunParams.Changed += new CogChangedEventHandler(this.OnRunParamsChanged);
                }
                if (Other.mInputVisionData != null)
                {
                    IPellaRioData pCVD = (IPellaRioData)(Other.mInputVisionData);
                    PellaRioDataContainer pVD = pCVD as PellaRioDataContainer;
                    if (pVD != null)
                    {
                        // A container is copied so that a later edit to either tool's container
                        // does not reach the other tool. A single image is shared with Other, and
                        // both tools receive its Changed events.
                        mInputVisionData = new PellaRioDataContainer(pVD);
                    }
                    else
                    {
                        mInputVisionData = pCVD;
                    }

                    ((ICogChangedEvent)mInputVisionData).Changed += new CogChangedEventHandler(this.OnInputVisionDataChanged);
                }

                if (Other.mSetupImage != null)
                {
                    mSetupImage = new CogImage16Range(Other.mSetupImage);
                }
                if (Other.mResult != null)
                {
                    mResult = new Cog3DVisionDataRerenderResult(Other.mResult);
                }

                // Record-enable masks are copied as raw integers, so bits outside the named enum
                // values also carry over.
                CurrentRecordEnable_ = Other.CurrentRecordEnable_;
                LastRunRecordEnable_ = Other.LastRunRecordEnable_;
                LastRunRecordDiagEnable_ = Other.LastRunRecordDiagEnable_;

                ok = true;
            }
            finally
            {
                // If any step above throws, the base class is disposed before the exception leaves
                // the constructor.
                if (!ok)
                {
                    base.Dispose(true);
                }
            }
        }

        public Cog3DVisionDataRerenderTool()
            : base()
        {
            mDeserialized = false;
            mXYBounds = null;
            mRunParams = null;
            mInputVisionData = null;
            mSetupImage = null;
            mResult = null;

            bool ok = false;
            try
            {
                // A new tool always starts with default run params, so the constructor also builds
                // the rectangle if the default limits give a positive width and height.
                mRunParams = new Cog3DVisionDataRerender();
                this.SetupXYBounds();
                mRunParams.Changed += new CogChangedEventHandler(this.OnRunParamsChanged);

                // -1 has every bit set, so every bit test in InternalCreateCurrentRecord and the
                // output tests in InternalCreateLastRunRecord pass.
                CurrentRecordEnable_ = -1;
                LastRunRecordEnable_ = -1;
                // 3 sets bits 0 and 1, so last-run diagnostics include the input range and grey
                // images, while the destination polygon (bit 2) is left out.
                LastRunRecordDiagEnable_ = 3;

                ok = true;
            }
            finally
            {
                if (!ok)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// On disposing, the handlers are detached first, and the base disposal sits in a finally
        /// block so that it runs even if detaching throws. Finalizer-path calls skip detaching.
        /// </summary>
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                    CustomDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion

        #region Serialization/Deserialization methods
        protected override void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
        {
            base.GetObjectData(Info, Ctxt);

            //
            // Serialize local variables...
            //
            IPellaRioData pVD = mInputVisionData;
            // When the context asks for no input images, a container is written as a stripped copy
            // so that the live input keeps its images. Any other input, such as a bare range
            // image, is written as null.
            if ((pVD != null) && (ShouldNotSerializeInputImages(Ctxt) == true))
            {
                PellaRioDataContainer pCont = pVD as PellaRioDataContainer;
                if (pCont != null)
                {
                    PellaRioDataContainer TempCont = new PellaRioDataContainer(pCont);
                    StripImagesFromVisionDataContainer(TempCont);
                    pVD = TempCont;
                }
                else
                {
                    pVD = null;
                }
            }
            // The value is stored under the field's own name.
            Info.AddValue("mInputVisionData", pVD);
        }

        protected override object Clone()
        {
            return new Cog3DVisionDataRerenderTool(this);
        }

        /// <summary>
        /// Each removal builds a new delegate with the same target and method, which matches the
        /// delegate added earlier and so removes that subscription.
        /// </summary>
        private void CustomDispose()
        {
            if ((mXYBounds != null))
            {
                mXYBounds.Changed -= new CogChangedEventHandler(OnXYBoundsChanged);
            }
            if ((mRunParams != null))
            {
                mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
            }
            {
                IPellaRioData txValue = mInputVisionData;

                if ((txValue != null))
                {
                    ((ICogChangedEvent)txValue).Changed -= new CogChangedEventHandler(OnInputVisionDataChanged);
                }
            }
        }
        #endregion

        #region Serialization/Deserialization methods
        public override void OnDeserialization(object sender)
        {
            if (!(mDeserialized))
            {
                // The flag is set before the work is done, so a re-entrant call made while the
                // input's callback runs returns at once.
                mDeserialized = true;
                if ((mRunParams != null))
                {
                    // mXYBounds is not serialized, so the rectangle and its handler have to be
                    // rebuilt here from the restored limits.
                    this.SetupXYBounds();
                    mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
                }

                {
                    IPellaRioData txValue = mInputVisionData;

                    if ((txValue != null))
                    {
                        {
                            // The input object is given its own deserialization callback before
                            // this tool subscribes to its Changed event.
                            IDeserializationCallback pCB = txValue as IDeserializationCallback;

                            if ((pCB != null))
                            {
                                pCB.OnDeserialization(this);
                            }
                        }
                        ((ICogChangedEvent)mInputVisionData).Changed += new
                            CogChangedEventHandler(OnInputVisionDataChanged);
                    }
                }
            }
        }

        #endregion

        [CogFilterThreshold(CogFilterThresholdConstants.DevelopmentOnly)]
        public IPellaRioData InputVisionData
        {
            get
            {
                return mInputVisionData;
            }
            set
            {
                // Assigning the same reference does nothing and raises no change.
                if (!object.ReferenceEquals(mInputVisionData, value))
                {
                    // Only null, an object whose exact type is CogImage16Range, or a container
                    // that passes VisionDataCouldBeRangeGreyPair is accepted. A subclass of
                    // CogImage16Range fails the exact type comparison.
                    if ((value != null) &&
                        (value.GetType() != typeof(CogImage16Range)) && (VisionDataCouldBeRangeGreyPair(value) == false))
                    {
                        throw new ArgumentException("InputVisionData");
                    }
                    {
                        IPellaRioData txValue = mInputVisionData;

                        if ((txValue != null))
                        {
                            ((ICogChangedEvent)txValue).Changed -= new
                                CogChangedEventHandler(OnInputVisionDataChanged);
                        }
                    }
                    // The old value is unsubscribed before it is replaced, so it no longer raises
                    // changes on this tool.
                    mInputVisionData = value;
                    if ((value != null))
                    {
                        ((ICogChangedEvent)value).Changed += new CogChangedEventHandler(OnInputVisionDataChanged);
                    }

                    // SfInputVisionData is combined with the low flag bit 1L, as are the other
                    // current-record changes.
                    OnChanged(Cog3DVisionDataRerenderTool.SfInputVisionData | 1L);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.DevelopmentOnly)]
        public Cog3DVisionDataRerender RunParams
        {
            get
            {
                return mRunParams;
            }
            set
            {
                if (!object.ReferenceEquals(mRunParams, value))
                {
                    if ((mRunParams != null))
                    {
                        mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
                    }
                    if ((mXYBounds != null))
                    {
                        mXYBounds.Changed -= new CogChangedEventHandler(OnXYBoundsChanged);
                    }

                    // The old rectangle is dropped together with the old params. Assigning null
                    // leaves the tool with no rectangle, and InternalRun then throws
                    // CogToolNoOperatorException.
                    mRunParams = value;
                    mXYBounds = null;

                    if ((value != null))
                    {
                        this.SetupXYBounds();
                        mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
                    }

                    OnChanged(Cog3DVisionDataRerenderTool.SfRunParams | 1L);
                }
            }

        }

        [CogFilterThreshold(CogFilterThresholdConstants.DevelopmentOnly)]
        public Cog3DVisionDataRerenderResult Result
        {
            get
            {
                return mResult;
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Occasionally)]
        public CogImage16Range SetupImage
        {
            get
            {
                return mSetupImage;
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Occasionally)]
        public Cog3DVisionDataRerenderCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                return (Cog3DVisionDataRerenderCurrentRecordConstants)CurrentRecordEnable_;
            }
            set
            {
                // Changed is raised only when the mask really changes. This current-record mask
                // combines its flag with 1L, and the two last-run masks below use 2L.
                if ((int)value != CurrentRecordEnable_)
                {
                    CurrentRecordEnable_ = (int)value;

                    OnChanged(Cog3DVisionDataRerenderTool.SfCurrentRecordEnable | 1L);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Occasionally)]
        public Cog3DVisionDataRerenderLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                return (Cog3DVisionDataRerenderLastRunRecordConstants)LastRunRecordEnable_;
            }
            set
            {
                if ((int)value != LastRunRecordEnable_)
                {
                    LastRunRecordEnable_ = (int)value;

                    OnChanged(Cog3DVisionDataRerenderTool.SfLastRunRecordEnable | 2L);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Occasionally)]
        public Cog3DVisionDataRerenderLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                return (Cog3DVisionDataRerenderLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
            }
            set
            {
                if ((int)value != LastRunRecordDiagEnable_)
                {
                    LastRunRecordDiagEnable_ = (int)value;

                    OnChanged(Cog3DVisionDataRerenderTool.SfLastRunRecordDiagEnable | 2L);
                }
            }
        }

        public override void Run()
        {
            base.Run();
        }

		public void ComputeSetupImage()
		{
            // Cleared first, so if Execute throws the tool is left with no setup image and no
            // change is raised.
            mSetupImage = null;

            Cog3DVisionDataRerender pRP;
            if (mRunParams == null)
            {
                pRP = new Cog3DVisionDataRerender();
            }
            else
            {
                // The forced modes below are applied to a copy, so the tool's own run params and
                // their Changed event are not touched.
                pRP = new Cog3DVisionDataRerender(mRunParams);
            }

            pRP.OutputImageXYMode = Cog3DVisionDataStitchXYModeConstants.Auto;
            pRP.OutputImageZMode = Cog3DVisionDataStitchZModeConstants.Auto;
            pRP.OutputEnable = Cog3DVisionDataStitchOutputConstants.Range;

            // Runs directly on the current input, outside the tool's Run path. A null result
            // leaves mSetupImage null, but Changed is still raised.
            Cog3DVisionDataRerenderResult Result = pRP.Execute(mInputVisionData);
            if (Result != null)
            {
                this.mSetupImage = Result.RangeImage;
            }

            OnChanged(SfSetupImage | 1L);
        }

        /// <summary>
        /// Raises a change only when there was an image to clear.
        /// </summary>
        public void ClearSetupImage()
        {
            if ((mSetupImage != null))
            {
                this.mSetupImage = null;

                OnChanged(SfSetupImage | 1L);
            }
        }

        /// <summary>
        /// Bits of currentRecordEnable: 0 input range, 1 input grey, 2 setup image, 3 destination
        /// rectangle. For example, 5 (binary 101) adds InputRangeImage and SetupImage but no grey
        /// or destination record. Bit 3 alone adds nothing, because the method returns unless bit
        /// 0, 1 or 2 is set and the rectangle hangs under the setup image record.
        /// </summary>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            bool bEnableInputRange = ((currentRecordEnable & 1) != 0);
            bool bEnableInputGrey = (((currentRecordEnable >> 1) & 1) != 0);
            bool bEnableSetupImage = (((currentRecordEnable >> 2) & 1) != 0);
            bool bEnableDestination = (((currentRecordEnable >> 3) & 1) != 0);
            if (!(bEnableInputRange || bEnableInputGrey || bEnableSetupImage))
            {
                return;
            }

            if ((mRunParams != null))
            {
                CogImage16Range pInputRangeImage = null;
                CogImage16Grey pInputGreyImage = null;

                bool bInputRange;
                // A missing input is treated as a range input, so the records are still created,
                // holding null images, and the display keeps its layout.
                if ((mInputVisionData == null))
                {
                    bInputRange = true;
                }
                else
                {
                    bInputRange = (mInputVisionData.GetType() == typeof(CogImage16Range));
                }

                // VisionDataCouldBeRangeGreyPair returns false for null because the cast to a
                // container fails. An input that is neither an exact range image nor a pair
                // produces no records at all.
                bool bInputIsPair = VisionDataCouldBeRangeGreyPair(mInputVisionData);

                if ((bInputRange) | (bInputIsPair))
                {
                    pInputRangeImage = null;
                    pInputGreyImage = null;
                    if (bInputRange)
                    {
                        pInputRangeImage = (mInputVisionData as CogImage16Range);
                    }
                    else if (bInputIsPair)
                    {
                        // GetRangeGreyPair can still leave one output null if the container has a
                        // null entry. For a bare range input, the grey record below holds null.
                        GetRangeGreyPair(mInputVisionData, out pInputRangeImage, out pInputGreyImage);
                    }

                    if (bEnableInputRange)
                    {
                        string n = "InputRangeImage";
                        CogRecord record = new CogRecord(n, typeof(CogImage16Range), CogRecordUsageConstants.Input, false, pInputRangeImage, n);
                        newRecord.SubRecords.Add(record);
                    }
                    if (bEnableInputGrey)
                    {
                        string n = "InputGreyImage";
                        CogRecord record = new CogRecord(n, typeof(CogImage16Grey), CogRecordUsageConstants.Input, false, pInputGreyImage, n);
                        newRecord.SubRecords.Add(record);
                    }
                    if (bEnableSetupImage)
                    {
                        CogRecord record = new CogRecord("SetupImage", typeof(CogImage16Range), CogRecordUsageConstants.Configuration, false, mSetupImage, "SetupImage");
                        newRecord.SubRecords.Add(record);

                        // The destination rectangle is nested under the SetupImage record rather
                        // than under newRecord, so it is only shown over the setup image.
                        if (bEnableDestination)
                        {
                            CogRectangle pXYBounds = ((CogRectangle)mXYBounds);
                            // Both operands are always evaluated by the non-short-circuit &. The
                            // rectangle is added only when it exists and a setup image exists to
                            // draw it over.
                            if ((pXYBounds != null) & (mSetupImage != null))
                            {
                                CogRecord subRecord = new CogRecord("DestinationRectangle", typeof(CogRectangle), CogRecordUsageConstants.Configuration, true, pXYBounds, "DestinationRectangle");
                                record.SubRecords.Add(subRecord);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// lastRunRecordEnable bit 0 adds the output range image and bit 1 the output grey image.
        /// lastRunRecordDiagEnable bit 0 adds the input range image, bit 1 the input grey image,
        /// and bit 2 the destination polygon, which is nested under the input range record and so
        /// needs bit 0 too.
        /// </summary>
        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            bool bOutputRange = ((lastRunRecordEnable & 1) != 0);
            bool bOutputGrey = (((lastRunRecordEnable >> 1) & 1) != 0);
            bool bDiagInputRange = ((lastRunRecordDiagEnable & 1) != 0);
            bool bDiagInputGrey = (((lastRunRecordDiagEnable >> 1) & 1) != 0);
            bool bDiagDestination = (((lastRunRecordDiagEnable >> 2) & 1) != 0);
            if (bOutputRange)
            {
                CogRecord record = new CogRecord("OutputRangeImage", typeof(CogImage16Range), CogRecordUsageConstants.Result, false, mLastRunOutputRangeImage, "OutputRangeImage");
                newRecord.SubRecords.Add(record);
            }
            if (bOutputGrey)
            {
                CogRecord record = new CogRecord("OutputGreyImage", typeof(CogImage16Grey), CogRecordUsageConstants.Result, false, mLastRunOutputGreyImage, "OutputGreyImage");
                newRecord.SubRecords.Add(record);
            }

            if (bDiagInputRange)
            {
                string n = "InputRangeImage";
                CogRecord record = new CogRecord(n, typeof(CogImage16Range), CogRecordUsageConstants.Diagnostic, false, mLastRunInputRangeImage, n);
                newRecord.SubRecords.Add(record);
                if (bDiagDestination)
                {
                    // The polygon exists only after a run in Limit XY mode (see
                    // CacheLastRunDataInitial). Its record type is taken from the shape's runtime
                    // type.
                    ICogShape pCogShape = ((ICogShape)mLastRunDestinationRectangle);
                    if ((pCogShape != null) & (mLastRunInputRangeImage != null))
                    {
                        {
                            string n2 = "DestinationRectangle";
                            ICogShape pShape = pCogShape;
                            CogRecord subRecord = new
                                CogRecord(n2, ((object)pShape).GetType(), CogRecordUsageConstants.Diagnostic, false, pShape, n2);
                            record.SubRecords.Add(subRecord);
                        }
                    }
                }
            }
            if (bDiagInputGrey)
            {
                string n = "InputGreyImage";
                CogRecord record = new CogRecord(n, typeof(CogImage16Grey), CogRecordUsageConstants.Diagnostic, false, mLastRunInputGreyImage, n);
                newRecord.SubRecords.Add(record);
            }
        }

        protected override CogToolResultConstants InternalRun(ref string message)
        {
            CogImage16Range pInputRangeImage = null;
            CogImage16Grey pInputGreyImage = null;

            CogImage16Range pSecondRangeImage = null;
            PellaRioDataContainer ExtraOutput = null;

            // The previous result and the caches are cleared before anything can throw, so a
            // failed run leaves no stale result or last-run images behind.
            if ((mResult != null))
            {
                mResult = null;

                OnChanged(Cog3DVisionDataRerenderTool.SfResult);
            }
            ClearLastRunCache();

            OnChanged(2L);

            Cog3DVisionDataRerender RunParamsCopy;
            // The variable refers to the same instance as mRunParams; it is not a copy.
            RunParamsCopy = mRunParams;
            if (RunParamsCopy == null)
            {
                // Null run params are reported as an exception rather than as a reject result.
                throw new CogToolNoOperatorException();
            }

            //
            //EXTRACT images (for callers that present different forms of VisionData)
            //

            pInputRangeImage = null;
            pInputGreyImage = null;

            pSecondRangeImage = null;

            ExtraOutput = null;

            // Extraction turns whatever form the input has into range and grey images, plus a
            // second range image and an extra container that are used only by validation.
            RunParamsCopy.ExtractImages(mInputVisionData, out pInputRangeImage, out pInputGreyImage, out pSecondRangeImage, out ExtraOutput);

            // Inputs are cached before validation, so if ValidateImages throws, the last-run
            // record still shows the images that were rejected.
            CacheLastRunDataInitial(pInputRangeImage, pInputGreyImage);

            RunParamsCopy.ValidateImages(ExtraOutput, pInputRangeImage, pInputGreyImage, pSecondRangeImage);

            // Any exception from processing propagates to the caller, so reaching the return below
            // means the run succeeded.
            mResult = RunParamsCopy.ProcessImages(pInputRangeImage, pInputGreyImage);
            CacheLastRunDataFinal();

            OnChanged(Cog3DVisionDataRerenderTool.SfResult);
            return CogToolResultConstants.Accept;
        }

        /// <summary>
        /// True for a container of exactly two entries that holds at most one range and at most one
        /// grey image. Null entries are skipped and an item of any other type fails the check, so a
        /// container with one range image and one null entry also passes.
        /// </summary>
        private bool VisionDataCouldBeRangeGreyPair(IPellaRioData pVD)
        {
            PellaRioDataContainer pVDC = pVD as PellaRioDataContainer;
            if (pVDC == null)
            {
                return false;
            }
            // Exactly two entries are required even when one of them is null. For example {range,
            // grey} passes, {range, range} fails with rangeCount 2, and {null, null} passes
            // because both entries are skipped.
            if (pVDC.Count != 2)
            {
                return false;
            }
            int rangeCount = 0;
            int greyCount = 0;
            int otherCount = 0;
            using (IEnumerator<IPellaRioData> enumV = pVDC.Values.GetEnumerator())
            {
                while (enumV.MoveNext() == true)
                {
                    IPellaRioData pItem = enumV.Current;
                    if (pItem == null)
                    {
                        continue;
                    }
                    // Exact type comparison: a subclass of either image type is counted as other
                    // and fails the check.
                    if (pItem.GetType() == typeof(CogImage16Range))
                    {
                        rangeCount = rangeCount + 1;
                    }
                    else
                    {
                        if (pItem.GetType() == typeof(CogImage16Grey))
                        {
                            greyCount = greyCount + 1;
                        }
                        else
                        {
                            otherCount = otherCount + 1;
                        }
                    }
                }
            }
            // The non-short-circuit & evaluates all three tests, and the result is the same as
            // with &&.
            if ((otherCount <= 0) & (rangeCount <= 1) & (greyCount <= 1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike VisionDataCouldBeRangeGreyPair, which returns false, an item of any other type throws.
        /// A container with a null entry can still leave one output null.
        /// </summary>
        private void GetRangeGreyPair(IPellaRioData pVD, out CogImage16Range aInputRangeImage, out CogImage16Grey aInputGreyImage)
        {
            // Outputs are nulled first, so they hold known values if a later check throws.
            aInputRangeImage = null;
            aInputGreyImage = null;
            if ((pVD == null))
            {
                throw new ArgumentNullException("GetRangeGreyPair");
            }
            PellaRioDataContainer pVDC = pVD as PellaRioDataContainer;
            if ((pVDC == null))
            {
                throw new ArgumentException("GetRangeGreyPair");
            }
            if ((pVDC.Count != 2))
            {
                throw new ArgumentException("GetRangeGreyPair");
            }
            using (IEnumerator<IPellaRioData> enumV = pVDC.Values.GetEnumerator())
            {
                while (enumV.MoveNext() == true)
                {
                    IPellaRioData pItem = enumV.Current;
                    if ((pItem == null))
                    {
                        continue;
                    }
                    if (pItem.GetType() == typeof(CogImage16Range))
                    {
                        {
                            // A second range image throws instead of silently replacing the first
                            // one; grey images are handled the same way below.
                            if ((aInputRangeImage != null))
                            {
                                throw new ArgumentException("GetRangeGreyPair");
                            }
                        }
                        aInputRangeImage = pItem as CogImage16Range;
                    }
                    else
                    {
                        if (pItem.GetType() == typeof(CogImage16Grey))
                        {
                            {
                                if ((aInputGreyImage != null))
                                {
                                    throw new ArgumentException("GetRangeGreyPair");
                                }
                            }
                            aInputGreyImage = pItem as CogImage16Grey;
                        }
                        else
                        {
                            throw new ArgumentException("GetRangeGreyPair");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Without a context object, or with a context of another type, input images are
        /// serialized. Otherwise the result is bit 8 of OptionBits; for example, OptionBits 256
        /// gives (256 &gt;&gt; 8) &amp; 1 = 1, so true, while 255 gives 0, so false.
        /// </summary>
        private bool ShouldSerializeInputImages(StreamingContext Ctxt)
        {
            object txContext = Ctxt.Context;
            if ((txContext == null))
            {
                return true;
            }
            CogSerializationOptionsContext poContext = txContext as CogSerializationOptionsContext;
            if ((poContext == null))
            {
                return true;
            }
            return ((int)(uint)poContext.OptionBits >> 8 & 1) > 0;
        }

        private bool ShouldNotSerializeInputImages(StreamingContext Ctxt)
        {
            return !ShouldSerializeInputImages(Ctxt);
        }

        /// <summary>
        /// Called at the start of every run so that the last-run records never mix images from two
        /// runs.
        /// </summary>
        private void ClearLastRunCache()
        {
            mLastRunOutputRangeImage = null;
            mLastRunOutputGreyImage = null;
            mLastRunInputRangeImage = null;
            mLastRunInputGreyImage = null;
            mLastRunDestinationRectangle = null;
        }

        /// <summary>
        /// Stores the input images for diagnostics and, in Limit XY mode only, builds the
        /// destination polygon. In other modes and for a null range image,
        /// mLastRunDestinationRectangle stays null from ClearLastRunCache.
        /// </summary>
        private void CacheLastRunDataInitial(CogImage16Range inputRangeImage, CogImage16Grey inputGreyImage)
        {
            mLastRunInputRangeImage = inputRangeImage;
            mLastRunInputGreyImage = inputGreyImage;
            Cog3DVisionDataRerender pRP = mRunParams;
            if ((pRP != null) & (inputRangeImage != null))
            {
                if (pRP.OutputImageXYMode == Cog3DVisionDataStitchXYModeConstants.Limit)
                {
                    //
                    // Need to set up a parallelogram in the input image that maps to the user
                    // specified XYLimit
                    //
                    string pOutputSpaceName3D = mRunParams.OutputSpaceName3D;
                    // Transform between the input image's "^" space and the run params' output 3D
                    // space. It is used to map the limit corners into the input image.
                    ICog3DTransform pCog3DTransform = inputRangeImage.GetTransform3D("^", pOutputSpaceName3D);
                    double dMaxX;
                    double dMinX;
                    double dMaxY;
                    double dMinY;
                    dMinX = mRunParams.OutputImageXMin;
                    dMaxX = mRunParams.OutputImageXMax;
                    dMinY = mRunParams.OutputImageYMin;
                    dMaxY = mRunParams.OutputImageYMax;

                    // Corners are taken at z = 0 in the order (min, min), (max, min), (max, max),
                    // (min, max), so the vertices go around the rectangle without crossing.
                    Cog3DVect3 OutputPt = new Cog3DVect3(dMinX, dMinY, 0);
                    Cog3DVect3 OutputPt2 = new Cog3DVect3(dMaxX, dMinY, 0);
                    Cog3DVect3 OutputPt3 = new Cog3DVect3(dMaxX, dMaxY, 0);
                    Cog3DVect3 OutputPt4 = new Cog3DVect3(dMinX, dMaxY, 0);

                    Cog3DVect3 WorldPt;
                    Cog3DVect3 WorldPt2;
                    Cog3DVect3 WorldPt3;
                    Cog3DVect3 WorldPt4;

                    // After mapping, the X and Y of each corner are kept and Z is dropped, so the
                    // polygon is the footprint of the limits in "^" space. It can be a
                    // parallelogram rather than an axis-aligned rectangle.
                    WorldPt = pCog3DTransform.MapPoint(OutputPt);
                    WorldPt2 = pCog3DTransform.MapPoint(OutputPt2);
                    WorldPt3 = pCog3DTransform.MapPoint(OutputPt3);
                    WorldPt4 = pCog3DTransform.MapPoint(OutputPt4);

                    CogPolygon pLastRun = new CogPolygon();
                    pLastRun.AddVertex(WorldPt.X, WorldPt.Y, -1);
                    pLastRun.AddVertex(WorldPt2.X, WorldPt2.Y, -1);
                    pLastRun.AddVertex(WorldPt3.X, WorldPt3.Y, -1);
                    pLastRun.AddVertex(WorldPt4.X, WorldPt4.Y, -1);
                    pLastRun.SelectedSpaceName = "^";
                    // The polygon is a fixed diagnostic graphic that cannot be dragged, unlike the
                    // editable mXYBounds rectangle.
                    pLastRun.GraphicDOFEnable = CogPolygonDOFConstants.None;
                    pLastRun.Interactive = false;
                    pLastRun.Visible = true;
                    pLastRun.Color = CogColorConstants.DarkGreen;
                    mLastRunDestinationRectangle = pLastRun;
                }
            }
        }

        /// <summary>
        /// With no result, the output caches stay null as left by ClearLastRunCache.
        /// </summary>
        private void CacheLastRunDataFinal()
        {
            if ((mResult != null))
            {
                mLastRunOutputRangeImage = mResult.RangeImage;
                mLastRunOutputGreyImage = mResult.GreyImage;
            }
        }

        /// <summary>
        /// Builds the rectangle only for a positive width and height. For example, XMin 10, XMax
        /// 50, YMin 0, YMax 20 gives a rectangle at (10, 0) of size 40 by 20. Zero or inverted
        /// limits leave mXYBounds untouched, so callers set it to null first.
        /// </summary>
        private void SetupXYBounds()
        {
            if ((mRunParams != null))
            {
                double cx = mRunParams.OutputImageXMax - mRunParams.OutputImageXMin;
                double cy = mRunParams.OutputImageYMax - mRunParams.OutputImageYMin;
                if ((cx > 0) & (cy > 0))
                {
                    {
                        CogRectangle pXYBounds = new CogRectangle();
                        // The field is assigned before the geometry is set, and the handler is
                        // attached last, so setting the initial geometry does not call
                        // OnXYBoundsChanged.
                        mXYBounds = pXYBounds;
                        pXYBounds.SetXYWidthHeight(mRunParams.OutputImageXMin, mRunParams.OutputImageYMin, cx, cy);
                        pXYBounds.SelectedSpaceName = ".";
                        pXYBounds.GraphicDOFEnable = CogRectangleDOFConstants.All;
                        pXYBounds.Interactive = true;
                        pXYBounds.Visible = true;
                        pXYBounds.Color = CogColorConstants.Cyan;
                        pXYBounds.Changed += new CogChangedEventHandler(OnXYBoundsChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Any change inside the input data is reported as a tool change with flag 1L only.
        /// </summary>
        private void OnInputVisionDataChanged(object sender, CogChangedEventArgs e)
        {
            OnChanged(1L);
        }

        // The run params are followed: the destination rectangle is rebuilt when the XY limits change, and a dragged
        // rectangle writes its limits back.
        [NonSerialized]
        private bool mWritingXYBounds;

        private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
        {
            // Mask of the four limit flags. Any one of them marks the rectangle as out of date.
            const long limits = Cog3DVisionDataRerender.SfOutputImageXMin | Cog3DVisionDataRerender.SfOutputImageXMax
                | Cog3DVisionDataRerender.SfOutputImageYMin | Cog3DVisionDataRerender.SfOutputImageYMax;
            if ((e.StateFlags & limits) != 0 && !mWritingXYBounds)
            {
                // The old rectangle is unsubscribed before it is discarded, so a stale rectangle
                // can no longer write limits.
                if (mXYBounds != null)
                    mXYBounds.Changed -= new CogChangedEventHandler(OnXYBoundsChanged);
                mXYBounds = null;
                SetupXYBounds();
            }
            // Every run-params change, limit or not, is reported as a change of the RunParams
            // property.
            OnChanged(SfRunParams | 1L);
        }

        private void OnXYBoundsChanged(object sender, CogChangedEventArgs e)
        {
            // Only a CogRectangle sender is handled, and nothing is written while the tool has no
            // run params.
            CogRectangle bounds = sender as CogRectangle;
            if (bounds == null || mRunParams == null)
                return;
            double xMin, xMax, yMin, yMax;
            Cog3DVisionDataToolSupport.GetLimits(bounds, out xMin, out xMax, out yMin, out yMax);
            // The flag is cleared in finally, so a setter that throws does not leave later limit
            // changes ignored.
            mWritingXYBounds = true;
            try
            {
                // The four limits are written one at a time, so each run-params change event in
                // between sees a partly updated set.
                mRunParams.OutputImageXMin = xMin;
                mRunParams.OutputImageXMax = xMax;
                mRunParams.OutputImageYMin = yMin;
                mRunParams.OutputImageYMax = yMax;
            }
            finally
            {
                mWritingXYBounds = false;
            }
        }

        /// <summary>
        /// Called only on the temporary copy in GetObjectData, so the container that the tool holds
        /// is never stripped.
        /// </summary>
        private static void StripImagesFromVisionDataContainer(PellaRioDataContainer container)
        {
            Cog3DVisionDataToolSupport.StripImages(container);
        }
    }
}
