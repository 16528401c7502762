/*
 * Provides a project component container service that reports its name by looking up the entry at
 * index 542 through GetString and casting the result to string. The static helpers return fixed
 * booleans or forward to other routines without adding logic.
 */
namespace Cognex.Designer.Recipes
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;

    [TypeName("RecipeService")]
    [Layer(ApplicationLayer.Partition, -500000)]
    public class RecipeService : ProjectComponentContainerService
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override string GetServiceName()
{
    // A non-string result would make the cast throw InvalidCastException, while null passes
    // through.
    return (string)RecipeService.GetString(542);
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void InitializeRuntime()
{
    cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.ixsO0SLzL0XhI();
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool AlwaysTrue()
{
    return true;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool AlwaysFalse()
{
    return false;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetString(int o)
{
    return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(o);
}
}
}
