/*
 * Wraps a camera's EasyView list. SolmetorEasyView reads the stored items from the document
 * service when it is constructed and drops invalid ones. Callers can then add, insert, find and
 * remove items, and Save writes the converted list back. Each tag-based item is checked and built
 * against a location-keyed snapshot of the camera's cells, cell tags and symbolic tag names, taken
 * once at load time. SolmetorEasyViewItem converts between the SDK item and the document's
 * property view, adding or stripping the path prefixes on the way. The namespace also holds a
 * file-backed feature license check, HMI server settings compared by reflection, and an extension
 * that turns a port enum into the configured port number.
 */
namespace Cognex.InSight
{
    using Cognex.InSight.Cell;
    using Cognex.InSight.Extensions;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Internal.SdkLicense;
    using Cognex.InSight.Sensor;
    using Cognex.Telvaren.Services;
    using Cognex.Telvaren.UserInterface;
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Items are kept in display order in the list field, so indexes given to Insert, the indexer
    /// and RemoveAt are list positions and follow List rules: an out-of-range index throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    [Serializable, Guid("495CB1A3-3E0D-4061-B36B-64DAC5C5E0D6")]
    public class SolmetorEasyView : IEnumerable<SolmetorEasyViewItem>, IEnumerable
    {
        /// <summary>
        /// Snapshot of the camera cells keyed by location, built once by Load. It stays null when
        /// the camera was not connected or had no results, and CreateItem checks that first.
        /// </summary>
        private Dictionary<SolmetorCellLocation, SolmetorCellData> cellData;
        /// <summary>
        /// Never null after construction, because Load falls back to an empty list when no EasyView
        /// items could be read.
        /// </summary>
        private List<SolmetorEasyViewItem> items;

        /// <summary>
        /// The constructor only reads; nothing is written back to the camera until Save is called.
        /// </summary>
        internal SolmetorEasyView(SolmetorInSight inSight)
        {
            this.Load(inSight);
        }

        public void Add(SolmetorSymbolicTag tag)
        {
            this.Add(tag, null);
        }

        /// <summary>
        /// A null or empty caption keeps the tag name as the caption.
        /// </summary>
        public void Add(SolmetorSymbolicTag tag, string caption)
        {
            this.items.Add(this.CreateItem(tag, caption));
        }

        public void AddLabel()
        {
            this.AddLabel(null);
        }

        public void AddLabel(string caption)
        {
            this.items.Add(this.CreateLabel(caption));
        }

        /// <summary>
        /// OfType skips any entries of the collection that are not SolmetorSymbolicTag.
        /// </summary>
        public void AddRange(SolmetorSymbolicTagCollection tags)
        {
            this.AddRange(tags.OfType<SolmetorSymbolicTag>());
        }

        [EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
        public void AddRange(IEnumerable<SolmetorSymbolicTag> tags)
        {
            this.items.AddRange(this.CreateItems(tags));
        }

        /// <summary>
        /// Clears only the local list; the items stored on the camera stay as they are until Save
        /// writes this list back.
        /// </summary>
        public void Clear()
        {
            this.items.Clear();
        }

        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        /// <summary>
        /// The setter stores the given item as it is, without the tag checks that CreateItem
        /// applies, so it does not guard against duplicates or unknown locations.
        /// </summary>
        public SolmetorEasyViewItem this[int index]
        {
            get
            {
                return this.items[index];
            }
            set
            {
                this.items[index] = value;
            }
        }

        /// <summary>
        /// Copies the name and location from the tag and takes the data type and editability from
        /// the cached cell and its cell tag. ReadOnly is set as the inverse of Editable. For
        /// example, Add(tag, "") ends with Caption equal to tag.Name.
        /// </summary>
        private SolmetorEasyViewItem CreateItem(SolmetorSymbolicTag symbolicTag, string caption)
        {
            // Throws for a tag that is not allowed, including one already in the list, so Add and
            // Insert of a duplicate raise InvalidOperationException rather than returning false.
            // Load fills cellData only when the camera was connected with results, so on an
            // unconnected camera no tag can be added.
            if (this.cellData == null)
            {
                throw new InvalidOperationException("EasyView cell data isn't available because the camera isn't connected.");
            }
            if (!this.IsTagAllowedInEasyView(symbolicTag))
            {
                throw new InvalidOperationException(string.Format("The symbolic tag '{0}' isn't allowed in EasyView.", symbolicTag.Name));
            }
            SolmetorCellData data = this.cellData[symbolicTag.Location];
            SolmetorCell cell = data.Cell;
            SolmetorEasyViewItem item = new SolmetorEasyViewItem
            {
                Caption = symbolicTag.Name,
                DataType = SolmetorEasyViewHelper.GetStatusDataType(cell, data.Tag),
                Editable = SolmetorEasyViewHelper.VerifyItemEditable(cell, cell.IsEditCell),
                ItemType = SolmetorEasyViewItemType.Standard,
                Location = symbolicTag.Location,
                Name = symbolicTag.Name
            };
            item.ReadOnly = !item.Editable;
            if (!string.IsNullOrEmpty(caption))
            {
                item.Caption = caption;
            }
            return item;
        }

        /// <summary>
        /// Labels never touch the cell snapshot, so they can be added even when cellData is null.
        /// </summary>
        private SolmetorEasyViewItem CreateLabel(string caption)
        {
            SolmetorEasyViewItem item = SolmetorEasyViewHelper.CreateEasyViewLabel();
            if (!string.IsNullOrEmpty(caption))
            {
                item.Caption = caption;
            }
            return item;
        }

        /// <summary>
        /// Deferred, so nothing is checked until the sequence is enumerated. Passing tag.Name as
        /// the caption gives the same caption that CreateItem uses by default.
        /// </summary>
        private IEnumerable<SolmetorEasyViewItem> CreateItems(IEnumerable<SolmetorSymbolicTag> tags)
        {
            foreach (SolmetorSymbolicTag tag in tags)
            {
                SolmetorEasyViewItem item = this.CreateItem(tag, tag.Name);
                yield return item;
            }
        }

        /// <summary>
        /// Uses List equality. SolmetorEasyViewItem does not override Equals, so this finds the
        /// same instance, not an item that merely looks equal; Contains and Remove(item) behave the
        /// same way.
        /// </summary>
        public int IndexOf(SolmetorEasyViewItem item)
        {
            return this.items.IndexOf(item);
        }

        public int IndexOf(SolmetorEasyViewItem item, int index)
        {
            return this.items.IndexOf(item, index);
        }

        public int IndexOf(SolmetorEasyViewItem item, int index, int count)
        {
            return this.items.IndexOf(item, index, count);
        }

        public int IndexOf(SolmetorSymbolicTag tag)
        {
            return this.IndexOf(tag, 0, this.items.Count);
        }

        /// <summary>
        /// Scans from index to the end of the list. For example, with 5 items and index 2 it checks
        /// positions 2, 3 and 4.
        /// </summary>
        public int IndexOf(SolmetorSymbolicTag tag, int index)
        {
            return this.IndexOf(tag, index, this.items.Count - index);
        }

        public int IndexOf(SolmetorSymbolicTag tag, int index, int count)
        {
            int num = -1;
            // The loop treats count as the number of items to scan from index, like the item
            // overload. It stops at the first match.
            for (int i = index; (num == -1) && (i < index + count); i++)
            {
                SolmetorEasyViewItem item = this.items[i];
                // An item matches when either its name or its location equals the tag's, so a tag
                // that shares only a location with an existing item is still found.
                if (!string.Equals(item.Name, tag.Name) && !item.Location.Equals(tag.Location))
                {
                    continue;
                }
                num = i;
            }
            return num;
        }

        public bool Contains(SolmetorEasyViewItem item)
        {
            return this.items.Contains(item);
        }

        public bool Contains(SolmetorSymbolicTag tag)
        {
            return this.IndexOf(tag) > -1;
        }

        public void Insert(SolmetorSymbolicTag tag, int index)
        {
            this.Insert(tag, null, index);
        }

        /// <summary>
        /// The tag is checked before the insert, so a rejected tag leaves the list unchanged. An
        /// index equal to Count appends.
        /// </summary>
        public void Insert(SolmetorSymbolicTag tag, string caption, int index)
        {
            this.items.Insert(index, this.CreateItem(tag, caption));
        }

        public void InsertLabel(int index)
        {
            this.InsertLabel(null, index);
        }

        public void InsertLabel(string caption, int index)
        {
            this.items.Insert(index, this.CreateLabel(caption));
        }

        public void InsertRange(int index, SolmetorSymbolicTagCollection tags)
        {
            this.InsertRange(index, tags.OfType<SolmetorSymbolicTag>());
        }

        [EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
        public void InsertRange(int index, IEnumerable<SolmetorSymbolicTag> tags)
        {
            this.items.InsertRange(index, this.CreateItems(tags));
        }

        /// <summary>
        /// Returns false at once for a tag already present by name or location. Otherwise it defers
        /// to the helper and passes lookups over cellData, so the helper can read cells, cell tags
        /// and group members without seeing the dictionary. The lookups index cellData directly, so
        /// they need the snapshot to exist and to hold the location asked for.
        /// </summary>
        public bool IsTagAllowedInEasyView(SolmetorSymbolicTag tag)
        {
            if (this.IndexOf(tag) > -1)
            {
                return false;
            }
            ResultFunc<SolmetorCell, SolmetorCellLocation> getCell = loc => this.cellData[loc].Cell;
            ResultFunc<SolmetorEasyTag, SolmetorCellLocation> tagInfo = loc => SolmetorEasyTag.FromTag(this.cellData[loc].Tag);
            // The group name is the text before the first dot of each cell's symbolic tag. For
            // example, a cell tagged "Job.Exposure" belongs to group "Job", and a cell with no
            // symbolic tag falls in the empty-string group.
            ResultFunc<List<SolmetorCellLocation>, string> getLocationsForGroup = groupName => (from kvp in this.cellData
                let value = (kvp.Value.SymbolicTag ?? string.Empty).Split(new char[] { '.' })[0]
                where value.Equals(groupName)
                select kvp.Key).ToList<SolmetorCellLocation>();
            return SolmetorEasyViewHelper.IsTagAllowedInEasyView(getCell, tagInfo, getLocationsForGroup, tag);
        }

        /// <summary>
        /// Reads the cell snapshot and the stored EasyView items only when the camera is connected
        /// and has results. Otherwise cellData stays null and items becomes an empty list.
        /// </summary>
        private void Load(SolmetorInSight insight)
        {
            if (insight == null)
            {
                throw new ArgumentNullException("insight");
            }
            if (((insight != null) && (insight.State != SolmetorInSightState.NotConnected)) && (insight.Results != null))
            {
                // The document service and the tag map both come from the same internal client.
                ITelvarenUIDocumentService uIService = (ITelvarenUIDocumentService) insight.GetInternalIsp().GetService(typeof(ITelvarenUIDocumentService));
                TelvarenUIPropertyView[] easyViewItems = TelvarenEasyViewMethods.GetEasyViewItems(uIService);
                SolmetorCellCollection cells = insight.Results.Cells;
                SolmetorCellTagCollection cellTags = insight.Results.CellTags;
                SolmetorSymbolicTagCollection tagMapCollection = insight.GetInternalIsp().EvMessageHandler.TagMapCollection;
                this.cellData = new Dictionary<SolmetorCellLocation, SolmetorCellData>();
                foreach (SolmetorCell cell in cells)
                {
                    string str = string.Empty;
                    SolmetorCellLocation location = cell.Location;
                    // Cells with no symbolic tag get an empty name, which the group lookup in
                    // IsTagAllowedInEasyView places in the empty-string group.
                    SolmetorSymbolicTag tag = tagMapCollection[location];
                    if (tag != null)
                    {
                        str = tag.Name;
                    }
                    // Assigned by key, so a later cell at the same location replaces an earlier
                    // one. Tag is null when the results carry no cell tags.
                    this.cellData[location] = new SolmetorCellData { Cell = cell, Tag = (cellTags != null) ? cellTags[location] : null, SymbolicTag = str };
                }
                if (easyViewItems != null)
                {
                    List<SolmetorEasyViewItem> list = SolmetorEasyViewHelper.ConvertTelvarenElementsToEasyItems(insight.GetInternalIsp(), easyViewItems);
                    // Labels are always kept here; other items are kept only when their location
                    // is valid.
                    list.RemoveAll(i => !i.IsValid);
                    this.items = list;
                }
            }
            if (this.items == null)
            {
                this.items = new List<SolmetorEasyViewItem>();
            }
        }

        /// <summary>
        /// Converts the whole current list, labels included, and replaces the document's EasyView
        /// items with it.
        /// </summary>
        internal void Save(SolmetorInSight insight)
        {
            if (insight == null)
            {
                throw new ArgumentNullException("insight");
            }
            ITelvarenUIDocumentService uIService = (ITelvarenUIDocumentService) insight.GetInternalIsp().GetService(typeof(ITelvarenUIDocumentService));
            TelvarenUIPropertyView[] unpackedDoc = SolmetorEasyViewHelper.ConvertEasyItemsToTelvarenElements(this.items);
            TelvarenEasyViewMethods.SetEasyViewItems(uIService, unpackedDoc);
        }

        /// <summary>
        /// Reads straight from the document, without the cell snapshot or the IsValid filter that
        /// Load applies. A null camera or client, or no stored items, gives an empty list rather
        /// than an exception.
        /// </summary>
        public static List<SolmetorEasyViewItem> Retrieve(SolmetorInSight insight)
        {
            if (insight == null)
            {
                return new List<SolmetorEasyViewItem>();
            }
            return Retrieve(insight.GetInternalIsp());
        }

        public static List<SolmetorEasyViewItem> Retrieve(SolmetorIspClient isp)
        {
            if (isp == null)
            {
                return new List<SolmetorEasyViewItem>();
            }
            ITelvarenUIDocumentService uIService = (ITelvarenUIDocumentService) isp.GetService(typeof(ITelvarenUIDocumentService));
            TelvarenUIPropertyView[] easyViewItems = TelvarenEasyViewMethods.GetEasyViewItems(uIService);
            if (easyViewItems == null)
            {
                return new List<SolmetorEasyViewItem>();
            }
            return SolmetorEasyViewHelper.ConvertTelvarenElementsToEasyItems(isp, easyViewItems);
        }

        public bool Remove(SolmetorEasyViewItem item)
        {
            return this.items.Remove(item);
        }

        /// <summary>
        /// Removes the first item that matches by name or location, and returns false when none
        /// matches.
        /// </summary>
        public bool Remove(SolmetorSymbolicTag tag)
        {
            int index = this.IndexOf(tag);
            if (index <= -1)
            {
                return false;
            }
            bool flag = true;
            try
            {
                this.items.RemoveAt(index);
                return flag;
            }
            catch
            {
                return false;
            }
        }

        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }

        public IEnumerator<SolmetorEasyViewItem> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        /// <summary>
        /// Writes a list supplied by the caller without the per-tag checks that Add and Insert
        /// apply. Unlike Retrieve, a null camera or client throws.
        /// </summary>
        public static void Update(SolmetorInSight insight, List<SolmetorEasyViewItem> items)
        {
            if (insight == null)
            {
                throw new ArgumentNullException("insight");
            }
            Update(insight.GetInternalIsp(), items);
        }

        public static void Update(SolmetorIspClient isp, List<SolmetorEasyViewItem> items)
        {
            if (isp == null)
            {
                throw new ArgumentNullException("isp");
            }
            ITelvarenUIDocumentService uIService = (ITelvarenUIDocumentService) isp.GetService(typeof(ITelvarenUIDocumentService));
            TelvarenUIPropertyView[] unpackedDoc = SolmetorEasyViewHelper.ConvertEasyItemsToTelvarenElements(items);
            TelvarenEasyViewMethods.SetEasyViewItems(uIService, unpackedDoc);
        }

        /// <summary>
        /// One record per location in the snapshot. Tag may be null, and SymbolicTag is empty when
        /// the location has no symbolic tag.
        /// </summary>
        private class SolmetorCellData
        {
            public SolmetorCell Cell { get; set; }

            public SolmetorCellTag Tag { get; set; }

            public string SymbolicTag { get; set; }
        }
    }

    /// <summary>
    /// One EasyView entry, either a Standard item bound to a cell or a Label. Editable and ReadOnly
    /// are stored separately, and only Editable reaches the document through
    /// ToTelvarenUIPropertyView.
    /// </summary>
    [Serializable, Guid("4353ED7F-86F0-4e4e-A940-93981E8EEF52")]
    public class SolmetorEasyViewItem
    {
        private string mName;
        private bool mReadOnly;
        private string mDataType;
        private bool mEditable;
        private SolmetorCellLocation mLocation;
        private string mCaption;
        private SolmetorEasyViewItemType mItemType;

        internal SolmetorEasyViewItem()
        {
        }

        public SolmetorEasyViewItem(string name, string caption, string dataType, bool editable, SolmetorEasyViewItemType type, SolmetorCellLocation location, bool readOnly)
        {
            this.Name = name;
            this.Caption = caption;
            this.DataType = dataType;
            this.Editable = editable;
            this.ItemType = type;
            this.Location = location;
            this.ReadOnly = readOnly;
        }

        /// <summary>
        /// The hash uses only Location while Equals stays reference equality, so items at the same
        /// location share a hash without being equal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Location.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("[{0}, {1}, {2}]", this.mItemType, this.mName, this.mLocation);
        }

        /// <summary>
        /// Strips these prefixes only where they lead the path. For example
        /// "System.Tools.Blob" becomes "Blob".
        /// </summary>
        private static string RemoveNamespace(string path)
        {
            string name = path.StartsWith("System.", StringComparison.Ordinal) ? path.Substring("System.".Length) : path;
            return name.StartsWith("Tools.", StringComparison.Ordinal) ? name.Substring("Tools.".Length) : name;
        }

        /// <summary>
        /// Inverse of RemoveNamespace. "Blob" becomes "System.Tools.Blob", while a name starting
        /// with "Job." gets only the first prefix, so "Job.Foo" becomes "System.Job.Foo" and strips
        /// back to "Job.Foo".
        /// </summary>
        private static string AddNamespace(string name)
        {
            StringBuilder builder2 = new StringBuilder("System.");
            if (name.IndexOf("Job.") != 0)
            {
                builder2.Append("Tools.");
            }
            builder2.Append(name);
            return builder2.ToString();
        }

        /// <summary>
        /// A view with a "Content" binding becomes a Standard item named by its path with the
        /// prefixes removed; any other view becomes a label. Location, DataType and ReadOnly are
        /// not set here.
        /// </summary>
        internal static SolmetorEasyViewItem FromTelvarenUIPropertyView(TelvarenUIPropertyView telvarenItem)
        {
            SolmetorEasyViewItem item = new SolmetorEasyViewItem();
            string path = string.Empty;
            TelvarenUIBinding binding;
            if (telvarenItem.Bindings.TryGetValue("Content", out binding))
            {
                path = binding.Path;
                item.ItemType = SolmetorEasyViewItemType.Standard;
                item.Name = RemoveNamespace(path);
                item.Editable = !telvarenItem.IsReadOnly;
            }
            else
            {
                item = SolmetorEasyViewHelper.CreateEasyViewLabel();
            }
            // The caption is copied for both kinds, replacing the label's default caption.
            item.Caption = telvarenItem.Caption;
            return item;
        }

        /// <summary>
        /// A label yields a view with only a caption and no binding. A Standard item gets a
        /// "Content" binding to its prefixed name, with IsReadOnly taken from Editable.
        /// </summary>
        internal static TelvarenUIPropertyView ToTelvarenUIPropertyView(SolmetorEasyViewItem easyItem)
        {
            TelvarenUIPropertyView view = new TelvarenUIPropertyView {
                Caption = easyItem.Caption
            };
            if (easyItem.ItemType == SolmetorEasyViewItemType.Standard)
            {
                view.Bindings["Content"] = new TelvarenUIBinding(AddNamespace(easyItem.Name));
                view.IsReadOnly = !easyItem.Editable;
            }
            return view;
        }

        public string Name
        {
            get
            {
                return this.mName;
            }
            internal set
            {
                this.mName = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return this.mReadOnly;
            }
            set
            {
                this.mReadOnly = value;
            }
        }

        public string DataType
        {
            get
            {
                return this.mDataType;
            }
            internal set
            {
                this.mDataType = value;
            }
        }

        public bool Editable
        {
            get
            {
                return this.mEditable;
            }
            set
            {
                this.mEditable = value;
            }
        }

        public SolmetorCellLocation Location
        {
            get
            {
                return this.mLocation;
            }
            internal set
            {
                this.mLocation = value;
            }
        }

        public string Caption
        {
            get
            {
                return this.mCaption;
            }
            set
            {
                this.mCaption = value;
            }
        }

        public SolmetorEasyViewItemType ItemType
        {
            get
            {
                return this.mItemType;
            }
            set
            {
                this.mItemType = value;
            }
        }

        /// <summary>
        /// Labels are always valid; every other item type is valid only when its location is.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (this.ItemType != SolmetorEasyViewItemType.Label)
                {
                    if (this.ItemType == SolmetorEasyViewItemType.Label)
                    {
                        return true;
                    }
                    return this.Location.IsValid;
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Static access to the SDK feature license, whose file path is built on first use and then
    /// cached.
    /// </summary>
    [Guid("BDDF669E-5AC1-448A-9B98-150E4261403F")]
    public sealed class SolmetorFeatureLicense
    {
        /// <summary>
        /// Starts empty so that LicenseFile builds the path on first read. Once set it is kept, so
        /// changing LicenseFilePath afterwards does not change LicenseFile.
        /// </summary>
        private static string mLicense = "";
        private static string mLicensePath = null;
        private SolmetorFeatureLicense()
        {
        }

        public static string LicenseFile
        {
            get
            {
                if ((mLicense == null) || (mLicense.Length == 0))
                {
                    mLicense = Path.Combine(LicenseFilePath, "psdkk.enc");
                }
                return mLicense;
            }
        }

        public static string LicenseFilePath
        {
            get
            {
                if (mLicensePath == null)
                {
                    // Defaults to the directory part of this assembly's CodeBase, which is a URI
                    // string rather than a plain file path.
                    mLicensePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
                }
                return mLicensePath;
            }
            set
            {
                mLicensePath = value;
            }
        }

        /// <summary>
        /// Issue a challenge first, then pass the matching response to Unlock, which checks it
        /// against the license file.
        /// </summary>
        public static byte[] IssueUnlockChallenge()
        {
            return SdkFeatureLicenseCheck.IssueChallenge();
        }

        public static bool Unlock(byte[] response)
        {
            return SdkFeatureLicenseCheck.ChallengeResponse(LicenseFile, response);
        }

        /// <summary>
        /// Any exception thrown by the check is reported as not licensed.
        /// </summary>
        public static bool IsEmulatorPlaybackLicensed()
        {
            try
            {
                return SdkFeatureLicenseCheck.CheckLicense(LicenseFile, SdkFeatureLicense.Feature.EmulatorPlayback);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// HMI server options serialized to JSON under the names given in the JsonProperty attributes.
    /// </summary>
    [Guid("9BB3A59B-0BF2-4A81-A4D3-616D3D319685")]
    public class SolmetorHmiSettings : IEquatable<SolmetorHmiSettings>
    {
        /// <summary>
        /// All other properties start at their type defaults: false, null or 0.
        /// </summary>
        public SolmetorHmiSettings()
        {
            this.ImageResolution = SolmetorImageResolution.Half;
            // The secure port defaults to 0x20fb (8443), while the plain PortNumber stays 0.
            this.SecurePortNumber = 0x20fb;
        }

        /// <summary>
        /// Shallow copy of all backing fields, including those of the private properties.
        /// </summary>
        public SolmetorHmiSettings Clone()
        {
            return (this.MemberwiseClone() as SolmetorHmiSettings);
        }

        /// <summary>
        /// Compares every public property not marked JsonIgnore. GetProperties() returns public
        /// properties only, so the private JsonProperty properties are not compared, and the
        /// JsonIgnore bounds are skipped.
        /// </summary>
        public bool Equals(SolmetorHmiSettings other)
        {
            if (other == null)
            {
                return false;
            }
            foreach (PropertyInfo property in from p in base.GetType().GetProperties()
                where !p.HasAttribute<JsonIgnoreAttribute>()
                select p)
            {
                object currentValue = property.GetValue(this, null);
                object otherSettingsValue = property.GetValue(other, null);
                if (!object.Equals(currentValue, otherSettingsValue))
                {
                    return false;
                }
            }
            return true;
        }

        [JsonProperty("allowFocus")]
        public bool AllowFocus { get; set; }

        [JsonProperty("allowLocalStorage")]
        public bool AllowLocalStorage { get; set; }

        [JsonProperty("allowJobLoad")]
        public bool AllowJobLoad { get; set; }

        [JsonProperty("allowJobSave")]
        public bool AllowJobSave { get; set; }

        [JsonProperty("allowAdjustImage")]
        public bool AllowAdjustImage { get; set; }

        [JsonProperty("allowSoftOnline")]
        public bool AllowSoftOnline { get; set; }

        [JsonProperty("allowSwitchView")]
        public bool AllowSwitchView { get; set; }

        [JsonProperty("allowTrigger")]
        public bool AllowTrigger { get; set; }

        [JsonProperty("enableHttpImages")]
        public bool EnableHttpImages { get; set; }

        [JsonProperty("defaultColorScheme")]
        public string DefaultColorScheme { get; set; }

        /// <summary>
        /// Bounds for InactivityTimeout, 0 to 0x3c (60). The InactivityTimeout setter stores any
        /// value it is given.
        /// </summary>
        [JsonIgnore]
        public int MinimumInactivityTimeout
        {
            get
            {
                return 0;
            }
        }

        [JsonIgnore]
        public int MaximumInactivityTimeout
        {
            get
            {
                return 0x3c;
            }
        }

        [JsonProperty("inactivityTimeout")]
        public int InactivityTimeout { get; set; }

        /// <summary>
        /// Bounds for the port numbers, 1 to 0xffff (65535). PortNumber and SecurePortNumber store
        /// any value they are given.
        /// </summary>
        [JsonIgnore]
        public int MinimumPortNumber
        {
            get
            {
                return 1;
            }
        }

        [JsonIgnore]
        public int MaximumPortNumber
        {
            get
            {
                return 0xffff;
            }
        }

        [JsonProperty("port")]
        public int PortNumber { get; set; }

        [JsonProperty("securePort")]
        public int SecurePortNumber { get; set; }

        [JsonProperty("serverEnabled")]
        public bool ServerEnabled { get; set; }

        [JsonProperty("imageResolution")]
        public SolmetorImageResolution ImageResolution { get; set; }

        [JsonProperty("allowFilmstrip")]
        public bool AllowFilmstrip { get; set; }

        [JsonProperty("allowFilmstripSaveImage")]
        public bool AllowFilmstripSaveImage { get; set; }

        [JsonProperty("statusStyle")]
        public SolmetorStatusLevelStyle LedStyle { get; set; }

        /// <summary>
        /// The private properties still serialize through their JsonProperty attributes, but Equals
        /// leaves them out.
        /// </summary>
        [JsonProperty("allowProcessedImages")]
        private bool AllowProcessedImages { get; set; }

        [JsonProperty("serverConfigFile")]
        private string ServerConfigFile { get; set; }

        [JsonProperty("useTLS")]
        private bool UseTls { get; set; }
    }

    [Guid("33EDC955-31AB-4979-ACC8-1811CB11ECA5")]
    public static class SolmetorInSightPortsExtensions
    {
        /// <summary>
        /// Ftp and Telnet always read their configured ports. HmiServer and Https use the HMI ports
        /// only when HMI settings exist and the server is enabled, and every other case returns the
        /// enum's numeric value. For example, with the HMI server disabled, HmiServer returns
        /// (int)SolmetorInSightPorts.HmiServer.
        /// </summary>
        public static int GetPortNumber(this SolmetorInSightPorts port, SolmetorSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            int portNumber = (int) port;
            switch (port)
            {
                case SolmetorInSightPorts.Ftp:
                    return settings.NetworkSettings.FtpSettings.LocalPort;

                case SolmetorInSightPorts.Telnet:
                    return settings.NetworkSettings.TelnetPort;

                case SolmetorInSightPorts.HmiServer:
                    if ((settings.HmiSettings != null) && settings.HmiSettings.ServerEnabled)
                    {
                        portNumber = settings.HmiSettings.PortNumber;
                    }
                    break;

                case SolmetorInSightPorts.Https:
                    if ((settings.HmiSettings != null) && settings.HmiSettings.ServerEnabled)
                    {
                        portNumber = settings.HmiSettings.SecurePortNumber;
                    }
                    break;
            }
            return portNumber;
        }
    }
}
