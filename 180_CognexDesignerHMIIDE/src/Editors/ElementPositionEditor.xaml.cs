/*
 * A WPF editor that shows the selected element's X, Y, width and height in four input fields and
 * sends edits back to the element as move or resize commands. Setting SelectedElement fills and
 * enables the fields, then subscribes to four named custom properties of the element, whose
 * ValueChanged events copy the element's current values back into the fields. Pressing Enter or
 * leaving a field applies its value as an offset from the element's current value, and Escape
 * restores the element's value. The AutoUpdate flag turns off applying without affecting the
 * refresh from the element. The Page* getters read the typed text and fall back to the element's
 * own value when it does not parse.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.Internal;
using Xceed.Wpf.Toolkit;
using Cognex.Diagnostics.Logging;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.Designer.HMI.IDE.Editors

{

	public partial class ElementPositionEditor : UserControl
	{

		#region Private Fields

        /// <summary>
        /// Receives the debug-level entries written when parsing or applying a field value throws.
        /// </summary>
        private readonly ILogger _logger = LogManager.GetLogger<ElementPositionEditor>();

        /// <summary>
        /// Backing store for SelectedElement; null means no element is shown and all four fields
        /// are disabled.
        /// </summary>
        private IElement _SelectedElement = null;
        /// <summary>
        /// Guard so that AddHandlersToControlEvents subscribes each field's handlers only once,
        /// even if it is called again.
        /// </summary>
        private bool _ControlsEventRegistered = false;
        /// <summary>
        /// Custom property looked up by the name "Bounds" on the selected element; its ValueChanged
        /// refreshes the height field.
        /// </summary>
        private ICustomProperty _BoundsCustomProperty;
        /// <summary>
        /// Custom property looked up by the name "Rect"; its ValueChanged refreshes the width
        /// field.
        /// </summary>
        private ICustomProperty _RectCustomProperty;
        /// <summary>
        /// Custom property looked up by the name "BoundsMinWidth"; its ValueChanged refreshes the X
        /// field.
        /// </summary>
        private ICustomProperty _BoundsMinWidthProperty;
        /// <summary>
        /// Custom property looked up by the name "BoundsMinHeight"; its ValueChanged refreshes the
        /// Y field.
        /// </summary>
        private ICustomProperty _BoundsMinHeightProperty;

        /// <summary>
        /// Starts true, so edits are applied unless a caller turns this off.
        /// </summary>
        private bool _AutoUpdate = true;

		#endregion

		#region Constructor

		// ************************************
		// Constructor
		public ElementPositionEditor()
		{
			// Must run first, because it creates the valX, valY, valW and valH fields that the
			// next call subscribes to.
			InitializeComponent();

            AddHandlersToControlEvents();
		}

		#endregion

		#region Methods

		#region Public Methods

        // ************************************
        /// <summary>
        /// Gets or sets a value indicating whether entered values are applied to the element.
        /// </summary>
        public bool AutoUpdate
        {
            get
            {
                // When false, every Apply method returns before issuing a command, so typed text
                // stays in the field without reaching the element.
                return this._AutoUpdate;
            }
            set
            {
                this._AutoUpdate = value;
            }
        }

        // ************************************
        /// <summary>
        /// Gets a value indicating the height of the element.
        /// </summary>
        public double PageHeight
        {
            get
            {
                double height = 0;
                try
                {
                    // Parses the raw text rather than the field's Value, so this reflects what is
                    // typed even before it is applied; any parse exception falls through to the
                    // element's height.
                    height = Double.Parse(this.valH.Text);
                }
                catch (Exception ex)
                {
                    this._logger.DebugException(nameof(this.PageHeight) + " property returned invalid value.", ex);
                    height = this.SelectedElement.Height;
                }
                return height;
            }
        }

        // ************************************
        /// <summary>
        /// Gets a value indicating the width of the element.
        /// </summary>
        public double PageWidth
        {
            get
            {
                double width = 0;
                try
                {
                    // Same scheme as PageHeight: typed text first, element width when parsing
                    // throws.
                    width = Double.Parse(this.valW.Text);
                }
                catch (Exception ex)
                {
                    this._logger.DebugException(nameof(this.PageWidth) + " property returned invalid value.", ex);
                    width = this.SelectedElement.Width;
                }
                return width;
            }
        }

        // ************************************
        /// <summary>
        /// Gets a value indicating the x-coordinate (left) of the element.
        /// </summary>
        public double PageX
        {
            get
            {
                double x = 0;
                try
                {
                    // Same scheme as PageHeight: typed text first, element X when parsing throws.
                    x = Double.Parse(this.valX.Text);
                }
                catch (Exception ex)
                {
                    this._logger.DebugException(nameof(this.PageX) + " property returned invalid value.", ex);
                    x = this.SelectedElement.X;
                }
                return x;
            }
        }

        // ************************************
        /// <summary>
        /// Gets a value indicating the y-coordinate (top) of the element.
        /// </summary>
        public double PageY
        {
            get
            {
                double y = 0;
                try
                {
                    // Same scheme as PageHeight: typed text first, element Y when parsing throws.
                    y = Double.Parse(this.valY.Text);
                }
                catch (Exception ex)
                {
                    this._logger.DebugException(nameof(this.PageY) + " property returned invalid value.", ex);
                    y = this.SelectedElement.Y;
                }
                return y;
            }
        }


        // ************************************
        /// <summary>
        /// Gets or sets a value indicating selected element of the control.
        /// </summary>
        public IElement SelectedElement
        {
            get
            {
                return this._SelectedElement;
            }
            set
            {
                // The refresh runs on every assignment, including reassigning the same element, so
                // the fields are reloaded and the four custom properties are disposed and looked
                // up again each time.
                this._SelectedElement = value;
                this.OnSelectedElementChanged();
            }
        }

		#endregion

        // ************************************
        // ************************************
		#region Private Methods

        // ************************************
        // Dispose custom property if it is disposable.
        private static void DisposeCustomProperty(ICustomProperty customProperty)
        {
            // A null property or one that is not IDisposable fails this type test and is left
            // alone.
            if (customProperty is IDisposable customPropertyDisposable)
            {
                customPropertyDisposable.Dispose();
            }
        }

        // ************************************
        // _BoundsCustomProperty getter.
		private ICustomProperty Get_BoundsCustomProperty()
		{
			return this._BoundsCustomProperty;
		}

        // ************************************
        // _BoundsCustomProperty setter.
		private void Set_BoundsCustomProperty(ICustomProperty value)
		{
			// Returning on the same instance keeps the handler from being attached twice to one
			// property.
			if (this._BoundsCustomProperty == value)
			{
				return;
			}

			if (this._BoundsCustomProperty != null)
			{
				// Detaching before the field is replaced stops the old property from raising
				// events into this editor after the selection moves away.
				this._BoundsCustomProperty.ValueChanged -= this.OnBoundsCustomPropertyValueChanged;
			}

			this._BoundsCustomProperty = value;

			if (this._BoundsCustomProperty != null)
			{
				// The handler is attached only while a property is held; passing null leaves the
				// editor listening to nothing for bounds.
				this._BoundsCustomProperty.ValueChanged += this.OnBoundsCustomPropertyValueChanged;
			}
		}

        // ************************************
        // _RectCustomProperty getter.
		private ICustomProperty Get_RectCustomProperty()
		{
			return this._RectCustomProperty;
		}

        // ************************************
        // _RectCustomProperty Setter.
		private void Set_RectCustomProperty(ICustomProperty value)
		{
			// Same detach-then-attach pattern as Set_BoundsCustomProperty, here wired to the width
			// refresh.
			if (this._RectCustomProperty == value)
			{
				return;
			}

			if (this._RectCustomProperty != null)
			{
				this._RectCustomProperty.ValueChanged -= this.OnRectCustomPropertyValueChanged;
			}

			this._RectCustomProperty = value;

			if (this._RectCustomProperty != null)
			{
				this._RectCustomProperty.ValueChanged += this.OnRectCustomPropertyValueChanged;
			}
		}

        // ************************************
        // _BoundsMinWidthProperty getter.
		private ICustomProperty Get_BoundsMinWidthProperty()
		{
			return this._BoundsMinWidthProperty;
		}

        // ************************************
        // _BoundsMinWidthProperty Setter.
		private void Set_BoundsMinWidthProperty(ICustomProperty value)
		{
			// Same detach-then-attach pattern, wired to the handler that refreshes the X field.
			if (this._BoundsMinWidthProperty == value)
			{
				return;
			}

			if (this._BoundsMinWidthProperty != null)
			{
				this._BoundsMinWidthProperty.ValueChanged -= this.OnBoundsMinimumWidthCustomPropertyValueChanged;
			}

			this._BoundsMinWidthProperty = value;

			if (this._BoundsMinWidthProperty != null)
			{
				this._BoundsMinWidthProperty.ValueChanged += this.OnBoundsMinimumWidthCustomPropertyValueChanged;
			}
		}

        // ************************************
        // _BoundsMinHeightProperty getter.
		private ICustomProperty Get_BoundsMinHeightProperty()
		{
			return this._BoundsMinHeightProperty;
		}

        // ************************************
        // _BoundsMinHeightProperty Setter.
		private void Set_BoundsMinHeightProperty(ICustomProperty value)
		{
			// Same detach-then-attach pattern, wired to the handler that refreshes the Y field.
			if (this._BoundsMinHeightProperty == value)
			{
				return;
			}

			if (this._BoundsMinHeightProperty != null)
			{
				this._BoundsMinHeightProperty.ValueChanged -= this.OnBoundsMinimumHeightCustomPropertyValueChanged;
			}

			this._BoundsMinHeightProperty = value;

			if (this._BoundsMinHeightProperty != null)
			{
				this._BoundsMinHeightProperty.ValueChanged += this.OnBoundsMinimumHeightCustomPropertyValueChanged;
			}
		}

        // ************************************
        // Invoked when the bounds property changed and we need to update the Height text area.
		private void OnBoundsCustomPropertyValueChanged(object sender, EventArgs e)
		{
			// Reads the element rather than the event arguments, so the field always shows the
			// element's height after the change. This runs only while an element is selected,
			// because the null-selection path detaches it.
			this.valH.Value = this.SelectedElement.Height;
		}

        // ************************************
        // Update element's Height using the value in Height text area. 
		private void ApplyHeightValue()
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
				// The offset is the current height minus the entered height: with height 100 and
				// 120 entered, -20 is passed as the fifth Resize argument, with zeros for the
				// other three sides.
				double heightOffset = this.SelectedElement.Height - Convert.ToDouble(this.valH.Value);
				DevCommands.Resize(new IElement[] { this.SelectedElement }, 0, 0, 0, heightOffset);
			}
			catch (Exception ex)
			{
				// Conversion or command failures are logged at debug level and the field is reset
				// to the element's height, written in invariant culture.
				this._logger.DebugException("Error - Exception was thrown.", ex);
				this.valH.Text = this.SelectedElement.Height.ToString(CultureInfo.InvariantCulture);
			}
		}

		// ************************************
        // Update element's width using the value in Width text area. 
        private void ApplyWidthValue()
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
                // Same offset rule as height, in the fourth Resize argument: width 80 and 50
                // entered gives 30.
                double widthOffset = this.SelectedElement.Width - Convert.ToDouble(this.valW.Value);
                DevCommands.Resize(new IElement[] { this.SelectedElement }, 0, 0, widthOffset, 0);
            }
            catch (Exception ex)
            {
                this._logger.DebugException("Error - Exception was thrown.", ex);
                this.valW.Text = this.SelectedElement.Width.ToString(CultureInfo.InvariantCulture);
            }
        }

		// ************************************
        // Update element's X-coordinate value using the value in X text area. 
        private void ApplyConstraint_X()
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
                // The horizontal offset is the current X minus the entered X; X 10 and 40 entered
                // gives Point(-30, 0), so Y is not moved.
                double x = this.SelectedElement.X - Convert.ToDouble(this.valX.Value);
                DevCommands.Move(new IElement[] { this.SelectedElement }, new Point(x, 0));
            }
            catch (Exception ex)
            {
                this._logger.DebugException("Error - Exception was thrown.", ex);
                // On failure the field is reset to the element's X so it does not keep a value
                // that was not applied.
                this.valX.Text = this.SelectedElement.X.ToString(CultureInfo.InvariantCulture);
            }
        }

		// ************************************
        // Update element's Y-coordinate value using the value in Y text area. 
		private void ApplyConstraint_Y()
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

				// Same offset rule as X on the vertical axis: Y 50 and 80 entered gives y = -30
				// and Point(0, -30).
				double originalY = this.SelectedElement.Y;
				double currentValueInPositionTextBox = Convert.ToDouble(this.valY.Value);

				double y = originalY - currentValueInPositionTextBox;

				DevCommands.Move(new IElement[] { this.SelectedElement }, new Point(0, y));
			}
			catch (Exception ex)
			{
				this._logger.DebugException("Error - Exception was thrown.", ex);

                // On failure the field is reset to the element's Y in invariant culture.
                this.valY.Text = this.SelectedElement.Y.ToString(CultureInfo.InvariantCulture);
			}
		}

        // ************************************
        // Adds handlers to events from controls.
        private void AddHandlersToControlEvents()
        {
            if (this._ControlsEventRegistered)
            {
                return;
            }

            this._ControlsEventRegistered = true;

            // Enter and Escape are handled per field in the KeyDown handlers below.
            valW.KeyDown += new KeyEventHandler(this.valW_KeyDown);
            valH.KeyDown += new KeyEventHandler(this.valH_KeyDown);
            valX.KeyDown += new KeyEventHandler(this.valX_KeyDown);
            valY.KeyDown += new KeyEventHandler(this.valY_KeyDown);

            // Losing focus applies the value as well, so an edit reaches the element even without
            // pressing Enter.
            valH.LostFocus += this.valH_LostFocus;
            valW.LostFocus += this.valW_LostFocus;
            valX.LostFocus += this.valX_LostFocus;
            valY.LostFocus += this.valY_LostFocus;

        }

        // ************************************
        // This method gets invoked when the SelectedElement property changed.
        private void OnSelectedElementChanged()
        {
            // Fields are enabled only while an element is selected; this is set before the values
            // so the null path leaves four disabled zeros.
            this.valX.IsEnabled = this.SelectedElement != null;
            this.valY.IsEnabled = this.SelectedElement != null;
            this.valW.IsEnabled = this.SelectedElement != null;
            this.valH.IsEnabled = this.SelectedElement != null;

            if (this.SelectedElement != null)
            {
                // The fields are filled before the custom properties are swapped, so they show the
                // new element's values even if no property lookup succeeds.
                this.valX.Value = this.SelectedElement.X;
                this.valY.Value = this.SelectedElement.Y;
                this.valW.Value = this.SelectedElement.Width;
                this.valH.Value = this.SelectedElement.Height;

                // Each setter detaches from the property of the previously selected element and
                // attaches to the property of the new one. A lookup that returns null leaves
                // nothing attached for that property. The previous element's properties are
                // disposed first, as in the null-selection path.
                DisposeCustomProperty(this.Get_BoundsMinWidthProperty());
                this.Set_BoundsMinWidthProperty(ObjectExplorer.GetCustomProperty(this.SelectedElement, "BoundsMinWidth"));
                DisposeCustomProperty(this.Get_BoundsMinHeightProperty());
                this.Set_BoundsMinHeightProperty(ObjectExplorer.GetCustomProperty(this.SelectedElement, "BoundsMinHeight"));
                DisposeCustomProperty(this.Get_RectCustomProperty());
                this.Set_RectCustomProperty(ObjectExplorer.GetCustomProperty(this.SelectedElement, "Rect"));
                DisposeCustomProperty(this.Get_BoundsCustomProperty());
                this.Set_BoundsCustomProperty(ObjectExplorer.GetCustomProperty(this.SelectedElement, "Bounds"));
            }
            else
            {
                // With no element there is nothing to show, so the fields read zero and the four
                // properties are released below.
                this.valX.Value = 0;
                this.valY.Value = 0;
                this.valW.Value = 0;
                this.valH.Value = 0;

                // Each property is disposed and then set to null, which also detaches its
                // ValueChanged handler.
                DisposeCustomProperty(this.Get_BoundsMinWidthProperty());
                this.Set_BoundsMinWidthProperty(null);
                DisposeCustomProperty(this.Get_BoundsMinHeightProperty());
                this.Set_BoundsMinHeightProperty(null);
                DisposeCustomProperty(this.Get_RectCustomProperty());
                this.Set_RectCustomProperty(null);
                DisposeCustomProperty(this.Get_BoundsCustomProperty());
                this.Set_BoundsCustomProperty(null);
            }
        }

		// ***********************************
        // valH_KeyDown event handler.
        private void valH_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the typed height through the same path as losing focus.
            if (e.Key == Key.Return)
            {
                this.ApplyHeightValue();
            }

            if (e.Key == Key.Escape)
            {
                // Escape throws away the typed value by reloading the element's current height,
                // and issues no command.
                this.valH.Value = this.SelectedElement.Height;
            }
        }

		// ***********************************
        // valH_LostFocus event handler.
		private void valH_LostFocus(object sender, RoutedEventArgs e)
		{
			// Runs on every focus loss, including after Enter has already applied the value.
			this.ApplyHeightValue();
		}

		// ***********************************
        // valW_KeyDown event handler.
		private void valW_KeyDown(object sender, KeyEventArgs e)
		{
            // Enter applies the typed width through ApplyWidthValue.
            if (e.Key == Key.Return)
            {
			    this.ApplyWidthValue();
            }

            if (e.Key == Key.Escape)
            {
			    // Escape reloads the element's width, discarding the typed value without resizing.
			    valW.Value = SelectedElement.Width;
            }
        }

        // ***********************************
        // valW_LostFocus event handler.
		private void valW_LostFocus(object sender, RoutedEventArgs e)
		{
			// Applies the width on focus loss, subject to the same null and AutoUpdate checks.
			this.ApplyWidthValue();
		}

        // ***********************************
        // valX_KeyDown event handler.
		private void valX_KeyDown(object sender, KeyEventArgs e)
		{
            // Enter moves the element horizontally through ApplyConstraint_X.
            if (e.Key == Key.Return)
            {
			    this.ApplyConstraint_X();
            }

            if (e.Key == Key.Escape)
            {
			    // Escape reloads the element's X, discarding the typed value without moving.
			    this.valX.Value = this.SelectedElement.X;
            }
        }

        // ***********************************
        // valX_LostFocus event handler.
		private void valX_LostFocus(object sender, RoutedEventArgs e)
		{
			// Applies the X value on focus loss, with the same checks as Enter.
			this.ApplyConstraint_X();
		}

        // ***********************************
        // valY_KeyDown event handler.
		private void valY_KeyDown(object sender, KeyEventArgs e)
		{
            // Enter moves the element vertically through ApplyConstraint_Y.
            if (e.Key == Key.Return)
            {
                this.ApplyConstraint_Y();
            }

            if (e.Key == Key.Escape)
            {
                // Escape reloads the element's Y, discarding the typed value without moving.
                this.valY.Value = this.SelectedElement.Y;
            }
        }

        // ***********************************
        // valY_LostFocus event handler.
		private void valY_LostFocus(object sender, RoutedEventArgs e)
		{
			// Applies the Y value on focus loss, with the same checks as Enter.
			this.ApplyConstraint_Y();
		}

		// ***********************************
        // Invoked when our rect is changed and we need to update our W.
		private void OnRectCustomPropertyValueChanged(object sender, EventArgs e)
		{
			// Copies the element's width into the width field; it is attached only while a "Rect"
			// property is held.
			this.valW.Value = this.SelectedElement.Width;
		}

        // ***********************************
        // Invoked when our X was changed and we need to update X text area.
        private void OnBoundsMinimumWidthCustomPropertyValueChanged(object sender, EventArgs e)
        {
            // Copies the element's X into the X field whenever the "BoundsMinWidth" property
            // reports a change.
            this.valX.Value = this.SelectedElement.X;
        }

		// ***********************************
        // Invoked when our Y was changed and we need to update Y text area.
		private void OnBoundsMinimumHeightCustomPropertyValueChanged(object sender, EventArgs e)
		{
			// Copies the element's Y into the Y field whenever the "BoundsMinHeight" property
			// reports a change.
			this.valY.Value = this.SelectedElement.Y;
		}

        #endregion
		#endregion

	}
}
