namespace Cognex.Mvvm.Wpf.Views
{
    /// <summary>
    /// Marks a window as the view of <typeparamref name="TViewModel"/>. <see cref="ViewModelToViewLookup"/>
    /// scans an assembly for this interface and creates the window with the view model as its
    /// constructor argument.
    /// </summary>
    /// <typeparam name="TViewModel">The view model type the window presents.</typeparam>
    public interface IViewFor<TViewModel>
    {
    }
}
