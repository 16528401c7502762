using System.Windows.Controls;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// A view of the IDE: a user control whose view model (a <see cref="ViewModelBase"/> or the model
    /// itself, as the view manager gives it) is its data context.
    /// </summary>
    public class View : UserControl
    {
        public object ViewModel
        {
            get { return DataContext; }
            set { DataContext = value; }
        }
    }
}
