/*
 * Wraps an enum value together with its enum type so it can be serialized and compared by value.
 * Every path into Value goes through Enum.Parse of the value's string form against the stored
 * type, so a member name or an enum member ends up as a boxed member of that type. Equality,
 * hashing and both operators compare type and value.
 */
using System;
using System.Runtime.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Newtonsoft.Json;

namespace Cognex.Designer.Devices.IO.Helpers
{
	[DataContract(Name = "EnumWrapper")]
	public class EnumWrapper
	{
		private Type _enumType;

		private object _value;

		[JsonConstructor]
		private EnumWrapper(string enumType, string value)
		{
			// The type is resolved from its name first because parsing the value needs it.
			_enumType = SystemTypeResolver.TypeFromName(enumType);
			Value = Enum.Parse(_enumType, value);
		}

		public EnumWrapper(Type enumType)
		{
			if (!enumType.IsEnum)
			{
				throw new NotSupportedException("enumType must be an enum");
			}
			_enumType = enumType;
			Value = TypeExtensions.GetDefault(enumType);
		}

		/// <summary>Wraps an enum value (a pin's value), of its own enum type.</summary>
		public EnumWrapper(object value) : this(value.GetType())
		{
			Value = value;
		}

		[DataMember(Order = 2)]
		public object Value
		{
			get
			{
				return _value;
			}
			private set
			{
				// For example, a member's own name parses back to that member; text that is
				// neither a member name nor a number makes Enum.Parse throw.
				_value = Enum.Parse(_enumType, value.ToString());
			}
		}

		[DataMember(Order = 1)]
		public Type EnumType
		{
			get
			{
				return _enumType;
			}
			set
			{
				_enumType = value;
			}
		}

		public override string ToString()
		{
			return Value.ToString();
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode() ^ _enumType.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			EnumWrapper enumWrapper = obj as EnumWrapper;
			if (enumWrapper == null)
			{
				return false;
			}
			if (this == enumWrapper)
			{
				return true;
			}
			if (!Value.Equals(enumWrapper.Value))
			{
				return false;
			}
			return _enumType == enumWrapper._enumType;
		}

		public static bool operator ==(EnumWrapper a, EnumWrapper b)
		{
			return object.ReferenceEquals(a, b) || ((object)a != null && (object)b != null && a._enumType == b._enumType && object.Equals(a.Value, b.Value));
		}

		public static bool operator !=(EnumWrapper a, EnumWrapper b)
		{
			return !(a == b);
		}
	}
}
