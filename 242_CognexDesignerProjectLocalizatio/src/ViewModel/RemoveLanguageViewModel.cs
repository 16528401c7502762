/*
 * View model for a dialog that removes translation languages. The constructor takes a one-time
 * copy of the service's languages for the list the view shows, and the view writes the chosen ones
 * into LanguagesSelected. Apply asks for confirmation. On Yes it removes each selected language
 * through the translations provider and then closes with a true result. On Cancel it closes with
 * false, and any other answer leaves the dialog open. Subscribers to RequestClose are added and
 * removed without locks.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    /// <summary>
    /// Remove Language dialog view model.
    /// </summary>
    internal class RemoveLanguageViewModel : NotifyObject, IApplyCancelCommands, IRequestClose
    {
        private readonly IProjectLocalizationService _service;
        private readonly ITranslationsProvider _translationsProvider;
        /// <summary>
        /// Starts as an empty list, so applying with nothing selected removes nothing and just
        /// closes; the setter replaces the whole sequence.
        /// </summary>
        private IEnumerable<string> _languagesSelected;
        /// <summary>
        /// Backing delegate for RequestClose, only changed through the compare-exchange loops
        /// below.
        /// </summary>
        private RequestCloseEventHandler _handler;
        private readonly ICommand _applyCommand;
        private readonly ICommand _cancelCommand;
        private readonly IEnumerable<string> _languagesList;

        /// <summary>
        /// Constructor
        /// </summary>
        public RemoveLanguageViewModel(IProjectLocalizationService service, ITranslationsProvider translationsProvider)
        {
            _translationsProvider = translationsProvider;
            _service = service;
            LanguagesSelected = new List<string>();
            _applyCommand = new RelayCommand(ApplyCommandHandler);
            _cancelCommand = new RelayCommand(CancelCommandHandler);
            // ToArray copies the languages at construction, so later changes in the service do not
            // appear in LanguagesList; with a null service the list is null.
            _languagesList = _service?.Languages.ToArray();
        }

        /// <summary>
        /// Raised when request to close the dialog.
        /// </summary>
        public event RequestCloseEventHandler RequestClose
        {
            add
            {
                RequestCloseEventHandler oldHandler,
                    assumed;
                // Reads the current handler, builds the combined delegate, and stores it only if
                // _handler still holds the value read; if another thread changed it in between,
                // the loop retries so no subscriber is lost.
                do
                {
                    oldHandler = _handler;
                    assumed = (RequestCloseEventHandler)Delegate.Combine(oldHandler, value);
                }
                while (oldHandler !=
                              System.Threading.Interlocked.CompareExchange(
                                  ref _handler,
                                  assumed,
                                  oldHandler));
            }

            remove
            {
                RequestCloseEventHandler oldHandler,
                    assumed;
                do
                {
                    oldHandler = _handler;
                    // Delegate.Remove drops the last matching occurrence of value and returns the
                    // list unchanged if value is not subscribed.
                    assumed = (RequestCloseEventHandler)Delegate.Remove(oldHandler, value);
                }
                while (oldHandler !=
                              System.Threading.Interlocked.CompareExchange(
                                  ref _handler,
                                  assumed,
                                  oldHandler));
            }
        }

        /// <summary>
        /// Gets the command invoked when closing the dialog with an OK.
        /// </summary>
        public ICommand ApplyCommand
        {
            get { return _applyCommand; }
        }

        /// <summary>
        /// Gets the command invoked when closing the dialog with a Cancel.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        /// <summary>
        /// Gets the list of available languages in the service
        /// </summary>
        public IEnumerable<string> LanguagesList
        {
            get { return _languagesList; }
        }

        /// <summary>
        /// Gets or sets the languages selected
        /// </summary>
        public IEnumerable<string> LanguagesSelected
        {
            get { return _languagesSelected; }
            set
            {
                this.SetBackingField(ref _languagesSelected, value, "LanguagesSelected");
            }
        }

        /// <summary>
        /// Raises the <see cref="RequestClose"/> event.
        /// </summary>
        /// <param name="result">
        /// The dialog result to apply to the window.
        /// </param>
        protected virtual void OnRequestClose(bool? result)
        {
            // The null-conditional reads _handler once, so the event is raised only when at least
            // one subscriber exists.
            _handler?.Invoke(this, new RequestCloseEventArgs(result));
        }

        private void CancelCommandHandler(object parameter)
        {
            OnRequestClose(false);
        }

        private void ApplyCommandHandler(object parameter)
        {
            // The selection is taken before the modal question is shown and is the sequence
            // iterated after a Yes.
            var languages = LanguagesSelected;

            var result = MessageBoxHelper.ShowQuestion(Resources.AreYouSureYouWantToRemoveTheSelected, Resources.RemoveLanguages);
            if (result == MessageBoxResult.Yes)
            {
                foreach (var id in languages)
                {
                    try
                    {
                        // Each language is removed on its own; a failure is shown in an error box
                        // and the loop continues with the next id.
                        _translationsProvider.RemoveLanguage(id);
                    }
                    catch (Exception exc)
                    {
                        MessageBoxHelper.ShowError(exc.Message, Resources.ErrorRemovingLanguage);
                    }
                }

                // Closes with true even when some removals failed.
                OnRequestClose(true);
            }
            else if (result == MessageBoxResult.Cancel)
            {
                // Any answer other than Yes or Cancel returns without closing, so the user can
                // change the selection and try again.
                OnRequestClose(false);
            }
        }
    }
}
