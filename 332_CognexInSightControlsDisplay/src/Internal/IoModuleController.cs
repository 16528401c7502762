namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Extensions;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.Controls.Display.Resources;
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Presentation model class to manage the I/O module settings.
    /// </summary>
    public class IoModuleController
    {
        private readonly IIoModuleView mView;
        private SolmetorInSight mInSight;
        private SolmetorSettings mSettings;
        private SolmetorLocalIOSettings mLocalIOSettings;
        private SolmetorExpansionIOSettings mExpansionIOSettings;
        private SolmetorUniversalIOSettings mUniversalIOSettings;
        private SolmetorExpansionIOSettings mEthernetIOSettings;
        private SolmetorDiscreteIOLines mIOSettings;
        private Dictionary<SolmetorIOModule, int> mModuleIndices;
        private bool mInitializationInProgress;

        #region InSightControl implementation

        /// <summary>
        /// Constructor for IoModuleController.
        /// </summary>
        /// <param name="view">The view object.</param>
        public IoModuleController(IIoModuleView view)
        {
            this.mView = view;
        }

        /// <summary>
        /// Gets or sets the InSight instance.
        /// </summary>
        /// <value>The InSight instance.</value>
        public SolmetorInSight InSight
        {
            get
            {
                return this.mInSight;
            }
            set
            {
                this.mInSight = value;
            }
        }

        /// <summary>
        /// Gets or sets the subject of this controller.
        /// </summary>
        /// <value>The subject of this controller.</value>
        public SolmetorSettings Subject
        {
            get 
            { 
                return this.mSettings; 
            }
            set
            {
                this.mSettings = value;

                // A null subject is stored but does not refresh the view.
                if (this.mSettings != null)
                {
                    this.OnSubjectChanged();
                }                
            }            
        }

        /// <summary>
        /// Called when the subject has changed.
        /// </summary>
        protected virtual void OnSubjectChanged()
        {
            // The flag stays set while the view is filled, so derived controls can skip their
            // change handlers during the initial load.
            this.mInitializationInProgress = true;

            this.mLocalIOSettings = this.mSettings.LocalIOSettings;
            this.mExpansionIOSettings = this.mSettings.ExpansionIOSettings;
            this.mUniversalIOSettings = this.mSettings.UniversalIOSettings;
            this.mEthernetIOSettings = this.mSettings.EthernetIOSettings;

            this.mView.EthernetIOAddress = this.mSettings.EthernetIOAddress;
            this.mView.EthernetIOUpdateRate = this.mSettings.EthernetIOPollRate;
            // Runs before the module list is built so the stored rate is checked and possibly
            // clamped against the output pulses at once.
            this.OnEthernetIOUpdateRateChanged(this.mSettings.EthernetIOPollRate);

            string[] modules = this.BuildModuleList();
            // (SolmetorIOModule)(-1) means no module and None is the built-in I/O; neither is marked as
            // attached, and a module missing from the list is skipped to avoid a key lookup
            // failure.
            if (this.mSettings.ConnectedIOModule != (SolmetorIOModule)(-1) &&
                this.mSettings.ConnectedIOModule != SolmetorIOModule.CIO_Standard && 
                this.mModuleIndices.ContainsKey(this.mSettings.ConnectedIOModule))
            {
                modules[this.mModuleIndices[this.mSettings.ConnectedIOModule]] = 
                    string.Format(InSightDisplay.IOModuleAttachedFormat, modules[this.mModuleIndices[this.mSettings.ConnectedIOModule]]);
            }
            this.mView.SetIOModules(modules);

            if (this.mSettings.DiscreteIOSupported)
            {
                // An active module absent from the list maps to -1, so the view shows no
                // selection.
                int selectedModuleIndex = this.mModuleIndices.GetValueOrDefault(this.mSettings.ActiveIOModule, -1);
                this.mView.ModuleComboBoxVisible = true;
                this.mView.ModuleIndex = selectedModuleIndex;
                this.mView.BuildModuleComboBoxList();
                // Both handlers are called because the index handler only calls
                // OnSelectedModuleChanged when the module differs from the active one, which it
                // does not during load.
                this.OnSelectedModuleIndexChanged(selectedModuleIndex);
                this.OnSelectedModuleChanged(this.mSettings.ActiveIOModule);
            }

            this.mInitializationInProgress = false;
        }

        #endregion

        #region EditIOControl implementation

        /// <summary>
        /// Initializes the control GUI.
        /// </summary>
        protected virtual void InitializeControlGui()
        {
        }

        /// <summary>
        /// Whether or not the control is being initialized.
        /// </summary>
        /// <returns><c>True</c> if control is being initialized.</returns>
        protected bool InitializationInProgress
        {
            get { return this.mInitializationInProgress; }
        }

        /// <summary>
        /// Gets the discrete I/O lines of the selected module.
        /// </summary>
        protected SolmetorDiscreteIOLines IOSettings
        {
            get { return this.mIOSettings; }
        }

        #endregion

        internal static string GetIOModuleText(SolmetorSettings settings, SolmetorIOModule type)
        {
            string sensorModel = settings.ModelNumber;
            var expansionIOSettings = settings.ExpansionIOSettings;

            bool expansionIODefined = expansionIOSettings.Inputs.Count > 0 || expansionIOSettings.Outputs.Count > 0;
            bool systemIs7000Based = SolmetorHostSubtypeExtensions.IsBasedOn7000Series(settings.SystemSubtype);
            // Built-in I/O is shown under the legacy module name only on firmware before 5.1, on
            // models other than 5605 and non-7000-based systems, with expansion I/O supported and
            // at least one expansion line defined.
            bool displayAsLegacyModule = 
                (settings.Version.CompareTo(5, 1, 0) < 0 &&
                !sensorModel.Contains("5605") &&
                !systemIs7000Based &&
                settings.ExpansionIOSupported) 
                && expansionIODefined;

            // Compare the modules to the list that is being built below
            switch (type)
            {
                case SolmetorIOModule.CIO_Standard:
                    if (displayAsLegacyModule)
                    {
                        return InSightDisplay.CIO1350;
                    }
                    return InSightDisplay.Standard;
                case SolmetorIOModule.CIO_1400:
                    return InSightDisplay.CIO1400;
                case SolmetorIOModule.CIO_1450:
                    return InSightDisplay.CIO1450;           
                case SolmetorIOModule.CIO_1460:
                    return InSightDisplay.CIO1460;
                case SolmetorIOModule.WAGO_750_341:
                    return InSightDisplay.Wago750_341;
                case SolmetorIOModule.CIO_Micro:
                    return InSightDisplay.CIO_Micro;
                case SolmetorIOModule.CIO_Micro_CC:
                    return InSightDisplay.CIO_Micro_CC;
                // An empty string keeps the module out of the list built by BuildModuleList.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Indices are assigned in list order and only for modules that have display text, so a
        /// combo index maps straight back to its module through mModuleIndices.
        /// </summary>
        private string[] BuildModuleList()
        {
            // Rebuilt each time so indices from an earlier subject never carry over.
            this.mModuleIndices = new Dictionary<SolmetorIOModule, int>();
            List<string> list = new List<string>();
            SolmetorIOModule[] activeIOModules = this.mSettings.GetSupportedIOModules();

            // Compare the modules to the list that is being built below
            foreach (SolmetorIOModule ioModule in activeIOModules)
            {
                string ioModuleText = GetIOModuleText(this.mSettings, ioModule);

                if (!string.IsNullOrEmpty(ioModuleText))
                {
                    this.mModuleIndices[ioModule] = list.Count;
                    list.Add(ioModuleText);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Occurs when the selected module index changes.
        /// </summary>
        public virtual void OnSelectedModuleIndexChanged(int selectedModuleIndex)
        {
            // An index matching no module, such as -1, leaves the selection as (SolmetorIOModule)(-1).
            SolmetorIOModule selectedModule = (SolmetorIOModule)(-1);
            foreach (KeyValuePair<SolmetorIOModule, int> pair in this.mModuleIndices)
            {
                if (pair.Value == selectedModuleIndex)
                {
                    selectedModule = pair.Key;
                    break;
                }
            }

            if (selectedModule != this.mSettings.ActiveIOModule)
            {
                this.mSettings.ActiveIOModule = selectedModule;
                this.OnSelectedModuleChanged(selectedModule);
            }
        }

        /// <summary>
        /// Occurs when the selected module changes.
        /// </summary>
        /// <param name="selectedModule">The new selected module.</param>
        public virtual void OnSelectedModuleChanged(SolmetorIOModule selectedModule)
        {
            switch (selectedModule)
            {
                // With no module the current line set is kept and only the network settings are
                // hidden.
                case (SolmetorIOModule)(-1):
                    this.mView.EthernetIOSettingsVisible = false;
                    break;
                case SolmetorIOModule.CIO_Standard:
                    this.mIOSettings = this.mLocalIOSettings;
                    this.mView.EthernetIOSettingsVisible = false;
                    break;
                // Ethernet and both IOMax modules share the expansion line set.
                case SolmetorIOModule.CIO_Expansion:
                case SolmetorIOModule.CIO_1450:
                case SolmetorIOModule.CIO_1460:
                    this.mIOSettings = this.mExpansionIOSettings;
                    this.mView.EthernetIOSettingsVisible = false;
                    break;
                case SolmetorIOModule.WAGO_750_341:
                case SolmetorIOModule.CIO_Micro:
                case SolmetorIOModule.CIO_Micro_CC:
                    this.mIOSettings = this.mEthernetIOSettings;
                    this.mView.EthernetIOSettingsVisible = true;
                    // Recheck the address and rate on switching to a networked module, since both
                    // were entered for whatever module was active before.
                    this.OnEthernetIOAddressChanged(this.mView.EthernetIOAddress);
                    this.OnEthernetIOUpdateRateChanged(this.mView.EthernetIOUpdateRate);
                    break;
                case SolmetorIOModule.CIO_1400:
                    this.mIOSettings = this.mUniversalIOSettings;
                    this.mView.EthernetIOSettingsVisible = false;
                    break;
            }

            this.InitializeControlGui();
        }

        /// <summary>
        /// Occurs when the IP address for an Ethernet module has been changed.
        /// </summary>
        /// <param name="address">The new address.</param>
        public virtual void OnEthernetIOAddressChanged(string address)
        {
            // An empty address is accepted and stored; only a non-empty address has to pass the
            // host IP check, and an invalid one is never written to the settings.
            if ((address.Length > 0) && !SolmetorHost.IsValidHostIPAddress(address))
            {
                this.mView.EthernetIOAddressError = InSightDisplay.HostIPAddressRangeError_NoArgs;
            }
            else
            {
                this.mView.EthernetIOAddressError = string.Empty;
                this.mSettings.EthernetIOAddress = address;
            }
        }

        /// <summary>
        /// Occurs when the polling rate for an Ethernet module has been changed.
        /// </summary>
        /// <param name="rate">The new polling rate.</param>
        public void OnEthernetIOUpdateRateChanged(int rate)
        {
            this.mSettings.EthernetIOPollRate = rate;
            // Only one rate is shown in the view, so the inactive rate always follows the active
            // one.
            this.mSettings.EthernetIOInactivePollRate = rate; // Since there's only a single polling rate visible via the UI, also update the inactive rate to the same value: BB#6710

            string error = string.Empty;

            // The limit check runs only while a networked module is active; otherwise any earlier
            // error is cleared.
            if (this.mSettings.ActiveIOModule == SolmetorIOModule.WAGO_750_341 ||
                this.mSettings.ActiveIOModule == SolmetorIOModule.CIO_Micro ||
                this.mSettings.ActiveIOModule == SolmetorIOModule.CIO_Micro_CC)
            {
                // Start at int.MaxValue so each non-high-speed output can only lower the limit;
                // with no such outputs the module maximum below decides.
                int maxLength = int.MaxValue;
                foreach (ISolmetorDiscreteOutputLine output in this.mSettings.EthernetIOSettings.Outputs)
                {
                    // High-speed outputs are left out and never restrict the poll rate.
                    if (!output.IsHighSpeed)
                    {
                        int maxUpdateRateAllowed = CheckUpdateRateForOutput(output);
                        maxLength = Math.Min(maxLength, maxUpdateRateAllowed);
                    }
                }

                if (maxLength > this.mSettings.MaxEthernetIOUpdateRate)
                {
                    maxLength = this.mSettings.MaxEthernetIOUpdateRate;
                }

                if (rate > maxLength)
                {
                    error = string.Format(InSightDisplay.UpdateRateTooHigh, maxLength);
                    // Too high a rate is clamped to the limit on both the active and inactive
                    // rate, and the view still gets the error text.
                    this.mSettings.EthernetIOInactivePollRate = this.mSettings.EthernetIOPollRate = maxLength;
                }
            }

            this.mView.EthernetIOUpdateRateError = error;
        }

        /// <summary>
        /// Checks the sensor update rate against a given output.
        /// </summary>
        public int CheckUpdateRateForOutput(ISolmetorDiscreteOutputLine output)
        {
            int maxTime = int.MaxValue;
            // Outputs that neither pulse nor carry a pulse length put no limit on the rate and
            // return int.MaxValue.
            if ((SolmetorDiscreteOutputLine.SupportsPulseAndAcquisitionDelay(output.Type) && output.PulseEnabledOrStrobedEdge)
                || SolmetorDiscreteOutputLine.SupportsPulseLengthSetting(output.Type))
            {
                // Allowed poll rate for one output is the larger of (pulse - 20) and floor(pulse /
                // 1.5); e.g. a 100 ms pulse gives max(80, 66) = 80, a 30 ms pulse gives max(10,
                // 20) = 20.
                maxTime = Math.Max(output.PulseLength - 20, (int)Math.Floor(output.PulseLength / 1.5f));
            }
            return maxTime;
        }

        /// <summary>
        /// Returns the Minimum Pulse Length, based on CIO-EIP-650 or CIO-MICRO sensor polling rate, and the sensor's
        /// ethernet update rate.
        /// </summary>
        public int GetMinimumPulseLength()
        {
            if (this.mSettings.ActiveIOModule == SolmetorIOModule.WAGO_750_341 ||
                this.mSettings.ActiveIOModule == SolmetorIOModule.CIO_Micro ||
                this.mSettings.ActiveIOModule == SolmetorIOModule.CIO_Micro_CC)
            {
                // Inverse of the per-output limit: the shortest pulse is the smaller of (rate +
                // 20) and ceil(rate * 1.5), never below 10; e.g. rate 40 gives min(60, 60) = 60,
                // rate 10 gives min(30, 15) = 15.
                return (int)Math.Max(10, Math.Min(this.mSettings.EthernetIOPollRate + 20, Math.Ceiling(this.mSettings.EthernetIOPollRate * 1.5)));
            }
            
            // Modules other than the networked ones put no polling limit on pulses, so only the 10
            // floor applies.
            return 10;
        }
    }
}
