/*
 * Code-behind for a recipe dialog that closes itself when its view model asks it to. It attaches
 * to whichever RecipeViewModel is set as DataContext and, on that model's RequestClose event,
 * copies the event's DialogResult and closes. On load it hides the minimize and maximize buttons
 * and puts focus on TxtName with its text selected.
 */
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.UI.Utils;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Cognex.Designer.Recipes.IDE.Internal
{
    public partial class AddEditRecipeWindow : Window
    {
        /// <summary>
        /// Kept so the RequestClose handler can be detached when DataContext changes.
        /// </summary>
        private RecipeViewModel _viewModel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddEditRecipeWindow() : base()
        {
            InitializeComponent();
            // Owned by the application's main window, so the dialog stays above it.
            Owner = Application.Current.MainWindow;
            this.Loaded += new RoutedEventHandler(OnLoaded);
            DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRequestClose(object sender, RequestCloseEventArgs args)
        {
            DialogResult = args.DialogResult;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detach from the previous view model first, so a replaced model can no longer close
            // this window.
            if (_viewModel != null)
            {
                _viewModel.RequestClose -= new RequestCloseEventHandler(OnRequestClose);
            }

            // A DataContext that is not a RecipeViewModel leaves the field null with no handler
            // attached.
            _viewModel = DataContext as RecipeViewModel;
            if (_viewModel != null)
            {
                _viewModel.RequestClose += new RequestCloseEventHandler(OnRequestClose);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            WindowHelper.HideMinimizeMaximizeButtons(this);
            TxtName.Focus();
            TxtName.SelectAll();
        }
    }
}
