/*
 * A sequence block that stands in for another block found through a saved address. It mirrors that
 * block's input and output pins, and when run it copies its own input values in, executes the
 * target and copies the results back out. Both the address setter and the reference's Connected
 * event call UpdateBlock, which drops pins whose name or type no longer match and then creates or
 * refreshes the rest. After connecting, handlers registered through the factory rebuild the pins
 * when the target's pin order changes, and links in the parent sequence that come from blocks with
 * the same address get connected.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
	[TypeName("ReferenceBlock")]
	[Managed]
	public class ReferenceBlock : Block, IReferencingComponent
	{
        private readonly IWeakEventFactory factory;
        private readonly Reference<ISimpleBlock> blockReference;

		[ImportingConstructor]
        public ReferenceBlock(IWeakEventFactory factory)
        {
            this.factory = factory ?? throw new ArgumentNullException(nameof(factory));
            this.blockReference = new Reference<ISimpleBlock>();
            // Subscribing here means the pins are rebuilt whenever the reference resolves, not
            // only when the address is assigned.
            this.blockReference.Connected += OnBlockChanged;
        }

        [Saved]
        public string BlockReference
        {
            get => (string)this.blockReference.Address;
            set
            {
                this.blockReference.Address = value;
                // UpdateBlock returns early while the reference is unresolved, and the Connected
                // event runs it again once it resolves.
                this.UpdateBlock();
            }
        }

        public ISimpleBlock ReferencedComponent => this.blockReference.Source;

        public IEnumerable<ReferencedComponent> References
        {
            // There is always exactly one entry, built from whatever the address currently holds,
            // typed as ISimpleBlock.
            get { return new[] { new ReferencedComponent(this.blockReference.Address, typeof(ISimpleBlock)) }; }
        }

        public void ConnectSequenceLinks(Sequence sequence, string blockReference)
        {
            // This matches links from any ReferenceBlock whose address equals the given string,
            // not only from this instance. For example, two blocks that both point at the same
            // address have all their links considered, and links that are already connected are
            // skipped below.
            IEnumerable<SequenceLink> links = sequence.Links.Where(l => { if (!(l.Source is ReferenceBlock b)) return false; return (string)b.BlockReference == blockReference; });
            if (links == null)
                return;
            if (!links.Any())
                return;
            foreach (SequenceLink l in links)
            {
                if (l.IsConnected)
                    continue;
                l.Connect(Handle.Name);
            }
        }

        protected override void ExecuteSequence()
        {
            // Running with an unresolved address throws instead of silently doing nothing.
            if (!this.blockReference.IsConnected)
                throw new InvalidOperationException("Block Reference " + this.blockReference.Address);
            // Functor targets return their results as a dictionary. Other targets are executed in
            // place and their output pins are read back afterwards.
            if (!(this.ReferencedComponent is IFunctorBlock referencedComponent))
            {
                this.UpdateReferencedBlockValues();
            }
            else
            {
                UpdatePinValues(referencedComponent);
            }
        }

        private void UpdateReferencedBlockValues()
        {
            foreach (KeyValuePair<string, Pin> kvp in this.Inputs)
            {
                Pin pin;
                // Inputs with no pin of the same name on the target are ignored, and the same
                // holds for outputs below.
                if (this.ReferencedComponent.InputPins.TryGetValue(kvp.Key, out pin))
                    pin.Value = kvp.Value.Value;
            }
            this.ReferencedComponent.Execute();
            foreach (KeyValuePair<string, Pin> kvp in this.Outputs)
            {
                Pin pin;
                if (this.ReferencedComponent.OutputPins.TryGetValue(kvp.Key, out pin))
                    kvp.Value.Value = pin.Value;
            }
        }

        private void UpdatePinValues(IFunctorBlock referencedComponent)
        {
            foreach (KeyValuePair<string, Pin> kvp in this.Inputs)
            {
                Pin pin;
                if (this.ReferencedComponent.InputPins.TryGetValue(kvp.Key, out pin))
                    pin.Value = kvp.Value.Value;
            }

            // Input values are written to the target's pins and also passed as a name-to-value
            // dictionary. Outputs missing from the results keep their previous values.
            IReadOnlyDictionary<string, object> results = referencedComponent.Execute(this.Inputs.ToDictionary(x => x.Key, x => x.Value.Value));

            foreach (KeyValuePair<string, Pin> kvp in this.Outputs)
            {
                if (results.TryGetValue(kvp.Key, out object value))
                    kvp.Value.Value = value;
            }
        }

        private void OnBlockChanged(object sender, EventArgs e)
        {
            UpdateBlock();
            if (ReferencedComponent == null)
                throw new Exception("Referenced componant is null");
            // Pin-order changes on either of the target's collections lead to the same UpdateBlock
            // call.
            factory.AddHandler<PinCollection, EventArgs>(ReferencedComponent.InputPins, nameof(PinCollection.PinOrderChanged), OnParentPinOrderChanged);
            factory.AddHandler<PinCollection, EventArgs>(ReferencedComponent.OutputPins, nameof(PinCollection.PinOrderChanged), OnDesiredPinsChanged);
            CompleteInitialization();
            // Links are connected only when this block's parent is a Sequence.
            Sequence parent = Parent as Sequence;
            if (parent != null)
            {
                ConnectSequenceLinks(parent, BlockReference);
            }
        }

        private void UpdateBlock()
        {
            if (!this.blockReference.IsConnected)
                return;

            // The inputs are snapshotted into an array so that entries can be removed during the
            // loop.
            KeyValuePair<string, Pin>[] inputs = this.Inputs.ToArray();
            for (int index = 0; index < inputs.Length; ++index)
            {
                Pin pin;
                if (!this.ReferencedComponent.InputPins.TryGetValue(inputs[index].Key, out pin)
                    || !TypeHelper.IsTypeCompatible(inputs[index].Value.Type, pin.Type, false))
                {
                    // A pin is removed when the target lacks that name or the types are
                    // incompatible. For outputs the type arguments are passed in the reverse
                    // order.
                    this.Inputs.Remove(inputs[index].Key);
                }
            }

            foreach (Pin source in this.ReferencedComponent.InputPins.Values)
            {
                Pin pin;
                // Existing pins are reused rather than recreated. Each one then takes the target
                // pin's type, value and index.
                if (!this.Inputs.TryGetValue(source.Name, out pin))
                    pin = this.CreateInputPin(source.Name, source.Type, source.DefaultValue);
                pin.Type = source.Type;
                pin.Value = source.Value;
                pin.Index = source.Index;
            }
            // The change is raised only after every index has been copied, so listeners see the
            // final order.
            this.Inputs.NotifyPinOrderChanged();

            KeyValuePair<string, Pin>[] outputs = this.Outputs.ToArray();
            for (int index = 0; index < outputs.Length; ++index)
            {
                Pin pin;
                if (!this.ReferencedComponent.OutputPins.TryGetValue(outputs[index].Key, out pin)
                    || !TypeHelper.IsTypeCompatible(pin.Type, outputs[index].Value.Type, false))
                {
                    this.Outputs.Remove(outputs[index].Key);
                }
            }

            foreach (Pin source in this.ReferencedComponent.OutputPins.Values)
            {
                Pin pin;
                if (!this.Outputs.TryGetValue(source.Name, out pin))
                    pin = this.CreateOutputPin(source.Name, source.Type);
                pin.Type = source.Type;
                pin.Value = source.Value;
                pin.Index = source.Index;
            }
            this.Outputs.NotifyPinOrderChanged();
        }

        private void OnParentPinOrderChanged(object sender, EventArgs e)
        {
            this.UpdateBlock();
        }

        private void OnDesiredPinsChanged(object sender, EventArgs e)
        {
            this.UpdateBlock();
        }
    }
}
