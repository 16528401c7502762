using System.Collections.Generic;

namespace Cognex.Designer.Core.Tags.Internal.Extensions
{
    /// <summary>
    /// Represents a tag extension, as a collection of <see cref="TagExtensionField"/>.
    /// </summary>
    public abstract class TagExtension
    {
        private readonly List<TagExtensionField> _fields;
        private readonly string _name;
        /// <summary>
        /// Constructs a new <see cref="TagExtension"/> with a specific <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The name of the tag extension.</param>
        public TagExtension(string name)
        {
            _fields = new List<TagExtensionField>();
            _name = name;
        }
        /// <summary>
        /// Decides per tag whether this extension's fields are listed by
        /// TagExtender.GetExtensionProperties. An exception here makes that call skip the extension
        /// silently.
        /// </summary>
        public abstract bool AppliesTo(IMemoryTag tagState);
        /// <summary>
        /// An IEnumerable list of the extension fields in this extension.
        /// </summary>
        public IEnumerable<TagExtensionField> Fields
        {
            get
            {
                return _fields;
            }

        }

        /// <summary>
        /// The name of the extension.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// This is used to decide whether this tag applies to all tags.
        /// </summary>
        public virtual bool AppliesToAll()
        {
            // Returning true hides the extension only when GetExtensionProperties is called with
            // unique set. AppliesTo is still consulted first.
            return false;
        }

        /// <summary>
        /// Adds a <see cref="TagExtensionField" /> to the list of sub-fields in this extension.
        /// </summary>
        /// <param name="field">The field to add.</param>
        protected void AddField(TagExtensionField field)
        {
            // Parent is set before the add so that FullName works. Duplicates are not checked, and
            // adding a field to a second extension moves its Parent there.
            field.Parent = this;
            _fields.Add(field);
        }

    }
}
