using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Tags.Internal.Item;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
    /// <summary>
    /// Manages all polled device interactions.
    /// </summary>
    internal sealed class DevicePollManager
    {
        /// <summary>
        /// Maps a tag path to a device work group.
        /// </summary>
        private readonly Dictionary<string, DeviceWorkGroup> TagMap;

        /// <summary>
        /// Maps a device to its corresponding work group.
        /// NOTE This facilitates faster acquisition of a work group for a designer device instance,
        ///		 rather than just a string key.
        /// </summary>
        private readonly Dictionary<IAddressableObject, DeviceWorkGroup> WorkGroupMap;

        /// <summary>
        /// Synchronization object.
        /// </summary>
        private readonly object gate;

        /// <summary>
        /// The polling timer instance.
        /// </summary>
        private System.Timers.Timer timer;

        private static readonly ILogger Logger =
            LogManager.GetLogger("Cognex.Designer.Devices.Internal.Control.Polling.DevicePollManager");

        /// <summary>
        /// Initializes a new instance of the DevicePollManager class.
        /// </summary>
        public DevicePollManager()
        {
            this.TagMap = new Dictionary<string, DeviceWorkGroup>();
            this.WorkGroupMap = new Dictionary<IAddressableObject, DeviceWorkGroup>();
            this.gate = new object();
        }

        /// <summary>
        /// Gets a list of all device address accessors.
        /// </summary>
        /// <returns>An array of device address accessors.</returns>
        public DeviceAddressAccessor[] GetAccessors()
        {
            // This reads WorkGroupMap under the gate, since Stop clears it under the
            // gate.
            lock (this.gate)
            {
                return this.WorkGroupMap
                    .SelectMany(p => p.Value.Accessors, (p, accessor) => accessor.Value).ToArray();
            }
        }

        /// <summary>
        /// Starts polling the addresses of all references tags.
        /// </summary>
        public void Start()
        {
            IMemoryTag[] pollableTags = TagExtender.GetTagsWithExtension(new PollExtension());
            IMemoryTag[] subscribableTags = TagExtender.GetTagsWithExtension(new SubscribeExtension());

            // With no tagged items, no timer is created, so Stop finds the timer field null and
            // only clears the maps.
            if (pollableTags.Length == 0 && subscribableTags.Length == 0)
            {
                return;
            }

            this.AddTagsToPoll(pollableTags);
            this.AddTagsToSubscribe(subscribableTags);

            // The timer fires every 10 ms on a thread-pool thread; each tick only starts work for
            // groups that are idle and have pending work.
            this.timer = new System.Timers.Timer(10);
            this.timer.Elapsed += this.TimerOnElapsed;
            this.timer.Start();
        }

        /// <summary>
        /// Stops polling the addresses of all reference tags.
        /// </summary>
        public void Stop()
        {
            if (this.timer != null)
            {
                // Disabling the timer does not wait for a handler already running or for tasks it
                // started; those may still finish after the maps are cleared.
                this.timer.Enabled = false;
            }

            lock (this.gate)
            {
                this.WorkGroupMap.Clear();
                this.TagMap.Clear();
            }
        }

        /// <summary>
        /// Executes logic each time the timer elapses.
        /// </summary>
        /// <param name="sender">The sender that raised the event.</param>
        /// <param name="e">Event data for the event.</param>
        private void TimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            this.OnTimerElapsed();
        }

        /// <summary>
        /// Performs the work when the timer elapses.
        /// </summary>
        private void OnTimerElapsed()
        {
            DeviceWorkGroup[] deviceWorkGroups = null;

            lock (this.gate)
            {
                // The snapshot is taken under the gate so that a concurrent Stop clearing the map
                // cannot break the enumeration.
                deviceWorkGroups = this.WorkGroupMap.Values.ToArray();
            }

            for (int i = 0; i < deviceWorkGroups.Length; i++)
            {
                DeviceWorkGroup deviceWorkGroup = deviceWorkGroups[i];

                // A group still running its previous DoWork is skipped, so at most one task per
                // device is started by this timer.
                if (deviceWorkGroup.IsBusy)
                {
                    continue;
                }

                if (!deviceWorkGroup.HasWork)
                {
                    continue;
                }

                // The group array was copied under the lock, so the tasks keep running on groups
                // even if Stop clears the maps while they run.
                TaskManager.StartNew(() =>
                {
                    deviceWorkGroup.DoWork();
                }, "DevicePoll work task");
            }
        }


        /// <summary>
        /// Adds a set of references tags for polling.
        /// </summary>
        /// <param name="tags">An enumerable of memory tags.</param>
        private void AddTagsToPoll(IEnumerable<IMemoryTag> tags)
        {
            foreach (IMemoryTag tag in tags)
            {
                try
                {
                    int rate = (int)tag.GetExtension(PollExtension.UpdateRateField);
                    // A zero or negative configured rate falls back to the field's default, so a
                    // polled accessor never gets a rate of -1.
                    if (rate <= 0)
                    {
                        rate = (int)PollExtension.UpdateRateField.DefaultValue;
                    }

                    // The cast throws if the tag source is not an AddressedSource; the catch below
                    // logs the tag and goes on with the rest.
                    AddressedSource source = (AddressedSource)tag.Source;

                    DeviceWorkGroup deviceWorkGroup = null;
                    // One work group per addressable device; polled and subscribed tags on the
                    // same device share it.
                    if (!this.WorkGroupMap.ContainsKey(source.AddressableSource))
                    {
                        deviceWorkGroup = new DeviceWorkGroup(source.AddressableSource);
                        this.WorkGroupMap.Add(source.AddressableSource, deviceWorkGroup);
                    }
                    else
                        deviceWorkGroup = this.WorkGroupMap[source.AddressableSource];

                    // TagMap keeps the first group registered for a path; a later tag with the
                    // same path on another device does not replace it.
                    if (!this.TagMap.ContainsKey(tag.Path))
                    {
                        this.TagMap.Add(tag.Path, deviceWorkGroup);
                    }

                    if (!this.WorkGroupMap[source.AddressableSource].Accessors.ContainsKey(tag.Path))
                    {
                        // The first tag seen for a path fixes its update rate; a later tag with
                        // the same path keeps the accessor already stored.
                        this.WorkGroupMap[source.AddressableSource].Accessors.Add(tag.Path, new DeviceAddressAccessor(source, tag, rate));
                    }
                }
                catch (Exception ex)
                {
                    // A failing tag is logged at info level and skipped, so one bad tag does not
                    // stop the others from being registered.
                    Logger.InfoException(LocalStrings.DevicePollManager_AddTagsToSubscribe_Error + " tag:" + tag.Path, ex);
                }
            }
        }

        /// <summary>
        /// Adds a set of references tags for subscribing.
        /// </summary>
        /// <param name="tags">An enumerable of memory tags.</param>
        private void AddTagsToSubscribe(IEnumerable<IMemoryTag> tags)
        {
            foreach (IMemoryTag tag in tags)
            {
                try
                {
                    AddressedSource source = (AddressedSource)tag.Source;

                    DeviceWorkGroup deviceWorkGroup = null;
                    if (!this.WorkGroupMap.ContainsKey(source.AddressableSource))
                    {
                        deviceWorkGroup = new DeviceWorkGroup(source.AddressableSource);
                        this.WorkGroupMap.Add(source.AddressableSource, deviceWorkGroup);
                    }
                    else
                    {
                        deviceWorkGroup = this.WorkGroupMap[source.AddressableSource];
                    }

                    if (!this.TagMap.ContainsKey(tag.Path))
                    {
                        this.TagMap.Add(tag.Path, deviceWorkGroup);
                    }

                    if (!this.WorkGroupMap[source.AddressableSource].Accessors.ContainsKey(tag.Path))
                    {
                        // A rate of -1 marks a subscribed accessor, which sets it apart from
                        // polled ones, whose rate is always positive here.
                        this.WorkGroupMap[source.AddressableSource].Accessors.Add(tag.Path, new DeviceAddressAccessor(source, tag, -1));
                    }
                }
                catch (Exception ex)
                {
                    Logger.InfoException(LocalStrings.DevicePollManager_AddTagsToSubscribe_Error + " tag:" + tag.Path, ex);
                }
            }
        }
    }
}
