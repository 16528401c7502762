using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Launcher.Controls.Wpf.Common
{
    /// <summary>
    /// The factory that every composite asks first: the window of this library that is the view for the view model
    /// (`IViewFor&lt;TViewModel&gt;`), made with the view model.
    /// </summary>
    public class DefaultViewFactory : ViewModelToViewLookup
    {
        public DefaultViewFactory()
            : base(typeof(DefaultViewFactory).Assembly)
        {
        }
    }
}
