using System;

namespace Cognex.InSight.Opc.Controls
{
    /// <summary>
    /// Contains the properties of the IPAddressFieldChanged
    /// event of the IP address control.
    /// </summary>
    public class IPAddressFieldChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Values are fixed at construction; the event data cannot be changed by handlers.
        /// </summary>
        private readonly int mField;
        private readonly int mNewValue;
        private readonly bool mInRange;

        /// <summary>
        /// Creats a new IPAddressFieldChangedEventArgs.
        /// </summary>
        public IPAddressFieldChangedEventArgs(int field, int newValue,
                                              bool inRange)
        {
            // FieldIndex is 0 to 3, one per octet; inRange is checked against the control's range
            // for that field at the time of the change.
            mField = field;
            mNewValue = newValue;
            mInRange = inRange;
        }

        /// <summary>
        /// The modified field index.
        /// </summary>
        public int FieldIndex
        {
            get { return mField; }
        }

        /// <summary>
        /// The new field's value.
        /// </summary>
        public int NewValue
        {
            get { return mNewValue; }
        }

        /// <summary>
        /// <b>true</b> if in range, otherwise <b>false</b>.
        /// </summary>
        public bool InRange
        {
            get { return mInRange; }
        }
    }
}
