/*
 * Wraps an EasyBuilderTool and its EasyBuilderSystem for the links tree view, holding the tool's
 * Property list and a name that raises PropertyChanged only when it actually changes. Equality and
 * hashing come solely from the wrapped EasyBuilderTool, so separate wrappers of one tool compare
 * equal. Link-related queries go through the system's ToolPropertyReferences and the wrapped
 * tool's GetDependentTools.
 */
using System;

namespace Cognex.InSight.EZBuilderView.LinksTreeView {
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Cell;
    using System.Drawing;
    using Cognex.InSight.Controls.UI;
    using System.Annotations;
    using Telerik.WinControls.Data;

    public class Tool : INotifyPropertyChanged {
        public readonly EasyBuilderTool mTool;
        public EasyBuilderSystem mEasyBuilderSystem;
        private string mName;

        public ObservableCollection<Property> Properties{ get; set; }

        //! Properties of this tool whose cells consume a link
        public IEnumerable<Property> GetAllPropertiesThatAreLinks() {
            // Filters by cell location only; a property is listed when its cell is a link
            // consumer.
            return Properties.Where(p => IsLink(p.Location));
        }

        //! Whether the cell at the location consumes a link
        private bool IsLink(SolmetorCellLocation location) {
            // If the system or its ToolPropertyReferences is null, the location is treated as not
            // a link.
            return mEasyBuilderSystem?.ToolPropertyReferences?.IsLinkConsumer(location) ?? false;
        }

        //! Metadata information about a tool
        public Tool(EasyBuilderTool tool, EasyBuilderSystem system) {
            if (tool == null) {
                throw new ArgumentNullException("tool");
            }
            if (system == null) {
                throw new ArgumentNullException("system");
            }

            mTool = tool;
            mEasyBuilderSystem = system;
            Properties = new ObservableCollection<Property>();
            // The name is copied once here; later changes come only through the Name setter.
            mName = tool.Name;
        }

        #region Properties
        //! typical name of a tool
        public string Name {
            get {
                return mName;
            }
            set {
                // Skipping equal values keeps PropertyChanged from firing when nothing changed.
                if (mName == value) {
                    return;
                }
                mName = value;
                OnPropertyChanged("Name");
            }
        }

        //! This hash key is for the image cache
        public string ImageCacheKey {
            get {
                // A tool with no Manager gets an empty string as its cache key.
                return mTool.Manager != null ? mTool.Manager.BrowseName : string.Empty;
            }
        }

        // Used by the link tree view to save which nodes were open.
        public bool IsExpanded { get; set; }
        #endregion

        public Image LoadImage() {
            // Returns null when the tool has no Manager.
            return mTool.Manager?.GetBitmap(false);
        }

        /// <summary>
        /// For inserting a property in a given order
        /// </summary>
        /// <param name="index"></param>
        /// <param name="property"></param>
        public void InsertPropertyNode(int index, Property property) {
            Properties.Insert(index, property);
        }

        public bool IsDependantOn(Tool other)
        {
            // True when the other tool's wrapped EasyBuilderTool is in this tool's
            // GetDependentTools result; a null argument throws.
            return mTool.GetDependentTools().Contains(other.mTool);
        }

        #region Object Methods

        protected bool Equals(Tool other) {
            return Equals(mTool, other.mTool);
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((Tool) obj);
        }

        public override int GetHashCode() {
            // Matches Equals by hashing only the wrapped tool.
            return mTool?.GetHashCode() ?? 0;
        }
        #endregion

        #region INPC-Related Stuff
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged(string propertyName) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
