/*
 * Holds one class's outcome from a classification, namely its name, its ID and a score in the 0.0
 * to 1.0 range, and turns that score into a drawable bar. The internal constructor validates and
 * stores the three values. The copy constructor duplicates them, and read-only properties expose
 * them. CreateScoreGraphic reads only the score: it paints a filled portion into a mask the size
 * of a given image and pairs it with an outline rectangle colored by score band.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.ELClassify
{
	[Serializable]
	public class CogELClassifyClassResult : CogSerializableObjectBase
	{
		internal CogELClassifyClassResult(string className, string classID, double score)
		{
			// A blank or whitespace-only name throws ArgumentNullException just as null does; the
			// same holds for classID below.
			if (string.IsNullOrWhiteSpace(className))
			{
				throw new ArgumentNullException("className");
			}
			if (string.IsNullOrWhiteSpace(classID))
			{
				throw new ArgumentNullException("classID");
			}
			// Both bounds are inclusive, so 0.0 and 1.0 are accepted; this range keeps the filled
			// bar in CreateScoreGraphic no wider than its outline.
			bool flag3 = score < 0.0 || score > 1.0;
			if (flag3)
			{
				throw new ArgumentOutOfRangeException("score", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, new object[]
				{
					"score",
					"0.0",
					"1.0"
				}));
			}
			this.mClassName = className;
			this.mClassID = classID;
			this.mScore = score;
		}

		protected CogELClassifyClassResult(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public CogELClassifyClassResult(CogELClassifyClassResult other)
		{
			bool flag = other == null;
			if (flag)
			{
				throw new ArgumentNullException("other");
			}
			// Values are copied without revalidation, since an instance built by the internal
			// constructor already passed its checks.
			this.mClassName = other.mClassName;
			this.mClassID = other.mClassID;
			this.mScore = other.mScore;
		}

		public string ClassName
		{
			get
			{
				return this.mClassName;
			}
		}

		public string ClassID
		{
			get
			{
				return this.mClassID;
			}
		}

		public double Score
		{
			get
			{
				return this.mScore;
			}
		}

		/// <summary>
		/// Width and height must be positive and the image must have pixels; the image supplies
		/// only the mask's dimensions, not its pixel content.
		/// </summary>
		public CogGraphicCollection CreateScoreGraphic(int x, int y, int width, int height, ICogImage image)
		{
			bool flag = width <= 0;
			if (flag)
			{
				throw new ArgumentOutOfRangeException("width", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, new object[]
				{
					"width",
					"0"
				}));
			}
			bool flag2 = height <= 0;
			if (flag2)
			{
				throw new ArgumentOutOfRangeException("height", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, new object[]
				{
					"height",
					"0"
				}));
			}
			bool flag3 = image == null;
			if (flag3)
			{
				throw new ArgumentNullException("image");
			}
			bool flag4 = !image.Allocated;
			if (flag4)
			{
				throw new CogImageNoPixelsException();
			}
			// Builds an 8-bit mask as large as the image with every pixel 0, which the
			// transparency map below renders invisible.
			CogRectangle cogRectangle = new CogRectangle();
			cogRectangle.SetXYWidthHeight(0.0, 0.0, (double)image.Width, (double)image.Height);
			CogImage8Grey cogImage8Grey = cogRectangle.CreateRLE((byte)0, (byte)0).CreateImage8Grey();
			CogRectangle cogRectangle2 = new CogRectangle();
			double num = (double)width;
			cogRectangle2.SetXYWidthHeight((double)x, (double)y, num, (double)height);
			cogRectangle2.SelectedSpaceName = "#";
			// The filled width is the score's share of the outline width, rounded half away from
			// zero: score 0.25 with width 90 gives 22.5, then 23 pixels. A result of 0, such as
			// score 0.004 with width 100, draws no fill.
			double num2 = Math.Round(this.mScore * num, MidpointRounding.AwayFromZero);
			int num3 = Convert.ToInt32(num2);
			bool flag5 = num3 > 0;
			if (flag5)
			{
				// The fill copies the outline's position and height, then narrows to the computed
				// width; every mask pixel it covers becomes 255.
				CogRectangle cogRectangle3 = new CogRectangle(cogRectangle2);
				cogRectangle3.Width = (double)num3;
				cogRectangle3.CreateRLE((byte)255, (byte)255).DrawIntoImage8Grey(cogImage8Grey, false, 0);
			}
			CogMaskGraphic cogMaskGraphic = new CogMaskGraphic();
			cogMaskGraphic.Image = cogImage8Grey;
			cogMaskGraphic.Color = CogColorConstants.None;
			cogMaskGraphic.SetColorMap(0, CogColorConstants.None);
			// Value 0 is transparent and 255 opaque, so only the filled bar shows over the image.
			cogMaskGraphic.SetTransparencyMap(0, CogMaskGraphicTransparencyConstants.Transparent);
			cogMaskGraphic.SetTransparencyMap(byte.MaxValue, CogMaskGraphicTransparencyConstants.Opaque);
			double num4 = this.mScore;
			// Each band excludes its lower edge, so a score of exactly 0.66 is yellow and exactly
			// 0.33 is red; the outline and the fill always share one color.
			bool flag6 = num4 > 0.66;
			if (flag6)
			{
				cogRectangle2.Color = CogColorConstants.Green;
				cogMaskGraphic.SetColorMap(byte.MaxValue, CogColorConstants.Green);
			}
			else
			{
				bool flag7 = num4 > 0.33;
				if (flag7)
				{
					cogRectangle2.Color = CogColorConstants.Yellow;
					cogMaskGraphic.SetColorMap(byte.MaxValue, CogColorConstants.Yellow);
				}
				else
				{
					cogRectangle2.Color = CogColorConstants.Red;
					cogMaskGraphic.SetColorMap(byte.MaxValue, CogColorConstants.Red);
				}
			}
			// With no degrees of freedom enabled, the outline can be selected but not moved or
			// resized, and keeping SelectedColor equal means selection does not recolor it.
			cogRectangle2.Interactive = true;
			cogRectangle2.SelectedColor = cogRectangle2.Color;
			cogRectangle2.GraphicDOFEnable = CogRectangleDOFConstants.None;
			double num5 = this.mScore;
			// Shows the score to two decimals, so 0.25 becomes "(0.25)"; formatting follows the
			// current culture.
			cogRectangle2.TipText = "(" + num5.ToString("F2") + ")";
			CogGraphicCollection cogGraphicCollection = new CogGraphicCollection();
			cogGraphicCollection.Add(cogMaskGraphic);
			cogGraphicCollection.Add(cogRectangle2);
			GC.KeepAlive(this);
			return cogGraphicCollection;
		}

		private string mClassName;

		private string mClassID;

		private double mScore;
	}
}
