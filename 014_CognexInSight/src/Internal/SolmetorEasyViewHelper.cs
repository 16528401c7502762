/*
 * Converts the UI document service's property-view arrays to and from `SolmetorEasyViewItem` lists
 * and decides which symbolic tags may appear in the easy view. When converting, each item's cell
 * location is resolved from its name, and its data type and read-only flag are then read from the
 * ISP's current results. Tag admission is decided by one delegate-based check: the public
 * `SolmetorEasyView` class feeds it a cached cell snapshot, while the ISP overload feeds it live
 * results. The removal and synchronization methods all follow the same cycle: read the easy view
 * from the document service, convert it, edit the item list, and write the whole array back with
 * `SetEasyViewItems`. The only shared state is `CurrentSymbolicTagCollection`, which changes how
 * names are resolved during conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    using Resources;
    using Cognex.Telvaren.Services;
    using Services = Cognex.Telvaren.Services;
    using UserInterface = Cognex.Telvaren.UserInterface;

    [Guid("40C35E33-C736-415C-9676-63E7D11BC6FE")]
    public static class SolmetorEasyViewHelper
    {
        /// <summary>
        /// Cells whose exact runtime type is listed here are rejected by `IsTagAllowedInEasyView`.
        /// The check compares `GetType()` through `Array.IndexOf`, so a subclass of a listed type
        /// is not matched.
        /// </summary>
        private static readonly Type[] UnsupportedCellTypes = new Type[] {
            typeof(Cell.SolmetorCellLink),
            typeof(Cell.SolmetorCellSelect),
        };

        /// <summary>
        /// These texts are compared case-sensitively against a cell tag's `Text`. The job Pass/Fail
        /// texts always exclude a tag, while the Tool Pass/Fail texts exclude it only when its
        /// group holds exactly one Tool Status tag.
        /// </summary>
        private const String ToolPassTag = "Tool Pass";
        private const String ToolFailTag = "Tool Fail";
        private const String ToolStatusTag = "Tool Status";
        private const String JobPassTag = "Pass";
        private const String JobFailTag = "Fail";
        private const String JobStatusTag = "Status";
        /// <summary>
        /// These two are matched against every entry of the easy tag's `GetArray()`, not its
        /// `Text`, so either can exclude a tag alongside other entries.
        /// </summary>
        private const String CommOnlyTag = "CommOnly";
        private const String MathOnlyTag = "MathOnly";


        /// <summary>
        /// When set, names are resolved against this collection instead of through the ISP. Null
        /// falls back to the ISP lookup.
        /// </summary>
        public static SolmetorSymbolicTagCollection CurrentSymbolicTagCollection { get; set; }

        /// <summary>
        /// Returns an empty list for null input. Otherwise it keeps the input order and drops each
        /// item whose name can't be resolved to a valid location, unless that item is a Label.
        /// </summary>
        public static List<SolmetorEasyViewItem> ConvertTelvarenElementsToEasyItems(SolmetorIspClient isp, UserInterface.TelvarenUIPropertyView[] elements)
        {
            var newEasyItems = new List<SolmetorEasyViewItem>();
            if (elements != null)
            {
                for (int i = 0; i < elements.Length; i++)
                {
                    var item = SolmetorEasyViewItem.FromTelvarenUIPropertyView(elements[i]);
                    // Null captions become empty so later code can use `Caption` without null
                    // checks.
                    item.Caption = item.Caption ?? string.Empty;
                    // for compatability with Cognex.InSight.Web, we can't assume a SolmetorSymbolicTagCollection exists
                    if (CurrentSymbolicTagCollection != null)
                        item.Location = SolmetorEzToolManager.ResolveEzSignalName(CurrentSymbolicTagCollection, item.Name);
                    else
                        item.Location = SolmetorEzToolManager.ResolveEzSignalName(isp, item.Name);

                    // Data type and read-only state are refreshed only for resolved cells; a Label
                    // with an invalid location keeps whatever values came from the property view.
                    if (item.Location.IsValid)
                    {
                        var cell = isp.Results.Cells[item.Location];
                        // A cell whose expression starts with `TrainFont(` is shown as an action
                        // and made writable, whatever the cell's own edit flag says.
                        if (cell.Expression.StartsWith("TrainFont("))
                        {
                            item.DataType = Strings.Action();
                            item.ReadOnly = false;
                        }
                        else
                        {
                            item.DataType = cell.DataTypeString;
                            item.ReadOnly = !cell.IsEditCell;
                        }
                    }
                    // The condition reduces to "location invalid and not a Label", so unresolved
                    // labels survive and all other unresolved items are skipped.
                    if (!item.Location.IsValid
                        && !(item.Location.IsValid || item.ItemType == SolmetorEasyViewItemType.Label))
                    {
                        continue;
                    }
                    newEasyItems.Add(item);
                }
            }
            return newEasyItems;
        }

        public static List<SolmetorEasyViewItem> ConvertTelvarenElementsToEasyItems(
            SolmetorInSight inSight,
            UserInterface.TelvarenUIPropertyView[] elements)
        {
            // Unwraps the InSight object to its internal ISP client and reuses the ISP overload.
            return ConvertTelvarenElementsToEasyItems(inSight.GetInternalIsp(), elements);
        }

        public static UserInterface.TelvarenUIPropertyView[] ConvertEasyItemsToTelvarenElements(List<SolmetorEasyViewItem> easyItems)
        {
            // Returns an empty array rather than null, so the result can be passed straight to
            // `SetEasyViewItems`.
            if (easyItems == null)
                return new UserInterface.TelvarenUIPropertyView[0];
            var easyView = new UserInterface.TelvarenUIPropertyView[easyItems.Count];
            // The conversion is one-to-one and keeps list order.
            for (var i = 0; i < easyView.Length; i++)
            {
                easyView[i] = SolmetorEasyViewItem.ToTelvarenUIPropertyView(easyItems[i]);
            }
            return easyView;
        }

        /// <summary>
        /// Copies every tag map entry that is either already in the view, matched by `Name`, or
        /// passes the admission rules. `InEasyView` on each copy records whether it was already
        /// present, so tags already shown are kept even if the rules would now reject them.
        /// </summary>
        public static List<SolmetorSymbolicTag> FilterSymbolicTags(SolmetorIspClient isp, List<SolmetorEasyViewItem> existingItems)
        {
            var retVal = new List<SolmetorSymbolicTag>();
            var map = isp.EvMessageHandler.TagMapCollection;
            bool inEasyView;
            SolmetorSymbolicTag updated;
            foreach (SolmetorSymbolicTag tag in map)
            {
                // Each tag triggers a full scan of `existingItems`, so the cost grows as tags
                // times items.
                inEasyView = existingItems.FindAll(delegate(SolmetorEasyViewItem item) { return item.Name.Equals(tag.Name); }).Count > 0;
                if (inEasyView || IsTagAllowedInEasyView(isp, tag))
                {
                    // A new tag object is built instead of changing the map entry, so the ISP's
                    // tag map keeps its own `InEasyView` values.
                    updated = new SolmetorSymbolicTag(tag.Location, tag.Name, tag.ExposeToOpc, inEasyView);
                    retVal.Add(updated);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Checks if a symbolic tag can be added to the easy view.
        /// </summary>
        /// <param name="tag">A symbolic tag.</param>
        /// <returns>True if the tag can be added to the easy view.</returns>
        /// <remarks>
        /// Returns false for unsupported cell types and for 'Pass', 'Fail', 'Tool Pass' or 'Tool Fail' symbolic tags.
        /// Also returns false for 'CommOnly' or 'MathOnly' symbolic tags.
        /// </remarks>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static bool IsTagAllowedInEasyView(
            ResultFunc<Cell.SolmetorCell, SolmetorCellLocation> getCell,
            ResultFunc<SolmetorEasyTag, SolmetorCellLocation> getEasyTag,
            ResultFunc<List<SolmetorCellLocation>, string> getGroup,
            SolmetorSymbolicTag tag)
        {
            // The group is the text before the first '.'. For example, `Blob1.Count` gives
            // `Blob1`, and a name without a dot is its own group.
            var split = tag.Name.Split('.');
            var cell = getCell(tag.Location);
            var status = false;
            var toolPass = false;
            var toolFail = false;
            // A null cell is not counted as unsupported.
            var unsupported = cell != null
                && Array.IndexOf<Type>(UnsupportedCellTypes, cell.GetType()) > -1;
            var commOnlyOrMathOnly = false;

            // look for a SolmetorCellTag with our Pass and Fail texts...
            var tag2 = getEasyTag(tag.Location);
            // Without a cell tag at this location, only the unsupported-type check can reject the
            // tag.
            if (tag2 != null)
            {
                toolPass = tag2.Text.Equals(ToolPassTag);
                toolFail = tag2.Text.Equals(ToolFailTag);
                status = tag2.Text.Equals(JobPassTag) || tag2.Text.Equals(JobFailTag);
                // The loop stops at the first CommOnly or MathOnly entry; one match is enough to
                // exclude the tag.
                var strings = tag2.GetArray();
                foreach (var item in strings)
                {
                    if (item.Equals(CommOnlyTag) || item.Equals(MathOnlyTag))
                    {
                        commOnlyOrMathOnly = true;
                        break;
                    }
                }
                // The group lookup runs only for tool pass/fail tags, because only those depend on
                // the group's contents.
                if (toolPass || toolFail)
                {
                    // tool pass/fail only counts with exactly one 'Tool Status' in the group...
                    var list = getGroup(split[0]);
                    var count = list.FindAll(delegate (SolmetorCellLocation location) {
                        var ctag = getEasyTag(location);
                        return ctag != null && ctag.Text.Equals(ToolStatusTag);
                    }).Count;
                    // Example: if the group holds two Tool Status tags, count is 2, `toolPass`
                    // becomes false, and a Tool Pass tag is allowed.
                    toolPass &= count == 1;
                    toolFail &= count == 1;
                }
            }
            // The tag is allowed only when none of the five exclusion flags is set.
            var allowed = !(status || toolPass || toolFail || unsupported || commOnlyOrMathOnly);
            return allowed;
        }

        public static bool IsTagAllowedInEasyView(SolmetorIspClient isp, SolmetorSymbolicTag tag)
        {
            // These delegates read the ISP's live results on each call, unlike `SolmetorEasyView`,
            // which reads its cached snapshot.
            ResultFunc<Cell.SolmetorCell, SolmetorCellLocation> getCell = delegate(SolmetorCellLocation loc) {
                return isp.Results.Cells[loc];
            };
            ResultFunc<SolmetorEasyTag, SolmetorCellLocation> getEasyTag = delegate(SolmetorCellLocation loc) {
                return GetCellEasyTag(isp.Results, loc);
            };
            ResultFunc<List<SolmetorCellLocation>,string> getGroup = delegate(string groupName) {
                return GetTagGroup(isp, groupName);
            };
            return IsTagAllowedInEasyView(getCell, getEasyTag, getGroup, tag);
        }

        public static List<SolmetorCellLocation> GetTagGroup(SolmetorIspClient isp, string groupName)
        {
            var map = isp.EvMessageHandler.TagMapCollection;
            var list = new List<SolmetorCellLocation>();
            string name;
            foreach (SolmetorSymbolicTag tag in map)
            {
                // Uses the same first-dot split as `IsTagAllowedInEasyView`, so group membership
                // agrees between the two methods.
                name = tag.Name.Split('.')[0];
                if (name.Equals(groupName))
                    list.Add(tag.Location);
            }
            return list;
        }

        public static SolmetorEasyTag GetCellEasyTag(SolmetorResultSet results, SolmetorCellLocation loc)
        {
            SolmetorEasyTag retVal = null;
            if (results.CellTags != null)
            {
                // Every cell tag is scanned and the last one whose range contains `loc` wins, so
                // with overlapping ranges the later tag is used. The result is null when
                // `CellTags` is null or no range matches.
                foreach (SolmetorCellTag tag in results.CellTags)
                {
                    if (tag.CellRange.Contains(loc))
                    {
                        retVal = SolmetorEasyTag.FromTag(tag);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Falls back to the String type name when there are no results or the location is invalid.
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
            return Cell.SolmetorCell.GetDataTypeString(Cell.SolmetorCellDataType.String);
        }

        /// <summary>
        /// Same as the tag overload, but takes the location directly.
        /// </summary>
        public static string GetStatusDataType(SolmetorCellLocation loc, SolmetorResultSet results)
        {
            if (results != null && loc.IsValid)
            {
                return GetStatusDataType(results.Cells[loc], results.CellTags[loc]);
            }
            return Cell.SolmetorCell.GetDataTypeString(Cell.SolmetorCellDataType.String);
        }

        public static string GetStatusDataType(Cell.SolmetorCell cell, SolmetorCellTag tag)
        {
            // A null cell reports String.
            Cell.SolmetorCellDataType cellDataType = Cell.SolmetorCellDataType.String;
            if (cell != null)
            {
                cellDataType = cell.DataType;
                // The TrainFont check runs before the decimal-place check, so an Action is never
                // turned into an Integer.
                if (cell.Expression.StartsWith("TrainFont("))
                {
                    cellDataType = Cell.SolmetorCellDataType.Action;
                }
                // see if the value is already formatted with 0 decimal places
                // if so, set to Integer
                if (cellDataType == Cell.SolmetorCellDataType.FloatingPoint &&
                    GetDecimalPlaces(tag) == 0)
                {
                    cellDataType = Cell.SolmetorCellDataType.Integer;
                }
            }
            return Cell.SolmetorCell.GetDataTypeString(cellDataType);
        }

        /// <summary>
        /// Returns -1 when there is no tag or no format can be built from it. That keeps an
        /// unformatted FloatingPoint cell as FloatingPoint, because only exactly 0 makes it an
        /// Integer.
        /// </summary>
        static int GetDecimalPlaces(SolmetorCellTag tag)
        {
            int retVal = -1;
            if (tag != null)
            {
                SolmetorCellFormat cellFormat = SolmetorCellFormat.FromTag(tag);
                if (cellFormat != null)
                {
                    retVal = cellFormat.DecimalPlaces;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Wraps the non-generic collection as `IEnumerable&lt;T&gt;`, casting each element lazily
        /// as the caller enumerates it.
        /// </summary>
        public static IEnumerable<SolmetorSymbolicTag> GetGenericEnumerator(SolmetorSymbolicTagCollection symbolicTags)
        {
            foreach (SolmetorSymbolicTag map in symbolicTags)
            {
                yield return map;
            }
        }

        /// <summary>
        /// Removes the current easy-view items whose location matches any valid location in
        /// `items`. Returns true only if something was removed and the new array was written back;
        /// a missing service or an empty view leaves the document unchanged.
        /// </summary>
        public static bool RemoveEasyViewItems(UserInterface.TelvarenUIPropertyView[] items, SolmetorIspClient isp)
        {
            ITelvarenUIDocumentService service = isp.GetService(typeof(ITelvarenUIDocumentService)) as ITelvarenUIDocumentService;
            bool removedSomething = false;
            if (service != null)
            {
                UserInterface.TelvarenUIPropertyView[] currentEasyViewItems =
                    UserInterface.TelvarenEasyViewMethods.GetEasyViewItems(service);
                if ((currentEasyViewItems != null) && (currentEasyViewItems.Length > 0))
                {
                    List<SolmetorEasyViewItem> currentEasyView =
                        ConvertTelvarenElementsToEasyItems(isp, currentEasyViewItems);
                    List<SolmetorEasyViewItem> removableItems = ConvertTelvarenElementsToEasyItems(isp, items);
                    // The dictionary is used as a set of locations; its byte values are never
                    // read.
                    Dictionary<SolmetorCellLocation, byte> itemsDictionary = new Dictionary<SolmetorCellLocation, byte>();
                    foreach (SolmetorEasyViewItem item in removableItems)
                    {
                        // Items with unresolved locations cannot be matched and are ignored as
                        // removal targets.
                        if (item.Location.IsValid)
                        {
                            itemsDictionary[item.Location] = 0;
                        }
                    }
                    if (itemsDictionary.Count > 0)
                    {
                        int numberRemoved =
                            currentEasyView.RemoveAll(
                            delegate(SolmetorEasyViewItem item)
                            {
                                // Matching is by location only, not by name or caption. The set
                                // holds only valid locations, so current items with invalid
                                // locations never match.
                                return itemsDictionary.ContainsKey(item.Location);
                            });
                        // The document is written only when the list actually changed.
                        if (numberRemoved > 0)
                        {
                            UserInterface.TelvarenUIPropertyView[] newEasyView =
                            SolmetorEasyViewHelper.ConvertEasyItemsToTelvarenElements(currentEasyView);
                            Cognex.Telvaren.UserInterface.TelvarenEasyViewMethods.SetEasyViewItems(service, newEasyView);
                            removedSomething = true;
                        }
                    }
                }
            }
            return removedSomething;
        }

        /// <summary>
        /// Returns property views for the current items whose valid location lies inside `range`.
        /// The result is an empty array when there is no service or no current items.
        /// </summary>
        public static UserInterface.TelvarenUIPropertyView[] GetEasyViewItemsToRemove(SolmetorCellRange range, SolmetorIspClient isp)
        {
            ITelvarenUIDocumentService service = isp.GetService( typeof( ITelvarenUIDocumentService ) ) as ITelvarenUIDocumentService;
            List<SolmetorEasyViewItem> currentEasyView = new List<SolmetorEasyViewItem>();
            if (service != null)
            {
                UserInterface.TelvarenUIPropertyView[] currentEasyViewItems =
                    UserInterface.TelvarenEasyViewMethods.GetEasyViewItems(service);
                if ((currentEasyViewItems != null) && (currentEasyViewItems.Length > 0))
                {
                    List<SolmetorEasyViewItem> telvarenEasyView = ConvertTelvarenElementsToEasyItems(isp, currentEasyViewItems);
                    foreach (SolmetorEasyViewItem item in telvarenEasyView)
                    {
                        if (item.Location.IsValid && range.Contains(item.Location))
                        {
                            currentEasyView.Add(item);
                        }
                    }
                }
            }
            return ConvertEasyItemsToTelvarenElements(currentEasyView);
        }

        /// <summary>
        /// A Control cell is always editable; any other cell passes the given flag through
        /// unchanged.
        /// </summary>
        public static bool VerifyItemEditable(Cell.SolmetorCell cell, bool editable)
        {
            if (cell.Control)
            {
                editable = true;
            }
            return editable;
        }

        /// <summary>
        /// The two calls run in order: collect the items in the range, then remove them. Each call
        /// reads the easy view from the document service separately.
        /// </summary>
        public static void ClearEasyViewItems(SolmetorCellRange range, SolmetorIspClient isp)
        {
            UserInterface.TelvarenUIPropertyView[] items = GetEasyViewItemsToRemove(range, isp);
            RemoveEasyViewItems(items, isp);
        }

        /// <summary>
        /// Nothing is written when the service or the current easy view is missing.
        /// </summary>
        public static void SynchronizeEasyViewItems(
            SolmetorSymbolicTagCollection symbolicTags,
            SolmetorIspClient isp)
        {
            ITelvarenUIDocumentService service = isp.GetService( typeof( ITelvarenUIDocumentService ) ) as ITelvarenUIDocumentService;
            if (service != null)
            {
                UserInterface.TelvarenUIPropertyView[] easyView =
                    UserInterface.TelvarenEasyViewMethods.GetEasyViewItems(service);
                if (easyView != null)
                {
                    List<SolmetorEasyViewItem> easyItems =
                        ConvertTelvarenElementsToEasyItems(isp, easyView);
                    SynchronizeEasyViewItems(easyItems, symbolicTags, isp);
                }
            }
        }

        /// <summary>
        /// Uses the ISP's own tag map as the source of truth.
        /// </summary>
        public static void SynchronizeEasyViewItems(IEnumerable<SolmetorEasyViewItem> easyView, SolmetorIspClient isp)
        {
            SynchronizeEasyViewItems(easyView, isp.EvMessageHandler.TagMapCollection, isp);
        }

        /// <summary>
        /// Rebuilds the view in two passes and writes it to the document service. The first pass
        /// keeps existing items in order but drops those whose tag is missing or no longer marked
        /// `InEasyView`. The second pass appends each marked tag whose location is not yet present.
        /// </summary>
        public static void SynchronizeEasyViewItems(
            IEnumerable<SolmetorEasyViewItem> easyView,
            SolmetorSymbolicTagCollection symbolicTags,
            SolmetorIspClient isp)
        {
            var newEasyView = new List<SolmetorEasyViewItem>();
            Dictionary<SolmetorCellLocation, byte> dict = new Dictionary<SolmetorCellLocation, byte>();
            SolmetorSymbolicTag newTag;
            foreach (SolmetorEasyViewItem item in easyView)
            {
                // Labels are kept without any tag lookup and are not renamed.
                if (item.ItemType != SolmetorEasyViewItemType.Label)
                {
                    // The lookup is by location, and the item's name is refreshed from the tag, so
                    // a renamed tag keeps its place in the view.
                    newTag = symbolicTags[item.Location];
                    if (newTag == null || (newTag != null && !newTag.InEasyView))
                    {
                        continue;
                    }
                    item.Name = newTag.Name;
                }
                newEasyView.Add(item);
                // The indexer assignment tolerates repeated locations, such as several labels
                // sharing one location.
                dict[item.Location] = 0;
            }
            Cell.SolmetorCell cell;
            bool readOnly;
            SolmetorEasyViewItem newItem;
            foreach (SolmetorSymbolicTag tag in symbolicTags)
            {
                if (tag.InEasyView && !dict.ContainsKey(tag.Location))
                {
                    // A new item takes its data type straight from `DataTypeString`; the
                    // Control-cell rule decides whether it is editable.
                    cell = isp.Results.Cells[tag.Location];
                    readOnly = !VerifyItemEditable(cell, cell.IsEditCell);
                    newItem = new SolmetorEasyViewItem();
                    newItem.Caption = tag.Name;
                    newItem.DataType = cell.DataTypeString;
                    newItem.Editable = !readOnly;
                    newItem.Location = tag.Location;
                    newItem.Name = tag.Name;
                    newItem.ReadOnly = readOnly;
                    newItem.ItemType = SolmetorEasyViewItemType.Standard;
                    newEasyView.Add(newItem);
                    dict.Add(newItem.Location, 0);
                }
            }
            Services.ITelvarenUIDocumentService service
                = (Services.ITelvarenUIDocumentService)isp.GetService(typeof(Services.ITelvarenUIDocumentService));
            UserInterface.TelvarenUIPropertyView[] easyViewToSet = ConvertEasyItemsToTelvarenElements(newEasyView);
            Cognex.Telvaren.UserInterface.TelvarenEasyViewMethods.SetEasyViewItems(service, easyViewToSet);
        }

        public static void SetEasyViewItemName(SolmetorEasyViewItem item, string name)
        {
            item.Name = name;
        }

        /// <summary>
        /// A label has an invalid location, is read-only and not editable, and takes its data type,
        /// name and caption from the localized label string.
        /// </summary>
        public static SolmetorEasyViewItem CreateEasyViewLabel()
        {
            SolmetorEasyViewItem item = new SolmetorEasyViewItem();
            item.DataType = Strings.Label();
            item.Location = SolmetorCellLocation.Invalid;
            item.ItemType = SolmetorEasyViewItemType.Label;
            item.ReadOnly = true;
            item.Editable = false;
            item.Name = Strings.Label();
            item.Caption = Strings.Label();
            return item;
        }
    }
}
