/*
 * Polls and subscribes device-backed memory tags by grouping them per addressable device object
 * and driving every group from one shared timer. Start collects the tags carrying the poll and
 * subscribe extensions and registers each one as an accessor in the work group for its source's
 * addressable object. It then starts a 10 ms timer. Each tick snapshots the groups under
 * workGroupLock and launches background work for each group that is not busy and has work. Stop
 * disables the timer and empties both maps, and GetAccessors reads the flattened accessors under
 * the same lock.
 */
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
    internal sealed class DevicePollManager
    {
        /// <summary>
        /// Maps a tag path to the work group holding its accessor; a path is added only once, so
        /// the first registration wins.
        /// </summary>
        private readonly Dictionary<string, DeviceWorkGroup> accessorWorkGroup;

        /// <summary>
        /// Holds one work group per addressable object; each group owns the accessors, keyed by tag
        /// path, for the tags that read through that object.
        /// </summary>
        private readonly Dictionary<IAddressableObject, DeviceWorkGroup> workGroupsForAddressableObjects;

        /// <summary>
        /// Guards both dictionaries shared between the timer thread and callers of GetAccessors and
        /// Stop.
        /// </summary>
        private readonly object workGroupLock;

        /// <summary>
        /// Created only by Start when at least one tag needs polling or subscribing; otherwise it
        /// stays null, which Stop checks for.
        /// </summary>
        private Timer updateTimer;

        private static readonly ILogger logger = LogManager.GetLogger("Cognex.Designer.Devices.Internal.Control.Polling.DevicePollManager");

        public DevicePollManager()
        {
            accessorWorkGroup = new Dictionary<string, DeviceWorkGroup>();
            workGroupsForAddressableObjects = new Dictionary<IAddressableObject, DeviceWorkGroup>();
            workGroupLock = new object();
        }

        /// <summary>
        /// Flattens every group's accessor dictionary into one array, built under the lock so a
        /// poll tick's snapshot never overlaps a half-read map.
        /// </summary>
        public DeviceAddressAccessor[] GetAccessors()
        {
            lock (workGroupLock)
            {
                return workGroupsForAddressableObjects
                    .SelectMany((KeyValuePair<IAddressableObject, DeviceWorkGroup> p) => p.Value.Accessors, (KeyValuePair<IAddressableObject, DeviceWorkGroup> p, KeyValuePair<string, DeviceAddressAccessor> accessor) => accessor.Value)
                    .ToArray();
            }
        }
        public void Start()
        {
            IMemoryTag[] tagsWithExtension = TagExtender.GetTagsWithExtension(new PollExtension());
            IMemoryTag[] tagsWithExtension2 = TagExtender.GetTagsWithExtension(new SubscribeExtension());
            if (tagsWithExtension.Length == 0 && tagsWithExtension2.Length == 0)
            {
                return;
            }

            // Polled tags are registered first, so a tag carrying both extensions keeps its polled
            // accessor with its update rate; the subscribe pass finds the path already present and
            // skips it.
            SyncWithPolled(tagsWithExtension);
            SyncWith(tagsWithExtension2);

            // Elapsed is raised on thread-pool threads; each tick only dispatches work, while
            // per-tag rates are passed to the accessors instead of to this interval.
            updateTimer = new Timer(10.0);
            updateTimer.Elapsed += UpdateTimer_Elapsed;
            updateTimer.Start();
        }

        public void Stop()
        {
            // The timer is disabled, not disposed; a later Start creates a fresh one.
            if (updateTimer != null)
            {
                updateTimer.Enabled = false;
            }

            lock (workGroupLock)
            {
                // A poll already dispatched keeps working on its own copy of the groups taken in
                // PollWorkGroups.
                workGroupsForAddressableObjects.Clear();
                accessorWorkGroup.Clear();
            }
        }

        private void UpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            PollWorkGroups();
        }

        private void PollWorkGroups()
        {
            DeviceWorkGroup[] array;
            lock (workGroupLock)
            {
                // The groups are copied under the lock and iterated outside it, so Stop and
                // GetAccessors are not held up while tasks are started.
                array = workGroupsForAddressableObjects.Values.ToArray();
            }

            DeviceWorkGroup[] array2 = array;
            foreach (DeviceWorkGroup addressableObjectWorkGroup in array2)
            {
                // A group reporting IsBusy is skipped this tick, so a device is not handed a new
                // task while it reports one still running.
                if (addressableObjectWorkGroup.IsBusy)
                {
                    continue;
                }

                if (addressableObjectWorkGroup.HasWork)
                {
                    TaskManager.StartNew(addressableObjectWorkGroup.DoWork, "Polling new values for Tags.");
                }
            }
        }

        /// <summary>
        /// Registers subscribed tags with an update rate of -1, set apart from the positive rates
        /// given to polled tags.
        /// </summary>
        private void SyncWith(IEnumerable<IMemoryTag> tags)
        {
            foreach (IMemoryTag tag in tags)
            {
                try
                {
                    // A source that is not an AddressedSource throws InvalidCastException here;
                    // the catch logs it and moves on to the next tag.
                    AddressedSource addressedSource = (AddressedSource)tag.Source;
                    DeviceWorkGroup deviceWorkGroup = null;
                    if (!workGroupsForAddressableObjects.ContainsKey(addressedSource.AddressableSource))
                    {
                        deviceWorkGroup = new DeviceWorkGroup(addressedSource.AddressableSource);
                        workGroupsForAddressableObjects.Add(addressedSource.AddressableSource, deviceWorkGroup);
                    }
                    else
                    {
                        deviceWorkGroup = workGroupsForAddressableObjects[addressedSource.AddressableSource];
                    }

                    // Checking before Add ignores duplicate paths instead of letting
                    // Dictionary.Add throw.
                    if (!accessorWorkGroup.ContainsKey(tag.Path))
                    {
                        accessorWorkGroup.Add(tag.Path, deviceWorkGroup);
                    }

                    if (!workGroupsForAddressableObjects[addressedSource.AddressableSource].Accessors.ContainsKey(tag.Path))
                    {
                        workGroupsForAddressableObjects[addressedSource.AddressableSource].Accessors.Add(tag.Path, new DeviceAddressAccessor(addressedSource, tag, -1));
                    }
                }
                catch (Exception exception)
                {
                    logger.InfoException("Exception occurred when attempting to subscribe to tag '" + tag.Path, exception);
                }
            }
        }

        private void SyncWithPolled(IEnumerable<IMemoryTag> tags)
        {
            foreach (IMemoryTag tag in tags)
            {
                try
                {
                    // A rate of zero or below falls back to the extension's default, e.g. a tag
                    // configured with 0 gets UpdateRateField.DefaultValue.
                    int updateRate = (int)tag.GetExtension(PollExtension.UpdateRateField);
                    if (updateRate <= 0)
                    {
                        updateRate = (int)PollExtension.UpdateRateField.DefaultValue;
                    }

                    AddressedSource addressedSource = (AddressedSource)tag.Source;
                    DeviceWorkGroup deviceWorkGroup = null;
                    if (!workGroupsForAddressableObjects.ContainsKey(addressedSource.AddressableSource))
                    {
                        deviceWorkGroup = new DeviceWorkGroup(addressedSource.AddressableSource);
                        workGroupsForAddressableObjects.Add(addressedSource.AddressableSource, deviceWorkGroup);
                    }
                    else
                    {
                        deviceWorkGroup = workGroupsForAddressableObjects[addressedSource.AddressableSource];
                    }

                    if (!accessorWorkGroup.ContainsKey(tag.Path))
                    {
                        accessorWorkGroup.Add(tag.Path, deviceWorkGroup);
                    }

                    if (!workGroupsForAddressableObjects[addressedSource.AddressableSource].Accessors.ContainsKey(tag.Path))
                    {
                        workGroupsForAddressableObjects[addressedSource.AddressableSource].Accessors.Add(tag.Path, new DeviceAddressAccessor(addressedSource, tag, updateRate));
                    }
                }
                catch (Exception exception)
                {
                    // Failures are logged at info level per tag, so one bad tag does not stop the
                    // rest from being registered.
                    logger.InfoException("Exception occurred when attempting to poll tag '" + tag.Path, exception);
                }
            }
        }
    }
}
