namespace MivaNix.LineMax.Implementation
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System;
    using System.Linq;

    /// <summary>
    /// This class provides the operator for the LineMax search algorithm.
    /// <br/><br/>The LineMaxOperator returns an instance of the class LineMaxResults.
    /// </summary>
    public abstract class LineMaxOperatorBase : ChangedEventShareableBase
    {
        /// <summary>
        /// This is the flag that indicates whether RegionMode has changed in the change event.
        /// </summary>
        public const long SfRegionMode = 1;

        /// <summary>
        /// This is the flag that indicates whether ExpectedLineNormal has changed in the change event.
        /// </summary>
        public const long SfExpectedLineNormal = 2;

        /// <summary>
        /// This is the flag that indicates whether EdgeDetectionParams has changed in the change event.
        /// </summary>
        public const long SfEdgeDetectionParams = 4;

        /// <summary>
        /// This is the flag that indicates whether MaxNumLines has changed in the change event.
        /// </summary>
        public const long SfMaxNumLines = 8;

        /// <summary>
        /// This is the flag that indicates whether Polarity has changed in the change event.
        /// </summary>
        public const long SfPolarity = 16;

        /// <summary>
        /// This is the flag that indicates whether LineAngleTolerance has changed in the change event.
        /// </summary>
        public const long SfLineAngleTolerance = 32;

        /// <summary>
        /// This is the flag that indicates whether EdgeAngleTolerance has changed in the change event.
        /// </summary>
        public const long SfEdgeAngleTolerance = 64;

        /// <summary>
        /// This is the flag that indicates whether DistanceTolerance has changed in the change event.
        /// </summary>
        public const long SfDistanceTolerance = 128;

        /// <summary>
        /// This is the flag that indicates whether CoverageThreshold has changed in the change event.
        /// </summary>
        public const long SfCoverageThreshold = 256;

        /// <summary>
        /// This is the flag that indicates whether LengthThreshold has changed in the change event.
        /// </summary>
        public const long SfLengthThreshold = 512;

        /// <summary>
        /// This is the flag that indicates whether FittingMode has changed in the change event.
        /// </summary>
        public const long SfFittingMode = 1024;

        /// <summary>
        /// This is the flag that indicates whether Assurance has changed in the change event.
        /// </summary>
        public const long SfAssurance = 2048;

        /// <summary>
        /// This is the flag that indicates whether TimeoutEnabled has changed in the change event.
        /// </summary>
        public const long SfTimeoutEnabled = 4096;

        /// <summary>
        /// This is the flag that indicates whether Timeout has changed in the change event.
        /// </summary>
        public const long SfTimeout = 8192;

        /// <summary>
        /// This property returns the handle for the underlying object type "LineMaxOperatorBase".
        /// </summary>
        public abstract override IInteropHandle Handle { get; }

        /// <summary>
        /// This property controls how assured the user wants to be of the results of the seach. This is a value
        /// between 0.0 and 1.0, with 1.0 being fully assured, lower numbers increasing the need for more robust
        /// algorithm properties.
        /// <br/><br/>You can throw the Assurance error.
        /// </summary>
        public abstract double Assurance { get; set; }

        /// <summary>
        /// This property corresponds to "Minimum fraction of region covered by line". The range of
        /// this property is between 0.0 and 1.0.
        /// <br/><br/>You can throw ValueOutOfRange error.
        /// <br/><br/>Changing this property will raise the Changed event.
        /// </summary>
        public abstract double CoverageThreshold { get; set; }

        /// <summary>
        /// This property corresponds to "Maximum deviation of line position from region midpoint(% of long axis)".
        /// The range of this property is between 0.0 and 1.0.
        /// <br/><br/>You can throw ValueOutOfRange error.
        /// <br/><br/>Changing this property will raise the Changed event.
        /// </summary>
        public abstract double DistanceTolerance { get; set; }
        /// <summary>
        /// This property corresponds to "Edge angle difference stiffness (degree)". The range of this property is
        /// between 0.0 and 180.0.
        /// <br/><br/>You can throw ValueOutOfRange error.
        /// <br/><br/>Changing this property will raise the Changed event.
        /// </summary>
        public abstract double EdgeAngleTolerance { get; set; }

        /// <summary>
        /// This property corresponds to "Edge detection parameters".
        /// <br/><br/>Changing this property will raise the Changed event.
        /// </summary>
        public abstract LineMaxEdgeDetectionParams EdgeDetectionParams { get; set; }

        /// <summary>
        /// This property corresponds to "The expected normal of the line". The line normal is always relative
        /// to the input image's coordinate space. That is, the zero degree of the line normal always corresponds
        /// to the horizontal axis of an input image when the input image's tilt is zero.
        /// <br/><br/>You can throw ValueOutOfRange error.
        /// <br/><br/>Changing this property will raise the Changed event.
        /// </summary>
        public abstract CoordinateSpaceAngle ExpectedLineNormal
        {
            get;
            // A change to this value is reported with SfExpectedLineNormal (2).
            set;
        }

        /// <summary>
        /// This property controls how the line is fit to the edge points of an image within a region.
        /// </summary>
        public abstract LineMaxFittingModeConstants FittingMode
        {
            // A change here is reported with SfFittingMode (1024).
            get;
            // The enum has no explicit values, so Exhaustive is 0 and is the default, and RANSAC
            // is 1.
            set;
        }

        /// <summary>
        /// This property corresponds to "Minimum fraction of long axis that's covered by points in region when
        /// fitting line". The range of this property is between 0.0 and 1.0, approximately.
        /// <br/><br/>You can throw ValueOutOfRange error.
        /// <br/><br/>Changing this property will raise the Changed event.
        /// </summary>
        public abstract double LengthThreshold
        {
            // A change here is reported with SfLengthThreshold (512).
            get;
            set;
        }

        /// <summary>
        /// This property corresponds to the "Line angle difference range(degree)". The range of this property is
        /// 0.0 and 180.0.
        /// <br/><br/>You can throw ValueOutOfRange error.
        /// <br/><br/>Changing this property will raise the Changed event.
        /// </summary>
        public abstract double LineAngleTolerance
        {
            // Line and edge angle tolerances are separate settings in degrees, with separate
            // flags, 32 and 64.
            get;
            set;
        }

        /// <summary>
        /// This property corresponds to the "Max number of lines(0 for unlimitted)".
        /// <br/><br/>You can throw ValueOutOfRange error.
        /// <br/><br/>Changing this property will raise the Changed event.
        /// </summary>
        public abstract int MaxNumLines
        {
            // Zero does not mean no lines; per the summary it lifts the limit. A change is
            // reported with SfMaxNumLines (8).
            get;
            set;
        }

        /// <summary>
        /// This property corresponds to the "Polarity" of the lines, using four types of enumeration:
        /// LightToDark, DarkToLight, Either (lightvdark or darktolight), and Mixed
        /// (Mixed means you can have both lightvdark and darktolight lines in the same projection region).
        /// </summary>
        public abstract LineMaxPolarityConstants Polarity
        {
            // The Sf constants are distinct powers of two, so one Changed event can report several
            // changes; Polarity and MaxNumLines together give 16 | 8 = 24.
            get;
            // Polarity values are not flags: Either (3) and Mixed (4) are values of their own, and
            // any value here is reported with SfPolarity (16).
            set;
        }

        /// <summary>
        /// This property corresponds to "Searching mode".
        /// </summary>
        public abstract RegionModeConstants RegionMode
        {
            // A change is reported with SfRegionMode (1), the lowest flag bit.
            get;
            set;
        }

        /// <summary>
        /// This property contains the timeout (in ms).  After this amount of time
        /// has gone by without gtaining the search results, Execute will be aborted
        /// and no result will be returned. This value is only considered when the
        /// TimeoutEnabled property is set to true;
        /// <br/><br/>You can throw the Timeout error.
        /// </summary>
        public abstract double Timeout
        {
            // Timeout and TimeoutEnabled have separate flags, 8192 and 4096, so toggling the
            // switch does not report the timeout value as changed.
            get;
            set;
        }

        /// <summary>
        /// Determines whether Timeout is considered at the search runtime
        /// </summary>
        public abstract bool TimeoutEnabled
        {
            get;
            set;
        }

        #region Execute

        /// <summary>
        /// This method performs the LineMax search algorithm. The results are returned with an instance of LineMaxResults.
        /// <br/><br/>You can throw RangeMismatch error.
        /// </summary>
        public abstract LineMaxResults Execute(
            IImageCollection inputImages,
            IRegionCollection regions,
            Image8GreyCollection imageMasks,
            Int32Collection imageMaskOffsetXs,
            Int32Collection imageMaskOffsetYs);

        /// <summary>
        /// This method performs the LineMax search algorithm. The results are returned with an instance of LineMaxResults.
        /// </summary>
        public abstract LineMaxResults Execute(
            IImageCollection inputImages,
            IRegionCollection regions);

        /// <summary>
        /// This method performs the LineMax.
        /// </summary>
        public abstract LineMaxResults Execute(
            IImage inputImage,
            IRegion region,
            Image8Grey imageMask,
            int imageMaskOffsetX,
            int imageMaskOffsetY);

        /// <summary>
        /// This method performs the LineMax.
        /// </summary>
        public abstract LineMaxResults Execute(IImage inputImage, IRegion region);
        #endregion

        #region object

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // A null handle means the native operator is gone, so hashing throws
            // ObjectDisposedException.
            if (Handle == null) {
                throw new ObjectDisposedException(nameof(Handle));
            }
            // Wrappers over the same native operator share one address and so one hash.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (!(obj is LineMaxOperatorBase other)) {
                return false;
            }
            // Equality compares hashes taken from the native handle address, so any disposed
            // operand makes this throw.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <inheritdoc />
        public static bool operator ==(LineMaxOperatorBase a, LineMaxOperatorBase b)
        {
            // The cast to object avoids re-entering this operator; two nulls compare equal.
            if ((object)a == null) {
                return (object)b == null;
            }
            return a.Equals(b);
        }

        /// <inheritdoc />
        public static bool operator !=(LineMaxOperatorBase a, LineMaxOperatorBase b) => !(a == b);

        #endregion

    }
}
