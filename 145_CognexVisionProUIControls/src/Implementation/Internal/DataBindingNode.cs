/*
 * Tree nodes that stand for a tool pin and let the user link one pin to another by dragging. Each
 * node reads and writes its value through its ToolPin and describes that value in a tooltip, with
 * a thumbnail for images. On a link drop, the node adds the dragged node's pin as a link of its
 * own pin. While loaded, a node passes changes of its source node to the callback given at
 * construction through the UpdateDataBinding event. A serializable handle keeps a pin's handle
 * address so the node can be found again in the flattened tree.
 */
namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
  using System;
  using System.Drawing;
  using System.Linq;
  using System.Reflection;
  using System.Text;
  using System.Windows.Forms;

  using MivaNix;
  using MivaNix.Color;
  using MivaNix.Color.View;
  using MivaNix.Geometry;
  using MivaNix.ImageProcessing;
  using MivaNix.Implementation;
  using MivaNix.Meta;
  using MivaNix.Utility;
  using Cognex.VisionProUI.Implementation.Internal;
  using ChangedEventSuspender = Cognex.VisionProUI.Implementation.Internal.ChangedEventSuspender;

  // ******************************************************************************
  // ******************************************************************************
  // *****                            DataBindingNode                         *****
  // ******************************************************************************
  // ******************************************************************************
  public abstract class DataBindingNode : TreeNode
  {
    #region "Base-class ChangedEvent bits"
    /// <summary>
    /// Changed-event bits of this class start at 2048. SfNextSf, 4096, is the first bit left for
    /// derived classes.
    /// </summary>
    private const long Sf0 = 2048L;
    public const long SfDataBinding = Sf0;
    #region "Next ChangedEvent bit to use by derived class"
    protected const long SfNextSf = Sf0 << 1;
    #endregion
    #endregion

    #region Construction and destruction

    #region Fields
    /// <summary>
    /// Attached to UpdateDataBinding only between OnLoading and OnUnloaded, so the callback runs
    /// only while the node is loaded.
    /// </summary>
    private readonly UpdateDataBindingDelegate _updateDataBindingCallback;
    const int ThumbSize = 40;

    #region Constructors and destructors

    protected DataBindingNode(
      TreeView treeView,
      bool isLinkSourceCandidate,
      bool isLinkDestinationCandidate,
      TreeView.NodeAnchorConstants anchor,
      object subject,
      ToolPin pin,
      UpdateDataBindingDelegate updateDataBindingCallback)
      : base(treeView, isLinkSourceCandidate, isLinkDestinationCandidate, anchor)
    {
      Pin = pin;
      Subject = subject;
      // Path is read from the pin once, here, and kept in a readonly field.
      Path = pin.Path;
      Text = pin.Name;
      _updateDataBindingCallback = updateDataBindingCallback;
    }

    #endregion
    #endregion

    #region Base Class Overrides
    // -----------------------------
    // TreeNode.GetToolTip
    // ---------------------------
    protected internal override TreeViewToolTip GetToolTip()
    {
      TreeViewToolTip toolTip = null;
      try
      {
        // Reading Value can throw. The catches below turn any failure into a tooltip showing the
        // error message.
        object o = Value;
        if (o == null)
        {
          // A null value shows the pin type's name, so a pin typed Double gives "Nothing
          // <Double>".
          toolTip = new TreeViewToolTip("Nothing <" + ValueType.Name + ">");
        }
        else
        {
          IImage image = o as IImage;
          if (image != null)
          {
            // Describe the image type and size
            StringBuilder strBuild = new StringBuilder();
            // For a 640 by 480 grey image the first line reads "Image16Grey (640x480)", and the
            // encoding follows on a second line.
            strBuild.Append(image.GetType().Name)
               .Append(" (")
               .Append(image.Width.ToString())
               .Append("x")
               .Append(image.Height.ToString())
               .Append(")");

            // If a grayscale image, try to get the encoding
            Image16Grey grayscaleImage = image as Image16Grey;
            if (grayscaleImage != null)
            {
              strBuild.Append(Environment.NewLine)
                .Append(grayscaleImage.Encoding);
            }

            // If a color image, add the color space
            Image24PlanarColor colorImage = image as Image24PlanarColor;
            if (colorImage != null)
            {
              strBuild.Append(Environment.NewLine)
                .Append(colorImage.ColorSpace);
            }

            toolTip = new TreeViewToolTip(strBuild.ToString(), CreateThumbnail(image));
          }
          else if (o is double)
          {
            // Doubles use six significant digits, so 3.14159265 shows as 3.14159.
            toolTip = new TreeViewToolTip(((double)o).ToString("g6"));
          }
          else
          {
            toolTip = new TreeViewToolTip(o.ToString());
          }
        }
      }
      catch (TargetInvocationException ex)
      {
        // Exceptions thrown through reflection are unwrapped, so the tooltip shows the underlying
        // message rather than the wrapper's.
        if (ex.InnerException != null)
        {
          toolTip = new TreeViewToolTip(ex.InnerException.Message, TreeViewToolTipStyleConstants.Default);
        }
        else
        {
          toolTip = new TreeViewToolTip(ex.Message, TreeViewToolTipStyleConstants.Default);
        }
      }
      catch (Exception ex)
      {
        toolTip = new TreeViewToolTip(ex.Message, TreeViewToolTipStyleConstants.Default);
      }

      return toolTip;
    }

    // -----------------------------
    // CreateThumbnail
    // ---------------------------
    private System.Drawing.Image CreateThumbnail(IImage image)
    {
      try
      {
        // The thumbnail is requested at ThumbSize, 40. Any failure yields null, so the image
        // tooltip is still shown, only without a picture.
        return image.GetThumbnailImage(ThumbSize);
      }
      catch
      {
      }

      return null;
    }

    // -----------------------------
    // DataBindingNode.OnDragDrop
    // ---------------------------
    protected internal override void OnDragDrop(DragEventArgs e)
    {
      // Linking happens only when the drag source allows a link. Other drops go straight to the
      // base class.
      if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link))
      {
        var sourceNode = GetNodeFromDataObject(e.Data);
        DataBindingNode source = sourceNode as DataBindingNode;
        // A dragged node that is not a DataBindingNode gives a null source pin.
        ToolPin sourcePin = source?.Pin;
        ToolPin targetPin = Pin;
        // The Contains check keeps the same source pin from being linked to this pin twice.
        if (targetPin.CanLink(sourcePin) && !targetPin.GetLinkedPins().Contains(sourcePin))
        {
          targetPin.AddLink(sourcePin);
        }
        // The link effect is reported even when no link was added.
        e.Effect = e.Effect | DragDropEffects.Link;
      }
      base.OnDragDrop(e);
    }

    // -----------------------------
    // DataBindingNode.OnLoading
    // ---------------------------
    protected internal override void OnLoading()
    {
      UpdateDataBinding += _updateDataBindingCallback;
      base.OnLoading();
    }

    // -----------------------------
    // DataBindingNode.OnUnloaded
    // ---------------------------
    protected internal override void OnUnloaded()
    {
      UpdateDataBinding -= _updateDataBindingCallback;
      base.OnUnloaded();
    }

    // -----------------------
    // DataBindingNode.ValueType
    // -----------------------
    public TypeMeta ValueType
    {
      get { return Pin.PinType; }
    }

    public override object Value
    {
      get
      {
        return Pin.Value;
      }
      set
      {
        // Any exception from the pin's setter is swallowed, so a value the pin rejects is dropped
        // without notice to the caller.
        try
        {
          Pin.Value = value;
        }
        catch
        {
        }
      }
    }

    // -----------------------
    // DataBindingNode.OnChanged
    // -----------------------
    protected override void OnChanged(long stateFlags)
    {
      using (new ChangedEventSuspender(this))
      {
        // Listen only for changes in the source node
        if (SiblingNodes != null && SiblingNodes.Contains(this))
        {
          if (TreeView != null && !TreeView.IsDisposed)
            if ((stateFlags & SfSourceNode) == SfSourceNode)
              OnUpdateDataBinding(SourceNode as DataBindingNode);
        }

        // The base handler runs on every call, inside the same suspender scope.
        base.OnChanged(stateFlags);
      }
    }

    // -----------------------
    // DataBindingNode.IsCompatible
    // Return true if the other node is a DataBindingNode.
    // -----------------------
    protected internal override bool IsCompatible(TreeNode other)
    {
      // Both checks must pass: the other node must be a DataBindingNode, and the base class must
      // accept it.
      return (other is DataBindingNode) && base.IsCompatible(other);
    }
    #endregion


    #region Properties
    public delegate void UpdateDataBindingDelegate(DataBindingNode destinationNode, DataBindingNode newSourceNode);

    public ToolPin Pin { get; }
    #endregion

    #region Events
    public event UpdateDataBindingDelegate UpdateDataBinding;
    #endregion

    #region Event handlers
    #endregion

    #region Protected event raising methods
    protected virtual void OnUpdateDataBinding(DataBindingNode newSourceNode)
    {
      using (new ChangedEventSuspender(this))
      {
        // Every handler gets this node as the destination. After the handlers return, the node
        // raises its own change with SfDataBinding.
        UpdateDataBinding(this, newSourceNode);

        // Indicate that this node changed
        OnChanged(SfDataBinding);
      }
    }
    #endregion

    #region Public methods
    public readonly object Subject;
    public readonly String Path;
    #endregion
    #endregion
  }

  /// <summary>
  /// Identifies a DataBindingNode by the handle address of its pin so that
  /// the node can be found again in a tree.
  /// </summary>
  [Serializable]
  public sealed class DataBindingNodeHandle
  {
    /// <summary>
    /// Address of the pin's handle when the handle was made. GetNode compares it with each node's
    /// current pin address.
    /// </summary>
    nint _pinPtr;
    public DataBindingNodeHandle(DataBindingNode dataBindingNode)
    {
      _pinPtr = (nint)dataBindingNode.Pin.Handle.Address;
    }

    public DataBindingNode GetNode(TreeNode treeNode)
    {
      // Single throws when no node, or more than one node, in the tree carries a pin with this
      // address.
      return treeNode.GetAllNodesFlattened().OfType<DataBindingNode>()
        .Single(n => n.Pin.Handle.Address == _pinPtr);
    }
  }

  /// <summary>
  /// The nodes of the tree a node stands in, depth first: from the tree view's root nodes, or from the node's topmost
  /// parent while it is in no view (a dragged node's handle looks its node up among them).
  /// </summary>
  internal static class TreeNodeFlattening
  {
    public static System.Collections.Generic.IEnumerable<TreeNode> GetAllNodesFlattened(this TreeNode treeNode)
    {
      // Inside a view the search covers every root of the view, not only the subtree holding this
      // node.
      if (treeNode.TreeView != null)
      {
        return Flatten(treeNode.TreeView.Nodes.Cast<TreeNode>());
      }
      TreeNode top = treeNode;
      while (top.Parent != null)
      {
        top = top.Parent;
      }
      return Flatten(new[] { top });
    }

    private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(System.Collections.Generic.IEnumerable<TreeNode> nodes)
    {
      // Pre-order: each node is yielded before its children. A root A with children B (which has
      // child C) and D yields A, B, C, D. Each level of depth adds one nested iterator.
      foreach (TreeNode node in nodes)
      {
        yield return node;
        foreach (TreeNode child in Flatten(node.Nodes.Cast<TreeNode>()))
        {
          yield return child;
        }
      }
    }
  }
}
