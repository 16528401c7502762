/*
 * Holds a project's serializable garbage-collection settings: background mode, interval, dynamic
 * collection, and low and high memory-use thresholds given as percentages. UpdateGcManagerValues
 * copies them into the static GCManager, turning each percentage into an absolute share of
 * MemoryMonitor's physical memory size. The values take effect only when that method is called
 * after they are set or loaded.
 */
namespace Cognex.Designer.Sequences.Internal
{
	using System.Runtime.Serialization;
	using Cognex.Designer.Core.Internal;
	using Cognex.ServiceLocator;

	[DataContract(Name = "TaskSettings")]
	public sealed class TaskSettings : IProjectSetting
	{
		private bool backgroundGarbageCollection;
		private int garbageCollectionFrequency;
		private bool enableDynamicGarbageCollection;
		private byte lowMemoryUseThreshold;
		private byte highMemoryUseThreshold;
		private bool garbageCollectionEnabled;

		/// <summary>
		/// This member has no Order, so the data contract serializer writes it before the ordered
		/// members.
		/// </summary>
		[DataMember(Name = "Background")]
		public bool BackgroundGarbageCollection
		{
			get
			{
				return backgroundGarbageCollection;
			}
			set
			{
				backgroundGarbageCollection = value;
			}
		}

		public string Name
		{
			get
			{
				return global::Cognex.Designer.Sequences.Properties.Resources.Performance;
			}
		}

		public string RequiredFeature
		{
			get
			{
				return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(7154);
			}
		}

		/// <summary>
		/// IsRequired makes deserialization fail when this element is missing from stored data, and
		/// the next three members work the same way.
		/// </summary>
		[DataMember(Order = 1, IsRequired = true)]
		public int GarbageCollectionFrequency
		{
			get
			{
				return garbageCollectionFrequency;
			}
			set
			{
				garbageCollectionFrequency = value;
			}
		}

		[DataMember(Order = 2, IsRequired = true)]
		public bool EnableDynamicGarbageCollection
		{
			get
			{
				return enableDynamicGarbageCollection;
			}
			set
			{
				enableDynamicGarbageCollection = value;
			}
		}

		[DataMember(Order = 3, IsRequired = true)]
		public byte LowMemoryUseThreshold
		{
			get
			{
				return lowMemoryUseThreshold;
			}
			set
			{
				lowMemoryUseThreshold = value;
			}
		}

		[DataMember(Order = 4, IsRequired = true)]
		public byte HighMemoryUseThreshold
		{
			get
			{
				return highMemoryUseThreshold;
			}
			set
			{
				highMemoryUseThreshold = value;
			}
		}

		/// <summary>
		/// This member is not required, so stored data without it loads with the default false.
		/// </summary>
		[DataMember(Order = 10)]
		public bool GarbageCollectionEnabled
		{
			get
			{
				return garbageCollectionEnabled;
			}
			set
			{
				garbageCollectionEnabled = value;
			}
		}

		public void UpdateGcManagerValues()
		{
			GCManager.GCInterval = GarbageCollectionFrequency;
			GCManager.Background = BackgroundGarbageCollection;
			GCManager.EnableDynamicGarbageCollection = EnableDynamicGarbageCollection;
			// The threshold is a percentage of physical memory: with PhysicalMemorySize
			// 16,000,000,000 and a threshold of 25, the result is 0.01 × 16,000,000,000 × 25 =
			// 4,000,000,000, computed in double and truncated to long.
			GCManager.LowMemoryUseThreshold = (long)(0.01 * MemoryMonitor.PhysicalMemorySize * LowMemoryUseThreshold);
			GCManager.HighMemoryUseThreshold = (long)(0.01 * MemoryMonitor.PhysicalMemorySize * HighMemoryUseThreshold);
		}
	}
}
