using System;
using System.ComponentModel;
using System.Text;
using Cognex.VisionPro;
using Cognex.VisionPro.FGGigE;
using Cognex.VisionPro.WpfControls.TrevistaSetup;
using Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	///		The CogAcqFifoCtlV2 control is a user-interface control that edits an acquisition FIFO.
	///	</summary>
	[ToolboxItem(true)]
	public partial class CogAcqFifoCtlV2 : CogEditControlBaseV2
	{
        /// <summary>
        ///		Handler for a new acquisition FIFO.
        ///	</summary>
		public delegate void CogNewAcqFifoHandler(object sender, EventArgs args);

        #region Trevista Setup Wizard

        #region Send Trevista Updates to FIFO Control

        /// <summary>
        /// Trevista Acq Wizard had detected user interface changes and we need to 
        /// update the running Acq Fifo to reflect the new ui
        /// </summary>
        private void TrevistaSetupWizard_SettingsUpdated(object sender, EventArgs args)
        {
            try
            {
                var cogAcq = mTrevistaSetupForm?.TrevistaWizard?.AcqSetup;
                // Nothing is copied when there is no FIFO or no wizard acquisition setup.
                if (Subject == null || cogAcq == null)
                {
                    return;
                }

                // Auto-prepare is switched off while the settings are copied, so the FIFO does not
                // re-prepare after each property write; the saved value is restored afterwards.
                bool autoPrep = Subject.AutoPrepareEnabled;
                Subject.AutoPrepareEnabled = false;
                try
                {
                    Subject.OwnedExposureParams.Exposure = cogAcq.ExposureTimeMsec;
                    Subject.OwnedContrastParams.Contrast = cogAcq.Contrast;
                    Subject.OwnedROIParams.SetROIXYWidthHeight(cogAcq.OffsetX, cogAcq.OffsetY, cogAcq.Width, cogAcq.Height);
                    Subject.Timeout = cogAcq.TimeoutMsec;
                    Subject.TimeoutEnabled = cogAcq.TimeoutEnabled;
                    Subject.OwnedTriggerParams.TriggerModel = cogAcq.TriggerMode;

                    UpdateAcqFifoCustomPropertiesFromTrevistaWizard();
                }
                finally
                {
                    Subject.AutoPrepareEnabled = autoPrep;
                }
                // Prepare runs once, after every setting is in place, so the FIFO is rebuilt from
                // the complete new set rather than a partial one.
                Subject.Prepare();

            }
            catch (Exception e)
            {
                // Any failure while copying or preparing is shown to the user as the localized
                // sync message followed by the exception text, and is not rethrown.
                displayMessage(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.
                            CogControlsResourceKeys), "RkTrevistaAcqFifoCtrlErrorSync") + " " + e.Message);
            }
        }
        #endregion

        #endregion
    }
}
