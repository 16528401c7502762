using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    using Internal;
    using Internal.Resources;
    using Services = Cognex.Telvaren.Services;
    using UserInterface = Cognex.Telvaren.UserInterface;

    [Guid("495CB1A3-3E0D-4061-B36B-64DAC5C5E0D6")]
    [Serializable]
    public class SolmetorEasyView : IEnumerable<SolmetorEasyViewItem>
    {
        /// <summary>
        /// Cached per-cell facts gathered once in Load so the tag checks can run without going back
        /// to the device for each location.
        /// </summary>
        class SolmetorCellData
        {
            public Cell.SolmetorCell Cell { get; set; }
            public SolmetorCellTag Tag { get; set; }
            public string SymbolicTag { get; set; }
        }

        /// <summary>
        /// Keyed by cell location and filled only in Load while the sensor is online with results;
        /// otherwise it stays null and any lookup through it throws.
        /// </summary>
        Dictionary<SolmetorCellLocation, SolmetorCellData> cellData;
        /// <summary>
        /// Never null after construction, because Load falls back to an empty list when nothing
        /// could be read.
        /// </summary>
        List<SolmetorEasyViewItem> items;

        /// <summary>
        /// Reads the current easy view and cell data right away, so the object reflects the device
        /// as it was at construction and does not refresh itself later.
        /// </summary>
        internal SolmetorEasyView(SolmetorInSight inSight)
        {
            Load(inSight);
        }

        /// <summary>
        /// Gets the number of elements actually contained in the list.
        /// </summary>
        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Gets or sets an element at the specified index.
        /// </summary>
        public SolmetorEasyViewItem this[int index]
        {
            get { return items[index]; }
            // The setter stores the value directly and skips the checks that Add and Insert apply
            // through CreateItem.
            set { items[index] = value; }
        }

        /// <summary>
        /// Removes all elements from the list.
        /// </summary>
        public void Clear()
        {
            // Only the in-memory list is cleared; the device document changes only when Save is
            // called.
            items.Clear();
        }

        /// <summary>
        /// Checks if a symbolic tag can be added to the easy view.
        /// </summary>
        /// <param name="tag">A symbolic tag.</param>
        /// <returns>True if the tag can be added to the easy view.</returns>
        /// <remarks>
        /// Returns false for tags already contained in the easy view, for unsupported cell types,
        /// and for 'Pass', 'Fail', 'Tool Pass' or 'Tool Fail' symbolic tags.
        /// Also returns false for 'CommOnly' or 'MathOnly' symbolic tags.
        /// </remarks>
        public bool IsTagAllowedInEasyView(SolmetorSymbolicTag tag)
        {
            // A tag that matches an existing entry by name or by location counts as already
            // present and is refused.
            if (IndexOf(tag) > -1)
                return false;
            // These lookups read the cached cell data, so a location missing from it throws
            // KeyNotFoundException instead of returning false.
            var getCell = new ResultFunc<Cell.SolmetorCell, SolmetorCellLocation>(delegate (SolmetorCellLocation loc) {
                return cellData[loc].Cell;
            });
            var getEasyTag = new ResultFunc<SolmetorEasyTag, SolmetorCellLocation>(delegate (SolmetorCellLocation loc) {
                return SolmetorEasyTag.FromTag(cellData[loc].Tag);
            });
            var getGroup = new ResultFunc<List<SolmetorCellLocation>, string>(delegate (string groupName) {
                var list = new List<SolmetorCellLocation>(cellData.Count);
                foreach (var pair in cellData)
                {
                    // The group is the text before the first dot, so "Tool1.Pass" belongs to group
                    // "Tool1"; a tag with no dot is its own group, and a null name becomes the
                    // empty group.
                    var group = (pair.Value.SymbolicTag ?? string.Empty).Split('.')[0];
                    if (group.Equals(groupName))
                        list.Add(pair.Key);
                }
                return list;
            });
            return SolmetorEasyViewHelper.IsTagAllowedInEasyView(getCell, getEasyTag, getGroup, tag);
        }
        /// <overloads>
        /// Internal function for adding a symbolic tag to the easy view.
        /// </overloads>
        /// <summary>
        /// Adds a symbolic tag to the easy view.
        /// </summary>
        /// <param name="tag">A symbolic tag.</param>
        public void Add(SolmetorSymbolicTag tag)
        {
            Add(tag, null);
        }

        /// <summary>
        /// Adds a symbolic tag to the easy view.
        /// </summary>
        /// <param name="tag">A symbolic tag.</param>
        public void Add(SolmetorSymbolicTag tag, string caption)
        {
            // CreateItem throws InvalidOperationException for a refused tag, and in that case the
            // list is left unchanged.
            items.Add(CreateItem(tag, caption));
        }

        /// <overloads>
        /// Adds a label to the easy view.
        /// </overloads>
        /// <summary>
        /// Adds a label to the easy view.
        /// </summary>
        public void AddLabel()
        {
            AddLabel(null);
        }

        /// <summary>
        /// Adds a label to the easy view.
        /// </summary>
        public void AddLabel(string caption)
        {
            items.Add(CreateLabel(caption));
        }

        /// <summary>
        /// Adds symbolic tags to the easy view.
        /// </summary>
        /// <param name="tags">A list of symbolic tags.</param>
        public void AddRange(SolmetorSymbolicTagCollection tags)
        {
            // Wraps the non-generic collection so both overloads share the same item creation.
            AddRange(SolmetorEasyViewHelper.GetGenericEnumerator(tags));
        }

        /// <summary>
        /// Adds symbolic tags to the easy view.
        /// </summary>
        /// <param name="tags">A list of symbolic tags.</param>
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddRange(IEnumerable<SolmetorSymbolicTag> tags)
        {
            // CreateItems is lazy, but List.AddRange reads all of it first, so a refused tag in
            // the middle throws before anything is added.
            items.AddRange(CreateItems(tags));
        }

        /// <overloads>
        /// Inserts a symbolic tag to the easy view.
        /// </overloads>
        /// <summary>
        /// Inserts a symbolic tag to the easy view.
        /// </summary>
        /// <param name="tag">A symbolic tag.</param>
        /// <param name="index">Zero-based index location in the easy view to display the item.</param>
        public void Insert(SolmetorSymbolicTag tag, int index)
        {
            Insert(tag, null, index);
        }

        /// <summary>
        /// Inserts a symbolic tag to the easy view.
        /// </summary>
        /// <param name="tag">A symbolic tag.</param>
        /// <param name="caption">A friendly caption of the symbolic tag.</param>
        /// <param name="index">Zero-based index location in the easy view to display the item.</param>
        public void Insert(SolmetorSymbolicTag tag, string caption, int index)
        {
            // The item is built before the index is checked, so a bad tag throws
            // InvalidOperationException even when the index is also out of range.
            items.Insert(index, CreateItem(tag, caption));
        }

        /// <overloads>
        /// Inserts a label to the easy view.
        /// </overloads>
        /// <summary>
        /// Inserts a label to the easy view.
        /// </summary>
        /// <param name="index">Zero-based index location in the easy view to display the item.</param>
        public void InsertLabel(int index)
        {
            InsertLabel(null, index);
        }

        /// <summary>
        /// Inserts a label to the easy view.
        /// </summary>
        /// <param name="caption">A friendly caption for the label.</param>
        /// <param name="index">Zero-based index location in the easy view to display the item.</param>
        public void InsertLabel(string caption, int index)
        {
            items.Insert(index, CreateLabel(caption));
        }

        /// <summary>
        /// Inserts a series of symbolic tags into the easy view.
        /// </summary>
        /// <param name="index">The zero-based index at which the tags should be inserted.</param>
        /// <param name="tags">A collection of symbolic tag objects to insert into the easy view.</param>
        public void InsertRange(int index, SolmetorSymbolicTagCollection tags)
        {
            InsertRange(index, SolmetorEasyViewHelper.GetGenericEnumerator(tags));
        }

        /// <summary>
        /// Inserts a series of symbolic tags into the easy view.
        /// </summary>
        /// <param name="index">The zero-based index location in the easy view to display the item.</param>
        /// <param name="tags">A collection of symbolic tag objects to insert into the easy view.</param>
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InsertRange(int index, IEnumerable<SolmetorSymbolicTag> tags)
        {
            // As with AddRange, all items are built before any are inserted, so a refused tag
            // leaves the list unchanged.
            items.InsertRange(index, CreateItems(tags));
        }

        /// <overloads>
        /// Determines the index of a specific easy view item in the easy view.
        /// </overloads>
        /// <summary>
        /// Determines the index of a specific easy view item in the easy view.
        /// </summary>
        public int IndexOf(SolmetorEasyViewItem item)
        {
            return items.IndexOf(item);
        }

        /// <summary>
        /// Determines the index of a specific easy view item in the easy view.
        /// </summary>
        public int IndexOf(SolmetorEasyViewItem item, int index)
        {
            return items.IndexOf(item, index);
        }

        /// <summary>
        /// Determines the index of a specific easy view item in the easy view.
        /// </summary>
        public int IndexOf(SolmetorEasyViewItem item, int index, int count)
        {
            return items.IndexOf(item, index, count);
        }

        /// <summary>
        /// Determines the index of a symbolic tag in the easy view.
        /// </summary>
        /// <param name="tag">A <see cref="SolmetorSymbolicTag"/> contained in the easy view.</param>
        public int IndexOf(SolmetorSymbolicTag tag)
        {
            // Searches the whole list; on an empty list the loop never runs and the result is -1.
            return IndexOf(tag, 0, items.Count);
        }

        /// <summary>
        /// Determines the index of a symbolic tag in the easy view.
        /// </summary>
        /// <param name="tag">A <see cref="SolmetorSymbolicTag"/> contained in the easy view.</param>
        /// <param name="index">The zero-based index to begin searching at.</param>
        public int IndexOf(SolmetorSymbolicTag tag, int index)
        {
            // Searches from index to the end; with Count 5 and index 2 it looks at items 2, 3 and
            // 4.
            return IndexOf(tag, index, items.Count - index);
        }

        /// <summary>
        /// Determines the index of a symbolic tag in the easy view.
        /// </summary>
        /// <param name="tag">A <see cref="SolmetorSymbolicTag"/> contained in the easy view.</param>
        /// <param name="index">The zero-based index to begin searching at.</param>
        /// <param name="count">The number of items to search.</param>
        public int IndexOf(SolmetorSymbolicTag tag, int index, int count)
        {
            var ret = -1;
            // The loop stops at the first match; an index or count past the end makes items[i]
            // throw ArgumentOutOfRangeException.
            for (var i = index; ret == -1 && i < index + count; i++)
            {
                var item = items[i];
                // A match on either name or location is enough, so a renamed tag at the same cell
                // is still found.
                if (string.Equals(item.Name, tag.Name)
                    || item.Location.Equals(tag.Location))
                {
                    ret = i;
                }
            }
            return ret;
        }

        /// <overloads>
        /// Determines if an item is contained in the easy view.
        /// </overloads>
        /// <summary>
        /// Determines if an item is contained in the easy view.
        /// </summary>
        public bool Contains(SolmetorEasyViewItem item)
        {
            return items.Contains(item);
        }

        /// <summary>
        /// Determines if a symbolic tag is contained in the easy view.
        /// </summary>
        public bool Contains(SolmetorSymbolicTag tag)
        {
            return IndexOf(tag) > -1;
        }

        /// <overloads>
        /// Removes an item from the easy view.
        /// </overloads>
        /// <summary>
        /// Removes an item from the easy view.
        /// </summary>
        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        /// <summary>
        /// Removes an item from the easy view.
        /// </summary>
        public bool Remove(SolmetorEasyViewItem item)
        {
            return items.Remove(item);
        }

        /// <summary>
        /// Removes a symbolic tag from the easy view.
        /// </summary>
        /// <param name="tag">A <see cref="SolmetorSymbolicTag"/> contained in the collection.</param>
        /// <returns>Returns true if the item is found and removed.</returns>
        public bool Remove(SolmetorSymbolicTag tag)
        {
            var index = IndexOf(tag);
            if (index > -1)
            {
                // Because index came from IndexOf on the same list, RemoveAt can fail only if the
                // list changes in between; any exception then turns into a false result.
                var success = true;
                try
                {
                    items.RemoveAt(index);
                }
                catch
                {
                    success = false;
                }
                return success;
            }
            return false;
        }

        #region IEnumerable<SolmetorEasyViewItem> Members

        /// <summary>
        /// Gets an enumerator for the current easy view.
        /// </summary>
        public IEnumerator<SolmetorEasyViewItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        #endregion

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        private SolmetorEasyViewItem CreateItem(SolmetorSymbolicTag symbolicTag, string caption)
        {
            // Load fills cellData only when the camera was connected with results, so on an
            // unconnected camera no tag can be added.
            if (cellData == null)
                throw new InvalidOperationException("EasyView cell data isn't available because the camera isn't connected.");

            // Runs the same check that callers can make themselves, so a duplicate, status or
            // unsupported tag can never reach the list through Add or Insert.
            if (!IsTagAllowedInEasyView(symbolicTag))
                throw new InvalidOperationException(string.Format("The symbolic tag '{0}' isn't allowed in EasyView.", symbolicTag.Name));

            // Safe only because the check above has already read this location from the cache.
            var tagData = cellData[symbolicTag.Location];
            var cell = tagData.Cell;
            var item = new SolmetorEasyViewItem();
            // The tag name is the default caption, replaced below only by a caption that is
            // non-empty.
            item.Caption = symbolicTag.Name;
            item.DataType = SolmetorEasyViewHelper.GetStatusDataType(cell, tagData.Tag);
            item.Editable = SolmetorEasyViewHelper.VerifyItemEditable(cell, cell.IsEditCell);
            item.ItemType = SolmetorEasyViewItemType.Standard;
            item.Location = symbolicTag.Location;
            item.Name = symbolicTag.Name;
            // ReadOnly is always the inverse of Editable for items built here.
            item.ReadOnly = !item.Editable;
            if (!string.IsNullOrEmpty(caption))
                item.Caption = caption;
            return item;
        }

        private SolmetorEasyViewItem CreateLabel(string caption)
        {
            // A label starts with the default label caption and an invalid location, so it never
            // matches a tag by location.
            var item = SolmetorEasyViewHelper.CreateEasyViewLabel();
            if (!string.IsNullOrEmpty(caption))
                item.Caption = caption;
            return item;
        }

        private IEnumerable<SolmetorEasyViewItem> CreateItems(IEnumerable<SolmetorSymbolicTag> tags)
        {
            foreach (var tag in tags)
                yield return CreateItem(tag, tag.Name);
        }

        private void Load(SolmetorInSight insight)
        {
            // Null is rejected here, so the null test in the condition below never changes the
            // outcome.
            if (insight == null)
                throw new ArgumentNullException("insight");

            // When offline or without results, cellData stays null and the view starts empty.
            if (insight != null && insight.State != SolmetorInSightState.Offline && insight.Results != null)
            {
                var service = (Services.ITelvarenUIDocumentService)insight.GetInternalIsp().GetService(typeof(Services.ITelvarenUIDocumentService));
                var easyView = UserInterface.TelvarenEasyViewMethods.GetEasyViewItems(service);
                var cells = insight.Results.Cells;
                var tags = insight.Results.CellTags;
                var tagMap = insight.GetInternalIsp().EvMessageHandler.TagMapCollection;
                cellData = new Dictionary<SolmetorCellLocation, SolmetorCellData>();
                foreach (Cell.SolmetorCell cell in cells)
                {
                    var location = cell.Location;
                    // A cell with no symbolic tag gets an empty name, which forms its own group in
                    // the group lookup.
                    var map = tagMap[location];
                    var name = string.Empty;
                    if (map != null)
                        name = map.Name;
                    cellData[location] = new SolmetorCellData
                    {
                        Cell = cell,
                        Tag = tags != null ? tags[location] : null,
                        SymbolicTag = name
                    };
                }
                if (easyView != null)
                {
                    // Entries whose location no longer resolves are removed, so the loaded view
                    // holds only valid items.
                    items = SolmetorEasyViewHelper.ConvertTelvarenElementsToEasyItems(insight.GetInternalIsp(), easyView);
                    // remove invalid items...
                    items.RemoveAll(delegate (SolmetorEasyViewItem item) { return !item.IsValid; });
                }
            }
            if (items == null)
                items = new List<SolmetorEasyViewItem>();
        }

        /// <summary>
        /// Overwrites the device's easy view with the in-memory list, labels included and in list
        /// order.
        /// </summary>
        internal void Save(SolmetorInSight insight)
        {
            if (insight == null)
                throw new ArgumentNullException("insight");

            var service = (Services.ITelvarenUIDocumentService)insight.GetInternalIsp().GetService(typeof(Services.ITelvarenUIDocumentService));
            var easyView = SolmetorEasyViewHelper.ConvertEasyItemsToTelvarenElements(items);
            UserInterface.TelvarenEasyViewMethods.SetEasyViewItems(service, easyView);
        }

        /// <summary>
        /// Reads the view without building cell data; a null sensor or an absent view returns an
        /// empty list instead of throwing.
        /// </summary>
        public static List<SolmetorEasyViewItem> Retrieve(SolmetorInSight insight)
        {
            if (insight == null)
                return new List<SolmetorEasyViewItem>();

            var isp = insight.GetInternalIsp();
            var service = (Services.ITelvarenUIDocumentService)isp.GetService(typeof(Services.ITelvarenUIDocumentService));
            var easyView = UserInterface.TelvarenEasyViewMethods.GetEasyViewItems(service);
            if (easyView == null)
                return new List<SolmetorEasyViewItem>();

            return SolmetorEasyViewHelper.ConvertTelvarenElementsToEasyItems(isp, easyView);
        }

        /// <summary>
        /// Writes the given list as it is, without the allow checks; a null list writes an empty
        /// view.
        /// </summary>
        public static void Update(SolmetorInSight insight, List<SolmetorEasyViewItem> items)
        {
            if (insight == null)
                throw new ArgumentNullException("insight");

            var service = (Services.ITelvarenUIDocumentService)insight.GetInternalIsp().GetService(typeof(Services.ITelvarenUIDocumentService));
            var easyView = SolmetorEasyViewHelper.ConvertEasyItemsToTelvarenElements(items);
            UserInterface.TelvarenEasyViewMethods.SetEasyViewItems(service, easyView);
        }
    }
}
