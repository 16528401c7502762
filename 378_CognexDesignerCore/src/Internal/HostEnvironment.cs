namespace Cognex.Designer.Core.Internal
{
#region Imports

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using NLog;

#endregion

	/// <summary>
	/// This class provides access to host environment specific data
	/// </summary>
	public static class HostEnvironment
	{
		#region Fields
		/// <summary>
		/// Indicate to convert %PROJECT_PATH% on install sever 
		/// </summary>
		public const string ProjectPathVariable = "%PROJECT_PATH%";

		/// <summary>
		/// filed for back default folder 
		/// </summary>
		private static readonly string defaultFolder;

		/// <summary>
		/// Current logger
		/// </summary>
		private static readonly Logger Logger = SystemLog.GetCurrentClassLogger();

		/// <summary>
		/// Used to replace variable with actual path
		/// </summary>
		private static readonly Dictionary<string, string> specialFolders = new Dictionary<string, string>();

		/// <summary>
		/// Save project path.
		/// </summary>
		private static string projectPath;

		/// <summary>
		/// Save status if it is runtime mode
		/// </summary>
		private static bool runtimeMode = false;

		/// <summary>
		/// Local database path.
		/// </summary>
		private static string localDatabasePath;

		/// <summary>
		/// Save indicator if windowed mode.
		/// </summary>
		private static bool isWindowedMode = false;

		/// <summary>
		/// Roaming application data path.
		/// </summary>
		private static string roamingUserFolder;

		/// <summary>
		/// RunTime Screen Scaling
		/// </summary>
		private static RuntimeScreenScale runTimeScaling;
		#endregion

		#region Constructors


		/// <summary>
		/// Initializes static members of the <see cref = "HostEnvironment" /> class. 
		/// </summary>
		static HostEnvironment()
		{
			// Goes through the setter, so the %PROJECT_PATH% entry is in the table from the start,
			// holding an empty string until a real project path is set.
			ProjectPath = string.Empty;

			defaultFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Cognex");

			string[] variableNames = Enum.GetNames(typeof(Environment.SpecialFolder));

			for (int index = 0; index < variableNames.Length; index++)
			{
				Environment.SpecialFolder tmpVariable;

#pragma warning disable S108 // Nested blocks of code should not be left empty
				if (!Enum.TryParse<Environment.SpecialFolder>(variableNames[index], out tmpVariable))
				{
				    continue;
				}
#pragma warning restore S108 // Nested blocks of code should not be left empty

				var variablePath = Environment.GetFolderPath(tmpVariable);

				// Folders that don't exist on this machine give an empty path. They are skipped,
				// because an empty value would match at index 0 of every path.
				if (string.IsNullOrEmpty(variablePath))
				{
				    continue;
				}
				
				// Each key is the enum name wrapped in percent signs. Two enum names that share a
				// numeric value resolve to the same folder, so that path is stored under both
				// keys.
				var variableValue = "%" + variableNames[index] + "%";

				if (!specialFolders.ContainsKey(variableValue))
				{
				    specialFolders.Add(variableValue, variablePath);
				}
				else
				{
				    specialFolders[variableValue] = variablePath;
				}
			}

			// CodeBase is a file URI with characters escaped, for example a space as %20.
			// AbsolutePath is unescaped so that FileVersionInfo receives a real file system path.
			var localFilePath = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
			var localFilePath2 = Uri.UnescapeDataString(localFilePath.AbsolutePath);
			var serverFilePath2 = FileVersionInfo.GetVersionInfo(localFilePath2);

			// The folder is per user and per version, for example
			// ApplicationData\Company\Product\1.2.3.4. If the assembly's version resource has no
			// company or product name, Path.Combine throws here and the type fails to initialise.
			RoamingUserFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), serverFilePath2.CompanyName, serverFilePath2.ProductName, serverFilePath2.ProductVersion);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the status of runtime mode
		/// </summary>
		public static bool RunTimeMode
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return runtimeMode;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				runtimeMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the project path.
		/// </summary>
		public static string ProjectPath
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return projectPath;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				// Setting the same value again is ignored. Any new value, including null, replaces
				// the %PROJECT_PATH% entry that both conversions use.
				if (projectPath != null && projectPath == value)
				{
				    return;
				}

			    projectPath = value;

			    if (!specialFolders.ContainsKey(ProjectPathVariable))
			    {
			        specialFolders.Add(ProjectPathVariable, projectPath);
			    }
			    else
			    {
                    specialFolders[ProjectPathVariable] = projectPath;
                }
			}
		}

		/// <summary>
		/// Gets or sets the local database path.
		/// </summary>
		public static string LocalDatabasePath
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return localDatabasePath;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				localDatabasePath = value;
			}
		}

		/// <summary>
		/// Gets the default folder <see cref="string" /> value pointing to that location.
		/// Got by Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Cognex")
		/// </summary>
		public static string DefaultFolder
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return defaultFolder;
			} 
		}

		/// <summary>
		///Get state runtime screen scaling status. 
		/// </summary>
		public static RuntimeScreenScale RunTimeScaling
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return runTimeScaling;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				runTimeScaling = value;
			}
		}

		/// <summary>
		///Get if it is windows mode 
		/// </summary>
		public static bool IsWindowedMode
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return isWindowedMode;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				isWindowedMode = value;
			}
		}

		/// <summary>
		///Get roaming user folder 
		/// </summary>
		public static string RoamingUserFolder
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return roamingUserFolder;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set
			{
				roamingUserFolder = value;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Throw an error when the process is running in 64Bit mode
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void ThrowErrorIfProcessIs64Bit() 
		{
			// IntPtr is 8 bytes only in a 64-bit process, so this checks the process bitness, not
			// the operating system's.
			if (IntPtr.Size == 8)
			{
				throw new InvalidCastException(@"Cognex software MUST be installed and run in 32-Bit MODE. Please do NOT attempt to run on a 64-Bit system. "); 
			}
		}
		
		/// <summary>
		/// Convert all file path to the O/S agnostic format and replace valid sections with Variables.
		/// </summary>
		/// <param name="filePath">The filePath to convert.</param>
		/// <returns>Path value with Variables or full path.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ConvertToFilePathWithEnviroment(string filePath)
		{
			// While no project path is set, paths are returned unchanged. This avoids substituting
			// the empty %PROJECT_PATH% value.
			if (string.IsNullOrEmpty(ProjectPath))
			{
				return filePath;
			}

			if (string.IsNullOrEmpty(filePath))
			{
				// An empty input becomes the project path itself, not a placeholder.
				return ProjectPath;
			}

			try
			{
				string output = filePath;
				int index;
				// Only the first match of each folder is replaced, and the order follows
				// dictionary enumeration. Because %PROJECT_PATH% is added first, a project inside
				// Documents is usually replaced by a Personal or MyDocuments key before the
				// project key is tried. Nested folders can therefore produce different
				// placeholders depending on order.
				foreach (var specialFolder in specialFolders)
				{
				    var specialValue = specialFolder.Value;
				    // The comparison is case-insensitive, matching Windows paths. A match must end at
				    // a folder boundary, so C:\Data is not matched inside C:\Data2.
				    index = output.IndexOf(specialValue, StringComparison.CurrentCultureIgnoreCase);
				    if (index < 0 || !EndsAtFolderBoundary(output, index, specialValue))
				    {
				        continue;
				    }

				    output = output.Remove(index, specialValue.Length);
				    output = output.Insert(index, specialFolder.Key);
				}

				return output;
			}
			catch (Exception e)
			{
				// On any failure the original path is logged and returned, so callers always get a
				// usable string.
				Logger.WarnException("ConvertToFilePathWithEnviroment Error --" + filePath, e);
			}

			return filePath;
		}

		/// <summary>
		/// Convert all file path Back to the full path.
		/// </summary>
		/// <param name="filePath">The filePath to convert.</param>
		/// <returns>Path full path if possible.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ConvertToAbsoluteFilePath(string filePath)
		{
			// Null and empty inputs are passed through. Unlike the forward conversion, an empty
			// input does not become the project path.
			if (string.IsNullOrEmpty(filePath))
			{
				return filePath;
			}

			try
			{
				string output = filePath;
				int index;
				foreach (var specialFolder in specialFolders)
				{
				    // A key that has no value is left in the text as written, for example
				    // %PROJECT_PATH% while no project path is set.
				    index = output.IndexOf(specialFolder.Key, StringComparison.CurrentCultureIgnoreCase);
				    if (index < 0 || string.IsNullOrEmpty(specialFolder.Value))
				    {
				        continue;
				    }

				    output = output.Remove(index, specialFolder.Key.Length);
				    output = output.Insert(index, specialFolder.Value);
				}

				return output;
			}
			catch (Exception e)
			{
				Logger.WarnException("ConvertToAbsoluteFilePath Error --" + filePath,e);
			}

			return filePath;
		}

		/// <summary>
		/// Checks that a match of value at index in text ends at a folder boundary.
		/// </summary>
		private static bool EndsAtFolderBoundary(string text, int index, string value)
		{
			int end = index + value.Length;
			return end >= text.Length
				|| value.EndsWith(Path.DirectorySeparatorChar.ToString()) || value.EndsWith(Path.AltDirectorySeparatorChar.ToString())
				|| text[end] == Path.DirectorySeparatorChar || text[end] == Path.AltDirectorySeparatorChar;
		}
		#endregion
	}
}
