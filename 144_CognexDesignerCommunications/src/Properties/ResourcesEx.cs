/*
 * Brings a block's pin collection in line with a set of buffer descriptions. Only descriptions
 * flagged ShowAsPin become pins. Stale pins are removed first. Each flagged entry is then added,
 * or it replaces or updates the pin of the same name. Listeners are told once at the end that the
 * pin order may have changed.
 */
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Sequences;
using System.Linq;

namespace Cognex.Designer.Communications.Properties
{

#pragma warning disable CS1591 // 缺少对公共可见类型或成员的 XML 注释

    internal static class ResourcesEx
    {
        public static void SetBlockFormatName(this PinCollection existedPins, FormatBufferDataDescriptionCollection newBufferSet, Block block, bool isInput)
        {
            //check existed pins format
            foreach (var pin in existedPins.ToList())
            {
                // A pin is kept only if some description with that name is shown as a pin.
                if (!newBufferSet.InnerList.Where(desc => desc.ShowAsPin).Select(desc => desc.Name).Contains(pin.Key))
                {
                    existedPins.Remove(pin.Key);
                }
            }

            for (int i = 0; i < newBufferSet.InnerList.Count; i++)
            {
                if (!newBufferSet[i].ShowAsPin)
                {
                    continue;
                }

                // Index is the position in the full list, hidden entries included: with [A hidden,
                // B shown], B gets index 1.
                Pin newPin = new Pin
                {
                    Index = i,
                    IsInput = isInput,
                    Name = newBufferSet[i].Name,
                    Parent = block,
                    Type = newBufferSet[i].DataFormat.GeneratedPinType
                };

                if (existedPins.ContainsKey(newBufferSet[i].Name))
                {
                    var existedPin = existedPins[newBufferSet[i].Name];
                    // A changed type swaps in a new pin object, while an unchanged type keeps the
                    // existing pin and only moves its Index.
                    if (existedPin.Type != newPin.Type)
                    {
                        existedPins.Remove(existedPin.Name);
                        existedPins.Add(newPin.Name, newPin);
                    }
                    else
                    {
                        existedPin.Index = newPin.Index;
                    }
                }
                else
                {
                    existedPins.Add(newPin.Name, newPin);
                }
            }
            // Raised once, after all removals, additions and index updates are done.
            existedPins.NotifyPinOrderChanged();
        }
    }
#pragma warning restore CS1591 // 缺少对公共可见类型或成员的 XML 注释
}
