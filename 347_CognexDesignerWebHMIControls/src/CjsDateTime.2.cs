/*
 * Stores a point in time only as an ISO 8601 text string, which is also the sole serialized
 * member. DateObject converts between that string and DateTime. Setting it normalizes the value to
 * UTC with millisecond precision and a Z suffix, and reading it parses the text back against two
 * fixed patterns. The constructors and implicit conversions feed either the DateTime side or the
 * string side. Equality, hashing and ToString all work on the raw string, so two instances match
 * only when their text is identical.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using Cognex.Designer.Core;



namespace Cognex.Designer.WebHMI.Controls
{
    [DataContract(Name = "CjsDateTime")]
    [TypeConverter(typeof(DateTypeConverter))]
    public class CjsDateTime : IEquatable<CjsDateTime>
    {
        [ExcludeFromIntellisense]
        public CjsDateTime()
        {
        }

        [ExcludeFromIntellisense]
        public CjsDateTime(DateTime date)
        {
            this.DateObject = date;
        }

        /// <summary>
        /// The text is stored unchecked; a malformed value only fails later, when DateObject or
        /// ToDateTime parses it.
        /// </summary>
        public CjsDateTime(string date)
        {
            this.ISOString = date;
        }

        /// <summary>
        /// A date serialized to ISO format by TypeConverter
        /// </summary>
        [DataMember]
        public string ISOString { get; set; }

        public DateTime DateObject
        {
            // fffFFF accepts three to six fractional digits with no suffix, and fffZ matches what
            // the setter writes. AssumeUniversal treats the text as UTC, and without
            // AdjustToUniversal the result comes back as local time.
            get
            {
                // HMI will send 3 digits on ISO string, which causes CLR to fail to parse
                return DateTime.ParseExact(ISOString, new string[] { "yyyy-MM-ddTHH:mm:ss.fffFFF", "yyyy-MM-ddTHH:mm:ss.fffZ" }, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
            }
            set
            {
                // A value of Unspecified kind is treated as local time here. The fff pattern
                // truncates rather than rounds, so 12:00:00.1239 UTC is written ending in
                // 12:00:00.123Z.
                DateTime d = value.ToUniversalTime();
                ISOString = d.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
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
            // This uses DateTime.Parse with current-culture rules instead of the fixed patterns
            // above; a Z-suffixed string comes back converted to local time.
            return DateTime.Parse(ISOString);
        }

        [ExcludeFromIntellisense]
        public override bool Equals(Object right)
        {
            if (right == null)
            {
                return false;
            }

            if (this == right)
            {
                return true;
            }

            if (GetType() != right.GetType())
            {
                return false;
            }

            return Equals(right as CjsDateTime);

        }

        [ExcludeFromIntellisense]
        public override int GetHashCode()
        {
            // Hashes the same string that Equals compares, so equal instances always hash alike.
            return ISOString.GetHashCode();
        }

        [ExcludeFromIntellisense]
        public bool Equals(CjsDateTime other)
        {
            // This is an ordinal text comparison: the same instant written as .123Z and as
            // .1230000 does not compare equal.
            return this.ISOString == other.ISOString;
        }

        [ExcludeFromIntellisense]
        public override string ToString()
        {
            return ISOString;
        }

    }
}
