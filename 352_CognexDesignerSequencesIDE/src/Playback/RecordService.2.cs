namespace Cognex.Designer.Sequences.IDE.Playback
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Sequences.Internal;
  using Cognex.Designer.Sequences.IDE;
  using Cognex.Designer.Sequences.IDE.Internal.Debugging;
  using Cognex.Designer.Utils;
  using Cognex.Diagnostics.Logging;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Composition;
  using System.Linq;
  using System;

  /// <summary>
  /// Provides a background service for recording sequences.
  /// </summary>
  [TypeName("Record")]
  [Layer(ApplicationLayer.Services, -500000)]
  public class RecordService : ApplicationService
  {
    public const string DisplayName = "RecordService";

    private static readonly ILogger log;

    private readonly IFrameCreator frameCreator;

    private readonly IResultProviderFactory resultProviderFactory;

    private readonly List<ISequenceResultsProvider> resultsProviders = new List<ISequenceResultsProvider>();

    /// <summary>
    /// Occurs when a task is being recording has been completed.
    /// </summary>
    public event EventHandler<RecordCompletedEventArgs> RecordCompleted;

    /// <summary>
    /// Gets the sequence service.
    /// </summary>
    private static SequenceService SequenceService { get; set; }

    static RecordService()
    {
      log = LogManager.GetLogger(typeof(RecordService));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RecordService" /> class.
    /// </summary>
    /// <param name="sequenceService">The sequence service.</param>
    /// <param name="resultProviderFactory">The result provider factory.</param>
    /// <param name="frameCreator">The frame creator.</param>
    public RecordService(SequenceService sequenceService, [Import(AllowDefault = true)] IResultProviderFactory resultProviderFactory, [Import(AllowDefault = true)] IFrameCreator frameCreator)
    {
      // Without both imports the service stays inert: no providers are created, no collection
      // events are observed, and OnStop clears an empty list.
      if (frameCreator != null && resultProviderFactory != null)
      {
        // The sequence service is kept in a static property, so the last constructed instance sets
        // it for all instances.
        RecordService.SequenceService = sequenceService;
        this.resultProviderFactory = resultProviderFactory;
        this.frameCreator = frameCreator;

        this.SubscribeForEvents();

        RecordService.SequenceService.CollectionChanged += this.ChildComponents_CollectionChanged;
      }
    }

    /// <summary>Called when the service starts running.</summary>
    protected override void OnStart()
    {
      if (this.frameCreator != null && this.resultProviderFactory != null)
      {
        RecordService.SequenceService.CollectionChanged -= this.ChildComponents_CollectionChanged;
        RecordService.SequenceService.CollectionChanged += this.ChildComponents_CollectionChanged;
        this.SubscribeForEvents();
      }
    }

    /// <summary>Called when the service stop running.</summary>
    protected override void OnStop()
    {
      if (this.frameCreator != null && this.resultProviderFactory != null)
      {
        RecordService.SequenceService.CollectionChanged -= this.ChildComponents_CollectionChanged;
      }

      this.ClearResultsProviders();
    }

    /// <summary>Called when the service names are being determined.</summary>
    /// <returns>
    /// The display name of the service.
    /// </returns>
    protected override string GetServiceName()
    {
      return Resources.Strings.RecordingDisplayNameService;
    }

    /// <summary>
    /// Subscribes to the relevant events.
    /// </summary>
    private void SubscribeForEvents()
    {
      // Providers are rebuilt from scratch on every call, so each one is unsubscribed and disposed
      // first to avoid duplicate ResultsChanged handlers.
      this.ClearResultsProviders();

      foreach (var task in RecordService.SequenceService.ChildComponents.OfType<Task>())
      {
        // The cast throws if the factory returns a provider that is not an
        // ISequenceResultsProvider.
        var provider = (ISequenceResultsProvider)this.resultProviderFactory.CreateResultsProviderFor(task);

        provider.ResultsChanged += this.RegisterResultProvider_ResultsChanged;

        this.resultsProviders.Add(provider);
      }
    }

    /// <summary>
    /// Clears all result providers.
    /// </summary>
    private void ClearResultsProviders()
    {
      foreach (var provider in this.resultsProviders)
      {
        provider.ResultsChanged -= this.RegisterResultProvider_ResultsChanged;
        provider.Dispose();
      }

      this.resultsProviders.Clear();
    }

    private void ChildComponents_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Any change to the child components, including removals, rebuilds the whole provider list
      // rather than adjusting it.
      this.SubscribeForEvents();
    }

    private void RegisterResultProvider_ResultsChanged(object sender, EventArgs e)
    {
      var provider = sender as ISequenceResultsProvider;

      if (provider == null)
      {
        return;
      }

      // Tasks are matched to results by name; SingleOrDefault throws if two tasks share the block
      // name, and that exception is not caught here.
      var task = RecordService.SequenceService.ChildComponents.OfType<Task>()
        .SingleOrDefault(t => t.Name == provider.Results.BlockName);

      // Recording happens only for a task that is recording and has a playback folder set;
      // otherwise the results are ignored.
      if (task == null || !task.IsRecording || task.PlaybackDirectory == null)
      {
        return;
      }

      // Failures while creating or writing the frame, or in event handlers, are logged rather than
      // thrown back into the results provider.
      try
      {
        var frame = this.frameCreator.CreateFrame(provider.Results);

        frame.Write();

        this.OnRecordCompleted(task, frame);
      }
      catch (Exception ex)
      {
        RecordService.log.ErrorException(Resources.Strings.GetPlaybackNameError, ex);
      }
    }

    /// <summary>
    /// Raise the <see cref="RecordCompleted" /> event.
    /// </summary>
    /// <param name="task">The task that was recorded.</param>
    /// <param name="frame">The created frame.</param>
    private void OnRecordCompleted(Task task, Frame frame)
    {
      // The handler field is read twice, so a handler removed on another thread between the check
      // and the call can cause a null reference.
      if (this.RecordCompleted != null)
      {
        this.RecordCompleted(this, new RecordCompletedEventArgs(task, frame));
      }
    }
  }
}
