/*
 * A view model for a find-and-replace panel that forwards every action to an
 * IFindAndReplaceManager. Setting SearchString starts a search immediately. The next, replace and
 * replace-all commands call the manager with the current ReplaceString. Both replace commands are
 * enabled only when the ReplaceAvailable flag is set and the manager also reports that replace is
 * supported.
 */
using System;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    public class FindAndReplaceViewModel : ViewModelBase
    {
        private string _searchString;
        private string _replaceString;
        private bool _replaceAvailable;

        private readonly IFindAndReplaceManager _manager;
        private readonly RelayCommand _nextCommand;
        private readonly RelayCommand _replaceCommand;
        private readonly RelayCommand _replaceAllCommand;

        public FindAndReplaceViewModel(IFindAndReplaceManager manager)
        {
            _manager = manager;
            _nextCommand = new RelayCommand(NextCommandAction);
            _replaceCommand = new RelayCommand(ReplaceCommandAction, CanExecuteReplace);
            _replaceAllCommand = new RelayCommand(ReplaceAllCommandAction, CanExecuteReplaceAll);
        }

        public RelayCommand NextCommand
        {
            get { return _nextCommand; }
        }

        public RelayCommand ReplaceCommand
        {
            get { return _replaceCommand; }
        }

        public RelayCommand ReplaceAllCommand
        {
            get { return _replaceAllCommand; }
        }

        public string SearchString
        {
            get { return _searchString; }
            set
            {
                // Assigning the same text again does not re-run the search.
                if (_searchString != value)
                {
                    _searchString = value;
                    // Listeners are notified under the name NoEntriesFound before the manager
                    // searches for the new text.
                    base.OnPropertyChanged("NoEntriesFound");
                    _manager.Find(value);
                }
            }
        }

        public string ReplaceString
        {
            get { return _replaceString; }
            set
            {
                if(_replaceString == value)
                    return;
                _replaceString = value;
                // The change notification is raised under the name RefreshSearchButtonsState, not
                // ReplaceString.
                this.OnPropertyChanged("RefreshSearchButtonsState");
            }
        }

        public bool ReplaceAvailable
        {
            get
            {
                // Both conditions must hold: a flag of true with a manager that does not support
                // replace still reads false.
                if (_replaceAvailable)
                {
                    return this._manager.IsReplaceSupported;
                }
                return false;
            }
            set
            {
                _replaceAvailable = value;
                OnPropertyChanged("ReplaceAvailable");
            }
        }

        #region methods to invoke in manager:

        private void NextCommandAction(object d)
        {
            _manager.Next();
        }

        private void ReplaceCommandAction(object d)
        {
            _manager.Replace(this.ReplaceString);
        }

        /// <summary>
        /// Replace and replace-all share the same enabling rule, the combined ReplaceAvailable
        /// value.
        /// </summary>
        private bool CanExecuteReplace(object d)
        {
            return this.ReplaceAvailable;
        }

        private void ReplaceAllCommandAction(object d)
        {
            _manager.ReplaceAll(this.ReplaceString);
        }

        private bool CanExecuteReplaceAll(object d)
        {
            return this.ReplaceAvailable;
        }

        #endregion
    }
}
