using System.Collections;
using System.Collections.Generic;
using System.Net;
using Cognex.Explorer;
using Cognex.Explorer.InSight;
using Cognex.Explorer.ServiceModel;
using Cognex.Extensions;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer.ServiceModel
{
    /// <summary>
    ///   Access the model for ise resources.
    /// </summary>
    internal class ExplorerRoot : IExplorerRootModel, IInSightProgrammingViewsModel, IUserModel, IInSightEnumeratorModel, IInSightEmulatorModel
    {
       /// <summary>
       /// Set by the most recent constructor call, so Root returns the last ExplorerRoot created
       /// and is null before any exists.
       /// </summary>
       private static ExplorerRoot mSingleton; // singleton

        /// <summary>
        ///   The ise view form
        /// </summary>
        private readonly ExplorerForm mForm;


        /// <summary>
        /// The vision sensor list.
        /// </summary>
        private readonly ISolmetorDeviceEnumerator mInSightList;


        /// <summary>
        /// Initializes a new instance of the <see cref="ExplorerRoot" /> class.
        /// </summary>
        /// <param name="form">The form.</param>
        public ExplorerRoot(ExplorerForm form)
        {
            mForm = form;
            mSingleton = this;
            // Takes the first SolmetorInSightEnumerator the form exposes. If there is none,
            // mInSightList stays null and Refresh, InSights and SensorListChanged will throw.
            foreach (ISolmetorDeviceEnumerator sensorSource in mForm.DeviceEnumerators)
            {
                if (sensorSource is SolmetorInSightEnumerator)
                {
                    mInSightList = sensorSource;
                    break;
                }
            }


            // Assigned globally on construction, so every dialog help lookup goes through this
            // source from here on.
            DialogHelpProvider.HelpSource = new SolmetorHelpSource();
        }

        /// <summary>
        ///   Returns singleton
        /// </summary>
        /// <returns>singleton</returns>
        public static IExplorerRootModel Root { get { return mSingleton; } }

        /// <summary>
        ///   Gets the in sights.
        /// </summary>
        /// <value>The in sights.</value>
        public IInSightEnumeratorModel DiscoveredInSights { get { return this; } }

        /// <summary>
        ///   Gets the user.
        /// </summary>
        /// <value>The user.</value>
        public IUserModel User { get { return this; } }

        /// <summary>
        ///   Gets the views.
        /// </summary>
        /// <value>The views.</value>
        public IInSightProgrammingViewsModel Views { get { return this; } }


        /// <summary>
        /// Gets the vision sensor emulator.
        /// </summary>
        /// <value>The vision sensor emulator.</value>
        public IInSightEmulatorModel Emulator
        {
            get { return this; }
        }

        /// <summary>
        ///   Updates the state.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="state">The state.</param>
        public void UpdateViewState(ISolmetorDevice device, ViewState state)
        {
            // A null device is ignored rather than treated as an error.
            if (device != null)
            {
                if (state == ViewState.Close)
                {
                    mForm.CloseViewWhenAccessModeChanging(device);
                }
                else
                {
                    // Any state other than Closed opens the device's default view with an empty
                    // argument table.
                    mForm.ShowView(device, mForm.GetDefaultViewName(device), new Hashtable());
                }
            }
        }

        /// <summary>
        ///   Returns the username
        /// </summary>
        public string UserName
        {
            get { return mForm.UserManager.Username; }
        }

        /// <summary>
        ///   Returns the password
        /// </summary>
        public string Password
        {
            get { return mForm.UserManager.Password; }
        }

        /// <summary>
        ///   Returns the network credential
        /// </summary>
        /// <returns></returns>
        public NetworkCredential NetworkCredential
        {
            // Builds a new credential on every read from the current user manager values, so a
            // change of user shows up at once.
            get { return new NetworkCredential(UserName, Password); }
        }

        /// <summary>
        ///   Refresh the list of in sights
        /// </summary>
        public void Refresh()
        {
            mInSightList.Refresh();
        }

        /// <summary>
        ///   Lists discovered inspection stations on the network.
        /// </summary>
        /// <value>The in sights.</value>
        public IEnumerable<IInSightModel> InSights
        {
            // Every sensor in the list must also implement IInSightModel, or the cast throws an
            // InvalidCastException while the list is being converted.
            get { return System.Array.ConvertAll(mInSightList.GetSensorList(), device => (IInSightModel)device); }
        }

        /// <summary>
        ///   Notification that the in sight list changed.
        /// </summary>
        public event SensorListChangedEventHandler SensorListChanged
        {
            // Subscriptions are forwarded to the underlying enumerator, so handlers are attached
            // to it and not to this object.
            add { mInSightList.SensorListChanged += value; }
            remove { mInSightList.SensorListChanged -= value; }
        }

        /// <summary>
        /// Updates the run state.
        /// </summary>
        /// <param name="state">The state.</param>
        public void UpdateRunState(IInSightEmulatorStates state)
        {
            // Only Restart has an effect. Every other state is ignored.
            switch (state)
            {
                case IInSightEmulatorStates.Restart:
                    SolmetorInSightPlugin.RestartEmulator(true);
                    break;
            }
        }
    }
}
