/*
 * Describes one user-defined field as a serializable record with a name, a type name, a
 * default-value state and a database column name, which the data contract writes in Order 1 to 4.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Authentication.Internal
{
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;

	using Newtonsoft.Json;

	[DataContract]
	public class UserField
	{
		[DataMember(Order = 1)]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 2)]
		public string TypeName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Json.NET reads and writes this property under the key DefaultValue, while the data
		/// contract keeps the member name State, so the two formats use different keys for the same
		/// value.
		/// </summary>
		[DataMember(Order = 3)]
		[JsonProperty("DefaultValue")]
		public DataState State
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 4)]
		public string DatabaseColumnName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UserField()
		{
		}
	}
}
