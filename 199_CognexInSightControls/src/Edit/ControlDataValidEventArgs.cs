using System;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// This class contains information used for validation of data
    /// within ITC controls.
    /// </summary>
    public class ControlDataValidEventArgs : EventArgs
    {
        /// <summary>
        /// Starts as valid; the constructor always overwrites this value anyway.
        /// </summary>
        private bool mControlDataIsValid = true;

        /// <summary>
        /// Constructs an instance of <see cref="ControlDataValidEventArgs"/>.
        /// </summary>
        /// <param name="dataValid">
        /// If true, the associated data for the control is valid
        /// </param>
        public ControlDataValidEventArgs(bool dataValid)
        {
            this.mControlDataIsValid = dataValid;
        }

        /// <summary>
        /// Gets and sets whether the data associated with the control
        /// is in a valid state.
        /// </summary>
        public bool ControlDataIsValid
        {
            get
            {
                return this.mControlDataIsValid;
            }

            set
            {
                this.mControlDataIsValid = value;
            }
        }
    }

    /// <summary>
    /// This class contains event data for an IPAddressFieldChanged event.
    /// </summary>
    public class IPAddressFieldChangedEventArgs : System.EventArgs
    {
        private readonly int mField;
        private readonly int mNewValue;
        private readonly bool mInRange;

        /// <summary>
        /// Initializes a new instance of the <see cref="IPAddressFieldChangedEventArgs"/> class.
        /// </summary>
        /// <param name="field">The zero-based index of the field that changed.</param>
        /// <param name="newValue">The new value of the field.</param>
        /// <param name="inRange">
        /// <c>True</c> if the new value is within the allowed range, <c>false</c> if not.
        /// </param>
        public IPAddressFieldChangedEventArgs(int field, int newValue, bool inRange)
        {
            mField = field;
            mNewValue = newValue;
            mInRange = inRange;
        }

        /// <summary>Gets the zero-based index of the field that changed.</summary>
        public int FieldIndex
        {
            get { return mField; }
        }

        /// <summary>Gets the new value of the field.</summary>
        public int NewValue
        {
            get { return mNewValue; }
        }

        /// <summary>
        /// Gets <c>True</c> if the new value is within the allowed range, <c>false</c> if not.
        /// </summary>
        public bool InRange
        {
            get { return mInRange; }
        }
    }
}
