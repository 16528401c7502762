namespace Cognex.Designer.Core.Bindings
{
    /// <summary>
    /// An object whose properties can be bound; a binding is found by the property's path.
    /// </summary>
    public interface IBindableObject
    {
        /// <summary>Returns the binding of the property at <paramref name="path"/>, or null when it has none.</summary>
        IBinding GetBinding(string path);
    }
}
