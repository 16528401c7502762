namespace Cognex.Designer.IDE.Internal
{
  /// <summary>
  /// Iface for interaction with the iconbase in the IDE.
  /// </summary>
  public interface IIconProviderFactory
  {
    /// <summary>
    /// Returns the specific IconProvider for the object t.
    /// </summary>
    /// <param name="t">The object to resolve for.</param>
    /// <returns>Supporting iconprovider</returns>
    IIconProvider GetIconProvider(object t);

    /// <summary>
    /// Returns a named icon provider.
    /// </summary>
    IIconProvider GetIconProviderByName(string name);
  }
}
