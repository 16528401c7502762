/*
 * Reads and writes tag values by looking up components by path in Host.Register; a missing tag is
 * an error when reading but is silently ignored when writing.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.IDE.Internal.Services
{
	public class LocalTagValueProvider : ITagValueProvider
	{
		public bool NotifiesValueChange => false;

		public event EventHandler<IEnumerable<string>> TagValueChanged;

		public object GetTagValue(string path)
		{
			ITag tag = null;
			if (Host.Register.Exists(path))
			{
				tag = Host.Register.GetComponent(path) as ITag;
			}
			// A path that is not registered and a component that is not an ITag both leave tag
			// null and throw.
			if (tag == null)
			{
				throw new Exception("Trying to find " + path + ", when deserializing.");
			}
			return tag.GetValue();
		}

		public void SetTagValue(string path, object value)
		{
			if (!Host.Register.Exists(path))
			{
				return;
			}
			// A component that is not an ITag yields null, so the write is skipped.
			ITag tag = Host.Register.GetComponent(path) as ITag;
			tag?.SetValue(value);
		}

		protected virtual void OnTagValueChanged(IEnumerable<string> tagNames)
		{
			this.TagValueChanged?.Invoke(this, tagNames);
		}
	}
}
