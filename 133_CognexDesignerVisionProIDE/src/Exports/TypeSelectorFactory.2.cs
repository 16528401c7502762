/*
 * Exported as the shared ITypeSelectorFactory, this class ignores the subject and creates a new C#
 * type selector control on every call. It passes the injected C# type provider both to the
 * control's constructor and to its TypeProvider property.
 */
using Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl;
using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;
using System.Composition;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

namespace Cognex.Designer.VisionPro.IDE.Exports
{
    [Export(typeof(ITypeSelectorFactory))]
    [Shared]
    internal class TypeSelectorFactory : ITypeSelectorFactory
    {
        private readonly ICSharpTypeProvider _typeProvider;

        [ImportingConstructor]
        public TypeSelectorFactory(ICSharpTypeProvider typeProvider)
        {
            this._typeProvider = typeProvider;
        }

        /// <inheritdoc />
        public TypeSelectorBase CreateTypeSelector(object subject)
        {
            return new CSharpTypeSelectorControl(this._typeProvider) { TypeProvider = this._typeProvider };
        }
    }
}
