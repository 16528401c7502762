/*
 * Pairs a data state's value with a string name, and its serializable form is a (Name, value)
 * tuple built from the inherited GetValue.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel
{
	using System.Runtime.Serialization;
	using Cognex.Designer.ProjectConverter.Core;
	using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;

	[DataContract]
	public class KeyDataState : DataState, ICustomSerializable
	{
		[DataMember(Order = 5)]
		public string Name { get; set; }

		public override object ToSerializableObject()
		{
			// The tuple replaces this object in serialized output.
			return ToTuple();
		}

		public System.Tuple<string, object> ToTuple()
		{
			var key = Name;
			var value = GetValue();

			return new System.Tuple<string, object>(key, value);
		}
	}
}
