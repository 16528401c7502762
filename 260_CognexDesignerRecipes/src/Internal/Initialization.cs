/*
 * Satisfies IInitialization with a prerequisite check that always passes, so Initialize always
 * returns true.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.Recipes.Internal
{
    internal class Initialization : IInitialization
    {
        public bool RunPrequisites()
        {
            return true;
        }

        bool IInitialization.Initialize()
        {
            return RunPrequisites();
        }
    }
}
