/*
 * Compares privilege IDs case-insensitively under the current culture, treating null as an empty
 * string, so null and "" count as equal.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
	[ComVisible(false)]
	public static class CustomPrivilegeIDComparison
	{
		public static bool Equals(string uidA, string uidB)
		{
			return String.Equals(uidA ?? "", uidB ?? "", StringComparison.CurrentCultureIgnoreCase);
		}

		public static int Compare(string uidA, string uidB)
		{
			return String.Compare(uidA ?? "", uidB ?? "", StringComparison.CurrentCultureIgnoreCase);
		}

		public static int GetHashCode(string uid)
		{
			// Null hashes the same as an empty string, matching how Equals and Compare treat null.
			return (uid ?? "").ToLower().GetHashCode();
		}
	}
}
