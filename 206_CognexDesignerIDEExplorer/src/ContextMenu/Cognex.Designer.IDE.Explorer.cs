/*
 * Contracts for a tree of explorer nodes and for the context-menu entries that act on them. Every
 * entry member takes the array of currently selected nodes, so sub-items, metadata, visibility,
 * enabled state, checked state and execution are all decided for that selection. Nodes link
 * through Parent and Children and declare rename, drag-drop, move, remove and delete operations,
 * and they raise property-change notifications. A root node also exposes both a single selected
 * item and a list of selected items.
 */
namespace Cognex.Designer.IDE.Explorer.ContextMenu
{
  using System.Collections.Generic;

  /// <summary>
  /// Adds a checked state to a menu entry, taken from the same selection array as the other entry
  /// members.
  /// </summary>
  public interface IBaseNodeCheckableContextMenuEntry : IBaseNodeContextMenuEntry
  {
    bool IsChecked(IBaseNode[] selectedNodes);
  }

  public interface IBaseNodeContextMenuEntry
  {
    IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes);
    ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes);
    bool IsVisible(IBaseNode[] selectedNodes);
    bool IsEnabled(IBaseNode[] selectedNodes);
    void Execute(IBaseNode[] selectedNodes);
  }
}

namespace Cognex.Designer.IDE.Explorer
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Media;

  /// <summary>
  /// Inheriting IComparable&lt;IBaseNode&gt; lets siblings be ordered against each other.
  /// </summary>
  public interface IBaseNode : IComparable<IBaseNode>, INotifyPropertyChanged
  {
    bool CanRename { get; }
    ObservableCollection<IBaseNode> Children { get; set; }
    double CustomIndex { get; }
    string DefaultActionName { get; }
    ICommand DefaultCommand { get; }
    ICommand PropertiesCommand { get; }
    string Description { get; }
    string HelpTopic { get; }
    ImageSource Icon { get; }
    bool IsEnabled { get; set; }
    bool IsExpanded { get; set; }
    bool IsRenaming { get; set; }
    bool IsRenameValid { get; }
    bool IsRoot { get; }
    bool IsSelected { get; set; }
    bool IsVisible { get; set; }
    int Level { get; }
    IBaseNode Parent { get; set; }
    string RenameTempText { get; set; }
    string RemoveConfirmationMessage { get; }
    object Subject { get; set; }
    string Text { get; }
    object ToolTip { get; }

    void ExecuteDefaultAction();
    /// <summary>
    /// Takes a predicate that decides which ancestor counts as a match.
    /// </summary>
    IBaseNode FindAncestor(Func<IBaseNode, bool> matchCondition);
    void StartRename();
    void OnEndRename();
    bool CanHaveChildren();
    void AddChild(IBaseNode child);
    void RemoveChild(IBaseNode baseNode);
    bool CheckIfNodeIsAncestor(IBaseNode node);
    bool CheckIfNodeIsDescendent(IBaseNode node);
    bool CanDrag();
    bool CanDrop(DragEventArgs e);
    void Drop(DragEventArgs e);
    string GetPathToNode(IBaseNode node);
    void MoveTo(IBaseNode target);
    bool CanRemove();
    void Remove();
    bool RemoveRequiresConfirmation();
    bool CanDelete();
    void Delete();
    string ToString();
  }

  public interface IFileNode
  {
    string FilePath { get; }
  }

  /// <summary>
  /// Pairs a WPF context menu with the selection that menu entries receive as IBaseNode[].
  /// </summary>
  public interface IMultiSelectContextMenuConsumer
  {
    event EventHandler<ContextMenuEventArgs> ContextMenuIsOpening;

    IBaseNode[] SelectedObjects { get; }

    /// <summary>
    /// The name is fully qualified because, inside this namespace, ContextMenu would resolve to the
    /// sibling ContextMenu namespace instead of the WPF type.
    /// </summary>
    System.Windows.Controls.ContextMenu ContextMenu { get; set; }
  }

  public interface IRootNode : IBaseNode, IComparable<IBaseNode>, INotifyPropertyChanged
  {
    IBaseNode SelectedItem { get; }

    List<IBaseNode> SelectedItems { get; }

    void SelectedItemChangedHandler(IBaseNode node);

    void DeselectAll();
  }

  public interface ISupportComDragDrop
  {
    string GetDataAsJson();
  }
}
