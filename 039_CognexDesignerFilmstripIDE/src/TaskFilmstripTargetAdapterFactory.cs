/*
 * Creates filmstrip targets for tasks by wrapping each task in a TaskFilmstripTargetAdapter. The
 * record service, sequence replayer factory and task acquisition sources factory arrive through
 * the importing constructor and go unchanged to every adapter built.
 */
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE;
using Cognex.Filmstrip;
using System.Composition;

namespace Cognex.Designer.Filmstrip.IDE
{
  [Export(typeof (TaskFilmstripTargetAdapterFactory))]
  public class TaskFilmstripTargetAdapterFactory
  {
    private readonly IRecordService recordService;
    private readonly ISequenceReplayerFactory sequenceReplayerFactory;
    private readonly ITaskAcquisitionSourcesFactory taskAcquisitionSourcesFactory;

    [ImportingConstructor]
    public TaskFilmstripTargetAdapterFactory(
      IRecordService recordService,
      ISequenceReplayerFactory sequenceReplayerFactory,
      ITaskAcquisitionSourcesFactory taskAcquisitionSourcesFactory)
    {
      // InitializeRuntime runs before the fields are assigned.
      InitializeRuntime();
      this.recordService = recordService;
      this.sequenceReplayerFactory = sequenceReplayerFactory;
      this.taskAcquisitionSourcesFactory = taskAcquisitionSourcesFactory;
    }

    public IFilmstripTarget CreateFilmstripTarget(ITaskFilmstripTarget task)
    {
      // Each call builds a new adapter, so two calls for the same task give two separate adapters
      // that share the same three services.
      return (IFilmstripTarget) new TaskFilmstripTargetAdapter(task, this.recordService, this.sequenceReplayerFactory, this.taskAcquisitionSourcesFactory);
    }

    internal static void InitializeRuntime()
    {
      CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.MjhV78fzeudoJ();
    }
  }
}
