/*
 * Common base for view models; it adds nothing to the property bag.
 */
namespace Cognex.Mvvm
{
    public abstract class BaseViewModel : BasePropertyBag
    {

    }
}
