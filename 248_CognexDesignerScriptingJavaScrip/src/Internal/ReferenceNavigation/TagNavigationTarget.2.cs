/*
 * Resolves a JavaScript syntax node that names a tag to the name of a known memory tag, so the IDE
 * can navigate to it. The node's qualified name is looked up in the tag manager. On a miss,
 * trailing dot-separated segments are dropped one at a time until a match is found, or nothing
 * remains and ReferenceNavigationException is raised. The result is cached and also serves as
 * FullName.
 */
using QWhale.Syntax;
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.JavaScript.IDE.Properties;
using Cognex.Designer.Core.Tags.Internal;
namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    public class TagNavigationTarget : JsIDENavigationTarget
    {
        /// <summary>
        /// Filled on first read of ComponentName; a null node leaves it null, so the lookup runs
        /// again on the next read.
        /// </summary>
        private string _componentName;
        private readonly ITagManager _tagManager;
        public override string FullName { 
        	get { 
        		return ComponentName; 
        	} 
        }
        protected override string ComponentName
        {
            get
            {
                // A failed lookup throws out of this getter and caches nothing.
                return _componentName ?? (_componentName = GetTagFullNameFromNode(Node));
            } 
        }

        protected override string ComponentPath => string.Empty;

        /// <summary>
        /// Accepts only nodes with a non-blank name that starts with the tag prefix, then defers to
        /// the base checks.
        /// </summary>
        public override bool CanNavigate()
        {
            string name = null;
            switch (Node)
            {
                case null:
                    name = null;
                    break;
                default:
                    name = Node.Name;
                    break;
            }
            if (string.IsNullOrWhiteSpace(name))
                return false;
            if (!name.StartsWith(JsSyntaxUtil.TAG_START))
                return false;

            return base.CanNavigate();
        }


        protected ITagManager TagManager { get { return _tagManager; } }

        /// <summary>
        /// Returns propertyName when a memory tag's Address equals it exactly. Otherwise it returns
        /// the owner's handle name of a tag that has a memory-tag owner and a matching handle name,
        /// or null.
        /// </summary>
        string FindTag(string propertyName)
        {
            if (TagManager.Tags.OfType<IMemoryTag>().Any(t => ((string)t.Address).Equals(propertyName)))
                return propertyName;

            ITag tag = TagManager.Tags.FirstOrDefault(t => t.Owner is IMemoryTag && ((IApplicationComponent)t).Handle.Name.Equals(propertyName));

            return tag != null ? ((IApplicationComponent)tag.Owner).Handle.Name : (string)null;
        }
        string GetTagFullNameFromNode(ISyntaxNode node)
        {
            string qualifiedTagName;

            switch (node)
            {
                case null:
                    return null;
                default:
                    qualifiedTagName = JsSyntaxUtil.GetQualifiedName(node, true);
                    break;
            }

            string tagFullName = FindTag(qualifiedTagName);

            // Example: "a.b.c" misses, so "a.b" is tried, then "a", and then the loop throws
            // because no dot is left.
            while (string.IsNullOrEmpty(tagFullName))
            {
                var index = qualifiedTagName.LastIndexOf('.');

                qualifiedTagName = index < 0 ? null : qualifiedTagName.Substring(0, index);

                if (string.IsNullOrEmpty(qualifiedTagName))
                    throw new ReferenceNavigationException(Resources.ExceptionUnknownOrAmbiguousTag);

                tagFullName = FindTag(qualifiedTagName);
            }

            return tagFullName;
        }



    }
}
