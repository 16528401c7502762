/*
 * Holds one item of project content for data-contract serialization: a path, a type id, a
 * string-keyed dictionary of values and a list of nested contents. The constructor maps the type
 * id through SystemTypeResolver.GetNewName and starts both collections empty. The OnSerializing
 * hook rebuilds Content in sorted key order each time the object is written. The static helpers
 * read a property's ContentAttribute and SubContentAttribute to give its content name and whether
 * it is sub-content.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core
{
	[DebuggerDisplay("{ContentPath} [{ContentTypeId}]")]
	[DataContract(Name = "ProjectContent")]
	public class ProjectContent
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
		private string _contentPath;
		private string _contentTypeId;
		private Dictionary<string, object> _content;
		private List<object> _subContents;

		public ProjectContent(string contentPath, string contentTypeId)
		{
			ContentPath = contentPath;
			// Only this constructor maps the id; values set through the property or by
			// deserialization are stored unchanged.
			ContentTypeId = SystemTypeResolver.GetNewName(contentTypeId);
			Content = new Dictionary<string, object>();
			SubContents = new List<object>();
		}

		[DataMember]
		public string ContentPath
		{
			get
			{
				return _contentPath;
			}
			set
			{
				_contentPath = value;
			}
		}

		[DataMember]
		public string ContentTypeId
		{
			get
			{
				return _contentTypeId;
			}
			set
			{
				_contentTypeId = value;
			}
		}

		[DataMember]
		public Dictionary<string, object> Content
		{
			get
			{
				return _content;
			}
			set
			{
				_content = value;
			}
		}

		[DataMember]
		public List<object> SubContents
		{
			get
			{
				return _subContents;
			}
			set
			{
				_subContents = value;
			}
		}

		public override string ToString()
		{
			// If either value is blank, this returns the default type name instead of a
			// half-filled label.
			if (string.IsNullOrWhiteSpace(ContentTypeId) || string.IsNullOrWhiteSpace(ContentPath))
			{
				return base.ToString();
			}

			return string.Format("[{0}]: {1}", ContentTypeId, ContentPath);
		}

		[OnSerializing]
		public void OnSerializing(StreamingContext context)
		{
			// Must order values dictionary

			var orderedContent = new SortedDictionary<string, object>();
			// Content must not be null here, or the loop throws; its keys are unique, so Add
			// cannot fail on duplicates.
			foreach (var contentItem in Content)
			{
				orderedContent.Add(contentItem.Key, contentItem.Value);
			}

			// Content is replaced with a new instance filled in sorted order, so other references
			// to the old dictionary are no longer the serialized one.
			Content = new Dictionary<string, object>(orderedContent);
		}

		public static string GetContentName(PropertyInfo property)
		{
			var customAttribute = property.GetCustomAttribute<ContentAttribute>();
			// Uses the property's own name when the attribute is absent or its ContentName is
			// null.
			return customAttribute?.ContentName ?? property.Name;
		}

		public static bool IsSubContent(PropertyInfo property)
		{
			var customAttribute = property.GetCustomAttribute<SubContentAttribute>();
			return customAttribute != null;
		}
	}
}
