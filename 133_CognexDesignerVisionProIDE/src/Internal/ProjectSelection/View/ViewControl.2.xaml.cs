/*
 * Swaps in the view matching the bound view model: each time the data context becomes a non-null
 * object, the view locator finds a view for its runtime type, which replaces the content.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    using Cognex.Designer.UI.Utils;
    using Cognex.ServiceLocator;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ViewControl.xaml
    /// </summary>
    public partial class ViewControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewControl"/> class.
        /// </summary>
        public ViewControl()
        {
            this.InitializeComponent();

            // In design mode no handler is attached, so the designer shows only the XAML content.
            if (!WpfApplication.IsInDesignMode())
            {
                this.DataContextChanged += (s, e) =>
                {
                    // A null context leaves the previous view in place.
                    if (e.NewValue != null)
                    {
                        var viewModelType = e.NewValue.GetType();
                        var view = Locator.Current.GetInstance<ViewLocator>().FindView(viewModelType);
                        this.Content = view;
                    }
                };
            }
        }
    }
}
