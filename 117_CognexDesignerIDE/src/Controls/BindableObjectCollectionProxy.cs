using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// An <see cref="IBindableObject"/> proxy representing a collection of bindable objects.
    /// </summary>
    internal class BindableObjectCollectionProxy : IBindableObject
    {
        /// <summary>
        /// Enumerated again on every Enabled, AddBinding and RemoveBinding call. The same sequence
        /// is handed to any CompositeBinding, which reads it on each Connected check.
        /// </summary>
        private readonly IEnumerable<IBindableObject> _elements;
        /// <summary>
        /// Starts as the first element's own descriptor. It becomes a composite one after
        /// AddBinding and null after RemoveBinding. GetBinding returns it whatever name is asked
        /// for.
        /// </summary>
        private BindingDescriptor _binding;

        /// <summary>
        /// Instantiates a new instance of the <see cref="BindableObjectCollectionProxy"/> class. 
        /// </summary>
        /// <param name="elements">Bindable objects represented by this <see cref="BindableObjectCollectionProxy"/>.</param>
        /// <param name="propertyName">The name of the property for which to get a representing binding.</param>
        public BindableObjectCollectionProxy(IEnumerable<IBindableObject> elements, string propertyName)
        {
            // Must hold at least one element. The constructor and the Enabled getter call First,
            // which throws on an empty sequence.
            _elements = elements;

            // To simplify the implementation, the only binding a proxy exposes is a composite binding
            // representing all bindings of a bindable object's property across all elements of this proxy.
            // This provides a decent user experience for bindings only when property value bound across all 
            // participating bindable objects.
            _binding = _elements.First().GetBinding(propertyName);
        }

        /// <inheritdoc/>
        public bool Enabled
        {
            // Reflects the first element only, so mixed Enabled states across elements are not
            // shown.
            get => _elements.First().Enabled;
            set
            {
                foreach (IBindableObject element in _elements)
                {
                    element.Enabled = value;
                }
            }
        }

        /// <inheritdoc/>
        public BindingDescriptor[] Bindings => new[] {_binding};

        /// <inheritdoc/>
        public void AddBinding(string propertyName, ExpressionData expression)
        {
            // All bindable objects represented by the proxy are bound to the same binding independently.
            foreach (IBindableObject element in _elements)
            {
                element.AddBinding(propertyName, expression);
            }

            // Replaces the descriptor taken from the first element in the constructor.
            _binding = new BindingDescriptor
            {
                Binding = new CompositeBinding(_elements, propertyName),
                BoundPropertyName = propertyName,

                // Expressions for composite binding are not supported.
                Expression = null,
            };
        }

        /// <inheritdoc/>
        public BindingDescriptor GetBinding(string name) => _binding;

        /// <inheritdoc/>
        public void RemoveBinding(string propertyName)
        {
            _binding = null;

            // All bindable objects represented by the proxy have their bindings removed independently.
            foreach (var element in _elements)
            {
                element.RemoveBinding(propertyName);
            }
        }
    }
}
