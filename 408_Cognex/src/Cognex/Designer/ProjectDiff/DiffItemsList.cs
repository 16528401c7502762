/*
 * Holds a named group of diff nodes, and a node that exposes its diff data, item type, parent node
 * name and display text as read-only values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Documents;
using Cognex.Diff.ProjectDiffLib;
using Cognex.Diff.UI;
using Cognex.Diff.UI.ReflectionRecord;

namespace Cognex.Designer.ProjectDiff;
public class DiffNodeGroup
{
    public List<DiffNode> DiffNodes { get; set; }

    public string Name { get; set; } // To store the group name
}
public class DiffNode
{
    private readonly object _diffData;
    private readonly DiffItemType _diffItemType;
    private readonly string _parentNodeName;
    /// <summary>
    /// The only field that is not readonly; its property setter is private, so only the node itself
    /// can change its diff state.
    /// </summary>
    private ReflectionRecordDiffAction _diffState;

    private readonly string _displayText;

    public object DiffData => _diffData;
    public DiffItemType DiffItemType => _diffItemType;
    public string DiffParentNodeName => _parentNodeName;
    public ReflectionRecordDiffAction DiffState { get => _diffState; private set => _diffState = value; }

    public string DisplayText => _displayText;
}
