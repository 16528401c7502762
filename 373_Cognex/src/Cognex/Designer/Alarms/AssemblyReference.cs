			using System.Collections.Concurrent;
			using System.Reflection;
			using System.Security;

			namespace Cognex.Designer.Alarms { public abstract class AssemblyReference {

			/// <summary>
			/// A static reference to the this Assembly.
			/// </summary>
			public static readonly Assembly
			Get;

			/// <summary>
			/// Runs once before the first access to Get, so every caller sees the same assembly.
			/// </summary>
			static AssemblyReference()
			{
				Get = Assembly.GetExecutingAssembly();
			}

			}}
