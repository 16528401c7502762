/*
 * View model for a dialog where the user picks project languages to remove. The constructor copies
 * the language list from the localization service and wires the apply and cancel commands. Apply
 * asks for confirmation, then removes each selected language through the translations provider and
 * raises RequestClose with true. Cancel raises it with false. The selection lives in
 * LanguagesSelected, which starts as an empty list, so apply removes nothing until the view sets
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.UI.Utils;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
        
namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    class RemoveLanguageViewModel : NotifyObject, IApplyCancelCommands, IRequestClose
    {
        #region Fields
        private readonly IProjectLocalizationService projectLocalizationService;
        private readonly ITranslationsProvider translationsProvider;

        private IEnumerable<string> languagesSelected;

        public event RequestCloseEventHandler RequestClose;

        private readonly ICommand applyCommand;
        private readonly ICommand cancelCommand;
        /// <summary>
        /// Stays null when the service passed to the constructor is null.
        /// </summary>
        private readonly IEnumerable<string> languagesList;

        public ICommand ApplyCommand
        {
            get { return applyCommand; }
        }
        public ICommand CancelCommand
        {
            get { return cancelCommand; }
        }

        public IEnumerable<string> LanguagesList
        {
            get { return languagesList; }
        }

        public IEnumerable<string> LanguagesSelected
        {
            get { return languagesSelected; }
            set { SetBackingField(ref languagesSelected, value); }
        }

        #endregion

        public RemoveLanguageViewModel(IProjectLocalizationService service,
            ITranslationsProvider translationsProvider)
        {

            this.translationsProvider = translationsProvider;
            projectLocalizationService = service;

            LanguagesSelected = new List<string>();
            applyCommand = new RelayCommand(ApplyCommandExecute);
            cancelCommand = new RelayCommand(e => OnRequestClose(false));

            // ToArray takes a fixed copy, so later changes to the service's languages do not alter
            // the list shown in the dialog.
            if (projectLocalizationService != null)
                languagesList = projectLocalizationService.Languages.ToArray();
        }

        private void ApplyCommandExecute(object obj)
        {
            var languages = LanguagesSelected;
            var result = MessageBoxHelper.ShowQuestion(
                Cognex.Designer.ProjectLocalization.IDE.Properties.Resources.AreYouSureYouWantToRemoveTheSelected,
                Cognex.Designer.ProjectLocalization.IDE.Properties.Resources.RemoveLanguages);

            // Cancel closes the dialog with false. Any answer other than Yes or Cancel returns
            // without closing, so the user can change the selection.
            if (result == System.Windows.MessageBoxResult.Cancel)
            {
                OnRequestClose(false);
                return;
            }

            if (result != System.Windows.MessageBoxResult.Yes)
                return;

            foreach (var languageName in languages)
            {
                // Each failure is reported and the loop goes on. The dialog still closes with true
                // even if every removal failed.
                try
                {
                    translationsProvider.RemoveLanguage(languageName);
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowError(ex.Message, 
                        Cognex.Designer.ProjectLocalization.IDE.Properties.Resources.ErrorRemovingLanguage);
                }
            }
            OnRequestClose(true);
        }

        protected virtual void OnRequestClose(bool? result)
        {
            // Copying the delegate first keeps a handler that unsubscribes between the null check
            // and the call from causing a null invocation.
            var handler = RequestClose;
            if (handler != null)
                handler(this, new RequestCloseEventArgs(result));
        }
    }
}
