using System;
using System.Collections.Concurrent;
using System.Composition;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// With Shared, the container hands every importer the same instance, so all of them see one
    /// tag registry.
    /// </summary>
    [Export(typeof(ITagManager)), Shared]
    internal class TagService : ITagManager
    {
        private static readonly ILogger Logger = LogManager.GetLogger("Cognex.Designer.Implementation.TagService");
        private ISupportedTypes _typeService;
        private readonly IRegister _register;
        private readonly IReflectionGenerator _reflectionGenerator;
        private readonly ITypeHistorySupport _typeHistory;
        private readonly ConcurrentDictionary<int, ITag> _tags;

        [ImportingConstructor]
        public TagService(ISupportedTypes typeService,
                          IRegister register,
                          IReflectionGenerator reflectionGenerator,
                          ITypeHistorySupport typeHistory)
        {
            _typeService = typeService;
            _register = register;
            _reflectionGenerator = reflectionGenerator;
            _typeHistory = typeHistory;
            _tags = new ConcurrentDictionary<int, ITag>();
        }

        public event EventHandler<TagsChangedEventArgs> TagsChanged;

        /// <summary>
        /// Get an array of all tags currently known.
        /// </summary>
        public ITag[] Tags => _tags.Values.ToArray();

        /// <summary>
        /// Add a <paramref name="tag"/> to the runtime.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="tagCreationOption">Affects the adding of the tag. </param>
        public void AddTag(ITag tag, TagCreationOption tagCreationOption = TagCreationOption.NONE)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }

            // Tags without a handle must come through RegisterComponent. This check runs before
            // the history update and the dictionary insert.
            if (tag.Handle == null)
            {
                throw new ArgumentException($"{tag.Category} tags get created by using RegisterComponent. The use of AddTag is forbidden.");
            }

            _typeHistory.HistoryEnque(tag.DataType);

            // Tags are keyed by Handle.Ptr, so a second tag with the same pointer throws here. The
            // type history at line 66 has already been updated by then.
            if (!_tags.TryAdd(tag.Handle.Ptr, tag))
            {
                throw new ArgumentException("The tag cannot be added as a matching entry already exists!");
            }

            // Everything valid; Inform all subscribers about this new tag.
            OnTagsChanged(tag, ItemChangedMode.ADDED);

            // Dot-field tags never get children of their own. Without this return, each generated
            // field tag would be scanned again for DotField properties.
            if (tag.Category == TagCategory.DotField)
            {
                return;
            }

            if (tagCreationOption == TagCreationOption.CREATE_WITHOUT_HANDLE)
            {
                return;
            }

            // If applicable, add all child elements to our tag manager as well and connect them to the tag.
            AddTagsRecursively(tag);
        }

        /// <summary>
        /// Remove a tag at a specified tag path from the system.
        /// </summary>
        /// <param name="tagPath">The path to the tag we want to remove</param>
        public void RemoveTag(String tagPath)
        {
            // A null or empty path is ignored instead of being passed to the register lookup.
            if (tagPath == null || tagPath.Length == 0)
            {
                return;
            }

            RemoveTag(Host.Register.GetHandle(tagPath).Ptr);
        }

        /// <summary>
        /// Removes a tag by looking up the tag path in the information stored on the handle.
        /// </summary>
        /// <param name="handle">The runtime handle of the object to remove</param>
        public void RemoveTag(Handle handle)
        {
            // A null handle is ignored, so owner-based removal does not fail on tags whose handle
            // is null.
            if (handle == null)
            {
                return;
            }

            RemoveTag(handle.Ptr);
        }

        /// <summary>
        /// Removes a tag from the runtime by looking it up by its handle pointer.
        /// </summary>
        /// <param name="handlePtr">The runtime pointer of the handle of the object to remove</param>
        public void RemoveTag(int handlePtr)
        {
            if (_tags.TryRemove(handlePtr, out var tag))
            {
                // Everything valid; Inform all subscribers about removed tag.
                OnTagsChanged(tag, ItemChangedMode.REMOVED);

                // The parent's REMOVED event fires before its children go. Each child goes through
                // RemoveTag(int), so grandchildren are removed depth-first.
                RemoveTagsRecursively(tag.Handle);
            }
        }

        public void RemoveTagsByOwner(IApplicationComponent owner)
        {
            // The matches are taken from a snapshot. Removing a parent also removes its children,
            // so later entries may already be gone. RemoveTag then does nothing because TryRemove
            // fails.
            foreach (var tag in Tags.Where(tag => tag.Owner == owner).ToArray())
            {
                RemoveTag(tag.Handle);
            }
        }


        /// <summary>
        /// Subscribes to a certain tag via its handle.
        /// </summary>
        /// <param name="handle">The handle to subscribe to</param>
        /// <returns>The source is set to null if the tag is not found in the runtime.</returns>
        public ITagProxy SubscribeToTag(Core.Handle handle)
        {
            if (handle == null)
            {
                throw new ArgumentNullException(nameof(handle));
            }

            if (!handle.IsConnected)
            {
                Logger.Trace("Cannot bind proxy to {0} since the handle is not connected", new object[] { handle.Name });
            }

            var proxy = new TagProxy();
            proxy.SourceHandle = handle;
            // Source stays null when the handle is not connected or no tag is registered under its
            // pointer. The proxy still keeps SourceHandle.
            if (handle.IsConnected && _tags.TryGetValue(handle.Ptr, out var source))
            {
                proxy.Source = source;
            }

            return proxy;
        }

        /// <summary>
        /// Subscribes to a certain tag via the tag path.
        /// </summary>
        /// <param name="tagPath">The path to the tag we want to subscribe to</param>
        /// <returns>The source is set to null if the tag is not found in the runtime.</returns>
        public ITagProxy SubscribeToTag(String tagPath)
        {
            // A null or empty path returns null rather than an unbound proxy, unlike the handle
            // overload, which throws on null.
            if (tagPath == null || tagPath.Length == 0)
            {
                return null;
            }

            var handle = Host.Register.GetHandleProxy(tagPath);
            return SubscribeToTag(handle);
        }

        /// <summary>
        /// Event handler for the event that will be raised when a tag is added or removed.
        /// </summary>
        /// <param name="tag">The tag that will change its state</param>
        /// <param name="mode">The event that has occurred.</param>
        /// <remarks>Raises the Event TagsChanged</remarks>
        protected void OnTagsChanged(ITag tag, ItemChangedMode mode)
        {
            // Every caller passes a tag with a non-null Handle, because AddTag rejects tags
            // without one before anything is stored.
            var args = new TagsChangedEventArgs(tag, tag.Handle.Name, mode);
            OnTagsChanged(args);
        }

        /// <summary>
        /// Invokes all event handlers that subscribed to the TagsChanged event
        /// </summary>
        /// <param name="e">The event args of this change that should be send to the event handlers</param>
        protected virtual void OnTagsChanged(TagsChangedEventArgs e)
        {
            // The handler is copied to a local, so a subscriber leaving between the null check and
            // the call cannot cause a null dereference.
            var handler = TagsChanged;
            handler?.Invoke(this, e);
        }

        void ITagManager.RemoveTags(IApplicationComponent owner)
        {
            RemoveTagsByOwner(owner);
        }

        /// <summary>
        /// Creates and adds a DotFieldTag for every property of the tag that carries a DotFieldAttribute,
        /// then registers and adds the enclosing DotFieldTag.
        /// Called by AddTag.
        /// </summary>
        /// <param name="c"></param>
        private void AddTagsRecursively(ITag c)
        {
            // openDetail is created up front but only registered and added after every field tag,
            // so its ADDED event always comes last.
            var openDetail = new DotFieldTag(c, DotFieldTag.DotFieldType.OPENING_PARENTHESIS);
            var fields = c.GetType().GetProperties();
            foreach (var field in fields)
            {
                var dotFieldAttributeTest = new AttributeLoader<DotFieldAttribute>(field);
                if (dotFieldAttributeTest.AttributesFound)
                {
                    var t = (ITag)_reflectionGenerator.CreateTag(c, field.Name);
                    t.Category = TagCategory.DotField;
                    _register.RegisterComponent(t, field.Name, c);
                    AddTag(t, TagCreationOption.NONE);
                }
            }

            // The opening tag is registered under this fixed name beneath the parent, next to the
            // field tags registered under their property names.
            _register.RegisterComponent(openDetail, "\"", c);
            AddTag(openDetail, TagCreationOption.NONE);
        }

        private void RemoveTagsRecursively(Core.Handle c)
        {
            // The children are copied first, so the loop does not walk the live collection while
            // the register removes components from it.
            var children = c.Children.ToArray();

            foreach (var t in children)
            {
                RemoveTag(t);
                _register.RemoveComponent(t);
            }
        }
    }
}
