/*
 * Sets up a new single-camera project from NewSingleCameraProjectData by passing its project path
 * and its one CameraData to the base Process. Its overrides of base hooks do three things. They
 * wire the sequence task to an acquire block linked to an InSight tool block. They write an image
 * cell and turn on pass and fail results in the tool block's results queue. They reserve space at
 * the foot of the main web page for a filmstrip bound to the same task.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.IDE.Actions.ResultsQueueConfiguration;
using Cognex.Designer.InSight.Multicam.IDE.Exports;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData;
using Cognex.Designer.Remote.Editor.ProjectData;
using Cognex.Designer.Remote.Editor.ProjectSelection;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectDataExecutors
{
	[Export(typeof(IProjectDataExecutor))]
	internal class SingleCameraProjectDataExecutor : CameraProjectDataExecutorBase
	{
		private readonly DeviceService _deviceService;

		private readonly SpreadsheetUserView _userView;

		private readonly IRegister _register;

		private readonly IFunctionManager _functionManager;

		protected override Cognex.Designer.IDE.Internal.IUserView UserView => _userView;

		public override void AddBlocks(IEnumerable<string> camIds)
		{
			// Any camera count other than one leaves the project unchanged.
			if (camIds.Count() == 1)
			{
				Cognex.Designer.Sequences.Internal.Task task = (Cognex.Designer.Sequences.Internal.Task)((SequenceService)Cognex.Designer.Core.Internal.Host.Register.GetComponent(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8908))).GetChild(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8934));
				// Replaces the task's start generator so the task starts continuously.
				task.TaskStartGenerator = new ContinuousEventGenerator();
				MultiCameraBlock from = AddAcquireBlock(camIds.Select(GetCameraIndex), task);
				// Once both blocks exist, the next line links an acquire block output, named from
				// the first camera id plus a suffix, to the tool block input.
				InSightToolBlock to = AddInSightToolBlock(task);
				((Sequence)task).AddLink(from, camIds.First() + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8966), to, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7366));
			}
		}

		public override async Task<bool> Process(IProjectData projectData)
		{
			if (projectData is NewSingleCameraProjectData newSingleCameraProjectData)
			{
				return await Process(newSingleCameraProjectData.ProjectPath, new List<CameraData>
				{
					newSingleCameraProjectData.CameraData
				});
			}
			return false;
		}

		public override bool Supports(Type projectDataType)
		{
			return projectDataType == typeof(NewSingleCameraProjectData);
		}

		protected override void UpdateCells(InSightToolBlock inSightToolBlock)
		{
			UpdateImageCell(inSightToolBlock);
			ConfigureResultsQueue(inSightToolBlock);
			// The image cell and results queue are set before the base update runs.
			base.UpdateCells(inSightToolBlock);
		}

		protected void UpdateImageCell(InSightToolBlock inSightToolBlock)
		{
			inSightToolBlock.InSight.CogSocket.Sheet.PutCellExpressionAndRunSheet(new SolmetorCellLocation(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8982)), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8990));
		}

		protected override void OnNewEmptyProjectCreated()
		{
			base.OnNewEmptyProjectCreated();
		}

		protected override void OnMainWebPageCreated(WebPage mainPage)
		{
			base.OnMainWebPageCreated(mainPage);
			// The 210 units hold the 200-unit filmstrip plus a 10-unit bottom margin. On an 800 by
			// 600 page it sits at (10, 390), is 780 wide, and ends 10 units above the bottom edge.
			MakeVerticalSpaceOnPage(mainPage, 210.0);
			CjsFilmstripProxy filmstrip = _creator.CreateElement<CjsFilmstripProxy>(mainPage, new System.Windows.Point(10.0, (double)mainPage.Height - 10.0 - 200.0));
			filmstrip.Height = 200.0;
			filmstrip.Width = (double)mainPage.Width - 20.0;
			// This is the same key that AddBlocks passes to GetChild, so the filmstrip names the
			// task that holds the blocks.
			filmstrip.TaskName = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8934);
		}

		private void ConfigureResultsQueue(InSightToolBlock inSightToolBlock)
		{
			Cognex.Designer.Sequences.Internal.Task task = inSightToolBlock.Parent as Cognex.Designer.Sequences.Internal.Task;
			// A tool block whose parent is not a Task gets no results queue settings.
			if (task == null)
			{
				return;
			}
			ResultsQueueSettingsModel resultsQueueSettingsModel = new ResultsQueueSettingsModel(_register, task, inSightToolBlock);
			resultsQueueSettingsModel.ResultsQueueSettings.AddFailResults = true;
			resultsQueueSettingsModel.ResultsQueueSettings.AddPassResults = true;
		}

		private int GetCameraIndex(string cameraId)
		{
			// AddBlocks uses this as a method group to turn each camera id into the index the
			// acquire block takes.
			return GetIndex(cameraId);
		}
	}
}
