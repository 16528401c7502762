/*
 * Compares alarms by name only, ignoring case under the current culture, so hashed collections can
 * use it as their equality comparer.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Alarms;

namespace AlarmComparers
{
	internal class AlarmNameComparer : IEqualityComparer<Alarm>
	{
		public bool NamesEqual(Alarm a, Alarm e) => ReferenceEquals(a, e) || (a != null && e != null && string.Compare(a.Name, e.Name, true) == 0);

		public int GetIdentityHash(Alarm a)
		{
			string name = a?.Name;
			// Null alarms and null names both hash to 0, which agrees with NamesEqual treating two
			// null names as equal.
			return name == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(name);
		}

		bool IEqualityComparer<Alarm>.Equals(Alarm a, Alarm e) => NamesEqual(a, e);

		int IEqualityComparer<Alarm>.GetHashCode(Alarm a) => GetIdentityHash(a);
	}
}
