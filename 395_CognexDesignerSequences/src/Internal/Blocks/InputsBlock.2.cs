/*
 * Mirrors the parent task's inputs as this block's output pins, matched by name, and when executed
 * copies each input's value to its same-named output. The pin event handlers keep the outputs in
 * step as parent inputs are added or removed.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    [RequiredContainer(typeof(SubTask))]
    [ManagedAttribute]
    [TypeName("InputsBlock")]
    public class InputsBlock : SubTaskInOutBlock
    {

        /// <summary>
        /// The lookup is by name, so it depends on each output pin keeping the same name as its
        /// parent input.
        /// </summary>
        internal Pin GetInputPinFromOutputPin(Pin output)
        {
            return this.ParentTask.Inputs[output.Name];   
        }

        protected override void ExecuteSequence()
        {
            foreach (var input in this.ParentTask.Inputs.Values)
            {
                // Any attached operation runs first, so the value copied on the next line is the
                // one it produces.
                input.Operation?.Run();
                this.Outputs[input.Name].Value = input.Value;
            }
        }

        protected override void OnParentSequenceChanged()
        {
            foreach (var input in this.ParentTask.Inputs.Values)
            {
                CreateOutputPin(input.Name, input.Type);
            }
        }

        protected override void ParentInputs_PinAdded(object sender, PinsChangedEventArgs e)
        {
            foreach (var input in e.Pins)
            {
                var outputPin = CreateOutputPin(input.Name, input.Type);
                // Copying the index keeps the new output in the same position as its input.
                outputPin.Index = input.Index;
            }
        }

        protected override void ParentInputs_PinRemoved(object sender, PinsChangedEventArgs e)
        {
            foreach (var input in e.Pins)
            {
                this.Outputs.Remove(input.Name);
            }
        }
    }
}
