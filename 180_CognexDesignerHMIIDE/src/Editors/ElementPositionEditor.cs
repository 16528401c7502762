/*
 * Keeps four numeric fields (X, Y, width, height) in step with one selected designer element, in
 * both directions. Picking an element through SelectedElement fills the fields and subscribes to
 * the element's X, Y, Width and Height custom properties, whose ValueChanged events copy the
 * element's new values back into the fields. Committing a field with Return or by leaving it turns
 * the typed value into a difference from the element's current value and sends it through
 * DevCommands.Move or DevCommands.Resize. Escape puts the element's value back into the field, and
 * AutoUpdate can turn off sending commands.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.HMI.IDE.Editors
{
    public partial class ElementPositionEditor : UserControl
    {
        /// <summary>
        /// The fields start with AutoUpdate on, so commits are sent to the element unless a caller
        /// turns it off.
        /// </summary>
        public ElementPositionEditor()
        {
            this.logger = LogManager.GetLogger<ElementPositionEditor>();
            this.autoUpdate = true;
            // InitializeComponent loads the XAML and sets the named fields valX, valY, valW and
            // valH, so it has to run before InitEvents attaches handlers to them.
            this.InitializeComponent();
            this.InitEvents();
        }

        /// <summary>
        /// Disposes the property only if it implements IDisposable; a null or non-disposable
        /// property is skipped without error.
        /// </summary>
        private static void DisposeProperty(ICustomProperty customProperty)
        {
            IDisposable disposable;
            if ((disposable = (customProperty as IDisposable)) != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Returns the new property and disposes the old one only when it is a different object, so
        /// fetching the same instance again does not dispose the property about to be kept.
        /// </summary>
        private static ICustomProperty ReplaceProperty(ICustomProperty oldProperty, ICustomProperty newProperty)
        {
            if (oldProperty != newProperty)
            {
                DisposeProperty(oldProperty);
            }
            return newProperty;
        }

        /// <summary>
        /// When false, the commit methods return at once: the typed value stays in the field and no
        /// command is sent.
        /// </summary>
        public bool AutoUpdate
        {
            get
            {
                return this.autoUpdate;
            }
            set
            {
                this.autoUpdate = value;
            }
        }

        /// <summary>
        /// Parses the height field's text with double.Parse under the current culture; if the text
        /// cannot be parsed, the exception is logged at debug level and the element's own Height is
        /// returned.
        /// </summary>
        public double PageHeight
        {
            get
            {
                double result;
                try
                {
                    result = double.Parse(this.valH.Text);
                }
                catch (Exception e)
                {
                    this.logger.DebugException("PageHeight has invalid format, returning Height directly from the IElement.", e);
                    result = this.element.Height;
                }
                return result;
            }
        }

        /// <summary>
        /// Same as PageHeight, for the width field and the element's Width.
        /// </summary>
        public double PageWidth
        {
            get
            {
                double result;
                try
                {
                    result = double.Parse(this.valW.Text);
                }
                catch (Exception e)
                {
                    this.logger.DebugException("PageWidth has invalid format, returning Width directly from the IElement.", e);
                    result = this.element.Width;
                }
                return result;
            }
        }

        /// <summary>
        /// Same as PageHeight, for the X field and the element's X.
        /// </summary>
        public double PageX
        {
            get
            {
                double result;
                try
                {
                    result = double.Parse(this.valX.Text);
                }
                catch (Exception e)
                {
                    this.logger.DebugException("PageX has invalid format, returning X directly from the IElement.", e);
                    result = this.element.X;
                }
                return result;
            }
        }

        /// <summary>
        /// Same as PageHeight, for the Y field and the element's Y.
        /// </summary>
        public double PageY
        {
            get
            {
                double result;
                try
                {
                    result = double.Parse(this.valY.Text);
                }
                catch (Exception e)
                {
                    this.logger.DebugException("PageY has invalid format, returning Y directly from the IElement.", e);
                    result = this.element.Y;
                }
                return result;
            }
        }

        /// <summary>
        /// Each assignment, null included, calls InitPageFields, which enables or disables the
        /// fields, refills them and swaps the custom property subscriptions.
        /// </summary>
        public IElement SelectedElement
        {
            get
            {
                return this.element;
            }
            set
            {
                this.element = value;
                this.InitPageFields();
            }
        }

        /// <summary>
        /// Holds the Height custom property and keeps exactly one ValueChanged handler on it:
        /// assigning a different object detaches the handler from the old one and attaches it to
        /// the new one, and assigning the same object does nothing.
        /// </summary>
        private ICustomProperty HeightCustomProperty
        {
            get
            {
                return this.heightProperty;
            }
            set
            {
                if (this.heightProperty != value)
                {
                    if (this.heightProperty != null)
                    {
                        this.heightProperty.ValueChanged -= this.OnHeightPropertyValueChanged;
                    }
                    this.heightProperty = value;
                    if (this.heightProperty != null)
                    {
                        this.heightProperty.ValueChanged += this.OnHeightPropertyValueChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Same subscription handling as HeightCustomProperty, for Width.
        /// </summary>
        private ICustomProperty WidthCustomProperty
        {
            get
            {
                return this.widthProperty;
            }
            set
            {
                if (this.widthProperty != value)
                {
                    if (this.widthProperty != null)
                    {
                        this.widthProperty.ValueChanged -= this.OnWidthPropertyValueChanged;
                    }
                    this.widthProperty = value;
                    if (this.widthProperty != null)
                    {
                        this.widthProperty.ValueChanged += this.OnWidthPropertyValueChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Same subscription handling as HeightCustomProperty, for X.
        /// </summary>
        private ICustomProperty XCustomProperty
        {
            get
            {
                return this.xProperty;
            }
            set
            {
                if (this.xProperty != value)
                {
                    if (this.xProperty != null)
                    {
                        this.xProperty.ValueChanged -= this.OnXPropertyValueChanged;
                    }
                    this.xProperty = value;
                    if (this.xProperty != null)
                    {
                        this.xProperty.ValueChanged += this.OnXPropertyValueChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Same subscription handling as HeightCustomProperty, for Y.
        /// </summary>
        private ICustomProperty YCustomProperty
        {
            get
            {
                return this.yProperty;
            }
            set
            {
                if (this.yProperty != value)
                {
                    if (this.yProperty != null)
                    {
                        this.yProperty.ValueChanged -= this.OnYPropertyValueChanged;
                    }
                    this.yProperty = value;
                    if (this.yProperty != null)
                    {
                        this.yProperty.ValueChanged += this.OnYPropertyValueChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the element's Height property reports a change, including one caused by this
        /// editor's own resize, and shows the current height in the field.
        /// </summary>
        private void OnHeightPropertyValueChanged(object sender, EventArgs e)
        {
            this.valH.Value = new double?(this.SelectedElement.Height);
        }

        /// <summary>
        /// Commits the height field; does nothing when no element is selected or AutoUpdate is off.
        /// </summary>
        private void HeightValueChange()
        {
            if (this.SelectedElement == null)
            {
                return;
            }
            if (!this.AutoUpdate)
            {
                return;
            }
            try
            {
                // The value passed is the current height minus the entered height. For example, a
                // height of 100 with 80 typed gives 20, passed as the last argument of Resize.
                double newZoomFactor = this.SelectedElement.Height - Convert.ToDouble(this.valH.Value);
                DevCommands.Resize(new IElement[]
                {
                    this.SelectedElement
                }, 0.0, 0.0, 0.0, newZoomFactor);
            }
            catch (Exception e)
            {
                this.logger.DebugException("HeightValueChange. It was not possible to resize the element.", e);
                // If the resize throws, the field shows the element's unchanged height with at
                // most one decimal, so 12.34 is shown as "12.3".
                this.valH.Text = this.SelectedElement.Height.ToString("0.#");
            }
        }

        /// <summary>
        /// Commits the width field in the same way as HeightValueChange.
        /// </summary>
        private void WidthValueChange()
        {
            if (this.SelectedElement == null)
            {
                return;
            }
            if (!this.AutoUpdate)
            {
                return;
            }
            try
            {
                // The current width minus the entered width goes in the third argument of Resize.
                // For example, 200 with 150 typed gives 50.
                double newZoomFactor = this.SelectedElement.Width - Convert.ToDouble(this.valW.Value);
                DevCommands.Resize(new IElement[]
                {
                    this.SelectedElement
                }, 0.0, 0.0, newZoomFactor, 0.0);
            }
            catch (Exception e)
            {
                this.logger.DebugException("WidthValueChange. It was not possible to resize the element.", e);
                this.valW.Text = this.SelectedElement.Width.ToString("0.#");
            }
        }

        /// <summary>
        /// Shows the element's current width when its Width property reports a change.
        /// </summary>
        private void OnWidthPropertyValueChanged(object sender, EventArgs e)
        {
            this.valW.Value = new double?(this.SelectedElement.Width);
        }

        /// <summary>
        /// Commits the X field; runs only when an element is selected and AutoUpdate is on.
        /// </summary>
        private void XValueChange()
        {
            if (this.SelectedElement != null && this.AutoUpdate)
            {
                try
                {
                    // The offset is the current X minus the entered X. For example, X 50 with 70
                    // typed gives a Point of (-20, 0) for Move.
                    double moveDistance = this.SelectedElement.X - Convert.ToDouble(this.valX.Value);
                    DevCommands.Move(new IElement[]
                    {
                        this.SelectedElement
                    }, new Point(moveDistance, 0.0));
                }
                catch (Exception e)
                {
                    this.logger.DebugException("XValueChange. It was not possible to move the element.", e);
                    this.valX.Text = this.SelectedElement.X.ToString("0.#");
                }
            }
        }

        /// <summary>
        /// Commits the Y field in the same way as XValueChange, moving along Y only.
        /// </summary>
        private void YValueChanged()
        {
            if (this.SelectedElement == null)
            {
                return;
            }
            if (!this.AutoUpdate)
            {
                return;
            }
            try
            {
                // The offset is the current Y minus the entered Y. For example, Y 30 with 10 typed
                // gives a Point of (0, 20).
                double moveDistance = this.SelectedElement.Y - Convert.ToDouble(this.valY.Value);
                DevCommands.Move(new IElement[]
                {
                    this.SelectedElement
                }, new Point(0.0, moveDistance));
            }
            catch (Exception e)
            {
                this.logger.DebugException("YValueChanged. It was not possible to move the element.", e);
                this.valY.Text = this.SelectedElement.Y.ToString("0.#");
            }
        }

        /// <summary>
        /// The eventsInitialized flag makes a repeated call return early, so each KeyDown and
        /// LostFocus handler is attached only once.
        /// </summary>
        private void InitEvents()
        {
            if (this.eventsInitialized)
            {
                return;
            }
            this.valW.KeyDown += this.valW_KeyDown;
            this.valH.KeyDown += this.valH_KeyDown;
            this.valX.KeyDown += this.valX_KeyDown;
            this.valY.KeyDown += this.valY_KeyDown;
            this.valH.LostFocus += this.valH_LostFocus;
            this.valW.LostFocus += this.valW_LostFocus;
            this.valX.LostFocus += this.valX_LostFocus;
            this.valY.LostFocus += this.valY_LostFocus;
            this.eventsInitialized = true;
        }

        /// <summary>
        /// Fills the fields from the selected element and fetches its four custom properties
        /// through ObjectExplorer. With no element, it resets the fields to zero and releases the
        /// properties.
        /// </summary>
        private void InitPageFields()
        {
            this.valX.IsEnabled = (this.SelectedElement != null);
            this.valY.IsEnabled = (this.SelectedElement != null);
            this.valW.IsEnabled = (this.SelectedElement != null);
            this.valH.IsEnabled = (this.SelectedElement != null);
            if (this.SelectedElement != null)
            {
                this.valX.Value = new double?(this.SelectedElement.X);
                this.valY.Value = new double?(this.SelectedElement.Y);
                this.valW.Value = new double?(this.SelectedElement.Width);
                this.valH.Value = new double?(this.SelectedElement.Height);
                // ReplaceProperty disposes a previous property only if ObjectExplorer returned a
                // different object, and the setter then moves the ValueChanged handler to the
                // property it gets.
                this.XCustomProperty = ReplaceProperty(this.XCustomProperty, ObjectExplorer.GetCustomProperty(this.SelectedElement, "X"));
                this.YCustomProperty = ReplaceProperty(this.YCustomProperty, ObjectExplorer.GetCustomProperty(this.SelectedElement, "Y"));
                this.WidthCustomProperty = ReplaceProperty(this.WidthCustomProperty, ObjectExplorer.GetCustomProperty(this.SelectedElement, "Width"));
                this.HeightCustomProperty = ReplaceProperty(this.HeightCustomProperty, ObjectExplorer.GetCustomProperty(this.SelectedElement, "Height"));
            }
            else
            {
                // Without an element, the disabled fields show zero instead of the last element's
                // values.
                this.valX.Value = 0.0;
                this.valY.Value = 0.0;
                this.valW.Value = 0.0;
                this.valH.Value = 0.0;
                // Each property is disposed and then set to null, and the null assignment makes
                // the setter detach the ValueChanged handler.
                DisposeProperty(this.XCustomProperty);
                this.XCustomProperty = null;
                DisposeProperty(this.YCustomProperty);
                this.YCustomProperty = null;
                DisposeProperty(this.WidthCustomProperty);
                this.WidthCustomProperty = null;
                DisposeProperty(this.HeightCustomProperty);
                this.HeightCustomProperty = null;
            }
        }

        /// <summary>
        /// Return commits the typed height, and Escape puts the element's height back into the
        /// field without sending anything.
        /// </summary>
        private void valH_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.HeightValueChange();
            }
            if (e.Key == Key.Escape)
            {
                this.valH.Value = new double?(this.SelectedElement.Height);
            }
        }

        /// <summary>
        /// Leaving the field also commits, so a value typed without pressing Return is still
        /// applied.
        /// </summary>
        private void valH_LostFocus(object sender, RoutedEventArgs e)
        {
            this.HeightValueChange();
        }

        /// <summary>
        /// Return commits the width, and Escape restores it from the element.
        /// </summary>
        private void valW_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.WidthValueChange();
            }
            if (e.Key == Key.Escape)
            {
                this.valW.Value = new double?(this.SelectedElement.Width);
            }
        }

        private void valW_LostFocus(object sender, RoutedEventArgs e)
        {
            this.WidthValueChange();
        }

        /// <summary>
        /// Return commits X, and Escape restores it from the element.
        /// </summary>
        private void valX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.XValueChange();
            }
            if (e.Key == Key.Escape)
            {
                this.valX.Value = new double?(this.SelectedElement.X);
            }
        }

        private void valX_LostFocus(object sender, RoutedEventArgs e)
        {
            this.XValueChange();
        }

        /// <summary>
        /// Return commits Y, and Escape restores it from the element.
        /// </summary>
        private void valY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.YValueChanged();
            }
            if (e.Key == Key.Escape)
            {
                this.valY.Value = new double?(this.SelectedElement.Y);
            }
        }

        private void valY_LostFocus(object sender, RoutedEventArgs e)
        {
            this.YValueChanged();
        }

        /// <summary>
        /// Shows the element's current X when its X property reports a change, such as after a
        /// move.
        /// </summary>
        private void OnXPropertyValueChanged(object sender, EventArgs e)
        {
            this.valX.Value = new double?(this.SelectedElement.X);
        }

        /// <summary>
        /// Shows the element's current Y when its Y property reports a change.
        /// </summary>
        private void OnYPropertyValueChanged(object sender, EventArgs e)
        {
            this.valY.Value = new double?(this.SelectedElement.Y);
        }

        /// <summary>
        /// Records parse failures and failed move or resize commands at debug level.
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        /// Backing field for SelectedElement. It is null when nothing is selected, and the fields
        /// are then disabled.
        /// </summary>
        private IElement element;

        private bool autoUpdate;

        /// <summary>
        /// This field and the three after it are the custom properties currently subscribed, one
        /// each for Height, Width, X and Y. They are null when no element is selected.
        /// </summary>
        private ICustomProperty heightProperty;

        private ICustomProperty widthProperty;

        private ICustomProperty xProperty;

        private ICustomProperty yProperty;

        /// <summary>
        /// Set by InitEvents after the first call attaches the field handlers.
        /// </summary>
        private bool eventsInitialized;
    }
}
