/*
 * Lets the user pick two graphics on the display and, from them, adds a bisect-angle tool built
 * from a snippet file. AddTool collects candidate graphics, which are the line outputs of existing
 * tools plus lines found in the source image. It hands them to the display for interactive editing
 * and hooks paint, mouse and results events. OnGraphicChanged records up to two picks while a
 * rubber-band line is painted from the first pick to the cursor. BisectAngleCompleted unhooks the
 * events, turns the picks into cell ranges and records an undoable tool add. A non-null
 * mEditGraphics marks an active session, and only then do result or image changes rebuild the
 * graphics.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer;

namespace Cognex.InSight.EZBuilderView.Tools
{
	/// <summary>
	/// EasyBuilder tool manager.  Handles creation and editing of the EasyBuilder tool.
	/// </summary>
	public class BisectAngle : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
	{
		private static readonly string BisectAngleSnippetFile = @"EasyBuilder\BisectAngle.cxd";
		/// <summary>
		/// Candidate graphics of the current session; null when no session is active, which makes
		/// UpdateEditGraphics and ClearEditGraphics do nothing.
		/// </summary>
		private List<SolmetorEditableDisplayGraphic> mEditGraphics;
		/// <summary>
		/// Graphics picked so far, in pick order; it never holds more than two because
		/// OnGraphicChanged ignores picks past the second.
		/// </summary>
		private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();
		
		/// <summary>
		/// Gates the rubber-band drawing; set in AddTool and cleared when the session completes.
		/// </summary>
		private bool mPlotEnabled;
        /// <summary>
        /// Last cursor position in display client pixels, converted to sensor coordinates only when
        /// painting.
        /// </summary>
        private PointF mMousePoint = PointF.Empty;

        public BisectAngle() { }

		#region EasyBuilderToolMgr implementations

		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
			return (family != EasyBuilderFamily.Presence) && (family != EasyBuilderFamily.Measurement);
		}
		
        public override int SortId
		{
			get { return 11500; }
		}

		public override bool ShowOkButton
		{
			get { return false; }
		}

		public override string Description
		{
			get { return Resources.EZBuilderView.BisectAngleDescription; }
		}

		public override string Instructions
		{
			get { return Resources.EZBuilderView.BisectAngleInstructions; }
		}

		public override string Name
		{
			get { return Resources.EZBuilderView.BisectAngle; }
		}

		public override string BrowseName
		{
			get { return "Geometry Tools|Bisect Angle"; }
		}

		protected override IEnumerable<Guid> Guids
		{
			get { yield return EzToolGuids.Geometry.BisectAngle; }
		}

		protected override EasyBuilderSnippetMgrIndex Index
		{
			get { return EasyBuilderSnippetMgrIndex.BisectAngle; }
		}

		/// <summary>
		/// Tool outputs come first in the result, followed by whatever image-found lines were not
		/// dropped as similar to a tool line, so a line both found and output by a tool appears
		/// once, as the tool's graphic.
		/// </summary>
		private List<SolmetorEditableDisplayGraphic> GetGraphics()
		{
		    var results = new List<SolmetorEditableDisplayGraphic>();
			var lines = EZSystem.FindLines(SourceImage);

			foreach (var tool in EZSystem.Tools)
			{
				var outputs = tool.GetOutputs();
				foreach (var output in outputs)
				{
					if (output.Shape == EasyEditShapes.Line)
					{
						var graphic = output.GetGraphic(EZSystem.InSight.Results.Cells);
						if (graphic != null)
						{
							graphic.Color = UnselectedColor;
							graphic.SelectedColor = SelectedColor;
							graphic.EditBounds = EditBounds;
							var editLine = graphic as SolmetorDisplayableLine;
							if (editLine != null)
							{
								// The list of found lines is walked backwards so RemoveAt can drop
								// entries without skipping the one that slides into the freed
								// index.
								var line1 = editLine;
								// if this line is the same as some existing line we will remove the existing line
								for (int j = lines.Count - 1; j >= 0; j--)
								{
									var line2 = lines[j] as SolmetorDisplayableLine;
									if (GraphicMath.LinesAreSimilar(line1, line2))
                                        lines.RemoveAt(j);
								}
							}
							results.Add(graphic);
						}
					}
				}
			}

			results.AddRange(lines);

			return results;
		}

		/// <summary>
		/// During live acquisition the candidates are removed from the display; otherwise they are
		/// rebuilt from the new results so picks track current tool outputs.
		/// </summary>
		private void EZSystem_ResultsChanged(object sender, EventArgs e)
		{
			if (EZSystem != null)
			{
				if (EZSystem.InSightLiveAcquisition)
				{
					ClearEditGraphics();
				}
				else
				{
					UpdateEditGraphics();
				}
			}
		}

		public override bool SupportsImageInput
		{
			get { return true; }
		}

		protected override void OnSourceImageChanged()
		{
			base.OnSourceImageChanged();
			UpdateEditGraphics();
		}

		private void ClearEditGraphics()
		{
			if (mEditGraphics != null)
			{
				// clear select points and focus graphic too.
				mSelectedGraphics.Clear();
				EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);

				foreach (var graphic in mEditGraphics)
				{
					EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
				}
				// The list is emptied rather than nulled, so the session stays marked active.
				mEditGraphics.Clear();
			}
		}
		private void UpdateEditGraphics()
		{
			if (mEditGraphics != null)
			{
				// Old graphics are removed from the display before the list is replaced, otherwise
				// they would stay drawn with no reference left to remove them.
				ClearEditGraphics();
				mEditGraphics = GetGraphics();

				foreach (var graphic in mEditGraphics)
				{
					EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
				}
			}
		}

		public override void AddTool()
		{
			mEditGraphics = GetGraphics();
			if (mEditGraphics.Count > 0)
			{
				mSelectedGraphics.Clear();
			    mPlotEnabled = true;
			    int id = EZSystem.InSight.Results.Image.Id;
			    Nop.Value(id, "Not sure if property access has side effects.");
				// These three handlers stay attached until BisectAngleCompleted detaches them.
				EZSystem.ResultsChanged += EZSystem_ResultsChanged;

				EZSystem.Display.PaintGraphics += Display_PaintGraphics;
				EZSystem.Display.MouseMove+=Display_MouseMove;
				// OnGraphicChanged receives each pick and BisectAngleCompleted runs when editing
				// ends.
				EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, BisectAngleCompleted);
			}
			else
			{
				// With nothing to pick, the session ends at once and no tool is added.
				mEditGraphics = null;
				FireEditComplete();
			}
		}

		private void Display_PaintGraphics(object sender, PaintEventArgs e)
		{
			// A line is drawn only while exactly one graphic is picked, from an anchor on that
			// graphic to the cursor.
			if (mPlotEnabled && mSelectedGraphics.Count==1)
			{
				var from = PointF.Empty;
				if (mSelectedGraphics[0] is SolmetorDisplayablePoint)
				{
					var point = (SolmetorDisplayablePoint) mSelectedGraphics[0];
					from = new PointF(point.PointGraphic.Location.Column, point.PointGraphic.Location.Row);
				}
				else if (mSelectedGraphics[0] is SolmetorDisplayableCross)
				{
					var crossHair = (SolmetorDisplayableCross) mSelectedGraphics[0];
					from = new PointF(crossHair.CrossGraphic.Center.Column, crossHair.CrossGraphic.Center.Row);
				}
				else if (mSelectedGraphics[0] is SolmetorDisplayableCircle)
				{
					var circle = (SolmetorDisplayableCircle) mSelectedGraphics[0];
					from = new PointF(circle.CircleGraphic.Center.Column, circle.CircleGraphic.Center.Row);
				}
				else if (mSelectedGraphics[0] is SolmetorDisplayableLine)
				{
					var line = (SolmetorDisplayableLine) mSelectedGraphics[0];
					// A line is anchored at its midpoint: from column 10, row 20 to column 30, row
					// 40 gives (20, 30). X holds the column and Y the row throughout.
					from = new PointF((line.Line.StartPoint.Column + line.Line.EndPoint.Column)/2f,
									  (line.Line.StartPoint.Row + line.Line.EndPoint.Row)/2f);
				}

				var pointStack = new PointF[] {mMousePoint};
				// The mouse position is stored in client pixels; it is mapped into sensor
				// coordinates so both ends of the drawn line share one space.
				EZSystem.Display.ClientToSensorTransform.TransformPoints(pointStack);
				var solmetorPoint = (PointF)(SolmetorImageLocation)(pointStack[0]);

				// A pick of any other graphic type leaves the anchor empty and nothing is drawn.
				if (!from.IsEmpty)
				{
					e.Graphics.DrawLine(Pens.Aqua, from, solmetorPoint);
				}

			}
		}

		private void Display_MouseMove(object sender, MouseEventArgs e)
		{
			mMousePoint = new PointF(e.X, e.Y);
			// Invalidating forces a repaint so the rubber-band line follows the cursor.
			EZSystem.Display.Invalidate();
		}

		private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
		{
			// A null value clears all picks, so selection starts over.
			if (e.Value == null)
			{
				mSelectedGraphics.Clear();
			}
			else
			{
				if (e.Value is SolmetorEditableDisplayGraphic)
				{
					var graphic = e.Value as SolmetorEditableDisplayGraphic;
					// The second pick accepts the edit via FireAcceptChanges; with two or more
					// picks already held the switch matches no case and the pick is ignored.
					switch (mSelectedGraphics.Count)
					{
						case 0:
							mSelectedGraphics.Add(graphic);
							break;
						case 1:
							mSelectedGraphics.Add(graphic);
							FireAcceptChanges();
							break;
					}
				}
			}
		}

		private void BisectAngleCompleted(object sender, SolmetorEditEventArgs e)
		{
			EZSystem.ResultsChanged -= EZSystem_ResultsChanged;
			EZSystem.Display.PaintGraphics -= Display_PaintGraphics;
			EZSystem.Display.MouseMove -= Display_MouseMove;
			mPlotEnabled = false;

			// Ranges are built from the picks; a tool is recorded only when exactly two come back,
			// so an incomplete selection adds nothing.
			var ranges = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, false);
			if (ranges.Length == 2)
			{
				// With EnglishOnlyTags set, the fixed name is used instead of the localized one.
				var baseName = EZSystem.EnglishOnlyTags ? "Bisect" : Resources.EZBuilderView.Bisect;
				EZSystem.AddUndo(new UndoToolAdd(EZSystem, BisectAngleSnippetFile, baseName)
				                 	{
				                 		SourceImageCellLocation = SourceImageCellLocation,
				                 		InputRanges = ranges
				                 	});
			}

			// Nulling the list ends the session, so later result or image changes no longer
			// rebuild graphics.
			mEditGraphics = null;
			FireEditComplete();
		}

		public override string[] Groups
		{
			get { return new[] {Resources.EZBuilderView.GeometryTools}; }
		}

		public override Bitmap GetBitmap(bool large)
		{
			// The small icon comes straight from resources; the large one comes from the base
			// class.
			return large ? base.GetBitmap(true) : IconResources.image_bisect_16;
		}
		public override Bitmap GetGroupBitmap(bool large)
		{
			return large ? IconResources.visiontools_Geometry_32 : IconResources.visiontools_Geometry_16;
		}

		#endregion

		#region IToolMgrConvert Members

		/// <summary>
		/// The backup refers to the same snippet file that is used when the tool is added.
		/// </summary>
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			return new EasyBuilderToolBackup(EZSystem, tool, BisectAngleSnippetFile);
		}

		#endregion
	}
}
