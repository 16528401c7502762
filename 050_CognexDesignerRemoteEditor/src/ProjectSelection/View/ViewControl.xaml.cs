/*
 * A content host that swaps in a view whenever its data context changes: it takes the runtime type
 * of the new data context, asks the service locator's ViewLocator for a matching IView, and shows
 * that view as its content.
 */
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.View
{
    /// <summary>
    /// Interaction logic for ViewControl.xaml
    /// </summary>
    public partial class ViewControl : UserControl
    {
        public ViewControl()
        {
            InitializeComponent();
            // In the designer the handler is never attached, so no view lookup runs at design
            // time.
            if (Cognex.Designer.UI.Utils.WpfApplication.IsInDesignMode())
            {
                return;
            }
            this.DataContextChanged += ViewControl_DataContextChanged;
        }

        private void ViewControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A cleared data context leaves the previously shown view in place rather than
            // emptying the content.
            if (e.NewValue == null)
                return;

            Type type = e.NewValue.GetType();

            IView view = Locator.Current.GetInstance<ViewLocator>().FindView(type);
            this.Content = view;

        }
    }
}
