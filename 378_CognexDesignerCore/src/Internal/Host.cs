/*
 * Static accessors for the function manager, the register and the tag manager; each one resolves
 * its service from the service locator on every access and keeps nothing.
 */
namespace Cognex.Designer.Core.Internal
{
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.ServiceLocator;

    public abstract partial class Host
    {
        public static IFunctionManager Functions => Locator.Current.GetInstance<IFunctionManager>();

        public static IRegister Register => Locator.Current.GetInstance<IRegister>();

        public static ITagManager Tags => Locator.Current.GetInstance<ITagManager>();
    }
}
