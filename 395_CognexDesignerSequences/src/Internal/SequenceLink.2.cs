/*
 * Models a saved connection from an output pin of one block to an input pin of another block,
 * together with the bend points of its drawn route. A link first holds only block names and pin
 * paths, read back through the saved properties; Connect resolves these through the register into
 * blocks and pins, and Disconnect releases them again. While attached, it listens to the blocks
 * and pins and turns removals, renames and operation changes into its own Broken or Changed
 * events. CopyData moves the source output value to the destination input, converting it when the
 * two blocks run on different threads.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.CategoryTree.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.ObjectModel.Queries.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Queries;
using Cognex.Designer.Core.Serialization;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal
{
    [DataContract(Name = "SequenceLink")]
    public class SequenceLink : IProjectComponent, IExportable, IDefaultExport
    {
        /// <summary>
        /// Resolves block names into blocks in Connect; kept for the lifetime of the link.
        /// </summary>
        private readonly IRegister register;
        private Pin destinationPin;
        private Pin sourcePin;
        private IBlock destination;
        /// <summary>
        /// The name and path fields keep the saved values, so that the link can still be named and
        /// saved before Connect succeeds or after Disconnect clears the live references.
        /// </summary>
        private string destinationName;
        private string destinationPath;
        private IBlock source;
        private string sourceName;
        private string sourcePath;
        private BendPointCollection bendPoints;
        private IProjectComponentContainer parent;

        /// <summary>
        /// Returns the stored destination name even when a destination block is attached, unlike
        /// DestinationName, which prefers the block's short name.
        /// </summary>
        internal string RawDestinationName
        {
            get
            {
                return this.destinationName;
            }
        }

        internal string RawSourceName
        {
            get
            {
                return this.sourceName;
            }
        }

        public SequenceLink(IRegister register)
        {
            this.register = register;
            // Every bend point change goes through this handler, which raises Changed and then
            // forwards the change to BendPointsCollectionChanged.
            this.bendPoints = new BendPointCollection(this);
            this.bendPoints.CollectionChanged += new NotifyCollectionChangedEventHandler(this.BendPoints_CollectionChanged);
        }

        public event EventHandler Broken;

        public event EventHandler Changed;

        public event NotifyCollectionChangedEventHandler BendPointsCollectionChanged;

        public event EventHandler Connected;

        public event EventHandler Disconnected;

        /// <summary>
        /// Both branches build "source.pin-destination.pin"; for example, source Block1 with pin
        /// Out and destination Block2 with pin In give "Block1.Out-Block2.In". When connected, the
        /// names come from the live blocks, otherwise from the stored fields. The setter ignores
        /// its value, so the name is always derived.
        /// </summary>
        public string Name
        {
            get
            {
                if (this.IsConnected)
                {
                    return this.SourceName + "." + this.SourcePath + "-" + this.DestinationName + "." + this.DestinationPath;
                }
                return this.sourceName + "." + this.SourcePath + "-" + this.destinationName + "." + this.DestinationPath;
            }
            set
            {
            }
        }

        public IEnumerable<IProjectComponent> SubComponents
        {
            get
            {
                // A link is a leaf in the component tree, so it returns a new empty array on each
                // call.
                return new IProjectComponent[0];
            }
        }

        public IProjectComponentContainer Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        [Saved]
        public BendPoint[] BendPoints
        {
            get
            {
                // Returns a copy, so changing the returned array does not change the link;
                // assigning the property replaces the whole collection.
                return this.bendPoints.ToArray<BendPoint>();
            }
            set
            {
                this.bendPoints.ReplaceAll(value);
            }
        }

        /// <summary>
        /// True only when both pins are set; Connect sets them, and Disconnect clears both.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (this.SourcePin != null)
                {
                    return this.DestinationPin != null;
                }
                return false;
            }
        }

        [Saved]
        public string SourceName
        {
            // Prefers the live block's short name, so a renamed block is saved under its current
            // name; falls back to the stored name when no block is attached.
            get
            {
                if (this.source != null)
                {
                    return this.source.Handle.ShortName;
                }
                return this.sourceName;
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
                if (this.destination != null)
                {
                    return (string)this.destination.Handle.ShortName;
                }
                return this.destinationName;
            }
            set
            {
                this.destinationName = value;
            }
        }

        [Saved]
        public string SourcePath
        {
            // Prefers the live pin name and falls back to the stored path. Connect reads this path
            // to look the pin up, so the stored value matters until a pin is attached.
            get
            {
                if (this.SourcePin != null)
                {
                    return (string)this.SourcePin.Name;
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
                if (this.DestinationPin != null)
                {
                    return this.DestinationPin.Name;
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
            get { return this.source; }
            // Unsubscribes from the old block before swapping, so events from a block the link no
            // longer uses do not reach it; setting null only unsubscribes.
            set
            {
                if (this.source != null)
                {
                    this.source.Outputs.PinRenamed -= new EventHandler<PinRenamedEventArgs>(this.Source_Pin_Renamed);
                    this.source.Outputs.PinsRemoved -= new EventHandler<PinsChangedEventArgs>(this.Source_Pin_Removed);
                }
                this.source = value;
                if (this.source != null)
                {
                    this.source.Outputs.PinRenamed += new EventHandler<PinRenamedEventArgs>(this.Source_Pin_Renamed);
                    this.source.Outputs.PinsRemoved += new EventHandler<PinsChangedEventArgs>(this.Source_Pin_Removed);
                }
            }
        }

        public IBlock Destination
        {
            get { return this.destination; }
            // Only pin removal is watched on the destination side; pin renames there do not update
            // the stored destination path.
            set
            {
                if (this.destination != null)
                {
                    this.destination.Inputs.PinsRemoved -= new EventHandler<PinsChangedEventArgs>(this.Destination_Pins_Removed);
                }
                this.destination = value;
                if (this.destination != null)
                {
                    this.destination.Inputs.PinsRemoved += new EventHandler<PinsChangedEventArgs>(this.Destination_Pins_Removed);
                }
            }
        }

        public Pin SourcePin
        {
            get { return this.sourcePin; }
            // The setter locks on this instance, so the unsubscribe, assign and subscribe steps of
            // two concurrent calls do not interleave.
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (this.sourcePin != null)
                {
                    this.sourcePin.IndexChanged -= new EventHandler(this.SourcePin_IndexChanged);
                }
                this.sourcePin = value;
                if (this.sourcePin != null)
                {
                    this.sourcePin.IndexChanged += new EventHandler(this.SourcePin_IndexChanged);
                }
            }
        }

        public Pin DestinationPin
        {
            get { return this.destinationPin; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                // Index changes on the destination pin raise Changed; operation changes may raise
                // Broken.
                if (this.destinationPin != null)
                {
                    this.destinationPin.IndexChanged -= new EventHandler(this.PinBeingConnectedChanged);
                    this.destinationPin.OperationChanged -= new EventHandler(this.DestinationPin_OperationChange);
                }
                this.destinationPin = value;
                if (this.destinationPin != null)
                {
                    this.destinationPin.IndexChanged += new EventHandler(this.PinBeingConnectedChanged);
                    this.destinationPin.OperationChanged += new EventHandler(this.DestinationPin_OperationChange);
                }
            }
        }

        public void ClearBendPoints()
        {
            this.bendPoints.Clear();
        }

        private void Destination_Pins_Removed(object sender, PinsChangedEventArgs e)
        {
            // Compares against the stored destination path rather than the live pin name, and
            // raises Broken once for each removed pin whose name matches.
            foreach (Pin pin in e.Pins)
            {
                if (!(pin.Name != this.destinationPath))
                {
                    if (this.Broken != null)
                    {
                        this.Broken((object)this, new EventArgs());
                    }
                }
            }
        }

        private void Source_Pin_Removed(object sender, PinsChangedEventArgs e)
        {
            // Raises Broken once for each removed output pin whose name equals the stored source
            // path; the link itself stays as it is and handling is left to subscribers.
            for (int index = 0; index < e.Pins.Length; ++index)
            {
                if (e.Pins[index].Name == this.sourcePath)
                {
                    if (this.Broken != null)
                    {
                        this.Broken((object)this, new EventArgs());
                    }
                }
            }
        }

        private void Source_Pin_Renamed(object sender, PinRenamedEventArgs e)
        {
            // Keeps the stored path in step with a rename of the pin this link uses, so later
            // saving and lookups by SourcePath find the pin under its new name; other renames are
            // ignored.
            if (!(e.OldName != this.sourcePath))
            {
                this.sourcePath = (string)e.Pin.Name;
            }
        }

        private void BendPoints_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changed is raised first for every bend point change, even when nobody listens to the
            // collection event.
            this.OnChanged();
            if (this.BendPointsCollectionChanged == null)
            {
                return;
            }

            this.BendPointsCollectionChanged(sender, e);
        }
        public void CopyData()
        {
            //Sequence arrays use the queue to read and write arrays. Copying arrays directly fails, but
            //converting them to unshared references of the original objects seems to work.
            object value;
            // Needs both blocks to be attached, since Source and Destination are read without null
            // checks; pins are found by their current paths.
            object sourceVal;
            if (Source.ThreadID == Destination.ThreadID)
                Destination.Inputs[DestinationPath].Value = Source.Outputs[SourcePath].Value;
            else
            {
                value = Source.Outputs[SourcePath].Value;
                // A null value, or one with no thread-safe conversion, is passed on unchanged;
                // only a successful conversion replaces it.
                if (value == null || !SequenceThreadSafeConverters.TryConvert(value, out sourceVal))
                    Destination.Inputs[DestinationPath].Value = value;
                else
                    Destination.Inputs[DestinationPath].Value = sourceVal;
            }
        }

        /// <summary>
        /// The parent string prefixes the stored names, so parent "Seq" and source name "Block1"
        /// look up "Seq.Block1". Blocks already attached are kept, and the register must resolve
        /// any missing block because the code reads its pins right after.
        /// </summary>
        public void Connect(string parent)
        {
            if (this.Source == null)
                this.Source = (IBlock)this.register.GetComponent(parent + "." + this.sourceName);
            if (this.Destination == null)
                this.Destination = (IBlock)this.register.GetComponent(parent + "." + this.destinationName);
            // A missing pin leaves that pin unset, so the link stays unconnected without throwing.
            if (this.Source.Outputs.ContainsKey(this.SourcePath))
                this.SourcePin = this.Source.Outputs[this.SourcePath];
            if (this.Destination.Inputs.ContainsKey(this.DestinationPath))
                this.DestinationPin = this.Destination.Inputs[this.DestinationPath];
            if (this.SourcePin != null && this.DestinationPin != null)
            {
                // The destination pin is told first, then the source pin, and Connected is raised
                // only after both know of the link.
                this.DestinationPin.OnConnected(this);
                this.SourcePin.OnConnected(this);
                EventHandler connected = this.Connected;
                if (connected != null)
                    connected(this, new EventArgs());
            }
            // A link that could not be fully connected loses its bend points, since its drawn
            // route no longer matches any pair of pins.
            if (this.IsConnected)
                return;
            this.ClearBendPoints();
        }

        public void Disconnect()
        {
            // Pins are told about the disconnect before the references are cleared, and the
            // destination value is reset while the pin is still reachable.
            Pin sourcePin = this.SourcePin;
            if (sourcePin != null)
                sourcePin.OnDisconnected(this);
            Pin pin = this.DestinationPin;
            if (pin != null)
                pin.OnDisconnected(this);
            if (this.DestinationPin != null)
                this.DestinationPin.ResetValue();
            // Setting the properties to null also unsubscribes every block and pin handler added
            // by the setters.
            this.Source = (IBlock)null;
            this.Destination = (IBlock)null;
            this.SourcePin = (Pin)null;
            this.DestinationPin = (Pin)null;
            this.bendPoints.Clear();
            EventHandler disconnected = this.Disconnected;
            if (disconnected != null)
                disconnected((object)this, new EventArgs());
        }

        public void InsertBendPoint(BendPoint pt, BendPoint before = null)
        {
            // Inserts in front of before when it is found; a null or unknown before appends. For
            // example, with points [A, B], inserting P before B gives index 1 and [A, P, B].
            int num = before == null ? -1 : this.bendPoints.IndexOf(before);
            if (num >= 0)
                this.bendPoints.Insert(num, pt);
            else
                this.bendPoints.Add(pt);
        }

        public void RemoveBendPoint(BendPoint pt)
        {
            // A null point throws, while a point that is not in the collection is ignored.
            if (pt == null)
                throw new ArgumentNullException("pt");
            if (!this.bendPoints.Contains(pt))
                return;
            this.bendPoints.Remove(pt);
        }

        public static bool IsValidLink(Pin sourcePin, Pin destinationPin)
        {
            // Checks run in order and stop at the first failure: both pins present, destination is
            // an input, types compatible, then the shared validator's own rules.
            return sourcePin != null && destinationPin != null && destinationPin.IsInput && TypeHelper.IsTypeCompatible(sourcePin.Type, destinationPin.Type) && SequenceLinkValidator.Instance.ValidateLink(sourcePin, destinationPin);
        }

        private void PinBeingConnectedChanged(object sender, EventArgs e)
        {
            this.OnChanged();
        }

        public bool CanExport()
        {
            // Only links whose pins pass IsValidLink can be exported, so an unconnected link is
            // never exported.
            return SequenceLink.IsValidLink(this.SourcePin, this.DestinationPin);
        }

        public ProjectContent Export(ExportContext context)
        {
            // Exports this link alone through the content factory with no large object table; the
            // export context is not used.
            return ProjectContentFactories.ToContent((IProjectComponent)this, (ILargeObjectTable)null, true);
        }

        private void DestinationPin_OperationChange(object sender, EventArgs e)
        {
            // Raises Broken only while a destination pin is attached and its new operation is
            // non-null.
            if (this.DestinationPin == null || this.DestinationPin.Operation == null)
                return;
            EventHandler broken = this.Broken;
            if (broken == null)
                return;
            broken((object)this, new EventArgs());
        }

        private void SourcePin_IndexChanged(object sender, EventArgs e)
        {
            this.OnChanged();
        }

        private void OnChanged()
        {
            // Copies the delegate to a local first, so a handler removed between the check and the
            // call cannot cause a null call.
            EventHandler handler = this.Changed;
            if (handler == null)
                return;
            handler((object)this, EventArgs.Empty);
        }
    }
}
