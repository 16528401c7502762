/*
 * Holds the setup, pose list and results of a grid calibration, and moves them between a cell tag,
 * a sensor and a grid calibrator. In a cell tag the settings are written as short named values and
 * parsed back lazily by FromTag. With a sensor, calibrated features travel as hex-encoded binary
 * over a native mode client, with a CRC checked on read and sent on write. ExtractPoseFeatures,
 * AnalyzeFeatures, AcceptFeatures and Calibrate all go through one lazily created calibrator,
 * which Dispose releases. Results use -1 and a null feature array to mean not calibrated.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Configuration;
using System.Text;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.NativeMode;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    /// <summary>
    /// Implements ISolmetorTagData so a tag writer can serialize it through Write; ShouldWrite is
    /// always true.
    /// </summary>
    public class SolmetorCalibrateGridSettings : ISolmetorTagData
    {
        // Defaults
        internal const double DefaultGridSpacing = 10.0;
        internal const SolmetorCalibrateGridUnit DefaultGridUnit = SolmetorCalibrateGridUnit.Millimeter;

        // Grid Setup
        private double mGridSpacing = DefaultGridSpacing;
        private SolmetorCalibrateGridUnit mGridUnit = DefaultGridUnit;
        private SolmetorCalibrateGridType mGridType = SolmetorCalibrateGridType.LinearWithFiducials;
        private SolmetorCalibrateDistortionModel mDistortionModel = SolmetorCalibrateDistortionModel.ThreeCoefficients;

        // Pose Location Setup
        private bool mPoseLocationAutomatic = true;
        /// <summary>
        /// MotionCapability reads these flags only when automatic pose location is off.
        /// </summary>
        private SolmetorPoseLocationMovementFlags mPoseLocationMovementFlags = SolmetorPoseLocationMovementFlags.All;

        // Pose data
        private readonly ArrayList mPoses = new ArrayList();

        // Results
        private double mRmsError = -1; // no Calibration
        /// <summary>
        /// Like RmsError, -1 here and in mTotalFeatures marks that no result is present;
        /// ClearCalibrationResults restores these values.
        /// </summary>
        private double mMaxError = -1;
        private int mTotalFeatures = -1;
        /// <summary>
        /// One row of four values per calibrated feature; null means not calibrated. On the sensor
        /// buffer, columns 0 and 1 are stored in swapped order.
        /// </summary>
        private double[,] mCalibratedFeatures;
        private string mNotes;
        private Cognex.InSight.Internal.SolmetorCalibrateGrid mGridCalibrator;

        // Tag names
        private const string GridTypeTag = "GT";
        /// <summary>
        /// These names must stay stable, because the tag-reader constructor matches them exactly
        /// when reading saved data and silently ignores unknown tags.
        /// </summary>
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
        /// Native mode client timeout in milliseconds; the static constructor may override it from
        /// the MsgWaiter.MaxWaitTime app setting.
        /// </summary>
        public static readonly int MaxWaitTime = 60 * 1000;// milliseconds

        // Create settings with initial values
        public SolmetorCalibrateGridSettings()
        {
            // The public constructors start with one pose, the minimum NumberOfPoses allows, and
            // mPoses[0] is the template when poses are added.
            mPoses.Add(new SolmetorCalibrateGridPoseSettings());
        }

        public SolmetorCalibrateGridSettings(SolmetorInSight InSight)
        {
            mPoses.Add(new SolmetorCalibrateGridPoseSettings(InSight));
        }

        // Copy constructor
        public SolmetorCalibrateGridSettings(SolmetorCalibrateGridSettings other)
        {
            // Assigns through the properties, so setter validation runs. The list starts empty and
            // each pose is cloned, so no pose objects are shared. Calibrated features and the
            // calibrator are not copied, so the copy reports IsCalibrated false.
            GridType = other.GridType;
            GridSpacing = other.GridSpacing;
            GridUnit = other.GridUnit;
            RmsError = other.RmsError;
            MaxError = other.MaxError;
            TotalFeatures = other.TotalFeatures;
            PoseLocationAutomatic = other.PoseLocationAutomatic;
            PoseLocationMovementFlags = other.PoseLocationMovementFlags;
            Notes = other.Notes;
            DistortionModel = other.DistortionModel;
            foreach (SolmetorCalibrateGridPoseSettings pose in other.mPoses)
            {
                mPoses.Add(pose.Clone());
            }
        }

        /// <summary>
        /// Compares every setup and result value and then each pose in order through the pose's own
        /// Equivalent; calibrated feature data is not compared. Doubles are compared exactly.
        /// </summary>
        public bool Equivalent(SolmetorCalibrateGridSettings other)
        {
            if(other == null)
                return false;
            if (GridSpacing != other.GridSpacing ||
                GridUnit != other.GridUnit ||
                GridType != other.GridType ||
                DistortionModel != other.DistortionModel ||
                Notes != other.Notes ||
                PoseLocationAutomatic != other.PoseLocationAutomatic ||
                PoseLocationMovementFlags != other.PoseLocationMovementFlags ||
                RmsError != other.RmsError ||
                MaxError != other.MaxError ||
                TotalFeatures != other.TotalFeatures)
                return false;

            if (mPoses.Count != other.mPoses.Count)
                return false;

            for(int i=0; i<mPoses.Count; ++i)
            {
                if (!Pose(i).Equivalent(other.Pose(i)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Deep copy through the copy constructor, returned as object.
        /// </summary>
        public object Clone()
        {
            return new SolmetorCalibrateGridSettings(this);
        }

        /// <summary>
        /// A setting that is present but not a valid Int32, such as "abc" or a value above
        /// Int32.MaxValue, makes Convert throw, and the 60000 ms default stays.
        /// </summary>
        static SolmetorCalibrateGridSettings()
        {
            // Check app configuration file for customized connection timeout value.
            string configTimeout = ConfigurationManager.AppSettings["MsgWaiter.MaxWaitTime"];
            if (configTimeout != null)
            {
                try
                {
                    MaxWaitTime = Convert.ToInt32(configTimeout);
                }
                catch (Exception)
                {
                    // leave default value unchanged.
                }
            }
        }

        // Create the settings from tag data.
        private SolmetorCalibrateGridSettings(SolmetorTagReader reader)
        {
            string tag = null;
            object val;
            // Reads until Next returns null and casts each value to the type Write stored, so a
            // mismatched type throws InvalidCastException. Poses arrive as nested readers and are
            // appended in order, and no default pose is added here. Results come from the stored
            // tags rather than being reset.
            while ((tag = reader.Next(out val)) != null)
            {
                switch (tag)
                {
                    case GridTypeTag:
                        GridType = (SolmetorCalibrateGridType)val;
                        break;

                    case GridSpacingTag:
                        GridSpacing = (double)val;
                        break;

                    case GridUnitTag:
                        // Unit and distortion model are stored as enum names; Enum.Parse throws
                        // ArgumentException on a name that matches no member.
                        GridUnit = (SolmetorCalibrateGridUnit)Enum.Parse(typeof(SolmetorCalibrateGridUnit), (string)val);
                        break;

                    case PoseLocationMovementFlagsTag:
                        PoseLocationMovementFlags = (SolmetorPoseLocationMovementFlags)(int)val;
                        break;

                    case PoseLocationAutomaticTag:
                        PoseLocationAutomatic = (bool)val;
                        break;

                    case PoseTag:
                        mPoses.Add(new SolmetorCalibrateGridPoseSettings((SolmetorTagReader)val));
                        break;

                    case RmsErrorTag:
                        mRmsError = (double)val;
                        break;

                    case MaxErrorTag:
                        mMaxError = (double)val;
                        break;

                    case TotalFeaturesTag:
                        mTotalFeatures = (int)val;
                        break;

                    case NotesTag:
                        mNotes = (string)val;
                        break;

                    case DistortionModelTag:
                        DistortionModel = (SolmetorCalibrateDistortionModel)Enum.Parse(typeof(SolmetorCalibrateDistortionModel),
                            (string)val);
                        break;
                }
            }
        }

        // Save the settings to tag data.
        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            // Grid Setup
            writer.Write(GridTypeTag, (int)GridType);
            // Calibrated features are not written, so settings rebuilt from a tag report
            // IsCalibrated false until data is read from the sensor or Calibrate runs. The reader
            // matches by name, so only the relative order of pose tags matters.
            writer.Write(GridSpacingTag, GridSpacing);
            writer.Write(GridUnitTag, GridUnit.ToString());

            // Pose location settings
            writer.Write(PoseLocationAutomaticTag, PoseLocationAutomatic);
            writer.Write(PoseLocationMovementFlagsTag, (int)PoseLocationMovementFlags);

            // Pose data
            foreach (SolmetorCalibrateGridPoseSettings pose in mPoses)
            {
                writer.WriteObject(PoseTag, pose);
            }

            // Results
            writer.Write(RmsErrorTag, RmsError);
            writer.Write(MaxErrorTag, MaxError);
            writer.Write(TotalFeaturesTag, TotalFeatures);
            writer.Write(NotesTag, Notes);
            writer.Write(DistortionModelTag, DistortionModel.ToString());
        }

        bool ISolmetorTagData.ShouldWrite { get { return true; } }

        /// <summary>
        /// Key under which the settings live in a cell tag, either as this object or as an unparsed
        /// reader.
        /// </summary>
        private const string TagKey = "content:SolmetorCalibrateGridSettings";

        /// <summary>
        /// Stores the live object; FromTag returns that same instance.
        /// </summary>
        public static void ToTag(SolmetorCellTag tag, SolmetorCalibrateGridSettings settings)
        {
            tag[TagKey] = settings;
        }

        /// <summary>
        /// Returns null for a null tag, a missing entry or an entry of any other type. A reader
        /// entry is parsed once and then replaced in the tag.
        /// </summary>
        public static SolmetorCalibrateGridSettings FromTag(SolmetorCellTag tag)
        {
            if (tag == null)
                return null;
            object obj = tag[TagKey];
            if (obj == null)
                return null;
            if (obj is SolmetorCalibrateGridSettings)
                return (SolmetorCalibrateGridSettings)obj;
            if (obj is SolmetorTagReader)
            {
                SolmetorCalibrateGridSettings settings = new SolmetorCalibrateGridSettings((SolmetorTagReader)obj);
                tag[TagKey] = settings; // replace the SolmetorTagReader with settings, for better performance next time
                return settings;
            }
            return null;
        }

        /// <summary>
        /// Raised synchronously by the setters and methods that change the named state;
        /// ResultsChanged is raised only by ClearCalibrationResults.
        /// </summary>
        public event EventHandler GridTypeChanged;
        public event EventHandler DistortionModelChanged;
        public event EventHandler NumberOfPosesChanged;
        public event EventHandler ResultsChanged;

        // Minimum number of calibration features needed to do calibration
        public const int MinimumFeaturesForCalibration = 16;

        public double GridSpacing
        {
            get { return mGridSpacing; }
            set
            {
                // Rejects zero and negative spacing; this also applies to tag data and to spacing
                // reported by a fiducial in ExtractPoseFeatures.
                if (value <= 0.0)
                    throw new ArgumentOutOfRangeException("GridSpacing", value, "Grid spacing must be positive");
                mGridSpacing = value;
            }
        }

        public SolmetorCalibrateGridUnit GridUnit
        {
            get { return mGridUnit; }
            set
            {
                // Enum.IsDefined rejects numbers with no named member, such as an arbitrary
                // integer cast to the enum.
                if (!Enum.IsDefined(typeof(SolmetorCalibrateGridUnit), value))
                    throw new ArgumentOutOfRangeException("GridUnit", value, "Invalid grid unit");
                mGridUnit = value; // "micron", "millimeter", "inch"
            }
        }

        public SolmetorCalibrateGridType GridType
        {
            get { return mGridType; }
            set
            {
                if (!Enum.IsDefined(typeof(SolmetorCalibrateGridType), value))
                    throw new ArgumentOutOfRangeException("SolmetorCalibrateGridType", value, "Invalid grid type");
                mGridType = value;
                // Fires on every assignment, even when the value is unchanged, including during
                // construction and tag parsing.
                if (GridTypeChanged != null)
                    GridTypeChanged(this, EventArgs.Empty);
            }
        }

        public SolmetorCalibrateDistortionModel DistortionModel
        {
            get { return mDistortionModel; }
            set
            {
                if (!Enum.IsDefined(typeof(SolmetorCalibrateDistortionModel), value))
                    throw new ArgumentOutOfRangeException("DistortionModel", value, "Invalid distortion model");
                mDistortionModel = value;
                if (DistortionModelChanged != null)
                    DistortionModelChanged(this, EventArgs.Empty);
            }
        }

        public SolmetorPoseLocationMovementFlags PoseLocationMovementFlags
        {
            get { return mPoseLocationMovementFlags; }
            set { mPoseLocationMovementFlags = value; }
        }

        public bool PoseLocationAutomatic
        {
            get { return mPoseLocationAutomatic; }
            set { mPoseLocationAutomatic = value; }
        }

        // Determine the required motion capability based on the pose location settings
        public SolmetorCalibrateGridMotion MotionCapability
        {
            get
            {
                // Automatic pose location always needs rotation and translation; otherwise the
                // manual flags select the motion. For example, SideToSide alone or with UpAndDown
                // gives TranslationOnly2Axes, while Rotation combined with any translation flag
                // reaches default and gives None.
                if (PoseLocationAutomatic)
                    return SolmetorCalibrateGridMotion.RotationAndTranslation;
                switch (PoseLocationMovementFlags)
                {
                    // With no flag set, the widest motion is assumed.
                    case 0:
                        return SolmetorCalibrateGridMotion.RotationAndTranslation; // shouldn't happen
                    case SolmetorPoseLocationMovementFlags.UpAndDown:
                    case SolmetorPoseLocationMovementFlags.SideToSide:
                    case SolmetorPoseLocationMovementFlags.SideToSide | SolmetorPoseLocationMovementFlags.UpAndDown:
                        return SolmetorCalibrateGridMotion.TranslationOnly2Axes;
                    case SolmetorPoseLocationMovementFlags.Rotation:
                        return SolmetorCalibrateGridMotion.RotationOnly;
                    default:
                        return SolmetorCalibrateGridMotion.None;
                }
            }
        }

        public int NumberOfPoses
        {
            get { return mPoses.Count; }
            set
            {
                // Shrinking drops poses from the end. Growing appends copies of mPoses[0], so new
                // poses inherit the first pose's settings; for example, going from 1 to 3 appends
                // two copies of pose 0. Growing needs at least one existing pose, and the event
                // fires even when the count is unchanged.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("NumberOfPoses", value, "Number of poses must be at least 1");
                if (value < mPoses.Count)
                {
                    mPoses.RemoveRange(value, mPoses.Count-value);
                }
                else if (value > mPoses.Count)
                {
                    do
                    {
                        mPoses.Add(new SolmetorCalibrateGridPoseSettings((SolmetorCalibrateGridPoseSettings)mPoses[0]));
                    } while (value > mPoses.Count);
                }
                if (NumberOfPosesChanged != null)
                    NumberOfPosesChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// If there is no fiducial, we need to do different checks to verify Ok to Train
        /// and we want to display differently in grid proc tool tip
        /// </summary>
        public bool GridWithoutFiducial
        {
            get
            {
                // Same grid-type test IsPoseOk uses to decide whether origin and axis picks are
                // required.
                return (GridType == SolmetorCalibrateGridType.LinearNoFiducials ||
                    GridType == SolmetorCalibrateGridType.VariableNoFiducials);
            }
        }

        public SolmetorCalibrateGridPoseSettings Pose(int index)
        {
            // An out-of-range index returns null instead of throwing.
            if (index >= 0 && index < mPoses.Count)
                return (SolmetorCalibrateGridPoseSettings)mPoses[index];
            return null;
        }

        public double RmsError
        {
            get { return mRmsError; }
            set { mRmsError = value; }
        }

        public double MaxError
        {
            get { return mMaxError; }
            set { mMaxError = value; }
        }

        public int TotalFeatures
        {
            get { return mTotalFeatures; }
            set { mTotalFeatures = value; }
        }

        public string Notes
        {
            get { return mNotes; }
            set { mNotes = value; }
        }

        /// <summary>
        /// Nulling the field makes a second call do nothing; a later feature call creates a fresh
        /// calibrator.
        /// </summary>
        public void Dispose()
        {
            if (mGridCalibrator != null)
            {
                mGridCalibrator.Dispose();
                mGridCalibrator = null;
            }
        }

        public void ClearCalibrationResults()
        {
            // Restores the not-calibrated markers and raises ResultsChanged; pose features are
            // kept.
            RmsError = -1;
            MaxError = -1;
            TotalFeatures = -1;
            mCalibratedFeatures = null;
            if (ResultsChanged != null)
                ResultsChanged(this, EventArgs.Empty);
        }

        public bool SetupOk
        {
            get
            {
                // Besides the field checks, the pose count must be between 1 and 30.
                if (GridSpacing <= 0.0)
                    return false;
                if (!Enum.IsDefined(typeof(SolmetorCalibrateGridType), GridType))
                    return false;
                if (!Enum.IsDefined(typeof(SolmetorCalibrateGridUnit), GridUnit))
                    return false;
                if (!Enum.IsDefined(typeof(SolmetorCalibrateDistortionModel), DistortionModel))
                    return false;
                if (NumberOfPoses < 1 || NumberOfPoses > 30)
                    return false;
                return true;
            }
        }

        public bool IsPoseOk(int index)
        {
            // A pose passes only with a feature region, a feature array and at least
            // MinimumFeaturesForCalibration (16) features; a pose with 15 features fails even if
            // everything else is set. Grids without fiducials also need origin and axis picks.
            if (index < 0)
                return false;
            if (index >= NumberOfPoses)
                return false;
            if (Pose(index).FeatureCount <= 0)
                return false;
            if (Pose(index).FeatureRegion == null)
                return false;
            if (Pose(index).Features == null)
                return false;
            if (Pose(index).FeatureCount < MinimumFeaturesForCalibration)
                return false;
            if (GridType == SolmetorCalibrateGridType.LinearNoFiducials ||
                GridType == SolmetorCalibrateGridType.VariableNoFiducials)
            {
                if(!this.AxisFeaturesValid(index))
                    return false;
            }
            return true;
        }
        //This function checks if ok to train without a fiducial
        public bool AxisFeaturesValid(int index)
        {
            // An index of -1 means not picked, which is how ExtractPoseFeatures leaves them. There
            // is no range check here, so an out-of-range index hits a null pose and throws
            // NullReferenceException.
            if (Pose(index).Origin.Index < 0)
                return false;
            if (Pose(index).XAxis.Index < 0)
                return false;
            if (Pose(index).YAxis.Index < 0)
                return false;
            return true;
        } 

        public bool ResultsOk
        {
            get
            {
                // Unlike IsCalibrated, this also rejects an empty array, for example zero rows
                // read from the sensor.
                if (CalibratedFeatures == null)
                    return false;
                if (CalibratedFeatures.Length == 0)
                    return false;
                return true;
            }
        }

        public bool ReadyToCalibrate()
        {
            // Stops at the first failing pose.
            bool ok = SetupOk;
            if (ok)
            {
                for (int i = 0; i < NumberOfPoses; ++i)
                {
                    if (!IsPoseOk(i))
                    {
                        ok = false;
                        break;
                    }
                }
            }
            return ok;
        }

        public bool IsCalibrated
        {
            get { return CalibratedFeatures != null; }
        }

        public double[,] CalibratedFeatures
        {
            get { return mCalibratedFeatures; }
        }

        public void ReadCalibrationDataFromSensor(SolmetorInSight insight, SolmetorCellLocation loc, out SolmetorCalibrateGridUnit gridUnit, out SolmetorCalibrateDistortionModel distortionModel)
        {
            // The out values start as the current settings and are replaced only when data is
            // parsed. A status other than 1 clears the features and returns these current values.
            // A malformed reply throws SolmetorNativeModeResponseException. GridUnit and
            // DistortionModel on this object are never changed here.
            gridUnit = GridUnit;
            distortionModel = DistortionModel;

            //init
            string sCmd = "rc" + (char)('A' + loc.Column) + loc.Row.ToString("000");

            // Read the response via the native mode client port. 
            short status;
            // The command is "rc", then the column as a letter counted from 'A', then the row as
            // three digits; column 2, row 7 gives rcC007.
            XmlNodeReader xmlReader = SendNativeModeCommand(insight, sCmd, out status);
            if (status != 1)
            {
                this.mCalibratedFeatures = null;
                return;
            }

            // <SolmetorInSightData>
            xmlReader.Read();

            // <Data>
            if (xmlReader.NodeType != XmlNodeType.Element || xmlReader.Name != "Data")
                throw new SolmetorNativeModeResponseException(String.Format(InSightDisplay.FromSensorMissingTag, "<data>"));
            // Size must be the first attribute of Data.
            xmlReader.MoveToFirstAttribute();
            if (xmlReader.NodeType != XmlNodeType.Attribute || xmlReader.Name != "Size")
                throw new SolmetorNativeModeResponseException(InSightDisplay.FromSensorMissingSizeAttr);

            // Size counts hex characters, not bytes, and is compared with the text left after
            // trimming and removing line breaks.
            int dataSize = Int32.Parse(xmlReader.Value, CultureInfo.InvariantCulture);

            // string containing the hex encoded data
            xmlReader.Read();

            // Remove all the \r\n characters.
            string hexData = xmlReader.Value;
            hexData = hexData.Trim().Replace("\r\n", "");

            // Make sure the data size attribute is equal to the byte data size
            if (dataSize != hexData.Length)
                throw new SolmetorNativeModeResponseException(InSightDisplay.FromSensorInvalidSize);

            // </Data>
            xmlReader.Read();

            // </SolmetorInSightData>
            xmlReader.Read();

            // <CRC>
            if (xmlReader.NodeType != XmlNodeType.Element || xmlReader.Name != "CRC")
                throw new SolmetorNativeModeResponseException(String.Format(InSightDisplay.FromSensorMissingTag, "<CRC>"));
            xmlReader.Read();
            string sReceivedCrc = xmlReader.Value;
            // Parsing as UInt16 throws OverflowException for a value wider than four hex digits.
            uint receivedCrc = UInt16.Parse(sReceivedCrc, NumberStyles.HexNumber, CultureInfo.InvariantCulture);

            //convert back to bytes
            byte[] buffer = ParseHexData(hexData);

            // Check the CRC
            UInt16 computedCrc = CrcCalculator.AVCrc(0, hexData);
            // The CRC is computed over the hex characters rather than the decoded bytes, starting
            // from zero as on the write side.
            if (receivedCrc != computedCrc)
                throw new SolmetorNativeModeResponseException(InSightDisplay.FromSensorInvalidCrc);

            // Read the data parts from the memory stream
            MemoryStream tmpMemStream = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(tmpMemStream);

            // Layout, little-endian as BinaryReader reads it: an Int32 version, an Int32 row
            // count, four floats per row, one unit byte and an optional distortion-model byte.
            // Versions above 1 are refused.
            int version = reader.ReadInt32();
            if (version > 1)
                throw new SolmetorNativeModeResponseException("Unsupported calibration data version");
            int rows = reader.ReadInt32();
            const int NUM_COLUMNS = 4;
            long remainingBytes = tmpMemStream.Length - tmpMemStream.Position;
            // Bounds rows by the bytes left, at 16 bytes per row; with 100 bytes left at most 6
            // rows are allowed, so a bad count is refused before allocation.
            if (rows < 0 || rows > remainingBytes / (NUM_COLUMNS * sizeof(float)))
                throw new SolmetorNativeModeResponseException(InSightDisplay.FromSensorInvalidSize);
            double[,] vectorData = new double[rows, NUM_COLUMNS];
            for (int i = 0; i < rows; i++)
            {
                // The first float goes to column 1 and the second to column 0;
                // GetCalibrationByteData writes them in the same swapped order, so a round trip
                // keeps the columns.
                vectorData[i, 1] = (double)reader.ReadSingle();
                vectorData[i, 0] = (double)reader.ReadSingle();
                vectorData[i, 2] = (double)reader.ReadSingle();
                vectorData[i, 3] = (double)reader.ReadSingle();
            }

            gridUnit = (SolmetorCalibrateGridUnit)reader.ReadByte();
            // Data lacking the trailing byte ends right after the unit byte.
            if (tmpMemStream.Position < tmpMemStream.Length)
                distortionModel = (SolmetorCalibrateDistortionModel)reader.ReadByte();
            else
                distortionModel = SolmetorCalibrateDistortionModel.ThreeCoefficients; // not in the data, so default to original

            // Features are stored only after all parsing succeeds, so a throw leaves the previous
            // features in place.
            this.mCalibratedFeatures = vectorData;
        }

        /// <summary>
        /// Send a native mode command to sensor though the native mode port
        /// </summary>
        /// <param name="command">command to send to sensor</param>
        /// <param name="status">command response status from sensor</param>
        /// <returns>The XmlReader that can be used to read the command response message</returns>
        private XmlNodeReader SendNativeModeCommand(SolmetorInSight insight, string command, out short status)
        {
            // Each command uses its own client: it connects, sends and reads the status. Password
            // encryption follows the sensor firmware version, and the timeout is MaxWaitTime.
            using (SolmetorNativeModeClient client = new SolmetorNativeModeClient(this))
            {
                client.UsePasswordEncryption = SolmetorSensor.IsImprovedEncryptionSupported(insight.Sensor.Version);
                client.Connect(insight.RemoteIPAddress, insight.Username, insight.Password);
                client.Timeout = MaxWaitTime;
                client.SendCommand(command);
                status = client.ReadStatusValue();

                return client.LastResponseReader;
            }
        }

        private byte[] ParseHexData(string hex)
        {
            // Two characters make one byte, and an odd trailing character is ignored: "A1F" yields
            // the single byte 0xA1. A non-hex character makes byte.Parse throw FormatException.
            int byteSize = hex.Length / 2;
            byte[] buffer = new byte[byteSize];

            for (int i = 0; i < byteSize; i++)
                buffer[i] = byte.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture);

            return buffer;
        }

        public void SendCalibrationDataToSensor(SolmetorInSight insight, SolmetorCellLocation loc)
        {
            // Needs calibrated features, since GetCalibrationByteData reads mCalibratedFeatures;
            // any status other than 1 throws.
            string command = GetNativeModeWriteCalibration(loc);

            short status;
            SendNativeModeCommand(insight, command, out status);
            if (status != 1)
                throw new SolmetorNativeModeResponseException(InSightDisplay.CalibGridDataRefused);
        }

        private string GetNativeModeWriteCalibration(SolmetorCellLocation loc)
        {
            // The message is "wc", CRLF, column letter and three-digit row, CRLF and the hex
            // character count. Then come the hex lines, each preceded by CRLF, then CRLF, a
            // four-digit uppercase CRC and CRLF.
            StringBuilder message = new StringBuilder();
            message.Append("wc\r\n");
            message.Append((char)('A' + loc.Column));
            message.Append(loc.Row.ToString("000"));
            message.Append("\r\n");

            int length;
            byte[] byteData = GetCalibrationByteData(out length);

            // Each unsigned byte uses 2 hex characters
            message.Append((length * 2).ToString(CultureInfo.InvariantCulture));

            // Compute CRC as we convert
            UInt16 crc = 0; // NOTE: initial CRC must be zero!

            // The loop is bounded by length, not the buffer size, because GetBuffer returns the
            // stream's whole internal array, which can be longer than the data.
            for (int i = 0; i < length; ++i)
            {
                // Because i is 0 on the first byte, this CRLF also separates the count from the
                // first hex line.
                if (i % 40 == 0)
                    message.Append("\r\n"); // Insert a CRLF every 40 bytes

                // X2 gives zero-padded uppercase pairs, and the CRC is fed exactly the characters
                // that are sent.
                string hex2 = (byteData[i]).ToString("X2");
                message.Append(hex2);

                // Compute the CRC
                crc = (UInt16)CrcCalculator.AVCrc(crc, hex2);
            }

            //end of message
            message.Append("\r\n");
            message.Append(crc.ToString("X4", CultureInfo.InvariantCulture));
            message.Append("\r\n");

            return message.ToString();
        }

        private byte[] GetCalibrationByteData(out int length)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // Writes the layout ReadCalibrationDataFromSensor reads: version 1, the row count,
            // four floats per row with columns 1 and 0 first, then the unit and distortion bytes.
            // Values are narrowed from double to float. For example, 10 rows give 4+4+160+2 = 170
            // bytes.
            int rows = mCalibratedFeatures.GetLength(0);
            const int VECTOR_VERSION = 1;

            // The buffer to return
            writer.Write(VECTOR_VERSION);
            writer.Write(rows);
            for (int i = 0; i < rows; i++)
            {
                writer.Write((float)mCalibratedFeatures[i, 1]);
                writer.Write((float)mCalibratedFeatures[i, 0]);
                writer.Write((float)mCalibratedFeatures[i, 2]);
                writer.Write((float)mCalibratedFeatures[i, 3]);
            }

            writer.Write((byte)GridUnit);
            writer.Write((byte)DistortionModel);
            writer.Flush();

            length = (int)stream.Length;
            return stream.GetBuffer();
        }

        private Cognex.InSight.Internal.SolmetorCalibrateGrid GridCalibrator
        {
            get
            {
                // Created on first use and shared by extraction, analysis, acceptance and
                // calibration.
                if (mGridCalibrator == null)
                    mGridCalibrator = new Cognex.InSight.Internal.SolmetorCalibrateGrid();
                return mGridCalibrator;
            }
        }

        /// <summary>
        /// This method evaluates the grid data and extracts the features.
        /// If to the diameter search or nearby features found or Image property of image is not equal 1, CNLC feature handles will throw exceptions.
        /// Spacing may be adjusted if fiducial found.
        /// Pose data stored in Features and Neighbors properties of pose.
        /// </summary>
        /// <param name="pose"></param>
        /// <param name="insight"></param>
        /// <param name="image"></param>
        /// <returns>Extracted feature locations of calibration points in the image coordinate system</returns>
        public double[,] ExtractPoseFeatures(SolmetorCalibrateGridPoseSettings pose, SolmetorInSight insight, SolmetorImage image)
        {
            // Only full-resolution images are accepted. The image is copied to 8-bit grayscale and
            // turned into a bitmap, and the four feature-region corners bound the search.
            if (image.ResolutionScale != 1)
                throw new SolmetorCalibrationException(InSightDisplay.CalibGridResMustBeFull);
            PointF[] gridPoints = new PointF[]
            {
                pose.FeatureRegion.Point0,
                pose.FeatureRegion.Point1,
                pose.FeatureRegion.Point2,
                pose.FeatureRegion.Point3
            };

            // Spacing, lead spacing and unit are passed by ref so the calibrator can report values
            // read from a fiducial.
            double spacing = GridSpacing;
            double leadSpacing = GridSpacing;
            SolmetorCalibrateGridUnit unit = GridUnit;

            double[,] result;
            using(ISolmetorImageBuffer buffer = SolmetorImageBuffer.Copy(image.Buffer, SolmetorPixelFormat.Format8bppGrayscale))
            using (Bitmap bitmap = buffer.ToBitmap())
            {
                result = GridCalibrator.ExtractFeatures(bitmap, 0, insight.Results.Image.StartRow, gridPoints, GridType, ref spacing, ref leadSpacing, ref unit);
            }

            // If fiducial found, update grid gridSpacing.
            if (spacing != GridSpacing || unit != GridUnit)
            {
                // Assigning through the setters validates the reported spacing and unit, so an
                // invalid value throws after features were found.
                GridSpacing = spacing;
                GridUnit = unit;
            }
            pose.Image = image;
            pose.Features = result;
            pose.Neighbors = GridCalibrator.GetNeighborInfo();

            // Picks are reset because earlier indices refer to the old feature array. Without
            // fiducials each pick runs only if the previous one succeeded, so a failed origin
            // leaves both axes at -1.
            pose.Origin.Index = -1;
            pose.XAxis.Index = -1;
            pose.YAxis.Index = -1;
            if (GridWithoutFiducial)
            {
                pose.Origin.SetIndex(result, 5);
                if (pose.Origin.Index >= 0)
                    pose.XAxis.SetIndex(result, 5);

                if (pose.XAxis.Index >= 0)
                    pose.YAxis.SetIndex(result, 5);
            }

            return result; 
        }

        /// <summary>
        /// Use an edited feature list to refine calibration data.
        /// </summary>
        /// <param name="poseIndex">Pose index</param>
        /// <param name="poseX">Pose X offset</param>
        /// <param name="poseY">Pose Y offset</param>
        /// <param name="poseAngle">Pose angular offset</param>
        public void AcceptFeatures(int poseIndex, double poseX, double poseY, double poseAngle)
        {
            // Passes the pose offsets to the calibrator; no pose settings here are changed.
            GridCalibrator.AcceptFeatures(poseIndex, poseX, poseY, poseAngle);
        }

        /// <summary>
        /// Call operator method to find features in this image. 
        /// This method should be called after extracted features or after correcting extracted features.
        /// Pose data stored in Features and Neighbors properties of pose.
        /// </summary>
        /// <param name="pose"></param>
        /// <param name="image"></param>
        public void AnalyzeFeatures(SolmetorCalibrateGridPoseSettings pose, SolmetorImage image)
        {
            using (ISolmetorImageBuffer buffer = SolmetorImageBuffer.Copy(image.Buffer, SolmetorPixelFormat.Format8bppGrayscale))
            using (Bitmap bitmap = buffer.ToBitmap())
            {
                // Uses the current origin and axis picks, which stay -1 after extraction on a grid
                // with fiducials; the results replace the pose's features and neighbors.
                pose.Features = GridCalibrator.AnalyzeFeatures(bitmap, pose.Origin.Index, pose.XAxis.Index, pose.YAxis.Index);
                pose.Neighbors = GridCalibrator.GetNeighborInfo();
            }
        }

        public void Calibrate(SolmetorInSight insight)
        {
            // Firmware 3.40 or later (major above 3, or major 3 with minor at least 40) that also
            // has an AlignWafer function forces the Wafer model and fires DistortionModelChanged.
            // Version 3.39 skips the lookup and keeps the current model.
            bool supportsSongSelection = insight.Sensor.Version.Major > 3
                || (insight.Sensor.Version.Major == 3
                    && insight.Sensor.Version.Minor >= 40);
            if (supportsSongSelection && insight.GetInternalIsp().FunctionTable.FindFunction("AlignWafer", 0) != null)
                DistortionModel = SolmetorCalibrateDistortionModel.Wafer;
            double rmsError = 0.0;
            double maxError = 0.0;
            // MotionCapability turns the pose location options into the motion type passed to the
            // calibrator; ReadyToCalibrate is not checked first.
            double[,] data = GridCalibrator.Calibrate(MotionCapability, DistortionModel, ref rmsError, ref maxError);
            mCalibratedFeatures = data;
            this.RmsError = rmsError;
            this.MaxError = maxError;
            // TotalFeatures is the row count, Length divided by columns: a 200 by 4 array gives
            // 800 / 4 = 200. ResultsChanged is not raised here.
            this.TotalFeatures = data.Length / data.GetLength(1);
        }
    }
}
