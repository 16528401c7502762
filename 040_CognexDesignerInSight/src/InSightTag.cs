/*
 * Exposes a named cell of a connected InSight as a tag, or a view as a tag when the tag type is
 * View. Cell data type and writability are looked up by name on each call, so a disconnected
 * InSight makes the tag read-only and typed as object. Values arrive through UpdateValue and local
 * writes through SetTagValue. A local write marks the tag dirty, and incoming updates are then
 * ignored until IsDirty is cleared again.
 */
namespace Cognex.Designer.InSight
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.Tags.Externals;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Extensions;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using System;
    using System.ComponentModel;
    using Devices;

    /// <summary>
    /// Represents an InSight tag wrapper around InSight items (cells).
    /// </summary>
    public partial class InSightTag : Tag, IZoneProvider
    {
        #region Properties

        public InSightTagType TagType
        {
            get { return m_tagType; }
        }

        /// <summary>
        /// Keeps the tag's InSight in step with the tool block whenever the tool block reports that
        /// its InSight property has changed.
        /// </summary>
        void m_toolBlock_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "InSight")
            {
                this.InSight = m_toolBlock.InSight;
            }
        }

        private SolmetorInSight InSight
        {
            get { return m_solmetor; }
            set
            {
                m_solmetor = value;
            }
        }

        public string Name
        {
            get { return m_name; }
        }

        #endregion

        #region Tag Overrides

        /// <summary>
        /// View tags always report the view type. Other tags report the cell's DataType, falling
        /// back to object when the InSight is null or disconnected, or when no cell is found.
        /// </summary>
        protected override Type GetDataType()
        {
            Type type = typeof(object);

            if (m_tagType == InSightTagType.View)
            {
                type = typeof(Designer.WebHMI.View);
            }
            else
            {
                SolmetorCell cell = GetAssociatedCell();

                if (cell != null)
                {
                    type = cell.DataType;
                }
            }

            return type;
        }

        protected override bool GetIsConnected()
        {
            return (InSight != null) && (InSight.State != SolmetorInSightState.Disconnected);
        }

        /// <summary>
        /// Only the five editable cell kinds are writable. A missing cell, for example while
        /// disconnected, makes the tag read-only.
        /// </summary>
        protected override bool GetIsReadOnly()
        {
            SolmetorCell cell = GetAssociatedCell();

            if ((cell is SolmetorCellEditInt) ||
               (cell is SolmetorCellEditFloat) ||
               (cell is SolmetorCellListBox) ||
               (cell is SolmetorCellEditString) ||
               (cell is SolmetorCellCheckBox))
            {
                return false;
            }

            return true;
        }

        protected override object GetTagValue()
        {
            return m_value;
        }

        /// <summary>
        /// While a local write is pending (IsDirty), incoming values are dropped so they cannot
        /// overwrite it, and no change event is raised.
        /// </summary>
        public void UpdateValue(object value)
        {
            if (!IsDirty)
            {
                m_value = value;
                // Raise the value change event to update the UI even if they're the same.
                RaiseValueChange(value);
            }
        }

        /// <summary>
        /// Set only by SetTagValue here; the setter is internal, so only code in this assembly can
        /// clear it.
        /// </summary>
        public bool IsDirty { get; internal set; }

        protected override void SetTagValue(object value)
        {
            // A write to a read-only tag is silently ignored: the value is kept and IsDirty is
            // left unchanged.
            if (IsReadOnly)
            {
                return;
            }

            m_value = value;
            this.IsDirty = true;

            this.RaiseValueChange(value);
        }

        #endregion

        #region Methods

        private SolmetorCell GetAssociatedCell()
        {
            return FindCell(InSight);
        }

        private SolmetorCell FindCell(SolmetorInSight inSight)
        {
            // Returns no cell before any cells are read from a null or disconnected InSight.
            if ((inSight == null) || (inSight.State == SolmetorInSightState.Disconnected))
            {
                return null;
            }

            return inSight.Results.Cells.FindCellByName(m_name);
        }

        #endregion

        #region IZoneProvider

        public string Zone
        {
            get
            {
                // Only View tags belong to a zone; cell tags return null.
                if (TagType != InSightTagType.View)
                {
                    return null;
                }

                return Resources.RuntimeScopeName;
            }
        }

        #endregion
    }
}
