/*
 * Navigation target for a syntax node that names a project component and whose name may start with
 * the tag prefix. ComponentName drops the first character only when NodeIsTag is true.
 */
using System;
using Cognex.Designer.IDE.Internal.Search;
using QWhale.Syntax;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    public abstract class ProjectComponentNavigationTarget : JsIDENavigationTarget
    {
        public ProjectComponentNavigationTarget(ISystemNavigationService service, ISyntaxNode node) : base(service, node)
        {
        }

        /// <summary>
        /// Drops the first character whether or not the name is a tag, unlike ComponentName; a null
        /// name gives null.
        /// </summary>
        public override string FullName => (string)Node.Name?.Substring(1);

        public bool NodeIsTag => ((string)Node.Name ?? string.Empty).StartsWith(JsSyntaxUtil.TAG_START);

        protected override string ComponentName => NodeIsTag ? Node.Name?.Substring(1) : (string)Node.Name;
    }
}
