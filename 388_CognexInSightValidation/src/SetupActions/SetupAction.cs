using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cognex.InSight.Validation.SetupActions
{
    /// <summary>
    /// A step that sets the sensor up before an image is validated (a property written to a cell), or a
    /// folder of such steps. Each step owns one tree node whose Tag points back at it; its path is its
    /// name after its folders' names. Renames, added and removed children are raised here and on every
    /// ancestor, so handlers on the root hear changes anywhere below. XmlSerializer knows the derived
    /// types listed here when a member is typed as SetupAction.
    /// </summary>
    [XmlInclude(typeof(SetupActionFolder))]
    [XmlInclude(typeof(SetupActionProperty))]
    public abstract class SetupAction : IValidationName
    {
        private readonly TreeNode mNode = new TreeNode();
        private string mName;
        private SetupActionFolder mParent;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        protected SetupAction()
        {
            mNode.Tag = this;
            mNode.ImageIndex = 1;
            mNode.SelectedImageIndex = mNode.ImageIndex;
        }

        public event ValidationNameChangedHandler NameChanged;

        public event ValidationChildAddedHandler ChildAdded;

        public event ValidationChildRemovedHandler ChildRemoved;

        /// <summary>
        /// Sets the sensor up; false when the step could not be carried out.
        /// </summary>
        public abstract bool Execute(SolmetorInSight insight);

        /// <summary>
        /// The step of a tree node; null for a null node or a node that holds something else.
        /// </summary>
        public static SetupAction GetSetup(TreeNode setupNode)
        {
            return setupNode != null ? setupNode.Tag as SetupAction : null;
        }

        /// <summary>
        /// With a folder, a name a sibling already has is ignored and no event is raised.
        /// </summary>
        public virtual string Name
        {
            get { return mName; }
            set
            {
                if (mParent == null || mParent.SetupActions[value] == null)
                {
                    string oldPath = Path;
                    mName = value;
                    mNode.Text = mName;
                    FireNameChanged(mName, oldPath);
                }
            }
        }

        [XmlIgnore]
        public TreeNode Node
        {
            get { return mNode; }
        }

        /// <summary>
        /// The names of the folders above and the step's own, joined with backslashes.
        /// </summary>
        [XmlIgnore]
        public string Path
        {
            get { return mParent != null ? string.Format("{0}\\{1}", mParent.Path, mName) : mName; }
        }

        /// <summary>
        /// The folder of the step; setting it moves the step's node under the folder's node. Not
        /// serialized (a child pointing back at its folder would make a cycle).
        /// </summary>
        [XmlIgnore]
        public SetupActionFolder Parent
        {
            get { return mParent; }
            set
            {
                if (mParent != null)
                {
                    mParent.Node.Nodes.Remove(mNode);
                }
                mParent = value;
                if (mParent != null)
                {
                    mParent.Node.Nodes.Add(mNode);
                }
            }
        }

        /// <summary>
        /// The control that edits the step's settings; null when it has none.
        /// </summary>
        public virtual Control GetEditControl(SolmetorInSight insight)
        {
            return null;
        }

        /// <summary>
        /// This step when its path is the given one (exact, case-sensitive), else null.
        /// </summary>
        public virtual SetupAction FindByPath(string path)
        {
            return string.Equals(Path, path) ? this : null;
        }

        protected void FireNameChanged(string name, string oldPath)
        {
            ValidationNameChangedHandler handler = NameChanged;
            if (handler != null)
            {
                handler(this, new ValidationNameChangedArgs(name, oldPath));
            }
            if (mParent != null)
            {
                mParent.FireNameChanged(name, oldPath);
            }
        }

        internal void FireChildAdded(string name, string parentPath, bool folder)
        {
            ValidationChildAddedHandler handler = ChildAdded;
            if (handler != null)
            {
                handler(this, new ValidationChildAddedArgs(name, parentPath, folder));
            }
            if (mParent != null)
            {
                mParent.FireChildAdded(name, parentPath, folder);
            }
        }

        internal void FireChildRemoved(string name, string oldPath)
        {
            ValidationChildRemovedHandler handler = ChildRemoved;
            if (handler != null)
            {
                handler(this, new ValidationChildRemovedArgs(name, oldPath));
            }
            if (mParent != null)
            {
                mParent.FireChildRemoved(name, oldPath);
            }
        }
    }
}
