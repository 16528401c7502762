namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Content that can be encrypted with a password (a protected script definition, a spreadsheet):
    /// the key derived from the password encrypts and decrypts it.
    /// </summary>
    public interface IEncryptable
    {
        /// <summary>The key that <paramref name="password"/> gives, used to encrypt and decrypt the content.</summary>
        string GetSecurityKey(string password);

        void Encrypt(string password);

        void Decrypt(string password);

        bool IsPasswordValid(string password);
    }
}
