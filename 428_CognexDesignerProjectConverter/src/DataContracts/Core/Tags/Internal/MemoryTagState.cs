/*
 * Describes a memory tag and, when converted, collects the tag's extension data from the project's
 * MemoryTagService. ToSerializableObject builds Extensions only while it is null, renames keys
 * that begin with an alias prefix, and wraps the tag in a ProjectContent of kind "tag". Extensions
 * stays on the instance, so later calls reuse it.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Tags.Internal
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;
	using Cognex.Designer.ProjectConverter.Core;
	using Cognex.Designer.ProjectConverter.Core.Services;
	using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
	using NLog;

	[DataContract]
	public class MemoryTagState : ICustomSerializable
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// A key starting with "Designer" has that prefix replaced by "ControlRuntime".
		/// </summary>
		private static readonly IDictionary<string, string> aliases = new Dictionary<string, string>
		{
			{ "Designer", "ControlRuntime" },
		};

		[DataMember(Order = 1)]
		public string Name { get; set; }

		[DataMember(Order = 2)]
		[Content]
		public string Comment { get; set; }

		[DataMember(Order = 3)]
		[Content]
		public string DataTypeId { get; set; }

		[DataMember(Order = 4)]
		[Content]
		public string SelectedPath { get; set; }

		[DataMember(Order = 5)]
		[Content("IsTagReadOnly")]
		public bool IsReadOnly { get; set; }

		[DataMember(Order = 6)]
		[Content]
		public bool IsPersistent { get; set; }

		[DataMember(Order = 7)]
		[Content("DefaultValue")]
		public DataState DefaultValueState { get; set; }

		[Content]
		public Dictionary<string, object> Extensions { get; set; }

		public object ToSerializableObject()
		{
			// The trailing dot keeps tag "A" from matching states of tag "AB".
			var tagName = Name + '.';

			if (Extensions == null)
			{
				var extensions = new Dictionary<string, object>();
				var tagService = Project.GetService<MemoryTagService>();

				foreach (var extension in tagService.Extensions)
					foreach (var state in extension.Value.State)
						if (state.Key.StartsWith(tagName))
						{
							// For example, extension "X", state key "Tank.Level" and tag "Tank"
							// give "X.Level".
							var name = string.Format("{0}.{1}", extension.Key, state.Key.Substring(tagName.Length));

							try
							{
								// A duplicate name or a failing GetValue is logged, and that entry
								// is skipped.
								extensions.Add(name, state.Value.GetValue());
							}
							catch (System.Exception e)
							{
								logger.Error<System.Exception>("Unable to serialize object data against key: " + name, e);
							}
						}

				Extensions = extensions;
			}

			// Keys are copied first because the loop removes and adds entries.
			var extensionKeys = Extensions.Keys.ToArray();

			foreach (var key in extensionKeys)
			{
				foreach (var alias in aliases)
				{
					if (!key.StartsWith(alias.Key))
						continue;

					var aliasKey = alias.Value + key.Substring(alias.Key.Length);
					var value = Extensions[key];

					Extensions.Remove(key);

					Extensions.Add(aliasKey, value);
				}
			}

			return new ProjectContent(Name, "tag", this);
		}
	}
}
