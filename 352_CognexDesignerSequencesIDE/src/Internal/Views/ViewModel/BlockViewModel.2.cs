/*
 * Wraps a sequence block model for a WPF editor and mirrors its input and output pins as
 * BlockPinViewModel collections that the UI reads through sorted collection views. Assigning Model
 * first detaches from the old block's pin, handle, note and protection events and disposes the old
 * pin view models. It then subscribes to the new block, rebuilds the pins and raises property
 * notifications. Pin add and remove events that arrive off the UI thread are re-posted to the
 * application dispatcher, and pin order changes re-sort the views with PinSorter, by pin Index and
 * then by name. Run results come from a BlockStatus assigned from outside, and Dispose clears
 * Model so all subscriptions and pin view models are released.
 */
#nullable disable
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Themes.DarkStyle;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

#nullable enable
namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

[ExportAsBlockViewModel(new Type[] {typeof(BlockViewModel<>), typeof(BlockViewModel<IBlock>), typeof(IBlock)})]
[System.Composition.Shared]
public class BlockViewModel<TBlock> : ViewModelBaseNode, IBlockViewModel<IBlock>, IBlockViewModel, IBaseNode, IComparable<IBaseNode>, INotifyPropertyChanged where TBlock : class, IBlock
{
  private readonly ObservableCollection<BlockPinViewModel> _inputPins;
  private readonly ObservableCollection<BlockPinViewModel> _outputPins;
  // Default views over the raw collections, each with its own PinSorter, so bindings to InputPins
  // and OutputPins see pins sorted while the ObservableCollections keep insertion order.
  private readonly ListCollectionView _inputPinsView;
  private readonly ListCollectionView _outputPinsView;
  private TBlock _model;
  // Kept so the NamePropertyChanged handler is removed from the same handle object it was attached
  // to, even if the block's Handle changes later.
  private Handle? _handle;
  // Null means no run result yet: ElapsedTime is then null, ErrorMessage empty and Status
  // Undefined.
  private BlockStatus? _blockStatus;
  private bool _isHighlighted;
  private int _tabIndex;

  public BlockViewModel(TBlock block)
  {
    this._inputPins = new ObservableCollection<BlockPinViewModel>();
    this._outputPins = new ObservableCollection<BlockPinViewModel>();
    // GetDefaultView on a list returns a ListCollectionView, which is what makes this cast and
    // CustomSort work.
    this._inputPinsView = (ListCollectionView) CollectionViewSource.GetDefaultView((object) this._inputPins);
    this._inputPinsView.CustomSort = (IComparer) new BlockViewModel<TBlock>.PinSorter();
    this._outputPinsView = (ListCollectionView) CollectionViewSource.GetDefaultView((object) this._outputPins);
    this._outputPinsView.CustomSort = (IComparer) new BlockViewModel<TBlock>.PinSorter();
    // Goes through the setter so the first block is wired up exactly like any later replacement.
    this.Model = block;
  }

  // False when the model is null or does not implement IProtectable.
  public bool IsProtected => this.Model is IProtectable model && model.IsProtected;

  public TBlock Model
  {
    get => this._model;
    // Synchronized locks on this instance so two concurrent assignments cannot interleave their
    // unsubscribe and subscribe steps.
    [MethodImpl(MethodImplOptions.Synchronized)]
    set
    {
      // Reference comparison: assigning the block already held does nothing, which avoids
      // subscribing the handlers twice and rebuilding the pins needlessly.
      if ((object) this._model == (object) value)
        return;
      if ((object) this._model != null)
      {
        ((IBlock) this._model).Outputs.PinsAdded -= new EventHandler<PinsChangedEventArgs>(this.OutputsChanged);
        ((IBlock) this._model).Outputs.PinsRemoved -= new EventHandler<PinsChangedEventArgs>(this.OutputsRemoved);
        ((IBlock) this._model).Outputs.PinOrderChanged -= new EventHandler<EventArgs>(this.OutputsOrderChanged);
        ((IBlock) this._model).Inputs.PinsAdded -= new EventHandler<PinsChangedEventArgs>(this.InputsChanged);
        ((IBlock) this._model).Inputs.PinsRemoved -= new EventHandler<PinsChangedEventArgs>(this.InputsRemoved);
        ((IBlock) this._model).Inputs.PinOrderChanged -= new EventHandler<EventArgs>(this.InputsOrderChanged);
        if (this._handle != null)
          this._handle.PropertyChanged -= new PropertyChangedEventHandler(this.NamePropertyChanged);
        if (this._model is Note model2)
          model2.CommentChanged -= new EventHandler(this.NoteComment_CommentChanged);
        // Model still returns the old block here because _model has not been reassigned yet.
        if (this.Model is IProtectable model3)
          model3.ProtectionChanged -= new ProtectionChangedEventHandler(this.OnProtectionChanged);
      }
      this._model = value;
      this.SetModel((object) this._model);
      // Pins are disposed before clearing even when the new value is null, so Dispose leaves both
      // collections empty.
      foreach (BlockPinViewModel inputPin in this._inputPins)
        inputPin.Dispose();
      this._inputPins.Clear();
      foreach (BlockPinViewModel outputPin in this._outputPins)
        outputPin.Dispose();
      this._outputPins.Clear();
      if (this._model != null)
      {
        ((IBlock) this._model).Outputs.PinsAdded += new EventHandler<PinsChangedEventArgs>(this.OutputsChanged);
        ((IBlock) this._model).Outputs.PinsRemoved += new EventHandler<PinsChangedEventArgs>(this.OutputsRemoved);
        ((IBlock) this._model).Outputs.PinOrderChanged += new EventHandler<EventArgs>(this.OutputsOrderChanged);
        ((IBlock) this._model).Inputs.PinsAdded += new EventHandler<PinsChangedEventArgs>(this.InputsChanged);
        ((IBlock) this._model).Inputs.PinsRemoved += new EventHandler<PinsChangedEventArgs>(this.InputsRemoved);
        ((IBlock) this._model).Inputs.PinOrderChanged += new EventHandler<EventArgs>(this.InputsOrderChanged);
        if (this._model is Note model2)
          model2.CommentChanged += new EventHandler(this.NoteComment_CommentChanged);
        // Pins are added in Values order; the views reorder them by Index for display.
        foreach (Pin pin in ((IBlock) this._model).Inputs.Values)
          this._inputPins.Add(new BlockPinViewModel(pin));
        foreach (Pin pin in ((IBlock) this._model).Outputs.Values)
          this._outputPins.Add(new BlockPinViewModel(pin));
        this._handle = ((IApplicationComponent) this._model).Handle;
        if (this._handle != null)
          this._handle.PropertyChanged += new PropertyChangedEventHandler(this.NamePropertyChanged);
        if (this.Model is IProtectable model3)
          model3.ProtectionChanged += new ProtectionChangedEventHandler(this.OnProtectionChanged);
      }
      // Raises Comment, Name and the position notifications so bindings reread everything from the
      // new block.
      this.Update();
    }
  }

  private void OnProtectionChanged(object sender, ProtectionChangedEventArgs e)
  {
    this.OnPropertyChanged("IsReadOnly");
  }

  private void NoteComment_CommentChanged(object sender, EventArgs e)
  {
    this.OnPropertyChanged("Comment");
  }

  public override object? Subject
  {
    get => (object) this.Model;
    // A value that is not a TBlock throws InvalidCastException; null is accepted and detaches the
    // current block.
    set => this.Model = (TBlock) value;
  }

  IBlock? IBlockViewModel.Model
  {
    get => (IBlock) this.Model;
    set => this.Model = (TBlock) value;
  }

  public string Name
  {
    get
    {
      // Null model gives null; a block without a handle shows its runtime type name; otherwise the
      // handle's ShortName is used.
      return (object) this._model == null ? (string) null : (((IApplicationComponent) this._model).Handle is null ? this._model.GetType().Name : ((IApplicationComponent) this._model).Handle.ShortName);
    }
  }

  public override ImageSource? Icon => (ImageSource) null;

  public virtual bool IsBlockNameBelowTheBlock => true;

  public virtual Color BackgroundColor => ColorConstants.SimpleAliceBlue.Color;

  public virtual Color BorderColor => Colors.Transparent;

  public string Comment
  {
    get => this._model == null ? (string) null : ((IBlock) this._model).Comment;
    set
    {
      if (this._model == null)
        return;
      ((IBlock) this._model).Comment = value;
      this.OnPropertyChanged("Comment");
    }
  }

  public Type? BlockType => this._model?.GetType();

  public double PositionX
  {
    get => this.Model?.OffsetX ?? 0.0;
    set
    {
      // Equal values are skipped, and the change is announced as ElementX, the same name Update
      // raises.
      if (this._model == null || this._model.OffsetX == value)
        return;
      this._model.OffsetX = value;
      this.OnPropertyChanged("ElementX");
    }
  }

  public double PositionY
  {
    get => this.Model?.OffsetY ?? 0.0;
    set
    {
      // Same rule as PositionX, announced as ElementY.
      if (this._model == null || this._model.OffsetY == value)
        return;
      this._model.OffsetY = value;
      this.OnPropertyChanged("ElementY");
    }
  }

  public int TabIndex
  {
    get => this._tabIndex;
    set
    {
      if (this._tabIndex == value)
        return;
      this._tabIndex = value;
      this.OnPropertyChanged("TabIndex");
    }
  }

  public bool Highlighted
  {
    get => this._isHighlighted;
    set
    {
      // Raises the notification on every assignment, even when the value is unchanged.
      this._isHighlighted = value;
      this.OnPropertyChanged(nameof (Highlighted));
    }
  }

  public double? ElapsedTime
  {
    // Rounded to two decimals for display, e.g. 12.3456 becomes 12.35.
    get => this._blockStatus != null ? new double?(Math.Round(this._blockStatus.ProcessingTime, 2)) : new double?();
  }

  public string ErrorMessage
  {
    get => this._blockStatus != null ? this._blockStatus.ErrorMessage : string.Empty;
  }

  public BlockResultStatus Status
  {
    get
    {
      return this._blockStatus != null ? this._blockStatus.Result : BlockResultStatus.Undefined;
    }
  }

  public BlockStatus? BlockStatus
  {
    get => this._blockStatus;
    set
    {
      // No equality check; each assignment re-announces ElapsedTime, ErrorMessage and Status,
      // which all read from this field.
      this._blockStatus = value;
      this.UpdateResultStatus();
    }
  }

  public Thickness NameTextMargin
  {
    get
    {
      if (this.Name == null)
        return new Thickness();
      // Measures the name in the caption font at 15 units so the margin can centre it.
      FormattedText formattedText = new FormattedText(this.Name, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(SystemFonts.CaptionFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), 15.0, (Brush) Brushes.Black, 1.0);
      // Centres the text on x = 100, e.g. text 60 wide gives a left margin of 70; text wider than
      // 200 gives a negative margin.
      return new Thickness(100.0 - formattedText.Width / 2.0, 0.0, 0.0, 0.0);
    }
  }

  public ICollectionView InputPins => (ICollectionView) this._inputPinsView;

  public ICollectionView OutputPins => (ICollectionView) this._outputPinsView;

  public ObservableCollection<BlockPinViewModel> InputPinCollection => this._inputPins;

  public ObservableCollection<BlockPinViewModel> OutputPinCollection => this._outputPins;

  private void InputsChanged(object? sender, PinsChangedEventArgs e)
  {
    // Events may be raised on a worker thread, and the collection is bound to the UI, so the same
    // handler is re-posted asynchronously to the UI thread. Without an Application it runs in
    // place.
    if (Application.Current != null && !Application.Current.CheckAccess())
    {
      Application.Current.Dispatcher.BeginInvoke((Action) (() => this.InputsChanged(sender, e)));
    }
    else
    {
      foreach (Pin pin in e.Pins)
        this._inputPins.Add(new BlockPinViewModel(pin));
    }
  }

  private void InputsRemoved(object? sender, PinsChangedEventArgs e)
  {
    if (Application.Current != null && !Application.Current.CheckAccess())
    {
      Application.Current.Dispatcher.BeginInvoke((Action) (() => this.InputsRemoved(sender, e)));
    }
    else
    {
      foreach (Pin pin1 in e.Pins)
      {
        Pin pin2 = pin1;
        // Matches by pin reference; pins with no view model are ignored, and SingleOrDefault
        // throws if two view models wrap the same pin.
        BlockPinViewModel blockPinViewModel = this._inputPins.SingleOrDefault<BlockPinViewModel>((Func<BlockPinViewModel, bool>) (p => (object) p.Model == (object) pin2));
        if (blockPinViewModel != null)
        {
          this._inputPins.Remove(blockPinViewModel);
          blockPinViewModel.Dispose();
        }
      }
    }
  }

  private void InputsOrderChanged(object? sender, EventArgs e)
  {
    // Always deferred through the view's dispatcher, even on the UI thread, so the refresh runs
    // after the current work finishes.
    this._inputPinsView.Dispatcher.BeginInvoke((Delegate) new Action(this.RefreshInputPinsView));
  }

  private void OutputsChanged(object? sender, PinsChangedEventArgs e)
  {
    if (Application.Current != null && !Application.Current.CheckAccess())
    {
      // Same thread hand-off as InputsChanged.
      Application.Current.Dispatcher.BeginInvoke((Action) (() => this.OutputsChanged(sender, e)));
    }
    else
    {
      foreach (Pin pin in e.Pins)
        this._outputPins.Add(new BlockPinViewModel(pin));
    }
  }

  private void OutputsRemoved(object? sender, PinsChangedEventArgs e)
  {
    if (Application.Current != null && !Application.Current.CheckAccess())
    {
      Application.Current.Dispatcher.BeginInvoke((Action) (() => this.OutputsRemoved(sender, e)));
    }
    else
    {
      foreach (Pin pin1 in e.Pins)
      {
        Pin pin2 = pin1;
        // Same reference match and duplicate rule as InputsRemoved.
        BlockPinViewModel blockPinViewModel = this._outputPins.SingleOrDefault<BlockPinViewModel>((Func<BlockPinViewModel, bool>) (p => (object) p.Model == (object) pin2));
        if (blockPinViewModel != null)
        {
          this._outputPins.Remove(blockPinViewModel);
          blockPinViewModel.Dispose();
        }
      }
    }
  }

  private void OutputsOrderChanged(object? sender, EventArgs e)
  {
    // Deferred like InputsOrderChanged.
    this._outputPinsView.Dispatcher.BeginInvoke((Delegate) new Action(this.RefreshOutputPinsView));
  }

  private void NamePropertyChanged(object? sender, EventArgs e)
  {
    // Raised for any property change on the handle, not only name changes.
    this.OnPropertyChanged("Comment");
    this.OnPropertyChanged("Name");
  }

  protected virtual void Update()
  {
    this.OnPropertyChanged("Comment");
    this.OnPropertyChanged("Name");
    this.OnPropertyChanged("ElementX");
    this.OnPropertyChanged("ElementY");
  }

  private void UpdateResultStatus()
  {
    this.OnPropertyChanged("ElapsedTime");
    this.OnPropertyChanged("ErrorMessage");
    this.OnPropertyChanged("Status");
  }

  protected override void Dispose(bool disposing)
  {
    // Setting Model to null runs the setter's teardown: handlers detached and pin view models
    // disposed, before the base releases its own state.
    if (disposing)
      this.Model = default (TBlock);
    base.Dispose(disposing);
  }

  public void DisablePinPreviews()
  {
    // Walks the views, so pins are visited in sorted order; OfType skips anything that is not a
    // pin view model.
    foreach (BlockPinViewModel blockPinViewModel in this._inputPinsView.OfType<BlockPinViewModel>())
      blockPinViewModel.DisablePinPreview();
    foreach (BlockPinViewModel blockPinViewModel in this._outputPinsView.OfType<BlockPinViewModel>())
      blockPinViewModel.DisablePinPreview();
  }

  public void EnablePinPreviews(Type sourcePinType, double distance = 0.0, bool excludeOutputPins = false)
  {
    foreach (BlockPinViewModel blockPinViewModel in this._inputPinsView.OfType<BlockPinViewModel>())
      blockPinViewModel.EnablePinPreview(sourcePinType, distance, excludeOutputPins);
    foreach (BlockPinViewModel blockPinViewModel in this._outputPinsView.OfType<BlockPinViewModel>())
      blockPinViewModel.EnablePinPreview(sourcePinType, distance, excludeOutputPins);
  }

  // Uses the raw collections because order does not matter for highlighting.
  public void HighlightCompatibleInputPin(Type? type)
  {
    foreach (BlockPinViewModel blockPinViewModel in this._inputPins)
      blockPinViewModel.HighlightCompatibleInputPin(type);
  }

  public void HighlightCompatibleOutputPin(Type? type)
  {
    foreach (BlockPinViewModel blockPinViewModel in this._outputPins)
      blockPinViewModel.HighlightCompatibleOutputPin(type);
  }

  public void RemoveHighlightFromPin()
  {
    foreach (BlockPinViewModel blockPinViewModel in this._inputPins)
      blockPinViewModel.RemoveHighlightFromPin();
    foreach (BlockPinViewModel blockPinViewModel in this._outputPins)
      blockPinViewModel.RemoveHighlightFromPin();
  }

  public void ShowUnconnectablePinsAsNonCompatible(Pin sourcePin)
  {
    // Null when the source pin has no access control, in which case only the target pins' own
    // rules are checked.
    IPinAccessControl inputPinAccessController = sourcePin as IPinAccessControl;
    foreach (BlockPinViewModel inputPin in this._inputPins)
    {
      // A pin is marked non-compatible if either side refuses: the input pin's rule rejects
      // sourcePin, or the source's rule rejects the input pin. Pins that pass both are left as
      // they were, not set compatible.
      if (inputPin.Model is IPinAccessControl pinAccessControl && !pinAccessControl.CanConnectLink(sourcePin) || inputPinAccessController != null && !inputPinAccessController.CanConnectLink(inputPin.Model))
      {
        inputPin.ShowAsCompatible = false;
        inputPin.ShowAsNonCompatible = true;
      }
    }
  }

  private void RefreshInputPinsView()
  {
    // The snapshot taken by ToArray keeps DetachViews from disturbing the enumeration; Refresh
    // then re-sorts with PinSorter using the pins' current indices.
    foreach (BlockPinViewModel blockPinViewModel in this._inputPinsView.OfType<BlockPinViewModel>().ToArray<BlockPinViewModel>())
      blockPinViewModel.DetachViews();
    this._inputPinsView.Refresh();
  }

  private void RefreshOutputPinsView()
  {
    foreach (BlockPinViewModel blockPinViewModel in this._outputPinsView.OfType<BlockPinViewModel>())
      blockPinViewModel.DetachViews();
    // Refresh re-sorts the output pins by their current indices after their views are detached.
    this._outputPinsView.Refresh();
  }

  private class PinSorter : IComparer
  {
    /// <summary>
    /// Nulls and non-pin items sort first, then pins by ascending Index; equal indices fall back to
    /// an ordinal case-insensitive name compare, so Index 1 "A" comes before Index 1 "b".
    /// </summary>
    public int Compare(object? a, object? b)
    {
      Pin pin1 = a is BlockPinViewModel pinViewModel1 ? pinViewModel1.Model : (Pin) null;
      Pin pin2 = b is BlockPinViewModel pinViewModel2 ? pinViewModel2.Model : (Pin) null;
      if (pin1 == null)
        return pin2 == null ? 0 : -1;
      if (pin2 == null)
        return 1;
      if (pin1.Index < pin2.Index)
        return -1;
      return pin1.Index > pin2.Index ? 1 : string.Compare(pin1.Name, pin2.Name, StringComparison.OrdinalIgnoreCase);
    }
  }
}
