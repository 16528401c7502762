/*
 * Wraps a linescan distortion correction operator as a runnable tool that corrects a distorted
 * input image using training data held by that operator. InternalRun clears the previous output,
 * caches diagnostic copies of the training and input data, checks for an operator, an input image
 * and a trained operator, then stores the corrected image and caches it for the last run record.
 * The current record and last run record builders turn the live fields and the cached fields into
 * keyed subrecords, each gated by its own bit mask. Property setters and operator change events
 * report state flags through OnChanged so the host can rebuild records. After disposal every
 * public member throws ObjectDisposedException.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing;

using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;

using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.LinescanDistortionCorrection.Resources;
using Cognex.VisionPro.LinescanDistortionCorrection;

namespace Cognex.VisionPro.LinescanDistortionCorrection
{
    /// <summary>
    /// 
	/// The Linescan Distortion Correction tool creates a corrected image from a distorted linescan image.
	/// 
	/// <p>
	/// Before the Linescan Distortion Correction tool can run, its operator must be
	/// trained on an image of a known good part.
	/// Running the tool without an operator, without an input image, or with an
	/// untrained operator throws an exception.
	/// </p>
	/// 
	/// <p>
	/// When run, only one input image is needed. The tool uses the training data held
	/// by its operator to create the corrected output image.
	/// </p>
	/// 
    /// </summary>
    /// <remarks>
    /// 
	/// This class can be inherited from.
    /// 
    /// </remarks>
    /// 
	[Serializable()]
	[CogDefaultToolInputTerminalAttribute(0,"InputImage","InputImage")]
	[CogDefaultToolOutputTerminalAttribute(0,"OutputImage","OutputImage")]
	[Editor("Cognex.VisionPro.LinescanDistortionCorrection.CogLinescanDistortionCorrectionEditV2, Cognex.VisionPro.LinescanDistortionCorrection.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505" , "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" )]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506")]
    public class CogLinescanDistortionCorrectionTool : CogToolBase
    {
		/// <summary>
		/// Record keys shared by the current record and the last run record, so the same data
		/// appears under the same key in both.
		/// </summary>
		private static string strTrainImageKey = "TrainImage";
        private static string strTrainRegionKey = "TrainRegion";
        private static string strTrainXSpanKey = "TrainXSpan";
        private static string strTrainPositionsKey = "TrainPositions";
        private static string strInputImageKey = "InputImage";
        private static string strRegionKey = "Region";
        private static string strOutputImageKey = "OutputImage";
        
		/// <summary>
		/// Base bit for this tool's state flags: each public flag shifts it left, so
		/// SfLastRunRecordEnable is 0x20, SfOutputImage is 0x20 &lt;&lt; 6 = 0x800, and SfNextSf is
		/// 0x1000, the first bit free for derived classes.
		/// </summary>
		private const long Sf0 = 0x20L; /* For backward compatibility */
        
        /// <summary>
        /// <para>Set when the CogLinescanDistortionCorrectionTool.LastRunRecordEnable property has changed</para>
        /// </summary>
        public const long SfLastRunRecordEnable = (Sf0 << 0);
        
        /// <summary>
        /// <para>Set when the CogLinescanDistortionCorrectionTool.LastRunRecordDiagEnable property has changed</para>
        /// </summary>
        public const long SfLastRunRecordDiagEnable = (Sf0 << 1);
        
        /// <summary>
        /// <para>Set when the CogLinescanDistortionCorrectionTool.CurrentRecordEnable property has changed</para>
        /// </summary>
        public const long SfCurrentRecordEnable = (Sf0 << 2);
        
        /// <summary>
        /// <para>Set when the CogLinescanDistortionCorrectionTool.Operator property has changed</para>
        /// </summary>
        public const long SfOperator = (Sf0 << 3);
        
        /// <summary>
        /// <para>Set when the CogLinescanDistortionCorrectionTool.InputImage property has changed</para>
        /// </summary>
        public const long SfInputImage = (Sf0 << 4);
        
        /// <summary>
        /// <para>Set when the CogLinescanDistortionCorrectionTool.Region property has changed</para>
        /// </summary>
        public const long SfRegion = (Sf0 << 5);
        
        /// <summary>
        /// <para>Set when the CogLinescanDistortionCorrectionTool.OutputImage property has changed</para>
        /// </summary>
        public const long SfOutputImage = (Sf0 << 6);
        
        /// <summary>
        /// For future use by derived classes.
        /// </summary>
        protected const long SfNextSf = (Sf0 << 7);
        
        #region Private Member Variables
        
        /// <summary>
        /// Guards every public member and makes the dispose helpers run their cleanup once; being
        /// non-serialized, it starts false again after deserialization.
        /// </summary>
        [NonSerialized]		private bool mIsDisposed = false;
        
        /// <summary>
        /// The operator that holds the training data and does the correction; the tool subscribes
        /// to its Changed event whenever a non-null operator is stored here.
        /// </summary>
        private CogLinescanDistortionCorrection mOperator = null;
        
        /// <summary>
        /// Set by reference from the InputImage setter; the copy constructor deep-copies it with
        /// its pixels.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.InputImages)]
        private ICogImage mInputImage = null;
        
        /// <summary>
        /// Optional region passed to the operator with the input image; a null region is passed
        /// through to Execute unchanged.
        /// </summary>
        private ICogRegion mRegion = null; 
        
        /// <summary>
        /// Result of the most recent successful run; cleared to null at the start of each run, so
        /// it stays null after a run that throws.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.OutputImages)]
        private ICogImage mOutputImage = null;
        
        
        /////////////////////////////////////////////// 
        // LastRun 
        /////////////////////////////////////////////// 
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
        private ICogImage mTrainImage_LastRun = null;
        
        /// <summary>
        /// The _LastRun fields below are snapshots taken during InternalRun and read only by
        /// InternalCreateLastRunRecord; ClearLastRunCache resets them all at the start of each run.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
        private ICogRegion mTrainRegion_LastRun = null;
        
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
        private ICogGraphic mTrainXSpan_LastRun = null;
        
        /// <summary>
        /// Holds one composite marker per training position, built against the height of the cached
        /// input image.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
        private CogGraphicCollection mTrainPositions_LastRun = null;
        
        /// <summary>
        /// Either a deep copy or the same reference as mInputImage, depending on which input image
        /// diagnostic bit is set when the run starts.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
        private ICogImage mInputImage_LastRun = null;
        
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
        private ICogRegion mRegion_LastRun = null;
        
        /// <summary>
        /// Holds the same reference as mOutputImage, stored only when the OutputImage last run bit
        /// is set.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
        private ICogImage mOutputImage_LastRun = null;

        #endregion Private Member Variables
        
		#region Private Member Functions
        #region Serialization
		/// <summary>
		/// Serialization Constructor
		/// </summary>
		/// <param name="Info"></param>
		/// <param name="Ctxt"></param>
		protected CogLinescanDistortionCorrectionTool(SerializationInfo Info,
													   StreamingContext Ctxt): base(Info,Ctxt)
		{
			// The base constructor restores the serialized fields, so the operator (if any) is
			// already present here and only the event subscription, which is not serialized with
			// it, must be re-established.
			try
			{
				// A tool serialized without an operator has nothing to subscribe to.
				if (mOperator==null) return;
				mOperator.Changed += new CogChangedEventHandler(OnOperatorChanged);
			}
			catch
			{
				// On failure the base part is disposed before rethrowing so a half-built tool does
				// not keep its resources.
				base.Dispose(true);
				throw;
			}
		}

		#endregion
        #endregion Private Member Functions

		#region Public Member Functions
        #region Constructor
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="Other"></param>
		public CogLinescanDistortionCorrectionTool(CogLinescanDistortionCorrectionTool Other)
            : base(Other)
        {
            // Every owned object is deep-copied so the two tools share no images, regions or
            // graphics; any failure disposes the base and rethrows.
            try
            {
                if (Other == null)
                    throw new ArgumentNullException("Other");
                // The operator is duplicated with its own copy constructor and the copy gets this
                // tool's change handler, not the source tool's.
                CogLinescanDistortionCorrection OtherOperator = Other.mOperator;
                if (OtherOperator != null)
                {
                    mOperator = new CogLinescanDistortionCorrection(OtherOperator);
                    mOperator.Changed += new CogChangedEventHandler(OnOperatorChanged);
                }
                ICogImage OtherInputImage = Other.mInputImage;
                if (OtherInputImage != null)
                {
                    // Images are copied with CopyPixels, so the clone keeps its own pixel data
                    // even though the source may have held its input by reference.
                    mInputImage = (ICogImage)OtherInputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }
                ICogRegion OtherRegion = Other.mRegion;
                if (OtherRegion != null)
                {
                    // Regions are copied through ICloneable; a region type that does not implement
                    // it is treated as an internal error rather than shared between tools.
                    ICloneable TmpCloneable = OtherRegion as ICloneable;
                    if (TmpCloneable == null)
                        throw new CogInternalErrorException();
                    mRegion = TmpCloneable.Clone() as ICogRegion;
                }
                ICogImage OtherOutputImage = Other.mOutputImage;
                if (OtherOutputImage != null)
                {
                    mOutputImage = (ICogImage)OtherOutputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }
                // The cached last run data is copied too, so a cloned tool shows the same last run
                // record as its source without running.
                ICogImage OtherTrainImage_LastRun = Other.mTrainImage_LastRun;
                if (OtherTrainImage_LastRun != null)
                {
                    mTrainImage_LastRun = (ICogImage)OtherTrainImage_LastRun.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }
                ICogRegion OtherTrainRegion_LastRun = Other.mTrainRegion_LastRun;
                if (OtherTrainRegion_LastRun != null)
                {
                    ICloneable TmpCloneable = OtherTrainRegion_LastRun as ICloneable;
                    if (TmpCloneable == null)
                        throw new CogInternalErrorException();
                    mTrainRegion_LastRun = TmpCloneable.Clone() as ICogRegion;
                }
                ICogGraphic OtherTrainXSpan_LastRun = Other.mTrainXSpan_LastRun;
                if (OtherTrainXSpan_LastRun != null)
                {
                    // Graphics are copied with every shape part included.
                    mTrainXSpan_LastRun = (ICogGraphic)OtherTrainXSpan_LastRun.CopyBase(CogCopyShapeConstants.All);
                }
                CogGraphicCollection OtherTrainPositions_LastRun = Other.mTrainPositions_LastRun;
                if (OtherTrainPositions_LastRun != null)
                {
                    // The collection copy constructor is used for the training position markers.
                    mTrainPositions_LastRun = new CogGraphicCollection(OtherTrainPositions_LastRun);
                }
                ICogImage OtherInputImage_LastRun = Other.mInputImage_LastRun;
                if (OtherInputImage_LastRun != null)
                {
                    mInputImage_LastRun = (ICogImage)OtherInputImage_LastRun.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }
                ICogRegion OtherRegion_LastRun = Other.mRegion_LastRun;
                if (OtherRegion_LastRun != null)
                {
                    ICloneable TmpCloneable = OtherRegion_LastRun as ICloneable;
                    if (TmpCloneable == null)
                        throw new CogInternalErrorException();
                    mRegion_LastRun = TmpCloneable.Clone() as ICogRegion;
                }
                ICogImage OtherOutputImage_LastRun = Other.mOutputImage_LastRun;
                if (OtherOutputImage_LastRun != null)
                {
                    mOutputImage_LastRun = (ICogImage)OtherOutputImage_LastRun.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }
            }
            catch
            {
                // Same cleanup-and-rethrow rule as the other constructors.
                base.Dispose(true);
                throw;
            }
        }
		
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CogLinescanDistortionCorrectionTool()
        {
            try
            {
                // A new tool always starts with an untrained operator, so running it before
                // training throws CogOperatorNotTrainedException.
                mOperator = new CogLinescanDistortionCorrection();
                mOperator.Changed += new CogChangedEventHandler(OnOperatorChanged);
                
                //set state flags
                CurrentRecordEnable_ = ((int)CogLinescanDistortionCorrectionCurrentRecordConstants.TrainImage
                     | (int)CogLinescanDistortionCorrectionCurrentRecordConstants.TrainRegion
                     | (int)CogLinescanDistortionCorrectionCurrentRecordConstants.InputImage
                     | (int)CogLinescanDistortionCorrectionCurrentRecordConstants.Region
                     | (int)CogLinescanDistortionCorrectionCurrentRecordConstants.TrainXSpan
                     | (int)CogLinescanDistortionCorrectionCurrentRecordConstants.TrainPositions);
                // By default the current record shows every input and training subrecord, the last
                // run record shows the output image, and diagnostics keep the input image by
                // reference plus its region.
                LastRunRecordEnable_ = ((int)CogLinescanDistortionCorrectionLastRunRecordConstants.OutputImage);
                // The by-reference input setting avoids copying pixels on each run;
                // InputImageDeepCopy would make CacheLastRunDataBeforeExecute copy them instead.
                LastRunRecordDiagEnable_ = ((int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.InputImageByReference
                     | (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.Region);
                LastRunLastRunRecordDiagEnable_ = ((int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.InputImageByReference
                     | (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.Region);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        #endregion Constructor
        
        #region Public Methods
        #region Dispose
		/// <summary>
		/// <para>Releases resources that are used internally by Cognex.VisionPro.LinescanDistortionCorrection.CogLinescanDistortionCorrectionTool</para>
		/// </summary>
		/// <param name="disposing"><para>true for user-invoked disposal, false for app domain exit disposal</para></param>
        protected override void Dispose(bool disposing)
        {
            // The disposing path also removes the operator event handler; the finalizer path only
            // drops references, since other objects may already be finalized.
            if (disposing)
            {
                try
                {
                    this.InternalDispose();
                }
                finally
                {
                    // The base class is disposed in a finally block so it runs even if the local
                    // cleanup throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.InternalDisposeFinalizable();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Unsubscribing before the fields are nulled is required, because afterwards the operator
        /// reference is gone and the handler would keep this tool reachable from the operator.
        /// </summary>
        private void InternalDispose()
        {
            // Skipped on a second call, when mIsDisposed is already true and mOperator has been
            // nulled.
            if (!mIsDisposed && mOperator != null)
                mOperator.Changed -= new CogChangedEventHandler(OnOperatorChanged);
            InternalDisposeFinalizable();
        }

        /// <summary>
        /// Drops all held objects once; repeat calls only set the flag again.
        /// </summary>
        private void InternalDisposeFinalizable()
        {
            if (!mIsDisposed)
            {
                mOperator = null;
                mInputImage = null;
                mRegion = null;
                mOutputImage = null;
                mTrainImage_LastRun = null;
                mTrainRegion_LastRun = null;
                mTrainXSpan_LastRun = null;
                mTrainPositions_LastRun = null;
                mInputImage_LastRun = null;
                mRegion_LastRun = null;
                mOutputImage_LastRun = null;
            }
            // Set unconditionally, so after this call every guarded member throws
            // ObjectDisposedException.
            mIsDisposed = true;
        }
        #endregion Dispose
        #endregion Public Methods

        
        #region Public Properties
        /// <summary>
        /// <para>Determines which subrecords the tool's current record contains.</para> 
        /// </summary>
		/// 
		/// <para><b>Affects State Flag(s)</b></para> 
		/// <list type="bullet">
		/// 		<item>==&gt; CurrentRecordEnable</item> 
		/// </list>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Medium)]
       	public CogLinescanDistortionCorrectionCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
                // Each accessor checks the disposed flag first, so a disposed tool throws instead
                // of returning stale values.
                if (mIsDisposed)
                    throw new ObjectDisposedException("CurrentRecordEnable");
				return ((CogLinescanDistortionCorrectionCurrentRecordConstants)CurrentRecordEnable_); 
			}
			set
			{
                if (mIsDisposed)
                    throw new ObjectDisposedException("CurrentRecordEnable");
				int val = (int)value;			
                // Setting the same mask again raises no event and does not rebuild the record.
                if (val != CurrentRecordEnable_)
                {
					CurrentRecordEnable_ = val;
                    // Also requests a current record rebuild, because the mask decides which
                    // subrecords InternalCreateCurrentRecord adds.
                    OnChanged(CogLinescanDistortionCorrectionTool.SfCurrentRecordEnable | CogToolBase.SfCreateCurrentRecord);
                }
            }
		}
        /// <summary>
        /// <para>Determines which subrecords the tool's last run record contains.</para> 
        /// </summary>
		/// 
		/// <para><b>Affects State Flag(s)</b></para> 
		/// <list type="bullet">
		/// 		<item>==&gt; LastRunRecordEnable</item> 
		/// </list>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Medium)]
       	public CogLinescanDistortionCorrectionLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
                if (mIsDisposed)
                    throw new ObjectDisposedException("LastRunRecordEnable");
				return ((CogLinescanDistortionCorrectionLastRunRecordConstants)LastRunRecordEnable_); 
			}
			set
			{
                if (mIsDisposed)
                    throw new ObjectDisposedException("LastRunRecordEnable");
				int val = (int)value;			
                if (val != LastRunRecordEnable_)
                {
					LastRunRecordEnable_ = val;
                    // Requests a last run record rebuild so the new mask applies to the cached
                    // data of the most recent run without running again.
                    OnChanged(CogLinescanDistortionCorrectionTool.SfLastRunRecordEnable | CogToolBase.SfCreateLastRunRecord);
                }
            }
		}
        
        /// <summary>
		/// <para>Determines which diagnostic subrecords the tool's last run record contains.</para>
		/// </summary>
		/// <para>The diagnostic data is collected when the tool runs.</para>
		/// 
		/// <para><b>Affects State Flag(s)</b></para> 
		/// <list type="bullet">
		/// 		<item>==&gt; LastRunRecordDiagEnable</item> 
		/// </list>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Medium)]
        public CogLinescanDistortionCorrectionLastRunRecordDiagConstants LastRunRecordDiagEnable 
		{ 
			get
			{
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("LastRunRecordDiagEnable");
				return ((CogLinescanDistortionCorrectionLastRunRecordDiagConstants)LastRunRecordDiagEnable_); 
			}
			set
			{
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("LastRunRecordDiagEnable");
				int val = (int)value;			
                if (val != LastRunRecordDiagEnable_)
                {
					LastRunRecordDiagEnable_ = val;
                    // Only the flag is raised: diagnostic data is captured at run time, so a new
                    // mask affects the next run, not the existing record.
                    OnChanged(CogLinescanDistortionCorrectionTool.SfLastRunRecordDiagEnable);
                }
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the CogLinescanDistortionCorrection operator used for correcting a linescan image.</para> 
        /// </summary>
		/// 
		/// <para><b>Affects State Flag(s)</b></para> 
		/// <list type="bullet">
		/// 		<item>==&gt; Operator</item> 
		/// </list>
       	public CogLinescanDistortionCorrection Operator
		{
			get
			{
                if (mIsDisposed)
                    throw new ObjectDisposedException("Operator");
                return mOperator;
            }
			set
			{
                if (mIsDisposed)
                    throw new ObjectDisposedException("Operator");
                // Compared by reference, so assigning the same operator object again is a no-op
                // even if its contents changed.
                if (!ReferenceEquals(value, mOperator))
                {
                    // The handler is moved from the old operator to the new one so only the
                    // current operator's changes reach this tool.
                    if (mOperator != null)
                    {
                        mOperator.Changed -= new CogChangedEventHandler(OnOperatorChanged);
                    }
                    mOperator = value;
                    // A null operator is accepted here; InternalRun then throws
                    // CogToolNoOperatorException.
                    if (value != null)
                    {
                        mOperator.Changed += new CogChangedEventHandler(OnOperatorChanged);
                    }
                    // The current record shows the operator's training image, region and
                    // positions, so it must be rebuilt.
                    OnChanged(CogLinescanDistortionCorrectionTool.SfOperator | CogToolBase.SfCreateCurrentRecord);
                }
            }
		}
        
        /// <summary>
        /// <para>Gets or sets the input image on which to run the tool.</para> 
        /// </summary>
		/// <para>This input image is the linescan image that contains the distortion.</para>
		/// 
		/// <para><b>Affects State Flag(s)</b></para> 
		/// <list type="bullet">
		/// 		<item>==&gt; InputImage</item> 
		/// </list>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Exhaustive)]
		public ICogImage InputImage 
		{
			get
			{
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("InputImage");
				return mInputImage; 
			}
			set
			{
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("InputImage");
                // The image is stored by reference, not copied; changes made to it outside the
                // tool show in the next run.
                if (!ReferenceEquals(value, mInputImage))
                {
                    mInputImage = (ICogImage) value;
                    OnChanged(CogLinescanDistortionCorrectionTool.SfInputImage | CogToolBase.SfCreateCurrentRecord);
                }
            }
		}
        /// <summary>
        /// <para>Gets or sets the Region on the input image in which to operate the tool.</para> 
        /// </summary>
		/// 
		/// <para><b>Affects State Flag(s)</b></para> 
		/// <list type="bullet">
		/// 		<item>==&gt; Region</item> 
		/// </list>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Exhaustive)]
		public ICogRegion Region 
		{
			get
			{
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("Region");
                return mRegion; 
			}
			set
			{
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("Region");
                // A null region is allowed and simply removes the region subrecord from the
                // current record.
                if (!ReferenceEquals(value,mRegion))
                {
                    mRegion = value;
                    OnChanged(CogLinescanDistortionCorrectionTool.SfRegion | CogToolBase.SfCreateCurrentRecord);
                }
			}
		}
        /// <summary>
        /// <para>Gets the output image calculated by the tool.</para> 
        /// </summary>
		/// <para>This image represents the corrected image from the linescan</para>
		[CogFilterThresholdAttribute(CogFilterThresholdConstants.Exhaustive)]
		public ICogImage OutputImage
		{
			// Read-only: set only by InternalRun and null until a run succeeds.
			get
			{
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("OutputImage");
                return mOutputImage; 
			}
		}
        
        #endregion Public Properties
            #region Overridden Methods
                #region Clone
                /// <summary>
                /// Creates a copy of a derived Tool.
                /// </summary>
                /// <returns>The cloned tool.</returns>
                protected override object Clone()
                {
                    if (mIsDisposed)
                        throw new System.ObjectDisposedException("Clone");
                    // Cloning goes through the copy constructor, so the clone gets deep copies of
                    // the operator, images, regions and cached results.
                    return new CogLinescanDistortionCorrectionTool(this);
                }
                #endregion Clone
                
                #region InternalCreateCurrentRecord
                /// <summary>
                /// Create CogToolBase.CurrentRecord
                /// </summary>
                /// <param name="newRecord"></param>
                /// <param name="currentRecordEnable"></param>
                protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
				{
					if (mIsDisposed)
                        throw new System.ObjectDisposedException("InternalCreateCurrentRecord");
                    
                    // Presence checks and mask tests are taken once up front; the nested ifs below
                    // add a child only when its parent was added and its data exists.
                    bool Operator_ = (mOperator != null); 
                    bool InputImageEnabled = (0 != (currentRecordEnable & (int)CogLinescanDistortionCorrectionCurrentRecordConstants.InputImage));
                    bool haveInputImage = (mInputImage != null);
                    bool haveRegionEnabled = (0 != (currentRecordEnable & (int)CogLinescanDistortionCorrectionCurrentRecordConstants.Region));
                    bool haveRegion = (mRegion != null);
                    bool TrainImageEnabled = (0 != (currentRecordEnable & (int)CogLinescanDistortionCorrectionCurrentRecordConstants.TrainImage));
                    // Without an operator there is no training image, so the training children are
                    // skipped even when enabled.
                    bool haveTrainImage = (Operator_ ? (mOperator.TrainImage != null) : false);
                    bool TrainRegionEnabled = (0 != (currentRecordEnable & (int)CogLinescanDistortionCorrectionCurrentRecordConstants.TrainRegion));
                    bool haveTrainRegion = (Operator_ ? (mOperator.TrainRegion != null) : false);
                    bool TrainXSpanEnabled = (0 != (currentRecordEnable & (int)CogLinescanDistortionCorrectionCurrentRecordConstants.TrainXSpan));
                    // True whenever an operator exists; no separate check of the span values is
                    // made.
                    bool haveTrainXSpan = !Operator_ ? false : true;
                    bool TrainPositionsEnabled = (0 != (currentRecordEnable & (int)CogLinescanDistortionCorrectionCurrentRecordConstants.TrainPositions));
                    
                    // Add in the Input subrecords
                    if(InputImageEnabled == true)
                    {
                        // The input image subrecord is added whenever its bit is set, even if the
                        // image is null, so the record layout stays the same before and after an
                        // image is assigned.
                        ICogRecord inputImageRecord = new CogRecord(strInputImageKey, typeof(ICogImage), CogRecordUsageConstants.Input, false, mInputImage, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
                        newRecord.SubRecords.Add(inputImageRecord);
                        // The region is attached as a child of the input image and only when an
                        // image exists.
                        if (haveInputImage && haveRegionEnabled)
                        {
                            if(haveRegion)
                            {                    
                                ICogRegion inputRegion = mRegion;
                                inputImageRecord.SubRecords.Add(new CogRecord(strRegionKey, inputRegion.GetType(), CogRecordUsageConstants.Configuration, true, inputRegion, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
                            }
                        }
                    }
                    // Add in the Train subrecords
                    if(TrainImageEnabled == true)
                    {
                        // As with the input, the training image subrecord is added when enabled
                        // even if there is no operator or training image; its value is then null.
                        ICogRecord trainImageRecord = new CogRecord(strTrainImageKey, typeof(ICogImage), CogRecordUsageConstants.Input, false, (Operator_ ? (mOperator.TrainImage) : null), CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrTrainImage));
                        newRecord.SubRecords.Add(trainImageRecord);
                        // Region, span and position children are attached only when a training
                        // image exists, because the span and position graphics take their y
                        // coordinate from that image's height.
                        if (haveTrainImage)
                        {
                            if(TrainRegionEnabled == true)
                            {
                                if(haveTrainRegion)
                                {                    
                                    trainImageRecord.SubRecords.Add(new CogRecord(strTrainRegionKey, mOperator.TrainRegion.GetType(), CogRecordUsageConstants.Configuration, true, mOperator.TrainRegion, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrTrainRegion)));
                                }
                            }
                            if(TrainXSpanEnabled == true)
                            {
                                if(haveTrainXSpan)
                                {                    
                                    // Built fresh from the operator on every rebuild, so it
                                    // reflects the operator's current span origin and size.
                                    ICogGraphic trainXSpan = CreateTrainXSpanGraphic(mOperator.TrainImage);
                                    trainImageRecord.SubRecords.Add(new CogRecord(strTrainXSpanKey, trainXSpan.GetType(), CogRecordUsageConstants.Configuration, false, trainXSpan, CogLocalizer.GetString(typeof(CogLinescanDistortionCorrectionResourceKeys), CogLinescanDistortionCorrectionResourceKeys.RkTrainXSpanAnnotation)));
                                }
                            }
                            if (TrainPositionsEnabled == true)
                            {
                                // Gated by the same operator check as the span; the positions
                                // graphic also needs the training image, which was checked above.
                                if (haveTrainXSpan)
                                {
                                    CogGraphicCollection trainPositions = CreateTrainPositionsGraphic(mOperator.TrainImage);
                                    trainImageRecord.SubRecords.Add(new CogRecord(strTrainPositionsKey, trainPositions.GetType(), CogRecordUsageConstants.Configuration, false, trainPositions, CogLocalizer.GetString(typeof(CogLinescanDistortionCorrectionResourceKeys), CogLinescanDistortionCorrectionResourceKeys.RkTrainPositionsAnnotation)));
                                }
                            }
                        }
                    }
				}
                #endregion InternalCreateCurrentRecord
                
                #region InternalCreateLastRunRecord
				/// <summary>
				/// Create CogToolBase.LastRunRecord
				/// </summary>
				/// <param name="newRecord"></param>
				/// <param name="lastRunRecordEnable"></param>
				/// <param name="lastRunRecordDiagEnable"></param>
				protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
				{
					if (mIsDisposed)
                        throw new System.ObjectDisposedException("InternalCreateLastRunRecord");
                    
                    // Unlike the current record, this record reads only the _LastRun snapshots, so
                    // it shows the state at run time even if inputs have changed since.
                    bool OutputImageLastRunEnabled    =  (0 != (lastRunRecordEnable & (int)CogLinescanDistortionCorrectionLastRunRecordConstants.OutputImage));
                    // Either input diagnostic bit enables the input subrecord; which one was set
                    // only decided at run time whether the cached image is a copy or a reference.
                    bool InputImageLastRunDiagEnabled_ = (0 != (lastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.InputImageDeepCopy))
                        || (0 != (lastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.InputImageByReference));
					bool haveInputImage_LastRun = mInputImage_LastRun != null;
					bool InputRegionLastRunDiagEnabled_ = (lastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.Region) != 0;
					bool haveRegion_LastRun = mRegion_LastRun != null;
					bool TrainXSpanLastRunDiagEnabled_ = (lastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.TrainXSpan) != 0;
					bool haveTrainXSpan_LastRun = mTrainXSpan_LastRun != null;
					bool TrainPositionsLastRunDiagEnabled_ = (lastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.TrainPositions) != 0;
					bool haveTrainPositions_LastRun = mTrainPositions_LastRun != null;
					// Only the deep copy bit is tested here; there is no by-reference option for
					// the training image.
					bool TrainImageLastRunDiagEnabled_ = (lastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.TrainImageDeepCopy) != 0;
					bool haveTrainImage_LastRun = mTrainImage_LastRun != null;
					bool TrainRegionLastRunDiagEnabled_ = (lastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.TrainRegion) != 0;
					bool haveTrainRegion_LastRun = mTrainRegion_LastRun != null;
                    
                    // The output subrecord is added whenever enabled, with a null value if the
                    // last run threw before producing an image.
                    if (OutputImageLastRunEnabled)
                    {
                        ICogRecord resultImageRecord = new CogRecord(strOutputImageKey, typeof(ICogImage), CogRecordUsageConstants.Result, false, mOutputImage_LastRun, CogLocalizer.GetString(typeof(CogLinescanDistortionCorrectionResourceKeys), CogLinescanDistortionCorrectionResourceKeys.RkOutputImageAnnotation));
						newRecord.SubRecords.Add(resultImageRecord);
                    }
					
					
					// Input subrecords
					if (InputImageLastRunDiagEnabled_)
					{
						// Added when enabled even if no input was cached, for example when the run
						// had no input image.
						ICogRecord tmpCogRecord = new CogRecord(strInputImageKey, typeof(ICogImage), CogRecordUsageConstants.Diagnostic, false, mInputImage_LastRun, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
						
						newRecord.SubRecords.Add(tmpCogRecord);
						// Region, span and position children hang under the input image only when
						// it was cached, matching CacheLastRunDataBeforeExecute, which builds the
						// span and positions only in that case.
						if (haveInputImage_LastRun)
						{
							if (InputRegionLastRunDiagEnabled_)
							{
								if(haveRegion_LastRun)
								{	
									ICogRegion inputlastrun_InputRegion = mRegion_LastRun;
									tmpCogRecord.SubRecords.Add(new CogRecord(strRegionKey, inputlastrun_InputRegion.GetType(), CogRecordUsageConstants.Diagnostic, false, inputlastrun_InputRegion, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
								}
							}
							// In this record the span and positions are shown over the input
							// image, while the current record shows them over the training image.
							if (TrainXSpanLastRunDiagEnabled_)
							{
								if(haveTrainXSpan_LastRun)
								{					
									ICogGraphic trainXSpan = mTrainXSpan_LastRun;
									tmpCogRecord.SubRecords.Add(new CogRecord(strTrainXSpanKey, trainXSpan.GetType(), CogRecordUsageConstants.Diagnostic, false, trainXSpan, CogLocalizer.GetString(typeof(CogLinescanDistortionCorrectionResourceKeys), CogLinescanDistortionCorrectionResourceKeys.RkTrainXSpanAnnotation)));
								}
							}
							if (TrainPositionsLastRunDiagEnabled_)
							{
								if(haveTrainPositions_LastRun)
								{	
									CogGraphicCollection trainPositions = mTrainPositions_LastRun;
									tmpCogRecord.SubRecords.Add(new CogRecord(strTrainPositionsKey, trainPositions.GetType(), CogRecordUsageConstants.Diagnostic, false, trainPositions, CogLocalizer.GetString(typeof(CogLinescanDistortionCorrectionResourceKeys), CogLinescanDistortionCorrectionResourceKeys.RkTrainPositionsAnnotation)));
								}
							}
						}
					}
					// Train subrecords
					if (TrainImageLastRunDiagEnabled_)
					{
						// The training image is cached only when the operator trains from an
						// image, so for other train modes this subrecord has a null value and no
						// region child.
						ICogRecord tmpCogRecord = new CogRecord(strTrainImageKey, typeof(ICogImage), CogRecordUsageConstants.Diagnostic, false, mTrainImage_LastRun, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrTrainImage));
						
						newRecord.SubRecords.Add(tmpCogRecord);
						if (haveTrainImage_LastRun)
						{
							if (TrainRegionLastRunDiagEnabled_)
							{
								if(haveTrainRegion_LastRun)
								{	
									ICogRegion trainRegion = mTrainRegion_LastRun;
									tmpCogRecord.SubRecords.Add(new CogRecord(strTrainRegionKey, trainRegion.GetType(), CogRecordUsageConstants.Diagnostic, false, trainRegion, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrTrainRegion)));
								}
							}
						}
					}
				}
                #endregion InternalCreateLastRunRecord
                
                #region InternalRun
                /// <summary>
                /// Runs the operator on the input image and stores the corrected output image.
                /// </summary>
                protected override CogToolResultConstants InternalRun(ref string msg)
                {
                    // Steps run in a fixed order: clear the old output, snapshot diagnostics,
                    // request a last run record rebuild, then validate and execute.
                    if (mIsDisposed)
                        throw new System.ObjectDisposedException("InternalRun");
                    // Clearing first means a run that throws leaves OutputImage null rather than
                    // showing the result of an earlier run.
                    if (mOutputImage != null)
                    {
                        mOutputImage = null;
                        OnChanged(CogLinescanDistortionCorrectionTool.SfOutputImage);
                    }
                    // Resetting every snapshot keeps data from an earlier run out of this run's
                    // record.
                    ClearLastRunCache();
                    // The snapshot is taken before validation, so a failed run still records the
                    // input image and region it was given.
                    CacheLastRunDataBeforeExecute();
                    // The rebuild is requested before any exception below, so the last run record
                    // matches the snapshot even when the run fails.
                    OnChanged(CogToolBase.SfCreateLastRunRecord);
                    CogLinescanDistortionCorrection localOperator = mOperator;
                    // The three checks run in this order, so with no operator and no image the
                    // missing operator is reported.
                    if (localOperator == null)
                        throw new CogToolNoOperatorException();
                    if (mInputImage == null)
                        throw new CogOperatorNoInputImageException();
                    // Running an untrained operator is refused here rather than passing the error
                    // to Execute.
                    if (!localOperator.Trained)
                        throw new CogOperatorNotTrainedException();
                    // The operator does the correction; the region may be null.
                    mOutputImage = mOperator.Execute(mInputImage, mRegion);
                    OnChanged(CogLinescanDistortionCorrectionTool.SfOutputImage);
                    // The output is cached only after it is produced, so a throwing Execute leaves
                    // mOutputImage_LastRun null.
                    CacheLastRunDataAfterExecute();
                    // Every run that returns gets Accept; failures are reported only by the
                    // exceptions above.
                    return CogToolResultConstants.Accept;
				}
				
                #endregion InternalRun
                #region Events
                /// <summary>
                /// Passes operator changes on as a current record rebuild, since that record
                /// displays operator training data.
                /// </summary>
                private void OnOperatorChanged(object sender, CogChangedEventArgs e)
                {
                    // Only operator state flags that intersect this mask trigger a rebuild; other
                    // operator changes are ignored.
                    const long operatorChangedMask = 0xBEL;

                    // Any nonzero intersection counts as a match.
                    if ((e.StateFlags & operatorChangedMask) > 0)
                       OnChanged(CogToolBase.SfCreateCurrentRecord);
                }
                #endregion Events
            #endregion Overridden Methods
            #region Non-overridden Methods
            #region Miscellaneous
                /// <summary>
                /// Create the TrainXSpan ICogGraphic to display the x positions detected.
                /// </summary>
                /// <param name="targetImage">Image to reference to get the image Height.</param>
                private ICogGraphic CreateTrainXSpanGraphic(ICogImage targetImage)
                {
                    // Returns null for a missing image or operator; the callers pass an image they
                    // have already checked, so the record never gets a null graphic here.
                    if (targetImage == null) return null;
                    if (mOperator == null) return null;

                    CogLineSegment lineSegment = new CogLineSegment();
                    // The segment is drawn across the vertical middle of the image, so only the
                    // image height is read from it.
                    double yPos = targetImage.Height * .5;
                    double xPos = mOperator.TrainXSpanOrigin;
                    double xSize = mOperator.TrainXSpanSize;
                    
                    // The segment runs from the span origin to origin plus size: with height 1000,
                    // origin 120 and size 400 it goes from (120, 500) to (520, 500).
                    lineSegment.SetStartEnd(xPos, yPos, xSize + xPos, yPos);

                    // No degrees of freedom are enabled, so the user cannot drag the segment,
                    // though it still responds to the mouse and shows its tip text.
                    lineSegment.GraphicDOFEnable = CogLineSegmentDOFConstants.None;
                    lineSegment.Interactive = true;
                    lineSegment.SelectedSpaceName = "#";
                    lineSegment.Color = (CogColorConstants) CogColorConstants.Green;
                    
                    // The tip shows the origin and size, giving "120 : 400" for the example above.
                    lineSegment.TipText = $"{xPos} : {xSize}";

                    return lineSegment;
                }

                /// <summary>
                /// Create the CogCompositeShape ICogGraphicCollection to display the x positions detected.
                /// </summary>
                /// <param name="targetImage">Image to reference to get the image Height.</param>
                private CogGraphicCollection CreateTrainPositionsGraphic(ICogImage targetImage)
                {
                    if (targetImage == null) return null;
                    if (mOperator == null) return null;
                    
                    // A new collection is built on each call; the caller owns it.
                    CogGraphicCollection graphicCollection = new CogGraphicCollection();

                    double yPos = targetImage.Height * .5;

                    // With zero positions the loop does not run and an empty collection is
                    // returned, not null.
                    int numTrainPositions = mOperator.NumTrainPositions;

                    // One composite marker is created per training position, in index order.
                    for(int x = 0; x < numTrainPositions ; x++)
                    {
                        double xPos = mOperator.GetTrainPosition(x);

                        CogPointMarker pointMarker = new CogPointMarker();
                        // Each marker sits at its position's x on the image's middle row and keeps
                        // a fixed on-screen size of 25 pixels whatever the zoom.
                        pointMarker.X = xPos; pointMarker.Y = yPos; pointMarker.Rotation = 0; pointMarker.SizeInScreenPixels = 25;

                        CogCompositeShape cogCompositeShape = new CogCompositeShape();
                        cogCompositeShape.TipText = $"[{x}]: {xPos}";
                        cogCompositeShape.Interactive = true;
                        cogCompositeShape.SelectedSpaceName = "#";
                        // The ID equals the position index, so a selected marker can be traced
                        // back to its entry; position 1 at x 250.5 gets ID 1 and tip "[1]: 250.5".
                        cogCompositeShape.ID = x;
                        cogCompositeShape.GraphicDOFEnable = CogCompositeShapeDOFConstants.None;
                        cogCompositeShape.Color = (CogColorConstants) CogColorConstants.Green;

                        pointMarker.GraphicDOFEnable = CogPointMarkerDOFConstants.None;
                        pointMarker.Interactive = true;
                        pointMarker.SelectedSpaceName = "$";
                        pointMarker.Color = (CogColorConstants) CogColorConstants.Green;

                        // The marker is wrapped in a composite that carries the tip text and ID,
                        // so each position appears as one selectable graphic.
                        cogCompositeShape.Shapes.Add(pointMarker);
                        graphicCollection.Add(cogCompositeShape);
                    }

                    return graphicCollection;
                } 
            #endregion Miscellaneous
            #region Start: code to handle ImageX Last Run
                /// <summary>
                /// Drops every snapshot from the previous run; called first in each run so the next
                /// record shows only this run's data.
                /// </summary>
                private void ClearLastRunCache()
                {
                    mTrainImage_LastRun = null;
                    mTrainRegion_LastRun = null;
                    mTrainXSpan_LastRun = null;
                    mTrainPositions_LastRun = null;
                    mInputImage_LastRun = null;
                    mRegion_LastRun = null;
                    mOutputImage_LastRun = null;
                }

                /// <summary>
                /// Fills the _LastRun snapshots from the current inputs according to the diagnostic
                /// mask, before the run is validated.
                /// </summary>
                private void CacheLastRunDataBeforeExecute()
                {
                    // Pre-fetch variables, masks, and conditionals
                    int localLastRunRecordDiagEnable = LastRunRecordDiagEnable_;
                    // The mask is read into a local once so every decision below sees the same
                    // value.
                    bool inputImageRecordDiagEnabled = 0 != (localLastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.InputImageDeepCopy);
                    bool inputImageByReferenceRecordDiagEnabled = 0 != (localLastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.InputImageByReference);
                    bool regionRecordDiagEnabled = 0 != (localLastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.Region);
                    bool trainImageRecordEnabled = 0 != (localLastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.TrainImageDeepCopy);
                    bool trainRegionRecordEnabled = 0 != (localLastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.TrainRegion);
                    bool trainXSpanRecordEnabled = 0 != (localLastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.TrainXSpan);
                    bool trainPositionsRecordEnabled = 0 != (localLastRunRecordDiagEnable & (int)CogLinescanDistortionCorrectionLastRunRecordDiagConstants.TrainPositions);
                    CogLinescanDistortionCorrection localOperator_ = mOperator;
                    bool haveLocalOperator_ = localOperator_ != null;

                    bool haveTrainReferenceImage = false;
                    // The training image is copied with its pixels, so later retraining does not
                    // change what the last run record shows.
                    if (haveLocalOperator_ && trainImageRecordEnabled)
                    {
                        // Only image-based training has a reference image to show; for other train
                        // modes nothing is cached.
                        if ((localOperator_.TrainMode == CogLinescanDistortionCorrectionTrainModeConstants.Image) 
                            && (mOperator.TrainImage != null))
                        {
                            mTrainImage_LastRun = mOperator.TrainImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
                            haveTrainReferenceImage = true;
                        }
                    }
                    // The training region is cached only together with a cached training image,
                    // since the record shows it as a child of that image.
                    if (trainRegionRecordEnabled && haveTrainReferenceImage && haveLocalOperator_)
                    {
                        if (mOperator.TrainRegion != null)
                            mTrainRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(mOperator.TrainRegion, mOperator.TrainImage, CogColorConstants.Green);
                    }
                    // useDiag records whether an input image was cached; region, span and
                    // positions are only cached when it is true.
                    bool useDiag = true;
                    ICogImage localInputImage = mInputImage;
                    // Deep copy wins when both input bits are set; with neither set, or no input
                    // image, nothing is cached.
                    if (localInputImage == null)
                        useDiag = false;
                    else if (inputImageRecordDiagEnabled)
                        mInputImage_LastRun = (ICogImage) localInputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
                    else if (inputImageByReferenceRecordDiagEnabled)
                        mInputImage_LastRun = (ICogImage) localInputImage;
                    else useDiag = false;

                    // The region is cloned for display against the input image, so later edits to
                    // mRegion do not change the cached one.
                    if (regionRecordDiagEnabled && useDiag)
                    {
                        ICogRegion localRegion = mRegion;
                        if (localRegion != null)
                            mRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(localRegion, mInputImage, CogColorConstants.DarkGreen);
                    }

                    // The span and positions are drawn against the cached input image, which is
                    // never null here because useDiag is true.
                    if (trainXSpanRecordEnabled && useDiag && haveLocalOperator_) 
					{
						mTrainXSpan_LastRun = CreateTrainXSpanGraphic(mInputImage_LastRun);
					}
					if(trainPositionsRecordEnabled && useDiag && haveLocalOperator_)
					{
						mTrainPositions_LastRun = CreateTrainPositionsGraphic(mInputImage_LastRun);
					}
                }

                /// <summary>
                /// Stores the new output by reference only when the OutputImage last run bit is set
                /// and a result was produced.
                /// </summary>
                private void CacheLastRunDataAfterExecute()
                {
                    // The live mask is read at this point, after Execute, so the bit in effect
                    // when the run ends decides whether the output is cached.
                    if (0 != (LastRunRecordEnable_ & (int)CogLinescanDistortionCorrectionLastRunRecordConstants.OutputImage))
                    {
                        ICogImage localOutputImage = mOutputImage;
                        if (localOutputImage != null)
                            mOutputImage_LastRun = localOutputImage;
                    }
                }
            #endregion End: code to handle ImageX Last Run

            #endregion Non-overridden Methods
        #endregion Public Member Functions
    }
}
