namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Derives a token from a key.
    /// </summary>
    public interface ITokenGenerator
    {
        string GenerateToken(string key);
    }
}
