namespace Cognex.Designer.IDE.Internal.Services.Browser
{
    using System;
    using System.Linq;
    using ICSharpCode.TreeView;

    /// <summary>
    /// Namespace node for the browser.
    /// </summary>
    internal class NamespaceNode : BrowserBaseNode
    {
        /// <summary>
        /// Complete name for the namespace.
        /// </summary>
        private readonly string address;

        /// <summary>
        /// Gets the namespace address property.
        /// </summary>
        public string Address
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                    return this.address;
            }
        }

        /// <summary>
        /// Gets text associated with a namespace.
        /// </summary>
        public override object Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                    // The displayed text is the address, while filtering and ToString use Path, so
                    // the two can differ.
                    return this.Address;
            }
        }

        /// <summary>
        /// Filter nodes according to search text.
        /// </summary>
        /// <param name="settings">Filter settings.</param>
        /// <returns>Result of the match.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override FilterResult Filter(FilterSettings settings)
        {
                // A matching namespace is shown itself; its children are still filtered on their
                // own.
                if (settings.SearchTermMatches(this.Path))
                {
                    return FilterResult.MatchAndRecurse;
                }

                // A non-matching namespace is not dropped outright; its children are still tested,
                // and visibility then follows from them.
                return FilterResult.Recurse;
        }

        /// <summary>
        /// Namespaces cannot be dragged.
        /// </summary>
        /// <param name="nodes"> Source node. </param>
        /// <returns> Drag possibility. </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool CanDrag(SharpTreeNode[] nodes)
        {
                // Always false, so a selection containing a namespace cannot start a drag.
                return false;
        }

        /// <summary>
        /// Converts a namespace address to string type.
        /// </summary>
        /// <returns>Formatted string.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
                // A namespace with Path "A.B" and three children gives "Namespace: A.B (3)".
                return string.Format("Namespace: {0} ({1})", this.Path, this.Children.Count);
            }

        /// <summary>
        /// Namespace node is hidden if all children are hidden.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnFilterSettingsChanged()
        {
                // The base handling runs first, and the child flags are read only after it.
                base.OnFilterSettingsChanged();
                // All returns true for an empty sequence, so a namespace with no children is
                // always hidden.
                this.IsHidden = this.Children.All(child => child.IsHidden);
        }

        /// <summary>
        /// Loads namespace children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected sealed override void LoadChildren()
        {
        }
    }
}
