// The display station's starts (part 452) create the framework's main screen TelvarenVisionView (part 021), which
// the library holds as internal; their exes are built beside the library, so it lets them see its internal types.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VisionView")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VisionViewPC")]
// The explorer's 32-bit process host (part 431) serves its proxy with the host classes of parts 430 and 431 and the
// remoting channel of part 241, which the library holds as internal.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cognex.Explorer.ProcHost32")]
// The designer's deployer (part 212) creates its internal exports (DeployerSystemInformation, DeployerFolders) and calls
// DeploymentRunner.FullDeploy, which are internal to the library.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cognex.Designer.Deployer")]
// The processor affinity tool's start (part 047) reads its options, settings and exit codes from the part's internal classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cognex.Designer.ProcessorAffinityTool")]
// The designer (part 189's Cognex.Designer.cs) starts with the part's internal SharedStartupInfo and saves its internal Settings.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cognex.Designer")]
// The project diff's starts (part 408) create the part's internal hosts (ProjectHost, ProgressReporter) and view models (DiffTreeViewModel, DiffSessionViewModel).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cognex.Designer.ProjectDiff")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cognex.Designer.ProjectDiffWpf")]
