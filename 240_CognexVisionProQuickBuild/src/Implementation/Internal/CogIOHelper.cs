/*
 * Keeps the job manager's discrete and TCP/IP I/O settings in step as devices, lines and commands
 * are added, replaced or removed. Input commands are held in named slots (RunOnce,
 * RunContinuously, OnLine, EStop) on each job and on the manager, output signals in named output
 * slots, and linked result properties in per-device element lists. The remove and replace methods
 * clear those slots first and then call DisableLine or EnableLine, so a hardware line is released
 * only once nothing refers to it. Link helpers set or clear the RealTime queue flag on a job's
 * vision tool links to match whether a property is still wired to an output. All members are
 * static and share no state of their own; every piece of state lives in the CogJobManager and
 * CogJob objects passed in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.QuickBuild.Controls.Resources;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    // Various helper functions to get job manager IO config to save/load in our data structures
    class CogIOHelper
    {
        public CogIOHelper() { }

        /// <summary>
        /// Exact, case-sensitive matches only. These three names share one index space in
        /// GetNextAvailableDiscreteDeviceIndex. A null name simply yields false here.
        /// </summary>
        private static bool IsMCDeviceTypeName(string devName)
        {
            return ((devName == "PCI-DIO24") ||
                    (devName == "PCI-DIO24/S") ||
                    (devName == "USB-1024LS"));
        }

        /// <summary>
        /// Prefix test, so any name beginning with this text counts as part of the 860x family. A
        /// null name throws, as it does in the two prefix tests below.
        /// </summary>
        private static bool Is860xDeviceTypeName(string devName)
        {
            return devName.StartsWith("Cognex 860");
        }

        /// <summary>
        /// Both prefixes belong to one family, so GetNextAvailableDiscreteDeviceIndex gives 8504
        /// and 8514 devices indices from a single shared pool.
        /// </summary>
        private static bool Is8504DeviceTypeName(string devName)
        {
            return ((devName.StartsWith("Cognex 8504")) ||
                    (devName.StartsWith("Cognex 8514")));
        }

        private static bool Is8501DeviceTypeName(string devName)
        {
            return ((devName.StartsWith("Cognex 8501")) ||
                    (devName.StartsWith("Cognex 8511")));
        }

        /// <summary>
        /// Returns the lowest index not yet taken by a device of the same kind, so a new device
        /// gets a free (name, index) pair. The four families of names each use their own matching
        /// rule; any other name is compared exactly. When every index below DiscreteDeviceCount is
        /// taken, the result is DiscreteDeviceCount itself; with an empty device list it is 0.
        /// </summary>
        public static int GetNextAvailableDiscreteDeviceIndex(string devName, CogJobManager jobManager)
        {
            int idx = 0;

            if (IsMCDeviceTypeName(devName))
            {   // for Motion Control devices     
                // Tries each candidate index in turn, starting at 0. For each one, the inner loop
                // scans the whole device list for any MC-type device that already holds it.
                while (idx < jobManager.IODeviceList.DiscreteDeviceCount)
                {
                    int j = 0;
                    while (j < jobManager.IODeviceList.DiscreteDeviceCount)
                    {
                        CogIODiscreteDevice dev = jobManager.IODeviceList.GetDiscreteDevice(j);

                        if ((IsMCDeviceTypeName(dev.DeviceName) &&
                            (dev.DeviceIndex == idx)))
                        {   // found a match, stop looking through list
                            break;
                        }
                        j++;
                    }

                    // The inner loop reaching the end means no MC-type device holds idx. The index
                    // is also skipped if IsAnotherDeviceNamePresent reports a conflict. Example:
                    // MC devices at indices 0 and 1 with a count of 2 make both candidates fail,
                    // so the loop ends with idx 2.
                    if ((j == jobManager.IODeviceList.DiscreteDeviceCount) &&
                        (!jobManager.IODeviceList.IsAnotherDeviceNamePresent(devName, idx)))
                    {   // this device & index is available
                        break;
                    }

                    idx++;
                }
            }
            else if (Is8501DeviceTypeName(devName))
            {   // for combined 85x1 devices
                // Prefixes, not full names. FindNextAvailableIndex matches with StartsWith, so an
                // 8501 and an 8511 device both draw from one index space. Example: 8501 at 0 and
                // 8511 at 1 gives 2.
                List<string> devNames = new List<string>();
                devNames.Add("Cognex 8501");
                devNames.Add("Cognex 8511");

                idx = FindNextAvailableIndex(devNames, jobManager);
            }
            else if (Is860xDeviceTypeName(devName))
            {   // for combined 860x devices  
                List<string> devNames = new List<string>();
                devNames.Add("Cognex 860");

                idx = FindNextAvailableIndex(devNames, jobManager);
            }
            else if (Is8504DeviceTypeName(devName))
            { // for combined 85x4 devices
                List<string> devNames = new List<string>();
                devNames.Add("Cognex 8504");
                devNames.Add("Cognex 8514");

                idx = FindNextAvailableIndex(devNames, jobManager);
            }
            else
            {
                // Other devices compare names exactly, so indices are shared only with devices of
                // the identical name. Example: "X" at 0 and "Y" at 0, asking for "X": index 0 is
                // taken, index 1 is free, so 1 is returned.
                while (idx < jobManager.IODeviceList.DiscreteDeviceCount)
                {
                    int jj = 0;
                    while (jj < jobManager.IODeviceList.DiscreteDeviceCount)
                    {
                        CogIODiscreteDevice dev = jobManager.IODeviceList.GetDiscreteDevice(jj);

                        if ((dev.DeviceName == devName) && (dev.DeviceIndex == idx))
                        { // found a match, stop looking through list
                            break;
                        }
                        jj++;
                    }

                    // No device with this exact name uses idx, so it is returned at once.
                    if (jj == jobManager.IODeviceList.DiscreteDeviceCount)
                    {   // this device & index is available
                        return idx;
                    }

                    idx++;
                }
            }

            return idx;
        }

        /// <summary>
        /// Collects the index of every device whose name starts with any of the given prefixes. It
        /// then returns the smallest non-negative integer missing from that list. Duplicate indices
        /// are kept in the list.
        /// </summary>
        private static int FindNextAvailableIndex(List<string> devNames, CogJobManager jobManager)
        {
            int idx = 0;
            List<int> usedIndices = new List<int>();

            for (int j = 0; j < jobManager.IODeviceList.DiscreteDeviceCount; j++)
            {
                CogIODiscreteDevice dev = jobManager.IODeviceList.GetDiscreteDevice(j);
                foreach (string devName in devNames)
                {
                    if (dev.DeviceName.StartsWith(devName))
                    {
                        usedIndices.Add(dev.DeviceIndex);
                    }
                }
            }

            // Capping the search at usedIndices.Count is enough, because n used entries cannot
            // cover more than n distinct values. Example: used {0, 2} finds 1 missing; used {0, 1}
            // exhausts the loop and returns 2.
            while (idx < usedIndices.Count)
            {
                bool found = false;
                for (int i = 0; i < usedIndices.Count; i++)
                {
                    if (usedIndices[i] == idx)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {   // found a device & index that's not in use
                    break;
                }
                idx++;
            }
            return idx;
        }

        /// <summary>
        /// Counts every discrete output element and every TCP/IP stream element of the job that
        /// refers to this property path. Duplicates count separately. Callers compare the result
        /// with 0 or 1 to decide whether a RealTime link is still needed.
        /// </summary>
        public static int PropertyUsedCount(CogJob job, string property)
        {
            int usedCount = 0;

            // Check discrete output lines for used property paths
            CogIODiscreteInfoList discreteList = job.IOInfoList.DiscreteInfoList;
            // DiscreteInfoList is used without a null test, so the job must already have one. The
            // TCP/IP list below is skipped when null or empty.
            foreach (CogIODiscreteInfo info_i in discreteList)
            {
                foreach (CogIODiscreteElement elem_i in info_i.DiscreteElementList)
                {
                    if (elem_i.Property == property)
                    {
                        usedCount++;
                    }
                }
            }

            // Check TCPIP output streams for used property paths
            if ((job.IOInfoList.TCPIPInfoList != null) && (job.IOInfoList.TCPIPInfoList.Count > 0))
            {
                CogIOTCPIPInfoList tcpipList = job.IOInfoList.TCPIPInfoList;

                foreach (CogIOTCPIPInfo info_i in tcpipList)
                {
                    foreach (CogIOStreamElement elem_i in info_i.ElementList)
                    {
                        if (elem_i.Property == property)
                        {
                            usedCount++;
                        }
                    }
                }
            }

            return usedCount;
        }

        // Find job index
        public static int FindJobIndex(CogJobManager manager, CogJob job)
        {
            // Linear search by the == operator on CogJob. Returns the first position found, or -1
            // when the job is not in the manager.
            for (int i = 0; i < manager.JobCount; i++)
            {
                if (manager.Job(i) == job)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Compares names with string.Equals, which is ordinal and case-sensitive, and returns the
        /// first job with that name. Returns -1 when none matches, including when jobName is null
        /// and every job has a name.
        /// </summary>
        public static int FindJobIndex(CogJobManager manager, string jobName)
        {
            for (int i = 0; i < manager.JobCount; i++)
            {
                if (string.Equals(manager.Job(i).Name, jobName))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// For an MCB device the answer comes from its own state. A disabled line gives
        /// LineNotEnabled. A line on a port set to InputOutputPair gives BiDirectionalLine. Any
        /// other enabled line gives PairedLine. Every other device is treated as a frame grabber
        /// and asked directly.
        /// </summary>
        public static CogIOLineStatus GetLineStatus(CogIODiscreteDevice device, int line, bool input)
        {
            CogIOMCB mcDev = device as CogIOMCB;

            if (mcDev != null)
            {
                if (!mcDev.GetLineEnabled(line))
                {
                    return CogIOLineStatus.LineNotEnabled;
                }
                if (mcDev.GetPortDirection(mcDev.GetPortFromLine(line)) == CogIOMCBPortDirectionConstants.InputOutputPair)
                {
                    return CogIOLineStatus.BiDirectionalLine;
                }
                return CogIOLineStatus.PairedLine;
            }

            CogIOFrameGrabber fg = device as CogIOFrameGrabber;
            // The 8600 overload takes the direction too, because its status depends on whether the
            // line is queried as an input or as an output.
            if (device is CogIO8600)
            {
                return fg.GetLineStatus(line, input);
            }
            return fg.GetLineStatus(line);
        }

        /// <summary>
        /// Returns true for exactly three statuses: LineNotEnabled, PairedLine and
        /// BiDirectionalLine. EnableLine uses this to decide whether a direction must be picked
        /// when a line is switched on.
        /// </summary>
        public static bool IsBiDirectionalLine(CogIOLineStatus status)
        {
            if ((status == CogIOLineStatus.LineNotEnabled) ||
                (status == CogIOLineStatus.PairedLine) ||
                (status == CogIOLineStatus.BiDirectionalLine))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// MCB devices only get their enabled flag set, and the direction argument is ignored for
        /// them. Devices that are neither MCB nor frame grabber are left untouched.
        /// </summary>
        public static void EnableLine(CogIODiscreteDevice device, bool input, int line, bool enabled)
        {
            CogIOMCB mcDev = device as CogIOMCB;

            if (mcDev != null)
            {
                mcDev.SetLineEnabled(line, enabled);
                return;
            }

            CogIOFrameGrabber fg = device as CogIOFrameGrabber;
            if (fg == null)
            {
                return;
            }

            // The status is read before any change, so the choice below reflects how the line was
            // configured before this call.
            CogIOLineStatus lineStatus = GetLineStatus(device, line, input);

            // Enabling a line that reports one of the three statuses accepted by
            // IsBiDirectionalLine assigns it a direction instead of just switching it on.
            // Disabling always takes the plain EnableLine path below.
            if (enabled && IsBiDirectionalLine(lineStatus))
            {   // set input or output as line may be bi-directional
                if (input)
                {
                    fg.SetInputLine(line);
                }
                else
                {
                    fg.SetOutputLine(line);
                }
            }
            else
            {
                // 8600 grabbers keep input and output enables separately, so the direction is
                // passed through; other grabbers take only line and flag.
                if (fg is CogIO8600)
                {
                    fg.EnableLine(line, enabled, input);
                    return;
                }
                fg.EnableLine(line, enabled);
            }
        }

        /// <summary>
        /// Looks the device up by name and index, then switches the line off in the given
        /// direction. It does not check whether any job still uses the line; callers such as
        /// ReplaceCogJobInputLine check InputLineStillUsed first.
        /// </summary>
        public static void DisableLine(CogJobManager manager, string deviceName, int deviceIndex, int line, bool input)
        {
            CogIODiscreteDevice device = manager.IODeviceList.GetDiscreteDevice(deviceName, deviceIndex);
            EnableLine(device, input, line, false);
        }

        /// <summary>
        /// Checks the manager-level input slots in the order RunContinuously, RunOnce, OnLine,
        /// EStop. Only the first slot that matches device, index and line is cleared; later slots
        /// with the same line are kept.
        /// </summary>
        public static void RemoveInputLineFromJobManager(CogJobManager manager, string devName, int devIndex, int line)
        {
            CogIOInputLineInfoList inputList = manager.IOInfoList.DiscreteInfoList.InputLineInfoList;

            if (CogIOInputLineMatch(inputList.RunContinuously, devName, devIndex, line))
            {
                inputList.RunContinuously = null;
                return;
            }
            if (CogIOInputLineMatch(inputList.RunOnce, devName, devIndex, line))
            {
                inputList.RunOnce = null;
                return;
            }
            if (CogIOInputLineMatch(inputList.OnLine, devName, devIndex, line))
            {
                inputList.OnLine = null;
                return;
            }
            if (CogIOInputLineMatch(inputList.EStop, devName, devIndex, line))
            {
                inputList.EStop = null;
            }
        }

        /// <summary>
        /// Only the heartbeat output and the level job-running output live at manager level. The
        /// heartbeat is tested first and wins if both match.
        /// </summary>
        public static void RemoveOutputLineFromJobManager(CogJobManager manager, string devName, int devIndex, int line)
        {
            CogIOOutputLineInfoList outputList = manager.IOInfoList.DiscreteInfoList.OutputLineInfoList;

            if (CogIOOutputLineMatch(manager.IOHeartbeat, devName, devIndex, line))
            {
                manager.IOHeartbeat = null;
                return;
            }
            if (CogIOOutputLineMatch(outputList.LevelJobRunningInfo, devName, devIndex, line))
            {
                outputList.LevelJobRunningInfo = null;
            }
        }

        /// <summary>
        /// Clears the slot whose localized command text equals command. Any other text changes
        /// nothing. The comparison is against the current localized string, and a null command
        /// throws on Equals.
        /// </summary>
        public static void RemoveInputLineFromCogJob(CogJob job, string command)
        {
            if (job == null)
            {
                return;
            }

            CogIOInputLineInfoList inputList = job.IOInfoList.DiscreteInfoList.InputLineInfoList;

            if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")))
            {   // trigger command
                inputList.RunOnce = null;
            }
            else if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")))
            {   // run continuously command
                inputList.RunContinuously = null;
            }
        }

        /// <summary>
        /// RunContinuously is tested first, so if both slots hold the same line only that slot is
        /// cleared on this call.
        /// </summary>
        public static void RemoveInputLineFromCogJob(CogJob job, string devName, int devIndex, int line)
        {
            if (job == null)
            {
                return;
            }

            CogIOInputLineInfoList inputList = job.IOInfoList.DiscreteInfoList.InputLineInfoList;

            if (CogIOInputLineMatch(inputList.RunContinuously, devName, devIndex, line))
            { // RunContinuously
                inputList.RunContinuously = null;
            }
            else if (CogIOInputLineMatch(inputList.RunOnce, devName, devIndex, line))
            { // RunOnce
                inputList.RunOnce = null;
            }
        }

        /// <summary>
        /// Removes the first use of the output line that it finds. The five named signal slots are
        /// checked first, then the linked-property elements of every discrete info for the same
        /// device. title is only used as the caption of error messages shown while removing links.
        /// </summary>
        public static void RemoveOutputLineFromCogJob(CogJob job, string devName, int devIndex, int outputLine, string title)
        {
            if (job == null)
            {
                return;
            }

            CogIODiscreteInfoList info = job.IOInfoList.DiscreteInfoList;

            if (CogIOOutputLineMatch(info.OutputLineInfoList.AcqCompleteInfo, devName, devIndex, outputLine))
            {   // AcqCompleteInfo
                info.OutputLineInfoList.AcqCompleteInfo = null;
                return;
            }
            if (CogIOOutputLineMatch(info.OutputLineInfoList.DataReadyInfo, devName, devIndex, outputLine))
            {   // DataReadyInfo
                info.OutputLineInfoList.DataReadyInfo = null;
                return;
            }
            if (CogIOOutputLineMatch(info.OutputLineInfoList.PulsedJobRunningInfo, devName, devIndex, outputLine))
            {   // OutputLineInfoList.PulsedJobRunningInfo
                info.OutputLineInfoList.PulsedJobRunningInfo = null;
                return;
            }
            if (CogIOOutputLineMatch(info.OutputLineInfoList.LevelJobRunningInfo, devName, devIndex, outputLine))
            {   // OutputLineInfoList.LevelJobRunningInfo
                info.OutputLineInfoList.LevelJobRunningInfo = null;
                return;
            }
            if (CogIOOutputLineMatch(info.OutputLineInfoList.MovePartInfo, devName, devIndex, outputLine))
            {   // OutputLineInfoList.MovePartInfo
                info.OutputLineInfoList.MovePartInfo = null;
                return;
            }

            // check DiscreteInfoList
            foreach (CogIODiscreteInfo info_i in info)
            {
                // Device name and index must both equal the given values for any of this device's
                // elements to be removed.
                if ((info_i.DeviceName == devName) && (info_i.DeviceIndex == devIndex))
                {
                    foreach (CogIODiscreteElement elem_j in info_i.DiscreteElementList)
                    {
                        if (elem_j.Line == outputLine)
                        {   //found match to remove
                            // The element is removed while its list is being enumerated. The break
                            // right after keeps the enumeration from continuing over the changed
                            // list.
                            info_i.DiscreteElementList.Remove(elem_j);
                            // The count is taken after removal, so 0 means no other discrete or
                            // TCP/IP element still uses the property and its RealTime link can go.
                            if (PropertyUsedCount(job, elem_j.Property) == 0)
                            {   //This is the last use of this previously linked property so remove the line.
                                RemoveRealTimeQueueLink(job, elem_j.Property, title);
                            }
                            // Only the first element on this line is removed per discrete info.
                            // Other infos for the same device are still checked.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Points the job's RunOnce or RunContinuously slot at a new line, chosen by the localized
        /// command text. An old line that differs from the new one is dropped, and switched off in
        /// hardware if nothing else uses it. With addNew false this only removes a differing old
        /// line; a slot that already matches stays as it is.
        /// </summary>
        public static void ReplaceCogJobInputLine(CogJob job, string devName, int devIndex, int line,
                                                  string command, bool addNew)
        {
            CogIOInputLineInfoList inputList = job.IOInfoList.DiscreteInfoList.InputLineInfoList;
            CogIOInputLineInfo prevInfo;

            if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")))
            {   // run continuously command
                prevInfo = inputList.RunContinuously;                   

                // remove prev input line if it doesn't match new one
                if ((prevInfo != null) &&
                    !CogIOInputLineMatch(prevInfo, devName, devIndex, line))
                {   // remove old device reference from job
                    // The slot is cleared before the usage check. InputLineStillUsed never looks
                    // at this job, so the old line counts as used only if another job or the
                    // manager refers to it.
                    inputList.RunContinuously = null;

                    // Stops one job from switching off a trigger line that another job or a
                    // manager-level command such as EStop or OnLine still relies on.
                    if (!InputLineStillUsed(job, prevInfo.DeviceName, prevInfo.DeviceIndex, prevInfo.InputLine))
                    {   // only disable input line if it isn't being used anywhere else now
                        CogIOHelper.DisableLine(job.Manager, prevInfo.DeviceName, prevInfo.DeviceIndex,
                                                prevInfo.InputLine, true);
                    }
                }
                // A fresh info object is stored even when the old one matched, so afterwards the
                // slot always holds exactly (devName, devIndex, line).
                if (addNew)
                {   // add new device reference
                    inputList.RunContinuously = new CogIOInputLineInfo(devName, devIndex, line);                 
                }

            }
            else if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")))
            {   // trigger command
                prevInfo = inputList.RunOnce;
                
                // remove prev input line if it doesn't match new one
                if ((prevInfo != null) &&
                    !CogIOInputLineMatch(prevInfo, devName, devIndex, line))
                {   // remove old device reference from job
                    inputList.RunOnce = null;

                    if (!InputLineStillUsed(job, prevInfo.DeviceName, prevInfo.DeviceIndex, prevInfo.InputLine))
                    {   // only disable input line if it isn't being used anywhere else now
                        CogIOHelper.DisableLine(job.Manager, prevInfo.DeviceName, prevInfo.DeviceIndex,
                                                prevInfo.InputLine, true);
                    }
                }
                if (addNew)
                {   // add new device reference
                    inputList.RunOnce = new CogIOInputLineInfo(devName, devIndex, line);                      
                }
            }
        }

        // Check if the job already has the same device & line used for this command
        public static bool CogJobSameInputCommandAndDevice(CogJob job, string devName, int devIndex, int inputLine,
                                                           string command, out CogIOInputLineInfo info)
        {
            // info receives the job's current slot value even when it does not match, so callers
            // can see what is configured there. It stays null for an unrecognised command, which
            // also returns false.
            info = null;

            if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")))
            {   // trigger command
                info = job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce;
                return CogIOInputLineMatch(info, devName, devIndex, inputLine);
            }
            else if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")))
            {   // run continuously command
                info = job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously;
                return CogIOInputLineMatch(info, devName, devIndex, inputLine);
            }
            return false;
        }

        /// <summary>
        /// Returns the job's RunOnce or RunContinuously info for the matching localized command. It
        /// returns null for any other text or when the slot is empty.
        /// </summary>
        public static CogIOInputLineInfo GetCogJobInputCommandInfo(CogJob job, string command)
        {
            if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")))
            {   // trigger command
                return job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce;
            }
            else if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")))
            {   // run continuously command
                return job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously;
            }
            return null;
        }
             
        /// <summary>
        /// Returns true if any job other than targetJob uses the line for RunContinuously or
        /// RunOnce. It also returns true if any of the four manager-level input slots uses it. Jobs
        /// without IO info or discrete info are skipped, but the manager's lists are read without
        /// null tests.
        /// </summary>
        public static bool InputLineStillUsed(CogJob targetJob, string devName, int devIndex, int line)
        {
            CogJobManager manager = targetJob.Manager;

            // Check all the jobs to see if they are using this input line for trigger
            for (int i = 0; i < manager.JobCount; i++)
            {
                CogJob job = manager.Job(i);
                // The target job is left out on purpose, so callers get a usage count from
                // everyone else. That is the check needed before changing the target's own
                // assignment.
                if (job != targetJob)
                {   // Don't check the target job, only the others
                    if ((job.IOInfoList != null) &&
                        (job.IOInfoList.DiscreteInfoList != null))
                    {
                        CogIODiscreteInfoList discrList = job.IOInfoList.DiscreteInfoList;

                        if (CogIOInputLineMatch(discrList.InputLineInfoList.RunContinuously, devName, devIndex, line))
                        {
                            return true;
                        }
                        if (CogIOInputLineMatch(discrList.InputLineInfoList.RunOnce, devName, devIndex, line))
                        {
                            return true;
                        }
                    }
                }
            }

            // Manager-level commands count as uses too, so a line wired to EStop or OnLine is
            // never reported free.
            if (CogIOInputLineMatch(manager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop, devName, devIndex, line))
            {
                return true;
            }
            if (CogIOInputLineMatch(manager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine, devName, devIndex, line))
            {
                return true;
            }
            if (CogIOInputLineMatch(manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, devName, devIndex, line))
            {
                return true;
            }
            if (CogIOInputLineMatch(manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, devName, devIndex, line))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a comma-separated list, with no spaces, of the names of jobs whose slot for this
        /// command is set, on any device or line. Example: jobs A and C have RunOnce set, so the
        /// result is "A,C". Returns an empty string when none do or the command is not recognised.
        /// </summary>
        public static string FindJobsUsingInputCommand(CogJobManager manager, string command)
        {
            string jobs = string.Empty;
            CogIOInputLineInfoList inputList;

            if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")))
            {   // trigger command
                for (int i = 0; i < manager.JobCount; i++)
                {
                    inputList = manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList;
                    if (inputList.RunOnce != null)
                    {   // device & line in use for this command
                        // The separator goes in only from the second name on, so the string
                        // neither starts nor ends with a comma.
                        if (jobs != string.Empty)
                        {
                            jobs += ",";
                        }
                        jobs += manager.Job(i).Name;
                    }
                }
            }
            else if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")))
            {   // run continuously command
                for (int i = 0; i < manager.JobCount; i++)
                {
                    inputList = manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList;
                    if (inputList.RunContinuously != null)
                    {   // device & line in use for this command
                        if (jobs != string.Empty)
                        {
                            jobs += ",";
                        }
                        jobs += manager.Job(i).Name;
                    }
                }
            }
            return jobs;
        }


        /// <summary>
        /// Same name list as the overload above; info also returns the slot of the first listed job
        /// in job order. It stays null when no job uses the command.
        /// </summary>
        public static string FindJobsUsingInputCommand(CogJobManager manager, string command, out CogIOInputLineInfo info)
        {
            info = null;
            string jobs = string.Empty;
            CogIOInputLineInfoList inputList;

            if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")))
            {   // trigger command
                for (int i = 0; i < manager.JobCount; i++)
                {
                    inputList = manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList;
                    if (inputList.RunOnce != null)
                    {   // device & line in use for this command
                        if (jobs != string.Empty)
                        {
                            jobs += ",";
                        }
                        jobs += manager.Job(i).Name;

                        // Later jobs do not overwrite info, even if their slot points to a
                        // different device or line.
                        if (info == null)
                        {
                            info = inputList.RunOnce;
                        }
                    }
                }
            }
            else if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")))
            {   // run continuously command
                for (int i = 0; i < manager.JobCount; i++)
                {
                    inputList = manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList;
                    if (inputList.RunContinuously != null)
                    {   // device & line in use for this command
                        if (jobs != string.Empty)
                        {
                            jobs += ",";
                        }
                        jobs += manager.Job(i).Name;

                        if (info == null)
                        {
                            info = inputList.RunContinuously;
                        }
                    }
                }
            }
            return jobs;
        }

        /// <summary>
        /// For every job with this command's slot set, switches that line off in hardware and then
        /// clears the slot. Unlike ReplaceCogJobInputLine, it does not call InputLineStillUsed, so
        /// a line shared with a manager-level command is switched off too.
        /// </summary>
        public static void ResetJobsUsingInputLine(CogJobManager manager, string command)
        {
            if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")))
            {   // trigger command
                for (int i = 0; i < manager.JobCount; i++)
                {
                    if (manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce != null)
                    {   // device & line in use for this command
                        // The line is disabled before the slot is cleared, because the device
                        // name, index and line are read from the slot itself.
                        CogIOHelper.DisableLine(manager, manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce.DeviceName,
                                                manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce.DeviceIndex,
                                                manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce.InputLine, true);

                        manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce = null;
                    }
                }
            }
            else if (command.Equals(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")))
            {   // run continuously command
                for (int i = 0; i < manager.JobCount; i++)
                {
                    if (manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously != null)
                    {   // device & line in use for this command
                        CogIOHelper.DisableLine(manager, manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously.DeviceName,
                                                manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously.DeviceIndex,
                                                manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously.InputLine, true);

                        manager.Job(i).IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously = null;
                    }
                }
            }
        }

        /// <summary>
        /// A null info never matches. Otherwise all three of name, index and line must be equal,
        /// and the names are compared ordinally and case-sensitively.
        /// </summary>
        public static bool CogIOInputLineMatch(CogIOInputLineInfo info, string devName, int devIndex, int line)
        {
            if (info == null)
            {
                return false;
            }
            return ((info.DeviceName == devName) && (info.DeviceIndex == devIndex) &&
                    (info.InputLine == line));
        }

        /// <summary>
        /// Same test as the overload above, with name and index taken from the device object;
        /// targetDevice must not be null.
        /// </summary>
        public static bool CogIOInputLineMatch(CogIOInputLineInfo info, CogIODiscreteDevice targetDevice, int line)
        {
            if (info == null)
            {
                return false;
            }
            return ((info.DeviceName == targetDevice.DeviceName) && (info.DeviceIndex == targetDevice.DeviceIndex) &&
                    (info.InputLine == line));
        }

        /// <summary>
        /// Ignores the line, so any line on the device matches. RemoveAllLinesForDevice uses this
        /// form to clear every slot that refers to a device.
        /// </summary>
        public static bool CogIOInputLineDevInfoMatch(CogIOInputLineInfo info, string devName, int devIndex)
        {
            if (info == null)
            {
                return false;
            }
            return ((info.DeviceName == devName) && (info.DeviceIndex == devIndex));
        }

        public static bool CogIOInputLineUsedAsOutput(CogIOOutputLineInfo info, CogIODiscreteDevice targetDevice, int line)
        {
            // Note that we don't care if the outputInfo is for a combined device such as 8504,
            // given that it points to the same physical device as the input line.
            if (info == null)
            {
                return false;
            }
            // Any output info whose name starts with "Cognex 86" is never reported as a conflict
            // with an input on the same line number.
            return ((info.DeviceName == targetDevice.DeviceName) && (info.DeviceIndex == targetDevice.DeviceIndex) &&
                    (info.OutputLine == line) && (!info.DeviceName.StartsWith("Cognex 86")));
        }

        /// <summary>
        /// Output-side form of the three-field match. The field compared is OutputLine, and a null
        /// info is false.
        /// </summary>
        public static bool CogIOOutputLineMatch(CogIOOutputLineInfo info, string devName, int devIndex, int line)
        {
            if (info == null)
            {
                return false;
            }
            return ((info.DeviceName == devName) && (info.DeviceIndex == devIndex) &&
                    (info.OutputLine == line));
        }

        public static bool CogIOOutputLineMatch(CogIOOutputLineInfo info, CogIODiscreteDevice targetDevice, int line)
        {
            if (info == null)
            {
                return false;
            }
            return ((info.DeviceName == targetDevice.DeviceName) && (info.DeviceIndex == targetDevice.DeviceIndex) &&
                    (info.OutputLine == line));
        }

        /// <summary>
        /// Device-only output match, used to clear every output slot that refers to one device
        /// whatever its line.
        /// </summary>
        public static bool CogIOOutputLineDevInfoMatch(CogIOOutputLineInfo info, string devName, int devIndex)
        {
            if (info == null)
            {
                return false;
            }
            return (info.DeviceName == devName) && (info.DeviceIndex == devIndex);
        }

        /// <summary>
        /// Removes every reference to one device: first the manager's output slots, then each job's
        /// input slots, output slots and linked-property elements, then the manager's input slots.
        /// Last, it switches off all of the device's lines in hardware. title only captions error
        /// messages from link removal. The device must exist in IODeviceList, since it is looked up
        /// and used without a null test.
        /// </summary>
        public static void RemoveAllLinesForDevice(CogJobManager manager, string devName, int devIndex, string title)
        {
            // Check and remove any references to this device in the job manager
            if (CogIOOutputLineDevInfoMatch(manager.IOHeartbeat, devName, devIndex))
                manager.IOHeartbeat = null;
            if (CogIOOutputLineDevInfoMatch(manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, devName, devIndex))
                manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;

            // Check and remove any references to this device in jobs for input or output lines & linked properties
            for (int i = 0; i < manager.JobCount; i++)
            {
                // Jobs without IO info or discrete info are skipped entirely, so their links are
                // left alone.
                CogJob job = manager.Job(i);

                // Check input lines
                if ((job.IOInfoList != null) && (job.IOInfoList.DiscreteInfoList != null))
                {
                    CogIOInputLineInfoList inpList = job.IOInfoList.DiscreteInfoList.InputLineInfoList;

                    if (CogIOInputLineDevInfoMatch(inpList.RunContinuously, devName, devIndex))
                        inpList.RunContinuously = null;
                    if (CogIOInputLineDevInfoMatch(inpList.RunOnce, devName, devIndex))
                        inpList.RunOnce = null;

                    // Check output lines

                    #region Check paired real-time info stuff
                    if (CogIOOutputLineDevInfoMatch(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo, devName, devIndex))
                        job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo = null;

                    if (CogIOOutputLineDevInfoMatch(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo, devName, devIndex))
                        job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo = null;

                    if (CogIOOutputLineDevInfoMatch(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo, devName, devIndex))
                        job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo = null;

                    if (CogIOOutputLineDevInfoMatch(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, devName, devIndex))
                        job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;

                    if (CogIOOutputLineDevInfoMatch(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo, devName, devIndex))
                        job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo = null;
                    #endregion

                    #region Check linked properties
                    // The device is looked up from each info's name and index and compared field
                    // by field.
                    foreach (CogIODiscreteInfo info_i in job.IOInfoList.DiscreteInfoList)
                    {
                        CogIODiscreteDevice dev = manager.IODeviceList.GetDiscreteDevice(info_i.DeviceName, info_i.DeviceIndex);
                        if ((dev.DeviceName == devName) && (dev.DeviceIndex == devIndex))
                        {
                            foreach (CogIODiscreteElement elem_j in info_i.DiscreteElementList)
                            {
                                try
                                {
                                    // The count is taken while the element is still in its list,
                                    // so 1 means this is the property's only use and its RealTime
                                    // link can be removed.
                                    if (PropertyUsedCount(job, elem_j.Property) == 1)
                                    {   //This is the last use of this previously linked property so remove the line.
                                        RemoveRealTimeQueueLink(job, elem_j.Property, title);
                                    }
                                }
                                catch 
                                {
                                    //Sometimes the property name for some reason refers a trigger job property or the linkname has been removed already, which throws an exception that is no business of removing the other links.
                                }
                            }
                            // The whole element list is emptied, and the info is removed from the
                            // job, once every link has been checked.
                            info_i.DiscreteElementList.Clear();
                            job.IOInfoList.DiscreteInfoList.Remove(info_i);
                            // The info was just removed from the collection being enumerated, so
                            // the loop stops here. Only the first matching info per job is
                            // removed.
                            break;
                        }
                    }
                    #endregion

                }
            }

            // Check and remove device info from job manager
            CogIOInputLineInfoList managerInputList = manager.IOInfoList.DiscreteInfoList.InputLineInfoList;

            // Manager input slots are cleared after the job loop. All four slots are checked
            // independently, so one device can be cleared from several of them.
            if (CogIOInputLineDevInfoMatch(managerInputList.RunContinuously, devName, devIndex))
                managerInputList.RunContinuously = null;
            if (CogIOInputLineDevInfoMatch(managerInputList.RunOnce, devName, devIndex))
                managerInputList.RunOnce = null;
            if (CogIOInputLineDevInfoMatch(managerInputList.OnLine, devName, devIndex))
                managerInputList.OnLine = null;
            if (CogIOInputLineDevInfoMatch(managerInputList.EStop, devName, devIndex))
                managerInputList.EStop = null;

            // Disable all of the device's lines so it's ok to remove it
            CogIODiscreteDevice targetDevice = manager.IODeviceList.GetDiscreteDevice(devName, devIndex);

            // MCB devices get all four ports set back to input and every line disabled. Other
            // jobs' references to this device were already cleared above, so nothing still expects
            // these lines.
            CogIOMCB mcDev = targetDevice as CogIOMCB;
            if (mcDev != null)
            {   // Reset I/O directions and disable lines (only for device, won't change other job device use)
                mcDev.SetPortDirection(CogIOMCBPortNumberConstants.Port0, CogIOMCBPortDirectionConstants.Input);
                mcDev.SetPortDirection(CogIOMCBPortNumberConstants.Port1, CogIOMCBPortDirectionConstants.Input);
                mcDev.SetPortDirection(CogIOMCBPortNumberConstants.Port2, CogIOMCBPortDirectionConstants.Input);
                mcDev.SetPortDirection(CogIOMCBPortNumberConstants.Port3, CogIOMCBPortDirectionConstants.Input);

                for (int i = 0; i < mcDev.NumLines; i++)
                    mcDev.SetLineEnabled(i, false);

                // MonitorInputs is changed only on an open device.
                if (mcDev.IsDeviceOpen)
                {
                    mcDev.MonitorInputs = false;
                }
            }
            else
            {
                CogIOFrameGrabber fg = targetDevice as CogIOFrameGrabber;

                if (fg is CogIO8600)
                {
                    int start = (fg.IOConfig == CogIOFrameGrabberConfigType.QuadrantsAsInput) ? 2 : 0;
                    for (int i = start; i < start + fg.GetInputLineCount(false); i++)
                    {
                        fg.EnableLine(i, false, true);
                        fg.EnableLine(i, false, false);
                    }
                }
                else
                {
                    for (int i = fg.GetStartingIOLine; i < fg.GetStartingIOLine + fg.GetBiDirectionalLineCount(true) +
                                                                                  fg.GetInputLineCount(true) +
                                                                                  fg.GetOutputLineCount(true); i++)
                    {
                        fg.EnableLine(i, false);
                    }
                }

                if (fg.IsDeviceOpen)
                {
                    fg.MonitorInputs = false;
                }
            }

            return;
        }

        /// <summary>
        /// Called once a property is no longer wired to any output. Any exception is shown as an OK
        /// message with the given title and is not rethrown.
        /// </summary>
        public static void RemoveRealTimeQueueLink(CogJob job, String linkName, String title)
        {
            try
            {
                // Returns early for a null job and for an empty link name. The null test comes
                // after the empty tests, but == on a null string gives false there instead of
                // throwing.
                if (job == null || linkName == string.Empty || linkName == "" || linkName == null)
                {
                    return;
                }

                CogVTLink link = job.VisionToolLink(linkName);
                // XOR flips the RealTime bit, which clears it when it was set and leaves the other
                // queue bits as they were.
                link.DestinationQueue = link.DestinationQueue ^ CogDestinationQueueConstants.RealTime;

                // The link is deleted unless exactly the PostOperatingQueue flag is left. With
                // that value it stays, serving that queue alone.
                if (link.DestinationQueue != CogDestinationQueueConstants.PostOperatingQueue)
                {   // Link not used for something else (e.g. fail pauseline)
                    job.VisionToolLinkRemove(link);
                }
            }
            catch (Exception ex)
            {
                CogQBMessages.CogShowOKMessage(
                    string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRemoveRealTimeQueueLink"),
                                      ex.Message), title);
            }
        }

        /// <summary>
        /// Shorthand that resolves the path against the job's vision tool.
        /// </summary>
        public static void AddRealTimeQueueLink(CogJob job, String path, String linkName, String title)
        {
            AddRealTimeQueueLink(job, path, linkName, title, true);
        }

        /// <summary>
        /// Makes sure a link named linkName sends its value to the RealTime queue. An existing link
        /// only gains the RealTime bit; otherwise a new link is created with RealTime as its only
        /// queue. Any failure while adding is shown as an OK message with title.
        /// </summary>
        public static void AddRealTimeQueueLink(CogJob job, String path, String linkName, String title, bool atVisionToolLevel)
        {            
            try
            {
                CogVTLink link = null;
                try
                {
                    // If this lookup, or the flag update below, throws, the catch block treats
                    // that as a missing link and adds a new one.
                    link = job.VisionToolLink(linkName);
                    if ((link != null) && (link.LinkName == linkName))
                    {                        
                        // A link that already has the RealTime bit is left unchanged, so calling
                        // this twice is harmless. A lookup that returns null or a link with
                        // another name changes nothing.
                        if ((link.DestinationQueue & CogDestinationQueueConstants.RealTime) ==
                        CogDestinationQueueConstants.RealTime)
                        {   // Already have an existing link
                            return;
                        }
                        link.DestinationQueue = link.DestinationQueue | CogDestinationQueueConstants.RealTime;
                    }          
                }
                catch
                {
                    // Selects the object that path is resolved against: the job's vision tool, or
                    // the job itself when atVisionToolLevel is false.
                    if (atVisionToolLevel)
                    {
                        job.VisionToolLinkAdd(new CogVTLinkResult(linkName, job.VisionTool, path, CogDestinationQueueConstants.RealTime));
                    }
                    else
                    {   // Use job as the object to get the path for
                        job.VisionToolLinkAdd(new CogVTLinkResult(linkName, job, path, CogDestinationQueueConstants.RealTime));
                    }
                }
            }
            catch (Exception ex)
            {
                CogQBMessages.CogShowOKMessage(
                    string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkAddRealTimeQueueLink"),
                                  ex.Message), title);
            }   
        }

        /// <summary>
        /// Turns a terminal path from CogToolTerminals.SplitPath into a short dotted name for
        /// display. From a leading parenthesised part only the last dot-separated word inside the
        /// parentheses is kept. Later parenthesised parts are dropped. Any part with a quote after
        /// its first character is replaced by the text between its first and last quotes.
        /// </summary>
        public static string FilterToolPropertyPath(string path)
        {
            // Null and empty paths both give an empty string.
            if (path == null || path == string.Empty)
            {
                return "";
            }
            string newPath = "";
            string[] parts = CogToolTerminals.SplitPath(path);
            bool firstPart = true;
            foreach (string part in parts)
            {
                // Uses the non-short-circuit &. Only a first part in parentheses is turned into a
                // name; later parenthesised parts fall to the skip branch below.
                if (part.StartsWith("(") & firstPart)
                {
                    int start = part.IndexOf("(") + 1;
                    int finish = part.LastIndexOf(")");
                    // The part must hold a closing parenthesis after the opening one for Substring
                    // to work. Example: "(A.B.C)" gives "C".
                    string[] nameParts = part.Substring(start, finish - start).Split('.');
                    newPath += nameParts[nameParts.Length - 1];
                }
                else if (part.StartsWith("("))
                {
                    continue;
                }
                else
                {
                    // A dot is added only after some text exists, so a skipped leading part does
                    // not leave a dot at the start.
                    if (newPath.Length > 0)
                        newPath += ".";
                    // The test is > 0, so a part that begins with a quote is copied whole.
                    // Example: the parts "(X.Tool)", "Results" and "Item[\"Name\"]" give
                    // "Tool.Results.Name".
                    if (part.IndexOf("\"") > 0)
                    {
                        int start = part.IndexOf("\"") + 1;
                        int end = part.LastIndexOf("\"");
                        newPath += part.Substring(start, end - start);
                    }
                    else
                    {
                        newPath += part;
                    }
                }
                firstPart = false;
            }

            return newPath;
        }
        
        /// <summary>
        /// Resolves a host name through DNS and returns the first address in the list whose family
        /// is IPv4. Any resolution error, or a result with no IPv4 address, returns the localized
        /// "unknown" text instead, so callers always get a displayable string.
        /// </summary>
        public static string GetIPv4Address(string name)
        {
            // DNS resolution
            try
            {
                System.Net.IPHostEntry entry = System.Net.Dns.GetHostEntry(name);
                foreach (System.Net.IPAddress ipAddress in entry.AddressList)
                {
                    if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                         return ipAddress.ToString();
                    }
                }
            }
            catch { }
            // no hostname found, resolve to Unknown if none found
            return CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPUnknown"); 
        }
    }
}
