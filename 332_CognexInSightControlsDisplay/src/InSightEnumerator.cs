/*
 * Lists the hosts known to the ISP client of one SolmetorInSight instance as Explorer devices.
 * GetSensorList sends a host-list request and then wraps each entry of the client's host table in
 * an InSightDevice that shares the same SolmetorInSight. Refresh sends the request with its flag
 * set to true and then notifies SensorListChanged subscribers, who can call GetSensorList for the
 * new list.
 */
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Display
{
    internal class InSightEnumerator : ISolmetorDeviceEnumerator
    {
        private ISolmetorExplorer mExplorer;
        private readonly SolmetorInSight mInSight;
        /// <summary>
        /// Backing delegate for the explicit SensorListChanged accessors; Refresh invokes it
        /// directly after a null check.
        /// </summary>
        private SensorListChangedEventHandler mSensorListChanged;

        public InSightEnumerator(SolmetorInSight insight)
        {
            mInSight = insight;
        }

        /// <summary>
        /// Only stored and returned here; no method of this class reads it.
        /// </summary>
        public ISolmetorExplorer ExplorerContext
        {
            get { return mExplorer; }
            set { mExplorer = value; }
        }

        public string GroupName
        {
            get { return InSightDisplay.EnumeratorGroupName; }
        }

        public System.Drawing.Bitmap Image
        {
            // Image and LargeImage fetch the same emulator icon and differ only in the second
            // argument.
            get { return Cognex.Explorer.ExplorerImageList.GetIcon(ExplorerIcons.SolmetorEmulator, false, true); }
        }

        public System.Drawing.Bitmap LargeImage
        {
            get { return Cognex.Explorer.ExplorerImageList.GetIcon(ExplorerIcons.SolmetorEmulator, true, true); }
        }

        public event SensorListChangedEventHandler SensorListChanged
        {
            add { mSensorListChanged += value; }
            remove { mSensorListChanged -= value; }
        }

        public ISolmetorDevice[] GetSensorList()
        {
            var list = new System.Collections.ArrayList();
            SolmetorIspClient isp = mInSight.GetInternalIsp();
            isp.SendRequestHostList(false);
            var hostTable = isp.HostTable;
            foreach (SolmetorHost host in hostTable)
            {
                list.Add(new InSightDevice(host, mInSight));
            }
            // The array is typed as ISolmetorDevice so the cast succeeds. No hosts gives an empty
            // array.
            return (ISolmetorDevice[]) list.ToArray(typeof (ISolmetorDevice));
        }

        public void Refresh()
        {
            mInSight.GetInternalIsp().SendRequestHostList(true);
            
            if (mSensorListChanged != null)
            {
                // Passes null as the event args, so handlers must not dereference them.
                mSensorListChanged(this, null);
            }
        }

        public bool IsInitialized
        {
            // Always reports true; this class has no setup step to wait for.
            get { return true; }
        }
    }
}
