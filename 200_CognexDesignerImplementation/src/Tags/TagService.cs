/*
 * Keeps tags in a thread-safe dictionary keyed by each tag's handle pointer and raises TagsChanged
 * for every add and remove. Adding a tag also creates child dot-field tags: one per property
 * marked with DotFieldAttribute, built through the reflection generator, plus one DotFieldTag
 * wrapper, each registered with the parent tag as owner. Removing a tag walks its handle's
 * children, removing those tags and their registrations, then disposes the tag. Subscriptions
 * return proxies that point at a stored tag when the handle resolves to one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    /// Default tag manager implementation.
    /// </summary>
    [Export(typeof(ITagManager)), Shared]
    class TagService : ITagManager
    {
        private static readonly ILogger s_Logger = LogManager.GetLogger("Diagnostics.TagService");

        private readonly IRegister m_Register;
        private readonly IReflectionGenerator m_ReflectionGenerator;

        /// <summary>
        /// Keyed by Handle.Ptr, so two tags with the same pointer cannot be stored at once and
        /// AddTag rejects the second.
        /// </summary>
        private readonly ConcurrentDictionary<int, ITag> m_Tags = new ConcurrentDictionary<int, ITag>();

        [ImportingConstructor]
        public TagService(IRegister register, IReflectionGenerator reflectionGenerator)
        {
            m_Register = register;
            m_ReflectionGenerator = reflectionGenerator;
        }

        /// <summary>
        /// Notifies when tags have changed.
        /// </summary>
        public event EventHandler<TagsChangedEventArgs> TagsChanged;

        /// <summary>
        /// Gets a list of tags.
        /// </summary>
        public ITag[] Tags
        {
            // Returns a snapshot copy, so later adds or removes do not change an array already
            // handed out, and callers can remove tags while looping over it.
            get { return m_Tags.Values.ToArray(); }
        }

        /// <summary>
        /// Add a tag to the system.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="tagCreationOption"></param>
        public void AddTag(ITag tag, TagCreationOption tagCreationOption = TagCreationOption.Default)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }

            if (tag.Handle == null)
            {
                throw new ArgumentException(ResourcesUtility.Error.values_must_not_be_null);
            }

            // TryAdd fails on an existing key, so adding the same handle twice throws instead of
            // replacing the stored tag.
            if (!m_Tags.TryAdd(tag.Handle.Ptr, tag))
            {
                throw new ArgumentException(ResourcesUtility.Error.duplicated_tag_entry);
            }

            // The event fires before any dot-field children are added, so subscribers see the
            // parent first.
            OnTagsChanged(tag, ItemChangedMode.AddOrUpdate);

            // Create dot field tags so that they can be accessed from scripts
            if (tag.Category == TagCategory.DotField || tagCreationOption == TagCreationOption.NoDotFields)
            {
                // Dot-field tags get no children of their own, which also keeps AddTag from
                // recursing for the property tags that CreateDotFieldTags marks as DotField.
                return;
            }

            CreateDotFieldTags(tag);
        }

        /// <summary>
        /// Remove tag.
        /// </summary>
        /// <param name="tagPath"></param>
        public void RemoveTag(string tagPath)
        {
            if (string.IsNullOrEmpty(tagPath))
            {
                return;
            }

            var handle = (Handle)Host.Register.GetHandle(tagPath);

            RemoveTag(handle.Ptr);
        }

        /// <summary>
        /// Remove tag by handle
        /// </summary>
        public void RemoveTag(Handle handle)
        {
            if (handle == null)
            {
                return;
            }

            RemoveTag(handle.Ptr);
        }

        /// <summary>
        /// Remove tag by pointer
        /// </summary>
        public void RemoveTag(int handlePtr)
        {
            ITag tag;
            // An unknown pointer returns quietly, so removing the same tag twice does nothing the
            // second time.
            if (!m_Tags.TryRemove(handlePtr, out tag))
            {
                return;
            }

            OnTagsChanged(tag, ItemChangedMode.Remove);

            // Children are removed only after the parent has left the dictionary and its event has
            // fired; each child removal goes back through this method, so nested children are
            // removed too.
            RemoveDotFieldTags(tag.Handle);

            var childTag = tag as IDisposable;
            if (childTag != null)
            {
                childTag.Dispose();
            }
        }

        /// <summary>
        /// Remove tags associated with the component.
        /// </summary>
        /// <param name="owner"></param>
        public void RemoveTagsByOwner(IApplicationComponent owner)
        {
            // Matches tags owned by owner itself or by any component among owner's handle
            // descendants; with a null owner only tags whose Owner is null match. ToArray fixes
            // the list before removal starts.
            foreach (var tag in Tags.Where(tag => Equals(tag.Owner, owner) || owner != null && tag.Owner != null && owner.Handle.GetDescendents().Contains(tag.Owner.Handle)).ToArray())
            {
                RemoveTag(tag.Handle);
            }
        }

        /// <summary>
        /// Return tag proxy using a tag handle.
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public ITagProxy SubscribeToTag(Handle handle)
        {
            if (handle == null)
            {
                throw new ArgumentNullException("handle");
            }

            // The proxy is always returned with SourceHandle set; Source stays unset when the
            // handle is not connected or no tag is stored under its pointer.
            var result = new TagProxy();
            result.SourceHandle = handle;

            if (!handle.IsConnected)
            {
                s_Logger.Trace("Subscribe to unknown tag '{0}'", handle.Name);
                return result;
            }

            ITag tag;
            if (m_Tags.TryGetValue(handle.Ptr, out tag))
            {
                result.Source = tag;
            }

            return result;
        }

        /// <summary>
        /// Return tag proxy using a tag id.
        /// </summary>
        /// <param name="tagPath"></param>
        /// <returns></returns>
        public ITagProxy SubscribeToTag(string tagPath)
        {
            if (string.IsNullOrEmpty(tagPath))
            {
                // Unlike the Handle overload, which throws on null, an empty path gives back null.
                return null;
            }

            var handle = (Handle)Host.Register.GetHandleProxy(tagPath);

            return SubscribeToTag(handle);
        }

        /// <summary>
        /// Raise TagsChanged for a tag.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="mode"></param>
        protected void OnTagsChanged(ITag tag, ItemChangedMode mode)
        {
            var args = new TagsChangedEventArgs(tag, tag.Handle.Name, mode);
            OnTagsChanged(args);
        }

        /// <summary>
        /// Call TagsChanged event.
        /// </summary>
        protected virtual void OnTagsChanged(TagsChangedEventArgs e)
        {
            // Copying the delegate first means the call is not made on null if the last subscriber
            // leaves between the check and the invoke.
            var handler = TagsChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void ITagManager.RemoveTags(IApplicationComponent owner)
        {
            RemoveTagsByOwner(owner);
        }

        /// <summary>
        /// Create dot field tags for a given tag
        /// </summary>
        /// <param name="tag"></param>
        private void CreateDotFieldTags(ITag tag)
        {
            // The wrapper is created first but registered and added last, after the property tags.
            var childTag = new DotFieldTag(tag);

            var properties = tag.GetType().GetProperties();
            foreach (var propertyInfo in properties)
            {
                var attributeLoader = new AttributeLoader<DotFieldAttribute>(propertyInfo);
                if (!attributeLoader.AttributesFound)
                {
                    continue;
                }

                // One tag is created per property that carries DotFieldAttribute, named after the
                // property and registered with the parent tag as owner.
                var customTag = m_ReflectionGenerator.CreateTag(tag, propertyInfo.Name);
                customTag.Category = TagCategory.DotField;
                m_Register.RegisterComponent(customTag, propertyInfo.Name, tag);
                AddTag(customTag);
            }

            var owner = tag;

            m_Register.RegisterComponent(childTag, ResourcesUtility.DotFieldTag.tagName, owner);

            AddTag(childTag);
        }

        /// <summary>
        /// Remove dot field tags with their parent
        /// </summary>
        /// <param name="parent"></param>
        private void RemoveDotFieldTags(Handle parent)
        {
            // ToArray takes a snapshot, so the loop does not depend on Children while entries are
            // being removed.
            foreach (var handle in parent.Children.ToArray())
            {
                RemoveTag(handle);
                // The registration is removed after the tag, undoing the RegisterComponent calls
                // made in CreateDotFieldTags.
                m_Register.RemoveComponent(handle);
            }
        }
    }
}
