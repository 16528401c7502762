namespace Cognex.Designer.Sequences.Internal
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// An event generator that can monitor multiple events. The owner block will trigger when:
    /// Any => Any of the monitored events trigger
    /// All => All of the monitored events trigger
    /// </summary>
    [DataContract(Name = "MultiEventGenerator")]
    public class MultiEventGenerator :
TaskStartGenerator
    {
        /// <summary>
        /// publishedRerenceNames holds the FullPaths seen so far in the current All-mode round.
        /// publishedReferenceData holds their object-carrying args in arrival order. Both are
        /// guarded by processingLock.
        /// </summary>
        private readonly ILogger log = LogManager.GetLogger(typeof(MultiEventGenerator));
        private readonly List<string> publishedRerenceNames;
        private readonly List<EventArgs> publishedReferenceData;
        private readonly object processingLock = new object();
        private DateTime lastTriggerTime = DateTime.MinValue;
        private int debounceDelayInMilliseconds = 20;
        /// <summary>
        /// Starts as All, the zero value of MultiEventMode.
        /// </summary>
        private MultiEventMode mode;

        public enum MultiEventMode
        {
            All,
            Any
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MultiEventGenerator()
        {
            this.publishedRerenceNames = new List<string>();
            this.publishedReferenceData = new List<EventArgs>();

            // Create the list of event references
            this.References = new List<EventWatcher>();
        }

        /// <summary>
        /// Gets or sets the debounce delay in milliseconds. In <see cref="MultiEventMode.Any"/> a trigger
        /// that arrives within this delay of the previous trigger is ignored.
        /// </summary>
        [DataMember]
        public int DebounceDelay
        {
            get
            {
                return this.debounceDelayInMilliseconds;
            }

            set
            {
                this.debounceDelayInMilliseconds = value;
            }
        }

        /// <summary>
        /// Gets or sets the descriptor for each event used by the event generator.
        /// </summary>
        [DataMember]
        public EventDescriptor[] EventDescriptors
        {
            get
            {
                // ToArray materialises the descriptors before the Events setter's
                // PopulateReferences clears the list. Watchers that are unconnected, or whose
                // source no longer offers the event, are dropped from the result.
                return this.Events
                    .Where(p => p.Reference != null && p.Reference.IsConnected && p.Reference.Source.Events.Contains(p.Event))
                    .Select(p => new EventDescriptor()
                        {
                            Source = p.EventSource,
                            Name = p.Event.EventName
                        })
                    .ToArray();
            }

            set
            {
                this.SetReferences(value);
            }
        }

        /// <summary>
        /// DataContractSerializer reads members without an Order alphabetically, so
        /// EventDescriptors is applied before this setter, and ConvertEventGenerators has to keep
        /// the references it already created rather than replace them.
        /// </summary>
        [DataMember]
        [Obsolete("This is required to be able to open VisionPro 2.5 projects and In-Sight projects created prior to 05/04/2016 ")]
        public string[] EventGenerators
        {
            set
            {
                this.ConvertEventGenerators(value);
            }
        }

        /// <summary>
        /// Gets or sets the references to the events that this generator can trigger on.
        /// </summary>
        public List<EventWatcher> Events
        {
            get
            {
                return this.References;
            }

            set
            {
                // Read the descriptors of the new references before any list is cleared
                var previous = this.References;
                this.References = value;
                var descriptors = this.EventDescriptors;
                this.References = previous;

                // Remove the Trigger Listener from all existing References
                this.ClearReferences();

                // Set the value
                this.References = value;

                // Connect all of the known event references
                this.PopulateReferences(descriptors);
            }
        }

        /// <summary>
        /// Gets or sets the operating mode for this multi-event generator. 
        /// <para/>
        /// All => Event generator will trigger once after ALL events in the Events have triggered in some order.
        /// <para/>
        /// Any => The event generator will trigger each time ANY of the events has triggered, unless the
        /// trigger arrives within the debounce delay of the previous one.
        /// </summary>
        [DataMember]
        public MultiEventMode Mode
        {
            get
            {
                return this.mode;
            }

            set
            {
                this.mode = value;
            }
        }

        /// <summary>
        /// Gets the underlying event references encapsulated by this type. This is hidden from the serializer
        /// because the serializer doesn't know about events in designer.  Events may or may not be available
        /// depending on if the block is connected properly and may also deserialize into different instances
        /// that they correspond with when serialized.
        /// </summary>
        public List<EventWatcher> References { get; private set; }

        /// <summary>
        /// Provide an informative string for debugging / designer
        /// </summary>
        /// <returns> The <see cref="string"/> . </returns>
        public override string ToString()
        {
            return "Triggers on: " + string.Join("; ", this.EventDescriptors.Select(p => p.Source + "!" + p.Name)) + " (MultiEventGenerator)";
        }

        /// <summary>
        /// Clears the list of triggered event references used when in <see cref="MultiEventMode.All"/>.
        /// </summary>
        public void ResetTriggers()
        {
            lock (this.processingLock)
            {
                this.publishedRerenceNames.Clear();
                this.publishedReferenceData.Clear();
                // Resetting the time lets the next Any-mode trigger through regardless of
                // DebounceDelay.
                this.lastTriggerTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Fired whenever any one of the published <see cref="EventWatcher"/> are triggered.
        /// </summary>
        /// <param name="sender"> 
        /// The <see cref="EventWatcher"/> that triggered. 
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> passed with the trigger. 
        /// </param>
        private void TriggerReferenceTriggered(object sender, EventArgs e)
        {
            // A disabled generator drops events outright. In All mode they are not recorded toward
            // the round either.
            if (this.Enabled == false)
            {
                return;
            }

            TriggeredArrayEventArgs npr = null;
            EventWatcher r = (EventWatcher)sender;
            this.log.Debug($"Received {r.FullPath} in {this.OwnerName}.  Mode is: {this.Mode}");

            bool triggerWhenLockReleased = false;
            lock (this.processingLock)
            {
                if (this.Mode == MultiEventMode.Any)
                {
                    // Ignore triggers that arrive within the debounce delay of the previous trigger
                    TimeSpan span = DateTime.UtcNow - this.lastTriggerTime;
                    if (span.TotalMilliseconds < this.DebounceDelay)
                    {
                        return;
                    }

                    // record the last time that we received a trigger
                    this.lastTriggerTime = DateTime.UtcNow;
                    // Clearing here discards any partial All-mode round left over from before a
                    // switch to Any.
                    this.publishedRerenceNames.Clear();
                    this.publishedReferenceData.Clear();

                    // Other EventArgs types are not forwarded, and NotifyTrigger then gets null.
                    if (e is TriggeredObjectEventArgs)
                    {
                        npr = new TriggeredArrayEventArgs
                        {
                            DataItems = new[] { e }
                        };
                    }

                    triggerWhenLockReleased = true;
                }
                else
                {
                    // In All mode each watcher counts once per round, keyed by FullPath. A repeat
                    // keeps only its first data. With three references, the sequence A, A, B, C
                    // fires once on C, carrying data from the first A, then B, then C.
                    if (!this.publishedRerenceNames.Contains(r.FullPath))
                    {
                        this.publishedRerenceNames.Add(r.FullPath);
                        if (e is TriggeredObjectEventArgs)
                        {
                            this.publishedReferenceData.Add(e);
                        }
                    }

                    // Have all of the references been ticked off?
                    if (this.References.All(p => this.publishedRerenceNames.Contains(p.FullPath)))
                    {
                        this.publishedRerenceNames.Clear();
                        if (this.publishedReferenceData.Count > 0)
                        {
                            npr = new TriggeredArrayEventArgs
                            {
                                DataItems = this.publishedReferenceData.ToArray()
                            };

                            this.publishedReferenceData.Clear();
                        }

                        triggerWhenLockReleased = true;
                    }
                }
            }

            // Notifying after the lock is released keeps downstream handlers from running while
            // processingLock is held.
            if (triggerWhenLockReleased)
            {
                this.NotifyTrigger(npr);
            }
        }

        /// <summary>
        /// Creates an event reference for each event descriptor and hooks up to its event.
        /// </summary>
        /// <param name="events">
        /// An enumeration of <see cref="EventDescriptor"/> to process.
        /// </param>
        private void PopulateReferences(IEnumerable<EventDescriptor> events)
        {
            // Handlers on the watchers being cleared are not removed here. Callers unhook them
            // first through ClearReferences.
            this.References.Clear();
            foreach (var e in events)
            {
                var reference = new EventWatcher(e.Source, e.Name);
                this.References.Add(reference);

                reference.Triggered += this.TriggerReferenceTriggered;
            }
        }

        /// <summary>
        /// Clear the private event reference list and remove hook up to the event.
        /// </summary>
        private void ClearReferences()
        {
            foreach (var r in this.References)
            {
                r.Triggered -= this.TriggerReferenceTriggered;
            }

            this.References.Clear();
        }

        /// <summary>
        /// Attempts to convert the enumeration of event descriptors into event references.
        /// </summary>
        /// <param name="events">
        /// An enumeration of <see cref="EventDescriptor"/> to process.
        /// </param>
        private void SetReferences(IEnumerable<EventDescriptor> events)
        {
            this.ClearReferences();
            this.PopulateReferences(events);
        }

        /// <summary>
        /// Converts the event generator names of the old serialization format ("Source.Event")
        /// into event references.
        /// </summary>
        /// <param name="eventGenerators">
        /// An enumeration of event generator names to process.
        /// </param>
        private void ConvertEventGenerators(IEnumerable<string> eventGenerators)
        {
            if (eventGenerators != null)
            {
                var descriptors = new List<EventDescriptor>();
                foreach (var generator in eventGenerators)
                {
                    // Splitting on the last '.' keeps dots inside the source name. "Cam1.Acq.Done"
                    // gives Source "Cam1.Acq" and Name "Done". A name with no '.' makes index -1,
                    // and Substring throws.
                    int index = generator.LastIndexOf('.');
                    descriptors.Add(new EventDescriptor()
                        {
                            Source = generator.Substring(0, index),
                            Name = generator.Substring(index + 1, generator.Length - index - 1)
                        });
                }

                var descriptorsToAdd = descriptors;
                if (this.References != null)
                {
                    // Everything is unhooked first and rehooked in the loop below, so references
                    // that are kept end up subscribed once rather than twice.
                    foreach (var r in this.References)
                    {
                        r.Triggered -= this.TriggerReferenceTriggered;
                    }

                    // Keep the existing references that are named by the old format and only add the missing ones
                    var existing = this.References
                        .Where(r => descriptors.Any(d => d.Name == r.Event.EventName && d.Source == r.EventSource))
                        .ToList();
                    descriptorsToAdd = descriptors
                        .Where(d => !existing.Any(r => r.EventSource == d.Source && r.Event.EventName == d.Name))
                        .ToList();
                    // References not named in the old format are removed, so the result matches
                    // the listed generators.
                    this.References.RemoveAll(r => !existing.Contains(r));
                }

                foreach (var d in descriptorsToAdd)
                {
                    var reference = new EventWatcher(d.Source, d.Name);
                    this.References.Add(reference);
                }
            }

            foreach (var r in this.References)
            {
                r.Triggered += this.TriggerReferenceTriggered;
            }
        }
    }
}
