/*
 * Displays a bend point as a view exported for BendPoint. The view keeps a typed ViewModel
 * dependency property in step with whatever DataContext it is given. Its context menu is built
 * from that view model, so the menu reflects the latest DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    [Shared]
    [ExportAsBlockView(typeof(BendPoint), ViewType = typeof(BendPointView))]
    public partial class BendPointView : IBlockView, IContextMenuProvider
    {
        public BendPointView()
        {
            InitializeComponent();
            // Subscribing here makes every later DataContext assignment refresh ViewModel.
            DataContextChanged += OnDataContextChanged;
        }

        static BendPointView()
        {
            ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(BendPointViewModel), typeof(BendPointView), new PropertyMetadata(null));
            // Makes IsSelected bind two-way by default, so selection changes on this view flow
            // back to the bound source without an explicit binding Mode.
            Selector.IsSelectedProperty.OverrideMetadata(typeof(BendPointView), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        }

        public BendPointViewModel ViewModel
        {
            get => (BendPointViewModel)GetValue(ViewModelProperty);
            private set => SetValue(ViewModelProperty, value);
        }

        private static readonly DependencyProperty ViewModelProperty;

        public System.Windows.Controls.ContextMenu GetContextMenu()
        {
            return Cognex.Designer.IDE.Explorer.ContextMenuProvider.CreateMenu(ViewModel);
        }
 
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A DataContext of any other type sets ViewModel to null, and GetContextMenu then
            // receives null.
            ViewModel = DataContext as BendPointViewModel;
        }
    }
}
