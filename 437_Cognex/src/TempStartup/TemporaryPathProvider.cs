/*
 * Creates a uniquely named working folder under the system temp directory and deletes it on
 * disposal, exported as one shared ITemporaryPathProvider. CreateTempDirectory tries up to five
 * random names under tempFolderName, keeps the first folder it creates as TempPath and its parent
 * as RootTempPath, and aborts startup if none is created.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.Internal;
using System;
using System.Composition;
using System.IO;
using System.Linq;

namespace TempStartup
{
	using StringResources = br7hthygwTpu0rTTWf.StringResources; // the hidden table; the global StringResources of part 120 hides it otherwise
	/// <summary>
	/// Shared makes the composition container hand every consumer the same instance, and so the
	/// same folder.
	/// </summary>
	[Export(typeof(ITemporaryPathProvider)), Shared]
	internal class TemporaryPathProvider : ITemporaryPathProvider, IDisposable
	{
		private readonly ILogger logger;

		private readonly string tempFolderName;

		/// <summary>
		/// Stays null until a folder is created; once set, it ends the retry loop.
		/// </summary>
		private string tempPath;

		private string rootTempPath;

		public string TempPath
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.tempPath;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				this.tempPath = value;
			}
		}

		public string RootTempPath
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.rootTempPath;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				this.rootTempPath = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			this.DeleteTempDirectory();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DeleteTempDirectory()
		{
			try
			{
				// Directory.Exists returns false for null, so Dispose is harmless when no folder
				// was created.
				if (Directory.Exists(this.TempPath))
				{
					Directory.Delete(this.TempPath, recursive: true);
				}
			}
			catch (Exception ex)
			{
				// Failures such as a locked file are only logged, so Dispose never throws.
				this.logger.DebugException(string.Format(StringResources.Messages.MJgFDInd45(1704), this.TempPath), ex);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CreateTempDirectory()
		{
			// Each pass draws a fresh random name. A name that already exists is skipped, and a
			// failed creation is logged before the next pass.
			for (int i = 0; i < 5; i++)
			{
				if (!string.IsNullOrEmpty(this.TempPath))
				{
					break;
				}
				string text = this.BuildTempPath(this.tempFolderName, Path.GetRandomFileName());
				if (Directory.Exists(text))
				{
					continue;
				}
				try
				{
					Directory.CreateDirectory(text);
					this.logger.Log(LogLevel.Debug, string.Format(StringResources.Messages.MJgFDInd45(1772), text));
					this.TempPath = text;
					// The shared parent without the random part, the same for every instance with
					// this folder name.
					this.RootTempPath = Path.Combine(Path.GetTempPath(), this.tempFolderName);
				}
				catch (Exception ex)
				{
					string text2 = StringResources.Messages.MJgFDInd45(1864) + text;
					this.logger.DebugException(text2, ex);
				}
			}
			if (string.IsNullOrEmpty(this.TempPath))
			{
				string message = StringResources.Messages.MJgFDInd45(1962);
				this.logger.Debug(message);
				throw new AbortStartupException(message, true);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildTempPath(params string[] pathElements)
		{
			// Folds the elements onto the temp directory, so [name, random] gives
			// temp\name\random, then concatenates a fixed suffix onto the last segment.
			return pathElements.Aggregate(Path.GetTempPath(), new Func<string, string, string>(Path.Combine)) + StringResources.Messages.MJgFDInd45(2032);
		}
	}
}
