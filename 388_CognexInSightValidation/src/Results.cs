using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Cognex.InSight.Validation.Assertions;
using System.Xml.Serialization;

namespace Cognex.InSight.Validation
{
    /// <summary>
    /// Represents a validation result.
    /// </summary>
    [XmlInclude(typeof(AssertionResultFolder))]
    [XmlInclude(typeof(AssertionResult))]
    public abstract class AssertionResultBase : IValidationNode
    {
        /// <summary>
        /// Index into the persent images for a node with no result.
        /// </summary>
        protected const int NoResultIconIndex = 0;

        /// <summary>
        /// Index into the persent images for a node that evaluated as a pass.
        /// </summary>
        protected const int PassIconIndex = 1;

        /// <summary>
        /// Index into the persent images for a node that evaluated as a faile.
        /// </summary>
        protected const int FailIconIndex = 2;

        /// <summary>
        /// Fired when the pass state has changed.
        /// </summary>
        public event EventHandler PassChanged;

        /// <summary>
        /// Fired when the enabled state has changed.
        /// </summary>
        public event EventHandler EnabledChanged;

        private bool mEnabled;
        private TreeNode mNode = new TreeNode();
        private string mName;
        private AssertionResultFolder mParent;

        /// <summary>
        /// True if all child assertion results pass.
        /// </summary>
        public abstract bool Pass
        {
            get;
            set;
        }

        /// <summary>
        /// Executes the result.
        /// </summary>
        public abstract AssertionResultBase Execute(SolmetorInSight insight, AssertionFolder assertions);

        /// <summary>
        /// Constructor.
        /// </summary>
        public AssertionResultBase()
        {
            // Tagging the tree node with its owner lets GetAssertionResult map a clicked TreeNode
            // back to its result.
            Node.Tag = this;
            // mEnabled starts false, so this assignment always runs the setter and ticks the
            // node's check box. In a folder it runs the overridden Enabled before InitCollection,
            // while Results is still null, which is why SetEnabled and ChildEnabledChanged test
            // Results for null.
            Enabled = true;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AssertionResultBase(string name)
            : this()
        {
            Name = name;
        }

        /// <summary>
        /// True if validation result are activated.
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                return mEnabled;
            }

            set
            {
                // Assigning the current value is a no-op, so EnabledChanged fires only on a real
                // change.
                if (mEnabled != value)
                {
                    mEnabled = value;
                    Node.Checked = mEnabled;
                    FireEnabledChanged();
                }
            }
        }

        /// <summary>
        /// Fires the <see cref="EnabledChanged"/> event.
        /// </summary>
        protected void FireEnabledChanged()
        {
            if (EnabledChanged != null)
            {
                EnabledChanged(this, new EventArgs());
            }

            // Own handlers run first, then the parent recomputes its own enabled state from its
            // children.
            if (Parent != null)
            {
                Parent.ChildEnabledChanged();
            }
        }

        /// <summary>
        /// Name of the validation item.
        /// </summary>
        public string Name
        {
            get { return mName; }

            set
            {
                mName = value;
                Node.Text = mName;
            }
        }

        /// <summary>
        /// Returns the tree node.
        /// </summary>
        public TreeNode Node
        {
            get { return mNode; }
        }

        /// <summary>
        /// Gets or sets the assertion result collection that owns this instance.
        /// </summary>
        [XmlIgnore]
        public AssertionResultFolder Parent
        {
            get { return mParent; }

            set
            {
                // Detaching from the old parent's TreeNode before attaching to the new one keeps
                // the node in only one place in the displayed tree. Setting null just detaches it.
                if (mParent != null)
                {
                    mParent.Node.Nodes.Remove(Node);
                }

                mParent = value;

                if (mParent != null)
                {
                    mParent.Node.Nodes.Add(Node);
                }
            }
        }

        /// <summary>
        /// Fires the <see cref="PassChanged"/> event.
        /// </summary>
        protected virtual void FirePassChanged()
        {
            if (PassChanged != null)
            {
                PassChanged(this, EventArgs.Empty);
            }

            if (Parent != null)
            {
                Parent.FirePassChanged();
            }
        }

        private void UpdateIconIndex(bool pass)
        {
            mNode.ImageIndex = (pass ? PassIconIndex : FailIconIndex);
            mNode.SelectedImageIndex = mNode.ImageIndex;
        }

        /// <summary>
        /// Returns the full path of this result.
        /// </summary>
        public string Path
        {
            get { return GetPath(Name); }
        }

        private string GetPath(string path)
        {
            if (Parent != null)
            {
                // The path is built by prepending ancestor names, one level per call. For a leaf
                // "Blob" in folder "Tools" under root "Job" the result is "Job\Tools\Blob". The
                // root adds nothing, so a parentless result's path is just its Name.
                path = string.Format("{0}\\{1}", Parent.Name, path);
                path = Parent.GetPath(path);
            }

            return path;
        }

        /// <summary>
        /// Attempts to find a result with the specified path.
        /// </summary>
        /// <param name="path">The path to match.</param>
        /// <returns>Null if not found.</returns>
        public virtual AssertionResultBase FindByPath(string path)
        {
            AssertionResultBase result = null;

            // string.Equals is ordinal and case-sensitive, so paths must match exactly.
            if (Path.Equals(path))
            {
                result = this;
            }

            return result;
        }
    }

    /// <summary>
    /// Represents an assertion result.
    /// </summary>
    public class AssertionResult : AssertionResultBase
    {
        private bool mPass;
        private string mDetails;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AssertionResult()
        {
            Pass = true;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AssertionResult(string name) : base(name)
        {
            Pass = true;
        }

        /// <summary>
        /// Returns the AssertionResult attached to the specified node.
        /// </summary>
        /// <returns>Null if not found.</returns>
        public static AssertionResult GetAssertionResult(TreeNode node)
        {
            AssertionResult result = null;
            
            if (node != null)
            {
                result = node.Tag as AssertionResult;
            }

            return result;
        }

        /// <summary>
        /// True if this assertion passes.
        /// </summary>
        public override bool Pass
        {
            get { return mPass; }

            set
            {
                mPass = value;
                // The icon follows every assignment, even an unchanged value, and PassChanged
                // always fires and bubbles to every ancestor.
                Node.ImageIndex = mPass ? PassIconIndex : FailIconIndex;
                Node.SelectedImageIndex = Node.ImageIndex;
                FirePassChanged();
            }
        }

        /// <summary>
        /// Addition details from the execution.
        /// </summary>
        public string Details
        {
            get { return mDetails; }
        }

        /// <summary>
        /// Executes the result.
        /// </summary>
        public override AssertionResultBase Execute(SolmetorInSight insight, AssertionFolder assertions)
        {
            bool pass = false;
            string details = string.Empty;

            // Execute never changes this result. It builds a fresh, parentless result of the same
            // name, so the existing tree stays as it was.
            AssertionResult result = new AssertionResult(Name);

            // Path is taken from this result's place in the current tree, so the assertion tree
            // must mirror the result tree's folder names.
            Assertion assertion = assertions.FindByPath(Path);

            if (assertion != null)
            {
                // The stored Pass value is handed to the assertion as the expected outcome.
                pass = assertion.Assert(insight, Pass, out details);
            }

            // When no assertion exists at the path, the new result fails with empty details.
            result.Pass = pass;
            result.mDetails = details;
            return result;
        }
    }

    /// <summary>
    /// Represents a collection of assertion results.
    /// </summary>
    [Serializable]
    public class AssertionResultCollection : IEnumerable<AssertionResultBase>
    {
        /// <summary>
        /// Fired when the collection has changed.
        /// </summary>
        public event EventHandler CollectionChanged;

        private List<AssertionResultBase> mResults = new List<AssertionResultBase>();
        private AssertionResultFolder mOwner;

        /// <summary>
        /// Constructor.
        /// </summary>
        internal AssertionResultCollection(AssertionResultFolder owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// Standard interface for enumerating this collection.
        /// </summary>
        public IEnumerator<AssertionResultBase> GetEnumerator()
        {
            return (IEnumerator<AssertionResultBase>)mResults.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)mResults.GetEnumerator();
        }

        /// <summary>
        /// Adds a item to this collection.  This instance will
        /// be set to the new owner of the result.
        /// </summary>
        public void Add(AssertionResultBase result)
        {
            // The parent is set before the list is changed. Setting it also moves the result's
            // TreeNode under the owner's node.
            result.Parent = mOwner;            
            mResults.Add(result);
            FireCollectionChanged();
        }

        /// <summary>
        /// Inserts a item into this collection.  This instance will
        /// be set to the new owner of the result.
        /// </summary>
        public void Insert(int index, AssertionResultBase result)
        {
            result.Parent = mOwner;
            mResults.Insert(index, result);
            FireCollectionChanged();
        }

        /// <summary>
        /// Returns the index of the specified item.
        /// </summary>
        public int IndexOf(AssertionResultBase result)
        {
            return mResults.IndexOf(result);
        }

        /// <summary>
        /// Removes an item from this collection.  The owner of
        /// this item will be set to null.
        /// </summary>
        public bool Remove(AssertionResultBase result)
        {
            // The parent is cleared even when the item was not in this collection; success reports
            // only the list removal.
            result.Parent = null;
            bool success = mResults.Remove(result);
            FireCollectionChanged();
            return success;
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        public void RemoveAt(int index)
        {
            mResults[index].Parent = null;
            mResults.RemoveAt(index);
            FireCollectionChanged();
        }

        /// <summary>
        /// Clears item in the collection.
        /// </summary>
        public void Clear()
        {
            foreach (AssertionResultBase result in mResults)
            {
                result.Parent = null;
            }

            mResults.Clear();
            // Listeners such as the owning folder recompute their icon after every change.
            FireCollectionChanged();
        }

        /// <summary>
        /// Number of items in this collection.
        /// </summary>
        public int Count
        {
            get { return mResults.Count; }
        }

        /// <summary>
        /// Returns an item in the collection.
        /// </summary>
        public AssertionResultBase this[int index]
        {
            get { return mResults[index]; }
        }

        private void FireCollectionChanged()
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Represents a folder in a validation tree.
    /// </summary>
    public class AssertionResultFolder : AssertionResultBase
    {
        private bool mUpdatingChildren;
        private AssertionResultCollection mResults;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AssertionResultFolder()
        {
            InitCollection();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AssertionResultFolder(string name)
            : base(name)
        {
            InitCollection();
        }

        private void InitCollection()
        {
            mResults = new AssertionResultCollection(this);
            // Any add, insert or removal refreshes the folder icon so it reflects the new set of
            // children.
            mResults.CollectionChanged += new EventHandler(mResults_CollectionChanged);
        }

        private void mResults_CollectionChanged(object sender, EventArgs e)
        {
            UpdateIconIndex();
        }

        /// <summary>
        /// True if all child assertion results pass.
        /// </summary>
        public override bool Pass
        {
            get
            {
                // An empty folder passes. A folder fails as soon as any child fails, including
                // children that are disabled.
                bool result = true;

                foreach (AssertionResultBase child in Results)
                {
                    if (!child.Pass)
                    {
                        result = false;
                        break;
                    }
                }

                return result;
            }

            // A folder's pass state is always derived from its children, so assigned values are
            // discarded.
            set { /* do nothing */ }
        }

        private void UpdateIconIndex()
        {
            Node.ImageIndex = (Pass ? PassIconIndex : FailIconIndex);
            Node.SelectedImageIndex = Node.ImageIndex;
        }

        /// <summary>
        /// Fires the <see cref="AssertionResultBase.PassChanged"/> event.
        /// </summary>
        protected override void FirePassChanged()
        {
            // The icon is refreshed before bubbling, so each ancestor updates as the change climbs
            // the tree.
            UpdateIconIndex();
            base.FirePassChanged();
        }

        /// <summary>
        /// True if validation result are activated.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }

            set
            {
                // The change is pushed down to all children only when the folder's own state
                // actually changes.
                if (Enabled != value)
                {
                    SetEnabled(value, true);
                }
            }
        }

        private void SetEnabled(bool enabled, bool updateChildren)
        {
            // The folder's own state is set first. Its parent is then told through
            // FireEnabledChanged.
            base.Enabled = enabled;

            if (updateChildren && Results != null)
            {
                // While children are being set, their ChildEnabledChanged calls back into this
                // folder are ignored. Otherwise each child would make the folder recompute from a
                // half-updated set.
                mUpdatingChildren = true;

                foreach (AssertionResultBase child in Results)
                {
                    child.Enabled = enabled;
                }

                mUpdatingChildren = false;
            }
        }

        internal void ChildEnabledChanged()
        {
            // A folder is enabled when at least one child is enabled. A folder whose children are
            // all disabled, or which has no children, becomes disabled.
            if (!mUpdatingChildren && Results != null)
            {
                bool enabled = false;

                foreach (AssertionResultBase child in Results)
                {
                    if (child.Enabled)
                    {
                        enabled = true;
                        break;
                    }
                }

                if (Enabled != enabled)
                {
                    // false stops the new state from being pushed back down, so only the folder
                    // and its ancestors change.
                    SetEnabled(enabled, false);
                }
            }
        }

        /// <summary>
        /// Results contained in this collection.
        /// </summary>
        public AssertionResultCollection Results
        {
            get { return mResults; }
        }

        /// <summary>
        /// Attempts to find a result with the specified path.
        /// </summary>
        /// <param name="path">The path to match.</param>
        /// <returns>Null if not found.</returns>
        public override AssertionResultBase FindByPath(string path)
        {
            // The search is depth first and returns the first match, so with duplicate paths the
            // earlier child wins.
            AssertionResultBase result = base.FindByPath(path);

            if (result == null)
            {
                foreach (AssertionResultBase child in Results)
                {
                    result = child.FindByPath(path);

                    if (result != null)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Executes the result.
        /// </summary>
        public override AssertionResultBase Execute(SolmetorInSight insight, AssertionFolder assertions)
        {
            // The new folder starts enabled, and only children with Enabled set are run. Disabled
            // children are left out of the new tree rather than added as failures.
            AssertionResultFolder result = new AssertionResultFolder(Name);

            foreach (AssertionResultBase child in Results)
            {
                if (child.Enabled)
                {
                    AssertionResultBase r = child.Execute(insight, assertions);
                    // Adding to the new folder sets the child's Parent, so its path and icon are
                    // tied to the new tree.
                    result.Results.Add(r);
                }
            }

            return result;
        }
    }
}
