/*
 * Holds the six name fields of an X.509 subject or issuer (C, ST, L, O, OU, CN) as data-contract
 * strings. Every setter stores null as an empty string. Both constructors assign through those
 * setters, so a new or copied instance starts with non-null fields. ToString joins the fields as
 * key=value pairs in one fixed order for display.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace Cognex.Utilities.Sdk.API.TrustedCert
{
    [DataContract(Name="X509NameModel")]
    public class X509NameModel
    {
		/// <summary>
		/// Country
		/// </summary>
		[DataMember(Name="C")]
        public string C
        {
            get
            {
                return _C;
            }
            set
            {
                // A null value is stored as an empty string, so ToString and callers see "" for a
                // missing field instead of null. The other five setters follow the same rule.
                if (value == null)
                    _C = string.Empty;
                else
                    _C = value;
            }
        }
        string _C;

		/// <summary>
		/// State
		/// </summary>
		[DataMember(Name="ST")]
        public string ST
        {
            get
            {
                return _ST;
            }
            set
            {
                if (value == null)
                    _ST = string.Empty;
                else
                    _ST = value;
            }
        }
        string _ST;

		/// <summary>
		/// Location
		/// </summary>
		[DataMember(Name="L")]
        public string L
        {
            get
            {
                return _L;
            }
            set
            {
                if (value == null)
                    _L = string.Empty;
                else
                    _L = value;
            }
        }
        string _L;

		/// <summary>
		/// Organization
		/// </summary>
		[DataMember(Name="O")]
        public string O
        {
            get
            {
                return _O;
            }
            set
            {
                if (value == null)
                    _O = string.Empty;
                else
                    _O = value;
            }
        }
        string _O;

		/// <summary>
		/// Organization Unit
		/// </summary>
		[DataMember(Name="OU")]
        public string OU
        {
            get
            {
                return _OU;
            }
            set
            {
                if (value == null)
                    _OU = string.Empty;
                else
                    _OU = value;
            }
        }
        string _OU;

		/// <summary>
		/// Common Name
		/// </summary>
		[DataMember(Name="CN")]
        public string CN
        {
            get
            {
                return _CN;
            }
            set
            {
                if (value == null)
                    _CN = string.Empty;
                else
                    _CN = value;
            }
        }
        string _CN;

        /// <summary>
        /// Sets each field to an empty string through its setter, so a default instance prints
        /// every key with an empty value.
        /// </summary>
        public X509NameModel()
        {
            C = String.Empty;
            ST = String.Empty;
            L = String.Empty;
            O = String.Empty;
            OU = String.Empty;
            CN = String.Empty;
        }

		/// <summary>
		/// Copies the six field values; strings are immutable, so the copy shares nothing that can
		/// change. A null other throws NullReferenceException when C is read.
		/// </summary>
		public X509NameModel(X509NameModel other)
		{
			C = other.C;
			ST = other.ST;
			L = other.L;
			O = other.O;
			OU = other.OU;
			CN = other.CN;
		}

        /// <summary>
        /// Empty fields still print their key. For example, C set to "US" with the rest empty gives
        /// "C=US, ST=, L=, O=, OU=, CN=".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
	        builder.Append(@"C=");
	        builder.Append(C);
	        builder.Append(@", ST=");
	        builder.Append(ST);
	        builder.Append(@", L=");
	        builder.Append(L);
	        builder.Append(@", O=");
	        builder.Append(O);
	        builder.Append(@", OU=");
	        builder.Append(OU);
	        builder.Append(@", CN=");
	        builder.Append(CN);
	        return builder.ToString();
        }
    }
}
