namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// The icon provider registered for subjects of type <typeparamref name="T"/>: the icon
    /// provider factory looks it up by the subject's type.
    /// </summary>
    /// <typeparam name="T">The subject type.</typeparam>
    public interface IIconProvider<T> : IIconProvider
    {
    }
}
