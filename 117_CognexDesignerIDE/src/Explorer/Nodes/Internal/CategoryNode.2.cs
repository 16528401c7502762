/*
 * Keeps this node's children in step with its subject model. When the subject changes, the
 * children are rebuilt from the subject's child components and the node listens for collection
 * changes. Added items go under folder nodes built from each item's display-folder path. Removed
 * items are found by matching subject reference. Any change other than add or remove triggers a
 * full rebuild. The handler is detached from the old subject before the swap and attached to the
 * new one afterwards.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
  public abstract class CategoryNode : ExplorerBaseNode, ICategoryNode, IBaseNode, IComparable<IBaseNode>
  {
    private readonly string _nodeText;

    public abstract void AddNewItemToParent(string pathToFolder = null);

    protected abstract IBaseNode CreateNode(object subject);

    public override string Text
    {
      get
      {
        return this._nodeText;
      }
    }

    public override bool CanHaveChildren()
    {
      return true;
    }

    public void SetModel(object model)
    {
      this.Subject = model;
    }

    protected override void OnSubjectChanging()
    {
      INotifyCollectionChanged subject = this.Subject as INotifyCollectionChanged;
      if (subject == null)
        return;
      // Detaching here stops the outgoing collection from adding or removing nodes once it is no
      // longer this node's subject.
      subject.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.Subject_CollectionChanged);
    }

    protected override void OnSubjectChanged()
    {
      // The tree is rebuilt before subscribing, so the new subject's current contents appear even
      // if it raises no change events.
      this.PopulateTree();
      INotifyCollectionChanged subject = this.Subject as INotifyCollectionChanged;
      if (subject == null)
        return;
      subject.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Subject_CollectionChanged);
    }

    private void Subject_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          foreach (object current in e.NewItems)
            this.AddChildToTree(current);
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (object current in e.OldItems)
            this.RemoveChildFromTree(current);
          break;
        // Replace, Move and Reset carry no simple item list to apply, so the whole child tree is
        // cleared and rebuilt.
        default:
          this.PopulateTree();
          break;
      }
    }

    private void AddChildToTree(object item)
    {
      IBaseNode parentNode = (IBaseNode) this;
      if (item is IDisplayFolder)
      {
        // A null folder leaves parentNode as this node, so the item is added directly under the
        // category.
        string str = ((IDisplayFolder) item).DisplayFolder ?? string.Empty;
        char[] separator = new char[1]
        {
          System.IO.Path.AltDirectorySeparatorChar
        };
        StringSplitOptions options = StringSplitOptions.RemoveEmptyEntries;
        // For example, "Tools//Calib/" splits into "Tools" and "Calib" because empty entries are
        // dropped. An existing folder named "tools" at the first level is reused, since matching
        // ignores case. A "Calib" folder is then found or made under it.
        foreach (string folderName in str.Split(separator, options))
        {
          ExplorerFolderNode folderNode = parentNode.Children.OfType<ExplorerFolderNode>().FirstOrDefault<ExplorerFolderNode>(f => f.Text.Equals(folderName, StringComparison.OrdinalIgnoreCase));
          if (folderNode == null)
          {
            folderNode = new ExplorerFolderNode(folderName, this.ModeProvider, this.Register);
            parentNode.AddChild((IBaseNode) folderNode);
          }
          parentNode = (IBaseNode) folderNode;
        }
      }
      parentNode.AddChild(this.CreateNode(item));
    }

    private void RemoveChildFromTree(object item)
    {
      // The match is by reference equality on Subject, and the search can go below folder nodes,
      // not only direct children.
      ExplorerBaseNode.Find<IBaseNode>((Func<IBaseNode, bool>) (node => node.Subject == item), (IBaseNode) this).Remove();
    }

    private void PopulateTree()
    {
      // Children are copied to an array first because each Remove changes the live collection
      // while it is being walked.
      IBaseNode[] baseNodeArray = this.Children.ToArray<IBaseNode>();
      for (int index = 0; index < baseNodeArray.Length; ++index)
        baseNodeArray[index].Remove();
      IProjectComponentContainer projectContainer = this.Subject as IProjectComponentContainer;
      // A subject that is not a component container leaves the category with no children.
      if (projectContainer == null)
        return;
      IProjectComponent[] array = projectContainer.ChildComponents.ToArray<IProjectComponent>();
      for (int index = 0; index < array.Length; ++index)
      {
        IProjectComponent component = array[index];
        this.AddChildToTree((object) component);
      }
    }
  }
}
