/*
 * Configures a directory listing of the Cognex folder under the 32-bit Program Files special
 * folder, written to directory_programfiles_x86_cognex.txt. The walking and writing come from the
 * overridden members of DirectoryListingActionBase.
 */
using System;
using System.IO;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Logs the contents of the x86 version Cognex directory (e.g. Program Files (x86)/Cognex
    ///</summary>
    internal sealed class ListCognexX86ProgramFiles : DirectoryListingActionBase
    {   
        public override string OutputFileName => "directory_programfiles_x86_cognex.txt";

        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Log `%PROGRAMFILES(x86)%/Cognex` Files",
            Description = "Lists all of the files in the `%PROGRAMFILES(x86)%/Cognex` directory"
        };

        public override DirectoryInfo PathToList {
            get {
                return GetDirectory(Environment.SpecialFolder.ProgramFilesX86, "Cognex");
            }
        }
    }
}
