using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// This object stores the version information for an InSight host device.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorHostVersion : IComparable
    {
        /// <summary>
        /// A release type is an index into ReleaseTypeString, where 0 ("") means none.
        /// ReleaseTypeOrder[t] is the rank of type t in comparisons. The ranks give Alpha &lt; Beta
        /// &lt; Beta2 &lt; Demo &lt; MFG &lt; none &lt; CR &lt; CR1..CR4 &lt; CR5 &lt; PR1 &lt; PR2
        /// &lt; SR &lt; NTK &lt; Wafer. Both arrays must keep the same length and index order,
        /// because Parse and stored ints depend on the index.
        /// </summary>
        private static readonly string[] ReleaseTypeString =
        {
            "", "Beta", "Alpha", "CR", "CR1", "CR2", "CR3", "CR4", "PR1", "PR2", "SR", "MFG",
            "Beta2", "NTK", "Demo", "Wafer", "CR5"
        };

        /// <summary> Order of release types. </summary>
        private static readonly int[] ReleaseTypeOrder =
        {
            5, 1, 0, 6, 7, 8, 9, 10, 12, 13, 14, 4, 2, 15, 3, 16,
            11
        };

        /// <summary> Number of release types. </summary>
        private const int NumReleaseTypes = 17;

        /// <summary> Major version number. </summary>
        private readonly int mMajor;

        /// <summary> Minor version number. </summary>
        private readonly int mMinor;

        /// <summary> Revision number </summary>
        private readonly int mRevision;

        /// <summary> Release type (i.e. ntk, cr, rc). </summary>
        private readonly int mReleaseType;

        /// <summary> Build number. </summary>
        private readonly int mBuildNumber;

        /// <summary>
        /// Constructor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorHostVersion(int major, int minor, int revision, int releaseType, int buildNumber)
        {
            mMajor = major;
            mMinor = minor;
            mRevision = revision;
            mReleaseType = releaseType;
            mBuildNumber = buildNumber;
            // A negative release type is accepted. The range check is a Debug.Assert only, so
            // release builds accept any value.
            if (mReleaseType >= 0)
            {
                var i = mReleaseType;
                System.Diagnostics.Debug.Assert(i < ReleaseTypeString.Length);
            }
        }

        /// <summary>
        /// gets the major version number.
        /// </summary>
        public int Major
        {
            get { return mMajor; }
        }

        /// <summary>
        /// gets the minor version number.
        /// </summary>
        public int Minor
        {
            get { return mMinor; }
        }

        /// <summary>
        /// gets the revision number.
        /// </summary>
        public int Revision
        {
            get { return mRevision; }
        }

        /// <summary>
        /// gets the Release type ie: ntk, cr, rc.
        /// </summary>
        public string ReleaseType
        {
            get
            {
                // A negative or too-large release type is shown as "?".
                return (mReleaseType < 0) || (mReleaseType >= ReleaseTypeString.Length)
                           ? "?"
                           : ReleaseTypeString[mReleaseType];
            }
        }

        /// <summary>
        /// Returns the ReleaseType expressed as an int, for easier comparison.
        /// </summary>
        internal int ReleaseTypeInt
        {
            get { return mReleaseType; }
        }

        /// <summary>
        /// gets the build number
        /// </summary>
        public int BuildNumber
        {
            get { return mBuildNumber; }
        }

        /// <summary>
        /// Returns an indication whether the items of SolmetorHostVersion are ordered as specified in the version number.
        /// </summary>
        /// <param name="major">major</param>
        /// <param name="minor">minor</param>
        /// <param name="revision">revision</param>
        /// <returns>integer value determining sort order</returns>
        public int CompareTo(int major, int minor, int revision)
        {
            // Release type and build number are not compared here.
            var v = mMajor.CompareTo(major);
            if (v == 0)
            {
                v = mMinor.CompareTo(minor);
            }

            if (v == 0)
            {
                v = mRevision.CompareTo(revision);
            }

            return v;
        }

        /// <summary>
        /// Returns an indication whether the items of SolmetorHostVersion are ordered as specified in the version number.
        /// </summary>
        /// <param name="major">major</param>
        /// <param name="minor">minor</param>
        /// <param name="revision">revision</param>
        /// <param name="releaseType">release type</param>
        /// <param name="buildNumber">build number</param>
        /// <returns>integer value determining sort order</returns>
        public int CompareTo(int major, int minor, int revision, int releaseType, int buildNumber)
        {
            var v = mMajor.CompareTo(major);
            if (v == 0)
            {
                v = mMinor.CompareTo(minor);
            }

            if (v == 0)
            {
                v = mRevision.CompareTo(revision);
            }

            if (v == 0)
            {
                // Build number is compared before release type, so release type only breaks ties
                // between equal builds. For example, 5.1.0 Beta (300) is greater than 5.1.0 (200).
                v = mBuildNumber.CompareTo(buildNumber);
            }

            // Only the argument's release type is range-checked. If it is out of range, release
            // type is ignored. This instance's type is used as an index directly, so it must be
            // 0–16 or this throws IndexOutOfRangeException.
            if ((v == 0) && ((releaseType >= 0) && (releaseType < ReleaseTypeOrder.Length)))
            {
                v = (ReleaseTypeOrder[mReleaseType].CompareTo(ReleaseTypeOrder[releaseType]));
            }

            return v;
        }

        /// <summary>
        /// Parses the given text in version number form.
        /// Throws an ArgumentException for any string in the wrong format.
        /// </summary>
        public static SolmetorHostVersion Parse(string text)
        {
            // For null or empty text, the empty token reaches int.Parse, which throws
            // FormatException.
            text = text ?? "";
            // Splits on single spaces, so "5.1.0 Beta (300)" gives three tokens. Repeated spaces
            // produce empty tokens that count toward the limit of three.
            var tokens = text.Trim().Split(new[] { ' ' });
            if ((tokens.Length <= 0) || (tokens.Length > 3))
            {
                throw new ArgumentException("InvalidVersionString");
            }

            var versionTokens = tokens[0].Split(new[] { '.' });
            // Two to four dotted parts are accepted. The fourth part is never read, and a missing
            // revision becomes 0.
            if ((versionTokens.Length <= 1) || (versionTokens.Length > 4))
            {
                throw new ArgumentException("InvalidVersionString");
            }

            var major = int.Parse(versionTokens[0], CultureInfo.InvariantCulture);
            var minor = int.Parse(versionTokens[1], CultureInfo.InvariantCulture);
            var revision = versionTokens.Length > 2 ? int.Parse(versionTokens[2], CultureInfo.InvariantCulture) : 0;
            var buildNumber = 0;
            var releaseType = 0;
            if (tokens.Length > 1)
            {
                // The build number is taken from the last token only when it is in parentheses,
                // e.g. "(300)" gives 300. Otherwise it stays 0.
                var token = tokens[tokens.Length - 1];
                if (token.StartsWith("(") && token.EndsWith(")"))
                {
                    buildNumber = int.Parse(token.Substring(1, token.Length - 2),
                                            CultureInfo.InvariantCulture);
                }

                // The second token is only matched as a release type when it has neither
                // parenthesis, so in "5.1.0 (300)" it is skipped. An unmatched name leaves release
                // type 0.
                token = tokens[1];
                if (!token.StartsWith("(") && !token.EndsWith(")"))
                {
                    for (var i = 0; i < ReleaseTypeString.Length; i++)
                    {
                        // Matching ignores case, so "beta" gives 1.
                        if (string.Compare(token, ReleaseTypeString[i], true, CultureInfo.InvariantCulture) == 0)
                        {
                            releaseType = i;
                            break;
                        }
                    }
                }
            }

            return new SolmetorHostVersion(major, minor, revision, releaseType, buildNumber);
        }


        /// <summary>
        /// Returns the string representation of this version
        /// in the form "X.YY.ZZ (Build)" where:
        /// <para>
        /// X = Major Version<br/>
        /// YY = Minor Version<br/>
        /// ZZ = Revision<br/>
        /// Build = Build Number<br/>
        /// Leading zeros are included on formats with less than two characters,
        /// for example: "7.10.14 (328)" or "7.52.18 (328)"
        /// </para>
        /// </summary>
        public override string ToString()
        {
            // An empty release type is left out of the text. Minor and revision are padded to two
            // digits: 7.5.3 Beta build 12 gives "7.05.03 Beta (12)", which Parse reads back.
            var s = ReleaseType;
            if (s.Length == 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1:D2}.{2:D2} ({3})", mMajor, mMinor, mRevision,
                                     mBuildNumber);
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}.{1:D2}.{2:D2} {3} ({4})", mMajor, mMinor, mRevision,
                                 s, mBuildNumber);
        }

        #region equality operators

        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is SolmetorHostVersion))
            {
                return false;
            }

            // Equality uses CompareTo, so it agrees with the ordering.
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Gets the hash code, suitable for hashed collection classes.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal versions have equal fields and therefore equal hashes.
            return mMajor ^ mMinor ^ mRevision ^ mReleaseType ^ mBuildNumber;
        }

        // The standard defintion of these operators
        public static bool operator ==(SolmetorHostVersion v1, SolmetorHostVersion v2)
        {
            // The casts to object prevent this operator from calling itself.
            if ((object)v1 == null && (object)v2 == null)
            {
                return true; // v1 and v2 both null
            }

            if ((object)v1 == null || (object)v2 == null)
            {
                return false; // v1 xor v2 null (null not equal v1)
            }

            // Both are non-null
            return (v1.CompareTo(v2) == 0); // CompareTo takes care of null argument v2
        }

        // The standard defintion of these operators
        public static bool operator !=(SolmetorHostVersion v1, SolmetorHostVersion v2)
        {
            if ((object)v1 == null && (object)v2 == null)
            {
                return false; // v1 and v2 both null
            }

            if ((object)v1 == null || (object)v2 == null)
            {
                return true; // v1 xor v2 null (null not equal v1)
            }

            // Both are non-null
            return (v1.CompareTo(v2) != 0); // CompareTo takes care of null argument v2
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // if obj is null, return greater value
                return 1;
            }

            if (obj is SolmetorHostVersion)
            {
                var v = (SolmetorHostVersion)obj;
                return CompareTo(v.mMajor, v.mMinor, v.mRevision, v.mReleaseType, v.mBuildNumber);
            }

            throw new ArgumentException("HostVersionArgumentException");
        }

        #endregion
    } // end sealed class SolmetorHostVersion
}
