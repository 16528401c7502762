/*
 * Supplies every color the display uses for cells, headers, borders and grid lines, and switches
 * many of them to black, white or grays when Monochrome is set. GetColor maps a
 * SolmetorDisplayColor role to a color. Control-style roles go through GetDrawColor, which
 * averages in the tint that GetBlendColor picks from the reference-range editing state and the
 * selection state, and then converts the result to gray in monochrome mode. All eight display
 * values it reads are passed to the base class as dependencies. Both Update and a real change of
 * Monochrome raise OnChanged.
 */
using System;
using System.Drawing;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	//-----------------------------------------------------------------------------
	internal sealed class DisplayColors : DynamicValueComputed
	{
		//---------------------------------------------------------------------------
		public static readonly Color DefaultForeColor = Color.FromArgb(255, 0, 0, 0x80);

		//---------------------------------------------------------------------------
		public DisplayColors(
			DisplayGridOpacityNow gridOpacityNow,
			DisplayShowSelectionBackgroundNow showSelectionBackgroundNow,
			DisplayShowSelection showSelection,
			DisplayCurrentCell currentCell,
			DisplaySelectedRange selectedRange,
			DisplayFocused focused,
			DisplayStateStack stateStack,
			DisplayReferenceDestination referenceDestination)
			: base(new DynamicValue[]
				{
					gridOpacityNow,
					showSelectionBackgroundNow,
					showSelection,
					currentCell,
					selectedRange,
					focused,
					stateStack,
					referenceDestination,
				})
		{
			// The same objects handed to the base class are kept here so the color getters can
			// read their current values directly.
			mGridOpacityNow = gridOpacityNow;
			mShowSelectionBackgroundNow = showSelectionBackgroundNow;
			mShowSelection = showSelection;
			mCurrentCell = currentCell;
			mSelectedRange = selectedRange;
			mFocused = focused;
			mStateStack = stateStack;
			mReferenceDestination = referenceDestination;
		}

		//---------------------------------------------------------------------------
		public bool Monochrome
		{
			get
			{
				return mMonochrome;
			}
			set
			{
				// Only a real change raises OnChanged, so setting the same value twice doesn't
				// notify listeners again.
				if (mMonochrome != value)
				{
					mMonochrome = value;
					OnChanged();
				}
			}
		}

		//---------------------------------------------------------------------------
		private Color GetBlendColor(SolmetorCellLocation location)
		{
			// Reference-destination highlighting takes priority over selection: while reference
			// ranges are being edited, either directly or from a dialog, a destination cell is
			// tinted pink and the selection is not considered.
			if ( mStateStack.EditingReferenceRanges || mStateStack.DialogEditingReferenceRanges)
			{
				if (mReferenceDestination.Value.Contains(location))
				{
					return Color.Pink;
				}
			}
			// Selection tinting needs both the selection background and the selection itself to be
			// shown; otherwise Color.Empty is returned, meaning no tint.
			if ( mShowSelectionBackgroundNow.Value && mShowSelection.Value )
			{
				bool focused = location == mCurrentCell.Value;
				// && binds tighter than ||, so this reads as two cases. The current cell is tinted
				// only when the display lacks focus and no open dialog holds the focus. Any other
				// cell is tinted when it lies in the selected range. A focused display therefore
				// leaves its current cell untinted.
				if ( focused && !mFocused.Value &&
					(!mStateStack.Dialog || mStateStack.StateInfo.Dialog == null || !mStateStack.StateInfo.Dialog.ContainsFocus) ||
					!focused && mSelectedRange.Value.Contains(location))
				{
					return this.BackColorSelected;
				}
			} // End If
			return Color.Empty;
		}

		//---------------------------------------------------------------------------
		public Color GetDrawColor(SolmetorCellLocation location, Color color)
		{
			// Color.Empty from GetBlendColor means the cell gets no tint and the base color passes
			// through unchanged.
			Color blendColor = this.GetBlendColor(location);

			if ( blendColor != Color.Empty )
			{
				// Example: ControlShadowColor (0,0,128) blended with BackColorSelected
				// (182,202,234) averages each channel with integer division, giving (91,101,181).
				color = BlendColors(color, blendColor);
			}

			if ( Monochrome )
			{
				// Monochrome is applied after blending, and also when there is no tint.
				// GetBrightness gives the HSL lightness, about (largest + smallest channel) / 2 on
				// a 0–1 scale, so a color whose channels span 100 to 200 becomes a gray near 150.
				// The cast truncates.
				int brightness = (int) (color.GetBrightness() * 255);
				color = Color.FromArgb(brightness, brightness, brightness);
			}
			return (color);
		}

		//---------------------------------------------------------------------------
		internal static Color BlendColors(Color c1, Color c2)
		{
			// Plain per-channel average; the three-argument FromArgb makes the result fully
			// opaque, so the alpha of both inputs is dropped.
			return Color.FromArgb((c1.R + c2.R) / 2, (c1.G + c2.G) / 2, (c1.B + c2.B) / 2);
		}

		//---------------------------------------------------------------------------
		public Color GetColor(
			SolmetorDisplayColor color,
			SolmetorCellLocation location,
			SolmetorCellTag tag)
		{
			// Only the Control* roles and CommentFlag go through GetDrawColor and pick up
			// selection tinting and gray conversion. The other listed roles return fixed or
			// state-based colors directly, and any unlisted role falls through to white.
			switch (color)
			{
				case SolmetorDisplayColor.Foreground:
					return ForeColorEnabled;
				case SolmetorDisplayColor.ForegroundDisabled:
					return ForeColorDisabled;
				case SolmetorDisplayColor.Hot:
					return Color.Orange;
				case SolmetorDisplayColor.Background:
					// Background depends on the same two flags as selection tinting. Inside the
					// selected range, the current cell gets BackColorCurrent and every other cell
					// gets BackColorSelected. Outside the range, or when the selection isn't
					// shown, TransparentColor is used.
					if (mShowSelectionBackgroundNow.Value && mShowSelection.Value)
					{
						if (mSelectedRange.Value.Contains(location))
						{
							if (location != mCurrentCell.Value)
							{
								return BackColorSelected;
							}
							else
							{
								return BackColorCurrent;
							}
						}
						else
						{
							return TransparentColor;
						}
					}
					else
					{
						return TransparentColor;
					}
				case SolmetorDisplayColor.ControlLtHighlight:
					return this.GetDrawColor(location, ControlLtHighlightColor);
				case SolmetorDisplayColor.ControlHighlight:
					return this.GetDrawColor(location, ControlHighlightColor);
				case SolmetorDisplayColor.ControlShadow:
					return this.GetDrawColor(location, ControlShadowColor);
				case SolmetorDisplayColor.ControlDkShadow:
					return this.GetDrawColor(location, ControlDkShadowColor);
				case SolmetorDisplayColor.CommentFlag:
					return this.GetDrawColor(location, Color.Red);
				case SolmetorDisplayColor.SelectionBlend:
					// Returns the raw tint, which can be Color.Empty when the cell has none.
					return this.GetBlendColor(location);
				default:
					return Color.White;
			}
		}

		//---------------------------------------------------------------------------
		public Color ImageBackColor
		{
			get
			{
				return Color.FromArgb(255, 0x40, 0x40, 0x40);
			}
		}

		//---------------------------------------------------------------------------
		public Color ForeColorEnabled
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0, 0, 0);
				}
				else
				{
					return DefaultForeColor;
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color ForeColorEnabledSelected
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0, 0, 0);
				}
				else
				{
					return DefaultForeColor;
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color ForeColorDisabled
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0, 0, 0);
				}
				else
				{
					return Color.FromArgb(255, 0x60, 0x60, 0x60);
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color ForeColorDisabledSelected
		{
			get
			{
				// Unlike the other foreground colors, this one doesn't depend on Monochrome.
				return Color.FromArgb(255, 0xC0, 0xC0, 0xC0);
			}

		}

		//---------------------------------------------------------------------------
		public Color BackColorCurrent
		{
			get
			{
				// In monochrome mode both the current-cell background and the selected background
				// are black.
				if (Monochrome)
				{
					return Color.FromArgb(255, 0, 0, 0);
				}
				return Color.FromArgb(255, 255, 255, 255);
			}
		}

		//---------------------------------------------------------------------------
		public Color BackColorSelected
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0, 0, 0);
				}
				return Color.FromArgb(255, 182, 202, 234);
			}
		}

		//---------------------------------------------------------------------------
		public Color TransparentColor
		{
			get
			{
				// Below full grid opacity the transparent color is (254,254,254) rather than pure
				// white, so the two opacity cases yield different background values.
				if (mGridOpacityNow.Value < 1.0)
				{
					return Color.FromArgb(0xfe, 0xfe, 0xfe);
				}
				else
				{
					return Color.FromArgb(0xff, 0xff, 0xff);
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color ControlLtHighlightColor
		{
			get
			{
				return Color.FromArgb(255, 208, 208, 208);
			}
		}

		//---------------------------------------------------------------------------
		public Color ControlHighlightColor
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0x60, 0x60, 0x60);
				}
				else
				{
					return Color.FromArgb(255, 0, 0, 0xa0);
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color ControlShadowColor
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0x20, 0x20, 0x20);
				}
				else
				{
					return Color.FromArgb(255, 0, 0, 0x80);
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color ControlDkShadowColor
		{
			get
			{
				return (Color.FromArgb(255, 0, 0, 0));
			}
		}

		//---------------------------------------------------------------------------
		public Color GridLineColor
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0, 0, 0);
				}
				else
				{
					return Color.FromArgb(255, 160, 160, 200);
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color HeaderLineColor
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0, 0, 0);
				}
				else
				{
					return Color.FromArgb(255, 126, 125, 104);
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color HeaderLineColorSelected
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0, 0, 0);
				}
				else
				{
					return Color.FromArgb(255, 0, 0, 128);
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color GridBorderColor
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 0, 0, 0);
				}
				else
				{
					return Color.FromArgb(255, 113, 111, 100);
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color HeaderTextColor
		{
			get
			{
				return Color.FromArgb(255, 0, 0, 0);
			}
		}

		//---------------------------------------------------------------------------
		public Color HeaderBackColor
		{
			get
			{
				if (Monochrome)
				{
					return Color.FromArgb(255, 255, 255, 255);
				}
				else
				{
					return Color.FromArgb(255, 239, 235, 222);
				}
			}
		}

		//---------------------------------------------------------------------------
		public Color HeaderBackColorSelected
		{
			get
			{
				// When the selection background isn't shown, selected headers use the same color
				// as unselected ones.
				if (mShowSelectionBackgroundNow.Value)
				{
					if (Monochrome)
					{
						return Color.FromArgb(255, 0xd0, 0xd0, 0xd0);
					}
					else
					{
						return Color.FromArgb(255, 255, 192, 111);
					}
				}
				else
				{
					return HeaderBackColor;
				}
			}
		}

		//---------------------------------------------------------------------------
		protected override void Update()
		{
			// Nothing is cached here because every color is computed on demand in the getters, so
			// Update only raises OnChanged.
			OnChanged();
		}

		//---------------------------------------------------------------------------
		private bool mMonochrome;
		private readonly DisplayGridOpacityNow mGridOpacityNow;
		private readonly DisplayShowSelectionBackgroundNow mShowSelectionBackgroundNow;
		private readonly DisplayShowSelection mShowSelection;
		private readonly DisplayCurrentCell mCurrentCell;
		private readonly DisplaySelectedRange mSelectedRange;
		private readonly DisplayFocused mFocused;
		private readonly DisplayStateStack mStateStack;
		private readonly DisplayReferenceDestination mReferenceDestination;
	}
}
