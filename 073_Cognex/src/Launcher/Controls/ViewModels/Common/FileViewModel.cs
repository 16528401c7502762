/*
 * Holds the data for a file-selection prompt: description and filter pairs, the chosen file's
 * path, and a call that ends the prompt with a yes or no result.
 */
using System.Collections.Generic;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels.Common
{
    public class FileViewModel: BaseMessageViewModel
    {
        public class FileFilter
        {
            public FileFilter(string description, string filter)
            {
                Description = description;
                Filter = filter;
            }

            public string Description { get; private set; }
            public string Filter { get; private set; }
        }

        public List<FileFilter> Filters { get; set; }
        public string ChosenFile { get; set; }

        /// <summary>
        /// Passes the flag unchanged to the inherited Complete; ChosenFile is set separately as a
        /// plain property.
        /// </summary>
        public void MarkComplete(bool wasFileChosen)
        {
            Complete(wasFileChosen);
        }
    }
}
