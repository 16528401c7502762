/*
 * Two fixed Version values are set in the static constructor, and text is built from entries
 * fetched by integer key through Strings.Texts.GetString, which LookupString wraps.
 * GetVersionLabel fills one entry, used as a format string, with a second entry and the current
 * version. GetLookupStrings collects eight entries into an array. The two predicates return
 * constants.
 */
using System;

internal static class VersionInfo
{
	public static readonly Version MinimumVersion;

	public static readonly Version CurrentVersion;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string GetVersionLabel()
	{
		// The first entry must have no placeholder above {1}, or string.Format throws
		// FormatException. Here FormatVersion(CurrentVersion, 3) yields "7.9.2".
		return string.Format((string)VersionInfo.LookupString(0), VersionInfo.LookupString(18), VersionInfo.FormatVersion(VersionInfo.CurrentVersion, 3));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string[] GetLookupStrings()
	{
		return new string[]
		{
			(string)VersionInfo.LookupString(62),
			(string)VersionInfo.LookupString(80),
			(string)VersionInfo.LookupString(88),
			(string)VersionInfo.LookupString(96),
			(string)VersionInfo.LookupString(104),
			(string)VersionInfo.LookupString(112),
			(string)VersionInfo.LookupString(120),
			Strings.Texts.GetString(128)
		};
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static VersionInfo()
	{
		// This runs before either field is assigned, so any read of them from inside this call
		// sees null.
		Runtime.Bootstrap.StartupState.Initialize();
		MinimumVersion = new Version(1, 0);
		CurrentVersion = new Version(7, 9, 2);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object LookupString(int o)
	{
		return Strings.Texts.GetString(o);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object FormatVersion(object o, int af)
	{
		// A non-Version argument throws InvalidCastException, and af above the defined component
		// count throws ArgumentException, so MinimumVersion with 3 would fail.
		return ((Version)o).ToString(af);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool ShouldContinue()
	{
		// This always returns true, whatever the state.
		return true;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static bool ShouldSkip()
	{
		return false;
	}
}
