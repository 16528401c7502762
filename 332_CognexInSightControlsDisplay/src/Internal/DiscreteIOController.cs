using System;
using System.Collections.Generic;
using Cognex.InSight.Sensor;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Represents an I/O Controller for discrete I/O display.
    /// </summary>
    public class DiscreteIOController
    {
        #region Private Data Members data members
        private readonly IDiscreteIOView mView;
        private Cognex.InSight.Sensor.SolmetorSettings mSettings;
        private Cognex.InSight.Sensor.SolmetorLocalIOSettings mLocalIOSettings;
        private Cognex.InSight.Sensor.SolmetorExpansionIOSettings mExpansionIOSettings;
        private Cognex.InSight.Sensor.SolmetorUniversalIOSettings mUniversalIOSettings;
        private Cognex.InSight.Sensor.SolmetorExpansionIOSettings mEthernetIOSettings;
        private Cognex.InSight.SolmetorInSight mInSight;
        private Cognex.InSight.Sensor.SolmetorDiscreteIOLines mIOSettings;
        /// <summary>
        /// Maps a module to its position in the list given to the view. Only modules with non-empty
        /// text get an entry, so the positions run 0..n-1 in GetSupportedIOModules order.
        /// </summary>
        private Dictionary<Cognex.InSight.Sensor.SolmetorIOModule, int> mModuleIndices;
        /// <summary>
        /// True only while OnSubjectChanged runs; derived classes read it through
        /// InitializationInProgress.
        /// </summary>
        private bool mInitializationInProgress;
        #endregion

        /// <summary>
        /// Parameterized constructor for DiscreteIOController.
        /// </summary>
        /// <param name="view">containing IDiscreteIOView.</param>
        public DiscreteIOController(IDiscreteIOView view)
        {
            mView = view;
        }


        /// <summary>
        /// Property for the InSight sensor object.
        /// </summary>
        public Cognex.InSight.SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                mInSight = value;
            }
        }

        /// <summary>
        /// Property for the SOLMETOR Settings.
        /// </summary>
        public Cognex.InSight.Sensor.SolmetorSettings Subject
        {
            get
            {
                return mSettings;
            }
            set
            {
                mSettings = value;
                // A null subject is stored but nothing is refreshed, so the view keeps showing the
                // previous settings.
                if (mSettings != null)
                {
                    this.OnSubjectChanged();
                }
            }
        }

        /// <summary>
        /// Method to execute the event when subject is changed.
        /// </summary>
        protected virtual void OnSubjectChanged()
        {
            mInitializationInProgress = true;

            // OnSelectedModuleChanged picks mIOSettings from these cached blocks, so they must be
            // read first.
            mLocalIOSettings = mSettings.LocalIOSettings;
            mExpansionIOSettings = mSettings.ExpansionIOSettings;
            mUniversalIOSettings = mSettings.UniversalIOSettings;
            mEthernetIOSettings = mSettings.EthernetIOSettings;

            mView.EthernetIOAddress = mSettings.EthernetIOAddress;
            mView.EthernetIOUpdateRate = mSettings.EthernetIOPollRate;
            // Validates the poll rate at once. With an Ethernet-based active module this can lower
            // both stored poll rates to the output limit.
            this.OnEthernetIOUpdateRateChanged(mSettings.EthernetIOPollRate);

            //we're going to read the installed modules from a list on the camera
            string[] list = this.BuildModuleList();

            // BuildModuleList has just rebuilt mModuleIndices. None and Local are never tagged as
            // attached, and a connected module missing from the list is skipped.
            if (mSettings.ConnectedIOModule != SolmetorIOModule.None && mSettings.ConnectedIOModule != SolmetorIOModule.Local && mModuleIndices.ContainsKey(mSettings.ConnectedIOModule))
            {
                // Using the index to retrieve the module from the list,  tag with "attached"
                list[mModuleIndices[mSettings.ConnectedIOModule]] = Strings.IOModuleAttachedFormat(list[mModuleIndices[mSettings.ConnectedIOModule]]);
            }

            // load the list
            mView.SetIOModules(list);

            // Without discrete I/O support the combo box is not shown and mIOSettings stays as it
            // was, which is null on first use.
            if (mSettings.DiscreteIOSupported)
            {
                // -1 means the active module is not listed. OnSelectedModuleIndexChanged(-1) then
                // resolves to None and writes None to ActiveIOModule.
                int selectedModule = mModuleIndices.GetValueOrDefault(mSettings.ActiveIOModule, -1);

                mView.ModuleComboBoxVisible = true;

                mView.ModuleIndex = selectedModule;

                mView.BuildModuleComboBoxList();

                this.OnSelectedModuleIndexChanged(selectedModule);
                // OnSelectedModuleIndexChanged only notifies when the module changes. This call
                // makes sure mIOSettings and Ethernet visibility are set even when it did not.
                this.OnSelectedModuleChanged(mSettings.ActiveIOModule);
            }

            mInitializationInProgress = false;
        }

        /// <summary>
        /// Method to initialize control GUI.
        /// </summary>
        protected virtual void InitializeControlGui()
        {

        }

        /// <summary>
        /// Property for checking if Initialisazation is inprogress or not.
        /// </summary>
        protected bool InitializationInProgress
        {
            get
            {
                return mInitializationInProgress;
            }
        }

        /// <summary>
        /// Property for SOLMETOR Discrete IO Lines.
        /// </summary>
        protected Cognex.InSight.Sensor.SolmetorDiscreteIOLines IOSettings
        {
            get
            {
                return mIOSettings;
            }
        }

        /// <summary>
        /// Method to return type of IO modules.
        /// </summary>
        /// <param name="settings">SOLMETOR Settings object.</param>
        /// <param name="type">Type of IO module.</param>
        /// <returns>The name of IO module in string.</returns>
        internal static string GetIOModuleText(Cognex.InSight.Sensor.SolmetorSettings settings, Cognex.InSight.Sensor.SolmetorIOModule type)
        {
            string modelNumber = settings.ModelNumber;
            Cognex.InSight.Sensor.SolmetorExpansionIOSettings expSettings = settings.ExpansionIOSettings;
            // The expansion module counts as having its own I/O if it has any input or output
            // line.
            bool expSupportsIO = expSettings.Inputs.Count > 0 || expSettings.Outputs.Count > 0; // then, it supports its own I/O

            // Firmware 5.1.0 or later always uses the standard naming.
            bool isSWAnnotated5605 = settings.Version.CompareTo(5, 1, 0) >= 0;
            // The standard module type applies to newer firmware, the 5605, 7000 series based systems
            // and systems without I/O on the expansion module
            bool isStandardType = isSWAnnotated5605 ||
                modelNumber.Contains("5605") ||
                Cognex.InSight.Sensor.SolmetorHostExtensions.IsBasedOn7000Series(settings.SystemSubtype) ||
                !settings.ExpansionIOSupported || !expSupportsIO;

            switch (type)
            {
                case Cognex.InSight.Sensor.SolmetorIOModule.Local:
                    {
                        if (isStandardType)
                        {
                            return Strings.Standard();
                        }

                        return Strings.CIO1350();
                    }
                case Cognex.InSight.Sensor.SolmetorIOModule.Wago750_352:
                    {
                        return Strings.CIO1400();
                    }
                case Cognex.InSight.Sensor.SolmetorIOModule.Expansion:
                    {
                        return Strings.CIO1450();
                    }
                case Cognex.InSight.Sensor.SolmetorIOModule.Expansion1460:
                    {
                        return Strings.CIO1460();
                    }
                case Cognex.InSight.Sensor.SolmetorIOModule.WagoDIN:
                    {
                        return Strings.Wago750_341();
                    }
                case Cognex.InSight.Sensor.SolmetorIOModule.CognexOne:
                    {
                        return Strings.CIO_Micro();
                    }
                case Cognex.InSight.Sensor.SolmetorIOModule.CognexOneCC:
                    {
                        return Strings.CIO_Micro_CC();
                    }
            }

            // Modules without a case here, such as None or Ethernet, get empty text and are left
            // out of the module list.
            return string.Empty;
        }

        /// <summary>
        /// Method to build module list.
        /// </summary>
        /// <returns>The input/output modules in string format.</returns>
        private string[] BuildModuleList()
        {
            mModuleIndices = new Dictionary<Cognex.InSight.Sensor.SolmetorIOModule, int>();
            List<string> list = new List<string>();

            Cognex.InSight.Sensor.SolmetorIOModule[] modules = mSettings.GetSupportedIOModules();

            foreach (Cognex.InSight.Sensor.SolmetorIOModule module in modules)
            {
                string moduleText = GetIOModuleText(mSettings, module);
                if (!string.IsNullOrEmpty(moduleText))
                {
                    // The index is taken before Add, so it equals the entry's position in the
                    // list.
                    mModuleIndices[module] = list.Count;
                    list.Add(moduleText);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Method to update selected module index once value is changed.
        /// </summary>
        /// <param name="selectedModuleIndex">Selected module index.</param>
        public virtual void OnSelectedModuleIndexChanged(int selectedModuleIndex)
        {
            Cognex.InSight.Sensor.SolmetorIOModule selectedModule = Cognex.InSight.Sensor.SolmetorIOModule.None;

            // Reverse lookup by position. If nothing matches, for example with -1, the result is
            // None.
            foreach (KeyValuePair<Cognex.InSight.Sensor.SolmetorIOModule, int> kvp in mModuleIndices)
            {
                if (kvp.Value == selectedModuleIndex)
                {
                    selectedModule = kvp.Key;
                    break;
                }
            }

            // The setting is written and listeners notified only on a real change.
            if (selectedModule != mSettings.ActiveIOModule)
            {
                mSettings.ActiveIOModule = selectedModule;
                this.OnSelectedModuleChanged(selectedModule);
            }
        }

        /// <summary>
        /// Method to update selected module once value is changed.
        /// </summary>
        /// <param name="selectedModule">Selected module.</param>
        public virtual void OnSelectedModuleChanged(SolmetorIOModule selectedModule)
        {
            switch (selectedModule)
            {
                // None leaves mIOSettings as it was and only hides the Ethernet fields.
                case SolmetorIOModule.None:
                    mView.EthernetIOSettingsVisible = false;
                    break;

                case SolmetorIOModule.Local:
                    mIOSettings = mLocalIOSettings;
                    mView.EthernetIOSettingsVisible = false;
                    break;

                // Ethernet shares the expansion line settings and never shows the Ethernet I/O
                // fields.
                case SolmetorIOModule.Ethernet:
                case SolmetorIOModule.Expansion:
                case SolmetorIOModule.Expansion1460:
                    mIOSettings = mExpansionIOSettings;
                    mView.EthernetIOSettingsVisible = false;
                    break;

                case SolmetorIOModule.WagoDIN:
                case SolmetorIOModule.CognexOne:
                case SolmetorIOModule.CognexOneCC:
                    mIOSettings = mEthernetIOSettings;
                    mView.EthernetIOSettingsVisible = true;
                    // When switching to an Ethernet-based module, the address and rate currently
                    // in the view are checked again against this module.
                    this.OnEthernetIOAddressChanged(mView.EthernetIOAddress);
                    this.OnEthernetIOUpdateRateChanged(mView.EthernetIOUpdateRate);
                    break;

                case SolmetorIOModule.Wago750_352:
                    mIOSettings = mUniversalIOSettings;
                    mView.EthernetIOSettingsVisible = false;
                    break;
            }

            // Called after mIOSettings is chosen; it is empty here.
            this.InitializeControlGui();
        }

        /// <summary>
        /// Method to update IPAddress once address is changed.
        /// </summary>
        /// <param name="address">IP Address.</param>
        public virtual void OnEthernetIOAddressChanged(string address)
        {
            // An empty address is accepted and stored. A non-empty invalid address only shows an
            // error and leaves the stored address unchanged. A null address throws.
            if (address.Length > 0 && !SolmetorHost.IsValidHostIPAddress(address))
            {
                mView.EthernetIOAddressError = Strings.HostIPAddressRangeError();
            }
            else
            {
                mView.EthernetIOAddressError = string.Empty;
                mSettings.EthernetIOAddress = address;
            }
        }

        /// <summary>
        /// Method to update polling rate once value is changed.
        /// </summary>
        /// <param name="rate">Updated module polling rate.</param>
        public void OnEthernetIOUpdateRateChanged(int rate)
        {
            // Both rates take the requested value first and are lowered below only if it is too
            // high.
            mSettings.EthernetIOPollRate = rate;
            mSettings.EthernetIOInactivePollRate = rate;

            string errors = string.Empty;

            if (mSettings.ActiveIOModule == SolmetorIOModule.WagoDIN || mSettings.ActiveIOModule == SolmetorIOModule.CognexOne || mSettings.ActiveIOModule == SolmetorIOModule.CognexOneCC)
            {
                // High-speed outputs and outputs without a pulse impose no limit. If none do, min
                // stays int.MaxValue and is capped to MaxEthernetIOUpdateRate.
                int min = int.MaxValue;
                foreach (SolmetorDiscreteOutputLine output in mSettings.EthernetIOSettings.Outputs)
                {
                    if (output.IsHighSpeed == false)
                    {

                        int limit = CheckUpdateRateForOutput(output);
                        min = Math.Min(min, limit);
                    }
                }
                if (min > mSettings.MaxEthernetIOUpdateRate)
                {
                    min = mSettings.MaxEthernetIOUpdateRate;
                }
                if (rate > min)
                {
                    errors = Strings.UpdateRateTooHigh(min);
                    // Only the stored settings are clamped; the view keeps the value that was
                    // entered.
                    mSettings.EthernetIOInactivePollRate = mSettings.EthernetIOPollRate = min;
                }
            }
            // An empty string clears any earlier error.
            mView.EthernetIOUpdateRateError = errors;
        }

        /// <summary>
        /// Method to update IOUpdateRate once the output value is changed.
        /// </summary>
        /// <param name="output">Performing changes on the basis of output.</param>
        /// <returns>Output value in an integer format.</returns>
        public int CheckUpdateRateForOutput(SolmetorDiscreteOutputLine output)
        {
            int limit = int.MaxValue;
            if ((SolmetorDiscreteOutputLine.SupportsPulseAndAcquisitionDelay(output.Type) && output.PulseEnabledOrStrobedEdge) ||
                SolmetorDiscreteOutputLine.SupportsPulseLengthSetting(output.Type))
            {
                // For pulse 100: max(80, floor(66.67)) = 80. For pulse 30: max(10, 20) = 20. The
                // two terms meet at pulse 60, giving 40.
                limit = Math.Max(output.PulseLength - 20, (int)Math.Floor((float)(output.PulseLength / 1.5f)));
            }
            return limit;
        }

        /// <summary>
        /// To compare and calculate minimum pulselength for IO module.
        /// </summary>
        /// <returns>minimum pulselenghth for IO output module.</returns>
        public int GetMinimumPulseLength()
        {
            if (mSettings.ActiveIOModule == SolmetorIOModule.WagoDIN || mSettings.ActiveIOModule == SolmetorIOModule.CognexOne || mSettings.ActiveIOModule == SolmetorIOModule.CognexOneCC)
            {
                // This roughly inverts CheckUpdateRateForOutput, giving the shortest pulse whose
                // limit still allows the current rate. For rate 40: min(60, 60) = 60. For rate 10:
                // min(15, 30) = 15. For rate 4: min(6, 24) = 6, which is raised to 10.
                int scaledRate = (int)Math.Ceiling((double)((float)this.mSettings.EthernetIOPollRate * 1.5f));
                int offsetRate = mSettings.EthernetIOPollRate + 20;
                int defaultLength = 10;

                return Math.Max(defaultLength, Math.Min(scaledRate, offsetRate));
            }

            // Modules that are not Ethernet-based always use a fixed minimum of 10.
            return 10;
        }
    }


}
