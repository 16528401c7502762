using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Explorer;

namespace Cognex.Designer.IDE
{
  /// <summary>
  /// Default tree-node state for project-explorer nodes; every capability check in this base
  /// answers false, so a node can't be dragged, dropped on, removed or given children unless a
  /// subclass overrides it.
  /// </summary>
  public abstract class ViewModelBaseNode : ViewModelBase, IBaseNode
  {
    private ObservableCollection<IBaseNode> mChildren;
    /// <summary>
    /// Boolean state fields start false, so a new node is disabled, collapsed, unselected and
    /// hidden until a caller sets them.
    /// </summary>
    private bool mIsEnabled;    
    private bool mIsExpanded;
    private bool mIsRenaming;
    private bool mIsSelected;
    private bool mIsVisible;
    private IBaseNode mParent;    
    private string mRenameTempText;
    private string mRemoveConfirmationMessage;
    private object mSubject;    

    public virtual bool CanRename
    {
      get { return false; }
    }

    /// <summary>
    /// Starts null; nothing here creates the collection, so callers must assign it before adding to
    /// or enumerating it.
    /// </summary>
    public ObservableCollection<IBaseNode> Children
    {
      get { return mChildren; }
      set { mChildren = value; }
    }

    public virtual double CustomIndex
    {
      get { return 0; }
    }

    public virtual string DefaultActionName
    {
      get { return string.Empty; }
    }

    public virtual ICommand DefaultCommand
    {
      // A new command is built on every read, so bindings that compare command instances will see
      // a different object each time.
      get { return new RelayCommand(param => ExecuteDefaultAction()); }
    }

    public virtual ICommand PropertiesCommand
    {
      get { return new RelayCommand(param => { }); }
    }

    public virtual string Description
    {
      get { return string.Empty; }
    }

    public virtual string HelpTopic
    {
      get { return string.Empty; }
    }

    public virtual ImageSource Icon
    {
      get { return null; }
    }

    public bool IsEnabled
    {
      get { return mIsEnabled; }
      set { mIsEnabled = value; }
    }

    public bool IsExpanded
    {
      get { return mIsExpanded; }
      set { mIsExpanded = value; }
    }

    /// <summary>
    /// These setters raise no change notification, so a bound view won't refresh when the value is
    /// set from code.
    /// </summary>
    public virtual bool IsRenaming
    {
      get { return mIsRenaming; }
      set { mIsRenaming = value; }
    }

    public virtual bool IsRenameValid
    {
      get { return false; }
    }

    public virtual bool IsRoot
    {
      get { return false; }
    }

    public virtual bool IsSelected
    {
      get { return mIsSelected; }
      set { mIsSelected = value; }
    }

    public virtual bool IsVisible
    {
      get { return mIsVisible; }
      set { mIsVisible = value; }
    }

    public virtual int Level
    {
      get { return 0; }
    }

    public IBaseNode Parent
    {
      get { return mParent; }
      set { mParent = value; }
    }

    public string RenameTempText
    {
      get { return mRenameTempText; }
      set { mRenameTempText = value; }
    }

    /// <summary>
    /// Only subclasses can set this; it stays null until one does.
    /// </summary>
    public string RemoveConfirmationMessage
    {
      get { return mRemoveConfirmationMessage; }
      protected set { mRemoveConfirmationMessage = value; }
    }

    public virtual object Subject
    {
      get { return mSubject; }
      set { mSubject = value; }
    }

    public virtual string Text
    {
      get { return string.Empty; }
    }

    public virtual object ToolTip
    {
      get { return string.Empty; }
    }

    /// <summary>
    /// Adds a child to this node.
    /// </summary>
    /// <param name="child">A node to add as a child to this node.</param>
    public void AddChild(IBaseNode child)
    {
    }

    /// <summary>
    /// Determines whether you can drag this node with the mouse.
    /// </summary>
    /// <returns>True if this node can be dragged with the mouse, false otherwise.</returns>
    public bool CanDrag()
    {
      return false;
    }

    /// <summary>
    /// Determines whether you can drop a draggable object on this node.
    /// </summary>
    /// <param name="e">Object being dragged.</param>
    /// <returns>True if a drag-able object can be dropped on this node, false otherwise.</returns>
    public bool CanDrop(DragEventArgs e)
    {
      return false;
    }

    /// <summary>
    /// Determines whether this node can have children.
    /// </summary>
    /// <returns>True if this node can have children, false otherwise.</returns>
    public bool CanHaveChildren()
    {
      return false;
    }

    /// <summary>
    /// Determines whether the node can be removed from the project.
    /// </summary>
    /// <returns>True if the node can be removed, false otherwise.</returns>
    public bool CanRemove()
    {
      return false;
    }

    /// <summary>
    /// This method determines a node can be deleted.
    /// </summary>
    public bool CanDelete()
    {
      // Deletion is allowed exactly when removal is, so overriding removal rules changes both.
      return CanRemove();
    }

    /// <summary>
    /// This method detects and prevents a cycle in the NodeTreeView 
    /// where a node is dragged and dropped on a descendent node of itself.
    /// </summary>
    public bool CheckIfNodeIsAncestor(IBaseNode node)
    {
      return false;
    }

    /// <summary>
    /// This method detects and prevents a cycle in the NodeTreeView where a node is 
    /// dragged and dropped on a descendent node of itself.
    /// </summary>
    public bool CheckIfNodeIsDescendent(IBaseNode node)
    {
      return false;
    }

    /// <summary>
    /// This method creates a data object that a node can export to the clipboard.
    /// </summary>
    /// <param name="nodes">Nodes being copied.</param>
    /// <returns>Data object to put on the clipboard.</returns>
    public IDataObject Copy(IBaseNode[] nodes)
    {
      return null;
    }

    /// <summary>
    /// Custom behavior when an item is dropped.
    /// </summary>
    /// <param name="e">Drag event args</param>
    public virtual void Drop(DragEventArgs e)
    {
    }

    /// <summary>
    /// Executes the default action for this node.
    /// <see>DefaultActionName</see>
    /// </summary>
    public void ExecuteDefaultAction()
    {
    }

    /// <summary>
    /// This method moves the node to the target node's children.
    /// </summary>
    /// <param name="target">Target node.</param>
    public void MoveTo(IBaseNode target)
    {
    }

    /// <summary>
    /// Executes when a rename has been completed.
    /// </summary>
    public void OnEndRename()
    {
    }

    /// <summary>
    /// Gets whether a node should be asked for confirmation before being removed.
    /// </summary>
    /// <returns>Returns a boolean whether the user needs to be asked for confirmation before removing a node.</returns>
    public bool RemoveRequiresConfirmation()
    {
      // Confirmation is always requested here, even though CanRemove returns false.
      return true;
    }

    /// <summary>
    /// Removes the node from the project.
    /// </summary>
    public void Remove()
    {
    }

    /// <summary>
    /// Remove a child from this node.
    /// </summary>
    /// <param name="baseNode"></param>
    public void RemoveChild(IBaseNode baseNode)
    {
    }

    /// <summary>
    /// Removes the node from the project and deletes any resources that could have been
    /// created or stored in the execution config on Designer start-up.
    /// </summary>
    public void Delete()
    {
    }

    /// <summary>
    /// Start a drag from a visual object.
    /// </summary>
    /// <param name="dragSource">UI Object that is the start of the drag.</param>
    /// <param name="nodes">Nodes being dragged.</param>
    public void StartDrag(DependencyObject dragSource, IBaseNode[] nodes)
    {
    }

    /// <summary>
    /// Starts a user rename on this node.
    /// </summary>
    public void StartRename()
    {
    }

    /// <summary>
    /// Delegates to object.ToString so the explicit IBaseNode.ToString below can reach it without
    /// recursing into itself.
    /// </summary>
    public string ToString1()
    {
      return this.ToString();
    }

    public int CompareTo(IBaseNode other)
    {
      // Every pair compares equal, so sorting by this keeps no defined order between nodes.
      return 0;
    }

    string IBaseNode.ToString()
    {
      return ToString1();
    }

    protected ViewModelBaseNode()
    {
    }
  }
}
