/*
 * Static character checks for recipe and configuration names; the private constructor prevents
 * instances.
 */
using System.Linq;

namespace Cognex.Designer.Recipes.Internal
{
    public sealed class Validation
    {
        private Validation() {}

        public static bool IsRecipeNameValid( string name )
        {
            // An empty name passes, since All is true when there are no characters; a null name
            // throws.
            return name.All( o => char.IsLetterOrDigit( o ) || o == '_' );
        }

        public static bool IsRecipeConfigurationNameValid( string name )
        {
            return name.All( o => char.IsLetterOrDigit( o ) || o == ' ' || o == '_' || o == '-' );
        }
    }
}
