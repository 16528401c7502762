using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.Core.Bindings
{
    /// <summary>
    /// An object whose properties can be bound; a binding is found by the property's path.
    /// </summary>
    public interface IBindableObject
    {
        /// <summary>The bindings of the object's properties.</summary>
        bool Enabled { get; set; }

        BindingDescriptor[] Bindings { get; }

        /// <summary>Binds the property at <paramref name="propertyName"/> to the expression.</summary>
        void AddBinding(string propertyName, ExpressionData expression);

        /// <summary>Returns the binding of the property at <paramref name="path"/>, or null when it has none.</summary>
        BindingDescriptor GetBinding(string path);

        void RemoveBinding(string propertyName);
    }
}
