using System.ComponentModel;
using System.Composition;
using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core
{
  /// <summary>
  /// Implements the experimental settings.
  /// </summary>
  [Shared]
  [Export(typeof(ExperimentalSettings))]
  [DataContract(Name = nameof(ExperimentalSettings))]
  public class ExperimentalSettings : IProjectSetting
  {
    /// <summary>
    /// False by default, so documents load on start unless this is set.
    /// </summary>
    private bool shouldNotLoadDocsOnStart;
    /// <summary>
    /// Defaults to true, so services start without regard to their dependencies unless this is
    /// switched off.
    /// </summary>
    private bool shouldIgnoreServicesLoadOrder = true;
    /// <summary>
    /// Readonly with no setter, so this stays false for the object's life; deserialization can
    /// still write it through the DataMember property only if the serializer sets backing fields,
    /// which it does not for a get-only property.
    /// </summary>
    private readonly bool shouldLoadGroupsConcurrently;
    private bool shouldParallelLoadServices;
    private bool shouldBackgroundLoadTasks;
    private bool shouldParallelLoadTasks;
    /// <summary>
    /// -1 is the default; the value is passed on as stored, with no check on zero or negative
    /// numbers.
    /// </summary>
    private int maxDegreeOfParallelism = -1;

    /// <summary>
    /// Gets or sets a value indicating whether should NOT load documents after the application has started.
    /// </summary>
    [DataMember]
    public bool ShouldNotLoadDocsOnStart
    {
      get => shouldNotLoadDocsOnStart;
      set => shouldNotLoadDocsOnStart = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether should ignore services dependencies.
    /// Set to true only if all services are independent from each other.
    /// </summary>
    [DataMember]
    public bool ShouldIgnoreServicesLoadOrder
    {
      get => shouldIgnoreServicesLoadOrder;
      set => shouldIgnoreServicesLoadOrder = value;
    }

    /// <summary>
    /// Gets a value indicating whether apply load groups concurrently.
    /// </summary>
    [DataMember]
    public bool ShouldLoadGroupsConcurrently
    {
      // Get-only, yet marked as a DataMember, so it is written out but has no setter to read it
      // back through.
      get => shouldLoadGroupsConcurrently;
    }

    /// <summary>
    /// Gets or sets a value indicating whether load services concurrently in a group.
    /// </summary>
    [DataMember]
    public bool ShouldParallelLoadServices
    {
      get => shouldParallelLoadServices;
      set => shouldParallelLoadServices = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether load tasks in the background within the same service.
    /// </summary>
    [DataMember]
    public bool ShouldBackgroundLoadTasks
    {
      get => shouldBackgroundLoadTasks;
      set => shouldBackgroundLoadTasks = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether load tasks concurrently in the same service.
    /// </summary>
    [DataMember]
    public bool ShouldParallelLoadTasks
    {
      get => shouldParallelLoadTasks;
      set => shouldParallelLoadTasks = value;
    }

    /// <summary>
    /// Gets or sets the maximum number of parallel threads when in parallel mode.
    /// </summary>
    [DataMember]
    public int MaxDegreeOfParallelism
    {
      get => maxDegreeOfParallelism;
      set => maxDegreeOfParallelism = value;
    }

    /// <summary>
    /// Gets the setting name.
    /// </summary>
    public string Name { get => Resources.ExperimentalSettings; }

    /// <summary>
    /// Gets the required task feature to enable this tab.
    /// </summary>
    public string RequiredFeature => Resources.ExperimentalSettings;
  }
}
