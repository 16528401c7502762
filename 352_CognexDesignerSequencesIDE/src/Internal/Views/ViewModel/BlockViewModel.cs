using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Composition;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// The view model associated with a <see cref="BlockView"/>.
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(
        typeof(BlockViewModel<>),
        typeof(BlockViewModel<IBlock>),
        typeof(IBlock))]
    public class BlockViewModel<TBlock> : ViewModelBaseNode, IBlockViewModel<IBlock>
        where TBlock : class, IBlock
    {
        /// <summary>
        /// List of the block's input pins.
        /// </summary>
        private readonly ObservableCollection<BlockPinViewModel> inputPins = new ObservableCollection<BlockPinViewModel>();

        /// <summary>
        /// List of the block's output pins.
        /// </summary>
        private readonly ObservableCollection<BlockPinViewModel> outputPins = new ObservableCollection<BlockPinViewModel>();

        private readonly ListCollectionView inputPinsView;
        private readonly ListCollectionView outputPinsView;

        /// <summary>
        /// The current-level block associated with this block view model.
        /// </summary>
        private TBlock block;

        /// <summary>
        /// The block's handle.
        /// </summary>
        private Handle handle;

        /// <summary>
        /// The execution status of this block.
        /// </summary>
        private BlockStatus blockStatus;

        /// <summary>
        /// Specifies whether or not the block is Highlighted.
        /// </summary>
        private bool highlighted;

        /// <summary>
        /// The local position of the block.
        /// </summary>
        private int tabIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockViewModel&lt;TBlock&gt;"/> class.
        /// </summary>
        /// <param name="block">The block associated with this block view model.</param>
        public BlockViewModel(TBlock block)
        {
            // The default view is shared by every binding to this collection, so the custom sort
            // applies to all of them. The cast to ListCollectionView is needed to set CustomSort,
            // and the view then places each new pin by Index as it is added.
            this.inputPinsView = (ListCollectionView)CollectionViewSource.GetDefaultView(this.inputPins);
            this.inputPinsView.CustomSort = new PinComparer();
            this.outputPinsView = (ListCollectionView)CollectionViewSource.GetDefaultView(this.outputPins);
            this.outputPinsView.CustomSort = new PinComparer();

            // Model is set after both views and their comparers exist, so the pins the setter
            // loads are sorted as they are added.
            this.Model = block;
        }

        /// <summary>
        /// Gets a value indicating whether the inspection step is protected or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is protected; otherwise, <c>false</c>.
        /// </value>
        public bool IsProtected
        {
            get
            {
                // A model that does not implement IProtectable counts as not protected.
                return (this.Model as IProtectable)?.IsProtected ?? false;
            }
        }

        /// <summary>
        /// Gets or sets the block associated with this block view model.
        /// </summary>
        public TBlock Model
        {
            get
            {
                return this.block;
            }

            // The lock is taken on this instance for the whole setter, so two threads swapping the
            // model cannot interleave unsubscribing and resubscribing. The pin handlers re-post to
            // the dispatcher and do not take this lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // TBlock is a class, so this is a reference comparison. Returning early stops
                // handlers from being subscribed twice to the same block.
                if (this.block == value)
                {
                    return;
                }

                // The old block is unhooked before it is replaced, so it stops holding a reference
                // to this view model. It also can no longer add or remove pins in the lists that
                // will belong to the new block.
                if (this.block != null)
                {
                    this.block.Outputs.PinsAdded -= this.BlockOutputPinsAddedHandler;
                    this.block.Outputs.PinsRemoved -= this.BlockOutputPinsRemovedHandler;
                    this.block.Outputs.PinOrderChanged -= this.Outputs_PinOrderChanged;

                    this.block.Inputs.PinsAdded -= this.BlockInputPinsAddedHandler;
                    this.block.Inputs.PinsRemoved -= this.BlockInputPinsRemovedHandler;
                    this.block.Inputs.PinOrderChanged -= this.Inputs_PinOrderChanged;

                    if (this.handle != null)
                    {
                        this.handle.PropertyChanged -= this.HandlePropertyChanged;
                    }

                    if (this.block is Note)
                    {
                        (this.block as Note).CommentChanged -= this.BlockComment_Changed;
                    }

                    // Model still returns the old block here, because the field is only reassigned
                    // below.
                    IProtectable protectableModel = this.Model as IProtectable;
                    if (protectableModel != null)
                    {
                        protectableModel.ProtectionChanged -= this.IsProtectedbool_ProtectionChanged;
                    }
                }

                this.block = value;

                this.SetModel(this.block);

                // This view model owns the pin view models, so each one is disposed before the
                // list is cleared.
                foreach (var pin in this.inputPins)
                {
                    pin.Dispose();
                }

                this.inputPins.Clear();

                foreach (var pin in this.outputPins)
                {
                    pin.Dispose();
                }

                this.outputPins.Clear();

                // A null model, as set by Dispose, leaves both lists empty and no handlers
                // subscribed.
                if (this.block != null)
                {
                    this.block.Outputs.PinsAdded += this.BlockOutputPinsAddedHandler;
                    this.block.Outputs.PinsRemoved += this.BlockOutputPinsRemovedHandler;
                    this.block.Outputs.PinOrderChanged += this.Outputs_PinOrderChanged;

                    this.block.Inputs.PinsAdded += this.BlockInputPinsAddedHandler;
                    this.block.Inputs.PinsRemoved += this.BlockInputPinsRemovedHandler;
                    this.block.Inputs.PinOrderChanged += this.Inputs_PinOrderChanged;

                    if (this.block is Note)
                    {
                        (this.block as Note).CommentChanged += this.BlockComment_Changed;
                    }

                    foreach (var pin in this.block.Inputs.Values)
                    {
                        this.inputPins.Add(new BlockPinViewModel(pin));
                    }

                    foreach (var pin in this.block.Outputs.Values)
                    {
                        this.outputPins.Add(new BlockPinViewModel(pin));
                    }

                    this.handle = this.block.Handle;

                    if (this.handle != null)
                    {
                        this.handle.PropertyChanged += this.HandlePropertyChanged;
                    }

                    IProtectable protectableModel = this.Model as IProtectable;
                    if (protectableModel != null)
                    {
                        protectableModel.ProtectionChanged += this.IsProtectedbool_ProtectionChanged;
                    }
                }

                // Raises notifications for name, margin and position so that bindings read them
                // again from the new block.
                this.Update();
            }
        }

        /// <summary>
        /// Event handler for the <see cref="IProtectable.ProtectionChanged"/> event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event data.</param>
        private void IsProtectedbool_ProtectionChanged(object sender, ProtectionChangedEventArgs e)
        {
            this.OnPropertyChanged(nameof(this.IsProtected));
        }

        /// <summary>
        /// Event handler for the <see cref="Note.CommentChanged"/> event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void BlockComment_Changed(object sender, EventArgs e)
        {
            this.OnPropertyChanged(nameof(this.Comment));
        }

        /// <summary>
        /// Gets the view model's underlying subject.
        /// </summary>
        /// <value>
        ///   The subject.
        /// </value>
        public override object Subject
        {
            get
            {
                return this.Model;
            }

            set
            {
                // A value that is not a TBlock throws InvalidCastException. Null passes and clears
                // the model.
                this.Model = (TBlock)value;
            }
        }

        /// <summary>
        /// Gets the current-level block associated with this block view model.
        /// </summary>
        IBlock IBlockViewModel.Model
        {
            get
            {
                return this.Model;
            }

            set
            {
                // Same cast as Subject: a block of another type throws, and null clears the model.
                this.Model = (TBlock)value;
            }
        }

        /// <summary>
        /// Gets the name of the block.
        /// </summary>
        public string Name
        {
            get
            {
                if (this.block == null)
                {
                    return null;
                }

                // Without a handle the type name is shown, so a block always has a non-null name
                // once it has a model.
                if (this.block.Handle == null)
                {
                    return this.block.GetType().Name;
                }

                return this.block.Handle.ShortName;
            }
        }

        /// <summary>
        /// Gets an image source to represent the icon of this block.
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets whether the block name will be displayed below the block.
        /// </summary>
        public virtual bool IsBlockNameBelowTheBlock
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the color to be used to fill the block.
        /// </summary>
        public virtual Color BackgroundColor => Colors.AliceBlue;

        /// <summary>
        /// Gets the color to be used to display the block's border.
        /// </summary>
        public virtual Color BorderColor => Colors.Transparent;

        /// <summary>
        /// Gets or sets the comment associated with this block.
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        public string Comment
        {
            get
            {
                return this.block?.Comment;
            }

            set
            {
                if (this.block != null)
                {
                    // With no block, the value is dropped and no notification is raised.
                    this.block.Comment = value;
                    this.OnPropertyChanged(nameof(this.Comment));
                }
            }
        }

        /// <summary>
        /// Gets the type of the block.
        /// </summary>
        public Type BlockType
        {
            get
            {
                if (this.block != null)
                {
                    return this.block.GetType();
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the x coordinate.
        /// </summary>
        public double PositionX
        {
            get
            {
                if (this.Model != null)
                {
                    return this.Model.OffsetX;
                }

                return 0;
            }

            set
            {
                // Writes to the block and notifies only when the value actually changes. With no
                // block, the value is dropped.
                if (this.block != null && this.block.OffsetX != value)
                {
                    this.block.OffsetX = value;
                    this.OnPropertyChanged(nameof(this.PositionX));
                }
            }
        }

        /// <summary>
        /// Gets or sets the y coordinate.
        /// </summary>
        public double PositionY
        {
            get
            {
                if (this.Model != null)
                {
                    return this.Model.OffsetY;
                }

                return 0;
            }

            set
            {
                if (this.block != null && this.block.OffsetY != value)
                {
                    this.block.OffsetY = value;
                    this.OnPropertyChanged(nameof(this.PositionY));
                }
            }
        }

        /// <summary>
        /// Gets or sets the local position of the block.
        /// </summary>
        public int TabIndex
        {
            get
            {
                return this.tabIndex;
            }

            set
            {
                if (this.tabIndex != value)
                {
                    this.tabIndex = value;
                    this.OnPropertyChanged(nameof(this.TabIndex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value to indicate whether the block is Highlighted.
        /// </summary>
        public bool Highlighted
        {
            get
            {
                return this.highlighted;
            }

            set
            {
                // Notifies on every set, even when the value is the same.
                this.highlighted = value;
                this.OnPropertyChanged(nameof(this.Highlighted));
            }
        }

        /// <summary>
        /// Gets elapsed time that the block ran, if known.
        /// </summary>
        public double? ElapsedTime
        {
            get
            {
                // Rounded to two decimals, so 12.3456 shows as 12.35. Math.Round with no mode
                // rounds midpoints to even.
                return this.blockStatus == null ? (double?)null : Math.Round(this.blockStatus.ProcessingTime, 2);
            }
        }

        /// <summary>
        /// Gets the error message, if any.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (this.blockStatus == null)
                {
                    // With no status this returns an empty string, while Status gives -1 and
                    // ElapsedTime gives null.
                    return string.Empty;
                }

                return this.blockStatus.ErrorMessage;
            }
        }

        /// <summary>
        /// Gets the status of this block's execution.
        /// </summary>
        public BlockResultStatus Status
        {
            get
            {
                if (this.blockStatus == null)
                {
                    // -1 stands for no status yet. Converters bound to Status must allow for a
                    // value that no BlockStatus has reported.
                    return (BlockResultStatus)(-1);
                }

                return this.blockStatus.Result;
            }
        }

        /// <summary>
        /// Gets or sets the execution status of this block.
        /// </summary>
        public BlockStatus BlockStatus
        {
            get
            {
                return this.blockStatus;
            }

            set
            {
                this.blockStatus = value;
                // All three status properties are notified on every set, even when the same status
                // is assigned again.
                this.OnStatusChanged();
            }
        }

        /// <summary>
        /// Gets the margin used to display the block name.
        /// </summary>
        public Thickness NameTextMargin
        {
            get
            {
                // A null name gives a zero margin instead of measuring text.
                return this.Name == null ? default(Thickness) : this.GetMarginToCenterInBlock(this.Name);
            }
        }

        /// <summary>
        /// Gets a view of the block's input pins.
        /// </summary>
        /// <remarks>
        /// This view is sorted by pin index.
        /// </remarks>
        public ICollectionView InputPins
        {
            get
            {
                return this.inputPinsView;
            }
        }

        /// <summary>
        /// Gets a view of the block's output pins.
        /// </summary>
        /// <remarks>
        /// This view is sorted by pin index.
        /// </remarks>
        public ICollectionView OutputPins
        {
            get
            {
                return this.outputPinsView;
            }
        }

        /// <summary>
        /// Gets the block's input pins.
        /// </summary>
        /// <remarks>
        /// The retrieved collection is not guaranteed to be ordered by pin index. To access
        /// an instance of this collection sorted by pin index use the <see cref="InputPins"/> property.
        /// </remarks>
        public ObservableCollection<BlockPinViewModel> InputPinCollection
        {
            get
            {
                return this.inputPins;
            }
        }

        /// <summary>
        /// Gets the block's output pins.
        /// </summary>
        /// <remarks>
        /// The retrieved collection is not guaranteed to be ordered by pin index. To access
        /// an instance of this collection sorted by pin index use the <see cref="OutputPins"/> property.
        /// </remarks>
        public ObservableCollection<BlockPinViewModel> OutputPinCollection
        {
            get
            {
                return this.outputPins;
            }
        }

        /// <summary>
        /// Method to handle the Block's Inputs PinsAdded Event where a new input pin has been added to the block.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PinsChangedEventArgs"/> instance containing the event data.</param>
        private void BlockInputPinsAddedHandler(object sender, PinsChangedEventArgs e)
        {
            // When there is no Application (Application.Current is null), the check gives null
            // rather than false, so the pins are added on the calling thread. Otherwise the same
            // call is re-posted asynchronously to the UI thread, and the collection changes after
            // the event has returned.
            if (Application.Current?.CheckAccess() == false)
            {
                Application.Current.Dispatcher.BeginInvoke((Action)(() => this.BlockInputPinsAddedHandler(sender, e)));
                return;
            }

            foreach (var pin in e.Pins)
            {
                this.inputPins.Add(new BlockPinViewModel(pin));
            }
        }

        /// <summary>
        /// Method to handle the Block's Inputs PinsRemoved Event where an input pin has been removed from the block.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PinsChangedEventArgs"/> instance containing the event data.</param>
        private void BlockInputPinsRemovedHandler(object sender, PinsChangedEventArgs e)
        {
            if (Application.Current?.CheckAccess() == false)
            {
                Application.Current.Dispatcher.BeginInvoke((Action)(() => this.BlockInputPinsRemovedHandler(sender, e)));
                return;
            }

            foreach (var pin in e.Pins)
            {
                // SingleOrDefault throws if two view models wrap the same pin. A pin with no view
                // model, such as one already cleared by a model swap, is skipped.
                var pinViewModel = this.inputPins.SingleOrDefault(p => p.Model == pin);
                if (pinViewModel == null)
                {
                    continue;
                }

                // The pin is removed from the list before it is disposed, so the view no longer
                // shows it once it is torn down.
                this.inputPins.Remove(pinViewModel);
                pinViewModel.Dispose();
            }
        }

        /// <summary>
        /// Method to handle the Block's Inputs PinOrderChanged Event where an input pin's 
        /// order has changed within the block.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Inputs_PinOrderChanged(object sender, EventArgs e)
        {
            // The change is always queued, even when raised on the UI thread, so the refresh runs
            // after the event's other handlers have finished. The view sorts new items as they
            // arrive, but it does not re-sort when a pin's Index changes. Without this Refresh,
            // the pins would keep their old order.
            this.inputPinsView.Dispatcher.BeginInvoke((Action)this.DetachViewsAndRecreate);
        }

        /// <summary>
        /// Method to handle the Block's Outputs PinsAdded Event where a new output pin has been added to the block.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PinsChangedEventArgs"/> instance containing the event data.</param>
        private void BlockOutputPinsAddedHandler(object sender, PinsChangedEventArgs e)
        {
            if (Application.Current?.CheckAccess() == false)
            {
                Application.Current.Dispatcher.BeginInvoke((Action)(() => this.BlockOutputPinsAddedHandler(sender, e)));
                return;
            }

            foreach (var pin in e.Pins)
            {
                this.outputPins.Add(new BlockPinViewModel(pin));
            }
        }

        /// <summary>
        /// Method to handle the Block's Outputs PinsRemoved Event where an output pin has been removed from the block.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PinsChangedEventArgs"/> instance containing the event data.</param>
        private void BlockOutputPinsRemovedHandler(object sender, PinsChangedEventArgs e)
        {
            if (Application.Current?.CheckAccess() == false)
            {
                Application.Current.Dispatcher.BeginInvoke((Action)(() => this.BlockOutputPinsRemovedHandler(sender, e)));
                return;
            }

            foreach (var pin in e.Pins)
            {
                // Same rule as for inputs: a duplicate wrapper throws, and an unknown pin is
                // skipped.
                var viewModel = this.outputPins.SingleOrDefault(p => p.Model == pin);
                if (viewModel == null)
                {
                    continue;
                }

                this.outputPins.Remove(viewModel);
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Method to handle the Block's Outputs PinOrderChanged Event where an output pin's 
        /// order has changed within the block.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Outputs_PinOrderChanged(object sender, EventArgs e)
        {
            // This is queued on the output view's dispatcher so it runs after the event, then
            // re-sorts by the new Index values.
            this.outputPinsView.Dispatcher.BeginInvoke((Action)this.DetachViewsAndRecreateOutput);
        }

        /// <summary>
        /// Method to handle the Block's Handle PropertyChanged Event where a block's handle property has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void HandlePropertyChanged(object sender, EventArgs e)
        {
            // Name comes from the handle's ShortName, and the margin depends on the name's width,
            // so both must be refreshed together.
            this.OnPropertyChanged(nameof(this.Name));
            this.OnPropertyChanged(nameof(this.NameTextMargin));
        }

        /// <summary>
        /// Updates all properties.
        /// </summary>
        protected virtual void Update()
        {
            this.OnPropertyChanged(nameof(this.Name));
            this.OnPropertyChanged(nameof(this.NameTextMargin));
            this.OnPropertyChanged(nameof(this.PositionX));
            this.OnPropertyChanged(nameof(this.PositionY));
        }

        /// <summary>
        /// Updates status-related properties.
        /// </summary>
        private void OnStatusChanged()
        {
            this.OnPropertyChanged(nameof(this.Status));
            this.OnPropertyChanged(nameof(this.ElapsedTime));
            this.OnPropertyChanged(nameof(this.ErrorMessage));
        }

        /// <summary>
        /// Handles the disposal of resources. Derived classes should override this method,
        /// perform any class-specific clean-up, and call the base class method.
        /// </summary>
        /// <param name="disposing">Whether this method was called by <see cref="IDisposable.Dispose" />
        /// (i.e. from user code) or by finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Going through the setter with null unsubscribes every handler from the block and
                // disposes all pin view models.
                this.Model = default(TBlock);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Disables all input and output pins preview.
        /// </summary>
        public void DisablePinPreviews()
        {
            // The sorted views are walked here, so pins are visited in Index order.
            foreach (var pinViewModel in this.inputPinsView.OfType<BlockPinViewModel>())
            {
                pinViewModel.DisablePinPreview();
            }

            foreach (var pinViewModel in this.outputPinsView.OfType<BlockPinViewModel>())
            {
                pinViewModel.DisablePinPreview();
            }
        }

        /// <summary>
        /// Enables the input and output pins preview based on a specified distance and source pin type.
        /// </summary>
        /// <param name="sourcePinType">The source pin type.</param>
        /// <param name="distance">The maximum distance from the end of the given <paramref name="sourcePinType"/>.</param>
        /// <param name="excludeOutputPins">
        /// A bool value which if set to <c>true</c> will exclude output pins from showing their preview.
        /// </param>
        public void EnablePinPreviews(Type sourcePinType, double distance = 0, bool excludeOutputPins = false)
        {
            foreach (var pinViewModel in this.inputPinsView.OfType<BlockPinViewModel>())
            {
                pinViewModel.EnablePinPreview(sourcePinType, distance, excludeOutputPins);
            }

            foreach (var pinViewModel in this.outputPinsView.OfType<BlockPinViewModel>())
            {
                pinViewModel.EnablePinPreview(sourcePinType, distance, excludeOutputPins);
            }
        }

        /// <summary>
        /// Goes through all the input pins and highlights the pin that is compatible with the sourcePinType.
        /// </summary>
        /// <param name="type">The type of the Source Pin for the link.</param>
        public void HighlightCompatibleInputPin(Type type)
        {
            // Only input pins are visited. RemoveHighlightFromPin below also visits only input
            // pins.
            foreach (var pinViewModel in this.inputPins)
            {
                pinViewModel.HighlightCompatibleInputPin(type);
            }
        }

        /// <summary>
        /// Highlights the output pins that can give the given type.
        /// </summary>
        public void HighlightCompatibleOutputPin(Type type)
        {
            foreach (var pinViewModel in this.outputPins)
            {
                pinViewModel.HighlightCompatibleOutputPin(type);
            }
        }

        /// <summary>
        /// Removes the highlight from all the pins in this block.
        /// </summary>
        public void RemoveHighlightFromPin()
        {
            foreach (var pinViewModel in this.inputPins)
            {
                pinViewModel.RemoveHighlightFromPin();
            }
        }

        /// <summary>
        /// Goes through the input pins and checks whether they can be linked with the given pin, using
        /// the CanConnectLink method of whichever of the two pins implements IPinAccessControl.
        /// Input pins that cannot be connected are shown as non-compatible.
        /// </summary>
        /// <param name="sourcePin">The pin that we are checking against BlockInput pins.</param>
        public void ShowUnconnectablePinsAsNonCompatible(Pin sourcePin)
        {
            IPinAccessControl blockPinInterface = sourcePin as IPinAccessControl;
            foreach (var pinViewModel in this.inputPins)
            {
                // A pin is marked non-compatible if either side implements IPinAccessControl and
                // refuses the link. Pins that pass are left as they were and are not set back to
                // compatible.
                if ((pinViewModel.Model is IPinAccessControl pinModel && !pinModel.CanConnectLink(sourcePin)) ||
                    (blockPinInterface != null &&
                     blockPinInterface.CanConnectLink(pinViewModel.Model) == false))
                {
                    pinViewModel.ShowAsCompatible = false;
                    pinViewModel.ShowAsNonCompatible = true;
                }
            }
        }

        /// <summary>
        /// Detaches and reattaches views to try to avoid uncommon Rendering issues.
        /// </summary>
        private void DetachViewsAndRecreate()
        {
            // The view is copied to an array before any pin is detached, and Refresh runs only
            // after all of them are detached.
            var inPins = this.inputPinsView.OfType<BlockPinViewModel>().ToArray();
            for (int i = 0; i < inPins.Length; i++)
            {
                inPins[i].DetachViews();
            }

            this.inputPinsView.Refresh();
        }

        /// <summary>
        /// Detaches and reattaches views to try to avoid uncommon Rendering issues.
        /// </summary>
        private void DetachViewsAndRecreateOutput()
        {
            foreach (var pinViewModel in this.outputPinsView.OfType<BlockPinViewModel>())
            {
                pinViewModel.DetachViews();
            }

            this.outputPinsView.Refresh();
        }

        /// <summary>
        /// Gets the margin used to display the block name which will center it in the block.
        /// </summary>
        /// <param name="blockName">The block name.</param>
        private Thickness GetMarginToCenterInBlock(string blockName)
        {
            // The text is measured in the caption font at size 15 with pixelsPerDip 1.0. The
            // margin only lines up if the view renders the name the same way.
            FormattedText formattedText =
                new FormattedText(
                    blockName,
                    CultureInfo.InvariantCulture,
                    FlowDirection.LeftToRight,
                    new Typeface(
                        SystemFonts.CaptionFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                    15,
                    Brushes.Black,
                    1.0);
            // This centres the text on x = 100. For example, text 60 wide gives a left margin of
            // 70, so it spans 70 to 130. Text wider than 200 gives a negative margin.
            return new Thickness(100 - (formattedText.Width / 2), 0, 0, 0);
        }

        /// <summary>
        /// Sorts pin view models by pin index, then by pin name.
        /// </summary>
        private class PinComparer : IComparer
        {
            /// <summary>
            /// Compares two pin view models.
            /// </summary>
            /// <param name="x">The first pin view model.</param>
            /// <param name="y">The second pin view model.</param>
            /// <returns>A value indicating the relative order of the two pins.</returns>
            public int Compare(object x, object y)
            {
                Pin first = (x as BlockPinViewModel)?.Model;
                Pin second = (y as BlockPinViewModel)?.Model;

                // Nulls and items that are not pin view models sort before every pin.
                if (first == null)
                {
                    return second == null ? 0 : -1;
                }

                if (second == null)
                {
                    return 1;
                }

                if (first.Index < second.Index)
                {
                    return -1;
                }

                if (first.Index > second.Index)
                {
                    return 1;
                }

                // Pins with equal Index are ordered by name, ignoring case. Equal index and name
                // give 0, and their relative order is not fixed.
                return string.Compare(first.Name, second.Name, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
