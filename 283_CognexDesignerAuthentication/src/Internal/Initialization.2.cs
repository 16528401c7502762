namespace Cognex.Designer.Authentication.Internal
{
  using Cognex.Designer.Core;

  /// <summary>
  /// The class for initializing this library.
  /// </summary>
  internal class Initialization : IInitialization
  {
    /// <inheritdoc/>
    public bool Initialize()
    {
      UserAuthentication.RegisterAuthenticator("LocalFallback", typeof(WindowsAuthentication));
      UserAuthentication.RegisterAuthenticator("Internal", typeof(StandardAuthentication));

      return true;
    }
  }
}
