// The library's informational version, which the designer reads as its display version (SystemInformationBase, part
// 223, refuses to start without one). Taken from the designer's part 180 (AssemblyInfo.cs), the one designer assembly
// info of the sources; that file stays out of the library for its other attributes, which other parts give too.
[assembly: System.Reflection.AssemblyInformationalVersion("7.0.0.0")]
