/*
 * Brings a block's pins in line with the format entries marked ShowAsPin, matching pins to entries
 * by name. Pins with no matching entry are removed first. The format is then walked in order: new
 * entries gain pins, pins whose generated type changed are replaced, and the rest keep their
 * object but take the entry's position as Index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
internal static class PinCollectionExtensions
{
internal static void UpdatePins(this PinCollection pins, FormatBufferDataDescriptionCollection format, Block block, bool isInput)
{
    // A pin is kept if any ShowAsPin entry shares its name.
    List<string> obsoleteKeys = pins.Keys
        .Where(key => !format.InnerList
            .Where(desc => desc.ShowAsPin)
            .Select(desc => desc.Name)
            .Contains(key))
        .ToList();

    foreach (string key in obsoleteKeys)
    {
        pins.Remove(key);
    }

    for (int index = 0; index < format.InnerList.Count; index++)
    {
        if (!format[index].ShowAsPin)
            continue;

        Pin pin = new Pin()
        {
            Index = index,
            IsInput = isInput,
            Name = format[index].Name,
            Parent = block
        };
        // A data format that is not an IPlcDataFormat makes this cast throw InvalidCastException.
        pin.Type = ((IPlcDataFormat) format[index].DataFormat).GeneratedPinType;

        if (!pins.ContainsKey(format[index].Name))
        {
            pins.Add(pin.Name, pin);
        }
        else
        {
            Pin existing = pins[format[index].Name];
            if (existing.Type != pin.Type)
            {
                pins.Remove(existing.Name);
                pins.Add(pin.Name, pin);
            }
            else
            {
                // Entry moving from position 3 to 1 gives this pin Index 1.
                existing.Index = pin.Index;
            }
        }
    }

    // Raised even when no pin changed.
    pins.NotifyPinOrderChanged();
}
}
}
