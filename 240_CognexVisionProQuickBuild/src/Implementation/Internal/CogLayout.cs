#region Using directives

using System;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.Display;
#endregion

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Lays out the job manager tree view, the job view, displays and the navigator.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1013:OverloadOperatorEqualsOnOverloadingAddAndSubtract", Justification = "<Pending>")]
    public class CogLayout : UserControl
    {
        // Protected Controls
        /// <summary>
        /// Our external representation of the manager object.
        /// </summary>
        protected CogJobManagerTreeView treeView1;

        /// <summary>
        /// displays the job in a nice format if we are showing it.
        /// </summary>
        protected CogJobView cogJobView1;

        /// <summary>
        /// splitter between the tree view and the right windows.
        /// </summary>
        protected Splitter splitter1;

        /// <summary>
        /// Splitter between the display window and the job view
        /// </summary>
        protected Splitter splitter2;

        // Private data

        #region Private Data
        private CogJobManagerEdit _managerEdit;
        /// <summary>
        /// Created with the layout and hidden until ShowNavigator(true) is called.
        /// </summary>
        private CogNavigator navControl = new CogNavigator(); 

        #endregion

        // Protected Data
        /// <summary>
        /// Container for all controls - forms designer neeeds this
        /// </summary>
        protected System.ComponentModel.Container components;

        // Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="CogLayout"/> class.
        /// </summary>
        public CogLayout()
        {
            InitializeComponent();

            // These are created after InitializeComponent, which is empty, so they are not in
            // components; Dispose releases them itself.
            treeView1 = new CogJobManagerTreeView();
            cogJobView1 = new CogJobView();
            splitter1 = new Splitter();
            splitter2 = new Splitter();

            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = -1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = -1;
            this.treeView1.Size = new System.Drawing.Size(20, 221);
            this.treeView1.TabIndex = 10;
            this.treeView1.LabelEdit = true;
            this.treeView1.Scrollable = true;
            this.treeView1.HideSelection = false;
            // 
            // cogJobView1
            // 
            this.cogJobView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cogJobView1.Location = new System.Drawing.Point(0, 224);
            this.cogJobView1.Name = "cogJobView1";
            this.cogJobView1.Size = new System.Drawing.Size(464, 96);
            this.cogJobView1.TabIndex = 12;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 221);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 221);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(464, 3);
            this.splitter2.TabIndex = 14;
            this.splitter2.TabStop = false;

            // At first only the tree view is added, filling the whole control; displays, the job
            // view and the navigator are added later.
            Controls.Add(treeView1);
            splitter1.Visible = false;
            navControl.Visible = false;
        }

        // Destruction

        // Clean up any resources being used.
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2002:DoNotLockOnObjectsWithWeakIdentity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _managerEdit = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

            if (disposing)
            {
                // These are disposed only when disposing is true, and each one is checked first
                // because it may already have been disposed as a child control.
                if (!treeView1.IsDisposed)
                {
                    treeView1.Dispose();
                }
                if (!cogJobView1.IsDisposed)
                {
                    cogJobView1.Dispose();
                }
                if (!splitter1.IsDisposed)
                {
                    splitter1.Dispose();
                }
                if (!splitter2.IsDisposed)
                {
                    splitter2.Dispose();
                }
                if (!navControl.IsDisposed)
                {
                    navControl.Dispose();
                }
            }
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Subclasses should access the tree view via this accessor
        /// </summary>
        public CogJobManagerTreeView TreeView
        {
            get { return treeView1; }
        }

        /// <summary>
        /// Subclasses should access the job view via this accessor
        /// </summary>
        public CogJobView JobView
        {
            get { return cogJobView1; }
        }

        /// <summary>
        /// Subclasses should access the manager object in this way only
        /// </summary>
        internal CogJobManagerEdit ManagerEdit
        {
            set
            {
                if (_managerEdit != value)
                {
                    _managerEdit = value;
                }
            }
            get { return _managerEdit; }
        }

        /// <summary>
        /// This adds the display window to our window. prepares window for display.
        /// </summary>
        /// <param name="ctl">User Control to add.</param>
        public void AddDisplay(Control ctl)
        {
            if (Controls.Contains(ctl)) return;
            // Controls added later dock first in WinForms, so the order here makes the job view
            // take the bottom, then splitter2, then the display fills the space between, next to
            // the tree view on the left with splitter1.
            treeView1.Dock = DockStyle.Left;
            splitter1.Dock = DockStyle.Left;
            splitter1.Visible = true;
            if (Controls.Contains(cogJobView1))
            {
                // The collection is rebuilt instead of inserted into, because docking depends on
                // the z-order of the whole collection.
                Controls.Clear();
                Controls.Add(splitter1);
                Controls.Add(treeView1);
                Controls.Add(ctl);
                Controls.Add(splitter2);
                Controls.Add(cogJobView1);
            }
            else
            {
                Controls.Clear();
                Controls.Add(splitter1);
                Controls.Add(treeView1);
                Controls.Add(ctl);
            }
        }

        /// <summary>
        /// Remove a display from the layout.
        /// </summary>
        /// <param name="ctl">User Control display to add.</param>
        public void RemoveDisplay(Control ctl)
        {
            if (!Controls.Contains(ctl)) return;
            // This is read before Clear, because after Clear it would always be false.
            bool viewShown = Controls.Contains(cogJobView1);
            Controls.Clear();
            treeView1.Dock = DockStyle.Fill;
            if (viewShown)
            {
                Controls.Add(treeView1);
                Controls.Add(splitter2);
                Controls.Add(cogJobView1);
            }
            else
            {
                Controls.Add(treeView1);
            }
        }

        /// <summary>
        /// Hides job view
        /// </summary>
        public void HideView()
        {
            if (!Controls.Contains(cogJobView1)) return;
            // This removes the last two controls and takes them to be splitter2 and cogJobView1,
            // which is true only when ShowView or AddDisplay put them at the end.
            if (Controls.Count > 1)
            {
                Controls.RemoveAt(Controls.Count - 1);
                Controls.RemoveAt(Controls.Count - 1);
            }
            else
            {
                Controls.Clear();
                Controls.Add(treeView1);
            }
        }

        /// <summary>
        /// Displays the job view
        /// </summary>
        /// <param name="show">Should i show or hide the cog job view.</param>
        public void ShowView(bool show)
        {
            if (show)
            {
                if (Controls.Contains(cogJobView1)) return;
                Controls.Add(splitter2);
                // When only the splitter is present, the count is 1 and the job view is not added.
                if (Controls.Count > 1) Controls.Add(cogJobView1);
            }
            else HideView();
        }
        internal CogNavigator NavigatorWindow
        {
            get { return navControl; }
        }

        internal void ShowNavigator(bool show)
        {
            splitter1.Visible = show;
            navControl.Visible = show;
            if (show)
            {
                // The splitter and navigator visibility are updated above, before this return, so
                // a repeated call still keeps them in line with show.
                if (Controls.Contains(navControl)) return;

                // ManagerEdit must be set before this point or this throws; the navigator gets a
                // third of the editor's width.
                navControl.Width = ManagerEdit.Width / 3;
                navControl.AutoScroll = true;
                navControl.ManagerEdit = ManagerEdit;
                // Showing the navigator rebuilds the layout with only the tree, splitter1 and the
                // navigator, so any display or job view that was shown is dropped.
                Controls.Clear();
                treeView1.Dock = DockStyle.Fill;
                Controls.Add(treeView1);
                splitter1.Dock = DockStyle.Right;
                Controls.Add(splitter1);
                navControl.Dock = DockStyle.Right;
                Controls.Add(navControl);
            }
        }
    }
}
