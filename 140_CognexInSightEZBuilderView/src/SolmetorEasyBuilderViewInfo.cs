using System;
using System.Collections;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.Explorer.InSight;
using Cognex.Explorer.InSight.JobView;


namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// Declare our plugin type that will provide an EasyBuilder view when viewing a sensor.
    /// </summary>
    public class SolmetorEasyBuilderViewInfo : ISolmetorDeviceViewInfo, ISolmetorExplorerPlugin
    {
        #region Public Methods

        /// <summary>
        /// Gets the name of the device view by which this device view is identified.
        /// </summary>
        /// <value>The name of the device view.</value>
        public string Name
        {
            // The view is identified by the full type name of the form it creates, so renaming or
            // moving EasyBuilderViewForm changes the identifier.
            get { return typeof(EasyBuilderViewForm).ToString(); }
        }

        /// <summary>
        /// Gets the descriptive name of this device view, for display.
        /// </summary>
        /// <value>The display name of this device view.</value>
        /// <remarks>
        /// Implementations should generally return a string that can be localized.
        /// </remarks>
        public string DisplayName
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.EasyBuilderView; }
        }

        /// <summary>
        /// Gets a number representing the order in which views should appear when listed in an
        /// application's UI.
        /// </summary>
        /// <value>The sorting order for this device view.</value>
        /// <remarks>
        /// Returns 100 when the job view is the default view, 50 otherwise.
        /// </remarks>
        public int SortOrder
        {
            get
            {
                // A higher value places this view later when views are listed in sort order, so
                // the job view option decides where it appears.
                return JobViewOptions.Options.JobViewAsDefaultView ? 100 : 50;
            }
        }

        /// <summary>
        /// Returns a new view instance associated with the specified explorer.
        /// </summary>
        /// <param name="explorer">The ISolmetorExplorer that will use this view.</param>
        /// <param name="sensor">The ISolmetorDevice for the selected sensor.</param>
        /// <param name="options">Options specific to this plugin type.</param>
        /// <returns>
        /// A new instance of the plugin view.  Returns null if not applicable.
        /// </returns>
        public System.Windows.Forms.Form CreateView(ISolmetorExplorer explorer, ISolmetorDevice sensor, Hashtable options)
        {
            System.Windows.Forms.Form form = null;

            // Only InSight sensors get a form. Any other device returns null, which the caller
            // takes as "not applicable".
            var insightSensor = sensor as SolmetorInSightSensor;
            if (insightSensor != null)
            {
                // Create our custom view.
                form = new EasyBuilderViewForm(sensor, explorer, options);
            }
            return form;
        }

        /// <summary>
        /// Determines which sensors are supported by this plugin.
        /// </summary>
        /// <param name="sensor">The ISolmetorDevice for the sensor under consideration.</param>
        /// <returns>
        /// True for a directly connected sensor, or for a sensor whose host sensor runs
        /// firmware 4 or later and is not one of the excluded models, false otherwise.
        /// </returns>
        public static bool IsSensorSupported(ISolmetorDevice sensor)
        {
            bool supported = false;

            // A device that is not a SolmetorInSightSensor is never supported.
            var insightSensor = sensor as SolmetorInSightSensor;
            if (insightSensor != null)
            {
                // Direct connection.
                if (null == insightSensor.HostSensor)
                {
                    supported = true;
                }
                // Network connection.
                else if ((null != insightSensor.HostSensor) &&
                    (null != insightSensor.HostSensor.Version) &&
                    !insightSensor.HostSensor.ModelNumber.StartsWith("17") &&
                    !insightSensor.HostSensor.ModelNumber.Contains("isvc"))
                {
                    // For example, a host at version 3.x is rejected and one at 4.0 or later is
                    // accepted.
                    supported = insightSensor.HostSensor.Version.Major >= 4;
                }
            }

            return supported;
        }

        /// <summary>
        /// Determines which sensors are supported by this plugin.
        /// </summary>
        /// <param name="sensor">The ISolmetorDevice for the selected sensor.</param>
        /// <returns>
        /// True if the sensor is supported, false otherwise.
        /// </returns>
        public bool SupportsSensor(ISolmetorDevice sensor)
        {
            return IsSensorSupported(sensor);
        }

        /// <summary>
        /// When the Explorer loads the plugin, it calls this method with the interface.  Plugins
        /// can use this method to initialize themselves and do other tasks, such as registering
        /// themselves with the Resource Manager, or reporting progress while initializing.
        /// </summary>
        /// <param name="explorer">The ISolmetorExplorer that has loaded this plugin.</param>
        /// <param name="progress">The event to raise to report progress while initializing.</param>
        public void InitializePlugin(ISolmetorExplorer explorer, ProgressEventHandler progress)
        {
            // Add an instance of this class as a device view. When the Explorer activates
            // our view on a sensor, it calls our CreateView() method.
            explorer.DeviceViews.Add(this);

            // This runs once, when the plugin is loaded, and not each time a view is created.
            Emulator.SetRestartHandler(SolmetorInSightPlugin.RestartEmulator);
        }
        #endregion
    }
}
