/*
 * Serializable record of one tag's name, data type, read-only flag and current value, exposed
 * through data contract serialization.
 */
using System.Runtime.Serialization;
namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags;
[DataContract(Name = "TagDescriptor")]
internal class TagDescriptor
{
	[DataMember]
	public object CurrentValue { get; set; }

	[DataMember]
	public string DataType { get; set; }

	[DataMember]
	public bool IsReadOnly { get; set; }

	[DataMember]
	public string Name { get; set; }
}
