using System.Collections.Generic;
using Cognex.Designer.Core.Bindings;
using System.Linq;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// A composite <see cref="IBinding"/> binding references to the bindings of the given bindable objects 
    /// by the  specified property name. The composite bindings is connected if all underlying bindings are 
    /// connected. Disabling/enabling the composite binding is not supported.
    /// Expressions for composite bindings are not supported.
    /// </summary>
    internal class CompositeBinding : IBinding
    {
        /// <summary>
        /// Read on every Connected check, not copied. Connected is true only when each object
        /// returns a descriptor for the property with a connected binding. A missing descriptor
        /// counts as not connected. An empty collection counts as connected because All holds for
        /// no items.
        /// </summary>
        private readonly IEnumerable<IBindableObject> _objects;
        private readonly string _propertyName;

        /// <summary>
        /// Creates an instance of the <see cref="CompositeBinding"/> class.
        /// </summary>
        /// <param name="objects">Bindable objects to create binding references from.</param>
        /// <param name="propertyName">Property name to create binding for.</param>
        public CompositeBinding(IEnumerable<IBindableObject> objects, string propertyName)
        {
            _objects = objects;
            _propertyName = propertyName;
        }

        /// <inheritdoc/>
        public bool Connected => _objects.All(x => x.GetBinding(_propertyName)?.Binding.Connected == true);

        /// <inheritdoc/>
        public object Destination => null;

        /// <inheritdoc/>
        public string DestinationPath => string.Empty;

        /// <inheritdoc/>
        public bool Enabled { get => false; set { } }

        /// <inheritdoc/>
        public ExpressionData Source => null;
    }
}
