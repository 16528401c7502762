using System;
using System.Collections.Generic;
using Cognex.Designer.Sequences;
using System.Linq;

namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    /// <summary>
    /// Class used for manipulation of pins.
    /// </summary>
    static class PinManager
    {
        /// <summary>
        /// Resynchronizes the pins.
        /// </summary>
        /// <param name="pinCollection">The pin collection.</param>
        /// <param name="formatBufferDataDescriptionCollection">The format buffer data description collection.</param>
        /// <param name="block">The block.</param>
        /// <param name="fromOut">The from out.</param>
        public static void ResynchronizePins(this PinCollection pinCollection,
            FormatBufferDataDescriptionCollection formatBufferDataDescriptionCollection, Block block, bool fromOut)
        {
            // Returns true when the key is not the name of any variable shown as a pin. The filter
            // runs again for every key, so the cost is keys times variables.
            bool CheckIfInList(string key) => !formatBufferDataDescriptionCollection.InnerList.Where(x => x.ShowAsPin)
                .Select(x => x.Name).Contains(key);

            //first we remove all obsolete pins
            foreach (string key in pinCollection.Keys.Where(CheckIfInList).ToList())
                pinCollection.Remove(key);

            // Pins are matched by name. If two shown variables share a name, the later one wins:
            // its index overwrites the earlier one, or its pin replaces it when the types differ.
            for (int i = 0; i < formatBufferDataDescriptionCollection.InnerList.Count; i++)
            {
                //lets skip pins that are not exposed
                if (!formatBufferDataDescriptionCollection[i].ShowAsPin)
                    continue;

                // Index is the position in the whole list, including hidden variables, so pin
                // indexes can have gaps. For example, shown items at 0 and 2 give indexes 0 and 2.
                Pin pin = new Pin { Index = i, IsInput = fromOut, Name = formatBufferDataDescriptionCollection[i].Name, Parent = block, Type = formatBufferDataDescriptionCollection[i].DataFormat.GeneratedPinType};

                //if there is no pin yet, add the new one
                if (!pinCollection.ContainsKey(formatBufferDataDescriptionCollection[i].Name))
                {
                    pinCollection.Add(pin.Name, pin);
                    continue;
                }

                // A pin whose type matches is kept as the same object, so whatever else it holds
                // survives. Only its index is refreshed; its IsInput and Parent are left
                // unchanged.
                Pin correspondingPin = pinCollection[formatBufferDataDescriptionCollection[i].Name];

                //if there is no match, replace the pin
                if (correspondingPin.Type != pin.Type)
                {
                    // Removing before adding avoids a duplicate key when the type changes.
                    pinCollection.Remove(correspondingPin.Name);
                    pinCollection.Add(pin.Name, pin);
                }
                //if there is match, just fix indexes
                else
                {
                    correspondingPin.Index = pin.Index;
                }
            }

            // This is called on every run, even when nothing changed.
            pinCollection.NotifyPinOrderChanged();
        }
    }
}
