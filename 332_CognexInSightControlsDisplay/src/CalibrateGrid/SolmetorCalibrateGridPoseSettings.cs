using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.CalibrateGrid {
    /// <summary>
    /// Only the pose and the feature region are saved as tag data; the image, features, neighbors
    /// and origin/axis locations are runtime state and are never written.
    /// </summary>
    public class SolmetorCalibrateGridPoseSettings : ISolmetorTagData {
        //TAG extensions
        private double mPoseX;					//calibration grid x 
        private double mPoseY;					//calibration grid y 
        private double mPoseAngle;				//calibration grid angle
        //regular class members...
        private Graphic.SolmetorGraphic4Side mFeatureRegion;	//this is a region of interest that allows you to specify the area on the calibration grid that is considered important.
        private Graphic.SolmetorGraphic4Side mDefaultFeatureRegion;

        private SolmetorImage mImage;        //the image to use in the <see cref="SolmetorCalibrateGridGenerator"/> class

        private SolmetorFeatureLocation mOrigin;
        private SolmetorFeatureLocation mXAxis;
        private SolmetorFeatureLocation mYAxis;

        private double[,] mFeatures;
        private Cognex.InSight.Internal.SolmetorCalibrateGrid.NeighborInfo[,] mNeighbors;

        /// <summary>
        /// These tag strings are the saved keys, so changing one stops older saved data from being
        /// read back.
        /// </summary>
        private const string PoseXTag = "X";
        private const string PoseYTag = "Y";
        private const string PoseAngleTag = "A";
        private const string FeatureRegionTag = "FR";

        /// <summary>
        /// Construction
        /// </summary>
        public SolmetorCalibrateGridPoseSettings() {
            CreateFeatureRegion();
            CreateFeatureLocations();
        }

        /// <summary>
        /// Construction with SolmetorInSight
        /// </summary>
        /// <param name="InSight"></param>
        public SolmetorCalibrateGridPoseSettings(SolmetorInSight InSight) {
            // A null InSight falls back to a 640x480 region.
            CreateFeatureRegion(InSight);
            CreateFeatureLocations();
        }

        /// <summary>
        /// Copy construction
        /// </summary>
        /// <param name="other">Another SolmetorCalibrationGridPoseSettings</param>
        public SolmetorCalibrateGridPoseSettings(SolmetorCalibrateGridPoseSettings other) {
            PoseX = other.PoseX;
            PoseY = other.PoseY;
            PoseAngle = other.PoseAngle;
            // Both the current and default regions are copied, so assigning null later restores
            // the other object's default.
            if (other.FeatureRegion != null) {
                FeatureRegion = new Graphic.SolmetorGraphic4Side(other.FeatureRegion);
                mDefaultFeatureRegion = new Graphic.SolmetorGraphic4Side(other.mDefaultFeatureRegion);
            } else {
                CreateFeatureRegion();
            }
            // Feature locations are not copied; they start unmatched at index -1.
            CreateFeatureLocations();
        }

        /// <summary>
        /// Compare two SolmetorCalibrationGridPoseSettings
        /// </summary>
        /// <param name="other">The other SolmetorCalibrationGridPoseSettings to compare to</param>
        /// <returns>true if the objects are equal and false otherwise</returns>
        public bool Equivalent(SolmetorCalibrateGridPoseSettings other) {
            // Pose values are compared exactly, and the image, features and feature locations are
            // not compared.
            if (other == null || (PoseX != other.PoseX) || (PoseY != other.PoseY) || (PoseAngle != other.PoseAngle)) {
                return false;
            }
            if (FeatureRegion == null && other.FeatureRegion == null) {
                return true;
            }
            if (FeatureRegion == null || other.FeatureRegion == null) {
                return false;
            }
            // Only the four corners are compared, not colour or style.
            if (FeatureRegion.Point0 == other.FeatureRegion.Point0 && FeatureRegion.Point1 == other.FeatureRegion.Point1 &&
                FeatureRegion.Point2 == other.FeatureRegion.Point2 && FeatureRegion.Point3 == other.FeatureRegion.Point3) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clone method that will dereference all properties
        /// </summary>
        /// <returns>A new SolmetorCalibrateGridPoseSettings object</returns>
        public object Clone() {
            // Because this uses the copy constructor, the image, features and neighbors are not
            // carried over.
            return new SolmetorCalibrateGridPoseSettings(this);
        }

        #region Reader

        /// <summary>
        /// Initializing constructor for <see cref="SolmetorCalibrateGridPoseSettings"/> that reads data from the contained <see cref="SolmetorTagReader"/>
        /// </summary>
        /// <param name="reader">The <see cref="SolmetorTagReader"/> that contains the data</param>
        internal SolmetorCalibrateGridPoseSettings(SolmetorTagReader reader)
            : this() {                          //make sure this is constructed before we read
            string tag;
            object data;
            while ((tag = reader.Next(out data)) != null) {
                switch (tag) {
                case PoseXTag:
                    PoseX = (double)(data);
                    break;
                case PoseYTag:
                    PoseY = (double)(data);
                    break;
                case PoseAngleTag:
                    PoseAngle = (double)(data);
                    break;
                case FeatureRegionTag:
                    float[] pt = (float[])data;
                    // A loaded region also becomes the new default.
                    CreateFeatureRegion(pt);
                    break;
                }
            }
        }

        /// <summary>
        /// Create the feature locations: define the Origin, the x-axis point and y-axis point
        /// </summary>
        private void CreateFeatureLocations() {
            // An index of -1 means no detected feature has been matched yet.
            Origin = new SolmetorFeatureLocation(-1, 0, 0);
            XAxis = new SolmetorFeatureLocation(-1, 0, 0);
            YAxis = new SolmetorFeatureLocation(-1, 0, 0);
        }

        /// <summary>
        /// Create a feature region around the image.
        /// </summary>
        private void CreateFeatureRegion() {
            if (mDefaultFeatureRegion == null) {
                // An empty rectangle is replaced by the 640x480 fallback.
                CreateFeatureRegion(new System.Drawing.Rectangle(0, 0, 0, 0));
            } else {
                mFeatureRegion = new Graphic.SolmetorGraphic4Side(mDefaultFeatureRegion);
            }
        }

        /// <summary>
        /// Create a feature region around the image.
        /// </summary>
        private void CreateFeatureRegion(SolmetorInSight InSight) {
            System.Drawing.Rectangle rec;
            if (InSight != null) {
                // Subtracting 1 makes Right and Bottom the last pixel index; for example, a width
                // of 640 gives corner columns 0 and 639.
                rec = new System.Drawing.Rectangle(0, 0, InSight.Sensor.ProcessorConstants.ImageWidth - 1, InSight.Sensor.ProcessorConstants.ImageHeight - 1);
            } else {
                rec = new System.Drawing.Rectangle(0, 0, 640 - 1, 480 - 1);
            }
            CreateFeatureRegion(rec);
        }

        /// <summary>
        /// Create a feature region around the image.
        /// </summary>
        private void CreateFeatureRegion(System.Drawing.Rectangle rec) {
            if (rec.IsEmpty) {
                rec = new System.Drawing.Rectangle(0, 0, 640 - 1, 480 - 1);
            }
            // The corners go top-left, bottom-left, bottom-right, top-right, each as an (x, y)
            // pair.
            float[] pt = new float[]{rec.Left, rec.Top,
                                                rec.Left, rec.Bottom,
                                                rec.Right, rec.Bottom,
                                                rec.Right, rec.Top};
            CreateFeatureRegion(pt);
        }

        /// <summary>
        /// Create a feature region around the image.
        /// </summary>
        private void CreateFeatureRegion(float[] pt) {
            // create a 4-side region around the image
            Graphic.SolmetorGraphic4Side graph = new Graphic.SolmetorGraphic4Side(
                                            SolmetorCellLocation.Invalid,
                                            new SolmetorImageLocation[]{new SolmetorImageLocation(pt[1], pt[0]),
                                                                new SolmetorImageLocation(pt[3], pt[2]),
                                                                new SolmetorImageLocation(pt[5], pt[4]),
                                                                new SolmetorImageLocation(pt[7], pt[6])},
                                            null);
            if (graph != null) {
                graph.Color = System.Drawing.Color.Blue;
                graph.Style = Graphic.SolmetorDisplayable4SideStyle.SolidLines;
            }
            mFeatureRegion = graph;
            // The default is kept as a separate copy, so edits to the current region do not change
            // what a null assignment restores.
            mDefaultFeatureRegion = new Graphic.SolmetorGraphic4Side(graph);
        }


        #endregion

        #region Writer

        void ISolmetorTagData.Write(SolmetorTagWriter writer) {
            writer.Write(PoseXTag, PoseX);
            writer.Write(PoseYTag, PoseY);
            writer.Write(PoseAngleTag, PoseAngle);
            // A null region is simply not written, and reading then keeps the constructed default.
            if (FeatureRegion != null) {
                float[] pt = new float[]{FeatureRegion.Point0.Column, FeatureRegion.Point0.Row,
                                        FeatureRegion.Point1.Column, FeatureRegion.Point1.Row,
                                        FeatureRegion.Point2.Column, FeatureRegion.Point2.Row,
                                        FeatureRegion.Point3.Column, FeatureRegion.Point3.Row};
                writer.Write(FeatureRegionTag, pt);
            }
        }

        bool ISolmetorTagData.ShouldWrite {
            get { return true; }
        }
        #endregion

        #region Properties

        public double PoseX {
            get { return mPoseX; }
            set { mPoseX = value; }
        }

        public double PoseY {
            get { return mPoseY; }
            set { mPoseY = value; }
        }

        /// <summary>
        /// Gets or sets the angle of the grid
        /// </summary>
        public double PoseAngle {
            get { return mPoseAngle; }
            set { mPoseAngle = value; }
        }

        /// <summary>
        /// Gets or sets the region on the calibration grid that is considered important.
        /// </summary>
        public Graphic.SolmetorGraphic4Side FeatureRegion {
            get { return mFeatureRegion; }
            // Assigning null restores a copy of the default region instead of storing null.
            set {
                if (value == null) {
                    CreateFeatureRegion();
                } else {
                    // A non-null value is stored by reference, not copied, and the default is left
                    // unchanged.
                    mFeatureRegion = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the image to use
        /// </summary>
        public SolmetorImage Image {
            get { return mImage; }
            set { mImage = value; }
        }

        /// <summary>
        /// Get count of features detected for processing
        /// </summary>
        public int FeatureCount {
            get {
                if (mFeatures == null) {
                    return 0;
                }
                return mFeatures.GetLength(0);
            }
        }

        /// <summary>
        /// Get or set the features found by the generator tools.
        /// </summary>
        public double[,] Features {
            get { return mFeatures; }
            set {
                mFeatures = value;
                // Each assignment re-matches the origin and axes to the nearest feature within 5
                // units of their image positions; assigning null clears all three to -1.
                mOrigin.SetIndex(mFeatures, 5.0);
                mXAxis.SetIndex(mFeatures, 5.0);
                mYAxis.SetIndex(mFeatures, 5.0);
            }
        }

        internal Cognex.InSight.Internal.SolmetorCalibrateGrid.NeighborInfo[,] Neighbors {
            get { return mNeighbors; }
            set { mNeighbors = value; }
        }

        public SolmetorFeatureLocation Origin {
            get { return mOrigin; }
            set { mOrigin = value; }
        }

        public SolmetorFeatureLocation XAxis {
            get { return mXAxis; }
            set { mXAxis = value; }
        }

        public SolmetorFeatureLocation YAxis {
            get { return mYAxis; }
            set { mYAxis = value; }
        }

        #endregion

    }

    #region features structure to store locations of x-axis, y-axis and origin features
    /// <summary>
    /// Represents a location around a feature: index, x-location and y-location
    /// </summary>
    public class SolmetorFeatureLocation {
        private int mIndex;
        private double mImageX;
        private double mImageY;

        #region Properties
        public int Index {
            get { return mIndex; }
            set { mIndex = value; }
        }
        public double ImageX {
            get { return mImageX; }
            set { mImageX = value; }
        }
        public double ImageY {
            get { return mImageY; }
            set { mImageY = value; }
        }
        #endregion
        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="index">The index</param>
        /// <param name="imageX">The X coordinate of the image location</param>
        /// <param name="imageY">The Y coordinate of the image location</param>
        public SolmetorFeatureLocation(int index, double imageX, double imageY) {
            mIndex = index;
            mImageX = imageX;
            mImageY = imageY;
        }

        /// <summary>
        /// Loops through the given data parameter, computes the distance between this location and each point in data
        /// and sets this feature location's Index property to the index in data for which that distance is minimal and less
        /// than the given delta. If no such value is found, the Index property is set to -1.
        /// </summary>
        /// <param name="data">An array of (x,y)-coordinates for comparison</param>
        /// <param name="delta">The maximum distance for a point to be accepted</param>
        public void SetIndex(double[,] data, double delta) {
            // The index stays -1 when no point is closer than delta.
            int newIndex = -1;              //by default we set the index to -1
            double result = delta;
            if (data != null) {
                // Column 0 is read as x and column 1 as y, and any other columns are ignored. A
                // strict less-than means a tie keeps the earlier row; for example, with delta 5,
                // rows at distances 3 and 3 give the first one.
                for (int i = 0; i < data.GetLength(0); i++) {
                    double diffX = data[i, 0] - mImageX;
                    double diffY = data[i, 1] - mImageY;
                    double norm = Math.Sqrt(diffX * diffX + diffY * diffY);
                    if (norm < result) {
                        newIndex = i;
                        result = norm;
                    }
                }
            } else {
                // Null data clears the stored position as well as the index.
                Clear();
            }
            mIndex = newIndex;
        }

        /// <summary>
        /// Clear all values in this object
        /// </summary>
        public void Clear() {
            mIndex = -1;
            mImageX = -1;
            mImageY = -1;
        }
    }
    #endregion
}
