/*
 * Converts between UserClass values and their permission strings. Parsing accepts several
 * spellings for each class, while formatting emits one spelling per class.
 */
using System;
using br7hthygwTpu0rTTWf;
using Cognex.InSight.IDE.Common.Authentication;

namespace UserLevelMapping
{
	using StringResources = br7hthygwTpu0rTTWf.StringResources; // the hidden table; the global StringResources of part 120 hides it otherwise
	internal static class UserClassConverter
	{
		/// <summary>
		/// Compares case-insensitively using the invariant culture. Text must be non-null, and
		/// anything that matches no key gives None.
		/// </summary>
		internal static UserClass ParseUserClass(string text)
		{
			if (text.Equals(StringResources.EUH59s8i18(1494), StringComparison.InvariantCultureIgnoreCase)
				|| text.Equals(StringResources.EUH59s8i18(3220), StringComparison.InvariantCultureIgnoreCase))
			{
				return UserClass.Full;
			}
			if (text.Equals(StringResources.EUH59s8i18(3232), StringComparison.InvariantCultureIgnoreCase)
				|| text.Equals(StringResources.EUH59s8i18(3244), StringComparison.InvariantCultureIgnoreCase)
				|| text.Equals(StringResources.EUH59s8i18(3264), StringComparison.InvariantCultureIgnoreCase))
			{
				return UserClass.Protected;
			}
			if (text.Equals(StringResources.EUH59s8i18(3286), StringComparison.InvariantCultureIgnoreCase)
				|| text.Equals(StringResources.EUH59s8i18(3304), StringComparison.InvariantCultureIgnoreCase))
			{
				return UserClass.Locked;
			}
			return UserClass.None;
		}

		/// <summary>
		/// Emits the first key that each class accepts in ParseUserClass, so Full, Protected and
		/// Locked round-trip. None and undefined values fall through to key 3320.
		/// </summary>
		internal static string FormatUserClass(UserClass userClass)
		{
			switch (userClass)
			{
			case UserClass.Full:
				return StringResources.EUH59s8i18(1494);
			case UserClass.Protected:
				return StringResources.EUH59s8i18(3232);
			case UserClass.Locked:
				return StringResources.EUH59s8i18(3286);
			}
			return StringResources.EUH59s8i18(3320);
		}
	}
}
