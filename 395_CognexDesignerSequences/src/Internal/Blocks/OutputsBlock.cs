/*
 * Mirrors the parent sequence's outputs as input pins on this block. When run, it copies each
 * input's value into the parent output of the same name and then runs that output's operation, if
 * it has one. The pin-added and pin-removed handlers keep the inputs matched to the parent outputs
 * by name. CreateInputPin works the other way: it adds a new output to the parent SubTask and
 * returns the input of the same name if there is one, otherwise null.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

[TypeName("OutputsBlock")]
[RequiredContainer(typeof(SubTask))]
[Managed]
public class OutputsBlock : SubTaskInOutBlock, IInputPinCreator
{
protected override void ExecuteSequence()
{
using (Dictionary<string, Pin>.ValueCollection.Enumerator enumerator = ((Sequence)(object)ParentTask).Outputs.Values.GetEnumerator())
{
while (enumerator.MoveNext())
{
Pin current = enumerator.Current;
current.Value = Inputs[current.Name].Value;
if (current.Operation != null)
{
current.Operation.Run();
}
}
}
}

protected override void OnParentSequenceChanged()
{
using Dictionary<string, Pin>.ValueCollection.Enumerator enumerator = ((Sequence)(object)ParentTask).Outputs.Values.GetEnumerator();
while (enumerator.MoveNext())
{
Pin current = enumerator.Current;
CreateInputPin(current.Name, current.Type);
}
}

protected override void ParentOutputs_PinAdded(object sender, PinsChangedEventArgs e)
{
Pin[] pins = e.Pins;
for (int i = 0; i < pins.Length; i++)
{
Pin pin = pins[i];
// An input that already exists under that name is reused, so only its Index is updated.
GetOrCreateInputPin(pin).Index = pin.Index;
}
}

private Pin GetOrCreateInputPin(Pin s)
{
if (Inputs.TryGetValue(s.Name, out Pin newOutputsBlockPin))
{
return newOutputsBlockPin;
}
Pin result = new SubTaskInOutBlockPin(s.Name, s.Type, this)
{
IsInput = true,
Index = s.Index
};
Inputs.Add(result.Name, result);
return result;
}

protected override void ParentOutputs_PinRemoved(object sender, PinsChangedEventArgs e)
{
Pin[] pins = e.Pins;
int j = 0;
while (j < pins.Length)
{
Pin pin = pins[j];
Inputs.Remove(pin.Name);
j++;
}
}

public Pin CreateInputPin(Type t, string name)
{
string pinName = name;
int num = 1;
// Tries name, then name_1, name_2 and so on, until the name is free among both the inputs and the
// parent outputs; any "_0" is removed before comparing.
while (Inputs.Any(p => pinName.Replace("_0", "") == p.Key) || (Parent as SubTask).Outputs.Any<KeyValuePair<string, Pin>>(p => pinName.Replace("_0", "") == p.Key))
{
pinName = string.Format("{0}_{1}", name, num++);
}
pinName = pinName.Replace("_0", "");
SubTask subTask = Parent as SubTask;
subTask.Outputs.Add(pinName, new SubTaskInOutBlockPin(pinName, t, Parent as IBlock)
{
Index = subTask.Outputs.Any<KeyValuePair<string, Pin>>() ? subTask.Outputs.Max((KeyValuePair<string, Pin> p) => p.Value.Index) + 1 : 0,
IsInput = false
});
KeyValuePair<string, Pin> keyValuePair = Inputs.FirstOrDefault(p => pinName == p.Key);
return keyValuePair.Value;
}

public bool CanCreateInputPin(Type type)
{
return true;
}
}
