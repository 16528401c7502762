using System;
using System.Collections.Generic;
using System.Linq;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Core.Tags.Internal.Extensions
{
    /// <summary>
    /// Handles all interaction with the tag extension system, adding or reading extension fields from tags.
    /// </summary>
    public abstract class TagExtender
    {
        private static readonly ILogger _log = LogManager.GetLogger(typeof(TagExtender));

        /// <summary>
        /// A static registry shared across the process. Registration order is the order in which
        /// fields come out of GetExtensionProperties.
        /// </summary>
        private static readonly List<TagExtension> _extensions = new List<TagExtension>();
        /// <summary>
        /// Gets an array of tag extensions currently registered on the system.
        /// </summary>
        /// <returns>An array of tag extensions.</returns>
        public static TagExtension[] GetExtensions()
        {
            // Returns a copy, so callers cannot change the registry through it.
            return _extensions.ToArray();
        }

        /// <summary>
        /// Gets a list of tags in the system with a particular extension.
        /// </summary>
        /// <param name="extension">The tag extension to search for.</param>
        /// <returns>A list of tags with the provided extension.</returns>
        public static IMemoryTag[] GetTagsWithExtension(TagExtension extension)
        {
            // Only the first IMemoryTagService found is used. Indexing fails when none is
            // registered.
            var tagService = Register.FindComponents<IMemoryTagService>()[0];
            return tagService.GetExtensionTags(extension);
        }

        /// <summary>
        /// Gets all extended properties of a particular tag.
        /// </summary>
        /// <param name="tag">The IMemoryTag on which to search.</param>
        /// <param name="unique">If true, extensions that return true for AppliesToAll are skipped.</param>
        /// <returns>An object holding the extension properties of the tag.</returns>
        public static TagExtensionObject GetExtensionProperties(IMemoryTag tag, bool unique = false)
        {
            var fieldList = new List<TagExtensionProperty>();
            foreach (var extension in _extensions)
            {
                try
                {
                    if (!extension.AppliesTo(tag)) continue;
                    // AppliesTo runs before this check, so it is evaluated even for extensions
                    // skipped here.
                    if (unique && extension.AppliesToAll()) continue;
                    var extensionFields = new List<TagExtensionProperty>();
                    foreach (var field in extension.Fields)
                    {
                        extensionFields.Add(new TagExtensionProperty(tag, field));
                    }
                    fieldList.AddRange(extensionFields);
                }
                catch (Exception ex)
                {
                    _log.ErrorException("Tag extension " + extension + " failed for a tag", ex);
                }
            }

            // The result is an empty array, never null, when no extension applies.
            return new TagExtensionObject(fieldList.ToArray());
        }

        /// <summary>
        /// Registers a new tag extension within the system.
        /// </summary>
        /// <param name="extension">The tag extension that has been created.</param>
        public static void RegisterExtensionProperty(TagExtension extension)
        {
            // No null or duplicate check is made. An extension registered twice lists its fields
            // twice.
            _extensions.Add(extension);
        }
    }
}
