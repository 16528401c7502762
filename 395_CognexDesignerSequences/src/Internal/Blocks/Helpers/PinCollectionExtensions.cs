/*
 * Brings a block's pin collection in line with a format buffer description. Pins whose names are
 * not among the entries marked ShowAsPin are removed. Each visible entry is then added or updated,
 * with its position in the full format list as its Index. Listeners are told once that the pin
 * order changed.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    internal static class PinCollectionExtensions
    {
        internal static void SetFromDataFormat(
            this PinCollection pins,
            FormatBufferDataDescriptionCollection format,
            Block parent,
            bool generateInputs)
        {
            // ToList materializes the names first, so pins can be removed without changing the
            // collection while it is being enumerated.
            List<string> pinsToRemove = (from string pinName in pins.Keys
                                               where !(from desc in format.InnerList
                                                       where desc.ShowAsPin
                                                       select desc.Name)
                                              .Contains(pinName)
                                               select pinName).ToList();

            foreach (string pin in pinsToRemove)
            {
                pins.Remove(pin);
            }

            // The loop counts hidden entries too, so indices can have gaps: with A shown, B hidden
            // and C shown, A gets index 0 and C gets index 2.
            for (int i = 0; i < format.InnerList.Count; i++)
            {
                if (!format[i].ShowAsPin)
                {
                    continue;
                }

                string pinName = format[i].Name;

                Pin p = new Pin();
                p.IsInput = generateInputs;
                p.Name = format[i].Name;
                p.Parent = parent;
                p.Type = format[i].Type.ToPinType();
                p.Index = i;
                // If a pin of the same name and type already exists, that object is kept and only
                // its Index changes, and the newly built pin is discarded. A type change replaces
                // the old pin with the new one.
                if (pins.ContainsKey(format[i].Name))
                {
                    Pin previous = pins[pinName];
                    if (previous.Type != p.Type)
                    {
                        pins.Remove(previous.Name);
                        pins.Add(p.Name, p);
                    }
                    else
                    {
                        previous.Index = i;
                    }
                }
                else
                {
                    pins.Add(p.Name, p);
                }
            }

            pins.NotifyPinOrderChanged();
        }
    }
}
