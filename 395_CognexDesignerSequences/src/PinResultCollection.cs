using Cognex.Designer.Core;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// A strongly types collection of <see cref="PinResult"/> classes
    /// </summary>
    [DataContract]
    [TypeName("PinResultCollection")]
    public class PinResultCollection : System.Collections.Generic.Dictionary<string, object>
    {
        /// <summary>
        /// Constructor of PinResultCollection
        /// </summary>
        public PinResultCollection()
        {
        }

        /// <summary>
        /// Creates collection of <see cref="PinResult"/> objects from a collection of <see cref="Pin"/> objects
        /// </summary>
        /// <param name="pins">The pins</param>
        /// <returns></returns>
        public static PinResultCollection FromPins(IEnumerable<Pin> pins)
        {
            var results = new PinResultCollection();
            foreach (var pin in pins)
            {
                // The indexer overwrites, so if two pins share a name the last one wins. Only name
                // and value are kept, and null values are stored as they are.
                results[pin.Name] = pin.Value;
            }
            return results;
        }
    }
}
