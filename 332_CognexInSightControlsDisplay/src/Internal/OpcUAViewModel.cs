using System;

using Cognex.Controls.ViewModel;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A view model for the visibility, availability and value of the OPC UA server setting.
    /// </summary>
    internal class OpcUAViewModel : BaseViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="broadcaster">Factory broadcaster to construct other view models with.</param>
        public OpcUAViewModel(IViewModelBroadcaster broadcaster = null) : base(broadcaster)
        {
        }

        /// <summary>The current value to use for OPCUA.</summary>
        public bool Value
        {
            get { return GetField<bool>(); }
            set { SetField(value); }
        }

        /// <summary>Whether or not the OPC UA control is visible to the user.</summary>
        public bool IsVisible
        {
            get { return GetField<bool>(); }
            set { SetField(value); }
        }

        /// <summary>Whether or not the OPC UA control is enabled (by the user).</summary>
        public bool IsEnabled
        {
            get { return GetField<bool>(); }
            set { SetField(value); }
        }

        /// <summary>Set the view to hidden/off.</summary>
        private void Hide()
        {
            this.IsEnabled = false;
            this.IsVisible = false;
        }

        /// <summary>Set the view to disabled/off.</summary>
        private void Disable()
        {
            // Disable forces Value off, while Hide leaves Value unchanged.
            this.Value = false;
            this.IsEnabled = false;
            this.IsVisible = true;
        }

        /// <summary>Set the view to enabled to the given value.</summary>
        private void Show(bool value)
        {
            this.Value = value;
            this.IsEnabled = true;
            this.IsVisible = true;
        }

        /// <summary>
        /// Emit actions to update the view model from the given model.
        /// </summary>
        /// <param name="model">The model to update from.</param>
        public void Update(SolmetorSensor model)
        {
            // The model is stored before any checks, even if the update then fails.
            this.mModel = model;

            try
            {
                // There are three outcomes. Without OPC UA support the control is hidden. Support
                // without the OPC UA server protocol shows it disabled and off. Otherwise it is
                // shown with the sensor's current setting.
                if (mModel?.IsOpcUASupported ?? false)
                {
                    if (mModel?.SupportedProtocols.HasFlag(SolmetorProtocolServices.OpcUA) ?? false)
                    {
                        SolmetorNetworkSettings settings = mModel?.GetSettings()?.NetworkSettings;
                        // Missing settings read as off.
                        Show(settings?.ProtocolService.HasFlag(SolmetorProtocolServices.OpcUA) ?? false);
                    }
                    else
                    {
                        Disable();
                    }

                    // These returns skip the Hide below, so only an exception reaches it.
                    return;
                }
                else
                {
                    Hide();
                    return;
                }
            }
            catch(Exception ex)
            {
                global::Cognex.Common.ExceptionHelper.LogAndDebug(ex);
            }

            // Hide on exception.
            Hide();
        }

        /// <summary>The model the view model was last updated from.</summary>
        private SolmetorSensor mModel;
    }
}
