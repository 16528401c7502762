/*
 * Provides the shared behaviour of explorer tree nodes: drag-and-drop acceptance, folder creation,
 * tree searches, rename validation and reactions to structure changes. A drop is first checked as
 * a template import against the node's container subject, and otherwise as a move that is allowed
 * by the node's list of compatible types and by the names of its current children. The
 * compatible-type list is filled by derived classes and is read both by drop checks and by folder
 * creation. The static finders search child collections recursively, looking inside folder nodes
 * rather than matching the folders themselves.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Serialization.Json.Commands.Internal;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace Cognex.Designer.IDE.Explorer.Nodes
{
  public abstract class ExplorerBaseNode : BaseNode
  {
    /// <summary>
    /// May hold duplicates because adding never checks for them; readers get a distinct copy from
    /// GetCompatibleTypes.
    /// </summary>
    private readonly List<Type> m_CompatibleTypes = new List<Type>();
    private IDevEnvModeProvider _modeProvider;
    private IRegister _register;

    /// <summary>
    /// The default action is offered only in Design mode and never while an in-place rename is in
    /// progress.
    /// </summary>
    public virtual bool CanExecuteDefaultAction => ModeProvider.Mode == DevEnvMode.Design && !IsRenaming;

    public override bool IsRenameValid => this.GetIsRenameValid();

    public IDevEnvModeProvider ModeProvider
    {
      get => _modeProvider;
      private set => _modeProvider = value;
    }

    public IRegister Register
    {
      get => _register;
      private set
      {
        if (_register == value)
          return;
        _register = value;
      }
    }

    public override void AddChild(IBaseNode node)
    {
      base.AddChild(node);
      // Expanding the node after each add keeps the new child visible in the tree.
      IsExpanded = true;
    }

    public override bool CanDrop(DragEventArgs e)
    {
      if (!base.CanDrop(e) || !e.Data.GetDataPresent("ExplorerDataFormat"))
        return false;
      List<IBaseNode> baseNodeList = DropDataFormat.GetBaseNodeList(e.Data);
      // The template check comes first, so a template drop is accepted even when the node types
      // are not compatible for a move.
      return this.CheckNodesForTemplate(baseNodeList) || this.GetCanDrop(baseNodeList);
    }

    /// <summary>
    /// Does not re-check CanDrop; it only picks template import or move using the same test CanDrop
    /// used.
    /// </summary>
    public override void Drop(DragEventArgs e)
    {
      List<IBaseNode> baseNodeList = DropDataFormat.GetBaseNodeList(e.Data);
      if (this.CheckNodesForTemplate(baseNodeList))
        this.PerformTemplateImport((IEnumerable<IBaseNode>) baseNodeList);
      else
        this.PerformNodesMove(baseNodeList);
      e.Handled = true;
    }

    public virtual bool CanCreateFolder()
    {
      // Uses exact list membership, so registering only a subclass of ExplorerFolderNode does not
      // enable folder creation.
      return this.IsEnabled && this.m_CompatibleTypes.Contains(typeof (ExplorerFolderNode));
    }

    public virtual void CreateNewFolder()
    {
      int num = 1;
      string baseString = "ExplorerView.CommandNewFolder";
      // Numbers are tried from 1 until the name is free, so with "X" and "X 1" present it yields
      // "X 2" (even where "X 10" sorts before "X 2"); with only "X 1" present it yields "X" itself.
      IEnumerable<IBaseNode> source = ((IEnumerable<IBaseNode>) this.Children).Where<IBaseNode>((Func<IBaseNode, bool>) (c => c.Text.StartsWith("ExplorerView.CommandNewFolder")));
      while (source.Any<IBaseNode>((Func<IBaseNode, bool>) (c => ((string) c.Text).Equals(baseString, StringComparison.OrdinalIgnoreCase))))
        baseString = string.Format("{0} {1}", (object) "ExplorerView.CommandNewFolder", (object) num++);
      ExplorerFolderNode newNode = new ExplorerFolderNode(baseString, this.ModeProvider, this.Register);
      this.AddChild((IBaseNode) newNode);
    }

    /// <summary>
    /// Returns the first non-folder child, in collection order, whose Text matches
    /// case-insensitively; folders are searched but never matched themselves, and default is
    /// returned when nothing matches.
    /// </summary>
    public static T FindChildBy<T>(
      string displayText,
      ref ObservableCollection<IBaseNode> childList)
      where T : IBaseNode
    {
      T obj1 = default (T);
      foreach (IBaseNode child in (Collection<IBaseNode>) childList)
      {
        if (child is ExplorerFolderNode)
        {
          ObservableCollection<IBaseNode> childList1 = child.Children;
          obj1 = ExplorerBaseNode.FindChildBy<T>(displayText, ref childList1);
          // Each folder's children collection is passed by reference and then assigned back to the
          // folder.
          child.Children = childList1;
          if (obj1 == null)
            continue;
        }
        else
        {
          // Each non-folder child is cast straight to T, so every non-folder child met before a
          // match must be a T.
          T b = (T) child;
          if (!((string) b.Text).Equals(displayText, StringComparison.OrdinalIgnoreCase))
            continue;
          obj1 = b;
        }
        return obj1;
      }
      return obj1;
    }

    /// <summary>
    /// Searches depth-first, testing a node before its children, and returns null when nothing
    /// matches.
    /// </summary>
    public static T Find<T>(Func<T, bool> matchCondition, IBaseNode baseNode) where T : class, IBaseNode
    {
      if (baseNode is T obj && matchCondition(obj))
        return obj;
      // Enumerates a snapshot array, so changes to a Children collection during the search do not
      // break the loop.
      foreach (IBaseNode baseNode1 in ((IEnumerable<IBaseNode>) baseNode.Children).ToArray<IBaseNode>())
      {
        T obj1 = ExplorerBaseNode.Find<T>(matchCondition, baseNode1);
        if ((object) obj1 != null)
          return obj1;
      }
      return default (T);
    }

    public static T FindChildBy<T, TC>(int ptr, ObservableCollection<IBaseNode> childList)
      where T : class, IBaseNode
      where TC : class, IApplicationComponent
    {
      T obj1 = default (T);
      foreach (IBaseNode child in (Collection<IBaseNode>) childList)
      {
        if (child is ExplorerFolderNode)
        {
          obj1 = ExplorerBaseNode.FindChildBy<T, TC>(ptr, child.Children);
          if ((object) obj1 == null)
            continue;
        }
        else
        {
          T obj2 = (T) child;
          // A null subject is skipped, but a non-null subject that is not a TC makes the cast
          // throw.
          TC subject = (TC) obj2.Subject;
          if (subject != null && subject.Handle.Ptr == ptr)
            return obj2;
          continue;
        }
        return obj1;
      }
      return obj1;
    }

    public void InvokePathChangedEvent()
    {
      // Raising a change for Parent makes bindings that depend on the node's position re-evaluate.
      this.OnPropertyChanged((Expression<Func<object>>) (() => this.Parent));
    }

    public virtual List<Type> GetCompatibleTypes()
    {
      return this.m_CompatibleTypes.Distinct<Type>().ToList<Type>();
    }

    protected static string GetTooltipFromProvider(object obj)
    {
      Type type = typeof (ITooltipProvider<>).MakeGenericType(obj.GetType());
      // Resolves a provider for the object's exact runtime type; null is returned when the locator
      // has none.
      object instanceOrDefault = Locator.Current.GetInstanceOrDefault(type, (string) null);
      return instanceOrDefault == null ? (string) null : ((ITooltipProvider) instanceOrDefault).GetTooltip(obj);
    }

    protected virtual bool GetIsRenameValid()
    {
      // Nodes without a component subject or without a handle accept any name.
      if (!(this.Subject is IApplicationComponent subject1) || subject1.Handle == null)
        return true;
      string errorMessage = null;
      bool isRenameValid = ObjectRegister.IsRenameValid(this.Register, subject1.Handle, this.RenameTempText, ref errorMessage);
      // The IsRenameValid getter also updates RenameErrorMessage through this call.
      this.RenameErrorMessage = (object) errorMessage;
      return isRenameValid;
    }

    protected string GetNewFullPath(string newName)
    {
      if (!(this.Subject is IApplicationComponent subject1))
        return newName;
      // Joins the parent handle's name, the first system path separator and newName; with no
      // parent handle the bare name is returned.
      return subject1.Handle.Parent != null ? ((Handle) subject1.Handle.Parent).Name + (string) SystemInfo.PathPartSeparatorArray[0] + newName : newName;
    }

    protected void TryRaiseDescriptionPropertyChanged(
      PropertyChangedEventArgs e,
      params string[] propertyNames)
    {
      if (!((IEnumerable<string>) propertyNames).Any<string>((Func<string, bool>) (p => p.Equals(e.PropertyName))))
        return;
      this.OnPropertyChanged("Description");
      this.OnPropertyChanged("Description");
    }

    private void OnStructurePropertyChanged(object s, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "DisplayFolder")
      {
        if (!(this.Subject is IDisplayFolder subject))
          return;
        // The folder path is measured from the nearest ancestor that is a CategoryNode or derives
        // from it; without one nothing changes.
        if (!(this.FindAncestor((Func<IBaseNode, bool>) (n => TypeHelper.IsSubType(n.GetType(), typeof (CategoryNode)))) is CategoryNode ancestor))
          return;
        string pathToNode = ancestor.GetPathToNode((IBaseNode) this);
        // Drops the node's own name from the end by length: a 12-character path with a 4-character
        // Text keeps the first 8 characters, and when Text is at least as long as the path, the
        // path is kept whole.
        if (this.Text.Length < pathToNode.Length)
          pathToNode = pathToNode.Remove(pathToNode.Length - this.Text.Length);
        subject.DisplayFolder = pathToNode;
      }
      else
      {
        if (!(e.PropertyName == "Text"))
          return;
        if (!(this.Parent is BaseNode parent))
          return;
        // A renamed node asks its parent to put it back in order.
        parent.ReOrderChild((IBaseNode) this);
      }
    }

    private bool CanNodeListBeDragged(IEnumerable<Type> baseNodeList)
    {
      List<Type> list = this.GetCompatibleTypes().ToList<Type>();
      foreach (Type type in baseNodeList)
      {
        Type item = type;
        // A dragged type passes if it equals a compatible type or derives from one.
        if (!list.Any<Type>((Func<Type, bool>) (c => c == item || item.IsSubclassOf(c))))
          return false;
      }
      return true;
    }

    protected void AddCompatibleType(Type type) => this.m_CompatibleTypes.Add(type);

    protected void RemoveCompatibleType(Type type)
    {
      if (!this.m_CompatibleTypes.Contains(type))
        return;
      // Removes only one occurrence, so a type added twice remains compatible.
      this.m_CompatibleTypes.Remove(type);
    }

    private bool GetCanDrop(List<IBaseNode> nodeList)
    {
      // Every node type in every dragged subtree must be compatible, and no dragged node may share
      // a case-insensitive name with an existing child.
      return this.CanNodeListBeDragged(((IEnumerable<IBaseNode>) nodeList).SelectMany<IBaseNode, Type>((Func<IBaseNode, IEnumerable<Type>>) (nl => this.GetRecursiveType(nl))).Distinct<Type>().ToList<Type>()) && !nodeList.Any<IBaseNode>((Func<IBaseNode, bool>) (item => ((IEnumerable<IBaseNode>) this.Children).Any<IBaseNode>((Func<IBaseNode, bool>) (item2 => ((string) item2.Text).Equals((string) item.Text, StringComparison.OrdinalIgnoreCase)))));
    }

    private IEnumerable<Type> GetRecursiveType(IBaseNode node)
    {
      List<Type> typeList1 = new List<Type>();
      typeList1.Add(node.GetType());
      foreach (IBaseNode child in node.Children)
        typeList1.AddRange(this.GetRecursiveType(child));
      return (IEnumerable<Type>) typeList1;
    }

    protected void PerformNodesMove(List<IBaseNode> nodeList)
    {
      for (int index = 0; index < nodeList.Count; ++index)
      {
        IBaseNode node = nodeList[index];
        // The first root node ends the loop, so nodes listed after it are not moved either.
        if (node.IsRoot)
          break;
        node.MoveTo((IBaseNode) this);
      }
    }

    protected bool CheckNodesForTemplate(List<IBaseNode> nodeList)
    {
      // Template import is only possible when the subject is a project component container and
      // TemplateUtils reports a drag effect other than None.
      return !(this.Subject is IProjectComponentContainer subject) ? false : TemplateUtils.GetDragEffect(nodeList, subject) != System.Windows.DragDropEffects.None;
    }

    protected void PerformTemplateImport(IEnumerable<IBaseNode> nodes)
    {
      // Subject is cast without a check, so callers must first get true from
      // CheckNodesForTemplate.
      TemplateUtils.DefaultNodeImport((IProjectComponentContainer) this.Subject, nodes);
    }

    protected ExplorerBaseNode GetNonFolderAncestor()
    {
      IBaseNode parent = this.Parent;
      // Skips folder parents; returns null when there is no parent or when the first non-folder
      // ancestor is not an ExplorerBaseNode.
      while (parent is ExplorerFolderNode)
        parent = parent.Parent;
      return parent as ExplorerBaseNode;
    }

    private void OnExecuteDefaultAction(object _) => this.ExecuteDefaultAction();

    private bool OnExecuteDefaultActionCanExecute(object _) => this.CanExecuteDefaultAction;
  }
}
