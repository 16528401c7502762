/*
 * Contract for handling a broadcast view model; returning true marks it handled.
 */
namespace Cognex.Mvvm
{
    public interface IViewModelReceiver
    {
        bool Receive(BaseViewModel sender, BaseViewModel viewModel);
    }
}
