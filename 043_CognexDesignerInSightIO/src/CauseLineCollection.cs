/*
 * Holds the cause lines of a prioritized event, created either empty or from a deserialized array
 * of concrete PrioEventCauseLine items.
 */
namespace Cognex.Designer.InSight.IO
{
    using System.Runtime.Serialization;
    using Cognex.Designer.Devices.IO;
    using Cognex.Designer.InSight.IO.Events;
    using Newtonsoft.Json;

    [DataContract(Name = "CauseLineCollection")]
    public class CauseLineCollection : CollectionBase<ICauseLine>, ICauseLineCollection
    {
        public CauseLineCollection()
        {
        }

        /// <summary>
        /// Json.NET uses this constructor when deserializing. The concrete element type lets it
        /// build items for the interface-typed list. A null array leaves the collection empty, and
        /// items are added in array order.
        /// </summary>
        [JsonConstructor]
        public CauseLineCollection(PrioEventCauseLine[] collection) : this()
        {
            if (collection != null)
            {
                for (var i = 0; i < collection.Length; i++)
                {
                    var item = collection[i];

                    this.Add(item);
                }
            }
        }
    }
}
