/*
 * Builds a serializable collection of response lines; each constructor first calls
 * AddLinesFromOPIO, and the JSON constructor then appends any deserialized PrioEventResponseLine
 * items after those lines.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using Cognex.Designer.Devices.IO;
using Cognex.Designer.InSight.IO.Events;

using Newtonsoft.Json;

namespace Cognex.Designer.InSight.IO
{
	[DataContract(Name = "ResponseLineCollection")]
	public partial class ResponseLineCollection : CollectionBase<IResponseLine>, IResponseLineCollection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResponseLineCollection()
		{
			AddLinesFromOPIO();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[JsonConstructor]
		public ResponseLineCollection(PrioEventResponseLine[] collection)
		{
			AddLinesFromOPIO();
			// A null array from JSON is skipped, so the collection holds only what
			// AddLinesFromOPIO added.
			if (collection != null)
			{
				foreach (PrioEventResponseLine item in collection)
				{
					Add(item);
				}
			}
		}
	}
}
