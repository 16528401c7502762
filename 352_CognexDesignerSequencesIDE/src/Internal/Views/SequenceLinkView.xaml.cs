/*
 * Draws one link between two block views by keeping the link view model's SourcePoint and
 * DestinationPoint in step with where the matching pin shapes sit on screen. When the DataContext
 * becomes a SequenceLinkViewModel, the view subscribes to it and looks up the source and
 * destination BlockView through the ItemsControl that holds both the link and the blocks. During
 * each arrange pass it finds the ancestor that raises Arranged; every Arranged event recomputes
 * both endpoints. An endpoint is computed by finding the pin shape inside a block view and mapping
 * the pin's hot point into the Canvas that the link and the pin share. When the view model raises
 * Disposing, the view drops its event subscriptions.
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
    [Shared]
    [ExportAsBlockView(typeof(SequenceLink), ViewType = typeof(SequenceLinkView))]
    public partial class SequenceLinkView : UserControl, IBlockView
    {
        /// <summary>
        /// Read-only from outside: only the ViewModel setter in this class can assign the value,
        /// through this key.
        /// </summary>
        private static readonly DependencyPropertyKey ViewModelPropertyKey = DependencyProperty.RegisterReadOnly(nameof(ViewModel), typeof(SequenceLinkViewModel), typeof(SequenceLinkView), new PropertyMetadata(null));
        /// <summary>
        /// AffectsRender makes any change to the flag schedule a new render pass for the link.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register(nameof(IsHighlighted), typeof(bool), typeof(SequenceLinkView), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        private BlockView sourceView;
        private BlockView destinationView;
        private INotifyLayoutEvents hostLayout;

        public SequenceLinkView()
        {
            this.InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        public bool IsHighlighted
        {
            get { return (bool)GetValue(IsHighlightedProperty); }
            set { SetValue(IsHighlightedProperty, value); }
        }

        protected SequenceLinkViewModel ViewModel
        {
            get { return (SequenceLinkViewModel)GetValue(ViewModelPropertyKey.DependencyProperty); }
            // Detaching from the old instance before storing the new one stops a replaced view
            // model from still calling into this view.
            private set
            {
                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
                    ViewModel.Disposing -= OnViewModelDisposing;
                }

                SetValue(ViewModelPropertyKey, value);

                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged += OnViewModelPropertyChanged;
                    ViewModel.Disposing += OnViewModelDisposing;
                }
            }
        }

        private INotifyLayoutEvents HostLayout
        {
            get => hostLayout;
            set
            {
                // ArrangeOverride assigns this on every arrange pass, so the equality check keeps
                // an unchanged host from being subscribed to Arranged more than once.
                if (this.hostLayout != value)
                {
                    if (this.hostLayout != null)
                    {
                        this.hostLayout.Arranged -= new EventHandler(this.OnHostLayoutArranged);
                    }
                    this.hostLayout = value;
                    if (this.hostLayout != null)
                    {
                        this.hostLayout.Arranged += new EventHandler(this.OnHostLayoutArranged);
                    }
                    // Runs the update straight away so both endpoints are placed without waiting
                    // for the next Arranged event from the new host.
                    this.OnHostLayoutArranged(this, EventArgs.Empty);
                }
            }
        }

        private BlockView SourceView
        {
            get => sourceView;
            set => sourceView = value;
        }

        private BlockView DestinationView
        {
            get => destinationView;
            set => destinationView = value;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Looked up during arrange because the ancestor chain is only reliable once the view
            // sits in the visual tree.
            this.HostLayout = this.FindAncestor<INotifyLayoutEvents>();
            return base.ArrangeOverride(arrangeBounds);
        }

        /// <summary>
        /// Returns null when the block is null, when there is no ItemsControl ancestor, when this
        /// link's view model is not one of that control's items, or when no container exists yet
        /// for the block's item. Otherwise it searches the container for the BlockView whose view
        /// model wraps the same block.
        /// </summary>
        private BlockView GetBlockView(IBlock block)
        {
            if (block == null)
            {
                return null;
            }
            ItemsControl itemsController = this.FindAncestor<ItemsControl>();
            if (itemsController != null && itemsController.Items.Contains(this.ViewModel))
            {
                // Takes the first item whose Model is the same block instance, so the comparison
                // is by reference unless the model overrides equality.
                IBlockViewModel owningViewModel = itemsController.Items.OfType<IBlockViewModel>().FirstOrDefault((IBlockViewModel vm) => vm.Model == block);
                DependencyObject container = itemsController.ItemContainerGenerator.ContainerFromItem(owningViewModel);
                if (container == null)
                {
                    return null;
                }
                return container.FindVisualChild(delegate (BlockView ps)
                {
                    IBlockViewModel blockViewModel = ps.DataContext as IBlockViewModel;
                    return blockViewModel != null && blockViewModel.Model == block;
                }, 3);
            }
            return null;
        }

        private Point ConvertHotPointToNodePosition(PinShapeBase pinShape)
        {
            if (pinShape == null)
            {
                throw new ArgumentNullException("pinShape");
            }
            // The hot point is mapped into the closest ancestor the link and the pin share. For
            // example, a hot point of (4,6) on a pin that is only shifted by (100,50) inside that
            // Canvas gives (104,56).
            Canvas canvas = base.FindCommonVisualAncestor(pinShape) as Canvas;
            if (canvas != null)
            {
                return pinShape.TransformToAncestor(canvas).Transform(pinShape.HotPoint);
            }
            // Gives (0,0) when the shared ancestor is not a Canvas.
            return default(Point);
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property changes can arrive from other threads. In that case the call is queued
            // again with the same arguments on the UI thread, and it returns so that the work
            // below runs only there.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.OnViewModelPropertyChanged(sender, e);
                }));
                return;
            }
            if (e.PropertyName == "IsHighlighting")
            {
                this.IsHighlighted = false;
                return;
            }
            // Endpoint changes only invalidate measure, so the new coordinates are picked up in
            // the next layout pass.
            if (e.PropertyName == "SourcePoint")
            {
                this.InvalidateMeasure();
                return;
            }
            if (e.PropertyName == "DestinationPoint")
            {
                this.InvalidateMeasure();
                return;
            }
            if (e.PropertyName == "SourceBlock")
            {
                this.SourceView = this.GetBlockView(this.ViewModel.SourceBlock);
                return;
            }
            if (e.PropertyName == "DestinationBlock")
            {
                this.DestinationView = this.GetBlockView(this.ViewModel.DestinationBlock);
                return;
            }
            // A changed pin recomputes only its own end of the link.
            if (e.PropertyName == "SourcePin")
            {
                this.UpdatePinShapes(true, false);
                return;
            }
            if (e.PropertyName == "DestinationPin")
            {
                this.UpdatePinShapes(false, true);
            }
        }

        private void OnHostLayoutArranged(object sender, EventArgs e)
        {
            this.UpdatePinShapes(true, true);
        }

        /// <summary>
        /// Only the event links are removed: the ViewModel value stays assigned, and the block
        /// views are not cleared.
        /// </summary>
        private void OnViewModelDisposing(object sender, EventArgs e)
        {
            if (this.hostLayout != null)
            {
                this.hostLayout.Arranged -= new EventHandler(this.OnHostLayoutArranged);
                this.hostLayout = null;
            }
            if (this.ViewModel != null)
            {
                this.ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
                this.ViewModel.Disposing -= OnViewModelDisposing;
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null DataContext changes nothing. A DataContext of any other type makes ViewModel
            // null, which detaches the old view model's handlers.
            if (base.DataContext != null)
            {
                this.ViewModel = (base.DataContext as SequenceLinkViewModel);
                if (this.ViewModel != null)
                {
                    this.SourceView = this.GetBlockView(this.ViewModel?.SourceBlock);
                    this.DestinationView = this.GetBlockView(this.ViewModel?.DestinationBlock);
                }
            }
        }

        private void OnSourceLayoutUpdated(object sender, EventArgs e)
        {
            this.UpdatePinShapes(true, false);
        }

        private void OnDestinationLayoutUpdated(object sender, EventArgs e)
        {
            this.UpdatePinShapes(false, true);
        }

        /// <summary>
        /// Needs a non-null ViewModel, because the results are written to it. A missing block view
        /// or a missing matching pin shape sets that end to (0,0).
        /// </summary>
        private void UpdatePinShapes(bool updateSource, bool updateDestination)
        {
            if (updateSource)
            {
                OutputPinShape outputPinShape;
                if (this.SourceView == null)
                {
                    outputPinShape = null;
                }
                else
                {
                    // Matches the output pin whose BlockPinViewModel wraps the link's source pin
                    // model, so two pins with the same look but different models are never
                    // confused.
                    outputPinShape = this.SourceView.FindVisualChild((OutputPinShape op) => op.DataContext is BlockPinViewModel && ((BlockPinViewModel)op.DataContext).Model == this.ViewModel.SourcePin, 20);
                }
                OutputPinShape op2 = outputPinShape;
                this.ViewModel.SourcePoint = ((op2 != null) ? this.ConvertHotPointToNodePosition(op2) : default(Point));
            }
            if (updateDestination)
            {
                InputPinShape inputPinShape;
                if (this.DestinationView == null)
                {
                    inputPinShape = null;
                }
                else
                {
                    // Does the same matching for the destination end, against input pin shapes and
                    // the link's destination pin.
                    inputPinShape = this.DestinationView.FindVisualChild((InputPinShape ip) => ip.DataContext is BlockPinViewModel && ((BlockPinViewModel)ip.DataContext).Model == this.ViewModel.DestinationPin, 20);
                }
                InputPinShape inputPinShape2 = inputPinShape;
                this.ViewModel.DestinationPoint = ((inputPinShape2 != null) ? this.ConvertHotPointToNodePosition(inputPinShape2) : default(Point));
            }
        }
    }
}
