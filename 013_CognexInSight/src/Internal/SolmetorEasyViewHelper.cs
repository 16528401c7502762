using System.Collections.Generic;
using System.ComponentModel;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight.Cell;
using Cognex.InSight.Resources;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Describes Easy View functionality that is independent of any particular
    /// object (like an <see cref="SolmetorInSight"/> object or an <see cref="SolmetorIspClient"/> object).
    /// </summary>
    [Guid("40C35E33-C736-415C-9676-63E7D11BC6FE")]
    public static class SolmetorEasyViewHelper
    {
        #region Private Fields
        /// <summary>
        /// Internal hash set class so that SolmetorCellLocations will be hashed for fast lookup
        /// performance.
        /// </summary>
        private class LocationHashSet : HashSet<SolmetorCellLocation>
        {
            /// <summary>
            /// Locations are hashed so that membership checks during removal and synchronization
            /// cost a lookup instead of a list scan.
            /// </summary>
            public LocationHashSet() : base() { }
            public LocationHashSet(IEnumerable<SolmetorCellLocation> locations) : base(locations) { }
        }
        /// <summary>
        /// Cells of these exact runtime types are never promotable. The match uses GetType, so
        /// subclasses of these types are not excluded.
        /// </summary>
        private static readonly Type[] UnsupportedCellTypes = new Type[]
        {
            typeof(SolmetorCellLink),
            typeof(SolmetorCellSelect)
        };
        //Strings used for the Easyview groups
        private const String ToolPassTag = "Tool Pass";
        private const String ToolFailTag = "Tool Fail";
        private const String ToolStatusTag = "Tool Status";
        private const String JobPassTag = "Pass";
        private const String JobFailTag = "Fail";
        private const String JobStatusTag = "Status";
        private const String CommOnlyTag = "CommOnly";
        private const String MathOnlyTag = "MathOnly";
        #endregion

        /// <summary>
        /// Enumerates the symbolic tags of the camera that are either already in Easy View or may be promoted to it.
        /// </summary>
        public static IEnumerable<SolmetorSymbolicTag> FetchAllowedTags(SolmetorIspClient isp, List<SolmetorEasyViewItem> existingItems)
        {
            // Names already shown in Easy View are collected once, so each tag needs only one set
            // lookup. Duplicate names collapse to one entry.
            HashSet<string> hash = new HashSet<string>(existingItems.Select((i) => i.Name));
            var tagEnumerator = isp.EvMessageHandler.TagMapCollection;
            foreach (SolmetorSymbolicTag tag in tagEnumerator)
            {
                bool isInEasyView = hash.Contains(tag.Name);
                // A tag already in Easy View is always yielded, even if it would fail the
                // promotion rules now. This lets existing items stay listed until they are
                // synchronized away.
                if (!isInEasyView && !IsTagAllowedInEasyView(isp, tag)) //if tag isn't already in easyview, check if tag can be added.
                    continue;
                // A new tag object is yielded carrying the in-view flag. The collection's own tag
                // is left unmodified.
                yield return new SolmetorSymbolicTag(tag.Location, tag.Name, tag.ExposeToOpc, isInEasyView);
            }
        }

        /// <summary>
        /// Internally used function only - checks EasyView tag type and datatype to determine if a tag is allowed to be
        /// promoted to Easyview.  
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsTagAllowedInEasyView(ResultFunc<SolmetorCell, SolmetorCellLocation> getCell, ResultFunc<SolmetorEasyTag, SolmetorCellLocation> getEasyTag,
            ResultFunc<List<SolmetorCellLocation>, string> getGroup, SolmetorSymbolicTag tag)
        {
            // The group name is the text before the first dot. For "Job.Job", splitTag is
            // {"Job","Job"}, which counts as a self match.
            string[] splitTag = tag.Name.Split('.');
            SolmetorCell cell = getCell(tag.Location);
            bool isJobTag = false;
            bool isTool = false;
            bool isToolStatus = false;
            bool isSelfMatch = (splitTag.Length > 1) ? splitTag[0].Equals(splitTag[1]) : false;
            // A null cell, such as an empty location, is not treated as unsupported. It can still
            // be rejected by its easy tag.
            bool isUnsupportedType = cell != null ? Array.IndexOf(UnsupportedCellTypes, cell.GetType()) > -1 : false;
            bool isMathOnly = false;
            SolmetorEasyTag easyViewTag = getEasyTag(tag.Location); //Get provided group name if it exists                    
            if (easyViewTag != null)
            {
                // A Tool Pass tag is blocked only when the duplicate check below still holds.
                isTool = easyViewTag.Text.Equals(ToolPassTag); ;
                // A Tool Fail tag is treated like a tool-status tag, so the same group check
                // applies.
                isToolStatus = easyViewTag.Text.Equals(ToolFailTag);
                // Job Pass and Job Fail tags are always rejected, whatever their group holds.
                isJobTag = easyViewTag.Text.Equals(JobPassTag) || easyViewTag.Text.Equals(JobFailTag);
                foreach (string s in easyViewTag.GetArray())
                {
                    // CommOnly and MathOnly both set the same flag. Either one excludes the tag,
                    // and the first match ends the scan.
                    if (s.Equals(CommOnlyTag) || s.Equals(MathOnlyTag))
                    {
                        isMathOnly = true;
                        break;
                    }
                }
                // Only tool-pass and tool-fail tags pay for the group scan, because it calls
                // getEasyTag once per member of the group.
                if (isTool || isToolStatus)
                {
                    //If the group name this tag is in has more than one tool status tag, we can't add it to easyview
                    List<SolmetorCellLocation> duplicateToolStatus = getGroup(splitTag[0]).FindAll((location) =>
                    {
                        SolmetorEasyTag t = getEasyTag(location);
                        return t != null && t.Text.Equals(ToolStatusTag);
                    });
                    // The flags stay set, and the tag stays blocked, only when the group has
                    // exactly one Tool Status tag. With zero, or with two or more, they are
                    // cleared and the tag may pass.
                    isTool &= duplicateToolStatus.Count == 1;
                    isToolStatus &= duplicateToolStatus.Count == 1;
                }
            }
            // A tag is allowed only when none of the exclusion flags is set. A tag with no easy
            // tag can be rejected only for its cell type.
            return !(isJobTag || isTool || isToolStatus || isUnsupportedType || isMathOnly);
        }

        /// <summary>
        /// Confirms whether a tag can be promoted to easyview  
        /// </summary>
        public static bool IsTagAllowedInEasyView(SolmetorIspClient isp, SolmetorSymbolicTag tag)
        {
            // These lambdas bind the live ISP results, so every lookup reads the current cells and
            // tags at the time it is evaluated.
            ResultFunc<SolmetorCell, SolmetorCellLocation> cell = (loc) => { return isp.Results.Cells[loc]; };
            ResultFunc<SolmetorEasyTag, SolmetorCellLocation> easyTag = (loc) => { return GetCellEasyTag(isp.Results, loc); };
            ResultFunc<List<SolmetorCellLocation>, string> group = (groupName) => { return GetTagGroup(isp, groupName); };
            return IsTagAllowedInEasyView(cell, easyTag, group, tag);
        }

        /// <summary>
        /// Gets the locations of all cells that are grouped under the provided group name.
        /// </summary>
        public static List<SolmetorCellLocation> GetTagGroup(SolmetorIspClient isp, String groupName)
        {
            SolmetorSymbolicTagCollection evTagNames = isp.EvMessageHandler.TagMapCollection;
            List<SolmetorCellLocation> locations = new List<SolmetorCellLocation>();
            foreach (SolmetorSymbolicTag tag in evTagNames)
            {
                // Tags without a dot use their whole name as the group. Matching is exact and
                // case-sensitive.
                if (tag.Name.Split('.')[0].Equals(groupName))
                    locations.Add(tag.Location);
            }
            return locations;
        }

        /// <summary>
        /// Returns the associated SolmetorEasyTag for a given tag location
        /// </summary>
        public static SolmetorEasyTag GetCellEasyTag(SolmetorResultSet results, SolmetorCellLocation loc)
        {
            SolmetorEasyTag t = null;
            // Without cell tags on the result set, the method returns null instead of throwing.
            if (results.CellTags != null)
            {
                foreach (SolmetorCellTag tag in results.CellTags)
                {
                    // Every tag whose range contains the location is checked, and the last match
                    // wins. The order of CellTags therefore decides which easy tag is returned.
                    if (tag.CellRange.Contains(loc))
                    {
                        t = SolmetorEasyTag.FromTag(tag);
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// Returns the data type for a given symbolic tag displayed as a string.  It takes into account
        /// whether the result is a FloatingPoint 
        /// </summary>
        public static string GetStatusDataType(SolmetorSymbolicTag tag, SolmetorResultSet results)
        {
            // An invalid location, or missing results, falls back to the String type string.
            if ((results != null) && (tag.Location.IsValid))
            {
                return GetStatusDataType(results.Cells[tag.Location], results.CellTags[tag.Location]);
            }
            return SolmetorCell.GetDataTypeString(SolmetorCellDataType.String);
        }

        /// <summary>
        /// Gets the data type for a given solmetor cell displayed as a string.  It takes into account
        /// whether the cell is expected to be used as an Action to a Camera Manager (e.g. a train font command)  
        /// and whether the result is a FloatingPoint
        /// </summary>
        public static string GetStatusDataType(SolmetorCellLocation loc, SolmetorResultSet results)
        {
            // This uses the same fallback as the tag overload: an invalid location or null results
            // give the String type.
            if ((results != null) && (loc.IsValid))
                return GetStatusDataType(results.Cells[loc], results.CellTags[loc]);
            return SolmetorCell.GetDataTypeString(SolmetorCellDataType.String);
        }

        /// <summary>
        /// Gets the data type for a given solmetor cell displayed as a string.  It takes into account
        /// whether the cell is expected to be used as an Action to a Camera Manager (e.g. a train font command)  
        /// and whether the result is a FloatingPoint.
        /// </summary>
        public static string GetStatusDataType(SolmetorCell cell, SolmetorCellTag tag)
        {
            SolmetorCellDataType type = SolmetorCellDataType.String;
            if (cell != null)
            {
                type = cell.DataType;
                // The TrainFont prefix is matched exactly, with no space before the parenthesis,
                // and it overrides the cell's own data type.
                if (cell.Expression.StartsWith("TrainFont("))
                    type = SolmetorCellDataType.Action;
                if (type == SolmetorCellDataType.FloatingPoint)
                {
                    // A float formatted with 0 decimal places is reported as Integer. No tag or no
                    // format gives -1, so the value stays FloatingPoint.
                    int? places = GetDecimalPlaces(tag);
                    if (places != null && places.Value == 0)
                        type = SolmetorCellDataType.Integer;
                }
            }
            return SolmetorCell.GetDataTypeString(type);
        }

        /// <summary>
        /// Returns the Decial places allowed if the tag is a Floating point type.  If the tag has no
        /// format, this function will return -1.     
        /// </summary>
        private static int GetDecimalPlaces(SolmetorCellTag tag)
        {
            // -1 means there is no tag or format. Callers must not treat it as a decimal count.
            int decimalPlaces = -1;
            if (tag != null)
            {
                SolmetorCellFormat fmt = SolmetorCellFormat.FromTag(tag);
                if (fmt != null)
                {
                    decimalPlaces = fmt.DecimalPlaces;
                }
            }
            return decimalPlaces;
        }

        /// <summary>
        /// Gets a generic enumerator for a collection of SolmetorSymbolicTags
        /// </summary>
        public static IEnumerable<SolmetorSymbolicTag> GetGenericEnumerator(SolmetorSymbolicTagCollection symbolicTags)
        {
            foreach (SolmetorSymbolicTag tag in symbolicTags)
            {
                yield return tag;
            }
        }

        /// <summary>
		/// Removes any SolmetorEasyViewItems with the same cell location as any of the items in range from the viewable Easy
        /// View document
        /// </summary>
        /// <param name="items">Items to remove from the Easy View document, specified by TelvarenUIPropertyView</param>
        /// <param name="isp">The SolmetorIspClient.  This is the SolmetorInSight.GetIspInternal</param>
        /// <returns>If any items were removed from the document.  If items did not include any of the EasyViewItems, returns false.</returns>
        public static bool RemoveEasyViewItems(TelvarenUIPropertyView[] items, SolmetorIspClient isp)
        {
            // Without a document service nothing is changed, and the method returns false.
            ITelvarenUIDocumentService uiDocService = isp.GetService(typeof(ITelvarenUIDocumentService)) as ITelvarenUIDocumentService;

            bool changed = false;
            if (uiDocService != null)
            {
                TelvarenUIPropertyView[] evItems = TelvarenEasyViewMethods.GetEasyViewItems(uiDocService);
                if (evItems != null && evItems.Length > 0)
                {
                    List<SolmetorEasyViewItem> easyViewItems = ConvertTelvarenElementsToEasyItems(isp, evItems);
                    // Items being removed are matched by location, not by name. Invalid locations,
                    // which include labels, are dropped, so labels can never be removed through
                    // this path.
                    LocationHashSet toRemove = new LocationHashSet(                        
                        ConvertTelvarenElementsToEasyItems(isp, items).Select((i)=> i.Location).Where((l) => l.IsValid));
                    // The document is rewritten only when at least one current item actually
                    // matched. This avoids a needless set of the items.
                    if (toRemove.Count > 0 && easyViewItems.RemoveAll((i) => toRemove.Contains(i.Location)) > 0)
                    {
                        TelvarenUIPropertyView[] newItems = ConvertEasyItemsToTelvarenElements(easyViewItems);
                        TelvarenEasyViewMethods.SetEasyViewItems(uiDocService, newItems);
                        changed = true;
                    }

                }
            }
            return changed;
        }

        /// <summary>
        /// Returns the Easy View items within a cell range  
        /// </summary>
        /// <param name="range">The cell range containing easy view items</param>
        /// <param name="isp">The SolmetorIspClient</param>
        /// <returns>An array of TelvarenUIPropertyView items within that range</returns>
        public static TelvarenUIPropertyView[] GetEasyViewItemsToRemove(SolmetorCellRange range, SolmetorIspClient isp)
        {
            ITelvarenUIDocumentService uiDocService = isp.GetService(typeof(ITelvarenUIDocumentService)) as ITelvarenUIDocumentService;
            List<SolmetorEasyViewItem> evItemsToRemove = new List<SolmetorEasyViewItem>();
            if (uiDocService != null)
            {
                TelvarenUIPropertyView[] curItems = TelvarenEasyViewMethods.GetEasyViewItems(uiDocService);
                if (curItems != null && curItems.Length > 0)
                {
                    foreach (SolmetorEasyViewItem item in ConvertTelvarenElementsToEasyItems(isp, curItems))
                    {
                        // Labels have invalid locations, so they are never picked up by a range
                        // clear.
                        if (item.Location.IsValid && range.Contains(item.Location))
                        {
                            evItemsToRemove.Add(item);
                        }
                    }
                }
            }
            return ConvertEasyItemsToTelvarenElements(evItemsToRemove);
        }
        public static bool VerifyItemEditable(SolmetorCell cell, bool editable)
        {
            // Control cells are always reported editable. Otherwise the supplied flag is returned
            // unchanged.
            if (cell.Control)
                editable = true;
            return editable;
        }


        /// <summary>
        /// Removes all easyview items that are in a particular cell range
        /// </summary>
        /// <param name="range">The cell range</param>
        /// <param name="isp">The SolmetorIspClient.  This is the SolmetorInSight.GetIspInternal</param>
        public static void ClearEasyViewItems(SolmetorCellRange range, SolmetorIspClient isp)
        {
            // Items are first converted to UI elements and then back again inside
            // RemoveEasyViewItems, where matching is done by location.
            RemoveEasyViewItems(GetEasyViewItemsToRemove(range, isp), isp);
        }

        /// <summary>
        /// Clears only those items in Easy View which are no longer on the camera, and/or no longer promotable to easyview
        /// based on any changed definition. Always update the Easy View items after calling this function.
        /// </summary>
        /// <param name="symbolicTags">The symbolic tag list for the camera</param>
        /// <param name="isp">The SolmetorIspClient that this is called from</param>
        public static void SynchronizeEasyViewItems(SolmetorSymbolicTagCollection symbolicTags, SolmetorIspClient isp)
        {
            ITelvarenUIDocumentService uiDocService = isp.GetService(typeof(ITelvarenUIDocumentService)) as ITelvarenUIDocumentService;
            if (uiDocService != null)
            {
                TelvarenUIPropertyView[] items = TelvarenEasyViewMethods.GetEasyViewItems(uiDocService);
                // A null item array skips synchronization entirely, which leaves any newly
                // promoted tags unadded. An empty array still synchronizes.
                if (items != null)
                {
                    SynchronizeEasyViewItems(ConvertTelvarenElementsToEasyItems(isp, items), symbolicTags, isp);
                }
            }
        }

        /// <summary>
        /// Synchronizes the visible easy view items against the tag map collection of the camera associated with the ISP
        /// </summary>        
        public static void SynchronizeEasyViewItems(IEnumerable<SolmetorEasyViewItem> easyView, SolmetorIspClient isp)
        {            
            SynchronizeEasyViewItems(easyView, isp.EvMessageHandler.TagMapCollection, isp);            
        }

        /// <summary>
        /// Synchronizes the visible easy view items against the symbolic tags list for the camera.
        /// Synchronization removes Easy View items if their corresponding cell isn't promoted to Easy View.
        /// These changes are then populated into the Easy View object.
        /// </summary>        
        public static void SynchronizeEasyViewItems(IEnumerable<SolmetorEasyViewItem> easyView, SolmetorSymbolicTagCollection symbolicTags, SolmetorIspClient isp)
        {
            List<SolmetorEasyViewItem> syncEasyViewItems = new List<SolmetorEasyViewItem>();
            LocationHashSet locationHash = new LocationHashSet();
            foreach (SolmetorEasyViewItem item in easyView)
            {
                // Labels carry no location, so they bypass the tag lookup and are always kept.
                if (item.ItemType != SolmetorEasyViewItemType.Label)
                {
                    SolmetorSymbolicTag o = symbolicTags[item.Location];
                    // Items whose tag is gone, or is no longer flagged in Easy View, are dropped
                    // here.
                    if (o == null || o != null && !o.InEasyView)
                        continue;
                    // The item is matched by location, so a tag that was renamed keeps its slot
                    // but takes the new name.
                    item.Name = o.Name; //Change the displayed name if the symbolic tag has changed.
                }
                syncEasyViewItems.Add(item);
                locationHash.Add(item.Location);
            }
            // Tags flagged in Easy View that have no existing item are appended after the kept
            // items. This keeps the user's existing order.
            foreach (SolmetorSymbolicTag newOption in symbolicTags)
            {
                if (newOption.InEasyView && !locationHash.Contains(newOption.Location))
                {
                    SolmetorCell c = isp.Results.Cells[newOption.Location];
                    // The cell is dereferenced without a null check, so every in-view tag must map
                    // to an existing cell.
                    bool readonly_ = !VerifyItemEditable(c, c.IsEditCell);
                    SolmetorEasyViewItem item = new SolmetorEasyViewItem();
                    item.Caption = newOption.Name;
                    item.DataType = c.DataTypeString;
                    item.Editable = !readonly_;
                    item.Location = newOption.Location;
                    item.Name = newOption.Name;
                    item.ReadOnly = readonly_;
                    item.ItemType = SolmetorEasyViewItemType.Standard;
                    syncEasyViewItems.Add(item);
                    locationHash.Add(item.Location);
                }
            }
            // This is a direct cast, not "as". A missing service passes null into
            // SetEasyViewItems.
            ITelvarenUIDocumentService uiDocService = (ITelvarenUIDocumentService)isp.GetService(typeof(ITelvarenUIDocumentService));
            TelvarenEasyViewMethods.SetEasyViewItems(uiDocService, ConvertEasyItemsToTelvarenElements(syncEasyViewItems));
        }
        
        /// <summary>
        /// Sets the name of an Easy View item by exposing the internal setter method to the SDK.
        /// </summary>
        public static void SetEasyViewItemName(SolmetorEasyViewItem item, string name)
        {
            item.Name = name;
        }

        /// <summary>
        /// Creates a new labeled Easy View item
        /// </summary>        
        public static SolmetorEasyViewItem CreateEasyViewLabel()        
        {
            // Labels use an invalid location. This is how the conversion and removal code tells
            // them apart from cell items.
            return new SolmetorEasyViewItem()
            {
                DataType = Resources.InSight.Label, 
                Location = SolmetorCellLocation.Invalid, 
                ItemType = SolmetorEasyViewItemType.Label,
                ReadOnly = true, 
                Editable = false,
                Name = Resources.InSight.Label,
                Caption = Resources.InSight.Label
            };
            

        }

        /// <summary>
        /// When this is set, it replaces the ISP as the source used to resolve item names to
        /// locations in ConvertTelvarenElementsToEasyItems.
        /// </summary>
        public static SolmetorSymbolicTagCollection CurrentSymbolicTagCollection { get; set; }

        /// <summary>
        /// Converts the UI version of EasyViewItems, <see cref="TelvarenUIPropertyView"/>, into a list of 
        /// <see cref="SolmetorEasyViewItem"/>s. 
        /// </summary>
        public static List<SolmetorEasyViewItem> ConvertTelvarenElementsToEasyItems(SolmetorIspClient isp, TelvarenUIPropertyView[] elements)
        {
            List<SolmetorEasyViewItem> items = new List<SolmetorEasyViewItem>();
            if (elements != null)
            {
                for (int i = 0; i < elements.Length; i++)
                {
                    var item = SolmetorEasyViewItem.FromTelvarenUIPropertyView(elements[i]);
                    // The caption is normalized to empty, so later code never sees a null caption.
                    item.Caption = (item.Caption == null) ? string.Empty : item.Caption;
                    bool externalTags = (CurrentSymbolicTagCollection != null);
                    // The stored location is discarded and re-resolved from the name. An item
                    // whose name no longer resolves becomes invalid.
                    item.Location = (externalTags) ? SolmetorEzToolManager.ResolveEzSignalName(CurrentSymbolicTagCollection, item.Name) : SolmetorEzToolManager.ResolveEzSignalName(isp, item.Name);
                    if (item.Location.IsValid)
                    {
                        SolmetorCell c = isp.Results.Cells[item.Location];
                            // If the cell expression is something like "TrainFont ( "ROI1" names the font )" then this should be edited with
                            // an ActionButton.
                        if (c.Expression.StartsWith("TrainFont("))
                        {
                            item.DataType = Resources.InSight.Action;
                            // TrainFont cells are always editable here, as action buttons,
                            // regardless of IsEditCell.
                            item.ReadOnly = false;
                        }
                        else
                        {
                            item.DataType = GetStatusDataType(c, isp.Results.CellTags[c.Location]);
                            item.ReadOnly = !c.IsEditCell;
                        }

                    }

                    //If the tag is not a valid cell location then there is a problem ignore it unless it is a label
                    if (!item.Location.IsValid && (item.ItemType != SolmetorEasyViewItemType.Label))
                    {
                        // Non-label items that cannot be resolved are dropped silently. Labels
                        // survive even though their location is invalid.
                        continue;
                    }
                    
                    //The item is considered valid, so add it.
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Converts the UI version of EasyViewItems, <see cref="TelvarenUIPropertyView"/>, into a list of 
        /// <see cref="SolmetorEasyViewItem"/>s. 
        /// </summary>
        public static List<SolmetorEasyViewItem> ConvertTelvarenElementsToEasyItems(SolmetorInSight inSight, TelvarenUIPropertyView[] elements)
        {
            return ConvertTelvarenElementsToEasyItems(inSight.GetInternalIsp(), elements);
        }

        /// <summary>
        /// Converts a list of <see cref="SolmetorEasyViewItem"/>s into the ui element version as <see cref="TelvarenUIPropertyView"/>[].
        /// </summary>        
        public static TelvarenUIPropertyView[] ConvertEasyItemsToTelvarenElements(List<SolmetorEasyViewItem> easyItems)
        {
            // A null list gives an empty array, never null, so SetEasyViewItems always receives an
            // array.
            if (easyItems == null)
                return new TelvarenUIPropertyView[] { };
            TelvarenUIPropertyView[] elements = new TelvarenUIPropertyView[easyItems.Count];
            for (int i = 0; i < elements.Length; i++)
            {
                elements[i] = SolmetorEasyViewItem.ToTelvarenUIPropertyView(easyItems[i]);
            }
            return elements;
        }
    }    
}
