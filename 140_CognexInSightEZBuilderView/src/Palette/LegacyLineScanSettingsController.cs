using System;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Palette
{
    /// <summary>
    /// The line scan page's controller for a sensor without model configurations: the maximum image
    /// height is the one held in the sensor's system configuration (LineScanMaxImageHeight); low
    /// light mode is not offered.
    /// </summary>
    internal class LegacyLineScanSettingsController : BaseLineScanSettingsController
    {
        private SolmetorLineScanSettings mSettings;

        public LegacyLineScanSettingsController(ILineScanView view) : base(view)
        {
        }

        protected override void ReadLineScanSettings()
        {
            var view = View;
            view.IsLowLightModeSupported = false;
            try
            {
                mSettings = new SolmetorLineScanSettings(InSight);
                view.SetMaxImageHeights(new[] { mSettings.MaxImageHeight });
                view.MaxImageHeight = mSettings.MaxImageHeight;
                view.MaxImageHeightEnabled = false;
            }
            catch (Exception exc)
            {
                mSettings = null;
                view.MaxImageHeightEnabled = false;
                global::Cognex.Explorer.Diagnostics.SolmetorTrace.TraceException(exc, nameof(ReadLineScanSettings));
            }
        }

        protected override void WriteLineScanSettings(out bool restartRequired)
        {
            restartRequired = false;
            if (mSettings == null || View.MaxImageHeight == mSettings.MaxImageHeight)
                return;
            try
            {
                mSettings.MaxImageHeight = View.MaxImageHeight;
                mSettings.SetSettings();
                restartRequired = true;
            }
            catch (Exception exc)
            {
                global::Cognex.Explorer.Diagnostics.SolmetorTrace.TraceException(exc, nameof(WriteLineScanSettings));
            }
        }
    }
}
