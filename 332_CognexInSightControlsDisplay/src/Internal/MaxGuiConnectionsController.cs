/*
 * Mediates between a view and the sensor's maximum GUI connections setting. Init clears the cached
 * value, so the next read pulls it from the view's sensor property and records it as the starting
 * value. UpdateControls then pushes the 1 to 5 bounds, the value and the enabled states into the
 * view. Slider changes come back through NumberOfGuiConnectionsChanged, which clamps the value and
 * refreshes, and ApplyChanges writes the current value back to the sensor.
 */
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class MaxGuiConnectionsController
    {
        private readonly IMaxGuiConnectionsView mView;

        /// <summary>
        /// Set while UpdateControls writes to the view, so slider change events raised by those
        /// writes are ignored.
        /// </summary>
        private bool mUpdatingControls;

        /// <summary>
        /// int.MaxValue marks the value as not yet read from the sensor.
        /// </summary>
        private int mMaxGuiConnections = int.MaxValue;

        private int mInitialMaxGuiConnections = int.MaxValue;

        private const int MinConnections = 1;
        private const int MaxConnections = 5;

        public MaxGuiConnectionsController(IMaxGuiConnectionsView view)
        {
            mView = view;
        }

        public void Init()
        {
            mMaxGuiConnections = int.MaxValue;
            UpdateControls();
        }

        public void ApplyChanges()
        {
            mView.SensorMaxGuiConnections = MaxGuiConnections;
        }

        private int MaxGuiConnections
        {
            get
            {
                // The sensor's value is taken as it comes and is not clamped; only values set
                // through the setter are.
                if (mMaxGuiConnections == int.MaxValue)
                {
                    mMaxGuiConnections = mView.SensorMaxGuiConnections;
                    mInitialMaxGuiConnections = mMaxGuiConnections;
                }
                return mMaxGuiConnections;
            }
            set
            {
                // Clamps into MinConnections..MaxConnections, so 7 becomes 5 and 0 becomes 1.
                mMaxGuiConnections = Math.Min(MaxConnections, Math.Max(MinConnections, value));
            }
        }


        private void UpdateControls()
        {
            try
            {
                mUpdatingControls = true;

                bool hasPermission = mView.HasPermission;

                try
                {
                    mView.MaxGuiConnectionsEnabled = hasPermission;
                    mView.MinConnections = MinConnections;
                    mView.MaxConnections = MaxConnections;
                    mView.MaxGuiConnections = MaxGuiConnections;

                    // OK is enabled only when the user may modify the setting and the value
                    // differs from the one first read.
                    mView.OkEnabled = hasPermission && MaxGuiConnections != mInitialMaxGuiConnections;
                }
                catch (Exception)
                {
                    // If a sensor read or a view write fails, editing and OK are turned off before
                    // the exception is rethrown to the caller.
                    mView.MaxGuiConnectionsEnabled = false;
                    mView.OkEnabled = false;
                    throw;
                }
            }
            finally
            {
                mUpdatingControls = false;
            }
        }

        internal void NumberOfGuiConnectionsChanged(int value)
        {
            if (mUpdatingControls)
            {
                return;
            }
            MaxGuiConnections = value;
            UpdateControls();
        }
    }
}
