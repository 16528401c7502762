using System.Collections.Generic;

namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// The about window's data (the help menu's About entries): the about entries of the explorer and its adapters,
    /// and the one the window opened for (null: the explorer's own).
    /// </summary>
    internal class AboutViewModel : ViewModelBase
    {
        public AboutViewModel(List<string> aboutEntries, string currentAdapter)
        {
            AboutEntries = aboutEntries;
            CurrentAdapter = currentAdapter;
        }

        public List<string> AboutEntries { get; }

        public string CurrentAdapter { get; }
    }
}
