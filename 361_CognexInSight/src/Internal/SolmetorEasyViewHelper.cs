/*
 * Converts between Telvaren property-view elements and EasyView items. Each item's name is
 * resolved to a spreadsheet cell location, and the cell supplies the item's displayed data type
 * and read-only state. The code also decides which symbolic tags may be offered in EasyView and
 * keeps the published EasyView list in step with a tag collection. Changes to the published list
 * follow one path: read views from the document service, convert them to items, filter or extend
 * the list, convert back, and write with SetEasyViewItems. CurrentSymbolicTagCollection is shared
 * static state that changes how every conversion resolves names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight.Cell;
using Cognex.InSight.Resources;
using InSightResources = Cognex.InSight.Resources.InSight;

namespace Cognex.InSight.Internal
{
	[Guid("40C35E33-C736-415C-9676-63E7D11BC6FE")]
	public static class SolmetorEasyViewHelper
	{

		/// <summary>
		/// Holds cell locations, either those marked for removal or those the synchronized list
		/// already contains; membership depends on SolmetorCellLocation equality.
		/// </summary>
		class LocationHashSet : HashSet<SolmetorCellLocation>
		{
			public LocationHashSet() : base() { }
			public LocationHashSet(IEnumerable<SolmetorCellLocation> locations) : base(locations) { }
		}

		/// <summary>
		/// A tag is excluded when its cell's exact runtime type is in this array; Array.IndexOf
		/// compares Type objects, so derived types do not match.
		/// </summary>
		private static readonly Type[] UnsupportedCellTypes = new Type[]
			{
				typeof(SolmetorCellLink),
				typeof(SolmetorCellSelect)
			};

		// Model tags to exclude
		private const string ToolPassTag = "Tool Pass";
		private const string ToolFailTag = "Tool Fail";
		/// <summary>
		/// A Tool Pass or Tool Fail tag is excluded only when its group holds exactly one cell
		/// whose easy-tag text is this value.
		/// </summary>
		private const string ToolStatusTag = "Tool Status";

		/// <summary>
		/// Job Pass or Fail text excludes a tag on its own, with no group check.
		/// </summary>
		private const string JobPassTag = "Pass";
		private const string JobFailTag = "Fail";
		private const string JobStatusTag = "Status";

		/// <summary>
		/// Excludes a tag when either token appears anywhere in its easy-tag array.
		/// </summary>
		private const string CommOnlyTag = "CommOnly";
		private const string MathOnlyTag = "MathOnly";
 
		/// <summary>
		/// When non-null, names are resolved against this collection instead of the client's tag
		/// map; cells are still read from the client's results.
		/// </summary>
		public static SolmetorSymbolicTagCollection CurrentSymbolicTagCollection { get; set; }
 
		/// <summary>
		/// Each element becomes an item with a non-null caption and a resolved location. Items with
		/// a valid location take their data type and read-only flag from the cell. Items without
		/// one are dropped unless they are labels. A null array yields an empty list. The isp
		/// argument is used even when CurrentSymbolicTagCollection is set, because the cell lookups
		/// go through it.
		/// </summary>
		public static List<SolmetorEasyViewItem> ConvertTelvarenElementsToEasyItems(SolmetorIspClient isp, TelvarenUIPropertyView[] elements)
		{
			List<SolmetorEasyViewItem> easyViewElements = new List<SolmetorEasyViewItem>();

			if (elements != null)
			{
				for (int i = 0; i < elements.Length; i++)
				{
					SolmetorEasyViewItem easyItem = SolmetorEasyViewItem.FromTelvarenUIPropertyView(elements[i]);
					easyItem.Caption = easyItem.Caption ?? string.Empty;

					bool fromEasyViewOnlySaveConfiguration = CurrentSymbolicTagCollection != null;

					if (fromEasyViewOnlySaveConfiguration)
					{
						easyItem.Location = SolmetorEzToolManager.ResolveEzSignalName(CurrentSymbolicTagCollection, easyItem.Name);
					}
					else
					{
						easyItem.Location = SolmetorEzToolManager.ResolveEzSignalName(isp, easyItem.Name);
					}

					if (easyItem.Location.IsValid)
					{
						SolmetorCell cell = isp.Results.Cells[easyItem.Location];
						// This is tested here as well as in GetStatusDataType because such cells
						// must also be writable, whatever IsEditCell says.
						if (cell.Expression.StartsWith("TrainFont("))
						{
							easyItem.DataType = InSightResources.Action;
							easyItem.ReadOnly = false;
						}
						else
						{
							easyItem.DataType = GetStatusDataType(cell, isp.Results.CellTags[cell.Location]);
							easyItem.ReadOnly = !cell.IsEditCell;
						}
					}

					// Labels carry SolmetorCellLocation.Invalid (see CreateEasyViewLabel), so this
					// is the only way they survive.
					if (!easyItem.Location.IsValid && easyItem.ItemType != SolmetorEasyViewItemType.Label)
						continue;
					easyViewElements.Add(easyItem);
				}
			}
			return easyViewElements;
		}

		public static List<SolmetorEasyViewItem> ConvertTelvarenElementsToEasyItems(SolmetorInSight inSight, TelvarenUIPropertyView[] elements)
		{
			return ConvertTelvarenElementsToEasyItems(inSight.GetInternalIsp(), elements);
		}

		/// <summary>
		/// A null list gives an empty array; order is preserved one to one.
		/// </summary>
		public static TelvarenUIPropertyView[] ConvertEasyItemsToTelvarenElements(List<SolmetorEasyViewItem> easyItems)
		{
			if (easyItems == null)
				return new TelvarenUIPropertyView[] { };

			TelvarenUIPropertyView[] elements = new TelvarenUIPropertyView[easyItems.Count];
			for (int i = 0; i < elements.Length; i++)
			{
				elements[i] = SolmetorEasyViewItem.ToTelvarenUIPropertyView(easyItems[i]);
			}
			return elements;
		}

		/// <summary>
		/// Yields a fresh copy of each tag in the client's tag map. Tags already named by an
		/// existing item are yielded with InEasyView true, even if the filter would reject them.
		/// Other tags are yielded with InEasyView false only if IsTagAllowedInEasyView passes. As
		/// an iterator, nothing here runs, including the read of existingItems, until the result is
		/// enumerated.
		/// </summary>
		public static IEnumerable<SolmetorSymbolicTag> FetchAllowedTags(SolmetorIspClient isp, List<SolmetorEasyViewItem> existingItems)
		{
			SolmetorSymbolicTagCollection tags = isp.EvMessageHandler.TagMapCollection;
			List<string> tagNames = new List<string>(existingItems.Select(i => i.Name));
			foreach (SolmetorSymbolicTag tag in tags)
			{
				bool inEasyView = tagNames.Contains(tag.Name);
				if (!inEasyView && !IsTagAllowedInEasyView(isp, tag))
					continue;
				yield return new SolmetorSymbolicTag(tag.Location, tag.Name, tag.ExposeToOpc, inEasyView);
			}
		}

		/// <summary>
		/// Returns false when any exclusion holds. Example: tag "Blob1.Pass" with easy-tag text
		/// "Tool Pass". getGroup("Blob1") returns the locations of tags named "Blob1" or
		/// "Blob1.something". If exactly one of them is tagged "Tool Status", the tag is rejected.
		/// With zero or two, it is allowed unless another rule applies. Taking delegates lets the
		/// rules run without a client.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool IsTagAllowedInEasyView(ResultFunc<SolmetorCell, SolmetorCellLocation> getCell,
			ResultFunc<SolmetorEasyTag, SolmetorCellLocation> getEasyTag, 
			ResultFunc<List<SolmetorCellLocation>, string> getGroup, 
			SolmetorSymbolicTag tag)
		{
			// Constraints:
			//  1)  It must not be a job or tool pass/fail tag of a model
			//  2)  No "CommOnly" or "MathOnly" tag description tokens
			//  3)  The cell must not be a link or select type

			string[] tagParts = tag.Name.Split('.');

			SolmetorCell c = getCell(tag.Location);          // Performance penalty

			bool nameMatchesJob = false;
			bool nameMatchesPass = false;
			bool nameMatchesFail = false;
			// A missing cell does not trigger this rule.
			bool onlyEasyViewTag = ((c != null) && (Array.IndexOf(UnsupportedCellTypes, c.GetType()) > -1));
			bool typeMatches = false;

			SolmetorEasyTag easyTag = getEasyTag(tag.Location);
			if (easyTag != null)
			{
				// Texts are compared with exact, case-sensitive equality.
				nameMatchesPass = easyTag.Text.Equals(ToolPassTag);
				nameMatchesFail = easyTag.Text.Equals(ToolFailTag);
				nameMatchesJob = easyTag.Text.Equals(JobPassTag) || easyTag.Text.Equals(JobFailTag);

				string[] easyViewTags = easyTag.GetArray();
				foreach (string s in easyViewTags)
				{
					if (s.Equals(CommOnlyTag) || s.Equals(MathOnlyTag))
					{
						typeMatches = true;
						break;
					}
				}

				if (nameMatchesPass || nameMatchesFail)
				{
					// The group key is the part of the tag name before its first dot.
					int runStatusMatches = getGroup(tagParts[0]).FindAll(new Predicate<SolmetorCellLocation>((location) =>
						{
							SolmetorEasyTag easyTag2 = getEasyTag(location);
							return ((easyTag2 != null) && (easyTag2.Text.Equals(ToolStatusTag)));
						})).Count;

					nameMatchesPass &= (runStatusMatches == 1);
					nameMatchesFail &= (runStatusMatches == 1);
				}
			}

			// Any single exclusion is enough to reject the tag.
			bool result = nameMatchesJob || nameMatchesPass || nameMatchesFail || onlyEasyViewTag || typeMatches;
			return !result;
		}

		public static bool IsTagAllowedInEasyView(SolmetorIspClient isp, SolmetorSymbolicTag tag)
		{
			// Wrap the basic SolmetorIspClient parameter in a bunch of lambda expressions to avoid the number of separate
			// branches and logical expressions in the primary body of IsTagAllowedInEasyView.
			ResultFunc<SolmetorCell, SolmetorCellLocation> getCell =
				loc => { return isp.Results.Cells[loc]; };
			// Every pass/fail tag checked through these delegates makes getGroup scan the whole
			// tag map, so filtering costs grow with the square of the map size when many such tags
			// exist.
			ResultFunc<SolmetorEasyTag, SolmetorCellLocation> getEasyTag =
				loc => { return GetCellEasyTag(isp.Results, loc); };
			ResultFunc<List<SolmetorCellLocation>, string> getGroup =
				groupName => { return SolmetorEasyViewHelper.GetTagGroup(isp, groupName); };

			return IsTagAllowedInEasyView(getCell, getEasyTag, getGroup, tag);
		}

		/// <summary>
		/// Collects the locations of tags whose name, up to the first dot, equals groupName
		/// exactly. Example: "Blob1", "Blob1.Pass" and "Blob1.Status" all fall in group "Blob1",
		/// while "Blob10.Pass" does not.
		/// </summary>
		public static List<SolmetorCellLocation> GetTagGroup(SolmetorIspClient isp, string groupName)
		{
			SolmetorSymbolicTagCollection tags = isp.EvMessageHandler.TagMapCollection;
			List<SolmetorCellLocation> group = new List<SolmetorCellLocation>();

			foreach (SolmetorSymbolicTag tag in tags)
			{
				string[] parts = tag.Name.Split('.');
				string tagName = parts[0];

				if (tagName.Equals(groupName))
					group.Add(tag.Location);
			}
			return group;
		}

		/// <summary>
		/// Scans every cell tag. When several ranges contain loc, the last one in enumeration order
		/// wins. Null CellTags or no match gives null.
		/// </summary>
		public static SolmetorEasyTag GetCellEasyTag(SolmetorResultSet results, SolmetorCellLocation loc)
		{
			SolmetorEasyTag andTag = null;
			if (results.CellTags != null)
			{
				foreach (SolmetorCellTag solmetorCellTag in results.CellTags)
				{
					if (solmetorCellTag.CellRange.Contains(loc))
					{
						andTag = SolmetorEasyTag.FromTag(solmetorCellTag);
					}
				}
			}
			return andTag;
		}
		/// <summary>
		/// Falls back to the String type text when there are no results or the tag's location is
		/// invalid.
		/// </summary>
		public static string GetStatusDataType(SolmetorSymbolicTag tag, SolmetorResultSet results)
		{
			if (results != null)
			{
				if (tag.Location.IsValid)
				{
					return GetStatusDataType(results.Cells[tag.Location], results.CellTags[tag.Location]);
				}
			}
			return SolmetorCell.GetDataTypeString(SolmetorCellDataType.String);
		}

		public static string GetStatusDataType(SolmetorCellLocation loc, SolmetorResultSet results)
		{
			if ((results != null) && (loc.IsValid))
			{
				return GetStatusDataType(results.Cells[loc], results.CellTags[loc]);
			}
			return SolmetorCell.GetDataTypeString(SolmetorCellDataType.String);
		}

		/// <summary>
		/// A null cell gives String, and a TrainFont expression gives Action. A FloatingPoint cell
		/// whose format has 0 decimal places is shown as Integer. With no tag or no format,
		/// GetDecimalPlaces returns -1, so the cell stays FloatingPoint.
		/// </summary>
		public static string GetStatusDataType(SolmetorCell cell, SolmetorCellTag tag)
		{
			SolmetorCellDataType dataType = SolmetorCellDataType.String;

			if (cell != null)
			{
				dataType = cell.DataType;
				if (cell.Expression.StartsWith("TrainFont("))
				{
					dataType = SolmetorCellDataType.Action;
				}
				if ((dataType == SolmetorCellDataType.FloatingPoint) && (GetDecimalPlaces(tag) == 0))
				{
					dataType = SolmetorCellDataType.Integer;
				}
			}

			return SolmetorCell.GetDataTypeString(dataType);
		}

		/// <summary>
		/// -1 stands for "no format available" and keeps that case apart from an explicit zero.
		/// </summary>
		private static int GetDecimalPlaces(SolmetorCellTag tag)
		{
			int decimalPlaces = -1;

			if (tag != null)
			{
				SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);

				if (format != null)
				{
					decimalPlaces = format.DecimalPlaces;
				}
			}
			return decimalPlaces;
		}


		/// <summary>
		/// Re-yields each tag lazily, exposing the collection as
		/// IEnumerable&lt;SolmetorSymbolicTag&gt;.
		/// </summary>
		public static IEnumerable<SolmetorSymbolicTag> GetGenericEnumerator(SolmetorSymbolicTagCollection symbolicTags)
		{
			foreach (SolmetorSymbolicTag item in symbolicTags)
			{
				yield return item;
			}
		}

		/// <summary>
		/// Removes every published item whose location matches one of the valid locations in items.
		/// Both lists are re-resolved by name through ConvertTelvarenElementsToEasyItems. Labels
		/// have invalid locations and are never in the removal set, so they are never removed.
		/// Returns true only when something was removed and the shortened list was written back;
		/// otherwise nothing is written.
		/// </summary>
		public static bool RemoveEasyViewItems(TelvarenUIPropertyView[] items, SolmetorIspClient isp)
		{
			ITelvarenUIDocumentService service = isp.GetService(typeof(ITelvarenUIDocumentService)) as ITelvarenUIDocumentService;
			bool removed = false;
			if (service != null)
			{
				TelvarenUIPropertyView[] currentItems = TelvarenEasyViewMethods.GetEasyViewItems(service);
				if ((currentItems != null) && (currentItems.Length > 0))
				{
					List<SolmetorEasyViewItem> newItems = ConvertTelvarenElementsToEasyItems(isp, currentItems);

					// Create a hash set of existing items.
					LocationHashSet toRemove = new LocationHashSet(from i in ConvertTelvarenElementsToEasyItems(isp, items)
																   select i.Location into l
																   where l.IsValid
																   select l);

					if (toRemove.Count > 0)
					{
						int numberRemoved = newItems.RemoveAll(i => toRemove.Contains(i.Location));
						if (numberRemoved > 0)
						{
							TelvarenUIPropertyView[] telvarenItems = ConvertEasyItemsToTelvarenElements(newItems);

							TelvarenEasyViewMethods.SetEasyViewItems(service, telvarenItems);

							removed = true;
						}
					}
				}
			}
			return removed;
		}

		/// <summary>
		/// Returns views for published items whose resolved location lies inside range, so labels
		/// are never included. Returns an empty array when the service or the list is missing.
		/// </summary>
		public static TelvarenUIPropertyView[] GetEasyViewItemsToRemove(SolmetorCellRange range, SolmetorIspClient isp)
		{
			ITelvarenUIDocumentService service = isp.GetService(typeof(ITelvarenUIDocumentService)) as ITelvarenUIDocumentService;
			List<SolmetorEasyViewItem> currentItems = new List<SolmetorEasyViewItem>();

			if (service != null)
			{
				TelvarenUIPropertyView[] existingItems = TelvarenEasyViewMethods.GetEasyViewItems(service);
				if ((existingItems != null) && (existingItems.Length > 0))
				{
					List<SolmetorEasyViewItem> newItems = ConvertTelvarenElementsToEasyItems(isp, existingItems);

					foreach (SolmetorEasyViewItem item in newItems)
					{
						if (item.Location.IsValid && range.Contains(item.Location))
							currentItems.Add(item);
					}
				}
			}

			TelvarenUIPropertyView[] telvarenItems = ConvertEasyItemsToTelvarenElements(currentItems);
			return telvarenItems;
		}

		/// <summary>
		/// Control cells are always editable; for any other cell the passed value is returned
		/// unchanged.
		/// </summary>
		public static bool VerifyItemEditable(SolmetorCell cell, bool editable)
		{
			if (cell.Control)
			{
				editable = true;
			}
			return editable;
		}

		/// <summary>
		/// The published list is read twice, once to select the items in range and again inside
		/// RemoveEasyViewItems to remove them.
		/// </summary>
		public static void ClearEasyViewItems(SolmetorCellRange range, SolmetorIspClient isp)
		{
			TelvarenUIPropertyView[] itemsToRemove = GetEasyViewItemsToRemove(range, isp);
			RemoveEasyViewItems(itemsToRemove, isp);
		}

		/// <summary>
		/// Nothing is written when the service or the published list is missing.
		/// </summary>
		public static void SynchronizeEasyViewItems(SolmetorSymbolicTagCollection symbolicTags, SolmetorIspClient isp)
		{
			ITelvarenUIDocumentService service = isp.GetService(typeof(ITelvarenUIDocumentService)) as ITelvarenUIDocumentService;
			if (service != null)
			{
				TelvarenUIPropertyView[] publishedItems = TelvarenEasyViewMethods.GetEasyViewItems(service);
				if (publishedItems != null)
				{
					List<SolmetorEasyViewItem> easyViewItems = ConvertTelvarenElementsToEasyItems(isp, publishedItems);
					SynchronizeEasyViewItems(easyViewItems, symbolicTags, isp);
				}
			}
		}

		public static void SynchronizeEasyViewItems(IEnumerable<SolmetorEasyViewItem> easyView, SolmetorIspClient isp)
		{
			SynchronizeEasyViewItems(easyView, isp.EvMessageHandler.TagMapCollection, isp);
		}

		/// <summary>
		/// Runs in two passes. The first keeps labels, and keeps non-labels whose location maps to
		/// a tag with InEasyView set; those items are renamed to the tag's current name. The second
		/// appends a Standard item for each InEasyView tag not yet present, in collection order.
		/// The result replaces the published list.
		/// </summary>
		public static void SynchronizeEasyViewItems(IEnumerable<SolmetorEasyViewItem> easyView, SolmetorSymbolicTagCollection symbolicTags, SolmetorIspClient isp)
		{
			// Every item that is not a label must have a valid location, but labels do not. We cannot simply filter out all items
			// with invalid locations.
			List<SolmetorEasyViewItem> result = new List<SolmetorEasyViewItem>();
			LocationHashSet easy = new LocationHashSet();

			foreach (SolmetorEasyViewItem item in easyView) {
				if (item.ItemType != SolmetorEasyViewItemType.Label) {
					SolmetorSymbolicTag tag = symbolicTags[item.Location];
					if ((tag == null) || ((tag != null) && !tag.InEasyView))
						continue;
					// Only the name follows the tag; the caption the user sees is kept.
					item.Name = tag.Name;					
				}
                result.Add(item);
				easy.Add(item.Location);
			}

			foreach (SolmetorSymbolicTag item in symbolicTags)
			{
				if (item.InEasyView && !easy.Contains(item.Location))
				{
					// Cells come from isp.Results even when symbolicTags is a different collection
					// from the client's map.
					SolmetorCell cell = isp.Results.Cells[item.Location];
					// Synchronize the editable/readonly setting of the easyview item with the setting of the userLocked flag in the cell.
					bool readOnly = !VerifyItemEditable(cell, cell.IsEditCell);
					SolmetorEasyViewItem newItem = new SolmetorEasyViewItem();
					newItem.Caption = item.Name;
					// Uses the cell's own type text, not GetStatusDataType, so new items get no
					// Integer or Action adjustment.
					newItem.DataType = cell.DataTypeString;
					newItem.Editable = !readOnly;
					newItem.Location = item.Location;
					newItem.Name = item.Name;
					newItem.ReadOnly = readOnly;
					newItem.ItemType = SolmetorEasyViewItemType.Standard;
					result.Add(newItem);
					easy.Add(newItem.Location);
				}
			}
			var dsm = (ITelvarenUIDocumentService)isp.GetService(typeof(ITelvarenUIDocumentService));
			TelvarenEasyViewMethods.SetEasyViewItems(dsm, ConvertEasyItemsToTelvarenElements(result));
		}

		public static void SetEasyViewItemName(SolmetorEasyViewItem item, string name)
		{
			item.Name = name;
		}

		/// <summary>
		/// Labels get an invalid location, which is what lets them pass the location filters in the
		/// conversion and synchronization methods.
		/// </summary>
		public static SolmetorEasyViewItem CreateEasyViewLabel()
		{
			SolmetorEasyViewItem item = new SolmetorEasyViewItem();
			item.DataType = InSightResources.Label;
			item.Location = SolmetorCellLocation.Invalid;
			item.ItemType = SolmetorEasyViewItemType.Label;
			item.ReadOnly = true;
			item.Editable = false;
			item.Name = InSightResources.Label;
			item.Caption = InSightResources.Label;
			return item;
		}
	}
}
