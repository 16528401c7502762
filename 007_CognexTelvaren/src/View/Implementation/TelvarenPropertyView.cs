using System;
using System.ComponentModel;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;


namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// This is an aggregate UI element which combines a property name with
	/// a value.
	/// </summary>
	#region TelvarenPropertyView
	public class TelvarenPropertyView : TelvarenAggregateView
	{
		private TelvarenTextView _captionView; // Displays the caption
		private ITelvarenView _valueView;      // Displays the value, which could
		                                     // be another property view or a string,
		                                     // depending on the property's value.
		private ITelvarenView _menuView;       // Displays a menu when this element is clicked.
		private bool _viewsValid; // Used to specify that the views must be recreated.
		
		
		// This array contains the property descriptors for this class. 
		// This information will be returned in the GetProperties method, 
		// because it will be more specific than the information that 
		// could be deduced automatically by using reflection.
		private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[] {
			// The first parameter indicates the name of the property.
			// The second indicates how to retrieve the dynamic value of the property from an object.
			// The third parameter specifies a default value to use for this property.
			new TelvarenPropertyDescriptor<TelvarenPropertyView, String>("Caption", delegate(TelvarenPropertyView obj) { return obj.UIElement.CaptionProperty; }, null),
			new TelvarenPropertyDescriptor<TelvarenPropertyView, String>("InternalCaption", delegate(TelvarenPropertyView obj) { return obj.UIElement.InternalCaptionProperty; }, null),
			new TelvarenPropertyDescriptor<TelvarenPropertyView, float>("CaptionWidth", delegate(TelvarenPropertyView obj) { return obj.UIElement.CaptionWidthProperty; }, 50.0F),
			new TelvarenPropertyDescriptor<TelvarenPropertyView, bool>("IsReadOnly", delegate(TelvarenPropertyView obj) { return obj.UIElement.IsReadOnlyProperty; }, false)
		};
		private static TelvarenPropertyDescriptorCollection __properties;

		private TelvarenDrawingFormat _captionDrawingFormat;
		private TelvarenDrawingFormat _labelDrawingFormat;
		private TelvarenDrawingFormat _editableControlDrawingFormat;
		private TelvarenDrawingFormat _disabledControlDrawingFormat;
		private TelvarenDrawingFormat _selectedControlDrawingFormat;
		private TelvarenDrawingFormat _readOnlyControlDrawingFormat;
		
		private static readonly TelvarenDrawingFormat __defaultCaptionDrawingFormat = 
			new TelvarenDrawingFormat(
				new TelvarenStringFormat(
					TelvarenHorizontalAlignment.Left,
					TelvarenVerticalAlignment.Center,
					TelvarenStringFormatFlags.None),
				TelvarenFonts.SansSerifBold3, 
				new TelvarenColor(253, 253, 207), 
				TelvarenColors.DimGray);
		
		private static readonly TelvarenDrawingFormat __defaultDisabledCaptionDrawingFormat = 
			new TelvarenDrawingFormat(
				new TelvarenStringFormat(
				                    TelvarenHorizontalAlignment.Left,
				                    TelvarenVerticalAlignment.Center,
				                    TelvarenStringFormatFlags.None),
				TelvarenFonts.SansSerifBold3, 
				TelvarenColors.LightGray, 
				TelvarenColors.DimGray);
		
		private static readonly TelvarenDecoration CaptionTextDecoration = new
			TelvarenDecoration(true, TelvarenColors.Empty, -0);
		
		private static readonly TelvarenDrawingFormat __defaultLabelDrawingFormat = 
			new TelvarenDrawingFormat(
				new TelvarenStringFormat(
				                    TelvarenHorizontalAlignment.Left,
				                    TelvarenVerticalAlignment.Center,
				                    TelvarenStringFormatFlags.None),
				TelvarenFonts.SansSerif4, 
				new TelvarenColor(235, 232, 107),
				new TelvarenColor(54, 54, 54));
		
		private static readonly TelvarenDrawingFormat __defaultEditableControlDrawingFormat = 
			new TelvarenDrawingFormat(
				new TelvarenStringFormat(
				                    TelvarenHorizontalAlignment.Left,
				                    TelvarenVerticalAlignment.Center,
				                    TelvarenStringFormatFlags.None),
				TelvarenFonts.SansSerifBold3, 
				new TelvarenColor(0, 0, 0), 
				new TelvarenColor(219, 220, 202));

		private static readonly TelvarenDrawingFormat __defaultDisabledControlDrawingFormat = 
			new TelvarenDrawingFormat(
				new TelvarenStringFormat(
				                    TelvarenHorizontalAlignment.Left,
				                    TelvarenVerticalAlignment.Center,
				                    TelvarenStringFormatFlags.None),
				TelvarenFonts.SansSerifBold3, 
				TelvarenColors.Black, 
				TelvarenColors.DimGray);
		
		private static readonly TelvarenDrawingFormat __defaultSelectedControlDrawingFormat = 
			new TelvarenDrawingFormat(
				new TelvarenStringFormat(
				                    TelvarenHorizontalAlignment.Left,
				                    TelvarenVerticalAlignment.Center,
				                    TelvarenStringFormatFlags.None),
				TelvarenFonts.SansSerifBold3, 
				TelvarenColors.Black, 
				TelvarenColors.White);

		private static readonly TelvarenDrawingFormat __defaultReadOnlyControlDrawingFormat = 
			new TelvarenDrawingFormat(
				new TelvarenStringFormat(
				                    TelvarenHorizontalAlignment.Left,
				                    TelvarenVerticalAlignment.Center,
				                    TelvarenStringFormatFlags.None),
				TelvarenFonts.SansSerifBold3, 
				new TelvarenColor(0, 0, 0), 
				TelvarenColors.DimGray);
		#region Helper methods
		private static TelvarenBorder CreateCaptionBorder()
		{
			return new TelvarenBorder(
				TelvarenBorderShape.None, 
				TelvarenBorderEffect.None, 
				0, 0, 20, false);
		}

		private static TelvarenBorder CreateLabelBorder()
		{
			return new TelvarenBorder(
				TelvarenBorderShape.None, 
				TelvarenBorderEffect.None, 
				0, 0, 20, false);
		}

		public static TelvarenBorder CreateButtonBorder()
		{
			return new TelvarenBorder(
				TelvarenBorderShape.Rectangle, 
				TelvarenBorderEffect.Shadow, 
				8, 0, 5, true);
		}

		private static TelvarenBorder CreateValueBorder()
		{
			return new TelvarenBorder(
				TelvarenBorderShape.None, 
				TelvarenBorderEffect.None, 
				0, 0, 0, false);
		}
		#endregion
		
		public TelvarenPropertyView(ITelvarenNamedItem name) : base(name)
		{
			// Set the drawing formats for readonly, disabled, and selected modes.
			this.DrawingFormat = this.ReadOnlyControlDrawingFormat;
			this.DisabledDrawingFormat = this.DisabledControlDrawingFormat;
			this.SelectedDrawingFormat = this.SelectedControlDrawingFormat;

			// By default, put a bit of space between different properties,
			// so they are distinct visually.
			this.Margin = new TelvarenThickness(0.0F, 0.0F, 0.0F, 4.0F);

			if (this.BackBrush == null)
			{
				this.BackBrush = TelvarenBrushes.DimGray;
			}

			// Read-only, caption and internal caption changes all need new child views, but a
			// caption width change only needs a re-layout.
			this.UIElement.IsReadOnlyProperty.ValueChanged += InvalidateViews;
			this.UIElement.CaptionProperty.ValueChanged += InvalidateViews;
			this.UIElement.InternalCaptionProperty.ValueChanged += InvalidateViews;
			this.UIElement.CaptionWidthProperty.ValueChanged += AdjustSize;

            // AppExpress Menu development
            string content = (this.Content as string);
            // Marker content turns this row into a navigation button in place of a normal value
            // display.
            this.IsMenuStart = (content == "!MenuStart!");
			this.IsMenuEnd = (content == "!MenuEnd!");
			if (this.IsMenuStart || this.IsMenuEnd)
			{
				// The menu rows must be editable for their buttons to work, since a read-only
				// button is otherwise discarded.
				this.IsReadOnly = false;
			}
            // End

		}
		
		public TelvarenPropertyView() : this(null)
		{
		}
		
		protected override TelvarenUIElement CreateUIElement()
		{
			return new TelvarenUIPropertyView();
		}
		
		internal new TelvarenUIPropertyView UIElement
		{
			get
			{
				return (TelvarenUIPropertyView)base.UIElement;
			}
		}

		private TelvarenDrawingFormat CaptionDrawingFormat
		{
			get 
			{
				// Each format is resolved once from the defaults plus any non-empty colour
				// overrides, then cached. Later colour changes therefore do not reach an already
				// created format.
				if (_captionDrawingFormat == null)
				{
					_captionDrawingFormat = __defaultCaptionDrawingFormat;
                    // Set it to the correct color based on the property
                    TelvarenColor colorUIElement = this.UIElement.Foreground;
					if (!colorUIElement.IsEmpty)
					{
						_captionDrawingFormat = TelvarenDrawingFormat.ChangeForeground(_captionDrawingFormat, this.UIElement.Foreground);
					}

					if (!this.UIElement.Background.IsEmpty)
					{
						_captionDrawingFormat = TelvarenDrawingFormat.ChangeBackground(_captionDrawingFormat, this.UIElement.Background);
					}
				}
				return _captionDrawingFormat;
			}
		}
		
		private TelvarenDrawingFormat LabelDrawingFormat
		{
			get 
			{
				if (_labelDrawingFormat == null)
				{
					_labelDrawingFormat = __defaultLabelDrawingFormat;
                    // Set it to the correct color based on the property
                    TelvarenColor colorUIElement = this.UIElement.Foreground;
                    if (!colorUIElement.IsEmpty)
                    {
                        _labelDrawingFormat = TelvarenDrawingFormat.ChangeForeground(_labelDrawingFormat, this.UIElement.Foreground);
                    }

					if (!this.UIElement.Background.IsEmpty)
					{
						_labelDrawingFormat = TelvarenDrawingFormat.ChangeBackground(_labelDrawingFormat, this.UIElement.Background);
					}
				}
				return _labelDrawingFormat;
			}
		}

		private TelvarenDrawingFormat EditableControlDrawingFormat
		{
			get 
			{
				if (_editableControlDrawingFormat == null)
				{
					_editableControlDrawingFormat = __defaultEditableControlDrawingFormat;
                    // Set it to the correct color based on the property
                    TelvarenColor colorUIElement = this.UIElement.Foreground2;
                    if (!colorUIElement.IsEmpty)
                    {
                        _editableControlDrawingFormat = TelvarenDrawingFormat.ChangeForeground(_editableControlDrawingFormat, this.UIElement.Foreground2);
                    }

					if (!this.UIElement.Background2.IsEmpty)
					{
						_editableControlDrawingFormat = TelvarenDrawingFormat.ChangeBackground(_editableControlDrawingFormat, this.UIElement.Background2);
					}
				}

				return _editableControlDrawingFormat;
			}
		}
		
		private TelvarenDrawingFormat DisabledControlDrawingFormat
		{
			get 
			{
				if (_disabledControlDrawingFormat == null)
				{
					_disabledControlDrawingFormat = __defaultDisabledControlDrawingFormat;
				}
				return _disabledControlDrawingFormat;
			}
		}
		
		private TelvarenDrawingFormat SelectedControlDrawingFormat
		{
			get 
			{
				if (_selectedControlDrawingFormat == null)
				{
					_selectedControlDrawingFormat = __defaultSelectedControlDrawingFormat;
				}
				return _selectedControlDrawingFormat;
			}
		}

		private TelvarenDrawingFormat ReadOnlyControlDrawingFormat
		{
			get 
			{
				if (_readOnlyControlDrawingFormat == null)
				{
					_readOnlyControlDrawingFormat = __defaultReadOnlyControlDrawingFormat;
                    // Set it to the correct color based on the property
                    TelvarenColor colorUIElement = this.UIElement.Foreground2;
                    if (!colorUIElement.IsEmpty)
                    {
                        _readOnlyControlDrawingFormat = TelvarenDrawingFormat.ChangeForeground(_readOnlyControlDrawingFormat, this.UIElement.Foreground2);
                    }

					if (!this.UIElement.Background2.IsEmpty)
					{
						_readOnlyControlDrawingFormat = TelvarenDrawingFormat.ChangeBackground(_readOnlyControlDrawingFormat, this.UIElement.Background2);
					}
				}
				return _readOnlyControlDrawingFormat;
			}
		}
		
		// Specify that this element only gets its own events, because
		// its subviews won't receive events normally.
		public override ITelvarenView HitTest(TelvarenVector2F location)
		{
			// Returning this element instead of a child means all input goes to the property view,
			// and child views never receive it directly.
			if (this.ClientBounds.Contains(location))
			{
				return this;
			}
			return null;
		}
	

		// Override GetProperties for this class, so it can return customized
		// information.
		public override PropertyDescriptorCollection GetProperties()
		{
			// The collection is built once and shared by all instances, since the descriptors do
			// not depend on instance state.
			if (__properties == null)
			{
				// Merge in the base properties, reuse the rest of the property
				// descriptors cached in the __propertyDescriptors field for performance.
				__properties = 
					new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
			}
			return __properties;
		}
		
		#region Overrides of TelvarenView
		protected override void OnBindingChanged(object sender, EventArgs e)
		{
			base.OnBindingChanged(sender, e);
			// Views are not rebuilt while this element is being disposed.
			if (!this.IsDisposing)
			{
				this.RecreateViews();
			}
		}
		#endregion
		
		public String Caption
		{
			get
			{
				return this.UIElement.Caption;
			}
			set
			{
				this.UIElement.Caption = value;
			}
		}
		
		public String InternalCaption
		{
			get
			{
				return this.UIElement.InternalCaption;
			}
			set
			{
				this.UIElement.InternalCaption = value;
			}
		}
		
		// Percentage of the width given to the caption.
		public float CaptionWidth
		{
			get
			{
				return this.UIElement.CaptionWidth;
			}
			set
			{
				this.UIElement.CaptionWidth = value;
			}
		}

		/// <summary>
		/// Configures whether the data binding is read-only for the property view.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return this.UIElement.IsReadOnly;
			}
			set
			{
				this.UIElement.IsReadOnly = value;
			}
		}

		// UI menu view. It will be shown when the menu button in _valueView is pressed.
		internal ITelvarenView MenuView 
		{
			get { return this._menuView;  }
			set { this._menuView = value; }
		}

		internal Boolean IsMenuStart { get; set; }
		internal Boolean IsMenuEnd { get; set; }

		// Called to actually draw the view.
		protected override void InternalDraw(ITelvarenSurface surface)
		{
			// Sub-views are rebuilt lazily on the next draw after InvalidateViews clears this
			// flag. The flag is set before RecreateViews so a redraw requested during the rebuild
			// does not rebuild again.
			if (!this._viewsValid)
			{
				this._viewsValid = true;
				this.RecreateViews();
			}

			TelvarenRectangleF fillRectangle;
			// When both children exist, only the caption area is filled here; the value view
			// paints its own area.
			if (this._valueView != null && this._captionView != null)
			{
				fillRectangle = this._captionView.ClientBounds;
			}
			else
			{
				fillRectangle = this.ClientBounds;
			}

			// Fill the background of the caption rectangle.
			this.FillBackground(surface, fillRectangle);

			// Let the views draw themselves.
			this.DrawViews(surface);
		}

		protected override void PaintViewBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
		{
			// Background requests that reach past the caption area are passed to the container's
			// paint-background service, then clipped to the caption so this view fills only its
			// own part.
			if (this._valueView != null && this._captionView != null)
			{
				TelvarenRectangleF clippedBounds = this._captionView.ClientBounds;
				clippedBounds.Location = clippedBounds.Location - sourceOffset;
				if (!clippedBounds.Contains(bounds))
				{
					ITelvarenServiceProvider provider = this.Container as ITelvarenServiceProvider;
					if (provider != null)
					{
						ITelvarenPaintBackgroundService svc = (ITelvarenPaintBackgroundService)provider.GetService(typeof(ITelvarenPaintBackgroundService));
						// The service is cast without a null check, so a container providing
						// services must supply ITelvarenPaintBackgroundService.
						svc.PaintBackground(bounds, sourceOffset, surface);
					}
					bounds = TelvarenRectangleF.Intersect(bounds, clippedBounds);
				}
			}
			base.PaintViewBackground(bounds, sourceOffset, surface);
		}
		#region Self-maintenance Methods
		// Called when the layout needs to change, triggering the re-creation
		// of constituent views.
		private void InvalidateViews(object sender, EventArgs e)
		{
			this._viewsValid = false;
			this.OnInvalidated();
		}

		// Reconstruct the sub-views, based on a property's current
		// description/value.
		private void RecreateViews()
		{
			// BeginUpdate and EndUpdate group the clear, the re-adds and the resize into one
			// update instead of several.
			base.BeginUpdate();
			try
			{
				ClearViews();
				this._valueView = null;
				this._captionView = null;
				String caption = this.Caption;

				// If there is a data binding, obtain the dynamic value, and use
				// that to derive the caption and value, and create the view
				// for the value.
				if (this.ContentBinding != null)
				{
					ITelvarenDynamicValue dynamicValue = this.ContentBinding.Source;
					if (dynamicValue != null)
					{
						if (caption == null)
						{
							caption = ((ITelvarenNamedItem)dynamicValue).DisplayName;
						}
						// CreateNew picks the value view from the dynamic value's type and the
						// read-only setting, so changing IsReadOnly can yield a different kind of
						// view, not just a locked one.
						this._valueView = TelvarenView.CreateNew(dynamicValue, this.IsReadOnly, this);
						if (this._valueView != null)
						{
							// We don't want users modifying any aspects of a view
							// created per dynamic value,
							// so we set the Secured property to true.
							this._valueView.Secured = true;
							if (this._valueView is TelvarenButtonView)
							{
								// A read-only button has no use, so this property view is dropped.
								if (this.IsReadOnly || dynamicValue.IsReadOnly)
								{
									((IDisposable)this._valueView).Dispose();
									this._valueView = null;
									this.Dispose();
									return;
								}
								((TelvarenView)(this._valueView)).Border = CreateButtonBorder();
								((TelvarenView)(this._valueView)).DrawingFormat = this.EditableControlDrawingFormat;
							}
							else if (this._valueView is TelvarenEditableTextView)
							{
								((TelvarenView)(this._valueView)).DrawingFormat = this.EditableControlDrawingFormat;
							}
						}
					}
				}
				else if (this.Content != null)
				{
                    // AppExpress Menu development
				    if (this.IsMenuStart || this.IsMenuEnd)
			        {
                        TelvarenButtonView button = new TelvarenButtonView(null, true);
						button.Text = Caption;
						button.Margin = new TelvarenThickness(100.0F, 5.0F, 100.0F, 5.0F);
						button.Border = CreateButtonBorder();
						button.DrawingFormat = this.EditableControlDrawingFormat;
                        button.Icon = TelvarenImage.CacheBitmap(this.IsMenuStart ? Cognex.Telvaren.Properties.Resources.arrowRight : Cognex.Telvaren.Properties.Resources.arrowLeft);
						button.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
						button.HorizontalIconAlignment = TelvarenHorizontalAlignment.Right;
                        // A zero caption width gives the whole row to the menu button. Setting it
                        // raises CaptionWidth's ValueChanged, which calls AdjustSize during the
                        // rebuild.
                        this.CaptionWidth = 0;
                        _valueView = button;
                        button.Click += menuButton_Click;
			        }
					else
					{
                    // End
						this._valueView = TelvarenView.CreateNew(this.Content);
					}
					// Only the Content path adds the value view here. A view created from a
					// binding is never added, yet it is still positioned by AdjustSize.
					this.AddView(this._valueView);
				}

				// InternalCaption overrides the text only on buttons and check boxes; other value
				// views ignore it.
				if (this.InternalCaption != null)
				{
					if (_valueView is TelvarenButtonView)
					{
						TelvarenButtonView button = (TelvarenButtonView)_valueView;
						button.Text = InternalCaption;
					}
					else if (_valueView is TelvarenCheckBoxView)
					{
                        ((TelvarenCheckBoxView)_valueView).Text = InternalCaption;
					}
				}
				TelvarenView view = this._valueView as TelvarenView;
				if (view != null)
				{
					if (view.MinHeight > this.MinHeight)
					{
						this.MinHeight = view.MinHeight;
					}
					// The value view takes this element's height. MinHeight is raised first so a
					// tall editor is never squeezed below its own minimum.
					view.Height = this.Height;
					if (view.GetType() == typeof(TelvarenIconView))
					{
						TelvarenIconView iconView = (TelvarenIconView)view;
						iconView.HorizontalIconAlignment = this.UIElement.HorizontalContentAlignmentProperty.Value;
						iconView.VerticalIconAlignment = this.UIElement.VerticalContentAlignmentProperty.Value;
					}
				}

				TelvarenGraphView graphView = this._valueView as TelvarenGraphView;
				if (graphView != null)
				{
					graphView.Caption = this.Caption;
					// The graph draws the caption itself, so clearing it here stops a second
					// caption view from being created below.
					caption = null; // Avoid specifying caption twice.
					TelvarenColor colorLocal = this.UIElement.Foreground;
					if (!colorLocal.IsEmpty)
					{
						graphView.Foreground = this.UIElement.Foreground;
					}

					if (!this.UIElement.Background.IsEmpty)
					{
						graphView.Background = this.UIElement.Background;
					}
				}

				TelvarenImageView imageView = this._valueView as TelvarenImageView;
				if (imageView != null)
				{
					imageView.Background = TelvarenColors.Empty;
					imageView.ZoomMode = TelvarenZoomMode.Fit;
				}


				// If there is a caption, create a view for it.
				if (!String.IsNullOrEmpty(caption))
				{
					// With no value view, the caption uses the label style and fills the row.
					// Beside a value, it uses the caption style, decoration and border.
					this._captionView = new TelvarenTextView(null); 
					this._captionView.Content = caption;
					if (this._valueView == null)
					{
						this._captionView.DrawingFormat = this.LabelDrawingFormat;
						this._captionView.DisabledDrawingFormat = this.DisabledDrawingFormat;
						this._captionView.Border = CreateLabelBorder();
					}
					else
					{
						this._captionView.DrawingFormat = this.CaptionDrawingFormat;
						this._captionView.DisabledDrawingFormat = __defaultDisabledCaptionDrawingFormat;
						this._captionView.TextDecoration = CaptionTextDecoration;
						this._captionView.Border = CreateCaptionBorder();
					}

					this._captionView.HorizontalContentAlignment = this.UIElement.HorizontalContentAlignmentProperty.Value;
					this._captionView.VerticalContentAlignment = this.UIElement.VerticalContentAlignmentProperty.Value;
					this.AddView(this._captionView);
				}
				this.AdjustSize(null, null);
			}
			finally
			{
				EndUpdate();
			}
		}
		private void AdjustSize(Object sender, EventArgs e)
		{
			if (this._captionView != null)
			{
				if (this._valueView != null)
				{
					// If there is both a caption and a valueView, each must
					// be given its share of the space this view takes up.
					// Use the captionWidth to determine how much space 
					// the label section gets.
					float captionWidth = this.CaptionWidth; // CaptionWidth is the percent caption

					// Out-of-range percentages are clamped so neither child gets a negative width.
					if (captionWidth < 0F)
					{
						captionWidth = 0F;
					}
					else if (captionWidth > 100.0F)
					{
						captionWidth = 100.0F;
					}
					float captionWidthValue;
					float valueWidth;
					TelvarenRectangleF clientBouns = this.ClientBounds; // Unit: Pixel. Total size of the view.
					// The caption gets CaptionWidth percent of the width, clamped to 0..100, and
					// the value view gets the rest. For example, a 300 px width at 40 gives 120 px
					// for the caption and 180 px for the value, which starts at X + 120.
					captionWidthValue = clientBouns.SizeX * captionWidth / 100.0F;
					TelvarenRectangleF clientBoundsTemp = this.ClientBounds; // Unit: Pixel. Total size of the view.
					valueWidth = clientBoundsTemp.SizeX - captionWidthValue;
					this._captionView.ClientBounds = 
						new TelvarenRectangleF(this.ClientBounds.X, this.ClientBounds.Y, captionWidthValue, this.ClientBounds.SizeY);
					this._valueView.ClientBounds = 
						new TelvarenRectangleF(this.ClientBounds.X + captionWidthValue, this.ClientBounds.Y, valueWidth, this.ClientBounds.SizeY);
				}
				else
				{
					// If there is no value view, the caption takes up the whole view.
					this._captionView.ClientBounds = this.ClientBounds;
				}
			}
			else if (this._valueView != null)
			{
				// With no caption, an TelvarenView value view positions itself within the bounds,
				// for example applying its own margins and alignment. Other views are simply given
				// the full bounds.
				if (this._valueView is TelvarenView)
				{
					((TelvarenView)this._valueView).PositionView(this.ClientBounds);
				}
				else
				{
					this._valueView.ClientBounds = this.ClientBounds;
				}
			}
		}

		protected override void OnClientBoundsChanged()
		{
			// Children are resized before the base notification so any handler sees the updated
			// child bounds.
			this.AdjustSize(null, null);
			base.OnClientBoundsChanged();
		}
		#endregion

		/// <summary>
		/// Don't call this method to update the child views. For this single value property view, the
		/// child views are positioned by AdjustSize instead.
		/// </summary>
		/// <param name="view">Reference to the child view</param>
		protected override void UpdateSubViewBounds(ITelvarenView view)
		{
        }


        // AppExpress Menu Development
        void menuButton_Click(object sender, EventArgs e)
        {
            if (MenuView == null)
                return;

            // Only clicks from this element's own child are handled. Its container is treated as
            // the current choice view, which must itself sit inside an aggregate view.
            if (! (sender is ITelvarenView && ReferenceEquals(((ITelvarenView)sender).Container, this)))
                return;

            ITelvarenView thisChoiceView = Container as ITelvarenView;
            if (thisChoiceView == null)
                return;

            TelvarenAggregateView tempView = thisChoiceView.Container as TelvarenAggregateView;
            if (tempView == null)
                return;
            

            // The current view is hidden before the menu is shown so only one of the two is
            // visible.
            thisChoiceView.Visible = false; // hide current view
            MenuView.Visible = true;        // show choice view
            if (MenuView is TelvarenStackView)
                ((TelvarenStackView)(MenuView)).ScrollTo(0, 0);

            TelvarenAggregateView menuContainer = MenuView.Container as TelvarenAggregateView;
            if (menuContainer != null)
            {
				// Assigning the same value back appears to make the container lay out its children
				// again now that the menu is visible.
				menuContainer.ChildViewsFill = menuContainer.ChildViewsFill;
			}
        }
		#endregion
    }
}
