/*
 * Keeps a browser tree of namespace, tag and function nodes under a single unlabeled root and
 * keeps it in step with tag and function add/delete notifications. PopulateChildren rebuilds the
 * whole tree from full lists, while the change handlers add or remove one node at a time by its
 * full name. Until loading finishes, changes are held in mUpdateQueue, and
 * TagMananger_FinishCreating applies them before marking startup complete and raising
 * StartupCompleted. mLockObject guards both the queue and mIsStartupComplete, so each change is
 * either queued or applied directly, never both.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Cognex.Designer.IDE.Internal.Services.Browser
{
    internal class BrowserRootNode : BrowserBaseNode, IDisposable
    {
        #region constants

        /// <summary>
        /// Together with mWithTags, decides which kinds of items PopulateChildren puts in the tree;
        /// change notifications are applied whatever these flags say.
        /// </summary>
        private readonly bool mWithFunctions;
        private readonly bool mWithTags;

        #endregion constants

        #region fields

        /// <summary>
        /// Holds add/remove requests that arrive before mIsStartupComplete is set; read and written
        /// only under mLockObject.
        /// </summary>
        private readonly Queue<LoadingNode> mUpdateQueue;
        private readonly object mLockObject;
        private bool mIsStartupComplete;
        private IDisposable mTagsChangedSubscription;
        private IDisposable mFunctionsChangedSubscription;
        private Action mStartupCompleted;
        private bool mIsEventMonitoring;

        #endregion fields

        /// <summary>
        /// Raised when the startup is complete.
        /// </summary>
        public event Action StartupCompleted
        {
            #region add
            add
            {
                Action initialValue, newValue;
                // Lock-free subscribe: if another thread replaced the delegate between the read
                // and the CompareExchange, the exchange fails and the combine is retried on the
                // fresh value, so no subscription is lost.
                do
                {
                    initialValue = mStartupCompleted;
                    newValue = (Action)Delegate.Combine(initialValue, value);
                }
                while (initialValue != Interlocked.CompareExchange(ref mStartupCompleted, newValue, initialValue));
            }
            #endregion add

            #region remove
            remove
            {
                // Same retry loop as add, so a concurrent add or remove cannot be overwritten.
                Action initialValue, newValue;
                do
                {
                    initialValue = mStartupCompleted;
                    newValue = (Action)Delegate.Remove(initialValue, value);
                }
                while (initialValue != Interlocked.CompareExchange(ref mStartupCompleted, newValue, initialValue));
            }
            #endregion remove
        }

        /// <summary>
        /// When false, the change handlers stop at the next event and drop the rest of their batch;
        /// the shutdown handler sets it false.
        /// </summary>
        public bool IsEventMonitoring
        {
            get { return mIsEventMonitoring; }
            set { mIsEventMonitoring = value; }
        }

        public bool StartupComplete
        {
            get { return mIsStartupComplete; }
        }

        /// <summary>
        /// The root is never shown with a label, so its text is always empty.
        /// </summary>
        public override Object Text
        {
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Walks the name segments from the root, reusing an existing child at each level and
        /// creating only the missing ones. For segments A, B, C where only A exists, it creates A.B
        /// and then A.B.C and returns the A.B.C node; an existing node is returned as it is, and no
        /// segments returns the root itself.
        /// </summary>
        public BrowserBaseNode AddChildByFullName(String path)
        {
            BrowserBaseNode current = this;
            String[] fields = GetNameSpaceList(path).ToArray();

            foreach (String field in fields)
            {
                BrowserBaseNode node = current.GetChildByName(field);

                if (node == null)
                {
                    // A top-level child's path is just its own segment; deeper ones join the
                    // parent's path with the namespace separator.
                    String fieldPath = (current == this) ? field : current.Path + KnownStrings.NamespaceSeparator + field;
                    node = AddImpl(fieldPath, current);
                }

                current = node;
            }

            return current;
        }

        /// <summary>
        /// IDisposable
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does nothing when no node has that full name.
        /// </summary>
        public void RemoveChildByFullName(String path)
        {
            BrowserBaseNode child = FindNodeByFullName(path);

            if (child != null)
            {
                child.Remove();
            }
        }

        /// <summary>
        /// See: http://msdn.microsoft.com/en-us/library/b1yfkh5e(v=vs.90).aspx.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose(false) releases nothing; the fields are nulled so a second Dispose call does
            // not dispose them twice.
            if (disposing)
            {
                if (mTagsChangedSubscription != null)
                {
                    mTagsChangedSubscription.Dispose();
                    mTagsChangedSubscription = null;
                }

                if (mFunctionsChangedSubscription != null)
                {
                    mFunctionsChangedSubscription.Dispose();
                    mFunctionsChangedSubscription = null;
                }

                Host.ApplicationShuttingDown -= OnApplicationShuttingDown;
            }
        }

        private void NotifyStartupCompleted()
        {
            // Copying to a local first means a handler removed on another thread cannot turn the
            // delegate null between the check and the call.
            Action handler = mStartupCompleted;

            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Chooses the node type for one path: an exact ordinal match among tags wins, then among
        /// functions, and otherwise a plain namespace node is made. Each call scans every tag and
        /// every function, and a missing manager is treated as no match.
        /// </summary>
        private BrowserBaseNode AddImpl(String fullPath, BrowserBaseNode parent)
        {
            BrowserBaseNode node = null;
            ITag tag = null;
            FunctionDescriptor func = null;

            ITagManager tagManager = Host.Tags;

            if (tagManager != null)
            {
                var tagWrapper = from t in tagManager.Tags where t.Handle.Name.Equals(fullPath, StringComparison.Ordinal) select t;
                tag = tagWrapper.FirstOrDefault();
            }

            IFunctionManager functionManager = Host.Functions;

            if (functionManager != null)
            {
                var funcWrapper = from f in functionManager.Functions where f.Name.Equals(fullPath, StringComparison.Ordinal) select f;
                func = funcWrapper.FirstOrDefault();
            }

            if (tag != null)
            {
                node = new BrowserTagNode(tag, parent, false);

                return node;
            }

            if (func != null)
            {
                node = new BrowserFunctionNode(func, parent, false);

                return node;
            }

            node = new NamespaceNode(fullPath, parent, false);

            return node;
        }

        private void ApplyQueueItems()
        {
            // The lock is held only to dequeue, and the item is applied outside it, so
            // notifications can keep being queued while a long queue is drained.
            while (true)
            {
                LoadingNode node;

                lock (mLockObject)
                {
                    if (mUpdateQueue.Count == 0)
                    {
                        return;
                    }

                    node = mUpdateQueue.Dequeue();
                }

                if (node.Add)
                {
                    // FunationDesc.Name is used for both tag and function entries, so they are
                    // added and removed by the same full-name lookup.
                    AddChildByFullName(node.FunationDesc.Name);
                }
                else
                {
                    RemoveChildByFullName(node.FunationDesc.Name);
                }
            }
        }

        private void OnApplicationShuttingDown(Object sender, EventArgs e)
        {
            IsEventMonitoring = false;
        }

        private void PopulateChildren(IEnumerable<FunctionDescriptor> functions, IEnumerable<ITag> tags)
        {
            // A full rebuild: old nodes are cleared before the current lists are wrapped, sorted
            // and added again.
            Children.Clear();

            List<BrowsableItemWrapper> datasToAdd = new List<BrowsableItemWrapper>();

            if (mWithFunctions)
            {
                datasToAdd.AddRange(from f in functions select new FunctionWrapper(f));
            }

            if (mWithTags)
            {
                datasToAdd.AddRange(from s in tags select new TagWrapper(s));
            }

            // The order comes from the wrappers' own comparison, which decides which item creates
            // each shared namespace node first.
            datasToAdd.Sort();

            foreach (BrowsableItemWrapper item in datasToAdd)
            {
                BrowserBaseNode parent = this;
                // Only the text before the last dot is the namespace; for Cam.Job.Run that is
                // Cam.Job, giving the segments Cam and Job. A name with no dot, or whose only dot
                // is at index 0, goes straight under the root.
                int lastDot = item.FullPath.LastIndexOf('.');

                if (lastDot > 0)
                {
                    string path = item.FullPath.Substring(0, lastDot);
                    string[] paths = path.Split('.');

                    path = null;

                    foreach (var name in paths)
                    {
                        if (path == null)
                        {
                            path = name;
                        }
                        else
                        {
                            path += KnownStrings.NamespaceSeparator + name;
                        }

                        // Reuses a namespace node made by an earlier item, so items with the same
                        // prefix share one branch.
                        parent = parent.GetChildByName(name) ?? new NamespaceNode(path, parent, false);
                    }
                }

                item.CreateNode(parent);
            }
        }

        private void ProcessTagsChanged(IEnumerable<EventPattern<TagsChangedEventArgs>> changedEvents)
        {
            foreach (EventPattern<TagsChangedEventArgs> events in changedEvents)
            {
                // If we are shutting down don't process the changed event.
                if (!IsEventMonitoring)
                {
                    return;
                }

                // Reading the flag and queueing happen under the same lock that
                // TagMananger_FinishCreating uses to set the flag, so a change can't be queued
                // after the final drain.
                lock (mLockObject)
                {
                    // Modes other than Added and Deleted are ignored.
                    if (events.EventArgs.Mode == ItemChangedMode.Added)
                    {
                        if (mIsStartupComplete)
                        {
                            AddChildByFullName(events.EventArgs.TagAddress);
                        }
                        else
                        {
                            mUpdateQueue.Enqueue(LoadingNode.CreateAddTag(events.EventArgs.Tag));
                        }
                    }
                    else if (events.EventArgs.Mode == ItemChangedMode.Deleted)
                    {
                        if (mIsStartupComplete)
                        {
                            RemoveChildByFullName(events.EventArgs.TagAddress);
                        }
                        else
                        {
                            mUpdateQueue.Enqueue(LoadingNode.CreateRemoveTag(events.EventArgs.Tag));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as ProcessTagsChanged, applied to function descriptors and keyed by the
        /// descriptor's name.
        /// </summary>
        private void ProcessFunctionsChanged(IEnumerable<EventPattern<FunctionDescriptorChangedEventArgs>> changedEvents)
        {
            foreach (EventPattern<FunctionDescriptorChangedEventArgs> events in changedEvents)
            {
                // If we are shutting down don't process the changed event.
                if (!IsEventMonitoring)
                {
                    return;
                }

                lock (mLockObject)
                {
                    if (events.EventArgs.Mode == ItemChangedMode.Added)
                    {
                        if (mIsStartupComplete)
                        {
                            AddChildByFullName(events.EventArgs.Descriptor.Name);
                        }
                        else
                        {
                            mUpdateQueue.Enqueue(LoadingNode.CreateAddFunction(events.EventArgs.Descriptor));
                        }
                    }
                    else if (events.EventArgs.Mode == ItemChangedMode.Deleted)
                    {
                        if (mIsStartupComplete)
                        {
                            RemoveChildByFullName(events.EventArgs.Descriptor.Name);
                        }
                        else
                        {
                            mUpdateQueue.Enqueue(LoadingNode.CreateRemoveFunction(events.EventArgs.Descriptor));
                        }
                    }
                }
            }
        }

        private void RefreshChildren()
        {
            // Unlike AddImpl, this does not check Host.Functions or Host.Tags for null. Both lists
            // are copied with ToList before the tree is rebuilt.
            PopulateChildren(Host.Functions.Functions.ToList(), Host.Tags.Tags.ToList());
        }

        /// <summary>
        /// Called once loading finishes. The first drain holds the lock only per dequeue so most queued items
        /// are applied while notifications can still be enqueued; the second drain under the lock
        /// catches anything queued meanwhile, and the flag is set inside the same lock so no item
        /// can be enqueued after the final drain and then be left unapplied.
        /// </summary>
        private void TagMananger_FinishCreating(Task task)
        {
            ApplyQueueItems();

            lock (mLockObject)
            {
                // C# lock is re-entrant, so ApplyQueueItems can lock mLockObject again on this
                // thread without deadlocking.
                ApplyQueueItems();

                mIsStartupComplete = true;
            }

            // Raised outside the lock so subscribers do not run while mLockObject is held.
            NotifyStartupCompleted();
        }

        /// <summary>
        /// Empty batches are skipped, so ProcessFunctionsChanged runs only when there are events.
        /// </summary>
        private void TagsCallback(IList<EventPattern<FunctionDescriptorChangedEventArgs>> changedEvents)
        {
            if (changedEvents.Count > 0)
            {
                ProcessFunctionsChanged(changedEvents);
            }
        }

        /// <summary>
        /// Empty batches are skipped here too, so ProcessTagsChanged runs only when there are
        /// events.
        /// </summary>
        private void TagsCallback(IList<EventPattern<TagsChangedEventArgs>> changedEvents)
        {
            if (changedEvents.Count > 0)
            {
                ProcessTagsChanged(changedEvents);
            }
        }
    }
}
