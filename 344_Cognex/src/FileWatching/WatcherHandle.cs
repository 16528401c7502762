/*
 * Keeps the FileSystemWatcher given at construction in a private read-only field.
 */
using System.IO;

namespace FileWatching
{
	internal class WatcherHandle
	{
		private readonly FileSystemWatcher watcher;

		public WatcherHandle(FileSystemWatcher watcher)
		{
			this.watcher = watcher;
		}
	}
}
