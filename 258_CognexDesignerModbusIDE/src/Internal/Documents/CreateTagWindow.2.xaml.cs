/*
 * Dialog for naming and typing a new tag. It seeds a CreateTagWindowViewModel with the proposed
 * name and type and binds it as DataContext. Settings hands that same view-model instance back, so
 * the caller reads the edited TagName and Type after the dialog closes.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.Documents
{
    using System;
    using System.Windows;

    using Cognex.Designer.Modbus.IDE.Internal.ViewModels;

    /// <summary>
    /// Interaction logic for CreateTagWindow.xaml
    /// </summary>
    public partial class CreateTagWindow : Window
    {
        #region Fields
        private readonly CreateTagWindowViewModel _viewModel;
        #endregion

        #region Constructors
        public CreateTagWindow(string name, Type type)
        {
            this.InitializeComponent();

            this._viewModel = new CreateTagWindowViewModel { TagName = name, Type = type };
            this.DataContext = this._viewModel;
        }
        #endregion

        #region Properties
        public CreateTagWindowViewModel Settings => this._viewModel;
        #endregion

    }
}
