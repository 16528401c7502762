/*
 * Backs the unsaved changes dialog: one UnsavedChangeViewModel wraps each page passed in, and each
 * entry starts out marked to be saved. Save walks the entries in order on a thread-pool task.
 * Ticked pages are saved and then closed, and the rest are only closed, so a run without errors
 * leaves every page closed. An entry's Saving flag is true only while its page is saving.
 */
using System.Windows;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// This class is the model of the unsaved changes dialog.
    /// </summary>
    internal class UnsavedChangesViewModel : ViewModelBase
    {
        #region Fields
        private readonly IContentPageViewModel[] _unsavedChangeSources;
        #endregion

        #region Properties
        public ObservableCollection<UnsavedChangeViewModel> Changes { get; }
        #endregion

        /// <summary>
        /// One entry a page with unsaved changes (UnsavedChangesView.ShowUnsavedChanges passes the pages).
        /// </summary>
        public UnsavedChangesViewModel(params IContentPageViewModel[] unsavedChangeSources)
        {
            _unsavedChangeSources = unsavedChangeSources;
            Changes = new ObservableCollection<UnsavedChangeViewModel>();
            // With no pages passed, params yields an empty array and Changes stays empty.
            foreach (var contentPage in unsavedChangeSources)
            {
                Changes.Add(new UnsavedChangeViewModel(contentPage));
            }
        }

        #region Commands
        public ICommand SaveChanges { get; }
        #endregion Commands

        public Task Save()
        {
            // The loop runs on a worker thread, so each page's SaveChanges and Close are called
            // from there. An exception from one entry stops the loop for later entries and faults
            // the returned task.
            return Task.Run(() =>
            {
                foreach (var change in Changes)
                {
                    if (change.ShouldSave)
                    {
                        change.SaveAndClose();
                    }
                    else
                    {
                        change.Close();
                    }
                }
            });
        }

        #region ViewModel Classes
        /// <summary>
        /// This class is the respective view of a unsaved change.
        /// </summary>
        public class UnsavedChangeViewModel : ViewModelBase
        {
            #region Fields
            private readonly IContentPageViewModel _contentPage;
            private string _text;
            private bool _saving;
            private bool _shouldSave;
            #endregion

            /// <summary>
            /// The page's title is the entry's text; a page is saved unless the user unticks it.
            /// </summary>
            public UnsavedChangeViewModel(IContentPageViewModel contentPage)
            {
                _contentPage = contentPage;
                // Title is read once here; Text does not follow later changes to the page's title.
                _text = contentPage.Title;
                _shouldSave = true;
            }

            #region Properties
            public string Text { get => _text; private set => _text = value; }
            public bool Saving { get => _saving; set => _saving = value; }
            public bool ShouldSave { get => _shouldSave; set => _shouldSave = value; }
            #endregion

            #region Methods
            public void SaveAndClose()
            {
                // If SaveChanges throws, Saving is left true and the page is not closed.
                Saving = true;
                _contentPage.SaveChanges();
                Saving = false;
                Close();
            }

            public void Close()
            {
                _contentPage.Close();
            }
            #endregion

            #region Command methods
            public ICommand ForceClose { get; }

            private void OnForceClose()
            {
            }
            #endregion
        }
        #endregion
    }
}
