using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.InSight.Internal;
using Cognex.Designer.WebHMI;
using Cognex.InSight;
using Cognex.InSight.Cell;
using System;
using System.ComponentModel;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// Wraps one In-Sight spreadsheet cell, or the live image view, as a tag for the web HMI; the
    /// type, read-only state and connection are read from the camera on each query.
    /// </summary>
    public class InSightTag : Tag, IZoneProvider
    {
        InSightToolBlock tagSource;
        string tagName;
        InSightTagType tagType = InSightTagType.Cell;
        SolmetorInSight inSight;

        /// <summary>
        /// A tag of the tool block's cell (or view) of the name; it follows the block's camera.
        /// </summary>
        public InSightTag(InSightToolBlock source, string name, InSightTagType type)
            : base(source)
        {
            tagSource = source;
            tagName = name;
            tagType = type;
            inSight = source.InSight;
            tagSource.PropertyChanged += tagSource_PropertyChanged;
        }

        /// <summary>
        /// Gets a InSightTagType associated with Element.
        /// </summary>
        public InSightTagType TagType { get { return tagType; } }

        /// <summary>
        /// This method called when PropertyChanged event triggered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tagSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == TagConstants.InSight)
            {
                // Follows the tool block whenever it switches to another camera, so later cell
                // lookups use the current connection.
                InSight = tagSource.InSight;
            }
        }

        /// <summary>
        /// Gets or sets the inSight.
        /// </summary>
        /// <value>The in sight.</value>
        SolmetorInSight InSight
        {
            get
            {
                return inSight;
            }

            set
            {
                inSight = value;
            }
        }

        /// <summary>
        /// Gets the name associated with the Cell or View.
        /// </summary>
        public string Name { get { return tagName; } }

        /// <summary>
        /// Returns View for a view tag, otherwise the data type of the cell, or object if no cell is found.
        /// </summary>
        /// <returns>The data type.</returns>
        protected override Type GetDataType()
        {
            // Falls back to object when a cell tag cannot be resolved, for example while the
            // camera is disconnected.
            Type dataType = typeof(object);

            switch (tagType)
            {
                case InSightTagType.View:
                    {
                        dataType = typeof(View);
                    }

                    break;

                default:
                    {
                        SolmetorCell cell = GetCell();

                        if (cell != null)
                        {
                            dataType = cell.PinDataType();
                        }
                    }

                    break;
            }

            return dataType;
        }

        /// <summary>
        /// Gets if the connection to the sensor is active.
        /// </summary>
        /// <returns>Is connected.</returns>
        protected override bool GetIsConnected()
        {
            return InSight != null && InSight.State != SolmetorInSightState.Disconnected;
        }

        /// <summary>
        /// Gets a value indicating whether the value of the tag can be updated or not.
        /// </summary>
        /// <returns>True if the Tag is ReadOnly.</returns>
        protected override bool GetIsReadOnly()
        {
            // With no connection or no matching cell the tag is read-only, so SetTagValue ignores
            // writes until the cell is reachable again.
            bool isReadOnly = true;

            SolmetorCell cell = GetCell();

            if (cell != null)
            {
                // Only these edit, list box and check box cell kinds accept a value from the
                // screen; every other cell type stays read-only.
                isReadOnly = !(cell is SolmetorCellEditString
                    || cell is SolmetorCellEditInt
                    || cell is SolmetorCellEditFloat
                    || cell is SolmetorCellListBox
                    || cell is SolmetorCellCheckBox);
            }

            return isReadOnly;
        }

        /// <summary>
        /// The last updated values.
        /// </summary>
        object lastValue;

        /// <summary>
        /// When overridden in a derived class, gets the value of the Tag.
        /// </summary>
        /// <returns>The current value of the Tag.</returns>
        protected override object GetTagValue()
        {
            // Returns the cached value rather than reading the camera, so it may lag the cell
            // until the next UpdateValue.
            return lastValue;
        }

        /// <summary>
        /// Updates the ueb hmi client with the latest value of the Tag, unless the user has changed it.
        /// </summary>
        /// <param name="value">The updated value.</param>
        public void UpdateValue(object value)
        {
            // Once the user has edited the value, camera updates are dropped so the pending edit
            // is not overwritten; they resume only after IsDirty is cleared.
            if (!IsDirty)
            {
                lastValue = value;
                RaiseValueChange(value);
            }
        }

        /// <summary>
        /// Indicates if the value of the tag has been updated by the user or not.
        /// </summary>
        public bool IsDirty { get; internal set; }

        /// <summary>
        /// When overridden in a derived class, sets the value of the Tag.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void SetTagValue(object value)
        {
            // Writes to a read-only tag, or while no cell can be found, are ignored without error.
            if (IsReadOnly)
            {
                return;
            }

            lastValue = value;
            // Marks the edit as pending so that later camera updates in UpdateValue cannot replace
            // it.
            IsDirty = true;
            RaiseValueChange(value);
        }

        /// <summary>
        /// Gets the in sight cell.
        /// </summary>
        /// <returns>The cell.</returns>
        SolmetorCell GetCell()
        {
            return GetCell(InSight);
        }

        /// <summary>
        /// Gets the in sight cell.
        /// </summary>
        /// <returns>The cell.</returns>
        /// <param name="inSight">Insight</param>
        SolmetorCell GetCell(SolmetorInSight inSight)
        {
            // The lookup is skipped while disconnected or before results exist, so callers get
            // null instead of touching a camera with no spreadsheet.
            if (inSight != null && inSight.Results != null && inSight.State != SolmetorInSightState.Disconnected)
            {
                return inSight.Results.Cells.FindCellByName(tagName);
            }

            return null;
        }

        /// <summary>
        /// Gets the zone name.
        /// </summary>
        public string Zone
        {
            get
            {
                // Only the view tag belongs to a zone; cell tags report none.
                if (TagType != InSightTagType.View)
                {
                    return null;
                }

                return TagConstants.View;
            }
        }
    }
}
