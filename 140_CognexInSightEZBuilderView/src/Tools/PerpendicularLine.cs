namespace Cognex.InSight.EZBuilderView.Tools
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using Cognex.Explorer;
	using Cognex.InSight.Controls.Display;
	using Cognex.InSight.Controls.Display.EZBuilder;
	using Cognex.InSight.Controls.Display.Internal;
	using Cognex.InSight.Internal;

	/// <summary>
	/// The EasyBuilderToolMgr subclass for the Perpendicular Line tool.
	/// It contains the specifics of how the tool was configured, managed within the EasyBuilder.
	/// </summary>
	public class PerpendicularLine : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
	{
		private static readonly string PerpendicularLineSnippetFile = "EasyBuilder\\PerpendicularLine.cxd";
		/// <summary>
		/// Holds at most one graphic; OnGraphicChanged only adds when it is empty, and completion
		/// only builds a tool when exactly one is held.
		/// </summary>
		private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new();
		/// <summary>
		/// Null means no pick session is running, so the results and image handlers leave the
		/// display alone; AddTool sets it and completion resets it to null.
		/// </summary>
		private List<SolmetorEditableDisplayGraphic> mEditGraphics;

		/// <summary>
		/// The GUIDs (from the snippet) that identify a tool as this type.
		/// </summary>
		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Geometry.PerpendicularLine;
			}
		}

		/// <inheritdoc />
		protected override EasyBuilderSnippetMgrIndex Index
		{
			get
			{
				return EasyBuilderSnippetMgrIndex.PerpendicularLine;
			}
		}

		/// <inheritdoc />
		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
			// Every family except the two accessory families gets this tool.
			return family != EasyBuilderFamily.LightTouchAccessory && family != EasyBuilderFamily.InSight2000Accessory;
		}

		/// <inheritdoc />
		public override int SortId
		{
			get
			{
				return 11300;
			}
		}

		/// <inheritdoc />
		public override bool ShowOkButton
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc />
		public override string Instructions
		{
			get
			{
				return Resources.EZBuilderView.PerpendicularLineInstructions;
			}
		}

		/// <inheritdoc />
		public override string Description
		{
			get
			{
				return Resources.EZBuilderView.PerpendicularLineDescription;
			}
		}

		/// <inheritdoc />
		public override string[] Groups
		{
			get
			{
				return new string[] { Resources.EZBuilderView.GeometryTools };
			}
		}

		/// <inheritdoc />
		public override string Name
		{
			get
			{
				return Resources.EZBuilderView.PerpendicularLine;
			}
		}

		/// <inheritdoc />
		public override string BrowseName
		{
			get
			{
				return "Geometry Tools|Perpendicular Line";
			}
		}

		/// <summary>
		/// Get all editable graphics from all outputs of all existing tools,
		/// plus the ImageOfInterest lines.
		/// </summary>
		private List<SolmetorEditableDisplayGraphic> GetGraphics()
		{
			List<SolmetorEditableDisplayGraphic> graphics = new();

			// Candidate lines found in the source image; any that match a tool output line are
			// dropped below, so each line is offered only once.
			List<SolmetorEditableDisplayGraphic> roiList = EZSystem.FindLines(SourceImage);

			foreach (EasyBuilderTool tool in EZSystem.Tools)
			{
				EasyEditRange[] outputs = tool.GetOutputs();
				foreach (EasyEditRange output in outputs)
				{
					if (output.Shape == EasyEditShapes.Line)
					{
						// Only line outputs that yield a graphic are offered; outputs with no
						// graphic are skipped.
						SolmetorEditableDisplayGraphic graphic = output.GetGraphic(EZSystem.InSight.Results.Cells);
						if (graphic != null)
						{
							graphic.Color = UnselectedColor;
							graphic.SelectedColor = SelectedColor;
							graphic.EditBounds = EditBounds;

							// Image lines are matched against each output line; looping backwards
							// keeps the indices valid while entries are removed.
							if (graphic is SolmetorDisplayableLine line)
							{
								//Filter out Image of Interest lines that are already in the graphic list
								for (int i = roiList.Count - 1; i >= 0; i--)
								{
									if (GraphicMath.LinesAreSimilar(line, roiList[i] as SolmetorDisplayableLine))
									{
										roiList.RemoveAt(i);
									}
								}
							}
							graphics.Add(graphic);
						}
					}
				}
			}
			// The image lines that survived go after the tool outputs, so tool lines come first in
			// the list.
			graphics.AddRange(roiList);

			return graphics;
		}

		/// <summary>
		/// Called when the results have changed.
		/// </summary>
		/// <param name="sender">The EasyBuilderSystem.</param>
		/// <param name="e">EventArgs.</param>
		private void EZSystem_ResultsChanged(object sender, EventArgs e)
		{
			if (EZSystem != null)
			{
				// During live acquisition the pickable lines are removed rather than rebuilt on
				// every new result.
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

		/// <summary>
		/// Clear the edit graphics.
		/// </summary>
		private void ClearEditGraphics()
		{
			// A null list means no session is open, so there is nothing to remove from the
			// display.
			if (mEditGraphics != null)
			{
				mSelectedGraphics.Clear();
				// The selection and focus are dropped before the graphics are removed, so nothing
				// points at a graphic that has left the display.
				EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);

				foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
				{
					EZSystem.Display.InteractiveGraphics.EditGraphicRemove(graphic, false);
				}
				// The list is emptied but not set to null, so the session stays open and later
				// updates can rebuild it.
				mEditGraphics.Clear();
			}
		}

		/// <summary>
		/// Update the edit graphics after the results are updated.
		/// </summary>
		private void UpdateEditGraphics()
		{
			if (mEditGraphics != null)
			{
				// The old graphics come off the display before the list is rebuilt from the
				// current tools and image.
				ClearEditGraphics();
				mEditGraphics = GetGraphics();
				foreach (SolmetorEditableDisplayGraphic graphic in mEditGraphics)
				{
					EZSystem.Display.InteractiveGraphics.EditGraphicAdd(graphic, false);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether gets whether the tool type supports image input.
		/// </summary>
		public override bool SupportsImageInput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Specifies an action after SourceImage has been changed.
		/// Inherited classes can override this method to execute any changes based on the new image.
		/// </summary>
		protected override void OnSourceImageChanged()
		{
			base.OnSourceImageChanged();
			// A new source image changes which image lines exist, so the candidates are rebuilt;
			// this does nothing outside a pick session.
			UpdateEditGraphics();
		}

		/// <inheritdoc />
		public override void AddTool()
		{
			// Setting the list opens the session; this must happen before the handler is attached,
			// or update calls would see null and skip.
			mEditGraphics = GetGraphics();

			mSelectedGraphics.Clear();
			// This is detached in PerpendicularLineCompleted, which must run once for every
			// AddTool or the handler stays attached.
			EZSystem.ResultsChanged += EZSystem_ResultsChanged;
			EZSystem.Display.EditInternalGraphics(mEditGraphics, null, OnGraphicChanged, PerpendicularLineCompleted);
		}

		/// <summary>
		/// Called when a graphic was changed.  This can be called due to a mouse event or due to a property change.
		/// </summary>
		/// <param name="sender">The EasyBuilderSystem which fired this event.</param>
		/// <param name="e">Ths value argument contains the graphic.</param>
		private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
		{
			// A null value means the selection was cleared, so the pick is dropped.
			if (e.Value == null)
			{
				mSelectedGraphics.Clear();
				return;
			}

			// Graphic selected
			if (e.Value is SolmetorEditableDisplayGraphic graphic)
			{
				// Only the first pick counts; it accepts at once, so picking one line is enough to
				// finish.
				if (mSelectedGraphics.Count == 0)
				{
					mSelectedGraphics.Add(graphic);
					FireAcceptChanges();
				}
			}
		}

		/// <summary>
		/// The tool has been completed.
		/// </summary>
		/// <param name="sender">First argument of <see cref="SolmetorEditEventHandler"/>.  Not used.</param>
		/// <param name="e">Second argument of <see cref="SolmetorEditEventHandler"/>.</param>
		private void PerpendicularLineCompleted(object sender, SolmetorEditEventArgs e)
		{
			// Detached first, so a results change during the undo add cannot rebuild the pickable
			// graphics.
			EZSystem.ResultsChanged -= EZSystem_ResultsChanged;
			if (mSelectedGraphics.Count == 1)
			{
				SolmetorCellRange[] cellRanges = EZSystem.ConvertGraphicsToCellRanges(SourceImageCellLocation, mSelectedGraphics, false);

				// The tool is added only when the one picked line maps to exactly one cell range;
				// otherwise the session ends without adding anything.
				if (cellRanges.Length == 1)
				{
					// With English-only tags the fixed prefix is used, so cell names do not depend
					// on the UI language.
					string cellPrefix = EZSystem.EnglishOnlyTags ? "Line" : Resources.EZBuilderView.Line;
					EZSystem.AddUndo(new UndoToolAdd(EZSystem, PerpendicularLineSnippetFile, cellPrefix)
					{
						SourceImageCellLocation = SourceImageCellLocation,
						InputRanges = cellRanges,
					});
				}
			}

			// Ends the session so the image and results handlers stop touching the display.
			mEditGraphics = null;
			FireEditComplete();
		}

		/// <inheritdoc />
		public override Bitmap GetBitmap(bool large)
		{
			if (large)
			{
				return IconResources.ezbv_perpinln_32;
			}
			else
			{
				return IconResources.ezbv_perpinln_16;
			}
		}

		/// <inheritdoc />
		public override Bitmap GetGroupBitmap(bool large)
		{
			if (large)
			{
				return IconResources.visiontools_Geometry_32;
			}
			else
			{
				return IconResources.visiontools_Geometry_16;
			}
		}

		/// <inheritdoc />
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// The backup uses the same snippet file that AddTool inserts.
			return new EasyBuilderToolBackup(this.EZSystem, tool, PerpendicularLineSnippetFile);
		}
	}
}
