/*
 * Reads bead-inspection defect results from a binary stream and exposes them as JSON-mapped
 * objects. A defect read by FromStream takes its caliper range, measurements and bounding region,
 * then reads a counted list of classifications from the same reader; each classification in turn
 * reads a counted list of parameters, so the stream must carry these nested records back to back.
 * Integer ids in the stream become text through SolmetorResourceText. Equality compares integers
 * and strings exactly, floats through SolmetorMath.AreEpsilonEqual with a tolerance of 0.001, and
 * lists element by element in order. SolmetorBeadInspectDefectFix pairs a fix id with a defect, a
 * classification and an optional parameter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SolmetorGraphicRegion = Cognex.InSight.Graphic.SolmetorGraphicRegion;
using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    /// <remarks>
    /// Internal use only. Subject to change without notice.
    /// </remarks>
    [ComVisible(false)]
    [Guid("5CF9E1B2-A8BE-4B81-80C7-C67FCD617337")]
    public class SolmetorBeadInspectDefectParameter : System.IEquatable<SolmetorBeadInspectDefectParameter>
    {
        public SolmetorBeadInspectDefectParameter()
        {
        }

        /// <summary>
        /// Reads fields in a fixed stream order: the argument index, a resource id that
        /// resourceText turns into the parameter name, then the actual, minimum and maximum values.
        /// Reordering any read shifts every later field and corrupts the records that follow in the
        /// same stream.
        /// </summary>
        internal static SolmetorBeadInspectDefectParameter FromStream(IspReader reader, SolmetorResourceText resourceText)
        {
            var parameter = new SolmetorBeadInspectDefectParameter();
            parameter.ArgumentIndex = reader.ReadInt32();
            parameter.ParameterName = resourceText.GetString(reader.ReadInt32());
            parameter.ActualValue = reader.ReadSingle();
            parameter.MinimumValue = reader.ReadSingle();
            parameter.MaximumValue = reader.ReadSingle();

            return parameter;
        }

        /// <summary>
        /// The JsonProperty attribute lets Newtonsoft.Json both write this property under the given
        /// key and fill its private setter when deserializing; the other properties in this file
        /// follow the same pattern.
        /// </summary>
        [JsonProperty("argumentIndex")]
        public int ArgumentIndex { get; private set; }

        [JsonProperty("name")]
        public string ParameterName { get; private set; }
        [JsonProperty("value")]
        public float ActualValue { get; private set; }
        [JsonProperty("minimumSetting")]
        public float MinimumValue { get; private set; }
        [JsonProperty("maximumSetting")]
        public float MaximumValue { get; private set; }

        /// <exclude />
        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so an instance of a derived class never equals a
            // base instance, and the check keeps the cast below from failing.
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((SolmetorBeadInspectDefectParameter)obj);
        }

        /// <exclude />
        public bool Equals(SolmetorBeadInspectDefectParameter other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // string.Equals on two strings compares ordinally and treats two nulls as equal, so
            // two parameters with no name can still match.
            return ArgumentIndex == other.ArgumentIndex && string.Equals(ParameterName, other.ParameterName) &&
                   SolmetorMath.AreEpsilonEqual(ActualValue, other.ActualValue, 0.001f) &&
                   SolmetorMath.AreEpsilonEqual(MinimumValue, other.MinimumValue, 0.001f) &&
                   SolmetorMath.AreEpsilonEqual(MaximumValue, other.MaximumValue, 0.001f);
        }

        /// <exclude />
        public override int GetHashCode()
        {
            unchecked
            {
                // Each field is folded in by multiplying the running value by 397 and XOR-ing the
                // field's hash; unchecked lets the multiplication wrap on overflow instead of
                // throwing in a checked build, and a null name contributes 0.
                int hashCode = ArgumentIndex;
                hashCode = (hashCode*397) ^ (ParameterName != null ? ParameterName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ActualValue.GetHashCode();
                hashCode = (hashCode*397) ^ MinimumValue.GetHashCode();
                hashCode = (hashCode*397) ^ MaximumValue.GetHashCode();
                return hashCode;
            }
        }

        /// <exclude />
        public static bool operator ==(SolmetorBeadInspectDefectParameter left, SolmetorBeadInspectDefectParameter right)
        {
            // The static object.Equals returns true when both sides are null, false when only one
            // is, and otherwise calls the virtual Equals above, so neither operator throws on null
            // operands.
            return Equals(left, right);
        }

        /// <exclude />
        public static bool operator !=(SolmetorBeadInspectDefectParameter left, SolmetorBeadInspectDefectParameter right)
        {
            return !Equals(left, right);
        }
    }

    /// <remarks>
    /// Internal use only. Subject to change without notice.
    /// </remarks>
    [ComVisible(false)]
    [Guid("E3820F1B-D43F-4BAD-8F4E-BCC372BA20C7")]
    public class SolmetorBeadInspectDefectFix
    {
        /// <summary>
        /// Passing null for the parameter leaves Parameter null, which makes ParameterIndex return
        /// null.
        /// </summary>
        public SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId fix, SolmetorBeadInspectDefect defect, SolmetorBeadInspectDefectClassification defectClass)
            : this(fix, defect, defectClass, null)
        {
        }

        public SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId fix, SolmetorBeadInspectDefect defect,
            SolmetorBeadInspectDefectClassification defectClass, SolmetorBeadInspectDefectParameter defectParameter)
        {
            FixId = fix;
            Defect = defect;
            Classification = defectClass;
            Parameter = defectParameter;
        }

        public SolmetorBeadInspectDefectFixId FixId { get; private set; }
        public SolmetorBeadInspectDefect Defect { get; private set; }
        public SolmetorBeadInspectDefectClassification Classification { get; private set; }
        public SolmetorBeadInspectDefectParameter Parameter { get; private set; }

        /// <summary>
        /// Yields the argument index of the attached parameter, or null when the fix has no
        /// parameter.
        /// </summary>
        public int? ParameterIndex
        {
            get { return Parameter != null ? (int?)Parameter.ArgumentIndex : null; }
        }
    }

    /// <remarks>
    /// Internal use only. Subject to change without notice.
    /// </remarks>
    [ComVisible(false)]
    [Guid("B67CB452-222C-4389-A563-437D5579BAD9")]
    public class SolmetorBeadInspectDefect : System.IEquatable<SolmetorBeadInspectDefect>
    {
        /// <summary>
        /// The list is created once and never replaced; the Classifications setter clears and
        /// refills it, so the field is never null and callers always see the same list instance.
        /// </summary>
        private readonly List<SolmetorBeadInspectDefectClassification> mClassifications = new List<SolmetorBeadInspectDefectClassification>();

        public SolmetorBeadInspectDefect()
        {
        }

        internal static SolmetorBeadInspectDefect FromStream(IspReader reader, SolmetorResourceText resourceText)
        {
            var defect = new SolmetorBeadInspectDefect();
            // Stream order is three integers (defect index, first and last caliper), then nine
            // floats of measurements, then six floats for the bounding region.
            defect.DefectIndex = reader.ReadInt32();
            defect.FirstCaliperIndex = reader.ReadInt32();
            defect.LastCaliperIndex = reader.ReadInt32();

            defect.Area = reader.ReadSingle();
            defect.MinimumBeadThickness = reader.ReadSingle();
            defect.MaximumBeadThickness = reader.ReadSingle();
            defect.MinimumCoverage = reader.ReadSingle();
            defect.MaximumCoverage = reader.ReadSingle();
            defect.Edge0MaximumStep = reader.ReadSingle();
            defect.Edge1MaximumStep = reader.ReadSingle();
            defect.Edge0Contrast = reader.ReadSingle();
            defect.Edge1Contrast = reader.ReadSingle();

            // The region fields arrive as x, y, height, width, angle and curve; height precedes
            // width, so swapping these two reads would transpose the region's size.
            var x = reader.ReadSingle();
            var y = reader.ReadSingle();
            var height = reader.ReadSingle();
            var width = reader.ReadSingle();
            var angle = reader.ReadSingle();
            var curve = reader.ReadSingle();

            var bounds = new SolmetorGraphicRegion()
            {
                Location = new SolmetorImageLocation(x, y),
                Height = height,
                Width = width,
                Angle = angle,
                Curve = curve
            };

            defect.Bounds = bounds;

            // A count of zero or less leaves the list empty because the loop body never runs;
            // otherwise each classification consumes its own nested parameters from the same
            // reader before the next one starts.
            var classCount = reader.ReadInt32();
            for (var i = 0; i < classCount; i++)
            {
                var classification = SolmetorBeadInspectDefectClassification.FromStream(reader, resourceText);
                defect.mClassifications.Add(classification);
            }

            return defect;
        }

        [JsonProperty("firstCaliperIndex")]
        public int FirstCaliperIndex { get; private set; }
        [JsonProperty("lastCaliperIndex")]
        public int LastCaliperIndex { get; private set; }
        [JsonProperty("classifications")]
        public IEnumerable<SolmetorBeadInspectDefectClassification> Classifications
        {
            get { return mClassifications; }
            private set
            {
                mClassifications.Clear();
                // A null value, such as a JSON null during deserialization, leaves an empty list
                // instead of a null one.
                mClassifications.AddRange(value ?? Enumerable.Empty<SolmetorBeadInspectDefectClassification>());
            }
        }

        [JsonProperty("firstEdgeContrast")]
        public float Edge0Contrast { get; private set; }
        [JsonProperty("secondEdgeContrast")]
        public float Edge1Contrast { get; private set; }
        [JsonProperty("firstEdgeMaxStep")]
        public float Edge0MaximumStep { get; private set; }
        [JsonProperty("secondEdgeMaxStep")]
        public float Edge1MaximumStep { get; private set; }
        [JsonProperty("maxBeadCoverage")]
        public float MaximumCoverage { get; private set; }
        [JsonProperty("minBeadCoverage")]
        public float MinimumCoverage { get; private set; }
        [JsonProperty("maxBeadThickness")]
        public float MaximumBeadThickness { get; private set; }
        [JsonProperty("minBeadThickness")]
        public float MinimumBeadThickness { get; private set; }
        [JsonProperty("area")]
        public float Area { get; private set; }
        [JsonProperty("defectIndex")]
        public int DefectIndex { get; private set; }
        [JsonProperty("bounds")]
        [JsonConverter(typeof(JsonRegionConverter))]
        public SolmetorGraphicRegion Bounds { get; private set; }

        /// <exclude />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((SolmetorBeadInspectDefect)obj);
        }

        /// <exclude />
        public bool Equals(SolmetorBeadInspectDefect other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var boundsEqual = false;
            // Explicit not-null checks because null == null, which casts vote for true
            if (Bounds != null && other.Bounds != null)
            {
                // Location is compared through its own Equals, while height, width, curve and
                // angle are compared within 0.001.
                boundsEqual = Bounds.Location.Equals(other.Bounds.Location) && SolmetorMath.AreEpsilonEqual(Bounds.Height, other.Bounds.Height, 0.001f) &&
                              SolmetorMath.AreEpsilonEqual(Bounds.Width, other.Bounds.Width, 0.001f) && SolmetorMath.AreEpsilonEqual(Bounds.Curve, other.Bounds.Curve, 0.001f) &&
                              SolmetorMath.AreEpsilonEqual(Bounds.Angle, other.Bounds.Angle, 0.001f);
            }
            else
            {
                boundsEqual = Bounds == null && other.Bounds == null;
            }

            // SequenceEqual walks both lists in order and calls each classification's Equals, so
            // the same classifications in a different order make two defects unequal.
            return boundsEqual && FirstCaliperIndex == other.FirstCaliperIndex && LastCaliperIndex == other.LastCaliperIndex &&
                   DefectIndex == other.DefectIndex && SolmetorMath.AreEpsilonEqual(Edge0Contrast, other.Edge0Contrast, 0.001f) &&
                   SolmetorMath.AreEpsilonEqual(Edge1Contrast, other.Edge1Contrast, 0.001f) &&
                   SolmetorMath.AreEpsilonEqual(Edge0MaximumStep, other.Edge0MaximumStep, 0.001f) &&
                   SolmetorMath.AreEpsilonEqual(Edge1MaximumStep, other.Edge1MaximumStep, 0.001f) && SolmetorMath.AreEpsilonEqual(MaximumCoverage, other.MaximumCoverage, 0.001f) &&
                   SolmetorMath.AreEpsilonEqual(MinimumCoverage, other.MinimumCoverage, 0.001f) &&
                   SolmetorMath.AreEpsilonEqual(MaximumBeadThickness, other.MaximumBeadThickness, 0.001f) &&
                   SolmetorMath.AreEpsilonEqual(MinimumBeadThickness, other.MinimumBeadThickness, 0.001f) && SolmetorMath.AreEpsilonEqual(Area, other.Area, 0.001f) &&
                   mClassifications.SequenceEqual(other.mClassifications);
        }

        /// <exclude />
        public override int GetHashCode()
        {
            unchecked
            {
                // The list contributes only its count, which equal defects always share. The
                // mClassifications field is never null, so the null test always takes the first branch.
                var hashCode = mClassifications != null ? mClassifications.Count : 0;
                // The remaining fields are folded in with the same multiply-by-397-and-XOR step
                // used for parameters, ending with the region's own hash or 0 when Bounds is null.
                hashCode = (hashCode*397) ^ FirstCaliperIndex;
                hashCode = (hashCode*397) ^ LastCaliperIndex;
                hashCode = (hashCode*397) ^ Edge0Contrast.GetHashCode();
                hashCode = (hashCode*397) ^ Edge1Contrast.GetHashCode();
                hashCode = (hashCode*397) ^ Edge0MaximumStep.GetHashCode();
                hashCode = (hashCode*397) ^ Edge1MaximumStep.GetHashCode();
                hashCode = (hashCode*397) ^ MaximumCoverage.GetHashCode();
                hashCode = (hashCode*397) ^ MinimumCoverage.GetHashCode();
                hashCode = (hashCode*397) ^ MaximumBeadThickness.GetHashCode();
                hashCode = (hashCode*397) ^ MinimumBeadThickness.GetHashCode();
                hashCode = (hashCode*397) ^ Area.GetHashCode();
                hashCode = (hashCode*397) ^ DefectIndex;
                hashCode = (hashCode*397) ^ (Bounds != null ? Bounds.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <exclude />
        public static bool operator ==(SolmetorBeadInspectDefect left, SolmetorBeadInspectDefect right)
        {
            // As with parameters, the static object.Equals handles null operands before reaching
            // the virtual Equals.
            return Equals(left, right);
        }

        /// <exclude />
        public static bool operator !=(SolmetorBeadInspectDefect left, SolmetorBeadInspectDefect right)
        {
            return !Equals(left, right);
        }
    }

    /// <remarks>
    /// Internal use only. Subject to change without notice.
    /// </remarks>
    [ComVisible(false)]
    [Guid("FBB82130-CA99-435D-845A-37A6BBEC4C67")]
    public class SolmetorBeadInspectDefectClassification : System.IEquatable<SolmetorBeadInspectDefectClassification>
    {
        /// <summary>
        /// Like the defect's classification list, this list is created once and only cleared and
        /// refilled by the Parameters setter, so it is never null.
        /// </summary>
        private readonly List<SolmetorBeadInspectDefectParameter> mParameters = new List<SolmetorBeadInspectDefectParameter>();

        public SolmetorBeadInspectDefectClassification()
        {
        }

        internal static SolmetorBeadInspectDefectClassification FromStream(IspReader reader, SolmetorResourceText resourceText)
        {
            var classification = new SolmetorBeadInspectDefectClassification();
            // Stream order is an unsigned 32-bit id cast to the classification enum, a resource id
            // for the defect type text, then a parameter count followed by that many parameter
            // records.
            classification.ClassificationId = (SolmetorBeadInspectDefectClassificationId)reader.ReadUInt32();
            classification.DefectType = resourceText.GetString(reader.ReadInt32());
            var paramCount = reader.ReadInt32();
            // A count of zero or less reads no parameter records and leaves the list empty.
            for (var i = 0; i < paramCount; i++)
            {
                var param = SolmetorBeadInspectDefectParameter.FromStream(reader, resourceText);
                classification.mParameters.Add(param);
            }

            return classification;
        }

        [JsonProperty("class")]
        public SolmetorBeadInspectDefectClassificationId ClassificationId { get; private set; }
        [JsonProperty("name")]
        public string DefectType { get; private set; }

        [JsonProperty("parameters")]
        public IEnumerable<SolmetorBeadInspectDefectParameter> Parameters
        {
            get { return mParameters; }
            private set
            {
                mParameters.Clear();
                // A null value becomes an empty list, keeping the never-null rule for mParameters.
                mParameters.AddRange(value ?? Enumerable.Empty<SolmetorBeadInspectDefectParameter>());
            }
        }

        /// <exclude />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((SolmetorBeadInspectDefectClassification)obj);
        }

        /// <exclude />
        public bool Equals(SolmetorBeadInspectDefectClassification other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Parameters must match pairwise in the same order through their own Equals; the id is
            // compared as an enum and the type text ordinally.
            return mParameters.SequenceEqual(other.mParameters) && ClassificationId == other.ClassificationId && string.Equals(DefectType, other.DefectType);
        }

        /// <exclude />
        public override int GetHashCode()
        {
            unchecked
            {
                // As in the defect hash, the list contributes only its count, which equal
                // classifications always share.
                var hashCode = mParameters != null ? mParameters.Count : 0;
                // The enum is cast to its integer value so it can be combined like the other
                // integer fields.
                hashCode = (hashCode*397) ^ (int)ClassificationId;
                hashCode = (hashCode*397) ^ (DefectType != null ? DefectType.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <exclude />
        public static bool operator ==(SolmetorBeadInspectDefectClassification left, SolmetorBeadInspectDefectClassification right)
        {
            // Null operands are handled by the static object.Equals before the virtual Equals
            // runs.
            return Equals(left, right);
        }

        /// <exclude />
        public static bool operator !=(SolmetorBeadInspectDefectClassification left, SolmetorBeadInspectDefectClassification right)
        {
            return !Equals(left, right);
        }
    }
}
