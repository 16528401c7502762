/*
 * Published runtime functions read or write a tag's value by its register path. Both resolve the
 * path through GetITag, which throws ArgumentException for a blank path, an unregistered path, or
 * a component that is not a tag.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Tags;
namespace Cognex.Designer.Windows.Functions
{
	public class TagFunctions
	{
		[Published(new string[] { "VisionProFunctions" })]
		[Category("System.Tags")]
		[ComponentZone("Runtime")]
		public static object ReadTag(string path)
		{
			return GetITag(path).GetValue();
		}

		[ComponentZone("Runtime")]
		[Category("System.Tags")]
		[Published(new string[] { "VisionProFunctions" })]
		public static void WriteTag([TypeFilter(typeof(ITag), true)] string path, object value)
		{
			GetITag(path).SetValue(value);
		}

		/// <summary>
		/// A path registered to a component that is not a tag fails with the same not-found message
		/// as a missing path.
		/// </summary>
		private static ITag GetITag(string path)
		{
			if (string.IsNullOrWhiteSpace(path))
			{
				throw new ArgumentException("Tag name could not be null or empty.", path);
			}
			if (!Host.Register.Exists(path))
			{
				throw new ArgumentException("Tag was not found: " + path);
			}
			ITag iTag = Host.Register.GetComponent(path) as ITag;
			if (iTag == null)
			{
				throw new ArgumentException("Tag was not found: " + path);
			}
			return iTag;
		}
	}
}
