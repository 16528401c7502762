using System;
using System.Collections.Generic;
using Cognex.InSight;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Base class for all EasyBuilder calibrations. The constructor need to be registered into the IEasyBuilderManager creation.
    /// </summary>
    public abstract class EasyBuilderCalibration : EasyBuilderSnippet, ICalibrationSnippet
    {
        #region private data mambers

        private readonly Guid mGuid;
        private readonly SolmetorCellLocation mOutputCalibrationLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mOutputUnitsStringLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mOutputUnitsLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mOutputDimensionLocation = SolmetorCellLocation.Invalid;
        #endregion

        /// <summary>
        /// Each Find call looks up a cell by symbolic tag name, so a derived job must keep these
        /// exact tag names. A missing tag leaves the location invalid.
        /// </summary>
        public EasyBuilderCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange)
        {
            mGuid = guid;
            // By default, all these cells exist and they must have the same symbolic tag name.
            mOutputCalibrationLocation = FindTaggedLocation("Output:Calibration");
            mOutputUnitsStringLocation = FindTaggedLocation("Output:UnitString");
            mOutputUnitsLocation = FindTaggedLocation("Units");
            mOutputDimensionLocation = FindTaggedLocation("Dimension");
            // The handler is attached only when a display exists at construction; dispose detaches
            // it on the same condition.
            if (mEasyBuilderSystem.Display != null)
            {
                mEasyBuilderSystem.Display.StateChanged += new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
            }
        }

        /// <summary>
        /// Calibration dispose.
        /// </summary>
        protected override void DisposeInternal()
        {
            base.DisposeInternal();
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.Display != null)
            {
                mEasyBuilderSystem.Display.StateChanged -= new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
            }
        }

        #region public properties

        /// <summary>
        /// Each calibration type is identified by a unique id.
        /// </summary>
        public Guid Guid { get { return mGuid; } }

        /// <summary>
        /// A simple display name.
        /// </summary>
        abstract public string BrowseName { get; }

        /// <summary>
        /// A display name that is localizable.
        /// </summary>
        abstract public string DisplayName { get; }

        /// <summary>
        /// The output location for the calibration.
        /// </summary>
        public SolmetorCellLocation OutputCalibrationLocation { get { return mOutputCalibrationLocation; } }

        /// <summary>
        /// The output location for the units string.
        /// </summary>
        public SolmetorCellLocation OutputUnitsStringLocation { get { return mOutputUnitsStringLocation; } }

        /// <summary>
        /// The output location for the units.
        /// </summary>
        public SolmetorCellLocation OutputUnitsLocation { get { return mOutputUnitsLocation; } }

        /// <summary>
        /// The output location for the dimension.
        /// </summary>
        public SolmetorCellLocation OutputDimensionLocation { get { return mOutputDimensionLocation; } }

        /// <summary>
        /// The output units string for the calibrated coordinates.
        /// </summary>
        public string UnitsString
        {
            get { return mEasyBuilderSystem.GetCellString(this.OutputUnitsStringLocation); }
        }
        /// <summary>
        /// Determines whether graphics editing is enabled.
        /// </summary>
        public bool EditGraphicsEnabled
        {
            // Graphics can be edited only while the display is in the Normal state; a missing
            // system or display counts as disabled.
            get
            {
                return mEasyBuilderSystem != null
                    && mEasyBuilderSystem.Display != null
                    && mEasyBuilderSystem.Display.State == SolmetorDisplayState.Normal;
            }
        }
        
        /// <summary>
        /// Occurs when EditGraphicsEnabled changes.
        /// </summary>
        public event EventHandler EditGraphicsEnabledChanged;
        

        /// <summary>
        /// Fires the EditGraphicsEnabledChanged event.
        /// </summary>
        protected void FireEditGraphicsEnabledChanged()
        {
            EventHandler handler = this.EditGraphicsEnabledChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        virtual public void UpdateSymbolicTags(bool forceUpdate)
        {
             // Default empty. Derived calibrations can override this if necessary.
        }

        /// <summary>
        /// Any change of display state is reported as a possible change of EditGraphicsEnabled;
        /// listeners should read the property again.
        /// </summary>
        private void Display_StateChanged(object sender, SolmetorDisplayStateChangedEventArgs args)
        {
            FireEditGraphicsEnabledChanged();
        }

        #endregion

        #region abstract methods

        /// <summary>
        /// Let the builder created a list of controls it can be used in GUI.
        /// </summary>
        /// <returns></returns>
        abstract public List<System.Windows.Forms.Control> GetEditControls();

        #endregion
    }

    /// <summary>
    /// sorts by sortId
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EasyBuilderCalibrationMgrSorter<T> : System.Collections.Generic.IComparer<EasyBuilderCalibrationMgr>
    {
        /// <summary>
        /// Ascending SortId. Null arguments are not handled.
        /// </summary>
        public int Compare(EasyBuilderCalibrationMgr x, EasyBuilderCalibrationMgr y)
        {
            return x.SortId.CompareTo(y.SortId);
        }
    }

}
