/*
 * Abstract base that makes subclasses implement an internal boolean Cleanup.
 */
namespace Cognex.Designer.Core.ObjectModel.Internal
{
    using Cognex.Designer.Core.ObjectModel;

    public abstract class WeakEventHandlerBase
    {
               internal abstract bool Cleanup();
    }
}
