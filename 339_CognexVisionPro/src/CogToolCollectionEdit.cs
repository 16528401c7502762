/*
 * Keeps a tree view and a CogToolCollection in step in both directions, for an edit control marked
 * obsolete. Setting Subject rebuilds the tree from the collection between an input and an output
 * terminal manager node. It then listens to the collection's clear, insert, remove and replace
 * events to update the tree, while the tree's clearing, inserting and removing events are carried
 * back into the collection. Each handler that changes the other side first unhooks that side's
 * handlers through a small disposable guard, so a change never echoes back to where it came from.
 * Tree and collection positions differ because of the extra nodes, so every index passes through
 * the tree view's mapping methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Provides an interface for editing Tools with CogToolCollection as a subject.
    /// </summary>
    /// <remarks>CogToolCollectionEditSupport - you are being tempted to edit a CogToolCollection, use CogToolCollectionEditV2 instead.</remarks>
    [Obsolete("This class is obsolete.  Please use CogToolCollectionEditV2 instead.")]
    public class CogToolCollectionEdit : UserControl
    {
        /// <summary>
        /// Base for the two guards below: a derived constructor does the "undo" work, and OnDispose
        /// restores it once, whether through a using block or the finalizer.
        /// </summary>
        abstract class CogDisposeMethod : IDisposable
        {
            /// <summary>
            /// Set only after OnDispose returns, so a second Dispose call, or the finalizer after
            /// an explicit Dispose, does nothing.
            /// </summary>
            bool isDisposed_;
            protected abstract void   OnDispose();
            protected CogDisposeMethod()
            {
            }
            /// <summary>
            /// Runs OnDispose if the guard was never disposed, so the handlers are still
            /// re-attached even without a using block.
            /// </summary>
            ~CogDisposeMethod()
            {
                if (!isDisposed_) Dispose();
            }
            public void   Dispose()
            {
                if (!isDisposed_)
                {
                    OnDispose();
                    isDisposed_ = true;
                }
            }
        }

        /// <summary>
        /// While alive, the control's six tree node-collection handlers are detached, so the
        /// control can change the tree without those changes being copied back into the subject.
        /// </summary>
        class CogTemporarilyIgnoreTreeViewEvents
            : CogDisposeMethod
        {
            readonly CogTreeView treeView_;
            readonly CogToolCollectionEdit treeViewClient_;

            public CogTemporarilyIgnoreTreeViewEvents(CogToolCollectionEdit treeViewClient)
            {
                // The guard reads the tree from the control, so both the control and its tree must
                // already exist; the exception names whichever one is missing.
                if (treeViewClient == null || treeViewClient.toolTree_ == null)
                    throw(new ArgumentNullException(treeViewClient == null ? "treeViewClient" : "treeViewClient.toolTree_"));
                treeViewClient_ = treeViewClient;
                treeView_       = treeViewClient.toolTree_;
                // Detaching must list exactly the handlers that OnDispose re-attaches, or a
                // handler would be lost or attached twice.
                treeView_.Nodes.Clearing                        -= treeViewClient_.Nodes_Clearing;
                treeView_.Nodes.QueryInsertItem                 -= treeViewClient_.Nodes_QueryInsertItem;
                treeView_.Nodes.InsertingItem                   -= treeViewClient_.Nodes_InsertingItem;
                treeView_.Nodes.InsertedItem                    -= treeViewClient_.Nodes_InsertedItem;
                treeView_.Nodes.RemovingItem                    -= treeViewClient_.Nodes_RemovingItem;
                treeView_.Nodes.RemovedItem                     -= treeViewClient_.Nodes_RemovedItem;
            }
            protected   override void   OnDispose()
            {
                treeView_.Nodes.Clearing                        += treeViewClient_.Nodes_Clearing;
                treeView_.Nodes.QueryInsertItem                 += treeViewClient_.Nodes_QueryInsertItem;
                treeView_.Nodes.InsertingItem                   += treeViewClient_.Nodes_InsertingItem;
                treeView_.Nodes.InsertedItem                    += treeViewClient_.Nodes_InsertedItem;
                treeView_.Nodes.RemovingItem                    += treeViewClient_.Nodes_RemovingItem;
                treeView_.Nodes.RemovedItem                     += treeViewClient_.Nodes_RemovedItem;
            }
        }

        /// <summary>
        /// While alive, the control's four subject-collection handlers are detached, so tree edits
        /// can be written into the subject without the subject's events rebuilding tree nodes.
        /// </summary>
        class CogTemporarilyIgnoreToolCollectionEvents
            : CogDisposeMethod
        {
            readonly CogToolCollection toolCollection_;
            readonly CogToolCollectionEdit toolCollectionClient_;

            public CogTemporarilyIgnoreToolCollectionEvents(CogToolCollectionEdit toolCollectionClient)
            {
                // A null Subject throws here, which is why every caller checks Subject for null
                // before creating this guard.
                if (toolCollectionClient == null || toolCollectionClient.Subject == null)
                    throw(new ArgumentNullException(toolCollectionClient == null ? "toolCollectionClient" : "toolCollectionClient.Subject"));
                toolCollectionClient_ = toolCollectionClient;
                toolCollection_ = toolCollectionClient.Subject;
                // The collection is captured in the constructor, so OnDispose re-attaches to that
                // same collection even if Subject has changed in between.
                toolCollection_.Cleared                        -= toolCollectionClient_.Subject_Cleared;
                toolCollection_.InsertedItem                   -= toolCollectionClient_.Subject_InsertedItem;
                toolCollection_.RemovedItem                    -= toolCollectionClient_.Subject_RemovedItem;
                toolCollection_.ReplacedItem                   -= toolCollectionClient_.Subject_ReplacedItem;
            }
            protected   override void   OnDispose()
            {
                toolCollection_.Cleared                        += toolCollectionClient_.Subject_Cleared;
                toolCollection_.InsertedItem                   += toolCollectionClient_.Subject_InsertedItem;
                toolCollection_.RemovedItem                    += toolCollectionClient_.Subject_RemovedItem;
                toolCollection_.ReplacedItem                   += toolCollectionClient_.Subject_ReplacedItem;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CogToolCollectionEdit()
        {
            // The tree must exist before the handlers below are attached, and the
            // CogTemporarilyIgnoreTreeViewEvents guard relies on those handlers being attached.
            InitializeComponent();

            // The state images are loaded by InitializeComponent, which sets the tree's
            // StateImageList to null, so they are assigned here afterwards.
            toolTree_.StateImageList = stateImages;

            toolTree_.Nodes.Clearing					+= this.Nodes_Clearing;
            toolTree_.Nodes.QueryInsertItem				+= this.Nodes_QueryInsertItem;
            toolTree_.Nodes.InsertingItem				+= this.Nodes_InsertingItem;
            toolTree_.Nodes.InsertedItem				+= this.Nodes_InsertedItem;
            toolTree_.Nodes.RemovingItem				+= this.Nodes_RemovingItem;
            toolTree_.Nodes.RemovedItem  				+= this.Nodes_RemovedItem;

        }

        /// <summary>
        /// Dispose.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Unhooking stops a subject that outlives this control from calling into it after
                // disposal.
                if (subject_ != null)
                {
                    subject_.Cleared                            -= Subject_Cleared;
                    subject_.InsertedItem                       -= Subject_InsertedItem;
                    subject_.RemovedItem                        -= Subject_RemovedItem;
                    subject_.ReplacedItem                       -= Subject_ReplacedItem;
                }
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Called when the Subject property is changing.
        /// </summary>
        public event EventHandler SubjectChanging;
        /// <summary>
        /// Called when the Subject property has been changed.
        /// </summary>
        public event EventHandler SubjectChanged;

        private CogToolCollection subject_;
        /// <summary>
        /// The subject being edited by this edit control.
        /// </summary>
        [DefaultValue(null)]
        public CogToolCollection Subject
        {
            get
            {
                return subject_;
            }
            set
            {
                // Runs before anything changes, so SubjectChanging handlers still see the old
                // subject.
                OnSubjectChanging(EventArgs.Empty);

                // The old subject's handlers are removed before the tree is cleared, so it no
                // longer drives this control.
                if (subject_ != null)
                {
                    subject_.Cleared                            -= Subject_Cleared;
                    subject_.InsertedItem                       -= Subject_InsertedItem;
                    subject_.RemovedItem                        -= Subject_RemovedItem;
                    subject_.ReplacedItem                       -= Subject_ReplacedItem;
                    subject_ = null;
                }

                // The tree is cleared with its handlers detached, so clearing the display does not
                // remove tools from any collection.
                using(var ignoreTreeViewEvents = new CogTemporarilyIgnoreTreeViewEvents(this))
                {
                    toolTree_.Nodes.Clear();
                }
                
                // Null is allowed: the tree then stays empty and no collection events are
                // attached.
                subject_ = value;
                
                if (subject_ != null)
                {
                    // Tree handlers stay detached while the tree is rebuilt. Otherwise each added
                    // tool node would be inserted into the subject again and appear twice.
                    using(var ignoreTreeViewEvents = new CogTemporarilyIgnoreTreeViewEvents(this))
                    {
                        // SDK-6437
                        // make it easy for the user to make the node inputs of the form "The output 
                        // of A" appear at the *beginning* of the inputs of B
                        toolTree_.Nodes.Add(
                            new CogUserToolInputTerminalManagerNode(this.toolTree_, (ICogTool) subject_.Parent));

                        // Tools are added in collection order between the two manager nodes. For
                        // tools A and B the tree becomes input manager, A, B, output manager, so A
                        // is tree node 1 but tool 0.
                        foreach (ICogTool tool in subject_)
                            toolTree_.AddToolNode(tool);

                        // Both manager nodes cast the subject's Parent to ICogTool, so a subject
                        // whose Parent is not an ICogTool throws here.
                        toolTree_.Nodes.Add(
                            new CogUserToolOutputTerminalManagerNode(this.toolTree_, (ICogTool) subject_.Parent));
                    }

                    // Collection events are attached only after the tree matches the collection,
                    // so no event can arrive for a half-built tree.
                    subject_.Cleared                            += Subject_Cleared;
                    subject_.InsertedItem                       += Subject_InsertedItem;
                    subject_.RemovedItem                        += Subject_RemovedItem;
                    subject_.ReplacedItem                       += Subject_ReplacedItem;
                }

                OnSubjectChanged(new EventArgs());
            }
        }
        
        /// <summary>
        /// The tree view showing the tools of the subject.
        /// </summary>
        protected CogToolTreeView toolTree_;
        private ImageList stateImages;
        private IContainer components;

        /// <summary>
        /// Kept here as well as in the tree, so the getter can return it.
        /// </summary>
        private ICogContextMenuCustomizer mCustomizer;
        
        /// <summary>
        /// Specifies a customizer to modify the tool context menu shown in the tree.
        /// </summary>
        public ICogContextMenuCustomizer Customizer
        {
            get { return mCustomizer;}
            set 
            { 
                mCustomizer = value;
                toolTree_.Customizer = value;
            }
        }
        
        /// <summary>
        /// Selects the specified items and optionally deselects all other items.
        /// </summary>
        /// <param name="items">The items to be selected.</param>
        /// <param name="deselectOthers">If true, all other entries will be deselected.</param>
        public void SelectItems (System.Collections.ICollection items, bool deselectOthers)
        {
            // With deselectOthers false, the new selection is added to whatever is already
            // selected.
            if (deselectOthers)
            {
                toolTree_.DeselectAllNodes();
            }
            foreach (object o in items)
            {
                // Items are checked one at a time, so when an exception is thrown, the items
                // before it stay selected.
                if (!(o is ICogTool) )
                    throw (new NotSupportedException(CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkSelectItems11")));
                CogTreeNode docNode = toolTree_.FindToolNode ((ICogTool) o, true);
                // A tool with no node in the tree throws an exception whose message includes the
                // tool's name.
                if (docNode == null)
                    throw (new ApplicationException (String.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkSelectItems12"), ((ICogTool) o).Name)));
                docNode.Selected = true;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogToolCollectionEdit));
            this.stateImages = new System.Windows.Forms.ImageList(this.components);
            this.toolTree_ = new Cognex.VisionPro.Implementation.Internal.CogToolTreeView();
            this.SuspendLayout();
            // 
            // stateImages
            // 
            this.stateImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
            this.stateImages.ImageSize = new System.Drawing.Size(8, 8);
            this.stateImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImages.ImageStream")));
            this.stateImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolTree_
            // 
            this.toolTree_.AllowDrop = true;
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
            // CogToolCollectionEdit
            // 
            this.Controls.Add(this.toolTree_);
            this.Name = "CogToolCollectionEdit";
            this.Size = new System.Drawing.Size(624, 576);
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Method called when the collection changes.
        /// </summary>
        private void Subject_Cleared(object sender, EventArgs e)
        {
            // The tree is changed with its handlers detached, so removing nodes does not try to
            // remove tools from the collection that was just cleared.
            using(var ignoreTreeViewEvents = new CogTemporarilyIgnoreTreeViewEvents(this))
            {
                // The nodes are copied first, because removing items from the live collection
                // while looping over it would break the loop.
                ArrayList nodesToRemove = new ArrayList(toolTree_.Nodes);
                // Only tool nodes are removed; any other nodes, such as the terminal manager
                // nodes, stay.
                foreach (object item in nodesToRemove)
                    if (item is CogToolNode)
                        toolTree_.Nodes.Remove((CogToolNode) item);
            }
        }
        private void Subject_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            using(var ignoreTreeViewEvents = new CogTemporarilyIgnoreTreeViewEvents(this))
            {
                // The collection index is mapped to a tree position so the new node lands among
                // the tool nodes and not before the input manager node.
                CogToolNode node = toolTree_.AddToolNode ((ICogTool) e.Value, toolTree_.MapToolIndexToNodeIndex(e.Index));
                node.ExpandAll();
                node.EnsureVisible();
            }
        }
        /// <summary>
        /// The node is found by its tool rather than by index, so no index mapping is needed here.
        /// </summary>
        private void Subject_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            using(var ignoreTreeViewEvents = new CogTemporarilyIgnoreTreeViewEvents(this))
                toolTree_.RemoveToolNode ((ICogTool) e.Value);
        }
        private void Subject_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            using(var ignoreTreeViewEvents = new CogTemporarilyIgnoreTreeViewEvents(this))
            {
                // A replacement becomes a removal and an insertion at the same tree position, so
                // the new tool takes the old tool's place.
                int nodeIndex = toolTree_.MapToolIndexToNodeIndex (e.Index);
                toolTree_.Nodes.RemoveAt (nodeIndex);
                CogToolNode node = toolTree_.AddToolNode ((ICogTool) e.NewValue, nodeIndex);
                node.ExpandAll ();
                node.EnsureVisible ();
            }
        }

        private void Nodes_QueryInsertItem(object sender, CogTreeNodeCollectionInsertCancelEventArgs e)
        {
            // The insertion is vetoed when IsOrIsDescendentOf relates the subject's owning tool to
            // the node's tool, and an error box explains why. Non-tool nodes and a null Subject
            // are never vetoed.
            if (Subject != null && e.Node is CogToolNode && 
                CogUserTool.IsOrIsDescendentOf (Subject.Parent as ICogTool, ((CogToolNode) e.Node).Tool))
            {
                MessageBox.Show (CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkNodes_QueryInsertItem11"), 
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkNodes_QueryInsertItem12"), MessageBoxButtons.OK, 
                    MessageBoxIcon.Error); 
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Runs the same check as Nodes_QueryInsertItem at the inserting stage, with its own
        /// message text.
        /// </summary>
        private void Nodes_InsertingItem(object sender, CogTreeNodeCollectionInsertCancelEventArgs e)
        {
            if (Subject != null && e.Node is CogToolNode && 
                CogUserTool.IsOrIsDescendentOf (Subject.Parent as ICogTool, ((CogToolNode) e.Node).Tool))
            {
                MessageBox.Show (CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkNodes_InsertingItem11"), 
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkNodes_InsertingItem12"), MessageBoxButtons.OK, 
                    MessageBoxIcon.Error); 
                e.Cancel = true;
            }
        }
        private void Nodes_InsertedItem (object sender, CogTreeNodeCollectionInsertEventArgs e)
        {
            CogToolNode toolNode = e.Node as CogToolNode;
            // Only tool nodes affect the subject; other nodes, or any node while there is no
            // subject, change the tree alone.
            if (toolNode == null || Subject == null)
                return;
            // Only top-level tool nodes match entries in the subject, so nodes inserted deeper in
            // the tree are ignored.
            if (toolNode.Parent != null)
                return;
            // The tree position is mapped back to a collection index, and the collection's
            // handlers are detached so the insert does not create a second node for the same tool.
            using(var ignoreToolCollectionEvents = new CogTemporarilyIgnoreToolCollectionEvents(this))
                Subject.Insert(toolTree_.MapNodeIndexToToolIndex(toolTree_.Nodes.IndexOf(toolNode)), toolNode.Tool);
        }

        /// <summary>
        /// Holds the collection index from the removing event until the removed event, when the
        /// node's tree index can no longer be read; -1 means none has been recorded yet.
        /// </summary>
        private int _RemoveItemIndex = -1;
        private void Nodes_RemovingItem(object sender, CogTreeNodeCollectionRemoveEventArgs e)
        {
            CogToolNode toolNode = e.Node as CogToolNode;
            if (toolNode == null || Subject == null)
                return;
            // The index is taken while the node is still in the tree, since IndexOf cannot find it
            // once it is gone.
            _RemoveItemIndex = toolTree_.MapNodeIndexToToolIndex(toolTree_.Nodes.IndexOf(toolNode));
        }
        private void Nodes_RemovedItem(object sender, CogTreeNodeCollectionRemoveEventArgs e)
        {
            CogToolNode toolNode = e.Node as CogToolNode;
            if (toolNode == null || Subject == null)
                return;
            using(var ignoreToolCollectionEvents = new CogTemporarilyIgnoreToolCollectionEvents(this))
            {
                // Uses the index saved by Nodes_RemovingItem, so that event must come before this
                // one for the same node.
                Subject.RemoveAt(_RemoveItemIndex);
            }
        }
        private void Nodes_Clearing(object sender, EventArgs e)
        {
            if (Subject == null)
                return;
            // Runs before the tree empties, and removes from the subject every tool whose node is
            // a direct child of the tree.
            using(var ignoreToolCollectionEvents = new CogTemporarilyIgnoreToolCollectionEvents(this))
            {
                ArrayList nodesToRemove = new ArrayList(toolTree_.Nodes);
                // Removal goes from the last node to the first, so each mapped index still points
                // to the right tool. With tools A and B, B at index 1 is removed before A at index
                // 0.
                nodesToRemove.Reverse();
                foreach (object node in nodesToRemove)
                    if (node is CogToolNode)
                        Subject.RemoveAt(toolTree_.MapNodeIndexToToolIndex(toolTree_.Nodes.IndexOf((CogToolNode) node)));
            }
        }

        /// <summary>
        /// Called when the subject property is about to be changed.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSubjectChanging(EventArgs e)
        {
            // Events with no subscribers are skipped, avoiding a call on a null delegate.
            if (null != SubjectChanging)
                SubjectChanging(this, e);
        }

        /// <summary>
        /// Called when the subject property has been changed.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if (null != SubjectChanged)
                SubjectChanged(this, e);
        }
    }
}
