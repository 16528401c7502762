using System;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core
{
	using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	/// <summary>
	/// Helper functions for generating names for newly created designer elements.
	/// </summary>
	public static class NameHelper
	{
		/// <summary>
		/// Generates a non-repeating name for an item.
		/// </summary>
		/// <param name="baseName">Name.</param>
		/// <param name="doesNameAlreadyExist">A delegate that returns true if the name has already been utilized.</param>
		/// <param name="formatString">Format string used to make the new name.</param>
		/// <returns>The new name.</returns>
		/// <remarks>
		/// The default delegate appends a "(#)" to the end of the name, where "#" is a one up number, 
		/// starting at 1.
		/// </remarks>
		public static string GenerateUniqueName(string baseName, Predicate<string> doesNameAlreadyExist,
			string formatString = null)
		{
			var newName = baseName;
			// A null format falls back to the resource format string.
			formatString = formatString ?? Resources.ID_NAMEHELPER_FORMAT_STRING;
			// A free base name is returned unchanged. Otherwise count rises from 1 until the
			// predicate returns false. The loop never ends if the predicate always returns true.
			for (var count = 1; doesNameAlreadyExist(newName); count++)
			{
				// Always formats from baseName as {0} and count as {1}, never from the previous
				// attempt, so suffixes do not stack.
				newName = string.Format(formatString, baseName, count);
			}

			return newName;
		}
	}
}
