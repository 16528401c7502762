using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;
using Newtonsoft.Json;
using Cognex.InSight;
using Cognex.InSight.Resources;
namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Defines the possible defect classifications for <see cref="SolmetorBeadInspectTool"/>.
    /// </summary>
    [ComVisible(false)]
    [Guid("FBB82130-CA99-435D-845A-37A6BBEC4C67")]
    public class SolmetorBeadInspectDefectClassification : IEquatable<SolmetorBeadInspectDefectClassification>
    {
        // Helps keeps the parameters of a defect, but isn't really that useful, as they are visible at a higher level.

        private readonly List<SolmetorBeadInspectDefectParameter> mParameters = new List<SolmetorBeadInspectDefectParameter>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorBeadInspectDefectClassification"/> class.
        /// </summary>
        public SolmetorBeadInspectDefectClassification()
        {
        }

        /// <summary>
        /// Reads one classification record from the stream. Fields are consumed in a fixed order:
        /// id, name index, parameter count, then each parameter, so the order must match what the
        /// sensor writes or every later field is misread.
        /// </summary>
        internal static SolmetorBeadInspectDefectClassification FromStream(IspReader reader, SolmetorResourceText resourceText)
        {
            // We don't need most of this information, but we should read it in anyway.

            SolmetorBeadInspectDefectClassification defectClass = new SolmetorBeadInspectDefectClassification();
            // The raw value is cast to the enum without a range check, so an unknown id from the
            // sensor is kept as a plain number.
            defectClass.ClassificationId = (SolmetorBeadInspectDefectClassificationId)reader.ReadUInt32();
            // The stream holds an index into the resource text table, not the text itself; the
            // name is looked up here.
            defectClass.DefectType = resourceText.GetString(reader.ReadInt32());

            // A count of zero or below leaves the parameter list empty; the loop body never runs.
            var numberOfParameters = reader.ReadInt32();
            for (var j = 0; j < numberOfParameters; ++j)
            {
                // Each parameter consumes its own bytes, so all of them must be read even when
                // unused, to keep the reader positioned for the next record.
                var parameter = SolmetorBeadInspectDefectParameter.FromStream(reader, resourceText);
                defectClass.mParameters.Add(parameter);
            }

            return defectClass;
        }

        /// <summary>
        /// Gets the raw classification ID.
        /// </summary>
        [JsonProperty("class")]
        public SolmetorBeadInspectDefectClassificationId ClassificationId { get; private set; }

        /// <summary>
        /// Gets the defect type.
        /// </summary>
        [JsonProperty("name")]
        public string DefectType { get; private set; }

        /// <summary>
        /// Gets the defect parameters.
        /// </summary>
        [JsonProperty("parameters")]
        public IEnumerable<SolmetorBeadInspectDefectParameter> Parameters
        {
            // Returns the live backing list, so callers that cast it back to a list can change
            // this object.
            get { return mParameters; }
            private set
            {
                // The private setter is used by JSON deserialization; it replaces the contents
                // instead of the list, keeping the readonly field intact.
                mParameters.Clear();
                // A null value from JSON becomes an empty list rather than a null collection.
                mParameters.AddRange(value ?? Enumerable.Empty<SolmetorBeadInspectDefectParameter>());
            }
        }

        #region IEquatable

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Exact type match, so a subclass instance never compares equal to a base instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((SolmetorBeadInspectDefectClassification)obj);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(SolmetorBeadInspectDefectClassification other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Parameters must match in the same order, and the name comparison is ordinal and case
            // sensitive.
            return mParameters.SequenceEqual(other.mParameters) && ClassificationId == other.ClassificationId && string.Equals(DefectType, other.DefectType, StringComparison.Ordinal);
        }

        // NOTE: In the System.Object base class, GetHashCode() is defined as virtual (so we should probably
        //  override it when overriding Equals()).

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            unchecked
            {
                // The list adds only its count, which classifications equal by Equals share.
                int hashCode = (mParameters != null ? mParameters.Count : 0);
                hashCode = (hashCode * 397) ^ (int)ClassificationId;
                hashCode = (hashCode * 397) ^ (DefectType != null ? DefectType.GetHashCode() : 0);
                return hashCode;
            }
        }

        // NOTE: Since (== / !=) can accept null values, we do need to do the usual ReferenceEquals() check, and return the appropriate value.

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        ///   <c>true</c> if the parameter <paramref name="left" /> is 
        ///   equal to the parameter <paramref name="right" />; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(SolmetorBeadInspectDefectClassification left, SolmetorBeadInspectDefectClassification right)
        {
            // object.Equals handles null on either side before calling the overridden Equals, so
            // the operator never throws on null.
            return object.Equals(left, right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        ///   <c>true</c> if the parameter <paramref name="left" /> is 
        ///   not equal to the parameter <paramref name="right" />; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(SolmetorBeadInspectDefectClassification left, SolmetorBeadInspectDefectClassification right)
        {
            return !object.Equals(left, right);
        }
        #endregion
    }

    /// <summary>
    /// Describes a possible fix for a defect.  This is the way to programmatically fix
    /// defects (this is also the way the HMI does it).
    /// </summary>
    [ComVisible(false)]
    [Guid("E3820F1B-D43F-4BAD-8F4E-BCC372BA20C7")]
      public class SolmetorBeadInspectDefectFix
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorBeadInspectDefectFix"/> class.
        /// </summary>
        /// <param name="fix">The fix.</param>
        /// <param name="defect">The defect.</param>
        /// <param name="defectClass">The defect class.</param>
        public SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId fix, SolmetorBeadInspectDefect defect, SolmetorBeadInspectDefectClassification defectClass) : this(fix, defect, defectClass, null)
        {
            // intentionally left blank
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorBeadInspectDefectFix"/> class.
        /// </summary>
        /// <param name="fix">The fix.</param>
        /// <param name="defect">The defect.</param>
        /// <param name="defectClass">The defect class.</param>
        /// <param name="defectParameter">The defect parameter.</param>
        public SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId fix, SolmetorBeadInspectDefect defect, SolmetorBeadInspectDefectClassification defectClass, SolmetorBeadInspectDefectParameter defectParameter)
        {
            FixId = fix;
            Defect = defect;
            Classification = defectClass;
            Parameter = defectParameter;
        }

        /// <summary>
        /// Gets the ID of the fix.
        /// </summary>
        public SolmetorBeadInspectDefectFixId FixId { get; private set; }

        /// <summary>
        /// Gets the defect.
        /// </summary>
        public SolmetorBeadInspectDefect Defect { get; private set; }

        /// <summary>
        /// Gets the defect classification.
        /// </summary>
        public SolmetorBeadInspectDefectClassification Classification { get; private set; }

        /// <summary>
        /// Gets the defect parameter.
        /// </summary>
        public SolmetorBeadInspectDefectParameter Parameter { get; private set; }

        /// <summary>
        /// Gets the argument index of the parameter.
        /// </summary>
        /// <remarks>
        /// This value is used to convert the argument index of a parameter in the expression language
        /// into a human readable string.  The argument index starts at zero.
        /// </remarks>
        public int? ParameterIndex
        {
            get
            {
                // A fix built without a parameter reports no index; Fix sends -1 in that case.
                if (null == Parameter)
                {
                    return (int?) null;
                }
                return Parameter.ArgumentIndex;
            }
        }
    }

    /// <summary>
    /// Defines the possible parameters for a <see cref="SolmetorBeadInspectDefectClassification"/>.
    /// </summary>
    [ComVisible(false)]
    [Guid("5CF9E1B2-A8BE-4B81-80C7-C67FCD617337")]
      public class SolmetorBeadInspectDefectParameter : IEquatable<SolmetorBeadInspectDefectParameter>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorBeadInspectDefectParameter"/> class.
        /// </summary>
        public SolmetorBeadInspectDefectParameter()
        {
        }

        /// <summary>
        /// Reads one parameter record in the fixed order: argument index, name index, actual,
        /// minimum, maximum. Changing the order misaligns the stream.
        /// </summary>
        internal static SolmetorBeadInspectDefectParameter FromStream(IspReader reader, SolmetorResourceText resourceText)
        {
            // Most of this information we don't actually need, but we do need to read it in.

            var parameter = new SolmetorBeadInspectDefectParameter
            {
                ArgumentIndex = reader.ReadInt32(),
                ParameterName = resourceText.GetString(reader.ReadInt32()),
                ActualValue = reader.ReadSingle(),
                MinimumValue = reader.ReadSingle(),
                MaximumValue = reader.ReadSingle()
            };

            return parameter;
        }

        /// <summary>
        /// Gets the argument index of this parameter.
        /// </summary>
        /// <remarks>
        /// This value is used to convert the argument index of a parameter in the expression language
        /// into a human readable string.  In the UI this string is present in the list view.
        /// 
        /// Argument index starts at zero.
        /// </remarks>
        [JsonProperty("argumentIndex")]
        public int ArgumentIndex { get; private set; }

        /// <summary>
        /// Gets the parameter name.
        /// </summary>
        [JsonProperty("name")]
        public string ParameterName { get; private set; }

        /// <summary>
        /// Gets the actual value.
        /// </summary>
        [JsonProperty("value")]
        public float ActualValue { get; private set; }

        /// <summary>
        /// Gets the minimum setting.
        /// </summary>
        [JsonProperty("minimumSetting")]
        public float MinimumValue { get; private set; }

        /// <summary>
        /// Gets the maximum setting.
        /// </summary>
        [JsonProperty("maximumSetting")]
        public float MaximumValue { get; private set; }

        #region IEquatable

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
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

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(SolmetorBeadInspectDefectParameter other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Float fields compare within 0.001, so for example 1.0004 and 1.0 are equal; the name
            // comparison uses the default ordinal comparison.
            return ArgumentIndex == other.ArgumentIndex
                && string.Equals(ParameterName, other.ParameterName)
                && SolmetorMath.AreEpsilonEqual(ActualValue, other.ActualValue, 0.001f)
                && SolmetorMath.AreEpsilonEqual(MinimumValue, other.MinimumValue, 0.001f)
                && SolmetorMath.AreEpsilonEqual(MaximumValue, other.MaximumValue, 0.001f);
        }

        // NOTE: In the System.Object base class, GetHashCode() is defined as virtual (so we should probably
        //  override it when overriding Equals()).

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = ArgumentIndex;
                hashCode = (hashCode * 397) ^ (ParameterName != null ? ParameterName.GetHashCode() : 0);
                // The hash uses exact float values while Equals allows a 0.001 tolerance, so
                // values such as 1.0004 and 1.0 are equal but may hash differently.
                hashCode = (hashCode * 397) ^ ActualValue.GetHashCode();
                hashCode = (hashCode * 397) ^ MinimumValue.GetHashCode();
                hashCode = (hashCode * 397) ^ MaximumValue.GetHashCode();
                return hashCode;
            }
        }

        // NOTE: Since (== / !=) can accept null values, we do need to do the usual ReferenceEquals() check, and return the appropriate value.

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        ///   <c>true</c> if the parameter <paramref name="left" /> is 
        ///   equal to the parameter <paramref name="right" />; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(SolmetorBeadInspectDefectParameter left, SolmetorBeadInspectDefectParameter right)
        {
            return object.Equals(left, right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        ///   <c>true</c> if the parameter <paramref name="left" /> is 
        ///   not equal to the parameter <paramref name="right" />; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(SolmetorBeadInspectDefectParameter left, SolmetorBeadInspectDefectParameter right)
        {
            return !object.Equals(left, right);
        }
        #endregion
    }


}
