/*
 * Lets the user pick two graphics on the image display and then adds a tool built from the
 * intersection snippet file, with the two picks as its inputs. AddTool builds the candidates: four
 * image-border lines, line outputs of existing tools, and lines found in the source image. It
 * hands them to the display for interactive selection and subscribes to results, paint and mouse
 * events. OnGraphicChanged collects the picks, and while one is held, painting draws a line from
 * it to the cursor. LineIntersectionCompleted records an undoable tool add when exactly two
 * graphics were chosen, then signals completion.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Tools
{
	public class LocateEdgeIntersection : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
	{
		/// <summary>
		/// Relative snippet path shared by the undo entry in LineIntersectionCompleted and by
		/// CreateBackup.
		/// </summary>
		private static readonly string LocateEdgeIntersectionSnippetFile = "EasyBuilder\\LocateEdgeIntersection.cxd";

		/// <summary>
		/// Picks in selection order, so index 0 is the first pick; it never grows past two entries.
		/// </summary>
		private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();

		/// <summary>
		/// The four border lines are kept as fields so IsFixedGraphic can recognise them among the
		/// selected graphics.
		/// </summary>
		private SolmetorDisplayableLine mTopLine;

		private SolmetorDisplayableLine mBottomLine;

		private SolmetorDisplayableLine mLeftLine;

		private SolmetorDisplayableLine mRightLine;

		/// <summary>
		/// Non-null only while an edit session runs, from AddTool to LineIntersectionCompleted;
		/// UpdateEditGraphics and ClearEditGraphics do nothing while it is null.
		/// </summary>
		private List<SolmetorEditableDisplayGraphic> mEditGraphics;

		private bool mPlotEnabled;

		/// <summary>
		/// Mouse position in display client coordinates; it is converted to sensor coordinates only
		/// when painting.
		/// </summary>
		private PointF mMousePoint = PointF.Empty;

		public override bool IsInspectTool => false;

		public override bool IsLocateTool => true;

		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
			return family != EasyBuilderFamily.Pixel;
		}

		public override int SortId => 1400;

		public override bool ShowOkButton => false;

		public override string Instructions => Resources.EZBuilderView.EdgeIntersectionInstructions;

		public override string Description
		{
			get
			{
				if (base.EZSystem != null && base.EZSystem.PassFailResultsOnly)
				{
					return Resources.EZBuilderView.EdgeIntersectionDescriptionPassFailOnly;
				}
				return Resources.EZBuilderView.EdgeIntersectionDescription;
			}
		}

		public override string[] Groups => new string[1] {
			Resources.EZBuilderView.LocationTools
		};

		public override string Name => Resources.EZBuilderView.EdgeIntersection;

		public override string BrowseName => "Location Tools|Edge Intersection";

		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Location.EdgeIntersection;
			}
		}

		protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.LocateEdgeIntersection;

		private List<SolmetorEditableDisplayGraphic> GetGraphics()
		{
			List<SolmetorEditableDisplayGraphic> list = new List<SolmetorEditableDisplayGraphic>();
			// Last row and column indices, e.g. a 640x480 image gives endRow 479 and endColumn
			// 639, so the top line runs from (row 0, col 0) to (row 0, col 639).
			int endRow = base.EZSystem.InSight.Results.Image.AcquiredHeight - 1;
			int endColumn = base.EZSystem.InSight.Results.Image.AcquiredWidth - 1;
			SolmetorGraphicLine graphic = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(0f, 0f), new SolmetorImageLocation(0f, endColumn), string.Empty);
			mTopLine = new SolmetorDisplayableLine(graphic);
			mTopLine.Color = Color.Cyan;
			mTopLine.SelectedColor = Color.Magenta;
			mTopLine.EditBounds = base.EditBounds;
			mTopLine.EditFlags = SolmetorEditFlags.Default;
			mTopLine.AutoHighlight = true;
			mTopLine.LineWidth = 2;
			list.Add(mTopLine);
			SolmetorGraphicLine graphic2 = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(endRow, 0f), new SolmetorImageLocation(endRow, endColumn), string.Empty);
			mBottomLine = new SolmetorDisplayableLine(graphic2);
			mBottomLine.Color = Color.Cyan;
			mBottomLine.SelectedColor = Color.Magenta;
			mBottomLine.EditBounds = base.EditBounds;
			mBottomLine.EditFlags = SolmetorEditFlags.Default;
			mBottomLine.AutoHighlight = true;
			mBottomLine.LineWidth = 2;
			list.Add(mBottomLine);
			SolmetorGraphicLine graphic3 = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(0f, 0f), new SolmetorImageLocation(endRow, 0f), string.Empty);
			mLeftLine = new SolmetorDisplayableLine(graphic3);
			mLeftLine.Color = Color.Cyan;
			mLeftLine.SelectedColor = Color.Magenta;
			mLeftLine.EditBounds = base.EditBounds;
			mLeftLine.EditFlags = SolmetorEditFlags.Default;
			mLeftLine.AutoHighlight = true;
			mLeftLine.LineWidth = 2;
			list.Add(mLeftLine);
			SolmetorGraphicLine graphic4 = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(0f, endColumn), new SolmetorImageLocation(endRow, endColumn), string.Empty);
			mRightLine = new SolmetorDisplayableLine(graphic4);
			mRightLine.Color = Color.Cyan;
			mRightLine.SelectedColor = Color.Magenta;
			mRightLine.EditBounds = base.EditBounds;
			mRightLine.EditFlags = SolmetorEditFlags.Default;
			mRightLine.AutoHighlight = true;
			mRightLine.LineWidth = 2;
			list.Add(mRightLine);
			// Lines detected in the source image; any that are similar to an existing tool's line
			// output are dropped below so the same edge is not offered twice.
			List<SolmetorEditableDisplayGraphic> list2 = base.EZSystem.FindLines(base.SourceImage);
			foreach (EasyBuilderTool tool in base.EZSystem.Tools)
			{
				EasyEditRange[] outputs = tool.GetOutputs();
				foreach (EasyEditRange easyEditRange in outputs)
				{
					if (easyEditRange.Shape == EasyEditShapes.Line)
					{
						SolmetorEditableDisplayGraphic graphic5 = easyEditRange.GetGraphic(base.EZSystem.InSight.Results.Cells);
						if (graphic5 != null)
						{
							graphic5.Color = base.UnselectedColor;
							graphic5.SelectedColor = SelectedColor;
							graphic5.EditBounds = base.EditBounds;
							if (graphic5 is SolmetorDisplayableLine)
							{
								SolmetorDisplayableLine solmetorDisplayableLine = (SolmetorDisplayableLine)(object)graphic5;
								// Walks backwards so RemoveAt does not shift entries that are
								// still to be checked.
								for (int num = list2.Count - 1; num >= 0; num--)
								{
									SolmetorDisplayableLine obj = list2[num] as SolmetorDisplayableLine;
									if (GraphicMath.LinesAreSimilar(solmetorDisplayableLine, obj))
									{
										list2.RemoveAt(num);
									}
								}
							}
							// Added for every Line-shaped output with a graphic, whether or not it
							// is a SolmetorDisplayableLine.
							list.Add(graphic5);
						}
					}
				}
			}
			// Final order: border lines, existing tool outputs, then the remaining detected lines.
			list.AddRange(list2);
			return list;
		}

		private void EZSystem_ResultsChanged(object sender, EventArgs e)
		{
			if (base.EZSystem != null)
			{
				// During live acquisition the candidates are removed; otherwise they are rebuilt
				// against the new results.
				if (base.EZSystem.InSightLiveAcquisition)
				{
					ClearEditGraphics();
				}
				else
				{
					UpdateEditGraphics();
				}
			}
		}

		private void ClearEditGraphics()
		{
			if (mEditGraphics != null)
			{
				mSelectedGraphics.Clear();
				base.EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
				foreach (SolmetorEditableDisplayGraphic mEditGraphic in mEditGraphics)
				{
					base.EZSystem.Display.InteractiveGraphics.EditGraphicRemove(mEditGraphic, false);
				}
				// The list is emptied but stays non-null, so the session stays active and a later
				// results change rebuilds the candidates.
				mEditGraphics.Clear();
			}
		}

		private void UpdateEditGraphics()
		{
			if (mEditGraphics != null)
			{
				ClearEditGraphics();
				// Rebuilt from the current image size and tool outputs, which also replaces the
				// border-line fields.
				mEditGraphics = GetGraphics();
				foreach (SolmetorEditableDisplayGraphic mEditGraphic in mEditGraphics)
				{
					base.EZSystem.Display.InteractiveGraphics.EditGraphicAdd(mEditGraphic, false);
				}
			}
		}

		public override bool SupportsImageInput => true;

		protected override void OnSourceImageChanged()
		{
			base.OnSourceImageChanged();
			// Only rebuilds during an edit session, because UpdateEditGraphics ignores a null
			// mEditGraphics.
			UpdateEditGraphics();
		}

		public override void AddTool()
		{
			mEditGraphics = GetGraphics();
			if (mEditGraphics.Count > 0)
			{
				mSelectedGraphics.Clear();
				mPlotEnabled = true;
				base.EZSystem.ResultsChanged += EZSystem_ResultsChanged;
				base.EZSystem.Display.PaintGraphics += Display_PaintGraphics;
				base.EZSystem.Display.MouseMove += Display_MouseMove;
				// Selection changes arrive in OnGraphicChanged and the end of the edit in
				// LineIntersectionCompleted.
				base.EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, LineIntersectionCompleted);
			}
			else
			{
				mEditGraphics = null;
				FireEditComplete();
			}
		}

		private void Display_PaintGraphics(object sender, PaintEventArgs e)
		{
			// The guide line is drawn only while exactly one graphic is picked.
			if (mPlotEnabled && mSelectedGraphics.Count == 1)
			{
				// Stays empty for any other graphic type, and nothing is drawn then; an anchor at
				// exactly (0,0) also counts as empty.
				PointF zero = PointF.Empty;
				if (mSelectedGraphics[0] is SolmetorDisplayablePoint)
				{
					SolmetorDisplayablePoint solmetorDisplayablePoint = (SolmetorDisplayablePoint)(object)mSelectedGraphics[0];
					zero = new PointF(solmetorDisplayablePoint.PointGraphic.Location.Column, solmetorDisplayablePoint.PointGraphic.Location.Row);
				}
				else if (mSelectedGraphics[0] is SolmetorDisplayableCross)
				{
					SolmetorDisplayableCross solmetorDisplayableCross = (SolmetorDisplayableCross)(object)mSelectedGraphics[0];
					zero = new PointF(solmetorDisplayableCross.CrossGraphic.Center.Column, solmetorDisplayableCross.CrossGraphic.Center.Row);
				}
				else if (mSelectedGraphics[0] is SolmetorDisplayableCircle)
				{
					SolmetorDisplayableCircle solmetorDisplayableCircle = (SolmetorDisplayableCircle)(object)mSelectedGraphics[0];
					zero = new PointF(solmetorDisplayableCircle.CircleGraphic.Center.Column, solmetorDisplayableCircle.CircleGraphic.Center.Row);
				}
				else if (mSelectedGraphics[0] is SolmetorDisplayableLine)
				{
					SolmetorDisplayableLine solmetorDisplayableLine = (SolmetorDisplayableLine)(object)mSelectedGraphics[0];
					// A line is anchored at its midpoint, e.g. start (row 10, col 20) and end (row
					// 30, col 60) give PointF(40, 20), with X as column and Y as row.
					zero = new PointF((solmetorDisplayableLine.Line.StartPoint.Column + solmetorDisplayableLine.Line.EndPoint.Column) / 2f, (solmetorDisplayableLine.Line.StartPoint.Row + solmetorDisplayableLine.Line.EndPoint.Row) / 2f);
				}
				PointF[] array = new PointF[1] {
					mMousePoint
				};
				// Converts the stored mouse point in place so both ends of the guide line use the
				// same coordinates as the graphic locations.
				base.EZSystem.Display.ClientToSensorTransform.TransformPoints(array);
				PointF cursorPoint = (PointF)(SolmetorImageLocation)array[0];
				if (!zero.IsEmpty)
				{
					e.Graphics.DrawLine(Pens.Aqua, zero, cursorPoint);
				}
			}
		}

		private void Display_MouseMove(object sender, MouseEventArgs e)
		{
			mMousePoint = e.Location;
			// Forces a repaint so the guide line follows the cursor.
			base.EZSystem.Display.Invalidate();
		}

		private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
		{
			// A null value means the selection was cleared, so the picks start over.
			if (e.Value == null)
			{
				mSelectedGraphics.Clear();
				return;
			}
			if (e.Value is SolmetorEditableDisplayGraphic)
			{
				SolmetorEditableDisplayGraphic solmetorEditableDisplayGraphic = e.Value as SolmetorEditableDisplayGraphic;
				// With no pick, the graphic becomes the first one. With one pick, a second border
				// line replaces a first border line, so two borders never form a pair. Any other
				// second pick is added and the changes are accepted. With two picks, further
				// selections are ignored.
				switch (mSelectedGraphics.Count)
				{
				case 0:
					mSelectedGraphics.Add(solmetorEditableDisplayGraphic);
					break;
				case 1:
					if (IsFixedGraphic(mSelectedGraphics[0]) && IsFixedGraphic(solmetorEditableDisplayGraphic))
					{
						mSelectedGraphics.Clear();
						mSelectedGraphics.Add(solmetorEditableDisplayGraphic);
					}
					else
					{
						mSelectedGraphics.Add(solmetorEditableDisplayGraphic);
						FireAcceptChanges();
					}
					break;
				}
			}
		}

		private bool IsFixedGraphic(SolmetorEditableDisplayGraphic graphic)
		{
			// Matches the graphic against each of the four current border-line fields.
			if (!graphic.Equals(mLeftLine) && !graphic.Equals(mRightLine) && !graphic.Equals(mTopLine))
			{
				return graphic.Equals(mBottomLine);
			}
			return true;
		}

		private void LineIntersectionCompleted(object sender, SolmetorEditEventArgs e)
		{
			mPlotEnabled = false;
			// PaintGraphics, MouseMove and ResultsChanged are all removed here.
			base.EZSystem.ResultsChanged -= EZSystem_ResultsChanged;
			base.EZSystem.Display.PaintGraphics -= Display_PaintGraphics;
			base.EZSystem.Display.MouseMove -= Display_MouseMove;
			// With fewer than two picks the session ends without adding a tool or undo entry.
			if (mSelectedGraphics.Count == 2)
			{
				// The picks are passed in selection order, without a perimeter, as the cell ranges
				// of the new tool.
				SolmetorCellRange[] inputRanges = base.EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, addPerimeter: false);
				// The fixed English title is used when EnglishOnlyTags is set; otherwise the
				// localized one is used.
				string title = base.EZSystem.EnglishOnlyTags ? "Intersect" : Resources.EZBuilderView.Intersect;
				base.EZSystem.AddUndo(new UndoToolAdd(base.EZSystem, LocateEdgeIntersectionSnippetFile, title)
				{
					SourceImageCellLocation = SourceImageCellLocation,
					InputRanges = inputRanges
				});
			}
			// Ends the session, so later results or source-image changes no longer touch the
			// display.
			mEditGraphics = null;
			FireEditComplete();
		}

		public override Bitmap GetBitmap(bool large)
		{
			if (!large)
			{
				return IconResources.ezbv_edge_intersect_16;
			}
			return IconResources.ezbv_edge_intersect_32;
		}

		public override Bitmap GetGroupBitmap(bool large)
		{
			if (!large)
			{
				return IconResources.ezbv_locate_16;
			}
			// Only the small group icon is specific; the large one comes from the base class.
			return base.GetGroupBitmap(large: true);
		}

		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// The backup uses the same snippet file as the undo entry for adding the tool.
			return new EasyBuilderToolBackup(base.EZSystem, tool, LocateEdgeIntersectionSnippetFile);
		}
	}
}
