using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core
{
    [DataContract(Name = "ProjectContent")]
    [DebuggerDisplay("{ContentPath} [{ContentTypeId}]")]
    public partial class ProjectContent
    {
        #region -- members -----------------------------------------------------------------------------------------

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private string _contentPath;
        private string _contentTypeId;
        private Dictionary<string, object> _content;
        private List<object> _subContents;

        #endregion

        #region -- constructors ------------------------------------------------------------------------------------

        // The two-argument constructor that the one below calls is not in this copy: joined from 428's copy of the class
        // (428_CognexDesignerProjectConverter/src/DataContracts/Core/ProjectContent.cs).
        public ProjectContent(string contentPath, string contentTypeId)
        {
            ContentPath = contentPath;
            // The type id is stored under the name that SystemTypeResolver.GetNewName returns for
            // it, not as it was passed in.
            ContentTypeId = SystemTypeResolver.GetNewName(contentTypeId);
            Content = new Dictionary<string, object>();
            SubContents = new List<object>();
        }

        public ProjectContent(string contentPath, string contentTypeId, object source) : this(contentPath, contentTypeId)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            // Each public instance property of source counts as content if it has a
            // ContentAttribute, as sub-content if it has only a SubContentAttribute, and is
            // skipped otherwise.
            var properties = source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);

            foreach (var property in properties)
            {
                var contentName = GetContentName(property);

                if (contentName == null)
                {
                    // A property with both attributes is handled only as content, because the
                    // content name is checked first.
                    if (!IsSubContent(property)) continue;

                    var subValue = property.GetValue(source);

                    // A list-typed sub-content property is flattened into SubContents one item at
                    // a time, and a null list adds nothing; any other sub-content value is added
                    // as a single entry, even when it is null.
                    if (typeof(IList).IsAssignableFrom(property.PropertyType))
                    {
                        var enumerable = subValue as IEnumerable;

                        if (enumerable != null)
                        {
                            foreach (var item in enumerable)
                            {
                                SubContents.Add(item);
                            }
                        }
                    }
                    else
                    {
                        SubContents.Add(subValue);
                    }

                    continue;
                }

                var value = property.GetValue(source);

                // A DataStateDictionary property contributes its entries under their own keys, and
                // the property's content name is not used as a key.
                if (typeof(DataStateDictionary).IsAssignableFrom(property.PropertyType))
                {
                    // The ?. gives null when the property value is null, and NullToEmpty is
                    // applied to that result before iterating.
                    foreach (var entry in (((DataStateDictionary) value)?.State).NullToEmpty())
                    {
                        var key = entry.Key;

                        try
                        {
                            var tmpValue = entry.Value.GetValue();

                            // Keys that are already present keep their value unless it is null.
                            // For example, with an existing "Speed" of 5, a state value of 7 keeps
                            // 5 and logs a warning, while a state value of null or 5 keeps 5
                            // silently; an existing null is replaced by 7.
                            if (Content.TryGetValue(key, out var existingValue))
                            {
                                // An existing entry under contentPath is kept as it is, even when
                                // it is null.
                                if (key == contentPath) // needs to be string comparison
                                {
                                    continue;
                                }

                                if (existingValue == null)
                                {
                                    Content[key] = tmpValue;
                                }
                                else if (tmpValue != null && !Equals(tmpValue, existingValue))
                                {
                                    Logger.Warn("Prevent {0} DataStateDictionary replacing entry[{1}] added by the content attribute", contentPath, key);
                                }
                            }
                            else
                            {
                                Content.Add(key, tmpValue);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure in one entry, for example while GetValue deserializes it,
                            // is logged and that key is skipped, so the remaining entries are
                            // still processed.
                            Logger.Error(ex, "Error on adding data sate to " + contentPath + ". Skipping Key:" + key);
                        }
                    }

                    continue;
                }

                // Dictionary.Add throws ArgumentException when the name is already in Content, for
                // example when two properties share a ContentName, and this ends construction.
                Content.Add(contentName, value);
            }
        }

        #endregion

        #region -- properties --------------------------------------------------------------------------------------

        [DataMember]
        public string ContentPath
        {
            get => _contentPath;
            set => _contentPath = value;
        }

        [DataMember]
        public string ContentTypeId
        {
            get => _contentTypeId;
            set => _contentTypeId = value;
        }

        [DataMember]
        public Dictionary<string, object> Content
        {
            get => _content;
            set => _content = value;
        }

        [DataMember]
        public List<object> SubContents
        {
            get => _subContents;
            set => _subContents = value;
        }

        #endregion

        #region -- methods -----------------------------------------------------------------------------------------

        public override string ToString()
        {
            // Falls back to the default type name unless both fields have non-whitespace text; for
            // example, type "Tool" and path "a/b" give "Proxy for 'Tool' [a/b]".
            return string.IsNullOrWhiteSpace(ContentTypeId) || string.IsNullOrWhiteSpace(ContentPath)
                ? base.ToString()
                : string.Format("Proxy for '{0}' [{1}]", ContentTypeId, ContentPath);
        }

        #endregion

        #region -- serialization -----------------------------------------------------------------------------------

        public static string GetContentName(PropertyInfo property)
        {
            var attribute = property.GetCustomAttribute<ContentAttribute>();

            if (attribute == null) return null;

            // A ContentAttribute without a ContentName uses the property name, and a null result
            // tells the constructor that the property is not content.
            return attribute.ContentName ?? property.Name;
        }

        public static bool IsSubContent(PropertyInfo property)
        {
            return property.GetCustomAttribute<SubContentAttribute>() != null;
        }

        [OnSerializing]
        public void OnSerializing(StreamingContext context)
        {
            // Runs just before serialization and rebuilds Content by inserting its entries in the
            // key order of a SortedDictionary, not in the order the properties were read.
            var sortedContent = new SortedDictionary<string, object>();

            foreach (var entry in Content)
            {
                var d = entry.Value;
                
                sortedContent.Add(entry.Key, d);
            }

            // Content is replaced with a new instance, so code still holding the previous
            // dictionary does not see the reordering.
            Content = new Dictionary<string, object>(sortedContent);
        }

        #endregion
    }
}
