/*
 * Two static classes share one initialization routine. ResourceStrings runs it in its static
 * constructor, then fetches the value at index 148 through an external lookup and keeps it as
 * Text. TargetService extends ManagedTargets and adds static entry points that run the same
 * routine and register a service locator. Both classes also offer predicates that return fixed
 * results.
 */
using System.Runtime.CompilerServices;

namespace LigerIDEHost.Resources
{
    internal static class ResourceStrings
    {
        public static readonly string Text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ResourceStrings()
        {
            // Initialize must run before GetString, and the static constructor makes sure this
            // happens once, before Text is first read.
            Initialize();
            Text = (string)GetString(148);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            pmgwQiltwNForuJGQ5.wAOwvysBJxnFYU2M3p.vFeSqWZzs6Pfr();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString(int index)
        {
            return FO9RXfco5vjap4Ubbe.aq8YLIy5eiPYrZeiGS.zbLLFDQT5x(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
    }
}

namespace Cognex.InSight.Liger.IDEHost.Shell
{
    public class TargetService : Cognex.Designer.Controller.Utilities.ManagedTargets
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            pmgwQiltwNForuJGQ5.wAOwvysBJxnFYU2M3p.vFeSqWZzs6Pfr();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitLocator(object locator)
        {
            // An argument that is not null and does not implement IServiceLocator throws
            // InvalidCastException before Init is reached.
            Cognex.ServiceLocator.Locator.Init((Cognex.ServiceLocator.IServiceLocator)locator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
    }
}
