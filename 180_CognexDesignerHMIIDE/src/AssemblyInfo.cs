using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: ComVisible(true)]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyProduct("Cognex VisionPro")]
[assembly: AssemblyTrademark("CVP")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyInformationalVersion("7.0.0.0")]
