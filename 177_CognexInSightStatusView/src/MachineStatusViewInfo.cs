using System;
using System.Collections;

using Cognex.Explorer;
using Cognex.Explorer.InSight;


namespace Cognex.InSight.StatusView
{
    /// <summary>
    /// MachineStatusViewInfo provides the description for the 
    /// Status control in the view menu of the explorer.
    /// </summary>
    public class MachineStatusViewInfo : ISolmetorDeviceViewInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MachineStatusViewInfo()
        {
        }

        #region IPlugInViewInfo Members

        /// <summary>
        /// Gets the name of the plug-in view.
        /// </summary>
        /// <value>The <see cref="Type"/> name of the plug-in view.</value>
        public string Name
        {
            get
            {
                // The full type name of the form serves as the view's identifier.
                return typeof(MachineStatusForm).ToString();
            }
        }

        /// <summary>
        /// Gets the display name of the plug-in view.
        /// </summary>
        /// <value>The plug-in view's display name.</value>
        public string DisplayName
        {
            get
            {
                return Cognex.InSight.StatusView.Resources.StatusView.StatusDisplayName;
            }
        }

        /// <summary>
        /// Gets the sorting order for the plug-in view.
        /// </summary>
        /// <value>The sorting order for the plug-in view is 500.</value>
        public int SortOrder
        {
            get
            {
                // This fixed value sets where the view sorts among the other views.
                return 500;
            }
        }

        /// <summary>
        /// Creates a <see cref="MachineStatusForm"/> control for the given sensor.
        /// </summary>
        /// <param name="sensor">The sensor to create the control for.</param>
        /// <param name="options">Additional options.</param>
        /// <returns>A MachineStatusForm control.</returns>
        public System.Windows.Forms.Form CreateView(ISolmetorExplorer explorer, ISolmetorDevice sensor, Hashtable options)
        {
            System.Windows.Forms.Form statusForm = null;

            // This returns null for any device that is not a SolmetorInSightSensor, which matches
            // SupportsSensor.
            SolmetorInSightSensor s = sensor as SolmetorInSightSensor;
            if (s != null)
            {
                statusForm = new MachineStatusForm(s, explorer);
            }
            return statusForm;
        }

        /// <summary>
        /// Determines whether the plug-in view supports the given sensor.
        /// </summary>
        /// <param name="sensor">The sensor to check.</param>
        /// <returns><c>true</c> if the plug-in view supports the <paramref name="sensor"/>,
        /// otherwise <c>false</c>.</returns>
        public bool SupportsSensor(ISolmetorDevice sensor)
        {
            return sensor is SolmetorInSightSensor;
        }
        #endregion
    }
}
