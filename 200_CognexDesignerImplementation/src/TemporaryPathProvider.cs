/*
 * Creates a uniquely named temporary folder when the shared instance is built, and deletes that
 * folder and its contents on disposal. The constructor settles the application name first, then
 * makes the folder under the application's subfolder of the system temp folder, retrying with
 * fresh random names. TempPath holds the result for the instance's lifetime and is what Dispose
 * removes. If no folder could be made, application startup is aborted.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using System;
using System.IO;
using System.Linq;
using System.Composition;
using System.Security;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation
{
	[Shared]
	[Export(typeof(ITemporaryPathProvider))]
	class TemporaryPathProvider : ITemporaryPathProvider, IDisposable
	{
		private readonly ILogger _logger = LogManager.GetLogger<TemporaryPathProvider>();
		private readonly string _applicationName;

		[ImportingConstructorAttribute]
		public TemporaryPathProvider([Import(AllowDefault = true)] IApplicationNameProvider applicationNameProvider, [Import(AllowDefault = true)] ISystemInformation sysInfo)
		{
			// The name comes from the name provider, else from the system information object
			// viewed as a name provider, else a fixed default. A missing import or a null Name
			// both fall through to the next choice.
			_applicationName = applicationNameProvider?.Name ?? ((IApplicationNameProvider)sysInfo)?.Name ?? "InSight CS-Series";
			CreateTemporaryPath();
		}

		public string TempPath { get; private set; }

		/// <summary>The application's folder under the system's temporary folder; TempPath is made in it.</summary>
		public string RootTempPath => Path.Combine(Path.GetTempPath(), _applicationName);

		public void Dispose()
		{
			CleanupTemporaryPath();
		}

		//Cleanup the temp location
		private void CleanupTemporaryPath()
		{
			try
			{
				if (Directory.Exists(TempPath))
				{
					// The recursive delete also removes any files other code left inside the
					// folder.
					Directory.Delete(TempPath, true);
				}
			}
			catch (Exception ex)
			{
				// Failures are only logged, so Dispose never throws.
				_logger.DebugException(String.Format("Failed to cleanup temp directory '{0}'", TempPath), ex);
			}
		}

		//Create a temp location       
		private void CreateTemporaryPath()
		{
			//Try at most 5 times
			for (int i = 0; i < 5; ++i)
			{
				// Once an attempt succeeds, TempPath is set and the next pass returns, so only
				// failed attempts use up more of the five.
				if (!string.IsNullOrEmpty(TempPath))
					return;

				var path = CreateTemporaryPath(_applicationName, Path.GetRandomFileName());

				// An existing folder with the drawn name is skipped rather than reused, so the
				// folder removed at disposal was made by this instance.
				if (Directory.Exists(path))
				{
					continue;
				}

				try
				{
					Directory.CreateDirectory(path);
					_logger.Log(LogLevel.Debug, string.Format("The temporary path {0} was successfully created.", path));
					TempPath = path;
				}
				catch (Exception e)
				{
					var msg = "Failed to create a temporary path at " + path;
					_logger.DebugException(msg, e);
				}
			}

			if (string.IsNullOrEmpty(TempPath))
			{
				const string msg = "Failed to setup a temporary path";
				_logger.Debug(msg);
				// This is thrown from the constructor, so composing the provider fails and startup
				// stops.
				throw new AbortStartupException(msg, true);
			}
		}

		//Create the temporary path
		private string CreateTemporaryPath(params string[] pathElements)
		{
			// Folds the elements onto the temp folder and adds a trailing separator, e.g. temp
			// folder C:\Temp\ with "App" and "r1" gives C:\Temp\App\r1\.
			return pathElements.Aggregate(Path.GetTempPath(), Path.Combine) + Path.DirectorySeparatorChar;
		}
	}
}
