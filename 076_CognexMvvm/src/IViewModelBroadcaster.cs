/*
 * Contract for registering receivers and dispatching a view model from a sender to them.
 */
namespace Cognex.Mvvm
{
    public interface IViewModelBroadcaster
    {
        void Add(IViewModelReceiver receiver);
        bool Remove(IViewModelReceiver receiver);

        bool Send(BaseViewModel sender, BaseViewModel viewModel);
    }
}
