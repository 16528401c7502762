/*
 * Keeps a set of named tags from a tag manager in step with a web client and delivers batches of
 * their web values through one Changed event. Each TagData's ValueChanged is turned into the
 * private TagValueChanged event. An Rx pipeline buffers those names in 100 ms windows on its own
 * event-loop thread and gathers them in pendingTagNames. A batch is sent only while IsReady is
 * true, and sending clears it, so the consumer must call Ready after each Changed (and once before
 * the first) to get the next one. Ready also releases the referenced web values handed out in the
 * previous batch.
 */
namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Reactive;
	using global::System.Reactive.Concurrency;
	using global::System.Reactive.Linq;
	using global::System.Threading;

	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal.Process;
	using Cognex.Designer.Core.Tags;
	using Cognex.Designer.Core.Tags.Internal;
	using Cognex.Designer.Implementation.Threading;
	using Cognex.Designer.Remote;
	using Cognex.Diagnostics.Logging;

	internal sealed class TagGroupSubscription : ITagGroupSubscription
	{
		private static readonly ILogger Logger = LogManager.GetLogger($"{typeof(TagGroupSubscription).FullName}");

		private readonly IDisposable subscription;
		/// <summary>
		/// Pairs of tag name and Ref URL handed out by GetWebValue, kept so they can later be freed
		/// through ReleaseWebValue; a tag may have several entries.
		/// </summary>
		private readonly List<KeyValuePair<string,string>> webValueReferences = new List<KeyValuePair<string, string>>();
		private readonly ReaderWriterLockSlim tagDataLock = new ReaderWriterLockSlim();
		private readonly object deliveryGate = new object();
		private readonly ITagManager tagManager;
		/// <summary>
		/// A set, so a tag that changes many times before delivery is sent once.
		/// </summary>
		private readonly HashSet<string> pendingTagNames = new HashSet<string>();
		private readonly ITagToWebHelper tagToWebHelper;
		private readonly ICpuScheduler cpuScheduler;
		private bool disposed;
		private string[] tagNames;
		/// <summary>
		/// Names in the last delivered batch; ReleaseSentWebValues frees only references belonging
		/// to these.
		/// </summary>
		private string[] sentTagNames;
		private readonly int id;
		/// <summary>
		/// Starts false, so nothing is delivered until Ready is first called.
		/// </summary>
		private bool isReady;
		private DateTime lastKeepAlive;
		private readonly List<TagData> subscribedTags = new List<TagData>();

		public TagGroupSubscription(ITagManager tagManager, int id, string[] tagNames, ITagToWebHelper tagToWebHelper, ICpuScheduler cpuScheduler)
		{
			this.tagManager = tagManager;
			this.tagToWebHelper = tagToWebHelper;
			this.cpuScheduler = cpuScheduler;
			this.id = id;
			// Goes through the setter so UpdateTagData creates and hooks the TagData objects; a
			// null array throws ArgumentNullException here.
			this.TagNames = tagNames;
			// Observable.Using creates the event-loop scheduler for this subscription and disposes
			// it, along with its thread, when the subscription is disposed.
			this.subscription = Observable.Using(() =>
				{
					return new EventLoopScheduler(new Func<ThreadStart,Thread>(this.CreateSchedulerThread));
				}, (EventLoopScheduler lp) =>
				{
					// Buffer emits a list on the loop thread every 100 ms, including empty lists
					// when nothing changed.
					return Observable.FromEventPattern<string>(delegate(EventHandler<string> h)
					{
						this.TagValueChanged += h;
					}, delegate(EventHandler<string> h)
					{
						this.TagValueChanged -= h;
					}).Buffer(TimeSpan.FromMilliseconds(100.0), lp).ObserveOn(lp);
				}).Subscribe(delegate(IList<EventPattern<string>> a)
			{
				foreach (EventPattern<string> current in a)
				{
					string eventArgs = current.EventArgs;
					// Names build up across windows while not ready; for example, tag A changing
					// in three windows before Ready is still held once.
					bool flag = !this.pendingTagNames.Contains(eventArgs);
					if (flag)
					{
						this.pendingTagNames.Add(eventArgs);
					}
				}
				// Pending names from earlier windows go out with the first window after Ready,
				// even if that window is empty.
				bool flag2 = this.IsReady && this.pendingTagNames.Any<string>();
					if (flag2)
					{
						// Cleared before reading values so no further batch is sent until the
						// consumer calls Ready.
						this.IsReady = false;
						this.sentTagNames = Enumerable.ToArray<string>(this.pendingTagNames);
						this.pendingTagNames.Clear();
						Dictionary<string, object> values;
						lock (this.deliveryGate)
						{
							// Dispose sets disposed and then takes deliveryGate to dispose
							// tagDataLock, so checking inside the gate stops a read from starting
							// after that.
							if (this.disposed) return;
							values = this.GetTagValues(this.sentTagNames);
						}
						// Raised outside deliveryGate, so handlers do not run while holding it.
						this.OnChanged(values);
					}
				});
		}

		public event EventHandler<Dictionary<string,object>> Changed;

		private event EventHandler<string> TagValueChanged;

		public bool HasPendingTagValueChanges
		{
			get
			{
				return this.pendingTagNames.Count > 0;
			}
		}

		public int ID
		{
			get
			{
				return this.id;
			}
		}

		public bool IsReady
		{
			get
			{
				return this.isReady;
			}
			private set
			{
				this.isReady = value;
			}
		}

		public DateTime LastKeepAlive
		{
			get
			{
				return this.lastKeepAlive;
			}
			set
			{
				this.lastKeepAlive = value;
			}
		}

		public string[] TagNames
		{
			get
			{
				return this.tagNames;
			}
			private set
			{
				this.tagNames = value;
				this.UpdateTagData(this.tagNames);
			}
		}

		private List<TagData> GetSubscribedTags()
		{
			return this.subscribedTags;
		}

		public void Add(string[] tagNames)
		{
			// Concat may repeat names in the array, but UpdateTagData creates TagData only for
			// names not yet subscribed.
			this.TagNames = this.TagNames.Concat(tagNames).ToArray<string>();
		}

		public void Dispose()
		{
			this.disposed = true;
			// Unhooks and disposes every TagData and releases their references before the pipeline
			// is torn down.
			this.Remove(this.TagNames);
			bool flag2 = this.subscription != null;
			if (flag2)
			{
				this.subscription.Dispose();
			}
			bool flag = this.tagDataLock != null;
			if (flag)
			{
				lock (this.deliveryGate)
				{
					this.tagDataLock.Dispose();
				}
			}
		}

		public void ForceChanged()
		{
			// Each name is raised separately, but the buffer merges them into one batch; this does
			// nothing after disposal.
			string[] array = this.TagNames;
			for (int i = 0; i < array.Length; i++)
			{
				string tagName = array[i];
				this.RaiseTagValueChanged(tagName);
			}
		}

		public object GetTagValue(string tagName)
		{
			TagData tagData = this.GetTagData(tagName);
			// Passes storeReference false, yet a Ref result is still recorded in
			// webValueReferences.
			return this.GetWebValue(tagData.Tag, false);
		}

		public void Ready()
		{
			// Frees references from the last batch before allowing the next one, so released
			// values are never part of a pending delivery.
			this.ReleaseSentWebValues();
			this.IsReady = true;
		}

		public void Remove(string[] tagNames)
		{
			// Except also drops duplicate names, and names not subscribed are ignored.
			this.TagNames = this.TagNames.Except(tagNames).ToArray<string>();
		}

		public void SetTagValue(string tagName, object value)
		{
			TagData tagData = this.GetTagData(tagName);
			// Detached while writing so a value set from the web is not echoed back as a change;
			// the finally block reattaches it even if the write throws.
			tagData.ValueChanged -= new EventHandler<TagData.TagValueChangedEventArgs>(this.OnTagDataValueChanged);
			try
			{
				this.tagToWebHelper.SetTagValue(tagData.Tag, value);
			}
			finally
			{
				tagData.ValueChanged += new EventHandler<TagData.TagValueChangedEventArgs>(this.OnTagDataValueChanged);
			}
		}

		private TagData GetTagData(string tagName)
		{
			bool flag = tagName == null;
			if (flag)
			{
				throw new ArgumentNullException("tagName");
			}
			this.tagDataLock.EnterReadLock();
			TagData result;
			try
			{
				// Linear search by exact name; unknown names throw ArgumentException.
				TagData tagData = this.GetSubscribedTags().FirstOrDefault((TagData t) => t.Name == tagName);
				bool flag2 = tagData == null;
				if (flag2)
				{
					throw new ArgumentException("Tag name '" + tagName + "' does not belong to this subscription.", "tagName");
				}
				result = tagData;
			}
			finally
			{
				this.tagDataLock.ExitReadLock();
			}
			return result;
		}

		private object GetWebValue(ITag tag, bool storeReference)
		{
			// A null tag value maps to null without calling the helper or recording a reference.
			bool flag = tag.GetValue() == null;
			object result;
			if (flag)
			{
				result = null;
			}

			else
			{
				string name = tag.Handle.Name;
				object webValue = this.tagToWebHelper.GetWebValue(tag, storeReference);
				bool flag2 = webValue is Ref;
				if (flag2)
				{
					KeyValuePair<string, string> item = new KeyValuePair<string, string>(name, ((Ref)webValue).Url);
					lock (this.webValueReferences)
					{
						this.webValueReferences.Add(item);
					}
				}
				result = webValue;
			}
			return result;
		}

		private void OnChanged(Dictionary<string,object> values)
		{
			this.Changed?.Invoke(this, values);
		}

		private void RaiseTagValueChanged(string tagName)
		{
			bool flag = this.disposed;
			if (!flag)
			{
				EventHandler<string> handler = this.TagValueChanged;
				if (handler != null)
				{
					handler(this, tagName);
				}
			}
		}

		private Dictionary<string, object> GetTagValues(IEnumerable<string> tagNames)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			this.tagDataLock.EnterReadLock();
			try
			{
				// Only subscribed names appear, ordered by name; requested names that are no
				// longer subscribed are left out.
				foreach (TagData current in this.GetSubscribedTags().Where((TagData td) => tagNames.Contains(td.Name)).OrderBy((TagData td) => td.Name))
				{
					string name = current.Name;
					object value = this.GetWebValue(current.Tag, true);
					dictionary.Add(name, value);
				}
			}
			finally
			{
				this.tagDataLock.ExitReadLock();
			}
			return dictionary;
		}

		private void ReleaseSentWebValues()
		{
			TagGroupSubscription.Logger.Trace("Web Service: Clearing old tag value references");
			lock (this.webValueReferences)
			{
				KeyValuePair<string,string>[] array = this.webValueReferences.ToArray();
				for (int i = 0; i < array.Length; i++)
				{
					KeyValuePair<string, string> keyValuePair = array[i];
					string value = keyValuePair.Value;
					// References for tags outside the last sent batch stay until that tag is
					// unsubscribed.
					bool flag2 = this.sentTagNames != null && this.sentTagNames.Contains(keyValuePair.Key);
					if (flag2)
					{
						this.webValueReferences.Remove(keyValuePair);
						this.tagToWebHelper.ReleaseWebValue(value);
					}
				}
			}
		}

		private void ReleaseWebValues(string tagName)
		{
			lock (this.webValueReferences)
			{
				// Copied to an array first so entries can be removed from the list while
				// iterating.
				KeyValuePair<string, string>[] array = this.webValueReferences.Where((KeyValuePair<string, string> k) => k.Key == tagName).ToArray<KeyValuePair<string, string>>();
				for (int i = 0; i < array.Length; i++)
				{
					KeyValuePair<string, string> keyValuePair = array[i];
					TagGroupSubscription.Logger.Debug("Web Service: Clearing old tag value reference for tag " + tagName + ", value: " + keyValuePair.Value);
					this.webValueReferences.Remove(keyValuePair);
					this.tagToWebHelper.ReleaseWebValue(keyValuePair.Value);
				}
			}
		}

		private void OnTagDataValueChanged(object sender, TagData.TagValueChangedEventArgs e)
		{
			this.RaiseTagValueChanged(e.TagName);
		}

		private Thread CreateSchedulerThread(ThreadStart start)
		{
			ProcessorLockedThread thread = new ProcessorLockedThread(start);
			// Restricts the event-loop thread to the cores chosen by the CPU scheduler.
			thread.SetProcessorAffinityMask(this.cpuScheduler.CoresToUse);
			return thread.ManagedThread;
		}

		private void UpdateTagData(string[] tagNames)
		{
			bool flag = tagNames == null;
			if (flag)
			{
				throw new ArgumentNullException("tagNames");
			}

			this.tagDataLock.EnterWriteLock();
			try
			{
				// Example: subscribed {A, B} and new names {B, C} removes A, keeps B and creates
				// C.
				IEnumerable<string> newTagNames = tagNames.Except(from t in this.GetSubscribedTags() select t.Name);
				TagData[] array = this.GetSubscribedTags().ToArray();
				for (int i = 0; i < array.Length; i++)
				{
					TagData tagData = array[i];
					bool flag2 = !Enumerable.Any<string>(tagNames, (string n) => n.Equals(tagData.Name));
					if (flag2)
					{
						tagData.ValueChanged -= new EventHandler<TagData.TagValueChangedEventArgs>(this.OnTagDataValueChanged);
						this.GetSubscribedTags().Remove(tagData);
						this.ReleaseWebValues(tagData.Name);
						tagData.Dispose();
					}
				}

				// Names with no matching tag in the manager are skipped but stay in TagNames, so
				// later GetTagData calls for them throw.
				var addedTags =
					from t in this.tagManager.Tags
					where newTagNames.Contains(t.Handle.Name)
					select new TagData(t);

				foreach (TagData current in addedTags)
				{
					current.ValueChanged += new EventHandler<TagData.TagValueChangedEventArgs>(this.OnTagDataValueChanged);
					this.GetSubscribedTags().Add(current);
				}
			}
			finally
			{
				this.tagDataLock.ExitWriteLock();
			}
		}
	}
}
