namespace Cognex.InSight.EZBuilderView.LinksTreeView {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Cognex.Explorer;
    using Cognex.Common;
    using Cognex.Extensions;
    using Cognex.InSight.Cell;
    using Cognex.InSight.EZBuilderView.Resources;

    /// <summary>
    /// Adding in INPC support to the model to allow the propertynode to get notified
    /// on name property change to keep in sync with the tool name.
    /// There may be a better way to do this, but need to at least keep this way of doing it
    /// in case we go back in the future. 
    /// </summary>
    public class Property : System.ComponentModel.INotifyPropertyChanged {
        // Static Members
        private static readonly Image ImageInputUnlinked = IconResources.ezbv_input_16;
        private static readonly Image ImageInputLinked = IconResources.ezbv_inputlg_16;
        private static readonly Image ImageOutputUnlinked = IconResources.ezbv_output_16;
        private static readonly Image ImageOutputLinked = IconResources.ezbv_outputlg_16;
        /// <summary>
        /// Properties with these names start hidden. Matching ignores case.
        /// </summary>
        private static readonly string[] IgnoredProperties = new string[]
        {
            "description", "include_in_job_pass", "error_count", "execution_time", "fail_count", "pass_count",
            "tool_enabled_status", "count", "invert"
        };

        // Member Fields
        private readonly SolmetorCellLocation mLocation;
        private readonly Tool mTool;
        private readonly bool mIsInput;
        private readonly bool mIsStringBased;

        private string mName;
        private Image mImage;
        private bool mIsVisible;

        /// <summary>
        /// owner must not be null, because its system is read here. The string-based flag is fixed
        /// from the cell type at construction and not updated later.
        /// </summary>
        public Property(Tool owner, string name, SolmetorCellLocation location, bool isInput) {
            mName = name;
            mTool = owner;
            mLocation = location;
            mIsInput = isInput;
            IsVisible = !IgnoredProperties.Any(s => s.Equals(name, StringComparison.InvariantCultureIgnoreCase));
            mIsStringBased = mTool.mEasyBuilderSystem.InSight.Results.Cells[Location] is SolmetorCellString;
            // Sets the starting unlinked image.
            SetLinkedStatus(false);
        }

        #region Object Methods

        //! Equals based on location, tool and name
        protected bool Equals(Property other) {
            // Direction and name are part of identity, so an input and an output at one location
            // are different properties.
            return mLocation.Equals(other.mLocation) && Equals(mTool, other.mTool) && mIsInput.Equals(other.mIsInput)
                        && string.Equals(mName, other.mName);
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) {
                return false;
            }

            if (ReferenceEquals(this, obj)) {
                return true;
            }

            // Requiring the exact same type keeps Equals symmetric when subclasses are involved.
            return obj.GetType() == GetType() && Equals((Property)obj);
        }

        //! Hash based on location, tool, direction and name
        public override int GetHashCode() {
            unchecked {
                // Uses the same four fields as Equals, so equal properties hash alike.
                int hashCode = mLocation.GetHashCode();
                hashCode = (hashCode * 397) ^ (mTool != null ? mTool.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ mIsInput.GetHashCode();
                hashCode = (hashCode * 397) ^ (mName != null ? mName.GetHashCode() : 0);
                return hashCode;
            }
        }
        #endregion

        #region Properties

        //! Location of a property in the cell array
        public SolmetorCellLocation Location {
            get {
                return mLocation;
            }
        }

        public Tool Tool {
            get {
                return mTool;
            }
        }

        //! Is this property a tool input
        public bool IsInput {
            get {
                return mIsInput;
            }
        }

        //! If this is not input, it must be output
        public bool IsOutput {
            get {
                return !mIsInput;
            }
        }

        //! Wether the cell is string or not
        public bool IsStringBased {
            get {
                return mIsStringBased;
            }
        }

        //! Name of property
        public string Name {
            get {
                return mName;
            }
            set {
                // The event is raised even when the name does not change.
                mName = value;
                OnPropertyChanged("Name");
            }
        }

        //! Input or Output image
        public Image Image {
            get {
                return mImage;
            }
            private set {
                mImage = value;
                OnPropertyChanged("Image");
            }
        }

        //! Should this property show up in the treeview
        public bool IsVisible {
            get {
                return mIsVisible;
            }
            set {
                mIsVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }
        #endregion

        #region INPC-related Stuff
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            PropertyChanged.SafeInvoke(this, propertyName);
        }
        #endregion

        #region Compatibility Methods
        //! This output has to be compatible with the other input
        public bool IsCompatible(Property other) {
            if (other == null) {
                //! Object is not even a property
                return false;
            }

            if (other.Tool == Tool) {
                //! Can't link a tool to itself
                return false;
            }

            if (!other.IsInput) {
                //! Two outputs will never link together
                return false;
            }

            if (other.Tool.IsDependantOn(Tool)) {
                //! Yeah.  Can't because we would create a loop
                return false;
            }

            //! There might exist a way to use the easy builder connection API to iterate
            //! over the possible connection but it might not provide any benifit.
            SolmetorCellCollection cells = Tool.mEasyBuilderSystem.InSight.Results.Cells;
            // Real and Integer outputs may feed Real, Integer, Bool or String inputs (the built cell types hold no Bool). A String
            // output feeds only a String input. Every other pairing is refused, including any Bool
            // output.
            SolmetorCellDataType otherDataType = cells[other.Location].DataType;
            SolmetorCellDataType thisDataType = cells[Location].DataType;

            return ((thisDataType == SolmetorCellDataType.FloatingPoint) && (otherDataType == SolmetorCellDataType.FloatingPoint)) ||
                   ((thisDataType == SolmetorCellDataType.FloatingPoint) && (otherDataType == SolmetorCellDataType.Integer)) ||
                   ((thisDataType == SolmetorCellDataType.FloatingPoint) && (otherDataType == SolmetorCellDataType.String)) ||
                   ((thisDataType == SolmetorCellDataType.Integer) && (otherDataType == SolmetorCellDataType.FloatingPoint)) ||
                   ((thisDataType == SolmetorCellDataType.Integer) && (otherDataType == SolmetorCellDataType.Integer)) ||
                   ((thisDataType == SolmetorCellDataType.Integer) && (otherDataType == SolmetorCellDataType.String)) ||
                   (thisDataType == SolmetorCellDataType.String && otherDataType == SolmetorCellDataType.String);
        }
        #endregion

        //! Changes the images to linked or unlinked
        internal void SetLinkedStatus(bool isLinked) {
            if (IsInput) {
                Image = isLinked ? ImageInputLinked : ImageInputUnlinked;
            } else {
                Image = isLinked ? ImageOutputLinked : ImageOutputUnlinked;
            }
        }

        //! Returns the cell value
        public string GetValue() {
            SolmetorCell cell = Tool.mEasyBuilderSystem.InSight.Results.Cells[Location];
            var checkBoxCell = cell as SolmetorCellCheckBox;
            // Check box cells show localized true or false text instead of their raw text.
            if (checkBoxCell != null) {
                return !checkBoxCell.Checked ? EZBuilderView.ToolExecutionFalse : EZBuilderView.ToolExecutionTrue;
            }

            // A missing cell yields an empty string.
            return cell != null ? cell.Text : string.Empty;
        }

        /// <summary>
        /// Sorts inputs before outputs, then by name using culture-sensitive string comparison.
        /// </summary>
        public class Comparer : Comparer<Property> {
            public override int Compare(Property lhs, Property rhs) {
                if (lhs.IsInput != rhs.IsInput) {
                    return lhs.IsInput ? -1 : 1;
                }

                return string.Compare(lhs.Name, rhs.Name);
            }
        }
    }
}
