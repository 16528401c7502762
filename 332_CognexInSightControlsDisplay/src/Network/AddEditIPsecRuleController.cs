using System;

using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Diagnostics;


namespace Cognex.InSight.Controls.Display.Network
{
    /// <summary>
    /// Controller for the AddEditIPsecRule control.
    /// Controller is responsible for updating the SolmetorIPsecRule Subject
    /// as well as interpreting delegate events happening on the dialog
    /// and determining if the destination device name is valid.
    /// </summary>
    internal class AddEditIPsecRuleController
    {
        /// <summary>
        /// The rule object is edited in place; OnOK writes the view's values straight into it, so
        /// the caller sees the changes without any copy being returned.
        /// </summary>
        private Cognex.InSight.Sensor.SolmetorIPsecRule mIpSecRule = null;
        private Cognex.InSight.Sensor.SolmetorHostTableCollection mHostTable = null;
        private readonly IIPsecRuleControlView mView = null;
        private bool mAddMode = false;
        /// <summary>
        /// Starts true so that an untouched or empty device name never reports as invalid; only
        /// ValidateHostName sets it false.
        /// </summary>
        private bool mDeviceNameValid = true;
        /// <summary>
        /// False only while a background host name lookup is running; AsyncConnectionCallback sets
        /// it back after the view has been told the result.
        /// </summary>
        private bool mIsReady = true;
        private string mHostName = String.Empty;
        private readonly object mSync = new object();
        private readonly object mLookupLock = new object();
        private int mPendingLookups = 0;

        private delegate void ValidateHostNameDelegate();

        public AddEditIPsecRuleController(IIPsecRuleControlView view)
        {
            mView = view;
        }
        /// <summary>
        /// The SolmetorIPsecRule we will be modifying and updating.
        /// </summary>
        public SolmetorIPsecRule Subject
        {
            get { return mIpSecRule; }
            set
            {
                // Null is ignored, so the subject cannot be cleared once set, and assigning an
                // equal rule does not refresh the form, which keeps any unsaved edits in the view.
                if (mIpSecRule != null)
                {
                    if ((value != null) && (!(value.Equals(mIpSecRule))))
                    {
                        mIpSecRule = value;
                        UpdateControl();
                    }
                }
                else if (value != null)
                {
                    mIpSecRule = value;
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// The IPsec Host table that will be used.
        /// </summary>
        public SolmetorHostTableCollection HostTable
        {
            get { return mHostTable; }
            set { mHostTable = value; }
        }

        /// <summary>
        /// This will be executed upon user hitting the OK button on form.
        /// </summary>
        public void OnOK()
        {
            // Name, description and ports are each in their own try so that a value the rule
            // rejects leaves that field unchanged without stopping the remaining writes.
            try
            {
                mIpSecRule.Name = mView.IPsecRuleName;
            }
            catch
            {
                // suppress
            }
            try
            {
                mIpSecRule.Description = mView.Description;
            }
            catch
            {
                // suppress
            }
            // The four port writes share one try: if an early setter throws, the later ports are
            // not written at all.
            try
            {
                mIpSecRule.SrcPort = mView.SrcPort;
                mIpSecRule.LastSrcPort = mView.SrcPortLast;
                mIpSecRule.DestPort = mView.DestPort;
                mIpSecRule.LastDestPort = mView.DestPortLast;
            }
            catch
            {
                // suppress
            }

            // These writes have no catch, so a throwing setter here propagates to the dialog's
            // OnClosing.
            mIpSecRule.Outbound = mView.Outbound;
            mIpSecRule.DestIPAddress = mView.DestIPAddress;
            mIpSecRule.LastDestIPAddress = mView.DestIPAddressLast;
            mIpSecRule.HostName = mView.DestDeviceName;
            mIpSecRule.Protocol = mView.Protocol;
            mIpSecRule.EncryptionAlgorithm = mView.EncryptionAlgorithm;
            mIpSecRule.AuthenticationAlgorithm = mView.AuthenticationAlgorithm;
            mIpSecRule.PresharedKey = mView.PresharedKey;
            // The length is taken from the view's key string, so a null key would throw here
            // before Enabled is written.
            mIpSecRule.PresharedKeyLength = mView.PresharedKey.Length;
            mIpSecRule.Enabled = mView.RuleEnabled;
        }

        /// <summary>
        /// Flag that tells us if we are adding a new AddEdit rule,
        /// or editing an existing one.
        /// </summary>
        public bool AddMode
        {
            get { return mAddMode; }
            set { mAddMode = value; }
        }

        /// <summary>
        /// Ready flag to signal when control is ready to check flag
        /// setting after the async host name validation.
        /// </summary>
        internal bool IsReady
        {
            get { return mIsReady; }
        }

        /// <summary>
        /// Whether the destination device name is valid.
        /// </summary>
        internal bool DeviceNameValid
        {
            get { return mDeviceNameValid; }
        }

        /// <summary>
        /// Event delegate invoked by the AddEditIPsecRuleControl  when
        /// the Dest Device Name field loses focus.
        /// </summary>
        /// <param name="hostname"></param>
        internal void OnValidateDeviceName(string hostname)
        {
            // Null or empty leaves mDeviceNameValid at its previous value and does not notify the
            // view.
            if (String.IsNullOrEmpty(hostname))
            {
                // nothing to do.  Not enough data to do anything yet
                return;
            }
            // The name is copied to a field because the delegate takes no arguments; a second call
            // before the first finishes overwrites it and both lookups then read the newer name.
            lock (mSync)
            {
                mPendingLookups++;
                mIsReady = false;
                mHostName = hostname;
            }
            object state = new object();
            ValidateHostNameDelegate dlg = new ValidateHostNameDelegate(ValidateHostName);
            // BeginInvoke runs ValidateHostName on a thread-pool thread so a slow name lookup does
            // not block the UI; the callback also runs off the UI thread.
            dlg.BeginInvoke(AsyncConnectionCallback, state);
        }

        private void AsyncConnectionCallback(IAsyncResult ar)
        {
            try
            {
                // EndInvoke must be called on the original delegate to finish the asynchronous
                // call and rethrow anything it threw; only TimeoutException is caught here.
                AsyncResult res = (AsyncResult)ar;
                ValidateHostNameDelegate dlg = (ValidateHostNameDelegate)res.AsyncDelegate;
                dlg.EndInvoke(ar);
            }
            catch (TimeoutException Ex)
            {
                Trace.TraceError(Ex.Message);
            }

            // The view is notified from the pool thread, so the view must marshal to the UI thread
            // itself; IsReady is raised only after notification.
            mView.DeviceNameValid(mDeviceNameValid);
            lock (mSync)
            {
                mPendingLookups--;
                if (mPendingLookups == 0)
                {
                    mIsReady = true;
                }
            }
        }

        /// <summary>
        /// Validate that the host was resolved OK and has a valid IPaddress.
        /// </summary>
        private void ValidateHostName()
        {
            // Names that fail the format check are rejected without a network lookup.
            lock (mLookupLock)
            if (SolmetorHost.IsValidHostName(mHostName, false))
            {
                try
                {
                    TelvarenCogNamerDevice device = TelvarenCogNamerListener.ResolveDevice(mHostName);
                    if (device != null)
                    {
                        // IPAddress.None marks a device that answered but has no usable address,
                        // so it counts as invalid just like an unresolved one.
                        if (!device.IPAddress.Equals(IPAddress.None))
                        {
                            mDeviceNameValid = true;
                        }
                        else
                        {
                            mDeviceNameValid = false;
                        }
                    }
                    else
                    {
                        mDeviceNameValid = false;
                    }
                }
                catch (TelvarenCommunicationException Ex)
                {
                    Trace.TraceError(Ex.Message);
                    mDeviceNameValid = false;
                }
                catch (Exception Ex)
                {
                    Trace.TraceError(Ex.Message);
                    mDeviceNameValid = false;
                }
            }
            else
            {
                mDeviceNameValid = false;
            }
        }

        /// <summary>
        /// Update the view with the contents of the SolmetorIPsecRule Subject.
        /// </summary>
        private void UpdateControl()
        {
            mView.IPsecRuleName = mIpSecRule.Name;
            mView.Description = mIpSecRule.Description;
            mView.Outbound = mIpSecRule.Outbound;
            mView.DestDeviceName = mIpSecRule.HostName;
            mView.DestIPAddress = mIpSecRule.DestIPAddress;
            mView.DestIPAddressLast = mIpSecRule.LastDestIPAddress;
            mView.SrcPort = mIpSecRule.SrcPort;
            mView.SrcPortLast = mIpSecRule.LastSrcPort;
            mView.DestPort = mIpSecRule.DestPort;
            mView.DestPortLast = mIpSecRule.LastDestPort;
            mView.Protocol = mIpSecRule.Protocol;
            mView.EncryptionAlgorithm = mIpSecRule.EncryptionAlgorithm;
            mView.AuthenticationAlgorithm = mIpSecRule.AuthenticationAlgorithm;
            mView.PresharedKey = mIpSecRule.PresharedKey;
            mView.RuleEnabled = mIpSecRule.Enabled;

            // call updateenables
            mView.UpdateEnables(true);
        }
    }
}
