// Stands in for the framework assembly UIAutomationProvider: its identity.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]
