/*
 * Mirrors a sub-task's outputs as inputs of this block: when it runs, each input value is copied
 * into the parent output of the same name. Pins are added, reindexed or removed as the parent's
 * output list changes, and outputs created here get a unique name and the next free index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;


namespace Cognex.Designer.Sequences.Internal.Blocks
{
  [TypeName("OutputsBlock")]
  [RequiredContainerAttribute(typeof(SubTask))]
  [ManagedAttribute]
  public class OutputsBlock : SubTaskInOutBlock, IInputPinCreator
  {
    private const string RemovedNamePart = "REMOVED_NAME_PART";

    /// <summary>
    /// Inputs are matched by name, so each parent output needs an input of the same name; the
    /// output's operation, when set, runs right after its value is assigned.
    /// </summary>
    protected override void ExecuteSequence()
    {
      foreach (var p in ParentTask.Outputs.Values)
      {
        p.Value = Inputs[p.Name].Value;
        if (p.Operation != null)
          p.Operation.Run();
      }
    }

    protected override void OnParentSequenceChanged()
    {
      foreach (var f in ParentTask.Outputs.Values)
      {
        CreateInputPin(f.Name, f.Type);
      }
    }

    /// <summary>
    /// An existing input with the same name is reused, and copying the output's index keeps the
    /// input order in step with the parent.
    /// </summary>
    protected override void ParentOutputs_PinAdded(object sender, PinsChangedEventArgs e)
    {
      foreach (var f in e.Pins)
      {
        var pin = GetThatPin(f);
        pin.Index = f.Index;
      }
    }

    /// <summary>
    /// Returns the input named like the given pin, creating and registering one with that pin's
    /// type and index when none exists.
    /// </summary>
    private Pin GetThatPin(Pin pin)
    {

      if (!Inputs.TryGetValue(pin.Name, out var ouPin))
      {
        var newPin = new SubTaskInOutBlockPin(pin.Name, pin.Type, this) { IsInput = true, Index = pin.Index };

        ouPin = newPin;
        Inputs.Add(ouPin.Name, ouPin);
      }

      return ouPin;
    }

    protected override void ParentOutputs_PinRemoved(object sender, PinsChangedEventArgs e)
    {
      foreach (var f in e.Pins)
      {
        this.Inputs.Remove(f.Name);
      }
    }

    public Pin CreateInputPin(Type t, string name)
    {
      var newName = name;
      var number = 1;
      // Example: name Result with inputs Result and Result1 tries Result, then Result1, then
      // Result2, which is free.
      while (Inputs.Any(p=> p.Key == newName.Replace(RemovedNamePart, ""))) //while a pin with the same name exists, try new name
      {
        newName = $"{name}{number}";
        number ++;
      }

      // The check compares the name without the marker, which is the name the pin gets.
      newName = newName.Replace(RemovedNamePart, "");

      var parentTask = Parent as SubTask;

      var newPin = new SubTaskInOutBlockPin(newName, t, Parent as IBlock);

      // Outputs indexed 0 and 3 give 4; with no outputs the index is 0.
      var existingIndex = parentTask.Outputs.Any() ? parentTask.Outputs.Max(p => p.Value.Index) + 1 : 0;

      newPin.Index  = existingIndex;
      newPin.IsInput = false;

      parentTask.Outputs.Add(newName, newPin);

      // Looks up this block's inputs, not the output just added, and yields null when no input has
      // that name.
      return Inputs.FirstOrDefault(p => p.Key == newName).Value;
    }

    public bool CanCreateInputPin(Type type)
    {
      return true;
    }
  }
}
