/*
 * Reads PTP clock-sync status from a sensor, pushes it into a status view, and switches the PTP
 * bit in the sensor's network settings. Setting InSight caches whether the sensor supports PTP and
 * its protocol service info; setting Subject copies the PTP bit into the settings view, and
 * SetPtpTimeSyncEnabled writes it back with that cached info. OpenDetailsDialog fills the status
 * view once and starts its periodic refresh, which calls UpdateView again. Each UpdateView queries
 * the sensor, keeps the last good readings in fields, and then writes all of them to the status
 * view.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

using Cognex.InSight.Sensor;


namespace Cognex.InSight.Controls.Display.Internal
{
    public class PtpTimeSyncController
    {
        private IPtpTimeSyncStatusView mStatusView;
        /// <summary>
        /// Set only by the IPtpTimeSyncView constructor; Subject and SetPtpTimeSyncEnabled
        /// dereference it, so they require that constructor.
        /// </summary>
        private readonly IPtpTimeSyncView mView;
        private SolmetorInSight mInSight;
        private SolmetorNetworkSettings mSubject;
        private bool mPTPTimeSyncSupported;
        private SolmetorProtocolServicesInfo mInfo;
        private string mLocalClockId = string.Empty;
        private string mMasterId = string.Empty;
        private string mGrandmasterId = string.Empty;
        /// <summary>
        /// -1 means "no reading yet"; the status control shows an empty label for -1. A failed or
        /// "UNKNOWN" poll leaves the previous value in place.
        /// </summary>
        private float mOffsetFromMaster = -1;
        private float mOneWayDelayFromMaster = -1;
        private float mDriftToMaster = -1;
        private PtpTimeSyncStatus mStatus;

        public PtpTimeSyncController(IPtpTimeSyncStatusView statusView)
        {
            mStatusView = statusView;
        }

        public PtpTimeSyncController(IPtpTimeSyncView view)
        {
            mStatusView = null;
            mView = view;
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }

            set
            {
                mInSight = value;

                if (mInSight != null)
                {
                    // Bit test: the flag is true only when the PTP bit is set in the sensor's
                    // supported-protocol mask, whatever other bits are set.
                    mPTPTimeSyncSupported = ((mInSight.Sensor.SupportedProtocols & SolmetorProtocolServices.PTP) == SolmetorProtocolServices.PTP);

                    ISolmetorSupportedSettings settings = mInSight.Sensor;
                    // Cached so SetPtpTimeSyncEnabled can pass it to SetProtocolService later.
                    mInfo = settings.ProtocolServiceInfo;
                }
            }
        }

        public IPtpTimeSyncStatusView StatusView
        { 
            get 
            { 
                return mStatusView; 
            }

            set
            {
                mStatusView = value;
            }
        }

        public SolmetorNetworkSettings Subject
        {
            get { return mSubject; }
            set
            {
                mSubject = value;
                if (mSubject != null)
                {
                    // Keeps the view's checkbox in step with the PTP bit of the newly assigned
                    // settings.
                    mView.UsePtpTimeSynchronization = ((mSubject.ProtocolService & SolmetorProtocolServices.PTP) == SolmetorProtocolServices.PTP);
                }
            }
        }

        public bool PTPTimeSyncSupported
        {
            get { return mPTPTimeSyncSupported; }
        }

        public void SetPtpTimeSyncEnabled(bool enabled)
        {

            if (mSubject == null)
            {
                // Without settings there is no mask to change, and the view is left untouched.
                return;
            }

            // Only the PTP bit changes; other protocol bits are kept. Example: enabling with mask
            // {A} gives {A, PTP}, and disabling then gives {A} again.
            SolmetorProtocolServices protocols = mSubject.ProtocolService;

            if (enabled)
            {
                protocols |= SolmetorProtocolServices.PTP;
            }
            else 
            {
                protocols &= ~SolmetorProtocolServices.PTP;
            }

            mSubject.SetProtocolService(protocols, mInfo);
            mView.UsePtpTimeSynchronization = enabled;
        }
        
        public void OpenDetailsDialog()
        {
            PtpTimeSyncDialog dialog = new PtpTimeSyncDialog(this);
            dialog.StartPosition = FormStartPosition.CenterParent;

            // One UpdateView before StartUpdate fills the labels at once instead of after the
            // first timer tick.
            if (mStatusView != null)
            {
                UpdateView();
            }
            mStatusView.StartUpdate();

            // open dialog w/ calling control as the owner
            if (mView != null)
            {
                // Modal display needs a UserControl owner; if mView is not one, no dialog is shown
                // and the refresh is stopped at the end.
                UserControl ctrl = mView as UserControl;
                if (ctrl != null)
                {
                    // ShowDialog blocks until closed, so the timer runs only while the dialog is
                    // open; with Show the update stops when the dialog closes.
                    dialog.ShowDialog(ctrl);
                    // ShowDialog returns only after the dialog has closed, so it can be disposed
                    // here and the refresh stopped below.
                    dialog.Dispose(); // get rid of the dialog instantly
                }

            }
            else 
            {
                // Show returns at once, so the refresh is stopped from FormClosed instead of at
                // the end of this method.
                dialog.FormClosed += delegate { mStatusView.StopUpdate(); };
                dialog.Show();
                return;
            }
            mStatusView.StopUpdate();
        }

        /// <summary>
        /// Sends seven GetSystemConfig queries in a fixed order. A reply that is empty or "UNKNOWN"
        /// (any case) is skipped and the field keeps its value. Any exception ends the remaining
        /// queries and is only traced, so the fields already updated stay.
        /// </summary>
        private void GetDetailedInformation()
        {
            try
            {
                string response;

                // get the status
                string request = @"GetSystemConfig(""Ptp.PortStatus"")";
                response = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(request);

                if (!string.IsNullOrEmpty(response) && !string.Equals(response, "UNKNOWN", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Parsed as a double and cast to the enum, so "3" and "3.0" both give the
                    // member with value 3.
                    mStatus = (PtpTimeSyncStatus)(Convert.ToDouble(response, CultureInfo.InvariantCulture));
                }

                // get the clock id
                request = @"GetSystemConfig(""Ptp.LocalClockId"")";
                response = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(request);

                if (!string.IsNullOrEmpty(response) && !string.Equals(response, "UNKNOWN", StringComparison.CurrentCultureIgnoreCase))
                {
                    mLocalClockId = response;
                }

                // get the current master id
                request = @"GetSystemConfig(""Ptp.CurrentMasterId"")";
                response = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(request);

                if (!string.IsNullOrEmpty(response) && !string.Equals(response, "UNKNOWN", StringComparison.CurrentCultureIgnoreCase))
                {
                    mMasterId = response;
                }

                // get the current grandmaster id
                request = @"GetSystemConfig(""Ptp.CurrentGmId"")";
                response = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(request);
                if (!string.IsNullOrEmpty(response) && !string.Equals(response, "UNKNOWN", StringComparison.CurrentCultureIgnoreCase))
                {
                    mGrandmasterId = response;
                }

                request = @"GetSystemConfig(""Ptp.Ofm"")";
                response = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(request);
                if (!string.IsNullOrEmpty(response) && !string.Equals(response, "UNKNOWN", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Invariant culture, so "12.5" parses the same on a machine whose decimal
                    // separator is a comma.
                    mOffsetFromMaster = (float)Convert.ToDouble(response, CultureInfo.InvariantCulture);
                }

                request = @"GetSystemConfig(""Ptp.Owd"")";
                response = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(request);
                if (!string.IsNullOrEmpty(response) && !string.Equals(response, "UNKNOWN", StringComparison.CurrentCultureIgnoreCase))
                {
                    mOneWayDelayFromMaster = (float)Convert.ToDouble(response, CultureInfo.InvariantCulture);
                }

                request = @"GetSystemConfig(""Ptp.Drift"")";
                response = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(request);
                if (!string.IsNullOrEmpty(response) && !string.Equals(response, "UNKNOWN", StringComparison.CurrentCultureIgnoreCase))
                {
                    mDriftToMaster = (float)Convert.ToDouble(response, CultureInfo.InvariantCulture);
                }

            }
            catch
            {
                Trace.TraceError("Unable to get the synchronization information");
            }
        }

        /// <summary>
        /// Polls the sensor, replaces missing ids with "n/a", and writes every field to the status
        /// view. Requires a status view; the InSight property must be set for the poll to yield
        /// data.
        /// </summary>
        internal void UpdateView()
        {
            GetDetailedInformation();

            // update the information
            string LocalClockId = @"n/a";
            string MasterId = @"n/a";
            string GrandmasterId = @"n/a";

            // An id that has never been read shows "n/a" instead of a blank label.
            if (!string.IsNullOrEmpty(mLocalClockId))
            {
                LocalClockId = mLocalClockId; 
            }
            if (!string.IsNullOrEmpty(mMasterId))
            {
                MasterId = mMasterId;
            }
            if (!string.IsNullOrEmpty(mGrandmasterId))
            {
                GrandmasterId = mGrandmasterId; 
            }

            // [LocalClockId] would be the same if Master/grandmaster  
            // [MasterId] would be same as LocalClockId
            // [Grandmaster] would be same as LocalClockId
            if (!string.IsNullOrEmpty(mLocalClockId) && mLocalClockId.Equals(mMasterId) && mLocalClockId.Equals(mGrandmasterId))
            {
                // Example: local, master and grandmaster ids all equal X, so the local id shows X
                // and both master fields show "n/a".
                MasterId = @"n/a";
                GrandmasterId = @"n/a";
            }

            mStatusView.State = mStatus;
            mStatusView.LocalClockId = LocalClockId;
            mStatusView.CurrentMasterId = MasterId;
            mStatusView.CurrentGrandMasterId = GrandmasterId;
            mStatusView.OffsetFromMaster = mOffsetFromMaster;
            mStatusView.OneWayDelayFromMaster = mOneWayDelayFromMaster;
            mStatusView.DriftToMaster = mDriftToMaster;
            // The enabled flag comes from the polled status, not from the settings mask; every
            // status except Disabled shows as synchronized.
            mStatusView.PtpTimeSyncEnabled = (mStatus != PtpTimeSyncStatus.Disabled);
        }
    }
}
