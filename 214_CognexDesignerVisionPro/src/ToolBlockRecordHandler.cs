/*
 * Keeps a set of record tags in step with a tool block's last-run records, so that image and
 * graphics records can be handed on to those tags. CreateRecords reads the last-run record and
 * keeps only the Graphics and Image sub-records. It registers a tag for each new record key and
 * removes the tags whose keys no longer appear. ConfirmRecords then pushes each kept record into
 * its tag, cloning image content first when a copy is requested. Setting RecordTagNames adds or
 * removes tags directly by comparing the new names with the current record keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.VisionPro.Internal.ToolBlock;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.Designer.VisionPro
{
    /// <summary>
    /// Class that handles the ToolBlock Records.
    /// </summary>
    public partial class ToolBlockRecordHandler
    {
        private readonly VisionProToolBlock _toolBlock;
        /// <summary>
        /// Keyed by tag name, which is the record prefix plus the safe form of the record key,
        /// while _recordsTags is keyed by the raw record key.
        /// </summary>
        private readonly Dictionary<string, ICogRecord> _records = new Dictionary<string, ICogRecord>();
        // TagName => ToolBlockRecordTag
        private readonly Dictionary<string, RecordTag> _recordsTags = new Dictionary<string, RecordTag>();
        private string[] _recordTagNames;

        public ToolBlockRecordHandler(VisionProToolBlock block)
        {
            _toolBlock = block;
        }

        /// <summary>
        /// The currently confirmed records.
        /// </summary>
        public IReadOnlyDictionary<string, ICogRecord> CurrentRecords
        {
            get { return _records; }
        }

        /// <summary>
        /// The names of the Current Record Tags in the Sequence.
        /// </summary>
        public string[] RecordTagNames
        {
            // Returns the record keys as a fresh array, so callers can enumerate it while tags are
            // added or removed.
            get { return _recordsTags.Keys.ToArray(); }
            set
            {
                // The update runs before the assignment because it compares the new names with the
                // keys of the existing tags.
                RecordTags_Update(value);
                _recordTagNames = value;
            }
        }

        /// <summary>
        /// Passes the current records to their record tags and - if the background image and graphics are requested - clones the image contents first.
        /// </summary>
        /// <param name="graphicsType">Determines which and if Records should be generated.</param>
        public void ConfirmRecords(RecordGraphicsCreationType graphicsType)
        {
            if (graphicsType == RecordGraphicsCreationType.Disabled)
                return;

            foreach (var rec in _records)
            {
                if (graphicsType == RecordGraphicsCreationType.EnabledWithCopy)
                    DeepCloneIfICloneable(rec.Value);

                // Every record in _records has a tag, because CreateRecords registers any missing
                // one, so this lookup succeeds after that call.
                _recordsTags[rec.Value.RecordKey].UpdateRecordValue(rec.Value);
            }
        }

        /// <summary>
        /// Updates the _records with the Run Records and - if the graphics have to be created - also the Graphics Records.
        /// </summary>
        /// <param name="graphicsType">Determines which and if Records should be generated.</param>
        public void CreateRecords(RecordGraphicsCreationType graphicsType)
        {
            if (graphicsType == RecordGraphicsCreationType.Disabled)
                return;

            // Records from an earlier run are dropped, so GetRecord only sees this run's records.
            _records.Clear();

            // Begins with every known key, and each key seen in this run is struck off; the keys
            // that remain are removed after the loop. For example, tags A and B with a run
            // yielding A and C register C and remove B.
            var toBeInstantiated = new List<string>(_recordsTags.Keys);

            foreach (ICogRecord record in ((CogToolBase)_toolBlock.CurrentToolBlock).CreateLastRunRecord().SubRecords)
            {
                if (record.RecordUsage != CogRecordUsageConstants.Graphics && record.RecordUsage != CogRecordUsageConstants.Image)
                    continue;

                string tagName = $"{RECORD_PREFIX}{ObjectRegister.ConvertToSafeName(record.RecordKey)}";
                // Add throws if two record keys map to the same safe name.
                _records.Add(tagName, record);

                if (!_recordsTags.ContainsKey(record.RecordKey))
                    RegisterComponent(tagName, record.RecordKey, record);

                toBeInstantiated.Remove(record.RecordKey);
            }

            foreach (var srec in toBeInstantiated)
                RemoveToolBlockRecord(srec);
        }

        public ICogRecord GetRecord(string item)
        {
            // Expects a tag name, not a raw record key, and throws KeyNotFoundException if that
            // record was not kept in the last CreateRecords.
            return _records[item];
        }

        private void DeepCloneIfICloneable(ICogRecord r)
        {
            // Only content whose declared type is exactly ICogImage is replaced with the object
            // returned by Clone; graphics content is passed on as is.
            if (r.ContentType != typeof(ICogImage))
                return;

            ICloneable cloneable = r.Content as ICloneable;
            if (cloneable != null)
                r.Content = cloneable.Clone();
        }

        private void RegisterComponent(string tagName, string recordKey, ICogRecord rec)
        {
            RecordTag tag = new RecordTag(_toolBlock);
            // The component is registered with the host before it is added as a tag and stored
            // locally; RemoveToolBlockRecord undoes these steps in the reverse order.
            Host.Register.RegisterComponent(tag, tagName, _toolBlock);
            Host.Tags.AddTag(tag);
            _recordsTags.Add(recordKey, tag);
        }

        private void RecordTags_Update(string[] newTagNames)
        {
            IEnumerable<string> itemsToCreate = new List<string>();
            IEnumerable<string> itemsToRemove = new List<string>();
            if (newTagNames != null)
            {
                if (RecordTagNames != null)
                {
                    // Both sides are compared against a snapshot array taken before any removal,
                    // so changing _recordsTags in the loops below does not disturb them. For
                    // example, keys A and B with new names B and C remove A and create C.
                    itemsToCreate = newTagNames.Except(RecordTagNames);
                    itemsToRemove = RecordTagNames.Except(newTagNames);
                }
                else
                {
                    itemsToCreate = newTagNames;
                }
            }
            else if (RecordTagNames != null)
            {
                itemsToRemove = RecordTagNames;
            }
            else
            {
                return;
            }

            // Removals run before creations.
            foreach (var item in itemsToRemove)
            {
                RemoveToolBlockRecord(item);
            }

            foreach (var item in itemsToCreate)
            {
                RegisterComponent($"{RECORD_PREFIX}{ObjectRegister.ConvertToSafeName(item)}", item, null);
            }
        }

        private void RemoveToolBlockRecord(string recordKey)
        {
            // Throws KeyNotFoundException if no tag exists for the key.
            var record = _recordsTags[recordKey];
            Host.Tags.RemoveTag(record.Handle);
            Host.Register.RemoveComponent(record);
            _recordsTags.Remove(recordKey);
        }

    }
}
