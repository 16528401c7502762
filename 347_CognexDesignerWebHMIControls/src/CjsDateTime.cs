/*
 * Stores a point in time only as UTC ISO 8601 text, which is the sole serialized member. The
 * DateObject setter writes that text, and the getter parses it back. Equality and hashing compare
 * the text, so the same instant written with and without milliseconds counts as different.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[Serializable()]
	[DataContract(Name = "CjsDateTime")]
	[TypeConverter(typeof(DateTypeConverter))]
	public class CjsDateTime : IEquatable<CjsDateTime>
	{
		private string _date;

		[ExcludeFromIntellisense]
		public CjsDateTime()
		{
		}

		[ExcludeFromIntellisense]
		public CjsDateTime(DateTime date)
		{
			DateObject = date;
		}

		/// <summary>
		/// The string is stored unchecked; a bad format surfaces only when DateObject is read.
		/// </summary>
		public CjsDateTime(string date)
		{
			ISOString = date;
		}

		[DataMember]
		public string ISOString
		{
			get
			{
				return _date;
			}
			set
			{
				_date = value;
			}
		}

		public DateTime DateObject
		{
			// Only the two listed formats parse. AssumeUniversal without AdjustToUniversal returns
			// the value converted to local time.
			get { return DateTime.ParseExact(ISOString, new[] { "yyyy-MM-ddTHH:mm:ssZ", "yyyy-MM-ddTHH:mm:ss.fffZ" }, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal); }
			set
			{
				// ToUniversalTime treats an Unspecified kind as local. The milliseconds form is
				// always written.
				ISOString = value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
			}
		}

		public static implicit operator CjsDateTime(DateTime date)
		{
			return new CjsDateTime(date);
		}

		public static implicit operator CjsDateTime(string date)
		{
			return new CjsDateTime(date);
		}

		[ExcludeFromIntellisense]
		public DateTime ToDateTime()
		{
			// Unlike DateObject, this uses general DateTime.Parse rules, not the fixed formats.
			return DateTime.Parse(ISOString);
		}

		[ExcludeFromIntellisense]
		public override bool Equals(object right)
		{
			if (right == null)
				return false;

			if (ReferenceEquals(this, right))
				return true;

			if (GetType() != right.GetType())
				return false;

			return Equals(right as CjsDateTime);
		}

		[ExcludeFromIntellisense]
		public override int GetHashCode()
		{
			// ISOString must be set first, since the parameterless constructor leaves it null.
			return ISOString.GetHashCode();
		}

		[ExcludeFromIntellisense]
		public bool Equals(CjsDateTime other)
		{
			return !ReferenceEquals(other, null) && other.ISOString == ISOString;
		}

		[ExcludeFromIntellisense]
		public override string ToString()
		{
			return ISOString;
		}
	}
}
