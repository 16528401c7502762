using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using MivaNix;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.VisionInterop;
using Cognex.VisionPro.VisionInterop.Implementation.Resources;
using Cognex.VisionPro.VisionInterop.Implementation;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Contains static functions that convert between the VisionPro types and
	/// their MivaNix equivalents.
	/// </summary>
	public partial class CogCoreConverters
	{
		/// <summary>
		/// Makes an instance of the class MivaNix.IRegion corresponding to
		/// an instance of the class ICogRegion.
		/// </summary>
		public static MivaNix.IRegion MakeRegion(ICogRegion region)
		{
			// A null region converts to null rather than throwing, like every Make method here.
			if (region == null)
			{
				return null;
			}
			else
			{
				Type VisionProType = region.GetType();
				// Exact type equality is used, not "is", so a subclass of a listed shape is
				// rejected with ArgumentException instead of being converted as its base type.
				if (VisionProType == typeof(CogRectangleAffine))
				{
					return MakeRectangleAffine(region as CogRectangleAffine);
				}
				else if (VisionProType == typeof(CogRectangle))
				{
					return MakeRectangle(region as CogRectangle);
				}
				else if (VisionProType == typeof(CogCircle))
				{
					return MakeCircle(region as CogCircle);
				}
				else if (VisionProType == typeof(CogEllipse))
				{
					return MakeEllipse(region as CogEllipse);
				}
				else if (VisionProType == typeof(CogPolygon))
				{
					return MakePolygon(region as CogPolygon);
				}
				else if (VisionProType == typeof(CogCircularAnnulusSection))
				{
					return MakeCircularAnnulusSection(region as CogCircularAnnulusSection);
				}
				else if (VisionProType == typeof(CogEllipticalAnnulusSection))
				{
					return MakeEllipticalAnnulusSection(region as CogEllipticalAnnulusSection);
				}
				else
				{
					// Unsupported conversion type: Programmer error; throw ArgumentException.
					throw new ArgumentException(CogLocalizer.FormatString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkUnsupportedRegionType_1, VisionProType.ToString()), "region");
				}
			}
		}

		/// <summary>
		/// Makes an instance of the class ICogRegion corresponding to
		/// an instance of the class MivaNix.IRegion.
		/// </summary>
		public static ICogRegion MakeCogRegion(MivaNix.IRegion region)
		{
			if (region == null)
			{
				return null;
			}
			Type VisionType = region.GetType();
			// Exact type equality: a derived Vision region type falls through to the
			// ArgumentException below.
			if (VisionType == typeof(MivaNix.RectangleAffine))
			{
				return MakeCogRectangleAffine(region as MivaNix.RectangleAffine);
			}
			else if (VisionType == typeof(MivaNix.Rectangle))
			{
				return MakeCogRectangle(region as MivaNix.Rectangle);
			}
			else if (VisionType == typeof(MivaNix.Circle))
			{
				return MakeCogCircle(region as MivaNix.Circle);
			}
			else if (VisionType == typeof(MivaNix.Ellipse))
			{
				return MakeCogEllipse(region as MivaNix.Ellipse);
			}
			else if (VisionType == typeof(MivaNix.Polygon))
			{
				return MakeCogPolygon(region as MivaNix.Polygon);
			}
			else if (VisionType == typeof(MivaNix.CircularAnnulusSection))
			{
				return MakeCogCircularAnnulusSection(region as MivaNix.CircularAnnulusSection);
			}
			else if (VisionType == typeof(MivaNix.EllipticalAnnulusSection))
			{
				return MakeCogEllipticalAnnulusSection(region as MivaNix.EllipticalAnnulusSection);
			}
			else
			{
				// Unsupported conversion type: Programmer error; throw ArgumentException.
				throw new ArgumentException(CogLocalizer.FormatString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkUnsupportedRegionType_1, VisionType.ToString()), "region");
			}
		}

		#region IRegion Converters

		/// <summary>
		/// Makes an instance of the class MivaNix.RectangleAffine corresponding to
		/// an instance of the class CogRectangleAffine.
		/// </summary>
		public static MivaNix.RectangleAffine MakeRectangleAffine(CogRectangleAffine rectangle)
		{
			if (rectangle == null)
			{
				return null;
			}
			else
			{
				MivaNix.RectangleAffine visionRectangle = new MivaNix.RectangleAffine();
				// The shared graphic properties (color, line style, width, selected space,
				// visibility) are copied first, then the shape geometry, then the edit
				// permissions.
				GraphicInteractiveDeepCopyConverter(rectangle, visionRectangle, ConvertDirection.VisionProToVision);
				RectangleAffineDeepCopyConverter(rectangle, visionRectangle, ConvertDirection.VisionProToVision);
				// GraphicDOFEnable goes through its own flag mapping because the two enums are
				// separate types; bits with no mapped counterpart are dropped.
				visionRectangle.GraphicDOFEnable = MakeRectangleAffineDOFConstants(rectangle.GraphicDOFEnable);
				return visionRectangle;
			}
		}

		/// <summary>
		/// Makes an instance of the class CogRectangleAffine corresponding to
		/// an instance of the class MivaNix.RectangleAffine.
		/// </summary>
		public static CogRectangleAffine MakeCogRectangleAffine(MivaNix.RectangleAffine rectangle)
		{
			if (rectangle == null)
			{
				return null;
			}
			else
			{
				CogRectangleAffine visionProRectangle = new CogRectangleAffine();
				GraphicInteractiveDeepCopyConverter(visionProRectangle, rectangle, ConvertDirection.VisionToVisionPro);
				RectangleAffineDeepCopyConverter(visionProRectangle, rectangle, ConvertDirection.VisionToVisionPro);
				visionProRectangle.GraphicDOFEnable = MakeCogRectangleAffineDOFConstants(rectangle.GraphicDOFEnable);
				return visionProRectangle;
			}
		}

		#endregion IRegion Converters

		/// <summary>
		/// Makes an instance of the class MivaNix.Rectangle corresponding to
		/// an instance of the class CogRectangle.
		/// </summary>
		public static MivaNix.Rectangle MakeRectangle(CogRectangle rectangle) {
			if (null == rectangle)
				return null;

			MivaNix.Rectangle visionRectangle = new MivaNix.Rectangle();
			GraphicInteractiveDeepCopyConverter(rectangle, visionRectangle, ConvertDirection.VisionProToVision);
			RectangleDeepCopyConverter(rectangle, visionRectangle, ConvertDirection.VisionProToVision);
			visionRectangle.GraphicDOFEnable = MakeRectangleDOFConstants(rectangle.GraphicDOFEnable);
			return visionRectangle;
		}

		/// <summary>
		/// Makes an instance of the class CogRectangle corresponding to
		/// an instance of the class MivaNix.Rectangle.
		/// </summary>
		public static CogRectangle MakeCogRectangle(MivaNix.Rectangle rectangle) {
			if (null == rectangle)
				return null;

			CogRectangle visionProRectangle = new CogRectangle();
			GraphicInteractiveDeepCopyConverter(visionProRectangle, rectangle, ConvertDirection.VisionToVisionPro);
			RectangleDeepCopyConverter(visionProRectangle, rectangle, ConvertDirection.VisionToVisionPro);
			visionProRectangle.GraphicDOFEnable = MakeCogRectangleDOFConstants(rectangle.GraphicDOFEnable);
			return visionProRectangle;
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.Ellipse corresponding to
		/// an instance of the class CogEllipse.
		/// </summary>
		public static MivaNix.Ellipse MakeEllipse(CogEllipse ellipse) {
			if (null == ellipse)
				return null;

			MivaNix.Ellipse visionEllipse = new MivaNix.Ellipse();
			GraphicInteractiveDeepCopyConverter(ellipse, visionEllipse, ConvertDirection.VisionProToVision);
			EllipseDeepCopyConverter(ellipse, visionEllipse, ConvertDirection.VisionProToVision);
			visionEllipse.GraphicDOFEnable = MakeEllipseDOFConstants(ellipse.GraphicDOFEnable);
			return visionEllipse;
		}

		/// <summary>
		/// Makes an instance of the class CogEllipse corresponding to
		/// an instance of the class MivaNix.Ellipse.
		/// </summary>
		public static CogEllipse MakeCogEllipse(MivaNix.Ellipse ellipse) {
			if (null == ellipse)
				return null;

			CogEllipse visionProEllipse = new CogEllipse();
			GraphicInteractiveDeepCopyConverter(visionProEllipse, ellipse, ConvertDirection.VisionToVisionPro);
			EllipseDeepCopyConverter(visionProEllipse, ellipse, ConvertDirection.VisionToVisionPro);
			visionProEllipse.GraphicDOFEnable = MakeCogEllipseDOFConstants(ellipse.GraphicDOFEnable);
			return visionProEllipse;
		}


		#region CircularAnnulusSection Converters

		/// <summary>
		/// Makes an instance of the class MivaNix.CircularAnnulusSection corresponding to
		/// an instance of the class CogCircularAnnulusSection.
		/// </summary>
		public static MivaNix.CircularAnnulusSection MakeCircularAnnulusSection(CogCircularAnnulusSection circularAnnulusSection)
		{
			if (circularAnnulusSection == null)
			{
				return null;
			}
			else
			{
				MivaNix.CircularAnnulusSection visionCircularAnnulusSection = new MivaNix.CircularAnnulusSection();
				GraphicInteractiveDeepCopyConverter(circularAnnulusSection, visionCircularAnnulusSection, ConvertDirection.VisionProToVision);
				CircularAnnulusDeepCopyConverter(circularAnnulusSection, visionCircularAnnulusSection, ConvertDirection.VisionProToVision);
				visionCircularAnnulusSection.GraphicDOFEnable = MakeCircularAnnulusSectionDOFConstants(circularAnnulusSection.GraphicDOFEnable);
				return visionCircularAnnulusSection;
			}
		}

		/// <summary>
		/// Makes an instance of the class CogCircularAnnulusSection corresponding to
		/// an instance of the class MivaNix.CircularAnnulusSection.
		/// </summary>
		public static CogCircularAnnulusSection MakeCogCircularAnnulusSection(MivaNix.CircularAnnulusSection circularAnnulusSection)
		{
			if (circularAnnulusSection == null)
			{
				return null;
			}
			else
			{
				CogCircularAnnulusSection visionProCircularAnnulusSection = new CogCircularAnnulusSection();
				GraphicInteractiveDeepCopyConverter(visionProCircularAnnulusSection, circularAnnulusSection, ConvertDirection.VisionToVisionPro);
				CircularAnnulusDeepCopyConverter(visionProCircularAnnulusSection, circularAnnulusSection, ConvertDirection.VisionToVisionPro);
				visionProCircularAnnulusSection.GraphicDOFEnable = MakeCogCircularAnnulusSectionDOFConstants(circularAnnulusSection.GraphicDOFEnable);
				return visionProCircularAnnulusSection;
			}
		}

		#endregion CircularAnnulusSection Converters

		#region EllipticalAnnulusSection Converters

		/// <summary>
		/// Makes an instance of the class MivaNix.EllipticalAnnulusSection corresponding to
		/// an instance of the class CogEllipticalAnnulusSection.
		/// </summary>
		public static MivaNix.EllipticalAnnulusSection MakeEllipticalAnnulusSection(CogEllipticalAnnulusSection ellipticalAnnulusSection)
		{
			if (ellipticalAnnulusSection == null)
			{
				return null;
			}
			else
			{
				MivaNix.EllipticalAnnulusSection visionEllipticalAnnulusSection = new MivaNix.EllipticalAnnulusSection();
				GraphicInteractiveDeepCopyConverter(ellipticalAnnulusSection, visionEllipticalAnnulusSection, ConvertDirection.VisionProToVision);
				EllipticalAnnulusDeepCopyConverter(ellipticalAnnulusSection, visionEllipticalAnnulusSection, ConvertDirection.VisionProToVision);
				visionEllipticalAnnulusSection.GraphicDOFEnable = MakeEllipticalAnnulusSectionDOFConstants(ellipticalAnnulusSection.GraphicDOFEnable);
				return visionEllipticalAnnulusSection;
			}
		}

		/// <summary>
		/// Makes an instance of the class CogEllipticalAnnulusSection corresponding to
		/// an instance of the class MivaNix.EllipticalAnnulusSection.
		/// </summary>
		public static CogEllipticalAnnulusSection MakeCogEllipticalAnnulusSection(MivaNix.EllipticalAnnulusSection ellipticalAnnulusSection)
		{
			if (ellipticalAnnulusSection == null)
			{
				return null;
			}
			else
			{
				CogEllipticalAnnulusSection visionProEllipticalAnnulusSection = new CogEllipticalAnnulusSection();
				GraphicInteractiveDeepCopyConverter(visionProEllipticalAnnulusSection, ellipticalAnnulusSection, ConvertDirection.VisionToVisionPro);
				EllipticalAnnulusDeepCopyConverter(visionProEllipticalAnnulusSection, ellipticalAnnulusSection, ConvertDirection.VisionToVisionPro);
				visionProEllipticalAnnulusSection.GraphicDOFEnable = MakeCogEllipticalAnnulusSectionDOFConstants(ellipticalAnnulusSection.GraphicDOFEnable);
				return visionProEllipticalAnnulusSection;
			}
		}

		#endregion EllipticalAnnulusSection Converters

		/// <summary>Converts from CogGraphicLabel to GraphicLabel.</summary>
		public static MivaNix.GraphicLabel MakeGraphicLabel(CogGraphicLabel label) {
			if (null == label)
				return null;
			MivaNix.GraphicLabel visionLabel = new MivaNix.GraphicLabel();
			GraphicInteractiveDeepCopyConverter(label, visionLabel, ConvertDirection.VisionProToVision);

			visionLabel.Alignment = MakeGraphicLabelAlignmentConstants(label.Alignment);
			visionLabel.X = label.X;
			visionLabel.Y = label.Y;
			visionLabel.Rotation = label.Rotation;
			visionLabel.Offset = label.Offset;
			visionLabel.OffsetSpaceName = label.OffsetSpaceName;
			visionLabel.OffsetAngle = label.OffsetAngle;
			visionLabel.OffsetAngleSpaceName = label.OffsetAngleSpaceName;
			visionLabel.Text = label.Text;
			// Label backgrounds always get full alpha: Opaque maps to alpha 255 in MakeColor32,
			// unless the color is Transparent, which becomes ColorConstants.None.
			MivaNix.Color32 backColor = MakeColor32(label.BackgroundColor,
				CogMaskGraphicTransparencyConstants.Opaque);
			visionLabel.BackgroundColor = backColor;
			MivaNix.Color32 selectBackColor = MakeColor32(label.SelectedBackgroundColor,
				CogMaskGraphicTransparencyConstants.Opaque);
			visionLabel.SelectedBackgroundColor = selectBackColor;

			return visionLabel;
		}

		/// <summary>Converts from GraphicLabel to CogGraphicLabel.</summary>
		public static CogGraphicLabel MakeCogGraphicLabel(MivaNix.GraphicLabel label) {
			if (null == label)
				return null;
			CogGraphicLabel visionProLabel = new CogGraphicLabel();
			GraphicInteractiveDeepCopyConverter(visionProLabel, label, ConvertDirection.VisionToVisionPro);

			visionProLabel.Alignment = MakeCogGraphicLabelAlignmentConstants(label.Alignment);
			visionProLabel.X = label.X;
			visionProLabel.Y = label.Y;
			visionProLabel.Rotation = label.Rotation;
			visionProLabel.Offset = label.Offset;
			visionProLabel.OffsetSpaceName = label.OffsetSpaceName;
			visionProLabel.OffsetAngle = label.OffsetAngle;
			visionProLabel.OffsetAngleSpaceName = label.OffsetAngleSpaceName;
			visionProLabel.Text = label.Text;
			
			// The alpha of the Vision color is ignored here; only its RGB, or None, reaches the
			// VisionPro label.
			MivaNix.Color32 backColor = label.BackgroundColor;
			visionProLabel.BackgroundColor = MakeCogColorConstant(backColor);

			MivaNix.Color32 selectColor = label.SelectedBackgroundColor;
			visionProLabel.SelectedBackgroundColor = MakeCogColorConstant(selectColor);

			return visionProLabel;
		}

		/// <summary>Converts from CogMaskGraphic to MaskGraphic.</summary>
		public static MivaNix.MaskGraphic MakeMaskGraphic(CogMaskGraphic mask) {
			if (null == mask)
				return null;
			MivaNix.MaskGraphic visionMask = new MivaNix.MaskGraphic();
			GraphicInteractiveDeepCopyConverter(mask, visionMask, ConvertDirection.VisionProToVision);

			visionMask.Image = MakeImage8Grey(mask.Image);
			visionMask.OffsetX = mask.OffsetX;
			visionMask.OffsetY = mask.OffsetY;
			// One entry per possible 8-bit mask pixel value, 0 through 255, so the whole color and
			// transparency table is carried over.
			for (int i = 0; i < 256; ++i) {
				byte index = (byte)i;
				// Color and transparency are two tables on the VisionPro side but one Color32 with
				// alpha on the Vision side.
				MivaNix.Color32 result = MakeColor32(mask.GetColorMap(index),
					mask.GetTransparencyMap(index));
				visionMask.SetMaskColor(index, result);
			}
			return visionMask;
		}

		/// <summary>Converts from MaskGraphic to CogMaskGraphic.</summary>
		public static CogMaskGraphic MakeCogMaskGraphic(MivaNix.MaskGraphic mask) {
			if (null == mask)
				return null;
			CogMaskGraphic visionProMask = new CogMaskGraphic();
			GraphicInteractiveDeepCopyConverter(visionProMask, mask, ConvertDirection.VisionToVisionPro);
			
			visionProMask.Image = MakeCogImage8Grey(mask.Image);
			visionProMask.OffsetX = mask.OffsetX;
			visionProMask.OffsetY = mask.OffsetY;
			for (int i = 0; i < 256; ++i) {
				byte index = (byte)i;
				// Each Vision entry is split back into a color constant from its RGB and a
				// transparency constant from its alpha.
				MivaNix.Color32 color = mask.GetMaskColor(index);
				visionProMask.SetColorMap(index, MakeCogColorConstant(color));
				visionProMask.SetTransparencyMap(index,
					MakeCogMaskGraphicTransparencyConstant(color));
			}
			return visionProMask;
		}

		/// <summary>Converts from Color32 to CogColorConstants (includes an odd exception:
		/// Color32.None returns CogColorConstants.Transparent).</summary>
		public static CogColorConstants MakeCogColorConstant(MivaNix.Color32 color) {
			// None is tested before packing, so it never turns into a packed RGB value.
			if (color == MivaNix.ColorConstants.None)
				return CogColorConstants.Transparent;
			else
				return (CogColorConstants)((color.B << 8 | color.G) << 8 | color.R);
		}

		/// <summary>Converts from Color32 to CogMaskGraphicTransparencyConstants.</summary>
		public static CogMaskGraphicTransparencyConstants
			MakeCogMaskGraphicTransparencyConstant(MivaNix.Color32 color) {
			// Maps alpha 0..255 to transparency 100..0, rounded: A=255 gives 0.5 → 0, A=0 gives
			// 100.5 → 100, A=128 gives 100 − 50.196 + 0.5 → 50.
			int resultValue = (int)(100 - color.A / 2.55 + 0.5);
			// The uint cast folds a negative result into a huge value, so one comparison checks
			// both ends of 0..100.
			Debug.Assert((uint)resultValue <= 100,
				"Alpha value fell out of allowed [0, 100] range after conversion. Initial value: "
				+ color.A + ", Converted value: " + resultValue);
			return (CogMaskGraphicTransparencyConstants)resultValue;
		}

		/// <summary>Converts from CogColorConstants/CogMaskGraphicTransparencyConstants
		/// to Color32 (includes an odd exception: CogColorConstants.Transparent is a
		/// CogSolidColor and returns a Color32.None).</summary>
		public static MivaNix.Color32 MakeColor32(CogColorConstants color,
			CogMaskGraphicTransparencyConstants transparency) {
			// Transparent is handled first, so it never becomes a packed RGB color.
			if (color == CogColorConstants.Transparent)
				return MivaNix.ColorConstants.None;
			MivaNix.Color32 result = new MivaNix.Color32();
			result.A = 0;
			// Unpacks the same B<<16 | G<<8 | R layout that MakeCogColorConstant packs; the byte
			// casts keep only the low 8 bits of each shift.
			result.R = (byte)color;
			result.G = (byte)((int)color >> 8);
			result.B = (byte)((int)color >> 16);
			// Maps transparency 0..100 to alpha 255..0, rounded: 0 gives 255.5 → 255, 100 gives
			// 0.5 → 0, 50 gives 127.5 + 0.5 → 128.
			int resultValue = (int)((100 - (int)transparency) * 2.55 + 0.5);
			Debug.Assert((uint)resultValue <= 255,
				"Alpha value fell out of allowed [255, 0] range after conversion. Initial value: "
				+ (int)transparency + ", Converted value: " + resultValue);
			result.A = (byte)resultValue;
			return result;
		}
		
		#region Image Converters

		/// <summary>
		/// Makes an instance of the class MivaNix.Image8Grey corresponding to
		/// an instance of the class CogImage8Grey. Includes space names, space tree.
		/// </summary>
		public static MivaNix.Image8Grey MakeImage8Grey(CogImage8Grey image) {
			if (null == image)
				return null;

			MivaNix.Image8Grey visionImage;
			// The target is built with the same width and height only when the source holds
			// pixels, so the size asserts in ImageDeepCopyArgumentErrorCheck hold and the pixel
			// buffers match in size.
			if (image.Allocated)
				visionImage = new MivaNix.Image8Grey(image.Width, image.Height);
			else
				visionImage = new MivaNix.Image8Grey();

			// Copies the space tree, the pixel-from-root transform, the selected space name and,
			// when allocated, the pixels.
			ImageDeepCopyConverter(image, visionImage, ConvertDirection.VisionProToVision);

			return visionImage;
		}

		/// <summary>
		/// Makes an instance of the class CogImage8Grey corresponding to
		/// an instance of the class MivaNix.Image8Grey. Includes space names, space tree.
		/// </summary>
		public static CogImage8Grey MakeCogImage8Grey(MivaNix.Image8Grey image) {
			if (null == image)
				return null;

			CogImage8Grey visionProImage;
			if (image.Allocated)
				visionProImage = new CogImage8Grey(image.Width, image.Height);
			else
				visionProImage = new CogImage8Grey();

			ImageDeepCopyConverter(visionProImage, image, ConvertDirection.VisionToVisionPro);

			return visionProImage;
		}

		/// <summary>Converts from CogImage16EncodingConstants to Image16EncodingConstants</summary>
		public static MivaNix.Image16EncodingConstants
			MakeImage16EncodingConstants(CogImage16EncodingConstants vproEncoding) {
			switch (vproEncoding) {
			case CogImage16EncodingConstants.Signed:
				return MivaNix.Image16EncodingConstants.Signed;
			case CogImage16EncodingConstants.UnsignedLsbAligned:
				return MivaNix.Image16EncodingConstants.UnsignedLsbAligned;
			case CogImage16EncodingConstants.UnsignedMsbAligned:
				return MivaNix.Image16EncodingConstants.UnsignedMsbAligned;
			case CogImage16EncodingConstants.UnsignedNormalized:
				return MivaNix.Image16EncodingConstants.UnsignedNormalized;
			case CogImage16EncodingConstants.UnsignedPartiallyNormalized:
				return MivaNix.Image16EncodingConstants.UnsignedPartiallyNormalized;
			}
			// Reached only for a value outside the listed members; release builds fall back to
			// UnsignedNormalized.
			Debug.Assert(false);
			return MivaNix.Image16EncodingConstants.UnsignedNormalized;
		}

		/// <summary>Converts from MivaNix.Image16EncodingConstants to
		/// CogImage16EncodingConstants</summary>
		public static CogImage16EncodingConstants
			MakeCogImage16EncodingConstants(MivaNix.Image16EncodingConstants visionEncoding) {
			switch (visionEncoding) {
			case MivaNix.Image16EncodingConstants.Signed:
				return CogImage16EncodingConstants.Signed;
			case MivaNix.Image16EncodingConstants.UnsignedLsbAligned:
				return CogImage16EncodingConstants.UnsignedLsbAligned;
			case MivaNix.Image16EncodingConstants.UnsignedMsbAligned:
				return CogImage16EncodingConstants.UnsignedMsbAligned;
			case MivaNix.Image16EncodingConstants.UnsignedNormalized:
				return CogImage16EncodingConstants.UnsignedNormalized;
			case MivaNix.Image16EncodingConstants.UnsignedPartiallyNormalized:
				return CogImage16EncodingConstants.UnsignedPartiallyNormalized;
			}
			// Reached only for a value outside the listed members; release builds fall back to
			// UnsignedNormalized.
			Debug.Assert(false);
			return CogImage16EncodingConstants.UnsignedNormalized;
		}

		/// <summary>
		/// Makes an instance of the class CogImage16Grey corresponding to
		/// an instance of the class MivaNix.Image16Grey. Includes space names, space tree, and encoding.
		/// </summary>
		public static CogImage16Grey MakeCogImage16Grey(MivaNix.Image16Grey image) {
			if (null == image)
				return null;

			CogImage16Grey visionProImage;
			if (image.Allocated)
				visionProImage = new CogImage16Grey(image.Width, image.Height);
			else
				visionProImage = new CogImage16Grey();

			ImageDeepCopyConverter(visionProImage, image, ConvertDirection.VisionToVisionPro);

			return visionProImage;
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.Image16Grey corresponding to
		/// an instance of the class CogImage16Grey. Includes space names, space tree, and encoding.
		/// </summary>
		public static MivaNix.Image16Grey MakeImage16Grey(CogImage16Grey image) {
			if (null == image)
				return null;

			MivaNix.Image16Grey visionImage;
			if (image.Allocated)
				visionImage = new MivaNix.Image16Grey(image.Width, image.Height);
			else
				visionImage = new MivaNix.Image16Grey();

			ImageDeepCopyConverter(image, visionImage, ConvertDirection.VisionProToVision);

			return visionImage;
		}

		/// <summary>Converts from CogImageColorSpaceConstants to ImageColorSpaceConstants</summary>
		public static MivaNix.ImageColorSpaceConstants
			MakeImageColorSpaceConstants(CogImageColorSpaceConstants vproColorSpace) {
			switch (vproColorSpace) {
			case CogImageColorSpaceConstants.BGR:
				return MivaNix.ImageColorSpaceConstants.BGR;
			case CogImageColorSpaceConstants.RGB:
				return MivaNix.ImageColorSpaceConstants.RGB;
			}
			// Reached only for a value outside BGR and RGB; release builds fall back to BGR.
			Debug.Assert(false);
			return MivaNix.ImageColorSpaceConstants.BGR;
		}

		/// <summary>Converts from MivaNix.ImageColorSpaceConstants to
		/// CogImageColorSpaceConstants</summary>
		public static CogImageColorSpaceConstants
			MakeCogImageColorSpaceConstants(MivaNix.ImageColorSpaceConstants visionColorSpace) {
			switch (visionColorSpace) {
			case MivaNix.ImageColorSpaceConstants.BGR:
				return CogImageColorSpaceConstants.BGR;
			case MivaNix.ImageColorSpaceConstants.RGB:
				return CogImageColorSpaceConstants.RGB;
			}
			// Reached only for a value outside BGR and RGB; release builds fall back to BGR.
			Debug.Assert(false);
			return CogImageColorSpaceConstants.BGR;
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.Image24PlanarColor corresponding to
		/// an instance of the class CogImage24PlanarColor. Includes space names, space tree, and color space.
		/// </summary>
		public static MivaNix.Image24PlanarColor MakeImage24PlanarColor(CogImage24PlanarColor image) {
			if (null == image)
				return null;

			MivaNix.Image24PlanarColor visionImage;
			if (image.Allocated)
				visionImage = new MivaNix.Image24PlanarColor(image.Width, image.Height);
			else
				visionImage = new MivaNix.Image24PlanarColor();

			ImageDeepCopyConverter(image, visionImage, ConvertDirection.VisionProToVision);

			return visionImage;
		}

		/// <summary>
		/// Makes an instance of the class CogImage24PlanarColor corresponding to
		/// an instance of the class MivaNix.Image24PlanarColor. Includes space names, space tree, and color space.
		/// </summary>
		public static CogImage24PlanarColor MakeCogImage24PlanarColor(MivaNix.Image24PlanarColor image) {
			if (null == image)
				return null;

			CogImage24PlanarColor visionProImage;
			if (image.Allocated)
				visionProImage = new CogImage24PlanarColor(image.Width, image.Height);
			else
				visionProImage = new CogImage24PlanarColor();

			ImageDeepCopyConverter(visionProImage, image, ConvertDirection.VisionToVisionPro);

			return visionProImage;
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.IImage corresponding to
		/// an instance of the class ICogImage.
		/// </summary>
		public static MivaNix.IImage MakeIImage(IPellaRioData image) {
			if (null == image) {
				return null;
			} else {
				// "as" also matches derived types, so the first successful test wins; keep the
				// checks ordered if the image types are related.
				CogImage24PlanarColor vpColorImage = image as CogImage24PlanarColor;
				if (null != vpColorImage) {
					return MakeImage24PlanarColor(vpColorImage);
				}

				CogImage16Grey vpWordImage = image as CogImage16Grey;
				if (null != vpWordImage) {
					return MakeImage16Grey(vpWordImage);
				}

				CogImage8Grey vpByteImage = image as CogImage8Grey;
				if (null != vpByteImage) {
					return MakeImage8Grey(vpByteImage);
				}

				// Any other image type, including other IPellaRioData, is rejected.
				throw new CogImageBadTypeException();
			}
		}

		/// <summary>
		/// Makes an instance of the class ICogImage corresponding to
		/// an instance of the class MivaNix.IImage.
		/// </summary>
		public static IPellaRioData MakeIPellaRioData(MivaNix.IImage image)
		{
			if (image == null)
			{
				return null;
			}
			else
			{
				// "as" also matches derived types, so the first successful test wins.
				MivaNix.Image8Grey visionByteImage = image as MivaNix.Image8Grey;
				if (null != visionByteImage) {
					return MakeCogImage8Grey(visionByteImage);
				}

				MivaNix.Image16Grey visionWordImage = image as MivaNix.Image16Grey;
				if (null != visionWordImage) {
					return MakeCogImage16Grey(visionWordImage);
				}

				MivaNix.Image24PlanarColor visionColorImage = image as MivaNix.Image24PlanarColor;
				if (null != visionColorImage) {
					return MakeCogImage24PlanarColor(visionColorImage);
				}

				throw new CogImageBadTypeException();
			}
		}
		#endregion Image Converters


		#region Box Non-Member Functions

		/// <summary>
		/// Makes an instance of the class MivaNix.CoordinateSpaceTree corresponding to
		/// an instance of the class CogCoordinateSpaceTree, including its spaces.
		/// </summary>
		public static MivaNix.CoordinateSpaceTree MakeCoordinateSpaceTree(CogCoordinateSpaceTree tree)
		{
			if (tree == null)
			{
				return null;
			}
			else
			{
				// We have to recurse the Vision Pro tree
				// and copy each node.

				MivaNix.CoordinateSpaceTree resultTree = new MivaNix.CoordinateSpaceTree();
				// The walk starts at "^" with "#" as its parent. Both markers and the root name
				// are skipped as nodes, so only their descendants are added to the new tree.
				RecurseVisionProSpaces(tree, resultTree, "^", "#");
				
				return resultTree;
			}
		}

		/// <summary>
		/// Makes an instance of the class CogCoordinateSpaceTree corresponding to
		/// an instance of the class MivaNix.CoordinateSpaceTree, including its spaces.
		/// </summary>
		public static CogCoordinateSpaceTree MakeCogCoordinateSpaceTree(MivaNix.CoordinateSpaceTree tree)
		{
			if (tree == null)
			{
				return null;
			}
			else
			{
				// We have to recurse the Vision tree
				// and copy each node.
				CogCoordinateSpaceTree resultTree = new CogCoordinateSpaceTree();

				// Same walk as MakeCoordinateSpaceTree, in the other direction.
				RecurseVisionSpaces(tree, resultTree, "^", "#");

				return resultTree;
			}
		}

		/// <summary>
		/// Makes an instance of the class CogTransform2DLinear corresponding to
		/// an instance of the class MivaNix.Transform2DLinear.
		/// </summary>
		public static CogTransform2DLinear MakeCogTransform2DLinear(MivaNix.Transform2DLinear transform)
		{
			if (transform == null)
			{
				return null;
			}
			else
			{
				CogTransform2DLinear result = new CogTransform2DLinear();
				TransformDeepCopyConverter(result, transform, ConvertDirection.VisionToVisionPro);
				return result;
			}
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.Transform2DLinear corresponding to
		/// an instance of the class CogTransform2DLinear.
		/// </summary>
		public static MivaNix.Transform2DLinear MakeTransform2DLinear(CogTransform2DLinear transform)
		{
			if (transform == null)
			{
				return null;
			}
			else
			{
				MivaNix.Transform2DLinear result = new MivaNix.Transform2DLinear();
				TransformDeepCopyConverter(transform, result, ConvertDirection.VisionProToVision);
				return result;
			}
		}

		/// <summary>
		/// Makes an instance of the class CogTransform2DRigid corresponding to
		/// an instance of the class MivaNix.Transform2DRigid.
		/// </summary>
		public static CogTransform2DRigid MakeCogTransform2DRigid(MivaNix.Transform2DRigid transform)
		{
			if (transform == null)
			{
				return null;
			}
			else
			{
				CogTransform2DRigid result = new CogTransform2DRigid();
				TransformDeepCopyConverter(result, transform, ConvertDirection.VisionToVisionPro);
				return result;
			}
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.Transform2DRigid corresponding to
		/// an instance of the class CogTransform2DRigid.
		/// </summary>
		public static MivaNix.Transform2DRigid MakeTransform2DRigid(CogTransform2DRigid transform)
		{
			if (transform == null)
			{
				return null;
			}
			else
			{
				MivaNix.Transform2DRigid result = new MivaNix.Transform2DRigid();
				TransformDeepCopyConverter(transform, result, ConvertDirection.VisionProToVision);
				return result;
			}
		}

		/// <summary>
		/// Makes an instance of the class CogTransform2D corresponding to
		/// an instance of the class MivaNix.ITransform2D.
		/// </summary>
		public static ICogTransform2D MakeCogTransform2D(MivaNix.ITransform2D transform)
		{
			if (transform == null)
			{
				return null;
			}
			else
			{
				Type VisionType = transform.GetType();
				if (VisionType == typeof(MivaNix.Transform2DLinear))
				{
					return MakeCogTransform2DLinear(transform as MivaNix.Transform2DLinear);
				}
				else if (VisionType == typeof(MivaNix.Transform2DRigid))
				{
					return MakeCogTransform2DRigid(transform as MivaNix.Transform2DRigid);
				}
				else
				{
					// Unsupported conversion type: Programmer error; throw ArgumentException.
					throw new ArgumentException(CogLocalizer.FormatString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkUnsupportedTransformType_1, VisionType.ToString()), "transform");
				}
			}
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.ITransform2D corresponding to
		/// an instance of the class CogTransform2D.
		/// </summary>
		public static MivaNix.ITransform2D MakeTransform2D(ICogTransform2D transform)
		{
			if (transform == null)
			{
				return null;
			}
			else
			{
				// Each branch builds the concrete Vision transform directly, the same conversion
				// as MakeTransform2DLinear and MakeTransform2DRigid.
				MivaNix.ITransform2D resultTransform;
				Type VisionProType = transform.GetType();
				// Exact type equality: subclasses of the two transform types hit the
				// ArgumentException below.
				if (VisionProType == typeof(CogTransform2DLinear))
				{
					MivaNix.Transform2DLinear convertedTransform = new MivaNix.Transform2DLinear();
					TransformDeepCopyConverter(transform as CogTransform2DLinear, convertedTransform, ConvertDirection.VisionProToVision);
					resultTransform = convertedTransform;
				}
				else if (VisionProType == typeof(CogTransform2DRigid))
				{
					MivaNix.Transform2DRigid convertedTransform = new MivaNix.Transform2DRigid();
					TransformDeepCopyConverter(transform as CogTransform2DRigid, convertedTransform, ConvertDirection.VisionProToVision);
					resultTransform = convertedTransform;
				}
				else
				{
					// Unsupported conversion type: Programmer error; throw ArgumentException.
					throw new ArgumentException(CogLocalizer.FormatString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkUnsupportedTransformType_1, VisionProType.ToString()), "transform");
				}
				return resultTransform;
			}
		}

		/// <summary>
		/// Makes an instance of the class CogRecord corresponding to
		/// an instance of the class MivaNix.Record.
		/// Recurses through all sub records, including sub items.
		/// </summary>
		public static Cognex.VisionPro.Implementation.CogRecord MakeCogRecord(MivaNix.Record record) {
			if (record == null)
				return null;

			// The null check here returns before the recursion starts; the recursive helper
			// repeats it for null subrecords.
			return MakeCogRecordRecursive(record);
		}


		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogGraphicLabelAlignmentConstants
			MakeCogGraphicLabelAlignmentConstants(MivaNix.GraphicLabelAlignmentConstants
			visionOption) {
			// Keeps the zero value if no member of the target enum has the same name; the assert
			// flags that case in debug builds.
			CogGraphicLabelAlignmentConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<CogGraphicLabelAlignmentConstants,
				MivaNix.GraphicLabelAlignmentConstants>
				(visionOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}


		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.GraphicLabelAlignmentConstants
			MakeGraphicLabelAlignmentConstants(CogGraphicLabelAlignmentConstants
			visionProOption) {
			MivaNix.GraphicLabelAlignmentConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<MivaNix.GraphicLabelAlignmentConstants,
				CogGraphicLabelAlignmentConstants>
				(visionProOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}


		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogRecordUsageConstants MakeCogRecordUsageConstants(MivaNix.RecordUsageConstants visionOptions) {
			// Any usage without a case below converts to 0 rather than failing.
			CogRecordUsageConstants visionProOptions = (CogRecordUsageConstants)0;
			// A switch is used instead of name matching because Result is called Results on the
			// VisionPro side.
			switch (visionOptions) {
			case MivaNix.RecordUsageConstants.AllInputs:
				visionProOptions = CogRecordUsageConstants.AllInputs; break;
			case MivaNix.RecordUsageConstants.AllOutputs:
				visionProOptions = CogRecordUsageConstants.AllOutputs; break;
			case MivaNix.RecordUsageConstants.Control:
				visionProOptions = CogRecordUsageConstants.Control; break;
			case MivaNix.RecordUsageConstants.CustomDisplay:
				visionProOptions = CogRecordUsageConstants.CustomDisplay; break;
			case MivaNix.RecordUsageConstants.Debug:
				visionProOptions = CogRecordUsageConstants.Debug; break;
			case MivaNix.RecordUsageConstants.Display:
				visionProOptions = CogRecordUsageConstants.Display; break;
			// The names differ here, Result versus Results, so name-based conversion would miss
			// this pair.
			case MivaNix.RecordUsageConstants.Result:
				visionProOptions = CogRecordUsageConstants.Results; break;
			case MivaNix.RecordUsageConstants.RunParams:
				visionProOptions = CogRecordUsageConstants.RunParams; break;
			}
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogSerializationOptionsConstants
			MakeCogSerializationOptionsConstants(MivaNix.SerializerOptionsConstants visionOptions) {
			CogSerializationOptionsConstants options =
				(CogSerializationOptionsConstants)0;
			// Only these four flags are carried across; any other bits in the input are dropped.
			options |= ((visionOptions &
				MivaNix.SerializerOptionsConstants.XmlTypeInfo) != 0)
				? CogSerializationOptionsConstants.XmlTypeInfo
				: (CogSerializationOptionsConstants)0;
			if ((visionOptions &
				MivaNix.SerializerOptionsConstants.MaskingAlwaysOff) != 0)
				options |= CogSerializationOptionsConstants.MaskingAlwaysOff;
			if ((visionOptions &
				MivaNix.SerializerOptionsConstants.MultipleRootSerialization) != 0)
				options |= CogSerializationOptionsConstants.MultipleRootSerialization;
			if ((visionOptions &
				MivaNix.SerializerOptionsConstants.OnDemandLoad) != 0)
				options |= CogSerializationOptionsConstants.OnDemandLoad;
			return options;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.SerializerOptionsConstants
			MakeSerializerOptionsConstants(CogSerializationOptionsConstants visionProOptions) {
			MivaNix.SerializerOptionsConstants options =
				(MivaNix.SerializerOptionsConstants)0;
			// Only these four flags are carried across; any other bits in the input are dropped.
			options |= ((visionProOptions &
				CogSerializationOptionsConstants.XmlTypeInfo) != 0)
				? MivaNix.SerializerOptionsConstants.XmlTypeInfo
				: (MivaNix.SerializerOptionsConstants)0;
			if ((visionProOptions &
				CogSerializationOptionsConstants.MaskingAlwaysOff) != 0)
				options |= MivaNix.SerializerOptionsConstants.MaskingAlwaysOff;
			if ((visionProOptions &
				CogSerializationOptionsConstants.MultipleRootSerialization) != 0)
				options |= MivaNix.SerializerOptionsConstants.MultipleRootSerialization;
			if ((visionProOptions &
				CogSerializationOptionsConstants.OnDemandLoad) != 0)
				options |= MivaNix.SerializerOptionsConstants.OnDemandLoad;
			return options;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogToolResultConstants MakeCogToolResultConstants(MivaNix.ToolResultConstants visionResult) {
			// Unmapped values assert in debug builds and become Unknown.
			if (MivaNix.ToolResultConstants.Unknown == visionResult)
				return CogToolResultConstants.Unknown;
			else if (MivaNix.ToolResultConstants.Accept == visionResult)
				return CogToolResultConstants.Accept;
			else if (MivaNix.ToolResultConstants.Warning == visionResult)
				return CogToolResultConstants.Warning;
			else if (MivaNix.ToolResultConstants.Reject == visionResult)
				return CogToolResultConstants.Reject;
			else {
				Debug.Assert(false);
				return CogToolResultConstants.Unknown; }
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogGraphicLineStyleConstants MakeCogGraphicLineStyleConstants(MivaNix.GraphicLineStyleConstants visionOption) {
			CogGraphicLineStyleConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<CogGraphicLineStyleConstants,
				MivaNix.GraphicLineStyleConstants>(visionOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.GraphicLineStyleConstants MakeGraphicLineStyleConstants(CogGraphicLineStyleConstants visionProOption) {
			MivaNix.GraphicLineStyleConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<MivaNix.GraphicLineStyleConstants,
				CogGraphicLineStyleConstants>(visionProOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogGraphicDOFConstants
			MakeCogGraphicDOFConstants(MivaNix.GraphicDOFConstants visionOptions) {
			CogGraphicDOFConstants visionProOptions = (CogGraphicDOFConstants)0;
			// All is returned whole, so it survives even if it includes bits not mapped one by one
			// below.
			if (visionOptions == MivaNix.GraphicDOFConstants.All)
				return CogGraphicDOFConstants.All;
			visionProOptions |= ((visionOptions &
				MivaNix.GraphicDOFConstants.GraphicSpaceSkew) != 0)
				? CogGraphicDOFConstants.GraphicSpaceSkew
				: (CogGraphicDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.GraphicDOFConstants
			MakeGraphicDOFConstants(CogGraphicDOFConstants visionProOptions) {
			MivaNix.GraphicDOFConstants visionOptions =
				(MivaNix.GraphicDOFConstants)0;
			// All is returned whole; otherwise only the skew bit is carried over.
			if (visionProOptions == CogGraphicDOFConstants.All)
				return MivaNix.GraphicDOFConstants.All;
			visionOptions |= ((visionProOptions &
				CogGraphicDOFConstants.GraphicSpaceSkew) != 0)
				? MivaNix.GraphicDOFConstants.GraphicSpaceSkew
				: (MivaNix.GraphicDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogCompositeShapeDOFConstants
			MakeCogCompositeShapeDOFConstants(MivaNix.CompositeShapeDOFConstants visionOptions) {
			CogCompositeShapeDOFConstants visionProOptions = (CogCompositeShapeDOFConstants)0;
			// All is returned whole; otherwise each named flag is copied bit by bit.
			if (visionOptions == MivaNix.CompositeShapeDOFConstants.All)
				return CogCompositeShapeDOFConstants.All;
			visionProOptions |= ((visionOptions &
				MivaNix.CompositeShapeDOFConstants.GraphicSpaceTranslation) != 0)
				? CogCompositeShapeDOFConstants.GraphicSpaceTranslation
				: (CogCompositeShapeDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.CompositeShapeDOFConstants.GraphicSpaceRotation) != 0)
				? CogCompositeShapeDOFConstants.GraphicSpaceRotation
				: (CogCompositeShapeDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.CompositeShapeDOFConstants.GraphicSpaceScaling) != 0)
				? CogCompositeShapeDOFConstants.GraphicSpaceScaling
				: (CogCompositeShapeDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.CompositeShapeDOFConstants.GraphicSpaceSkew) != 0)
				? CogCompositeShapeDOFConstants.GraphicSpaceSkew
				: (CogCompositeShapeDOFConstants)0;
			// The generic GraphicSpaceSkew bit is cast into this enum, so it is carried over
			// whether or not this enum names it.
			visionProOptions |= ((visionOptions &
				(MivaNix.CompositeShapeDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (CogCompositeShapeDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew
				: (CogCompositeShapeDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.CompositeShapeDOFConstants
			MakeCompositeShapeDOFConstants(CogCompositeShapeDOFConstants visionProOptions) {
			MivaNix.CompositeShapeDOFConstants visionOptions =
				(MivaNix.CompositeShapeDOFConstants)0;
			if (visionProOptions == CogCompositeShapeDOFConstants.All)
				return MivaNix.CompositeShapeDOFConstants.All;
			visionOptions |= ((visionProOptions &
				CogCompositeShapeDOFConstants.GraphicSpaceTranslation) != 0)
				? MivaNix.CompositeShapeDOFConstants.GraphicSpaceTranslation
				: (MivaNix.CompositeShapeDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogCompositeShapeDOFConstants.GraphicSpaceRotation) != 0)
				? MivaNix.CompositeShapeDOFConstants.GraphicSpaceRotation
				: (MivaNix.CompositeShapeDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogCompositeShapeDOFConstants.GraphicSpaceScaling) != 0)
				? MivaNix.CompositeShapeDOFConstants.GraphicSpaceScaling
				: (MivaNix.CompositeShapeDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogCompositeShapeDOFConstants.GraphicSpaceSkew) != 0)
				? MivaNix.CompositeShapeDOFConstants.GraphicSpaceSkew
				: (MivaNix.CompositeShapeDOFConstants)0;
			// The generic GraphicSpaceSkew bit is cast into this enum, so it is carried over
			// whether or not this enum names it.
			visionOptions |= ((visionProOptions &
				(CogCompositeShapeDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (MivaNix.CompositeShapeDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew
				: (MivaNix.CompositeShapeDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogCircleDOFConstants
			MakeCogCircleDOFConstants(MivaNix.CircleDOFConstants visionOptions) {
			CogCircleDOFConstants visionProOptions = (CogCircleDOFConstants)0;
			// All is returned whole; otherwise only center translation and radius scaling are
			// copied, and other bits are dropped.
			if (visionOptions == MivaNix.CircleDOFConstants.All)
				return CogCircleDOFConstants.All;
			visionProOptions |= ((visionOptions &
				MivaNix.CircleDOFConstants.CenterTranslation) != 0)
				? CogCircleDOFConstants.CenterTranslation
				: (CogCircleDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.CircleDOFConstants.RadiusScaling) != 0)
				? CogCircleDOFConstants.RadiusScaling
				: (CogCircleDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.CircleDOFConstants
			MakeCircleDOFConstants(CogCircleDOFConstants visionProOptions) {
			MivaNix.CircleDOFConstants visionOptions =
				(MivaNix.CircleDOFConstants)0;
			if (visionProOptions == CogCircleDOFConstants.All)
				return MivaNix.CircleDOFConstants.All;
			visionOptions |= ((visionProOptions &
				CogCircleDOFConstants.CenterTranslation) != 0)
				? MivaNix.CircleDOFConstants.CenterTranslation
				: (MivaNix.CircleDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogCircleDOFConstants.RadiusScaling) != 0)
				? MivaNix.CircleDOFConstants.RadiusScaling
				: (MivaNix.CircleDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogEllipseDOFConstants
			MakeCogEllipseDOFConstants(MivaNix.EllipseDOFConstants visionOptions) {
			CogEllipseDOFConstants visionProOptions = (CogEllipseDOFConstants)0;
			if (visionOptions == MivaNix.EllipseDOFConstants.All)
				return CogEllipseDOFConstants.All;
			visionProOptions |= ((visionOptions &
				MivaNix.EllipseDOFConstants.CenterTranslation) != 0)
				? CogEllipseDOFConstants.CenterTranslation
				: (CogEllipseDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.EllipseDOFConstants.RadiusRotation) != 0)
				? CogEllipseDOFConstants.RadiusRotation
				: (CogEllipseDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.EllipseDOFConstants.RadiusScaling) != 0)
				? CogEllipseDOFConstants.RadiusScaling
				: (CogEllipseDOFConstants)0;
			// The shared GraphicSpaceSkew bit is carried through casts because it is not a named
			// ellipse flag here.
			visionProOptions |= ((visionOptions &
				(MivaNix.EllipseDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (CogEllipseDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew
				: (CogEllipseDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.EllipseDOFConstants
			MakeEllipseDOFConstants(CogEllipseDOFConstants visionProOptions) {
			MivaNix.EllipseDOFConstants visionOptions =
				(MivaNix.EllipseDOFConstants)0;
			if (visionProOptions == CogEllipseDOFConstants.All)
				return MivaNix.EllipseDOFConstants.All;
			visionOptions |= ((visionProOptions &
				CogEllipseDOFConstants.CenterTranslation) != 0)
				? MivaNix.EllipseDOFConstants.CenterTranslation
				: (MivaNix.EllipseDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogEllipseDOFConstants.RadiusRotation) != 0)
				? MivaNix.EllipseDOFConstants.RadiusRotation
				: (MivaNix.EllipseDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogEllipseDOFConstants.RadiusScaling) != 0)
				? MivaNix.EllipseDOFConstants.RadiusScaling
				: (MivaNix.EllipseDOFConstants)0;
			// The shared GraphicSpaceSkew bit is carried through casts because it is not a named
			// ellipse flag here.
			visionOptions |= ((visionProOptions &
				(CogEllipseDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (MivaNix.EllipseDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew
				: (MivaNix.EllipseDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogPolygonDOFConstants
			MakeCogPolygonDOFConstants(MivaNix.PolygonDOFConstants visionOptions) {
			CogPolygonDOFConstants visionProOptions = (CogPolygonDOFConstants)0;
			// All is returned whole; otherwise only vertex translation and vertex addition are
			// copied.
			if (visionOptions == MivaNix.PolygonDOFConstants.All)
				return CogPolygonDOFConstants.All;
			visionProOptions |= ((visionOptions &
				MivaNix.PolygonDOFConstants.VertexTranslation) != 0)
				? CogPolygonDOFConstants.VertexTranslation
				: (CogPolygonDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.PolygonDOFConstants.VertexAddition) != 0)
				? CogPolygonDOFConstants.VertexAddition
				: (CogPolygonDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.PolygonDOFConstants
			MakePolygonDOFConstants(CogPolygonDOFConstants visionProOptions) {
			MivaNix.PolygonDOFConstants visionOptions =
				(MivaNix.PolygonDOFConstants)0;
			if (visionProOptions == CogPolygonDOFConstants.All)
				return MivaNix.PolygonDOFConstants.All;
			visionOptions |= ((visionProOptions &
				CogPolygonDOFConstants.VertexTranslation) != 0)
				? MivaNix.PolygonDOFConstants.VertexTranslation
				: (MivaNix.PolygonDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogPolygonDOFConstants.VertexAddition) != 0)
				? MivaNix.PolygonDOFConstants.VertexAddition
				: (MivaNix.PolygonDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogCircularAnnulusSectionDOFConstants
			MakeCogCircularAnnulusSectionDOFConstants(MivaNix.CircularAnnulusSectionDOFConstants visionOptions) {
			CogCircularAnnulusSectionDOFConstants visionProOptions = (CogCircularAnnulusSectionDOFConstants)0;
			// All is tested first and skipped in the loop, so a full mask maps to the target's All
			// rather than to a union of single flags.
			if (visionOptions == MivaNix.CircularAnnulusSectionDOFConstants.All) {
				return CogCircularAnnulusSectionDOFConstants.All;
			}

			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.

			foreach (string visionName in Enum.GetNames(typeof(MivaNix.CircularAnnulusSectionDOFConstants))) {
				// Every named flag of the source enum is visited. A flag that overlaps the input
				// and has a same-named target member is OR-ed in; flags without a counterpart are
				// dropped.
				MivaNix.CircularAnnulusSectionDOFConstants visionOption = (MivaNix.CircularAnnulusSectionDOFConstants)Enum.Parse(typeof(MivaNix.CircularAnnulusSectionDOFConstants), visionName);

				// All is excluded because it overlaps every input and would add the target's full
				// mask.
				if ((visionOption != MivaNix.CircularAnnulusSectionDOFConstants.All)
					 && ((visionOption & visionOptions) != 0)) {

					CogCircularAnnulusSectionDOFConstants visionProOption = 0;
					if (EquivalentNamesEnumConverter<CogCircularAnnulusSectionDOFConstants, MivaNix.CircularAnnulusSectionDOFConstants>(visionOption, out visionProOption)) {
						visionProOptions |= visionProOption;
					}
				}
			}
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.CircularAnnulusSectionDOFConstants
			MakeCircularAnnulusSectionDOFConstants(CogCircularAnnulusSectionDOFConstants visionProOptions) {
			MivaNix.CircularAnnulusSectionDOFConstants visionOptions =
				(MivaNix.CircularAnnulusSectionDOFConstants)0;
			if (visionProOptions == CogCircularAnnulusSectionDOFConstants.All) {
				return MivaNix.CircularAnnulusSectionDOFConstants.All;
			}

			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			foreach (string visionProName in Enum.GetNames(typeof(CogCircularAnnulusSectionDOFConstants))) {
				CogCircularAnnulusSectionDOFConstants visionProOption = (CogCircularAnnulusSectionDOFConstants)Enum.Parse(typeof(CogCircularAnnulusSectionDOFConstants), visionProName);

				// All is excluded because it overlaps every input and would add the target's full
				// mask.
				if ((visionProOption != CogCircularAnnulusSectionDOFConstants.All) && ((visionProOption & visionProOptions) != 0)) {

					MivaNix.CircularAnnulusSectionDOFConstants visionOption = 0;
					if (EquivalentNamesEnumConverter<MivaNix.CircularAnnulusSectionDOFConstants, CogCircularAnnulusSectionDOFConstants>(visionProOption, out visionOption)) {
						visionOptions |= visionOption;
					}
				}
			}
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogEllipticalAnnulusSectionDOFConstants
			MakeCogEllipticalAnnulusSectionDOFConstants(MivaNix.EllipticalAnnulusSectionDOFConstants visionOptions) {
			CogEllipticalAnnulusSectionDOFConstants visionProOptions = (CogEllipticalAnnulusSectionDOFConstants)0;
			// All is tested first and skipped in the loop, so a full mask maps to the target's
			// All.
			if (visionOptions == MivaNix.EllipticalAnnulusSectionDOFConstants.All)
				return CogEllipticalAnnulusSectionDOFConstants.All;

			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.

			foreach (string visionName in Enum.GetNames(typeof(MivaNix.EllipticalAnnulusSectionDOFConstants))) {
				MivaNix.EllipticalAnnulusSectionDOFConstants visionOption = (MivaNix.EllipticalAnnulusSectionDOFConstants)Enum.Parse(typeof(MivaNix.EllipticalAnnulusSectionDOFConstants), visionName);

				// All is excluded because it overlaps every input and would add the target's full
				// mask.
				if ((visionOption != MivaNix.EllipticalAnnulusSectionDOFConstants.All)
					 && ((visionOption & visionOptions) != 0)) {

					CogEllipticalAnnulusSectionDOFConstants visionProOption = 0;
					if (EquivalentNamesEnumConverter<CogEllipticalAnnulusSectionDOFConstants, MivaNix.EllipticalAnnulusSectionDOFConstants>(visionOption, out visionProOption)) {
						visionProOptions |= visionProOption;
					}
				}
			}
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.EllipticalAnnulusSectionDOFConstants
			MakeEllipticalAnnulusSectionDOFConstants(CogEllipticalAnnulusSectionDOFConstants visionProOptions) {
			MivaNix.EllipticalAnnulusSectionDOFConstants visionOptions =
				(MivaNix.EllipticalAnnulusSectionDOFConstants)0;
			if (visionProOptions == CogEllipticalAnnulusSectionDOFConstants.All)
				return MivaNix.EllipticalAnnulusSectionDOFConstants.All;

			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			foreach (string visionProName in
				Enum.GetNames(typeof(CogEllipticalAnnulusSectionDOFConstants))) {
				CogEllipticalAnnulusSectionDOFConstants visionProOption = (CogEllipticalAnnulusSectionDOFConstants)Enum.Parse(typeof(CogEllipticalAnnulusSectionDOFConstants), visionProName);

				// All is excluded because it overlaps every input and would add the target's full
				// mask.
				if ((visionProOption != CogEllipticalAnnulusSectionDOFConstants.All)
					 && ((visionProOption & visionProOptions) != 0)) {

					MivaNix.EllipticalAnnulusSectionDOFConstants visionOption = 0;
					if (EquivalentNamesEnumConverter<MivaNix.EllipticalAnnulusSectionDOFConstants, CogEllipticalAnnulusSectionDOFConstants>(visionProOption, out visionOption)) {
						visionOptions |= visionOption;
					}
				}
			}
			return visionOptions;
		}


		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogGeneralContourDOFConstants
			MakeCogGeneralContourDOFConstants(MivaNix.Implementation.Internal.GeneralContourDOFConstants visionOptions) {
			// All is returned whole; otherwise translation, rotation, scaling and the shared skew
			// bit are copied one by one.
			if (visionOptions == MivaNix.Implementation.Internal.GeneralContourDOFConstants.All)
				return CogGeneralContourDOFConstants.All;
			CogGeneralContourDOFConstants visionProOptions = (CogGeneralContourDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.Implementation.Internal.GeneralContourDOFConstants.GraphicSpaceTranslation) != 0)
				? CogGeneralContourDOFConstants.GraphicSpaceTranslation
				: (CogGeneralContourDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.Implementation.Internal.GeneralContourDOFConstants.GraphicSpaceRotation) != 0)
				? CogGeneralContourDOFConstants.GraphicSpaceRotation
				: (CogGeneralContourDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.Implementation.Internal.GeneralContourDOFConstants.GraphicSpaceScaling) != 0)
				? CogGeneralContourDOFConstants.GraphicSpaceScaling
				: (CogGeneralContourDOFConstants)0;
			// The shared GraphicSpaceSkew bit is carried through casts between the generic and
			// contour enums.
			visionProOptions |= ((visionOptions &
				(MivaNix.Implementation.Internal.GeneralContourDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (CogGeneralContourDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew
				: (CogGeneralContourDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.Implementation.Internal.GeneralContourDOFConstants
			MakeGeneralContourDOFConstants(CogGeneralContourDOFConstants visionProOptions) {
			if (visionProOptions == CogGeneralContourDOFConstants.All)
				return MivaNix.Implementation.Internal.GeneralContourDOFConstants.All;
			MivaNix.Implementation.Internal.GeneralContourDOFConstants visionOptions =
				(MivaNix.Implementation.Internal.GeneralContourDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogGeneralContourDOFConstants.GraphicSpaceTranslation) != 0)
				? MivaNix.Implementation.Internal.GeneralContourDOFConstants.GraphicSpaceTranslation
				: (MivaNix.Implementation.Internal.GeneralContourDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogGeneralContourDOFConstants.GraphicSpaceRotation) != 0)
				? MivaNix.Implementation.Internal.GeneralContourDOFConstants.GraphicSpaceRotation
				: (MivaNix.Implementation.Internal.GeneralContourDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogGeneralContourDOFConstants.GraphicSpaceScaling) != 0)
				? MivaNix.Implementation.Internal.GeneralContourDOFConstants.GraphicSpaceScaling
				: (MivaNix.Implementation.Internal.GeneralContourDOFConstants)0;
			// The shared GraphicSpaceSkew bit is carried through casts between the generic and
			// contour enums.
			visionOptions |= ((visionProOptions &
				(CogGeneralContourDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (MivaNix.Implementation.Internal.GeneralContourDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew
				: (MivaNix.Implementation.Internal.GeneralContourDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogLineDOFConstants
			MakeCogLineDOFConstants(MivaNix.LineDOFConstants visionOptions) {
			CogLineDOFConstants visionProOptions = (CogLineDOFConstants)0;
			if (visionOptions == MivaNix.LineDOFConstants.All)
				return CogLineDOFConstants.All;
			visionProOptions |= ((visionOptions &
				MivaNix.LineDOFConstants.Position) != 0)
				? CogLineDOFConstants.Position
				: (CogLineDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.LineDOFConstants.Rotation) != 0)
				? CogLineDOFConstants.Rotation
				: (CogLineDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.LineDOFConstants
			MakeLineDOFConstants(CogLineDOFConstants visionProOptions) {
			MivaNix.LineDOFConstants visionOptions =
				(MivaNix.LineDOFConstants)0;
			if (visionProOptions == CogLineDOFConstants.All)
				return MivaNix.LineDOFConstants.All;
			visionOptions |= ((visionProOptions &
				CogLineDOFConstants.Position) != 0)
				? MivaNix.LineDOFConstants.Position
				: (MivaNix.LineDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogLineDOFConstants.Rotation) != 0)
				? MivaNix.LineDOFConstants.Rotation
				: (MivaNix.LineDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogLineSegmentDOFConstants
			MakeCogLineSegmentDOFConstants(MivaNix.LineSegmentDOFConstants visionOptions) {
			CogLineSegmentDOFConstants visionProOptions = (CogLineSegmentDOFConstants)0;
			if (visionOptions == MivaNix.LineSegmentDOFConstants.All)
				return CogLineSegmentDOFConstants.All;
			visionProOptions |= ((visionOptions &
				MivaNix.LineSegmentDOFConstants.Position) != 0)
				? CogLineSegmentDOFConstants.Position
				: (CogLineSegmentDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.LineSegmentDOFConstants.Length) != 0)
				? CogLineSegmentDOFConstants.Length
				: (CogLineSegmentDOFConstants)0;
			// The shared GraphicSpaceSkew bit is carried through casts; position and length are
			// the only named flags mapped.
			visionProOptions |= ((visionOptions &
				(MivaNix.LineSegmentDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (CogLineSegmentDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew
				: (CogLineSegmentDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.LineSegmentDOFConstants
			MakeLineSegmentDOFConstants(CogLineSegmentDOFConstants visionProOptions) {
			MivaNix.LineSegmentDOFConstants visionOptions =
				(MivaNix.LineSegmentDOFConstants)0;
			if (visionProOptions == CogLineSegmentDOFConstants.All)
				return MivaNix.LineSegmentDOFConstants.All;
			visionOptions |= ((visionProOptions &
				CogLineSegmentDOFConstants.Position) != 0)
				? MivaNix.LineSegmentDOFConstants.Position
				: (MivaNix.LineSegmentDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogLineSegmentDOFConstants.Length) != 0)
				? MivaNix.LineSegmentDOFConstants.Length
				: (MivaNix.LineSegmentDOFConstants)0;
			visionOptions |= ((visionProOptions &
				(CogLineSegmentDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (MivaNix.LineSegmentDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew
				: (MivaNix.LineSegmentDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogRectangleDOFConstants
			MakeCogRectangleDOFConstants(MivaNix.RectangleDOFConstants visionOptions) {
			if (visionOptions == MivaNix.RectangleDOFConstants.All)
				return CogRectangleDOFConstants.All;
			CogRectangleDOFConstants visionProOptions = (CogRectangleDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.RectangleDOFConstants.Position) != 0)
				? CogRectangleDOFConstants.Position
				: (CogRectangleDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.RectangleDOFConstants.Size) != 0)
				? CogRectangleDOFConstants.Size
				: (CogRectangleDOFConstants)0;
			// The shared GraphicSpaceSkew bit is carried through casts; position and size are the
			// only named flags mapped.
			visionProOptions |= ((visionOptions &
				(MivaNix.RectangleDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (CogRectangleDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew
				: (CogRectangleDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.RectangleDOFConstants
			MakeRectangleDOFConstants(CogRectangleDOFConstants visionProOptions) {
			if (visionProOptions == CogRectangleDOFConstants.All)
				return MivaNix.RectangleDOFConstants.All;
			MivaNix.RectangleDOFConstants visionOptions =
				(MivaNix.RectangleDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogRectangleDOFConstants.Position) != 0)
				? MivaNix.RectangleDOFConstants.Position
				: (MivaNix.RectangleDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogRectangleDOFConstants.Size) != 0)
				? MivaNix.RectangleDOFConstants.Size
				: (MivaNix.RectangleDOFConstants)0;
			visionOptions |= ((visionProOptions &
				(CogRectangleDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (MivaNix.RectangleDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew
				: (MivaNix.RectangleDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogRectangleAffineDOFConstants
			MakeCogRectangleAffineDOFConstants(MivaNix.RectangleAffineDOFConstants visionOptions) {
			CogRectangleAffineDOFConstants visionProOptions = (CogRectangleAffineDOFConstants)0;
			if (visionOptions == MivaNix.RectangleAffineDOFConstants.All)
				return CogRectangleAffineDOFConstants.All;
			visionProOptions |= ((visionOptions &
				MivaNix.RectangleAffineDOFConstants.Position) != 0)
				? CogRectangleAffineDOFConstants.Position
				: (CogRectangleAffineDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.RectangleAffineDOFConstants.Orientation) != 0)
				? CogRectangleAffineDOFConstants.Orientation
				: (CogRectangleAffineDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.RectangleAffineDOFConstants.Size) != 0)
				? CogRectangleAffineDOFConstants.Size
				: (CogRectangleAffineDOFConstants)0;
			visionProOptions |= ((visionOptions &
				MivaNix.RectangleAffineDOFConstants.Skew) != 0)
				? CogRectangleAffineDOFConstants.Skew
				: (CogRectangleAffineDOFConstants)0;
			// This shape has its own Skew flag and also carries the shared GraphicSpaceSkew bit;
			// both are copied separately.
			visionProOptions |= ((visionOptions &
				(MivaNix.RectangleAffineDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (CogRectangleAffineDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew
				: (CogRectangleAffineDOFConstants)0;
			return visionProOptions;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.RectangleAffineDOFConstants
			MakeRectangleAffineDOFConstants(CogRectangleAffineDOFConstants visionProOptions) {
			MivaNix.RectangleAffineDOFConstants visionOptions =
				(MivaNix.RectangleAffineDOFConstants)0;
			if (visionProOptions == CogRectangleAffineDOFConstants.All)
				return MivaNix.RectangleAffineDOFConstants.All;
			visionOptions |= ((visionProOptions &
				CogRectangleAffineDOFConstants.Position) != 0)
				? MivaNix.RectangleAffineDOFConstants.Position
				: (MivaNix.RectangleAffineDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogRectangleAffineDOFConstants.Orientation) != 0)
				? MivaNix.RectangleAffineDOFConstants.Orientation
				: (MivaNix.RectangleAffineDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogRectangleAffineDOFConstants.Size) != 0)
				? MivaNix.RectangleAffineDOFConstants.Size
				: (MivaNix.RectangleAffineDOFConstants)0;
			visionOptions |= ((visionProOptions &
				CogRectangleAffineDOFConstants.Skew) != 0)
				? MivaNix.RectangleAffineDOFConstants.Skew
				: (MivaNix.RectangleAffineDOFConstants)0;
			// This shape has its own Skew flag and also carries the shared GraphicSpaceSkew bit;
			// both are copied separately.
			visionOptions |= ((visionProOptions &
				(CogRectangleAffineDOFConstants)CogGraphicDOFConstants.GraphicSpaceSkew) != 0)
				? (MivaNix.RectangleAffineDOFConstants)MivaNix.GraphicDOFConstants.GraphicSpaceSkew
				: (MivaNix.RectangleAffineDOFConstants)0;
			return visionOptions;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogCompositeShapeCompositionModeConstants
			MakeCogCompositeShapeCompositionModeConstants(MivaNix.CompositeShapeCompositionModeConstants visionOption) {
			CogCompositeShapeCompositionModeConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<CogCompositeShapeCompositionModeConstants,
				MivaNix.CompositeShapeCompositionModeConstants>
				(visionOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.CompositeShapeCompositionModeConstants
			MakeCompositeShapeCompositionModeConstants(CogCompositeShapeCompositionModeConstants
			visionOption) {
			MivaNix.CompositeShapeCompositionModeConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<MivaNix.CompositeShapeCompositionModeConstants,
				CogCompositeShapeCompositionModeConstants>
				(visionOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogStandardCursorConstants
			MakeCogStandardCursorConstants(MivaNix.StandardCursorConstants visionOption) {
			// Cursors without a VisionPro counterpart of the same name.
			int visionValue = (int)visionOption;
			// These numeric ranges are tested before name matching, so the values in them always
			// become SizeAll or None whatever their names.
			if (visionValue >= 7 && visionValue <= 10)
				return CogStandardCursorConstants.SizeAll;
			if (visionValue >= 11 && visionValue <= 13)
				return CogStandardCursorConstants.None;
			// Values outside the two ranges are matched by name.
			CogStandardCursorConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<CogStandardCursorConstants,
				MivaNix.StandardCursorConstants>
				(visionOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static MivaNix.StandardCursorConstants
			MakeStandardCursorConstants(CogStandardCursorConstants visionProOption) {
			// Name matching only; no numeric ranges are special-cased in this direction.
			MivaNix.StandardCursorConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<MivaNix.StandardCursorConstants,
				CogStandardCursorConstants>
				(visionProOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogGeneralContourVertexConstants
			MakeCogGeneralContourVertexConstants(MivaNix.Implementation.Internal.GeneralContourVertexConstants visionOption) {
			CogGeneralContourVertexConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<CogGeneralContourVertexConstants,
				MivaNix.Implementation.Internal.GeneralContourVertexConstants>
				(visionOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.Implementation.Internal.GeneralContourVertexConstants
			MakeGeneralContourVertexConstants(CogGeneralContourVertexConstants visionOption) {
			MivaNix.Implementation.Internal.GeneralContourVertexConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<MivaNix.Implementation.Internal.GeneralContourVertexConstants,
				CogGeneralContourVertexConstants>
				(visionOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogLineAdornmentConstants
			MakeCogLineAdornmentConstants(MivaNix.LineAdornmentConstants visionOption) {
			CogLineAdornmentConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<CogLineAdornmentConstants,
				MivaNix.LineAdornmentConstants>
				(visionOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.LineAdornmentConstants MakeLineAdornmentConstants(CogLineAdornmentConstants visionproOption) {
			MivaNix.LineAdornmentConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<MivaNix.LineAdornmentConstants,
				CogLineAdornmentConstants>
				(visionproOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its VisionPro equivalent.</summary>
		public static CogLineSegmentAdornmentConstants
			MakeCogLineSegmentAdornmentConstants(MivaNix.LineSegmentAdornmentConstants visionOption) {
			CogLineSegmentAdornmentConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<CogLineSegmentAdornmentConstants,
				MivaNix.LineSegmentAdornmentConstants>
				(visionOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>Converts between this enum and its Vision equivalent.</summary>
		public static MivaNix.LineSegmentAdornmentConstants MakeLineSegmentAdornmentConstants(CogLineSegmentAdornmentConstants visionproOption) {
			MivaNix.LineSegmentAdornmentConstants option = 0;
			// iterate over enums, convert vision's known strings to the Vision Pro
			// constant, which contains the Enum number. This ensures that adding Enums will
			// change that number in Vision Pro.
			bool converted = EquivalentNamesEnumConverter
				<MivaNix.LineSegmentAdornmentConstants,
				CogLineSegmentAdornmentConstants>
				(visionproOption, out option);
			Debug.Assert(converted, "enum value: " + (int)option);
			return option;
		}

		/// <summary>
		/// Makes an instance of the class Cognex.VisionPro.CogLineSegment corresponding to
		/// an instance of the class MivaNix.LineSegment.
		/// </summary>
		public static CogLineSegment MakeCogLineSegment(MivaNix.LineSegment lineSegment)
		{
			if (lineSegment == null)
			{
				return null;
			}
			else
			{
				CogLineSegment cogLineSegment = new CogLineSegment();
				// Shared graphic properties first, then the endpoints, adornments and edit
				// permissions.
				GraphicInteractiveDeepCopyConverter(cogLineSegment, lineSegment, ConvertDirection.VisionToVisionPro);

				cogLineSegment.EndPointAdornment = MakeCogLineSegmentAdornmentConstants(lineSegment.EndPointAdornment);
				cogLineSegment.EndX = lineSegment.EndX;
				cogLineSegment.EndY = lineSegment.EndY;
				cogLineSegment.GraphicDOFEnable = MakeCogLineSegmentDOFConstants(lineSegment.GraphicDOFEnable);
				cogLineSegment.StartPointAdornment = MakeCogLineSegmentAdornmentConstants(lineSegment.StartPointAdornment);
				cogLineSegment.StartX = lineSegment.StartX;
				cogLineSegment.StartY = lineSegment.StartY;
				return cogLineSegment;
			}
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.LineSegment corresponding to
		/// an instance of the class Cognex.VisionPro.CogLineSegment.
		/// </summary>
		public static MivaNix.LineSegment MakeLineSegment(CogLineSegment cogLineSegment)
		{
			if (null == cogLineSegment)
			{
				return null;
			}
			else
			{
				MivaNix.LineSegment lineSegment = new MivaNix.LineSegment();
				GraphicInteractiveDeepCopyConverter(cogLineSegment, lineSegment, ConvertDirection.VisionProToVision);

				lineSegment.EndPointAdornment = MakeLineSegmentAdornmentConstants(cogLineSegment.EndPointAdornment);
				lineSegment.EndX = cogLineSegment.EndX;
				lineSegment.EndY = cogLineSegment.EndY;
				lineSegment.GraphicDOFEnable = MakeLineSegmentDOFConstants(cogLineSegment.GraphicDOFEnable);
				lineSegment.StartPointAdornment = MakeLineSegmentAdornmentConstants(cogLineSegment.StartPointAdornment);
				lineSegment.StartX = cogLineSegment.StartX;
				lineSegment.StartY = cogLineSegment.StartY;
				return lineSegment;
			}
		}

		/// <summary>
		/// Makes an instance of the class Cognex.VisionPro.CogGraphicCollection corresponding to
		/// an instance of the class MivaNix.GraphicCollection.
		/// </summary>
		public static CogGraphicCollection MakeCogGraphicCollection(MivaNix.GraphicCollection graphicCollection)
		{
			if (graphicCollection == null)
			{
				return null;
			}
			else
			{
				CogGraphicCollection cogGraphicCollection = new CogGraphicCollection();
				// Only composite shapes, labels and affine rectangles are accepted; any other
				// graphic stops the whole conversion with ArgumentException.
				for (int graphicIndex = 0; graphicIndex < graphicCollection.Count; graphicIndex++)
				{
					MivaNix.IGraphic visionGraphic = graphicCollection[graphicIndex];
					Type VisionType = visionGraphic.GetType();
					if (VisionType == typeof(MivaNix.CompositeShape))
					{
						cogGraphicCollection.Add(MakeCogCompositeShape(visionGraphic as MivaNix.CompositeShape));
					}
					else if (VisionType == typeof(MivaNix.GraphicLabel))
					{
						cogGraphicCollection.Add(MakeCogGraphicLabel(visionGraphic as MivaNix.GraphicLabel));
					}
					else if (VisionType == typeof(MivaNix.RectangleAffine))
					{
						cogGraphicCollection.Add(MakeCogRectangleAffine(visionGraphic as MivaNix.RectangleAffine));
					}
					else
					{
						// Throwing here discards the partly filled collection.
						throw new ArgumentException(VisionType.ToString());
					}
				}
				return cogGraphicCollection;
			}
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.GraphicCollection corresponding to
		/// an instance of the class Cognex.VisionPro.CogGraphicCollection.
		/// </summary>
		public static MivaNix.GraphicCollection MakeGraphicCollection(CogGraphicCollection cogGraphicCollection)
		{
			if (cogGraphicCollection == null)
			{
				return null;
			}
			else
			{
				MivaNix.GraphicCollection graphicCollection = new MivaNix.GraphicCollection();
				// This direction accepts only composite shapes and labels.
				for (int graphicIndex = 0; graphicIndex < cogGraphicCollection.Count; graphicIndex++)
				{
					ICogGraphic cogGraphic = cogGraphicCollection[graphicIndex];
					Type cogType = cogGraphic.GetType();
					if (cogType == typeof(CogCompositeShape))
					{
						graphicCollection.Add(MakeCompositeShape(cogGraphic as CogCompositeShape));
					}
					else if (cogType == typeof(CogGraphicLabel))
					{
						graphicCollection.Add(MakeGraphicLabel(cogGraphic as CogGraphicLabel));
					}
					else
					{
						throw new ArgumentException(cogType.ToString());
					}
				}
				return graphicCollection;
			}
		}


		/// <summary>
		/// Makes an instance of the class Cognex.VisionPro.CogCompositeShape corresponding to
		/// an instance of the class MivaNix.CompositeShape.
		/// </summary>
		public static CogCompositeShape MakeCogCompositeShape(MivaNix.CompositeShape compositeShape)
		{
			if (compositeShape == null)
			{
				return null;
			}
			else
			{
				CogCompositeShape cogCompositeShape = new CogCompositeShape();
				GraphicInteractiveDeepCopyConverter(cogCompositeShape, compositeShape, ConvertDirection.VisionToVisionPro);

				cogCompositeShape.GraphicDOFEnable = MakeCogCompositeShapeDOFConstants(compositeShape.GraphicDOFEnable);
				cogCompositeShape.CompositionMode = MakeCogCompositeShapeCompositionModeConstants(compositeShape.CompositionMode);
				// The ID is copied unchanged, so the converted shape keeps the identity of its
				// source.
				cogCompositeShape.ID = compositeShape.ID;
				// Children are added in source order; any child type not listed aborts the
				// conversion.
				for (int graphicIndex = 0; graphicIndex < compositeShape.Shapes.Count; graphicIndex++)
				{
					MivaNix.IGraphicParentChild visionGraphic = compositeShape.Shapes[graphicIndex];
					Type VisionType = visionGraphic.GetType();
					if (VisionType == typeof(MivaNix.Line))
					{
						cogCompositeShape.Shapes.Add(MakeCogLine(visionGraphic as MivaNix.Line));
					}
					else if (VisionType == typeof(MivaNix.LineSegment))
					{
						cogCompositeShape.Shapes.Add(MakeCogLineSegment(visionGraphic as MivaNix.LineSegment));
					}
					else if (VisionType == typeof(MivaNix.Ellipse))
					{
						cogCompositeShape.Shapes.Add(MakeCogEllipse(visionGraphic as MivaNix.Ellipse));
					}
					else if (VisionType == typeof(MivaNix.Implementation.Internal.GeneralContour))
					{
						cogCompositeShape.Shapes.Add(MakeCogGeneralContour(visionGraphic as MivaNix.Implementation.Internal.GeneralContour));
					}
					else if (VisionType == typeof(MivaNix.GraphicLabel))
					{
						cogCompositeShape.Shapes.Add(MakeCogGraphicLabel(visionGraphic as MivaNix.GraphicLabel));
					}
					else
					{
						throw new ArgumentException(VisionType.ToString());
					}
				}
				return cogCompositeShape;
			}
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.CompositeShape corresponding to
		/// an instance of the class Cognex.VisionPro.CogCompositeShape.
		/// </summary>
		public static MivaNix.CompositeShape MakeCompositeShape(CogCompositeShape cogCompositeShape)
		{
			if (cogCompositeShape == null)
			{
				return null;
			}
			else
			{
				MivaNix.CompositeShape compositeShape = new MivaNix.CompositeShape();
				GraphicInteractiveDeepCopyConverter(cogCompositeShape, compositeShape, ConvertDirection.VisionProToVision);

				compositeShape.GraphicDOFEnable = MakeCompositeShapeDOFConstants(cogCompositeShape.GraphicDOFEnable);
				compositeShape.CompositionMode = MakeCompositeShapeCompositionModeConstants(cogCompositeShape.CompositionMode);
				compositeShape.ID = cogCompositeShape.ID;
				for (int graphicIndex = 0; graphicIndex < cogCompositeShape.Shapes.Count; graphicIndex++)
				{
					ICogGraphicParentChild cogGraphic = cogCompositeShape.Shapes[graphicIndex];
					Type cogType = cogGraphic.GetType();
					if (cogType == typeof(CogLine))
					{
						compositeShape.Shapes.Add(MakeLine(cogGraphic as CogLine));
					}
					else if (cogType == typeof(CogLineSegment))
					{
						compositeShape.Shapes.Add(MakeLineSegment(cogGraphic as CogLineSegment));
					}
					else if (cogType == typeof(CogEllipse))
					{
						compositeShape.Shapes.Add(MakeEllipse(cogGraphic as CogEllipse));
					}
					else if (cogType == typeof(CogGeneralContour))
					{
						compositeShape.Shapes.Add(MakeGeneralContour(cogGraphic as CogGeneralContour));
					}
					else if (cogType == typeof(CogGraphicLabel))
					{
						compositeShape.Shapes.Add(MakeGraphicLabel(cogGraphic as CogGraphicLabel));
					}
					else
					{
						throw new ArgumentException(cogType.ToString());
					}
				}
				return compositeShape;
			}
		}

		/// <summary>
		/// Makes an instance of the class Cognex.VisionPro.CogGeneralContour corresponding to
		/// an instance of the class MivaNix.Implementation.Internal.GeneralContour
		/// </summary>
		public static CogGeneralContour MakeCogGeneralContour(MivaNix.Implementation.Internal.GeneralContour generalContour)
		{
			if (generalContour == null)
			{
				return null;
			}
			else
			{
				CogGeneralContour cogGeneralContour = new CogGeneralContour();
				GraphicInteractiveDeepCopyConverter(cogGeneralContour, generalContour, ConvertDirection.VisionToVisionPro);

				cogGeneralContour.GraphicDOFEnable = MakeCogGeneralContourDOFConstants(generalContour.GraphicDOFEnable);
				// Starts at segment 0 and walks until IsEnd; any segment that is not a line
				// throws, so a contour is either converted whole or not at all.
				MivaNix.Implementation.Internal.GeneralContourSegmentIterator visionIterator = generalContour.CreateSegmentIterator(0);
				while (!visionIterator.IsEnd)
				{
					if (visionIterator.SegmentType == MivaNix.Implementation.Internal.GeneralContourSegmentTypeConstants.Line)
					{
						if (!visionIterator.IsEnd)
						{
							cogGeneralContour.AddLineSegment(null,
								MakeCogGeneralContourVertexConstants(visionIterator.StartFlags),
								visionIterator.StartX,
								visionIterator.StartY,
								CogGeneralContourVertexConstants.None,
								visionIterator.EndX,
								visionIterator.EndY);
						}
						else
						{
							cogGeneralContour.AddLineSegment(null,
								MakeCogGeneralContourVertexConstants(visionIterator.StartFlags),
								visionIterator.StartX,
								visionIterator.StartY,
								MakeCogGeneralContourVertexConstants(visionIterator.EndFlags),
								visionIterator.EndX,
								visionIterator.EndY);
						}
						// Advancing only inside the Line branch is fine because every other
						// segment type throws before looping again.
						visionIterator.MoveToNext();
					}
					else
					{
						throw new InvalidOperationException(visionIterator.SegmentType.ToString());
					}
				}
				return cogGeneralContour;
			}
		}

		/// <summary>
		/// Makes an instance of the class MivaNix.Implementation.Internal.GeneralContour corresponding to
		/// an instance of the class Cognex.VisionPro.CogGeneralContour
		/// </summary>
		public static MivaNix.Implementation.Internal.GeneralContour
			MakeGeneralContour(CogGeneralContour cogGeneralContour) {
			if (cogGeneralContour == null) {
				return null;
			} else {
				MivaNix.Implementation.Internal.GeneralContour generalContour =
					new MivaNix.Implementation.Internal.GeneralContour();
				GraphicInteractiveDeepCopyConverter(cogGeneralContour, generalContour,
					ConvertDirection.VisionProToVision);

				generalContour.GraphicDOFEnable =
					MakeGeneralContourDOFConstants(cogGeneralContour.GraphicDOFEnable);

				// Contour color is given Opaque transparency, which makes its alpha 255, unless
				// the color is Transparent itself, which becomes None.
				MivaNix.Color32 tmpColor =
					MakeColor32(cogGeneralContour.Color,
					CogMaskGraphicTransparencyConstants.Opaque);
				generalContour.Color = tmpColor;

				CogGeneralContourSegmentIterator visionProIterator =
					cogGeneralContour.CreateSegmentIterator(0);
				// Same line-only walk as MakeCogGeneralContour, in the other direction.
				while (!visionProIterator.IsEnd) {
					if (visionProIterator.SegmentType == CogGeneralContourSegmentTypeConstants.Line) {
						if (!visionProIterator.IsEnd) {
							generalContour.AddLineSegment(null,
								MakeGeneralContourVertexConstants(visionProIterator.StartFlags),
								visionProIterator.StartX,
								visionProIterator.StartY,
								MivaNix.Implementation.Internal.GeneralContourVertexConstants.None,
								visionProIterator.EndX,
								visionProIterator.EndY);
						} else {
							generalContour.AddLineSegment(null,
								MakeGeneralContourVertexConstants(visionProIterator.StartFlags),
								visionProIterator.StartX,
								visionProIterator.StartY,
								MakeGeneralContourVertexConstants(visionProIterator.EndFlags),
								visionProIterator.EndX,
								visionProIterator.EndY);
						}
					visionProIterator.MoveToNext();
					} else {
						throw new InvalidOperationException(visionProIterator.SegmentType.ToString());
					}
				}
				return generalContour;
			}
		}
		#endregion Box Non-Member Functions

		#region Class Utility Methods
		/// <summary>
		/// Converts a value of one enum to the value of another enum that has the same name.
		/// i.e. Greyscale and Grayscale will not match, because only equal names are equivalent.
		/// The names of the target enum are compared one by one with the name of the source value.
		/// </summary>
		/// <param name="fromEnumValue">the enumeration that needs to be converted</param>
		/// <param name="toEnumValue">this is the output param to convert the incoming param to</param>
		/// <returns>returns indication that some conversion was done</returns>

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool EquivalentNamesEnumConverter<toEnum, fromEnum>
			(fromEnum fromEnumValue, out toEnum toEnumValue)
		{
			// Names are compared with an exact, case-sensitive string match; numeric values play
			// no part.
			string[] toNamesList = Enum.GetNames(typeof(toEnum));
			// use any string conversion function -- ToString will get the Enum Name string, and not the number
			string fromEnumString = Enum.GetName(typeof(fromEnum), fromEnumValue);
			foreach (string toName in toNamesList)
			{
				if (fromEnumString.Equals(toName))
				{
					// Parsing the matched name yields the target member's own numeric value, which
					// may differ from the source value.
					toEnumValue = (toEnum)Enum.Parse(typeof(toEnum), toName);
					return true;
				}
			}
			// no conversion done, toEnumValue keeps its default value
			toEnumValue = default(toEnum);
			return false;
		}

		/// <summary>
		/// Returns nonzero if the character is a printable ASCII character that is
		/// neither a letter, a digit nor a space.
		/// </summary>
		private static int ispunct(char character)
		{
			// Only characters between '!' and '~' count; space, control characters and anything at
			// or above 127 give 0.
			return (character > ' ' && character < (char)127 && !char.IsLetterOrDigit(character)) ? 1 : 0;
		}
		#endregion Helper function used to convert enums.
		#region Image Non-Member Functions
		// Subclasses of these, such as PlanarColor images, all use just one helper pair.

		/// <summary>Generic helper for copying Space Names - used by deep copy converter for all kinds of Images</summary>

		private static void ImageCopySelectedSpaceName(ICogImage visionProImage, MivaNix.IImage visionImage,
			ConvertDirection direction) {
			Debug.Assert(visionProImage != null);
			Debug.Assert(visionImage != null);
			// The coordinate tree is converted before this step, so the selected name is set on a
			// target that already holds its spaces.
			if (direction == ConvertDirection.VisionProToVision)
				visionImage.SelectedSpaceName = visionProImage.SelectedSpaceName;
			else
				visionProImage.SelectedSpaceName = visionImage.SelectedSpaceName;
		}


		/// <summary>
		/// Copies the content of an instance of the class CogImage24PlanarColor into
		/// an instance of the class MivaNix.Image24PlanarColor.
		/// <remarks>
		/// Please note that if either or both image pairs is not allocated, no image memory
		/// is copied.
		/// </remarks>
		/// </summary>
		private static void
			ImageDeepCopyConverter(CogImage24PlanarColor visionProImage, MivaNix.Image24PlanarColor visionImage,
			ConvertDirection direction) {
			// Step 1: Argument Error Check
			ImageDeepCopyArgumentErrorCheck(visionProImage, visionImage);

			// Step 2: Convert Space Tree
			ConvertCoordinateTreeAndPixelFromRoot(visionProImage, visionImage, direction);

			// Step 3: Space Names
			ImageCopySelectedSpaceName(visionProImage, visionImage, direction);

			// Step 4: Color space
			ImageCopyColorSpace(visionProImage, visionImage, direction);

			// Step 5: Get and Copy Memory (if Allocated)
			if (visionProImage.Allocated) {
				// Step 1: Get pixel memory
				ICogImage8PixelMemory tmpMemoryRedVisionPro = null;
				// The three planes are fetched with the same zero arguments used for the grey
				// images.
				ICogImage8PixelMemory tmpMemoryGreenVisionPro = null;
				ICogImage8PixelMemory tmpMemoryBlueVisionPro = null;
				visionProImage.Get24PlanarColorPixelMemory(CogImageDataModeConstants.ReadWrite, 0, 0,
					0, 0, out tmpMemoryRedVisionPro, out tmpMemoryGreenVisionPro,
					out tmpMemoryBlueVisionPro);

				MivaNix.IImage8PixelMemory tmpMemoryRedVision = null, tmpMemoryGreenVision = null,
					tmpMemoryBlueVision = null;
				visionImage.Get24PlanarColorPixelMemory(
					MivaNix.ImageDataModeConstants.ReadWrite, 0, 0, 0, 0,
					out tmpMemoryRedVision, out tmpMemoryGreenVision, out tmpMemoryBlueVision);

				// Step 2: Copy memory
				int errorStatus = memcpy(tmpMemoryRedVisionPro, tmpMemoryRedVision, direction);
				// Later planes are copied only while the previous copy returned 0; the first
				// nonzero status is the one reported.
				if (errorStatus == 0)
					errorStatus =
						memcpy(tmpMemoryGreenVisionPro, tmpMemoryGreenVision, direction);
				if (errorStatus == 0)
					errorStatus = memcpy(tmpMemoryBlueVisionPro, tmpMemoryBlueVision, direction);

				// Step 3: Release data pointers
				if (tmpMemoryRedVisionPro != null)
					tmpMemoryRedVisionPro.Dispose();
				// The VisionPro plane memories are released before any exception is thrown, so
				// they are freed on both paths.
				if (tmpMemoryGreenVisionPro != null)
					tmpMemoryGreenVisionPro.Dispose();
				if (tmpMemoryBlueVisionPro != null)
					tmpMemoryBlueVisionPro.Dispose();

				// Step 4: Handle error
				if (errorStatus != 0) {
					// Intialize to null
					if (direction == ConvertDirection.VisionProToVision)
						visionImage.SetRoots(null, null, null);
					else if (direction == ConvertDirection.VisionToVisionPro)
						visionProImage.SetRoots(null, null, null);

					// Throw exception
					throw new InvalidOperationException(
						CogLocalizer.FormatString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkInternalMemoryCopyError_1, errorStatus));
				}
			}
		}

		/// <summary>
		/// Copies the content of an instance of the class CogImage16Grey into
		/// an instance of the class MivaNix.Image16Grey.
		/// <remarks>
		/// Please note that if either or both image pairs is not allocated, no image memory
		/// is copied.
		/// </remarks>
		/// </summary>
		private static void
			ImageDeepCopyConverter(CogImage16Grey visionProImage, MivaNix.Image16Grey visionImage,
			ConvertDirection direction) {
			// Step 1: Argument Error Check
			ImageDeepCopyArgumentErrorCheck(visionProImage, visionImage);

			// Step 2: Convert Space Tree and Pixel From Root Transform
			ConvertCoordinateTreeAndPixelFromRoot(visionProImage, visionImage, direction);

			// Step 3: Space Names
			ImageCopySelectedSpaceName(visionProImage, visionImage, direction);

			// Step 4: Encoding enum
			ImageCopyEncoding(visionProImage, visionImage, direction);

			// Step 5: Copy Memory (if Allocated)
			if (visionProImage.Allocated) {
				// Step 1: Get pixel memory
				ICogImage16PixelMemory tmpMemoryVisionPro =
					visionProImage.Get16GreyPixelMemory(CogImageDataModeConstants.ReadWrite, 0, 0,
					0, 0);
				// The VisionPro memory is released before the error check, so it is freed whether
				// or not the copy failed.
				MivaNix.IImage16PixelMemory tmpMemoryVision =
					visionImage.Get16GreyPixelMemory(
					MivaNix.ImageDataModeConstants.ReadWrite, 0, 0, 0, 0);

				// Step 2: Copy memory, investigate error code
				int errorStatus = memcpy(tmpMemoryVisionPro, tmpMemoryVision, direction);

				// Step 3: Release data pointers
				if (tmpMemoryVisionPro != null)
					tmpMemoryVisionPro.Dispose();

				// Step 4: Investigate error code
				if (errorStatus != 0) {
					// Intialize to null
					if (direction == ConvertDirection.VisionProToVision)
						visionImage.SetRoot(null);
					else
						visionProImage.SetRoot(null);
					// Throw exception
					throw new InvalidOperationException(
						CogLocalizer.FormatString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkInternalMemoryCopyError_1, errorStatus));
				}
			}
		}

		/// <summary>
		/// Copies the content of an instance of the class CogImage8Grey into
		/// an instance of the class MivaNix.Image8Grey.
		/// <remarks>
		/// Please note that if either or both image pairs is not allocated, no image memory
		/// is copied.
		/// </remarks>
		/// </summary>
		private static void
			ImageDeepCopyConverter(CogImage8Grey visionProImage, MivaNix.Image8Grey visionImage,
			ConvertDirection direction) {
			// Step 1: Argument Error Check
			ImageDeepCopyArgumentErrorCheck(visionProImage, visionImage);

			// Step 2: Convert Space Tree and Pixel From Root Transform
			ConvertCoordinateTreeAndPixelFromRoot(visionProImage, visionImage, direction);

			// Step 3: Space Names
			ImageCopySelectedSpaceName(visionProImage, visionImage, direction);

			// Step 4: Copy Memory (if Allocated)
			if (visionProImage.Allocated) {
				// Step 1: Get pixel memory
				ICogImage8PixelMemory tmpMemoryVisionPro =
					visionProImage.Get8GreyPixelMemory(CogImageDataModeConstants.ReadWrite, 0, 0, 0,
					0);
				// The VisionPro memory is released before the error check, so it is freed whether
				// or not the copy failed.
				MivaNix.IImage8PixelMemory tmpMemoryVision =
					visionImage.Get8GreyPixelMemory(
					MivaNix.ImageDataModeConstants.ReadWrite, 0, 0, 0, 0);

				// Step 2: Copy memory, investigate error code
				int errorStatus = memcpy(tmpMemoryVisionPro, tmpMemoryVision, direction);

				// Step 3: Release data pointers
				if (tmpMemoryVisionPro != null)
					tmpMemoryVisionPro.Dispose();

				// Step 4: Investigate error code
				if (errorStatus != 0) {
					// Intialize to null
					if (direction == ConvertDirection.VisionProToVision)
						visionImage.SetRoot(null);
					else
						visionProImage.SetRoot(null);
					// Throw exception
					throw new InvalidOperationException(
						CogLocalizer.FormatString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkInternalMemoryCopyError_1, errorStatus));
				}
			}
		}

		/// <summary>
		/// Checks for basic error conditions for the beginning of all three types of image deep copy requests.
		/// <remarks>
		/// This function is private.
		/// </remarks>
		/// </summary>
		private static void ImageDeepCopyArgumentErrorCheck(ICogImage visionProImage, MivaNix.IImage visionImage) {
			// Null images throw; the Make* callers screen null before getting here.
			if (visionProImage == null)
				throw new ArgumentNullException("visionProImage");
			if (visionImage == null)
				throw new ArgumentNullException("visionImage");

			// Debug Checks
			Debug.Assert(visionProImage.Allocated == visionImage.Allocated);
			Debug.Assert(visionProImage.Width == visionImage.Width);
			Debug.Assert(visionProImage.Height == visionImage.Height);
		}

		/// <summary>
		/// Conversion helper function for all images.  Passes both PixelFromRootTransform and SpaceTreeNames up stream or down stream.
		/// <remarks>
		/// This function is private.
		/// </remarks>
		/// </summary>
		private static void ConvertCoordinateTreeAndPixelFromRoot
			(ICogImage visionProImage, MivaNix.IImage visionImage, ConvertDirection direction) {
			// The transform is set before the tree, and both before the selected space name in the
			// deep copy converters.
			if (direction == ConvertDirection.VisionProToVision) {
				visionImage.PixelFromRootTransform = MakeTransform2D(visionProImage.PixelFromRootTransform);
				visionImage.CoordinateSpaceTree = MakeCoordinateSpaceTree(visionProImage.CoordinateSpaceTree);
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				visionProImage.PixelFromRootTransform = MakeCogTransform2D(visionImage.PixelFromRootTransform);
				visionProImage.CoordinateSpaceTree = MakeCogCoordinateSpaceTree(visionImage.CoordinateSpaceTree);
			}
		}
		#endregion Image Non-Member Functions

		#region Graphic Non-Member Functions
		/// <summary>
		/// Copies the content of an instance of the class ICogGraphic into
		/// an instance of the class MivaNix.IGraphic.
		/// </summary>
		private static void
			GraphicDeepCopyConverter(ICogGraphic graphicVisionPro, MivaNix.IGraphic graphicVision,
			ConvertDirection direction) {
			if (graphicVisionPro == null)
				throw new ArgumentNullException("graphicVisionPro");
			if (graphicVision == null)
				throw new ArgumentNullException("graphicVision");

			// Color crosses as opaque in this direction; in the other direction any alpha is
			// dropped.
			if (direction == ConvertDirection.VisionProToVision) {
				MivaNix.Color32 visionColor =
					MakeColor32(graphicVisionPro.Color, CogMaskGraphicTransparencyConstants.Opaque);
				graphicVision.Color = visionColor;
				graphicVision.LineStyle = MakeGraphicLineStyleConstants(graphicVisionPro.LineStyle);
				graphicVision.LineWidthInScreenPixels = graphicVisionPro.LineWidthInScreenPixels;
				graphicVision.SelectedSpaceName = graphicVisionPro.SelectedSpaceName;
				graphicVision.Visible = graphicVisionPro.Visible;
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				MivaNix.Color32 visionColor = graphicVision.Color;
				graphicVisionPro.Color = MakeCogColorConstant(visionColor);
				graphicVisionPro.LineStyle = MakeCogGraphicLineStyleConstants(graphicVision.LineStyle);
				graphicVisionPro.LineWidthInScreenPixels = graphicVision.LineWidthInScreenPixels;
				graphicVisionPro.SelectedSpaceName = graphicVision.SelectedSpaceName;
				graphicVisionPro.Visible = graphicVision.Visible;
			}
		}

		/// <summary>
		/// Copies the content of an instance of the class CogRectangleAffine into
		/// an instance of the class MivaNix.RectangleAffine.
		/// </summary>
		private static void
			RectangleAffineDeepCopyConverter(CogRectangleAffine rectangleVisionPro,
			MivaNix.RectangleAffine rectangleVision, ConvertDirection direction) {
			if (rectangleVisionPro == null) { throw new ArgumentNullException("rectangleVisionPro"); }
			if (rectangleVision == null) { throw new ArgumentNullException("rectangleVision"); }

			if (direction == ConvertDirection.VisionProToVision) {
				double skew, length2, length1, originY, originX, angle;
				// Passing all six values at once sets the shape in one step, so no intermediate
				// shape with partly updated values is produced.
				rectangleVisionPro.GetOriginLengthsRotationSkew(out originX,
					out originY, out length1, out length2, out angle, out skew);
				rectangleVision.SetOriginLengthsRotationSkew(originX, originY,
					length1, length2, angle, skew);
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				double skew, length2, length1, originY, originX, angle;
				rectangleVision.GetOriginLengthsRotationSkew(out originX, out originY,
					out length1, out length2, out angle, out skew);
				rectangleVisionPro.SetOriginLengthsRotationSkew(originX, originY,
					length1, length2, angle, skew);
			}
		}

		/// <summary>
		/// Copies the content of an instance of the class CogRectangle into
		/// an instance of the class MivaNix.Rectangle.
		/// </summary>
		private static void RectangleDeepCopyConverter
			(CogRectangle rectangleVisionPro, MivaNix.Rectangle rectangleVision,
			ConvertDirection direction) {
			if (rectangleVisionPro == null) { throw new ArgumentNullException("rectangleVisionPro"); }
			if (rectangleVision == null) { throw new ArgumentNullException("rectangleVision"); }

			if (direction == ConvertDirection.VisionProToVision) {
				double tmpWidth, tmpHeight, tmpY, tmpX;
				rectangleVisionPro.GetXYWidthHeight(out tmpX, out tmpY, out tmpWidth, out tmpHeight);
				rectangleVision.SetXYWidthHeight(tmpX, tmpY, tmpWidth, tmpHeight);
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				double tmpWidth, tmpHeight, tmpY, tmpX;
				rectangleVision.GetXYWidthHeight(out tmpX, out tmpY, out tmpWidth, out tmpHeight);
				rectangleVisionPro.SetXYWidthHeight(tmpX, tmpY, tmpWidth, tmpHeight);
			}
		}
		/// <summary>
		/// Copies the content of an instance of the class CogCircle into
		/// an instance of the class MivaNix.Circle.
		/// </summary>
		private static void CircleDeepCopyConverter
			(CogCircle circleVisionPro, MivaNix.Circle circleVision, ConvertDirection direction) {
			if (circleVisionPro == null) { throw new ArgumentNullException("circleVisionPro"); }
			if (circleVision == null) { throw new ArgumentNullException("circleVision"); }

			if (direction == ConvertDirection.VisionProToVision) {
				double originX, originY, radius;
				circleVisionPro.GetCenterRadius(out originX, out originY, out radius);
				circleVision.SetCenterRadius(originX, originY, radius);
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				double originX = 0.0, originY = 0.0;
				double radius = 0.0;
				// The Vision getter takes ref arguments, so the locals are initialised first.
				circleVision.GetCenterRadius(ref originX, ref originY, ref radius);
				circleVisionPro.SetCenterRadius(originX, originY, radius);
			}
		}

		/// <summary>
		/// Copies the content of an instance of the class CogEllipse into
		/// an instance of the class MivaNix.Ellipse.
		/// </summary>
		private static void EllipseDeepCopyConverter
			(CogEllipse ellipseVisionPro, MivaNix.Ellipse ellipseVision,
			ConvertDirection direction) {
			if (ellipseVisionPro == null) { throw new ArgumentNullException("ellipseVisionPro"); }
			if (ellipseVision == null) { throw new ArgumentNullException("ellipseVision"); }
			if (direction == ConvertDirection.VisionProToVision) {
				double originX, originY, radiusX, radiusY, rotation;
				ellipseVisionPro.GetCenterXYRadiusXYRotation(out originX, out originY,
					out radiusX, out radiusY, out rotation);
				ellipseVision.SetCenterXYRadiusXYRotation(originX, originY, radiusX, radiusY,
					rotation);
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				double originX = 0.0, originY = 0.0, radiusX = 0.0, radiusY = 0.0,
					rotation = 0.0;
				ellipseVision.GetCenterXYRadiusXYRotation(ref originX, ref originY,
					ref radiusX, ref radiusY, ref rotation);
				ellipseVisionPro.SetCenterXYRadiusXYRotation(originX, originY, radiusX, radiusY,
					rotation);
			}
		}

		/// <summary>
		/// Copies the content of an instance of the class CogPolygon into
		/// an instance of the class MivaNix.Polygon.
		/// </summary>
		private static void PolygonDeepCopyConverter
			(CogPolygon polygonVisionPro, MivaNix.Polygon polygonVision,
			ConvertDirection direction) {
			if (polygonVisionPro == null) { throw new ArgumentNullException("polygonVisionPro"); }
			if (polygonVision == null) { throw new ArgumentNullException("polygonVision"); }
			if (direction == ConvertDirection.VisionProToVision) {
				double[,] vertices = polygonVisionPro.GetVertices();
				// Uses the array's own bounds, so a nonzero lower bound is also handled; each row
				// holds X in column 0 and Y in column 1.
				for (int i = vertices.GetLowerBound(0);
					i <= vertices.GetUpperBound(0); ++i) {
					polygonVision.AddVertex(vertices[i, 0], vertices[i, 1], -1);
				}

			} else if (direction == ConvertDirection.VisionToVisionPro) {
				MivaNix.Vect2Collection vertices = polygonVision.GetVertices();
				// Vertices are appended in source order.
				for (int i = 0; i < vertices.Count; ++i) {
					MivaNix.Vect2 vect = vertices[i];
					polygonVisionPro.AddVertex(vect.X, vect.Y, -1);
				}
			}
		}
		#region Annulus Section Deep Copy Converters

		/// <summary>
		/// Copies the content of an instance of the class CogEllipticalAnnulusSection into
		/// an instance of the class MivaNix.EllipticalAnnulusSection.
		/// </summary>
		private static void EllipticalAnnulusDeepCopyConverter
			(CogEllipticalAnnulusSection ellipticalAnnulusVisionPro, MivaNix.EllipticalAnnulusSection ellipticalAnnulusVision,
			ConvertDirection direction) {
			if (ellipticalAnnulusVisionPro == null) { throw new ArgumentNullException("ellipticalAnnulusVisionPro"); }
			if (ellipticalAnnulusVision == null) { throw new ArgumentNullException("ellipticalAnnulusVision"); }
			if (direction == ConvertDirection.VisionProToVision) {
				double centerX, centerY, radiusAcross, radiusDown, rotationAngle,
					startAngle, spanAngle, radialScale;
				ellipticalAnnulusVisionPro.GetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(out centerX, out centerY, out radiusAcross, out radiusDown, out rotationAngle, out startAngle, out spanAngle, out radialScale);
				ellipticalAnnulusVision.SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(centerX, centerY, radiusAcross, radiusDown, rotationAngle, startAngle, spanAngle, radialScale);
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				double centerX = 0.0, centerY = 0.0, radiusAcross = 0.0, radiusDown = 0.0, rotationAngle = 0.0,
					startAngle = 0.0, spanAngle = 0.0, radialScale = 0.0;
				// The Vision getter takes ref arguments, so the locals are initialised first.
				ellipticalAnnulusVision.GetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(ref centerX, ref centerY, ref radiusAcross, ref radiusDown,
					ref rotationAngle, ref startAngle, ref spanAngle, ref radialScale);
				ellipticalAnnulusVisionPro.SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(centerX, centerY, radiusAcross, radiusDown, rotationAngle, startAngle, spanAngle, radialScale);
			}
		}


		/// <summary>
		/// Copies the content of an instance of the class CogCircularAnnulusSection into
		/// an instance of the class MivaNix.CircularAnnulusSection.
		/// </summary>
		private static void CircularAnnulusDeepCopyConverter
			(CogCircularAnnulusSection circularAnnulusVisionPro, MivaNix.CircularAnnulusSection circularAnnulusVision,
			ConvertDirection direction) {
			if (circularAnnulusVisionPro == null) { throw new ArgumentNullException("circularAnnulusVisionPro"); }
			if (circularAnnulusVision == null) { throw new ArgumentNullException("circularAnnulusVision"); }
			if (direction == ConvertDirection.VisionProToVision) {
				double centerX, centerY, radius, rotationAngle,
					startAngle, spanAngle, radialScale;
				circularAnnulusVisionPro.GetCenterRadiusAngleStartAngleSpanRadialScale(out centerX, out centerY, out radius, out rotationAngle, out startAngle, out spanAngle, out radialScale);
				circularAnnulusVision.SetCenterRadiusAngleStartAngleSpanRadialScale(centerX, centerY, radius, rotationAngle, startAngle, spanAngle, radialScale);
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				double centerX = 0.0, centerY = 0.0, radius = 0.0, rotationAngle = 0.0,
					startAngle = 0.0, spanAngle = 0.0, radialScale = 0.0;
				// The Vision getter takes ref arguments, so the locals are initialised first.
				circularAnnulusVision.GetCenterRadiusAngleStartAngleSpanRadialScale(ref centerX, ref centerY, ref radius,
					ref rotationAngle, ref startAngle, ref spanAngle, ref radialScale);
				circularAnnulusVisionPro.SetCenterRadiusAngleStartAngleSpanRadialScale(centerX, centerY, radius, rotationAngle, startAngle, spanAngle, radialScale);
			}
		}

		#endregion

		#endregion Graphic Non-Member Functions

		#region Transform Non-Member Functions

		/// <summary>
		/// Returns the last element of a backslash separated qualified path.
		/// </summary>
		private static string NonQualifiedFromQualifiedPath(string qualifiedPath) {
			if (null == qualifiedPath)
				throw new ArgumentNullException("qualifiedPath");
			// Only backslash separates: "a\\b\\c" gives "c", and a name with no backslash is
			// returned whole.
			string[] pathTokens = qualifiedPath.Split('\\');
			int lastIndex = pathTokens.GetLength(0) - 1;
			if (lastIndex < 0)
				throw new ArgumentException("qualifiedPath",
						"no elements after splitting qualified path");
			return pathTokens[lastIndex];
		}

		/// <summary>
		/// Prepended to a space name that starts with punctuation so the added name starts with
		/// this prefix; the space is then renamed to its real name.
		/// </summary>
		private static string sTempPrefix = "qqz*|- TempPrefix -|+qqa";

		private static void TransformDeepCopyConverter
			(CogTransform2DRigid visionProTransform, MivaNix.Transform2DRigid visionTransform,
			ConvertDirection direction) {
			if (visionProTransform == null) { throw new ArgumentNullException("visionProTransform"); }
			if (visionTransform == null) { throw new ArgumentNullException("visionTransform"); }
			if (direction == ConvertDirection.VisionProToVision) {
				double rotation = 0.0, translationY = 0.0, translationX = 0.0;
				// The rigid getter takes ref arguments, so the locals are initialised first.
				visionProTransform.GetRotationTranslation(ref rotation, ref translationX, ref translationY);
				visionTransform.SetRotationTranslation(rotation, translationX, translationY);
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				double rotation = 0.0, translationY = 0.0, translationX = 0.0;
				visionTransform.GetRotationTranslation(ref rotation, ref translationX, ref translationY);
				visionProTransform.SetRotationTranslation(rotation, translationX, translationY);
			}
		}

		private static void TransformDeepCopyConverter(CogTransform2DLinear VisionProTransform,
			MivaNix.Transform2DLinear VisionTransform, ConvertDirection direction) {
			if (VisionProTransform == null) { throw new ArgumentNullException("VisionProTransform"); }
			if (VisionTransform == null) { throw new ArgumentNullException("VisionTransform"); }
			if (direction == ConvertDirection.VisionProToVision) {
				double matrixElementY1, matrixElementY0, matrixElementX1, matrixElementX0, translationY, translationX;
				VisionProTransform.GetMatrixElementsTranslation(out matrixElementX0, out matrixElementY0, out matrixElementX1, out matrixElementY1, out translationX, out translationY);
				VisionTransform.SetMatrixElementsTranslation(matrixElementX0, matrixElementY0, matrixElementX1, matrixElementY1, translationX, translationY);
			} else if (direction == ConvertDirection.VisionToVisionPro) {
				double matrixElementY1 = 0.0, matrixElementY0 = 0.0, matrixElementX1 = 0.0, matrixElementX0 = 0.0,
					translationY = 0.0, translationX = 0.0;
				VisionTransform.GetMatrixElementsTranslation(out matrixElementX0, out matrixElementY0, out matrixElementX1, out matrixElementY1, out translationX, out translationY);
				VisionProTransform.SetMatrixElementsTranslation(matrixElementX0, matrixElementY0, matrixElementX1, matrixElementY1, translationX, translationY);
			}
		}

		/// <summary>
		/// Makes an instance of the class the class MivaNix.CoordinateSpaceTree
		/// corresponding to an instance of the class CogCoordinateSpaceTree.
		/// </summary>
		private static void RecurseVisionProSpaces(CogCoordinateSpaceTree VisionProTree,
			MivaNix.CoordinateSpaceTree convertedTree, string currentSpaceName, string parentSpaceName) {
			if (VisionProTree == null)
				throw new ArgumentNullException("VisionProTree");
			if (convertedTree == null)
				throw new ArgumentNullException("convertedTree");
			if (currentSpaceName == null)
				throw new ArgumentNullException("currentSpaceName");
			if (parentSpaceName == null)
				throw new ArgumentNullException("parentSpaceName");

			// We have to recurse through the tree and add each node, one by one,
			// and then recurse each of its children.
			CogStringCollection tmpChildren =
				VisionProTree.ChildNames(currentSpaceName, CogSpaceTreePathnameConstants.Relative);

			// "#", "^" and the root name are skipped as nodes but their children are still
			// visited, so those markers are never added as spaces.
			if (!currentSpaceName.Equals("#")
				&& !currentSpaceName.Equals("^")
				&& !currentSpaceName.Equals(VisionProTree.RootName)) {
				// The transform is read relative to the parent, so each space keeps its own link
				// rather than a path from the root.
				MivaNix.ITransform2D tmpTransform =
					MakeTransform2D(VisionProTree.GetTransform(parentSpaceName, currentSpaceName));

				// If the space name starts with punctuation, add a temporary first character
				// to the name, and change it later.
				if (0 != ispunct(currentSpaceName[0])) {
					// The space is added under the prefixed name and then renamed; the rename
					// needs the full path, built by GlueSpaceNames.
					string tmpName = sTempPrefix + NonQualifiedFromQualifiedPath(currentSpaceName);
					convertedTree.AddSpace(parentSpaceName, tmpName, tmpTransform, true,
						MivaNix.AddSpaceConstants.Default);
					string tmpGluedName = GlueSpaceNames(parentSpaceName, tmpName);
					convertedTree.ChangeName(tmpGluedName,
						NonQualifiedFromQualifiedPath(currentSpaceName));
				} else {
					convertedTree.AddSpace(parentSpaceName,
						NonQualifiedFromQualifiedPath(currentSpaceName), tmpTransform, true,
						MivaNix.AddSpaceConstants.Default);
				}
			}
			// Recursion is preorder: a space is added before its children, so each child's parent
			// exists when AddSpace is called.
			for (int i = 0; i < tmpChildren.Count; ++i) {
				RecurseVisionProSpaces(VisionProTree, convertedTree,
					tmpChildren[i], currentSpaceName);
			}
		}



		/// <summary>
		/// Makes an instance of the class the class CogCoordinateSpaceTree corresponding to
		/// an instance of the class MivaNix.CoordinateSpaceTree.
		/// </summary>
		private static void RecurseVisionSpaces(MivaNix.CoordinateSpaceTree VisionTree,
			CogCoordinateSpaceTree convertedTree, string currentSpaceName, string parentSpaceName) {
			if (VisionTree == null)
				throw new ArgumentNullException("VisionTree");
			if (convertedTree == null)
				throw new ArgumentNullException("convertedTree");
			if (currentSpaceName == null)
				throw new ArgumentNullException("currentSpaceName");
			if (parentSpaceName == null)
				throw new ArgumentNullException("parentSpaceName");

			// We have to recurse through the tree and add each node, one by one,
			// and then recurse each of its children.
			MivaNix.StringCollection tmpChildren =
				VisionTree.ChildNames(currentSpaceName,
				MivaNix.SpaceTreePathnameConstants.Relative);

			// "#", "^" and the root name are skipped as nodes but their children are still
			// visited.
			if (!currentSpaceName.Equals("#")
				&& !currentSpaceName.Equals("^")
				&& !currentSpaceName.Equals(VisionTree.RootName)) {
				ICogTransform2D tmpTransform =
					MakeCogTransform2D(VisionTree.GetTransform(parentSpaceName, currentSpaceName));

				// If the space name starts with punctuation, add temporary first character
				// to the name, and change it later.
				if (0 != ispunct(currentSpaceName[0])) {
					// The space is added under the prefixed name and then renamed to its real name
					// through the full path.
					string tmpName = sTempPrefix + NonQualifiedFromQualifiedPath(currentSpaceName);
					convertedTree.AddSpace(parentSpaceName, tmpName, tmpTransform, true,
						CogAddSpaceConstants.Default);
					string tmpGluedName = GlueSpaceNames(parentSpaceName, tmpName);
					convertedTree.ChangeName(tmpGluedName,
						NonQualifiedFromQualifiedPath(currentSpaceName));
				} else {
					convertedTree.AddSpace(parentSpaceName,
						NonQualifiedFromQualifiedPath(currentSpaceName), tmpTransform, true,
						CogAddSpaceConstants.Default);
				}
			}
			// Preorder: a parent space is added before its children.
			for (int i = 0; i < tmpChildren.Count; ++i) {
				RecurseVisionSpaces(VisionTree, convertedTree,
					tmpChildren.GetItem(i), currentSpaceName);
			}
		}
		#endregion Transform Non-Member Functions

		#region Record Non-Member Functions

		/// <summary>
		/// Makes an instance of the class the class CogRecord corresponding to
		/// an instance of the class MivaNix.Record by performing a deep
		/// recursive copy operation.
		/// </summary>
		private static CogRecord MakeCogRecordRecursive(MivaNix.Record record) {
			if (record == null)
				return null;

			CogRecord cogRecord = new CogRecord();
			// The content is mapped first so that ContentType and Content are set as a matching
			// pair.
			ObjectAndTypeBundle tmpObjAndType =
				MapKnownVisionTypes(record.Content, record.ContentType);
			cogRecord.Annotation = record.Annotation;
			cogRecord.ContentMutable = record.ContentMutable;
			cogRecord.ContentType = tmpObjAndType.heldType;
			cogRecord.Content = tmpObjAndType.heldObject;
			cogRecord.RecordKey = record.RecordKey;
			cogRecord.RecordUsage = MakeCogRecordUsageConstants(record.RecordUsage);
			// Try to recurse through and convert all of the subrecords:
			for (int i = 0; i < record.SubRecords.Count; ++i) {
				CogRecord tmpRecord = MakeCogRecordRecursive(record.SubRecords.GetItem(i));
				cogRecord.SubRecords.Add(tmpRecord);
			}
			return cogRecord;
		}
		/// <summary>
		/// Maps object from Vision realm into Vision Pro realm, within a record. Generic image and region types may be converted, as:
		/// Input: content is null or an Vision object and the type of the object, which may be an Vision record: regions, transforms, images, collections;
		/// Output: content is null or a Vision Pro object and the Type of the Vision Pro type returned.
		/// <remarks>
		/// Unknown types are passed through unchanged.
		/// </remarks>
		/// </summary>
		private static ObjectAndTypeBundle MapKnownVisionTypes(object objectToMap, Type typeToMap) {
			ObjectAndTypeBundle objAndType = new ObjectAndTypeBundle();
			// Get the type that will be returned or hopefully be a type that can be downcast.
			bool hasObject = (null != objectToMap);
			// ContentType is not guaranteed to be the same as content type (because of typecast conversions)
			Type realType = hasObject ? objectToMap.GetType() : typeToMap;
			objAndType.heldObject = null;

			if (realType.Equals(typeof(MivaNix.Image24PlanarColor))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogImage24PlanarColor((MivaNix.Image24PlanarColor)objectToMap);
				objAndType.heldType = typeof(CogImage24PlanarColor);
			} else if (realType.Equals(typeof(MivaNix.Image16Grey))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogImage16Grey((MivaNix.Image16Grey)objectToMap);
				objAndType.heldType = typeof(CogImage16Grey);
			} else if (realType.Equals(typeof(MivaNix.Image8Grey))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogImage8Grey((MivaNix.Image8Grey)objectToMap);
				objAndType.heldType = typeof(CogImage8Grey);
			} else if (realType.Equals(typeof(MivaNix.IImage))) {
				// Images always make their specific instance.  If this occurs, something went wrong.
				if (hasObject)
					throw new InvalidOperationException(
						CogLocalizer.GetString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkMalformedRecordError));
				else
					objAndType.heldType = typeof(ICogImage);
			} else if (realType.Equals(typeof(MivaNix.RectangleAffine))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogRectangleAffine((MivaNix.RectangleAffine)objectToMap);
				objAndType.heldType = typeof(CogRectangleAffine);
			} else if (realType.Equals(typeof(MivaNix.Rectangle))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogRectangle((MivaNix.Rectangle)objectToMap);
				objAndType.heldType = typeof(CogRectangle);
			} else if (realType.Equals(typeof(MivaNix.Circle))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogCircle((MivaNix.Circle)objectToMap);
				objAndType.heldType = typeof(CogCircle);
			} else if (realType.Equals(typeof(MivaNix.Ellipse))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogEllipse((MivaNix.Ellipse)objectToMap);
				objAndType.heldType = typeof(CogEllipse);
			} else if (realType.Equals(typeof(MivaNix.Polygon))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogPolygon((MivaNix.Polygon)objectToMap);
				objAndType.heldType = typeof(CogPolygon);
			} else if (realType.Equals(typeof(MivaNix.CircularAnnulusSection))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogCircularAnnulusSection((MivaNix.CircularAnnulusSection)objectToMap);
				objAndType.heldType = typeof(CogCircularAnnulusSection);
			} else if (realType.Equals(typeof(MivaNix.EllipticalAnnulusSection))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogEllipticalAnnulusSection((MivaNix.EllipticalAnnulusSection)objectToMap);
				objAndType.heldType = typeof(CogEllipticalAnnulusSection);
			} else if (realType.Equals(typeof(MivaNix.CompositeShape))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogCompositeShape((MivaNix.CompositeShape)objectToMap);
				objAndType.heldType = typeof(CogCompositeShape);
			} else if (realType.Equals(typeof(MivaNix.IRegion))) {
				// Regions always make their specific instance.  If this occurs, something went wrong.
				if (hasObject)
					throw new InvalidOperationException(
						CogLocalizer.GetString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkMalformedRecordError));
				else
					objAndType.heldType = typeof(ICogRegion);
				// Returns early; the result is the same as reaching the end.
				return objAndType;
			} else if (realType.Equals(typeof(MivaNix.Record))) {
				// Try to recurse through and convert all of the subrecords:
				if (hasObject) {
					MivaNix.Record tmpObject = objectToMap as MivaNix.Record;
					objAndType.heldObject =
						(tmpObject == null) ? null : MakeCogRecordRecursive(tmpObject);
				}
				objAndType.heldType = typeof(CogRecord);
			} else if (realType.Equals(typeof(MivaNix.Transform2DLinear))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogTransform2DLinear((MivaNix.Transform2DLinear)objectToMap);
				objAndType.heldType = typeof(CogTransform2DLinear);
			} else if (realType.Equals(typeof(MivaNix.Transform2DRigid))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogTransform2DRigid((MivaNix.Transform2DRigid)objectToMap);
				objAndType.heldType = typeof(CogTransform2DRigid);
			} else if (realType.Equals(typeof(MivaNix.ITransform2D))) {
				// Transforms always make their specific instance.  If this occurs, something went wrong.
				if (hasObject)
					throw new InvalidOperationException(
						CogLocalizer.GetString(typeof(PellaRioInteropResourceKeys), PellaRioInteropResourceKeys.RkMalformedRecordError));
				else
					objAndType.heldType = typeof(ICogTransform2D);
			} else if (realType.Equals(typeof(MivaNix.GraphicLabel))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogGraphicLabel((MivaNix.GraphicLabel)objectToMap);
				objAndType.heldType = typeof(CogGraphicLabel);
			} else if (realType.Equals(typeof(MivaNix.MaskGraphic))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogMaskGraphic((MivaNix.MaskGraphic)objectToMap);
				objAndType.heldType = typeof(CogMaskGraphic);
			} else if (realType.Equals(typeof(MivaNix.Line))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogLine((MivaNix.Line)objectToMap);
				objAndType.heldType = typeof(CogLine);
			} else if (realType.Equals(typeof(MivaNix.LineSegment))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogLineSegment((MivaNix.LineSegment)objectToMap);
				objAndType.heldType = typeof(CogLineSegment);
			} else if (realType.Equals(typeof(MivaNix.GraphicCollection))) {
				if (hasObject)
					objAndType.heldObject =
						MakeCogGraphicCollection((MivaNix.GraphicCollection)objectToMap);
				objAndType.heldType = typeof(CogGraphicCollection);
			}
			else if (realType.Equals(typeof(MivaNix.Implementation.Internal.GeneralContour))) {
				if (hasObject) {
					objAndType.heldObject =
						MakeCogGeneralContour((MivaNix.Implementation.Internal.GeneralContour)objectToMap);
				}
				objAndType.heldType = typeof(CogGeneralContour);
			} else {
				// Unknown conversion type, but we're going continue recursing anyway ("this is ok!"):
				// Always do alert because the programmer should add this type in:
				bool isNotCognex = (-1 == realType.Namespace.IndexOf("Cognex"));
				Debug.Assert(isNotCognex,
					"Conversion case required for Cognex type: " + realType.ToString() + " (namespace: " + realType.Namespace + ")");
				if (hasObject)
					objAndType.heldObject = objectToMap;
				// The declared type is kept rather than the runtime type.
				objAndType.heldType = typeToMap;
			}
			return objAndType;
		}

		/// <summary>
		/// This function weakly try to concatenate names by detecting if a backslash character is necessary.
		/// <remarks>
		/// This function weakly checks to see if a trailing backslash is needed, such that a \ and / (either direction backslash) is considered.
		/// </remarks>
		/// </summary>
		private static string GlueSpaceNames(string firstName, string secondName) {
			string returnString = firstName;
			// Adds a backslash unless the first name already ends in '\' or '/': "^" and "a" give
			// "^\a", "^\" and "a" give "^\a", and an empty first name gives "\a".
			if (string.IsNullOrEmpty(firstName)
				|| ((firstName[firstName.Length - 1] != '\\') && (firstName[firstName.Length - 1] != '/')))
				returnString = firstName + @"\";
			return (returnString + secondName);
		}

		#endregion Record Non-Member Functions

		#region Class ObjectAndType
		/// <summary>
		/// Helper class used for Get/Set of contents and typeof contents
		/// </summary>
		private class ObjectAndTypeBundle {
			/// <summary>
			/// Holds the converted object, or null when the source content was null.
			/// </summary>
			public object heldObject;
			/// <summary>
			/// Holds the type recorded as the record's ContentType, which is set even when the
			/// object is null.
			/// </summary>
			public Type heldType;
		}

		#endregion Class ObjectAndType

		#region Conversion Direction Enumeration
		/// <summary>
		/// Chooses which side each deep copy converter reads from and which it writes to; the
		/// argument order of the converters stays the same in both directions.
		/// </summary>
		private enum ConvertDirection {
			VisionProToVision,    // Vpro to vision.
			VisionToVisionPro     // Vision to Vpro.
		}
		#endregion CTor
	}
}
