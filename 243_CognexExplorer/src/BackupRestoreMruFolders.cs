using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Explorer
{
    /// <summary>
    /// Most-recent-first folder list, at most maxCount entries, without duplicates when compared
    /// ignoring case.
    /// </summary>
    internal sealed class BackupRestoreMruFolders : IEnumerable<string>
    {
        private readonly int mMaxCount;
        private readonly List<string> mFolders;

        public BackupRestoreMruFolders(IEnumerable<string> folders, int maxCount)
        {
            folders = folders ?? Enumerable.Empty<string>();
            // Only the first maxCount folders passed in are kept; null means an empty list.
            this.mFolders = new List<string>(folders.Take(maxCount));
            this.mMaxCount = maxCount;
        }

        /// <summary>
        /// Moves or inserts the folder at the top and trims the oldest; blank input is ignored.
        /// </summary>
        public void Push(string folder)
        {
            if (!string.IsNullOrWhiteSpace(folder))
            {
                int index = this.mFolders.FindIndex(value => string.Equals(value, folder, StringComparison.CurrentCultureIgnoreCase));

                // If the new item was already on top, nothing changes, and we do not continue.
                if (index == 0)
                {
                    return;
                }

                // If the new item was present anywhere on the list, remove it.
                if (index > 0)
                {
                    this.mFolders.RemoveAt(index);
                }

                // If the new item is new, or at the bottom, insert it on top.
                this.mFolders.Insert(0, folder);

                // Keep the history at the desired length.
                int overflow = this.mFolders.Count - this.mMaxCount;
                if (overflow > 0)
                {
                    this.mFolders.RemoveRange(this.mFolders.Count - overflow, overflow);
                }
            }
        }

        public IEnumerator<string> GetEnumerator()
        {
            return this.mFolders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.mFolders.GetEnumerator();
        }
    }
}
