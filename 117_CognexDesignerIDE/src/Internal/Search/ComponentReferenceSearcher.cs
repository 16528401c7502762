/*
 * Gives searchers a UseReferenceSearch switch and a test that, while the switch is on, keeps a tag
 * only if the filter matches its whole name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using System.Text.RegularExpressions;

namespace Cognex.Designer.IDE.Internal.Search
{
	public abstract class ComponentReferenceSearcher<T> : SystemSearcher<T>, IReferenceSearcher where T : class, IApplicationComponent
	{
		private bool mUseReferenceSearch;

		public bool UseReferenceSearch
		{
			get
			{
				return mUseReferenceSearch;
			}
			set
			{
				mUseReferenceSearch = value;
			}
		}

		protected static bool CheckReference(ITagProxy tag, bool useReferenceSearch, Regex filter)
		{
			if (!useReferenceSearch)
			{
				return true;
			}
			if (tag?.SourceHandle == null || filter == null)
			{
				return false;
			}
			return CheckReference(tag.SourceHandle.Name, useReferenceSearch: true, filter);
		}

		protected static bool CheckReference(string tagFullName, bool useReferenceSearch, Regex filter)
		{
			if (!useReferenceSearch)
			{
				return true;
			}
			Match match = filter.Match(tagFullName);
			if (!match.Success)
			{
				return false;
			}
			// A group count of one means the pattern defines no capture groups, so any pattern
			// with groups is rejected.
			if (match.Groups.Count != 1)
			{
				return false;
			}
			// Partial matches fail: filter Tag1 finds Tag1 inside Tag1.Sub, but the matched text
			// differs from the full name, so the result is false.
			return match.Groups[0].Value == tagFullName;
		}
	}
}
