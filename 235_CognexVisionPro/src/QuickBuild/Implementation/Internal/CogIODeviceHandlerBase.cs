/*
 * Holds two pieces of I/O support. The first is a base class that stores the job a device handler
 * serves, its device list and its queue size, and reports I/O errors through that job. The second
 * is a static routine that strips one obsolete discrete device from a loaded job manager. It walks
 * the manager's discrete device list, the heartbeat line and the manager-level line slots, then
 * each job's line slots and discrete info entries, nulling or removing whatever names the obsolete
 * device, and it adjusts vision-tool links that no other I/O element still references.
 */
using System;
using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Shared state for device handlers: deviceList and _queueSize are left for derived classes to
    /// set up, and _job is set through Subject.
    /// </summary>
    internal class CogIODeviceHandlerBase
    {
        protected CogJob _job;

        protected List<CogIODevice> deviceList;
        protected int _queueSize;

        public CogIODeviceHandlerBase()
        {

        }

        public CogJob Subject
        {
            get { return _job; }
            set
            {
                if (_job == value)
                    return;

                _job = value;
            }
        }

        /// <summary>
        /// Errors are dropped when the job has a manager whose IOEnable is false. A job without a
        /// manager still gets OnIOError, and a null job reports nothing.
        /// </summary>
        public void FireIOError(String msg, CogIOErrorConstants errCode)
        {
            if (_job != null)
            {
                if (_job.HasManager)
                {
                    if (!_job.Manager.IOEnable)
                        return;
                }
                _job.OnIOError(msg, errCode);
            }
        }
    }

    internal class CogIORemoveUnsupportedDevices
    {
        const String obsoleteDevice1 = "Cognex 8601e";
        

        static private bool IsObsoleteDevice(String name)
        {
            if (name == obsoleteDevice1)
                return true;

            return false;
        }

        public static void RemoveObsoleteDevices(CogJobManager jobManager)
        {
            CogIODiscreteDevice device;
            if (jobManager.IODeviceList != null)
            {
                // Iterates from the end so that RemoveDiscreteDevice does not shift the indexes
                // still to be visited.
                for (int i = jobManager.IODeviceList.DiscreteDeviceCount - 1; i >= 0; i--)
                {
                    device = jobManager.IODeviceList.GetDiscreteDevice(i);
                    if (device != null)
                    {
                        if (IsObsoleteDevice(device.DeviceName))
                            jobManager.IODeviceList.RemoveDiscreteDevice(device);
                    }
                }
            }

            // A heartbeat line on the obsolete device is cleared to null rather than reassigned to
            // another device.
            CogIOOutputLineInfo heartbeat = jobManager.IOHeartbeat;
            if (heartbeat != null)
            {
                if (IsObsoleteDevice(heartbeat.DeviceName))
                    jobManager.IOHeartbeat = null;
            }

            // The manager-level slots are reached without null tests on IOInfoList or
            // DiscreteInfoList, so both must exist here; the per-job lists below are null-checked.
            CheckOutputLineInfoList(jobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList);
            CheckInputLineInfoList(jobManager.IOInfoList.DiscreteInfoList.InputLineInfoList);
            for (int i = 0; i < jobManager.JobCount; i++)
            {
                CogJob job = jobManager.Job(i);
                if (job.IOInfoList != null)
                {
                    if (job.IOInfoList.DiscreteInfoList != null)
                    {
                        CheckOutputLineInfoList(job.IOInfoList.DiscreteInfoList.OutputLineInfoList);
                        CheckInputLineInfoList(job.IOInfoList.DiscreteInfoList.InputLineInfoList);
                        CogIODiscreteInfo discreteInfo;
                        // Runs backward because Remove(j) deletes by index.
                        for (int j = job.IOInfoList.DiscreteInfoList.Count - 1; j >= 0; j--)
                        {
                            discreteInfo = job.IOInfoList.DiscreteInfoList[j];
                            if (IsObsoleteDevice(discreteInfo.DeviceName))
                            {
                                foreach (CogIODiscreteElement disElement in discreteInfo.DiscreteElementList)
                                {
                                    // The count includes this element itself, so a value below 2
                                    // means no other discrete or TCP/IP element uses the property,
                                    // and only then is the link's real-time use removed. Example:
                                    // a property listed once here and once in a TCP/IP element
                                    // counts 2, so its link is kept.
                                    if (CogIORemoveUnsupportedDevices.PropertyUsedCount(job, disElement.Property) < 2)
                                        CogIORemoveUnsupportedDevices.RemoveRealTimeQueueLink(job, disElement.Property);
                                }
                                // The elements are cleared after counting for this entry, so later
                                // obsolete entries in the loop no longer see them in
                                // PropertyUsedCount.
                                discreteInfo.DiscreteElementList.Clear();
                                job.IOInfoList.DiscreteInfoList.Remove(j);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Counts how many of the job's I/O elements name the given property, across every discrete
        /// info entry and, when present, every TCP/IP info entry. DiscreteInfoList must be
        /// non-null.
        /// </summary>
        static internal int PropertyUsedCount(CogJob job, string property)
        {
            int count = 0;
            CogIODiscreteInfoList DIList = job.IOInfoList.DiscreteInfoList;
            foreach (CogIODiscreteInfo dInfo in DIList)
                foreach (CogIODiscreteElement element in dInfo.DiscreteElementList)
                {
                    if (element.Property == property)
                        count++;
                }
            if ((job.IOInfoList.TCPIPInfoList != null) && (job.IOInfoList.TCPIPInfoList.Count > 0))
            {
                CogIOTCPIPInfoList tcpipInfoList = job.IOInfoList.TCPIPInfoList;
                foreach (CogIOTCPIPInfo InfoObj in tcpipInfoList)
                {
                    foreach (CogIOStreamElement element in InfoObj.ElementList)
                    {
                        if (element.Property == property)
                            count++;
                    }
                }
            }
            return count;
        }

        static internal void RemoveRealTimeQueueLink(CogJob job, String linkName)
        {
            try
            {
                // Returns without action for a null job or for an empty or null link name.
                if (job == null || linkName == String.Empty || linkName == "" || linkName == null)
                    return;
                CogVTLink link = job.VisionToolLink(linkName);
                // XOR flips the RealTime bit in the link's destination flags; if what remains is
                // anything other than User, the link is removed from the job. Any exception raised
                // during the lookup or the update is swallowed.
                link.DestinationQueue = link.DestinationQueue ^ CogDestinationQueueConstants.RealTime;
                if (link.DestinationQueue != CogDestinationQueueConstants.User)
                    job.VisionToolLinkRemove(link);
            }
            catch { }
        }

        // Remove Obsolete Devices
        static internal CogIOOutputLineInfo RemoveOutputLineInfo(CogIOOutputLineInfo oInfo)
        {
            // Returns null for a line on the obsolete device and returns the input unchanged
            // otherwise, including null, so callers can assign the result straight back into the
            // slot.
            if (oInfo != null)
            {
                if (CogIORemoveUnsupportedDevices.IsObsoleteDevice(oInfo.DeviceName))
                    return null;
            }
            return oInfo;
        }

        /// <summary>
        /// Each of the five output line slots is reassigned through RemoveOutputLineInfo, so only
        /// slots on the obsolete device change.
        /// </summary>
        static internal void CheckOutputLineInfoList(CogIOOutputLineInfoList oList)
        {
            oList.AcqCompleteInfo = CogIORemoveUnsupportedDevices.RemoveOutputLineInfo(oList.AcqCompleteInfo);
            oList.DataReadyInfo = CogIORemoveUnsupportedDevices.RemoveOutputLineInfo(oList.DataReadyInfo);
            oList.PulsedJobRunningInfo = CogIORemoveUnsupportedDevices.RemoveOutputLineInfo(oList.PulsedJobRunningInfo);
            oList.LevelJobRunningInfo = CogIORemoveUnsupportedDevices.RemoveOutputLineInfo(oList.LevelJobRunningInfo);
            oList.MovePartInfo = CogIORemoveUnsupportedDevices.RemoveOutputLineInfo(oList.MovePartInfo);
        }

        static internal CogIOInputLineInfo RemoveInputLineInfo(CogIOInputLineInfo iInfo)
        {
            if (iInfo != null)
            {
                if (CogIORemoveUnsupportedDevices.IsObsoleteDevice(iInfo.DeviceName))
                    return null;
            }
            return iInfo;
        }

        /// <summary>
        /// Uses the same reassign-through-filter pattern for the four input line slots.
        /// </summary>
        static internal void CheckInputLineInfoList(CogIOInputLineInfoList iList)
        {
            iList.EStop = CogIORemoveUnsupportedDevices.RemoveInputLineInfo(iList.EStop);
            iList.OnLine = CogIORemoveUnsupportedDevices.RemoveInputLineInfo(iList.OnLine);
            iList.RunContinuously = CogIORemoveUnsupportedDevices.RemoveInputLineInfo(iList.RunContinuously);
            iList.RunOnce = CogIORemoveUnsupportedDevices.RemoveInputLineInfo(iList.RunOnce);
        }
    }
}
