using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// This tool will analyze a range image from a 3 Dimensional perspective.  
	/// Among the data returned by the result of this tool are the distance of the each surface pixel, 
	/// in the range image, from the base plane.
	/// </summary>
    [Editor("Cognex.VisionPro3D.Cog3DRangeImageHeightCalculatorEditV2, Cognex.VisionPro3D.Controls ," +
        " Version=91.0.0.0" + 
        " , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Serializable()]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[CogDefaultToolInputTerminal(1, "BasePlane", "BasePlane")]
	[CogDefaultToolOutputTerminal(0, "Result.Mean", "Result.Mean")]
	public class Cog3DRangeImageHeightCalculatorTool : CogToolBase
	{
		#region " Private section "

		/// <summary>
		/// Only the input image is marked for terminal serialization; result and last-run caches
		/// below are never serialized and must be rebuilt by a run.
		/// </summary>
		[CogSerializationOptionsAttribute(CogSerializationOptionsConstants.InputImageTerminal)]
		private ICogImage mInputImage;
		private ICogRegion mRegion;
		private Cog3DPlane mBasePlane;
        private Cog3DRangeImageHeightCalculator mRunParams;

        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Never)]
        private Cog3DRangeImageHeightCalculatorResult mResult;

		// Last Run Temporary Data
		[CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Never)]
		private ICogImage mInputImage_lastRun;
		[CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Never)]
		private ICogRegion mRegion_lastRun;
		[CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Never)]
		private Cog3DPlane mBasePlane_lastRun;

		// the mask to display on the diag record
		[CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Never)]
		private CogMaskGraphic mInputImageMask_lastRun;

		#region " run diag helper methods "

		/// <summary>
		/// Clear the cached information from the last run
		/// </summary>
		private void ClearLastRunCache()
		{
			mInputImage_lastRun = null;
			mRegion_lastRun = null;
			mInputImageMask_lastRun = null;
			mBasePlane_lastRun = null;
		}

        /// <summary>
        /// Caches run time values which are consistent with the default Last Run behavior when the tool is constructed
        /// </summary>
        private void CacheLastRunData()
        {
            // Bit 0 caches the input image by reference, bit 1 caches a pixel copy, bit 2 the
            // region and bit 3 the mask. The pixel copy wins when both are set, so later edits to
            // the live image do not change the last-run display.
            int lastRunRecordDiagEnable = LastRunRecordDiagEnable_;

            // With bit 1 set but no input image, this falls through to the reference branch, which
            // stores null anyway.
            bool shallowCopy = ((lastRunRecordDiagEnable >> 1) & 0x01) != 0;
            bool copyReference = (lastRunRecordDiagEnable & 0x01) != 0;
            if (shallowCopy && mInputImage != null)
            {
                mInputImage_lastRun = mInputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
            }
            else if (copyReference)
            {
                mInputImage_lastRun = mInputImage;
            }
            else
            {
                mInputImage_lastRun = null;
            }
            

            // The region is cached only when an image was cached, because the clone is made
            // relative to the input image's coordinate space.
            if ((mInputImage_lastRun != null) && ((LastRunRecordDiagEnable_ & 0x04) != 0) && 
				mRegion != null)
            {
                mRegion_lastRun = CogToolUtility.CloneRegionForInspectionRecord(mRegion, mInputImage, CogColorConstants.DarkGreen);
            }
            else
            {
                mRegion_lastRun = null;
            }
                     
            // Unlike the region, the mask is cached whether or not an image was cached; pixels are
            // copied so later mask edits on the run params do not alter the last-run record.
            if ( ((LastRunRecordDiagEnable_ & 0x08) != 0) && mRunParams != null && mRunParams.InputImageMask != null )
			{
				mInputImageMask_lastRun = new CogMaskGraphic();
				mInputImageMask_lastRun.Image = mRunParams.InputImageMask.Copy(CogImageCopyModeConstants.CopyPixels);
				mInputImageMask_lastRun.OffsetX = mRunParams.InputImageMaskOffsetX;
				mInputImageMask_lastRun.OffsetY = mRunParams.InputImageMaskOffsetY;
				// All bits set is used as the mask colour value throughout this tool for mask
				// graphics.
				mInputImageMask_lastRun.Color = (CogColorConstants)unchecked ((int)0xFFFFFFFF);
			}
        }
		#endregion

		/// <summary>
		/// Call only once per assignment of mRunParams; a second call would subscribe the handler
		/// twice and raise duplicate change notifications.
		/// </summary>
		private void HookRunParamsEvents()
		{
			if (mRunParams != null)
				mRunParams.Changed += new CogChangedEventHandler(this.OnRunParamsChanged);
		}

		// unsubscribe to the (possible) events on associated objects
		private void UnHookRunParamsEvents()
		{
			if (mRunParams != null)
				mRunParams.Changed -= new CogChangedEventHandler(this.OnRunParamsChanged);
		}

		private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
		{
			// 448 is 64|128|256; only run-parameter changes carrying one of these bits cause the
			// current record to be rebuilt.
			if ((e.StateFlags & 448L) > 0)
				this.OnChanged(SfCreateCurrentRecord);
		}

		// casting off the ICogImage because we must have an CogImage16Range image.
		//
		private CogImage16Range GetRangeImage()
		{
			// A missing image is passed on as null; only a non-null image of the wrong type is
			// rejected.
			if (mInputImage == null) return null;
			CogImage16Range rangeImage = mInputImage as CogImage16Range;
			if (rangeImage == null)
			{
				throw (new InvalidOperationException("Input Image must be of type CogImage16Range"));
			}
			return rangeImage;
		}

		#endregion

		#region " State flags "

		/// <summary>
		/// Tool state flags start at 32, so the lower bits stay free for flags defined by the base
		/// class.
		/// </summary>
		private const long Sf0 = 32L;

		/// <summary>
		/// State flag for the InputImage property
		/// </summary>
		public const long SfInputImage = Sf0 << 0;

		/// <summary>
		/// State flag for the Region property
		/// </summary>
		public const long SfRegion = Sf0 << 1;

		/// <summary>
		/// State flag for the BasePlane property
		/// </summary>
		public const long SfBasePlane = Sf0 << 2;

		/// <summary>
		/// State flag for the RunParams property
		/// </summary>
		public const long SfRunParams = Sf0 << 3;

		/// <summary>
		/// State flag for the Result property
		/// </summary>
		public const long SfResult = Sf0 << 4;

		/// <summary>
		/// State flag for the CurrentRecordEnable property
		/// </summary>
		public const long SfCurrentRecordEnable = Sf0 << 5;

		/// <summary>
		/// State flag for the LastRunRecordEnable property
		/// </summary>
		public const long SfLastRunRecordEnable = Sf0 << 6;

		/// <summary>
		/// State flag for the LastRunRecordDiagEnable property
		/// </summary>
		public const long SfLastRunRecordDiagEnable = Sf0 << 7;

		/// <summary>
		/// Next state flag available to derived classes
		/// </summary>
		protected const long SfNextSf = Sf0 << 8;

		#endregion

		#region " Construction and cloning "

		/// <summary>
		/// Construct a Cog3DRangeImageHeightCalculatorTool from serialization information
		/// </summary>
		protected Cog3DRangeImageHeightCalculatorTool(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			// If hooking fails, the partly built tool is disposed before the exception propagates.
			bool success = false;
			try
			{
                HookRunParamsEvents();
                success = true;
            }
			finally
			{
				if (!success)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Construct a Cog3DRangeImageHeightCalculatorTool by cloning an existing one
		/// </summary>
		/// <param name="other">Cog3DRangeImageHeightCalculatorTool to clone</param>
		public Cog3DRangeImageHeightCalculatorTool(Cog3DRangeImageHeightCalculatorTool other) : base(other)
		{
			// Every input, result and last-run cache is deep-copied, so the clone shares no
			// mutable image, region or plane with the original.
			bool success = false;
			try
			{
				if (other == null)
					throw (new ArgumentNullException("other"));

				if (other.mInputImage != null)
				{
					mInputImage = other.mInputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
				}
				if (other.mRegion != null)
				{
					// A region that cannot be cloned would otherwise be shared between both tools,
					// so cloning fails instead.
					if (!(other.mRegion is System.ICloneable)) throw (new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCogOperatorInvalidRegionException")));
					mRegion = ((ICloneable)other.mRegion).Clone() as ICogRegion;
				}
				if (other.mBasePlane != null)
				{
					mBasePlane = new Cog3DPlane(other.mBasePlane);
				}
				if (other.mRunParams != null)
				{
					mRunParams = new Cog3DRangeImageHeightCalculator(other.mRunParams);
					// Hooked only when run params exist; a clone of a tool without run params
					// stays unhooked.
					HookRunParamsEvents();
				}
                if (other.mResult != null)
                    mResult = new Cog3DRangeImageHeightCalculatorResult(other.mResult);


				// The last-run caches are copied as well, so the clone can rebuild the same
				// last-run record without running.
				if (other.mInputImage_lastRun != null)
				{
					mInputImage_lastRun = other.mInputImage_lastRun.CopyBase(CogImageCopyModeConstants.CopyPixels);
				}
				if (other.mRegion_lastRun != null)
				{
					if (!(other.mRegion_lastRun is System.ICloneable)) throw (new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCogOperatorInvalidRegionException")));
					mRegion_lastRun = ((ICloneable)other.mRegion_lastRun).Clone() as ICogRegion;
				}
				if (other.mBasePlane_lastRun != null)
				{
					mBasePlane_lastRun = new Cog3DPlane(other.mBasePlane_lastRun);
				}
				if( other.mInputImageMask_lastRun != null )
				{
					mInputImageMask_lastRun = new CogMaskGraphic(other.mInputImageMask_lastRun);
                }
				success = true;
			}
			finally
			{
				if (!success)
					base.Dispose(true);
			}
		}
        /// <summary>
        /// Construct a Cog3DRangeImageHeightCalculatorTool.
        /// </summary>
        public Cog3DRangeImageHeightCalculatorTool()
        {
            bool success = false;
            try
            {
                mInputImage = null;

                // Construct default region with all DOF's enabled for graphical interaction
                //
				CogRectangleAffine region = new CogRectangleAffine();
                region.Interactive = true;
                // All bits set enables every degree of freedom, so the default rectangle can be
                // moved, resized, rotated and skewed.
                region.GraphicDOFEnable = (CogRectangleAffineDOFConstants)unchecked((int)0xFFFFFFFF);
                mRegion = region;

                // Construct default model, which is a Cog3DPlane object
                // set the properties of the plane so the it normal is parrelel to the world 
                // Z axis and the plane can be set anywhere along this axis
                Cog3DVect3 plane_normal = new Cog3DVect3(0, 0, 1.0);
                // The normal (0, 0, 1) with offset 0 makes the default base plane the world Z = 0
                // plane.
                mBasePlane = new Cog3DPlane(plane_normal, 0);

				mRunParams = new Cog3DRangeImageHeightCalculator();
				HookRunParamsEvents();

                CurrentRecordEnable_ = (int)
                    (Cog3DRangeImageHeightCalculatorCurrentRecordConstants.InputImage |
                    Cog3DRangeImageHeightCalculatorCurrentRecordConstants.Region);
                LastRunRecordEnable_ = (int) Cog3DRangeImageHeightCalculatorLastRunRecordConstants.None;
                // The default turns on UsedPixels and Histogram, which InternalRun refuses unless
                // ComputePixelCountsDiagImage and IncludeHistogramInResult are true on the run
                // params.
                LastRunRecordDiagEnable_ = (int)
                    (Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants.InputImage |
                    Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants.Region |
                    Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants.UsedPixels |
                    Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants.Histogram);

                // Last Run Temporary Data
                mInputImage_lastRun = null;
                mRegion_lastRun = null;
                mBasePlane_lastRun = null;

                // initialize the last run diag data
                mInputImageMask_lastRun = null;


                mResult = null;
                success = true;
            }
            finally
            {
                if (!success)
                    Dispose(true);
            }
        }

		/// <summary>
		/// Return a cloned copy of this object using the copy constructor
		/// </summary>
		/// <returns>cloned copy of the tool object</returns>
		protected override object Clone()
		{
			return new Cog3DRangeImageHeightCalculatorTool(this);
		}

		#endregion

		#region " Histogram image stuff "

		static private int GetMaxNumPixels(int[] histogram)
		{
			// Returns 0 for a null histogram and for one where every bin is empty.
			int max = 0;
			if (histogram == null)
			{
				return 0;
			}
			int i;
			for (i = 0; i < histogram.Length; i++)
			{
				int count = histogram[i];
				if (count > max)
				{
					max = count;
				}
			}
			return max;
		}

		/// <summary>
		/// The marker line goes in histogram space at x = height from 0 up to the tallest bin; its
		/// label is placed in "$" space.
		/// </summary>
		static private void AddMarker(string prefix, double height, double numPixelsRange, int index, Font font, CogGraphicCollection histGraphics)
		{
			string message = String.Format("{0} ({1:G4})", prefix, height);

			CogLineSegment lineSeg = new CogLineSegment();
			lineSeg.StartX = height;
			lineSeg.StartY = 0;
			lineSeg.EndX = height;
			lineSeg.EndY = numPixelsRange;
			lineSeg.Interactive = true;
			lineSeg.Color = CogColorConstants.White;
			lineSeg.SelectedColor = CogColorConstants.White;
			lineSeg.TipText = message;
			lineSeg.SelectedSpaceName = "_Histogram";

			CogGraphicLabel label = new CogGraphicLabel();
			label.Interactive = true;
			label.Color = CogColorConstants.White;
			label.SelectedColor = CogColorConstants.White;
			// Labels are spread along x by index; for example, index 5 gives 1.0 and index 1 gives
			// 0.2, so the five labels do not overlap.
			label.X = index * 0.2;
			label.Y = 0;
			// A rotation of -pi/2 draws the label text vertically along its marker line.
			label.Rotation = -Math.PI / 2.0;
			label.Alignment = CogGraphicLabelAlignmentConstants.TopLeft;
			label.SelectedSpaceName = "$";
			label.Text = message;
			label.Font = font;
			label.OffsetSpaceName = "#";
			label.Offset = 2;

			lineSeg.Children.Add(label);

			histGraphics.Add(lineSeg);
		}

		private CogRecord.DisplayMethod BuildHistogramAddSpaceCmd(CogTransform2DLinear xfrm, string spaceName)
		{
			object[] args = new object[5];
			{
				// Adds the space under the "^" root using the given transform.
				args[0] = "^";
				args[1] = spaceName;
				args[2] = xfrm;
				args[3] = false;
				args[4] = CogAddSpaceConstants.Keep;
			}
			// The command is stored by method name and is invoked through reflection on the
			// display when the record is shown.
			return new CogRecord.DisplayMethod("UserPixelTree.AddSpace", args, System.Reflection.BindingFlags.InvokeMethod);
		}

		private CogRecord.DisplayMethod BuildHistogramChangeSpaceNameCmd(string oldSpaceName, string newSpaceName)
		{
			object[] args = new object[2];
			{
				args[0] = oldSpaceName;
				args[1] = newSpaceName;
			}
			return new CogRecord.DisplayMethod("UserPixelTree.ChangeName", args, System.Reflection.BindingFlags.InvokeMethod);
		}

		// build image with histogram and associated graphics
		//
		private CogRecord BuildHistogramRecord(Cog3DRangeImageHeightCalculatorResult result)
		{
			// Returns null when there is no result or no histogram, so callers must check before
			// adding the record.
			if (result != null)
			{
				if (result.Histogram != null)
				{
					int[] histogram = result.Histogram;
					double maxHeight = result.Maximum;
					double minHeight = result.Minimum;
					double mean = result.Mean;
					double lowTail = result.LowTail;
					double highTail = result.HighTail;
					int maxPixels = GetMaxNumPixels(result.Histogram);
					double diffHeight = maxHeight - minHeight;
					// When all heights are equal, a width of 1 keeps the x scaling from being zero
					// and the transform invertible.
					if (diffHeight == 0)
						diffHeight = 1;

					// Create a transform from pixel space to the histogram space
					CogTransform2DLinear xfrm = new CogTransform2DLinear();
					// The transform maps a 640 x 480 pixel area onto the plot. For example,
					// heights 2.0 to 8.0 give 6/640 height units per pixel, and y is negated so
					// counts grow upward.
					xfrm.SetScalingsRotationsTranslation((diffHeight / 640.0), -(maxPixels / 480.0), 0, 0, minHeight, 0);

					// Coordinate axes of the graph
					CogCoordinateAxes axes = new CogCoordinateAxes();
					axes.DisplayMode = CogCoordinateAxesModeConstants.Origin;
					axes.SelectedSpaceName = "_Histogram";
					axes.OriginX = minHeight;
					// The 5% margin keeps the tallest bin and the max marker inside the drawn
					// axes.
					axes.DisplayedScaleFactorX = diffHeight * 1.05;
					axes.DisplayedScaleFactorY = maxPixels * 1.05;
					axes.Color = CogColorConstants.Yellow;

					CogGraphicLabel yAxisLabel = axes.YAxisLabel;
					yAxisLabel.Text = "Num Pixels";
					yAxisLabel.Alignment = CogGraphicLabelAlignmentConstants.BottomCenter;
					yAxisLabel.Offset = 10;
					yAxisLabel.OffsetAngle = Math.PI / 2;
					yAxisLabel.Color = CogColorConstants.Yellow;

					CogGraphicLabel xAxisLabel = axes.XAxisLabel;
					xAxisLabel.Text = "Height";
					xAxisLabel.Alignment = CogGraphicLabelAlignmentConstants.BottomRight;
					xAxisLabel.Offset = -10;
					xAxisLabel.OffsetAngle = Math.PI / 2;
					xAxisLabel.Color = CogColorConstants.Yellow;

					CogGraphicCollection histGraphics = new CogGraphicCollection();
					histGraphics.Add(axes);

					Font textFont = xAxisLabel.Font;

					// Passing 5 down to 1 as the index places the label for min farthest along x
					// and the label for max nearest the origin.
					AddMarker("min", minHeight, maxPixels, 5, textFont, histGraphics);
					AddMarker("lowtail", lowTail, maxPixels, 4, textFont, histGraphics);
					AddMarker("mean", mean, maxPixels, 3, textFont, histGraphics);
					AddMarker("hightail", highTail, maxPixels, 2, textFont, histGraphics);
					AddMarker("max", maxHeight, maxPixels, 1, textFont, histGraphics);

					// create the histogram so that it will always fit on the grid
					CogGeneralContour contour = new CogGeneralContour();
					contour.SelectedSpaceName = "_Histogram";
					contour.Color = CogColorConstants.Yellow;

					// The contour covers only the bins between min and max height. When both fall
					// in the same bin, no contour is drawn.
					int binIndex = result.GetHistogramBinFromHeight(minHeight);
					int maxBinIndex = result.GetHistogramBinFromHeight(maxHeight);
					if (maxBinIndex != binIndex)
					{
						Cog3DVect2 prev = new Cog3DVect2(minHeight, histogram[binIndex]);
						binIndex = binIndex + 1;
						// This reads bin min+1 before any length check, so it relies on the max
						// height's bin being inside the histogram.
						Cog3DVect2 pt = new Cog3DVect2(result.GetHeightFromHistogramBin(binIndex), histogram[binIndex]);
						contour.AddLineSegment(null, CogGeneralContourVertexConstants.None, prev.X, prev.Y,
							CogGeneralContourVertexConstants.None, pt.X, pt.Y);
						binIndex = binIndex + 1;
						if (binIndex < histogram.Length)
						{
							while (binIndex <= maxBinIndex)
							{
								pt = new Cog3DVect2(result.GetHeightFromHistogramBin(binIndex), histogram[binIndex]);
								// A Line vertex continues from the previous end point, so only the
								// new point's coordinates matter.
								contour.AddLineSegment(null, CogGeneralContourVertexConstants.Line,
									0, 0, // unused coords in this case
									CogGeneralContourVertexConstants.None, pt.X, pt.Y);
								binIndex = binIndex + 1;
								if (binIndex >= histogram.Length)
								{
									break;
								}
							}
						}
					}

					histGraphics.Add(contour);

					// The image record holds no image; the histogram is drawn entirely by its
					// graphics and display-command subrecords.
					CogRecord histRecord = new CogRecord("HistogramImage", typeof(CogImage8Grey),
						CogRecordUsageConstants.Diagnostic, false, null, "HistogramImage");

					CogRecord histGraphicsRecord = new CogRecord("HistogramGraphics", typeof(CogGraphicCollection),
						CogRecordUsageConstants.Diagnostic, false, histGraphics, "HistogramGraphics");

					histRecord.SubRecords.Add(histGraphicsRecord);

					// Add display commands that add the histogram space and give it its final name.
					//
					CogRecord.DisplayMethod displayMethod = BuildHistogramAddSpaceCmd(xfrm.Invert(), "VisionProCognoidIsAddingASpecialName#HistogramSpace#");

					CogRecord addSpaceCmdRecord = new CogRecord("AddHistogramSpaceNameCmd", typeof(CogRecord.DisplayMethod),
						CogRecordUsageConstants.Diagnostic, false, displayMethod, "AddHistogramSpaceNameCmd");
					histRecord.SubRecords.Add(addSpaceCmdRecord);


					displayMethod = BuildHistogramChangeSpaceNameCmd("VisionProCognoidIsAddingASpecialName#HistogramSpace#", "_Histogram");

					CogRecord changeSpaceNameCmdRecord = new CogRecord("ChangeHistogramSpaceNameCmd",
						typeof(CogRecord.DisplayMethod), CogRecordUsageConstants.Diagnostic, false, displayMethod, "ChangeHistogramSpaceNameCmd");
					histRecord.SubRecords.Add(changeSpaceNameCmdRecord);

					return histRecord;
				}
			}
			return null;
		}
		#endregion

		#region " Required Base class members "

		/// <summary>
		/// Abstract method implementation to create the CogRecord for the current record
		/// </summary>
		protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
            bool isCreateInputImage = ((currentRecordEnable & (int)Cog3DRangeImageHeightCalculatorCurrentRecordConstants.InputImage) != 0);
            bool isCreateRegion = ((currentRecordEnable & (int)Cog3DRangeImageHeightCalculatorCurrentRecordConstants.Region) != 0);
			bool createInputImageMask = ((currentRecordEnable & (int)Cog3DRangeImageHeightCalculatorCurrentRecordConstants.InputImageMask) != 0);

            bool hasInputRegion = (mRegion != null);

            // The mask is shown only when the run params exist and have a mask; a null mRunParams
            // is tolerated here.
            bool hasInputMask = mRunParams!=null && mRunParams.InputImageMask != null;
			
            // Image records:
            if (isCreateInputImage)
            {
                CogRecord imageRecord = new CogRecord("InputImage", typeof(ICogImage), CogRecordUsageConstants.Input,
                    false, mInputImage, "InputImage");
                newRecord.SubRecords.Add(imageRecord);

                if (createInputImageMask && hasInputMask)
                {

                    CogImage8Grey imageMask = mRunParams.InputImageMask;
                    CogMaskGraphic graphicMask = new CogMaskGraphic();

                    // The live mask image is used without copying, so the current record reflects
                    // later edits to the mask.
                    graphicMask.Image = imageMask;
                    graphicMask.OffsetX = mRunParams.InputImageMaskOffsetX;
                    graphicMask.OffsetY = mRunParams.InputImageMaskOffsetY;
                    graphicMask.Color = (CogColorConstants)unchecked((int)0xFFFFFFFF);

                    imageRecord.SubRecords.Add(
                           new CogRecord("InputImageMask", typeof(CogMaskGraphic), CogRecordUsageConstants.Input,
                           false, graphicMask, "InputImageMask")
                           );
                }
                if (isCreateRegion && hasInputRegion)
                {
                    // Analysis Region
                    ICogRegion region = mRegion;

                    // The live region is passed as interactive, so dragging it in the display
                    // edits the tool's region directly.
                    imageRecord.SubRecords.Add(new CogRecord(
                        "Region", region.GetType(), CogRecordUsageConstants.Region, true, region, "Region")
                        );
                }
            }
		}

		/// <summary>
		/// Creates CogRecords for the LastRunRecord
		/// </summary>
		protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			// The image record, and every overlay below, is built only when bit 0 or bit 1 is set.
			// The histogram does not depend on these bits.
			if ((lastRunRecordDiagEnable & 0x03) != 0)
				// any one flag is set
			{
				CogRecord imageRecord = new CogRecord("InputImage", typeof(ICogImage), CogRecordUsageConstants.Diagnostic, false, this.mInputImage_lastRun, "InputImage");
				newRecord.SubRecords.Add(imageRecord);

				if ((((lastRunRecordDiagEnable >> 3) & 0x01)) > 0)
				{
					// include input image mask if requested
					CogMaskGraphic inputMask = mInputImageMask_lastRun; 
					if (inputMask != null)
						imageRecord.SubRecords.Add(new CogRecord("InputImageMask", typeof(CogMaskGraphic), CogRecordUsageConstants.Diagnostic, 
							false, inputMask, "InputImageMask"));
				}

				if ((((lastRunRecordDiagEnable >> 4) & 0x01)) > 0)
				{
					// add used pixels mask if requested
					Cog3DRangeImageHeightCalculatorResult result = mResult;
					if (result != null)
					{
						if (result.PixelCountsDiagImage != null)
						{
							CogMaskGraphic pixelsUsedMask = new CogMaskGraphic();
							pixelsUsedMask.Image = mResult.PixelCountsDiagImage;
							pixelsUsedMask.OffsetX = mResult.PixelCountsDiagImageOffsetX;
							pixelsUsedMask.OffsetY = mResult.PixelCountsDiagImageOffsetY;
							// Use CogColorConstants.MagentaPink as the color for mask
							// plus assign custom transparency mapping table for mask
							// and make mask interactive/selectable with tooltip

							// Make all pixels fully transparent before setting the colour
							for (int index = 0; index < 256; index++)
							{
								pixelsUsedMask.SetTransparencyMap((byte)index,CogMaskGraphicTransparencyConstants.Transparent);
							}
							// make used pixels be transparent magenta
							pixelsUsedMask.SetColorMap(15,CogColorConstants.MagentaPink);
							pixelsUsedMask.SetTransparencyMap(15,CogMaskGraphicTransparencyConstants.ThreeQuartersTransparent);

							pixelsUsedMask.Interactive = true;
							double mean = mResult.Mean;
							pixelsUsedMask.TipText = "Mean Height = "+mean.ToString("g6");
							pixelsUsedMask.Color = (CogColorConstants)unchecked((int)0xFFFFFFFF);
							pixelsUsedMask.SelectedColor = (CogColorConstants)unchecked((int)0xFFFFFFFF);
							pixelsUsedMask.GraphicDOFEnable = CogGraphicDOFConstants.None;

							imageRecord.SubRecords.Add(new CogRecord("UsedPixels", typeof(ICogGraphicInteractive),
								CogRecordUsageConstants.Diagnostic,
								false, pixelsUsedMask, "UsedPixels"));
						}
					}


				}

				if ((((lastRunRecordDiagEnable >> 2) & 0x01)) > 0)
				{
					// include used region if requested
					ICogRegion usedRegion = this.mRegion_lastRun;
					if (usedRegion != null)
						imageRecord.SubRecords.Add(new CogRecord("Region", typeof(ICogGraphicInteractive),
							CogRecordUsageConstants.Diagnostic,
							false, usedRegion, "Region"));
				}
            }
            // Bit 5 adds the histogram record at the top level, beside the image rather than under
            // it.
            if ((((lastRunRecordDiagEnable >> 5) & 0x01)) > 0)
            {
                Cog3DRangeImageHeightCalculatorResult result = mResult;
                if (result != null)
                {
                    if (result.Histogram != null)
                    {
                        CogRecord histRecord = BuildHistogramRecord(mResult);
                        if (histRecord != null)
                            newRecord.SubRecords.Add(histRecord);
                    }
                }
            }
		}

		/// <summary>
		/// Abstract method implementation to do the run.
		/// </summary>
		/// <param name="msg">Error messages, if any</param>
		/// <returns>successfulness of the run</returns>
		protected override CogToolResultConstants InternalRun(ref string msg)
		{
			// The old result is cleared first, so a run that throws leaves Result null instead of
			// stale.
			if (mResult != null)
			{
				mResult = null;
				OnChanged(SfResult);
			}

            ClearLastRunCache();

            // The cache is filled from the inputs before the checks below, so the last-run record
            // reflects this run's inputs even when the run throws.
            CacheLastRunData();        

			OnChanged(SfCreateLastRunRecord);

            Cog3DRangeImageHeightCalculator runParams = mRunParams;
			if (runParams == null) throw (new CogToolNoOperatorException());
			// Diagnostic flags that need extra result data are rejected before executing, rather
			// than yielding an empty overlay.
			if (((LastRunRecordDiagEnable_ & 16) > 0) && (!runParams.ComputePixelCountsDiagImage))
			{
				throw new InvalidOperationException(string.Format("{0} must be true to include {1} in the LastRunRecord graphics.", "RunParams.ComputePixelCountsDiagImage", "UsedPixels"));
			}
			if (((LastRunRecordDiagEnable_ & 32) > 0) && (!mRunParams.IncludeHistogramInResult))
			{
				throw new InvalidOperationException(string.Format("{0} must be true to include {1} in the LastRunRecord graphics.", "RunParams.IncludeHistogramInResult", "Histogram"));
			}

			// A null input image is passed through as null; a non-range image throws inside
			// GetRangeImage.
			mResult = mRunParams.Execute(GetRangeImage(), this.mRegion, this.mBasePlane);
			OnChanged(SfResult);
			
			// Failures surface as exceptions, so a completed run always reports Accept.
			return CogToolResultConstants.Accept;
		}
		#endregion

		#region " Cog3DRangeImageHeightCalculatorTool Public Members "

        /// <summary>
        /// Input image to be used by the tool.  Must be a CogImage16Range.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.OptionalInputs)]
        public ICogImage InputImage
        {
            set
            {
                // The comparison is by reference, so reassigning the same image raises no change
                // event.
                if (value == mInputImage) return;
                mInputImage = value;
                OnChanged(SfInputImage | SfCreateCurrentRecord);
            }
            get { return mInputImage; }
        }

		/// <summary>
		/// This region corresponds to the areas in the range image that will be used in the plane fit.
        /// The region can be any arbitrary shape.
        /// If this is not set (or set to Null), the tool will use the entire input image.
        /// If the region is set, it will be used as an inclusive (ADD operation) mask on range image before computing the plane fits.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.OptionalInputs)]
		public ICogRegion Region
		{
			set
			{
				if (value == mRegion) return;
				mRegion = value;
				OnChanged(SfRegion | SfCreateCurrentRecord);
			}
			get { return mRegion; }
		}

        /// <summary>
        /// This base plane corresponds to a 3d plane that the input range image will be normalized to (i.e. height = 0)
        /// If set to null, the tool will use a best fit plane from the input range image.
        /// If the base plane is set, the tool will use this as a base line.
        /// The height in the results will be the difference in height with the reference plane attached as a terminal output.
        /// Specifically, positive height values denote the area under the range image camera lens, and negative heights denote
        /// the area farther away from the camera lens.
        /// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.OptionalInputs)]
		public Cog3DPlane BasePlane
		{
			set
			{
				if (value == mBasePlane) return;
				mBasePlane = value;
				// Changing the base plane does not request a new current record, since no
				// current-record entry shows the plane.
				OnChanged(SfBasePlane);
			}
			get { return mBasePlane; }
		}


        /// <summary>
        /// Run time parameters (including plane fit and height calculation parameters)
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.OptionalInputs)]
		public Cog3DRangeImageHeightCalculator RunParams
		{
			set
			{
				// The events are moved from the old instance to the new one, so only the current
				// run params drive record updates.
				if (object.ReferenceEquals(value, this.mRunParams)) return;
				this.UnHookRunParamsEvents();
                mRunParams = value;
				this.HookRunParamsEvents();
				this.OnChanged(SfRunParams | SfCreateCurrentRecord);
			}
			get
			{
				return mRunParams;
			}
		}
        /// <summary>
        /// Results of the run, including the height distribution of the range image.
        /// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.OptionalInputs)]
		public Cog3DRangeImageHeightCalculatorResult Result
		{
			get
			{
				return mResult;
			}
		}

        #region " CurrentRecordEnable / LastRunRecordEnable / LastRunRecordDiagEnable "

        /// <summary>
        /// Constants specifying the current record data to be produced
        /// </summary>
        [DefaultValue((int)(
            Cog3DRangeImageHeightCalculatorCurrentRecordConstants.InputImage |
            Cog3DRangeImageHeightCalculatorCurrentRecordConstants.Region))]
        [CogFilterThreshold(CogFilterThresholdConstants.RarelyUsed)]
        public Cog3DRangeImageHeightCalculatorCurrentRecordConstants CurrentRecordEnable
        {
            get { return (Cog3DRangeImageHeightCalculatorCurrentRecordConstants)CurrentRecordEnable_; }
            set
            {
                if ((int)value == CurrentRecordEnable_) return;
                CurrentRecordEnable_ = (int)value;
                OnChanged(SfCurrentRecordEnable | SfCreateCurrentRecord);
            }
        }

        /// <summary>
        /// Constants specifying the last run record data to be cached and produced
        /// Caching additional information for the LastRunRecord will negatively affect performance and memory consumption.
        /// </summary>
        [DefaultValue(Cog3DRangeImageHeightCalculatorLastRunRecordConstants.None)]
        [CogFilterThreshold(CogFilterThresholdConstants.RarelyUsed)]
        public Cog3DRangeImageHeightCalculatorLastRunRecordConstants LastRunRecordEnable
        {
            get { return (Cog3DRangeImageHeightCalculatorLastRunRecordConstants)LastRunRecordEnable_; }
            set
            {
                if ((int)value == LastRunRecordEnable_) return;
                LastRunRecordEnable_ = (int)value;
                OnChanged(SfLastRunRecordEnable | SfCreateLastRunRecord);
            }
        }

        /// <summary>
        /// Constants specifying the last run record diagnostic data to be cached and produced in addition to the standard LastRunRecord
        /// Caching additional information for the LastRunRecord will negatively affect performance and memory consumption.
        /// </summary>
        [DefaultValue((int)(
            Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants.InputImage |
            Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants.Region |
            Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants.UsedPixels |
            Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants.Histogram
            ))]
        [CogFilterThreshold(CogFilterThresholdConstants.RarelyUsed)]
        public Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get { return (Cog3DRangeImageHeightCalculatorLastRunRecordDiagConstants)LastRunRecordDiagEnable_; }
            set
            {
                if ((int)value == LastRunRecordDiagEnable_) return;
                LastRunRecordDiagEnable_ = (int)value;
                // No record rebuild is requested here; the new diagnostic bits take effect at the
                // next run, when the cache is filled.
                OnChanged(SfLastRunRecordDiagEnable);
            }
        }

        #endregion

        #endregion
    } // Cog3DRangeImageHeightCalculatorTool
}
