/*
 * Manages the TCP/IP stream devices one job writes to. ValidateUsedIODevices builds deviceList
 * from the job's TCP/IP info entries, opening closed devices and dropping devices that no entry
 * uses, and Run then subscribes to each device's error and JobCanStop events. Write formats a
 * record for each info entry and hands it to the matching device, tagged with JobID, the job's
 * index in its manager. Stop asks each open device to stop for that ID, then either completes at
 * once or waits for JobCanStop events until no device still runs the job, and finally asks the job
 * control to fire its stopped event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild;


namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogIOStreamDeviceHandler : CogIODeviceHandlerBase, ICogIODeviceHandler
    {
        private bool _isRunning;
        /// <summary>
        /// Holds the job's index in its manager's job list, or -1 when the job has no manager or is
        /// not listed. It is passed to every device call and compared with the IDs in JobCanStop
        /// events.
        /// </summary>
        private int _jobID;
        private object _syncRunning = new object();

        public CogIOStreamDeviceHandler()
        {
            _isRunning = false;
            deviceList = new List<CogIODevice>();
            // This runs before any Subject is set, because a derived constructor sets it
            // afterwards, so the result here is -1; ValidateUsedIODevices recomputes it.
            JobID = FindJobID();
        }

        public int JobID
        {
            get
            {
                return _jobID;
            }
            set
            {
                _jobID = value;
            }
        }

        /// <summary>
        /// The value is only stored; no listed device is given the new capacity here.
        /// </summary>
        public int IOQueueCapacity
        {
            get
            {
                return _queueSize;
            }
            set
            {
                if (_queueSize != value)
                {
                    _queueSize = value;
                }
            }
        }

        public bool IsRunning
        {
            get
            {
                lock (_syncRunning)
                    return _isRunning;
            }
            set
            {
                lock (_syncRunning)
                    _isRunning = value;
            }
        }

        // Public Interface

        public void Clear()
        {
            // Clears this job's data on every listed device and marks the handler not running.
            if (deviceList.Count > 0)
            {
                CogIOTCPIP device;
                foreach (CogIOTCPIP device_loopVariable in deviceList)
                {
                    device = device_loopVariable;
                    device.Clear(JobID);
                }
            }
            IsRunning = false;
        }

        /// <summary>
        /// True when at least one listed device is enabled.
        /// </summary>
        private bool IsDeviceEnabled
        {
            get
            {
                int cnt = 0;
                if (deviceList.Count > 0)
                {
                    CogIOTCPIP device;
                    foreach (CogIOTCPIP device_loopVariable in deviceList)
                    {
                        device = device_loopVariable;
                        if (device.Enabled)
                            cnt += 1;
                    }
                }
                return cnt > 0;
            }
        }

        public void ValidateUsedIODevices()
        {
            // Returns early, leaving deviceList and JobID untouched, when the job has no TCP/IP
            // entries.
            if (Subject.IOInfoList == null)
                return;
            if (Subject.IOInfoList.TCPIPInfoList == null)
                return;
            if (Subject.IOInfoList.TCPIPInfoList.Count == 0)
                return;
            JobID = FindJobID();

            CogIOTCPIP tcpip;
            foreach (CogIOTCPIPInfo tcpInfo in Subject.IOInfoList.TCPIPInfoList)
            {
                // Contains keeps the same device object from being listed twice when several
                // entries resolve to it.
                tcpip = Subject.Manager.IODeviceList.GetTCPIPDevice(tcpInfo.Mode, tcpInfo.Host, tcpInfo.PortNumber);
                if (!deviceList.Contains(tcpip))
                    deviceList.Add(tcpip);
                if (!tcpip.IsDeviceOpen)
                    tcpip.Open();
            }
            // Runs backward for RemoveAt. The JobCanStop handler is detached from every listed
            // device, kept or not, so the next Run's subscription does not add a second copy.
            for (int i = deviceList.Count - 1; i > -1; i--)
            {
                tcpip = deviceList[i] as CogIOTCPIP;
                tcpip.JobCanStop -= new CogIOStreamJobCanStopEventHandler(Device_JobCanStop);
                if (!IsDeviceUsed(Subject.IOInfoList.TCPIPInfoList, tcpip))
                    deviceList.RemoveAt(i);
            }   
        }

        private bool IsDeviceUsed(CogIOTCPIPInfoList tcpList, CogIOTCPIP tcp)
        {
            foreach (CogIOTCPIPInfo tcpInfo in tcpList)
            {
                // A device counts as used when some entry matches it on mode, host and port
                // number.
                if (tcp.Mode == tcpInfo.Mode
     && tcp.Host == tcpInfo.Host 
     && tcp.PortNumber == tcpInfo.PortNumber)
                    return true;
            }
            return false;
        }

        public string ValidateIOConnections()
        {
            return string.Empty;
        }

        public void Run()
        {
            // Does nothing when there are no devices or every device is disabled, so IsRunning
            // stays false and a later Stop returns at once.
            if (deviceList.Count == 0)
                return;
            if (!IsDeviceEnabled)
                return;
            IsRunning = true;
            SubscribeAllEvents();
        }

        public void Stop()
        {
            if (deviceList.Count == 0)
                return;
            if (!IsDeviceEnabled)
                return;

            if (!IsRunning)
                return;

            // Only the error events are dropped here; JobCanStop stays attached so that open
            // devices can report completion later.
            UnsubscribeAllEvents();
            // Clearing on stop follows the discrete setting of IOClearQueueOnStop.
            bool clearQueue = _job.Manager.IOClearQueueOnStop == CogIOClearQueueOnStop.Discrete;
            int cnt = 0;
            foreach (CogIOTCPIP device in deviceList)
            {
                // Only open devices are asked to stop; closed ones lose their JobCanStop handler
                // and are counted instead.
                if (device.IsDeviceOpen)
                    device.Stop(JobID, clearQueue);
                else
                {
                    device.JobCanStop -= new CogIOStreamJobCanStopEventHandler(Device_JobCanStop);
                    cnt += 1;
                }
            }
            // Finishes at once when queues are cleared or no device still runs the job. Otherwise,
            // if every device was closed, it clears their data and finishes. Example: with two
            // devices, one open and still running and one closed, cnt is 1 of 2, so completion
            // waits for Device_JobCanStop.
            if (clearQueue || IsStopped)
            {
                foreach (CogIOTCPIP device in deviceList)
                {
                    device.JobCanStop -= new CogIOStreamJobCanStopEventHandler(Device_JobCanStop);
                    device.Stopped(JobID);                    
                }
                IsRunning = false;
                _job.JobControl.MaybeFireJobStopped();
            }
            else if (cnt == deviceList.Count)
            {
                foreach (CogIOTCPIP device in deviceList)
                {
                    device.Clear(JobID);
                    device.Stopped(JobID); 
                }
                IsRunning = false;
                _job.JobControl.MaybeFireJobStopped();
            }  
        }

        /// <summary>
        /// True when no listed device reports running for this JobID; an empty list counts as
        /// stopped.
        /// </summary>
        private bool IsStopped
        {
            get
            {
                if (deviceList.Count > 0)
                {
                    CogIOTCPIP device;
                    foreach (CogIOTCPIP device_loopVariable in deviceList)
                    {
                        device = device_loopVariable;
                        if (device.IsRunning(JobID))
                            return false;
                    }
                }
                return true;
            }
        }

        private void Device_JobCanStop(object sender, CogIOStreamJobCanStopEventArgs e)
        {
            // Events carrying another job's ID are ignored, and completion happens only once every
            // listed device has stopped running this job.
            if (JobID == e.JobID)
            {
                bool stopped = IsStopped;
                if (stopped)
                {
                    foreach (CogIOTCPIP device in deviceList)
                    {
                        device.JobCanStop -= new CogIOStreamJobCanStopEventHandler(Device_JobCanStop);
                        device.Stopped(JobID);
                    }
                    IsRunning = false;
                    _job.JobControl.MaybeFireJobStopped();
                }
            }
        }
        
        /// <summary>
        /// Detaches every handler, empties deviceList, clears the element list of every TCP/IP
        /// entry, and drops the job reference.
        /// </summary>
        public void Shutdown()
        {
            UnsubscribeAllEvents();
            if (deviceList.Count > 0)
            {
                foreach (CogIOTCPIP device in deviceList)
                {
                    device.JobCanStop -= new CogIOStreamJobCanStopEventHandler(Device_JobCanStop);
                }
                deviceList.Clear();
            }
            CogIOInfoList ioInfoList;
            if (_job != null)
            {
                if (_job.IOInfoList != null)
                {
                    ioInfoList = _job.IOInfoList;
                    if (_job.IOInfoList.TCPIPInfoList != null)
                    {
                        if (_job.IOInfoList.TCPIPInfoList.Count > 0)
                        {
                            foreach (CogIOTCPIPInfo tcpInfo in ioInfoList.TCPIPInfoList)
                                tcpInfo.ElementList.Clear();
                        }
                    }
                }
            }
            Subject = null;
            IsRunning = false;
        }

        public void Write(ICogRecord record)
        {
            Write(JobID, record);
        }

        public void Write(int jobID, ICogRecord record)
        {
            // Nothing is written while the manager has I/O disabled.
            if (!_job.Manager.IOEnable)
                return;
            CogIOTCPIP device;
            foreach (CogIOTCPIPInfo tcpInfo in _job.IOInfoList.TCPIPInfoList)
            {
                device = _job.Manager.IODeviceList.GetTCPIPDevice(tcpInfo.Mode, tcpInfo.Host, tcpInfo.PortNumber);
                // The message is the record's elements formatted with the device's delimiter,
                // followed by the device's terminator. A false return from the device is reported
                // as a stream queue overflow.
                if (!device.Write(jobID, CogIOStreamFormatter.GetFormattedString(record, tcpInfo.ElementList, device.OutputMessageDelimiter) + device.OutputMessageTerminator))
                    FireIOError(CogLocalizer.GetString(typeof(Core.Resources.CogResourceKeys), Core.Resources.CogResourceKeys.RkIOHandlerStreamQueueOverflow), CogIOErrorConstants.IOStreamQueueOverflowError);
            }
        }

        private void SubscribeAllEvents()
        {
            if (deviceList.Count > 0)
            {
                foreach (CogIOTCPIP device in deviceList)
                {
                    device.SocketReadError += new CogIOStreamErrorEventHandler(SocketReadError);
                    device.SocketWriteError += new CogIOStreamErrorEventHandler(SocketWriteError);
                    device.JobCanStop += new CogIOStreamJobCanStopEventHandler(Device_JobCanStop);
                }
            }
        }

        private void UnsubscribeAllEvents()
        {
            if (deviceList.Count > 0)
            {
                foreach (CogIOTCPIP device in deviceList)
                {
                    device.SocketReadError -= new CogIOStreamErrorEventHandler(SocketReadError);
                    device.SocketWriteError -= new CogIOStreamErrorEventHandler(SocketWriteError);
                }
            }
        }

        void SocketReadError(object sender, CogIOStreamErrorEventArgs e)
        {
            FireIOError(e.Message, CogIOErrorConstants.IOStreamDeviceReadError);
        }

        void SocketWriteError(object sender, CogIOStreamErrorEventArgs e)
        {
            FireIOError(e.Message, CogIOErrorConstants.IOStreamDeviceWriteError);
        }

        /// <summary>
        /// Performs a linear search by reference over the manager's jobs and returns the index of
        /// the first match.
        /// </summary>
        private int FindJobID()
        {
            if (_job == null || !_job.HasManager)
                return -1;
            for (int i = 0; i < _job.Manager.JobCount; i++)
            {
                if (_job.Manager.Job(i) == _job)
                    return i;
            }
            return -1;
        }
    }
}
