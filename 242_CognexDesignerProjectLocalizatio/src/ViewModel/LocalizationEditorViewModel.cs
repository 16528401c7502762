/*
 * Drives the project localization editor window. It holds the language list and the selected
 * language, and passes the selection and a text filter on to a table view model. It turns toolbar
 * commands into dialogs and calls on the localization service, the translations provider and the
 * import/export helper. The language list is rebuilt from the service after an add, a remove or a
 * completed import, and the selection moves when its language is removed or when the first
 * language is added. The import-complete handler attached in the constructor stays attached until
 * UnsubscribeEvents is called.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.ProjectLocalization.IDE.Window;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
  partial class LocalizationEditorViewModel : NotifyObject
  {
    private static readonly ILogger s_logger = LogManager.GetLogger(typeof(LocalizationEditorViewModel));

    private readonly IBackgroundWaiter m_backgroundWaiter;
    private readonly ILanguageImportExportHelper m_LanguageImportExportHelper;
    private readonly ILanguageProvider m_LanguageProvider;
    private readonly IProjectLocalStorage m_ProjectLocalStorage;
    private readonly IProjectLocalizationService m_Service;
    private readonly ITranslationsProvider m_translationsProvider;

    private string m_Filter;
    private string m_selectedLanguage;


    public LocalizationEditorViewModel(IProjectLocalizationService service, ITranslationsProvider translationsProvider, ILanguageProvider languageProvider,
                                       IProjectLocalStorage projectLocalStorage, IBackgroundWaiter backgroundWaiter, ILanguageImportExportHelper languageImportExportHelper)
    {
      ExportIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.ProjectLocalization.IDE;component/Resources/Icons/ExportHeader.png"));

      m_Service = service;
      m_translationsProvider = translationsProvider;
      m_LanguageProvider = languageProvider;
      m_ProjectLocalStorage = projectLocalStorage;
      m_backgroundWaiter = backgroundWaiter;
      m_LanguageImportExportHelper = languageImportExportHelper;
      // DataGridViewModel must exist before SelectedLanguage is set below, because the
      // SelectedLanguage setter writes into it and installs a filter on its item collection.
      DataGridViewModel = new LocalizationTableViewModel(m_Service, m_translationsProvider, backgroundWaiter);
      LanguagesList = new ObservableCollection<string>(m_Service.Languages);
      AddNewLanguageCommand = new RelayCommand(DoNewLanguageCommand);
      RenameLanguagesCommand = new RelayCommand(DoRenameLanguageCommand);
      ExportCommand = new RelayCommand(DoExportCommand);
      ExtractCommand = new RelayCommand(DoExtractCommand);
      ImportCommand = new RelayCommand(DoImportCommand);
      RemoveLanguageCommand = new RelayCommand(DoRemoveLanguageCommand);
      m_LanguageImportExportHelper.ImportComplete += OnImportComplete;
      // Selects the first service language, or null when there is none; with null the setter
      // returns early because the field is already null, so the table gets no language and no
      // filter is installed.
      SelectedLanguage = LanguagesList.FirstOrDefault();
    }

    public ICommand AddNewLanguageCommand { get; }


    public LocalizationTableViewModel DataGridViewModel { get; set; }

    public ICommand ExportCommand { get; }

    public ImageSource ExportIcon { get; }

    public ICommand ExtractCommand { get; }

    public string Filter
    {
      get => m_Filter;
      set
      {
        // Equal values return early, so the filter predicate is not rebuilt and no change
        // notification is raised.
        if (m_Filter == value)
        {
          return;
        }

        m_Filter = value;

        // Replacing the predicate makes the collection view check every row again; a null or empty
        // filter lets every row through.
        ApplyFilter(m_Filter);
        OnPropertyChanged();
      }
    }

    public ICommand ImportCommand { get; }

    public ObservableCollection<string> LanguagesList { get; internal set; }

    public ICommand RemoveLanguageCommand { get; }

    public ICommand RenameLanguagesCommand { get; }

    public string SelectedLanguage
    {
      get => m_selectedLanguage;
      set
      {
        if (m_selectedLanguage == value)
        {
          return;
        }

        // After the table view model gets the new language, the current filter is reinstalled so
        // the rows are checked again.
        SetBackingField(ref m_selectedLanguage, value);
        DataGridViewModel.SelectedLanguage = m_selectedLanguage;
        ApplyFilter(m_Filter);
      }
    }


    internal void RefreshLanguageListFromService()
    {
      // The old collection is replaced by a new instance rather than updated in place, so bindings
      // only see it through the explicit notification on the next line.
      LanguagesList = new ObservableCollection<string>(m_Service.Languages);
      OnPropertyChanged(() => LanguagesList);
    }


    /// <summary>
    /// Detaches the handler attached in the constructor; while it stays attached, the helper holds
    /// a reference to this view model.
    /// </summary>
    internal void UnsubscribeEvents()
    {
      m_LanguageImportExportHelper.ImportComplete -= OnImportComplete;
    }

    private void SubscribeImportCompleteEvents()
    {
      // The table is reloaded before the language list, so both reflect what the import changed.
      DataGridViewModel.ReloadTableFromService();
      RefreshLanguageListFromService();
    }

    private void OnImportComplete(object sender, EventArgs e)
    {
      SubscribeImportCompleteEvents();
    }

    private void DoNewLanguageCommand(object o)
    {
      var dialog = new SimpleTextInputDialog
      {
        Title = Resources.AddNewLanguage,
        SubHeading = Resources.PleaseEnterTheNameOfTheNewLanguage,
        InputValidator = ValidateUserInput
      };

      var dialogResult = WindowManager.ShowCenteredDialog(dialog);

      // ShowCenteredDialog yields a nullable bool, so both false and null (cancel or close)
      // abandon the command.
      if (dialogResult != true)
      {
        return;
      }

      var newLanguage = dialog.UserInput;

      // If the helper refuses the name, nothing is added and no error is shown here.
      if (!m_LanguageImportExportHelper.CanAddNewLanguage(newLanguage))
      {
        return;
      }

      // On success the new language becomes the selection; on failure the message from
      // AddNewLanguage is shown.
      if (AddNewLanguage(newLanguage, out string errorMessage))
      {
        SelectedLanguage = newLanguage;
        return;
      }

      MessageBoxHelper.ShowError(errorMessage, Resources.ErrorAddingLanguage);
    }

    private void DoRemoveLanguageCommand(object o)
    {
      // The selection is captured before the dialog, which may remove that language; if it is
      // among the removed ones, the first remaining language is selected, or null when none
      // remain.
      var removeLanguage = SelectedLanguage;
      var viewModel = new RemoveLanguageViewModel(m_Service, m_translationsProvider);
      WindowManager.ShowCenteredDialog(new RemoveLanguageWindow { DataContext = viewModel });

      // The list is refreshed whatever the dialog result, since the removal itself happens inside
      // the dialog's view model.
      RefreshLanguageListFromService();

      if (viewModel.LanguagesSelected.Contains(removeLanguage))
      {
        SelectedLanguage = LanguagesList.FirstOrDefault();
      }
    }

    private void DoExportCommand(object o)
    {
      m_LanguageImportExportHelper.OpenExportWindow();
    }

    private void DoExtractCommand(object obj)
    {
    }

    private void DoImportCommand(object o)
    {
      m_LanguageImportExportHelper.OpenImportWindow();
    }

    /// <summary>
    /// Returns false with a localized message, after logging, when the provider throws; otherwise
    /// it returns true with a null message.
    /// </summary>
    private bool AddNewLanguage(string newLanguage, out string errorMessage)
    {
      try
      {
        m_translationsProvider.AddNewLanguage(newLanguage);
        RefreshLanguageListFromService();

        // The language is already selected, so setting SelectedLanguage again would be ignored as
        // equal; the translation column is therefore refreshed directly.
        if (SelectedLanguage == newLanguage)
        {
          DataGridViewModel.UpdateTranslationColumn();
        }
      }
      catch (Exception e)
      {
        errorMessage = Resources.AnErrorOccurredWhileAddingANewLanguage;
        s_logger.ErrorException(errorMessage, e);
        return false;
      }

      // When the list was empty before, the new language is selected here (first add gives Count
      // 1); the caller's later assignment of the same value is then ignored.
      if (LanguagesList.Count == 1)
      {
        SelectedLanguage = LanguagesList.FirstOrDefault();
      }

      errorMessage = null;
      return true;
    }

    /// <summary>
    /// The predicate keeps a row when the filter is null or empty, when the row is not a
    /// LocalizationItemViewModel, or when the text occurs anywhere in its key, default string or
    /// value, ignoring case; for example, filter "ok" keeps a row with key "BtnOK".
    /// </summary>
    private void ApplyFilter(string value)
    {
      DataGridViewModel.LocalizationItemsCollection.Filter = row =>
      {
        if (string.IsNullOrEmpty(value))
        {
          return true;
        }

        bool condition1 = false;
        bool condition2 = false;
        bool condition3 = false;

        var rowItem = row as LocalizationItemViewModel;

        if (rowItem != null)
        {
          // Key uses ordinal comparison and the other two use invariant culture; a missing or
          // blank field counts as no match.
          if (!string.IsNullOrWhiteSpace(rowItem.Key))
          {
            condition1 = rowItem.Key.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
          }

          if (!string.IsNullOrEmpty(rowItem.DefaultString))
          {
            condition2 = rowItem.DefaultString.IndexOf(value, StringComparison.InvariantCultureIgnoreCase) >= 0;
          }

          if (!string.IsNullOrEmpty(rowItem.Value))
          {
            condition3 = rowItem.Value.IndexOf(value, StringComparison.InvariantCultureIgnoreCase) >= 0;
          }

          return condition1 || condition2 || condition3;
        }

        return true;
      };
    }

    /// <summary>
    /// An empty string accepts the input; otherwise a localized message rejects blank names or
    /// names containing characters from Path.GetInvalidPathChars.
    /// </summary>
    private string ValidateUserInput(string userInput)
    {
      if (string.IsNullOrWhiteSpace(userInput))
      {
        return Resources.LanguageNamesCannotBeNullEmptyOrBlank;
      }

      if (userInput.IndexOfAny(Path.GetInvalidPathChars()) != -1)
      {
        return Resources.LanguageNamesCannotContainInvalidCharacters;
      }

      return string.Empty;
    }
  }
}
