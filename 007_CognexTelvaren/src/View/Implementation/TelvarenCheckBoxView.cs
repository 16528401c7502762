/*
 * Draws a check box as an icon image beside the inherited text view and toggles its condition
 * value on mouse down. Clicks, the `Value` property and property-descriptor binding all write
 * `ValueProperty`. Its change handler mirrors the result into `_checked` and invalidates the view.
 * On each draw, `InternalDraw` sizes the box from the client area and `BoxSize`. It then fetches
 * the box bitmap from a static cache shared by every instance, keyed on fill colours, enabled
 * state, checked state, mark image and side length, and hands it to the base class as `Icon`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Automation.Provider;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// View for ITelvarenCheckBox
	/// </summary>
	public class TelvarenCheckBoxView : TelvarenTextView
	{
		/// <summary>
		/// Value property
		/// </summary>
		public readonly ITelvarenDynamicValue<TelvarenCondition> ValueProperty =
			new TelvarenDynamicValue<TelvarenCondition>("Value", TelvarenCondition.False, null, null);
		/// <summary>
		/// Exposes `ValueProperty` to the property-descriptor machinery under the name "IsChecked",
		/// with False as its default.
		/// </summary>
		private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new [] {
				new TelvarenPropertyDescriptor<TelvarenCheckBoxView, TelvarenCondition>("IsChecked", obj => obj.ValueProperty, TelvarenCondition.False),
			   };

		/// <summary>
		/// Style
		/// </summary>
		public TelvarenAlignment CheckboxAlignment = TelvarenAlignment.Unspecified;

		/// <summary>
		/// Set only when the value is exactly True, so any other condition draws the box unchecked.
		/// </summary>
		private bool _checked;
		private System.Drawing.Image _image = Properties.Resources.BoxCheck;
		private TelvarenGradient _boxFill = new TelvarenGradient(System.Drawing.Color.White, System.Drawing.Color.Gray, TelvarenAlignment.TopLeft);
		private int _boxSize;
		private static Cognex.Telvaren.Data.Implementation.TelvarenPropertyDescriptorCollection __properties;
		/// <summary>
		/// Shared by all check box views and guarded by a lock in `GetImage`; no code here removes
		/// entries, so each distinct look is built once and kept.
		/// </summary>
		private static readonly Dictionary<CheckBoxImageInfo, ITelvarenImage> __imageCache = new Dictionary<CheckBoxImageInfo, ITelvarenImage>();

		/// <summary>
		/// Cache key describing one rendered look of the box; `Equals` and `GetHashCode` define
		/// when two draws can share a bitmap.
		/// </summary>
		private struct CheckBoxImageInfo
		{
			public readonly TelvarenGradient BoxFill;
			public readonly bool Enabled;
			public readonly bool Checked;
			public readonly System.Drawing.Image CheckImage;
			public readonly int SideLength;

			internal CheckBoxImageInfo(TelvarenGradient fill, bool isEnabled, bool isChecked, System.Drawing.Image image, int sideLength)
			{
				SideLength = sideLength;
				Checked = isChecked;
				Enabled = isEnabled;
				BoxFill = fill;
				CheckImage = image;
			}

			internal CheckBoxImageInfo(CheckBoxImageInfo copy)
			{
				CheckImage = copy.CheckImage;
				SideLength = copy.SideLength;
				Checked = copy.Checked;
				Enabled = copy.Enabled;
				BoxFill = copy.BoxFill;
			}

			/// <summary>
			/// Looks the key up under the cache lock and, on a miss, renders a square ARGB image of
			/// `SideLength` pixels and stores it before returning.
			/// </summary>
			public ITelvarenImage GetImage()
			{
				ITelvarenImage image;
				lock (__imageCache)
				{
					if (!__imageCache.TryGetValue(this, out image))
					{
						image = new TelvarenImage(new TelvarenVector2(this.SideLength, this.SideLength), TelvarenPixelFormat.Format32bppArgb);
						using (ITelvarenSurface drawSurface = TelvarenDrawing.CreateSurface(image))
						{
							var r = image.Bounds;
							// Draws a 2-pixel frame, and the shrink that follows keeps the fill
							// and mark inside it.
							TelvarenDrawing.Draw3DSquareRectangle(drawSurface, r, 2, TelvarenColors.Gray, false, true, true, false);
							r.Shrink(2);
							// A disabled box is left with no gradient fill.
							if (Enabled)
							{
								TelvarenDrawing.GradientFill(drawSurface, r, BoxFill);
							}
							if (Checked)
							{
								var image2 = TelvarenImage.CacheBitmap((System.Drawing.Bitmap)CheckImage);
								// A disabled mark is converted to gray, passing the mark's
								// top-left pixel along with the fixed 192 and 80 arguments.
								if (!Enabled)
								{
									image2 = TelvarenImage.CreateGrayImage(image2, image2.GetPixel(TelvarenVector2F.Empty), 192, 80);
								}
								// The mark is only scaled down to fit the box, never enlarged; for
								// example, a scale of 0.5 halves a 32x32 mark to 16x16.
								var r2 = image2.Bounds; var scale = TelvarenDrawing.GetImageScale(r, r2); if (scale < 1) { r2.SizeX *= scale; r2.SizeY *= scale; }
								// Pulling the right edge in by half the spare width centres the mark.
								var rc = r; rc.Shrink((int)((r.SizeX - r2.SizeX) / 2));
								var loc = TelvarenDrawing.GetContentLocation(TelvarenAlignment.RightMiddle, rc, r2.Size);
								var dr = new TelvarenRectangleF(loc, r2.Size);
								drawSurface.DrawImageTransparent(image2, dr, image2.Bounds, TelvarenColors.Empty);
							}
						}
						// The image gets an extra reference before the cache stores it, so the
						// cached copy is counted alongside the one returned.
						image.AddReference();
						__imageCache.Add(this, image);
					}
				}

				return image;
			}

			/// <summary>
			/// Fill is compared by its two colours and direction, but the mark image by reference,
			/// so two equal bitmaps that are separate objects give separate cache entries.
			/// </summary>
			public override bool Equals(object obj)
			{
				var bII = (CheckBoxImageInfo)obj;
				return bII.BoxFill.Color1 == BoxFill.Color1
					&& bII.BoxFill.Color2 == BoxFill.Color2
					&& bII.BoxFill.FillFrom == BoxFill.FillFrom
					&& bII.Enabled == Enabled
					&& bII.Checked == Checked
					&& ReferenceEquals(bII.CheckImage, CheckImage)
					&& bII.SideLength == SideLength;
			}

			public override int GetHashCode()
			{
				// Uses only side length and the two flags, so keys that are equal always hash
				// equal; for example, side 16, checked and enabled gives 4096 | 1 | 2 = 4099.
				return this.SideLength << 8 | (Checked ? 1 : 0) | (Enabled ? 2 : 0);
			}
		}

		/// <summary>
		/// Constructor with explicit name
		/// </summary>
		/// <param name="name"></param>
		public TelvarenCheckBoxView(ITelvarenNamedItem name)
			: base(name)
		{
			this.IconIsTransparent = false;
			this.HorizontalIconAlignment = TelvarenHorizontalAlignment.Left;
			this.Border = TelvarenBorder.CreateEmpty();
			// Keeps `_checked` in step with every write to `ValueProperty`, whether it comes from
			// a click, the `Value` setter or a binding, and repaints.
			this.ValueProperty.ValueChanged += delegate
			{
				try { _checked = ValueProperty.Value == TelvarenCondition.True; }
				catch (Exception ex)
				{ TelvarenApplication.LogCriticalException("PerformClickAction", ex); }
				this.OnInvalidated();
			};
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public TelvarenCheckBoxView()
			: this(null)
		{ }

		/// <summary>
		/// Create a default border for this view.
		/// </summary>
		/// <returns></returns>
		protected override TelvarenBorder CreateDefaultBorder()
		{
			return new TelvarenBorder(TelvarenBorderShape.Retained, TelvarenBorderEffect.None, 0, 0, 4, false);
		}

		/// <summary>
		/// Return the list of properties
		/// </summary>
		/// <returns></returns>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties()
		{
			// Built once from the base descriptors plus "IsChecked" and then shared by all
			// instances through the static field.
			if (__properties == null)
				__properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
			return __properties;
		}

		/// <summary>
		/// The checkbox's value
		/// </summary>
		public TelvarenCondition Value
		{
			get { return ValueProperty.Value; }
			set { ValueProperty.Value = value; }
		}

		/// <summary>
		/// The image used to indicate that the box is checked
		/// </summary>
		public System.Drawing.Image CheckImage
		{
			get { return _image; }
			set
			{
				if (_image != value)
				{
					_image = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Indicates that the box is currently checked
		/// </summary>
		public bool Checked
		{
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


		/// <summary>
		/// Indicates how the box should be filled
		/// </summary>
		public TelvarenGradient BoxFill
		{
			get { return _boxFill; }
			set
			{
				if (_boxFill != value)
				{
					_boxFill = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Indicates the size of the box
		/// </summary>
		public int BoxSize
		{
			get { return _boxSize; }
			set
			{
				if (_boxSize != value)
				{
					_boxSize = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Set the border only when it changes.
		/// </summary>
		public override TelvarenBorder Border
		{
			// Forwards to the base only on a real change, which avoids needless border updates
			// such as the one made in the constructor.
			set { if (Border != value) base.Border = value; }
		}

		/// <summary>
		/// Process the click event
		/// </summary>
		/// <param name="location"></param>
		/// <param name="buttons"></param>
		/// <param name="clicks"></param>
		/// <param name="modifiers"></param>
		/// <returns></returns>
		public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
		{
			// Returns true even when disabled, so the press is always consumed.
			if (Enabled)
			{
				if (Secured)
				{
					// If no logon service is found, a secured box ignores the click.
					var LogonService = this.GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService;
					if (LogonService != null)
					{
						LogonService.RequestAuthorization(delegate(bool bGoAhead)
						{
							if (bGoAhead)
							{
								// The toggle runs inside the authorization callback, only when it
								// grants permission; True becomes False and any other condition
								// becomes True.
								Value = Value == TelvarenCondition.True ? TelvarenCondition.False : TelvarenCondition.True; ;
								OnClick();
							}
						});
					}
				}
				else
				{
					Value = Value == TelvarenCondition.True ? TelvarenCondition.False : TelvarenCondition.True;
					OnClick();
				}
			}
			return true;
		}

		/// <summary>
		/// Process the MouseUp hevent
		/// </summary>
		/// <param name="location"></param>
		/// <param name="buttons"></param>
		/// <param name="modifiers"></param>
		/// <returns></returns>
		public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
		{
			return true;
		}

		/// <summary>
		/// Draw the view to the provided rectangle.
		/// </summary>
		/// <param name="surface"></param>
		protected override void InternalDraw(ITelvarenSurface surface)
		{
			var telvarenIntRect = ClientBounds;
			telvarenIntRect.Shrink(Border.IndentSize);
			int width = (int)telvarenIntRect.SizeX;
			int height = (int)telvarenIntRect.SizeY;
			int minLength = Math.Min(height, width);
			int boxLength = (int)Math.Round(_boxSize * DrawingScale);
			int size = boxLength <= 0 || boxLength > minLength ? minLength : boxLength;
			// A null `CheckImage` falls back to the built-in check mark.
			var image = _image == null ? Properties.Resources.BoxCheck : _image;
			// Asks for a new image on every draw, which is cheap after the first because matching
			// keys return the cached bitmap. The side excludes the border on both sides; for
			// example, size 18 with border size 1 gives 16.
			Icon = new CheckBoxImageInfo(_boxFill, Enabled, _checked, image, size - Border.Size * 2).GetImage();
			base.InternalDraw(surface);
		}

		/// <summary>
		/// Return Cognex.Telvaren.Controls.UIA.View.TelvarenCheckBoxViewProvider
		/// </summary>
		public override IRawElementProviderFragment Provider
		{
			// Created on first access from the provider's type name and then reused.
			get { return ProviderFragment ?? (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenCheckBoxViewProvider")); }
		}
	}
}
