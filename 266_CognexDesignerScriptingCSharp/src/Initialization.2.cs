/*
 * Fills the shared ObjectRegister.ReservedWords collection with 76 entries when the assembly is
 * initialized through IInitialization. Initialize is the entry point and delegates to
 * AddReservedWords, which makes one Add call per entry. Each entry comes from GetString: an
 * integer id is passed to a lookup on another class, and the returned object is cast to String.
 * Nothing here is cached or checked, so each call to Initialize repeats all 76 lookups and
 * additions.
 */
using System;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;


namespace Cognex.Designer.Scripting.CSharp
{
	/// <summary>
	/// Provides initialization for the assembly.
	/// </summary>
	internal class Initialization : IInitialization
	{
		/// <summary>
		/// Adds reserved words
		/// </summary>
		/// <returns>Always true</returns>
		public bool Initialize()
		{
			// The reserved words must be in ObjectRegister.ReservedWords before the method
			// returns, because the caller treats a true result as initialization finished.
			this.AddReservedWords();
			// True is returned unconditionally, so a failure is never reported through the return
			// value; an exception from a lookup, a cast or an Add propagates out of Initialize
			// instead.
			return true;
		}

		/// <summary>
		/// Runs one GetString lookup and one Add per entry, in the order written, with no loop and
		/// no table, so adding or removing a reserved word means adding or removing one line here.
		/// </summary>
		private void AddReservedWords()
		{
			// The (String) cast throws InvalidCastException if the lookup returns a non-string
			// object, and that stops the remaining additions; a null result passes the cast and is
			// handed to Add unchanged.
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2696 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2716 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2724 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2736 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2748 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2762 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2774 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2786 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2800 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2812 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2826 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2840 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2860 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2878 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2896 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2916 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2924 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2940 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2952 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2964 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2978 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 2998 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3014 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3028 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3046 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3060 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3074 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3084 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3102 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3114 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3122 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3142 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3150 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3160 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3182 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3202 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3210 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3222 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3234 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3256 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3266 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3278 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3294 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3314 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3324 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3344 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3360 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3378 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3400 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3416 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3436 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3446 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3462 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3476 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3492 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3506 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3522 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3546 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3562 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3578 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3594 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3610 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3622 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3636 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3648 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3658 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3674 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3686 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3700 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3722 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3738 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3754 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3768 ));
			// This id is passed to GetString just like the others; each id picks one specific
			// entry, so the ids must not be renumbered or reordered to match the neighbouring
			// values.
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 878 ));
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3786 ));
			// After this last Add the collection holds every entry from this method, on top of
			// anything it already held; whether repeated calls store duplicates depends on the
			// collection type behind ReservedWords.
			ObjectRegister.ReservedWords.Add((String)Initialization.GetString( 3806 ));
		}

		/// <summary>
		/// Returns Object rather than string, so every caller has to cast the result itself, as
		/// AddReservedWords does for each id.
		/// </summary>
		internal static Object GetString( int id )
		{
			// The id is forwarded unchanged and the result is returned as is, with no validation,
			// caching or handling of a null result or an exception.
			return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6( id );
		}
	}
}
