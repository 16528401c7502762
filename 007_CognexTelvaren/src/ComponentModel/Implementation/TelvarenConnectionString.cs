using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// Type safe connection string dictionary
	/// </summary>
	[Serializable]
	public class TelvarenConnectionString : Dictionary<string, string>, ITelvarenCredentials, IXmlSerializable, ITelvarenConnectionParameters
	{
		/// <summary>
		/// The type key.
		/// </summary>
		public const string TYPE_KEY = "type";
		/// <summary>
		/// The identifier key.
		/// </summary>
		public const string IDENTIFIER_KEY = "host";
		/// <summary>
		/// The port key.
		/// </summary>
		public const string PORT_KEY = "port";
		/// <summary>
		/// The username key.
		/// </summary>
		public const string USERNAME_KEY = "username";
		/// <summary>
		/// The password key
		/// </summary>
		public const string PASSWORD_KEY = "password";

		/// <summary>
		/// Name of the "key" XML attribute.
		/// </summary>
		private const string KEY_ATTRIBUTE = "key";
		/// <summary>
		/// Name of the "value" XML attribute.
		/// </summary>
		private const string VALUE_ATTRIBUTE = "value";

		#region ITelvarenCredentials Members

		/// <summary>
		/// Gets or sets the username.
		/// </summary>
		/// <value>The username.</value>
		public string Username
		{
			get
			{
				return ValueOrNull( USERNAME_KEY );
			}
			set
			{
				this[ USERNAME_KEY ] = value;
			}
		}

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
		public string Password
		{
			get
			{
				return ValueOrNull( PASSWORD_KEY );
			}
			set
			{
				this[ PASSWORD_KEY ] = value;
			}
		}

		#endregion

		private int _port = -1;

		/// <summary>
		/// Gets the host or null.
		/// </summary>
		/// <value>The host.</value>
		public string Host
		{
			get
			{
				return ValueOrNull( IDENTIFIER_KEY );
			}
		}

		/// <summary>
		/// Gets the port or -1.
		/// </summary>
		/// <value>The port.</value>
		public int Port
		{
			get
			{
				_port = -1;
				if( _port == -1 )
				{
					string portJson = ValueOrNull( PORT_KEY );
					if( portJson != null )
					{
						_port = Convert.ToInt32( portJson );
					}
				}
				return _port;
			}
		}

		/// <summary>
		/// Gets the type value or null.
		/// </summary>
		/// <value>The type.</value>
		public string Type
		{
			get
			{
				return ValueOrNull( TYPE_KEY );
			}
		}

		/// <summary>
		/// Values the or null.
		/// </summary>
		/// <param name="valueName">Name of the value.</param>
		/// <returns></returns>
		public string ValueOrNull( string valueName )
		{
			if( ContainsKey( valueName ) )
			{
				return this[ valueName ];
			}
			return null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenConnectionString"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		public TelvarenConnectionString( string connectionString )
		{
			if( connectionString == null )
			{
				throw new ArgumentException( "connectionString cannot be null" );
			}

			// A minimum set of parameters is host and type
			// if IndexOf returns -1 and it is not a URL, this string is not of the correct format
			if( connectionString.IndexOf( '=' ) == -1 && !System.Uri.IsWellFormedUriString( connectionString, System.UriKind.Absolute ) )
			{
				throw new FormatException( "No name value pairs" );
			}

			// is the connection string a URL. It is a URL if it is well formed.
			// Old Checker and the Edge Apps had a single field connection string.
			if( System.Uri.IsWellFormedUriString( connectionString, System.UriKind.Absolute ) )
			{
				try
				{
					TelvarenUrl url = new TelvarenUrl( connectionString );
					TelvarenConnectionString cs = url.ToConnectionString();
					foreach( string item in cs.Keys )
					{
						this[ item ] = cs[ item ];
					}
				}
				catch( Exception )
				{
					// Since neither SI, BC or IP support adapters, I am ignoring any exceptions here
					// which will result in Adapter not found errors since the type and host will
					// not be added to the resulting parameters.
				}
			}
			else
			{
				string[] parameterPairs = connectionString.Split( ';' );
				foreach( string pair in parameterPairs )
				{
					if( pair != null && !( pair.Equals( "" ) ) )
					{
						string key = pair;
						// if there is no value then just use "true" for now as a black board value.
						string value = "true";
						int index = pair.IndexOf( '=' );
						// need at least two characters for a name value pair k=v
						if( index > 0 )
						{
							key = pair.Substring( 0, index );
							value = pair.Substring( index + 1 );
						}

						// inserts work as overwrites
						this[ key ] = value;
					}
				}
			}

			// The minimum set of parameter needed to create an Address is a host and a type key
			if( !ContainsKey( IDENTIFIER_KEY ) || !ContainsKey( TYPE_KEY ) )
			{
				throw new FormatException( "The host and type keys are required." );
			}

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenConnectionString"/> class.
		/// </summary>
		public TelvarenConnectionString()
		{
		}



		#region IXmlSerializable Members

		/// <summary>
		/// This method is reserved and should not be used. When implementing
		/// the IXmlSerializable interface, you should return null (Nothing
		/// in Visual Basic) from this method, and instead, if specifying a
		/// custom schema is required, apply the <see cref="XmlSchemaProviderAttribute"/>
		/// to the class.
		/// </summary>
		/// <returns>null</returns>
		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Generates an object from its XML representation.
		/// </summary>
		/// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> stream from which the object is deserialized.</param>
		public void ReadXml( XmlReader reader )
		{
			// Set the variable to true if the element is empty and doesn't require unpacking.
			bool elementIsEmpty = reader.IsEmptyElement;

			// Advance past the containing element.
			reader.Read();

			// if the element is empty, we're done.
			if( elementIsEmpty )
				return;

			// Advance past the wrapper element written by WriteXml.
			reader.MoveToContent();
			bool wrapperIsEmpty = reader.IsEmptyElement;
			reader.ReadStartElement( "TelvarenConnectionString" );

			// Deserialize each parameter individually.
			while( !wrapperIsEmpty && reader.MoveToContent() != XmlNodeType.EndElement )
			{
				string key = reader.GetAttribute( KEY_ATTRIBUTE );
				if( key != null )
				{
					this[ key ] = reader.GetAttribute( VALUE_ATTRIBUTE );
				}

				bool parameterIsEmpty = reader.IsEmptyElement;
				reader.ReadStartElement( "parameter" ); // Advances us past the start of the parameter node.
				if( !parameterIsEmpty )
				{
					reader.ReadEndElement(); // Advances us past the node we're ignoring.
				}
			}

			if( !wrapperIsEmpty )
			{
				reader.ReadEndElement(); // Advances us past the wrapper element.
			}
			reader.ReadEndElement(); // Advances us past the containing element.
		}

		/// <summary>
		/// Converts an object into its XML representation.
		/// </summary>
		/// <param name="writer">The <see cref="T:System.Xml.XmlWriter"/> stream to which the object is serialized.</param>
		public void WriteXml( XmlWriter writer )
		{
			writer.WriteStartElement( "TelvarenConnectionString" );
			foreach( string key in this.Keys )
			{
				writer.WriteStartElement( "parameter" );
				writer.WriteAttributeString( KEY_ATTRIBUTE, key );
				writer.WriteAttributeString( VALUE_ATTRIBUTE, this[ key ] );
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		#endregion

		#region ITelvarenConnectionParameters Members

		string ITelvarenConnectionParameters.Address
		{
			get
			{
				return Type + "://" + Host;
			}
		}

		#endregion

		/// <summary>
		/// Creates a semicolon separated list of parameters.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder( string.Format( "host={0};type={1};", Host, Type ) );
			foreach( string key in this.Keys )
			{
				if( !key.Equals( IDENTIFIER_KEY ) && !key.Equals( TYPE_KEY ) )
				{
					sb.Append( string.Format( "{0}={1};", key, this[ key ] ) );
				}
			}
			return sb.ToString();
		}
	}
}
