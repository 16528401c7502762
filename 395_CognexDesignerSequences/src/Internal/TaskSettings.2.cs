/*
 * Project setting for garbage collection, serialized by data contract, with defaults set in the
 * constructor. UpdateGcManagerValues pushes the stored values into the static GCManager. It turns
 * the two memory thresholds from percentages of physical memory into absolute amounts.
 */
using System.Runtime.Serialization;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal
{
  [DataContract(Name = "TaskSettings")]
  public sealed class TaskSettings : IProjectSetting
  {
    public TaskSettings()
    {
      BackgroundGarbageCollection = false;
      GarbageCollectionFrequency = 5;
      EnableDynamicGarbageCollection = false;
      LowMemoryUseThreshold = 50;
      HighMemoryUseThreshold = 75;
      GarbageCollectionEnabled = true;
    }
    
    [DataMember(Name = "Background")]
    public bool BackgroundGarbageCollection { get; set; }

    public string Name => Resources.Performance;
    public string RequiredFeature => Resources.NotCommercialEdition;

    /// <summary>
    /// IsRequired makes deserialization fail when this member is absent.
    /// </summary>
    [DataMember(Order = 1, IsRequired = true)]
    public int GarbageCollectionFrequency { get; set; }

    [DataMember(Order = 2, IsRequired = true)]
    public bool EnableDynamicGarbageCollection { get; set; }

    /// <summary>
    /// A byte allows 0 to 255, and nothing here limits it to 100.
    /// </summary>
    [DataMember(Order = 3, IsRequired = true)]
    public byte LowMemoryUseThreshold { get; set; }

    [DataMember(Order = 4, IsRequired = true)]
    public byte HighMemoryUseThreshold { get; set; }

    /// <summary>
    /// Not required, unlike members 1 to 4, so input without it still deserializes.
    /// </summary>
    [DataMember(Order = 10)]
    public bool GarbageCollectionEnabled { get; set; }
    
    public void UpdateGcManagerValues()
    {
      GCManager.GCInterval = GarbageCollectionFrequency;
      GCManager.Background = BackgroundGarbageCollection;
      GCManager.EnableDynamicGarbageCollection = EnableDynamicGarbageCollection;
      // For example, a PhysicalMemorySize of 16,000,000,000 and a threshold of 50 give 0.01 *
      // 16,000,000,000 * 50 = 8,000,000,000.
      GCManager.LowMemoryUseThreshold = (long)(0.01 * MemoryMonitor.PhysicalMemorySize * LowMemoryUseThreshold);
      GCManager.HighMemoryUseThreshold = (long)(0.01 * MemoryMonitor.PhysicalMemorySize * HighMemoryUseThreshold);
    }
  }
}
