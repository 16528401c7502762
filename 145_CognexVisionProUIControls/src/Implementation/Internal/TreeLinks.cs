using System;
using System.Collections;

using Cognex.VisionProUI.Implementation.Internal;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Summary description for TreeLinks.
	/// </summary>
  public class TreeLinks : CollectionBase<TreeLink>
	{
    /// <summary>The source node of all links in this collection.</summary>
    internal TreeNode Parent;

    public TreeLinks(TreeNode fromNode)
      : base()
    {
      // Every link created through this collection starts at this node.
      Parent = fromNode;
    }


    public TreeLinks(TreeLinks other)
      :base(other)
    {
      Parent = other.Parent;
    }




    /// <summary>
    /// Appends a new link.
    /// </summary>
    /// <param name="toNode">Destination.</param>
    /// <returns>New link.</returns>
    public TreeLink Add(TreeNode toNode)
    {
      // TreeLink throws if Parent or toNode is null. A node keeps only one SourceNode, so the last
      // collection to add it wins.
      TreeLink link = new TreeLink(Parent, toNode);
      Add(link);
      toNode.SourceNode = Parent;
      return link;
    }

    /// <summary>
    /// Indicates whether a position exists for the given object.
    /// </summary>
    /// <param name="toNode">Destination to search for.</param>
    /// <returns><c>true</c> if a link to the destination exists.</returns>
    public bool Contains(TreeNode toNode)
    {
      return IndexOf(toNode) != -1;
    }

    /// <summary>
    /// Gets the zero-based index of the first occurrence of the
    /// specified <paramref name="toNode"/>.
    /// </summary>
    /// <param name="toNode">The object to search for.</param>
    /// <returns>Index of the link, or -1 if not found.</returns>
    public int IndexOf(TreeNode toNode)
    {
      // Matches the destination by reference and returns the first link found.
      foreach (TreeLink link in this) {
        if (link.ToNode == toNode) {
          return IndexOf(link);
        }
      }
      return -1;
    }

    /// <summary>
    /// Inserts the specified <paramref name="link"/>
    /// at the specified zero-based <paramref name="index"/> in this list.
    /// Any items after this index are moved down to make room for it.
    /// </summary>
    /// <param name="index">The zero-based index at which to
    /// insert the link.</param>
    /// <param name="value">The link to add to the collection.</param>
    /// <exception cref="ArgumentNullException"><c>value</c> is null.
    /// </exception>
    public void Insert(int index, TreeLink value)
    {
      // The null check comes before the insert, so a null value changes nothing.
      if (value == null) {
        throw new ArgumentNullException("value");
      }
      base.Insert(index, value);
      value.ToNode.SourceNode = Parent;
    }

    /// <summary>
    /// Inserts a new link into this collection.
    /// </summary>
    /// <param name="index">Zero-based index of where to insert.</param>
    /// <param name="toNode">Destination.</param>
    /// <returns>New link.</returns>
    public TreeLink Insert(int index, TreeNode toNode)
    {
      TreeLink link = new TreeLink(Parent, toNode);
      Insert(index, link);
      return link;
    }

    /// <summary>
    /// Removes the specified <paramref name="link"/>
    /// from this collection.
    /// </summary>
    /// <param name="value">The link to remove from
    /// the collection.</param>
    /// <exception cref="ArgumentNullException"><c>value</c> is null.
    /// </exception>
    public void Remove(TreeLink value)
    {
      if (value == null) {
        throw new ArgumentNullException("value");
      }
      base.Remove(value);
      // SourceNode is cleared only if it still names this parent. Another collection may have
      // taken the node since.
      if (value.ToNode.SourceNode == Parent) {
        value.ToNode.SourceNode = null;
      }
    }

    /// <summary>
    /// Clones the collection.
    /// </summary>
    /// <returns>Clone.</returns>
    protected override object Clone()
    {
      return new TreeLinks(this);
    }

    /// <summary>
    /// Disposes all links.
    /// </summary>
    protected override void OnClearing()
    {
      // The links are disposed while they are still enumerable, so each one unhooks from its
      // source node.
      base.OnClearing ();
      foreach (TreeLink link in this) {
        link.Dispose();
      }
    }

    /// <summary>
    /// Makes the removed link dispose of itself.
    /// </summary>
    /// <param name="index">Index from which link was removed.</param>
    /// <param name="value">Link that was removed.</param>
    protected override void OnRemovedItem (int index, TreeLink value)
    {
      base.OnRemovedItem (index, value);
      // Disposing unhooks the link from FromNode.Changed, so a removed link no longer restyles.
      value.Dispose();
    }

    /// <summary>
    /// Makes the replaced link dispose of itself.
    /// </summary>
    /// <param name="index">Index from which link was removed.</param>
    /// <param name="oldValue">Link that was removed.</param>
    /// <param name="newValue">Link that was added.</param>
    protected override void OnReplacedItem (int index, TreeLink oldValue,
                                            TreeLink newValue)
    {
      base.OnReplacedItem (index, oldValue, newValue);
      // The replaced link is disposed just as a removed one is.
      oldValue.Dispose();
    }

    /// <summary>
    /// Gets and sets the element at the specified
    /// <paramref name="index"/>.
    /// </summary>
    /// <value>The element at the specified <paramref name="index"/>.</value>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <c>index</c> is not a valid index in the list.
    /// </exception>
    /// <remarks>
    /// An ArgumentNullException will be thrown if set &amp; value is null.
    /// </remarks>
    /// <param name="index">Zero-based index of element.</param>
    /// <returns>Element.</returns>
    public new TreeLink this[int index]
    {
      get {
        return base[index];
      }
      set {
        // The old link is read first, so its destination can be released after the swap.
        TreeLink oldLink = this[index];
        base[index] = value;
        // Same guard as Remove: a node that now belongs to another source keeps it.
        if (oldLink.ToNode.SourceNode == Parent) {
          oldLink.ToNode.SourceNode = null;
        }
        value.ToNode.SourceNode = Parent;
      }
    }

    /// <summary>
    /// The <see cref="TreeLink"/> with the specified object.  A search is
    /// performed in the order items are stored in this collection.
    /// </summary>
    /// <param name="toNode">The object associated with the <see cref="TreeLink"/>.</param>
    /// <returns><see cref="TreeLink"/> for the given object.</returns>
    /// <exception cref="ApplicationException">No element exists for the
    /// given object.</exception>
    public TreeLink this[TreeNode toNode]
    {
      get {
        // Throws ApplicationException when no link leads to toNode. The setter replaces the first
        // such link.
        int i = IndexOf(toNode);
        if (-1 == i) {
          throw new ApplicationException();
        }
        return this[i];
      }
      set {
        int i = IndexOf(toNode);
        if (-1 == i) {
          throw new ApplicationException();
        }
        this[i] = value;
      }
    }
  }
}
