using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// Chains together a collection of <see cref="IBindableObject"/> into one consistent bindable object
    /// </summary>
    internal class BindableObjectCollectionProxy : IBindableObject
    {
        /// <summary>
        /// The collection of elements backing the proxy
        /// </summary>
        private readonly IEnumerable<IBindableObject> _elements;

        /// <summary>
        /// The synthetic Binding the proxy will hand out
        /// </summary>
        private BindingDescriptor _binding;

        /// <summary>
        /// Constructor for a <see cref="BindableObjectCollectionProxy"/>
        /// </summary>
        /// <param name="elements">The bindable objects to chain together</param>
        public BindableObjectCollectionProxy(IEnumerable<IBindableObject> elements, string propertyName)
        {
            // The sequence is kept as given, not copied, so it may be enumerated again on every
            // access.
            _elements = elements;
            // Seeds the proxy from the first element only; an empty sequence throws here, so at
            // least one element is required.
            _binding = elements.First().GetBinding(propertyName);
        }

        public bool Enabled
        {
            // Reads only the first element, so a mixed selection reports that element's state,
            // while the setter writes to every element.
            get { return _elements.First().Enabled; }
            set
            { 
                foreach (IBindableObject element in _elements)
                {
                    element.Enabled = value;
                }
            }
        }

        public BindingDescriptor[] Bindings
        {
            // Always a one-item array; after RemoveBinding that item is null.
            get { return new BindingDescriptor[] { _binding }; }
        }

        /// <summary>
        /// Unconditionally adds the binding to all backing elements
        /// </summary>
        /// <param name="propertyName">The name of the property on the target object to bind to</param>
        /// <param name="expression">The source expression that makes up one half of the binding</param>
        public void AddBinding(string propertyName, ExpressionData expression)
        {
            // The descriptor is rebuilt before the elements are touched, so it reflects a binding
            // on all elements even if one of the calls below throws.
            _binding = new BindingDescriptor();
            // Connected is worked out live from the elements rather than stored, so it stays
            // current as their bindings change.
            _binding.Binding = new AllBindingConnectedBinding(_elements, propertyName);
            _binding.BoundPropertyName = propertyName;
            // The expression may differ per element after later edits, so the shared descriptor
            // carries none.
            _binding.Expression = null;

            foreach (IBindableObject element in _elements)
            {
                element.AddBinding(propertyName, expression);
            }
        }

        /// <summary>
        /// "Retrieves" a binding by name for this object
        /// </summary>
        /// <param name="name">The name of the binding to retrieve</param>
        /// <returns>The descriptor of the binding by name</returns>
        public BindingDescriptor GetBinding(string name)
        {
            // The name is ignored: the proxy tracks one property, the one given at construction or
            // in the last AddBinding.
            return _binding;
        }

        /// <summary>
        /// Removes the binding by name from all backing elements
        /// </summary>
        /// <param name="propertyName">The name of the property being bound to</param>
        public void RemoveBinding(string propertyName)
        {
            // Cleared first so the proxy reports no binding even while the elements are still
            // being updated.
            _binding = null;

            foreach (IBindableObject element in _elements)
            {
                element.RemoveBinding(propertyName);
            }
        }

        /// <summary>
        /// Custom IBinding implementation that is always Connected only if all backing objects have a binding
        /// </summary>
        private class AllBindingConnectedBinding : IBinding
        {
            /// <summary>
            /// The array of bindable objects to check against
            /// </summary>
            private readonly IEnumerable<IBindableObject> _elements;

            /// <summary>
            /// The name of the property being bound to
            /// </summary>
            private readonly string _propertyName;

            /// <summary>
            /// Constructs a new <see cref="AllBindingConnectedBinding"/> with some backing bindable objects
            /// </summary>
            /// <param name="elements">The array of bindable objects to test</param>
            /// <param name="propertyName">The name of the property being bound to</param>
            public AllBindingConnectedBinding(IEnumerable<IBindableObject> elements, string propertyName)
            {
                _elements = elements;
                _propertyName = propertyName;
            }

            /// <summary>
            /// Only returns true if all backing bindable objects are all connected
            /// </summary>
            public bool Connected
            {
                get
                {
                    // All returns true for an empty sequence, so Connected is true when there are
                    // no elements.
                    return
                        _elements.All(
                            x =>
                            {
                                BindingDescriptor desc = x.GetBinding(_propertyName);
                                // An element with no descriptor counts as not connected rather
                                // than throwing.
                                return
                                    desc != null && desc.Binding.Connected;
                            });
                }
            }

            /// <summary>
            /// Meaningless for this class, returns null
            /// </summary>
            public object Destination
            {
                get { return null; }
            }

            /// <summary>
            /// Meaningless for this class, returns string.Empty
            /// </summary>
            public string DestinationPath
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Meaningless for this class, do not bind; getter returns false, setter does nothing
            /// </summary>
            public bool Enabled
            {
                get { return false; }
                set {}
            }

            /// <summary>
            /// Meaningless for this class, returns null
            /// </summary>
            public ExpressionData Source
            {
                get { return null; }
            }
        }
    }
}
