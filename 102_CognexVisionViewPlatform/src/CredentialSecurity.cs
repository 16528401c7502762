using Cognex.Telvaren.Net.Implementation.Security;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// Wraps the Telvaren managed Credential structure so that it is unencrypted.
    /// </summary>
    public class CredentialSecurity
    {
        #region Constants
        /// <summary>
        /// The default username. 
        /// </summary>
        public const string DefaultUser = "admin";

        /// <summary>
        /// The default password.
        /// </summary>
        public const string DefaultPassword = "";
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialSecurity" /> class.
        /// </summary>
        /// <param name="mgdCredentials"> The managed credentials object to wrap.</param>
        /// <remarks>
        /// If a null object is passed, it is instantiated to the default credentials (admin with an empty password).
        /// </remarks>
        public CredentialSecurity(Credentials mgdCredentials)
        {
            // A null argument falls back to the default user with an empty password, so
            // ManagedCredentials is never null after construction.
            ManagedCredentials = mgdCredentials ?? new Credentials(DefaultUser, string.Empty);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialSecurity" /> class with default credentials.
        /// </summary>
        /// <remarks>
        /// The default credentials consist of admin with an empty password.
        /// </remarks>
        public CredentialSecurity()
            : this(null)
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// The underlying managed Credentials object.
        /// </summary>
        public Credentials ManagedCredentials { get; private set; }

        /// <summary>
        /// Whether the password is set to the default password and the user name is set to the default.
        /// </summary>
        /// <remarks>
        /// Credentials consist of admin with an empty password.
        /// </remarks>
        public bool IsDefault
        {
            get
            {
                // Compares the decrypted password, so the check holds whatever encrypted form the
                // wrapped Credentials stores for an empty password.
                return (UserName == DefaultUser && InternalPassword == DefaultPassword);
            }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string UserName
        {
            get
            {
                return ManagedCredentials.UserName;
            }
            set { ManagedCredentials.UserName = value; }
        }

        /// <summary>
        /// Gets or sets the unencrypted (due to CF decryption bug)cleartext password.
        /// </summary>
        public string InternalPassword
        {
            get
            {
                // The wrapped object only ever holds the encrypted form; every read decrypts it
                // again rather than caching cleartext.
                return Encrypt.av_decrypt(ManagedCredentials.Password);
            }
            //converts the input to an encrypted password
            set
            {
                // The encrypted bytes are stored as a UTF-8 string, and the getter passes that
                // string back to av_decrypt, so both must agree on this conversion.
                byte[] encryptedPwBuffer = Encrypt.av_encrypt(value);
                ManagedCredentials.Password = Encoding.UTF8.GetString(encryptedPwBuffer, 0, encryptedPwBuffer.Length);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets a hash code for the CredentialSecurity.
        /// </summary>
        /// <returns>The hash code.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2303:DoNotHardcodeLocaleSpecificStrings", Justification = "Cannot set the encryption method.")]
        public override int GetHashCode()
        {
            // Uses the stored encrypted password, while Equals compares decrypted ones; two
            // instances that are equal must also yield the same encrypted string for their hash
            // codes to match.
            return (UserName.GetHashCode() & ManagedCredentials.Password.GetHashCode());
        }

        /// <summary>
        /// Determines if two objects are equal.
        /// </summary>
        /// <param name="obj">The instance to compare.</param>
        /// <returns>True if the instance is equal to this object; false otherwise.</returns>
        public override bool Equals(object obj)
        {
            CredentialSecurity target = obj as CredentialSecurity;
            if (target != null)
            {
                // Equality is by user name and decrypted password, not by reference to the wrapped
                // Credentials.
                return (UserName == target.UserName && InternalPassword == target.InternalPassword);
            }
            //in order for comparisons to pass between managed Credentials in services and CredentialSecurity
            else
            {
                // A raw Credentials is also accepted, so a CredentialSecurity can be compared
                // directly with credentials held by services.
                Credentials mgdCredentials= obj as Credentials;
                if (mgdCredentials == null)
                    return false;

                // Wrapping the argument lets its password go through the same decryption path as
                // this instance before comparing.
                CredentialSecurity credentialSecurityContainer = new CredentialSecurity(mgdCredentials);
                //Can't use UserName == ManagedCredentials.UserName as comparison fails when mgdCredentials password is encrypted
                //and UserName is empty/null (associated with Cogex.VisionView.Simulator.DefaultUser)
                return (UserName == credentialSecurityContainer.UserName && InternalPassword == credentialSecurityContainer.InternalPassword);
            }
        }

        #endregion
    }
}
