/*
 * Extracts a filmstrip zip archive into a temporary folder behind a waiting dialog and returns the
 * paths of the files found there, raising Importing before and Imported after the attempt. If any
 * entry would land outside that folder, the archive is refused and the failure is logged.
 * CanImport publishes whether importing is possible. It is recomputed each time the development
 * environment's mode changes and is true only in Connected mode.
 */
using System;
using System.IO;
using System.Threading;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip;
using Cognex.Filmstrip.Properties;
using Ionic.Zip;
using System.Composition;
namespace Cognex.Designer.Filmstrip.IDE
{
	using Resources = Cognex.Filmstrip.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	/// <summary>
	/// A single shared instance is exported under IFilmstripImporter, so every consumer sees the
	/// same CanImport value and the same events.
	/// </summary>
	[Export(typeof(IFilmstripImporter))]
	[Shared]
	internal class FilmstripImporter : IFilmstripImporter
	{
		private readonly IDevEnvModeProvider devEnv;

		private static readonly ILogger _logger = LogManager.GetLogger(typeof(FilmstripImporter));

		private readonly NotifyValue<bool> _canImport;

		private EventHandler _importing;

		private EventHandler _imported;

		public event EventHandler Importing
		{
			add
			{
				// This subscription is lock-free: the combined list is stored only if the field
				// still holds the snapshot, otherwise the loop retries with the newer value, so
				// concurrent subscribers are not lost.
				EventHandler eventHandler = _importing;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _importing, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _importing;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _importing, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event EventHandler Imported
		{
			add
			{
				// The same compare-and-swap retry loop is used for Imported.
				EventHandler eventHandler = _imported;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _imported, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _imported;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _imported, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		[ImportingConstructor]
		public FilmstripImporter(IDevEnvModeProvider devEnvModeProvider)
		{
			_canImport = new NotifyValue<bool>();
			// Starting with an empty handler keeps _importing non-null; _imported has no such
			// default and is invoked with a null check.
			_importing = delegate
			{
			};
			devEnv = devEnvModeProvider;
			devEnv.ModeChanged += delegate
			{
				setCanImport();
			};
			// The first evaluation happens here so CanImport is correct before any ModeChanged
			// event arrives.
			setCanImport();
		}

		private void setCanImport()
		{
			_canImport.Value = devEnv.Mode == DevEnvMode.Connected;
		}

		public string[] Import(string zipPath, string tempDirectory)
		{
			// This stays empty unless the extraction below succeeds; a failure is logged and not
			// rethrown, so the caller gets an empty array rather than an exception.
			string[] importedFilePaths = Array.Empty<string>();
			this._importing?.Invoke(this, EventArgs.Empty);
			WaitingDialog.StartAction(delegate
			{
				try
				{
					using (ZipFile zipFile = ZipFile.Read(zipPath))
					{
						// All entries are checked before extracting, so an archive with a single
						// escaping entry writes nothing.
						ensureEntriesWithin(zipFile, tempDirectory);
						zipFile.ExtractAll(tempDirectory);
					}
					// Only the top-level files of the folder are listed, including any that were
					// already there before extraction.
					importedFilePaths = Directory.GetFiles(tempDirectory);
				}
				catch (Exception ex)
				{
					_logger.ErrorException(Resources.CouldNotImportFilmstripDataText, ex);
				}
				finally
				{
					// This is raised on success and on failure, so listeners of Importing also get
					// the closing event after an error.
					this._imported?.Invoke(this, EventArgs.Empty);
				}
			}, Resources.ImportingFilmstrip ?? "");
			return importedFilePaths;
		}

		private static void ensureEntriesWithin(ZipFile zipFile, string directory)
		{
			// A null or empty directory means the current directory. The trailing separator is
			// normalised to exactly one, so the prefix test cannot match a sibling such as C:\tmp2
			// for base C:\tmp.
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
			basePath = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			foreach (ZipEntry entry in zipFile)
			{
				string entryPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
				// Example: with base C:\tmp\, entry ..\x.txt resolves to C:\x.txt and throws,
				// while sub\a.txt resolves to C:\tmp\sub\a.txt and passes. The second test admits
				// an entry that resolves to the base folder itself, and both comparisons ignore
				// case.
				if (!entryPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) && !string.Equals(entryPath + Path.DirectorySeparatorChar, basePath, StringComparison.OrdinalIgnoreCase))
				{
					throw new InvalidDataException("Archive entry resolves outside the extraction folder: " + entry.FileName);
				}
			}
		}

		public INotifyValue<bool> CanImport => _canImport;
	}
}
