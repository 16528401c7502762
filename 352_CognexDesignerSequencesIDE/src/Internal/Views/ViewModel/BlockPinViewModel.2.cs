using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// View model binding an instance of <see cref="Pin"/>.
  /// </summary>
  public class BlockPinViewModel :
      ViewModelBaseNode
  {
    /// <summary>
    /// Backing field for the pin.
    /// </summary>
    private Pin m_pin;

    /// <summary>
    /// The operation whose property changes are currently subscribed.
    /// </summary>
    private INotifyPropertyChanged m_subscribedOperation;

    #region Disposing

    /// <summary>
    /// Occurs, when this instance is getting disposed.
    /// </summary>
    public event EventHandler Disposing;

    #endregion Disposing

    #region ctor

    /// <summary>
    /// Constructor an instance of <see cref="BlockPinViewModel"/>.
    /// </summary>
    /// <param name="pin">The pin.</param>
    public BlockPinViewModel(Pin pin)
    {
      // Set before assigning the model, because the model setter calls Update, which announces
      // PinPreviewOpacity. 0.1 is also what GetOpacity returns at a distance of 500.
      this.m_pinPreviewOpacity = 0.1;

      this.Model = pin;
    }

    #endregion ctor

    #region Pin

    /// <summary>
    /// Pin
    /// </summary>
    public Pin Model
    {
      get
      {
        return m_pin;
      }
      // Synchronized locks on this instance, so concurrent swaps cannot interleave their
      // unsubscribe and subscribe steps.
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        // Returning on the same pin keeps the handlers from being attached twice, which would
        // raise every notification twice.
        if (m_pin == value)
          return;

        INotifyPropertyChanged operationObject = null;

        // Handlers must be detached from the old pin and its operation before the swap, or the old
        // pin keeps this view model alive and keeps calling Update.
        if (m_pin != null)
        {
          m_pin.IndexChanged -= this.PropertyChangedEventHandler;

          m_pin.OperationChanged -= this.PropertyChangedEventHandler;

          operationObject = m_subscribedOperation;
          if (operationObject != null)
          {
            operationObject.PropertyChanged -= this.PropertyChangedEventHandler;
          }
          m_subscribedOperation = null;
        }

        m_pin = value;

        if (m_pin != null)
        {
          m_pin.IndexChanged += this.PropertyChangedEventHandler;

          m_pin.OperationChanged += this.PropertyChangedEventHandler;

          // The operation present at assignment time is subscribed here. The handler moves this
          // subscription when the pin's operation changes.
          operationObject = m_pin.Operation;
          if (operationObject != null)
          {
            operationObject.PropertyChanged += this.PropertyChangedEventHandler;
          }
          m_subscribedOperation = operationObject;
        }

        // Always re-announces every bound property, including when the new pin is null.
        this.Update();
      }
    }

    #endregion Pin

    /// <summary>
    /// The pin's name.
    /// </summary>
    public string Name
    {
      get
      {
        if (this.m_pin != null)
          return m_pin.Name;

        return null;
      }
    }

    /// <summary>
    /// The pin's index.
    /// </summary>
    public int Index
    {
      get
      {
        if (this.m_pin != null)
          return this.m_pin.Index;

        // -1 marks "no pin" and cannot be mistaken for a real index.
        return -1;
      }
    }

    /// <summary>
    /// Indicates true, when the block pin is an input pin. Otherwise false.
    /// </summary>
    public bool IsInput
    {
      get
      {
        if (this.m_pin != null)
          return m_pin.IsInput;

        return false;
      }
    }

    /// <summary>
    /// Indicates true, when the block pin is an output pin. Otherwise false.
    /// </summary>
    public bool IsOutput
    {
      // With no pin, both IsInput and IsOutput are false.
      get { return (this.m_pin != null) && !m_pin.IsInput; }
    }

    /// <summary>
    /// Returns the pin's type.
    /// </summary>
    public Type PinType
    {
      get
      {
        return m_pin?.Type;
      }
    }

    /// <summary>
    /// Sets and gets the subject.
    /// </summary>
    public override object Subject
    {
      get
      {
        return this.Model;
      }
      set
      {
        this.Model = (Pin)value;
      }
    }

    /// <summary>
    /// The assigned tag.
    /// </summary>
    public ITag AssignedTag
    {
      get
      {
        var operation = this.m_pin?.Operation as TagOperation;

        if (operation == null)
          return null;

        // Only tag operations carry a tag. Every other operation yields null.
        return (ITag)operation.TagProxy.Source;
      }
    }

    /// <summary>
    /// The pin's operation.
    /// </summary>
    public IPinOperation Operation
    {
      get
      {
        return this.m_pin?.Operation;
      }
    }

    /// <summary>
    /// The display name of the pin's operation.
    /// </summary>
    public string OperationName
    {
      get
      {
        if (this.m_pin != null && this.m_pin.Operation != null)
        {
          return this.m_pin.Operation.DisplayName;
        }

        // An empty string rather than null, so the label-visibility checks read it as "no
        // operation".
        return String.Empty;
      }
    }

    #region InputPinPreview

    /// <summary>
    /// The input pin preview's margin.
    /// </summary>
    public Thickness InputPinPreviewMargin
    {
      get
      {
        var bounding1 = new FormattedText(
          this.Name,
          CultureInfo.InvariantCulture,
          FlowDirection.LeftToRight,
          new Typeface(
            SystemFonts.CaptionFontFamily as FontFamily,
            FontStyles.Normal,
            FontWeights.Bold,
            FontStretches.Normal),
          10,
          System.Windows.Media.Brushes.Black,
          1);

        var bounding2 = new FormattedText(
          this.PinType.Name,
          CultureInfo.InvariantCulture,
          FlowDirection.LeftToRight,
          new Typeface(
            SystemFonts.CaptionFontFamily,
            FontStyles.Normal,
            FontWeights.Normal,
            FontStretches.Normal),
          10,
          Brushes.Black,
          1);

        // The preview sits left of the pin and must clear both the bold name and the type name,
        // both measured at size 10 with invariant culture.
        var width =
          bounding1.Width +
          bounding2.Width;

        // The operation label's left margin is expected to be negative, so subtracting it pushes
        // the preview further out. For example, with a margin left of -20, distanceX = 25.
        var distanceX = 5 + (this.InputOperationLabelVisible ? -this.InputOperationLabelMargin.Left : 0);

        // For example, with a text width of 60 and no label, the result is Thickness(-70, -1, 5,
        // 0). With the -20 label margin, it is Thickness(-90, -1, 25, 0).
        return new Thickness(-width - distanceX - 5, -1, distanceX, 0);
      }
    }

    /// <summary>
    /// Indicates true when the input pin preview is visible. Otherwise false.
    /// </summary>
    public bool InputPinPreviewVisible
    {
      get
      {
        if (this.PinPreviewEnabled)
          return this.IsInput;

        return false;
      }
    }

    /// <summary>
    /// The operation label margin, when the block is an input block.
    /// </summary>
    public Thickness InputOperationLabelMargin
    {
      get { return this.m_inputOperationLabelMargin; }
      set { this.m_inputOperationLabelMargin = value; }
    }

    /// <summary>
    /// Indicates true when the operation label is visible, when the block is an input block.
    /// </summary>
    public bool InputOperationLabelVisible
    {
      get
      {
        if (this.IsInput)
          return !string.IsNullOrEmpty(this.OperationName);

        return false;
      }
    }

    /// <summary>
    /// Indicates true when the operation label is visible, when the block is an output block.
    /// </summary>
    public bool OutputOperationLabelVisible
    {
      get
      {
        return this.IsOutput && !string.IsNullOrEmpty(this.OperationName);
      }
    }

    #endregion InputPinPreview

    #region OutputPinPreview

    /// <summary>
    /// The output pin preview's margin.
    /// </summary>
    public Thickness OutputPinPreviewMargin
    {
      get
      {
        var bounding = new FormattedText(
          this.OperationName,
          CultureInfo.InvariantCulture,
          FlowDirection.LeftToRight,
          new Typeface(System.Windows.SystemFonts.CaptionFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
          9,
          Brushes.Black,
          1);

        // 14 is added beyond the label's measured width (size 9) when the label shows. For
        // example, a 30-wide label gives distanceX = 49 and a left margin of 81. With no label,
        // the left margin is 37.
        var distanceX = 5 + (this.OutputOperationLabelVisible ? bounding.Width + 14 : 0);

        return new Thickness(32 + distanceX, -1, 0, 0);
      }
    }

    /// <summary>
    /// Indicates true when the output pin preview is visible. Otherwise false.
    /// </summary>
    public bool OutputPinPreviewVisible
    {
      get { return this.PinPreviewEnabled && this.IsOutput; }
    }

    /// <summary>
    /// Indicates true when the pin preview is enabled. Otherwise false.
    /// </summary>
    public bool PinPreviewEnabled
    {
      get
      {
        return this.m_pinPreviewEnabled;
      }
      private set
      {
        if (this.m_pinPreviewEnabled != value)
        {
          this.m_pinPreviewEnabled = value;

          // The two visibility properties derive from this flag, so they must be announced with
          // it.
          this.OnPropertyChanged(nameof(this.PinPreviewEnabled));
          this.OnPropertyChanged(nameof(this.InputPinPreviewVisible));
          this.OnPropertyChanged(nameof(this.OutputPinPreviewVisible));
        }
      }
    }

    /// <summary>
    /// The opacity of the pin preview.
    /// </summary>
    public double PinPreviewOpacity
    {
      get
      {
        return this.m_pinPreviewOpacity;
      }
      set
      {
        // With Double.Epsilon as the bound, only exactly equal values are skipped. Any other
        // change notifies.
        if (Math.Abs(this.m_pinPreviewOpacity - value) < Double.Epsilon)
          return;

        this.m_pinPreviewOpacity = value;

        this.OnPropertyChanged(nameof(this.PinPreviewOpacity));
      }
    }

    #endregion OutputPinPreview

    #region Highlight

    /// <summary>
    /// Indicates true when the positioner should show as compatible. Otherwise false.
    /// </summary>
    public bool ShowAsCompatible
    {
      get
      {
        return this.m_showAsCompatible;
      }
      set
      {
        if (this.m_showAsCompatible == value)
          return;

        this.m_showAsCompatible = value;

        this.OnPropertyChanged(
          nameof(this.ShowAsCompatible));
      }
    }

    /// <summary>
    /// Indicates true when the positioner should show as non compatible. Otherwise false.
    /// </summary>
    public bool ShowAsNonCompatible
    {
      get
      {
        return this.m_showAsNonCompatible;
      }
      set
      {
        if (this.m_showAsNonCompatible == value)
          return;

        this.m_showAsNonCompatible = value;

        this.OnPropertyChanged(
          nameof(this.ShowAsNonCompatible));
      }
    }

    /// <summary>
    /// Disables the pin preview.
    /// </summary>
    public void DisablePinPreview()
    {
      this.PinPreviewEnabled = false;
    }

    /// <summary>
    /// Enables the pin preview.
    /// </summary>
    /// <param name="sourcePinType">The source pin type.</param>
    /// <param name="distance">The distance.</param>
    /// <param name="excludeOutputPins">Exclude output pins.</param>
    public void EnablePinPreview(Type sourcePinType = null, double distance = 0, bool excludeOutputPins = false)
    {
      // Output pins are excluded before any type check, so that exclusion wins even for compatible
      // types.
      if (excludeOutputPins && this.IsOutput)
      {
        this.DisablePinPreview();
        return;
      }

      // With no source type, every pin that was not excluded is previewed, with no compatibility
      // filter.
      if (sourcePinType == null)
      {
        this.PinPreviewEnabled = true;
        this.PinPreviewOpacity = this.GetOpacity(distance);
        return;
      }

      if (this.IsTypeCompatibleInternal(sourcePinType))
      {
        this.PinPreviewEnabled = true;
        this.PinPreviewOpacity = this.GetOpacity(distance);
        return;
      }

      this.DisablePinPreview();
    }

    /// <summary>
    /// Highlights the pin as compatible or not, when the given <paramref name="type"/> is a valid source.
    /// </summary>
    /// <param name="type">The type of the source pin.</param>
    public void HighlightCompatibleInputPin(Type type)
    {
      // Sets only one flag and never clears the other. Call RemoveHighlightFromPin between drags,
      // or both flags can end up true.
      if (this.IsTypeCompatibleInternal(type))
      {
        this.ShowAsCompatible = true;
      }
      else
      {
        this.ShowAsNonCompatible = true;
      }
    }

    /// <summary>
    /// Highlights the pin as compatible or not, when the given <paramref name="type"/> is a valid source.
    /// </summary>
    /// <param name="type">The type of the source pin.</param>
    public void HighlightCompatibleOutputPin(Type type)
    {
      // Same rule as for input pins: the opposite flag is left untouched.
      if (!this.IsTypeCompatibleInternalOutput(type))
      {
        this.ShowAsNonCompatible = true;
        return;
      }

      this.ShowAsCompatible = true;
    }

    /// <summary>
    /// Removes the highlighting.
    /// </summary>
    public void RemoveHighlightFromPin()
    {
      this.ShowAsNonCompatible = false;
      this.ShowAsCompatible = false;
    }

    #endregion Highlight

    /// <summary>
    /// Checks the type compatibility for the currently selected model.
    /// </summary>
    /// <param name="type">The type of the source pin.</param>
    /// <returns>True, when the given type can be assigned to the pin's type.</returns>
    private bool IsTypeCompatibleInternal(Type type)
    {
      // Input direction: the source type must be assignable to this pin's type. Requires a
      // non-null Model.
      return TypeHelper.IsTypeCompatible(type, this.Model.Type);
    }

    /// <summary>
    /// Checks the type compatibility for the currently selected model.
    /// </summary>
    /// <param name="type">The type of the target pin.</param>
    /// <returns>True, when the pin's type can be assigned to the given type.</returns>
    private bool IsTypeCompatibleInternalOutput(Type type)
    {
      // Output direction: this pin's type must be assignable to the given target type.
      return TypeHelper.IsTypeCompatible(this.Model.Type, type);
    }

    #region Result

    /// <summary>
    /// The result for the pin during simulation/emulation.
    /// </summary>
    public object Result
    {
      get
      {
        return this.m_result;
      }
      set
      {
        // Notifies on every assignment, even an equal value, so re-running a simulation refreshes
        // the view.
        this.m_result = value;

        this.OnPropertyChanged(
          nameof(this.Result));
      }
    }

    #endregion Result

    #region Update

    /// <summary>
    /// Updates the pin.
    /// </summary>
    public void Update()
    {
      // This is the single place that announces derived and margin properties.
      // InputOperationLabelMargin's setter raises nothing, so a margin change shows only after
      // Update.
      this.OnPropertyChanged(nameof(this.Name));
      this.OnPropertyChanged(nameof(this.Index));

      this.OnPropertyChanged(nameof(this.IsInput));
      this.OnPropertyChanged(nameof(this.IsOutput));

      this.OnPropertyChanged(nameof(this.PinType));

      this.OnPropertyChanged(nameof(this.Operation));

      this.OnPropertyChanged(nameof(this.OperationName));

      this.OnPropertyChanged(nameof(this.AssignedTag));

      this.OnPropertyChanged(nameof(this.InputOperationLabelVisible));
      // Listed before InputPinPreviewMargin because that margin is derived from this one.
      this.OnPropertyChanged(nameof(this.InputOperationLabelMargin));

      this.OnPropertyChanged(nameof(this.InputPinPreviewMargin));

      this.OnPropertyChanged(nameof(this.OutputOperationLabelVisible));

      this.OnPropertyChanged(nameof(this.OutputPinPreviewMargin));

      this.OnPropertyChanged(nameof(this.PinPreviewOpacity));
      this.OnPropertyChanged(nameof(this.PinPreviewEnabled));
      this.OnPropertyChanged(nameof(this.InputPinPreviewVisible));
      this.OnPropertyChanged(nameof(this.OutputPinPreviewVisible));
    }

    #endregion Update

    /// <summary>
    /// Invoked, when an model property has changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event arguments.</param>
    private void PropertyChangedEventHandler(object sender, EventArgs e)
    {
      INotifyPropertyChanged operationObject = this.m_pin?.Operation;
      if (operationObject != m_subscribedOperation)
      {
        if (m_subscribedOperation != null)
          m_subscribedOperation.PropertyChanged -= this.PropertyChangedEventHandler;
        m_subscribedOperation = operationObject;
        if (operationObject != null)
          operationObject.PropertyChanged += this.PropertyChangedEventHandler;
      }

      this.Update();
    }

    /// <summary>
    /// Detaches all views.
    /// </summary>
    public void DetachViews()
    {
      this.Disposing?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Releases the unmanaged and - optionally - the managed resources.
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Copied to a local so a handler removed between the check and the call cannot cause a
        // null invocation.
        var disposing2 = this.Disposing;

        if (disposing2 != null)
        {
          // Raised while Model is still set, so listeners can still read the pin.
          disposing2(this, EventArgs.Empty);
        }

        // Setting the model to null detaches all model handlers through the Model setter.
        this.Model = null;
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The pin preview's opacity.
    /// </summary>
    /// <param name="distance">The distance to the cursor.</param>
    /// <returns>Returns the pin preview's opacity, at the given <paramref name="distance"/>.</returns>
    private double GetOpacity(double distance)
    {
      // Within 50 units of the cursor the preview is fully opaque.
      if (distance < 50)
        return 1.0;

      // Linear fade from about 0.91 at distance 50 down to 0.1 at distance 500. For example, at
      // 275 the result is 225 / 555.56 + 0.1 = 0.505. There is a step from 1.0 to about 0.91 at
      // exactly 50.
      return ((500 - distance) / 555.5555555555555) + 0.1;
    }

    /// <summary>
    /// Backing field for <see cref="PinPreviewEnabled"/>.
    /// </summary>
    private bool m_pinPreviewEnabled;

    /// <summary>
    /// Backing field for <see cref="PinPreviewOpacity"/>.
    /// </summary>
    private double m_pinPreviewOpacity;

    /// <summary>
    /// Backing field for <see cref="Result"/>.
    /// </summary>
    private object m_result;

    /// <summary>
    /// Backing field for <see cref="ShowAsCompatible"/>.
    /// </summary>
    private bool m_showAsCompatible;

    /// <summary>
    /// Backing field for <see cref="ShowAsNonCompatible"/>.
    /// </summary>
    private bool m_showAsNonCompatible;

    /// <summary>
    /// Backing field for <see cref="InputOperationLabelMargin"/>.
    /// </summary>
    private Thickness m_inputOperationLabelMargin;
  }
}
