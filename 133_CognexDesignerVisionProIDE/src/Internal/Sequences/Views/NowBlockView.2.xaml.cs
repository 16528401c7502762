/*
 * WPF view for the now block, registered as a shared export; it ties the view model's refresh
 * timer to its own visibility, so the timer runs only while the view is shown and stops once it is
 * hidden.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.IDE.Internal.Sequences.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks;

namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences.Views
{
    /// <summary>
    /// Interaction logic for NowBlockView.xaml
    /// </summary>
    [Shared]
    [ExportAsBlockView(typeof(NowBlock), ViewType = typeof(NowBlockView))]
    public partial class NowBlockView : BlockView
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        public NowBlockView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when property value changes.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // ViewModel must be a NowBlockViewModel here, since the cast throws otherwise.
            if (e.Property == IsVisibleProperty)
            {
                ((NowBlockViewModel)ViewModel).IsEnabled = (bool)e.NewValue;
            }

            // Passing the change on keeps the base class's normal property handling after the
            // timer is switched.
            base.OnPropertyChanged(e);
        }
    }
}
