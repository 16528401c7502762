/*
 * Stores connection settings as a string-to-string dictionary. The settings come from either an
 * absolute URL, converted through TelvarenUrl, or semicolon-separated key=value text, and after
 * parsing the host and type keys must both be present. Typed properties read well-known keys
 * through ValueOrNull, which returns null for a missing key; Port caches its parsed number.
 * WriteXml writes a TelvarenConnectionString element with one parameter element per entry, and
 * ReadXml reads that same shape back from inside its outer element. ToString puts host and type
 * first, so its output can be parsed again.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Abstracts a configuration connection string, such as: "connectionId=1;name=validation;host=172.16.3.50;type=inspection."
    /// Using the dictionary interface as the backbone allows connection strings with more or less required information.
    /// </summary>
    [Serializable]
    public class TelvarenConnectionString : Dictionary<string, string>, ITelvarenCredentials, IXmlSerializable, ITelvarenConnectionParameters
    {
        /// <summary>
        /// Note that the server identifier is stored under "host".
        /// </summary>
        public const string TYPE_KEY = "type";

        public const string IDENTIFIER_KEY = "host";

        public const string PORT_KEY = "port";

        public const string USERNAME_KEY = "username";

        public const string PASSWORD_KEY = "password";

        /// <summary>
        /// Attribute names for each parameter element in the XML form.
        /// </summary>
        private const string KEY_ATTRIBUTE = "key";

        private const string VALUE_ATTRIBUTE = "value";

        //the port index
        private int _port = -1;

        #region ITelvarenCredentials Members

        /// <summary>
        /// Gets the configured user name, or null, if none is configured.
        /// </summary>
        public string Username
        {
            // Writes straight into the dictionary; storing null makes the getter return null, the
            // same as for a missing key.
            get { return ValueOrNull(USERNAME_KEY); }
            set { this[USERNAME_KEY] = value; }
        }

        /// <summary>
        /// Gets the configured password, or null, if none is configured.
        /// </summary>
        public string Password
        {
            get { return ValueOrNull(PASSWORD_KEY); }
            set { this[PASSWORD_KEY] = value; }
        }

        #endregion
        /// <summary>
        /// Extract the IP address
        /// </summary>
        public string Host
        {
            get { return ValueOrNull(IDENTIFIER_KEY); }
        }

        /// <summary>
        /// Extract the Port
        /// </summary>
        public int Port
        {
            get
            {
                // -1 means not read yet. The first successful read is cached, so later changes to
                // the "port" entry are not seen. A missing key leaves -1 and is checked again on
                // the next call, and non-numeric text throws FormatException.
                if (_port == -1)
                {
                    string port = ValueOrNull(PORT_KEY);

                    if ( port != null )
                        _port = Convert.ToInt32(port);
                }

                return _port;
            }
        }

        /// <summary>
        /// Extract the Type
        /// </summary>
        public string Type
        {
            get { return ValueOrNull(TYPE_KEY); }
        }

        /// <summary>
        /// Do not throw exception; return null if the key is not found.
        /// </summary>
        /// <param name="valueName"></param>
        /// <returns></returns>
        public string ValueOrNull(string valueName)
        {
            // Returns null both for a missing key and for a key that holds null.
            if (ContainsKey(valueName))
            {
                return this[valueName];
            }
            return null;
        }

        #region Constructors

        /// <summary>
        /// Create a ConnectionString from a String
        /// </summary>
        /// <param name="connectionString"></param>
        public TelvarenConnectionString(string connectionString)
        {
            if (connectionString == null)
            {
                throw new ArgumentException("connectionString cannot be null");
            }

            // Every input, including the URL form, must contain at least one '='.
            if (connectionString.IndexOf('=') == -1)
                throw new FormatException("No name value pairs");

            // support URL syntax
            if (Uri.IsWellFormedUriString(connectionString, UriKind.Absolute))
            {
                // Entries from the parsed URL are copied in; any failure is rethrown as
                // FormatException with the original exception as the inner exception.
                try
                {
                    TelvarenUrl url = new TelvarenUrl(connectionString);
                    TelvarenConnectionString parsed = url.ToConnectionString();

                    foreach (string key in parsed.Keys)
                        this[key] = parsed[key];
                }
                catch (Exception e)
                {
                    throw new FormatException(e.Message, e);
                }
            }
            else
            {
                // "a=1;flag;;b=x=y" gives a="1", flag="true", and b="x=y" (split at the first
                // '='), and the empty segment is skipped. A later duplicate key overwrites an
                // earlier one, and "=v" becomes the key "=v" with the value "true".
                string[] keysAndValues = connectionString.Split(new char[] { ';' });

                foreach (string keyValuePair in keysAndValues)
                {
                    if (keyValuePair == null || keyValuePair.Equals(""))
                    {
                        continue;
                    }

                    string key = keyValuePair;

                    string value = "true";

                    int position = keyValuePair.IndexOf('=');

                    if (position > 0)
                    {
                        key = keyValuePair.Substring(0, position);

                        value = keyValuePair.Substring(position + 1);
                    }

                    this[key] = value;
                }
            }

            // Applies to both parsing paths; keys are case-sensitive, so "Host" does not count.
            if ( !ContainsKey(IDENTIFIER_KEY) || !ContainsKey(TYPE_KEY) )
            {
                throw new FormatException("The host and type keys are required.");
            }
        }

        /// <summary>
        /// Create AN EMPTY CONNECTION STRING.
        /// </summary>
        public TelvarenConnectionString()
        {

        }
        #endregion

        #region IXmlSerializable Members
        /// <summary>
        /// Identify the XmlSerializer format
        /// </summary>
        /// <returns></returns>
        public XmlSchema GetSchema()
        {
            // No schema is supplied.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The reader starts on the outer element written by the serializer; an empty outer
            // element yields no entries.
            bool isEmpty = reader.IsEmptyElement;

            reader.Read();

            if (isEmpty)
                return;

            reader.MoveToContent();
            bool isEmptyWrapper = reader.IsEmptyElement;
            // Inner wrapper that matches the element written by WriteXml; an empty wrapper skips
            // the loop.
            reader.ReadStartElement("TelvarenConnectionString");

            while (!isEmptyWrapper && reader.MoveToContent() != XmlNodeType.EndElement)
            {
                bool isEmptyParameter = reader.IsEmptyElement;

                // A parameter without a key attribute is consumed and ignored; a missing value
                // attribute stores null.
                if (reader.GetAttribute(KEY_ATTRIBUTE) != null)
                {
                    string key = reader.GetAttribute(KEY_ATTRIBUTE);
                    this[key] = reader.GetAttribute(VALUE_ATTRIBUTE);
                }

                // Every child must be named parameter, or the reader throws XmlException.
                reader.ReadStartElement("parameter");

                if (!isEmptyParameter)
                    reader.ReadEndElement();
            }

            if (!isEmptyWrapper)
                reader.ReadEndElement();

            // Consumes the outer end tag so that the reader is left after this object.
            reader.ReadEndElement();
        }

        /// <summary>
        ///  Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // The writer is already inside the outer element, so only the inner wrapper is
            // written.
            writer.WriteStartElement("TelvarenConnectionString");

            foreach (string key in this.Keys)
            {
                writer.WriteStartElement("parameter");

                writer.WriteAttributeString(KEY_ATTRIBUTE, key);

                writer.WriteAttributeString(VALUE_ATTRIBUTE, this[key]);

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
        #endregion

        //exlicit
        string ITelvarenConnectionParameters.Address
        {
            get { return Type + "://" + Host; }
        }

#region Serialization Constructors And Methods

        /// <summary>
        /// Restores entries through the Dictionary serialization path; _port starts at its -1
        /// initializer, so Port parses the key again.
        /// </summary>
        protected TelvarenConnectionString(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public override string ToString()
        {
            // Entries {host=h, type=t, port=5} give "host=h;type=t;port=5;"; each remaining key
            // follows in dictionary order, each ending with ';'.
            StringBuilder builder = new StringBuilder(string.Format("host={0};type={1};", Host, Type));

            foreach (string key in Keys)
				if ( !key.Equals(IDENTIFIER_KEY) && !key.Equals(TYPE_KEY) )
					builder.Append(string.Format("{0}={1};", key, this[key]));

			return builder.ToString();
		}
		#endregion
	}
}
