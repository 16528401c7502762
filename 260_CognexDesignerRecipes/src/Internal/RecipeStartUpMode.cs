/*
 * Recipe startup modes, each labelled through a Description attribute keyed into Resources.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Recipes.Properties;

namespace Cognex.Designer.Recipes.Internal
{
    public enum RecipeStartUpMode
    {
        [Description( typeof( Resources ), "None" )]
        None,

        [Description( typeof( Resources ), "RestoreLast" )]
        RestoreLast
    }
}
