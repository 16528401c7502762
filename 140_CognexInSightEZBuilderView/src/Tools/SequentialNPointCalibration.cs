/*
 * Offers a tool for sequential N-point calibration, used both to add a new one and to re-edit an
 * existing one. AddTool and EditTool both reach AddToolPrivate, which builds the selectable
 * graphics, subscribes to results changes and starts an interactive edit on the display. While
 * editing, results and source-image changes rebuild the graphics, and live acquisition clears
 * them. The user's single selection is kept by OnGraphicChanged. On completion,
 * ComputeCalibrationCompleted unsubscribes, turns the selection into input ranges, and either
 * records an undoable tool add or reassigns the edited tool's inputs.
 */
using Cognex.Explorer;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Tools
{
	using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

	public class SequentialNPointCalibration : EasyBuilderToolMgr, IEasyBuilderToolMgrEdit, IEasyBuilderToolMgrConvert
	{
		private static readonly string SequentialNPointCalibrationSnippetFile = "EasyBuilder\\SequentialNPointCalibration.cxd";

		/// <summary>
		/// Holds at most one graphic, because each new selection replaces the previous one.
		/// </summary>
		private readonly List<SolmetorEditableDisplayGraphic> mSelectedGraphics = new List<SolmetorEditableDisplayGraphic>();

		/// <summary>
		/// Non-null only during an edit session; ComputeCalibrationCompleted sets it to null, which
		/// turns UpdateEditGraphics and ClearEditGraphics into no-ops afterwards.
		/// </summary>
		private List<SolmetorEditableDisplayGraphic> mEditGraphics;

		/// <summary>
		/// Null when a new tool is being added; set by EditTool when an existing tool is being
		/// re-edited.
		/// </summary>
		private EasyBuilderTool mEditTool;

		/// <summary>
		/// Filled by EditTool with cell locations that the edited tool's inputs reference outside
		/// the tool's own range.
		/// </summary>
		private readonly List<SolmetorCellLocation> mEditToolSourceLocations = new List<SolmetorCellLocation>();

		public override bool IsSupported
		{
			get
			{
				// Requires an enabled guid, the CalibrateAdvanced function, calibration tool
				// support, a connected sensor and a sensor version of at least 4.3.0. The snippet
				// file is checked only after all of these pass.
				if (!base.AreAnyGuidsEnabled(this.Guids) || !base.FunctionExists("CalibrateAdvanced") || !base.AreToolsSupported(new SolmetorSupportedTools[] { SolmetorSupportedTools.Calibration }) || this.EZSystem.InSight == null || this.EZSystem.InSight.Sensor.Version.CompareTo(4, 3, 0) < 0)
				{
					return false;
				}
				return base.SnippetFileExists(SequentialNPointCalibration.SequentialNPointCalibrationSnippetFile);
			}
		}

		public override int SortId
		{
			get
			{
				return 20100;
			}
		}

		public override string Instructions
		{
			get
			{
				return EZBuilderView.SequentialNPointCalibrationInstructions;
			}
		}

		public override string Description
		{
			get
			{
				return EZBuilderView.SequentialNPointCalibrationDescription;
			}
		}

		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Calibration.SequentialNPoint;
			}
		}

		public override string[] Groups
		{
			get
			{
				return new string[] { EZBuilderView.CalibrationTools };
			}
		}

		public override string Name
		{
			get
			{
				return EZBuilderView.SequentialNPoint;
			}
		}

		public override string BrowseName
		{
			get
			{
				return "Calibration Tools|Sequential N Point";
			}
		}

		protected override EasyBuilderSnippetMgrIndex Index
		{
			get
			{
				return EasyBuilderSnippetMgrIndex.SequentialNPointCalibration;
			}
		}

		public override bool SupportsImageInput
		{
			get
			{
				return true;
			}
		}

		public EasyBuilderTool Tool
		{
			get
			{
				return this.mEditTool;
			}
		}

		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
			if (family == EasyBuilderFamily.InSight3D || family == EasyBuilderFamily.InSight2000)
			{
				return false;
			}
			return true;
		}

		public override List<Control> GetEditControls(EasyBuilderTool tool)
		{
			return new List<Control>
			{
				new NPointCalibrationControl(this.EZSystem, tool)
				{
					Text = EZBuilderView.Points
				}
			};
		}

		/// <summary>
		/// Clears any state left from editing, so the session that follows creates a new tool
		/// rather than modifying one.
		/// </summary>
		public override void AddTool()
		{
			this.mEditTool = null;
			this.mEditToolSourceLocations.Clear();
			this.AddToolPrivate();
		}

		private void AddToolPrivate()
		{
			this.mEditGraphics = this.GetGraphics();
			this.mSelectedGraphics.Clear();
			// The subscription stays active for the whole edit session and is removed in
			// ComputeCalibrationCompleted.
			this.EZSystem.ResultsChanged += this.EzSystemResultsChanged;
			this.EZSystem.Display.EditInternalGraphics(this.mEditGraphics, null, this.OnGraphicChanged, this.ComputeCalibrationCompleted);
		}

		private void EzSystemResultsChanged(object sender, EventArgs e)
		{
			if (this.EZSystem != null)
			{
				// Live images make the candidate points stale, so they are removed rather than
				// rebuilt.
				if (this.EZSystem.InSightLiveAcquisition)
				{
					this.ClearEditGraphics();
					return;
				}
				this.UpdateEditGraphics();
			}
		}

		private void ClearEditGraphics()
		{
			if (this.mEditGraphics != null)
			{
				// Selection and focus are cleared before removal so the display keeps no reference
				// to a graphic that is being removed.
				this.mSelectedGraphics.Clear();
				this.EZSystem.Display.InteractiveGraphics.SetFocusGraphic(null);
				foreach (SolmetorEditableDisplayGraphic solmetorEditableDisplayGraphic in this.mEditGraphics)
				{
					this.EZSystem.Display.InteractiveGraphics.EditGraphicRemove(solmetorEditableDisplayGraphic, false);
				}
				this.mEditGraphics.Clear();
			}
		}

		private void UpdateEditGraphics()
		{
			if (this.mEditGraphics != null)
			{
				this.ClearEditGraphics();
				this.mEditGraphics = this.GetGraphics();
				foreach (SolmetorEditableDisplayGraphic solmetorEditableDisplayGraphic in this.mEditGraphics)
				{
					this.EZSystem.Display.InteractiveGraphics.EditGraphicAdd(solmetorEditableDisplayGraphic, false);
				}
			}
		}

		protected override void OnSourceImageChanged()
		{
			base.OnSourceImageChanged();
			this.UpdateEditGraphics();
		}

		/// <summary>
		/// Gathers every tool's fixture crosses and its circle and point outputs, then appends the
		/// circles found automatically in the source image. When editing, outputs located inside
		/// the edited tool's own cell range are skipped, so the tool cannot pick its own results.
		/// </summary>
		private List<SolmetorEditableDisplayGraphic> GetGraphics()
		{
			List<SolmetorEditableDisplayGraphic> list = new List<SolmetorEditableDisplayGraphic>();
			List<SolmetorEditableDisplayGraphic> list2 = this.EZSystem.FindCircles(base.SourceImage);
			foreach (EasyBuilderTool easyBuilderTool in this.EZSystem.Tools)
			{
				foreach (EasyEditCross easyEditCross in easyBuilderTool.FixtureOutputs)
				{
					if (this.mEditTool != null)
					{
						SolmetorCellRange cellRange = this.mEditTool.CellRange;
						SolmetorCellRange cellRange2 = easyEditCross.CellRange;
						if (cellRange.Contains(cellRange2.Location))
						{
							continue;
						}
					}
					SolmetorEditableDisplayGraphic graphic = easyEditCross.GetGraphic(this.EZSystem.InSight.Results.Cells);
					if (graphic != null)
					{
						graphic.Color = UnselectedColor;
						graphic.SelectedColor = SelectedColor;
						graphic.EditBounds = base.EditBounds;
						list.Add(graphic);
					}
				}
				EasyEditRange[] outputs = easyBuilderTool.GetOutputs();
				foreach (EasyEditRange easyEditRange in outputs)
				{
					if (this.mEditTool != null)
					{
						SolmetorCellRange cellRange3 = this.mEditTool.CellRange;
						SolmetorCellRange cellRange4 = easyEditRange.CellRange;
						if (cellRange3.Contains(cellRange4.Location))
						{
							continue;
						}
					}
					if (easyEditRange.Shape == EasyEditShapes.Circle || easyEditRange.Shape == EasyEditShapes.Point)
					{
						SolmetorEditableDisplayGraphic solmetorEditableDisplayGraphic = easyEditRange.GetGraphic(this.EZSystem.InSight.Results.Cells);
						if (solmetorEditableDisplayGraphic != null)
						{
							solmetorEditableDisplayGraphic.Color = UnselectedColor;
							solmetorEditableDisplayGraphic.SelectedColor = SelectedColor;
							solmetorEditableDisplayGraphic.EditBounds = base.EditBounds;
							if (solmetorEditableDisplayGraphic is SolmetorDisplayableCircle)
							{
								SolmetorDisplayableCircle solmetorDisplayableCircle = (SolmetorDisplayableCircle)solmetorEditableDisplayGraphic;
								// Iterates backwards so that RemoveAt does not shift the items not
								// yet visited. A found circle similar to this tool circle is
								// dropped, so only the tool's version is offered.
								for (int num = list2.Count - 1; num >= 0; num--)
								{
									SolmetorDisplayableCircle solmetorDisplayableCircle2 = list2[num] as SolmetorDisplayableCircle;
									if (MeasureDistance.CirclesAreSimilar(solmetorDisplayableCircle, solmetorDisplayableCircle2))
									{
										list2.RemoveAt(num);
									}
								}
							}
							list.Add(solmetorEditableDisplayGraphic);
						}
					}
				}
			}
			list.AddRange(list2);
			return list;
		}

		private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
		{
			// A null value means the selection was cleared.
			if (e.Value == null)
			{
				this.mSelectedGraphics.Clear();
				return;
			}
			if (e.Value is SolmetorEditableDisplayGraphic)
			{
				SolmetorEditableDisplayGraphic solmetorEditableDisplayGraphic = e.Value as SolmetorEditableDisplayGraphic;
				this.mSelectedGraphics.Clear();
				this.mSelectedGraphics.Add(solmetorEditableDisplayGraphic);
			}
		}

		private void ComputeCalibrationCompleted(object sender, SolmetorEditEventArgs e)
		{
			this.EZSystem.ResultsChanged -= this.EzSystemResultsChanged;
			// Inputs change only when the edit was accepted with exactly one graphic selected; in
			// every other case the session simply ends.
			if (e.Accept && this.mSelectedGraphics.Count == 1)
			{
				SolmetorCellRange[] array = this.EZSystem.ConvertGraphicsToCellRanges(base.SourceImageCellLocation, this.mSelectedGraphics, false);
				for (int i = 0; i < array.Length; i++)
				{
					// Each converted range is widened to two columns before it becomes a tool
					// input.
					array[i].Columns = 2;
				}
				if (this.mEditTool == null)
				{
					// Uses a fixed English base name when the system requires English-only tags.
					string name = (this.EZSystem.EnglishOnlyTags ? "Calib" : EZBuilderView.CalibToolBaseName);
					// Adding through an undo record makes the new tool removable with undo.
					this.EZSystem.AddUndo(new UndoToolAdd(this.EZSystem, SequentialNPointCalibration.SequentialNPointCalibrationSnippetFile, name)
					{
						SourceImageCellLocation = base.SourceImageCellLocation,
						InputRanges = array
					});
				}
				else
				{
					this.mEditTool.AssignInputs(array);
				}
			}
			// Ends the session so that later results or image changes no longer rebuild graphics.
			this.mEditGraphics = null;
			base.FireEditComplete();
		}

		public override Bitmap GetBitmap(bool large)
		{
			if (!large)
			{
				return IconResources.image_seqnpntcalib_16;
			}
			return IconResources.image_seqnpntcalib_32;
		}

		public override Bitmap GetGroupBitmap(bool large)
		{
			if (!large)
			{
				return IconResources.image_calibration_16;
			}
			return IconResources.image_calibration_32;
		}

		/// <summary>
		/// Enters edit mode for an existing tool. A null tool behaves like AddTool.
		/// </summary>
		public void EditTool(EasyBuilderTool tool)
		{
			this.mEditTool = tool;
			this.mEditToolSourceLocations.Clear();
			if (this.mEditTool != null)
			{
				EasyEditRange[] inputs = this.mEditTool.GetInputs();
				foreach (EasyEditRange easyEditRange in inputs)
				{
					SolmetorCellRange inputCellRange = easyEditRange.CellRange;
					SolmetorCell solmetorCell = this.EZSystem.InSight.Results.Cells[inputCellRange.Location];
					string expression = solmetorCell.GetExpression();
					// An input cell counts as referencing a source only if its expression parses
					// as a valid cell location outside the tool's own range.
					SolmetorCellLocation solmetorCellLocation = SolmetorCellLocation.TryParse(expression);
					if (solmetorCellLocation.IsValid && !this.mEditTool.CellRange.Contains(solmetorCellLocation))
					{
						this.mEditToolSourceLocations.Add(solmetorCellLocation);
					}
				}
			}
			this.AddToolPrivate();
		}

		/// <summary>
		/// The backup is tied to the same snippet file that is used to add the tool.
		/// </summary>
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			return new EasyBuilderToolBackup(this.EZSystem, tool, SequentialNPointCalibration.SequentialNPointCalibrationSnippetFile);
		}
	}
}
