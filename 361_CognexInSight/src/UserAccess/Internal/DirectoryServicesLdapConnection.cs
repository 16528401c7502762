using System;
using System.Linq;
using System.DirectoryServices.Protocols;
using System.Threading;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Implements ILdapConnection by wrapping System.DirectoryServices.Protocols.LdapConnection.
    /// </summary>
    internal class DirectoryServicesLdapConnection : ILdapConnection
    {
        ///<summary>Initializes a new instance of the DirectoryServicesLdapConnection class using the specified URL.</summary>
        ///<param name="url">Url to a server that supports LDAPv2 or LDAPv3.</param> 
        public DirectoryServicesLdapConnection(string url)
        {
            // The URL is handed straight to LdapConnection, which owns the socket for the life of
            // this wrapper; Dispose releases it.
            _connection = new LdapConnection(url);
            
            // Set connection options to reasonable values
            _connection.SessionOptions.ProtocolVersion = 3;
            // Basic authentication sends the credential as given, so the Credential setter must be
            // set before Bind is called.
            _connection.AuthType = AuthType.Basic;
            // The handler is attached once here and removed in Dispose so the session does not
            // keep a reference to this wrapper after it is released.
            _connection.SessionOptions.VerifyServerCertificate += VerifyLdapServerCertificate;
        }

        #region IDisposable Members

        /// <summary>
        /// Closes and releases any Win32 resources associated with the current instance.
        /// </summary>
        public void Dispose()
        {
            // Detach the certificate handler before disposing; after this the wrapper cannot be
            // used again because the connection field is null.
            _connection.SessionOptions.VerifyServerCertificate -= VerifyLdapServerCertificate;
            _connection.Dispose();
            _connection = null;
        }

        #endregion

        #region ILdapConnection Members

        /// <summary>
        /// Gets or sets the time-out in milliseconds value that Lightweight Directory Access Protocol (LDAP) uses when waiting for a response from the LDAP server.
        /// </summary>
        /// <value>The time-out setting that the LDAP connection uses.</value>
        public TimeSpan ReceiveTimeout
        {
            get { return _connection.Timeout; }
            set { _connection.Timeout = value; }
        }

        /// <summary>
        /// Gets or sets the send time-out in milliseconds for Lightweight Directory Access Protocol (LDAP) for a send request operation.
        /// </summary>
        /// <value>The send time-out that the LDAP connection uses</value>
        public TimeSpan SendTimeout
        {
            get { return _connection.SessionOptions.SendTimeout; }
            set { _connection.SessionOptions.SendTimeout = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to use a Secure Sockets Layer (SSL) connection to Lightweight Directory Access Protocol (LDAP) server.
        /// </summary>
        /// <value>true if the LDAP connection uses a Secure Sockets Layer (SSL); otherwise false</value>
        public bool SecureSocketLayer
        {
            get { return _connection.SessionOptions.SecureSocketLayer; }
            set
            {
                // Setting false does not turn SSL off; it starts TLS on the existing connection
                // instead, so false still yields an encrypted channel.
                if (value) _connection.SessionOptions.SecureSocketLayer = true;
                else _connection.SessionOptions.StartTransportLayerSecurity(null);
            }
        }

        /// <summary>
        /// Sets the credential used for client authentication.
        /// </summary>
        /// <value>A NetworkCredential object that contains the credentials to be used for client authentication.</value>
        public NetworkCredential Credential
        {
            // Write-only so the credential cannot be read back through the interface.
            set { _connection.Credential = value; }
        }
        
        /// <summary>
        /// Gets or sets the callback for verifying the ldap server certificate.
        /// </summary>
        /// <value>The callback.</value>
        public VerifyLdapServerCertificateCallback VerifyServerCertificate { get; set; }
        
        /// <summary>
        /// Connects to the configured server and authenticates the connection using the configured authentication method.
        /// </summary>
        public void Bind()
        {
            _connection.Bind();
        }

        /// <summary>
        /// Performs an LDAP search.
        /// </summary>
        /// <param name="request">Search request.</param>
        /// <returns>Search response</returns>
        public SearchResponse SendSearch(ISearchRequest request)
        {
            // The request object must wrap a SearchRequest; any other type fails the cast with an
            // InvalidCastException.
            return (SearchResponse)_connection.SendRequest(
                    (SearchRequest)request.SearchRequest);
        }

        #endregion
        
        /// <summary>
        /// Verifies the ldap server certificate.
        /// </summary>
        /// <param name="connection">The ldap connection.</param>
        /// <param name="certificate">The certificate.</param>
        private bool VerifyLdapServerCertificate(LdapConnection connection,
                                                 X509Certificate certificate)
        {
            // With no callback assigned every server certificate is rejected, so a secure
            // connection needs VerifyServerCertificate set first.
            return VerifyServerCertificate != null &&
                   VerifyServerCertificate(this, certificate);
        }

        /// <summary>
        /// Underlying LdapConnection used for LDAP access.
        /// </summary>
        private LdapConnection _connection;
    }
}
