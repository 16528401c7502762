/*
 * Chooses which directory to list for the support utility's own installation and names the output
 * directory_app.txt, with the listing itself inherited from DirectoryListingActionBase.
 */
using System;
using System.IO;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Logs the contents of the directory containing the app
    /// </summary>
    internal sealed class ListCurrentProgramDirectoryAction : DirectoryListingActionBase
    {
        public override DirectoryInfo PathToList { 
            get {
                DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // The code always climbs one level when a parent exists, then climbs once more
                // only if that lands in a folder directly inside Cognex. From ...\Cognex\Tool\bin
                // the result is ...\Cognex. From ...\Cognex\Tool the first step already reaches
                // ...\Cognex.
                if (directory.Parent?.Exists ?? false) {
                    directory = directory.Parent;
                }

                if (directory.Name != "Cognex") {
                    if (directory.Parent?.Name == "Cognex") {
                        directory = directory.Parent;
                    }
                }

                return directory;
            }
        }

        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Log Current Program Directory",
            Description = "Lists all of the files in the directory that contains the support utility"
        };
    
        public override string OutputFileName { get; } = "directory_app.txt";
    }
}
