using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.Designer.WebHMI.IDE.WebElements;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls
{
	// This class will be used to create the graphics (and data bindings) to publish the cells of an InSight camera's spreadsheet as an OCS HMI Web page.
	public class PublishAsHmiControlsHelper
	{
		// These fields are provided as constructor arguments...
		private readonly SolmetorInSight camera;
		private readonly InSightToolBlock predecessorToolBlock;
		private readonly PinGenerator pinGenerator;
		private readonly TagGenerator tagGenerator;
		private readonly IFunctionManager functionManager;
		private readonly Dictionary<string, Type> cellTypeToControlTypeMapping; // maps the SOLMETOR cell's type (i.e. "Text", "Value", etc) to the appropriate CjsControlProxyWrapper type
		private readonly WebUIService webUIService;
		private readonly ColorGenerator colorGenerator;

		private Dictionary<SolmetorCellLocation, CjsDisplayProxyWrapper> cameraResultCellLocationToDisplayProxyMapping;

		public WebPage CreateWebPage(SolmetorCellRange selectedRange)
		{
			WebPage page = null;
			Grid stageGrid;

			// The check passes for any non-null publishable cell, not only image cells, so the
			// stage grid may end up empty.
			if (SelectionContainsStageGraphic(selectedRange)) // only a range containing a stage graphic is published
			{
				// The stage grid must be built before the constant grid, because
				// ConfigureEditGraphicButton looks up displays created here.
				page = (WebPage)webUIService.CreateNewPage(string.Empty);

				// Add the stage grid
				stageGrid = AddStageGridToTemplate(selectedRange, page);
				// Page size only grows here: if the new page is already larger than the stage grid
				// plus margins, it keeps its size.
				page.Width = Math.Max(page.Width, (int)Math.Ceiling(5 + stageGrid.Width + 5));
				page.Height = Math.Max(page.Height, (int)Math.Ceiling(5 + stageGrid.Height + 5));

				// Update the grid locations as a convenience to the user
				stageGrid.UpdateLocations(5, 5);

				// Add the constant grid	
				Grid constGrid = AddConstantGridToTemplate(selectedRange, page);

				// Make adjustments to the WebPage's size and child locations...
				page.Width = Math.Max(page.Width, (int)Math.Ceiling(5 + Math.Max(stageGrid.Width, constGrid.Width) + 5));
				// Both grids are stacked vertically, so the heights add while the width takes the
				// wider of the two, plus a 5-unit margin on each side.
				page.Height = Math.Max(page.Height, (int)Math.Ceiling(5 + stageGrid.Height + constGrid.Height + 5));
				// The constant grid starts directly beneath the stage grid; with a stage grid 300
				// high it is placed at (5, 305).
				constGrid.UpdateLocations(5, 5 + stageGrid.Height);
			}

			// Null when no cell in the selection is publishable.
			return page;
		}

		/// <summary>
		/// Create the stage grid portion of an OCS HMI web page's template.
		/// </summary>
		private Grid AddStageGridToTemplate(SolmetorCellRange solmetorCellRange, WebPage webPage)
		{
			Grid stageGrid;

			// Rebuilt on every publish so displays from an earlier page are never reused; the
			// constant grid and the edit-graphic buttons rely on this mapping being filled first.
			cameraResultCellLocationToDisplayProxyMapping = new Dictionary<SolmetorCellLocation, CjsDisplayProxyWrapper>();
			stageGrid = new Grid();

			// Create a control for each input image shown by the selection
			foreach (SolmetorCellLocation cellLocation in solmetorCellRange)
			{
				var cell = camera.Results.Cells[cellLocation];
				if (cell == null)
					continue;

				SolmetorCellLocation inputImageCellLocation = SolmetorCellLocation.Invalid;
				if (cell.IsInputImage)
				{
					inputImageCellLocation = cellLocation;
				}
				else if (CellExtensions.CanBeHmiGraphic(cell))
				{
					inputImageCellLocation = GetInputImageCellLocation(cell);
				}

				if (inputImageCellLocation.IsValid)
				{
					AddStageCell(stageGrid, inputImageCellLocation, webPage);
				}
			}

			return stageGrid;
		}

		/// <summary>
		/// Add a spreadsheet cell that contains an input image to an OCS HMI Web page as a display.
		/// </summary>
		private void AddStageCell(Grid stageGrid, SolmetorCellLocation cellLocation, WebPage webPage)
		{
			// An input image referenced by several graphics in the selection gets only one
			// display; later references return here.
			if (cameraResultCellLocationToDisplayProxyMapping.ContainsKey(cellLocation))
				return;

			pinGenerator.GetPin(camera.Results.Cells[cellLocation]);
			var cell = camera.Results.Cells[cellLocation];

			// Create an HMI Web control that will display the image...
			CjsDisplayProxyWrapper displayProxyWrapper = CreateProxyWrapper(cell, webPage) as CjsDisplayProxyWrapper;
			if (displayProxyWrapper != null)
			{
				// Until we do some GUI layout work to enhance this, the stage grid will render the images as strips...
				displayProxyWrapper.Margin = 5;

				// Bind the control to the value of the camera's generated cell...
				string path = tagGenerator.GetBaseTagName(cell.Name) + ":Display.Selected";
				displayProxyWrapper.CreateBinding(path);
				cameraResultCellLocationToDisplayProxyMapping.Add(cellLocation, displayProxyWrapper);

				// Add the proxy wrapper to its grid...
				stageGrid.AddControl(stageGrid.Columns, 0, displayProxyWrapper);
			}
		}

		/// <summary>
		/// Create the section of the template containing spreadsheet cells containing non-image values, such as text, constants, InSights' built-in tools, etc..
		/// </summary>
		private Grid AddConstantGridToTemplate(SolmetorCellRange solmetorCellRange, WebPage webPage)
		{
			Grid constGrid;

			constGrid = new Grid();

			foreach (SolmetorCellLocation cellLocation in solmetorCellRange)
			{
				var cell = camera.Results.Cells[cellLocation];
				// Input images are skipped here because they are shown as displays in the stage
				// grid.
				if (cell == null || !cell.IsPublishable() || cell.IsInputImage)
					continue;

				ICjsControlProxyWrapper proxyWrapper;
				if (cell.IsConstant())
				{
					proxyWrapper = new CjsLabelProxyWrapper(cell.Text, pinGenerator.GetUniqueElementName(cell.Location + ":"), webPage);
				}
				else
				{
					Pin pin = pinGenerator.GetPin(cell);
					var resultCell = camera.Results.Cells[cell.Location];
					proxyWrapper = CreateProxyWrapper(resultCell, webPage);
					if (proxyWrapper != null)
					{
						// A graphic's button gets a click command instead of a value binding.
						if (CellExtensions.CanBeHmiGraphic(resultCell) && proxyWrapper is CjsButtonProxyWrapper)
						{
							ConfigureEditGraphicButton(proxyWrapper as CjsButtonProxyWrapper, resultCell);
						}
						else
						{
							// Bind the control to the value of the camera's generated cell...
							MemoryTag tag = (MemoryTag)tagGenerator.GetTag(pin, resultCell.CellValue);
							proxyWrapper.CreateBinding(tag.Name);
						}
					}
				}

				if (proxyWrapper != null)
				{
					proxyWrapper.Margin = 5;

					// Add the proxy wrapper to its grid...
					constGrid.AddControl(cellLocation.Column - solmetorCellRange.Column, cellLocation.Row - solmetorCellRange.Row, proxyWrapper);
				}
			}

			return constGrid;
		}

		/// <summary>
		/// Link a button for an editable graphic to the display that shows the graphic's input image.
		/// </summary>
		private void ConfigureEditGraphicButton(CjsButtonProxyWrapper button, SolmetorCell cell)
		{
			SolmetorCellLocation inputImageCellLocation = GetInputImageCellLocation(cell);
			if (!cameraResultCellLocationToDisplayProxyMapping.ContainsKey(inputImageCellLocation))
			{
				// No display shows the graphic's input image
				button.BackgroundColor = new CjsColor(255, 255, 0, 0);
				return;
			}

			// TryGetValue was not used here; ContainsKey above guarantees the location is present,
			// so First always finds an entry and never throws.
			CjsDisplayProxyWrapper displayProxyWrapper = cameraResultCellLocationToDisplayProxyMapping.First(entry => entry.Key.Equals(inputImageCellLocation)).Value;
			var editableGraphics = predecessorToolBlock.GetEditableGraphics();
			string address = tagGenerator.GetBaseTagName(cell.Name);
			// The graphic is matched by comparing its display name with the cell's base tag name;
			// when nothing matches the button keeps no command or shared colour.
			EditGraphicInfo editGraphicInfo = editableGraphics.FirstOrDefault(g => g.DisplayName == address);
			if (editGraphicInfo == null)
				return;

			FunctionDescriptor editGraphicFunctionDescriptor = TryGetClosestEditGraphicFunction(displayProxyWrapper.RootDisplayHandle);
			if (editGraphicFunctionDescriptor == null)
				return;

			var dynamicCommand = new DynamicCommand()
			{
				Target = editGraphicFunctionDescriptor.Name,
				ParameterValues = new SortedDictionary<string, object>() { { editGraphicFunctionDescriptor.Arguments.FirstOrDefault()?.Name, editGraphicInfo } }
			};

			button.ClickCommand = dynamicCommand;

			// The button and its display share a color...
			if (displayProxyWrapper.DisplayColor.Equals(TemplateWebElementFactory.DefaultDisplayBorderColor))
			{
				displayProxyWrapper.DisplayColor = GetNextDisplayColor();
			}
			button.BorderColor = displayProxyWrapper.DisplayColor;
		}

		private FunctionDescriptor TryGetClosestEditGraphicFunction(Handle displayHandle)
		{
			// Picks the first function that is a direct child of the display and whose last
			// dot-separated name part is exactly "EditGraphic".
			return functionManager.Functions.FirstOrDefault(f => f.Handle.Parent == displayHandle && f.Name != null && f.Name.Split('.').LastOrDefault() == "EditGraphic");
		}

		/// <summary>
		/// Get the cell ID of the source image displayed by a particular editable image graphic.
		/// </summary>
		private SolmetorCellLocation GetInputImageCellLocation(SolmetorCell cell)
		{
			SolmetorCellLocation inputImageCellLocation;

			// To get the camera result cell representing a particular editable graphic's input image, we need to have access to the matching overlay's underlying CognexImage object.  We do not have such
			// access from the SolmetorCell that references the product of an editable graphics tool.  However, we do know the spreadsheet cell location of the camera result cell expected to hold the CognexImage...
			// For the sake of expediency we'll use the function lookup mechanism to get the name of the SOLMETOR cell holding the source image...
			inputImageCellLocation = SolmetorCellLocation.Invalid;
			string expression = cell.Expression;
			var solmetorFunctionTable = camera.FunctionTable;
			SolmetorFunction solmetorFunction = solmetorFunctionTable.FindFunction(expression);
			SolmetorFunctionArg solmetorFunctionArg = solmetorFunction != null ? solmetorFunction.FindFirstArgumentByType(SolmetorFunctionArgTypes.InputImage) : null;
			if (solmetorFunctionArg != null)
			{
				// The argument text at the input-image position is parsed as a cell location.
				inputImageCellLocation = new SolmetorCellLocation(SolmetorParse.FindArg(expression, solmetorFunctionArg.Index));
			}

			// Invalid when the expression matches no known function or the function has no
			// input-image argument.
			return inputImageCellLocation;
		}

		private bool SelectionContainsStageGraphic(SolmetorCellRange solmetorCellRange)
		{
			Cognex.InSight.Cell.SolmetorCell cell;

			foreach (SolmetorCellLocation cellLocation in solmetorCellRange)
			{
				cell = camera.Results.Cells[cellLocation];
				if (cell != null && cell.IsPublishable())
					return true;
			}

			return false;
		}

		private ICjsControlProxyWrapper CreateProxyWrapper(SolmetorCell cell, WebPage webPage)
		{
			ICjsControlProxyWrapper proxyWrapper = null;
			Type controlType;

			if (cell != null)
			{
				// Unmapped cell types leave controlType null, so no control is created and the
				// cell is silently skipped.
				cellTypeToControlTypeMapping.TryGetValue(GetSolmetorCellTypeMappingKey(cell), out controlType);
				if (controlType != null)
				{
					// Each mapped control type must have a constructor taking (cell, webPage) in
					// that order.
					proxyWrapper = Activator.CreateInstance(controlType, new object[] { cell, webPage }) as ICjsControlProxyWrapper;
				}
			}

			return proxyWrapper;
		}

		private string GetSolmetorCellTypeMappingKey(SolmetorCell cell)
		{
			// Handle the null case, the special input image and graphic types, and then invoke the helper function for all other types
			if (cell == null)
			{
				return null;
			}

			if (cell.IsInputImage)
			{
				return "InputImage";
			}

			if (CellExtensions.CanBeHmiGraphic(cell))
			{
				return "Graphic";
			}

			// All other cells are keyed by their runtime class name.
			return GetSolmetorCellTypeMappingKey(cell.GetType());
		}

		private string GetSolmetorCellTypeMappingKey(Type solmetorCellType)
		{
			return solmetorCellType.Name;
		}

		private CjsColor GetNextDisplayColor()
		{
			return new CjsColor(colorGenerator.GetNext());
		}
	}
}
