/*
 * Base for every runnable action: each one exposes its ActionInfo and performs its work through a
 * responder, and the helpers build paths beneath a special system folder.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Cognex.SupportUtility.Framework
{
    public abstract class ActionToPerformBase
    {
        public abstract ActionInfo ActionInfo { get; }
        public abstract Task<ActionResults> PerformAction(ActionsResponder responder);

        protected static DirectoryInfo GetDirectory(Environment.SpecialFolder folder, string subName)
            => new DirectoryInfo(Path.Combine(Environment.GetFolderPath(folder), subName));

        /// <summary>
        /// subName is joined as given, so a '*' in it stays in the returned path, and a rooted
        /// subName replaces the folder path as Path.Combine does.
        /// </summary>
        protected static string GetDirectoryPath(Environment.SpecialFolder folder, string subName)
            => Path.Combine(Environment.GetFolderPath(folder), subName);
    }
}
