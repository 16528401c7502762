/*
 * Defines the enumerations shared with the native display layer, and Registration_ registers each
 * one of them by its native name. MouseButtonConstants and KeyStateConstants are [Flags] types
 * with one bit per member, so several buttons or keys combine with bitwise OR, for example Left |
 * Middle = 0x5. The other enums are plain choices numbered from zero.
 */
using System;

namespace MivaNix.Display {
	[Flags]
	public enum MouseButtonConstants : uint {
		/// <summary>
		/// None is zero, so HasFlag(None) is true for every value; test for no buttons with == None
		/// instead.
		/// </summary>
		None = (0x0u),
		Left = (0x1u),
		Right = (0x2u),
		Middle = (0x4u)
	}

	[Flags]
	public enum KeyStateConstants : uint {
		None = (0x0u),
		Shift = (0x1u),
		Control = (0x2u),
		Alt = (0x4u),
		Enter = (0x8u),
		Escape = (0x10u),
		Space = (0x20u),
		Back = (0x40u),
		Up = (0x80u),
		Down = (0x100u),
		Left = (0x200u),
		Right = (0x400u)
	}

	public enum DisplayZOrderConstants : int {
		Front = (0x0),
		Back = (0x1)
	}

	public enum DisplayColorMapPredefinedConstants : int {
		None = (0x0),
		Grey = (0x1),
		Thermal = (0x2),
		Height = (0x3),
		Custom = (0x4)
	}

	public enum DisplayPanAnchorConstants : int {
		Absolute = (0x0),
		Relative = (0x1)
	}

	public enum DisplayScalingMethodConstants : int {
		Integer = (0x0),
		Continuous = (0x1),
		ContinuousBilinear = (0x2)
	}

	public enum DisplayMouseModeConstants : int {
		Pointer = (0x0),
		Pan = (0x1),
		ZoomIn = (0x2),
		ZoomOut = (0x3),
		UserDefined = (0x4),
		Touch = (0x5)
	}

	public enum DisplayMouseWheelModeConstants : int {
		None = (0x0),
		Zoom1 = (0x1),
		Zoom2 = (0x2),
		/// <summary>
		/// Zoom is an alias holding the same value as Zoom1, so converting the value 1 back to a
		/// name may give either one.
		/// </summary>
		Zoom = Zoom1
	}

	public enum DisplayMouseCursorConstants : int {
		Pointer = (0x0),
		Attention = (0x1),
		PanUp = (0x2),
		PanDown = (0x3),
		ZoomIn = (0x4),
		ZoomOut = (0x5),
		UserDefined = (0x6)
	}

	public enum DisplayContentBitmapConstants : int {
		Image = (0x0),
		Display = (0x1),
		Custom = (0x2)
	}

	public enum DisplayFitModeConstants : int {
		ImageOnly = (0x0),
		GraphicsOnly = (0x1),
		ImageAndGraphics = (0x2)
	}

	public enum ImageFileFormatConstants : int {
		Bmp8 = (0x0),
		Bmp24 = (0x1),
		Png = (0x2),
		Jpg = (0x3)
	}
} // end namespace MivaNix.Display
