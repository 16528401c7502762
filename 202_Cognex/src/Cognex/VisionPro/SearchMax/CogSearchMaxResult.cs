using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

using Cognex.VisionPro.ImageProcessing;

using Cognex.VisionPro.SearchMax.Implementation;
using Cognex.VisionPro.SearchMax.Implementation.Resources;

namespace Cognex.VisionPro.SearchMax
{
	/// <summary>
	/// Holds a search result.  Instances of this class are returned by 
	/// the <see cref="Cognex.VisionPro.SearchMax.CogSearchMaxTool.Results"/> 
	/// property. It contains a <see cref="Cognex.VisionPro.CogTransform2DLinear"/> 
	/// that specifies the location and orientation of the trained pattern in the found image
	/// </summary>
	/// <remarks>
	/// <para>
	/// <see cref="Cognex.VisionPro.SearchMax.CogSearchMaxResult.Accepted"/> specifies whether the result was accepted.</para>
	/// <para>
	/// The <see cref="Cognex.VisionPro.SearchMax.CogSearchMaxResult.GetPose"/> method return the location and orientation returned in this result.</para>
	/// <para>
	/// The <see cref="Cognex.VisionPro.SearchMax.CogSearchMaxResult.ID"/> property returns the ID of the pattern the result corresponds to.
	/// </para>
	/// <para>
	/// The <see cref="Cognex.VisionPro.SearchMax.CogSearchMaxResult.CreateResultGraphics(CogSearchMaxResultGraphicConstants)"/> method returns a collection of graphic objects associated with this result. 
	/// These graphics mark the <see cref="Cognex.VisionPro.SearchMax.CogSearchMaxResult.GetPose"/> with a <see cref="Cognex.VisionPro.CogPointMarker"/>, show the train region mapped into the found location 
	/// and its <see cref="Cognex.VisionPro.CogRectangle"/> bounding box,
	/// and display a <see cref="Cognex.VisionPro.CogCoordinateAxes"/> that shows the <see cref="Cognex.VisionPro.SearchMax.CogSearchMaxResult.GetPose"/> both graphically and textually.
	/// </para>
	/// </remarks>
	/// <seealso cref="Cognex.VisionPro.SearchMax.CogSearchMaxResult.CreateResultGraphics"/> 
	/// <seealso cref="Cognex.VisionPro.Display.CogRecordDisplay"/>
	/// <seealso cref="Cognex.VisionPro.CogGraphicCollection"/>
	/// <seealso cref="Cognex.VisionPro.SearchMax.CogSearchMaxResultGraphicConstants"/> 
	/// <seealso cref="Cognex.VisionPro.SearchMax.CogSearchMaxTool"/>
	/// <seealso cref="Cognex.VisionPro.SearchMax.CogSearchMaxTool.Results"/>
	/// <seealso cref="Cognex.VisionPro.SearchMax.CogSearchMaxResults"/>
	[Serializable()]
	public class CogSearchMaxResult : CogSerializableObjectBase, ICloneable
	{
		private int m_ID;
		private double score;
		private double contrast;
		private double relativeBrightness;
		private bool accepted;
		private CogTransform2DLinear pose;
		private ICogRegion trainRegion;
		private CogTransform2DLinear origin;
		private string runtimeSelectedSpace;

		/// <summary>
		/// Default constructor
		/// </summary>
		private CogSearchMaxResult ()
		{}
		/// <summary>
		/// Handles serialization
		/// </summary>
		protected CogSearchMaxResult (SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}

		/// <summary>
		/// Copies the native result's measurements into managed fields, so the result no longer
		/// reads the native object after construction. The train region and pattern origin are kept
		/// by reference, not copied.
		/// </summary>
		unsafe internal CogSearchMaxResult (ccRSIResult *result, int id, ICogRegion internalTrainRegion, 
			CogTransform2DLinear patternOrigin, string selectedSpace)
		{
			m_ID			  = id;

            score = result->get_Score();
            contrast = (double)result->get_Contrast();
            relativeBrightness = (double)result->get_BrightnessForce();
            accepted = result->get_Accepted();
            // The pose is converted to a managed CogTransform2DLinear once, here. GetPose hands
            // out copies of this stored transform.
            pose = result->get_Pose().createManagedTransform2DLinear();

            trainRegion = internalTrainRegion;

			origin = patternOrigin;

			runtimeSelectedSpace = selectedSpace;
		}

		/// <summary>
		/// Constructs a CogSearchMaxResult from another CogSearchMaxResult.  It makes a deep copy of all its data.
		/// </summary>
		/// <param name="other">Instance we are copying</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="other"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException">The train region of <paramref name="other"/> is not null and does not implement <see cref="System.ICloneable"/>.</exception>
		public CogSearchMaxResult (CogSearchMaxResult other)
		{
			if(other == null)
				throw new ArgumentNullException("other");

			m_ID = other.m_ID;
			score = other.score;
			contrast = other.contrast;
			relativeBrightness = other.relativeBrightness;
			accepted = other.accepted;
			// Copies the pose instead of sharing it, so changing either result's pose leaves the
			// other unchanged.
			pose = new CogTransform2DLinear(other.pose);

			trainRegion = null;

            // A null train region is copied as null. In that case CreateResultGraphics draws no
            // match region and no bounding box for the copy.
            if(other.trainRegion != null)
            {
                // Regions that do not implement ICloneable cannot be deep-copied, so the copy is
                // refused rather than left sharing the region with the original.
                ICloneable clone = other.trainRegion as ICloneable;
                if(clone == null)
                    throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogOperatorInvalidRegionException"));
                trainRegion = clone.Clone() as ICogRegion;
            }

			// Unlike the train region, the origin is not null-checked. This copy constructor
			// assumes the source always has an origin.
			origin = new CogTransform2DLinear(other.origin);
			runtimeSelectedSpace = other.runtimeSelectedSpace;
		}

		/// <summary>
		/// The score returned by the search.  
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Score)]
		public double Score
		{
			get
			{
				return score;
			}
		}

		/// <summary>
		/// The contrast measurement associated with the run.  
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.AbsoluteThreshold)]
		public double Contrast
		{
			get
			{
				return contrast;
			}
		}

		/// <summary>
		/// The relative brightness measurement assoiciated with the run.  
		/// Differs from absolute contrast because the brightness of the found image is relative to the background.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.AbsoluteThreshold)]
		public double RelativeBrightness
		{
			get
			{
				return relativeBrightness;
			}
		}

		/// <summary>
		/// Whether the result was selected by the runtime parameters.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.AbsoluteThreshold)]
		public bool Accepted
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return accepted;
			}
		}

		/// <summary>
		/// Returns the pose of the result.  
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Score)]
		public CogTransform2DLinear GetPose()
		{
            // Returns a new transform on each call, so callers can change the returned pose
            // without changing this result.
            return new CogTransform2DLinear(pose);
        }

		/// <summary>
		/// The ID of the pattern that produced this result.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.AbsoluteThreshold)]
		public int ID
		{
			get
			{
				return m_ID;
			}
		}

		/// <summary>
		/// Creates a collection of interactive graphic objects for a particular result.  
		/// </summary>
		/// <remarks>
		/// You use these graphic objects to display the result with <see cref="Cognex.VisionPro.Display.CogRecordDisplay"/> (for instance, 
		/// by storing them in <see cref="CogDisplayBase.StaticGraphics"/>).  To display a <see cref="CogPointMarker"/> at the <see cref="CogSearchMaxResult.GetPose()"/>,
		/// plus a <see cref="CogCoordinateAxes"/> to show the orientation, specify <see cref="CogSearchMaxResultGraphicConstants.Origin"/> and/or 
		/// <see cref="CogSearchMaxResultGraphicConstants.CoordinateAxes"/>. To display the trained pattern mapped into tha found location, 
		/// specify <see cref="CogSearchMaxResultGraphicConstants.MatchRegion"/>. 
		/// You can combine these constants using bit-wise logical or to retrieve more than one type of graphic component at a time.
		/// </remarks>
		/// <param name="GraphicOptions">The type of graphics to return.  Useful for combining shapes.</param>
		/// <seealso cref="CogSearchMaxResultGraphicConstants"/> 
		public CogCompositeShape CreateResultGraphics(CogSearchMaxResultGraphicConstants GraphicOptions)
		{

			ICogGraphicInteractive Marker;
			CogRectangle Bbox;
			ICogGraphicInteractive shape;
			// Every requested graphic goes into one composite shape. The composite carries the
			// result's ID and the selected space, so the graphics can be matched back to this
			// result.
			CogCompositeShape Group = new CogCompositeShape();

			Group.SelectedSpaceName = runtimeSelectedSpace;
			Group.Interactive = true;
			Group.CompositionMode = CogCompositeShapeCompositionModeConstants.AccumulateGraphics;
			Group.ID = m_ID;

			// 'Origin' == i.e. a marker at the pose location
			if ((GraphicOptions & CogSearchMaxResultGraphicConstants.Origin) != 0)
			{
				CogPointMarker marker = new CogPointMarker();
				marker.X = 0.0;
				marker.Y = 0.0;
				// Green marks an accepted result and red a rejected one. The match region,
				// bounding box and axes below follow the same colour rule.
				Marker = marker.Map(this.GetPose(), CogCopyShapeConstants.All) as CogPointMarker;
				if (Accepted)
				{
					Marker.Color = CogColorConstants.Green;
				}
				else
				{
					Marker.Color = CogColorConstants.Red;
				}

				Marker.Interactive = true;
				// The tip text is added before the null check. Adding it therefore relies on the
				// mapped shape still being a CogPointMarker.
				addOriginTipText(Marker as CogPointMarker, GraphicOptions);
				if (Marker != null)
				{
					Marker.MouseCursor = CogStandardCursorConstants.DragDefault;
				}
				Group.Add(Marker as ICogGraphicInteractive, strOriginKey);
			}
			
			// 'match region'/'bounding box' : i.e. a box around the result.
			// 'match region' : map the train region (in training space) forward (through the origin and then through the root result transform)
			if ((GraphicOptions & (CogSearchMaxResultGraphicConstants.BoundingBox | CogSearchMaxResultGraphicConstants.MatchRegion)) != 0)
			{
				if (trainRegion != null)
				{
					// The train region is stored in training space. To go from training space to
					// the found image, the region is first mapped through the inverse of the
					// pattern origin and then through the pose. For example, with an origin
					// translated by (10,5) and a pose translated by (100,50), a train point at
					// (10,5) lands at (100,50).
					CogTransform2DLinear invO = origin.Invert();
					ICogTransform2D map = GetPose().ComposeBase(invO);

					// The bounding box below is taken from this same mapped region. For that
					// reason the region is mapped whenever either the MatchRegion flag or the
					// BoundingBox flag is set.
					ICogShape learnWindowInResult = trainRegion.Map(map, (CogCopyShapeConstants)1);
					if ((GraphicOptions & CogSearchMaxResultGraphicConstants.MatchRegion) != 0)
					{
						// A mapped region that is not interactive is skipped without adding
						// anything to the group.
						shape = learnWindowInResult as ICogGraphicInteractive;
						if (shape != null)
						{
							if (Accepted)
							{
								shape.Color = CogColorConstants.Green;
							}
							else
							{
								shape.Color = CogColorConstants.Red;
							}

							shape.Interactive = true;
							addMatchRegionTipText(shape as ICogGraphicInteractive, GraphicOptions);
							shape.MouseCursor = CogStandardCursorConstants.DragDefault;
							Group.Add(shape, strMatchRegionKey);
						}
					}
					if ((GraphicOptions & CogSearchMaxResultGraphicConstants.BoundingBox) != 0)
					{
						// Get the bounding box for the result.  
						Bbox = learnWindowInResult.EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
						if (Accepted)
						{
							Bbox.Color = CogColorConstants.Green;
						}
						else
						{
							Bbox.Color = CogColorConstants.Red;
						}

						Bbox.Interactive = true;
						addBoundingBoxTipText(Bbox, GraphicOptions);
						if (Bbox != null)
						{
							Bbox.MouseCursor = CogStandardCursorConstants.DragDefault;
						}
						Group.Add((ICogGraphicInteractive)Bbox, strBoundingBoxKey);
					}
				}
			}
			if ((GraphicOptions & CogSearchMaxResultGraphicConstants.CoordinateAxes) != 0)
			{
				CogCoordinateAxes axes = new CogCoordinateAxes();
				// GetPose returns a copy, so the axes get their own transform instead of a shared
				// reference to the stored pose.
				axes.Transform = GetPose();
				if (Accepted)
				{
					axes.Color = CogColorConstants.Green;
					axes.XAxisLabel.Color = CogColorConstants.Green;
					axes.YAxisLabel.Color = CogColorConstants.Green;
				}
				else
				{
					axes.Color = CogColorConstants.Red;
					axes.XAxisLabel.Color = CogColorConstants.Red;
					axes.YAxisLabel.Color = CogColorConstants.Red;
				}
				axes.Interactive = true;
				axes.YAxisLabel.Interactive = true;
				axes.XAxisLabel.Interactive = true;
				if (axes != null)
				{
					axes.MouseCursor = CogStandardCursorConstants.DragDefault;
				}
				// The axis labels are interactive objects separate from the axes, so each label
				// gets its own cursor setting.
				ICogGraphicInteractive xl = axes.XAxisLabel;
				if (xl != null)
				{
					xl.MouseCursor = CogStandardCursorConstants.DragDefault;
				}
				ICogGraphicInteractive yl = axes.YAxisLabel;
				if (yl != null)
				{
					yl.MouseCursor = CogStandardCursorConstants.DragDefault;
				}

				addOriginTipText(axes, GraphicOptions);
				Group.Add(axes, strCoordinateAxesKey);
			}
			
			// If no option flags are set, an empty composite is returned.
			return Group;
		}

		/// <summary>
		/// Creates a copy of the CogSearchMaxResult
		/// </summary>
		/// <returns>A copy of the CogSearchMaxResult</returns>
		public virtual object Clone()
		{
			return new CogSearchMaxResult(this);
		}


		/// <summary>
		/// The tip is written only when the TipText flag is set. The box centre and size shown come
		/// from the rectangle itself.
		/// </summary>
		private void addBoundingBoxTipText(CogRectangle pResultGraphic, CogSearchMaxResultGraphicConstants GraphicOptions)
		{
			if ((GraphicOptions & CogSearchMaxResultGraphicConstants.TipText) != 0)
			{
				string ResultTipText;
				double dCenterX, dCenterY, dWidth, dHeight;
				dWidth = pResultGraphic.Width;
				dHeight = pResultGraphic.Height;
				dCenterX = pResultGraphic.CenterX;
				dCenterY = pResultGraphic.CenterY;

				ResultTipText = string.Format(CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrBoundingBoxTip),
					m_ID, CogSearchMaxCalc.FormatPoint(dCenterX, dCenterY), CogSearchMaxCalc.FormatDouble(dWidth, dHeight));

				pResultGraphic.TipText = ResultTipText;

			}
		}

		/// <summary>
		/// The tip lists the pattern ID, the score and the contrast, followed by the relative
		/// brightness. Numbers are formatted with "g3", so 0.98765 appears as 0.988.
		/// </summary>
		private void addMatchRegionTipText(ICogGraphicInteractive pResultGraphic, CogSearchMaxResultGraphicConstants GraphicOptions)
		{
			if ((GraphicOptions & CogSearchMaxResultGraphicConstants.TipText) != 0)
			{
				string ResultTipText;
				string str1;
				string str2, str3;
				double dRelativeBrightness;
				double dContrast = Contrast;
				str3 = dContrast.ToString("g3");
				double dScore = Score;
				str2 = dScore.ToString("g3");
				ResultTipText = string.Format(CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrMatchRegionTip), m_ID, str2, str3);
				dRelativeBrightness = RelativeBrightness;
				str1 = dRelativeBrightness.ToString("g3");
				string str4 = string.Format(CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrMatchRegionRelativeBrightnessTip), str1);

				pResultGraphic.TipText = ResultTipText + str4;

			}
		}

		/// <summary>
		/// The rotation is shown in degrees: a rotation of π/2 radians displays as 90. Scale is
		/// shown as one value when X and Y scaling are equal, and as an X,Y pair otherwise.
		/// </summary>
		private void addOriginTipText(ICogGraphicInteractive pResultGraphic, CogSearchMaxResultGraphicConstants GraphicOptions)
		{
			if ((GraphicOptions & CogSearchMaxResultGraphicConstants.TipText) != 0)
			{
				string ResultTipText;
				string str1, str3;
				string str4 = "";
				double x = this.GetPose().TranslationX;
				double y = this.GetPose().TranslationY;
				double Theta = this.GetPose().Rotation * 180.0 / Math.PI;
				double p = this.GetPose().ScalingX;
				double q = this.GetPose().ScalingY;
				str3 = Theta.ToString("g3");
				ResultTipText = string.Format(CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrOriginTip),
					m_ID, CogSearchMaxCalc.FormatPoint(x, y), str3);

				if (p == q)
				{
					str1 = p.ToString("g3");
					str4 = string.Format(CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrOriginScaleTip), str1);
				}
				else
				{
					str4 = string.Format(CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrOriginScaleXYTip), CogSearchMaxCalc.FormatPoint(p, q));
				}
				pResultGraphic.TipText = ResultTipText + str4;

			}
		}

		/// <summary>
		/// Keys for the graphics we build.
		/// </summary>
		static private string strBoundingBoxKey = "BoundingBox";
		/// <summary>
		/// These keys name the graphics inside the composite. Code that looks the graphics up by
		/// name depends on these exact strings.
		/// </summary>
		static private string strOriginKey = "Origin";
		static private string strCoordinateAxesKey = "CoordinateAxes";
		static private string strMatchRegionKey = "MatchRegion";

	} //end of class

}
