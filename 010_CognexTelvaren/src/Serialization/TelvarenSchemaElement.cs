/*
 * Pairs a serialized member's name with its type and, optionally, the reflected field or property
 * it came from; the name-and-type constructor leaves Member null.
 */
#region Using directives

using System;
using System.Reflection;

#endregion

namespace Cognex.Telvaren.Serialization
{
	[CoverageExclude]
	public struct TelvarenSchemaElement
	{
		#region Public properties

		public string Name
		{
			get { return _name; }
		}

		public Type Type
		{
			get { return _type; }
		}

		public MemberInfo Member
		{
			get { return _member; }
		}

		#endregion

		#region Public constructors

		public TelvarenSchemaElement(string name, Type type)
		{
			_name = name;
			_type = type;
			_member = null;
		}

		public TelvarenSchemaElement(MemberInfo member)
		{
			_name = member.Name;
			if (member is FieldInfo)
			{
				_type = ((FieldInfo)member).FieldType;
			}
			else
			{
				// Any member that is not a field is cast to PropertyInfo, so passing a method
				// throws InvalidCastException.
				_type = ((PropertyInfo)member).PropertyType;
			}
			_member = member;
		}

		#endregion

		#region Private members

		private readonly string _name;
		private readonly System.Type _type;
		private readonly MemberInfo _member;

		#endregion
	}
}
