/*
 * Defines the abstract base for validation checks kept as a tree. Each assertion owns a WinForms
 * TreeNode that points back to it, sits under an optional AssertionFolder parent, and names a tag
 * whose cell value a subclass checks in Assert. Name and parent changes keep the TreeNode
 * hierarchy in step. Name-change, child-added and child-removed events bubble from the raising
 * item up through every ancestor. The protected GetFloat, GetInteger and GetString helpers resolve
 * the tag to a cell and convert its value, giving the reason in a details string when they cannot.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Validation.Assertions
{
    /// <summary>
    /// XmlInclude registers each concrete subclass so XmlSerializer can write and read members
    /// typed as the abstract Assertion as their actual types. A new subclass must be listed here to
    /// round-trip.
    /// </summary>
    [XmlInclude(typeof(AssertionFolder))]
    [XmlInclude(typeof(IsLessThan))]
    [XmlInclude(typeof(IsTrue))]
    [XmlInclude(typeof(IsGreaterThan))]
    [XmlInclude(typeof(IsInRange))]
    [XmlInclude(typeof(IsEqual))]
    public abstract class Assertion : IValidationName
    {
        /// <summary>
        /// These indices refer to the assertion image list that the controller builds in
        /// InitAssertionImages, where the folder image is added first and the cell image second.
        /// </summary>
        protected const int FolderIconIndex = 0;
        protected const int AssertionIconIndex = 1;

        public abstract string TestName
        {
            get;
        }

        /// <summary>
        /// Implemented by each concrete check. details carries a message back to the caller, and
        /// the protected helpers below fill it with "TestName: reason" when a cell value cannot be
        /// read.
        /// </summary>
        public abstract bool Assert(SolmetorInSight insight, bool expected, out string details);

        public event ValidationNameChangedHandler NameChanged;

        public event ValidationChildAddedHandler ChildAdded;

        public event ValidationChildRemovedHandler ChildRemoved;

        /// <summary>
        /// Recovers the assertion through the Tag set in the constructor. It returns null for a
        /// null node or for a node whose Tag is not an Assertion, such as a symbol node carrying a
        /// string.
        /// </summary>
        public static Assertion GetAssertion(TreeNode assertionNode)
        {
            Assertion assertion = null;
            if (assertionNode != null)
            {
                assertion = assertionNode.Tag as Assertion;
            }
            return assertion;
        }

        /// <summary>
        /// Created with the object, so the constructors can configure the node before any Name or
        /// Parent is assigned.
        /// </summary>
        private TreeNode mNode = new TreeNode();

        public Assertion()
        {
            // Storing the object in the node's Tag is what lets GetAssertion, and the controller's
            // selection handling, map a clicked node back to its assertion.
            this.Node.Tag = this;
            this.Node.ImageIndex = AssertionIconIndex;
            this.Node.SelectedImageIndex = this.Node.ImageIndex;
        }

        /// <summary>
        /// Chaining sets up the node first. The name then goes through the Name setter, so the node
        /// text is updated and NameChanged fires.
        /// </summary>
        public Assertion(string name)
            : this()
        {
            this.Name = name;
        }

        public Assertion(string name, string tag)
            : this(name)
        {
            this.Tag = tag;
        }

        private string mName;
        public virtual string Name
        {
            get { return mName; }
            // A rename is applied only when there is no parent or the parent has no child of that
            // name; otherwise it is dropped silently with no event. Renaming to the current name
            // under a parent is also dropped, because the lookup finds the item itself.
            set
            {
                if ((this.Parent == null || this.Parent.Assertions[value] == null))
                {
                    // The old path is read before the field changes, because Path is built from
                    // Name. Listeners receive both values, so they can locate the item under its
                    // previous path.
                    string oldPath = this.Path;
                    mName = value;
                    this.Node.Text = mName;
                    FireNameChanged(mName, oldPath);
                }
            }
        }

        public TreeNode Node
        {
            get { return mNode; }
        }

        /// <summary>
        /// Raises NameChanged on this item, then recursively on each ancestor with the same
        /// arguments. A handler on the root folder therefore hears renames anywhere below it.
        /// </summary>
        protected void FireNameChanged(string name, string oldPath)
        {
            if (NameChanged != null)
            {
                NameChanged(this, new ValidationNameChangedArgs(name, oldPath));
            }
            if (this.Parent != null)
            {
                this.Parent.FireNameChanged(name, oldPath);
            }
        }

        /// <summary>
        /// Called on the owning folder after a child is added. The same arguments are repeated up
        /// the chain, so at every level parentPath names the folder the child landed in.
        /// </summary>
        internal void FireChildAdded(string name, string parentPath, bool folder)
        {
            if (ChildAdded != null)
            {
                ChildAdded(this, new ValidationChildAddedArgs(name, parentPath, folder));
            }
            if (this.Parent != null)
            {
                this.Parent.FireChildAdded(name, parentPath, folder);
            }
        }

        /// <summary>
        /// oldPath must be captured by the caller before the child is detached. Afterwards the
        /// child's Path no longer includes its former folders.
        /// </summary>
        internal void FireChildRemoved(string name, string oldPath)
        {
            if (ChildRemoved != null)
            {
                ChildRemoved(this, new ValidationChildRemovedArgs(name, oldPath));
            }
            if (this.Parent != null)
            {
                this.Parent.FireChildRemoved(name, oldPath);
            }
        }

        #region Data

        private string mTag;
        /// <summary>
        /// Used by GetCell as the key into the tag map. It is plain data that raises no events,
        /// unlike Name.
        /// </summary>
        public string Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }
        #endregion

        #region Path

        public string Path
        {
            get
            {
                return GetPath(this.Name);
            }
        }

        /// <summary>
        /// Walks up the parent chain, prefixing each ancestor's name with a backslash. Example:
        /// item "x" under folder "A" under root "Tests" becomes "A\x" at A, then "Tests\A\x" at the
        /// root, which has no parent and returns it. The root's own name is therefore part of every
        /// path.
        /// </summary>
        private string GetPath(string path)
        {
            if (this.Parent != null)
            {
                path = string.Format("{0}\\{1}", this.Parent.Name, path);
                path = this.Parent.GetPath(path);
            }
            return path;
        }

        #endregion

        #region Parent / Child

        private AssertionFolder mParent;
        /// <summary>
        /// Kept out of XML so the serializer does not follow the child-to-parent back-reference.
        /// </summary>
        [XmlIgnore()]
        public AssertionFolder Parent
        {
            get { return mParent; }
            // Moves the TreeNode along with the logical parent. The node is removed from the old
            // parent's node, then appended to the end of the new parent's node list, so the tree
            // view mirrors Parent. Setting null only detaches it.
            set 
            {
                if (mParent != null)
                {
                    mParent.Node.Nodes.Remove(this.Node);
                }

                mParent = value;

                if (mParent != null)
                {
                    mParent.Node.Nodes.Add(this.Node);
                }
            }
        }

        #endregion

        #region Support Methods

        /// <summary>
        /// Resolves Tag through the tag map to a cell location and returns the cell there, or null
        /// when the tag is not mapped. insight must not be null.
        /// </summary>
        public SolmetorCell GetCell(SolmetorInSight insight)
        {
            SolmetorCell cell = null;
            SolmetorSymbolicTag tag = insight.GetInternalIsp().EvMessageHandler.TagMapCollection[this.Tag];
            if (tag != null)
            {
                cell = insight.Results.Cells[tag.Location];
            }
            return cell;
        }

        /// <summary>
        /// NaN starts as the marker for "no supported cell type matched", and each recognised type
        /// overwrites it; a checkbox becomes 1 or 0. details stays empty on success. Otherwise it
        /// names the test and the reason: missing tag, cell in error, or unsupported type.
        /// </summary>
        protected float GetFloat(SolmetorInSight insight, out string details)
        {
            float val = float.NaN;
            details = string.Empty;

            // Get the cell for the tag and convert to floating point value
            SolmetorCell cell = GetCell(insight);
            if (cell != null)
            {
                if (!cell.Error)
                {
                    if (cell is SolmetorCellFloat)
                    {
                        SolmetorCellFloat fCell = cell as SolmetorCellFloat;
                        val = fCell.Value;
                    }
                    else
                    {
                        if (cell is SolmetorCellEditInt)
                        {
                            SolmetorCellEditInt eiCell = cell as SolmetorCellEditInt;
                            val = eiCell.Value;
                        }
                        else
                        {
                            if (cell is SolmetorCellListBox)
                            {
                                SolmetorCellListBox lCell = cell as SolmetorCellListBox;
                                val = lCell.Value;
                            }
                            else
                            {
                                if (cell is SolmetorCellCheckBox)
                                {
                                    SolmetorCellCheckBox cbCell = cell as SolmetorCellCheckBox;
                                    val = (cbCell.Checked) ? 1 : 0;
                                }
                                else
                                {
                                    if (cell is SolmetorCellEditFloat)
                                    {
                                        SolmetorCellEditFloat efCell = cell as SolmetorCellEditFloat;
                                        val = efCell.Value;
                                    }
                                }
                            }
                        }
                    }

                    // Check for unsupported data type
                    if (float.IsNaN(val))
                    {
                        details = string.Format("{0}: Unsupported data type", this.TestName);
                    }
                }
                else
                {
                    details = string.Format("{0}: Undefined value", this.TestName);
                }
            }
            else
            {
                details = string.Format("{0}: Missing Tag", this.TestName);
            }
            return val;
        }

        /// <summary>
        /// Uses the same lookup and error reporting as GetFloat, with int.MaxValue as the
        /// not-matched marker. Float cells are truncated toward zero by the cast, so 2.7 gives 2
        /// and -2.7 gives -2. Checkbox cells give 1 or 0.
        /// </summary>
        protected int GetInteger(SolmetorInSight insight, out string details)
        {
            int val = int.MaxValue;
            details = string.Empty;

            // Get the cell for the tag and convert to integer value
            SolmetorCell cell = GetCell(insight);
            if (cell != null)
            {
                if (!cell.Error)
                {
                    if (cell is SolmetorCellFloat)
                    {
                        SolmetorCellFloat fCell = cell as SolmetorCellFloat;
                        val = (int)fCell.Value;
                    }
                    else
                    {
                        if (cell is SolmetorCellEditInt)
                        {
                            SolmetorCellEditInt eiCell = cell as SolmetorCellEditInt;
                            val = eiCell.Value;
                        }
                        else
                        {
                            if (cell is SolmetorCellListBox)
                            {
                                SolmetorCellListBox lCell = cell as SolmetorCellListBox;
                                val = lCell.Value;
                            }
                            else
                            {
                                if (cell is SolmetorCellCheckBox)
                                {
                                    SolmetorCellCheckBox cbCell = cell as SolmetorCellCheckBox;
                                    val = (cbCell.Checked) ? 1 : 0;
                                }
                                else
                                {
                                    if (cell is SolmetorCellEditFloat)
                                    {
                                        SolmetorCellEditFloat efCell = cell as SolmetorCellEditFloat;
                                        val = (int)efCell.Value;
                                    }
                                }
                            }
                        }
                    }

                    // Check for unsupported data type
                    if (val == int.MaxValue)
                    {
                        details = string.Format("{0}: Unsupported data type", this.TestName);
                    }
                }
                else
                {
                    details = string.Format("{0}: Undefined value", this.TestName);
                }
            }
            else
            {
                details = string.Format("{0}: Missing Tag", this.TestName);
            }
            return val;
        }

        /// <summary>
        /// Accepts only string and edit-string cells and returns their Text. Null is returned both
        /// for an unsupported type and for the error cases, so callers tell failures apart by
        /// details, which is empty only on success.
        /// </summary>
        protected string GetString(SolmetorInSight insight, out string details)
        {
            string val = null;
            details = string.Empty;

            SolmetorCell cell = GetCell(insight);
            if (cell != null)
            {
                if (!cell.Error)
                {
                    if (cell is SolmetorCellString)
                    {
                        SolmetorCellString fCell = cell as SolmetorCellString;
                        val = ((SolmetorCell)fCell).Text;
                    }
                    else
                    {
                        if (cell is SolmetorCellEditString)
                        {
                            SolmetorCellEditString esCell = cell as SolmetorCellEditString;
                            val = ((SolmetorCell)esCell).Text;
                        }
                    }

                    // Check for unsupported data type
                    if (val == null)
                    {
                        details = string.Format("{0}: Unsupported data type", this.TestName);
                    }
                }
                else
                {
                    details = string.Format("{0}: Undefined value", this.TestName);
                }
            }
            else
            {
                details = string.Format("{0}: Missing Tag", this.TestName);
            }

            return val;
        }
        #endregion


        /// <summary>
        /// The base returns null, which the controller passes to the view as the edit control.
        /// Subclasses override it to supply their own editor.
        /// </summary>
        public virtual System.Windows.Forms.Control GetEditControl(SolmetorInSight insight)
        {
            return null;
        }

        public event EventHandler Changed;

        /// <summary>
        /// Unlike the name and child events, Changed is raised only on this item and is not
        /// forwarded to the parent.
        /// </summary>
        protected void FireChangedEvent()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns this on an exact, case-sensitive match of the full backslash path built by
        /// GetPath, otherwise null.
        /// </summary>
        public virtual Assertion FindByPath(string path)
        {
            Assertion found = null;
            if (Path.Equals(path))
            {
                found = this;
            }
            return found;
        }
    }
}
