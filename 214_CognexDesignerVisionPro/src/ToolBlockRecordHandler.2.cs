/*
 * Keeps two maps for a vision tool block: records from its last run, keyed by "Ins" plus a
 * safe-converted name, and registered RecordTag components, keyed by the raw record key.
 * CreateRecords rebuilds the record map from the block's last-run record. It registers tags for
 * new keys and unregisters tags whose keys no longer appear. ConfirmRecords then pushes each
 * stored record into its tag, first cloning image content when asked. Setting RecordTagNames adds
 * and removes tags directly, with no records, and CreateRecords must run before ConfirmRecords so
 * that every stored record has a tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.Designer.VisionPro.Internal.ToolBlock;

namespace Cognex.Designer.VisionPro
{
    /// <summary>
    /// Class handling the creating and confirming of record tags
    /// </summary>
    public class ToolBlockRecordHandler
    {
        private readonly VisionProToolBlock owner;
        /// <summary>
        /// Keys here take the "Ins"-prefixed safe form that GetRecord expects, while the tags map
        /// uses the unconverted record key.
        /// </summary>
        private readonly Dictionary<string, ICogRecord> records = new Dictionary<string, ICogRecord>();
        private readonly Dictionary<string, RecordTag> tags = new Dictionary<string, RecordTag>();
        private string[] names;

        public ToolBlockRecordHandler(VisionProToolBlock block)
        {
            this.owner = block;
        }

        /// <summary>
        /// The current records from the matching ToolBlock instance
        /// </summary>
        public IReadOnlyDictionary<string, ICogRecord> CurrentRecords
        {
            get { return records; }
        }

        /// <summary>
        /// The getter returns a fresh copy of the tag keys, so the setter compares the new names
        /// against the tags that exist now, not against the last array assigned.
        /// </summary>
        public string[] RecordTagNames
        {
            get
            {
                return this.tags.Keys.ToArray();
            }
            set
            {
                names = value;
                UpdateTags(value);
            }
        }

        /// <summary>
        /// Confirms the records
        /// </summary>
        public void ConfirmRecords(RecordGraphicsCreationType graphicsType)
        {
            if (graphicsType == RecordGraphicsCreationType.Disabled)
            {
                return;
            }

            foreach (var record in records)
            {
                // Only the enum's default value triggers cloning; other values that are not
                // Disabled just update the tags.
                if (graphicsType == default(RecordGraphicsCreationType))
                {
                    // reconstruct the CogRecord in case recreations of the images are needed (like 2D graphics)
                    ConfirmRecord(record.Value);
                }

                // Throws KeyNotFoundException if a record's key has no tag; CreateRecords prevents
                // this by registering a tag for each record it stores.
                this.tags[record.Value.RecordKey].UpdateRecordValue(record.Value);
            }
        }

        /// <summary>
        /// Creates all visble records and updates the tags with them
        /// </summary>
        public void CreateRecords(RecordGraphicsCreationType graphicsType)
        {
            if (graphicsType == RecordGraphicsCreationType.Disabled)
            {
                return;
            }

            records.Clear();

            // Starts as every existing tag key, and each key seen in the last run is struck off,
            // leaving only stale tags to remove.
            var remaining = new List<string>(this.tags.Keys);

            foreach (ICogRecord record in owner.CurrentToolBlock.CreateLastRunRecord().SubRecords)
            {
                // Sub-records with any other usage value are skipped, so they get neither a record
                // entry nor a tag.
                if (record.RecordUsage != (CogRecordUsageConstants)6 &&
                    record.RecordUsage != (CogRecordUsageConstants)5)
                {
                    continue;
                }

                var name = "Ins" + Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.ConvertToSafeName(record.RecordKey);

                // Add throws if two record keys convert to the same safe name.
                records.Add(name, record);

                if (!tags.ContainsKey(record.RecordKey))
                {
                    UpdateRecordTag(name, record.RecordKey, record);
                }

                remaining.Remove(record.RecordKey);
            }

            // now remove any tags whose records are gone
            foreach (var key in remaining)
            {
                RemoveRecordTag(key);
            }
        }

        /// <summary>
        /// Gets a record matching the passed in name.
        /// </summary>
        public ICogRecord GetRecord(string item)
        {
            return this.records[item];
        }

        private void ConfirmRecord(ICogRecord r)
        {
            var clonedable = r.Content as ICloneable;
            // Clones only when the declared content type is exactly ICogImage and the content
            // implements ICloneable; otherwise the content is left as it is.
            if (r.ContentType != typeof(ICogImage) || clonedable == null)
            {
                return;
            }

            r.Content = clonedable.Clone();
        }

        private void UpdateRecordTag(string name, string recordKey, ICogRecord record)
        {
            // UpdateTags passes a null record, and this method never reads the record argument;
            // tags receive values later through ConfirmRecords.
            var tag = new RecordTag(owner);

            Core.Internal.Host.Register.RegisterComponent(tag, name, owner);
            Core.Internal.Host.Tags.AddTag(tag, default(Cognex.Designer.Core.Tags.TagCreationOption));

            tags.Add(recordKey, tag);
        }

        /// <summary>
        /// Updates the record tags names.
        /// </summary>
        private void UpdateTags(string[] tagNames)
        {
            // Both start empty, so a first assignment only adds tags. For example, with existing
            // tags {A,B} and new names {B,C}, A is removed and C is added.
            IEnumerable<string> exclude = new List<string>();
            IEnumerable<string> include = new List<string>();

            if (tagNames != null)
            {
                if (RecordTagNames != null)
                {
                    include = tagNames.Except(RecordTagNames);
                    exclude = RecordTagNames.Except(tagNames);
                }
                else
                {
                    include = tagNames;
                }
            }
            else
            {
                if (RecordTagNames == null)
                {
                    return;
                }

                exclude = RecordTagNames;
            }

            foreach (var n in exclude)
            {
                RemoveRecordTag(n);
            }

            foreach (string name in include)
            {
                UpdateRecordTag($"Ins{Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.ConvertToSafeName(name)}", name, null);
            }
        }

        private void RemoveRecordTag(string name)
        {
            // Throws if the name has no tag; callers pass only keys taken from the tags map.
            var tag = tags[name];
            Core.Internal.Host.Tags.RemoveTag(tag.Handle);
            Core.Internal.Host.Register.RemoveComponent(tag);
            tags.Remove(name);
        }
    }
}
