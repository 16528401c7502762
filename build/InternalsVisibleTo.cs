// The display station's starts (part 452) create the framework's main screen TelvarenVisionView (part 021), which
// the library holds as internal; their exes are built beside the library, so it lets them see its internal types.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VisionView")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VisionViewPC")]
// The processor affinity tool's start (part 047) reads its options, settings and exit codes from the part's internal classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Cognex.Designer.ProcessorAffinityTool")]
