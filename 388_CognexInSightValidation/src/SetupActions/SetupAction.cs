// Written for this build: the older validation generation's setup action base that no part holds
// (its folder, property and collection classes in this folder derive from it or hold it); modelled
// on this generation's Assertion, with only the members the callers use.
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cognex.InSight.Validation.SetupActions
{
    /// <summary>
    /// A step that puts the camera in a known state before the checks run; each owns one tree node
    /// whose Tag points back at it.
    /// </summary>
    [XmlInclude(typeof(SetupActionFolder))]
    [XmlInclude(typeof(SetupActionProperty))]
    [XmlInclude(typeof(SetupActionButton))]
    public abstract class SetupAction : IValidationName
    {
        private readonly TreeNode mNode = new TreeNode();
        private string mName;
        private SetupActionFolder mParent;

        public event ValidationNameChangedHandler NameChanged;
        public event ValidationChildAddedHandler ChildAdded;
        public event ValidationChildRemovedHandler ChildRemoved;

        protected SetupAction()
        {
            mNode.Tag = this;
        }

        /// <summary>
        /// Writes the action to the camera; true when it was done.
        /// </summary>
        public abstract bool Execute(SolmetorInSight insight);

        /// <summary>
        /// null means the action has no settings editor.
        /// </summary>
        public virtual Control GetEditControl(SolmetorInSight insight)
        {
            return null;
        }

        public static SetupAction GetSetup(TreeNode setupNode)
        {
            return setupNode == null ? null : setupNode.Tag as SetupAction;
        }

        /// <summary>
        /// A name a sibling already has is ignored.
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

        [XmlIgnore()]
        public TreeNode Node
        {
            get { return mNode; }
        }

        /// <summary>
        /// The names from the root down, joined by backslashes.
        /// </summary>
        [XmlIgnore()]
        public string Path
        {
            get { return mParent == null ? Name : string.Format("{0}\\{1}", mParent.Path, Name); }
        }

        /// <summary>
        /// Moves the node under the new folder's node; the folder's collection sets this.
        /// </summary>
        [XmlIgnore()]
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

        public virtual SetupAction FindByPath(string path)
        {
            return Path.Equals(path) ? this : null;
        }

        protected void FireNameChanged(string name, string oldPath)
        {
            if (NameChanged != null)
            {
                NameChanged(this, new ValidationNameChangedArgs(name, oldPath));
            }
            if (mParent != null)
            {
                mParent.FireNameChanged(name, oldPath);
            }
        }

        internal void FireChildAdded(string name, string parentPath, bool folder)
        {
            if (ChildAdded != null)
            {
                ChildAdded(this, new ValidationChildAddedArgs(name, parentPath, folder));
            }
            if (mParent != null)
            {
                mParent.FireChildAdded(name, parentPath, folder);
            }
        }

        internal void FireChildRemoved(string name, string oldPath)
        {
            if (ChildRemoved != null)
            {
                ChildRemoved(this, new ValidationChildRemovedArgs(name, oldPath));
            }
            if (mParent != null)
            {
                mParent.FireChildRemoved(name, oldPath);
            }
        }
    }

    /// <summary>
    /// Setup action that clicks a tagged button cell.
    /// </summary>
    public class SetupActionButton : SetupAction
    {
        public string Tag { get; set; }

        /// <summary>
        /// false when the tag names no button cell or the click throws.
        /// </summary>
        public override bool Execute(SolmetorInSight insight)
        {
            try
            {
                SolmetorSymbolicTag tag = insight.GetInternalIsp().EvMessageHandler.TagMapCollection[this.Tag];
                if (tag != null && insight.Results.Cells[tag.Location] is Cognex.InSight.Cell.SolmetorCellButton)
                {
                    insight.ClickButton(tag.Location);
                    return true;
                }
            }
            catch (System.Exception)
            {
            }
            return false;
        }
    }
}
