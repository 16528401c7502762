/*
 * Registers a shared view for NowBlock and ties its clock polling to visibility. Whenever
 * IsVisible changes, the new value switches the view model's timer on or off, so polling runs only
 * while the view is shown.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.VisionPro.Internal.Blocks;
using Cognex.Designer.VisionPro.IDE.Internal.Sequences.Views.ViewModel;


namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences.Views
{
    [Shared]
    [ExportAsBlockView(blockType: typeof(NowBlock), ViewType = typeof(NowBlockView))]

    public partial class NowBlockView : BlockView
    {

        public NowBlockView()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // ViewModel must be a NowBlockViewModel at this point, or the cast throws.
            if (e.Property == IsVisibleProperty)
            {
                ((NowBlockViewModel) ViewModel).IsEnabled = (bool) e.NewValue;
            }

            base.OnPropertyChanged(e);
        }

    }

}
