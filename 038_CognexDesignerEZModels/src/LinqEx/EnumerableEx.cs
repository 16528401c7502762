using System;
using System.Collections.Generic;

namespace Cognex.Designer.EZ.LinqEx
{
	public static class EnumerableEx
	{
		/// <summary>
		/// Runs the action on each item in order; the sequence is walked once, as it stands when
		/// the call is made.
		/// </summary>
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			if (source == null)
			{
				throw new ArgumentNullException(nameof(source));
			}

			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}

			foreach (var item in source)
			{
				action(item);
			}
		}
	}
}
