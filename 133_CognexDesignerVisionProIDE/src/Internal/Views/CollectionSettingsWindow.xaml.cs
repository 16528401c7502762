/*
 * Wraps the pin collection visibility settings it is given in a view model, binds the window to
 * that view model, and reads the settings back through it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.Internal.Helpers;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for CollectionSettingsWindow.xaml
    /// </summary>
    public partial class CollectionSettingsWindow
    {
        private readonly CollectionSettingsWindowViewModel viewModel;

        public CollectionSettingsWindow(PinCollectionVisibilitySettings model)
        {
            this.InitializeComponent();
            this.viewModel = new CollectionSettingsWindowViewModel(model);
            // Makes the XAML bindings resolve against the view model built from the passed
            // settings.
            this.DataContext = this.viewModel;
        }

        /// <summary>
        /// This comes from the view model, not the constructor argument, so callers get the
        /// settings the view model holds when they read it.
        /// </summary>
        internal PinCollectionVisibilitySettings Settings
        {
            get
            {
                return this.viewModel.Settings;
            }
        }
    }
}
