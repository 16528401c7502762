/*
 * Models a tree of setup tasks in which each folder and leaf owns a WinForms TreeNode, so building
 * the model also builds the display tree. A task's Parent link moves its node between folder
 * nodes. Enabled mirrors the node's check box and propagates down from folders and up from
 * children. Path joins the names from the root down with backslashes. Execute walks the enabled
 * tasks, finds each leaf's setup action in a SetupActionFolder by that path and runs it against
 * the given SolmetorInSight. It returns a fresh task tree with pass or fail icons, in which a
 * folder passes only when every child passes.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight;
using System.Xml.Serialization;
using System.Windows.Forms;
using Cognex.InSight.Validation.SetupActions;

namespace Cognex.InSight.Validation
{
    [XmlInclude( typeof( SetupTaskFolder ) ), XmlInclude( typeof( SetupTask ) )]
    public abstract class SetupTaskBase : IValidationNode
    {
        /// <summary>
        /// Icon positions in the image list used by the task tree. Execute results use only Pass
        /// and Fail.
        /// </summary>
        protected const int NoResultIconIndex = 0;
        protected const int PassIconIndex = 1;
        protected const int FailIconIndex = 2;

        public event EventHandler EnabledChanged;

        /// <summary>
        /// Each task owns one node for its whole life. Node.Tag points back to the task so view
        /// events can reach it.
        /// </summary>
        private TreeNode mNode = new TreeNode();
        private bool mEnabled;
        private string mName;
        private SetupTaskFolder mParent;

        public SetupTaskBase()
        {
            Node.Tag = this;
            Node.ImageIndex = PassIconIndex; // default to passed
            Node.SelectedImageIndex = Node.ImageIndex;

            // mEnabled starts false, so this assignment always runs the setter, which checks the
            // node and raises EnabledChanged. For a folder, the call reaches the overriding setter
            // before the folder's constructor body has created its collection.
            Enabled = true;
        }

        public SetupTaskBase(string name) : this()
        {
            Name = name;
        }

        public virtual bool Enabled
        {
            get
            {
                return mEnabled;
            }
            set
            {
                // Setting the same value does nothing: no event and no parent notification. This
                // is what ends the up and down propagation between folders and children.
                if (mEnabled != value)
                {
                    mEnabled = value;
                    Node.Checked = mEnabled;
                    FireEnabledChanged();
                }
            }
        }

        /// <summary>
        /// Listeners hear first, then the parent re-evaluates its own Enabled from its children.
        /// </summary>
        protected void FireEnabledChanged()
        {
            if (EnabledChanged != null)
                EnabledChanged( this, new EventArgs() );

            if (Parent != null)
                Parent.ChildEnabledChanged();
        }

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                // Renaming changes Path for this task and every descendant, so FindByPath no
                // longer matches the old path.
                mName = value;
                Node.Text = mName;
            }
        }

        public TreeNode Node
        {
            get
            {
                return mNode;
            }
        }

        /// <summary>
        /// Excluded from XML. The link is set through SetupTaskCollection.Add and cleared by its
        /// Remove methods.
        /// </summary>
        [XmlIgnore]
        public SetupTaskFolder Parent
        {
            get
            {
                return mParent;
            }
            set
            {
                // The node leaves the old parent's node first, so it never sits under two folders.
                // Reassigning the same parent moves its node to the end.
                if (mParent != null)
                    mParent.Node.Nodes.Remove( Node );
                mParent = value;
                if (mParent != null)
                    mParent.Node.Nodes.Add( Node );
            }
        }

        public string Path
        {
            get
            {
                return GetPath( Name );
            }
        }

        /// <summary>
        /// Prefixes each ancestor's name in turn. A task "Gain" in folder "Camera" under root
        /// "Setup" gives "Setup\Camera\Gain", so the root's name is part of every path.
        /// </summary>
        private string GetPath(string path)
        {
            if (Parent != null)
            {
                path = string.Format( "{0}\\{1}", Parent.Name, path );
                path = Parent.GetPath( path );
            }
            return path;
        }

        /// <summary>
        /// Exact, case-sensitive match on the full path.
        /// </summary>
        public virtual SetupTaskBase FindByPath(string path)
        {
            SetupTaskBase found = null;
            if (Path.Equals( path ))
                found = this;
            return found;
        }

        public abstract bool Success
        {
            get;
        }

        public abstract SetupTaskBase Execute( SolmetorInSight insight, SetupActionFolder actions );
    }

    public class SetupTask : SetupTaskBase
    {
        private bool mSuccess;

        /// <summary>
        /// Both constructors mark the task as passed. UpdateSuccess sets the flag and the icon
        /// together.
        /// </summary>
        public SetupTask()
        {
            UpdateSuccess( true );
        }

        public SetupTask(string name) : base(name)
        {
            UpdateSuccess( true );
        }

        public override bool Success
        {
            get
            {
                return mSuccess;
            }
        }

        private void UpdateSuccess(bool success)
        {
            mSuccess = success;
            Node.ImageIndex = Success ? PassIconIndex : FailIconIndex;
            Node.SelectedImageIndex = Node.ImageIndex;
        }

        /// <summary>
        /// Builds a result copy named like this task. The action is looked up by this task's path
        /// rather than the copy's, because the copy has no parent. A task with no matching action
        /// counts as passed.
        /// </summary>
        public override SetupTaskBase Execute( SolmetorInSight insight, SetupActionFolder actions )
        {
            bool success = true;
            SetupTask task = new SetupTask(Name);
            SetupAction setup = actions.FindByPath( Path );
            if (setup != null)
            {
                success = setup.Execute( insight );
            }
            task.UpdateSuccess( success );

            return task;
        }
    }

    [Serializable]
    public class SetupTaskCollection : IEnumerable<SetupTaskBase>
    {
        /// <summary>
        /// Folder that becomes the Parent of every task added through Add.
        /// </summary>
        private SetupTaskFolder mOwner;
        private List<SetupTaskBase> mTasks = new List<SetupTaskBase>();
        internal SetupTaskCollection( SetupTaskFolder owner )
        {
            mOwner = owner;
        }

        public IEnumerator<SetupTaskBase> GetEnumerator()
        {
            return mTasks.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mTasks.GetEnumerator();
        }

        /// <summary>
        /// Add, Remove, RemoveAt and Clear keep the task's parent link and node in step; Insert
        /// changes only the list.
        /// </summary>
        public void Add( SetupTaskBase task )
        {
            // Setting Parent first also adds the task's node under the owner's node.
            task.Parent = mOwner;
            mTasks.Add( task );
        }

        public void Insert( int index, SetupTaskBase task )
        {
            mTasks.Insert( index, task );
        }

        public int IndexOf( SetupTaskBase task )
        {
            return mTasks.IndexOf( task );
        }

        public bool Remove( SetupTaskBase task )
        {
            task.Parent = null;
            return mTasks.Remove( task );
        }

        public void RemoveAt( int index )
        {
            mTasks[index].Parent = null;
            mTasks.RemoveAt( index );
        }

        public void Clear()
        {
            foreach (SetupTaskBase task in mTasks)
            {
                task.Parent = null;
            }
            mTasks.Clear();
        }

        public int Count
        {
            get
            {
                return mTasks.Count;
            }
        }

        public SetupTaskBase this[int index]
        {
            get
            {
                return mTasks[index];
            }
        }
    }

    public class SetupTaskFolder : SetupTaskBase
    {
        /// <summary>
        /// True while the folder pushes its state to its children, so their change notifications
        /// don't make it recompute its own state midway.
        /// </summary>
        private bool mUpdatingChildren;
        private SetupTaskCollection mTasks;

        public SetupTaskFolder()
        {
            InitCollection();
        }

        public SetupTaskFolder(string name)
        {
            Name = name;
            InitCollection();
        }

        private void InitCollection()
        {
            mTasks = new SetupTaskCollection( this );

        }

        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Compares with the current value first, so the cascade runs only on a real
                // change.
                if (Enabled != value)
                {
                    SetEnabled( value, true );
                }
            }
        }

        private void SetEnabled( bool enabled, bool updateChildren )
        {
            base.Enabled = enabled;
            // Tasks is null when the base constructor sets Enabled, because that happens before
            // InitCollection runs.
            if (updateChildren && Tasks != null)
            {
                mUpdatingChildren = true;
                foreach (SetupTaskBase task in Tasks)
                {
                    task.Enabled = enabled;
                }
                mUpdatingChildren = false;
            }
        }

        /// <summary>
        /// Called by a child after its Enabled changed. The folder is enabled when at least one
        /// child is, so disabling the last enabled child of three disables the folder.
        /// updateChildren is false so the other children keep their state, and the folder's own
        /// change then notifies its parent in turn.
        /// </summary>
        internal void ChildEnabledChanged()
        {
            if (!mUpdatingChildren && Tasks != null)
            {
                bool atLeastOneEnabled = false;
                foreach (SetupTaskBase task in Tasks)
                {
                    if (task.Enabled)
                    {
                        // as soon as we find one enabled child we're enabled
                        atLeastOneEnabled = true;
                        break;
                    }
                }

                if (Enabled != atLeastOneEnabled)
                {
                    SetEnabled( atLeastOneEnabled, false );
                }
            }
        }

        public override bool Success
        {
            get
            {
                // An empty folder passes. Otherwise the first failing child ends the scan.
                bool success = true;
                foreach (SetupTaskBase child in Tasks)
                {
                    success = child.Success;
                    if (!success)
                        break;
                }
                return success;
            }
        }

        public SetupTaskCollection Tasks
        {
            get
            {
                return mTasks;
            }
        }

        /// <summary>
        /// Pre-order search: this folder's own path first, then each child subtree in order,
        /// returning the first match.
        /// </summary>
        public override SetupTaskBase FindByPath( string path )
        {
            SetupTaskBase found = base.FindByPath( path );
            if (found == null)
            {
                foreach (SetupTaskBase child in Tasks)
                {
                    found = child.FindByPath( path );
                    if (found != null)
                        break;
                }
            }

            return found;
        }

        public override SetupTaskBase Execute( SolmetorInSight insight, SetupActionFolder actions )
        {
            // Disabled children are left out of the result entirely. A folder with no enabled
            // children yields an empty, passing folder.
            SetupTaskFolder rtn = new SetupTaskFolder(Name);
            foreach (SetupTaskBase child in Tasks)
            {
                if (child.Enabled)
                {
                    SetupTaskBase task = child.Execute( insight, actions );
                    rtn.Tasks.Add( task );
                }
            }
            // The icon is set after all children are added because Success is computed from them.
            rtn.Node.ImageIndex = rtn.Success ? PassIconIndex : FailIconIndex;
            rtn.Node.SelectedImageIndex = rtn.Node.ImageIndex;

            return rtn;
        }
    }
}
