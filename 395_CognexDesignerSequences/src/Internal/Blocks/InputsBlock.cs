using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal.Blocks;

/// <summary>
///     A block which is added to a <see cref="SubTask" />. These are synchronized
///     with the inputs of the parent task as the user creates and removes them. They
///     do nothing but travel across the IO of the sub-task without messing anything up.
/// </summary>
[RequiredContainer(typeof(SubTask))]
[TypeName("InputsBlock")]
[Managed]
public class InputsBlock : SubTaskInOutBlock
{
    /// <inheritdoc />
    protected override void ExecuteSequence()
    {
        foreach (Pin pin in
                 this.ParentTask.Inputs.Values)
        {
            // Any operation on the parent input runs before its value is copied, so the output
            // gets the value after the run.
            if (pin.Operation != null)
            {
                pin.Operation.Run();
            }

            // Outputs are looked up by the parent pin's name. The add and remove handlers keep one
            // output per parent input.
            this.Outputs[pin.Name].Value = pin.Value;
        }
    }

    /// <inheritdoc />
    protected override void OnParentSequenceChanged()
    {
        foreach (Pin pin in this.ParentTask.Inputs.Values)
        {
            this.CreateOutputPin(pin.Name, pin.Type);
        }
    }

    /// <inheritdoc />
    protected override void ParentInputs_PinAdded(object sender, PinsChangedEventArgs e)
    {
        Pin[] newPins = e.Pins;
        for (int i = 0; i < newPins.Length; i++)
        {
            Pin pin = newPins[i];
            // The parent pin's index is copied so the outputs keep the same order as the parent's
            // inputs.
            this.CreateOutputPin(pin.Name, pin.Type).Index = pin.Index;
        }
    }

    /// <inheritdoc />
    protected override void ParentInputs_PinRemoved(object sender, PinsChangedEventArgs e)
    {
        Pin[] removedPins = e.Pins;
        for (int i = 0; i < removedPins.Length; i++)
        {
            Pin pin = removedPins[i];
            this.Outputs.Remove(pin.Name);
        }
    }

    internal Pin GetInputPinFromOutputPin(Pin output)
    {
        // Inputs and outputs are paired by name, the key the outputs were created under.
        return this.ParentTask.Inputs[output.Name];
    }

    public InputsBlock()
    {
    }
}
