using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Remote;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    /// <summary>
    /// Represents a subscription to a group of tags.
    /// </summary>
    internal sealed class TagGroupSubscription : ITagGroupSubscription
    {
        public TagGroupSubscription(Core.Tags.Internal.ITagManager tagManager, int id, string[] tagNames, ITagToWebHelper tagToWebHelper, ICpuScheduler cpuScheduler)
        {
            m_tagManager = tagManager;
            m_tagToWebHelper = tagToWebHelper;
            m_id = id;
            m_cpuScheduler = cpuScheduler;

            m_valueChangedEvents = new List<KeyValuePair<string, string>>();
            m_valueChangedReady = new ReaderWriterLockSlim();
            m_tags = new List<TagData>();
            // Assigning TagNames builds the TagData list, so the lock and tag list must exist
            // before this line.
            TagNames = tagNames;

            m_pendingEvents = new HashSet<string>();
            // Raw tag-change notifications are gathered into 100 ms batches on one dedicated
            // event-loop thread, so the batch handler below never runs concurrently with itself.
            m_eventProcesing = Observable.Using(CreateScheduler,
                scheduler => Observable.ObserveOn(
                    Observable.Buffer(
                        Observable.FromEventPattern<string>(
                            handler => TagValuesChanged += handler,
                            handler => TagValuesChanged -= handler)
                    , TimeSpan.FromMilliseconds(100), scheduler)
                , scheduler)
            ).Subscribe(e =>
            {
                foreach (var name in e)
                {
                    // Duplicate change notifications for the same tag within or across batches
                    // collapse to a single pending entry.
                    if (m_pendingEvents.Contains(name.EventArgs)) continue;
                    m_pendingEvents.Add(name.EventArgs);
                }

                // A batch that arrives while the client has not yet called Ready stays in
                // m_pendingEvents and is merged with later batches; nothing is sent until the next
                // batch after Ready, so delivery can lag by up to one buffer interval.
                if (!IsReady || !m_pendingEvents.Any()) return;
                IsReady = false;

                // The delivered names are kept so that Ready can release only the references
                // handed out in this delivery.
                m_changedTagValuesData = m_pendingEvents.ToArray();
                m_pendingEvents.Clear();

                Dictionary<string, object> values;
                lock (m_deliveryGate)
                {
                    if (m_disposed) return;
                    values = GetTagValues(m_changedTagValuesData);
                }
                OnChanged(values);
            });
        }

        /// <summary>
        /// Releases all resources  associated with the subscription.
        /// </summary>
        public void Dispose()
        {
            // Set first so change notifications raised while tags are being removed are ignored.
            m_disposed = true;
            // Removing every tag releases any large-value references still held for them.
            Remove(TagNames);
            m_eventProcesing?.Dispose();

            lock (m_deliveryGate)
            {
                m_valueChangedReady?.Dispose();
            }
        }

        /// <summary>
        /// Triggered any time the value of one or more tags in the tag group changes.
        /// </summary>
        public event EventHandler<Dictionary<string, object>> Changed;

        /// <summary>
        /// Triggered any time the value of one or more tags in the tag group changes.
        /// </summary>
        private event EventHandler<string> TagValuesChanged;

        /// <summary>
        /// Gets whether the subscription has data waiting to be delivered.
        /// </summary>
        public bool HasPendingTagValueChanges => m_pendingEvents.Count > 0;

        /// <summary>
        /// Gets the groups unique id.
        /// </summary>
        public int ID => m_id;

        /// <summary>
        /// Gets whether or not the group is currently in its ready state.
        /// When not in its ready state, the subscription should not attempt to send
        /// a subscription changed callback to the client.
        /// </summary>
        public bool IsReady { get; private set; }

        /// <summary>
        /// Gets the last keep alive received from a client.
        /// </summary>
        public DateTime LastKeepAlive { get; set; }

        /// <summary>
        /// Gets the names of the tags being watched by the group.
        /// </summary>
        public string[] TagNames
        {
            get { return m_tagNames; }
            private set
            {
                m_tagNames = value;
                UpdateTagSubscriptions(m_tagNames);
            }
        }

        private List<TagData> Tags => m_tags;

        public void Add(string[] tagNames)
        {
            // Duplicate names are passed through; UpdateTagSubscriptions adds a TagData only for
            // names not already tracked.
            TagNames = TagNames.Concat(tagNames).ToArray();
        }

        /// <summary>
        /// Triggers the subscription changed event, sending all the latest values to the client.
        /// Note that this does not check if the tag values have changed.
        /// </summary>
        public void ForceChanged()
        {
            // Every watched name is queued as changed, whether or not its value differs, so the
            // next batch delivers all values.
            foreach (var tagName in TagNames)
                SendValueChanged(tagName);
        }

        /// <summary>
        /// Gets the current data for a tag.
        /// </summary>
        /// <param name="tagName">The name of the tag to get data for.</param>
        /// <returns></returns>
        public object GetTagValue(string tagName)
        {
            return GetTagValue(GetTagData(tagName).Tag, false);
        }

        /// <summary>
        /// Marks a group as ready, allowing it to start sending subscription changed callbacks again.
        /// </summary>
        public void Ready()
        {
            // Releasing must happen before IsReady is set, so the next delivery cannot record new
            // references that this release would then drop.
            ReleaseDeliveredValues();
            IsReady = true;
        }

        /// <summary>
        /// Removes the given tags from the subscription.
        /// </summary>
        /// <param name="tagNames"></param>
        public void Remove(string[] tagNames)
        {
            TagNames = TagNames.Except(tagNames).ToArray();
        }

        /// <summary>
        /// Sets the value of a tag.
        /// </summary>
        /// <param name="tagName">The name of the tag to update</param>
        /// <param name="value">The new value to insert into the tag</param>
        public void SetTagValue(string tagName, object value)
        {
            var tag = GetTagData(tagName);

            // The handler is detached while writing so the client's own write does not come back
            // to it as a change notification.
            tag.ValueChanged -= Tag_ValueChanged;
            try
            {
                m_tagToWebHelper.SetTagValue(tag.Tag, value);
            }
            finally
            {
                tag.ValueChanged += Tag_ValueChanged;
            }
        }

        #region Helper methods

        private TagData GetTagData(string name)
        {
            if (name == null) throw new ArgumentNullException("name");

            m_valueChangedReady.EnterReadLock();

            try
            {
                var value = m_tags.FirstOrDefault(t => t.Name == name);

                if (value == null)
                    throw new ArgumentException($@"The tag ""{name}"" has not been found.", "name");

                return value;
            }
            finally
            {
                m_valueChangedReady.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the current value of a tag.
        /// </summary>
        /// <param name="tag">The tag to get the value of.</param>
        /// <returns>The value of the tag</returns>
        private object GetTagValue(ITag tag, bool storeReference)
        {
            var tagName = tag.Handle.Name;

            // Null values are returned without asking the helper for a web value, so no reference
            // is recorded for them.
            if (tag.GetValue() == null) return null;

            var value = m_tagToWebHelper.GetWebValue(tag, storeReference);

            // Each reference returned is remembered with its tag name so it can be released after
            // delivery or when the tag is dropped.
            if (value is Ref @ref)
            {
                var reference = new KeyValuePair<string, string>(tagName, @ref.Url);
                lock (m_valueChangedEvents)
                    m_valueChangedEvents.Add(reference);
            }

            return value;
        }

        private void OnChanged(Dictionary<string, object> values)
        {
            Changed?.Invoke(this, values);
        }

        private Dictionary<string, object> GetTagValues(IEnumerable<string> tagNames)
        {
            var values = new Dictionary<string, object>();

            m_valueChangedReady.EnterReadLock();
            try
            {
                // Only tags still in the subscription are included, so names removed since the
                // batch was taken are skipped; results are sorted by name.
                var tagData =
                    m_tags.Where(td => tagNames.Contains(td.Name)).OrderBy(td => td.Name);

                foreach (var td in tagData)
                {
                    var name = td.Name;
                    var value = GetTagValue(td.Tag, true);
                    values.Add(name, value);
                }
            }
            finally
            {
                m_valueChangedReady.ExitReadLock();
            }

            return values;
        }

        private void ReleaseDeliveredValues()
        {
            m_logger.Trace("Releasing delivered tag values.");

            lock (m_valueChangedEvents)
            {
                var references = m_valueChangedEvents.ToArray();

                for (var i = 0; i < references.Length; i++)
                {
                    var reference = references[i];
                    var tagName = reference.Key;
                    var url = reference.Value;

                    // Only references for tags in the last delivery are released; references for other
                    // tags stay until their tags are delivered or removed.
                    if (m_changedTagValuesData == null || !m_changedTagValuesData.Contains(tagName)) continue;

                    m_valueChangedEvents.Remove(reference);
                    m_tagToWebHelper.ReleaseWebValue(url);
                }
            }
        }

        private void UpdateTagSubscriptions(string[] tagNames)
        {
            if (tagNames == null) throw new ArgumentNullException(nameof(tagNames));

            m_valueChangedReady.EnterWriteLock();

            try
            {
                // Lazily evaluated; it is read only after the loop below has removed the stale
                // entries, which does not change the set of names to add.
                var namesToAdd = tagNames.Except(Tags.Select(t => t.Name));

                foreach (var data in Tags.ToArray())
                {
                    // Tags still named in the new list are kept with their existing TagData and
                    // event hookup.
                    if (tagNames.Any(n => n.Equals(data.Name))) continue;

                    // The handler is detached before disposal so a disposed tag raises no further
                    // notifications into this group.
                    data.ValueChanged -= Tag_ValueChanged;
                    Tags.Remove(data);
                    RemoveTagValueChanged(data.Name);
                    data.Dispose();
                }

                // Names with no matching tag in the tag manager are silently ignored, so
                // GetTagData will later throw for them.
                var tagsToAdd = m_tagManager.Tags.Where(t => namesToAdd.Contains(t.Handle.Name));

                foreach (var tag in tagsToAdd)
                {
                    var data = new TagData(tag);
                    data.ValueChanged += Tag_ValueChanged;
                    Tags.Add(data);
                }
            }
            finally
            {
                m_valueChangedReady.ExitWriteLock();
            }
        }

        private void RemoveTagValueChanged(string tagName)
        {
            lock (m_valueChangedEvents)
            {
                // A copy is iterated because matching entries are removed from the list during the
                // loop.
                var mapToArray = new KeyValuePair<string, string>[m_valueChangedEvents.Count];
                m_valueChangedEvents.CopyTo(mapToArray, 0);

                for (var i = 0; i < mapToArray.Length; i++)
                {
                    var value = mapToArray[i];
                    if (value.Key != tagName) continue;
                    m_valueChangedEvents.Remove(value);
                    m_logger.Debug("Releasing " + tagName + " with value: " + value.Value);
                    m_tagToWebHelper.ReleaseWebValue(value.Value);
                }
            }
        }

        private void SendValueChanged(string tagName)
        {
            if (m_disposed) return;

            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot cause a null reference.
            var handler = TagValuesChanged;
            handler?.Invoke(this, tagName);
        }

        private void Tag_ValueChanged(object sender, TagData.TagValueChangedEventArgs e)
        {
            SendValueChanged(e.TagName);
        }

        /// <summary>
        /// The event-loop thread is pinned to the cores given by the CPU scheduler.
        /// </summary>
        private Thread CreateThread(ThreadStart threadStart)
        {
            var thread = new ProcessorLockedThread(threadStart);
            thread.SetProcessorAffinityMask(m_cpuScheduler.CoresToUse);
            return thread.ManagedThread;
        }

        private EventLoopScheduler CreateScheduler()
        {
            return new EventLoopScheduler(CreateThread);
        }

        #endregion

        private readonly IDisposable m_eventProcesing;
        private readonly object m_deliveryGate = new object();
        private readonly List<KeyValuePair<string, string>> m_valueChangedEvents;
        private readonly ReaderWriterLockSlim m_valueChangedReady;
        private readonly Core.Tags.Internal.ITagManager m_tagManager;
        private readonly HashSet<string> m_pendingEvents;
        private readonly ITagToWebHelper m_tagToWebHelper;
        private readonly ICpuScheduler m_cpuScheduler;
        private bool m_disposed;
        private string[] m_tagNames;
        private string[] m_changedTagValuesData;
        private readonly int m_id;
        private readonly List<TagData> m_tags;

        #region Log Instance
        private static readonly ILogger m_logger = LogManager.GetLogger("Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.TagGroupSubscription");
        #endregion
    }
}
