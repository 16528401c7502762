/*
 * Supplies the ecma5 string resource as the data of a resource-based completion provider. It is
 * exported through MEF so it is discovered alongside the other providers.
 */
using System.Composition;
using Cognex.Designer.Scripting.JavaScript.IDE.Properties;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
  using Resources = Cognex.Designer.Scripting.JavaScript.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

  [Export(typeof(ICodeCompletionProvider))]
  public class StandardJsLibraryProvider : ResourceBasedProvider
  {
    #region Public Members

    /// <inheritdoc />
    protected override string Data => Resources.ecma5;

    #endregion
  }
}
