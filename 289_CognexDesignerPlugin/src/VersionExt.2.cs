/*
 * Extension methods that offset the parts of a Version, and compare versions while treating a
 * missing or zero build and revision as equal.
 */
using System;

namespace Cognex.Designer.Plugin
{
	public static class VersionExt
	{
		public static Version Add(this Version version, int major = 0, int minor = 0, int patch = 0)
		{
			// Version reports a missing Build or Revision as -1, so these branches keep the
			// input's number of parts. For example, 1.2 with patch 3 gives 1.2.3, and with patch 0
			// stays 1.2.
			if (version.Revision >= 0)
				return new Version(version.Major + major, version.Minor + minor, version.Build + patch, version.Revision);
			else if (version.Build >= 0)
				return new Version(version.Major + major, version.Minor + minor, version.Build + patch);
			else if (patch > 0)
				return new Version(version.Major + major, version.Minor + minor, patch);
			else
				return new Version(version.Major + major, version.Minor + minor);
		}

		public static bool FlexyEquals(this Version version, Version other)
		{
			if (version.Major != other.Major) return false;
			if (version.Minor != other.Minor) return false;

			// When this build is zero or missing, the result depends only on the other build also
			// being zero or missing, and revisions are not compared. For example, 1.2 matches
			// 1.2.0.5.
			if (version.Build > 0)
			{
				if (version.Build != other.Build) return false;
			}
			else
				return other.Build <= 0;

			if (version.Revision > 0)
				return version.Revision == other.Revision;

			if (other.Revision >= 0)
				if (other.Revision > 0) return false;

			return true;
		}
	}
}
