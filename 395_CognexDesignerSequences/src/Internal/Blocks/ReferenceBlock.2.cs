/*
 * A sequence block that stands in for another ISimpleBlock, found through an address string that
 * is saved with the block. Once the reference connects, UpdatePins mirrors the referenced block's
 * input and output pins onto this block, and weak handlers on the referenced pin collections
 * trigger a resync whenever their order changes. ExecuteSequence copies this block's input values
 * into the referenced block's matching inputs, runs that block, then copies its outputs back.
 * UpdatePins does nothing while the reference is not connected, so it can be called safely from
 * the address setter.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Database;
    using Cognex.Designer.Scripting.Internal.SequenceModel;

    /// <summary>
    /// A block that references an <see cref="ISimpleBlock"/>.
    /// </summary>
    [Managed]
    [TypeName("ReferenceBlock")]
    public class ReferenceBlock : Block, IReferencingComponent
    {
        private readonly IWeakEventFactory m_weakEventFactory;
        private readonly Reference<ISimpleBlock> m_reference;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceBlock"/> class.
        /// </summary>
        /// <param name="factory">The <see cref="IWeakEventFactory"/>.</param>
        [ImportingConstructor]
        public ReferenceBlock(IWeakEventFactory factory)
        {
            m_reference = new Reference<ISimpleBlock>(null);

            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            m_weakEventFactory = factory;
            // The handler is attached only after the factory has been stored, because OnConnected
            // uses the factory to register its handlers.
            m_reference.Connected += this.OnConnected;
        }

        /// <summary>
        /// Gets referenced Sequence block.
        /// </summary>
        public ISimpleBlock ReferencedComponent => m_reference.Source;

        /// <summary>
        /// Gets the collection of references that were validated (=source and target are not null).
        /// </summary>
        public IEnumerable<ReferencedComponent> References => new[] { new ReferencedComponent(m_reference.Address, typeof(ISimpleBlock)) };

        /// <summary>
        /// Gets or sets the block identifier.
        /// </summary>
        [Saved]
        public string BlockReference
        {
            get { return this.m_reference.Address; }
            // If the reference is not connected at this point, UpdatePins returns at once and the
            // pins stay as they were.
            set { this.m_reference.Address = value; this.UpdatePins(); }
        }

        /// <summary>
        /// The block's behavior is executed when this method is called.
        /// </summary>
        protected override void ExecuteSequence()
        {
            // An unresolved address stops execution here, before any pin value is touched.
            if (!this.m_reference.IsConnected)
            {
                throw new InvalidOperationException("The block could not be resolved: " + this.m_reference.Address);
            }

            foreach (var input in this.Inputs)
            {
                // Pins are matched by key, so an input with no counterpart in the referenced block
                // is skipped without error.
                if (this.ReferencedComponent.InputPins.TryGetValue(input.Key, out var pin))
                {
                    pin.Value = input.Value.Value;
                }
            }

            this.ReferencedComponent.Execute();

            // Outputs are read only after Execute, so they hold the values produced by this run.
            foreach (var output in this.Outputs)
            {
                if (this.ReferencedComponent.OutputPins.TryGetValue(output.Key, out var pin))
                {
                    output.Value.Value = pin.Value;
                }
            }
        }

        private void OnConnected(object sender, EventArgs e)
        {
            this.UpdatePins();

            // This check comes after UpdatePins and guards the handler registrations below, which
            // dereference the referenced block's pin collections.
            if (this.ReferencedComponent == null)
            {
                throw new Exception("Referenced block does not exist in database.");
            }

            // Weak handlers let this block react to the referenced block's pin order changes
            // without the referenced collections holding a strong reference to it.
            m_weakEventFactory.AddHandler<PinCollection, EventArgs>(this.ReferencedComponent.InputPins, nameof(PinCollection.PinOrderChanged), this.OnInputPinOrderChanged);
            m_weakEventFactory.AddHandler<PinCollection, EventArgs>(this.ReferencedComponent.OutputPins, nameof(PinCollection.PinOrderChanged), this.OnOutputPinOrderChanged);
        }

        private void UpdatePins()
        {
            if (!this.m_reference.IsConnected)
            {
                return;
            }

            // ToArray takes a snapshot, because removing entries from Inputs while enumerating it
            // directly would invalidate the enumerator.
            foreach (var input in this.Inputs.ToArray())
            {
                if (!this.ReferencedComponent.InputPins.TryGetValue(input.Key, out var referencedPin))
                {
                    this.Inputs.Remove(input.Key);
                    continue;
                }

                // For inputs, this block's pin type is checked against the referenced pin's type,
                // since values flow into the referenced block. If the types do not match, the pin
                // is removed here and then recreated with the referenced type in the next loop.
                if (!TypeHelper.IsTypeCompatible(input.Value.Type, referencedPin.Type))
                {
                    this.Inputs.Remove(input.Key);
                }
            }

            foreach (var referencedPin in this.ReferencedComponent.InputPins.Values)
            {
                if (!this.Inputs.TryGetValue(referencedPin.Name, out var pin))
                {
                    // Existing pins are kept, but the lines below always overwrite their type,
                    // value and index with the referenced pin's, so local values do not survive a
                    // resync.
                    pin = this.CreateInputPin(referencedPin.Name, referencedPin.Type, referencedPin.DefaultValue);
                }

                pin.Type = referencedPin.Type;
                pin.Value = referencedPin.Value;
                pin.Index = referencedPin.Index;
            }

            this.Inputs.NotifyPinOrderChanged();

            foreach (var output in this.Outputs.ToArray())
            {
                if (!this.ReferencedComponent.OutputPins.TryGetValue(output.Key, out var referencedPin))
                {
                    this.Outputs.Remove(output.Key);
                    continue;
                }

                // For outputs the check runs the other way, because values flow from the
                // referenced pin out to this block.
                if (!TypeHelper.IsTypeCompatible(referencedPin.Type, output.Value.Type))
                {
                    this.Outputs.Remove(output.Key);
                }
            }

            foreach (var referencedPin in this.ReferencedComponent.OutputPins.Values)
            {
                if (!this.Outputs.TryGetValue(referencedPin.Name, out var pin))
                {
                    // Unlike inputs, output pins are created without a default value.
                    pin = this.CreateOutputPin(referencedPin.Name, referencedPin.Type);
                }

                pin.Type = referencedPin.Type;
                pin.Value = referencedPin.Value;
                pin.Index = referencedPin.Index;
            }

            this.Outputs.NotifyPinOrderChanged();
        }

        /// <summary>
        /// Both order-change handlers resync the inputs and the outputs, not just the collection
        /// that raised the event.
        /// </summary>
        private void OnInputPinOrderChanged(object sender, EventArgs e)
        {
            this.UpdatePins();
        }

        private void OnOutputPinOrderChanged(object sender, EventArgs e)
        {
            this.UpdatePins();
        }
    }
}
