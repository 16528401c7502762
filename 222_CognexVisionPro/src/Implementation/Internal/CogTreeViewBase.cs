using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;


namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// CogTreeViewBase is a user control hosting a TreeView that draws links between its nodes.
	/// </summary>
	public class CogTreeViewBase : System.Windows.Forms.UserControl
	{
		#region Inner classes

		/// <summary>
		/// Event arguments for painting the tree view.
		/// </summary>
		public class CogTreeViewPaintEventArgs : PaintEventArgs
		{
			public CogTreeViewPaintEventArgs(PaintEventArgs e)
				: base(e.Graphics, e.ClipRectangle)
			{	
			}
		}

		/// <summary>
		/// A cancellable event for painting the tree view, raised before the nodes
		/// and their links are painted.
		/// </summary>
		public class CogTreeViewPaintCancelEventArgs : CogTreeViewPaintEventArgs
		{
			bool _cancel;
			public CogTreeViewPaintCancelEventArgs(PaintEventArgs e) : base(e)
			{	
			}
			public bool Cancel
			{
				set { _cancel = value; }
				get { return _cancel;}
			}
		}

		public delegate void CogTreeViewPaintEventHandler(object sender, CogTreeViewPaintEventArgs e);
		public delegate void CogTreeViewPaintCancelEventHandler(object sender, CogTreeViewPaintCancelEventArgs e);

		/// <summary>
		/// Base class for node events
		/// </summary>
		public class CogTreeViewEventArgs : EventArgs
		{
			private readonly CogTreeNode _node;

			/// <summary>
			/// Initializes a new instance of the <see cref="CogTreeViewEventArgs"/> class.
			/// </summary>
			/// <param name="e">an existing <see cref="System.Windows.Forms.TreeViewEventArgs"/></param>
			public CogTreeViewEventArgs(TreeViewEventArgs e)
			{
				if ( e==null )
					throw new ArgumentNullException("e");

				_node = CogTreeViewBase.GetNodeProxy(e.Node);
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="CogTreeViewEventArgs"/> class for cancellable events
			/// </summary>
			/// <param name="realNode">The TreeNode directly from the WinForms view</param>
			protected CogTreeViewEventArgs(TreeNode realNode)
			{
				if (realNode == null)
					throw new ArgumentNullException("realNode");

				// Cancellable and label-edit events require a node created by CogTreeNodeBase. The
				// public constructor instead accepts any node and leaves Node null for other
				// kinds.
				if ( !(realNode is CogTreeNodeBase.CogInternalTreeNode) )
					throw new ArgumentException("Node must be CogInternalTreeNode instance", "realNode");

				_node = CogTreeViewBase.GetNodeProxy(realNode);
			}

			/// <summary>
			/// Gets the <see cref="CogTreeNode"/> for this event
			/// </summary>
			public CogTreeNode Node
			{
				get {return _node;}
			}
		}

		/// <summary>
		/// A cancellable event that occurs before expanding/collapsing a node.
		/// </summary>
		public class CogTreeViewCancelEventArgs : CogTreeViewEventArgs
		{
			private readonly TreeViewCancelEventArgs _e;

			/// <summary>
			/// Initializes a new instance of the <see cref="CogTreeViewCancelEventArgs"/> class.
			/// </summary>
			/// <param name="e">an existing <see cref="System.Windows.Forms.TreeViewCancelEventArgs"/></param>
			public CogTreeViewCancelEventArgs(TreeViewCancelEventArgs e) : base(e.Node)
			{
				if ( e==null )
					throw new ArgumentNullException("e");

				_e = e;
			}

			/// <summary>
			/// Gets or sets a value to cancel the event
			/// </summary>
			public bool Cancel
			{
				// Reads and writes go straight to the wrapped TreeView arguments, so setting
				// Cancel here cancels the native expand or collapse.
				get { return _e.Cancel;}
				set { _e.Cancel = value;}
			}
		}

		/// <summary>
		/// Event arguments for pending and ended label editing
		/// </summary>
		public class CogNodeLabelEditEventArgs : CogTreeViewEventArgs
		{
			private readonly NodeLabelEditEventArgs _e;

			/// <summary>
			/// Initializes a new instance of the <see cref="CogNodeLabelEditEventArgs"/> class.
			/// </summary>
			/// <param name="e">an existing <see cref="NodeLabelEditEventArgs"/></param>
			public CogNodeLabelEditEventArgs(NodeLabelEditEventArgs e) : base(e.Node)
			{
				if ( e==null )
					throw new ArgumentNullException("e");

				_e = e;
			}

			/// <summary>
			/// Gets or sets whether to cancel editing
			/// </summary>
			public bool CancelEdit
			{
				// Writes through to the wrapped arguments, so cancelling here rejects the edit in
				// the native tree view.
				get { return _e.CancelEdit;}
				set { _e.CancelEdit = value;}
			}

			/// <summary>
			/// Gets the contents of the edit
			/// </summary>
			public string Label
			{
				get {return _e.Label;}
			}
		}

		public delegate void CogTreeViewEventHandler(object sender, CogTreeViewEventArgs e);
		public delegate void CogTreeViewCancelEventHandler(object sender, CogTreeViewCancelEventArgs e);
		public delegate void CogNodeLabelEditEventHandler(object sender, CogNodeLabelEditEventArgs e);

		/// <summary>
		/// Event arguments for begin item drag
		/// </summary>
		public class CogTreeViewItemDragEventArgs : ItemDragEventArgs
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="CogTreeViewItemDragEventArgs"/> class.
			/// </summary>
			/// <param name="e">an existing <see cref="System.Windows.Forms.ItemDragEventArgs"/></param>
			public CogTreeViewItemDragEventArgs(ItemDragEventArgs e)
				: base(e.Button, CogTreeViewBase.GetNodeProxy((TreeNode)e.Item))
			{
				if ( e==null )
					throw new ArgumentNullException("e");

				if ( !(e.Item is TreeNode) )
					throw new ArgumentException("Drag item must be a tree node", "e");
			}
		}

		/// <summary>
		/// TreeView subclass that paints links between nodes and state images on top
		/// of the normal tree view painting, and lets its owner inspect window messages.
		/// </summary>
		private class CogPaintedTreeView : TreeView
		{
			#region Business logic
			public delegate void CogWndProcCancelEventHandler(object sender, ref Message m, ref bool cancel);

			public event CogWndProcCancelEventHandler WndProcRunning;
			public event EventHandler WndProcRan;

			public event CogTreeViewPaintEventHandler Painted;
			public event CogTreeViewPaintCancelEventHandler Painting;

			/// <summary>
			/// Creates the tree view with tooltips disabled and drag scrolling enabled.
			/// </summary>
			public CogPaintedTreeView() 
			{
				// fix from tooltips bug
				SetWindowLong(this.Handle, GWL_STYLE, GetWindowLong(this.Handle, GWL_STYLE)|TVS_NOTOOLTIPS);
				this.AllowDrop = true;

                // The timer is created stopped; only the drag events start it.
                _scrollTimer = new System.Windows.Forms.Timer();
                _scrollTimer.Interval = 200;
                _scrollTimer.Tick += new EventHandler(_scrollTimer_Tick);
            }		

			/// <summary>
			/// Gets or sets the images drawn to the right of the nodes
			/// </summary>
			public ImageList NodeStateImageList
			{
				get { return _StateImageList; }
				set
				{
					_StateImageList = value;
					this.Invalidate();
				}
			}

			/// <summary>
			/// Removes links whose destination node is no longer in the tree on the next paint
			/// </summary>
			public void PurgeStaleLinks()
			{
				// Invoke is synchronous, so a call from another thread blocks until the flag is
				// set and the invalidate has run on the UI thread.
				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(PurgeStaleLinks));
					return;
				}
				_PurgeLinks = true;
				// The size of the invalidated area does not matter; it only has to cause a paint
				// message. The flag set above is what drives the work. The links themselves are
				// drawn over the whole client area on that paint.
				this.Invalidate(new Rectangle(0, 0, 1, 1));
			}

			/// <summary>
			/// Erases and redraws the links on the next paint
			/// </summary>
			public void RedrawLinks()
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(RedrawLinks));
					return;
				}
				_EraseLinks = true;
				this.Invalidate(new Rectangle(1, 1, 2, 2));
			}

			/// <summary>
			/// Erases and reroutes the links on the next paint
			/// </summary>
			public void RerouteLinks()
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(RerouteLinks));
					return;
				}
				_EraseLinks = true;
				_RerouteLinks = true;
				this.Invalidate(new Rectangle(2, 2, 3, 3));
			}

            /// <summary>
            /// Runs every 200 ms while a drag stays in an edge zone and scrolls one step per tick.
            /// The top zone is one item high and the bottom zone is two items high. For example,
            /// with ItemHeight 16 and Height 240, y 0..15 scrolls up and y 209..240 scrolls down.
            /// Once the pointer leaves both zones, the timer stops itself.
            /// </summary>
            void _scrollTimer_Tick(object sender, EventArgs e)
			{
				int clientMouseY = this.PointToClient(System.Windows.Forms.Control.MousePosition).Y;
				if (clientMouseY >=0 && clientMouseY <ItemHeight)
				{
					SendMessage(this.Handle, WM_SCROLL, 0, (System.IntPtr) 0);  // First param is 0 for UP, 1 for DOWN
					return;
				}
				else if (clientMouseY > this.Height - ItemHeight*2 && clientMouseY <= this.Height)
				{
					SendMessage(this.Handle, WM_SCROLL, 1, (System.IntPtr) 0);  // First param is 0 for UP, 1 for DOWN
					return;
				}
				_scrollTimer.Enabled = false;
			}

			protected override void OnPaint (PaintEventArgs e) 
			{
				// Call Painting handler so client can cancel painting call
				CogTreeViewPaintCancelEventArgs paintingEventArgs = 
					new CogTreeViewPaintCancelEventArgs(e);

				OnPainting(paintingEventArgs);

				// When a handler cancels, nothing is painted, not even the native nodes, and
				// Painted is not raised.
				if (paintingEventArgs.Cancel == true)
				{
					return;
				}
				
				// Next, we call the built-in TreeView paint method so that it can
				// paint all the nodes as a baseline.
				base.OnPaint(e);

				// If redraw is disabled, then links shouldn't be computed either
				if (_RedrawEnabled == false)
				{
					this.OnPainted(paintingEventArgs);
					return;
				}
				// Next, we locate all the nodes in the treeview, and all the links that they have.
				ArrayList allNodes = new ArrayList();
				ArrayList allLinks = new ArrayList();
				GetAllNodesAndLinks(new CogTreeNodeCollection(Nodes), allNodes, allLinks);

				// Next, if we're purging links, that's where we do here
				if (_PurgeLinks == true)
				{
					// Iterates backwards because links are removed from allLinks inside the loop.
					// Only the destination is checked, because links are collected only from
					// source nodes still in the tree.
					for (int i=allLinks.Count-1;i>=0;--i)
					{
						// Remove all links whose destination node is no longer in tree
						CogTreeLink theLink = (CogTreeLink)allLinks[i];
						if	(!allNodes.Contains(theLink.ToNode))
						{
							((CogTreeNode)(theLink.FromNode)).Links.Remove(theLink);
							allLinks.Remove(theLink);
						}
					}
					// Done purging and we don't want to purge on next normal paint
					_PurgeLinks = false;
				}
				Graphics g = e.Graphics;
				// Find a suitable (scalable) arrow height
				int arrowHeight = ItemHeight/2 - _LinkWidthSelected;
				if ( arrowHeight > 5) arrowHeight = 5;

				LocateLinks(allNodes, allLinks);
				AdjustNodeLinkPositions(allNodes, allLinks);
				_RerouteLinks = false;

				// If the erasing of links is requested we erase them all by just painting a
				// big rectangle of background color over the link painted area.

				if (_EraseLinks == true)
				{
					using (Brush b = new SolidBrush(this.BackColor))
					{
						for (int i = 0; i < allNodes.Count; i++)
						{
							CogTreeNode node = (CogTreeNode)allNodes[i];
							// If a node is on-screen, we erase the area from the
							// right-hand edge of the node to the edge of the TreeView
							if (node.IsExposed == true)
							{
								if (node.Bounds.Bottom >= 0)
								{
									if (node.Bounds.Top < this.ClientRectangle.Height)
									{
										g.FillRectangle(b, node.Bounds.Right + 1, node.Bounds.Top, this.ClientRectangle.Width - node.Bounds.Right - 1, node.Bounds.Height); 
									}
								}
							}
						}
					}
					_EraseLinks = false;
				}


				// Now we are going to paint state images if any. We start out doing this first
				// so that the lines don't cross over them.

				if (_StateImageList != null)
				{
					// If a node state image is assigned for its StateImageIndex,
					// then paint the state image at the position immediately right of
					// the node. If a node doesn't have a state image, its image index
					// should be -1
					for (int i = 0; i < allNodes.Count; i++)
					{
						CogTreeNode node = (CogTreeNode)allNodes[i];
						int imageIndex = node.StateImageIndex;
						// An index of -1, or any index outside the image list, draws nothing for
						// that node.
						if ( (node.IsVisible == true) && (imageIndex >=0 && imageIndex < _StateImageList.Images.Count) )
						{
							_StateImageList.Draw(g, node.Bounds.Right + 1, node.Bounds.Top, imageIndex);
						}
					}
				}


				// Now on top of the normal paint of the TreeView, we draw our links.

				using (Pen p = new Pen(Color.Blue, 1))
				using (Pen eraser = new Pen(this.BackColor, 1))
				{
					int i1, i2;
					CogTreeNode fromNode;
					// The first task is to draw the vertical lines of all links
					for (i1 = 0; i1 < allLinks.Count; ++i1)
					{
						CogTreeLink theLink = (CogTreeLink)allLinks[i1];
						// A link with -1 at both ends is skipped in all three passes.
						if (theLink.Line.startY == -1 && theLink.Line.endY == -1)
							continue;
						// The wider width is used if either end of the link, or any ancestor of
						// either end, is selected.
						theLink.Line.Width = (AnyParentSelected(theLink.FromNode) || AnyParentSelected(theLink.ToNode) ? _LinkWidthSelected : _LinkWidth);
						p.DashStyle = theLink.DashStyle;
						p.Width = theLink.Line.Width;
						p.Color = theLink.LineColor;
						fromNode = theLink.FromNode;
						g.DrawLine(p, fromNode.VerticalX, theLink.Line.startY,
							fromNode.VerticalX, theLink.Line.endY);
					}
					// Now draw an eraser horizontal line on the source node side
					// of each link extending beyond the dots of the vertical line
					// (so it crosses seamlessly from the connecting node to the
					// existing vertical line)
					for (i1 = 0; i1 < allLinks.Count; ++i1)
					{
						CogTreeLink theLink = (CogTreeLink)allLinks[i1];
						if (theLink.Line.startY == -1 && theLink.Line.endY == -1)
							continue;
						eraser.Width = theLink.Line.Width+2;
						int diff = theLink.Line.Width+4;
						fromNode = theLink.FromNode;
						g.DrawLine(eraser, theLink.Line.startX+diff, theLink.Line.startY,
							fromNode.VerticalX-diff, theLink.Line.startY);
						g.DrawLine(eraser, fromNode.VerticalX-diff, theLink.Line.endY,
							theLink.Line.endX+diff, theLink.Line.endY);
					}

					// Now actually draw the horizontal lines of the links
					for (i1 = 0; i1 < allLinks.Count; ++i1)
					{
						CogTreeLink theLink = (CogTreeLink)allLinks[i1];
						if (theLink.Line.startY == -1 && theLink.Line.endY == -1)
							continue;
						p.DashStyle = theLink.DashStyle;
						p.Width = theLink.Line.Width;
						p.Color = theLink.LineColor;
						fromNode = theLink.FromNode;
						g.DrawLine(p, theLink.Line.startX, theLink.Line.startY,
							fromNode.VerticalX, theLink.Line.startY);
						g.DrawLine(p, fromNode.VerticalX, theLink.Line.endY,
							theLink.Line.endX, theLink.Line.endY);
						// Now draw the arrow in solid mode
						p.DashStyle = DashStyle.Solid;
						// The two short solid strokes form an arrowhead at the destination end
						// that points left, toward the destination node.
						g.DrawLine(p, theLink.Line.endX, theLink.Line.endY, theLink.Line.endX+arrowHeight, theLink.Line.endY-arrowHeight);
						g.DrawLine(p, theLink.Line.endX, theLink.Line.endY, theLink.Line.endX+arrowHeight, theLink.Line.endY+arrowHeight);
					}

					// Draw anonymous link source indicators for any node that has them
					for (i2 = 0; i2 < allNodes.Count; ++i2)
					{
						CogTreeNode node = (CogTreeNode)allNodes[i2];
						if (!node.HasAnonymousLinkSource)
							continue;
						// The anonymous source indicator is a dotted stub two arrow heights long
						// with a solid arrowhead at the node end. It is 2 px wide when the node or
						// an ancestor is selected.
						p.Width = AnyParentSelected(node) ? 2 : 1;
						p.Color = Color.Blue;
						int linkX = node.NodeLinkX;
						int linkY = node.NodeLinkY;
						// Dotted line which goes from the node outward
						p.DashStyle = DashStyle.Dot;
						g.DrawLine(p, linkX, linkY, linkX + arrowHeight*2, linkY);
						// Now solid "arrow" which doesn't run into line
						p.DashStyle = DashStyle.Solid;
						g.DrawLine(p, linkX, linkY, linkX + arrowHeight,
							linkY - arrowHeight);
						g.DrawLine(p, linkX, linkY, linkX + arrowHeight,
							linkY + arrowHeight);
					}
				}
				OnPainted(paintingEventArgs);
			}


            protected override void OnDragDrop(DragEventArgs drgevent)
            {
                // Stops edge scrolling once the drag ends, whether by a drop here or by leaving
                // the control.
                _scrollTimer.Enabled = false;
                base.OnDragDrop(drgevent);
            }

            protected override void OnDragOver(DragEventArgs drgevent)
            {
                
                base.OnDragOver(drgevent);
                // DragEventArgs carries screen coordinates, so they are converted before comparing
                // against the edge zones.
                int clientMouseY = this.PointToClient(new Point(drgevent.X, drgevent.Y)).Y;
                _scrollTimer.Enabled = ((clientMouseY >=0 && clientMouseY < ItemHeight)
                    || (clientMouseY > this.Height - ItemHeight * 2 && clientMouseY <= this.Height));
    
            }

            protected override void OnDragLeave(EventArgs e)
            {
                _scrollTimer.Enabled = false;
                base.OnDragLeave(e);
            }

            protected override void OnDragEnter(DragEventArgs drgevent)
            {
                base.OnDragEnter(drgevent);
                int clientMouseY = this.PointToClient(new Point(drgevent.X, drgevent.Y)).Y;
				_scrollTimer.Enabled = ((clientMouseY >=0 && clientMouseY < ItemHeight)
					|| (clientMouseY > this.Height - ItemHeight * 2 && clientMouseY <= this.Height));

            }


			protected virtual void OnPainting(CogTreeViewPaintCancelEventArgs e)
			{
				if (Painting != null)
				{
					Painting(this, e);
				}
			}

			protected virtual void OnPainted(CogTreeViewPaintEventArgs e)
			{
				if (Painted != null)
				{
					Painted(this, e);
				}
			}

			/// <summary>
			/// Method that CogTreeViewBase hooks if the WndProc call isn't cancelled
			/// </summary>
			/// <param name="m"></param>
			public void DefaultWndProc(ref System.Windows.Forms.Message m)
			{
				switch (m.Msg)
				{
					// After the native control paints, OnPaint is called with a Graphics from
					// CreateGraphics and the whole client rectangle. This is how links are drawn
					// on top of the native painting when the UserPaint style is not set. The
					// drawing is not limited to the region that was invalidated.
					case 15: // WM_PAINT

						base.WndProc(ref m);

						if( !this.GetStyle(ControlStyles.UserPaint) ) 
						{
							using (Graphics graphics = this.CreateGraphics()) 
							{

								PaintEventArgs pe = new PaintEventArgs(graphics, this.ClientRectangle);
								this.OnPaint(pe);

							}

						}
						break;
		    		
					// TreeView.BeginUpdate and EndUpdate toggle redraw through this message. While
					// redraw is off, OnPaint skips computing and drawing links.
					case 11: // WM_SETREDRAW
					{
						_RedrawEnabled = (m.WParam.ToInt32() != 0);
						base.WndProc(ref m);
						break;
					}

					// Horizontal scrolling shifts the painted pixels, which would leave old link
					// lines at wrong positions. The next paint clears the link area to the right
					// of each row before redrawing.
					case WM_HSCROLL:
					{
						_EraseLinks = true;
						base.WndProc(ref m);
						break;
					}
					default:
						base.WndProc(ref m);
						break;
				}
				OnWndProcRan(new EventArgs());
			}



			/// <summary>
			/// Lets the owning class (the CogTreeViewBase) inspect and/or cancel
			/// window messages before the default processing.
			/// </summary>
			protected override void WndProc(ref Message m)
			{
				bool cancel = false;

				// Allow owner a chance to deal with the window proceedure first.
				// If the owner wants to handle the callback, it is responsible for calling
				// the DefaultWndProc method to facilitate the default behavior
				OnWndProcRunning(ref m, ref cancel);

				if (cancel == false)
				{
					// We must perform the default stuff
					DefaultWndProc(ref m);
			    }
			}

			protected virtual void OnWndProcRunning(ref Message msg, ref bool cancel)
			{
				if (WndProcRunning != null)
				{
					WndProcRunning(this, ref msg, ref cancel);
				}
			}

			protected virtual void OnWndProcRan(EventArgs e)
			{
				if (this.WndProcRan != null)
				{
					WndProcRan(this, e);
				}
			}
		
			#endregion
		
			#region Business logic internal
			/// <summary>
			/// Walk a tree looking for all the nodes that it has, and all the links that
			/// they have.
			/// </summary>
			/// <param name="nodes"></param>
			/// <param name="nodeList"></param>
			/// <param name="linkList"></param>
			private static void GetAllNodesAndLinks
				(CogTreeNodeCollection nodes, ArrayList nodeList, ArrayList linkList)
			{
				for (int i=0;i<nodes.Count;++i)
				{
					CogTreeNode node = nodes[i];
					// Indexes follow a depth-first, pre-order walk, parents before children.
					// LocateLinks relies on these indexes to walk the rows between two linked
					// nodes.
					node.NodeListIndex = nodeList.Count;
					nodeList.Add(node);
					// Update the nodes bounds
					node.UpdateVisibleBounds();
					// Make it empty at first for all nodes
					node.ExtentX = (node.NodeLinkX / _LinkSpacing + 2) * _LinkSpacing;
					// Resets the vertical-line data left over from the previous paint. LocateLinks
					// treats -1 as "no links located yet".
					node.VerticalX = node.VerticalY1 = node.VerticalY2 = -1;
					if (node.Links != null)
					{
						foreach (CogTreeLink link in node.Links)
						{
							linkList.Add(link);
						}
					}
					GetAllNodesAndLinks(node.Nodes, nodeList, linkList);
				}
			}

		
			/// <summary>
			/// Locate all the links in terms of their extension lines
			/// for vertical lines (computed from nodes under the link, not the nodes
			/// being linked) and the horizontal lines that connect each link up with its
			/// from and to nodes.
			/// </summary>
			/// <param name="nodeList"></param>
			/// <param name="linkList"></param>
			private static void LocateLinks(ArrayList nodeList, ArrayList linkList)
			{
				foreach (CogTreeLink link in linkList)
				{
					CogTreeNode from = link.FromNode;
					CogTreeNode to = link.ToNode;
					link.Line.startX = from.NodeLinkX;
					link.Line.startY = from.NodeLinkY;
					link.Line.endX = to.NodeLinkX;
					link.Line.endY = to.NodeLinkY;
					int linkTop = link.Line.topY();
					int linkBottom = link.Line.bottomY();
					// Update the source node to know about a possibly
					// higher extent line for itself
					if (from.VerticalX == -1)
					{
						from.VerticalY1 = linkTop;
						from.VerticalY2 = linkBottom;
					}
					else
					{
						if (linkTop < from.VerticalY1)
							from.VerticalY1 = linkTop;
						if (linkBottom > from.VerticalY2)
							from.VerticalY2 = linkBottom;
					}
					// Walk all nodes between the source and the destination (inclusive)
					int dir, i;
					// The walk covers every row from the source to the destination, both included,
					// in list order, whichever of the two comes first. The do-while visits exactly
					// one row when source and destination are the same node. The walk depends on
					// ToNode being present in nodeList.
					dir = (to.NodeListIndex < from.NodeListIndex) ? -1 : +1;
					i = from.NodeListIndex - dir;
					int maxExtentX;
					do
					{
						i += dir;
						// Get X extent of handles
						maxExtentX = ((CogTreeNode)(nodeList[i])).ExtentX;
						if (maxExtentX > from.VerticalX)
							from.VerticalX = maxExtentX;
					} while (i != to.NodeListIndex);
				}
			}


			/// <summary>
			/// Adjust the x position of all nodes so that their associated links
			/// don't overlap with similar vertical lines.
			/// </summary>
			/// <param name="nodeList"></param>
			/// <param name="linkList"></param>
			private static void AdjustNodeLinkPositions(ArrayList nodeList, ArrayList linkList)
			{
				// This sort is efficient enough for the comparatively
				// small number of links being drawn at any time.
				int iterations = 1000;
				bool moved;
				int begLoop;
				CogTreeNode begNode;
				int endLoop;
				CogTreeNode endNode;
				do	 // Optimization loop
				{
					moved = false;
					for (begLoop = 0; begLoop < nodeList.Count; begLoop++)
					{
						begNode = (CogTreeNode)nodeList[begLoop];
						// Nodes without links are not worth adjusting for
						if (begNode.VerticalX == -1)
							continue;
						for (endLoop = begLoop + 1; endLoop < nodeList.Count; endLoop++)
						{
							endNode = (CogTreeNode)nodeList[endLoop];
							// Two vertical lines clash when they share an X and their Y ranges
							// overlap. The node with the longer span moves right by one spacing,
							// so shorter lines stay nearer the labels. For example, spans 40..100
							// and 60..80 at X 50 leave the first one at X 60.
							if (endNode.VerticalX == begNode.VerticalX
								&& endNode.VerticalY2 >= begNode.VerticalY1
								&& endNode.VerticalY1 <= begNode.VerticalY2)
							{
								if (begNode.VerticalY2 - begNode.VerticalY1
									> endNode.VerticalY2 - endNode.VerticalY1)
									begNode.VerticalX += _LinkSpacing;
								else
									endNode.VerticalX += _LinkSpacing;
								moved = true;
							}
						}
					}
					if (!moved)
						break;
				} while (iterations-- > 0);
			}


			// If the node OR ITS PARENT are selected, the node's links should
			// be drawn with the wider line width
			private static bool AnyParentSelected(CogTreeNode node)
			{
				do
				{
					if (node.Selected)
						return true;
					if (node.Parent == null)
						return false;
					node = node.Parent;
				} while (true);
			}
			#endregion
		
			#region Windows API definitions
			[DllImport("user32.dll", EntryPoint="SetWindowLong")]
			private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

			[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError=true)]
			private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
			
			[System.Runtime.InteropServices.DllImport("user32.dll")]
			private static extern int SendMessage(IntPtr hWnd, // handle to destination window			
												  int wMsg,    // message
												  int wParam,  // first message parameter			
												  IntPtr lParam);  // second message parameter
			#endregion

			#region Member variables

			private bool _RedrawEnabled = true;

			private ImageList _StateImageList;

			// These 3 variables are set to true as needed to prevent obsolete links
			// and erased portions or reorganized links from spoiling the paint of the
			// left-hand area of the treeview. Each flag is reset to false every paint
			// cycle.
			private bool _PurgeLinks;
			private bool _EraseLinks;
			private bool _RerouteLinks;
			#endregion

        	#region Constants	

			private static readonly int _LinkWidth = 1;
			private static readonly int _LinkWidthSelected = 2; // Width when item or parent is selected
			private static readonly int _LinkSpacing = 10;		// Separation size between links
			private const int TVS_NOTOOLTIPS = 0x0080;
			private const int GWL_STYLE = -16;
			private const int WM_HSCROLL = 0x0114;
			private System.Windows.Forms.Timer _scrollTimer;
			private const int WM_SCROLL = 277;
			#endregion
		}

		#endregion

		#region Over-riddeable Event Functions
		/// <summary>
		/// The inner tree view fills this control from (0, 0), so the same rectangle applies to it
		/// unchanged.
		/// </summary>
		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			this._treeView.Invalidate(e.InvalidRect);
			base.OnInvalidated(e);
		}

		protected virtual void OnTreeViewPainting(TreeView tv, CogTreeViewPaintCancelEventArgs e)
		{
			if (this.TreeViewPainting != null)
			{
				this.TreeViewPainting(tv, e);
			}
		}

		protected virtual void OnTreeViewPainted(TreeView tv, CogTreeViewPaintEventArgs e)
		{
			if (this.TreeViewPainted != null)
			{
				this.TreeViewPainted(tv, e);
			}
		}

		/// <summary>
		/// Overrides that handle a message themselves must still call the base method or
		/// DefaultWndProc for any message they want processed. A message that is not passed on gets
		/// no default handling at all, including painting.
		/// </summary>
		protected virtual void TreeViewWndProc(System.Windows.Forms.TreeView tv, ref Message m)
		{
			if (!(tv is CogPaintedTreeView))
			{
				throw new System.ArgumentException("Must be a CogPaintedTreeView instance", "tv");
			}

			((CogPaintedTreeView)tv).DefaultWndProc(ref m);		
		}

		protected virtual void OnBeforeExpand(CogTreeViewCancelEventArgs e)
		{
		}

		protected virtual void OnAfterExpand(CogTreeViewEventArgs e)
		{
		}

		protected virtual void OnBeforeCollapse(CogTreeViewCancelEventArgs e)
		{
		}

		protected virtual void OnAfterCollapse(CogTreeViewEventArgs e)
		{
		}

		protected virtual void OnAfterLabelEdit(CogNodeLabelEditEventArgs e)
		{
		}

		protected virtual void OnItemDrag(ItemDragEventArgs e)
		{
		}
		#endregion

		#region Event Handlers

		private void TreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			OnBeforeExpand(new CogTreeViewCancelEventArgs(e));
		}

		private void TreeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			OnAfterExpand(new CogTreeViewEventArgs(e));
		}

		private void TreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			OnBeforeCollapse(new CogTreeViewCancelEventArgs(e));
		}

		private void TreeView_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			OnAfterCollapse(new CogTreeViewEventArgs(e));
		}

		private void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			OnAfterLabelEdit(new CogNodeLabelEditEventArgs(e));
		}

		private void TreeView_Click(object sender, System.EventArgs e)
		{
			OnClick(e);
		}

		private void TreeView_DoubleClick(object sender, System.EventArgs e)
		{
			OnDoubleClick(e);
		}

		private void TreeView_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		private void TreeView_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		private void TreeView_MouseLeave(object sender, System.EventArgs e)
		{
			OnMouseLeave(e);
		}

		private void TreeView_MouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		private void TreeView_KeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
		}

		private void TreeView_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		private void TreeView_KeyUp(object sender, KeyEventArgs e)
		{
			OnKeyUp(e);
		}
		private void TreeView_DragEnter(object sender, DragEventArgs e)
		{
			OnDragEnter(e);
		}

		private void TreeView_DragLeave(object sender, System.EventArgs e)
		{
			OnDragLeave(e);
		}
		private void TreeView_DragOver(object sender, DragEventArgs e)
		{
			OnDragOver(e);
		}

		private void TreeView_DragDrop(object sender, DragEventArgs e)
		{
			OnDragDrop(e);
		}
		private void TreeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			OnItemDrag(new CogTreeViewItemDragEventArgs(e));
		}
		
		private void TreeView_Painting(object sender, CogTreeViewPaintCancelEventArgs e)
		{
			OnTreeViewPainting((TreeView)sender, e);
		}

		private void TreeView_Painted(object sender, CogTreeViewPaintEventArgs e)
		{
			OnTreeViewPainted((TreeView)sender, e);
		}
		
		
		private void TreeView_WndProcRunning(object sender, ref Message msg, ref bool cancel)
		{
			TreeView tv = (TreeView)sender;
			TreeViewWndProc(tv, ref msg);
			// TreeViewWndProc has already run the default processing. Cancelling stops the tree
			// view from processing the same message a second time.
			cancel = true;
		}

		/// <summary>
		/// These are declared virtual rather than override, so they hide the Control methods of the
		/// same name. Forwarded tree view input reaches subclasses that override these, not the
		/// base Control handlers.
		/// </summary>
		protected virtual void OnClick(EventArgs e)
		{
		}
		protected virtual void OnDoubleClick(EventArgs e)
		{
		}
		protected virtual void OnMouseDown (MouseEventArgs e)
		{
		}

		protected virtual void OnMouseUp(MouseEventArgs e)
		{
		}
		protected virtual void OnMouseLeave(EventArgs e)
		{
		}
		protected virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		protected virtual void OnKeyDown(KeyEventArgs e)
		{
		}

		protected virtual void OnKeyPress(KeyPressEventArgs e)
		{
		}
		protected virtual void OnKeyUp(KeyEventArgs e)
		{
		}

        protected virtual void OnDragEnter(DragEventArgs e)
		{
		}
		protected virtual void OnDragLeave(EventArgs e)
		{
		}
		protected virtual void OnDragOver(DragEventArgs e)
		{
		}
		protected virtual void OnDragDrop(DragEventArgs e)
		{
		}
		#endregion
		
		#region Methods

		protected void PurgeStaleLinks() {_treeView.PurgeStaleLinks();}

        protected void RedrawLinks()
		{
			_treeView.RedrawLinks();
		}

		protected void RerouteLinks()
		{
			_treeView.RerouteLinks();
		}
		
		#endregion

		#region Helper methods

		
		/// <summary>
		/// Converts an internal .NET TreeNode to a <see cref="CogTreeNode"/>
		/// </summary>
		/// <param name="realNode">internal .NET TreeNode</param>
		/// <returns></returns>
		private static CogTreeNode GetNodeProxy(TreeNode realNode)
		{
			if ( realNode is CogTreeNodeBase.CogInternalTreeNode )
				return ((CogTreeNodeBase.CogInternalTreeNode) realNode).NodeProxy;
			else
				return null;
		}
		#endregion
		
		#region Component Designer generated code

		private void InitializeComponent()
		{
			this._treeView = new CogTreeViewBase.CogPaintedTreeView();
			this.SuspendLayout();
			// 
			// _treeView
			// 
			this._treeView.AllowDrop = true;
			this._treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._treeView.ImageIndex = -1;
			this._treeView.Location = new System.Drawing.Point(0, 0);
			this._treeView.Name = "_treeView";
			this._treeView.SelectedImageIndex = -1;
			this._treeView.Size = new System.Drawing.Size(208, 240);
			this._treeView.NodeStateImageList = null;
			this._treeView.TabIndex = 0;
			// 
			// CogTreeViewBase
			// 
			this.AllowDrop = true;
			this.Controls.Add(this._treeView);
			this.Name = "CogTreeViewBase";
			this.Size = new System.Drawing.Size(208, 240);
			this.ResumeLayout(false);
		}
		#endregion

		#region Business logic

		private CogPaintedTreeView _treeView;
		private CogTreeNodeCollection _nodes;

		public CogTreeViewBase()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the inner tree view whose Nodes this
			// collection wraps.
			_nodes = new CogTreeNodeCollection(_treeView.Nodes);

			this._treeView.BeforeExpand += new TreeViewCancelEventHandler(TreeView_BeforeExpand);
			this._treeView.AfterExpand += new TreeViewEventHandler(TreeView_AfterExpand);
			this._treeView.BeforeCollapse += new TreeViewCancelEventHandler(TreeView_BeforeCollapse);
			this._treeView.AfterCollapse += new TreeViewEventHandler(TreeView_AfterCollapse);
			this._treeView.AfterLabelEdit += new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
			this._treeView.MouseMove += new MouseEventHandler(TreeView_MouseMove);
			this._treeView.MouseLeave += new EventHandler(TreeView_MouseLeave);
			this._treeView.Click += new EventHandler(TreeView_Click);
			this._treeView.DoubleClick +=new EventHandler(this.TreeView_DoubleClick);
			this._treeView.MouseDown+=new MouseEventHandler(TreeView_MouseDown);
			this._treeView.MouseUp+=new MouseEventHandler(TreeView_MouseUp);
			this._treeView.KeyDown +=new KeyEventHandler(TreeView_KeyDown);
			this._treeView.KeyPress +=new KeyPressEventHandler(TreeView_KeyPress);
			this._treeView.KeyUp +=new KeyEventHandler(TreeView_KeyUp);
			this._treeView.DragEnter+=new DragEventHandler(TreeView_DragEnter);
			this._treeView.DragLeave+=new EventHandler(TreeView_DragLeave);
			this._treeView.DragOver+=new DragEventHandler(TreeView_DragOver);
			this._treeView.DragDrop+=new DragEventHandler(TreeView_DragDrop);
			this._treeView.ItemDrag += new ItemDragEventHandler(TreeView_ItemDrag);
			this._treeView.Painting+=new CogTreeViewPaintCancelEventHandler(TreeView_Painting);
			this._treeView.Painted += new CogTreeViewBase.CogTreeViewPaintEventHandler(TreeView_Painted);

			// Every message the inner tree view receives is routed here first. The handler always
			// cancels the tree view's own default path, so all message processing goes through the
			// overridable TreeViewWndProc.
			this._treeView.WndProcRunning += new CogPaintedTreeView.CogWndProcCancelEventHandler(TreeView_WndProcRunning);
		}


		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Nodes is disposed here along with the control.
				Nodes.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Occurs before the tree view is painted; painting can be cancelled.
		/// </summary>
		public event CogTreeViewPaintCancelEventHandler TreeViewPainting;

		/// <summary>
		/// Occurs after the tree view has been painted.
		/// </summary>
		public event CogTreeViewPaintEventHandler TreeViewPainted;
		
		/// <summary>
		/// Get the child nodes that are under this node.
		/// </summary>
		public CogTreeNodeCollection Nodes
		{
			get	{return _nodes;}
		}

		/// <summary>
		/// Gets or sets the images drawn to the right of the tree nodes
		/// </summary>
		public ImageList StateImageList
		{
			get { return _treeView.NodeStateImageList;}
			set { _treeView.NodeStateImageList = value;}
		}
		
		/// <summary>
		/// Gets or sets the image list index value of the image displayed when the node is in the unselected state.
		/// </summary>
		public int ImageIndex
		{
			get { return _treeView.ImageIndex; }
			set {_treeView.ImageIndex = value;}
		}

		/// <summary>
		/// Gets or sets the image list index value of the image displayed when the node is in the selected state.
		/// </summary>
		public int SelectedImageIndex
		{
			get { return _treeView.SelectedImageIndex; }
			set {_treeView.SelectedImageIndex = value;}
		}
		
		/// <summary>
		/// Gets or sets the ImageList that contains the images displayed on the tree nodes.
		/// </summary>
		public ImageList ImageList
		{
			get {return _treeView.ImageList;}
			set {_treeView.ImageList = value;}
		}

		/// <summary>
		///Gets or sets a value indicating whether node editing is enabled.
		/// </summary>
		public bool LabelEdit
		{
			get	{return _treeView.LabelEdit;}
			set {_treeView.LabelEdit = value;}
		}

		/// <summary>
		/// Use BeginUpdate to prevent drawing while changing lots
		/// of tree nodes. Call EndUpdate to allow redraw.
		/// </summary>
		public void BeginUpdate()
		{
			// Marshals to the UI thread and blocks until the inner tree view has suspended redraw.
			if (this.InvokeRequired == true)
			{
				this.Invoke(new MethodInvoker(BeginUpdate));
			}
			else
			{
				_treeView.BeginUpdate();
			}
		}
        
		/// <summary>
		/// Use EndUpdate to replace BeginUpdate
		/// Ensures that links are painted only once changes are complete
		/// </summary>
		public void EndUpdate()
		{
			if (this.InvokeRequired == true)
			{
				this.Invoke(new MethodInvoker(EndUpdate));
			}
			else
			{
				_treeView.EndUpdate();
			}
		}

		/// <summary>
		/// Get the node at a particular point
		/// </summary>
		/// <param name="x">The x coordinate to search</param>
		/// <param name="y">The y coordinate to search</param>
		/// <returns>The node at a point (if one exists)</returns>
		public CogTreeNode GetNodeAt(int x, int y)
		{
			// Returns null when no node is at the point.
			return GetNodeProxy(_treeView.GetNodeAt(x, y));
		}

		/// <summary>
		/// Get the node at a particular point
		/// </summary>
		/// <param name="pt">The point to search</param>
		/// <returns>The node at a point (if one exists)</returns>
		public CogTreeNode GetNodeAt(Point pt)
		{
			return(GetNodeProxy(_treeView.GetNodeAt(pt)));
		}
		#endregion
	}
}
