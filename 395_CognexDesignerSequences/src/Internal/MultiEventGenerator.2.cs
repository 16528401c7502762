namespace Cognex.Designer.Sequences.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using Cognex.Designer.Core.Internal;
    using Cognex.Diagnostics;

    /// <summary>
    /// Defines a watcher on multiple events.
    /// </summary>
    [DataContract(Name = "MultiEventGenerator")]
    public class MultiEventGenerator : TaskStartGenerator
    {
        /// <summary>
        /// The full paths of the events which have fired since the last trigger.
        /// </summary>
        private readonly List<string> currentEventQueue;

        /// <summary>
        /// Synchronization object for modifying the List of current events.
        /// </summary>
        private readonly object syncObject;

        /// <summary>
        /// The list of event watchers.
        /// </summary>
        private List<EventWatcher> eventWatchers;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiEventGenerator"/> class.
        /// </summary>
        public MultiEventGenerator()
        {
            // Deserialization through DataContractSerializer does not run constructors, so these
            // fields stay unset on a loaded instance unless set elsewhere.
            this.currentEventQueue = new List<string>();
            this.syncObject = new object();
            this.References = new List<EventWatcher>();
        }

        /// <summary>
        /// Gets or sets the serializable event generators for serialization. Each event generator is defined by the designer.EventName where
        /// the event name is unique to the event source.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "EventGenerators is an intentional and valid property name.")]
        public EventDescriptor[] EventDescriptors
        {
            get
            {
                // Only watchers that are connected and whose source still exposes the event are
                // saved, so events that cannot be resolved at save time are dropped from the
                // project.
                return this.Events.Where(p => p.Reference != null && p.Reference.IsConnected && (p.Reference.Source.Events.Contains(p.Event)))
                    .Select(p => new EventDescriptor { Source = p.EventSource, Name = p.Event.EventName })
                    .ToArray();
            }

            set
            {
                this.SetEventDescriptors(value);
            }
        }

        /// <summary>
        /// Gets or sets the event generators for serialization. Each descriptor is defined by "source.EventName".
        /// </summary>
        [DataMember]
        [Obsolete("This is required to be able to open VisionPro 2.5 projects and In-Sight projects created prior to 05/04/2016 ")]
        public string[] EventGenerators
        {
            set
            {
                this.SetEventGenerators(value);
            }
        }

        /// <summary>
        /// Gets or sets the events which cause sequence execution.
        /// </summary>
        public List<EventWatcher> Events
        {
            get
            {
                return this.References;
            }

            set
            {
                // Copies the incoming watchers, then unhooks and clears the current list before
                // the new one is stored.
                var watchers = new List<EventWatcher>(value);
                this.ResetReferences();
                this.References = watchers;
                var descriptors = this.EventDescriptors;
                this.References = value;
                // This reads EventDescriptors from the list just assigned, then CreateWatchers
                // clears that same list and rebuilds it from the descriptors, so the caller's
                // watcher objects are replaced and any that were unconnected are dropped.
                this.CreateWatchers(descriptors);
            }
        }

        /// <summary>
        /// Gets the references which are registered with this generator.
        /// </summary>
        public List<EventWatcher> References
        {
            get
            {
                return this.eventWatchers;
            }

            private set
            {
                this.eventWatchers = value;
            }
        }

        /// <summary>
        /// Handles the trigger for an event.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Empty event arguments</param>
        private void HandleTrigger(object sender, EventArgs e)
        {
            // Events that fire while disabled are ignored entirely; they are not queued for later.
            if (this.Enabled)
            {
                var watcher = (EventWatcher)sender;

                var sendTrigger = false;
                lock (this.syncObject)
                {
                    // A watcher that fires twice before the others counts once; the run starts
                    // only when each distinct path has fired.
                    if (!this.currentEventQueue.Contains(watcher.FullPath))
                    {
                        this.currentEventQueue.Add(watcher.FullPath);
                    }

                    // Completion requires every reference's path to be queued. The trigger fires
                    // once each distinct path has fired and the queue is emptied for the next round.
                    if (this.References.All(p => this.currentEventQueue.Contains(p.FullPath)))
                    {
                        this.currentEventQueue.Clear();
                        sendTrigger = true;
                    }
                }

                // The notification is raised after the lock is released, so handlers never run
                // while syncObject is held.
                if (sendTrigger)
                {
                    this.NotifyTrigger();
                }
            }
        }

        /// <summary>
        /// Replaces the references with new watchers for the given event descriptors.
        /// </summary>
        /// <param name="descriptors">The events to watch.</param>
        private void CreateWatchers(IEnumerable<EventDescriptor> descriptors)
        {
            this.References.Clear();
            foreach (EventDescriptor descriptor in descriptors)
            {
                var item = new EventWatcher(descriptor.Source, descriptor.Name);
                this.References.Add(item);
                // The watcher is listed before it is hooked; HandleTrigger checks every entry of
                // References.
                item.Triggered += this.HandleTrigger;
            }
        }

        /// <summary>
        /// Resets the references used in this task generator
        /// </summary>
        private void ResetReferences()
        {
            foreach (EventWatcher watcher in this.References)
            {
                watcher.Triggered -= this.HandleTrigger;
            }

            this.References.Clear();
        }

        /// <summary>
        /// Sets the event descriptors causing sequence execution.
        /// </summary>
        /// <param name="value">
        /// An IEnumerable of EventDescriptor objects which represent events which cause sequence execution.
        /// </param>
        private void SetEventDescriptors(IEnumerable<EventDescriptor> value)
        {
            this.ResetReferences();

            this.CreateWatchers(value);
        }

        /// <summary>
        /// Sets the event generators being monitored by this MultiEventGenerator.
        /// </summary>
        /// <param name="descriptors">An enumerable of Strings representing the event generators</param>
        private void SetEventGenerators(IEnumerable<string> descriptors)
        {
            if (descriptors != null)
            {
                var newEventGeneratorDescriptors = new List<EventDescriptor>();
                foreach (string descriptor in descriptors)
                {
                    // LastIndexOf lets the source part contain dots: "a.b.Done" gives source "a.b"
                    // and name "Done". A string with no dot makes the index -1, and Substring then
                    // throws.
                    int seperatorPosition = descriptor.LastIndexOf('.');
                    newEventGeneratorDescriptors.Add(
                        new EventDescriptor()
                        {
                            Source = descriptor.Substring(0, seperatorPosition),
                            Name = descriptor.Substring(seperatorPosition + 1, descriptor.Length - seperatorPosition - 1)
                        });
                }

                IEnumerable<EventDescriptor> descriptorsToAdd = newEventGeneratorDescriptors;
                if (this.References != null)
                {
                    List<EventWatcher> watchersToRemove = null;

                    foreach (EventWatcher watcher in this.References)
                    {
                        // Every existing watcher is unhooked here and rehooked at the end, so none
                        // is subscribed twice.
                        watcher.Triggered -= this.HandleTrigger;
                    }

                    // Despite the name, this collects the existing watchers that match a new
                    // descriptor, and these are the ones kept.
                    watchersToRemove = this.References.Where(referenceWatcher => newEventGeneratorDescriptors.Any(descriptor => descriptor.Name == referenceWatcher.Event.EventName && descriptor.Source == referenceWatcher.EventSource))
                        .ToList();

                    // Only descriptors with no matching existing watcher get a new watcher, so an
                    // unchanged event keeps its existing watcher object.
                    descriptorsToAdd = newEventGeneratorDescriptors.Where(referenceWatcher => watchersToRemove.Count(p => p.EventSource == referenceWatcher.Source && p.Event.EventName == referenceWatcher.Name) == 0)
                        .ToList();

                    // Drops every existing watcher that is not named in the incoming list.
                    this.References.RemoveAll(p => !watchersToRemove.Contains(p));
                }

                foreach (EventDescriptor descriptor in descriptorsToAdd)
                {
                    var item = new EventWatcher(descriptor.Source, descriptor.Name);
                    this.References.Add(item);
                }
            }

            // This also runs when descriptors is null, rehooking the existing list unchanged.
            foreach (EventWatcher reference in this.References)
            {
                reference.Triggered += this.HandleTrigger;
            }
        }
    }
}
