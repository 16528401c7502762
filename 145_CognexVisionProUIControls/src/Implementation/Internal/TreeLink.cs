/*
 * Represents a link from one TreeNode to another whose line shows the source node's state: blue
 * and solid when the source is initialized for use as a link source, red and dashed otherwise. The
 * constructor subscribes to the source node's Changed event, and Dispose removes that
 * subscription. Color or dash changes raise Changed with the matching bit flags.
 */
using System;
using System.Drawing;

using MivaNix;
using ArgumentNullException = System.ArgumentNullException;
using Cognex.VisionProUI.Controls.Internal;
using Cognex.VisionProUI.Implementation.Internal;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Summary description for TreeLink.
	/// </summary>
	public class TreeLink : ChangedEventBase, IDisposable
	{
		/// <summary>
		/// These are bit flags carried in Changed events; SfNextSf is the next free bit, 4, which
		/// lets a subclass add flags that don't clash with 1 and 2.
		/// </summary>
		public const long SfLineColor = 1;
		public const long SfDashStyle = 2;
		const long Sf0 = 1;
		protected const long SfNextSf = 4;

    public TreeLink(TreeNode fromNode, TreeNode toNode)
    {
      if (fromNode == null) {
        throw new ArgumentNullException("fromNode");
      }
      if (toNode == null) {
        throw new ArgumentNullException("toNode");
      }
      FromNode = fromNode;
      ToNode = toNode;

      // The field initializers start the link as blue and solid, so only the uninitialized case
      // needs overriding here.
      if (!FromNode.InitializedForUseAsLinkSource) {
        LineColor = Theme.Red;
        DashStyle =  System.Drawing.Drawing2D.DashStyle.Dash;
      }

      FromNode.Changed += _FromNode_Changed;
    }

    public void Dispose()
    {
      // The flag makes a second Dispose call a no-op instead of detaching the handler again.
      if (!_isDisposed) {
        FromNode.Changed -= _FromNode_Changed;
        _isDisposed = true;
      }
    }

    internal LinkLine Line = new LinkLine();

    private void _FromNode_Changed(object sender, ChangedEventArgs e)
    {
      // Only a change to the source's initialized flag is handled; all other node changes are
      // ignored.
      if ((e.StateFlags & TreeNode.SfInitializedForUseAsLinkSource) ==
          TreeNode.SfInitializedForUseAsLinkSource)
      {
        Color lineColor;
        System.Drawing.Drawing2D.DashStyle dashStyle;
        if (FromNode.InitializedForUseAsLinkSource)
        {
          lineColor = Theme.Blue;
          dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        }
        else
        {
          lineColor = Theme.Red;
          dashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        }
        // For example, if a red dashed link's source becomes initialized, each setter raises its
        // own event (1, then 2), and this code then raises a combined event with sf = 3.
        long sf = 0;
        if (LineColor != lineColor)
        {
          LineColor = lineColor;
          sf |= SfLineColor;
        }
        if (DashStyle != dashStyle)
        {
          DashStyle = dashStyle;
          sf |= SfDashStyle;
        }
        if (sf != 0)
        {
          OnChanged(new ChangedEventArgs(sf));
        }
      }
    }

    /// <summary>
    /// Source end of the link.
    /// </summary>
    public TreeNode FromNode { get; }

    /// <summary>
    /// Destination end of the link.
    /// </summary>
    public TreeNode ToNode { get; }

    /// <summary>
    /// Gets and sets the color of the drawn line.
    /// </summary>
    public Color LineColor
    {
      get {
        return _lineColor;
      }
      set {
        // Setting the same color raises no event.
        if (value != _lineColor) {
          _lineColor = value;
          OnChanged(SfLineColor);
        }
      }
    }

    /// <summary>
    /// Gets and sets the dash style of the drawn lines.
    /// </summary>
    public System.Drawing.Drawing2D.DashStyle DashStyle
    {
      get {
        return _dashStyle;
      }
      set {
        if (value != _dashStyle) {
          _dashStyle = value;
          OnChanged(SfDashStyle);
        }
      }
    }

    #region Private variables
    private System.Drawing.Drawing2D.DashStyle _dashStyle =
      System.Drawing.Drawing2D.DashStyle.Solid;
    private bool _isDisposed;
    private Color _lineColor = Theme.Blue;
    #endregion Private variables
  }
}
