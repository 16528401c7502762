/*
 * Keeps a tree view of tool nodes and a CogToolCollection in step in both directions. Changes to
 * the collection (clear, insert, remove, replace) update the matching tree nodes, and edits made
 * in the tree (insert, remove, clear) are written back into the collection. Each direction runs
 * inside a scope object that unhooks the other direction's handlers while it lasts, so a change is
 * not echoed back to where it came from. When the subject's parent is a tool block or a tool
 * group, input and output terminal manager nodes surround the tool nodes. The tree's index mapping
 * methods convert between node positions and tool positions.
 */
using System;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
	public class CogToolCollectionEditV2 : CogEditControlBaseV2
	{
		/// <summary>
		/// The tree on screen; its node collection events drive the tree-to-collection direction
		/// through the Nodes_ handlers.
		/// </summary>
		protected Cognex.VisionPro.Implementation.Internal.CogToolTreeView toolTree_;
		private ImageList stateImages;
		/// <summary>
		/// The collection mirrored in the tree; its four event handlers are attached only while
		/// this is non-null.
		/// </summary>
		CogToolCollection subject_;
		private Cognex.VisionPro.ToolGroup.ICogContextMenuCustomizer mCustomizer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Tool index saved by Nodes_RemovingItem for Nodes_RemovedItem to use; it stays -1 until
		/// the first tracked removal.
		/// </summary>
		private int _RemoveItemIndex = -1;

		public CogToolCollectionEditV2()
		{
			InitializeComponent();
			// Assigned after InitializeComponent, because the designer code sets StateImageList to
			// null.
			toolTree_.StateImageList = stateImages;

			// These six handlers must match the six that CogTemporarilyIgnoreTreeViewEvents
			// detaches and reattaches; keep the lists in step when adding one.
			toolTree_.Nodes.Clearing += new EventHandler(Nodes_Clearing);
			toolTree_.Nodes.QueryInsertItem += new CogTreeNodeCollectionInsertCancelEventHandler(Nodes_QueryInsertItem);
			toolTree_.Nodes.InsertingItem += new CogTreeNodeCollectionInsertCancelEventHandler(Nodes_InsertingItem);
			toolTree_.Nodes.InsertedItem += new CogTreeNodeCollectionInsertEventHandler(Nodes_InsertedItem);
			toolTree_.Nodes.RemovingItem += new CogTreeNodeCollectionRemoveCancelEventHandler(Nodes_RemovingItem);
			toolTree_.Nodes.RemovedItem += new CogTreeNodeCollectionRemoveEventHandler(Nodes_RemovedItem);

			RegisterComponent(toolTree_);
		}

		public event EventHandler SubjectChanging;
		public event EventHandler SubjectChanged;

		[System.ComponentModel.DefaultValue(null)]
		public CogToolCollection Subject
		{
			get
			{
				return subject_;
			}
			set
			{
				// Raised before anything changes, so handlers still see the old subject.
				OnSubjectChanging(System.EventArgs.Empty);

				// Detach from the old collection first, so it stops driving this tree.
				if (subject_ != null)
				{
					subject_.Cleared -= new EventHandler(Subject_Cleared);
					subject_.InsertedItem -= new CogCollectionInsertEventHandler(Subject_InsertedItem);
					subject_.RemovedItem -= new CogCollectionRemoveEventHandler(Subject_RemovedItem);
					subject_.ReplacedItem -= new CogCollectionReplaceEventHandler(Subject_ReplacedItem);
					subject_ = null;
				}
				// Clearing and rebuilding run with the tree handlers detached, so these node
				// changes are not written back into any collection.
				using (new CogTemporarilyIgnoreTreeViewEvents(this))
				{
					toolTree_.Nodes.Clear();
				}
				subject_ = value;
				if (subject_ != null)
				{
					// Nodes are built in this order: input terminal node, the tools in collection
					// order, then output terminal node. With terminals present, tool i ends up at
					// node index i + 1, for example tool 0 at node 1.
					using (new CogTemporarilyIgnoreTreeViewEvents(this))
					{
						// CogToolBlock is tested first and takes its terminals from Inputs and
						// Outputs; a CogToolGroup parent gets terminal nodes built from the parent
						// tool itself; any other parent gets none.
						if (subject_.Parent is Cognex.VisionPro.ToolBlock.CogToolBlock)
						{
							toolTree_.Nodes.Add(new Cognex.VisionPro.ToolBlock.Implementation.Internal.CogToolBlockInputTerminalManagerNode(toolTree_,
								((Cognex.VisionPro.ToolBlock.CogToolBlock)subject_.Parent).Inputs));
						}
						else if (subject_.Parent is CogToolGroup)
						{
							toolTree_.Nodes.Add(new CogUserToolInputTerminalManagerNode(toolTree_, (ICogTool)subject_.Parent));
						}

						foreach (ICogTool tool in subject_)
						{
							toolTree_.AddToolNode(tool);
						}

						if (subject_.Parent is Cognex.VisionPro.ToolBlock.CogToolBlock)
						{
							toolTree_.Nodes.Add(new Cognex.VisionPro.ToolBlock.Implementation.Internal.CogToolBlockOutputTerminalManagerNode(toolTree_,
								((Cognex.VisionPro.ToolBlock.CogToolBlock)subject_.Parent).Outputs));
						}
						else if (subject_.Parent is CogToolGroup)
						{
							toolTree_.Nodes.Add(new CogUserToolOutputTerminalManagerNode(toolTree_, (ICogTool)subject_.Parent));
						}
					}

					// Subscribed only after the tree matches the collection.
					subject_.Cleared += new EventHandler(Subject_Cleared);
					subject_.InsertedItem += new CogCollectionInsertEventHandler(Subject_InsertedItem);
					subject_.RemovedItem += new CogCollectionRemoveEventHandler(Subject_RemovedItem);
					subject_.ReplacedItem += new CogCollectionReplaceEventHandler(Subject_ReplacedItem);
				}

				// Skipped when the tree is empty, as it is after setting a null subject.
				if (toolTree_.Nodes.Count > 0)
				{
					toolTree_.Nodes[0].EnsureVisible();
				}

				// Raised after the rebuild, including when the new value is null.
				OnSubjectChanged(new System.EventArgs());
			}
		}

		public ICogContextMenuCustomizer Customizer 
		{ 
			get 
			{ 
				return mCustomizer;
			} 
			set
			{
				mCustomizer = value;
				// Kept in a field and also forwarded to the tree, which uses it for its context
				// menus.
				toolTree_.Customizer = value;
			}
		}

		public bool ShowNodeToolTips
		{
			get
			{
				return toolTree_.ShowNodeToolTips;
			}
			set
			{
				toolTree_.ShowNodeToolTips = value;
			}
		}

		/// <summary>
		/// Each item must be an ICogTool that has a node in the tree. Otherwise it throws partway
		/// through, leaving earlier items selected and, if deselectOthers was set, the other nodes
		/// already deselected.
		/// </summary>
		public void SelectItems(System.Collections.ICollection items, bool deselectOthers)
		{
			if (deselectOthers)
			{
				toolTree_.DeselectAllNodes();
			}
			foreach (object item in items)
			{
				ICogTool tool = item as ICogTool;
				if (tool == null)
				{
					throw new NotSupportedException(CogLocalizer.GetString(
						typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), 
						"RkSelectItems11"));
				}

				CogTreeNode node = toolTree_.FindToolNode(tool, true);
				if (node == null)
				{
					throw new ApplicationException(String.Format(CogLocalizer.GetString(
						typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), 
						"RkSelectItems12"), tool.Name));
				}
				
				node.Selected = true;
			}
		}

		private void Subject_Cleared(object sender, EventArgs e)
		{
			// Only tool nodes go; terminal manager nodes stay, because they belong to the parent
			// rather than to the collection.
			SilentlyRemoveAllNodes();
		}

		// Remove all tool nodes from the ToolCollectionEdit without updating the subject.
		private void SilentlyRemoveAllNodes()
		{
			using (new CogTemporarilyIgnoreTreeViewEvents(this))
			{
                // Copied first, because removing from Nodes while enumerating it would break the
                // enumeration.
                System.Collections.ArrayList allNodesCopy = new System.Collections.ArrayList(toolTree_.Nodes);
                foreach (CogTreeNode node in allNodesCopy)
				{
					if (!(node is CogToolTerminalManagerNode))
					{
						toolTree_.Nodes.Remove(node);
					}
				}
			}
		}

		private void Subject_InsertedItem(object sender, CogCollectionInsertEventArgs e)
		{
			using (new CogTemporarilyIgnoreTreeViewEvents(this))
			{
				// The collection index is mapped to a node index, so the new node lands at the
				// matching position past any input terminal node.
				CogToolNode newNode = toolTree_.AddToolNode((ICogTool)e.Value, toolTree_.MapToolIndexToNodeIndex(e.Index));
				newNode.ExpandAll();
				newNode.EnsureVisible();
			}
		}

		private void Subject_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
		{
			using (new CogTemporarilyIgnoreTreeViewEvents(this))
			{
				// Looked up by tool rather than by index.
				toolTree_.RemoveToolNode((ICogTool)e.Value);
			}
		}

		private void Subject_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
		{
			using (new CogTemporarilyIgnoreTreeViewEvents(this))
			{
				// The old node is removed and the new one is inserted at the same node index, so
				// the tree order still matches the collection.
				int index = toolTree_.MapToolIndexToNodeIndex(e.Index);
				toolTree_.Nodes.RemoveAt(index);
				CogToolNode newNode = toolTree_.AddToolNode((ICogTool)e.NewValue, index);
				newNode.ExpandAll();
				newNode.EnsureVisible();
			}
		}

		private void Nodes_QueryInsertItem(object sender, CogTreeNodeCollectionInsertCancelEventArgs e)
		{
			// Passes the subject's parent (null when it is not an ICogTool) and the incoming
			// node's tool to IsOrIsDescendentOf. When that holds, an error box is shown and Cancel
			// stops the insert before it reaches the collection.
			if (subject_ != null && e.Node is CogToolNode && 
				CogUserTool.IsOrIsDescendentOf(subject_.Parent as ICogTool, ((CogToolNode)e.Node).Tool))
			{
				MessageBox.Show(CogLocalizer.GetString(
					typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys),
					"RkNodes_QueryInsertItem11"), 
					CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), 
					"RkNodes_QueryInsertItem12"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}

		private void Nodes_InsertingItem(object sender, CogTreeNodeCollectionInsertCancelEventArgs e)
		{
			// this would be better suited for the QueryInsertItem event, but since
			// MoveNodeUp and MoveNodeDown depends on it we need to do it here...
			if (subject_ != null && e.Node is CogToolNode &&
				(CogUserTool.IsOrIsDescendentOf(subject_.Parent as ICogTool, ((CogToolNode)e.Node).Tool)))
			{
				// Uses message keys of its own, separate from the QueryInsertItem keys.
				MessageBox.Show(CogLocalizer.GetString(
					typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys),
					"RkNodes_InsertingItem11"), 
					CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys),
					"RkNodes_InsertingItem12"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}

		private void Nodes_InsertedItem(object sender, CogTreeNodeCollectionInsertEventArgs e)
		{
			CogToolNode toolNode = e.Node as CogToolNode;
			// Non-tool nodes such as terminal managers, and any insert while there is no subject,
			// are left out of the collection.
			if (toolNode == null ||
				Subject == null)
			{
				return;
			}

			// case where only tree has changed..
			if (toolNode.Parent != null)
			{
				return;
			}

			// Collection handlers are detached so that Subject_InsertedItem does not add a second
			// node for the tool just inserted from the tree.
			using (new CogTemporarilyIgnoreToolCollectionEvents(this))
			{
				// CogToolCollection doesn't allow for duplicate tools.
				Subject.Insert(toolTree_.MapNodeIndexToToolIndex(toolTree_.Nodes.IndexOf(toolNode)),
					toolNode.Tool);
			}
		}

		private void Nodes_RemovingItem(object sender, CogTreeNodeCollectionRemoveEventArgs e)
		{
			CogToolNode toolNode = e.Node as CogToolNode;
			if (toolNode == null
				|| Subject == null)
			{
				return;
			}
			// The position must be read before removal, because afterwards the node is no longer
			// in Nodes.
			_RemoveItemIndex = toolTree_.MapNodeIndexToToolIndex(toolTree_.Nodes.IndexOf(toolNode));
		}

		private void Nodes_RemovedItem(object sender, CogTreeNodeCollectionRemoveEventArgs e)
		{
			CogToolNode toolNode = e.Node as CogToolNode;
			if (toolNode == null ||
				Subject == null)
			{
				return;
			}

			// Collection handlers are detached so that Subject_RemovedItem does not try to remove
			// the node again.
			using (new CogTemporarilyIgnoreToolCollectionEvents(this))
			{
				// do what we can to keep the old call working by remembering
				// index from RemovingItem
				Subject.RemoveAt(_RemoveItemIndex);
			}
		}

		/// <summary>
		/// Runs before the tree clears its nodes, while their indexes can still be read, and
		/// removes each tool node's tool from the collection.
		/// </summary>
		private void Nodes_Clearing(object sender, EventArgs e)
		{
			if (Subject == null)
			{
				return;
			}

			using (new CogTemporarilyIgnoreToolCollectionEvents(this))
			{
				// Walks backwards so each removal leaves the lower tool indexes valid. For
				// example, with tool nodes at node indexes 1, 2 and 3, node 3 goes first and nodes
				// 1 and 2 still map to their tools.
				for (int i = toolTree_.Nodes.Count - 1; i >= 0; i--)
				{
					if (toolTree_.Nodes[i] is CogToolNode)
					{
						Subject.RemoveAt(toolTree_.MapNodeIndexToToolIndex(i));
					}
				}
			}
		}

		/// <summary>
		/// Raised from the Subject setter before the switch; subclasses can override to act before
		/// or instead of the event.
		/// </summary>
		protected virtual void OnSubjectChanging(EventArgs e)
		{
			if (SubjectChanging != null)
			{
				SubjectChanging(this,e);
			}
		}

		/// <summary>
		/// Raised at the end of the Subject setter, after the tree has been rebuilt.
		/// </summary>
		protected virtual void OnSubjectChanged(EventArgs e)
		{
			if (SubjectChanged != null)
			{
				SubjectChanged(this,e);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Detaches from the subject before removing nodes, so the removal below cannot
				// reach the collection.
				if (subject_ != null)
				{
					subject_.Cleared -= new EventHandler(Subject_Cleared);
					subject_.InsertedItem -= new CogCollectionInsertEventHandler(Subject_InsertedItem);
					subject_.RemovedItem -= new CogCollectionRemoveEventHandler(Subject_RemovedItem);
					subject_.ReplacedItem -= new CogCollectionReplaceEventHandler(Subject_ReplacedItem);
					subject_ = null;
				}
				// With subject_ already null, this only drops tool nodes from the tree.
				SilentlyRemoveAllNodes();
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogToolCollectionEditV2));
            this.stateImages = new System.Windows.Forms.ImageList(this.components);
            this.toolTree_ = new Cognex.VisionPro.Implementation.Internal.CogToolTreeView();
            this.SuspendLayout();
            // 
            // stateImages
            // 
            this.stateImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImages.ImageStream")));
            this.stateImages.TransparentColor = System.Drawing.Color.Transparent;
            this.stateImages.Images.SetKeyName(0, "StatusAccept.ico");
            this.stateImages.Images.SetKeyName(1, "StatusWarn.ico");
            this.stateImages.Images.SetKeyName(2, "StatusReject.ico");
            this.stateImages.Images.SetKeyName(3, "StatusError.ico");
            this.stateImages.Images.SetKeyName(4, "deletesolid.ico");
            // 
            // toolTree_
            // 
            this.toolTree_.AllowDrop = true;
            this.toolTree_.Customizer = null;
            this.toolTree_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolTree_.ImageIndex = -1;
            this.toolTree_.ImageList = null;
            this.toolTree_.LabelEdit = false;
            this.toolTree_.Location = new System.Drawing.Point(0, 0);
            this.toolTree_.Name = "toolTree_";
            this.toolTree_.SelectedImageIndex = -1;
            this.toolTree_.Size = new System.Drawing.Size(624, 576);
            this.toolTree_.StateImageList = null;
            this.toolTree_.TabIndex = 0;
            // 
            // CogToolCollectionEditV2
            // 
            this.Controls.Add(this.toolTree_);
            this.Name = "CogToolCollectionEditV2";
            this.Size = new System.Drawing.Size(624, 576);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Base for the scope objects: OnDispose runs at most once, either from Dispose at the end
		/// of a using block or from the finalizer if Dispose was never called.
		/// </summary>
		private abstract class CogDisposeMethod : System.IDisposable 
		{
			protected abstract void OnDispose();
			private bool isDisposed_;

			protected CogDisposeMethod()
			{
			}
			~CogDisposeMethod()
			{
				if (!isDisposed_)
				{
					Dispose();
				}
			}
			public void Dispose()
			{
				if (!isDisposed_)
				{
					OnDispose();
					// Set after OnDispose returns, so an exception in OnDispose leaves the flag
					// false.
					isDisposed_ = true;
				}
			}

		}

		/// <summary>
		/// This class allows some CogToolCollectionEditV2 methods to temporarily turn off
		/// event processing.  Essentially it disables the nosiy stuff that happens when
		/// the tree sees a bunch of modifications to its collection of nodes.
		/// 
		/// Usage:
		/// <code>
		/// private void MyMethod()
		/// {
		///     using (new CogTemporarilyIgnoreTreeViewEvents(this))
		///     {
		///         toolTree_.Nodes.Clear();
		///     }
		/// }
		/// </code>
		/// </summary>
		private class CogTemporarilyIgnoreTreeViewEvents : CogDisposeMethod
		{
			/// <summary>
			/// Captured at construction, so the handlers are reattached to the same tree they were
			/// taken from.
			/// </summary>
			private readonly CogTreeView treeView_;
			private readonly CogToolCollectionEditV2 treeViewClient_;
			public CogTemporarilyIgnoreTreeViewEvents(CogToolCollectionEditV2 treeViewClient)
			{
				// Throws before touching any handler, so a failed construction leaves the events
				// as they were.
				if (treeViewClient == null || treeViewClient.toolTree_ == null)
				{
					throw new ArgumentNullException((treeViewClient == null)
						? "treeViewClient" : "treeViewClient.toolTree_");
				}
				treeViewClient_ = treeViewClient;
				treeView_ = treeViewClient.toolTree_;
				// Detaches the six tree handlers wired in the editor's constructor; removing a
				// handler that is not attached has no effect.
				treeView_.Nodes.Clearing -= new EventHandler(treeViewClient_.Nodes_Clearing);
				treeView_.Nodes.QueryInsertItem -= new CogTreeNodeCollectionInsertCancelEventHandler(treeViewClient_.Nodes_QueryInsertItem);
				treeView_.Nodes.InsertingItem -= new CogTreeNodeCollectionInsertCancelEventHandler(treeViewClient_.Nodes_InsertingItem);
				treeView_.Nodes.InsertedItem -= new CogTreeNodeCollectionInsertEventHandler(treeViewClient_.Nodes_InsertedItem);
				treeView_.Nodes.RemovingItem -= new CogTreeNodeCollectionRemoveCancelEventHandler(treeViewClient_.Nodes_RemovingItem);
				treeView_.Nodes.RemovedItem -= new CogTreeNodeCollectionRemoveEventHandler(treeViewClient_.Nodes_RemovedItem);
			}

			protected override void OnDispose()
			{
				// Reattaches exactly the handlers the constructor removed, which undoes the scope.
				treeView_.Nodes.Clearing += new EventHandler(treeViewClient_.Nodes_Clearing);
				treeView_.Nodes.QueryInsertItem += new CogTreeNodeCollectionInsertCancelEventHandler(treeViewClient_.Nodes_QueryInsertItem);
				treeView_.Nodes.InsertingItem += new CogTreeNodeCollectionInsertCancelEventHandler(treeViewClient_.Nodes_InsertingItem);
				treeView_.Nodes.InsertedItem += new CogTreeNodeCollectionInsertEventHandler(treeViewClient_.Nodes_InsertedItem);
				treeView_.Nodes.RemovingItem += new CogTreeNodeCollectionRemoveCancelEventHandler(treeViewClient_.Nodes_RemovingItem);
				treeView_.Nodes.RemovedItem += new CogTreeNodeCollectionRemoveEventHandler(treeViewClient_.Nodes_RemovedItem);
			}
		}
		/// <summary>
		/// This class allows some CogToolCollectionEditV2 methods to temporarily turn off
		/// event processing.  Essentially it disables the nosiy stuff that happens when
		/// the tree sees a bunch of modifications to its collection of tools.
		/// 
		/// Usage:
		/// <code>
		/// private void MyMethod()
		/// {
		///     using (new CogTemporarilyIgnoreToolCollectionEvents(this))
		///     {
		///         toolCollection_.Clear();
		///     }
		/// }
		/// </code>
		/// </summary>
		private class CogTemporarilyIgnoreToolCollectionEvents :CogDisposeMethod 
		{
			/// <summary>
			/// Captures Subject at construction, so the handlers are put back on that collection
			/// even if Subject changes inside the scope.
			/// </summary>
			private readonly CogToolCollection toolCollection_;
			private readonly CogToolCollectionEditV2 toolCollectionClient_;
			public CogTemporarilyIgnoreToolCollectionEvents(CogToolCollectionEditV2 toolCollectionClient)
			{
				// A null Subject throws here, which is why each tree handler returns early when
				// Subject is null before opening this scope.
				if (toolCollectionClient == null || toolCollectionClient.Subject == null)
				{
					throw new ArgumentNullException((toolCollectionClient == null)
						? "toolCollectionClient" : "toolCollectionClient.Subject");
				}
				toolCollectionClient_ = toolCollectionClient;
				toolCollection_ = toolCollectionClient.Subject;

				// Detaches the four collection handlers that the Subject setter attaches.
				toolCollection_.Cleared -= new EventHandler(toolCollectionClient_.Subject_Cleared);
				toolCollection_.InsertedItem -= new CogCollectionInsertEventHandler(toolCollectionClient_.Subject_InsertedItem);
				toolCollection_.RemovedItem -= new CogCollectionRemoveEventHandler(toolCollectionClient_.Subject_RemovedItem);
				toolCollection_.ReplacedItem -= new CogCollectionReplaceEventHandler(toolCollectionClient_.Subject_ReplacedItem);
			}
			protected override void OnDispose()
			{
				// Reattaches those same four handlers to the captured collection.
				toolCollection_.Cleared += new EventHandler(toolCollectionClient_.Subject_Cleared);
				toolCollection_.InsertedItem += new CogCollectionInsertEventHandler(toolCollectionClient_.Subject_InsertedItem);
				toolCollection_.RemovedItem += new CogCollectionRemoveEventHandler(toolCollectionClient_.Subject_RemovedItem);
				toolCollection_.ReplacedItem += new CogCollectionReplaceEventHandler(toolCollectionClient_.Subject_ReplacedItem);
			}
		}
	}
}
