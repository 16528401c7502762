/*
 * Tree view built on the Telerik-based UI.TreeView that shows network nodes through a
 * NetworkTreeController and republishes tree activity as its own events. The constructor
 * subscribes private handlers to the Telerik node events. The check, expand, edit and select
 * handlers forward each event under a string key to the controller's OnEvent, and double-clicks go
 * to its OnDoubleClick. Public events are stored in the component's Events list under the same
 * keys, and OnEvent, reachable through INetworkTreeView, looks up a key and invokes its handlers.
 * Selection and the public Nodes collection go through the controller, and select events can be
 * suspended and replayed once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

using Cognex.InSight.Sensor;
using Cognex.Explorer;
using Cognex.InSight.Explorer;
using Cognex.InSight.Controls.Internal;
using Cognex.Explorer.Internal;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls
{
    [ComVisible(false)]
    public class NetworkTreeControl : UI.TreeView, INetworkTreeView
    {

        #region Private Variables

        /// <summary>
        /// Created in InitializeComponent and owned by components, so disposing components disposes
        /// it; the constructor then adjusts its color depth.
        /// </summary>
        private ImageList m_TreeImageList;

        /// <summary>
        /// Assigned last in the constructor; forwarded events, key downs, mouse downs and
        /// double-clicks all go through it.
        /// </summary>
        private readonly NetworkTreeController m_Controller;

        /// <summary>
        /// Changed only through SuspendSelectEvents, which also keeps the selection snapshot below.
        /// </summary>
        private bool m_SuspendSelectEvents;
        /// <summary>
        /// Selection captured when select events are suspended, compared on resume to decide
        /// whether to replay AfterSelect.
        /// </summary>
        private RadTreeNode m_PreviouslySelectedNode;

        //Variables for tracking mouse double click buttons (work around to filter out right button double clicks)
        private MouseButtons m_MouseDoubleClickButtons;

        #endregion

        #region Fields

        /// <summary>
        /// Keys into the Events list. The add and remove accessors, OnEvent and HasHandlerFor all
        /// use these fields, and DynamicNetworkTreeNode sends the same text for AddingDynamicHost
        /// and DynamicUpdateCompleted, so a renamed value must change there too.
        /// </summary>
        private static string EventItemActivated = "ItemActivated";
        private static string EventShowingContextMenu = "ShowingContextMenu";
        private static string EventAddingDynamicHost = "AddingDynamicHost";
        private static string EventDynamicUpdateCompleted = "DynamicUpdateCompleted";

        private static string EventBeforeCheck = "BeforeCheck";
        private static string EventAfterCheck = "AfterCheck";
        private static string EventBeforeCollapse = "BeforeCollapse";
        private static string EventAfterCollapse = "AfterCollapse";
        private static string EventBeforeExpand = "BeforeExpand";
        private static string EventAfterExpand = "AfterExpand";
        private static string EventBeforeLabelEdit = "BeforeLabelEdit";
        private static string EventAfterLabelEdit = "AfterLabelEdit";
        private static string EventBeforeSelect = "BeforeSelect";
        private static string EventAfterSelect = "AfterSelect";
        #endregion

        #region IDisposable member

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Iterates the controller's NetworkTreeNode collection, not the base Telerik
                // nodes, disposing each node before the base control is disposed.
                foreach (NetworkTreeNode eachNode in Nodes)
                    eachNode.Dispose();

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region INetworkTreeView methods

        void INetworkTreeView.BeginUpdate()
        {
            BeginUpdate();
        }

        void INetworkTreeView.EndUpdate()
        {
            EndUpdate();
        }

        /// <summary>
        /// Exposes the base Telerik selection to the controller, unlike the public SelectedNode,
        /// which returns a NetworkTreeNode from the controller.
        /// </summary>
        Telerik.WinControls.UI.RadTreeNode INetworkTreeView.SelectedNode
        {
            get
            {
                return base.SelectedNode;
            }
            set
            {
                base.SelectedNode = value;
            }
        }

        #endregion

        #region INetworkTreeView.OnEvent
        /// <summary>
        /// Lets the controller and nodes raise any of the control's events by key while the OnEvent
        /// method stays protected.
        /// </summary>
        void INetworkTreeView.OnEvent(string eventName, EventArgs e)
        {
            OnEvent(eventName, e);
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_TreeImageList = new System.Windows.Forms.ImageList(this.components);
            // 
            // m_TreeImageList
            // 
            m_TreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            m_TreeImageList.ImageSize = new System.Drawing.Size(16, 16);
            m_TreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // NetworkTreeControl
            // 
            this.ImageIndex = 0;
            this.ImageList = this.m_TreeImageList;
            this.Size = new System.Drawing.Size(152, 168);



        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when an item has been activated by double clicking or pressing enter.
        /// </summary>
        public event NetworkTreeEventHandler ItemActivated
        {
            // Handlers are kept in the Events list under the key so OnEvent and HasHandlerFor can
            // find them; every other event here follows the same pattern.
            add 
            {
                AddHandler(EventItemActivated, value);
            }
            remove 
            {
                RemoveHandler(EventItemActivated, value);
            }
        }

        /// <summary>
        /// Occurs when the context menu of an item has been activated by right-clicking on it or pressing the context menu key.
        /// </summary>
        public event NetworkTreeEventHandler ShowingContextMenu
        {
            add
            {
                AddHandler(EventShowingContextMenu, value);
            }
            remove
            {
                RemoveHandler(EventShowingContextMenu, value);
            }
        }

        /// <summary>
        /// Occurs when a dynamic host node is about to be added to the network tree.
        /// </summary>
        public event NetworkTreeEventHandler AddingDynamicHost
        {
            add
            {
                AddHandler(EventAddingDynamicHost, value);
            }
            remove
            {
                RemoveHandler(EventAddingDynamicHost, value);
            }
        }

        /// <summary>
        /// Occurs when a dynamic host node update has completed.
        /// </summary>
        public event NetworkTreeEventHandler DynamicUpdateCompleted
        {
            add
            {
                AddHandler(EventDynamicUpdateCompleted, value);
            }
            remove
            {
                RemoveHandler(EventDynamicUpdateCompleted, value);
            }
        }

        /// <summary>
        /// Occurs before a node's check state changes.
        /// </summary>
        public event NetworkTreeCancelEventHandler BeforeCheck
        {
            add
            {
                AddHandler(EventBeforeCheck, value);
            }
            remove
            {
                RemoveHandler(EventBeforeCheck, value);
            }
        }
        
        // Called by Telerik framework 
        private void NetworkTreeControl_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            // The Telerik cancel args go to the controller as they are, under the BeforeCheck key.
            m_Controller.OnEvent(EventBeforeCheck, e);
        }

        /// <summary>
        /// Occurs when a node's check state has changed.
        /// </summary>
        public event NetworkTreeEventHandler AfterCheck
        {
            add
            {
                AddHandler(EventAfterCheck, value);
            }
            remove
            {
                RemoveHandler(EventAfterCheck, value);
            }
        }

        // Called by Telerik framework 
        private void NetworkTreeControl_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            m_Controller.OnEvent(EventAfterCheck, e);
        }

        /// <summary>
        /// Occurs before a node is collapsed.
        /// </summary>
        public event NetworkTreeEventHandler BeforeCollapse
        {
            add
            {
                AddHandler(EventBeforeCollapse, value);
            }
            remove
            {
                RemoveHandler(EventBeforeCollapse, value);
            }
        }

        /// <summary>
        /// Occurs after a node is collapsed.
        /// </summary>
        public event NetworkTreeEventHandler AfterCollapse
        {
            add
            {
                AddHandler(EventAfterCollapse, value);
            }
            remove
            {
                RemoveHandler(EventAfterCollapse, value);
            }
        }

        /// <summary>
        /// Occurs before a node is expanded.
        /// </summary>
        public event NetworkTreeEventHandler BeforeExpand
        {
            add
            {
                AddHandler(EventBeforeExpand, value);
            }
            remove
            {
                RemoveHandler(EventBeforeExpand, value);
            }
        }

        /// <summary>
        /// Occurs after a node is expanded.
        /// </summary>
        public event NetworkTreeEventHandler AfterExpand
        {
            add
            {
                AddHandler(EventAfterExpand, value);
            }
            remove
            {
                RemoveHandler(EventAfterExpand, value);
            }
        }

        // Called by Telerik framework 
        private void NetworkTreeControl_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            // Expanded still holds the old state here: an expanded node is about to collapse, so
            // it raises BeforeCollapse, otherwise BeforeExpand. A null node raises nothing.
            if (e.Node!=null)
            {
                if (e.Node.Expanded)
                    m_Controller.OnEvent(EventBeforeCollapse, e);
                else
                    m_Controller.OnEvent(EventBeforeExpand, e);
            }
        }

        // Called by Telerik framework 
        private void NetworkTreeControl_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            // Expanded already holds the new state, so true means the node has just expanded.
            if (e.Node.Expanded)
                m_Controller.OnEvent(EventAfterExpand, e);
            else
                m_Controller.OnEvent(EventAfterCollapse, e);
        }

        /// <summary>
        /// Occurs before a node's label is edited.
        /// </summary>
        public event NetworkTreeNodeLabelEditEventHandler BeforeLabelEdit
        {
            add
            {
                AddHandler(EventBeforeLabelEdit, value);
            }
            remove
            {
                RemoveHandler(EventBeforeLabelEdit, value);
            }
        }

        // Called by Telerik framework 
        private void NetworkTreeControl_Editing(object sender, TreeNodeEditingEventArgs e)
        {
            // Telerik's editing args are passed on under the BeforeLabelEdit key; the public
            // handler type for it is NetworkTreeNodeLabelEditEventHandler, which OnEvent invokes
            // through DynamicInvoke.
            m_Controller.OnEvent(EventBeforeLabelEdit, e);
        }

        /// <summary>
        /// Occurs after a node's label is edited.
        /// </summary>
        public event NetworkTreeNodeLabelEditEventHandler AfterLabelEdit
        {
            add
            {
                AddHandler(EventAfterLabelEdit, value);
            }
            remove
            {
                RemoveHandler(EventAfterLabelEdit, value);
            }
        }

        // Called by Telerik framework 
        private void NetworkTreeControl_Edited(object sender, TreeNodeEditedEventArgs e)
        {
            m_Controller.OnEvent(EventAfterLabelEdit, e);
        }

        internal bool SuspendSelectEvents
        {
            get
            {
                return m_SuspendSelectEvents;
            }
            set
            {
                // Only a real change acts. Example: suspend while node A is selected, then select
                // B and C; no select event reaches the controller, and on resume one AfterSelect
                // is raised for C through the Changed handler. If the selection is back on A at
                // resume, nothing is raised. BeforeSelect is never replayed.
                if (m_SuspendSelectEvents != value)
                {
                    m_SuspendSelectEvents = value;
                    if (m_SuspendSelectEvents)
                        m_PreviouslySelectedNode = SelectedNode;
                    else if (SelectedNode != m_PreviouslySelectedNode)
                        NetworkTreeControl_SelectedNodeChanged(this,
                            new RadTreeViewEventArgs(SelectedNode));
                }
            }
        }

        /// <summary>
        /// Occurs before a node is about to be selected.
        /// </summary>
        public event NetworkTreeEventHandler BeforeSelect
        {
            add
            {
                AddHandler(EventBeforeSelect, value);
            }
            remove
            {
                RemoveHandler(EventBeforeSelect, value);
            }
        }

        // Called by Telerik framework 
        private void NetworkTreeControl_SelectedNodeChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            // While suspended, the controller is not consulted before a selection change.
            if (m_SuspendSelectEvents)
                return;

            m_Controller.OnEvent(EventBeforeSelect, e);
        }

        /// <summary>
        /// Occurs after a node is selected.
        /// </summary>
        public event NetworkTreeEventHandler AfterSelect
        {
            add
            {
                AddHandler(EventAfterSelect, value);
            }
            remove
            {
                RemoveHandler(EventAfterSelect, value);
            }
        }

        // Called by Telerik framework 
        private void NetworkTreeControl_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            if (m_SuspendSelectEvents)
                return;

            // Also reached from SuspendSelectEvents on resume, with args built from the current
            // selection.
            m_Controller.OnEvent(EventAfterSelect, e);
        } 
       
        #endregion

        #region private Methods

        private void AddHandler(object key, Delegate value)
        {
            // Events combines handlers per key, so several subscribers to one event share a single
            // multicast delegate.
            Events.AddHandler(key, value);
        }

        private void RemoveHandler(object key, Delegate value)
        {
            Events.RemoveHandler(key, value);

            // When the removed handler belongs to a COM object that no other event of the control
            // still refers to, every runtime reference to it is dropped, looping until the count
            // reaches zero, so the control does not keep that object alive.
            if (value != null && value.Target != null && Marshal.IsComObject(value.Target)
                && !HasHandlerFor(value.Target))
            {
                while (Marshal.ReleaseComObject(value.Target) > 0)
                    ;
            }
        }

        /// <summary>
        /// Scans all fourteen keys and every delegate in each invocation list for one whose Target
        /// is the given object. A key left out of this array would let RemoveHandler release a COM
        /// object that is still subscribed to that event.
        /// </summary>
        private bool HasHandlerFor(object target)
        {
            string[] keys = new string[] { EventItemActivated, EventShowingContextMenu, EventAddingDynamicHost,
                EventDynamicUpdateCompleted, EventBeforeCheck, EventAfterCheck, EventBeforeCollapse,
                EventAfterCollapse, EventBeforeExpand, EventAfterExpand, EventBeforeLabelEdit,
                EventAfterLabelEdit, EventBeforeSelect, EventAfterSelect };
            foreach (string key in keys)
            {
                // Events returns null for a key with no handlers, which is skipped.
                Delegate handlers = Events[key];
                if (handlers == null)
                    continue;
                foreach (Delegate each in handlers.GetInvocationList())
                    if (each.Target == target)
                        return true;
            }
            return false;
        }

        private delegate void NetworkMonitorUpdateEventHandler();
        #endregion

        #region Constructor

        public NetworkTreeControl()
        {
            // Must run first: it creates m_TreeImageList, which the color-depth branch below
            // modifies.
            InitializeComponent();

            SubscribeToEvents();

            // Without alpha support the list drops to 24-bit color and treats magenta pixels as
            // transparent instead of using an alpha channel.
            if (ExplorerImageList.IsAlphaAllowed)
            {
                m_TreeImageList.ColorDepth = ColorDepth.Depth32Bit;
            }
            else
            {
                m_TreeImageList.ColorDepth = ColorDepth.Depth24Bit;
                m_TreeImageList.TransparentColor = Color.Magenta;
            }

            // Gets base.Nodes, the Telerik collection, because the Nodes property in this class
            // returns the controller's own collection.
            m_Controller = new NetworkTreeController(this, base.Nodes, this);
        }

        #endregion

        #region Events

        private void SubscribeToEvents()
        {
            NodeCheckedChanging += new RadTreeView.RadTreeViewCancelEventHandler(NetworkTreeControl_NodeCheckedChanging);
            NodeCheckedChanged += new TreeNodeCheckedEventHandler(NetworkTreeControl_NodeCheckedChanged);
            NodeExpandedChanging += new RadTreeView.RadTreeViewCancelEventHandler(NetworkTreeControl_NodeExpandedChanging);
            NodeExpandedChanged += new RadTreeView.TreeViewEventHandler(NetworkTreeControl_NodeExpandedChanged);
            Editing += new TreeNodeEditingEventHandler(NetworkTreeControl_Editing);
            Edited += new TreeNodeEditedEventHandler(NetworkTreeControl_Edited);
            SelectedNodeChanging += new RadTreeView.RadTreeViewCancelEventHandler(NetworkTreeControl_SelectedNodeChanging);
            SelectedNodeChanged += new RadTreeView.RadTreeViewEventHandler(NetworkTreeControl_SelectedNodeChanged);
            NodeMouseDoubleClick += new RadTreeView.TreeViewEventHandler(NetworkTreeControl_NodeMouseDoubleClick);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            //Track what mouse button triggered this event - used to filter double-click events for  our listeners.
            m_MouseDoubleClickButtons = e.Button;
            base.OnMouseDoubleClick(e);
        }

        private void NetworkTreeControl_NodeMouseDoubleClick(object sender, RadTreeViewEventArgs e)
        {
            //Filter out right mouse double clicks - we don't want to process those.  They occur because right clicking sometimes triggers the
            //node editing mode and the mouse up event can get lost when a pop up window appears.
            if (!m_MouseDoubleClickButtons.HasFlag(MouseButtons.Right))
            {
                // Only double-clicks without the right button reach the controller, which receives
                // the clicked Telerik node.
                m_Controller.OnDoubleClick(e.Node);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Browsable(false) keeps these controller-backed values out of the designer's property
        /// grid.
        /// </summary>
        [Browsable(false)]
        public SolmetorHost SelectedHost
        {
            get { return m_Controller.SelectedHost; }
        }

        [Browsable(false)]
        public ISolmetorDevice SelectedSensor
        {
            get {return m_Controller.SelectedSensor;}
        }

        [Browsable(false)]
        public NetworkTreeNode SelectedNode
        {
            get
            {
                return m_Controller.SelectedNode;
            }

            set
            {
                // Setting goes through the controller rather than the base tree.
                m_Controller.SelectNode(value);
            }
        }

        public NetworkTreeNodeCollection Nodes
        {
            get
            {
                // Hides the base Nodes; callers get the controller's NetworkTreeNode collection,
                // while the controller holds the base collection it received in the constructor.
                return m_Controller.Nodes;
            }
        }


        public new NetworkTreeNode GetNodeAt(int x, int y)
        {
            return (NetworkTreeNode)base.GetNodeAt(x, y);
        }

        [Browsable(false)]
        public new NetworkTreeNode TopNode
        {
            get
            {
                return (NetworkTreeNode)base.TopNode;
            }
        }

        protected void OnEvent(string eventName, EventArgs e)
        {
            // Looks up the combined handler for the key; a key with no subscribers raises nothing.
            Delegate eventHandler = Events[eventName];
            if (eventHandler != null)
            {
                // The delegate type picks the call. NetworkTreeEventHandler,
                // NetworkTreeCancelEventHandler and EventHandler are invoked directly with e cast
                // to their argument type, so e must be of that type. Any other type, such as
                // NetworkTreeNodeLabelEditEventHandler, goes through DynamicInvoke with (this, e).
                if (eventHandler is NetworkTreeEventHandler)
                    ((NetworkTreeEventHandler)eventHandler)(this, (NetworkTreeEventArgs)e);
                else if (eventHandler is NetworkTreeCancelEventHandler)
                    ((NetworkTreeCancelEventHandler)eventHandler)(this, (NetworkTreeCancelEventArgs)e);
                else if (eventHandler is EventHandler)
                    ((EventHandler)eventHandler)(this, e);
                else
                    eventHandler.DynamicInvoke(new Object[] { this, e });
            }
        }

        [Category("Behavior")]
        public ImageList.ImageCollection TreeImages
        {
            // Returns the images of the list created in InitializeComponent, which the tree uses
            // unless ImageList is replaced.
            get { return m_TreeImageList.Images; }
        }

        public new System.Windows.Forms.ImageList ImageList
        {
            get { return base.ImageList; }
            set { base.ImageList = value; }
        }

        #endregion

        #region Overrides

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The controller sees the key together with the current NetworkTreeNode selection
            // before the base tree acts on it.
            m_Controller.OnKeyDown(SelectedNode, e);
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // '+' is marked handled and base is skipped, so the base tree never receives it.
            if (e.KeyChar == '+')
            {
                e.Handled = true;
                return;
            }
            
            base.OnKeyPress(e);

            // eat [enter], causes a beep otherwise
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The controller is told about the Telerik node under the pointer before base
            // processing can change the selection.
            m_Controller.OnBeforeSelect(base.GetNodeAt(e.X, e.Y));

            base.OnMouseDown(e);
        }

        #endregion

    }
}
