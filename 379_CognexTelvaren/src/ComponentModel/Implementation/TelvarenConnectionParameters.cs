using System;
using System.Text;
using System.Xml.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/**
	 * @brief Provides a data structure comprising parameters necessary to connect to a TELVAREN server.
	 */
	public class TelvarenConnectionParameters : ITelvarenConnectionParameters, ITelvarenCredentials
	{
		/**
		 * @brief Constructor for serialization and flexible construction.
		 */
		public TelvarenConnectionParameters()
		{}

		/**
		 * @brief Constructor
		 * 
		 * @param username The user name to log on to the server with.
		 * @param password The password to log on to the server with.
		 * 
		 */
		public TelvarenConnectionParameters( string username, string password )
			: this( ( TelvarenUrl ) null, username, password )
		{}

		/**
		 * @brief Constructor
		 * 
		 * @param address The URL of the server to logon to.
		 * @param username The user name to log on to the server with.
		 * @param password The password to log on to the server with.
		 * 
		 */
		public TelvarenConnectionParameters( string address, string username, string password )
			: this( new TelvarenUrl( address ), username, password )
		{}

		/**
		 * @brief Constructor
		 * 
		 * @param url The URL of the server to logon to, as a parsed URL.
		 * @param username The user name to log on to the server with.
		 * @param password The password to log on to the server with.
		 * 
		 */
		public TelvarenConnectionParameters( TelvarenUrl url, string username, string password )
		{
			_url = url;
			_username = username;
			_password = password;
		}

		/**
		 * @brief Identifies the TELVAREN server to connect to.
		 * 
		 * @returns the URL of the TELVAREN server.
		 */
		[XmlIgnore]
		public TelvarenUrl URL
		{
			get { return this._url; }
			set { this._url = value; }
		}

		/**
		 * @brief Identifies the TELVAREN server to connect to (to enumerate in XML).
		 * 
		 * @returns the textual string directly from the URL.
		 */
		public string Address
		{
			get
			{
				if ( this._url != null )
					return this._url.ToString();

				// When _url == null, return an empty string (instead of null.)
				//   This is needed when debugging and changing Design/Runtime (modal dialogs)
				//   The values persist in the control but the dialog needs not-null parameters.
				else
					return "";
			}
			set
			{
				if ( value == null )
					throw new NullReferenceException("The Address parameter cannot be null.");
				if (value == "")
					_url = null;
				else
				{
					try
					{
						this._url = new TelvarenUrl(value);
					}
					catch (Exception exp)
					{
						Diagnostics.TelvarenTrace.TraceWarning("TelvarenUrl.Address = \"" + value + "\" threw " + exp.Message);
						_url = null;
					}
				}
			}
		}

		/**
		 * @brief Specifies the user name attached to the user account under with to logon to the TELVAREN server.
		 * 
		 * @returns the user name to logon with.
		 */
		public string Username
		{
			get { return this._username; }
			set { this._username = value; }
		}

		/**
		 * @brief Specifies the password associated with the TELVAREN server user account.
		 * 
		 * @returns the password to logon with.
		 */
		[XmlIgnore]
		public string Password
		{
			get { return this._password; }
			set { this._password = value; }
		}

		/**
		 * @brief Because _password is not serialized, use this for serialization purposes.
		 */
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[XmlElement( ElementName = "Password", DataType = "hexBinary" )]
		public byte[] Pwd
		{
			get
			{
				if ( _password == null )
					return null;

				var binaryPassword = Encoding.UTF8.GetBytes( _password );

				Encrypt( binaryPassword );

				return binaryPassword;
			}
			set
			{
				var binLength = value.Length;

				var tempBinaryPassword = new byte[ binLength ];

				Array.Copy( value, tempBinaryPassword, binLength );

				Encrypt( tempBinaryPassword );

				_password = Encoding.UTF8.GetString( tempBinaryPassword, 0, tempBinaryPassword.Length );
			}
		}

		private static void Encrypt( byte[] bytes )
		{
			Random random = new Random( 42 ); // The answer!
			
			for ( int i = 0; i < bytes.Length; i ++ )
				bytes[ i ] ^= ( byte ) random.Next();
		}

		private TelvarenUrl _url;
		private string _username;
		private string _password;

	}
}
