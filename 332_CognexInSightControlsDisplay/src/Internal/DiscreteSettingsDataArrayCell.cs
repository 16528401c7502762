/*
 * Extends the value cell with an array of choices for list columns, and defines the concrete cell
 * types that a row holds. Each subclass fixes the value type and the type of its choices. For
 * example, InputTypeCell holds a DiscreteInputType picked from DiscreteInputTypeDisplayItem
 * entries, while TextCell holds only a string. Assigning Items raises ItemsChanged so that
 * listeners can react to a new set of choices.
 */
using Cognex.Common;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// TValue is the selected value and TArrayItem the type of the choices. The settings items read
    /// Items to build their drop-down lists.
    /// </summary>
    internal class DiscreteSettingsDataArrayCell<TValue, TArrayItem> : DiscreteSettingsDataCell<TValue>
    {
        #region PRIVATE DATA MEMBERS
        //=============================================================================
        //=============================================================================
        private TArrayItem[] mItems = Arrays<TArrayItem>.Empty;
        #endregion // PRIVATE DATA MEMBERS
        #region CONSTRUCION AND DESTRUCTION
        //=============================================================================
        //=============================================================================
        public DiscreteSettingsDataArrayCell(DiscreteSettingsDataRow row)
            : base(row)
        {
        }
        #endregion // CONSTRUCION AND DESTRUCTION
        #region PUBLIC METHODS
        //=============================================================================
        //=============================================================================
        public TArrayItem[] Items
        {
            get { return mItems; }
            set
            {
                // Every assignment raises ItemsChanged, even when the same array or null is
                // assigned. The array is kept by reference, not copied.
                mItems = value;
                OnItemsChanged(System.EventArgs.Empty);
            }
        }

        public event System.EventHandler ItemsChanged;

        protected virtual void OnItemsChanged(System.EventArgs e)
        {
            // With no listeners attached, nothing is called.
            if (ItemsChanged != null)
            {
                ItemsChanged(this, e);
            }
        }
        #endregion // PUBLIC METHODS
    }

    internal class DirectionCell : DiscreteSettingsDataArrayCell<Sensor.SolmetorDioLineDirection, SolmetorDioLineDirectionDisplayItem>
    {
        public DirectionCell(DiscreteSettingsDataRow row) : base(row) { }
    }

    internal class IOForceCell : DiscreteSettingsDataArrayCell<EZBuilder.DiscreteIOForce, DiscreteIOForceDisplayItem>
    {
        public IOForceCell(DiscreteSettingsDataRow row) : base(row) { }
    }

    /// <summary>
    /// A plain text value with no choice list. Rows use it for labels and names.
    /// </summary>
    internal class TextCell : DiscreteSettingsDataCell<string>
    {
        public TextCell(DiscreteSettingsDataRow row) : base(row) { }
    }

    internal class InputTypeCell : DiscreteSettingsDataArrayCell<DiscreteInputType, DiscreteInputTypeDisplayItem>
    {
        public InputTypeCell(DiscreteSettingsDataRow row) : base(row) { }
    }

    internal class InputSignalCell : DiscreteSettingsDataArrayCell<Sensor.SolmetorInputSignal, SolmetorInputSignalDisplayItem>
    {
        public InputSignalCell(DiscreteSettingsDataRow row) : base(row) { }
    }

    internal class OutputTypeCell : DiscreteSettingsDataArrayCell<Sensor.SolmetorOutputType, SolmetorOutputTypeDisplayItem>
    {
        public OutputTypeCell(DiscreteSettingsDataRow row) : base(row) { }
    }

    /// <summary>
    /// The value is the job result string, chosen from FormatElement entries.
    /// </summary>
    internal class FormatElementCell : DiscreteSettingsDataArrayCell<string, EZBuilder.FormatElement>
    {
        public FormatElementCell(DiscreteSettingsDataRow row) : base(row) { }
    }
}
