/*
 * Wraps a WinForms TreeView in a user control that draws arrowed links between nodes to the right
 * of their labels, and derives a tree view that routes events to the wrapper nodes it tracks. The
 * inner PaintedTreeView sends each window message through its WndProcRunning event to
 * TreeViewBase.TreeViewWndProc, which a subclass can override before DefaultWndProc runs. Paint
 * messages end in OnPaint, which collects nodes and links, places the vertical link segments and
 * draws them. PurgeStaleLinks, RedrawLinks and RerouteLinks only set flags that the next paint
 * consumes. TreeViewBase turns native events into virtual hooks whose arguments carry proxy nodes,
 * and TreeView sends those hooks on to the node under the mouse, the selected nodes or the drop
 * target, while keeping a shared image list and selection, tooltip and drag-over state.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Tree view that draws links between its nodes.
	/// </summary>
	public class TreeViewBase : UserControl
	{
		#region Delegate definitions

		/// <summary>
		/// These delegates take the nested argument classes declared at the end of TreeViewBase,
		/// not the WinForms types of the same names.
		/// </summary>
		public delegate void TreeViewPaintEventHandler( object sender, TreeViewPaintEventArgs e );
	
		public delegate void TreeViewPaintCancelEventHandler( object sender, TreeViewPaintCancelEventArgs e );

		public delegate void TreeViewEventHandler( object sender, TreeViewEventArgs e );

		public delegate void TreeViewCancelEventHandler( object sender, TreeViewCancelEventArgs e );

		public delegate void NodeLabelEditEventHandler( object sender, NodeLabelEditEventArgs e );

		#endregion

		// ********************
		// Event handling
		// ********************

		#region Event handling

		public event TreeViewPaintCancelEventHandler TreeViewPainting;

		/// <summary>
		/// Both events are raised with the inner tree view as sender. Setting Cancel during
		/// TreeViewPainting stops native painting as well as link drawing for that paint.
		/// </summary>
		public event TreeViewPaintEventHandler TreeViewPainted;

		#endregion

		// ********************
		// General public members
		// ********************

		#region Public members

		public TreeNodeCollection Nodes
		{
			// The collection is created once in the constructor over the inner view's native
			// nodes, so it stays valid for the control's lifetime.
			get { return _nodes; }
		}

		#endregion

		// ********************
		// General non-public members
		// ********************

		#region Non-public members

		private TreeNodeCollection _nodes;
        /// <summary>
        /// Created in InitializeComponent, which must run before _nodes is built from it.
        /// </summary>
        private PaintedTreeView _treeView;

		#endregion

		// ********************
		// Constructor
		// ********************

		#region Constructor

		public TreeViewBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// create wrapper nodes collection
			_nodes = new TreeNodeCollection( _treeView.Nodes );

			#region attach native treeview event handlers

			// Handlers are attached only after InitializeComponent has created _treeView. Dispose
			// removes exactly this list, so any handler added here must also be removed there.
			_treeView.BeforeExpand+=new System.Windows.Forms.TreeViewCancelEventHandler(TreeView_BeforeExpand);
			_treeView.AfterExpand+=new System.Windows.Forms.TreeViewEventHandler(TreeView_AfterExpand);
			_treeView.BeforeCollapse+=new System.Windows.Forms.TreeViewCancelEventHandler(TreeView_BeforeCollapse);
			_treeView.AfterCollapse+=new System.Windows.Forms.TreeViewEventHandler(TreeView_AfterCollapse);
			_treeView.AfterLabelEdit+=new System.Windows.Forms.NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
			_treeView.MouseMove+=new MouseEventHandler(TreeView_MouseMove);
			_treeView.MouseLeave+=new EventHandler(TreeView_MouseLeave);
			_treeView.Click+=new EventHandler(TreeView_Click);
			_treeView.DoubleClick+=new EventHandler(TreeView_DoubleClick);
			_treeView.MouseDown+=new MouseEventHandler(TreeView_MouseDown);
			_treeView.MouseUp+=new MouseEventHandler(TreeView_MouseUp);
			_treeView.KeyDown+=new KeyEventHandler(TreeView_KeyDown);
			_treeView.KeyPress+=new KeyPressEventHandler(TreeView_KeyPress);
			_treeView.KeyUp+=new KeyEventHandler(TreeView_KeyUp);
			_treeView.DragEnter+=new DragEventHandler(TreeView_DragEnter);
			_treeView.DragLeave+=new EventHandler(TreeView_DragLeave);
			_treeView.DragOver+=new DragEventHandler(TreeView_DragOver);
			_treeView.DragDrop+=new DragEventHandler(TreeView_DragDrop);
			_treeView.ItemDrag+=new ItemDragEventHandler(TreeView_ItemDrag);
			_treeView.Painting+=new TreeViewPaintCancelEventHandler(TreeView_Painting);
			_treeView.Painted+=new TreeViewPaintEventHandler(TreeView_Painted);
            // The handler for this event runs TreeViewWndProc and sets cancel, so every message to
            // the inner view passes through the overridable hook.
            _treeView.WndProcRunning += new PaintedTreeView.WndProcCancelEventHandler(TreeView_WndProcRunning);

			#endregion
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Detaching with new delegate instances works because delegate equality compares
			// target and method.
			if( disposing )
			{
				_nodes.Dispose();

				#region detach native treeview event handlers

				_treeView.BeforeExpand-=new System.Windows.Forms.TreeViewCancelEventHandler(TreeView_BeforeExpand);
				_treeView.AfterExpand-=new System.Windows.Forms.TreeViewEventHandler(TreeView_AfterExpand);
				_treeView.BeforeCollapse-=new System.Windows.Forms.TreeViewCancelEventHandler(TreeView_BeforeCollapse);
				_treeView.AfterCollapse-=new System.Windows.Forms.TreeViewEventHandler(TreeView_AfterCollapse);
				_treeView.AfterLabelEdit-=new System.Windows.Forms.NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
				_treeView.MouseMove-=new MouseEventHandler(TreeView_MouseMove);
				_treeView.MouseLeave-=new EventHandler(TreeView_MouseLeave);
				_treeView.Click-=new EventHandler(TreeView_Click);
				_treeView.DoubleClick-=new EventHandler(TreeView_DoubleClick);
				_treeView.MouseDown-=new MouseEventHandler(TreeView_MouseDown);
				_treeView.MouseUp-=new MouseEventHandler(TreeView_MouseUp);
				_treeView.KeyDown-=new KeyEventHandler(TreeView_KeyDown);
				_treeView.KeyPress-=new KeyPressEventHandler(TreeView_KeyPress);
				_treeView.KeyUp-=new KeyEventHandler(TreeView_KeyUp);
				_treeView.DragEnter-=new DragEventHandler(TreeView_DragEnter);
				_treeView.DragLeave-=new EventHandler(TreeView_DragLeave);
				_treeView.DragOver-=new DragEventHandler(TreeView_DragOver);
				_treeView.DragDrop-=new DragEventHandler(TreeView_DragDrop);
				_treeView.ItemDrag-=new ItemDragEventHandler(TreeView_ItemDrag);
				_treeView.Painting-=new TreeViewPaintCancelEventHandler(TreeView_Painting);
				_treeView.Painted-=new TreeViewPaintEventHandler(TreeView_Painted);
                _treeView.WndProcRunning -= new PaintedTreeView.WndProcCancelEventHandler(TreeView_WndProcRunning);

				#endregion
			}
	
			base.Dispose( disposing );
		}
	
		#endregion

		// ********************
		// Hook for parent control
		// ********************

		#region Hook for parent control

		protected override void OnInvalidated( InvalidateEventArgs e )
		{
			// The inner view fills the control from (0,0), so invalidating the same rectangle
			// there makes a parent's redraw request reach the link drawing.
			_treeView.Invalidate( e.InvalidRect );
			base.OnInvalidated( e );
		}

		#endregion

		// ********************
		// Exposed TreeView properties
		// ********************

		#region Exposed TreeView properties

		public ImageList StateImageList
		{
			// This is PaintedTreeView's own list, not the native state image list. OnPaint draws
			// its images just right of each node label, and setting it invalidates the view.
			get { return _treeView.NodeStateImageList; }
			set { _treeView.NodeStateImageList = value; }
		}

		public int ImageIndex
		{
			get { return _treeView.ImageIndex; }
			set { _treeView.ImageIndex = value; }
		}

		public int SelectedImageIndex
		{
			get { return _treeView.SelectedImageIndex; }
			set { _treeView.SelectedImageIndex = value; }
		}

		public ImageList ImageList
		{
			get { return _treeView.ImageList; }
			set { _treeView.ImageList = value; }
		}

		public bool LabelEdit
		{
			get { return _treeView.LabelEdit; }
			set { _treeView.LabelEdit = value; }
		}


		/// <summary>
		/// Declared with new, so only callers typed as TreeViewBase or derived reach the inner
		/// view's color. The link erase pass fills with the inner view's BackColor.
		/// </summary>
		public new Color BackColor
		{
			get { return _treeView.BackColor; }
			set { _treeView.BackColor = value; }
		}

		public new BorderStyle BorderStyle
		{
			get { return _treeView.BorderStyle; }
			set { _treeView.BorderStyle = value; }
		}
		
		#endregion

		// ********************
		// Invoked methods
		// ********************

		#region Invoked methods

		public void BeginUpdate()
		{
			// Called from another thread, the method re-invokes itself on the UI thread and blocks
			// until that call returns.
			if( InvokeRequired )
			{
				Invoke( new MethodInvoker( BeginUpdate ) );
				return;
			}

			_treeView.BeginUpdate(); 
		}

		public void EndUpdate()
		{
			if( InvokeRequired )
			{
				Invoke( new MethodInvoker( EndUpdate ) );
				return;
			}

			_treeView.EndUpdate();
		}

		/// <summary>
		/// Returns null when no node is at the point or when the native node is not an
		/// InternalTreeNode.
		/// </summary>
		public TreeNode GetNodeAt( int x, int y )
		{
			return GetNodeProxy( _treeView.GetNodeAt( x, y ) );
		}

		public TreeNode GetNodeAt( Point pt )
		{
			return GetNodeProxy( _treeView.GetNodeAt( pt ) );
		}

		/// <summary>
		/// Works on the native node directly; a point over no node sets the selection to null.
		/// </summary>
		public void SetSelectedNode( Point pt )
		{
			_treeView.SelectedNode = _treeView.GetNodeAt( pt );
		}

		#endregion

		// ********************
		// Hooks for WithPaintEvent derived TreeView classes
		// ********************

		#region Hooks for WithPaintEvent derived TreeView classes

		protected virtual void OnTreeViewPainting( System.Windows.Forms.TreeView tv, TreeViewPaintCancelEventArgs e )
		{
			// An override that sets e.Cancel makes OnPaint return before any native or link
			// drawing for that message.
			if( TreeViewPainting != null )
				TreeViewPainting( tv, e );
		}

		protected virtual void OnTreeViewPainted( System.Windows.Forms.TreeView tv, TreeViewPaintEventArgs e )
		{
			if( TreeViewPainted != null ) 
				TreeViewPainted( tv, e );
		}

		/// <summary>
		/// An override must call this base method for each message it does not fully handle;
		/// otherwise the native view never processes that message.
		/// </summary>
		protected virtual void TreeViewWndProc( System.Windows.Forms.TreeView tv, ref Message m )
		{
			// if for some reason the tv passed in is not appropriate, throw exception
			if( !(tv is PaintedTreeView) )
				throw new ArgumentException( "Must be a PaintedTreeView instance", "tv" );

			((PaintedTreeView)tv).DefaultWndProc( ref m );
		}

		#endregion

		// ********************
		// Hooks for TreeView control events
		// ********************

		#region Hooks for TreeView control events

		protected virtual void OnBeforeExpand( TreeViewCancelEventArgs e )
		{
		}

		/// <summary>
		/// Like OnBeforeExpand above, these hooks do nothing here. The Cancel of the wrapped
		/// before-events writes through to the native arguments, so an override can stop an expand
		/// or collapse.
		/// </summary>
		protected virtual void OnAfterExpand( TreeViewEventArgs e )
		{
		}

		protected virtual void OnBeforeCollapse( TreeViewCancelEventArgs e )
		{
		}

		protected virtual void OnAfterCollapse( TreeViewEventArgs e )
		{
		}

		protected virtual void OnAfterLabelEdit( NodeLabelEditEventArgs e )
		{
		}

		protected virtual void OnItemDrag( ItemDragEventArgs e )
		{
		}

		#endregion

		// ********************
		// Control event handlers
		// ********************

		#region Control event handlers

		private void TreeView_BeforeExpand( object sender, System.Windows.Forms.TreeViewCancelEventArgs e )
		{
			// The wrapper keeps the native arguments, so a Cancel set in the hook reaches the
			// native view.
			OnBeforeExpand( new TreeViewCancelEventArgs( e ) );
		}

		private void TreeView_AfterExpand( object sender, System.Windows.Forms.TreeViewEventArgs e )
		{
			OnAfterExpand( new TreeViewEventArgs( e ) );
		}

		private void TreeView_BeforeCollapse( object sender, System.Windows.Forms.TreeViewCancelEventArgs e )
		{
			OnBeforeCollapse( new TreeViewCancelEventArgs( e ) );
		}

		private void TreeView_AfterCollapse( object sender, System.Windows.Forms.TreeViewEventArgs e )
		{
			OnAfterCollapse( new TreeViewEventArgs( e ) );
		}

		private void TreeView_AfterLabelEdit( object sender, System.Windows.Forms.NodeLabelEditEventArgs e )
		{
			OnAfterLabelEdit( new NodeLabelEditEventArgs( e ) );
		}

		private void TreeView_Click( object sender, EventArgs e )
		{
			OnClick( e );
		}

		private void TreeView_DoubleClick( object sender, EventArgs e )
		{
			OnDoubleClick( e );
		}

		private void TreeView_MouseDown( object sender, MouseEventArgs e )
		{
			OnMouseDown( e );
		}

		private void TreeView_MouseUp( object sender, MouseEventArgs e )
		{
			OnMouseUp( e );
		}

		private void TreeView_MouseLeave(object sender, System.EventArgs e)
		{
			OnMouseLeave( e );
		}

		private void TreeView_MouseMove( object sender, MouseEventArgs e )
		{
			OnMouseMove( e );
		}

		private void TreeView_KeyDown( object sender, KeyEventArgs e )
		{
			OnKeyDown( e );
		}

		private void TreeView_KeyPress( object sender, KeyPressEventArgs e )
		{
			OnKeyPress( e );
		}

		private void TreeView_KeyUp( object sender, KeyEventArgs e )
		{
			OnKeyUp( e );
		}

		private void TreeView_DragEnter( object sender, DragEventArgs e )
		{
			OnDragEnter( e );
		}

		private void TreeView_DragLeave( object sender, EventArgs e )
		{
			OnDragLeave( e );
		}

		private void TreeView_DragOver( object sender, DragEventArgs e )
		{
			OnDragOver( e );
		}

		private void TreeView_DragDrop( object sender, DragEventArgs e )
		{
			OnDragDrop( e );
		}

		/// <summary>
		/// The wrapper replaces Item with the proxy node, or with null when the dragged item is not
		/// an InternalTreeNode.
		/// </summary>
		private void TreeView_ItemDrag( object sender, ItemDragEventArgs e )
		{
			OnItemDrag( new TreeViewItemDragEventArgs( e ) );
		}

		private void TreeView_Painting( object sender, TreeViewPaintCancelEventArgs e )
		{
			OnTreeViewPainting( (System.Windows.Forms.TreeView)sender, e );
		}

		private void TreeView_Painted( object sender, TreeViewPaintEventArgs e )
		{
			OnTreeViewPainted( (System.Windows.Forms.TreeView)sender, e );
		}

		/// <summary>
		/// Setting cancel stops PaintedTreeView.WndProc from running DefaultWndProc itself;
		/// TreeViewWndProc is then the only path that runs it.
		/// </summary>
		private void TreeView_WndProcRunning( object sender, ref Message msg, ref bool cancel )
		{
			System.Windows.Forms.TreeView tv = (System.Windows.Forms.TreeView)sender;
			TreeViewWndProc( tv, ref msg );
			cancel = true;
		}

		#endregion

		// ********************
		// Base class hooks for control events
		// ********************

		#region Base class hooks for control events

		protected virtual void OnClick( EventArgs e )
		{
		}

		/// <summary>
		/// This hook and those around it are new virtual methods that hide Control's methods of the
		/// same names instead of overriding them. Only events forwarded from the inner view reach
		/// them, and the user control's own Click and similar events are not raised along this
		/// path.
		/// </summary>
		protected virtual void OnDoubleClick( EventArgs e )
		{
		}

		protected virtual void OnMouseDown( MouseEventArgs e )
		{
		}

		protected virtual void OnMouseUp( MouseEventArgs e )
		{
		}

		protected virtual void OnMouseLeave( EventArgs e )
		{
		}

		protected virtual void OnMouseMove( MouseEventArgs e )
		{
		}

		protected virtual void OnKeyDown( KeyEventArgs e )
		{
		}

		protected virtual void OnKeyPress( KeyPressEventArgs e )
		{
		}

		protected virtual void OnKeyUp( KeyEventArgs e )
		{
		}

		protected virtual void OnDragEnter( DragEventArgs e )
		{
		}

		protected virtual void OnDragLeave( EventArgs e )
		{
		}

		protected virtual void OnDragOver( DragEventArgs e )
		{
		}

		protected virtual void OnDragDrop( DragEventArgs e )
		{
		}

		#endregion

        /// <summary>
        /// Each of these three calls only sets flags and invalidates the inner view; the work
        /// happens during its next paint.
        /// </summary>
        protected void PurgeStaleLinks()
        {
            _treeView.PurgeStaleLinks();
        }

        protected void RedrawLinks()
        {
            _treeView.RedrawLinks();
        }

        protected void RerouteLinks()
        {
            _treeView.RerouteLinks();
        }

		/// <summary>
		/// Null or any native node that is not an InternalTreeNode maps to null.
		/// </summary>
		private static TreeNode GetNodeProxy( System.Windows.Forms.TreeNode realNode )
		{
			if( realNode is TreeNodeBase.InternalTreeNode )
				return ((TreeNodeBase.InternalTreeNode)realNode).NodeProxy;

			return null;
		}

        #region Designer generated code

		/// <summary>
		/// ItemHeight 24 also bounds the arrow tip: OnPaint computes 24/2 - 3 = 9 and caps it at 5.
		/// The blank bitmap added by TreeView fills index 0 of its image list, while ImageIndex -1
		/// set here is overwritten there.
		/// </summary>
		private void InitializeComponent()
		{
			this._treeView = new PaintedTreeView();
			this.SuspendLayout();
			// 
			// _treeView
			// 
			this._treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._treeView.Font = new System.Drawing.Font("Segoe UI", 9F);
			this._treeView.ImageIndex = -1;
			this._treeView.ItemHeight = 24;
			this._treeView.Location = new System.Drawing.Point(0, 0);
			this._treeView.Name = "_treeView";
			this._treeView.SelectedImageIndex = -1;
			this._treeView.Size = new System.Drawing.Size(208, 240);
			this._treeView.NodeStateImageList = null;
			this._treeView.TabIndex = 0;
			this._treeView.AllowDrop = true;
			// 
			// TreeViewBase
			// 
			this.AllowDrop = true;
			this.Controls.Add(this._treeView);
			this.Name = "TreeViewBase";
			this.Size = new System.Drawing.Size(208, 240);
			this.ResumeLayout(false);

		}

        #endregion

        #region Private TreeView class

        /// <summary>
        /// A native TreeView with native tooltips turned off. It lets a subscriber take over each
        /// window message, paints the node links itself after native painting, and scrolls by
        /// itself when a drag hovers near its top or bottom edge.
        /// </summary>
        private class PaintedTreeView : System.Windows.Forms.TreeView
		{
			// ********************
			// Event handling
			// ********************

			#region Event handling

			public event TreeViewPaintCancelEventHandler Painting;
			public event TreeViewPaintEventHandler Painted;

            /// <summary>
            /// Message and cancel are passed by reference, so a subscriber can change the message
            /// or stop the default processing.
            /// </summary>
            public delegate void WndProcCancelEventHandler( object sender, ref Message m, ref bool cancel );
			public event WndProcCancelEventHandler WndProcRunning;
			public event EventHandler WndProcRan;

			protected virtual void OnPainting( TreeViewPaintCancelEventArgs e )
			{
				if( Painting != null )
					Painting( this, e );
			}

			protected virtual void OnPainted( TreeViewPaintEventArgs e )
			{
				if( Painted != null )
					Painted( this, e );
			}

			#endregion

			// ********************
			// Link Drawing (external access)
			// ********************

			#region Link Drawing (external access)

			public void PurgeStaleLinks()
			{
				// The tiny invalidated rectangle only needs to cause a WM_PAINT, because
				// DefaultWndProc paints the links with a fresh Graphics over the whole client
				// area. On that paint, links whose target node has left the tree are removed.
				if( InvokeRequired )
				{
					Invoke( new MethodInvoker( PurgeStaleLinks ) );
					return;
				}

				_purgeLinks = true;
				Invalidate( new Rectangle( 0, 0, 1, 1 ) );
			}

			public void RedrawLinks()
			{
				if( InvokeRequired )
				{
					Invoke( new MethodInvoker( RedrawLinks ) );
					return;
				}

				// The next paint clears the band right of each visible node before it draws the
				// links again.
				_eraseLinks = true;
				Invalidate( new Rectangle( 1, 1, 2, 2 ) );
			}

			public void RerouteLinks()
			{
				if( InvokeRequired )
				{
					Invoke( new MethodInvoker( RerouteLinks ) );
					return;
				}

				// Sets the erase flag and the reroute flag; OnPaint clears both.
				_eraseLinks = true;
				_rerouteLinks = true;
				Invalidate( new Rectangle( 2, 2, 3, 3 ) );
			}

			#endregion

			// ********************
			// Constructor
			// ********************

			#region Constructor

			public PaintedTreeView()
			{
				// Reading Handle creates the native window here, so the style bit is added to the
				// live window. CreateParams adds the same bit so that a recreated window keeps it.
				SetWindowLong( this.Handle, GWL_STYLE, GetWindowLong( this.Handle, GWL_STYLE ) | TVS_NOTOOLTIPS );
				this.AllowDrop = true;

				// create timer for scrolling the TreeView
				_scrollTimer = new Timer();
				// Each 200 ms tick scrolls one line for as long as the cursor stays in an edge
				// band.
				_scrollTimer.Interval = 200;
				_scrollTimer.Tick += new EventHandler( _scrollTimer_Tick );
			}

			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					// Stopping the timer keeps a later tick from scrolling a disposed view.
					_scrollTimer.Tick -= new EventHandler( _scrollTimer_Tick );
					_scrollTimer.Stop();
				}
	
				base.Dispose( disposing );
			}

			#endregion

			[DllImport("user32.dll", SetLastError=true)]
			private static extern int GetWindowLong( IntPtr hWnd, int nIndex );
			[DllImport("user32.dll")]
			private static extern int SetWindowLong( IntPtr hWnd, int nIndex, int dwNewLong );
			[DllImport("user32.dll")]
			private static extern int SendMessage( IntPtr hWnd, int wMsg, int wParam, IntPtr lParam );

			private const int GWL_STYLE = -16;
			private const int TVS_NOTOOLTIPS = 0x0080;

			protected override CreateParams CreateParams
			{
				get
				{
					CreateParams cp = base.CreateParams;
					cp.Style |= TVS_NOTOOLTIPS;
					return cp;
				}
			}

			// ********************
			// Properties
			// ********************

			#region Attachable property

			// attached NodeStateImageList
			public ImageList NodeStateImageList
			{
				get { return _stateImageList; }
				set
				{
					_stateImageList = value;
					Invalidate();
				}
			}

			#endregion

			// ********************
			// WndProc Handling
			// ********************

			#region WndProc Handling

			protected override void WndProc( ref Message m )
			{
				// TreeViewBase always sets cancel, so in that control this method returns here and
				// DefaultWndProc is reached only through TreeViewWndProc.
				bool cancel = false;
				OnWndProcRunning( ref m, ref cancel );
				if( cancel )
					return;

				DefaultWndProc( ref m );
			}
	
			public void DefaultWndProc( ref Message m )
			{
				switch( m.Msg )
				{
					// With UserPaint off, WinForms does not call OnPaint for this native control.
					// It is called here after native drawing, with a new Graphics over the client
					// rectangle, so the links are not clipped to the invalidated area.
					case WM_PAINT:
						base.WndProc( ref m );
						if( !(GetStyle( ControlStyles.UserPaint )) )
							using( Graphics g = this.CreateGraphics() )
							OnPaint( new PaintEventArgs( g, this.ClientRectangle ) );
						break;

					case WM_SETREDRAW:
						// BeginUpdate sends WM_SETREDRAW with wParam 0, which sets the flag to
						// false so OnPaint skips the links; EndUpdate sends a nonzero value that
						// sets it back to true.
						_redrawEnabled = (m.WParam.ToInt32() != 0);
						base.WndProc( ref m );
						break;

					case WM_HSCROLL:
						// A horizontal scroll moves the labels, so the next paint clears the old
						// links before it draws new ones.
						_eraseLinks = true;
						base.WndProc (ref m);
						break;

					default:
						base.WndProc( ref m );
						break;
				}

				// Raised after every message that passes through this method, whichever case ran.
				OnWndProcRan( new EventArgs() );
			}

			protected virtual void OnWndProcRunning( ref Message msg, ref bool cancel )
			{
				if( WndProcRunning != null )
					WndProcRunning( this, ref msg, ref cancel );
			}

			protected virtual void OnWndProcRan( EventArgs e )
			{
				if( WndProcRan != null )
					WndProcRan( this, e );
			}
	
			#endregion

			// ********************
			// Message constants
			// ********************

			#region Message constants

			private const int WM_SETREDRAW = 0x000B;
			private const int WM_HSCROLL = 0x0114;
            private const int WM_SCROLL = 0x0115;
			private bool _redrawEnabled = true;

			#endregion

			#region Link drawing

            /// <summary>
            /// This is both the gap between neighbouring vertical lines and the grid that ExtentX
            /// is rounded to.
            /// </summary>
            private static readonly int LinkSpacing = 10;

			// ********************
			// Paint handler
			// ********************

			#region Paint handler

			protected override void OnPaint(PaintEventArgs e)
			{
				// The order here is: Painting event, native OnPaint, then, only while redraw is
				// on, collecting nodes and links, purging, placing, erasing, state images, links,
				// and finally the Painted event.
				TreeViewPaintCancelEventArgs cea = new TreeViewPaintCancelEventArgs( e );
				OnPainting( cea );
				if( cea.Cancel == true )
					return;

				base.OnPaint(e);

				// Even when redraw is off, Painted is still raised with the same arguments, so
				// Painting and Painted stay paired.
				if( !_redrawEnabled )
				{
					OnPainted( cea );
					return;
				}

				// get all nodes and links
				ArrayList nodeList = new ArrayList();
				ArrayList linkList = new ArrayList();
				GetAllNodesAndLinks( new TreeNodeCollection(Nodes), nodeList, linkList );

				// erase any link removed because its node was removed
				if( _purgeLinks )
				{
					// The list is walked backward so that removing an entry does not skip the next
					// one. A stale link is also removed from its FromNode's Links, so it does not
					// come back on the next paint.
					for( int i = linkList.Count - 1; i >= 0; i-- )
					{
						TreeLink link = (TreeLink)linkList[i];
						if( nodeList.Contains( link.ToNode ) == false )
						{
							link.FromNode.Links.Remove( link );
							linkList.Remove( link );
						}
					}
					_purgeLinks = false;
				}
		
				// get graphics object
				Graphics g = e.Graphics;

				// get the width of the triangle at the link tips
				int tipWidth = ItemHeight/2 - LinkWidthSelected;
				if( tipWidth > 5 )
					tipWidth = 5;

				// locate node link positions
				LocateLinks( nodeList, linkList );
				AdjustNodeLinkPositions( nodeList, linkList );

				_rerouteLinks = false;

				// if the links need to be fully drawn
				if( _eraseLinks )
				{
					// draw over the original links
					using( Brush brush = new SolidBrush( this.BackColor ) )
					{
						for( int i = 0; i < nodeList.Count; i++ )
						{
							TreeNode node = (TreeNode)nodeList[i];
							if( !(node.IsExposed) )
								continue;
							if( !(node.Bounds.Bottom >= 0) )
								continue;
							if( !(node.Bounds.Top < this.ClientRectangle.Height) )
								continue;
							g.FillRectangle( brush, node.Bounds.Right + 1, node.Bounds.Top, this.ClientRectangle.Width - node.Bounds.Right - 1, node.Bounds.Height );
						}
					}
					_eraseLinks = false;
				}

				// draw the node state images
				if( _stateImageList != null )
				{
					// cycle through all nodes in list
					for( int i = 0; i < nodeList.Count; i++ )
					{
						TreeNode node = (TreeNode)nodeList[i];
						int stateImageIndex = node.StateImageIndex;

						// attempt to draw state image
						if( node.IsVisible && stateImageIndex >= 0 && stateImageIndex < _stateImageList.Images.Count )
							_stateImageList.Draw( g, node.Bounds.Right + 1, node.Bounds.Top, stateImageIndex );
					}
				}

				using( System.Drawing.Pen pen = new System.Drawing.Pen( Color.Blue, 1 ) )
				{
					using( System.Drawing.Pen eraser = new System.Drawing.Pen( this.BackColor, 1 ) )
					{
				
						#region Draw vertical link lines

						// The links are drawn in three passes: all vertical lines, then an erased
						// band along each horizontal, then the horizontals with their arrow tips.
						// A link counts as selected, drawn 3 px wide in dark blue, when either end
						// or any ancestor of either end is selected.
						for( int i = 0; i < linkList.Count; i++ )
						{
							TreeLink link = (TreeLink)linkList[i];
							if( link.Line.StartY == -1 && link.Line.EndY == -1 )
								continue;
							link.Line.Width = AnyParentSelected( link.FromNode ) || AnyParentSelected( link.ToNode ) ? LinkWidthSelected : LinkWidth;
							link.LineColor = AnyParentSelected( link.FromNode ) || AnyParentSelected( link.ToNode ) ? Color.DarkBlue : Color.Blue;
							pen.DashStyle = link.DashStyle;
							pen.Width = (float)(link.Line.Width);
							pen.Color = link.LineColor;
							TreeNode fromNode = link.FromNode;
							g.DrawLine( pen, fromNode.VerticalX, link.Line.StartY, fromNode.VerticalX, link.Line.EndY );
						}

						#endregion

						#region Erase horizontal <from> and <to> lines

						for( int i = 0; i < linkList.Count; i++ )
						{
							TreeLink link = (TreeLink)linkList[i];
							if( link.Line.StartY == -1 && link.Line.EndY == -1 )
								continue;
							// With a line width of 1 the eraser is 3 px wide and xAdj is 5. It
							// clears each horizontal except 5 px at either end, so a line crossing
							// this row is broken around this link's horizontals.
							eraser.Width = (float)(link.Line.Width + 2);
							int xAdj = link.Line.Width + 4;
							TreeNode fromNode = link.FromNode;
							g.DrawLine( eraser, link.Line.StartX + xAdj, link.Line.StartY, fromNode.VerticalX - xAdj, link.Line.StartY );
							g.DrawLine( eraser, fromNode.VerticalX - xAdj, link.Line.EndY, link.Line.EndX + xAdj, link.Line.EndY );
						}

						#endregion

						#region Draw horizontal <from> and <to> lines

						// The first horizontal runs from the from-node's link point to its
						// vertical X, the second from that X back to the to-node's link point. Two
						// solid strokes from (EndX, EndY) to (EndX+tipWidth, EndY±tipWidth) make
						// the arrow head; with tipWidth 5 they end at (EndX+5, EndY-5) and
						// (EndX+5, EndY+5).
						for( int i = 0; i < linkList.Count; i++ )
						{
							TreeLink link = (TreeLink)linkList[i];
							if( link.Line.StartY == -1 && link.Line.EndY == -1 )
								continue;
							pen.DashStyle = link.DashStyle;
							pen.Width = (float)(link.Line.Width);
							pen.Color = link.LineColor;
							TreeNode fromNode = link.FromNode;
							g.DrawLine( pen, link.Line.StartX, link.Line.StartY, fromNode.VerticalX, link.Line.StartY );
							g.DrawLine( pen, fromNode.VerticalX, link.Line.EndY, link.Line.EndX, link.Line.EndY );
							pen.DashStyle = DashStyle.Solid;
							g.DrawLine( pen, link.Line.EndX, link.Line.EndY, link.Line.EndX + tipWidth, link.Line.EndY - tipWidth );
							g.DrawLine( pen, link.Line.EndX, link.Line.EndY, link.Line.EndX + tipWidth, link.Line.EndY + tipWidth );
						}	

						#endregion
					}
				}

				OnPainted( cea );
			}
	
			#endregion 

			private void _scrollTimer_Tick( object sender, EventArgs e )
			{
				// With Height 240 and ItemHeight 24, y from 0 to 23 scrolls up and y from 193 to
				// 240 scrolls down. Any other y stops the timer.
				Point pt = PointToClient( Control.MousePosition );
				if( pt.Y >= 0 && pt.Y < ItemHeight )
					SendMessage( this.Handle, WM_SCROLL, SB_LINEUP, System.IntPtr.Zero );
				else if( pt.Y > this.Height-(ItemHeight*2) && pt.Y <= this.Height )
					SendMessage( this.Handle, WM_SCROLL, SB_LINEDOWN, System.IntPtr.Zero );
				else
					_scrollTimer.Enabled = false;
			}

			#region Drag drop handlers

			protected override void OnDragDrop(DragEventArgs drgevent)
			{
				// A drop ends the automatic scrolling before the drop is handled.
				_scrollTimer.Enabled = false;
				base.OnDragDrop (drgevent);
			}

			protected override void OnDragOver(DragEventArgs drgevent)
			{
				base.OnDragOver(drgevent);

				// enable the scrollTimer if the cursor is near the top or bottom of the tree
				Point pt = PointToClient( new Point( drgevent.X, drgevent.Y ) );
				// These are the same bands as in the tick handler, so the timer runs only while a
				// drag hovers over an edge band.
				_scrollTimer.Enabled = (pt.Y >= 0 && pt.Y < ItemHeight) || (pt.Y > this.Height-(ItemHeight*2) && pt.Y <= this.Height);
			}

			protected override void OnDragLeave(EventArgs e)
			{
				_scrollTimer.Enabled = false;
				base.OnDragLeave (e);
			}

			protected override void OnDragEnter(DragEventArgs drgevent)
			{
				base.OnDragEnter(drgevent);

				// enable the scrollTimer if the cursor is near the top or bottom of the tree
				Point pt = PointToClient( new Point( drgevent.X, drgevent.Y ) );
				_scrollTimer.Enabled = (pt.Y >= 0 && pt.Y < ItemHeight) || (pt.Y > this.Height-(ItemHeight*2) && pt.Y <= this.Height);
			}

			#endregion

			// ********************
			// Node and link helper methods
			// ********************

			#region Node and link helpers

			private static void GetAllNodesAndLinks( TreeNodeCollection nodes, ArrayList nodeList, ArrayList linkList )
			{
				// Nodes are visited in preorder, so NodeListIndex is each node's position in
				// display order. ExtentX rounds NodeLinkX down to a multiple of 10 and adds 20;
				// for example 57 becomes (5+2)*10 = 70. The Vertical fields are set to -1 to mean
				// "no line yet", which LocateLinks relies on.
				for( int i = 0; i < nodes.Count; i++ )
				{
					TreeNode node = nodes[i];
					node.NodeListIndex = nodeList.Count;
					nodeList.Add( node );
					node.UpdateVisibleBounds();
					node.ExtentX = (node.NodeLinkX/LinkSpacing + 2) * LinkSpacing;
					node.VerticalX = node.VerticalY1 = node.VerticalY2 = -1;

					// create line segment collection
					if( node.Links != null )
					{
						foreach( TreeLink link in node.Links )
							linkList.Add( link );
					}

					// recurse child node
					GetAllNodesAndLinks( node.Nodes, nodeList, linkList );
				}
			}

			/// <summary>
			/// For each link, the from-node's vertical span is widened to cover it. Its VerticalX
			/// becomes the largest ExtentX of every node from the from-node to the to-node,
			/// inclusive, so the line passes right of every label it spans. For example, indexes 2
			/// to 5 with ExtentX 70, 90, 60, 80 give VerticalX 90. The direction is -1 when the
			/// target is above, and pos starts one step back so that the first iteration visits the
			/// from-node itself.
			/// </summary>
			private static void LocateLinks( ArrayList nodeList, ArrayList linkList )
			{
				// cycle through all links
				foreach( TreeLink link in linkList )
				{
					TreeNode fromNode = link.FromNode;
					TreeNode toNode = link.ToNode;

					// get start, end X and Y
					link.Line.StartX = fromNode.NodeLinkX;
					link.Line.StartY = fromNode.NodeLinkY;
					link.Line.EndX = toNode.NodeLinkX;
					link.Line.EndY = toNode.NodeLinkY;

					// update vertical ranges for fromNode
					int fromY = link.Line.TopY();
					int toY = link.Line.BottomY();
					// VerticalX is still -1 until the loop below runs for this node's first link,
					// so this test picks out the first link of each node.
					if( fromNode.VerticalX == -1 )
					{
						// this is the fromNode's first line
						fromNode.VerticalY1 = fromY;
						fromNode.VerticalY2 = toY;
					}
					else
					{
						if( fromY < fromNode.VerticalY1)
							fromNode.VerticalY1 = fromY;
						if( toY > fromNode.VerticalY2 )
							fromNode.VerticalY2 = toY;
					}

					// update X position for fromNode
					int dir = toNode.NodeListIndex < fromNode.NodeListIndex ? -1 : 1;
					int pos = fromNode.NodeListIndex - dir;
					while( true )
					{
						pos += dir;
						int x = ((TreeNode)nodeList[pos]).ExtentX;
						if( x > fromNode.VerticalX )
							fromNode.VerticalX = x;
						if( pos == toNode.NodeListIndex )
							break;
					}
				}
			}

			/// <summary>
			/// Nodes whose vertical lines share an X and overlap in Y are separated by moving the
			/// longer line (or B on a tie) right by LinkSpacing. Passes repeat until no collision
			/// is found, up to about 1000 passes.
			/// </summary>
			private static void AdjustNodeLinkPositions( ArrayList nodeList, ArrayList linkList )
			{
				// Only nodes with a line are taken as A, and a node without one keeps VerticalX
				// -1, so it never matches A. For example, A spans 10..50 and B spans 40..60, both
				// at X 90: A is longer (40 against 20), so A moves to 100, and the pass repeats to
				// catch any new overlap.
				int count = 1000;
				bool collision;
				do
				{
					collision = false;
					for( int i = 0; i < nodeList.Count; i++ )
					{
						TreeNode A = (TreeNode)nodeList[i];
						if( A.VerticalX == -1 )
							continue;
						for( int j = i + 1; j < nodeList.Count; j++ )
						{
							TreeNode B = (TreeNode)nodeList[j];
							// if co-linear and lines overlap 
							if( B.VerticalX == A.VerticalX && B.VerticalY2 >= A.VerticalY1 && B.VerticalY1 <= A.VerticalY2 )
							{
								// adjust whichever vertical line is longer
								if( (A.VerticalY2 - A.VerticalY1) > (B.VerticalY2 - B.VerticalY1) )
									A.VerticalX += LinkSpacing;
								else
									B.VerticalX += LinkSpacing;
								collision = true;
							}
						}
					}
				}
				while( collision && count-- > 0 );
			}

			#endregion

			/// <summary>
			/// Walks up Parent from the node and returns true at the first selected node. A root
			/// that is not selected ends the walk with false.
			/// </summary>
			private static bool AnyParentSelected( TreeNode node )
			{
				if( node.Selected )
					return true;
				if( node.Parent == null )
					return false;
				return AnyParentSelected( node.Parent );
			}

            private static readonly int LinkWidth = 1;
            private static readonly int LinkWidthSelected = 3;
			#endregion

			// ********************
			// Non-public fields
			// ********************

			#region Non-public fields

			private const int WM_PAINT = 0x000F;

			/// <summary>
			/// The three flags are set by the public link methods or by WM_HSCROLL, read during the
			/// next OnPaint, and cleared there.
			/// </summary>
			private System.Windows.Forms.ImageList _stateImageList;
			private bool _eraseLinks = false;
			private bool _purgeLinks = false;     
			private bool _rerouteLinks = false;

			private System.Windows.Forms.Timer _scrollTimer;
			private const int SB_LINEUP = 0;
			private const int SB_LINEDOWN = 1;
			#endregion
		}

		#endregion

		#region TreeView event argument classes

		/// <summary>
		/// Item is replaced by the proxy node. The cast throws InvalidCastException if the item is
		/// not a native TreeNode.
		/// </summary>
		public class TreeViewItemDragEventArgs : ItemDragEventArgs
		{
			public TreeViewItemDragEventArgs(ItemDragEventArgs e)
				: base(e.Button, TreeViewBase.GetNodeProxy((System.Windows.Forms.TreeNode)e.Item))
			{
			}
		}
        
		/// <summary>
		/// The public constructor yields a null Node for a native node that is not an
		/// InternalTreeNode, while the protected one throws in that case.
		/// </summary>
		public class TreeViewEventArgs : EventArgs
		{
			public TreeViewEventArgs(System.Windows.Forms.TreeViewEventArgs e)
			{
				if (e == null)
					throw new ArgumentNullException("e");
				Node = TreeViewBase.GetNodeProxy(e.Node);
			}

			protected TreeViewEventArgs(System.Windows.Forms.TreeNode realNode)
			{
				if( realNode == null )
					throw new ArgumentNullException( "realNode" );
				if( !(realNode is TreeNodeBase.InternalTreeNode) )
					throw new ArgumentException( "Node must be InternalTreeNode instance", "realNode" );
				Node = TreeViewBase.GetNodeProxy( realNode );
			}

			public TreeNode Node { get; }
		}

		public class TreeViewCancelEventArgs : TreeViewEventArgs
		{
			/// <summary>
			/// Cancel reads and writes the native arguments, so a value set by a handler is seen by
			/// the native view.
			/// </summary>
			public TreeViewCancelEventArgs(System.Windows.Forms.TreeViewCancelEventArgs e)
				: base(e.Node)
			{
				if (e == null)
					throw new System.ArgumentNullException("e");
				_e = e;
			}

			public bool Cancel
			{
				get { return _e.Cancel; }
				set { _e.Cancel = value; }
			}

			private readonly System.Windows.Forms.TreeViewCancelEventArgs _e;
		}

		public class NodeLabelEditEventArgs : TreeViewEventArgs
		{
			public NodeLabelEditEventArgs(System.Windows.Forms.NodeLabelEditEventArgs e)
				: base(e.Node)
			{
				if (e == null)
					throw new System.ArgumentNullException("e");
				_e = e;
			}

			/// <summary>
			/// CancelEdit writes through to the native arguments. Label is the edited text and is
			/// null when the edit was cancelled.
			/// </summary>
			public bool CancelEdit
			{
				get { return _e.CancelEdit; }
				set { _e.CancelEdit = value; }
			}

			public string Label => _e.Label;

			#region Non-public fields

			private readonly System.Windows.Forms.NodeLabelEditEventArgs _e;

			#endregion
		}

		public class TreeViewPaintEventArgs : PaintEventArgs
		{
			/// <summary>
			/// Only the Graphics and the clip rectangle are taken over, and the Graphics is the
			/// same object as the original's.
			/// </summary>
			public TreeViewPaintEventArgs(PaintEventArgs e)
			: base(e.Graphics, e.ClipRectangle)
			{
			}
		}

		public class TreeViewPaintCancelEventArgs : TreeViewPaintEventArgs
		{
			public TreeViewPaintCancelEventArgs(PaintEventArgs e)
				: base(e)
			{
			}

			/// <summary>
			/// Cancel starts false, so painting continues unless a Painting handler sets it.
			/// </summary>
			public bool Cancel { get; set; }
		}

		#endregion
    }

	/// <summary>
	/// The tree view of the UI library's nodes (on the model of 222's CogTreeView): it tracks the nodes put into it
	/// (their images in its image list, their selection, their redraw on change) and routes the mouse, keyboard,
	/// drag and expand events of the inner tree to the node they concern.
	/// </summary>
	public class TreeView : TreeViewBase
	{
		/// <summary>Where a node stays among its siblings: anywhere, at the top or at the bottom.</summary>
		public enum NodeAnchorConstants
		{
			None = 0,
			Top = 1,
			Bottom = 2
		}

		/// <summary>
		/// Owns NodeImages and mToolTips, which are disposed together in Dispose.
		/// </summary>
		private readonly System.ComponentModel.IContainer components = new System.ComponentModel.Container();
		private readonly ImageList NodeImages;
		private readonly ToolTip mToolTips;
		private readonly Timer toolTipTimer = new Timer();
		/// <summary>
		/// TrackedNodes_ and the keys of NodeImages_ hold the same nodes: StartTracking adds to
		/// both and StopTracking removes from both. The values are each node's image, which may be
		/// null.
		/// </summary>
		private readonly ArrayList TrackedNodes_ = new ArrayList();
		private readonly Hashtable NodeImages_ = new Hashtable();
		/// <summary>
		/// Kept from mouse down to mouse up, so the release goes to the pressed node even if the
		/// cursor has moved off it.
		/// </summary>
		private TreeNode ClickedNode_;
		private TreeNode ActiveNode_;
		private TreeNode DragNode_;
		private TreeNode DropNode_;
		private TreeNode HoveredNode_;
		/// <summary>
		/// These hold the drop node's source and value from before a temporary link, so that
		/// RemoveTemporaryDragDropLink can restore them.
		/// </summary>
		private TreeNode DropNodeSourceNode_;
		private object _DropNodeValue;
		/// <summary>
		/// The last mouse position over the view. The tooltip is shown 26 px below it.
		/// </summary>
		private int lastKnownX;
		private int lastKnownY;

		public TreeView()
		{
			NodeImages = new ImageList(components);
			NodeImages.ColorDepth = ColorDepth.Depth8Bit;
			NodeImages.ImageSize = new Size(16, 16);
			NodeImages.TransparentColor = Color.Transparent;
			// A node without an image of its own shows an empty slot.
			NodeImages.Images.Add(new Bitmap(16, 16));
			// The blank bitmap is at index 0 and is set as the default image. The shared list
			// itself is only attached at the first StartTracking, and only if no ImageList is set.
			ImageIndex = NodeImages.Images.Count - 1;
			mToolTips = new ToolTip(components);
			// With OwnerDraw on, the Popup and Draw events below pass sizing and drawing to the
			// hovered node.
			mToolTips.OwnerDraw = true;
			mToolTips.Popup += mToolTips_Popup;
			mToolTips.Draw += mToolTips_Draw;
			Name = "TreeView";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				toolTipTimer.Dispose();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Whether hovering a node shows its tool tip.</summary>
		protected bool ShowNodeToolTips { get; set; }

		/// <summary>Starts a drag of node data from this view.</summary>
		public virtual DragDropEffects DoDragDropNode(object data, DragDropEffects allowedEffects)
		{
			return DoDragDrop(data, allowedEffects);
		}

		public void DeselectAllNodes()
		{
			DeselectAllNodes(Nodes);
		}

		public void DeselectAllNodes(TreeNodeCollection nodes)
		{
			// Redraw is suspended while many nodes change, which also skips link drawing, and
			// EndUpdate then allows one full repaint.
			BeginUpdate();
			_DeselectAllNodes(nodes, null);
			EndUpdate();
		}

		protected void DeselectAllNodesExcept(TreeNodeCollection ignoreNodes)
		{
			BeginUpdate();
			_DeselectAllNodes(Nodes, ignoreNodes);
			EndUpdate();
		}

		/// <summary>
		/// The walk is depth-first. A node in ignoreNodes keeps its selection, but its children are
		/// still visited and deselected unless they are also in ignoreNodes.
		/// </summary>
		private void _DeselectAllNodes(TreeNodeCollection nodes, TreeNodeCollection ignoreNodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (ignoreNodes == null || !ignoreNodes.Contains(node))
				{
					node.Selected = false;
				}
				_DeselectAllNodes(node.Nodes, ignoreNodes);
			}
		}

		/// <summary>
		/// Expand, collapse and label edit events go to the proxy node they concern. Cancel on the
		/// before-events reaches the native view through the wrapper.
		/// </summary>
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			e.Node.OnBeforeExpand(e);
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			e.Node.OnAfterExpand(e);
		}

		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
			e.Node.OnBeforeCollapse(e);
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			e.Node.OnAfterCollapse(e);
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			e.Node.OnAfterLabelEdit(e);
		}

		/// <summary>
		/// The hit test uses the current cursor position. MouseEventArgs with a click count of 1
		/// are made only when e is null.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			Point mousePos = PointToClient(MousePosition);
			TreeNode clickedNode = GetNodeAt(mousePos);
			if (clickedNode != null)
			{
				clickedNode.OnClick(e ?? new MouseEventArgs(MouseButtons.Left, 1, mousePos.X, mousePos.Y, 0));
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			Point mousePos = PointToClient(MousePosition);
			TreeNode clickedNode = GetNodeAt(mousePos);
			if (clickedNode != null)
			{
				clickedNode.OnDoubleClick(e ?? new MouseEventArgs(MouseButtons.Left, 2, mousePos.X, mousePos.Y, 0));
			}
		}

		/// <summary>
		/// A press over no node leaves ClickedNode_ null, so the matching release does nothing.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			ClickedNode_ = GetNodeAt(e.X, e.Y);
			if (ClickedNode_ != null)
			{
				ClickedNode_.OnMouseDown(e);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (ClickedNode_ != null)
			{
				ClickedNode_.OnMouseUp(e);
				ClickedNode_ = null;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Each key event goes to every selected node. Siblings are visited from last to first,
			// and the children of a selected node are not visited.
			RecursiveOnSelectedNodeMethod(Nodes, (node, args) => node.OnKeyDown((KeyEventArgs)args), e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			RecursiveOnSelectedNodeMethod(Nodes, (node, args) => node.OnKeyPress((KeyPressEventArgs)args), e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			RecursiveOnSelectedNodeMethod(Nodes, (node, args) => node.OnKeyUp((KeyEventArgs)args), e);
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			// Drag coordinates are screen positions, so they are converted to client coordinates
			// before the hit test.
			DropNode_ = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
			if (DropNode_ != null)
			{
				AddTemporaryDragDropLink();
				DropNode_.OnDragEnter(e);
			}
		}

		protected override void OnDragLeave(EventArgs e)
		{
			if (DropNode_ != null)
			{
				RemoveTemporaryDragDropLink();
				DropNode_.OnDragLeave(e);
				DropNode_ = null;
			}
		}

		/// <summary>
		/// When the node under the cursor changes, the old node gets DragLeave, its temporary link
		/// is undone and the Link effect is cleared. The new node then gets DragEnter, so it must
		/// set Link again itself to allow linking.
		/// </summary>
		protected override void OnDragOver(DragEventArgs e)
		{
			TreeNode dropNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
			if (DropNode_ != dropNode)
			{
				if (DropNode_ != null)
				{
					RemoveTemporaryDragDropLink();
					DropNode_.OnDragLeave(EventArgs.Empty);
					e.Effect &= ~DragDropEffects.Link;
					DropNode_ = null;
				}
				if (dropNode != null)
				{
					dropNode.OnDragEnter(e);
					DropNode_ = dropNode;
					AddTemporaryDragDropLink();
				}
			}
			if (DropNode_ != null)
			{
				DropNode_.OnDragOver(e);
			}
		}

		/// <summary>
		/// The temporary link is undone first, so the drop node's value and source are restored
		/// before its drop handler runs. The hit test is repeated at the drop point.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			TreeNode dropNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
			RemoveTemporaryDragDropLink();
			if (dropNode != null)
			{
				dropNode.OnDragDrop(e);
			}
			DropNode_ = null;
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			// DragNode_ is set only while the node's handler runs. If that handler starts a drag
			// with DoDragDrop, the call blocks until the drop ends, so this view's drag events see
			// DragNode_ only for drags that start in this view.
			DragNode_ = e.Item as TreeNode;
			if (DragNode_ != null)
			{
				DragNode_.OnItemDrag(e);
				DragNode_ = null;
			}
		}

		/// <summary>
		/// The tooltip is scheduled 250 ms after the cursor enters a new node. Moving within the
		/// same node does not restart the timer.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			TreeNode hoverNode = GetNodeAt(e.X, e.Y);
			lastKnownX = e.X;
			lastKnownY = e.Y;
			if (hoverNode == null)
			{
				HideToolTip();
				HoveredNode_ = null;
			}
			else if (hoverNode != HoveredNode_)
			{
				HoveredNode_ = hoverNode;
				HideToolTip();
				if (ShowNodeToolTips)
				{
					mToolTips.Tag = HoveredNode_.GetToolTip();
					toolTipTimer.Interval = 250;
					toolTipTimer.Tick += toolTipTimer_Tick;
					toolTipTimer.Start();
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			HideToolTip();
			HoveredNode_ = null;
		}

		/// <summary>Takes a node into the view: its image, its selection and its redraw on change.</summary>
		protected internal virtual void StartTracking(TreeNode node)
		{
			// Tracking a node twice throws. NodeImages_.Add in AddRefNodeImage would also throw on
			// a duplicate key.
			if (TrackedNodes_.Contains(node))
			{
				throw new ApplicationException(Cognex.VisionProUI.Controls.Properties.Resources.RkCannotAddNode);
			}
			TrackedNodes_.Add(node);
			node.Changed += node_Changed;
			node.ImageChanging += node_ImageChanging;
			node.ImageChanged += node_ImageChanged;
			node.GiveFeedback += node_GiveFeedback;
			node.AfterSelect += node_AfterSelect;
			if (ImageList == null)
			{
				ImageList = NodeImages;
			}
			AddRefNodeImage(node);
		}

		/// <summary>Lets go of a node that leaves the view.</summary>
		protected internal virtual void StopTracking(TreeNode node)
		{
			// A node attached to another view throws. A node attached to this view is removed from
			// the tree unless the view is disposed. An untracked node throws only after that
			// removal.
			if (node.TreeView != null)
			{
				if (node.TreeView != this)
				{
					throw new ApplicationException();
				}
				if (!IsDisposed)
				{
					node.Remove();
				}
			}
			if (!TrackedNodes_.Contains(node))
			{
				throw new ArgumentException("Instructed to stop tracking a node not currently being tracked", "node");
			}
			TrackedNodes_.Remove(node);
			node.Changed -= node_Changed;
			node.ImageChanging -= node_ImageChanging;
			node.ImageChanged -= node_ImageChanged;
			node.GiveFeedback -= node_GiveFeedback;
			node.AfterSelect -= node_AfterSelect;
			ReleaseNodeImage(node);
		}

		/// <summary>
		/// The double-click message is not passed to the base hook, so the native view does not
		/// process it; nodes get OnDoubleClick instead. Insert and delete let the native view act
		/// first, then mark the links to be rerouted, and for a delete also purged, on the next
		/// paint.
		/// </summary>
		protected override void TreeViewWndProc(System.Windows.Forms.TreeView tv, ref Message m)
		{
			switch (m.Msg)
			{
				case 0x0203: // WM_LBUTTONDBLCLK
					OnDoubleClick(EventArgs.Empty);
					break;
				case 0x1132: // TVM_INSERTITEMW
					base.TreeViewWndProc(tv, ref m);
					RerouteLinks();
					break;
				case 0x1101: // TVM_DELETEITEM
					base.TreeViewWndProc(tv, ref m);
					PurgeStaleLinks();
					RerouteLinks();
					break;
				default:
					base.TreeViewWndProc(tv, ref m);
					break;
			}
		}

		/// <summary>
		/// Cancels a pending show, disposes the tooltip content if it is disposable, and clears the
		/// tag so the timer tick finds nothing to show.
		/// </summary>
		private void HideToolTip()
		{
			if (toolTipTimer.Enabled)
			{
				toolTipTimer.Tick -= toolTipTimer_Tick;
				toolTipTimer.Stop();
			}
			IDisposable tag = mToolTips.Tag as IDisposable;
			if (tag != null)
			{
				tag.Dispose();
			}
			mToolTips.Tag = null;
			mToolTips.Hide(this);
		}

		/// <summary>
		/// The timer fires once and unhooks itself. The tip shows only when the tag is a
		/// TreeViewToolTip and tooltips are still on, and it stays for 30 s.
		/// </summary>
		private void toolTipTimer_Tick(object sender, EventArgs e)
		{
			toolTipTimer.Tick -= toolTipTimer_Tick;
			toolTipTimer.Stop();
			TreeViewToolTip toolTip = mToolTips.Tag as TreeViewToolTip;
			if (ShowNodeToolTips && toolTip != null)
			{
				mToolTips.Show(toolTip.Text, this, lastKnownX, lastKnownY + 26, 30000);
			}
		}

		private void mToolTips_Popup(object sender, PopupEventArgs e)
		{
			if (HoveredNode_ != null) HoveredNode_.OnToolTipPopup(sender, e);
		}

		private void mToolTips_Draw(object sender, DrawToolTipEventArgs e)
		{
			if (HoveredNode_ != null) HoveredNode_.OnToolTipDraw(sender, e);
		}

		/// <summary>
		/// Nodes outside a real view are ignored. Calls from other threads are queued with
		/// BeginInvoke and do not wait. For example, bounds (40,48,60,24) invalidate
		/// (101,48,60,24).
		/// </summary>
		private void node_Changed(object sender, MivaNix.ChangedEventArgs e)
		{
			TreeNodeBase node = (TreeNodeBase)sender;
			if (node.RealView == null)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<MivaNix.ChangedEventArgs>(node_Changed), sender, e);
				return;
			}
			if (!node.IsVisible)
				return;
			// The area right of the node's text is redrawn (where a changed value shows).
			Rectangle bounds = node.Bounds;
			node.RealView.Invalidate(new Rectangle(new Point(bounds.Right + 1, bounds.Location.Y), bounds.Size));
		}

		/// <summary>
		/// The old image is released before the change and the new one is added after it, which
		/// keeps the share count in NodeImages_ balanced.
		/// </summary>
		private void node_ImageChanging(object sender, EventArgs e)
		{
			ReleaseNodeImage((TreeNode)sender);
		}

		private void node_ImageChanged(object sender, EventArgs e)
		{
			AddRefNodeImage((TreeNode)sender);
		}

		/// <summary>
		/// A node's drag feedback is raised as this control's GiveFeedback; calls from other
		/// threads wait on the UI thread.
		/// </summary>
		private void node_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new GiveFeedbackEventHandler(node_GiveFeedback), sender, e);
				return;
			}
			OnGiveFeedback(e);
		}

		/// <summary>
		/// For siblings [a,b,c,d] with b active, Shift+click on d deselects everything outside the
		/// siblings, then sets a off and b, c, d on, and b stays active. Shift+click on the active
		/// node selects only that node among its siblings. Ctrl leaves other selections as they
		/// are, and a plain click selects only this node. Outside a Shift range the clicked node
		/// becomes active.
		/// </summary>
		private void node_AfterSelect(object sender, TreeNode.NodeSelectEventArgs e)
		{
			TreeNode newActiveNode = e.Node;
			if (e.ShiftDown && ActiveNode_ != null && e.Node.SiblingNodes.Contains(ActiveNode_))
			{
				// Shift selects the run of siblings between the active node and this one.
				DeselectAllNodesExcept(e.Node.SiblingNodes);
				if (!ActiveNode_.Selected)
				{
					ActiveNode_ = null;
				}
				bool turnOnSelection = false;
				foreach (TreeNode node in e.Node.SiblingNodes)
				{
					if (node == e.Node || node == ActiveNode_)
					{
						node.Selected = true;
						turnOnSelection = !turnOnSelection;
						if (turnOnSelection)
						{
							newActiveNode = node;
						}
						if (ActiveNode_ == null || e.Node == ActiveNode_)
						{
							turnOnSelection = false;
						}
					}
					else
					{
						node.Selected = turnOnSelection;
					}
				}
			}
			else if (!e.CtrlDown)
			{
				DeselectAllNodes();
				e.Node.Selected = true;
			}
			ActiveNode_ = newActiveNode;
		}

		/// <summary>
		/// Images are compared by reference. The slot of any node already holding the image is
		/// reused, so nodes with the same image share one list entry; -1 means no node holds it.
		/// </summary>
		private int IndexOfNodeImage(Image nodeImage)
		{
			foreach (DictionaryEntry entry in NodeImages_)
			{
				if (entry.Value == nodeImage)
				{
					return ((TreeNode)entry.Key).ImageIndex;
				}
			}
			return -1;
		}

		/// <summary>
		/// A null image leaves the node's indexes unchanged but is still recorded, so the later
		/// release stays balanced.
		/// </summary>
		private void AddRefNodeImage(TreeNode node)
		{
			Image img = node.Image;
			if (img != null)
			{
				int index = IndexOfNodeImage(img);
				if (index == -1)
				{
					NodeImages.Images.Add(img);
					index = NodeImages.Images.Count - 1;
				}
				node.ImageIndex = index;
				node.SelectedImageIndex = index;
			}
			NodeImages_.Add(node, img);
		}

		/// <summary>
		/// The image leaves the list only when no other node holds it and the view is not disposed.
		/// For example, with list [blank, X, Y], releasing the last holder of X at index 1 moves
		/// Y's nodes from 2 to 1 and removes index 1.
		/// </summary>
		private void ReleaseNodeImage(TreeNode node)
		{
			Image nodeImage = (Image)NodeImages_[node];
			NodeImages_.Remove(node);
			if (nodeImage != null && !IsDisposed && !NodeImages_.ContainsValue(nodeImage))
			{
				// The image leaves the list: the nodes after it move down one place.
				foreach (TreeNode testNode in NodeImages_.Keys)
				{
					if (testNode.ImageIndex > node.ImageIndex)
					{
						testNode.ImageIndex = testNode.ImageIndex - 1;
						testNode.SelectedImageIndex = testNode.SelectedImageIndex - 1;
					}
				}
				NodeImages.Images.RemoveAt(node.ImageIndex);
			}
		}

		/// <summary>
		/// Siblings are visited backward, so a handler that removes the current node does not shift
		/// the indexes still to be visited. The count is taken just before the handler; if a Delete
		/// removes 3 nodes, i drops by 2 more, on top of the loop's own step.
		/// </summary>
		private void RecursiveOnSelectedNodeMethod(TreeNodeCollection nodes, Action<TreeNode, object> onNodeMethod, object e)
		{
			int count = nodes.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				TreeNode node = nodes[i];
				if (node == null)
					continue;
				if (node.Selected)
				{
					count = nodes.Count;
					onNodeMethod(node, e);
					// A delete can take more than this node away; the index follows.
					KeyEventArgs keyArgs = e as KeyEventArgs;
					if (keyArgs != null && keyArgs.KeyCode == Keys.Delete)
					{
						int removedCount = count - nodes.Count;
						if (1 < removedCount)
							i -= removedCount - 1;
					}
				}
				else
				{
					RecursiveOnSelectedNodeMethod(node.Nodes, onNodeMethod, e);
				}
			}
		}

		/// <summary>
		/// Applies only to drags started in this view by a node that has Links. The drop node's
		/// value is saved, and an exception from the getter is stored as null. The drop node's
		/// source then becomes the dragged node when the two are compatible and it is not already
		/// the source.
		/// </summary>
		private void AddTemporaryDragDropLink()
		{
			if (DragNode_ == null || DragNode_.Links == null)
				return;
			if (DropNode_ == null)
			{
				DropNodeSourceNode_ = null;
				return;
			}
			try
			{
				_DropNodeValue = DropNode_.Value;
			}
			catch
			{
				_DropNodeValue = null;
			}
			DropNodeSourceNode_ = DropNode_.SourceNode;
			// While a compatible node is dragged over, the drop node shows it as its source.
			if (DropNode_.IsCompatible(DragNode_) && DragNode_ != DropNode_.SourceNode)
			{
				DropNode_.SourceNode = DragNode_;
			}
		}

		/// <summary>
		/// The value and source are restored only if the source was changed, and an exception from
		/// the value setter is ignored. The current source is then saved again for the next pair of
		/// calls.
		/// </summary>
		private void RemoveTemporaryDragDropLink()
		{
			if (DragNode_ == null || DragNode_.Links == null)
				return;
			if (DropNode_ != null && DropNode_.SourceNode != DropNodeSourceNode_)
			{
				try
				{
					DropNode_.Value = _DropNodeValue;
				}
				catch
				{
				}
				DropNode_.SourceNode = DropNodeSourceNode_;
			}
			DropNodeSourceNode_ = DropNode_ == null ? null : DropNode_.SourceNode;
		}
	}
}
