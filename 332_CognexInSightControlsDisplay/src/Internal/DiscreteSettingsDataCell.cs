/*
 * Holds one editable value of a row together with an enabled flag, and raises an event each time
 * either one is assigned. The settings items subscribe to ValueChanged and copy the new value into
 * their own properties, so assigning Value is how row data reaches them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Common;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class DiscreteSettingsDataCell<T> : IDiscreteSettingsDataCell
    {
        #region PRIVATE DATA MEMBERS
        //=============================================================================
        //=============================================================================
        private DiscreteSettingsDataRow mRow;
        private bool mEnabled;
        private T mValue;
        #endregion // PRIVATE DATA MEMBERS
        #region CONSTRUCION AND DESTRUCTION
        //=============================================================================
        //=============================================================================
        public DiscreteSettingsDataCell(DiscreteSettingsDataRow row)
        {
            mRow = row;
        }
        #endregion // CONSTRUCION AND DESTRUCTION
        #region PUBLIC METHODS
        //=============================================================================
        //=============================================================================
        public bool Enabled
        {
            get { return mEnabled; }

            set
            {
                // No equality check: assigning the current flag again still raises EnabledChanged.
                mEnabled = value;
                OnEnabledChanged(EventArgs.Empty);
            }
        }

        public event EventHandler EnabledChanged;

        public T Value
        {
            get { return mValue; }

            set
            {
                // Raised on every assignment, even an unchanged value. Each subscribed settings
                // item then reads the value again.
                mValue = value;
                OnValueChanged(EventArgs.Empty);
            }
        }

        public event EventHandler ValueChanged;

        protected virtual void OnEnabledChanged(EventArgs e)
        {
            if (EnabledChanged != null)
            {
                EnabledChanged(this, e);
            }
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion // PUBLIC METHODS
    }
}
