/*
 * Wraps a Credentials object so that its Password field holds encrypted text, while
 * InternalPassword reads and writes plaintext through Encrypt.av_encrypt and av_decrypt. UserName
 * and InternalPassword both go straight through to the wrapped object, so any other holder of the
 * same Credentials sees the changes. Equality compares user names and decrypted passwords, and it
 * accepts either another CredentialSecurity or a raw Credentials.
 */
using System;
using System.Text;
using Cognex.Telvaren.Net.Implementation.Security;

namespace Cognex.VisionView.Platform
{
    public class CredentialSecurity
    {
        #region Constants
        public const string DefaultUser = "admin";

        public const string DefaultPassword = "";
        #endregion

        #region {Constructors}
        public CredentialSecurity(Credentials mgdCredentials)
        {
            // A null argument creates new Credentials for DefaultUser, with the empty string
            // stored directly as Password rather than passed through the InternalPassword setter.
            ManagedCredentials = mgdCredentials ?? new Credentials(DefaultUser, String.Empty);
        }

        public CredentialSecurity():this((Credentials)null)
        {
            
        }

        #endregion {Constructors}

        #region { Public Properties }

        public Credentials ManagedCredentials { get; private set; }

        public bool IsDefault
        {
            get
            {
                return UserName == DefaultUser && InternalPassword == DefaultPassword;
            }
        }

        public string UserName
        {
            get
            {
                return ManagedCredentials.UserName;
            }

            set
            {
                ManagedCredentials.UserName = value;
            }
        }

        public string InternalPassword
        {
            get
            {
                // Decrypts the stored value on every read, so IsDefault and Equals compare
                // plaintext.
                return Encrypt.av_decrypt(ManagedCredentials.Password);
            }

            set
            {
                byte[] encrytedPass = Encrypt.av_encrypt(value);
                // The encrypted bytes are turned into a UTF-8 string because Password is
                // string-typed.
                ManagedCredentials.Password = Encoding.UTF8.GetString(encrytedPass, 0, encrytedPass.Length);
            }
        }
        #endregion

        #region { Methods }
		
        public override int GetHashCode()
        {
            // Hashes the stored, encrypted password, not the plaintext.
            return UserName.GetHashCode() & ManagedCredentials.Password.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var cs = obj as CredentialSecurity;
            if (cs != null) return (UserName == cs.UserName && InternalPassword == cs.InternalPassword);
            // A bare Credentials is wrapped so that it gets the same decrypted comparison.
            var cred = obj as Credentials;
            if (cred == null) return false;
            cs = new CredentialSecurity(cred);
            return (UserName == cs.UserName && InternalPassword == cs.InternalPassword);
        }

		#endregion


    }
}
