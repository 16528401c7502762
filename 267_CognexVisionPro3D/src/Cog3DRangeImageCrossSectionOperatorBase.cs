/*
 * Base class for the operators that measure a cross-section profile taken from a 3D range image.
 * It holds an operator's name, output type, results and graphics switches, plus its regions and a
 * fixed tolerance collection, and reports each change through OnChanged with one of the Sf bit
 * flags. Derived operators override Execute and CreateResultGraphics, and call ClearResults to
 * reset Status, ResultObject and both feature values. The owning
 * Cog3DRangeImageCrossSectionOperatorsParams, set through Parent with InternalID, supplies name
 * uniqueness checks, the list of earlier operators and the profile that sizes default regions.
 * Once Dispose runs, most members throw ObjectDisposedException.
 */
using System;
using System.Collections;
using System.Drawing.Text;
using System.Text;
using System.Runtime;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D.Resources;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// The base class for 3D range image cross-section operators.
    /// </summary>
    [Serializable]
    public class Cog3DRangeImageCrossSectionOperatorBase : CogSerializableChangedEventBase, IDisposable
    {
        #region private data members
        /// <summary>
        /// Not serialized, so a deserialized instance starts with the default false and is usable
        /// again.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed;
        private string mName;
        /// <summary>
        /// Identifier the parent uses to find this operator's position; the copy and outputType
        /// constructors set it to -1, which marks it as not yet assigned.
        /// </summary>
        private int mInternalID;
        /// <summary>
        /// Owning operator set; null while unattached, in which case Name skips the uniqueness
        /// check and default regions fall back to fixed sizes.
        /// </summary>
        private Cog3DRangeImageCrossSectionOperatorsParams mParent;
        private Cog3DRangeImageCrossSectionOutputTypeConstants mOutputType;
        /// <summary>
        /// Holds a CogPointMarker, CogLineSegment, CogCircle, Cog3DRangeImageCrossSectionAreaResult
        /// or any other object a derived operator stores; the copy constructor clones only those
        /// four types.
        /// </summary>
        private object mResultObject;
        private Cog3DRangeImageCrossSectionOperatorResultConstants mStatus;
        private bool mInputGraphicsEnabled;
        private bool mOutputGraphicsEnabled;
        private bool mCombineGraphicsEnabled;
        private int mSelectedRegionIndex;
        private CogSerializableCollectionBase<ICogRegion> mRegions;
        private CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> mTolerances;
        private object mFeatureInImage;
        private object mFeatureInImage3D;
       
        #endregion

        #region SfEnum		
        /// <summary>
        /// Private and equal to SfName, so it names the lowest bit of the flag set rather than a
        /// separate flag.
        /// </summary>
        private const long Sf0 = 0x1;
        /// <summary>
        /// Each public flag is a distinct single bit passed to OnChanged, so listeners can test
        /// changes with a bitwise AND.
        /// </summary>
        public const long SfName = 0x1;
        public const long SfStatus = 0x2;
        public const long SfResultObject = 0x4;
        public const long SfInputGraphicsEnabled = 0x8;
        public const long SfOutputGraphicsEnabled = 0x10;
        public const long SfCombineGraphicsEnabled = 0x20;
        public const long SfRegions = 0x0040;
        public const long SfSelectedRegionIndex = 0x0080;
        public const long SfToleranceCollection = 0x000100;
        public const long SfFeatureInImage = 0x000200;
        public const long SfFeatureInImage3D = 0x000400;
        /// <summary>
        /// The next free bit after the flags above, 0x800, giving derived classes a starting point
        /// that cannot collide with these flags.
        /// </summary>
        protected const long SfNextSf = 0x00000800;
        #endregion SfEnum


        #region constructor

        /// <summary>
        /// Constructor required for internal serialization
        /// </summary>
        protected Cog3DRangeImageCrossSectionOperatorBase(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
            // Handlers are hooked only when the collection is non-null after the base constructor
            // runs, so a deserialized operator rejects insert, remove and clear the same way a
            // constructed one does.
            if (mTolerances != null)
            {
                mTolerances.RemovingItem += new CogCollectionRemoveEventHandler(OnRemovingItem);
                mTolerances.InsertingItem += new CogCollectionInsertEventHandler(OnInsertingItem);
                mTolerances.Clearing += new EventHandler(OnToleranceClearing);
            }
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        protected Cog3DRangeImageCrossSectionOperatorBase(Cog3DRangeImageCrossSectionOperatorBase other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            // The copy is detached. Parent is null and InternalID is -1 until an owner assigns
            // them, so the copied name is not checked for uniqueness here.
            mInputGraphicsEnabled = other.mInputGraphicsEnabled;
            mOutputGraphicsEnabled = other.mOutputGraphicsEnabled;
            mCombineGraphicsEnabled = other.mCombineGraphicsEnabled;

            mName = other.mName;
            mOutputType = other.mOutputType;
            mParent = null;
            mInternalID = -1;
            mStatus = other.mStatus;
            mSelectedRegionIndex = other.mSelectedRegionIndex;

            // Known geometry and area result types get new instances through their copy
            // constructors, so changing the copy's result graphic does not move the source's; any
            // other type is shared by reference.
            if (other.mResultObject != null)
            {
                if (other.mResultObject.GetType() == typeof(CogPointMarker))
                {
                    mResultObject = new CogPointMarker((CogPointMarker)other.mResultObject);
                }
                else if (other.mResultObject.GetType() == typeof(CogLineSegment))
                {
                    mResultObject = new CogLineSegment((CogLineSegment)other.mResultObject);
                }
                else if (other.mResultObject.GetType() == typeof(CogCircle))
                {
                    mResultObject = new CogCircle((CogCircle)other.mResultObject);
                }
                else if (other.mResultObject.GetType() == typeof(Cog3DRangeImageCrossSectionAreaResult))
                {
                    mResultObject = new Cog3DRangeImageCrossSectionAreaResult((Cog3DRangeImageCrossSectionAreaResult)other.mResultObject);
                }
                else
                {
                    mResultObject = other.mResultObject;
                }
            }
            // Only the three 2D graphic types are copied; a feature of any other type leaves
            // mFeatureInImage null in the copy.
            if (other.mFeatureInImage != null)
            {
                if (other.mFeatureInImage.GetType() == typeof(CogPointMarker))
                {
                    mFeatureInImage = new CogPointMarker((CogPointMarker)other.mFeatureInImage);
                }
                else if (other.mFeatureInImage.GetType() == typeof(CogLineSegment))
                {
                    mFeatureInImage = new CogLineSegment((CogLineSegment)other.mFeatureInImage);
                }
                else if (other.mFeatureInImage.GetType() == typeof(CogCircle))
                {
                    mFeatureInImage = new CogCircle((CogCircle)other.mFeatureInImage);
                }
            }
            // Cog3DVect3 is assigned directly, while line segments and circles go through their
            // copy constructors; other types leave the field null.
            if (other.mFeatureInImage3D != null)
            {
                if (other.mFeatureInImage3D.GetType() == typeof(Cog3DVect3))
                {
                    mFeatureInImage3D = other.mFeatureInImage3D;
                }
                else if (other.mFeatureInImage3D.GetType() == typeof(Cog3DLineSeg))
                {
                    mFeatureInImage3D = new Cog3DLineSeg((Cog3DLineSeg)other.mFeatureInImage3D);
                }
                else if (other.mFeatureInImage3D.GetType() == typeof(Cog3DCircle))
                {
                    mFeatureInImage3D = new Cog3DCircle((Cog3DCircle)other.mFeatureInImage3D);
                }
            }

            if (other.mTolerances != null)
            {
                // Each tolerance is copied into a new collection, so editing a copied tolerance
                // does not affect the source operator.
                mTolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
                for (int i = 0; i < other.ToleranceCollection.Count; i++)
                {
                    mTolerances.Add(new Cog3DRangeImageCrossSectionTolerance(other.ToleranceCollection[i]));
                }
                // Handlers are attached only after the loop. OnInsertingItem throws, so an insert
                // event raised during these Adds would otherwise abort the copy.
                mTolerances.RemovingItem += new CogCollectionRemoveEventHandler(OnRemovingItem);
                mTolerances.InsertingItem += new CogCollectionInsertEventHandler(OnInsertingItem);
                mTolerances.Clearing += new EventHandler(OnToleranceClearing);
            }
        }

        /// <summary>
        /// Constructor for derived operators: the output type is fixed here and is readable later
        /// only through OutputType, which has no setter.
        /// </summary>
        protected Cog3DRangeImageCrossSectionOperatorBase(Cog3DRangeImageCrossSectionOutputTypeConstants outputType)
        {
            mIsDisposed = false;
            // Placeholder name stored without the whitespace or uniqueness checks that the Name
            // setter applies.
            mName = "BaseName";
            mInternalID = -1;
            mInputGraphicsEnabled = true;
            mOutputGraphicsEnabled = true;
            mCombineGraphicsEnabled = true;
            // Regions and tolerances start null, so a derived constructor must call
            // InitializeRegions and InitializeToleranceCollection before AddDefaultRegion or the
            // name indexer are used.
            mSelectedRegionIndex = 0;
            mRegions = null;
            mTolerances = null;
            mOutputType = outputType;
            mParent = null;
            mResultObject = null;
            mFeatureInImage = null;
            mFeatureInImage3D = null;
            mStatus = Cog3DRangeImageCrossSectionOperatorResultConstants.NotRun;            
        }
        #endregion constructor

        #region properties
        /// <summary>
        /// Access to tolerance collection
        /// </summary>    
        [CogFilterThreshold(CogFilterThresholdConstants.CommandLineText)]
        public CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> ToleranceCollection
        {
            get
            {
                return mTolerances;
            }

            // A null value is ignored, so the stored collection and change notification stay as
            // they were. The new collection does not get the insert, remove and clear handlers.
            protected set
            {
                if (value != null)
                {
                    mTolerances = value;
                    OnChanged(SfToleranceCollection);
                }
            }
        }

        /// <summary>
        /// Access to tolerances by name 
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.CommandLineText)]
        [System.Runtime.CompilerServices.IndexerName("Tolerances")]
        public Cog3DRangeImageCrossSectionTolerance this[string name]
        {
            // Linear search returning the first tolerance whose Name equals the argument with
            // case-sensitive ordinal string equality; returns null when none matches.
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Tolerances");
                }
                for (int i = 0; i < mTolerances.Count; i++)
                {
                    if (mTolerances[i].Name == name)
                    {
                        return mTolerances[i];
                    }
                }
                return null;
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.CommandLineText)]
        public CogSerializableCollectionBase<ICogRegion> Regions
        {
            get
            {
                return mRegions;
            }
            // Unlike the tolerance setter, null is stored and OnChanged always fires, even when
            // the same collection is assigned again.
            protected set
            {
                mRegions = value;
                OnChanged(SfRegions);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.CommandLineText)]
        public int SelectedRegionIndex
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SelectedRegionIndex");
                }
                return mSelectedRegionIndex;
            }
            // Any integer is stored, and the change event fires even when the value is unchanged.
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SelectedRegionIndex");
                }
                mSelectedRegionIndex = value;
                OnChanged(SfSelectedRegionIndex);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.CommandLineText)]
        public bool InputGraphicsEnabled
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InputGraphicsEnabled");
                }
                return mInputGraphicsEnabled;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InputGraphicsEnabled");
                }
                // Notifies only on a real change, so assigning the current value raises no
                // SfInputGraphicsEnabled event; the other two graphics switches follow the same
                // pattern.
                if (value != mInputGraphicsEnabled)
                {
                    mInputGraphicsEnabled = value;
                    OnChanged(SfInputGraphicsEnabled);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.CommandLineText)]
        public bool OutputGraphicsEnabled
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("OutputGraphicsEnabled");
                }
                return mOutputGraphicsEnabled;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("OutputGraphicsEnabled");
                }
                if (value != mOutputGraphicsEnabled)
                {
                    mOutputGraphicsEnabled = value;
                    OnChanged(SfOutputGraphicsEnabled);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.CommandLineText)]
        public bool CombineGraphicsEnabled
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CombineGraphicsEnabled");
                }
                return mCombineGraphicsEnabled;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CombineGraphicsEnabled");
                }
                if (value != mCombineGraphicsEnabled)
                {
                    mCombineGraphicsEnabled = value;
                    OnChanged(SfCombineGraphicsEnabled);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.CommandLine)]
        public Cog3DRangeImageCrossSectionOperatorResultConstants Status
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Status");
                }
                return mStatus;
            }
            // Only code in the same assembly can set the status, for example through ClearResults,
            // which resets it to NotRun.
            internal set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Status");
                }
                if (value != mStatus)
                {
                    mStatus = value;
                    OnChanged(SfStatus);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.CommandLine)]
        public string Name
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Name");
                }
                return mName;
            }
            // Checks run in this order: disposed, blank, unchanged, unique. An unchanged name
            // returns before the parent lookup, so an operator is never rejected for clashing with
            // its own name.
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Name");
                }
                // Null, empty and whitespace-only names all throw, with a localized message.
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkNameIsNullOrWhiteSpace));
                }
                if (mName != value)
                {                    
                    if (mParent != null)
                    {
                        // The parent decides uniqueness among its operators; a detached operator
                        // accepts any non-blank name.
                        if (!mParent.IsNameUnique(value))
                        {
                            throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkNameIsNotUnique));
                        }
                    }
                    mName = value;
                    OnChanged(SfName);
                }
            }
        }

        public Cog3DRangeImageCrossSectionOutputTypeConstants OutputType
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("OutputType");
                }
                return mOutputType;
            }
        }

        /// <summary>
        /// The base only performs the disposed check; derived operators that call base.Execute get
        /// that check before doing their own work on the profile.
        /// </summary>
        public virtual void Execute(Cog3DRangeImageCrossSectionProfile profile)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Execute");
            }
        }

        /// <summary>
        /// Returns the names of operators placed before this one in the parent whose OutputType
        /// shares at least one flag bit with type, or null rather than an empty list when none
        /// match.
        /// </summary>
        public ArrayList GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants type)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetNamesOfOperatorsByType");
            }
            int i;
            ArrayList names = new ArrayList();
            // Only indices below this operator's own position are scanned. If OperatorIndex
            // returns 3, operators 0, 1 and 2 are checked and this one and later ones are skipped.
            int r = mParent.OperatorIndex(mInternalID);
            for (i = 0; i < r; i++)
            {
                // Bitwise test: a requested type that combines several output flags matches an
                // operator that has any one of them.
                if ((mParent[i].OutputType & type) != 0)
                {
                    names.Add(mParent[i].Name);
                }
            }
            if (names.Count > 0)
            {
                return names;
            }
            return null;
        }

        public object ResultObject
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("ResultObject");
                }
                return mResultObject;
            }
            internal set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("ResultObject");
                }
                // Compares by reference, so assigning a different but equal object still replaces
                // the value and raises SfResultObject; the two feature setters below behave the
                // same way.
                if (!ReferenceEquals(value, mResultObject))
                {
                    mResultObject = value;
                    OnChanged(SfResultObject);
                }
            }
        }

        public object FeatureInImage
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("FeatureInImage");
                }
                return mFeatureInImage;
            }
            internal set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("FeatureInImage");
                }
                if (!ReferenceEquals(value, mFeatureInImage))
                {
                    mFeatureInImage = value;
                    OnChanged(SfFeatureInImage);
                }
            }
        }

        public object FeatureInImage3D
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("FeatureInImage3D");
                }
                return mFeatureInImage3D;
            }
            internal set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("FeatureInImage3D");
                }
                if (!ReferenceEquals(value, mFeatureInImage3D))
                {
                    mFeatureInImage3D = value;
                    OnChanged(SfFeatureInImage3D);
                }
            }
        }
        #endregion properties

        #region internal methods
        /// <summary>
        /// Each reset goes through a property setter, so change events fire only for the values
        /// that were not already NotRun or null.
        /// </summary>
        public virtual void ClearResults()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("ClearResults");
            }
            Status = Cog3DRangeImageCrossSectionOperatorResultConstants.NotRun;
            ResultObject = null;
            FeatureInImage = null;
            FeatureInImage3D = null;            
        }
        
        /// <summary>
        /// The base adds no graphics; overrides fill graphicCollection, and lastRun is passed
        /// through for them to use.
        /// </summary>
        public virtual void CreateResultGraphics(CogGraphicCollection graphicCollection, bool lastRun)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("CreateResultGraphics");
            }
        }

        /// <summary>
        /// There is no explicit disposed check, but reading Parent throws ObjectDisposedException
        /// after disposal. The property returns null when there is no parent or no profile.
        /// </summary>
        public CogImage8Grey ImageUsedForProfileDisplay
        {
            get
            {
                if ((Parent != null) && (Parent.InternalProfile != null))
                {
                    return Parent.InternalProfile.ImageUsedForProfileDisplay(); 
                }
                return null;
            }
        }

        /// <summary>
        /// Requires mRegions to exist, normally through InitializeRegions; the added rectangle is
        /// sized from the current profile by GetDefaultRegion.
        /// </summary>
        public void AddDefaultRegion()
        {
            mRegions.Add(GetDefaultRegion());
        }

        /// <summary>
        /// Out-of-range indices and regions that are not CogRectangleAffine are silently ignored.
        /// </summary>
        public void SetRegionToDefaultLocation(int idx)
        {
            if ((mRegions != null) && (idx > -1) && (mRegions.Count > idx))
            {
                CogRectangleAffine rectAffine = mRegions[idx] as CogRectangleAffine;
                if (rectAffine != null)
                {
                    // The existing rectangle is changed in place instead of being replaced, so any
                    // reference to it held elsewhere stays valid and sees the new geometry.
                    CogRectangleAffine defaultRegionRectAffine = GetDefaultRegion();
                    rectAffine.SelectedSpaceName = defaultRegionRectAffine.SelectedSpaceName;
                    rectAffine.SetOriginLengthsRotationSkew(defaultRegionRectAffine.CornerOriginX, defaultRegionRectAffine.CornerOriginY, 
                                                            defaultRegionRectAffine.SideXLength, defaultRegionRectAffine.SideYLength, 
                                                            defaultRegionRectAffine.Rotation, defaultRegionRectAffine.Skew);
                }
            }
        }

        /// <summary>
        /// Builds an interactive rectangle about ten units on a side. It is scaled by the sensor
        /// transform and centered on the profile's bounding box when a profile is available, and
        /// otherwise placed at (1,1) with side lengths of 10.
        /// </summary>
        private CogRectangleAffine GetDefaultRegion()
        {
            double regionSideInImageMilimeters = 10;
            CogRectangle boundingBox = null; 
            double xLengthMM = 10.0; 
            double yLengthMM = 10.0;
            CogRectangleAffine defaultRegion = new CogRectangleAffine();
            defaultRegion.Interactive = true;
            defaultRegion.SelectedSpaceName = ".";
            // XOR removes the Rotation and Skew bits from All, so users can move and resize the
            // rectangle but not rotate or skew it.
            defaultRegion.GraphicDOFEnable = CogRectangleAffineDOFConstants.All ^ CogRectangleAffineDOFConstants.Rotation ^ CogRectangleAffineDOFConstants.Skew;
            if ((Parent != null) && (Parent.InternalProfile != null))
            {
                boundingBox = Parent.InternalProfile.GetBoundingBoxInProfileDefaultSpace();
                ICog3DTransform sensorTo3DTransform = null;
                try
                {
                    // A missing or unreachable space in the 3D tree raises CogException; it is
                    // caught so the region falls back to the 10 by 10 default size.
                    sensorTo3DTransform = Parent.InternalProfile.CoordinateSpaceTree3D.GetTransform(Parent.InternalProfile.SelectedSpaceName3D, "Sensor3D");
                }
                catch (CogException)
                {
                    sensorTo3DTransform = null;
                }
                if (sensorTo3DTransform != null)
                {
                    // Only a linear transform provides scale factors; any other transform type
                    // leaves both lengths at 10.
                    Cog3DTransformLinear sensorTo3DLinearTransform = sensorTo3DTransform as Cog3DTransformLinear;
                    if (sensorTo3DLinearTransform != null)
                    {
                        // X length uses the matrix ScaleX and Y length uses ScaleZ; with ScaleX
                        // 0.05 the side becomes 0.05 × 10 = 0.5.
                        xLengthMM = sensorTo3DLinearTransform.GetMatrix().ScaleX*regionSideInImageMilimeters; // mm for 10 pixels
                        yLengthMM = sensorTo3DLinearTransform.GetMatrix().ScaleZ*regionSideInImageMilimeters; // mm for 10 pixels                        
                    }
                }                
            }
            if (boundingBox != null)
            {
                // boundingBox is non-null only when the Parent branch above assigned it, so Parent
                // and InternalProfile are present here.
                ICogTransform2D localToDefault = Parent.InternalProfile.ProfileSpaceTree.GetTransform(Parent.InternalProfile.ProfileSelectedSpaceName, Parent.InternalProfile.GetProfileDefaultSpace());
                // Example: a box with X 0 and Width 20 and with Y 5 and Height 4 gives x = 10 and
                // y = 5 − 2 = 3; that point is mapped into the default space.
                double x = boundingBox.X + boundingBox.Width * 0.5;
                double y = boundingBox.Y - boundingBox.Height * 0.5;
                double defX;
                double defY;
                localToDefault.MapPoint(x, y, out defX, out defY);
                // The origin is moved back by half of each side, so the rectangle is centered on
                // the mapped point. A mapped point of (10, 3) with sides of 0.5 gives an origin of
                // (9.75, 2.75).
                defaultRegion.SetOriginLengthsRotationSkew(defX - xLengthMM * 0.5, defY - yLengthMM * 0.5, xLengthMM, yLengthMM, 0, 0);
            }
            else
            {
                defaultRegion.SetOriginLengthsRotationSkew(1, 1, xLengthMM, yLengthMM, 0, 0);
            }
            return defaultRegion;
        }

        /// <summary>
        /// Sets the name without validation or change notification.
        /// </summary>
        /// <param name="name">The operator's name.</param>
        protected void InitializeName(string name)
        {
            mName = name;
        }

        /// <summary>
        /// tolCollection must be non-null and already filled, because after the handlers are
        /// attached any insert, remove or clear raised through its events throws.
        /// </summary>
        protected void InitializeToleranceCollection(CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolCollection)
        {
            mTolerances = tolCollection;
            mTolerances.RemovingItem += new CogCollectionRemoveEventHandler(OnRemovingItem);
            mTolerances.InsertingItem += new CogCollectionInsertEventHandler(OnInsertingItem);
            mTolerances.Clearing += new EventHandler(OnToleranceClearing);
        }

        /// <summary>
        /// Replaces any existing regions with one fixed 10 by 10 rectangle at (1,1), the same as
        /// GetDefaultRegion's fallback without a profile.
        /// </summary>
        protected void InitializeRegions()
        {
            mRegions = new CogSerializableCollectionBase<ICogRegion>();
            CogRectangleAffine defaultRegion = new CogRectangleAffine();
            defaultRegion.SetOriginLengthsRotationSkew(1, 1, 10, 10, 0, 0);
            defaultRegion.Interactive = true;
            defaultRegion.SelectedSpaceName = ".";
            defaultRegion.GraphicDOFEnable = CogRectangleAffineDOFConstants.All ^ CogRectangleAffineDOFConstants.Rotation ^ CogRectangleAffineDOFConstants.Skew;
            mRegions.Add(defaultRegion);
        }
        #endregion


        #region internal collection functions
        /// <summary>
        /// Together with the two handlers below, this fixes the tolerance set once attached: each
        /// throws ArgumentException, so removal, insertion and clearing raised through the
        /// collection's events all fail.
        /// </summary>
        internal void OnRemovingItem(object sender, CogCollectionRemoveEventArgs e)
        {
            throw new ArgumentException("Cannot delete Tolerances");
        }

        internal void OnInsertingItem(object sender, CogCollectionInsertEventArgs e)
        {
            throw new ArgumentException("Cannot add tolerances");
        }

        internal void OnToleranceClearing(object sender, EventArgs e)
        {
            throw new ArgumentException("Cannot clear Tolerance collection");
        }
        #endregion      

        #region internal properties
        /// <summary>
        /// Assigned by the owning parent; GetNamesOfOperatorsByType passes it to the parent's
        /// OperatorIndex to find this operator's position.
        /// </summary>
        internal int InternalID
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InternalID");
                }
                return mInternalID;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InternalID");
                }
                mInternalID = value;
            }
        }

        internal Cog3DRangeImageCrossSectionOperatorsParams Parent
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Parent");
                }
                return mParent;
            }
            // Stored without checks; the parent is expected to keep this in step with its own
            // collection and with InternalID.
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Parent");
                }
                mParent = value;
            }
        }
        #endregion internal properties


        #region IDisposable Members
        /// <summary>
        /// Implements the Dispose pattern
        /// </summary>
        /// <param name="disposing">Whether this object is being disposed via a call to Dispose
        /// or garbage collected.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only an explicit Dispose releases anything; with disposing false nothing happens.
            if (disposing)
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Call this when you are finished using the operator.
        /// </summary>
        /// <remarks>This class implements the IDisposable interface. Whenever this class
        /// holds the only reference to an IDisposable object, you are recommended to call
        /// Dispose on that object when you're done with it, rather than waiting for the garbage
        /// collector to notice that the object is inaccessible. This will result in improved
        /// memory use.</remarks>
        public void Dispose()
        {
            // SuppressFinalize tells the runtime that no finalization is needed after explicit
            // disposal.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Members

        #region disposal
        /// <summary>
        /// Implements the instance part of the IDispose pattern
        /// (Releases held objects and detaches the tolerance collection handlers)
        /// </summary>
        private void ReleaseResources()
        {
            // The guard makes disposal idempotent, so a second Dispose does nothing.
            if (!mIsDisposed)
            {
                if (mTolerances != null)
                {
                    // Removing with new delegate instances works because delegates compare equal
                    // when target and method match. Without this the collection would keep a
                    // reference to this operator and its throwing handlers.
                    mTolerances.RemovingItem -= new CogCollectionRemoveEventHandler(OnRemovingItem);
                    mTolerances.InsertingItem -= new CogCollectionInsertEventHandler(OnInsertingItem);
                    mTolerances.Clearing -= new EventHandler(OnToleranceClearing);
                }
                mResultObject = null;
                mRegions = null;
                mTolerances = null;
                mFeatureInImage = null;
                mFeatureInImage3D = null;
                mParent = null;                
                // Set last; from here on, every member that checks mIsDisposed throws
                // ObjectDisposedException.
                mIsDisposed = true;
            }
        }
        #endregion
    }
} // end namespace Cognex.VisionPro3D
