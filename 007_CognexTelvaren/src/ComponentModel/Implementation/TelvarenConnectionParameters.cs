using System;
using System.Text;
using System.Xml.Serialization;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using System.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// This class implements a basic connection parameter
	/// </summary>
	public class TelvarenConnectionParameters : ITelvarenConnectionParameters, ITelvarenCredentials
	{
		/// <summary>
		/// Creates a new, empty instance of TelvarenConnectionParameters.
		/// </summary>
		public TelvarenConnectionParameters ()
		{
		}

		/// <summary>
		/// Creates a new instance of ConnectionInfo.  The optional parameters can be set via Connect methods.
		/// </summary>
		/// <param name="username">The name of the user that will establish the connection.</param>
		/// <param name="password">The password for the user that will establish the connection.</param>
		public TelvarenConnectionParameters ( string username, string password )
			: this( (TelvarenUrl) null, username, password )
		{
		}

		/// <summary>
		/// Creates a new instance of ConnectionInfo.  The optional parameters can be set via Connect methods.
		/// </summary>
		/// <param name="address">The address of the system to which you want to connect in the format of
		/// [AdapterType]://[Host[:Port]]</param>
		/// <param name="username">The name of the user that will establish the connection.</param>
		/// <param name="password">The password for the user that will establish the connection.</param>
		public TelvarenConnectionParameters ( string address, string username, string password )
			: this( new TelvarenUrl( address ), username, password )
		{
		}

		/// <summary>
		/// Constructs the ConnectionInfo with the given url.
		/// </summary>
		/// <param name="url">The address for this connection info.</param>
		/// <param name="username">The name of the user that will establish the connection.</param>
		/// <param name="password">The password for the user that will establish the connection.</param>
		public TelvarenConnectionParameters ( TelvarenUrl url, string username, string password )
		{
			_url = url;
			_username = username;
			_password = password;
		}

		private TelvarenUrl _url;
		private string _username;
		private string _password;

		#region ITelvarenConnectionParameters Members

		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		/// <value>The URL.</value>
		[XmlIgnore]
		public TelvarenUrl URL
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}


		/// <summary>
		/// Gets or sets the address.
		/// </summary>
		/// <value>The address.</value>
		public string Address
		{
			get
			{
				if( URL != null )
				{
					return URL.ToString();
				}
				else
				{
					return "";
				}
			}
			set
			{
				if( value == null )
				{
					throw new NullReferenceException( "The Address parameter cannot be null." );
				}
				if( value == "" )
				{
					_url = null;
				}
				else
				{
					try
					{
						_url = new TelvarenUrl( value );
					}
					catch( Exception e )
					{
						TelvarenTrace.TraceWarning( "TelvarenUrl.Address = \"" + value + "\" threw " + e.Message );
						_url = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the username.
		/// </summary>
		/// <value>The username.</value>
		public string Username
		{
			get
			{
				return _username;
			}
			set
			{
				_username = value;
			}
		}

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
		[XmlIgnore]
		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
			}
		}


		#endregion

		#region Xml serialization helper

		/// <summary>
		/// Gets the encrypted password.
		/// </summary>
		/// <value>The encrypted password.</value>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[XmlElement( ElementName = "Password", DataType = "hexBinary" )]
		public Byte[] Pwd
		{
			get
			{
				byte[] bits = System.Text.Encoding.UTF8.GetBytes( _password ?? "" );
				Encrypt( bits );
				return bits;
			}
			set
			{
				byte[] bits = new byte[ value.Length ];
				Array.Copy( value, bits, value.Length );
				Encrypt( bits );
				_password = System.Text.Encoding.UTF8.GetString( bits, 0, bits.Length );
			}
		}

		/// <summary>
		/// This function both encrypts and decrypts therefore a function named
		/// encrypt is not accurate.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		private static void Encrypt( byte[] bytes )
		{
			Random rand = new Random( 42 );
			for( int n = 0; n < bytes.Length; ++n )
			{
				bytes[ n ] ^= (byte) rand.Next();
			}
		}

		#endregion
	}
}
