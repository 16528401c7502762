/*
 * Describes one extra user attribute, serialized by data contract; the runtime Type is not a data
 * member and is persisted through TypeName instead.
 */
using System;

using System.Runtime.Serialization;

namespace Cognex.Designer.Authentication.Internal
{
	using Core.ObjectModel;
	using Core.ObjectModel.Internal;

	[DataContract(Name = "UserField")]
	public class UserField
	{
		string _databaseColumnName;
		object _defaultValue;
		string _name;
		Type _type;

		[DataMember]
		public string DatabaseColumnName
		{
			// A null or empty column name falls back to Name, so a field named "Level" reads
			// column "Level".
			get => !String.IsNullOrEmpty(_databaseColumnName) ? _databaseColumnName : Name;
			set => _databaseColumnName = value;
		}

		[DataMember]
		public object DefaultValue
		{
			// Once Type is set, each read passes the stored default through ChangeType and writes
			// the result back.
			get => (Type != null) ? (_defaultValue = _defaultValue.ChangeType(Type, null, true)) : _defaultValue;
			set => _defaultValue = value;
		}

		[DataMember]
		public string Name
		{
			get => _name;
			set => _name = value;
		}

		public Type Type
		{
			get => _type;
			set => _type = value;
		}

		[DataMember]
		public string TypeName
		{
			get => SystemTypeResolver.TypeToName(Type);
			set => Type = SystemTypeResolver.TypeFromName(value);
		}
	}
}
