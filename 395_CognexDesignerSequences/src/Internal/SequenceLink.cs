/*
 * SequenceLink models a wire from an output pin of one block to an input pin of another. It is
 * saved as block short names and pin names, and only later resolved to live objects. Connect finds
 * the blocks through the register, binds the pins, notifies both pins and raises Connected.
 * Disconnect undoes this and clears the bend points. While the link is connected, CopyData moves
 * the output value to the input, converting it when the two blocks run on different threads. The
 * Source, Destination, SourcePin and DestinationPin setters move event subscriptions, so that pin
 * removals, renames, index and operation changes and bend point edits come out as Broken or
 * Changed events.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal
{
    [DataContract(Name = "SequenceLink")]
    public class SequenceLink : IProjectComponent, IExportable, IDefaultExport
    {
        /// <summary>
        /// Used only by Connect to turn full component names into blocks.
        /// </summary>
        private readonly IRegister register;

        private Pin destinationPin;
        private Pin sourcePin;
        private IBlock source;
        /// <summary>
        /// Saved short name of the source block; Connect prefixes it with the parent name, and
        /// SourceName reports it only while no source block is set.
        /// </summary>
        private string sourceName;
        /// <summary>
        /// Saved name of the source output pin; it is matched against removed and renamed pins even
        /// while the link is connected.
        /// </summary>
        private string sourcePath;
        private IBlock destination;
        private string destinationName;
        private string destinationPath;
        private BendPointCollection bendPoints;
        private IProjectComponentContainer parentContainer;

        public SequenceLink(IRegister register)
        {
            this.register = register;
            // Subscribed once here, so any edit to the owned collection is forwarded as Changed
            // and BendPointsCollectionChanged.
            bendPoints = new BendPointCollection(this);
            bendPoints.CollectionChanged += new NotifyCollectionChangedEventHandler(OnBendPointsCollectionChanged);
        }

        /// <summary>
        /// Raised when a pin this link names is removed from its block, or when the destination pin
        /// gains an operation.
        /// </summary>
        public event EventHandler Broken;

        public event EventHandler Changed;

        public event NotifyCollectionChangedEventHandler BendPointsCollectionChanged;

        public event EventHandler Connected;

        public event EventHandler Disconnected;

        public Handle Handle { get; set; }

        // A link is connected by its sequence (Connect), not at registration.
        public void Registered() { }

        /// <summary>
        /// Both branches share the pin paths and differ only in the block names. When connected,
        /// the live handle short names are used; otherwise the stored names are. For example, Acq
        /// output Image wired to Tool input InputImage gives "Acq.Image-&gt;Tool.InputImage".
        /// </summary>
        public string Name
        {
            get
            {
                return (IsConnected) ? (string.Concat(new string[]
                {
                    SourceName,
                    ".",
                    SourcePath,
                    "->",
                    DestinationName,
                    ".",
                    DestinationPath
                })) : (string.Concat(new string[]
                {
                    sourceName,
                    ".",
                    SourcePath,
                    "->",
                    destinationName,
                    ".",
                    DestinationPath
                }));
            }
            set
            {
            }
        }

        /// <summary>
        /// A link has no child components; each call returns a new empty array.
        /// </summary>
        public IEnumerable<IProjectComponent> SubComponents
        {
            get
            {
                return new IProjectComponent[0];
            }
        }

        public IProjectComponentContainer Parent
        {
            get
            {
                return parentContainer;
            }
            set
            {
                parentContainer = value;
            }
        }

        /// <summary>
        /// The getter returns a snapshot array, so editing it does not change the link. The setter
        /// refills the existing collection, which keeps its change subscription.
        /// </summary>
        [Saved]
        public BendPoint[] BendPoints
        {
            get
            {
                return bendPoints.ToArray<BendPoint>();
            }
            set
            {
                bendPoints.ReplaceAll(value);
            }
        }

        /// <summary>
        /// Depends only on the pins; Connect can leave both blocks set while a pin is still null.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return this.SourcePin != null && DestinationPin != null;
            }
        }

        [Saved]
        public string SourceName
        {
            // Prefers the live block's short name, so a renamed block is saved under its current
            // name. The setter only writes the stored field, which is ignored while a block is
            // set.
            get
            {
                if (source != null)
                {
                    return source.Handle.ShortName;
                }
                return sourceName;
            }
            set
            {
                this.sourceName = value;
            }
        }

        [Saved]
        public string DestinationName
        {
            get
            {
                if (destination != null)
                {
                    return destination.Handle.ShortName;
                }
                return destinationName;
            }
            set
            {
                this.destinationName = value;
            }
        }

        [Saved]
        public string SourcePath
        {
            // Prefers the live pin's name and falls back to the stored path, which Connect uses to
            // find the pin.
            get
            {
                if (SourcePin != null)
                {
                    return SourcePin.Name;
                }
                return this.sourcePath;
            }
            set
            {
                this.sourcePath = value;
            }
        }

        [Saved]
        public string DestinationPath
        {
            get
            {
                if (DestinationPin != null)
                {
                    return DestinationPin.Name;
                }
                return this.destinationPath;
            }
            set
            {
                this.destinationPath = value;
            }
        }

        public IBlock Source
        {
            get
            {
                return this.source;
            }
            // The old block's output events are detached before the new block's are attached. This
            // keeps the link listening to at most one source block, and assigning the same block
            // twice does not double-subscribe.
            set
            {
                if (this.source != null)
                {
                    this.source.Outputs.PinsRemoved -= new EventHandler<PinsChangedEventArgs>(OnSourcePinsRemoved);
                    this.source.Outputs.PinRenamed -= new EventHandler<PinRenamedEventArgs>(OnSourcePinRenamed);
                }
                this.source = value;
                if (this.source != null)
                {
                    this.source.Outputs.PinsRemoved += new EventHandler<PinsChangedEventArgs>(OnSourcePinsRemoved);
                    this.source.Outputs.PinRenamed += new EventHandler<PinRenamedEventArgs>(OnSourcePinRenamed);
                }
            }
        }

        public IBlock Destination
        {
            get
            {
                return this.destination;
            }
            // Only pin removal is watched on the destination inputs; renames of destination pins
            // are not tracked.
            set
            {
                if (this.destination != null)
                {
                    this.destination.Inputs.PinsRemoved -= new EventHandler<PinsChangedEventArgs>(OnDestinationPinsRemoved);
                }
                this.destination = value;
                if (this.destination != null)
                {
                    this.destination.Inputs.PinsRemoved += new EventHandler<PinsChangedEventArgs>(OnDestinationPinsRemoved);
                }
            }
        }

        public void ClearBendPoints()
        {
            bendPoints.Clear();
        }

        /// <summary>
        /// Expects both blocks to be set and to hold pins under the current paths. It reads the
        /// pins by path rather than through SourcePin and DestinationPin.
        /// </summary>
        public void CopyData()
        {
            if (Source.ThreadID == Destination.ThreadID)
            {
                Destination.Inputs[DestinationPath].Value = Source.Outputs[SourcePath].Value;
                return;
            }
            // Across threads, the value goes through the thread-safe converters. A null value, or
            // one the converters reject, is passed through unchanged.
            object value = Source.Outputs[SourcePath].Value;
            object converted;
            if (value != null && SequenceThreadSafeConverters.TryConvert(value, out converted))
            {
                value = converted;
            }
            Destination.Inputs[DestinationPath].Value = value;
        }

        /// <summary>
        /// parent is the name prefix: with parent "Seq1" and source name "Acq", the lookup is
        /// "Seq1.Acq". The stored raw names are used, and blocks that are already set are kept.
        /// </summary>
        public void Connect(string parent)
        {
            string fullSourceName = parent + "." + this.sourceName;
            string fullDestinationName = parent + "." + this.destinationName;
            if (Source == null)
            {
                Source = (IBlock)register.GetComponent(fullSourceName);
            }
            if (Destination == null)
            {
                Destination = (IBlock)register.GetComponent(fullDestinationName);
            }
            if (Source.Outputs.ContainsKey(SourcePath))
            {
                SourcePin = Source.Outputs[SourcePath];
            }
            if (Destination.Inputs.ContainsKey(DestinationPath))
            {
                DestinationPin = Destination.Inputs[DestinationPath];
            }
            // If either pin is missing, the link stays unconnected. The blocks stay subscribed,
            // and no pin is notified and Connected is not raised.
            if (SourcePin == null || DestinationPin == null)
            {
                return;
            }
            // The destination pin is notified before the source pin.
            DestinationPin.OnConnected(this);
            SourcePin.OnConnected(this);
            var connected = Connected;
            connected?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Pins are notified while they are still referenced. Then the destination input is reset
        /// so it no longer holds the last copied value. Last, the setters clear every reference,
        /// which also detaches all subscriptions. Every pin step checks for null, so a link that
        /// was never connected can be disconnected.
        /// </summary>
        public void Disconnect()
        {
            var source = SourcePin;
            if (source != null)
            {
                source.OnDisconnected(this);
            }
            var destination = DestinationPin;
            if (destination != null)
            {
                destination.OnDisconnected(this);
            }
            if (DestinationPin != null)
            {
                // Resetting after OnDisconnected means the pin has already dropped this link when
                // its value is cleared.
                DestinationPin.ResetValue();
            }

            Source = null;
            Destination = null;
            SourcePin = null;
            DestinationPin = null;
            bendPoints.Clear();

            var disconnected = Disconnected;
            disconnected?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// If before is null or not in the collection, the point is appended. For example, with
        /// points [A, B], inserting P before B gives [A, P, B], and inserting P before C gives [A,
        /// B, P].
        /// </summary>
        public void InsertBendPoint(BendPoint pt, BendPoint before = null)
        {
            int num = (before != null) ? this.bendPoints.IndexOf(before) : -1;
            if (num >= 0)
            {
                this.bendPoints.Insert(num, pt);
                return;
            }
            this.bendPoints.Add(pt);
        }

        /// <summary>
        /// A null point throws; a point not in the collection is ignored.
        /// </summary>
        public void RemoveBendPoint(BendPoint pt)
        {
            if (pt == null)
            {
                throw new ArgumentNullException("pt");
            }
            if (this.bendPoints.Contains(pt))
            {
                this.bendPoints.Remove(pt);
            }
        }

        /// <summary>
        /// Both pins must exist, the destination must be an input, and the source type must be
        /// compatible with the destination type. The shared link validator then has the final say.
        /// </summary>
        public static bool IsValidLink(Pin sourcePin, Pin destinationPin)
        {
            if (sourcePin != null)
            {
                if (destinationPin != null)
                {
                    if (destinationPin.IsInput && Cognex.Designer.Core.Internal.TypeHelper.IsTypeCompatible(sourcePin.Type, destinationPin.Type, false))
                    {
                        return SequenceLinkValidator.Instance.ValidateLink(sourcePin, destinationPin);
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Only links whose current pins pass IsValidLink are exported, so an unconnected link is
        /// never exported.
        /// </summary>
        public bool CanExport()
        {
            return SequenceLink.IsValidLink(this.SourcePin, this.DestinationPin);
        }

        public ProjectContent Export(ExportContext context)
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }

        public Pin SourcePin
        {
            get
            {
                return this.sourcePin;
            }
            // Synchronized locks on this link instance, and the DestinationPin setter takes the
            // same lock, so the two pin setters never run at the same time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set
            {
                // Moves the IndexChanged subscription from the old pin to the new one, so only the
                // current source pin raises Changed.
                if (this.sourcePin != null)
                {
                    this.sourcePin.IndexChanged -= new EventHandler(OnPinIndexChanged);
                }
                this.sourcePin = value;
                if (this.sourcePin != null)
                {
                    this.sourcePin.IndexChanged += new EventHandler(OnPinIndexChanged);
                }
            }
        }

        public Pin DestinationPin
        {
            get
            {
                return this.destinationPin;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set
            {
                // The destination pin also carries an OperationChanged subscription, which can
                // break the link.
                if (this.destinationPin != null)
                {
                    this.destinationPin.IndexChanged -= new EventHandler(OnDestinationPinIndexChanged);
                    this.destinationPin.OperationChanged -= new EventHandler(OnPinOperationChanged);
                }
                this.destinationPin = value;
                if (this.destinationPin != null)
                {
                    this.destinationPin.IndexChanged += new EventHandler(OnDestinationPinIndexChanged);
                    this.destinationPin.OperationChanged += new EventHandler(OnPinOperationChanged);
                }
            }
        }

        /// <summary>
        /// Returns the stored name even when a live block would give a different short name.
        /// </summary>
        internal string RawDestinationName
        {
            get
            {
                return destinationName;
            }
        }

        internal string RawSourceName
        {
            get
            {
                return sourceName;
            }
        }

        /// <summary>
        /// Matches against the stored path, not DestinationPin. Broken is raised once for each
        /// matching pin in the removed batch.
        /// </summary>
        private void OnDestinationPinsRemoved(object o, PinsChangedEventArgs eventArgs)
        {
            foreach (Pin pin in eventArgs.Pins)
            {
                if (pin.Name == this.destinationPath)
                {
                    EventHandler broken = Broken;
                    broken?.Invoke(this, new EventArgs());
                }
            }
        }

        private void OnSourcePinsRemoved(object o, PinsChangedEventArgs eventArgs)
        {
            foreach (Pin pin in eventArgs.Pins)
            {
                if (pin.Name == this.sourcePath)
                {
                    EventHandler broken = Broken;
                    broken?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Keeps the stored path in step with a rename, so that later Connect calls and removal
        /// checks find the pin under its new name. Renames of other pins are ignored.
        /// </summary>
        private void OnSourcePinRenamed(object o, PinRenamedEventArgs eventArgs)
        {
            if (eventArgs.OldName == sourcePath)
            {
                sourcePath = eventArgs.Pin.Name;
            }
        }

        /// <summary>
        /// Changed comes first, then the collection event is forwarded with the collection, not the
        /// link, as sender.
        /// </summary>
        private void OnBendPointsCollectionChanged(object o, NotifyCollectionChangedEventArgs eventArgs)
        {
            EventHandler changed = Changed;
            if (changed != null)
            {
                changed.Invoke(this, EventArgs.Empty);
            }
            NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler = BendPointsCollectionChanged;
            notifyCollectionChangedEventHandler?.Invoke(o, eventArgs);
        }

        private void OnPinIndexChanged(object o, EventArgs eventArgs)
        {
            EventHandler eventHandler = Changed;
            if (eventHandler != null)
            {
                eventHandler.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Broken is raised only when the destination pin now has an operation; clearing the
        /// operation raises nothing.
        /// </summary>
        private void OnPinOperationChanged(object o, EventArgs eventArgs)
        {
            if (this.DestinationPin != null && this.DestinationPin.Operation != null)
            {
                EventHandler eventHandler = Broken;
                eventHandler?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// A change to the destination pin's index, like one to the source pin's, is reported only
        /// as Changed.
        /// </summary>
        private void OnDestinationPinIndexChanged(object o, EventArgs eventArgs)
        {
            EventHandler eventHandler = Changed;
            if (eventHandler != null)
            {
                eventHandler.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
