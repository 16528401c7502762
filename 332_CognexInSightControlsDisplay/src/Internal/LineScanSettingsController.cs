/*
 * A controller for line-scan settings that maps a model configuration's line-scan descriptors onto
 * a view offering a maximum image height and a low-light flag. The constructor groups the
 * descriptors by resolution height once. ReadLineScanSettings lists those heights in the view.
 * When offline, it preselects the requested model's height and mode; when online, it disables the
 * controls and OK. UpdateLowLightMode runs after the read and on each height change, and enables
 * the low-light choice only for a height that has descriptors in both modes. WriteLineScanSettings
 * acts only offline: if the view differs from the requested model, it sets the matching model and
 * reports that a restart is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class LineScanSettingsController : BaseLineScanSettingsController
    {
        readonly SolmetorModelConfig _config;
        readonly Dictionary<int, Cognex.InSight.Internal.SolmetorModelConfigDescriptor[]> _descriptorsByHeight;

        public LineScanSettingsController(ILineScanView view, Cognex.InSight.Internal.SolmetorModelConfig config) : base(view) {
            _config = config;
            // A null ModelsInGroup becomes empty. Null entries and descriptors without a
            // Resolution are skipped. For example, descriptors at 1024 normal, 1024 low-light and
            // 2048 normal give {1024: [two], 2048: [one]}.
            _descriptorsByHeight = (_config.ModelsInGroup ?? Arrays<SolmetorModelConfigDescriptor>.Empty)
                .Where(d => d?.IsLineScanSettings == true && d.Resolution != null)
                .GroupBy(d => d.Resolution.Height)
                .ToDictionary(k => k.Key, v => v.ToArray());
        }

        protected override void ReadLineScanSettings()
        {
            var view = View;
            try
            {
                // Heights are offered to the view in ascending order.
                var sortedHeights = _descriptorsByHeight.Keys.OrderBy(v => v).ToArray();
                view.SetMaxImageHeights(sortedHeights);

                if (sortedHeights.Any())
                {
                    if (IsOffline) { 
                        // ModelsInGroup cannot be null here, because an empty dictionary leads to
                        // the else branch. ToDictionary throws on two descriptors with the same
                        // Model, and the catch below traces that and shows it.
                        var models = _config.ModelsInGroup.Where(m => m?.Model != null);
                        var modelString = _config.RequestedModelString;
                        var byModel = models.ToDictionary(m => m.Model);
                        // if model string exists, use lowlight from the model string. Otherwise default to false (turn off low light)
                        SolmetorModelConfigDescriptor current;
                        // A null request string is replaced before the lookup so that TryGetValue
                        // is not given a null key. When nothing matches, current stays null.
                        byModel.TryGetValue(modelString ?? string.Empty, out current);

                        // initialize the controls
                        view.MaxImageHeightEnabled = true;
                        view.IsLowLightModeSupported = true;
                        view.IsLowLightMode = current?.IsLowLightMode ?? false;
                        // With no matching model, the height becomes 0. That is not a key, so
                        // UpdateLowLightMode then disables low light and formats its error with 0.
                        view.MaxImageHeight = current?.Resolution?.Height ?? default(int);
                        UpdateLowLightMode();
                    } else {
                        // we're connected to a real device, ignore model and configuration
                        view.MaxImageHeightEnabled = false;
                        view.IsLowLightModeEnabled = false;
                        // Online, IsLowLightModeSupported is left as it was; only the controls and
                        // the OK button are disabled.
                        view.AllowOK = false;
                    }
                }
                else
                {
                    view.MaxImageHeightEnabled = false;
                    view.IsLowLightModeSupported = false;
                }
            }
            catch (Exception exc) {
                // Any failure while reading is traced and shown to the user instead of being
                // passed to the caller.
                Cognex.Explorer.Diagnostics.SolmetorTrace.TraceException(exc, nameof(ReadLineScanSettings));
                SolmetorAction.ShowError(exc);
            }
        }

        protected override void WriteLineScanSettings(out bool restartRequired)
        {
            // Stays false unless a model is actually set below, including when an exception is
            // caught.
            restartRequired = false;
            try {
                bool isLowLight;
                if (IsOffline) {
                    int height;

                    // Nothing is written unless the view's height or mode differs from the
                    // requested model, or that model or its resolution is missing.
                    if (ViewChangedConfig(_config?.RequestedModel, out height, out isLowLight)) {
                        // The indexer throws if the chosen height is not a key, for example 0; the
                        // catch below reports it.
                        var descriptors = _descriptorsByHeight[height];
                        // Takes the first descriptor at that height whose low-light flag matches
                        // the view.
                        var descriptor = descriptors.FirstOrDefault(d => d.IsLowLightMode == isLowLight);
                        if (descriptor != null) {
                            SolmetorModelConfig.SetModel(this.InSight.GetInternalIsp(), descriptor.Model);
                            restartRequired = true;
                        }
                        else {
                            // No descriptor has the requested mode at this height. The error is
                            // caught below, shown, and restartRequired stays false.
                            throw new Exception(GetLowLightModeError(height));
                        }
                    }
                }
            }
            catch (Exception exc) {
                Cognex.Explorer.Diagnostics.SolmetorTrace.TraceException(exc, nameof(WriteLineScanSettings));
                SolmetorAction.ShowError(exc);
            }
        }

        void UpdateLowLightMode()
        {
            var view = View;
            var height = view.MaxImageHeight;
            var enabled = false;
            var showError = true;
            SolmetorModelConfigDescriptor[] descriptorsByHeight;
            if (_descriptorsByHeight.TryGetValue(height, out descriptorsByHeight)) {
                // Traced cases: both modes present gives Count 2, so the choice is enabled with no
                // error. Only normal mode gives Count 1 containing false, so it is disabled with
                // an error. Only low-light gives Count 1 without false, so it is disabled with no
                // error. A height with no descriptors is disabled with an error.
                var byLowLightMode = descriptorsByHeight.ToLookup(d => d.IsLowLightMode);
                enabled = byLowLightMode.Count == 2; // has an enabled and disabled option
                showError = byLowLightMode.Count == 1 && byLowLightMode.Contains(false); // has a disable only option
            }

            // if low light mode is enabled, hide the error message because we can handle it
            string error = string.Empty;
            // The error is shown only while the choice is disabled, so an empty string clears any
            // earlier message.
            if (showError && !enabled) {
                error = GetLowLightModeError(height);
            }
            view.IsLowLightModeEnabled = enabled;
            view.LowLightModeError = error;
        }

        static string GetLowLightModeError(int height)
        {
            return string.Format(Cognex.InSight.Controls.Display.Resources.InSightDisplay.LowLightModeNotSupportedForHeight, height);
        }

        public override void OnMaxImageHeightChanged()
        {
            UpdateLowLightMode();
        }

        /// <summary>
        /// Returns the view's height and mode in the out parameters, and returns false only when
        /// the current descriptor has a resolution whose height and low-light flag both equal the
        /// view's.
        /// </summary>
        bool ViewChangedConfig(SolmetorModelConfigDescriptor current, out int maxImageHeight, out bool isLowLight)
        {
            var view = View;
            maxImageHeight = view.MaxImageHeight;
            isLowLight = view.IsLowLightMode;

            if (current == null) {
                return true;
            }

            var currentResolution = current.Resolution;
            if (currentResolution == null) {
                return true;
            }

            return currentResolution.Height != maxImageHeight ||
                   current.IsLowLightMode != isLowLight;
        }
    }
}
