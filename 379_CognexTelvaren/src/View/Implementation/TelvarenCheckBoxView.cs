/*
 * Draws a check box whose state lives in a TelvarenCondition dynamic value, where Failed means
 * checked and Disabled means unchecked. A mouse press toggles that value, after authorization when
 * the view is secured. The value's change handler copies the new state into a private checked flag
 * and invalidates the view. When drawing, the view picks a square side from the client bounds and
 * BoxSize. It then fetches a rendered box bitmap from a static cache, keyed by fill, enabled
 * state, checked state, check image and side, and hands it to the base text view as its Icon, so
 * identical boxes on many views share one image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Automation.Provider;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Properties;
using Cognex.Telvaren.UserInterface;
using PropertyDescriptorCollection = System.ComponentModel.PropertyDescriptorCollection;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// Represents a graphical check box view widget.
	/// </summary>
	public class TelvarenCheckBoxView : TelvarenTextView
	{
		/// <summary>
		/// Shared by every instance: publishes ValueProperty to the property grid under the name
		/// IsChecked, with Disabled (unchecked) as its default. GetProperties merges this entry
		/// with the base class descriptors.
		/// </summary>
		private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors =
		{

			new TelvarenPropertyDescriptor<TelvarenCheckBoxView, TelvarenCondition>(
				"IsChecked",
				delegate(TelvarenCheckBoxView obj) { return obj.ValueProperty; }, TelvarenCondition.Disabled)
		};

		/// <summary>
		/// Holds the real check state. Clicks write Failed or Disabled here, and the ValueChanged
		/// handler in the constructor turns that into _checked. Outside code can listen on it, as
		/// TelvarenCheckListItemView does for its CheckedChanged event.
		/// </summary>
		public readonly ITelvarenDynamicValue<TelvarenCondition> ValueProperty =
			new TelvarenDynamicValue<TelvarenCondition>("Value", TelvarenCondition.Disabled, null, null);

		public TelvarenAlignment CheckboxAlignment = TelvarenAlignment.Invalid;

		/// ****************************************************************************************
		/// <summary>
		/// The value set for a TelvarenCondition lets you know the true, false, or disabled state
		/// of this check box.
		/// </summary>
		/// ****************************************************************************************
		public TelvarenCondition Value
		{
			get { return ValueProperty.Value; }
			set { ValueProperty.Value = value; }
		}

		/// <summary>
		/// Check glyph drawn inside the box when checked; InternalDraw falls back to the resource
		/// image if this is set to null.
		/// </summary>
		private Image _image = Resources.BoxCheck;
		/// <summary>
		/// Default box background, a white to gray gradient anchored at the top center. It is
		/// painted only while the view is enabled.
		/// </summary>
		private TelvarenGradient _boxFill =
			new TelvarenGradient(Color.White, Color.Gray, TelvarenAlignment.TopCenter);
		/// <summary>
		/// Requested side in unscaled pixels. InternalDraw uses the full available height instead
		/// when this is 0 or scales to more than that height.
		/// </summary>
		private int _boxSize;

		/// ****************************************************************************************
		/// <summary>
		/// Constructs an object for the specified name.
		/// </summary>
		/// <param name="name">Specifies the new object's name, or <c>null</c> to use a default
		/// name.</param>
		/// ****************************************************************************************
		public TelvarenCheckBoxView(ITelvarenNamedItem name)
			: base(name)
		{
			// Configure background defaults for list items.
			IconIsTransparent = false;
			HorizontalIconAlignment = TelvarenHorizontalAlignment.Center;
			// Starts with an empty border rather than the default one; the box frame itself is
			// painted into the icon by CheckBoxImageInfo.GetImage.
			Border = TelvarenBorder.CreateEmpty();
			// Keeps _checked in step with ValueProperty: only Failed counts as checked, so
			// Disabled and every other condition show an empty box. An exception from the cast is
			// logged instead of propagating. The view is invalidated in either case, so the next
			// draw picks up the new state.
			ValueProperty.ValueChanged += delegate
				{
					try
					{
						_checked = ((TelvarenCondition)ValueProperty.Value == TelvarenCondition.Failed);
					}
					catch (Exception ex)
					{
						TelvarenApplication.LogCriticalException("PerformClickAction", ex);
					}
					OnInvalidated();
				};
		}

		/// ****************************************************************************************
		/// <summary>
		/// Constructs a default instance of this class.
		/// </summary>
		/// ****************************************************************************************
		public TelvarenCheckBoxView()
			: this(null)
		{ }

		/// ****************************************************************************************
		/// <summary>
		/// Default border for a check box is special in that the border parameters are not 
		/// configurable - it is drawn as part of the check image.
		/// </summary>
		/// ****************************************************************************************
		protected override TelvarenBorder CreateDefaultBorder()
		{
			// Same parameters that TelvarenCheckListItemView.CreateEmptyBorder uses for its child
			// check box.
			return new TelvarenBorder(TelvarenBorderShape.Tight, TelvarenBorderEffect.NorthWest, 0, 0, 4, false);
		}


		/// ****************************************************************************************
		/// <summary>
		/// Gets the specified properties.
		/// </summary>
		/// <returns>Returns a collection that contains the property description objects.</returns>
		/// ****************************************************************************************
		public override PropertyDescriptorCollection GetProperties()
		{
			// The collection is static, so the first call from any instance builds it and all
			// later calls reuse it. It holds the base class descriptors plus the IsChecked entry.
			if (__properties == null)
			{
				__properties = new TelvarenPropertyDescriptorCollection(
					base.GetProperties(), __propertyDescriptors);
			}
			return __properties;
		}

		private static TelvarenPropertyDescriptorCollection __properties;

		/// ****************************************************************************************
		/// <summary>
		/// Gets or sets the displayed image.
		/// </summary>
		/// ****************************************************************************************
		[Category("Appearance"), Description("Image to use for the check in the box.")]
		public Image CheckImage
		{
			get { return _image; }
			set
			{
				// Redraws only on a real change; assigning the same image instance again does
				// nothing.
				if (_image != value)
				{
					_image = value;
					OnInvalidated();
				}
			}
		}

		/// ****************************************************************************************
		/// <summary>
		/// Determines if the checkbox is currently selected or not.
		/// </summary>
		/// ****************************************************************************************
		[Category("Behavior"), Description("State of the check box.")]
		public bool Checked
		{
			// Reflects the drawn state, not the bound value. Setting this redraws with the new
			// state but leaves ValueProperty unchanged, and the next ValueProperty change
			// overwrites it.
			get { return _checked; }
			set
			{
				if (_checked != value)
				{
					_checked = value;
					OnInvalidated();
				}
			}
		}

		/// ****************************************************************************************
		/// <summary>
		/// Gets or sets the fill used for the background of the box.
		/// </summary>
		/// ****************************************************************************************
		[Category("Appearance"), Description("Gradient fill parameters for the check box."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TelvarenGradient BoxFill
		{
			get { return _boxFill; }
			set
			{
				// A changed fill triggers a redraw. Because the fill's two colors and direction
				// are part of the image cache key, the next draw fetches a different cached box.
				if (_boxFill != value)
				{
					_boxFill = value;
					OnInvalidated();
				}
			}
		}

		/// ****************************************************************************************
		/// <summary>
		/// Gets or sets the displayed size of the box (or 0 to auto-size).
		/// </summary>
		/// ****************************************************************************************
		[Category("Appearance"), Description("Size of the check box in pixels (0 to auto-size).")]
		public int BoxSize
		{
			get { return _boxSize; }
			set
			{
				// A new size takes effect on the next draw; InternalDraw decides how 0 and
				// oversized values fall back to the available height.
				if (_boxSize != value)
				{
					_boxSize = value;
					OnInvalidated();
				}
			}
		}

		/// ****************************************************************************************
		/// <summary>
		/// Gets or sets the border used for the view.
		/// </summary>
		/// <remarks>Borders for check boxes must be zero-width to maximize the displayed 
		/// checkbox.</remarks>
		/// ****************************************************************************************
		public override TelvarenBorder Border
		{
			// Only the setter is overridden, so reads go to the base property. The inequality test
			// skips base.Border when the current border is assigned again.
			set
			{
				if (Border != value)
				{
					base.Border = value;
				}
			}
		}

		private bool _checked;

		public override bool OnMouseDown(
			TelvarenVector2F location,
			TelvarenMouseButtons buttons,
			int clicks,
			TelvarenModifierKeys modifiers)
		{
			// A disabled view does nothing here, but the method still returns true below, so this
			// view always claims the press.
			if (Enabled)
			{
				// A secured box asks the logon service first and toggles only if the callback
				// reports approval. If no logon service is found, nothing happens.
				if (Secured)
				{
					ITelvarenLogonService service = GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService;
					if (service != null)
					{
						service.RequestAuthorization(
							delegate(bool bGoAhead)
							{
								if (bGoAhead)
								{
									Value = (Value == TelvarenCondition.Failed) ? TelvarenCondition.Disabled : TelvarenCondition.Failed;
									OnClick();
								}
							}
						);
					}
				}
				else
				{
					// Failed (checked) becomes Disabled (unchecked), and any other condition
					// becomes Failed. For example, Disabled becomes Failed, and the ValueChanged
					// handler then sets _checked to true and invalidates the view.
					Value = (Value == TelvarenCondition.Failed) ? TelvarenCondition.Disabled : TelvarenCondition.Failed;
					OnClick();
				}
			}

			return true;
		}

		public override bool OnMouseUp(
			TelvarenVector2F location,
			TelvarenMouseButtons buttons,
			TelvarenModifierKeys modifiers)
		{
			// Claims every release, since the toggle already happened on mouse down.
			return true;
		}

		/// <summary>
		/// Cache key and renderer for box images. GetHashCode uses only the side length, checked
		/// and enabled, and Equals compares all three, so equal keys always hash alike. Keys that
		/// differ only in fill or image share a hash bucket.
		/// </summary>
		private struct CheckBoxImageInfo
		{
			/// <summary>
			/// Static, so one cache serves every check box view; GetImage reads and fills it only
			/// inside a lock on this dictionary.
			/// </summary>
			static private Dictionary<CheckBoxImageInfo, ITelvarenImage> __imageCache =
				new Dictionary<CheckBoxImageInfo, ITelvarenImage>();

			public readonly TelvarenGradient BoxFill;
			public readonly bool Enabled;
			public readonly bool Checked;
			public readonly Image CheckImage;
			public readonly int SideLength;

			public CheckBoxImageInfo(
				TelvarenGradient fill, bool isEnabled, bool isChecked, Image image, int sideLength)
			{
				SideLength = sideLength;
				Checked = isChecked;
				Enabled = isEnabled;
				BoxFill = fill;
				CheckImage = image;
			}

			public CheckBoxImageInfo(CheckBoxImageInfo copy)
			{
				CheckImage = copy.CheckImage;
				SideLength = copy.SideLength;
				Checked = copy.Checked;
				Enabled = copy.Enabled;
				BoxFill = copy.BoxFill;
			}

			/// <summary>
			/// Returns the cached image for this exact key, or renders it once under the lock. The
			/// render draws a 2-pixel gray 3D frame, then the gradient fill if enabled, then the
			/// check glyph if checked. The glyph is grayed when disabled, scaled down to fit and
			/// centred.
			/// </summary>
			public ITelvarenImage GetImage()
			{
				ITelvarenImage output;
				lock (__imageCache)
				{
					if (!__imageCache.TryGetValue(this, out output))
					{
						// Create the box image
						output =
							new TelvarenImage(new TelvarenVector2(SideLength, SideLength), TelvarenPixelFormat.Bpp32Argb);
						using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(output))
						{
							// Draw the box; borders first.
							TelvarenRectangleF bounds = output.Bounds;
							TelvarenDrawing.Draw3DSquareRectangle(
								surface, bounds, 2, Cognex.Telvaren.Drawing.TelvarenColors.Gray, false, true, true, false);
							// Moves the inner area in past the 2-pixel frame drawn just above, so
							// the fill and the glyph don't cover it.
							bounds.Shrink(2);
							if (Enabled)
							{
								TelvarenDrawing.GradientFill(surface, bounds, BoxFill);
							}
							if (Checked)
							{
								ITelvarenImage image = TelvarenImage.CacheBitmap((Bitmap)CheckImage);
								if (!Enabled)
								{
									// A disabled, checked box gets a gray copy of the glyph; the
									// top-left pixel color and the two numbers are passed straight
									// to CreateGrayImage.
									image = TelvarenImage.CreateGrayImage(image, image.GetPixel(new TelvarenVector2F(0f, 0f)), 192, 80);
								}
								TelvarenRectangleF imgDimensions = image.Bounds;
								float scale = TelvarenDrawing.GetImageScale(bounds, imgDimensions);
								// The glyph only ever shrinks. If GetImageScale returns 0.5 for a
								// 40 by 40 glyph, it is drawn at 20 by 20; with a scale of 1 or
								// more the glyph keeps its own size.
								if (scale < 1F)
								{
									imgDimensions.SizeX *= scale;
									imgDimensions.SizeY *= scale;
								}
								TelvarenVector2F position = TelvarenDrawing.GetContentLocation(
									TelvarenAlignment.MiddleCenter, bounds, imgDimensions.Size);
								TelvarenRectangleF dest = new TelvarenRectangleF(position, imgDimensions.Size);
								surface.DrawImageTransparent(image, dest, image.Bounds,
															 Cognex.Telvaren.Drawing.TelvarenColors.Empty);
							}
						}

						output.AddReference();
						__imageCache.Add(this, output);
					}
				}
				return output;
			}

			public override bool Equals(object obj)
			{
				CheckBoxImageInfo other = (CheckBoxImageInfo)obj;
				return
					other.BoxFill.Color1 == BoxFill.Color1 &&
					other.BoxFill.Color2 == BoxFill.Color2 &&
					other.BoxFill.FillFrom == BoxFill.FillFrom &&
					other.Enabled == Enabled &&
					other.Checked == Checked &&
					other.CheckImage == CheckImage &&
					other.SideLength == SideLength;
			}
			public override int GetHashCode()
			{
				// Side length sits above the two flag bits. For example, side 20, checked and
				// enabled gives (20 << 8) | 1 | 2 = 5123.
				return (SideLength << 8) | (Checked ? 0x1 : 0x0) | (Enabled ? 0x2 : 0x0);
			}
		}

		protected override void InternalDraw(ITelvarenSurface surface)
		{
			// Update the displayed image, which is bound to a single instance of TelvarenCheckBoxView.
			// The underlying image is shared between multiple instances of TelvarenCheckBoxView.
			TelvarenRectangleF clientBounds = ClientBounds;
			clientBounds.Shrink(Border.IndentSize);
			int width = (int)clientBounds.SizeX;
			// The height is capped by the width so the box stays square inside the client area.
			int height = (int)Math.Min(clientBounds.SizeY, width);
			// Example: if the shrunk client area is 36 by 26, height is 26. With BoxSize 0 the
			// side is 26. With BoxSize 16 at DrawingScale 1 it is 16. With BoxSize 20 at
			// DrawingScale 1.5 it rounds to 30, exceeds 26, and falls back to 26.
			int sideLength = (int)Math.Round(_boxSize * DrawingScale);
			sideLength = (sideLength > 0 && sideLength <= height)
				? sideLength
				: height;

			Image checkImage = (_image != null)
				? _image
				: Resources.BoxCheck;

			// Twice the border size is taken off the side before rendering. The icon must be
			// assigned before base.InternalDraw runs, because the base call paints it.
			Icon = new CheckBoxImageInfo(
				_boxFill, Enabled, _checked, checkImage, sideLength - (Border.Size * 2)).GetImage();
			base.InternalDraw(surface);
		}

		public override IRawElementProviderFragment Provider
		{
			get
			{
				// The automation provider is created by type name on the first request and reused
				// afterwards.
				if (ProviderFragment == null)
				{
					ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenCheckBoxViewProvider");
				}
				return ProviderFragment;
			}
		}
	}
}
