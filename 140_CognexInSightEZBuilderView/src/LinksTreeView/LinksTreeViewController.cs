using Cognex.Common;
using Cognex.Explorer.Diagnostics;
using Cognex.Extensions;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Cognex.InSight.EZBuilderView.LinksTreeView
{
	/// <summary>
	/// Provides the means for the presentation (GUI) to speak with the model of the presentation.
	/// </summary>
	/// <remarks>
	/// Purpose: Separates the model and the presentation
	/// Role: Mediator
	/// Also See: <a href="https://en.wikipedia.org/wiki/Presentation%E2%80%93abstraction%E2%80%93control">Presentation-abstraction-control</a>.
	/// </remarks>
	internal class LinksTreeViewController
	{
		#region Class Data Members

		/// <summary>
		/// Protect on the GUI Controller.
		/// </summary>
		private readonly ILinksTreeView mView;

		/// <summary>
		/// Protect on the EZ Builder System
		/// </summary>
		private EasyBuilderSystem mEasyBuilderSystem;
		private int mNumCells;

		private readonly string[] mStandardIgnoredProperties = new[] {"description", "include_in_job_pass",
			"error_count", "execution_time", "fail_count", "pass_count", "tool_enabled_status",
			"count", "invert"};

		/// <summary>
		/// Protect on the set of explicitly user-selectable properties. This is a subset of the property cells available for linking.
		/// </summary>
		private readonly HashSet<SolmetorCellLocation> mUserVisibleProperties;
		private readonly List<EasyBuilderTool> mEzTools;
		private HashSet<PropertyLink> mCurrentLinks = new HashSet<PropertyLink>();
		private readonly LinksTreeView mTreeView;

		#endregion Class Data Members. ###########################################################

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Creates a new instance of this session
		/// </remarks>
		public LinksTreeViewController(ILinksTreeView view, LinksTreeView treeView)
		{
			mView = view;
			mTreeView = treeView;

			mUserVisibleProperties = new HashSet<SolmetorCellLocation>();
			mEzTools = new List<EasyBuilderTool>();

			mView.CreateLink += CreateLink;
			mView.RemoveLink += DestroyLink;
			mView.SortRequested += SortTools;
			mView.SelectionChanged += mToolsController_SelectionChanged;
			mView.VisiblePropertiesSelected += (sender, args) => OnVisiblePropertiesSelected();
		}

		/// <summary>
		/// Updates the the tool selected in view using one of the controllers.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Any new arguments.</param>
		private void mToolsController_SelectionChanged(object sender, EventArgs<object> e)
		{
			// The selected item is either a tool or one of its properties. A property is mapped to
			// the tool that owns it.
			Tool tool = e.Value as Tool ?? ((Property)e.Value).Tool;
			SelectedTool = tool.mTool;
			mView.FireToolSelected();
		}

		/// <summary>
		/// Creates the link.
		/// </summary>
		/// <param name="link">The link.</param>
		internal void CreateLink(PropertyLink link)
		{
			// The link is created by adding an undo entry, and the links are then rebuilt from the
			// job state rather than added to the view directly.
			mEasyBuilderSystem.AddUndo(new UndoLinkCreate(mEasyBuilderSystem, link, arg => Log(arg)));
			UpdateLinks();
		}

		/// <summary>
		/// Log the specified whatHappened.
		/// </summary>
		/// <param name="whatHappened">What happened.</param>
		private void Log(string whatHappened)
		{
			mView.SetStatus(whatHappened);
		}

		/// <summary>
		/// Destroys the link.
		/// </summary>
		/// <param name="link">The link.</param>
		public void DestroyLink(PropertyLink link)
		{
			mEasyBuilderSystem.AddUndo(new UndoLinkDelete(mEasyBuilderSystem, link, arg => Log(arg)));
			UpdateLinks();
		}

		/// <summary>
		/// Gets or sets the ez builder system.
		/// </summary>
		/// <value>
		/// The ez builder system.
		/// </value>
		internal EasyBuilderSystem EasyBuilderSystem
		{
			get { return mEasyBuilderSystem; }

			set
			{
				// Handlers on the old system are detached and its nodes cleared before switching,
				// so events from the old system do not update the new tree.
				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
					mEasyBuilderSystem.ToolsChanged -= mEasyBuilderSystem_ToolsChanged;
					mEasyBuilderSystem.InSightStateChanged -= mEasyBuilderSystem_InSightStateChanged;
					DeepClearNodes();
					mEzTools.Clear();
				}

				mEasyBuilderSystem = value;
				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
					mEasyBuilderSystem.ToolsChanged += mEasyBuilderSystem_ToolsChanged;
					mEasyBuilderSystem.InSightStateChanged += mEasyBuilderSystem_InSightStateChanged;
				}

				// This runs even when the value is null, and UpdateToolNodes then returns early.
				UpdateToolNodes();
			}
		}

		private void DeepClearNodes()
		{
			Tools.Clear();
		}

		private void mEasyBuilderSystem_InSightStateChanged(object sender, EventArgs e)
		{
			using (SolmetorTrace.EasyBuilder.Links.TraceFunction("LinkTreeViewControl." +
				MethodBase.GetCurrentMethod().Name))
			{
				if (mEasyBuilderSystem.InSight != null)
				{
					// An offline sensor has no usable results, so the tool nodes are cleared.
					if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Offline)
					{
						Tools.Clear();
					}
					mView.UpdateEnables();
				    mView.UpdateStatus(true);
				}
			}
		}

		private void mEasyBuilderSystem_ToolsChanged(object sender, ToolsChangedEventArgs e)
		{
			using (SolmetorTrace.EasyBuilder.Links.TraceFunction(MethodBase.GetCurrentMethod().Name))
			{
				if (mEasyBuilderSystem.InSight != null)
				{
					UpdateToolNodes();
					mView.UpdateEnables();
				}
			}
		}

		private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
		{
			using (SolmetorTrace.EasyBuilder.Links.TraceFunction(MethodBase.GetCurrentMethod().Name))
			{
				// Query for possibly null objects
				if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSight == null ||
					mView == null)
				    return;

				// Results that arrive during live acquisition or soft online are ignored, so the
				// tree is not rebuilt for every frame.
				if (mEasyBuilderSystem.InSight.LiveAcquisition)
				{
					return;
				}

				if (mEasyBuilderSystem.InSight.SoftOnline)
				{
					return;
				}

				// Assume no cells changed, until proven otherwise. In that case,
				// update the property names.
				using (mTreeView.SuspendUpdates())
				{
					// An unchanged cell count is taken to mean the job layout is unchanged, so
					// only names are refreshed. A change that keeps the same number of cells is
					// not detected here.
					if (mNumCells == mEasyBuilderSystem.InSight.Results.Cells.Count)
					{
						UpdatePropertyNames();
					}

					// The number of cells changed. This is used to infer a configuration change
					// on the InSight.
					else
					{
						// Find the tool node that match these results, replacing it with a fresh one.
						for (var counter = 0; counter < Tools.Count; counter++)
						{
							Tool tool = Tools[counter];

							UpdatePropertyNodes(tool.mTool);
							UpdateVisibility(mView.PropertyVisibleLevel, tool);
						}

						// Update the connections now that the whole thing is synced up.
						UpdateLinks();
					}

					// The count is saved after processing so the next results event compares
					// against this configuration.
					mNumCells = mEasyBuilderSystem.InSight.Results.Cells.Count;
					mView.UpdateEnables();
				    mView.UpdateStatus(false);
				}
			}
		}

		/// <summary>
		/// Updates the property nodes.
		/// </summary>
		/// <param name="easyBuilderTool">The ez tool.</param>
		private void UpdatePropertyNodes(EasyBuilderTool easyBuilderTool)
		{
			// Find the tool node that matches these results, replacing it with a fresh one.
			Tool tool = FromTool(easyBuilderTool);
			// The index is taken before the properties are rebuilt so that the refreshed tool goes
			// back into the same position. If the tool is not in Tools, IndexOf returns -1 and
			// RemoveAt throws.
			var counter = Tools.IndexOf(tool);

			AddPropertyNodes(tool);

			// Replace with the refreshed copy
			Tools.RemoveAt(counter);
			Tools.Insert(counter, tool);
		}

		/// <summary>
		/// Adds the property nodes.
		/// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="addToDefault">if set to <c>true</c> [add to default].</param>
		private void AddPropertyNodes(Tool tool, bool addToDefault = false)
		{
			if (mEasyBuilderSystem == null || mEasyBuilderSystem.ToolPropertyReferences == null ||
				mView == null)
				return;

			// Get the live cells from the result
			SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;

			// Keep only exposed properties
			IEnumerable<SolmetorSymbolicTag> exposedProperties = tool.mTool.GetExposedSymbolicTags();

			// Delete all properties prior to add and sort
			for (int counter = tool.Properties.Count - 1; counter >= 0; counter--)
			{
				tool.Properties.Remove(tool.Properties[counter]);
			}

			// Create properties from the live cells.
			IOrderedEnumerable<Property> properties =
				exposedProperties
					.Select(tag => CreateProperty(cells[tag.Location], tag.Name, tool))
					.Where(property => property != null)
					.OrderBy(property => property, new Property.Comparer());

			// Add sorted to root tool node
			tool.Properties.AddRange(properties);

			if (addToDefault)
				AddDefaultVisibleProperties(tool.mTool);
		}

		/// <summary>
		/// Adds the default visible properties.
		/// </summary>
		/// <param name="easyBuilderTool">The ez tool.</param>
		private void AddDefaultVisibleProperties(EasyBuilderTool easyBuilderTool)
		{
			foreach (SolmetorSymbolicTag tag in easyBuilderTool.GetExposedSymbolicTags())
			{
				string tagName = GetPropertyName(tag.Name);
				// A tag is visible by default only when its name contains none of the ignored
				// words, compared without regard to case. For example "Pass_Count" contains
				// "count" and is hidden.
				if (mStandardIgnoredProperties.All(t => tagName.IndexOf(t, StringComparison.OrdinalIgnoreCase) == -1))
					mUserVisibleProperties.Add(tag.Location);
			}
		}

		/// <summary>
		/// Creates the property.
		/// </summary>
		/// <param name="cell">The cell.</param>
		/// <param name="name">The name.</param>
		/// <returns></returns>
		private Property CreateProperty(SolmetorCell cell, string name, Tool toolForProperty)
		{
			if (cell == null)
				return null;

			bool isInput = IsInputCell(cell);
			// Input takes priority. A cell is an output only when it is not an input, so a
			// property is never both.
			bool isOutput = !isInput && IsOutputCell(cell);

			if (!isInput && !isOutput)
				return null;

			// Now that we know the refname, cut off the word before the .
			string currentSymbolicName = GetPropertyName(name);

			// Define the property
			var property = new Property(toolForProperty, 
				currentSymbolicName, 
				cell.Location, 
				isInput);

			// Return the new property
			return property;
		}

		private string GetPropertyName(string name)
		{
			// The prefix is removed only when the dot is past the first character, for example
			// "Tool1.Score" becomes "Score". A name that starts with a dot, or has no dot, is kept
			// whole.
			int indexOfDot = name.IndexOf('.');
			if (indexOfDot > 0)
			{
				name = name.Substring(indexOfDot + 1);
			}

			return name;
		}

		/// <summary>
		/// Gets a value indicating whether the cell is an output property.
		/// </summary>
		/// <param name="cell">The cell.</param>
		/// <returns>True if the cell represents an output property.</returns>
		private static bool IsOutputCell(SolmetorCell cell)
		{
			return (!(cell is SolmetorCellEditGraphic) &&
					!(cell is SolmetorCellButton) &&
					!(cell is SolmetorCellDialog) &&
					!(cell is SolmetorCellLink) &&
					!(cell is SolmetorCellSelect) &&
					!(cell is SolmetorCellWizard));
		}

		/// <summary>
		/// Checks if a cell is an input cell.
		/// </summary>
		/// <param name="cell">The cell to check.</param>
		private bool IsInputCell(SolmetorCell cell)
		{
			if (cell == null)
				return false;

			bool isInput = cell is SolmetorCellEditInt ||
						cell is SolmetorCellEditFloat ||
						cell is SolmetorCellEditString ||
						cell is SolmetorCellCheckBox ||
						cell is SolmetorCellListBox;

			// also consider link inputs
			isInput |= IsLink(cell.Location);

			return isInput;
		}

		/// <summary>
		/// Determines whether the cell at the specified location is a link on the current inspection.
		/// </summary>
		/// <param name="location">The location to check.</param>
		/// <returns>True if the cell is a link consumer.</returns>
		private bool IsLink(SolmetorCellLocation location)
		{
			return mEasyBuilderSystem?.ToolPropertyReferences?.IsLinkConsumer(location) ?? false;
		}

		/// <summary>
		/// Updates the name of the property.
		/// </summary>
		private void UpdatePropertyNames()
		{
			// Iterate over the existing tool.
			foreach (Tool tool in Tools)
			{
				// Get data from backing store
				EasyBuilderTool ezBuilderTool = tool.mTool;

				// Update name
				tool.Name = ezBuilderTool.Name;

				SolmetorSymbolicTag[] propertyTags = ezBuilderTool.GetExposedSymbolicTags().ToArray();

				// Update property names
				foreach (Property property in tool.Properties)
				{
					foreach (SolmetorSymbolicTag propertyTag in propertyTags)
					{
						if (property.Location.Equals(propertyTag.Location))
						{
							// The name is compared without its tool prefix, so a tag renamed from
							// "A.Score" to "B.Score" keeps its property name and only its tool name changes.
							if (GetPropertyName(propertyTag.Name) != property.Name)
							{
								// Update the symname, cut off the word before the .
								string updatedSymbolicName = propertyTag.Name;
								int indexOfDot = updatedSymbolicName.IndexOf('.');
								if (indexOfDot > 0)
								{
									updatedSymbolicName = updatedSymbolicName.Substring(indexOfDot + 1);
								}

								property.Name = updatedSymbolicName;
							}
						}
					}
				}
			}
		}

		internal EasyBuilderTool SelectedTool { get; set; }

		/// <summary>
		/// Updates the tools.
		/// </summary>
		private void UpdateToolNodes()
		{
			if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSight == null)
				return;

			// Get list of tools available (current) from system
			List<EasyBuilderTool> ezTools = mEasyBuilderSystem.Tools.ToList();

			// When the system reports no tools while some are still held, the tree is cleared in
			// one step rather than removing tools one by one.
			if (ezTools.Count == 0 && mEzTools.Count > 0)
			{
				using (mTreeView.SuspendUpdates())
				{
					mEzTools.Clear();
					DeepClearNodes();
					UpdateLinks();
				}
			}
			else
			{
				// Build lists of tools to add and remove
				List<EasyBuilderTool> toAdd = ezTools.Except(mEzTools).ToList();
				List<EasyBuilderTool> toRemove = mEzTools.Except(ezTools).ToList();

				// Add or remove tools if required
				if (toAdd.Any() || toRemove.Any())
				{
					using (mTreeView.SuspendUpdates())
					{
						// Create corresponding tool nodes for all new tools
						foreach (EasyBuilderTool tool in toAdd)
						{
							// The node is inserted before the tool is recorded in mEzTools.
							AddToolNode(tool);
							mEzTools.Add(tool);
						}

						// Remove tool node for any tools that have disappeared
						foreach (EasyBuilderTool tool in toRemove)
						{
							// FromTool returns null when no node matches, and removing null from
							// the collection then has no effect.
							Tools.Remove(FromTool(tool));
							mEzTools.Remove(tool);
						}

						// Rebuild links
						UpdateLinks();
					}
				}
			}
		}

		private void AddToolNode(EasyBuilderTool tool)
		{
			var toolForCell = new Tool(tool, mEasyBuilderSystem);
			var insertIndex = GetToolIndex(tool);

			Tools.Insert(insertIndex, toolForCell);

			AddPropertyNodes(toolForCell, true);
			UpdateVisibility(mView.PropertyVisibleLevel, toolForCell);
		}

		private int GetToolIndex(EasyBuilderTool tool)
		{
			var insertIndex = Tools.Count;

			switch (mView.ToolSortingType)
			{
				case LinksToolSortingType.Alphabetical:
					insertIndex = Tools.TakeWhile(t => t.Name.CompareTo(tool.Name) < 0).Count();
					break;
				case LinksToolSortingType.Dependent:
					// The new tool is looked up with FromTool before it has been inserted into
					// Tools, so the right-hand argument here is null. SortByDependancy then puts
					// every non-null tool first, and the new tool lands at the end.
					insertIndex = Tools.TakeWhile(t => SortByDependancy(t, FromTool(tool)) < 0).Count();
					break;
				case LinksToolSortingType.OrderWhenAdded:
				default:
					break;
			}

			return insertIndex;
		}

		/// <summary>
		/// Show a dialog to set user visible properties
		/// </summary>
		internal void OnVisiblePropertiesSelected()
		{
			if (mEasyBuilderSystem == null)
				return;

			var dialog = new SymbolicTagItemSelectionDialog(mEasyBuilderSystem.InSight)
			{
				DisplayTitle =
					$"{mEasyBuilderSystem.InSight.Sensor.HostName} - {EZBuilderView.Resources.EZBuilderView.SelectPropertiesToLink}",
				SelectionColumnText = EZBuilderView.Resources.EZBuilderView.Select
			};

			IEnumerable<SolmetorSymbolicTag> allExposedProperties = mEasyBuilderSystem.GetAllExposedSymbolicTags();

			// Get exposed properties from tools only (filter out other inputs).
			var rawSymbolicTags = new SolmetorSymbolicTagCollection();

			foreach (SolmetorSymbolicTag tag in allExposedProperties)
			{
				// Only tags that fall inside some tool's cell range are offered, which leaves out
				// job-level inputs.
				if (mEasyBuilderSystem.Tools.Any(t => t.CellRange.Contains(tag.Location)))
				{
					rawSymbolicTags.Add(tag);
				}
			}

			// Setup the initial selections
			var symbolicTags = new List<SymbolicTagSelectableItem>(rawSymbolicTags.Count);

			// Get current results and filter to those properties with valid location cell types
			SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;
			IEnumerable<SolmetorSymbolicTag> filteredTags = FilterSymbolicTags(rawSymbolicTags, results);

			// Add the now-filtered tags
			symbolicTags.AddRange(SymbolicTagSelectableItem.CreateCollection(
				filteredTags,
				results, mUserVisibleProperties.Contains)
			);

			// Send our new list of visible properties
			dialog.Items = symbolicTags;

			mEasyBuilderSystem.Display.OpenDialog(dialog, true, true);
			// The dialog is read back here, so the visible set is replaced only when the user
			// presses OK. Cancel keeps the previous selection.
			if (dialog.DialogResult == DialogResult.OK)
			{
				mUserVisibleProperties.Clear();
				foreach (SymbolicTagSelectableItem item in symbolicTags)
				{
					SolmetorSymbolicTag tag = item.Tag;
					if (item.IsSelected)
					{
						mUserVisibleProperties.Add(tag.Location);
					}
				}

				// After the user chooses, the Default level is applied, whatever level the view is
				// set to.
				UpdateVisibility(LinksToolPropertyVisibleLevel.Default);
			}
		}

		/// <summary>
		/// Filter to valid SolmetorCell types
		/// </summary>
		/// <param name="tags">The tags to filter.</param>
		/// <param name="results">The current results</param>
		/// <returns>The filtered list.</returns>
		private IEnumerable<SolmetorSymbolicTag> FilterSymbolicTags(
			SolmetorSymbolicTagCollection tags,
			SolmetorResultSet results)
		{
			foreach (SolmetorSymbolicTag tag in tags)
			{
				SolmetorCell cell = results.Cells[tag.Location];
				if (!(cell is SolmetorCellEditGraphic ||
						cell is SolmetorCellButton ||
						cell is SolmetorCellDialog ||
						cell is SolmetorCellLink ||
						cell is SolmetorCellSelect ||
						cell is SolmetorCellWizard))
				{
					yield return tag;
				}
			}
		}

		/// <summary>
		/// Updates the visible.
		/// </summary>
		internal void UpdateVisiblePropertyNodes()
		{
			if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSight == null)
				return;

			UpdateVisibility(mView.PropertyVisibleLevel);
		}

		/// <summary>
		/// Update the links.
		/// </summary>
		internal void UpdateLinks()
		{
			CreateExistingLinks();
		}

		/// <summary>
		/// Walks the Tools tree, for each tool node, finds the corresponding EZ tool, and
		/// checks the associated tool references. Any that are found are turned into links.
		/// </summary>
		private void CreateExistingLinks()
		{
			RecreateLinks();
		}

		/// <summary>
		/// Creates/Deletes links for the tree, UI
		/// </summary>
		private void RecreateLinks()
		{
			ObservableCollection<Tool> tools = Tools;

			// The links now in the view are kept as the baseline. Only the difference between the
			// old and new sets is added or removed, so links that are unchanged keep their place
			// in the view. This relies on PropertyLink equality for Except to match them.
			mCurrentLinks = new HashSet<PropertyLink>(mTreeView.Links);
			var links = new HashSet<PropertyLink>();

			// For each tools
			for (var oCounter = 0; oCounter < tools.Count; oCounter++)
			{
				for (var iCounter = 0; iCounter < tools.Count; iCounter++)
				{
					// Check against other tools
					if (oCounter != iCounter)
					{
						AddLinksForTools(links, tools[oCounter], tools[iCounter]);
					}
				}
			}

			var linksToRemove = mCurrentLinks.Except(links);
			var linksToAdd = links.Except(mCurrentLinks);

			mView.Links.AddRange(linksToAdd);
			mView.Links.RemoveRange(linksToRemove);
		}

		/// <summary>
		/// Adds links to the current list of links for EZ tools that are connected.
		/// </summary>
		/// <param name="links">The current set of links.</param>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		private void AddLinksForTools(HashSet<PropertyLink> links, Tool left, Tool right)
		{
			// Get result cells for left tool's properties and look for links
			SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;

			foreach (Property leftProperty in left.GetAllPropertiesThatAreLinks())
			{
				// A property that is a link holds the location of its source cell as its
				// expression. An expression that does not parse gives an invalid location and the
				// property is skipped.
				SolmetorCellLocation leftLocation = SolmetorCellLocation.TryParse(cells[leftProperty.Location].Expression);

				if (leftLocation.IsValid)
				{
					foreach (Property rightProperty in right.Properties.Where(rp => leftLocation.Equals(rp.Location)))
					{
						// One of these is going to be a input for the output of the other, but they can be
						// matched based on location.
						if (leftProperty.IsOutput)
						{
							links.Add(new PropertyLink(leftProperty, rightProperty));
						}
						else
						{
							links.Add(new PropertyLink(rightProperty, leftProperty));
						}
					}
				}
			}
		}

		/// <summary>
		/// Sorts the tools.
		/// </summary>
		private void SortTools()
		{
			// All nodes are cleared and added again in one update batch, so the view redraws only
			// once.
			Tools.BeginUpdate();

			var tools = Tools.ToArray();
			Tools.Clear();

			var ezTools = mEasyBuilderSystem.Tools.ToList();

			// Make sure the current state is sorted
			switch (mView.ToolSortingType)
			{
				case LinksToolSortingType.OrderWhenAdded:
					{
						// Sort everything by indexOf for prepended EasyBuilder tools.
						Tools.AddRange(tools.OrderBy(t => ezTools.IndexOf(t.mTool)));

						// Log the update
						Log(EZBuilderView.Resources.EZBuilderView.ToolsAreSortedInTheOrderWhenTheyWereAdded);
					}
					break;

				case LinksToolSortingType.Alphabetical:
					{
						Tools.AddRange(tools.OrderBy(t => t.Name));

						// Log the update
						Log(EZBuilderView.Resources.EZBuilderView.ToolsAreSortedInAlphabeticalOrder);
					}
					break;

				case LinksToolSortingType.Dependent:
					{
						// The dependency comparer is not guaranteed to be transitive, so the order
						// can vary for tools that have no dependencies on each other.
						Array.Sort(tools, SortByDependancy);
						Tools.AddRange(tools);

						// Log the update
						Log(EZBuilderView.Resources.EZBuilderView.ToolsAreSortedInDependencyOrder);
					}
					break;

				// Any new sorting type must be handled here, or sorting throws.
				default:
					throw new ArgumentOutOfRangeException();
			}

			Tools.EndUpdate();
		    mView.UpdateStatus(false);
		}

		public ObservableCollection<Tool> Tools => mView.Tools;

		public IList<PropertyLink> Links => mView.Links;

		/// <summary>
		/// Sorts the tools by dependancy.
		/// </summary>
		public int SortByDependancy(Tool lhs, Tool rhs)
		{
			// Both source lists are built before the equality and null checks, so a null argument
			// is passed to GetToolSources, which matches links whose input tool is null. Only
			// direct sources and sources of sources are checked, so dependencies three or more
			// steps away fall back to comparing names.
			Tool[] rightSources = GetToolSources(rhs).ToArray();
			Tool[] leftSources = GetToolSources(lhs).ToArray();

			if (lhs == rhs)
				return 0;
			if (lhs == null)
				return 1;
			if (rhs == null)
				return -1;

			if (leftSources.Contains(rhs))
				return 1;
			if (rightSources.Contains(lhs))
				return -1;

			if (leftSources.SelectMany(t => GetToolSources(t)).Contains(rhs))
				return 1;
			if (rightSources.SelectMany(t => GetToolSources(t)).Contains(lhs))
				return -1;

			return String.Compare(lhs.Name, rhs.Name);
		}

		/// <summary>
		/// Returns the source of any links for the supplied tool
		/// </summary>
		private IEnumerable<Tool> GetToolSources(Tool tool)
		{
			return Links.Where(link => link.Input.Tool == tool).Select(link => link.Output.Tool);
		}

		/// <summary>
		/// Updates the visibility.
		/// </summary>
		public void UpdateVisibility(LinksToolPropertyVisibleLevel level)
		{
			UpdateVisibilityOfProperties(level, YieldAllProperties());
		}

		/// <summary>
		/// Updates the visibility.
		/// </summary>
		public void UpdateVisibility(LinksToolPropertyVisibleLevel level, Tool tool)
		{
			if (tool == null)
				throw new ArgumentNullException(nameof(tool));

			UpdateVisibilityOfProperties(level, tool.Properties);
		}

		private void UpdateVisibilityOfProperties(LinksToolPropertyVisibleLevel level,
		                                         IEnumerable<Property> properties)
		{
			switch (level)
			{
				case LinksToolPropertyVisibleLevel.Default:
					properties.ForEach(p => p.IsVisible = mUserVisibleProperties.Contains(p.Location));
					break;

				case LinksToolPropertyVisibleLevel.Standard:
					// This uses a substring match on the lower-case name, so any name that
					// contains an ignored word, such as "count", is hidden.
					properties.ForEach(p => p.IsVisible = !mStandardIgnoredProperties.Any(ignore => p.Name.ToLower().Contains(ignore)));
					break;

				case LinksToolPropertyVisibleLevel.Full:
					properties.ForEach(p => p.IsVisible = true);
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private IEnumerable<Property> YieldAllProperties()
		{
			return Tools.SelectMany(t => t.Properties);
		}

		/// <summary>
		/// Convert the EzBuilderTool to a Tool.
		/// </summary>
		public Tool FromTool(EasyBuilderTool tool)
		{
			if (tool == null)
				throw new ArgumentNullException("tool");

			return Tools.FirstOrDefault(t => t.mTool == tool);
		}
	}
}

namespace Cognex.InSight.EZBuilderView.LinksTreeView
{
    using System;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Internal;

    /// <summary>
    /// The undo step of a link between two tool properties: the input property's cell takes the output property's
    /// cell as its expression, its own expression kept by the job's tool property references so that removing the
    /// link gives it back. Create and delete are the same step run in the two directions.
    /// </summary>
    public abstract class UndoLinkBase : IUndoAction
    {
        private readonly EasyBuilderSystem mSystem;
        private readonly SolmetorCellLocation mInput;
        private readonly SolmetorCellLocation mOutput;
        private readonly string mDescription;
        private readonly Action<string> mLog;

        protected UndoLinkBase(EasyBuilderSystem system, PropertyLink link, Action<string> log)
        {
            mSystem = system;
            mInput = link.Input.Location;
            mOutput = link.Output.Location;
            mDescription = string.Format("{0}.{1} --> {2}.{3}", link.Output.Tool.Name, link.Output.Name, link.Input.Tool.Name, link.Input.Name);
            mLog = log;
        }

        public int Cost
        {
            get { return 0; }
        }

        public abstract string Text { get; }

        public void SaveState()
        {
        }

        public abstract void Do();

        public void Redo()
        {
            Do();
        }

        public abstract void Undo();

        /// <summary>Makes the input cell read the output cell, keeping the input cell's own expression.</summary>
        protected void Link()
        {
            ToolPropertyReferencesSnippet references = mSystem.ToolPropertyReferences;
            if (references == null)
            {
                throw new SolmetorExpressionException("The job keeps no tool property references.");
            }
            string reference = mOutput.ToString(true, true);
            references.BackupOriginalCell(mInput);
            mSystem.SetExpression(mInput, reference);
            if (!string.Equals(mSystem.GetCellExpression(mInput), reference))
            {
                // the sheet refused the expression (a circular reference): the input keeps its own
                references.RemoveLink(mInput);
                Log("Create link failed: " + mDescription);
                throw new SolmetorExpressionException("Cannot create a link that generates circular links.");
            }
            Log("Created link: " + mDescription);
        }

        /// <summary>Gives the input cell its own expression back.</summary>
        protected void Unlink()
        {
            ToolPropertyReferencesSnippet references = mSystem.ToolPropertyReferences;
            if (references != null && references.RemoveLink(mInput))
            {
                Log("Removed link: " + mDescription);
            }
        }

        private void Log(string text)
        {
            mLog?.Invoke(text);
        }

        protected string Description
        {
            get { return mDescription; }
        }
    }

    /// <summary>Links an output property to an input property.</summary>
    public class UndoLinkCreate : UndoLinkBase
    {
        public UndoLinkCreate(EasyBuilderSystem system, PropertyLink link, Action<string> log) : base(system, link, log)
        {
        }

        public override string Text
        {
            get { return "Create link " + Description; }
        }

        public override void Do()
        {
            Link();
        }

        public override void Undo()
        {
            Unlink();
        }
    }

    /// <summary>Removes the link between an output property and an input property.</summary>
    public class UndoLinkDelete : UndoLinkBase
    {
        public UndoLinkDelete(EasyBuilderSystem system, PropertyLink link, Action<string> log) : base(system, link, log)
        {
        }

        public override string Text
        {
            get { return "Delete link " + Description; }
        }

        public override void Do()
        {
            Unlink();
        }

        public override void Undo()
        {
            Link();
        }
    }
}
