// The display station's starts (part 452) create the framework's main screen TelvarenVisionView (part 021), which
// the library holds as internal; their exes are built beside the library, so it lets them see its internal types.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VisionView")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VisionViewPC")]
// The designer's deployer (part 212) creates its internal exports (DeployerSystemInformation, DeployerFolders) and calls
// DeploymentRunner.FullDeploy, which are internal to the library.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cognex.Designer.Deployer")]
