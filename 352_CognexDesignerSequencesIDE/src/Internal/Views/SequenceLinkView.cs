/*
 * Draws one link between two blocks on a sequence canvas by keeping the link view model's source
 * and destination points on the matching pin shapes of the linked block views. When the
 * DataContext becomes a link view model, the view finds the block views for the link's source and
 * destination blocks among its ItemsControl's containers and caches them. Each arrange finds the
 * nearest layout-event ancestor, and its Arranged event then recomputes both points by searching
 * the cached block views for the pin shapes and converting their hot points into canvas
 * coordinates. View model property changes are moved onto the UI thread and either refresh the
 * cached views, recompute one point, or trigger a new measure.
 */
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;

using System;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for SequenceLinkView.xaml
    /// </summary>
    [ExportAsBlockView( typeof(SequenceLink), ViewType = typeof( SequenceLinkView ) )]
    [Shared]
    public partial class SequenceLinkView : UserControl, IBlockView
    {
        /// <summary>
        /// The key is private, so only this class can assign the view model; readers use the public
        /// DependencyProperty of the key.
        /// </summary>
        private static readonly DependencyPropertyKey ViewModelPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof( ViewModel ),
                typeof( SequenceLinkViewModel ),
                typeof( SequenceLinkView ),
                new PropertyMetadata() );

        /// <summary>
        /// AffectsRender makes each change of the highlight flag schedule a new render pass.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty =
            DependencyProperty.Register(
                nameof(IsHighlighted),
                typeof(bool),
                typeof(SequenceLinkView), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        public SequenceLinkView()
        {
            this.InitializeComponent();

            // The view model is set from the DataContext, so block and pin lookup waits until a
            // DataContext arrives.
            this.DataContextChanged += OnDataContextChanged;
        }

        public bool IsHighlighted
        {
            get => (bool)this.GetValue(IsHighlightedProperty);
            set => this.SetValue(IsHighlightedProperty, value);
        }

        protected SequenceLinkViewModel ViewModel
        {
            get => (SequenceLinkViewModel)this.GetValue( SequenceLinkView.ViewModelPropertyKey.DependencyProperty );
            private set
            {
                // Handlers come off the old view model before the value is replaced, so a replaced
                // view model no longer reaches this view.
                if( ViewModel != null )
                    ViewModel.Disposing -= OnDisposing;

                if( ViewModel != null ) 
                    ViewModel.PropertyChanged -= OnViewModelPropertyChanged;

                this.SetValue( SequenceLinkView.ViewModelPropertyKey, value );

                if (ViewModel != null) 
                    ViewModel.PropertyChanged += OnViewModelPropertyChanged;

                if ( ViewModel != null ) 
                    ViewModel.Disposing += OnDisposing;
            }
        }

        private INotifyLayoutEvents _notifyLayoutEvents;
        /// <summary>
        /// The setter ignores the same value, so calling it on every arrange subscribes to Arranged
        /// only once per ancestor; a new ancestor is swapped in and both points are recomputed at
        /// once.
        /// </summary>
        private INotifyLayoutEvents NotifyLayoutEvents
        {
            get => _notifyLayoutEvents;
            set
            {
                if (_notifyLayoutEvents == value) return;

                if (_notifyLayoutEvents != null)
                    _notifyLayoutEvents.Arranged -= OnArranged;

                _notifyLayoutEvents = value;
                if (_notifyLayoutEvents != null)
                    _notifyLayoutEvents.Arranged += OnArranged;
                OnArranged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Cached lookups, refreshed only when the DataContext changes or the view model reports a
        /// new source or destination block.
        /// </summary>
        private BlockView _sourceView;
        private BlockView _destinationView;

        private BlockView SourceView
        {
            get => _sourceView;
            set => _sourceView = value;
        }

        private BlockView DestinationView
        {
            get => _destinationView;
            set => _destinationView = value;
        }

        protected override Size ArrangeOverride( Size arrangeBounds )
        {
            // Runs on every arrange; the NotifyLayoutEvents setter returns early when the ancestor
            // is unchanged.
            NotifyLayoutEvents = this.FindAncestor<INotifyLayoutEvents>();

            return base.ArrangeOverride( arrangeBounds );
        }

        /// <summary>
        /// Get the BlockView that shows the given IBlock
        /// </summary>
        private BlockView BlockViewGet( IBlock block )
        {
            if( block == null )
                return null;

            // The link and the blocks are expected to be items of the same ItemsControl; if this
            // link's view model is not one of its items, no block view is returned.
            ItemsControl parentItemsPanel = this.FindAncestor<ItemsControl>();

            if( parentItemsPanel == null )
                return null;

            if (!parentItemsPanel.Items.Contains(ViewModel))
                return null;

            IBlockViewModel viewModel = null;

            // The first block view model whose Model is the requested block wins; later matches
            // are ignored.
            foreach (var item in parentItemsPanel.Items.OfType<IBlockViewModel>())
            {
                if (item.Model == block)
                {
                    viewModel = item;
                    break;
                }
            }

            DependencyObject container = parentItemsPanel.ItemContainerGenerator.ContainerFromItem(viewModel);

            // The container is searched only three levels deep for a BlockView bound to the same
            // block.
            return container?.FindVisualChild<BlockView>( ps => ps.DataContext is IBlockViewModel viewmodel && viewmodel.Model == block, 3 );
        }


        /// <summary>
        /// Convert the pinShape relative to SequenceLinkView
        /// </summary>
        private Point ConvertPinShapePointToSequenceLinkViewPoint(PinShapeBase pinShape)
        {
            if (pinShape == null)
                throw new ArgumentNullException(nameof(pinShape));

            // Points are expressed in the common Canvas ancestor's coordinates; without such a
            // Canvas the result is (0,0).
            Canvas ancestor = this.FindCommonVisualAncestor(pinShape) as Canvas;

            if (ancestor == null)
                return new Point();

            Point hotPoint = pinShape.HotPoint;

            return pinShape.TransformToAncestor(ancestor).Transform(hotPoint);
        }


        /// <summary>
        /// Handle the SequenceLinkViewModel PropertyChanged event
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property changes can be raised off the UI thread; BeginInvoke replays this handler
            // there later, asynchronously.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action( () => OnViewModelPropertyChanged( sender, e ) ) );

                return;
            }

            string propertyName = e.PropertyName;

            switch ( propertyName)
            {
                // Block changes only refresh the cached block view; the points are recomputed on
                // the next Arranged event or pin change.
                case nameof( ViewModel.SourceBlock ):
                    SourceView = BlockViewGet( ViewModel.SourceBlock );
                    return;
                case nameof( ViewModel.DestinationBlock ):
                    DestinationView = BlockViewGet( ViewModel.DestinationBlock );
                    return;
                case nameof( ViewModel.SourcePin ):
                    UpdateSourceAndDestinationPoint( true, false );
                    return;
                case nameof( ViewModel.DestinationPin ):
                    UpdateSourceAndDestinationPoint( false, true );
                    return;
                case nameof(IsHighlighted):
                    IsHighlighted = false;
                    return;
                // Only point changes need a new layout pass to redraw the link.
                case nameof( ViewModel.SourcePoint ):
                case nameof( ViewModel.DestinationPoint ):
                    break;
                default:
                    return;
            }

            this.InvalidateMeasure();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null DataContext is ignored, so the previous view model and cached views stay in
            // place.
            if (this.DataContext == null) return;

            // A DataContext of another type sets ViewModel to null, which unsubscribes the old one
            // and skips the lookup.
            ViewModel = this.DataContext as SequenceLinkViewModel;

            if (ViewModel == null)
                return;
            
            SourceView = BlockViewGet(ViewModel.SourceBlock);
            DestinationView = BlockViewGet(ViewModel.DestinationBlock);
        }

        private void OnPinViewLoaded(object sender, EventArgs e)
        {
            UpdateSourceAndDestinationPoint(true, false);
        }

        private void OnPinViewUnloaded(object sender, EventArgs e)
        {
            UpdateSourceAndDestinationPoint(false, true);
        }

        private void OnArranged(object sender, EventArgs e)
        {
            UpdateSourceAndDestinationPoint(true, true);
        }

        private void OnDisposing(object sender, EventArgs e)
        {
                if (this.ViewModel != null) 
                    this.ViewModel.Disposing -= OnDisposing;

            if (this.ViewModel != null) 
                this.ViewModel.PropertyChanged -= OnViewModelPropertyChanged;

            // Detaches the handlers and clears the layout source, so the next arrange attaches
            // the Arranged handler again; the ViewModel field is kept.
            if (NotifyLayoutEvents != null)
                NotifyLayoutEvents.Arranged -= OnArranged;
            _notifyLayoutEvents = null;
        }

        /// <summary>
        /// isLoaded recomputes the source point and isUnLoaded the destination point; both need
        /// ViewModel to be set. For example, OnArranged passes true, true and updates both.
        /// </summary>
        private void UpdateSourceAndDestinationPoint(bool isLoaded, bool isUnLoaded)
        {
            if(isLoaded)
            {
                // Searches up to twenty visual levels for the output pin bound to the source pin;
                // a missing view or pin gives the default point (0,0).
                OutputPinShape sourcePinShape = SourceView?.FindVisualChild<OutputPinShape>(PinPredicate, 20);
                ViewModel.SourcePoint = (sourcePinShape != null) ? ConvertPinShapePointToSequenceLinkViewPoint(sourcePinShape) : default;
            }
            if (isUnLoaded)
            {
                InputPinShape destinationPinShape = DestinationView?.FindVisualChild<InputPinShape>(PinPredicate, 20);
                ViewModel.DestinationPoint = (destinationPinShape != null) ? ConvertPinShapePointToSequenceLinkViewPoint(destinationPinShape) : default;
            }
        }


        /// <summary>
        /// Overload resolution chooses this version for OutputPinShape searches. Shapes whose
        /// DataContext is not a BlockPinViewModel never match.
        /// </summary>
        private bool PinPredicate(OutputPinShape pinShape)
        {
            if (!(pinShape.DataContext is BlockPinViewModel pinViewModel))
                return false;

            return pinViewModel.Model == ViewModel.SourcePin;
        }

        /// <summary>
        /// The input-pin version compares with DestinationPin instead of SourcePin.
        /// </summary>
        private bool PinPredicate(InputPinShape pinShape)
        {
            if (!(pinShape.DataContext is BlockPinViewModel pinViewModel))
                return false;

            return pinViewModel.Model == ViewModel.DestinationPin;
        }
    }
}
