/*
 * Holds the settings for a grid-based calibration: grid spacing, unit, type, distortion model,
 * error results, notes and pose-movement options, plus a list of per-pose settings. Each pose
 * carries a position, an angle, a feature-finding region and the found features. Settings are
 * saved into a SolmetorCellTag dictionary through the ISolmetorTagData Write methods. FromTag
 * rebuilds them lazily with the private SolmetorTagReader constructors the first time they are
 * asked for, and caches the result back in the tag. SolmetorFeatureLocation ties a chosen image
 * point (origin, +X or +Y) to the nearest row of a pose's feature array.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Collections;
    using Cognex.InSight;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;

    /// <summary>
    /// Top-level calibration settings object: every persisted field is written by Write, read back
    /// by the tag-reader constructor, copied by the copy constructor and compared by Equivalent, so
    /// a new field must be added to all four to round-trip and compare.
    /// </summary>
    public class SolmetorCalibrateGridSettings : ISolmetorTagData
    {
        /// <summary>
        /// Used both as the initial field value and as the public default; it satisfies the
        /// GridSpacing setter's rule that spacing be greater than zero.
        /// </summary>
        internal const double DefaultGridSpacing = 10;
        internal const SolmetorCalibrateGridUnit DefaultGridUnit = SolmetorCalibrateGridUnit.Millimeter;

        private double mGridSpacing = DefaultGridSpacing;
        private SolmetorCalibrateGridUnit mGridUnit = DefaultGridUnit;
        private SolmetorCalibrateGridType mGridType = SolmetorCalibrateGridType.GridFromPattern;
        private SolmetorCalibrateDistortionModel mDistortionModel =
            SolmetorCalibrateDistortionModel.RadialDecenteringThinPrism;
        /// <summary>
        /// Result fields with no validation; they start at zero and are only filled in from a tag
        /// or through their setters.
        /// </summary>
        private double mRmsError = 0;
        private double mMaxError = 0;
        private int mTotalFeatures = 0;
        /// <summary>
        /// With automatic pose location on, MotionCapability reports all three motions whatever the
        /// movement flags hold.
        /// </summary>
        private bool mPoseLocationAutomatic = true;
        private SolmetorPoseLocationMovementFlags mPoseLocationMovementFlags =
          SolmetorPoseLocationMovementFlags.All;
        /// <summary>
        /// Holds SolmetorCalibrateGridPoseSettings items. NumberOfPoses keeps the count at 1 or more,
        /// and index 0 is the template for any poses added later.
        /// </summary>
        private ArrayList mPoses = new ArrayList();
        /// <summary>
        /// Starts null; Write stores whatever it holds, and Equivalent compares it with string
        /// equality, so null and an empty string differ.
        /// </summary>
        private string mNotes;
        /// <summary>
        /// Short tag names used as keys when writing and as switch labels when reading; changing
        /// one makes existing stored data no longer load that value.
        /// </summary>
        private const string GridTypeTag = "GT";
        private const string GridSpacingTag = "GS";
        private const string GridUnitTag = "GU";
        private const string PoseTag = "P";
        private const string RmsErrorTag = "ER";
        private const string MaxErrorTag = "EM";
        private const string TotalFeaturesTag = "TF";
        private const string PoseLocationAutomaticTag = "LA";
        private const string PoseLocationMovementFlagsTag = "LM";
        private const string NotesTag = "NT";
        private const string DistortionModelTag = "DM";

        /// <summary>
        /// Starts with one pose whose feature region covers the full 640x480 default image (corners
        /// 0,0 to 639,479).
        /// </summary>
        public SolmetorCalibrateGridSettings()
        {
            this.mPoses.Add(new SolmetorCalibrateGridPoseSettings());
        }

        /// <summary>
        /// Starts with one pose sized to the sensor's image and holding the sensor's latest result
        /// image, when those are available.
        /// </summary>
        public SolmetorCalibrateGridSettings(SolmetorInSight InSight)
        {
            this.mPoses.Add(new SolmetorCalibrateGridPoseSettings(InSight));
        }

        /// <summary>
        /// Deep copy: values go through the property setters, so they are validated again, and each
        /// pose is cloned instead of shared.
        /// </summary>
        public SolmetorCalibrateGridSettings(SolmetorCalibrateGridSettings other)
        {
            // This order is important because the assignment here determines the
            // acceptable range for the values being assigned later on.  GridUnit and
            // GridSpacing are particularly dependent on GridType.
            this.GridType = other.GridType;
            this.GridSpacing = other.GridSpacing;
            this.GridUnit = other.GridUnit;

            this.RmsError = other.RmsError;
            this.MaxError = other.MaxError;
            this.TotalFeatures = other.TotalFeatures;
            this.PoseLocationAutomatic = other.PoseLocationAutomatic;
            this.PoseLocationMovementFlags = other.PoseLocationMovementFlags;
            this.Notes = other.Notes;
            this.DistortionModel = other.DistortionModel;

            // The list starts empty here, unlike the public constructors, so the copy ends up with
            // exactly the source's pose count.
            foreach (SolmetorCalibrateGridPoseSettings pose in other.mPoses)
            {
                // A pose clone copies only position, angle and regions; its image, features,
                // neighbors and axis locations start fresh.
                this.mPoses.Add(pose.Clone());
            }
        }

        /// <summary>
        /// Value comparison of all persisted settings, then pose by pose in order; a null argument
        /// or different pose counts gives false before any pose is looked at.
        /// </summary>
        public bool Equivalent(SolmetorCalibrateGridSettings other)
        {
            if (other != null
              && this.GridSpacing == other.GridSpacing
              && this.GridUnit == other.GridUnit
              && this.GridType == other.GridType
              && this.DistortionModel == other.DistortionModel
              && this.Notes == other.Notes
              && this.PoseLocationAutomatic == other.PoseLocationAutomatic
              && this.PoseLocationMovementFlags == other.PoseLocationMovementFlags
              && this.RmsError == other.RmsError
              && this.MaxError == other.MaxError
              && this.TotalFeatures == other.TotalFeatures
              && this.mPoses.Count == other.mPoses.Count)
            {
                // Counts are already known to be equal, so Pose(i) on either side never returns
                // null inside this loop.
                for (int i = 0; i < this.mPoses.Count; i++)
                {
                    if (!this.Pose(i).Equivalent(other.Pose(i)))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a deep copy typed as object, through the copy constructor.
        /// </summary>
        public object Clone()
        {
            return new SolmetorCalibrateGridSettings(this);
        }

        /// <summary>
        /// Rebuilds settings from stored tags: each named entry sets its value, unknown names are
        /// skipped, and names that are absent leave the field defaults in place.
        /// </summary>
        private SolmetorCalibrateGridSettings(SolmetorTagReader reader)
        {
            string name;
            object data;
            // Next returns null when the reader runs out of entries, which ends the loop.
            while ((name = reader.Next(out data)) != null)
            {
                switch (name)
                {
                    case GridTypeTag:
                        // Written as an int by Write and cast back here; the GridType setter then
                        // rejects any value that is not a defined member.
                        this.GridType = (SolmetorCalibrateGridType)data;
                        break;

                    case GridSpacingTag:
                        this.GridSpacing = (double)data;
                        break;

                    case GridUnitTag:
                        // The unit is stored as its enum name, so the string from ToString in
                        // Write is parsed back to the same member.
                        this.GridUnit = (SolmetorCalibrateGridUnit)
                          System.Enum.Parse(typeof(SolmetorCalibrateGridUnit), (string)data);
                        break;

                    case PoseLocationMovementFlagsTag:
                        // Written as an int and cast straight back; the flags setter does no range
                        // check.
                        this.PoseLocationMovementFlags = (SolmetorPoseLocationMovementFlags)(int)data;
                        break;

                    case PoseLocationAutomaticTag:
                        this.PoseLocationAutomatic = (bool)data;
                        break;

                    case PoseTag:
                        // Each pose tag carries its own nested reader, and the poses are appended
                        // in the order they were written.
                        this.mPoses.Add(new SolmetorCalibrateGridPoseSettings((SolmetorTagReader)data));
                        break;

                    case RmsErrorTag:
                        // Error results and feature count are assigned to the fields directly,
                        // skipping the property setters.
                        this.mRmsError = (double)data;
                        break;

                    case MaxErrorTag:
                        this.mMaxError = (double)data;
                        break;

                    case TotalFeaturesTag:
                        this.mTotalFeatures = (int)data;
                        break;

                    case NotesTag:
                        // Assigned to the field directly; a missing notes entry leaves it null.
                        this.mNotes = (string)data;
                        break;

                    case DistortionModelTag:
                        // Like the grid unit, the distortion model is stored by name and parsed
                        // back by name, then validated by its setter.
                        this.DistortionModel = (SolmetorCalibrateDistortionModel)
                          Enum.Parse(typeof(SolmetorCalibrateDistortionModel), (string)data);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Writes grid type, spacing, unit, location options, then one nested object per pose, then
        /// errors, feature count, notes and distortion model; the reader matches entries by name,
        /// not position.
        /// </summary>
        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            writer.Write(GridTypeTag, (int)this.GridType);
            writer.Write(GridSpacingTag, this.GridSpacing);
            writer.Write(GridUnitTag, this.GridUnit.ToString());
            writer.Write(PoseLocationAutomaticTag, this.PoseLocationAutomatic);
            writer.Write(PoseLocationMovementFlagsTag, (int)this.PoseLocationMovementFlags);

            // Every pose is written, so reading the data back restores the same number of poses.
            foreach (SolmetorCalibrateGridPoseSettings pose in this.mPoses)
            {
                writer.WriteObject(PoseTag, pose);
            }

            writer.Write(RmsErrorTag, this.RmsError);
            writer.Write(MaxErrorTag, this.MaxError);
            writer.Write(TotalFeaturesTag, this.TotalFeatures);
            writer.Write(NotesTag, this.Notes);
            writer.Write(DistortionModelTag, this.DistortionModel.ToString());
        }

        /// <summary>
        /// Always true, so these settings are written whenever their owner is saved.
        /// </summary>
        bool ISolmetorTagData.ShouldWrite
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Dictionary key under which the settings, or their unread tag data, live inside a cell
        /// tag.
        /// </summary>
        private const string TagKey = "content:SolmetorCalibrateGridSettings";

        /// <summary>
        /// Stores the given instance itself under the key, so later changes to that object show
        /// through FromTag.
        /// </summary>
        public static void ToTag(SolmetorCellTag tag, SolmetorCalibrateGridSettings settings)
        {
            ((SolmetorDictionary)tag)[TagKey] = settings;
        }

        /// <summary>
        /// Returns the settings kept in a cell tag; it gives null for a null tag, a missing entry
        /// or content of any other type.
        /// </summary>
        public static SolmetorCalibrateGridSettings FromTag(SolmetorCellTag tag)
        {
            if (tag == null)
            {
                return null;
            }

            object content = ((SolmetorDictionary)tag)[TagKey];

            if (content == null)
            {
                return null;
            }

            // Already parsed earlier, so the cached instance is returned and no new read happens.
            if (content is SolmetorCalibrateGridSettings)
            {
                return (SolmetorCalibrateGridSettings)content;
            }

            // First access after loading: the raw reader is parsed once and the result replaces it
            // in the tag, so later calls return this same object.
            if (content is SolmetorTagReader)
            {
                SolmetorCalibrateGridSettings settings = new SolmetorCalibrateGridSettings((SolmetorTagReader)content);
                ((SolmetorDictionary)tag)[TagKey] = settings;
                return settings;
            }

            return null;
        }

        public double GridSpacing
        {
            get
            {
                return this.mGridSpacing;
            }

            set
            {
                // Zero and negative spacing are refused, so 10 or 0.5 are accepted while 0 or -1
                // throw.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("GridSpacing"),
                      value,
                      Strings.NL("Grid spacing must be positive"));
                }

                this.mGridSpacing = value;
            }
        }

        public SolmetorCalibrateGridUnit GridUnit
        {
            get
            {
                return this.mGridUnit;
            }

            set
            {
                // IsDefined accepts only declared members, so an out-of-range number cast to the
                // enum throws here.
                if (!Enum.IsDefined(typeof(SolmetorCalibrateGridUnit), value))
                {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("GridUnit"),
                      (SolmetorCalibrateGridUnit)value,
                      Strings.NL("Invalid grid unit"));
                }

                this.mGridUnit = value;
            }
        }

        public SolmetorCalibrateGridType GridType
        {
            get
            {
                return this.mGridType;
            }

            set
            {
                // The same declared-member check as GridUnit, applied to the grid type.
                if (!Enum.IsDefined(typeof(SolmetorCalibrateGridType), value))
                {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("SolmetorCalibrateGridType"),
                      (SolmetorCalibrateGridType)value,
                      Strings.NL("Invalid grid type"));
                }

                this.mGridType = value;
            }
        }
    
        public SolmetorCalibrateDistortionModel DistortionModel
        {
            get
            {
                return this.mDistortionModel;
            }

            set
            {
                // The same declared-member check, applied to the distortion model.
                if (!Enum.IsDefined(typeof(SolmetorCalibrateDistortionModel), value))
                {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("DistortionModel"),
                     value,
                      Strings.NL("Invalid distortion model"));
                }

                this.mDistortionModel = value;
            }
        }

        /// <summary>
        /// Stored without validation, so any combination of flag bits is accepted.
        /// </summary>
        public SolmetorPoseLocationMovementFlags PoseLocationMovementFlags
        {
            get
            {
                return this.mPoseLocationMovementFlags;
            }

            set
            {
                this.mPoseLocationMovementFlags = value;
            }
        }

        public bool PoseLocationAutomatic
        {
            get
            {
                return this.mPoseLocationAutomatic;
            }

            set
            {
                this.mPoseLocationAutomatic = value;
            }
        }

        /// <summary>
        /// Derived value, not stored; it depends only on PoseLocationAutomatic and the movement
        /// flags.
        /// </summary>
        public SolmetorCalibrateGridMotion MotionCapability
        {
            get
            {
                // Automatic location overrides the flags: rotation, side-to-side and up-and-down
                // are all reported.
                if (this.mPoseLocationAutomatic)
                {
                    return SolmetorCalibrateGridMotion.Rotation |
                      SolmetorCalibrateGridMotion.SideToSide |
                      SolmetorCalibrateGridMotion.UpAndDown;
                }

                // Manual location: for example flags of Rotation alone give SideToSide plus
                // UpAndDown, while SideToSide, UpAndDown or both give Rotation.
                switch (this.mPoseLocationMovementFlags)
                {
                    // No flags set reports all three motions, the same as automatic location.
                    case 0:
                        return SolmetorCalibrateGridMotion.Rotation |
                          SolmetorCalibrateGridMotion.SideToSide |
                          SolmetorCalibrateGridMotion.UpAndDown;

                    case SolmetorPoseLocationMovementFlags.Rotation:
                        return SolmetorCalibrateGridMotion.SideToSide |
                          SolmetorCalibrateGridMotion.UpAndDown;

                    case SolmetorPoseLocationMovementFlags.SideToSide:
                    case SolmetorPoseLocationMovementFlags.UpAndDown:
                    case SolmetorPoseLocationMovementFlags.SideToSide | SolmetorPoseLocationMovementFlags.UpAndDown:
                        return SolmetorCalibrateGridMotion.Rotation;

                    // Any flag combination not listed above, such as rotation together with a
                    // translation flag, reports None.
                    default:
                        return SolmetorCalibrateGridMotion.None;
                }
            }            
        }

        /// <summary>
        /// Setting this grows or shrinks the pose list; the getter is just the current list size.
        /// </summary>
        public int NumberOfPoses
        {
            get
            {
                return this.mPoses.Count;
            }

            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("NumberOfPoses"),
                      value,
                      Strings.NL("Number of poses must be at least 1"));
                }

                // Shrinking drops poses from the end, so for 5 poses set to 2, indexes 2 to 4 are
                // removed and the first two are kept unchanged.
                if (value < this.mPoses.Count)
                {
                    this.mPoses.RemoveRange(value, this.mPoses.Count - value);
                }
                else if (value > this.mPoses.Count)
                {
                    // Growing copies pose 0 each time, so going from 1 to 3 adds two poses with
                    // pose 0's position, angle and regions but no image or features.
                    do
                    {
                        this.mPoses.Add(new SolmetorCalibrateGridPoseSettings(
                          (SolmetorCalibrateGridPoseSettings)this.mPoses[0]));
                    }
                    while (value > this.mPoses.Count);
                }
            }
        }

        /// <summary>
        /// Bounds-checked lookup: a negative or too-large index gives null instead of throwing.
        /// </summary>
        public SolmetorCalibrateGridPoseSettings Pose(int index)
        {
            if (index >= 0 && index < this.mPoses.Count)
            {
                return (SolmetorCalibrateGridPoseSettings)this.mPoses[index];
            }

            return null;
        }

        public double RmsError
        {
            get
            {
                return this.mRmsError;
            }

            set
            {
                this.mRmsError = value;
            }
        }

        public double MaxError
        {
            get
            {
                return this.mMaxError;
            }

            set
            {
                this.mMaxError = value;
            }
        }

        public int TotalFeatures
        {
            get
            {
                return this.mTotalFeatures;
            }

            set
            {
                this.mTotalFeatures = value;
            }
        }

        public string Notes
        {
            get
            {
                return this.mNotes;
            }

            set
            {
                this.mNotes = value;
            }
        }
    }

    /// <summary>
    /// Settings and results for one calibration pose: position, angle, a feature region with a
    /// default to fall back on, an image, found features and the three user-chosen reference
    /// locations.
    /// </summary>
    public class SolmetorCalibrateGridPoseSettings : ISolmetorTagData
    {
        private double mPoseX;
        private double mPoseY;
        private double mPoseAngle;
        private SolmetorGraphic4Side mFeatureRegion; // Current feature-finding area.
        /// <summary>
        /// Kept separate from the current region so a null assignment to FeatureRegion can restore
        /// it.
        /// </summary>
        private SolmetorGraphic4Side mDefaultFeatureRegion; // Default feature-finding area.
        private SolmetorImage mImage;
        private SolmetorFeatureLocation mOrigin;
        private SolmetorFeatureLocation mXAxis;
        private SolmetorFeatureLocation mYAxis;
        /// <summary>
        /// One row per feature. Columns 0 and 1 are the x and y image positions that
        /// SolmetorFeatureLocation.SetIndex searches.
        /// </summary>
        private double[,] mFeatures;
        /// <summary>
        /// Set by other code in this assembly; nothing in this class reads, copies or writes it.
        /// </summary>
        private SolmetorCalibrateGrid.NeighborInfo[,] mNeighbors;

        private const string PoseXTag = "X";
        private const string PoseYTag = "Y";
        private const string PoseAngleTag = "A";
        private const string FeatureRegionTag = "FR";

        /// <summary>
        /// Default region covers the 640x480 image, and the three reference locations start unset.
        /// </summary>
        public SolmetorCalibrateGridPoseSettings()
        {
            this.CreateFeatureRegion();
            this.CreateFeatureLocations();
        }

        /// <summary>
        /// Region sized from the sensor when one is given; the result image is taken only when both
        /// the sensor and its results exist.
        /// </summary>
        public SolmetorCalibrateGridPoseSettings(SolmetorInSight InSight)
        {
            this.CreateFeatureRegion(InSight);
            this.CreateFeatureLocations();

            if (InSight != null && InSight.Results != null)
            {
                this.Image = InSight.Results.Image;
            }
        }

        /// <summary>
        /// Copy used by Clone and by NumberOfPoses growth; image, features and neighbors are not
        /// copied.
        /// </summary>
        public SolmetorCalibrateGridPoseSettings(SolmetorCalibrateGridPoseSettings other)
        {
            this.PoseX = other.PoseX;
            this.PoseY = other.PoseY;
            this.PoseAngle = other.PoseAngle;

            // A copied current region brings a copy of the default region with it; otherwise a
            // fresh region is built from this object's own, still unset, default.
            if (other.FeatureRegion != null)
            {
                this.FeatureRegion = new SolmetorGraphic4Side(other.FeatureRegion);
                this.mDefaultFeatureRegion = new SolmetorGraphic4Side(other.mDefaultFeatureRegion);
            }
            else
            {
                this.CreateFeatureRegion();
            }

            // Reference locations are reset rather than copied, since they index into feature data
            // that the copy does not have.
            this.CreateFeatureLocations();
        }

        /// <summary>
        /// Compares position, angle and the four region corners; image, features and reference
        /// locations are left out.
        /// </summary>
        public bool Equivalent(SolmetorCalibrateGridPoseSettings other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.PoseX != other.PoseX
              || this.PoseY != other.PoseY
              || this.PoseAngle != other.PoseAngle)
            {
                return false;
            }

            // Two poses without regions count as equivalent once position and angle already match.
            if (this.FeatureRegion == null && other.FeatureRegion == null)
            {
                return true;
            }

            if (this.FeatureRegion == null || other.FeatureRegion == null)
            {
                return false;
            }

            // Corners are compared in order, so the same quadrilateral listed from a different
            // starting corner is not equivalent.
            if (this.FeatureRegion.Point0 == other.FeatureRegion.Point0 &&
              this.FeatureRegion.Point1 == other.FeatureRegion.Point1 &&
              this.FeatureRegion.Point2 == other.FeatureRegion.Point2 &&
              this.FeatureRegion.Point3 == other.FeatureRegion.Point3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a copy through the copy constructor, typed as object.
        /// </summary>
        public object Clone()
        {
            return new SolmetorCalibrateGridPoseSettings(this);
        }

        /// <summary>
        /// Chains to the default constructor so a region and reference locations exist even when
        /// the stored data has no region entry.
        /// </summary>
        public SolmetorCalibrateGridPoseSettings(SolmetorTagReader reader) : this()
        {
            string name;
            object data;
            while ((name = reader.Next(out data)) != null)
            {
                switch (name)
                {
                    case PoseXTag:
                        this.PoseX = (double)data;
                        break;

                    case PoseYTag:
                        this.PoseY = (double)data;
                        break;

                    case PoseAngleTag:
                        this.PoseAngle = (double)data;
                        break;

                    case FeatureRegionTag:
                        // The stored array holds four column,row pairs, the layout Write produces.
                        float[] pt = (float[])data;
                        // Replaces both the current and the default region, so a loaded region
                        // also becomes the fallback for a null assignment.
                        this.CreateFeatureRegion(pt);
                        break;
                }
            }
        }

        private void CreateFeatureLocations()
        {
            // Search delta must be bigger than ImageInterpolation.IntegerSubpixelResolution.
            // The value is currently 5.  This ensures that any integer location or sub
            // pixel location will be matched.
            this.mOrigin = new SolmetorFeatureLocation(-1, 0, 0);
            // All three locations begin at index -1, meaning no feature is chosen.
            this.mXAxis = new SolmetorFeatureLocation(-1, 0, 0);
            this.mYAxis = new SolmetorFeatureLocation(-1, 0, 0);
        }

        /// <summary>
        /// Rebuilds the current region from the default; before any default exists it falls back to
        /// an empty rectangle, which becomes the 640x480 region.
        /// </summary>
        private void CreateFeatureRegion()
        {
            if (this.mDefaultFeatureRegion == null)
            {
                this.CreateFeatureRegion(new System.Drawing.Rectangle(0, 0, 0, 0));
            }
            else
            {
                this.mFeatureRegion = new SolmetorGraphic4Side(this.mDefaultFeatureRegion);
            }
        }

        private void CreateFeatureRegion(SolmetorInSight InSight)
        {
            System.Drawing.Rectangle rec;
            if (InSight != null)
            {
                // Width and height are reduced by one so Right and Bottom land on the last pixel,
                // for example 639 and 479 for a 640x480 sensor.
                rec = new System.Drawing.Rectangle(0, 0, InSight.Sensor.ProcessorConstants.ImageWidth - 1,
                  InSight.Sensor.ProcessorConstants.ImageHeight - 1);
            }
            else
            {
                // We are choosing a rectangle based on the image size for the 1xxx series.
                rec = new System.Drawing.Rectangle(0, 0, 639, 479);
            }

            this.CreateFeatureRegion(rec);
        }

        /// <summary>
        /// Turns a rectangle into the eight-number corner array; an empty rectangle is swapped for
        /// the full 640x480 image first.
        /// </summary>
        private void CreateFeatureRegion(System.Drawing.Rectangle rec)
        {
            // If the current metrics are not found, use the full image 640x480.
            if (rec.IsEmpty)
            {
                rec = new System.Drawing.Rectangle(0, 0, 639, 479);
            }

            // Corners run left-top, left-bottom, right-bottom, right-top, each as column then row;
            // for 0,0,639,479 that is (0,0), (0,479), (639,479), (639,0).
            float[] pt = new float[] { rec.Left, rec.Top, rec.Left, rec.Bottom,
                                   rec.Right , rec.Bottom , rec.Right, rec.Top};

            this.CreateFeatureRegion(pt);
        }

        /// <summary>
        /// Needs at least eight values, read as four column,row pairs in the order Write produces
        /// them.
        /// </summary>
        private void CreateFeatureRegion(float[] pt)
        {
            // Each pair is passed with its second element, the row, first, matching the Row and
            // Column order Write reads back out.
            SolmetorGraphic4Side s = new SolmetorGraphic4Side(
            SolmetorCellLocation.Invalid,
            new SolmetorImageLocation[] {
                new SolmetorImageLocation( pt[1], pt[0] ),
                new SolmetorImageLocation( pt[3], pt[2] ),
                new SolmetorImageLocation( pt[5], pt[4] ),
                new SolmetorImageLocation( pt[7], pt[6] )
            },
            null);

            if (s != null)
            {
                // Drawn as a blue single dotted outline wherever the region is displayed.
                s.Color = System.Drawing.Color.Blue;
                s.Style = SolmetorDisplayable4SideStyle.SingleDottedLine;
            }

            // The current region and a separate copy as the default, so later edits to the current
            // region leave the default as it was.
            this.mFeatureRegion = s;
            this.mDefaultFeatureRegion = new SolmetorGraphic4Side(s);
        }

        /// <summary>
        /// Writes position and angle always, and the region corners only when a region exists; the
        /// order of the corner values must match what the float-array region builder expects.
        /// </summary>
        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            writer.Write(PoseXTag, this.PoseX);
            writer.Write(PoseYTag, this.PoseY);
            writer.Write(PoseAngleTag, this.PoseAngle);

            if (this.FeatureRegion != null)
            {
                // Column then row for each of the four corners, the pairing that the float-array
                // region builder swaps back into SolmetorImageLocation.
                float[] pt = new float[] { this.FeatureRegion.Point0.Column, this.FeatureRegion.Point0.Row,
                                      this.FeatureRegion.Point1.Column, this.FeatureRegion.Point1.Row,
                                      this.FeatureRegion.Point2.Column, this.FeatureRegion.Point2.Row,
                                      this.FeatureRegion.Point3.Column, this.FeatureRegion.Point3.Row};
                writer.Write(FeatureRegionTag, pt);
            }
        }
        
        /// <summary>
        /// Always true, so every pose is written along with its parent settings.
        /// </summary>
        bool ISolmetorTagData.ShouldWrite
        {
            get
            {
                return true;
            }
        }

        public double PoseX
        {
            get
            {
                return this.mPoseX;
            }

            set
            {
                this.mPoseX = value;
            }
        }

        public double PoseY
        {
            get
            {
                return this.mPoseY;
            }

            set
            {
                this.mPoseY = value;
            }
        }

        public double PoseAngle
        {
            get
            {
                return this.mPoseAngle;
            }

            set
            {
                this.mPoseAngle = value;
            }
        }

        /// <summary>
        /// The getter returns the live region object, so changes made through it affect this pose
        /// directly.
        /// </summary>
        public SolmetorGraphic4Side FeatureRegion
        {
            get
            {
                return this.mFeatureRegion;
            }

            set
            {
                // Null is never stored: it resets the current region to a copy of the default; a
                // non-null value is kept as given and the default is untouched.
                if (value == null)
                {
                    this.CreateFeatureRegion();
                }
                else
                {
                    this.mFeatureRegion = value;
                }
            }
        }

        public SolmetorImage Image
        {
            get
            {
                return mImage;
            }

            set
            {
                mImage = value;
            }
        }

        /// <summary>
        /// Number of feature rows; zero when no feature array is set.
        /// </summary>
        public int FeatureCount
        {
            get
            {
                if (this.mFeatures == null)
                {
                    return 0;
                }

                return this.mFeatures.GetLength(0);
            }
        }

        public double[,] Features
        {
            get
            {
                return this.mFeatures;
            }

            // The array is stored first because each SetIndex call searches it.
            set
            {
                this.mFeatures = value;

                // Re-points each reference location at the feature row within 5 pixels of its
                // image position; a null array clears all three locations to -1.
                this.Origin.SetIndex(this.mFeatures, 5);
                this.XAxis.SetIndex(this.mFeatures, 5);
                this.YAxis.SetIndex(this.mFeatures, 5);
            }
        }

        /// <summary>
        /// Internal-only storage; the setter keeps the given array as it is.
        /// </summary>
        internal SolmetorCalibrateGrid.NeighborInfo[,] Neighbors
        {
            get
            {
                return this.mNeighbors;
            }

            set
            {
                this.mNeighbors = value;
            }
        }

        public SolmetorFeatureLocation Origin
        {
            get
            {
                return this.mOrigin;
            }

            set
            {
                this.mOrigin = value;
            }
        }

        public SolmetorFeatureLocation XAxis
        {
            get
            {
                return this.mXAxis;
            }

            set
            {
                this.mXAxis = value;
            }
        }

        public SolmetorFeatureLocation YAxis
        {
            get
            {
                return this.mYAxis;
            }

            set
            {
                this.mYAxis = value;
            }
        }
    }

    /// <summary>
    /// Used to represent user selected Origin, +X and +Y points in the explorer UI
    /// </summary>
    public class SolmetorFeatureLocation
    {
        /// <summary>
        /// -1 means no feature is chosen, which is the state Clear and a failed search leave.
        /// </summary>
        int mIndex;       // 0-based index to feature data
        double mImageX;   // x coordinate of mIndex
        double mImageY;   // y coordinate of mIndex

        public int Index
	    {
		    get { return mIndex; }
		    set { mIndex = value; }
	    }

        public double ImageX
	    {
		    get { return mImageX; }
		    set { mImageX = value; }
	    }

        public double ImageY
	    {
		    get { return mImageY; }
		    set { mImageY = value; }
	    }

        /// <summary>
        /// Stores the values as given; the pose settings pass -1, 0, 0 for an unset location.
        /// </summary>
        public SolmetorFeatureLocation(int index, double imageX, double imageY)
        {
            mIndex = index;
            mImageX = imageX;
            mImageY = imageY;
        }

        /// <summary>
        /// Search feature data for a feature within delta of mImageX,mImageY and
        /// set mIndex to corresponding 0-based feature index (row). Set mIndex to
        /// -1 if no feature can be found.
        /// </summary>
        /// <param name="data">
        /// double array of features, mxn where m >= 0 and each feature (row) is an
        /// N element double array representing a pixel location (1-based subpixel)
        /// </param>
        /// <param name="delta">allowed delta in search</param>
        public void SetIndex(double[,] data, double delta)
        {
            // Only a feature strictly closer than delta counts, so with delta 5 a feature exactly
            // 5 away is never chosen.
            int newIndex = -1;
            double leastDistance = delta;

            if (data != null) // valid data exists
            {
                // Checks every row and keeps the closest: for a point at (11,10) and rows (10,10)
                // and (12,11), distances 1 and about 1.41 give index 0.
                for (int i = 0; i < data.GetLength(0); i++)
                {
                    // Only columns 0 and 1 are used; any further columns in a row are ignored.
                    double wx = data[i, 0] - mImageX;
                    double wy = data[i, 1] - mImageY;
                    double distance = Math.Sqrt(wx * wx + wy * wy);
                    // On a tie the earlier row stays, because an equal distance is not strictly
                    // less.
                    if (distance < leastDistance)
                    {
                        newIndex = i;
                        leastDistance = distance;
                    }
                }
            }
            else
            {
                // Without feature data the stored image position is reset to -1,-1 too, not just
                // the index.
                Clear();
            }
            // Set after the search or the clear, so a search that finds nothing leaves -1 while
            // the image position stays as it was.
            mIndex = newIndex;
        }

        /// <summary>
        /// clear mIndex, mImageX, mImageY
        /// </summary>
        public void Clear()
        {
            // All three values are set to -1, the same marker the index uses for not found.
            mIndex = -1;
            mImageX = -1;
            mImageY = -1;
        }
    }
}
