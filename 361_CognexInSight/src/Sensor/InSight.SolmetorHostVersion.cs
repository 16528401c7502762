namespace Cognex.InSight.Sensor
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Runtime.InteropServices;

	using Cognex.InSight.Resources;

	/// <summary>
	/// Represents the firmware version of a host.
	/// </summary>
	[Serializable]
	[Guid("5EEB35FC-CF3A-4528-AF7E-B605E7ED36DE")]
	public sealed class SolmetorHostVersion : IComparable
	{
		private readonly int mMajor = 0;
		private readonly int mMinor = 0;
		private readonly int mRevision = 0;
		private readonly int mReleaseType = 0;
		private readonly int mBuildNumber = 0;

		private const int NumReleaseTypes = 17;
		
		/// <summary>
		/// Indexed by the numeric release type: 0 is the empty string, meaning a plain release.
		/// </summary>
		static readonly string[] ReleaseTypeString = 
			{ "", "Beta", "Alpha", "CR", "CR1", "CR2", "CR3", "CR4",
					"PR1", "PR2", "SR", "MFG", "Beta2", "NTK", "Demo", "Wafer", "CR5" }; 	
		/// <summary>
		/// Maps a release type to its rank for comparisons, for example type 0 has rank 5 and type
		/// 2 (Alpha) has rank 0, so Alpha sorts before a plain release.
		/// </summary>
		static readonly int[] ReleaseTypeOrder =
			{ 5, 1, 0, 6, 7, 8, 9, 10, 12, 13, 14, 4, 2, 15, 3, 16, 11 }; //the number at index i in this array is the rank of release type i

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorHostVersion(int major, int minor, int revision, int releaseType, int buildNumber)
		{
			mMajor = major;
			mMinor = minor;
			mRevision = revision;
			mReleaseType = releaseType;
			mBuildNumber = buildNumber;
		}

		/// <summary>
		/// Gets the version's major version number.
		/// </summary>
		/// <value>The version's major version number.</value>
		public int Major
		{
			get
			{
				return(mMajor);
			}
		}

		/// <summary>
		/// Gets the version's minor version number.
		/// </summary>
		/// <value>The version's minor version number.</value>
		public int Minor
		{
			get
			{
				return(mMinor);
			}
		}

		/// <summary>
		/// Gets the version's revision.
		/// </summary>
		/// <value>The version's revision version number.</value>
		public int Revision
		{
			get
			{
				return(mRevision);
			}
		}

		/// <summary>
		/// Gets the version's release type.
		/// </summary>
		/// <value>The version's release type.</value>
		public string ReleaseType
		{
			get
			{
				if ((mReleaseType < 0 || (mReleaseType >= SolmetorHostVersion.ReleaseTypeString.Length)))
				{
					return "?";
				}

				return SolmetorHostVersion.ReleaseTypeString[mReleaseType];
			}
		}

		internal int ReleaseTypeInt
		{
			get
			{
				return mReleaseType;
			}
		}

		/// <summary>
		/// Gets the version's build number.
		/// </summary>
		/// <value>The version's build number.</value>
		public int BuildNumber
		{
			get
			{
				return(mBuildNumber);
			}
		}

		/// <summary>
		/// Compares the numeric portion of this version with the specified version numbers.
		/// </summary>
		/// <param name="major">The version's major number.</param>
		/// <param name="minor">The version's minor number.</param>
		/// <param name="revision">The version's revision.</param>
		/// <returns>A value which indicates whether this version number is less than, equal to, or greater than the other version number.</returns>
		public int CompareTo(int major, int minor, int revision)
		{
			// Compares only major, minor and revision; the build number and release type are
			// ignored.
			int comp = mMajor.CompareTo(major);
			if (comp == 0)
			{
				comp = mMinor.CompareTo(minor);
			}
			if (comp == 0)
			{
				comp = mRevision.CompareTo(revision);
			}

			return(comp);
		}

		/// <summary>
		/// Compares this version with the specified version.
		/// </summary>
		/// <param name="major">The version's major number.</param>
		/// <param name="minor">The version's minor number.</param>
		/// <param name="revision">The version's revision.</param>
		/// <param name="releaseType">The version's release type.</param>
		/// <param name="buildNumber">The version's build number.</param>
		/// <returns>
		/// <para>It returns a value, which indicates whether value of the version number is less than, equal to, or greater than the other version number.</para>
		/// <para>less than zero -- less than the specified version.</para>
		/// <para>zero -- equal to the specified version.</para>
		/// <para>greater than zero -- greater than the specified version.</para></returns>
		public int CompareTo(int major, int minor, int revision, int releaseType, int buildNumber)
		{
			int comp = mMajor.CompareTo(major);
			if (comp == 0)
			{
				comp = mMinor.CompareTo(minor);
			}
			if (comp == 0)
			{
				comp = mRevision.CompareTo(revision);
			}
			if (comp == 0)
			{
				// The build number is compared before the release type, so the release rank only
				// decides ties between equal builds.
				comp = this.mBuildNumber.CompareTo(buildNumber);
			}
			if (comp == 0)
			{
				// Only the argument's type is range-checked; this instance's type is used as an
				// index without any check.
				if (releaseType >= 0 && releaseType < ReleaseTypeOrder.Length)
				{
					comp = ReleaseTypeOrder[mReleaseType].CompareTo(ReleaseTypeOrder[releaseType]);
				}
			}
			
			return(comp);
		}

		/// <summary>
		/// Converts the specified string containing a version number into
		/// an equivalent <see cref="SolmetorHostVersion"/> object.
		/// </summary>
		/// <param name="text">A string containing the version to convert.</param>
		/// <returns>A <see cref="SolmetorHostVersion"/> instance that is equivalent to
		/// specified string.</returns>
		public static SolmetorHostVersion Parse(string text)
		{
			text = (text == null) ? "" : text;
			// Expected form is "M.m[.r] [Type] [(build)]", for example "5.07.01 PR1 (123)" gives
			// 5, 7, 1, release type 9 and build 123.
			string[] splits = text.Trim().Split(new char[] {' '});
			if ((splits.Length == 0) || (splits.Length > 3))
			{
				throw new ArgumentException(InSight.InvalidVersionString);
			}

			string[] vSplits = splits[0].Split(new char[] {'.'});
			// A fourth dotted part is accepted but ignored.
			if ((vSplits.Length <= 1) || (vSplits.Length > 4))
			{
				throw new ArgumentException(InSight.InvalidVersionString);
			}
			int major = int.Parse(vSplits[0], CultureInfo.InvariantCulture);
			int minor = int.Parse(vSplits[1], CultureInfo.InvariantCulture);
			int revision = (vSplits.Length > 2) ? int.Parse(vSplits[2], CultureInfo.InvariantCulture) : 0;

			int releaseType = 0;
			int buildNumber = 0;
			if (splits.Length > 1)
			{
				string tmp = splits[splits.Length - 1];
				if (tmp.StartsWith("(") && tmp.EndsWith(")"))
				{
					buildNumber = int.Parse(tmp.Substring(1, tmp.Length - 2), CultureInfo.InvariantCulture);
				}

				tmp = splits[1];
				// An unknown release-type word leaves the type at 0, so it silently counts as a
				// plain release.
				if (!tmp.StartsWith("(") && !tmp.EndsWith(")"))
				{
					for (int i = 0; i < ReleaseTypeString.Length; ++i)
					{
						if (string.Compare(tmp, ReleaseTypeString[i], true, CultureInfo.InvariantCulture) == 0)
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
		/// Converts the version to its equivalent string representation.
		/// </summary>
		/// <returns>The version to its equivalent string representation.</returns>
		public override string ToString()
		{
			string rType = this.ReleaseType;
			if (rType.Length == 0)
			{
				return string.Format(CultureInfo.InvariantCulture,
					"{0}.{1:D2}.{2:D2} ({3})", mMajor, mMinor, mRevision, mBuildNumber);
			}
			else
			{
				return string.Format(CultureInfo.InvariantCulture,
					"{0}.{1:D2}.{2:D2} {3} ({4})", mMajor, mMinor, mRevision, rType, mBuildNumber);
			}
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to a specified <see cref="T:System.Object">Object</see>.
		/// </summary>
		/// <param name="obj">An <see cref="T:System.Object">Object</see> to compare to this instance.</param>
		/// <returns>true if <paramref name="obj"/> is a <see cref="SolmetorHostVersion"/> and its value is equal to this instance; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			if ((obj == null) || !(obj is SolmetorHostVersion))
			{
				return false;
			}
			else
			{
				return this.CompareTo(obj) == 0;
			}
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// XOR of all fields; equal versions always give equal hashes, even though many
			// different versions collide.
			return mMajor ^ mMinor ^ mRevision ^ mReleaseType ^ mBuildNumber;
		}

		/// <summary>
		/// Determines whether two specified <see cref="SolmetorHostVersion"/> objects have the same value.
		/// </summary>
		/// <param name="v1">A <see cref="SolmetorHostVersion"/> object or null.</param>
		/// <param name="v2">A <see cref="SolmetorHostVersion"/> object or null.</param>
		/// <returns><b>true</b> -- objects have the same value.
		/// <para>The object's <see cref="Major"/> , <see cref="Minor"/>, <see cref="Revision"/>, <see cref="ReleaseType"/>, and <see cref="BuildNumber"/> properties are equal;
		///	or <paramref name="v1"/> and <paramref name="v2"/> are both null.</para>
		/// <para><b>false</b> -- otherwise.</para></returns>
		public static bool operator ==(SolmetorHostVersion v1, SolmetorHostVersion v2)
		{
			// Object.Equals is used instead of == so that the null checks do not call this
			// operator again.
			if (Object.Equals(v1, null) && Object.Equals(v2, null))
			{
				return true;
			}
			else if (Object.Equals(v1, null) || Object.Equals(v2, null))
			{
				return false;
			}
			else
			{
				return v1.CompareTo(v2) == 0;
			}
		}

		/// <summary>
		/// Determines whether two specified <see cref="SolmetorHostVersion"/> objects have different value.
		/// </summary>
		/// <param name="v1">A <see cref="SolmetorHostVersion"/> object or null.</param>
		/// <param name="v2">A <see cref="SolmetorHostVersion"/> object or null.</param>
		/// <returns><b>true</b> -- if object do not have the same value.
		/// <para>The object's <see cref="Major"/> , <see cref="Minor"/>, <see cref="Revision"/>, <see cref="ReleaseType"/>, and <see cref="BuildNumber"/> properties are not equal;
		///	or exactly one of <paramref name="v1"/> and <paramref name="v2"/> is null.</para><b>false</b> -- otherwise.</returns>
		public static bool operator !=(SolmetorHostVersion v1, SolmetorHostVersion v2)
		{
			if (Object.Equals(v1, null) && Object.Equals(v2, null))
			{
				return false;
			}
			else if (Object.Equals(v1, null) || Object.Equals(v2, null))
			{
				return true;
			}
			else
			{
				return v1.CompareTo(v2) != 0;
			}
		}

		/// <summary>
		/// Compares this instance to the specified <see cref="SolmetorHostVersion"/> object and indicates whether this instance is earlier than, the same as, or later than the <see cref="SolmetorHostVersion"/> object.
		/// </summary>
		/// <param name="obj">Another object to compare to.</param>
		/// <returns>
		/// A signed number indicating the relative values of this instance and the obj parameter.
		/// <para>Return ValueDescription</para>
		/// <para>Less than zero This instance precedes obj in the sort order.</para>
		/// <para>Zero This instance occurs in the same position in the sort order as obj.</para>
		/// <para>Greater than zero This instance follows obj in the sort order.</para></returns>
		public int CompareTo(object obj)
		{
			// Null sorts before any version.
			if (obj == null)
			{
				return 1;
			}
			if (obj is SolmetorHostVersion)
			{
				SolmetorHostVersion v = (obj as SolmetorHostVersion);
				return CompareTo(v.mMajor, v.mMinor, v.mRevision, v.mReleaseType, v.mBuildNumber);
			}
			else
			{
				throw new ArgumentException(InSight.HostVersionArgumentException);
			}
		}
	}
}
