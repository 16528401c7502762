/*
 * Serializable data contract, named DatabaseTableDefinition, that carries a table's name, its
 * columns and a buffer size.
 */
namespace Cognex.Designer.Database.Services.Internal
{
	using System.Runtime.Serialization;

	[DataContract(Name = "DatabaseTableDefinition")]
	public class TableDefinition
	{
		[DataMember]
		public int BufferSize
		{
			get;
			set;
		}

		[DataMember]
		public DataColumn[] DataColumns
		{
			get;
			set;
		}

		[DataMember]
		public string Name
		{
			get;
			set;
		}
	}
}
