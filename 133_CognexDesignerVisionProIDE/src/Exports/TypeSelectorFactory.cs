using System.Composition;
using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;
using Cognex.Designer.Scripting.CSharp;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl;

namespace Cognex.Designer.VisionPro.IDE.Exports
{
    /// <summary>
    /// Represents a factory that is responsible for creating type selector object.
    /// </summary>
    [Shared]
    [Export(typeof(ITypeSelectorFactory))]
    class TypeSelectorFactory : ITypeSelectorFactory
    {
        /// <summary>
        /// C# type provider instance.
        /// </summary>
        private readonly ICSharpTypeProvider typeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeSelectorFactory"/> class.
        /// </summary>
        /// <param name="typeProvider">C# type provider.</param>
        [ImportingConstructor]
        public TypeSelectorFactory(ICSharpTypeProvider typeProvider)
        {
            this.typeProvider = typeProvider;
        }

        /// <summary>
        /// Creates a type selector object.
        /// </summary>
        /// <param name="subject">Type selector owner.</param>
        /// <returns>The <see cref="TypeSelectorBase"/> object.</returns>
        public TypeSelectorBase CreateTypeSelector(object subject)
        {
            // Each call creates a new control, but because the factory is [Shared], all controls
            // use the one injected type provider. It is handed over both through the constructor
            // and through TypeProvider.
            return new CSharpTypeSelectorControl(this.typeProvider) { TypeProvider = this.typeProvider };
        }
    }
}
