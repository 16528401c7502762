/*
 * Wraps a cross-section operator that reports a fitted line segment. The base class supplies the
 * results (ResultObject, FeatureInImage, FeatureInImage3D) and the tolerance collection, and this
 * class exposes them as typed line segments, keeps an RMS error value and a cached display
 * graphic, and guards its Regions collection. Each constructor builds or copies state and then
 * attaches two handlers that keep at least one region in the collection, and Dispose detaches them
 * again. CreateResultGraphics builds a colored, labeled segment mapped into the profile's default
 * space once and reuses it until ClearResults or disposal drops the cache. ClearResults raises one
 * change event whose flag bits name only the results that were actually present.
 */
namespace Cognex.VisionPro3D {
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Runtime.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro3D.Resources;
    
    /// <summary>
    ///  This tool extracts the angle, RMS error, and the 2D and 3D an image feature (if applicable) for a line segment in 
    /// a cross-section or profile.
    /// </summary>
    [Serializable()]
    [global::System.ComponentModel.EditorAttribute("Cognex.VisionPro3D.Cog3DRangeImageCrossSectionExtractLineSegmentEditV2, Cognex.VisionPro3D.Controls " +
        ", Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neut" +
        "ral, PublicKeyToken=b77a5c561934e089")]
    public class Cog3DRangeImageCrossSectionExtractLineSegment : Cog3DRangeImageCrossSectionOperatorBase {
        
        /// <summary>
        /// Base bit for this class's state flags; each later flag shifts the previous one left by
        /// one, giving 2048, 4096, 8192 and 16384 for the four results and 32768 for SfNextSf, so
        /// they are distinct single bits that can be ORed together in change notifications.
        /// </summary>
        private const long Sf0 = 2048L;
        
        /// <summary>
        ///  The RMS Error property is ready to use. 
        /// </summary>
        public const long SfRMSError = Sf0;
        
        /// <summary>
        ///  Then Line segment visitor property is ready to use. 
        /// </summary>
        public const long SfLineSegment = Sf0<<1;
        
        /// <summary>
        ///  The Line Segment in Image property is ready to use. 
        /// </summary>
        public const long SfLineSegmentInImage = SfLineSegment<<1;
        
        /// <summary>
        ///  The Line Segment in Image3D property is ready to use. 
        /// </summary>
        public const long SfLineSegmentInImage3D = SfLineSegmentInImage<<1;
        
        /// <summary>
        ///  Indicates the value of the last SF in this class and is to be used when 
        /// deriving classes define new SFs.
        /// </summary>
        protected const long SfNextSf = SfLineSegmentInImage3D<<1;
         
        /// <summary>
        /// Set once by ReleaseResources; every public getter checks it and throws
        /// ObjectDisposedException afterwards. Because it is NonSerialized, a deserialized instance
        /// starts as not disposed.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed = false;
        
        /// <summary>
        /// Zero stands for no recorded error; ClearResults resets it to zero and treats any nonzero
        /// value as a change worth flagging.
        /// </summary>
        private double mRMSError = 0;
        
        /// <summary>
        /// Display graphic built by CreateResultGraphics and returned unchanged on later calls;
        /// ClearResults and ReleaseResources set it back to null so the next call rebuilds it from
        /// the current result.
        /// </summary>
        private CogLineSegment mCashedLineSegment;
        
        /// <summary>
        ///  Constructor used to deserialize a class derived from this class.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        protected Cog3DRangeImageCrossSectionExtractLineSegment(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
            // Tracks whether the constructor body finished; if any step throws, the finally block
            // disposes the base part before the exception propagates. Only base.Dispose runs
            // there, so ReleaseResources is not called for a half-built object.
            bool thisConstructed = false;
            try {
                // Attaching the same two handlers as the other constructors gives a deserialized
                // instance the same region guards.
                this.Regions.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
                this.Regions.Clearing += new EventHandler(this.OnRegionsClearing);
                thisConstructed = true;
            }
            finally {
                if ((thisConstructed == false)) {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        ///  Copy Constructor for copying deeply.
        /// </summary>
        public Cog3DRangeImageCrossSectionExtractLineSegment(Cog3DRangeImageCrossSectionExtractLineSegment other) : 
                base(((Cog3DRangeImageCrossSectionOperatorBase)(other))) {
            // Same completion pattern as the other constructors: a throw, including the null check
            // below, disposes the base part before propagating.
            bool thisConstructed = false;
            try {
                if ((other == null)) {
                    throw new ArgumentNullException("other");
                }
                // A fresh collection replaces the one in place, and each source region is passed
                // to the CogRectangleAffine copy constructor, so the two tools hold separate
                // region objects.
                this.Regions = new CogSerializableCollectionBase<ICogRegion>();
                int index = 0;
                // The count check keeps the do-while from reading index 0 of an empty source
                // collection.
                if ((0 < other.Regions.Count)) {
                    do {
                        this.Regions.Add(new CogRectangleAffine((other.Regions[index] as CogRectangleAffine)));
                        index = (index + 1);
                    }
                    while ((index < other.Regions.Count));
                }
                this.mRMSError = other.mRMSError;
                CogLineSegment cashedLineSegment;
                // The cached graphic is copied rather than shared, so later changes to one tool's
                // graphic do not show in the other; a null cache stays null.
                cashedLineSegment = other.mCashedLineSegment;
                if ((cashedLineSegment != null)) {
                    this.mCashedLineSegment = new CogLineSegment(cashedLineSegment);
                }
                // The handlers go on the new collection created above, after it has been filled,
                // so the Add calls run before the guards are attached.
                this.Regions.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
                this.Regions.Clearing += new EventHandler(this.OnRegionsClearing);
                thisConstructed = true;
            }
            finally {
                if ((thisConstructed == false)) {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        ///  Instantiate a new running extract line segment tool.
        /// </summary>
        /// <returns>
        /// The new cross-section extract line segment tool instance.
        /// </returns>
        public Cog3DRangeImageCrossSectionExtractLineSegment() : 
                base(Cog3DRangeImageCrossSectionOutputTypeConstants.LineSegment) {
            this.mCashedLineSegment = null;
            bool thisConstructed = false;
            try {
                this.InitializeName("ExtractLineSegment");
                // These tolerance names are the keys the tolerance properties pass to this[...],
                // so renaming one here breaks the matching getter.
                CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
                tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Angle"));
                tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("RMS"));
                tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("StartX"));
                tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("StartY"));
                tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("EndX"));
                tolerances.Add(new Cog3DRangeImageCrossSectionTolerance("EndY"));
                this.InitializeToleranceCollection(tolerances);
                // The handlers are attached after InitializeRegions so they bind to the collection
                // in place once initialization is done.
                this.InitializeRegions();
                this.Regions.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
                this.Regions.Clearing += new EventHandler(this.OnRegionsClearing);
                thisConstructed = true;
            }
            finally {
                if ((thisConstructed == false)) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// The flag guard makes this run at most once: it detaches the region guards, drops the
        /// cached graphic and marks the object disposed, and repeated Dispose calls skip it.
        /// </summary>
        private void ReleaseResources()  {
            if ((this.mIsDisposed == false)) {
                this.Regions.RemovingItem -= new CogCollectionRemoveEventHandler(this.OnRemovingItem);
                this.Regions.Clearing -= new EventHandler(this.OnRegionsClearing);
                this.mCashedLineSegment = null;
                this.mIsDisposed = true;
            }
        }
        
        /// <summary>
        ///  Line segment visitor for retrieving the results of this tool.  
        /// </summary>
        public CogLineSegment LineSegment {
            // Returns the base ResultObject viewed as a CogLineSegment; the value is null when
            // there is no result or when the result is of another type, since as does not throw.
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("LineSegment");
                }
                if ((this.ResultObject == null)) {
                    return null;
                }
                return (this.ResultObject as CogLineSegment);
            }
        }
        
        /// <summary>
        ///  Line segment visitor in Image for retrieving the results of this tool. 
        /// </summary>
        public CogLineSegment LineSegmentInImage {
            // Same pattern as LineSegment, applied to the base FeatureInImage.
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("LineSegmentInImage");
                }
                if ((this.FeatureInImage == null)) {
                    return null;
                }
                return (this.FeatureInImage as CogLineSegment);
            }
        }
        
        /// <summary>
        ///  Line segment in Image3D visitor for retrieving the results of this tool.
        /// </summary>
        public Cog3DLineSeg LineSegmentInImage3D {
            // Same pattern, applied to FeatureInImage3D and the 3D segment type Cog3DLineSeg.
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("LineSegmentInImage3D");
                }
                if ((this.FeatureInImage3D == null)) {
                    return null;
                }
                return (this.FeatureInImage3D as Cog3DLineSeg);
            }
        }
        
        /// <summary>
        ///  RMS Error visitor for retrieving the results of this tool. 
        /// </summary>
        public double RMSError {
            // Returns the stored value whether or not a result exists; after ClearResults it is
            // zero.
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("RMSError");
                }
                return this.mRMSError;
            }
        }
        
        /// <summary>
        ///  Angle tolerance .
        /// </summary>
        public Cog3DRangeImageCrossSectionTolerance AngleTolerance {
            // Looks up the tolerance registered as Angle by the default constructor; the other
            // tolerance getters below follow the same pattern with their own names.
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("AngleTolerance");
                }
                return this["Angle"];
            }
        }
        
        /// <summary>
        ///  RMS Error tolerance.
        /// </summary>
        public Cog3DRangeImageCrossSectionTolerance RMSTolerance {
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("RMSTolerance");
                }
                return this["RMS"];
            }
        }
        
        /// <summary>
        ///  StartX tolerance.
        /// </summary>
        public Cog3DRangeImageCrossSectionTolerance StartXTolerance {
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("StartXTolerance");
                }
                return this["StartX"];
            }
        }
        
        /// <summary>
        ///  StartY tolerance.
        /// </summary>
        public Cog3DRangeImageCrossSectionTolerance StartYTolerance {
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("StartYTolerance");
                }
                return this["StartY"];
            }
        }
        
        /// <summary>
        ///  EndX tolerance.
        /// </summary>
        public Cog3DRangeImageCrossSectionTolerance EndXTolerance {
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("EndXTolerance");
                }
                return this["EndX"];
            }
        }
        
        /// <summary>
        ///  EndY tolerance.
        /// </summary>
        public Cog3DRangeImageCrossSectionTolerance EndYTolerance {
            get {
                if ((this.mIsDisposed == true)) {
                    throw new ObjectDisposedException("EndYTolerance");
                }
                return this["EndY"];
            }
        }
        
        /// <summary>
        ///  Creates graphics related to this tool.
        /// </summary>
        /// <param name="graphicCollection">
        /// The graphic collection to be modified.
        /// </param>
        /// <param name="lastRun">
        /// A value of if this is applying graphics for LastRun.
        /// </param>
        public override void CreateResultGraphics(CogGraphicCollection graphicCollection, bool lastRun) {
            CogLineSegment cogLineSegment;
            CogLineSegment inImageLineSeg;
            // Input regions are drawn only for the current-run view, never for LastRun.
            if ((this.InputGraphicsEnabled && (lastRun == false))) {
                int index = 0;
                if ((0 < this.Regions.Count)) {
                    do {
                        graphicCollection.Add((this.Regions[index] as CogRectangleAffine));
                        index = (index + 1);
                    }
                    while ((index < this.Regions.Count));
                }
            }
            if ((this.OutputGraphicsEnabled == true)) {
                string defaultSpaceName;
                CogLineSegment shownSeg;
                CogTransform2DLinear transformer;
                // A cached graphic ends the method early, so its position, tip text and color
                // reflect the result and Status at the time it was built until ClearResults clears
                // the cache.
                cogLineSegment = this.mCashedLineSegment;
                if ((cogLineSegment != null)) {
                    graphicCollection.Add(cogLineSegment);
                    return ;
                }
                // A new graphic is built only when a result exists and the parent supplies a
                // profile with a space tree; otherwise no output graphic is added.
                if (((((this.ResultObject != null) && (this.Parent != null)) 
                            && (this.Parent.InternalProfile != null)) 
                            && (this.Parent.InternalProfile.ProfileSpaceTree != null))) {
                    cogLineSegment = new CogLineSegment((this.ResultObject as CogLineSegment));
                    if ((cogLineSegment != null)) {
                        defaultSpaceName = this.Parent.InternalProfile.GetProfileDefaultSpace();
                        // The space tree's transform between the profile's default space and the
                        // segment's selected space is passed through the support helper to obtain
                        // the CogTransform2DLinear that MapLinear takes.
                        transformer = Cog3DRangeImageCrossSectionSupport.dse(this.Parent.InternalProfile.ProfileSpaceTree.GetTransform(defaultSpaceName, cogLineSegment.SelectedSpaceName));
                        inImageLineSeg = new CogLineSegment((this.ResultObject as CogLineSegment));
                        // MapLinear with GeometryOnly yields a mapped copy, so the display
                        // settings below are applied to that copy, while cogLineSegment keeps the
                        // unmapped coordinates used in the tip text.
                        inImageLineSeg = inImageLineSeg.MapLinear(transformer, CogCopyShapeConstants.GeometryOnly);
                        inImageLineSeg.SelectedSpaceName = ("@\\" + defaultSpaceName);
                        inImageLineSeg.Interactive = true;
                        inImageLineSeg.EndPointAdornment = CogLineSegmentAdornmentConstants.Arrow;
                        inImageLineSeg.GraphicDOFEnable = CogLineSegmentDOFConstants.None;
                        inImageLineSeg.LineWidthInScreenPixels = 3;
                        // Each value is rounded to two decimals and the angle is converted from
                        // radians; for example a Rotation of 0.5236 shows as 30 deg.
                        inImageLineSeg.TipText = ((((((((((((this.Name + " Start = (") 
                                    + System.Convert.ToString(Math.Round(cogLineSegment.StartX, 2))) 
                                    + ",") 
                                    + System.Convert.ToString(Math.Round(cogLineSegment.StartY, 2))) 
                                    + "), End = (") 
                                    + System.Convert.ToString(Math.Round(cogLineSegment.EndX, 2))) 
                                    + ",") 
                                    + System.Convert.ToString(Math.Round(cogLineSegment.EndY, 2))) 
                                    + "), RMSError = ") 
                                    + System.Convert.ToString(Math.Round(this.mRMSError, 2))) 
                                    + ", Angle = ") 
                                    + System.Convert.ToString((Math.Round(((cogLineSegment.Rotation * 180) / 3.141592653589793), 2) + " deg")));
                        // Only FailedTolerance gives red; every other status gives green.
                        if ((this.Status == Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance)) {
                            inImageLineSeg.Color = CogColorConstants.Red;
                        }
                        else {
                            inImageLineSeg.Color = CogColorConstants.Green;
                        }
                        // Storing the finished graphic here is what lets later calls take the
                        // early return above.
                        this.mCashedLineSegment = inImageLineSeg;
                        graphicCollection.Add(inImageLineSeg);
                    }
                }
            }
        }
        
        /// <summary>
        ///  Clears the results of this object.
        /// </summary>
        public override void ClearResults() {
            // Flags are collected before base.ClearResults runs, so they describe what existed
            // before clearing; for example a present ResultObject and an RMS error of 0.3 give
            // 4096 | 2048 = 6144.
            long modifiedFlags = 0;
            if ((this.ResultObject != null)) {
                modifiedFlags = (modifiedFlags | SfLineSegment);
            }
            if ((this.FeatureInImage != null)) {
                modifiedFlags = (modifiedFlags | SfLineSegmentInImage);
            }
            if ((this.FeatureInImage3D != null)) {
                modifiedFlags = (modifiedFlags | SfLineSegmentInImage3D);
            }
            base.ClearResults();
            // mRMSError is a private field of this class, so it is checked and reset here rather
            // than by the base call.
            if ((this.mRMSError != 0)) {
                modifiedFlags = (modifiedFlags | SfRMSError);
            }
            this.mRMSError = 0;
            this.mCashedLineSegment = null;
            // No event is raised when nothing was set, so clearing an already empty tool is
            // silent.
            if ((modifiedFlags != 0)) {
                base.OnChanged(modifiedFlags);
            }
        }
        
        /// <summary>
        /// Throwing from the Clearing event refuses every Clear call on Regions, whatever the
        /// collection holds.
        /// </summary>
        private void OnRegionsClearing(object sender, EventArgs e) {
            throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkCannotDeleteLastRegion));
        }
        
        private void OnRemovingItem(object sender, CogCollectionRemoveEventArgs e) {
            // Count is read before the item leaves, so removal is refused only when one region
            // remains; with two or more regions it proceeds, which keeps at least one region in
            // place.
            if ((this.Regions.Count == 1)) {
                throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkCannotDeleteLastRegion));
            }
        }
        
        /// <summary>
        /// On the disposing path the finally block makes base.Dispose(true) run even if
        /// ReleaseResources throws; the finalizer path calls only base.Dispose(false) and leaves
        /// this class's handlers and cache alone.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    this.ReleaseResources();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
