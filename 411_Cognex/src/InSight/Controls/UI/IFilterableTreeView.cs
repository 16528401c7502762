using System;
using System.Collections.Generic;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A collection of tree nodes that can be filled in bulk.
    /// </summary>
    public interface IFilterableTreeNodeCollection : ICollection<RadTreeNode>
    {
        /// <summary>
        /// Adds several nodes in one call.
        /// </summary>
        void AddRange(params RadTreeNode[] nodes);

        void AddRange(IEnumerable<RadTreeNode> nodes);
    }

    /// <summary>
    /// A tree view whose filtering can be suspended while its nodes change.
    /// </summary>
    internal interface IFilterableTreeView
    {
        RadTreeNodeCollection Nodes { get; }

        /// <summary>
        /// Filtering stays suspended until the returned object is disposed.
        /// </summary>
        IDisposable SuspendFilter();
    }
}
