using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;

using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Sensor {

  /// <summary>
  /// Stores and provides methods to compare InSight version numbers.
  /// </summary>
  [Serializable]
  [
   SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Type", Justification = "TEC.Can't change after version 3.0's release."),
   Guid("5EEB35FC-CF3A-4528-AF7E-B605E7ED36DE")
  ]
  public sealed class SolmetorHostVersion : IComparable {
    /// <summary>
    /// This must equal the length of both ReleaseTypeString and ReleaseTypeOrder.
    /// </summary>
    const int NumReleaseTypes = 17;

    /// <summary>
    /// A string's index is the numeric release type. Index 0, the empty string, is the plain
    /// release.
    /// </summary>
    static readonly string[] ReleaseTypeString =
                      {"", "Beta", "Alpha","CR","CR1","CR2","CR3","CR4","PR1","PR2","SR","MFG",
                           "Beta2","NTK","Demo","Wafer","CR5"};

    // Release types are sorted by appropriateness for the "latest" release.
    static readonly int[] ReleaseTypeOrder =
                       {5 ,1 ,0 ,6 ,7 ,8 ,9 ,10 ,12 ,13 ,14 ,4 ,2 ,15, 3, 16, 11 };

    readonly int mMajor;
    readonly int mMinor;
    readonly int mRevision;
    readonly int mReleaseType;
    readonly int mBuildNumber;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal SolmetorHostVersion(int major, int minor, int revision, int releaseType, int buildNumber) {
      mMajor = major;
      mMinor = minor;
      mRevision = revision;
      mReleaseType = releaseType;
      mBuildNumber = buildNumber;
    }

    /// <summary>
    /// Returns the Major portion of the version.
    /// </summary>
    public int Major {
      get { return mMajor; }
    }

    /// <summary>
    /// Returns the Minor portion of the version.
    /// </summary>
    public int Minor {
      get { return mMinor; }
    }

    /// <summary>
    /// Return the Revision portion of the version.
    /// </summary>
    public int Revision {
      get { return mRevision; }
    }

    /// <summary>
    /// Return the Release type of the version.
    /// </summary>
    /// <example>
    /// <para>Possible values include:</para>
    /// <para>&quot;Alpha&quot;</para>
    /// <para>&quot;Beta&quot;</para>
    /// <para>&quot;CR#&quot;</para>
    /// <para>&quot;PR#&quot;</para>
    /// <para>&quot;SR&quot;</para>
    /// </example>
    public string ReleaseType {
      get {
        // An out-of-range release type gives "?" rather than throwing.
        if (mReleaseType < 0 || mReleaseType >= ReleaseTypeString.Length)
          return "?";
        else
          return ReleaseTypeString[mReleaseType];
      }
    }

    internal int ReleaseTypeInt {
      get { return mReleaseType; }
    }

    /// <summary>
    /// Return the Build number portion of the version.
    /// </summary>
    public int BuildNumber {
      get { return mBuildNumber; }
    }

    /// <summary>
    /// Compares the current object to the specified version numbers.
    /// </summary>
    /// <param name="major">Major number.</param>
    /// <param name="minor">Minor number.</param>
    /// <param name="revision">Revision number.</param>
    /// <returns>
    /// A 32-bit signed integer that indicates the relative values of the
    /// objects.  It is set to 1 if the current object is larger and to
    /// -1 if the version provided is larger.
    /// </returns>
    public int CompareTo(int major, int minor, int revision) {
      // The release type and build number are ignored, so 7.59.00 Beta and 7.59.00 PR1 compare
      // equal here.
      int result;
      result = mMajor.CompareTo(major);
      if (result == 0) {
        result = mMinor.CompareTo(minor);
      }
      if (result == 0) {
        result = mRevision.CompareTo(revision);
      }
      return result;
    }

    /// <summary>
    /// Compares the current object to the specified version numbers.
    /// </summary>
    /// <param name="major">Major number.</param>
    /// <param name="minor">Minor number.</param>
    /// <param name="revision">Revision number.</param>
    /// <param name="releaseType">The numeric version of the release type.</param>
    /// <param name="buildNumber">The build number.</param>
    /// <returns>
    /// A 32-bit signed integer that indicates the relative values of the
    /// objects.  It is set to 1 if the current object is larger and to
    /// -1 if the version provided is larger.
    /// </returns>
    public int CompareTo(int major, int minor, int revision, int releaseType, int buildNumber) {
      int result;
      result = mMajor.CompareTo(major);
      if (result == 0) {
        result = mMinor.CompareTo(minor);
      }
      if (result == 0) {
        result = mRevision.CompareTo(revision);
      }
      // The build number is compared before the release type, so the release type only breaks a
      // tie between equal builds.
      if (result == 0) {
        result = mBuildNumber.CompareTo(buildNumber);
      }
      // An out-of-range releaseType argument skips this step. The object's own mReleaseType is
      // used as an index without a range check.
      if (result == 0 && releaseType >= 0 && releaseType < ReleaseTypeOrder.Length) {
        result = ReleaseTypeOrder[mReleaseType].CompareTo(ReleaseTypeOrder[releaseType]);
      }
      return result;
    }

    /// <summary>
    /// Creates a SolmetorHostVersion object using the string provided.
    /// </summary>
    /// <param name="text">Verbose Version string to parse.</param>
    /// <remarks>
    /// The text parameter must match the format of what is returned from
    /// the ToString method.
    /// </remarks>
    /// <returns>
    /// A SolmetorHostVersion object without any other checks.
    /// </returns>
    public static SolmetorHostVersion Parse(String text) {
      text = (text == null) ? "" : text;
      // The format is "M.N[.R[.x]] [TYPE] [(BUILD)]", split on single spaces. Repeated spaces
      // yield empty parts, which count toward the limit of three.
      string[] parts = text.Trim().Split(' ');
      //one part for 6.4 versions, 2-3 for more recent versions
      if (parts.Length <= 0 || parts.Length > 3) {
        throw new ArgumentException(Strings.InvalidVersionString());
      }
      string[] nums = parts[0].Split('.');
      // Two to four dotted numbers are allowed; a fourth number is accepted but ignored. Without a
      // third, the revision is 0.
      if (nums.Length <= 1 || nums.Length > 4) {
        throw new ArgumentException(Strings.InvalidVersionString());
      }
      int major = int.Parse(nums[0], CultureInfo.InvariantCulture);
      int minor = int.Parse(nums[1], CultureInfo.InvariantCulture);
      int revision = nums.Length > 2 ? int.Parse(nums[2], CultureInfo.InvariantCulture) : 0;
      int buildNumber = 0;
      int releaseType = 0;
      if (parts.Length > 1) {
        //third and possibly 4th entry shouldn't start or end with perens
        //first or second may be perens
        string s = parts[parts.Length - 1];
        if (s.StartsWith("(") && s.EndsWith(")")) {
          buildNumber = int.Parse(s.Substring(1, s.Length - 2), CultureInfo.InvariantCulture);
        }
        string rt = parts[1];
        //2nd entry (index 1) must be type - starts
        if (!rt.StartsWith("(") && !rt.EndsWith(")")) {
          for (int i = 0; i < SolmetorHostVersion.ReleaseTypeString.Length; i++) {
            if (String.Compare(rt, SolmetorHostVersion.ReleaseTypeString[i], true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
              releaseType = i;
              break;
            }
          }
        }
      }
      return new SolmetorHostVersion(major, minor, revision, releaseType, buildNumber);
    }

    /// <summary>
    /// Returns a completed string version of the version in the form M.NN.PP TYPE (BUILD).
    /// </summary>
    /// <example>
    /// <para>7.59.00 PR1 (16293)</para>
    /// <para>6.99.02 (12345)</para>
    /// </example>
    public override string ToString() {
      string releaseType = ReleaseType;
      if (releaseType.Length == 0) {
        // Minor and revision are padded to two digits. For example, version 6.99.2 build 12345
        // gives "6.99.02 (12345)".
        return string.Format(CultureInfo.InvariantCulture, Strings.NL("{0}.{1:D2}.{2:D2} ({3})"),
          mMajor, mMinor, mRevision, mBuildNumber);
      }
      return string.Format(CultureInfo.InvariantCulture, Strings.NL("{0}.{1:D2}.{2:D2} {3} ({4})"),
        mMajor, mMinor, mRevision, releaseType, mBuildNumber);
    }

    /// <summary>
    /// Determines if the provided object is equal to the current object.
    /// </summary>
    /// <param name="obj">A object to evaluate.</param>
    /// <returns>
    /// true if the provided object is equal to the current object,
    /// false otherwise.
    /// </returns>
    public override bool Equals(object obj) {
      if (obj == null || !(obj is SolmetorHostVersion))
        return false;

      // Equality follows CompareTo, so it depends on the release-type rank rather than the raw
      // index.
      return CompareTo(obj) == 0;
    }

    /// <summary>
    /// Returns a HashCode for this version object.
    /// </summary>
    /// <returns>A HashCode.</returns>
    public override int GetHashCode() {
      // Combines all five fields with XOR.
      return mMajor ^ mMinor ^  mRevision ^ mReleaseType ^ mBuildNumber;
    }

    /// <summary>
    /// Determines if two SolmetorHostVersions are equal.
    /// </summary>
    public static bool operator ==(SolmetorHostVersion v1, SolmetorHostVersion v2) {
      if ((object)v1 == null && (object)v2 == null)
        return true;

      if ((object)v1 == null || (object)v2 == null)
        return false;

      return v1.CompareTo(v2) == 0;
    }

    /// <summary>
    /// Determines if two SolmetorHostVersions are not equal.
    /// </summary>
    public static bool operator !=(SolmetorHostVersion v1, SolmetorHostVersion v2) {
      if ((object)v1 == null && (object)v2 == null)
        return false;

      if ((object)v1 == null || (object)v2 == null)
        return true;

      return !(v1.CompareTo(v2) == 0);
    }

    /// <summary>
    /// Compares the current object to the specified object.
    /// </summary>
    /// <param name="obj">An object to compare to this object.</param>
    /// <returns>
    /// A 32-bit signed integer that indicates the relative values of the
    /// objects.  It is set to 1 if the current object is larger and to
    /// -1 if the object provided is larger.
    /// </returns>
    public int CompareTo(object obj) {
      // Null sorts below any version.
      if (obj == null)
        return 1;

      if (obj is SolmetorHostVersion) {
        SolmetorHostVersion version = (SolmetorHostVersion) obj;
        return CompareTo(version.mMajor, version.mMinor, version.mRevision, version.mReleaseType, version.mBuildNumber);
      }

      throw new ArgumentException(Strings.HostVersionArgumentException());
    }
  }
}
