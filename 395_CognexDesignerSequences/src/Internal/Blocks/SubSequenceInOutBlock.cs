using System;

using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// Abstract block, which has the same inputs and outputs as a <see cref="SubSequence"/>. 
    /// </summary>
    public abstract class SubSequenceInOutBlock : Block
    {
        #region Properties

        /// <summary>
        /// The parent application component of this <see cref="SubSequence"/>.
        /// </summary>
        public override IApplicationComponent Parent
        {
            get => base.Parent;
            set
            {
                if (value == null) throw new ArgumentNullException("Parent");
                // Assigning the same parent again returns early, so the event subscriptions are
                // not torn down and rebuilt.
                if (base.Parent == value) return;
                base.Parent = value;
                // The base parent is already assigned before this check, so a non-SubSequence
                // value is stored even though the setter throws.
                if (!(value is SubSequence)) throw new InvalidCastException(Strings.BadParent);
                // Switching parents moves the pin-change subscriptions to the new sequence through
                // the ParentSequence setter.
                ParentSequence = (SubSequence)value;
            }
        }

        /// <summary>
        /// The input pins.
        /// </summary>
        [Saved]
        public override PinCollection Inputs
        {
            get => base.Inputs;
            set
            {
                // Clearing first makes the saved collection replace the current pins rather than
                // merge with them; a duplicate key in the incoming collection is left to Add to
                // handle.
                Inputs.Clear();
                foreach (var keyValuePair in value)
                {
                    // Pins arrive without a parent because Parent is not serialized, so each one
                    // is reattached to this block before it is added.
                    keyValuePair.Value.Parent = this;
                    Inputs.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }

        /// <summary>
        /// The output pins.
        /// </summary>
        [Saved]
        public override PinCollection Outputs
        {
            get => base.Outputs;
            set
            {
                Outputs.Clear();
                foreach (var keyValuePair in value)
                {
                    // Same reattachment as for inputs; output pins also load without a parent.
                    keyValuePair.Value.Parent = this;
                    Outputs.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }

        /// <summary>
        /// Checks whehter a <see cref="SubSequence"/> containing this
        /// <see cref="SubSequenceInOutBlock"/> can be exported.
        /// </summary>
        /// <returns>Returns <see langword="true"/> if the parent <see cref="SubSequence"/>
        /// can be exported; otherwise, <see langword="false"/>.</returns>
        public override bool CanExport()
        {
            // Always false, so any sequence holding one of these blocks cannot be exported.
            return false;
        }

        #endregion

        #region Parent sequence events

        /// <summary>
        /// This property keeps track of the <see cref="SubSequence"/> associated 
        /// with this block, and helps manage adding and removing subscriptions to the
        /// events of <see cref="SubSequence"/>.
        /// </summary>
        protected SubSequence ParentSequence
        {
            get => this.m_ParentSequence;
            private set
            {
                // Skipping an unchanged value avoids subscribing the same handlers twice, which
                // would make each pin change fire them twice.
                if (ReferenceEquals(this.m_ParentSequence, value))
                {
                    return;
                }
                // Handlers are detached from the old sequence first so it no longer calls into
                // this block once it is replaced.
                if (this.m_ParentSequence != null)
                {
                    this.m_ParentSequence.Inputs.PinsAdded -= this.ParentInputs_PinAdded;
                    this.m_ParentSequence.Inputs.PinsRemoved -= this.ParentInputs_PinRemoved;
                    this.m_ParentSequence.Outputs.PinsAdded -= this.ParentOutputs_PinAdded;
                    this.m_ParentSequence.Outputs.PinsRemoved -= this.ParentOutputs_PinRemoved;
                }

                this.m_ParentSequence = value;

                if (this.m_ParentSequence != null)
                {
                    this.m_ParentSequence.Inputs.PinsAdded += this.ParentInputs_PinAdded;
                    this.m_ParentSequence.Inputs.PinsRemoved += this.ParentInputs_PinRemoved;
                    this.m_ParentSequence.Outputs.PinsAdded += this.ParentOutputs_PinAdded;
                    this.m_ParentSequence.Outputs.PinsRemoved += this.ParentOutputs_PinRemoved;
                }

                // Runs after both unsubscribe and subscribe, so overrides see the new sequence
                // with its events already wired, including when the new value is null.
                OnParentSequenceChanged();
            }
        }

        private SubSequence m_ParentSequence;

        /// <summary>
        /// This method will be called after <see cref="ParentSequence"/> 
        /// has been set via the private setter.
        /// </summary>
        protected virtual void OnParentSequenceChanged()
        {
        }

        /// <summary>
        /// This method will be called when a pin has been added to the input pins of the <see cref="SubSequence"/>.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="pinChangedEventArgs">Pin added even arguments containing the pin information.</param>
        protected virtual void ParentInputs_PinAdded(object sender, PinsChangedEventArgs pinChangedEventArgs)
        {
        }

        /// <summary>
        /// This method will be called when a pin has been removed to the input pins of the <see cref="SubSequence"/>.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Pin removed event arguments containing the pin information.</param>
        protected virtual void ParentInputs_PinRemoved(object sender, PinsChangedEventArgs e)
        {
        }

        /// <summary>
        /// This method will be called when a pin has been added to the output pins of the <see cref="SubSequence"/>.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="pinChangedEventArgs">Pin added even arguments containing the pin information.</param>
        protected virtual void ParentOutputs_PinAdded(object sender, PinsChangedEventArgs pinChangedEventArgs)
        {
        }

        /// <summary>
        /// This method will be called when a pin has been removed to the output pins of the <see cref="SubSequence"/>.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="pinChangedEventArgs">Pin removed event arguments containing the pin information.</param>
        protected virtual void ParentOutputs_PinRemoved(object sender, PinsChangedEventArgs pinChangedEventArgs)
        {
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a <see cref="SubSequenceInOutBlock"/> instance.
        /// </summary>
        protected SubSequenceInOutBlock()
        {
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Creates input pin.
        /// </summary>
        /// <param name="name">The name of the <see cref="Pin"/>.</param>
        /// <param name="dataType">The type of data associated with the <see cref="Pin"/>.</param>
        protected override Pin CreateInputPin(string name, Type dataType)
        {
            Pin pin;
            // An existing pin with the same name is returned unchanged, even if its data type
            // differs from the one requested.
            if (!Inputs.TryGetValue(name, out pin))
            {
                // Input pins are marked with IsInput here; output pins created below keep the
                // default.
                pin = new SubSequenceInOutBlockPin(name, dataType, this)
                {
                    IsInput = true
                };
                Inputs.Add(name, pin);
            }
            return pin;
        }

        /// <summary>
        /// Creates output pin.
        /// </summary>
        /// <param name="name">The name of the <see cref="Pin"/>.</param>
        /// <param name="dataType">The type of data associated with the <see cref="Pin"/>.</param>
        protected override Pin CreateOutputPin(string name, Type dataType)
        {
            Pin pin;
            if (!Outputs.TryGetValue(name, out pin))
            {
                pin = new SubSequenceInOutBlockPin(name, dataType, this);
                Outputs.Add(name, pin);
            }
            return pin;
        }

        #endregion
    }
}
