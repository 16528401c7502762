using System.Reflection;

[assembly: AssemblyVersion("87.0.0.0")]
