namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Encrypts and decrypts data with a password, and signs data.
    /// </summary>
    public interface IEncryptionService
    {
        /// <summary>Gets the size in bits of the signatures that <see cref="GetSignature"/> makes.</summary>
        int HashSize { get; }

        byte[] Encrypt(string password, byte[] data);

        byte[] Decrypt(string password, byte[] data);

        byte[] GetSignature(byte[] data, byte[] key = null);

        string GetSecurityKey(string password);
    }
}
