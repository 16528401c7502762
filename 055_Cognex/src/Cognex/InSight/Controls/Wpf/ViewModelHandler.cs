using System.Windows;
using Cognex.Mvvm;

// How a view model that asks to be shown finds the code that shows it: the handlers exported under
// IViewModelHandler are asked in turn until one takes the view model. No part held these contracts;
// parts 042 and 055 export handlers. Only the members their callers use.
namespace Cognex.InSight.Controls.Wpf
{
    /// <summary>
    /// Shows windows on behalf of the view that a view model belongs to.
    /// </summary>
    public interface IDialogProvider
    {
        /// <summary>Shows the window modally; returns once it is closed.</summary>
        void ShowModalWindow(Window window);
    }

    /// <summary>
    /// Shows the view models of the kinds it knows.
    /// </summary>
    public interface IViewModelHandler
    {
        /// <summary>Shows the view model when it is of a kind this handler knows; false leaves it to the next handler.</summary>
        bool TryHandle(IDialogProvider dialogProvider, BaseViewModel viewModel);
    }

    /// <summary>
    /// A handler of the view models of one type.
    /// </summary>
    public abstract class ViewModelHandler<T> : IViewModelHandler where T : BaseViewModel
    {
        bool IViewModelHandler.TryHandle(IDialogProvider dialogProvider, BaseViewModel viewModel)
        {
            if (!(viewModel is T handled))
            {
                return false;
            }

            Handle(dialogProvider, handled);
            return true;
        }

        protected abstract void Handle(IDialogProvider provider, T viewModel);
    }
}
