/*
 * Describes one memory tag for a data contract and turns it into project content of kind
 * "tagstate". On the first conversion it gathers this tag's values from each extension of the
 * memory tag service into Extensions. Each key is the service key, a slash and the rest of the
 * state key. Every conversion then renames key prefixes listed in a static table before wrapping
 * the object with its Name.
 */
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Services;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Tags.Internal
{
    [DataContract]
    public class MemoryTagState : ICustomSerializable
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }
        [DataMember(Order = 2), Content]
        public string Comment { get; set; }
        [DataMember(Order = 3), Content]
        public string DataTypeId { get; set; }
        [DataMember(Order = 4), Content]
        public string SelectedPath { get; set; }
        [DataMember(Order = 5), Content("IsTagReadOnly")]
        public bool IsReadOnly { get; set; }
        [DataMember(Order = 6), Content]
        public bool IsPersistent { get; set; }
        [DataMember(Order = 7), Content("DefaultValue")]
        public DataState DefaultValueState { get; set; }
        /// <summary>
        /// Not a data member, so the data contract serializer skips it; ToSerializableObject fills
        /// it on demand.
        /// </summary>
        [Content]
        public Dictionary<string, object> Extensions { get; set; }

        public object ToSerializableObject()
        {
            // Extensions is gathered only when null, so values set beforehand or by an earlier
            // call are kept.
            if (Extensions == null)
            {
                // The trailing dot keeps tag "Tag1" from matching the state keys of a tag named "Tag10".
                var name = $"{Name}.";
                var extensions = new Dictionary<string, object>();
                foreach (var service in Project.GetService<MemoryTagService>().Extensions)
                {
                    var serviceKey = service.Key;
                    foreach (var kvp in service.Value.State)
                    {
                        // Only state keys that begin with this tag's name and a dot belong to the tag.
                        if (!kvp.Key.StartsWith(name))
                            continue;

                        // The tag-name prefix is replaced by the service key. For example, tag
                        // "Tag1", service "Vision" and state key "Tag1.Offset" give
                        // "Vision/Offset".
                        var key = $"{serviceKey}/{kvp.Key.Substring(name.Length)}";

                        // On a read failure or a duplicate key the entry is logged and dropped,
                        // and the remaining states are still processed.
                        try { extensions.Add(key, kvp.Value.GetValue()); }
                        catch (Exception x) { _Logger.Error(x, $"failed to store custom value of tag. Tagname: {key}"); }
                    }
                }
                Extensions = extensions;
            }

            // Keys are copied to an array because the loop removes and adds entries, which would
            // break enumeration of the live key collection.
            foreach (var oldKey in Extensions.Keys.ToArray())
            {
                foreach (var path in _paths)
                {
                    if (!oldKey.StartsWith(path.Key))
                        continue;

                    // For example, "ActionParameters/Gain" becomes "Tag/Gain"; the match is on the
                    // bare prefix.
                    var newKey = $"{path.Value}{oldKey.Substring(path.Key.Length)}";
                    var newValue = Extensions[oldKey];
                    Extensions.Remove(oldKey);
                    Extensions.Add(newKey, newValue);
                }
            }
            return new ProjectContent(Name, "tagstate", this);
        }
        static MemoryTagState()
        {
            // Maps old key prefixes to their replacements; since "Tag" does not start with
            // "ActionParameters", renamed keys stay unchanged on later calls.
            _paths = new Dictionary<string, string> { { "ActionParameters", "Tag" } };
        }
        private static readonly Logger _Logger = LogManager.GetCurrentClassLogger();
        private static readonly IDictionary<string, string> _paths;
    }
}
