/*
 * Orders PluginInfo objects by Name with culture-sensitive string comparison.
 */
using System;
using System.Collections.Generic;
using Plugins;

namespace Sorting
{
	internal class NameComparer : IComparer<PluginInfo>
	{
		public int Compare(PluginInfo e, PluginInfo f)
		{
			// A null e.Name throws; a null f.Name sorts first.
			return ((IComparable)e.Name).CompareTo((string)f.Name);
		}
	}
}
