/*
 * Registers the recipe document provider with the document manager at initialization and always
 * reports success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.Recipes.IDE.Internal.Init
{
    public class Initialization : IInitialization
    {
        public bool RunPrequisites()
        {
            DocumentManager.RegisterDocumentProvider(new RecipeDocumentProvider());
            return true;
        }

        bool IInitialization.Initialize()
        {
            // Only reachable through IInitialization, and it does the same work as the public
            // RunPrequisites.
            return RunPrequisites();
        }
    }
}
