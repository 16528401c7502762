namespace Cognex.Designer.Filmstrip.IDE
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Composition;
  using System.Linq;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Devices;
  using Cognex.Designer.Devices.Internal;
  using Cognex.Designer.Sequences.Internal;
  using Cognex.Extensions;
  using Cognex.Filmstrip;

  /// <summary>
  /// Implements <see cref="IAcquisitionSources"/> to provide a list of <see cref="AcquisitionSource"/> objects that offers insight into the available devices on a per task basis.
  /// </summary>
  public class TaskAcquisitionSources : IAcquisitionSources
  {
    private readonly Task task;
    private readonly IDeviceService deviceService;
    private readonly List<IAcquisitionBlock> acquisitionBlockList;
    private IEnumerable<IAcquisitionSource> value;
    private EventHandler changed;

    /// <summary>
    /// Initializes a new instance of the <see cref="TaskAcquisitionSources"/> class.
    /// </summary>
    /// <param name="task">The task on which to offer acquisition sources.</param>
    /// <param name="deviceService">A reference to the device service in order to get acquisition devices.</param>
    public TaskAcquisitionSources(Task task, IDeviceService deviceService)
    {
      this.task = task;
      this.deviceService = deviceService;
      this.acquisitionBlockList = new List<IAcquisitionBlock>();

      // A null task yields an object that never raises Changed and whose Value stays null.
      if (this.task != null)
      {
        (this.task as ProjectComponentContainer).CollectionChanged += this.OnTaskChildrenChanged;
        (this.task as ProjectComponentContainer).ChildComponents.OfType<IAcquisitionBlock>().ForEach(this.Add);
        // Computes the first list right away, so Value is ready as soon as the constructor
        // returns.
        this.OnTaskChildrenUpdate();
      }
    }

    /// <inheritdoc/>
    public IEnumerable<IAcquisitionSource> Value
    {
      get => this.value;
      private set => this.value = value;
    }

    /// <inheritdoc/>
    public event EventHandler Changed
    {
      // Lock-free add: the handler is recombined until no other thread has replaced the delegate
      // between the read and the swap.
      add
      {
        var handler = this.changed;
        EventHandler comparand;
        EventHandler newHandler;
        do
        {
          comparand = handler;
          newHandler = (EventHandler)Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange(ref this.changed, newHandler, comparand);
        }
        while ((object)handler != comparand);
      }

      // Same compare-and-swap loop as add, so a concurrent add is never lost by a remove.
      remove
      {
        var handler = this.changed;
        EventHandler comparand;
        EventHandler newHandler;
        do
        {
          comparand = handler;
          newHandler = (EventHandler)Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange(ref this.changed, newHandler, comparand);
        }
        while ((object)handler != comparand);
      }
    }

    /// <inheritdoc/>
    public void Dispose()
    {
      // Clear unhooks every block's device event before the task subscription is dropped, so no
      // stale handler keeps this object alive.
      this.Clear();
      this.acquisitionBlockList.Clear();

      if (this.task != null)
      {
        (this.task as ProjectComponentContainer).CollectionChanged -= this.OnTaskChildrenChanged;
      }
    }

    private void OnTaskChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          e.NewItems.OfType<IAcquisitionBlock>().ForEach(this.Add);
          break;
        // A reset carries no item lists, so every block is unhooked; blocks still present after
        // the reset are then hooked again.
        case NotifyCollectionChangedAction.Reset:
          this.Clear();
          this.acquisitionBlockList.Clear();
          (this.task as ProjectComponentContainer).ChildComponents.OfType<IAcquisitionBlock>().ForEach(this.Add);
          break;
        case NotifyCollectionChangedAction.Remove:
          e.OldItems.OfType<IAcquisitionBlock>().ForEach(this.Remove);
          break;
      }

      this.OnTaskChildrenUpdate();
    }

    private void Add(IAcquisitionBlock block)
    {
      this.acquisitionBlockList.Add(block);
      block.AcquisitionDevicesChanged += this.OnAcquisitionDevicesChanged;
    }

    private void Remove(IAcquisitionBlock block)
    {
      block.AcquisitionDevicesChanged -= this.OnAcquisitionDevicesChanged;
      this.acquisitionBlockList.Remove(block);
    }

    private void OnAcquisitionDevicesChanged(object sender, EventArgs e)
    {
      this.OnTaskChildrenUpdate();
    }

    private void Clear()
    {
      // Iterates over a copy because Remove changes the list while it is being walked.
      this.acquisitionBlockList.ToArray().ForEach(this.Remove);
    }

    /// <summary>
    /// Names with no matching device give null, and those are filtered out by the caller.
    /// </summary>
    private IAcquisitionDevice DeviceNameToAcquisitionDevice(string d) => (this.deviceService as IProjectComponentContainer).ChildComponents.OfType<IAcquisitionDevice>().FirstOrDefault(comp => comp.Name == d);

    private void OnTaskChildrenUpdate()
    {
      // The list is rebuilt from the task's current children, not from the tracked list; duplicate
      // names across blocks collapse into one source.
      var sources = (this.task as ProjectComponentContainer).ChildComponents.OfType<IAcquisitionBlock>().SelectMany(block => block.AcquisitionDeviceNames).Distinct().Select(this.DeviceNameToAcquisitionDevice).Where(d => d != null).Select(
        d => new AcquisitionSource(d.Name, d.ProductFamilyName, d.ModelName, d.Port)).OrderBy(source => source.Port).ToArray();

      // The new array is sorted before it is compared with the stored sorted value, field by field,
      // so two lists that differ only in order do not count as a change.
      Func<IAcquisitionSource, object> fields = source => new { source.Name, source.ProductFamilyName, source.ModelName, source.Port };
      if (this.value != null && sources.Select(fields).SequenceEqual(this.value.Select(fields)))
      {
        // The value has not changed, so there is no actual update.
        return;
      }

      // The already sorted array is stored as the value.
      this.Value = sources;

      // The delegate is copied first so that a concurrent remove cannot null it between the check
      // and the call.
      var handler = this.changed;
      handler?.Invoke(this, EventArgs.Empty);
    }
  }

  /// <summary>
  /// A factory that creates <see cref="IAcquisitionSources"/> for <see cref="Task"/> objects.
  /// </summary>
  [Shared]
  [Export(typeof(ITaskAcquisitionSourcesFactory))]
  public class TaskAcquisitionSourcesFactory : ITaskAcquisitionSourcesFactory
  {
    /// <summary>
    /// Reference to the project's device service.
    /// </summary>
    private readonly IDeviceService deviceService;

    /// <summary>
    /// Initializes a new instance of the <see cref="TaskAcquisitionSourcesFactory"/> class.
    /// </summary>
    /// <param name="deviceService">A reference to the project's device service.</param>
    [ImportingConstructor]
    public TaskAcquisitionSourcesFactory([Import] IDeviceService deviceService)
    {
      this.deviceService = deviceService;
    }

    /// <inheritdoc/>
    public IAcquisitionSources Create(Task task)
    {
      return new TaskAcquisitionSources(task, this.deviceService);
    }
  }
}
