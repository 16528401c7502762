/*
 * Declares the recipe service as a project component container service, tagged with a type name
 * and a layer; its only own member reports the service name taken from Strings.ServiceName.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Serialization.Json.Internal;
using NLog;

namespace Cognex.Designer.Recipes
{
    [TypeName("RecipeService")]
    [Layer(ApplicationLayer.ProjectServices, -500000d)]
    public class RecipeService : ProjectComponentContainerService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetServiceName()
        {
            return Strings.ServiceName;
        }
    }
}
