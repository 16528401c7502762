/*
 * Wraps a multi-pattern PMAlign operator as a VisionPro tool. It holds the operator, the run
 * parameters, the input image and the search region, runs the search in InternalRun and keeps the
 * results it returns. Setting any input raises a Changed event carrying that property's state-flag
 * bit. Change events from the operator and from the nested PMAlign run parameters are passed on as
 * a generic Changed. Before each run, ClearLastRunCache drops cached graphics and
 * CacheLastRunDataBeforeExecute snapshots the image and region as the diagnostic flags ask;
 * InternalCreateLastRunRecord then builds records from that snapshot and the results, while
 * InternalCreateCurrentRecord builds them from the present settings and the selected pattern.
 */
using System;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>
    /// The multi-model tool locates multiple patterns in the runtime image.  This tool 
    /// encompasses all the classes required to run the inspection.  This is the main class
    /// of the tool. It has the general tool methods and the tool specific properties.
    /// </summary>
    [System.ComponentModel.Editor("Cognex.VisionPro.PMAlign.CogPMAlignMultiEditV2, Cognex.VisionPro.PMAlign.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummary("The multi-model tool locates multiple patterns in the runtime image.  This tool encompasses all the classes required to run the inspection. This is the main class of the tool. It has the general tool methods and the tool specific properties.")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [Serializable()]
    public class CogPMAlignMultiTool : Cognex.VisionPro.Implementation.CogToolBase, IDisposable
    {
        /// <summary>
        /// Used internally and reserved for future use.
        /// </summary>
        private const Int64 Sf0 = 32;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by <see cref="LastRunRecordEnable"/> may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public const Int64 SfLastRunRecordEnable = 32;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by <see cref="LastRunRecordDiagEnable"/> may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public new const Int64 SfLastRunRecordDiagEnable = 64;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by <see cref="CurrentRecordEnable"/> may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public const Int64 SfCurrentRecordEnable = 128;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by <see cref="InputImage"/> may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const Int64 SfInputImage = 256;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by MultiPatterns may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MultiPatterns may have changed.")]
        public const Int64 SfOperator = 512;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by <see cref="RunParams"/> may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
        public const Int64 SfRunParams = 1024;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by <see cref="Results"/> may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Results may have changed.")]
        public const Int64 SfResults = 2048;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by <see cref="SearchRegion"/> may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SearchRegion may have changed.")]
        public const Int64 SfSearchRegion = 4096;

        /// <summary>
        /// Used internally and reserved for future use.
        /// </summary>
        protected new const Int64 SfNextSf = 8192;

        /// <summary>
        /// Set to true by DisposeNew. Every property accessor and every Internal* override checks
        /// it first and throws ObjectDisposedException once it is true. The field is not
        /// serialized, so the serialization constructor sets it back to false.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed;
        /// <summary>
        /// Cached reference to mRunParams.PMAlignRunParams, the object OnRunParamsChanged is
        /// attached to. It is kept so the handler can later be removed from that same object. It is
        /// not serialized, so after deserialization it is read again from the restored run
        /// parameters.
        /// </summary>
        [NonSerialized]
        private CogPMAlignRunParams mPMRP;
        /// <summary>
        /// The multi-pattern operator whose Execute produces mResults. Whenever this field is
        /// non-null, OnOperatorChanged is subscribed to its Changed event.
        /// </summary>
        private CogPMAlignMulti mOperator;
        /// <summary>
        /// Run parameters passed to mOperator.Execute. Their nested PMAlignRunParams also supply
        /// the search image mask drawn in both kinds of record.
        /// </summary>
        private CogPMAlignMultiRunParams mRunParams;
        /// <summary>
        /// Results of the latest InternalRun. Each run sets this to null first and then stores the
        /// operator's return value.
        /// </summary>
        private CogPMAlignMultiResults mResults;
        /// <summary>
        /// Marked with the InputImages serialization option; the other settings fields carry no
        /// option.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
        private ICogImage mInputImage;
        /// <summary>
        /// Optional search region, passed to Execute as it is; null is passed through too.
        /// </summary>
        private ICogRegion mSearchRegion;
        /// <summary>
        /// Snapshot of the input image taken by CacheLastRunDataBeforeExecute. The last-run record
        /// reads this field rather than mInputImage.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private ICogImage mInputImage_LastRun;
        /// <summary>
        /// Clone of the search region taken before the run, prepared for the record by
        /// CloneRegionForInspectionRecord.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private ICogRegion mSearchRegion_LastRun;
        /// <summary>
        /// This field and the ones below are filled while records are built and hold the objects
        /// those records point to. None of them is serialized.
        /// </summary>
        [NonSerialized]
        private ICogImage mPatternImage;
        [NonSerialized]
        private ICogRegion mPatternRegion;
        [NonSerialized]
        private CogCoordinateAxes mPatternOrigin;
        [NonSerialized]
        private CogMaskGraphic mSearchMask;
        /// <summary>
        /// Unlike mSearchMask, this field is not reset by ClearLastRunCache. It is replaced only
        /// when a last-run record is built with the search-mask diagnostic bit set and a mask is
        /// found.
        /// </summary>
        [NonSerialized]
        private CogMaskGraphic mSearchMask_LastRun;
        [NonSerialized]
        private CogMaskGraphic mPatternMask;
        /// <summary>
        /// Holds one composite graphic per PMAlign result, built in InternalCreateLastRunRecord.
        /// </summary>
        [NonSerialized]
        private CogGraphicCollection mResultsGraphic;
        [NonSerialized]
        private CogGraphicCollection mPatternCoarse;
        [NonSerialized]
        private CogGraphicCollection mPatternFine;
        [NonSerialized]
        private CogGraphicCollection mPatternShapeModels;

        /// <summary>
        /// Serialization constructor for a CogPMAlignMultiTool object.
        /// </summary>
        /// <param name="Info"></param>
        /// <param name="Ctxt"></param>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Serialization constructor for a CogPMAlignMultiTool object.")]
        protected CogPMAlignMultiTool(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
            // Fields marked NonSerialized come back with default values, so the disposed flag and
            // mPMRP are set up here.
            mIsDisposed = false;

            // release the tool if hooking the events fails
            bool blnInitialized = false;
            // Attaches the change handlers to the operator and the run parameters this object was
            // deserialized with.
            try
            {
                if (mOperator != null)
                {
                    mOperator.Changed += new CogChangedEventHandler(OnOperatorChanged);
                }

                // Either the operator or the run parameters may be null; each hookup is skipped on
                // its own.
                CogPMAlignMultiRunParams oRP = mRunParams;
                if (oRP != null)
                {
                    // mPMRP is not serialized, so it is read again from the run parameters before
                    // the handler is attached. The RunParams setter and DisposeNew later remove
                    // the handler from this same object.
                    mPMRP = oRP.PMAlignRunParams;
                    mPMRP.Changed += new CogChangedEventHandler(OnRunParamsChanged);
                }
                // Reached only if neither hookup threw.
                blnInitialized = true;
            }
            finally
            {
                // If a hookup threw, the base is disposed here and the exception then leaves the
                // constructor, so no half-built tool is returned.
                if (!blnInitialized)
                {
                    base.Dispose(true);
                }
            }
        }


        /// <summary>
        /// Construct a deep copy of the supplied CogPMAlignMultiTool object.
        /// </summary>
        /// <param name="Other">The CogPMAlignMultiTool object to be copied.  May not be NULL.</param>
        /// <exception cref="System.NullReferenceException">If <paramref name="Other"/>t is NULL.</exception>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Construct a deep copy of the supplied CogPMAlignMultiTool object.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocParam("other", "The CogPMAlignMultiTool object to be copied. May not be NULL.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocException("T:System.NullReferenceException", "If <paramref name=\"other\"/>t is NULL.")]
        public CogPMAlignMultiTool(CogPMAlignMultiTool Other)
            : base(Other)
        {
            // initialize read-only member variables
            mIsDisposed = false;
            // These fields start null. Any field whose source in Other is null stays null after
            // the copy below.
            mPMRP = null;
            mOperator = null;
            mRunParams = null;
            mResults = null;
            mInputImage = null;
            mSearchRegion = null;

            // initialize transient data
            mInputImage_LastRun = null;
            mSearchRegion_LastRun = null;
            mPatternImage = null;
            mPatternRegion = null;
            mPatternOrigin = null;
            mSearchMask = null;
            mSearchMask_LastRun = null;
            mPatternMask = null;
            mResultsGraphic = null;
            mPatternCoarse = null;
            mPatternFine = null;
            mPatternShapeModels = null;

            // release the tool if cloning the settings fails
            bool blnCopied = false;
            try
            {
                // By this point the base constructor has already received Other. From here, a null
                // Other raises ArgumentNullException.
                if (Other == null)
                {
                    throw new System.ArgumentNullException("Other");
                }

                ICogImage oInpImage = Other.mInputImage;

                if (oInpImage != null)
                {
                    // CopyPixels gives the new tool its own pixel buffer instead of sharing the
                    // image of Other.
                    mInputImage = oInpImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }

                ICogRegion oSrchRegion = Other.mSearchRegion;

                if (oSrchRegion != null)
                {
                    // Regions are copied through ICloneable. A region type that does not implement
                    // it makes the whole copy fail with InvalidOperationException, and the finally
                    // block then disposes the base.
                    System.ICloneable cRgn = oSrchRegion as ICloneable;
                    if (cRgn == null)
                    {
                        throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCogOperatorInvalidRegionException"));
                    }
                    mSearchRegion = cRgn.Clone() as ICogRegion;
                }
                // The last-run snapshot is copied as well, so the copy can still produce the
                // last-run record of the run Other made.
                ICogImage oInpImg_LastRun = Other.mInputImage_LastRun;

                if (oInpImg_LastRun != null)
                {
                    mInputImage_LastRun = oInpImg_LastRun.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }

                // Same clone-or-throw rule as the search region above.
                ICogRegion oSrchRgn_LastRun = Other.mSearchRegion_LastRun;

                if (oSrchRgn_LastRun != null)
                {
                    System.ICloneable cRgn = oSrchRgn_LastRun as ICloneable;
                    if (cRgn == null)
                    {
                        throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCogOperatorInvalidRegionException"));
                    }
                    mSearchRegion_LastRun = cRgn.Clone() as ICogRegion;
                }
                CogPMAlignMulti oOp = Other.mOperator;

                if (oOp != null)
                {
                    // The operator is deep-copied through its copy constructor, and the Changed
                    // event of the new copy is hooked. The operator of Other keeps its own
                    // subscribers.
                    mOperator = new CogPMAlignMulti(oOp);
                    mOperator.Changed += new CogChangedEventHandler(OnOperatorChanged);
                }

                CogPMAlignMultiRunParams oRP = Other.mRunParams;

                if (oRP != null)
                {
                    // mPMRP is taken from the new copy, not from Other, so run-parameter changes
                    // on the copy notify only the copy.
                    CogPMAlignMultiRunParams mRP = new CogPMAlignMultiRunParams(oRP);
                    mRunParams = mRP;

                    mPMRP = mRP.PMAlignRunParams;
                    mPMRP.Changed += new CogChangedEventHandler(OnRunParamsChanged);
                }

                CogPMAlignMultiResults oRes = Other.mResults;

                if (oRes != null)
                {
                    // The results are copied, so Results on the copy returns an object of its own.
                    mResults = new CogPMAlignMultiResults(oRes);
                }

                // The transient record data is copied too, although the next InternalRun on the
                // copy clears it.
                ICogImage oPatImg = Other.mPatternImage;

                if (oPatImg != null)
                {
                    mPatternImage = oPatImg.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }

                ICogRegion oPatRgn = Other.mPatternRegion;

                if (oPatRgn != null)
                {
                    // The pattern region follows the same clone-or-throw rule as the search
                    // regions.
                    System.ICloneable cPatRgn = oPatRgn as ICloneable;
                    if (cPatRgn == null)
                    {
                        throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCogOperatorInvalidRegionException"));
                    }
                    mPatternRegion = cPatRgn.Clone() as ICogRegion;
                }
                CogCoordinateAxes oCoord = Other.mPatternOrigin;

                if (oCoord != null)
                {
                    mPatternOrigin = new CogCoordinateAxes(oCoord);
                }
                // Each mask graphic and graphic collection below is copied through its copy
                // constructor when it is present.
                CogMaskGraphic oPatMask = Other.mPatternMask;

                if (oPatMask != null)
                {
                    mPatternMask = new CogMaskGraphic(oPatMask);
                }
                CogMaskGraphic oSrchMask = Other.mSearchMask;

                if (oSrchMask != null)
                {
                    mSearchMask = new CogMaskGraphic(oSrchMask);
                }
                CogMaskGraphic oSrchMask_LastRun = Other.mSearchMask_LastRun;

                if (oSrchMask_LastRun != null)
                {
                    mSearchMask_LastRun = new CogMaskGraphic(oSrchMask_LastRun);
                }
                CogGraphicCollection oGfx = Other.mResultsGraphic;

                if (oGfx != null)
                {
                    mResultsGraphic = new CogGraphicCollection(oGfx);
                }
                CogGraphicCollection oGfx_pCoar = Other.mPatternCoarse;

                if (oGfx_pCoar != null)
                {
                    mPatternCoarse = new CogGraphicCollection(oGfx_pCoar);
                }
                CogGraphicCollection oGfx_pFine = Other.mPatternFine;

                if (oGfx_pFine != null)
                {
                    mPatternFine = new CogGraphicCollection(oGfx_pFine);
                }
                CogGraphicCollection oGfxShapeModel = Other.mPatternShapeModels;

                if (oGfxShapeModel != null)
                {
                    mPatternShapeModels = new CogGraphicCollection(oGfxShapeModel);
                }
                // Set only after every copy succeeded. Any exception above, including one for a
                // region that cannot be cloned, leaves it false.
                blnCopied = true;
            }
            finally
            {
                if (!blnCopied)
                {
                    // Disposes the base before the exception leaves the constructor.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Construct a default CogPMAlignMultiTool object.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Construct a default CogPMAlignMultiTool object.")]
        public CogPMAlignMultiTool()
        {
            // initialize read-only member variables

            mIsDisposed = false;
            mPMRP = null;
            mOperator = null;
            mRunParams = null;
            mResults = null;
            mInputImage = null;
            mSearchRegion = null;

            // initialize transient data
            mInputImage_LastRun = null;
            mSearchRegion_LastRun = null;
            mPatternImage = null;
            mPatternRegion = null;
            mPatternOrigin = null;
            mSearchMask = null;
            mSearchMask_LastRun = null;
            mPatternMask = null;
            mResultsGraphic = null;
            mPatternCoarse = null;
            mPatternFine = null;
            mPatternShapeModels = null;

            // release the tool if initializing the object fails
            bool blnInitialized = false;
            try
            {
                // initialize variable members
                mOperator = new Cognex.VisionPro.PMAlign.CogPMAlignMulti();
                // A new tool always owns a fresh operator and fresh run parameters. Until they are
                // replaced, InternalRun can fail only for a missing input image.
                mRunParams = new Cognex.VisionPro.PMAlign.CogPMAlignMultiRunParams();

                // Default current-record flags: input image, pattern train image and search
                // region. The underscore-suffixed fields are base-class storage that the public
                // properties cast to and from the enum types.
                CurrentRecordEnable_ = ((int)(CogPMAlignMultiCurrentRecordConstants.InputImage | CogPMAlignMultiCurrentRecordConstants.PatternTrainImage | CogPMAlignMultiCurrentRecordConstants.SearchRegion));
                LastRunRecordEnable_ = ((int)(CogPMAlignMultiLastRunRecordConstants.TipText | CogPMAlignMultiLastRunRecordConstants.ResultsMatchRegion | CogPMAlignMultiLastRunRecordConstants.ResultsOrigin));
                // The diagnostic flags and LastRunLastRunRecordDiagEnable_ both start with the
                // search-region and input-image-by-reference combination.
                LastRunRecordDiagEnable_ = ((int)(CogPMAlignMultiLastRunRecordDiagConstants.SearchRegion | CogPMAlignMultiLastRunRecordDiagConstants.InputImageByReference));
                LastRunLastRunRecordDiagEnable_ = ((int)(CogPMAlignMultiLastRunRecordDiagConstants.SearchRegion | CogPMAlignMultiLastRunRecordDiagConstants.InputImageByReference));

                // hook events
                mOperator.Changed += new CogChangedEventHandler(OnOperatorChanged);

                // The handler is attached to the nested PMAlignRunParams, so only changes to those
                // inner parameters reach OnRunParamsChanged.
                mPMRP = mRunParams.PMAlignRunParams;
                mPMRP.Changed += new CogChangedEventHandler(OnRunParamsChanged);

                blnInitialized = true;
            }
            finally
            {
                // False only if an exception was thrown above; the base is then disposed before
                // the exception leaves the constructor.
                if (!blnInitialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Releases the tool's references. It drops the cached record data and snapshots, removes
        /// both change handlers, nulls the settings and results, and marks the tool as disposed. It
        /// is called only from Dispose(true).
        /// </summary>
        void DisposeNew()
        {
            // invalidate cache
            this.ClearLastRunCache();

            if (mOperator != null)
            {
                // Removing a new delegate instance works because delegate equality compares target
                // and method. This therefore removes the handler added earlier by a constructor or
                // by the Operator setter.
                mOperator.Changed -= new CogChangedEventHandler(OnOperatorChanged);
                mOperator = null;
            }

            if (mPMRP != null)
            {
                // Removes the handler from mPMRP, the object it was attached to, rather than
                // reading mRunParams.PMAlignRunParams again.
                mPMRP.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
                mPMRP = null;
            }

            mRunParams = null;
            mResults = null;
            mInputImage = null;
            mSearchRegion = null;
            // From here on, every property accessor and every override that checks the flag throws
            // ObjectDisposedException.
            mIsDisposed = true;
        }



        /// <summary>
        /// Enables creation of records by bitwise ORing the appropriate CogPMAlignMultiCurrentRecordConstants.
        /// </summary>
        /// <value>This default value is: InputImage, SearchRegion, and PatternTrainImage.</value>
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        [Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Enables creation of records by bitwise ORing the appropriate CogPMAlignMultiCurrentRecordConstants.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocValue("This default value is: InputImage, SearchRegion, and PatternTrainImage.")]
        public Cognex.VisionPro.PMAlign.CogPMAlignMultiCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CurrentRecordEnable");
                }



                // The stored int is cast back to the flags enum. Bits outside the defined
                // constants come back unchanged.
                return (Cognex.VisionPro.PMAlign.CogPMAlignMultiCurrentRecordConstants)CurrentRecordEnable_;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CurrentRecordEnable");
                }


                // The value is compared before it is stored, so assigning the current value again
                // raises no Changed event.
                if (value != (Cognex.VisionPro.PMAlign.CogPMAlignMultiCurrentRecordConstants)CurrentRecordEnable_)
                {
                    CurrentRecordEnable_ = (int)value;
                    // 128 is the value of SfCurrentRecordEnable, so the event carries 129: the
                    // property bit plus bit 1.
                    OnChanged(128 + 1);
                }
            }
        }

        /// <summary>
        /// Enables creation of records by bitwise ORing the appropriate CogPMAlignMultiLastRunRecordConstants.
        /// </summary>
        /// <value>The default value is: ResultsOrigin, ResultsMatchRegion, and TipText.</value>
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        [Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Enables creation of records by bitwise ORing the appropriate CogPMAlignMultiLastRunRecordConstants.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocValue("The default value is: ResultsOrigin, ResultsMatchRegion, and TipText.")]
        public Cognex.VisionPro.PMAlign.CogPMAlignMultiLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("LastRunRecordEnable");
                }


                return (Cognex.VisionPro.PMAlign.CogPMAlignMultiLastRunRecordConstants)LastRunRecordEnable_;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("LastRunRecordEnable");
                }



                // Same compare-then-store rule as CurrentRecordEnable.
                if (value != (Cognex.VisionPro.PMAlign.CogPMAlignMultiLastRunRecordConstants)LastRunRecordEnable_)
                {
                    LastRunRecordEnable_ = (int)value;
                    // SfLastRunRecordEnable + 2 = 34: the property bit plus bit 2, where the
                    // current-record setter adds bit 1.
                    OnChanged(SfLastRunRecordEnable + 2);
                }

            }
        }


        /// <summary>
        /// Enables creation of records by bitwise ORing the appropriate CogPMAlignMultiLastRunRecordDiagConstants.
        /// </summary>
        /// <value>The default value is: InputImageByReference and SearchRegion.</value>
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        [Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Enables creation of records by bitwise ORing the appropriate CogPMAlignMultiLastRunRecordDiagConstants.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocValue("The default value is: InputImageByReference and SearchRegion.")]
        public Cognex.VisionPro.PMAlign.CogPMAlignMultiLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("LastRunRecordDiagEnable");
                }


                return (Cognex.VisionPro.PMAlign.CogPMAlignMultiLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("LastRunRecordDiagEnable");
                }



                // An unchanged value raises nothing.
                if (value != (Cognex.VisionPro.PMAlign.CogPMAlignMultiLastRunRecordDiagConstants)LastRunRecordDiagEnable_)
                {
                    LastRunRecordDiagEnable_ = (int)value;
                    // The event carries the bit 64 alone, with nothing added to it.
                    OnChanged(SfLastRunRecordDiagEnable);
                }
            }
        }

        /// <summary>
        /// Gets or sets the operator used by this tool.
        /// </summary>
        /// <value> A default constructed CogPMAlignMulti object.</value>
        [Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets or sets the operator used by this tool.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocValue("A default constructed CogPMAlignMulti object.")]
        public Cognex.VisionPro.PMAlign.CogPMAlignMulti Operator
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Operator");
                }


                return mOperator;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Operator");
                }



                // Compared by reference: assigning the same operator object again raises nothing,
                // and its handler stays attached only once.
                if (!object.ReferenceEquals(value, this.mOperator))
                {
                    if (mOperator != null)
                    {
                        // The old operator is detached before it is replaced, so its later changes
                        // no longer reach this tool.
                        mOperator.Changed -= new CogChangedEventHandler(OnOperatorChanged);
                    }
                    mOperator = value;
                    // Null is accepted. InternalRun then throws CogToolNoOperatorException, and
                    // the current record leaves out the pattern part.
                    if (value != null)
                    {
                        mOperator.Changed += new CogChangedEventHandler(OnOperatorChanged);
                    }
                    // The event carries 513: the operator bit 512 plus bit 1.
                    base.OnChanged(SfOperator + 1);
                }
            }
        }

        /// <summary>
        /// Gets or sets the run parameters used by this tool.
        /// </summary>
        /// <value> A default constructed CogPMAlignMultiRunParams object.</value>
        [CogFilterThreshold(CogFilterThresholdConstants.Lowest)]
        [Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets or sets the run parameters used by this tool.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocValue("A default constructed CogPMAlignMultiRunParams object.")]
        public Cognex.VisionPro.PMAlign.CogPMAlignMultiRunParams RunParams
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("RunParams");
                }

                return mRunParams;
            }

            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("RunParams");
                }


                // Compared by reference, as for Operator.
                if (!object.ReferenceEquals(value, mRunParams))
                {
                    if (mRunParams != null)
                    {
                        // Removes the handler through mPMRP, which was captured when these run
                        // parameters were attached, so the handler comes off the object it was
                        // added to.
                        mPMRP.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
                    }
                    mRunParams = value;
                    if (value != null)
                    {
                        // The nested PMAlignRunParams is cached in mPMRP for the later removal.
                        // When the value is null, mPMRP becomes null too, and Execute then
                        // receives null run parameters.
                        mPMRP = value.PMAlignRunParams;
                        mPMRP.Changed += new CogChangedEventHandler(OnRunParamsChanged);
                    }
                    else
                    {
                        mPMRP = null;
                    }

                    // The event carries 1025, which is SfRunParams + 1.
                    OnChanged(SfRunParams + 1);
                }
            }
        }

        /// <summary>
        /// Gets or sets the input image. CogImage8Grey is the only supported image type; a runtime error will be reported if the image type is not CogImage8Grey.
        /// </summary>
        /// <value>The default value is null.</value>
        [CogFilterThreshold(CogFilterThresholdConstants.Lowest)]
        [Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets or sets the input image. CogImage8Grey is the only supported image type; a runtime error will be reported if the image type is not CogImage8Grey.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocValue("The default value is null.")]
        public Cognex.VisionPro.ICogImage InputImage
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InputImage");
                }


                return mInputImage;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InputImage");
                }

                // Only a different object counts as a change. Editing the pixels of the same image
                // object raises no event, and the image type is not checked here.
                if (!object.ReferenceEquals(this.mInputImage, value))
                {
                    this.mInputImage = value;
                    // The event carries 257, which is SfInputImage + 1.
                    OnChanged(SfInputImage + 1);
                }
            }
        }

        /// <summary>
        /// Region of interest in the InputImage that is used to locate the patterns. Null 
        /// means use entire InputImage. The ICogPMAlignRunParams::SearchRegionMode property specifies exactly 
        /// how the region will be applied to this image.
        /// </summary>
        /// <value>The default value is null.</value>
        [CogFilterThreshold(CogFilterThresholdConstants.Lowest)]
        [Cognex.VisionPro.Implementation.Internal.CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Region of interest in the InputImage that is used to locate the patterns. Null means use entire InputImage. The ICogPMAlignRunParams::SearchRegionMode property specifies exactly how the region will be applied to this image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocValue("The default value is null.")]
        public Cognex.VisionPro.ICogRegion SearchRegion
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("SearchRegion");
                }


                return this.mSearchRegion;
            }
            set
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Region");
                }


                // Compared by reference; assigning the same region object again raises nothing.
                if (object.ReferenceEquals(value, this.mSearchRegion) == false)
                {
                    this.mSearchRegion = value;
                    // The event carries 4097, which is SfSearchRegion + 1.
                    OnChanged(SfSearchRegion + 1);
                }
            }
        }

        /// <summary>
        /// Gets the results of the inspection
        /// </summary>
        /// <value>The default value is null.</value>
        [CogFilterThreshold(CogFilterThresholdConstants.Lowest)]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets the results of the inspection")]
        [Cognex.VisionPro.Implementation.Internal.CogDocValue("The default value is null.")]
        public Cognex.VisionPro.PMAlign.CogPMAlignMultiResults Results
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Results");
                }

                // There is no setter. Apart from the constructors, only InternalRun assigns
                // mResults, so Results is null before the first run and after a run that threw.
                return mResults;
            }
        }


        /// <summary>
        /// Called on deserialization of this instance.
        /// </summary>
        /// <param name="sender">Input sender object.</param>
        public override void OnDeserialization(object sender)
        {
            // Goes through the Operator property, so this throws ObjectDisposedException on a
            // disposed tool. Only the operator is notified; the run parameters and results are
            // not.
            if (Operator != null)
            {
                Operator.OnDeserialization(sender);
            }
        }


        /// <summary>
        /// Implements the ICloneable interface.
        /// </summary>
        /// <returns>Copy of this tool.</returns>
        protected override object Clone()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Clone");
            }

            // Hands the work to the copy constructor, so the copy gets its own operator, run
            // parameters, results and copied images.
            return new CogPMAlignMultiTool(this);
        }

        /// <summary>
        /// Creates the records and graphics describing the current tool settings.
        /// </summary>
        /// <param name="newRecord">Input newRecord ICogRecord object.</param>
        /// <param name="currentRecordEnable">Input currentRecordEnable object.</param>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("InternalCreateCurrentRecord");
            }


            // Each flag is tested by masking the currentRecordEnable argument, not the
            // CurrentRecordEnable property, so the flags passed in by the caller decide what is
            // built.
            bool blnCreateCurrenRecord = ((currentRecordEnable & Convert.ToInt32(CogPMAlignMultiCurrentRecordConstants.InputImage)) > 0 ? true : false);

            bool blnInputImageNotNull = (mInputImage != null ? true : false);

            bool blnSearchRegion = ((currentRecordEnable & Convert.ToInt32(CogPMAlignMultiCurrentRecordConstants.SearchRegion)) > 0 ? true : false);
            bool blnSearchRgnNotNull = (mSearchRegion != null ? true : false);

            ICogRecord subImageRecord = null;

            // The InputImage record is added whenever its bit is set, even when mInputImage is
            // null; the record's value is then null.
            if (blnCreateCurrenRecord)
            {
                CogRecord irInpImgRecord = new CogRecord(strInputImageKey, typeof(ICogImage), CogRecordUsageConstants.SubRecord, false, mInputImage, CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrInputImage));
                newRecord.SubRecords.Add(irInpImgRecord);

                // The search region record sits under the input image record. It is added only
                // when an image, the region bit and a region are all present.
                if (blnInputImageNotNull && blnSearchRegion && blnSearchRgnNotNull)
                {
                    ICogRegion oRegion = mSearchRegion;

                    CogRecord irSrchRegionRecord = new CogRecord(strSearchRegionKey, oRegion.GetType(), CogRecordUsageConstants.Result, true, oRegion, CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrRegion));
                    irInpImgRecord.SubRecords.Add(irSrchRegionRecord);
                }
                // The mask is checked only inside the InputImage branch, so the SearchImageMask
                // bit without the InputImage bit produces no mask record.
                if (((currentRecordEnable & (int)CogPMAlignMultiCurrentRecordConstants.SearchImageMask) != 0))
                {


                    // The mask comes from the current run parameters. If either the run parameters
                    // or the mask is null, oSrchImgMask is null and no mask record is made.
                    CogPMAlignRunParams oPMRP_Curr = this.mRunParams != null ? this.mRunParams.PMAlignRunParams : null;

                    CogImage8Grey oSrchImgMask = oPMRP_Curr != null ? oPMRP_Curr.SearchImageMask : null;

                    if (oSrchImgMask != null)
                    {
                        // The mask graphic is stored in mSearchMask so the record refers to an
                        // object the tool holds. ClearLastRunCache drops it at the next run.
                        this.mSearchMask = new CogMaskGraphic();
                        if (oPMRP_Curr != null)
                        {
                            // The mask offsets are taken from the same run parameters that
                            // supplied the mask image.
                            int iSrchOffsetX = oPMRP_Curr.SearchImageMaskOffsetX;
                            int iSrchOffsetY = oPMRP_Curr.SearchImageMaskOffsetY;

                            mSearchMask.OffsetX = iSrchOffsetX;
                            mSearchMask.OffsetY = iSrchOffsetY;
                        }

                        // The pixels are copied, so later edits to the mask in the run parameters
                        // do not change this record's graphic.
                        mSearchMask.Image = oSrchImgMask.Copy(CogImageCopyModeConstants.CopyPixels);
                        mSearchMask.Color = CogColorConstants.Orange;


                        CogMaskGraphic oMaskGraphic = mSearchMask;


                        // Unlike the input image and region records, the mask records use the key
                        // itself as the display name.
                        CogRecord irSrchMaskRecord = new CogRecord(strSearchImageMaskKey, oMaskGraphic.GetType(), CogRecordUsageConstants.Result, true, oMaskGraphic, strSearchImageMaskKey);
                        irInpImgRecord.SubRecords.Add(irSrchMaskRecord);
                    }
                }
            }

            // The pattern part needs an operator with at least one entry and SelectedIndex in the
            // range 0..Count-1. For example, Count = 3 with SelectedIndex = 3, or with -1, skips
            // the pattern part entirely.
            if (Operator != null && Operator.Count > 0 && Operator.SelectedIndex > -1 && Operator.SelectedIndex < Operator.Count)
            {

                CogPMAlignPattern oPattern = Operator[Operator.SelectedIndex].Pattern;


                if (oPattern != null)
                {
                    // mPatternImage is assigned whatever the flags say, so it holds the train
                    // image even when no train image record is made.
                    mPatternImage = oPattern.TrainImage;
                    if (mPatternImage == null)
                    {
                        // A missing train image still adds a PatternTrainImage record with a null
                        // value, whatever the PatternTrainImage bit says. subImageRecord then
                        // points at this empty record, and shape models may be attached to it
                        // below.
                        subImageRecord = new CogRecord(strPatternTrainImageKey, typeof(ICogImage), CogRecordUsageConstants.Temporary, false, null, strPatternTrainImageKey);
                        newRecord.SubRecords.Add(subImageRecord);
                    }

                    // With a train image present, its record and every graphic nested under it
                    // need the PatternTrainImage bit. The region, mask, origin and feature records
                    // below are all children of this record.
                    if (((currentRecordEnable & (int)CogPMAlignMultiCurrentRecordConstants.PatternTrainImage) != 0) && mPatternImage != null)
                    {
                        subImageRecord = new CogRecord(strPatternTrainImageKey, typeof(ICogImage), CogRecordUsageConstants.Temporary, false, mPatternImage, strPatternTrainImageKey);
                        newRecord.SubRecords.Add(subImageRecord);

                        if (((currentRecordEnable & (int)CogPMAlignMultiCurrentRecordConstants.PatternTrainRegion) != 0))
                        {
                            // The train region is read only when its bit is set, and it is stored
                            // by reference, not cloned.
                            mPatternRegion = oPattern.TrainRegion;
                            if (mPatternRegion != null)
                            {
                                ICogRegion oRegion = mPatternRegion;
                                CogRecord irAccury = new CogRecord(strPatternTrainRegionKey, oRegion.GetType(), CogRecordUsageConstants.Result, true, oRegion, strPatternTrainRegionKey);
                                subImageRecord.SubRecords.Add(irAccury);
                            }
                        }

                        if (((currentRecordEnable & (int)CogPMAlignMultiCurrentRecordConstants.PatternTrainMask) != 0))
                        {

                            CogImage8Grey oPatternMask = oPattern.TrainImageMask;
                            if (oPatternMask != null)
                            {
                                // Built like the search mask: offsets from the pattern, copied
                                // pixels, orange color.
                                this.mPatternMask = new CogMaskGraphic();
                                int iPtrnOffsetX = oPattern.TrainImageMaskOffsetX;
                                int iPtrnOffsetY = oPattern.TrainImageMaskOffsetY;
                                mPatternMask.OffsetX = iPtrnOffsetX;
                                mPatternMask.OffsetY = iPtrnOffsetY;
                                mPatternMask.Image = oPatternMask.Copy(CogImageCopyModeConstants.CopyPixels);
                                mPatternMask.Color = CogColorConstants.Orange;


                                CogMaskGraphic oMaskGraphic = mPatternMask;
                                CogRecord irTrainMask = new CogRecord(strPatternTrainMaskKey, oMaskGraphic.GetType(), CogRecordUsageConstants.Result, true, oMaskGraphic, strPatternTrainMaskKey);
                                subImageRecord.SubRecords.Add(irTrainMask);

                            }
                        }

                        if (((currentRecordEnable & (int)CogPMAlignMultiCurrentRecordConstants.PatternOrigin) != 0))
                        {
                            // The pattern origin is a linear transform. An axes graphic draws it
                            // in dark green, labels included.
                            CogTransform2DLinear oOrigin = oPattern.Origin;
                            if (oOrigin != null)
                            {
                                CogCoordinateAxes oCoord = new CogCoordinateAxes();
                                mPatternOrigin = oCoord;
                                oCoord.Color = CogColorConstants.DarkGreen;
                                mPatternOrigin.YAxisLabel.Color = CogColorConstants.DarkGreen;
                                mPatternOrigin.XAxisLabel.Color = CogColorConstants.DarkGreen;


                                mPatternOrigin.Transform = oOrigin;

                                // For every train mode except ShapeModelsWithTransform, the axes
                                // take the selected coordinate space of the train image.
                                // mPatternImage is non-null here because this block sits inside
                                // the train-image check.
                                if (Operator[Operator.SelectedIndex].Pattern.TrainMode != CogPMAlignTrainModeConstants.ShapeModelsWithTransform)
                                {
                                    string strNameslctSpce = mPatternImage.SelectedSpaceName;

                                    if (strNameslctSpce == "#")
                                    {
                                        mPatternOrigin.SelectedSpaceName = "#";
                                    }
                                    else
                                    {
                                        mPatternOrigin.SelectedSpaceName = strNameslctSpce;
                                    }
                                }

                                CogCoordinateAxes oAxes = mPatternOrigin;
                                // The origin record is a child of the train image record, like the
                                // region and the mask.
                                CogRecord irPatOrigin = new CogRecord(strPatternOriginKey, oAxes.GetType(), CogRecordUsageConstants.Result, true, oAxes, strPatternOriginKey);
                                subImageRecord.SubRecords.Add(irPatOrigin);
                            }
                        }

                        // Coarse and fine feature graphics are requested only from a trained
                        // pattern. An untrained pattern skips both without any error.
                        if (((currentRecordEnable & (int)CogPMAlignMultiCurrentRecordConstants.PatternFeaturesCoarse) != 0) && this.Operator[Operator.SelectedIndex].Pattern.Trained)
                        {
                            // If CreateGraphicsCoarse returns null, no record is added.
                            this.mPatternCoarse = oPattern.CreateGraphicsCoarse(CogColorConstants.Yellow);
                            if (mPatternCoarse != null)
                            {
                                CogGraphicCollection oGfx = mPatternCoarse;

                                CogRecord irPatFtCoars = new CogRecord(strPatternFeatureCoarseKey, oGfx.GetType(), CogRecordUsageConstants.Result, true, oGfx, strPatternFeatureCoarseKey);

                                subImageRecord.SubRecords.Add(irPatFtCoars);

                            }
                        }

                        if (((currentRecordEnable & (int)CogPMAlignMultiCurrentRecordConstants.PatternFeaturesFine) != 0) && this.Operator[Operator.SelectedIndex].Pattern.Trained)
                        {
                            // Fine features are drawn in green, the coarse ones above in yellow.
                            this.mPatternFine = oPattern.CreateGraphicsFine(CogColorConstants.Green);
                            if (mPatternFine != null)
                            {
                                CogGraphicCollection oGfx = mPatternFine;

                                CogRecord irPatFineFts = new CogRecord(strPatternFeatureFineKey, oGfx.GetType(), CogRecordUsageConstants.Result, true, oGfx, strPatternFeatureFineKey);

                                subImageRecord.SubRecords.Add(irPatFineFts);
                            }
                        }
                    }

                    // Shape models hang under subImageRecord, so they appear only when that record
                    // exists. That is either the train image record (image present and its bit
                    // set) or the null-valued record (no train image). A train image with its bit
                    // cleared leaves subImageRecord null, and the shape models are skipped.
                    if (((currentRecordEnable & (int)CogPMAlignMultiCurrentRecordConstants.PatternShapeModels) != 0) && subImageRecord != null)
                    {
                        ICogShapeModelCollection oShpModel = oPattern.TrainShapeModels;

                        // A pattern trained in Image mode shows no shape models, and an empty
                        // collection adds no record.
                        if (oShpModel != null && oPattern.TrainMode != CogPMAlignTrainModeConstants.Image)
                        {
                            int iShpModelSize = oShpModel.Count;


                            if (iShpModelSize != 0)
                            {
                                this.mPatternShapeModels = new CogGraphicCollection();
                                int i;
                                for (i = 0; i < iShpModelSize; ++i)
                                {
                                    ICogShapeModel oShapeModel = oShpModel[i];
                                    // The as cast yields null for any shape model that is not also
                                    // an ICogGraphic.
                                    this.mPatternShapeModels.Add(oShapeModel as ICogGraphic);

                                }

                                CogGraphicCollection oGfx = mPatternShapeModels;
                                CogRecord irPatShpModels = new CogRecord(strPatternShapeModelsKey, oGfx.GetType(), CogRecordUsageConstants.Result, true, oGfx, strPatternShapeModelsKey);
                                subImageRecord.SubRecords.Add(irPatShpModels);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates all diagnostic and debug graphics for this tool instance (post execution).
        /// </summary>
        /// <param name="newRecord">Input newRecord ICogRecord object.</param>
        /// <param name="lastRunRecordEnable">Input lastRunRecordEnable object.</param>
        /// <param name="lastRunRecordDiagEnable">Input lastRunRecordDiagEnable object.</param>
        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("InternalCreateLastRunRecord");
            }

            // Bit 2 (tested as /2 & 1) or bit 1 of the diagnostic flags turns the whole last-run
            // record on. With neither bit set, nothing is added, results included. For example, 10
            // has bit 2 set and passes, while 8 alone does not.
            bool blnInptImgByrefOrg8Grey = (((lastRunRecordDiagEnable / 2 & 1) != 0)
                || ((lastRunRecordDiagEnable & 1) != 0) ? true : false);


            // Reads the snapshot taken before the run, not the current InputImage.
            bool blnInputImageNotNull = (mInputImage_LastRun != null ? true : false);

            bool blnSrchRgnNotNull = (mSearchRegion_LastRun != null ? true : false);


            // Bit 8 asks for the search region. CacheLastRunDataBeforeExecute reads the same bit
            // from the stored flags, so the snapshot exists only if the bit was set at run time.
            bool blnSrchRgn_LRRD = ((lastRunRecordDiagEnable & 8) != 0 ? true : false);

            if ((blnInptImgByrefOrg8Grey))
            {

                // The input image record is added even when the snapshot is null; its value is
                // then null.
                ICogRecord subImageRecord = new CogRecord(strInputImageKey, typeof(ICogImage), CogRecordUsageConstants.Temporary, false, this.mInputImage_LastRun, CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrInputImage));

                newRecord.SubRecords.Add(subImageRecord);


                // The region and mask records are nested under it only when a snapshot image
                // exists.
                if (blnInputImageNotNull)
                {

                    if (blnSrchRgn_LRRD && blnSrchRgnNotNull)
                    {
                        ICogRegion oSeRgn = mSearchRegion_LastRun;
                        subImageRecord.SubRecords.Add(new CogRecord(strSearchRegionKey, oSeRgn.GetType(), CogRecordUsageConstants.Temporary, false, oSeRgn, CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrRegion)));
                    }

                    // Bit 16 asks for the search mask. Unlike the region, the mask is read from
                    // the current run parameters when the record is built, not from a snapshot.
                    if ((lastRunRecordDiagEnable & 16) != 0)
                    {
                        CogPMAlignRunParams oPMRP_LRR = this.mRunParams != null ? this.mRunParams.PMAlignRunParams : null;

                        CogImage8Grey oMaskImg = oPMRP_LRR != null ? oPMRP_LRR.SearchImageMask : null;

                        if (oMaskImg != null)
                        {
                            this.mSearchMask_LastRun = new CogMaskGraphic();
                            if (oPMRP_LRR != null)
                            {
                                int iSrchImgMskOffX = oPMRP_LRR.SearchImageMaskOffsetX;
                                int iSrchImgMskOffY = oPMRP_LRR.SearchImageMaskOffsetY;
                                mSearchMask_LastRun.OffsetX = iSrchImgMskOffX;
                                mSearchMask_LastRun.OffsetY = iSrchImgMskOffY;
                            }

                            mSearchMask_LastRun.Image = oMaskImg.Copy(CogImageCopyModeConstants.CopyPixels);
                            mSearchMask_LastRun.Color = CogColorConstants.Orange;


                            CogMaskGraphic oMaskGfx = mSearchMask_LastRun;
                            subImageRecord.SubRecords.Add(new CogRecord(strSearchImageMaskKey, oMaskGfx.GetType(), CogRecordUsageConstants.Result, true, oMaskGfx, strSearchImageMaskKey));
                        }
                    }

                }

                // create results

                CogPMAlignMultiResults oPMResults = mResults;



                // Result graphics need results from the last run. After a run that threw, mResults
                // is null, and only the image records above appear.
                if (oPMResults != null)
                {
                    CogPMAlignResults pmResults = oPMResults.PMAlignResults;

                    // Builds the selection flags for CreateResultGraphics. Bits 1 and 2 of
                    // lastRunRecordEnable pass through unchanged, bit 4 of the diagnostic flags
                    // selects BlurImage, and bits 4, 8 and 16 of lastRunRecordEnable select
                    // FitOrigin, MatchedPoints and ClutterPoints. For example, lastRunRecordEnable
                    // = 6 with diagnostic flags 0 gives 2 | FitOrigin.
                    int iPMGfxConst = 0;

                    iPMGfxConst = ((lastRunRecordEnable & 1) != 0) ? iPMGfxConst | 1 : iPMGfxConst;
                    iPMGfxConst = ((lastRunRecordEnable & 2) != 0) ? iPMGfxConst | 2 : iPMGfxConst;
                    iPMGfxConst = ((lastRunRecordDiagEnable & 4) != 0) ? iPMGfxConst | (int)CogPMAlignResultGraphicConstants.BlurImage : iPMGfxConst;
                    iPMGfxConst = ((lastRunRecordEnable & 4) != 0) ? iPMGfxConst | (int)CogPMAlignResultGraphicConstants.FitOrigin : iPMGfxConst;
                    iPMGfxConst = ((lastRunRecordEnable & 8) != 0) ? iPMGfxConst | (int)CogPMAlignResultGraphicConstants.MatchedPoints : iPMGfxConst;
                    iPMGfxConst = ((lastRunRecordEnable & 16) != 0) ? iPMGfxConst | (int)CogPMAlignResultGraphicConstants.ClutterPoints : iPMGfxConst;


                    // A null PMAlignResults inside the multi results adds no results record.
                    if (pmResults != null)
                    {
                        int iResCount = pmResults.Count;
                        // One composite graphic per result, in result order. A new collection is
                        // assigned each time the record is built.
                        mResultsGraphic = new CogGraphicCollection();
                        int i;
                        for (i = 0; i < iResCount; ++i)
                        {
                            CogCompositeShape oCmpSh = pmResults[i].CreateResultGraphics((CogPMAlignResultGraphicConstants)iPMGfxConst);
                            mResultsGraphic.Add(oCmpSh as ICogGraphic);
                        }

                        CogGraphicCollection oGfx = mResultsGraphic;
                        // The results sit under the input image record, so they too depend on
                        // diagnostic bit 1 or 2 checked at the top.
                        subImageRecord.SubRecords.Add(new CogRecord(strResultsKey, oGfx.GetType(), CogRecordUsageConstants.Temporary, false, oGfx, strResultsKey));
                    }
                }
            }
        }


        /// <summary>
        /// Called while the tool is being run by the application.
        /// </summary>
        /// <param name="msg">Exception message string.</param>
        /// <returns>Cognex.VisionPro.Implementation.CogToolResultConstants</returns>
        protected override Cognex.VisionPro.Implementation.CogToolResultConstants InternalRun(ref string msg)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("InternalRun");
            }


            // invalidate last run cache
            this.ClearLastRunCache();

            // Order matters here. The cache is cleared first, and the snapshot is then taken from
            // the current image and region, so the last-run record reflects the inputs of this
            // run.
            this.CacheLastRunDataBeforeExecute();

            // Old results are dropped and announced before anything can fail, so a run that throws
            // leaves Results null.
            CogPMAlignMultiResults oOldRes = mResults;

            if (oOldRes != null)
            {
                mResults = null;
                // 2050 is SfResults + 2. When there were no old results, only bit 2 is raised.
                OnChanged(SfResults + 2);
            }
            else
            {
                OnChanged(2);
            }

            CogPMAlignMulti oOp = mOperator;
            if (oOp == null)
            {
                // This check and the image check below run after the results were cleared, so a
                // missing operator or image leaves Results null.
                throw new Exceptions.CogToolNoOperatorException();
            }

            ICogImage oInpImge_Run = mInputImage;

            if (oInpImge_Run == null)
            {
                throw new Exceptions.CogOperatorNoInputImageException();
            }

            // Execute receives the region and the run parameters as they are set, either of which
            // may be null. An exception from Execute leaves this method, and mResults stays null.
            mResults = oOp.Execute(oInpImge_Run, mSearchRegion, mRunParams);


            // Raises 2050 again, now announcing the new results.
            OnChanged(SfResults + 2);


            // Accept is returned whatever the results hold, including zero matches.
            return Cognex.VisionPro.Implementation.CogToolResultConstants.Accept;
        }

        /// <summary>
        /// Called to handle the OnChanged Operator event.
        /// </summary>
        /// <param name="sender">Input sender object.</param>
        /// <param name="e">Input CogChangedEventArgs object.</param>
        void OnOperatorChanged(object sender, CogChangedEventArgs e)
        {
            // Only operator changes carrying bit 4 or bit 8 are passed on, both as a Changed with
            // bit 1. Every other operator change is ignored.
            Int64 sf = e.StateFlags;

            if ((sf & 4) != 0)
            {
                base.OnChanged(1);
            }
            else if ((sf & 8) != 0)
            {
                base.OnChanged(1);
            }
        }

        /// <summary>
        ///  Called when the underlying run params structure changes.
        /// </summary>
        /// <param name="sender">Input sender object.</param>
        /// <param name="e">Input CogChangedEventArgs object.</param>
        void OnRunParamsChanged(object sender, CogChangedEventArgs e)
        {
            // Only bits 2^26, 2^27 and 2^28 in the inner run parameters' flags cause a Changed
            // with bit 1. For example, 67108864 | 1 is passed on, while 1 alone is not.
            Int64 sf = e.StateFlags;

            if ((sf & 67108864) != 0 || (sf & 134217728) != 0 || (sf & 268435456) != 0)
            {
                OnChanged(1);

            }
        }

        /// <summary>
        /// Void function to clear the cached run cache.
        /// </summary>
        void ClearLastRunCache()
        {
            // Drops the snapshot and the record graphics so the tool no longer holds them.
            // mSearchMask_LastRun is not among them.
            this.mInputImage_LastRun = null;
            this.mSearchRegion_LastRun = null;

            this.mPatternImage = null;
            this.mPatternRegion = null;
            this.mPatternOrigin = null;

            this.mSearchMask = null;
            this.mPatternMask = null;

            this.mResultsGraphic = null;
            this.mPatternCoarse = null;
            this.mPatternFine = null;
            this.mPatternShapeModels = null;
        }


        /// <summary>
        /// Snapshots InputImage and SearchRegion for the last-run record. It reads the stored
        /// diagnostic flags from the base field rather than taking them as a parameter.
        /// </summary>
        void CacheLastRunDataBeforeExecute()
        {
            int iRecordDiagEnable = this.LastRunRecordDiagEnable_;

            // Bit 2 selects the pixel-copy branch below, and bit 1 the branch that keeps the same
            // image object. Bit 2 wins when both are set.
            bool blnByRef = ((iRecordDiagEnable / 2 & 1) != 0 ? true : false);
            bool blnByVal = ((iRecordDiagEnable & 1) != 0 ? true : false);

            bool blnSrchRegion = ((iRecordDiagEnable / 8 & 1) != 0 ? true : false);



            // Stays true when an image is present and bit 1 or bit 2 is set. It gates the region
            // snapshot, so no region is captured without one of those image branches.
            bool blnDontCIRR = true;
            CogImage8Grey oInpImg8Grey;


            ICogImage oInpImg = mInputImage;
            if (oInpImg == null)
            {
                blnDontCIRR = false;
            }
            else
            {
                if (blnByRef)
                {
                    // Copies the pixels, so later changes to the input image do not alter this
                    // run's record.
                    mInputImage_LastRun = oInpImg.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }
                else if (blnByVal)
                {
                    // Keeps the caller's image object. The as cast yields null for any type other
                    // than CogImage8Grey, which leaves no image in the record while blnDontCIRR
                    // stays true.
                    oInpImg8Grey = oInpImg as CogImage8Grey;
                    mInputImage_LastRun = oInpImg8Grey;
                }
                else
                {
                    blnDontCIRR = false;
                }
            }

            // The region is captured only when bit 8 is set, a region exists and blnDontCIRR is
            // still true.
            if (blnSrchRegion)
            {
                ICogRegion oSrchRgn = mSearchRegion;

                if (oSrchRgn != null && blnDontCIRR == true)
                {
                    // The region is cloned and shown in dark green, with the current input image
                    // passed to the helper as well.
                    this.mSearchRegion_LastRun = Cognex.VisionPro.Implementation.CogToolUtility.CloneRegionForInspectionRecord(oSrchRgn, mInputImage, CogColorConstants.DarkGreen);
                }
            }
        }

        /// <summary>
        /// This function implements the IDisposable pattern and releases the internal
        /// resources held by this tool.
        /// </summary>
        /// <param name="disposing">true to clean up the resources held by this tool, false to
        /// let the base class release its own resources only.</param>
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // With disposing true, the tool's own references are released first, and the base is
            // disposed in finally, so it runs even if DisposeNew throws.
            if (disposing)
            {
                try
                {
                    DisposeNew();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the non-disposing path only the base is released; the fields and event
                // handlers are left as they are.
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Record keys for the input image, search region and search mask records; the mask key is
        /// also its display name.
        /// </summary>
        static string strInputImageKey = "InputImage";
        static string strSearchRegionKey = "SearchRegion";
        static string strSearchImageMaskKey = "SearchImageMask";

        /// <summary>
        /// Keys for the pattern records; each serves both as key and as display name.
        /// </summary>
        static string strPatternTrainImageKey = "PatternTrainImage";
        static string strPatternTrainRegionKey = "PatternTrainRegion";
        static string strPatternTrainMaskKey = "PatternTrainMask";
        static string strPatternOriginKey = "PatternOrigin";

        static string strPatternFeatureCoarseKey = "PatternFeaturesCoarse";
        static string strPatternFeatureFineKey = "PatternFeaturesFine";
        static string strPatternShapeModelsKey = "PatternShapeModels";

        /// <summary>
        /// Key and display name of the result graphics collection under the last-run input image
        /// record.
        /// </summary>
        static string strResultsKey = "CompositeResultGraphics";
    }
}
