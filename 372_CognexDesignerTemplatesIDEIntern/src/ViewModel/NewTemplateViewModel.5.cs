/*
 * Backs a dialog for saving a new template: the user picks a target folder in an embedded
 * folder-only browser and edits a name. Each selection change in that browser re-runs Init, which
 * copies the chosen folder's library path and relative path into the base properties and rebuilds
 * the model. Name changes re-announce ApplyCommand, whose availability depends on CanApplyExecute.
 * Apply and Cancel end the dialog by raising RequestClose with true or false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO.Interfaces;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel;

internal class NewTemplateViewModel : TemplateViewModel, IApplyCancelCommands, IRequestClose
{
  private RelayCommand mApplyCommand;

  private RelayCommand mCancelCommand;

  private RelayCommand mNewFolderCommand;

  private TemplateBrowserViewModel mBrowserViewModel;

  public TemplateBrowserViewModel BrowserViewModel
  {
    get
    {
      return mBrowserViewModel;
    }
    set
    {
      mBrowserViewModel = value;
    }
  }

  /// <summary>
  /// Created on first access; enabled only when the selected node is an ExplorerBaseNode that
  /// reports it can hold a new folder.
  /// </summary>
  public RelayCommand NewFolderCommand => mNewFolderCommand ?? (mNewFolderCommand = new RelayCommand(delegate
  {
    CreateNewFolder();
  }, (object _) => CanNewFolderExecute()));

  public event RequestCloseEventHandler RequestClose;

  public ICommand CancelCommand => mCancelCommand ?? (mCancelCommand = new RelayCommand(delegate
  {
    Cancel();
  }));

  public ICommand ApplyCommand => mApplyCommand ?? (mApplyCommand = new RelayCommand(delegate
  {
    // Only the boolean matters here; the error message from CanApplyExecute is discarded.
    Apply();
  }, (object _) => CanApplyExecute(out var _)));

  public NewTemplateViewModel(Template model, IDevEnvModeProvider modeProvider, IRegister register, IDevEnvViewManager viewManager, IFileOperations fileOperations)
    : base(model, modeProvider, register, viewManager)
  {
    mBrowserViewModel = new TemplateBrowserViewModel(TemplateService.GetInstance(), modeProvider, register, viewManager, fileOperations)
    {
      ShowFoldersOnly = true,
      HideDisabled = true
    };
    // A weak handler lets the root node raise SelectedItem changes without holding a strong
    // reference to this view model.
    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler((INotifyPropertyChanged)BrowserViewModel.RootNode, "PropertyChanged", OnRootNodePropertyChanged);
    // Must run after the browser exists, because Init reads its root node.
    Init();
    base.PropertyChanged += new PropertyChangedEventHandler(OnViewModelPropertyChanged);
    base.IsRenaming = true;
  }

  private bool CanNewFolderExecute()
  {
    return (mBrowserViewModel.RootNode.SelectedItem as ExplorerBaseNode)?.CanCreateFolder() ?? false;
  }

  private void CreateNewFolder()
  {
    if (mBrowserViewModel.RootNode.SelectedItem is not ExplorerBaseNode explorerBaseNode)
    {
      return;
    }
    if (explorerBaseNode.CanCreateFolder())
    {
      explorerBaseNode.CreateNewFolder();
    }
  }

  private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    if (e.PropertyName == "Name")
    {
      OnPropertyChanged(() => ApplyCommand);
    }
  }

  private void OnRootNodePropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    if (e.PropertyName == "SelectedItem")
    {
      Init();
      base.OnPropertyChanged("IsRenameValid");
    }
  }

  private void Init()
  {
    // Falls back to the first folder under the root when the selection is not a template folder;
    // First throws if the root has none.
    TemplateFolderViewModel templateFolderViewModel = BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
    if (templateFolderViewModel == null)
    {
      templateFolderViewModel = BrowserViewModel.RootNode.Children.OfType<TemplateFolderViewModel>().First();
    }
    LibraryPath = templateFolderViewModel.Model.LibraryFolder.FullFolderPath;
    FolderPath = templateFolderViewModel.Model.RelativePath;
    // Runs only after both paths are set, so the model is rebuilt from a consistent folder.
    UpdateModel();
    OnPropertyChanged(() => IsRenameValid);
    OnPropertyChanged(() => RenameTempText);
  }

  private void Apply()
  {
    // The user is asked only when the name would overwrite an existing template; choosing No
    // leaves the dialog open.
    if (IsOverwrite && !ShowReplaceConfirmationDialog())
    {
      return;
    }
    base.Name = base.RenameTempText;
    // Init runs again so the model is rebuilt with the committed name before the dialog closes
    // with true.
    Init();
    OnRequestClose(true);
  }

  private bool ShowReplaceConfirmationDialog()
  {
    return MessageBox.Show(Cognex.Designer.Templates.IDE.Properties.Resources.ATemplateWithThisNameAlreadyExists + Environment.NewLine + Cognex.Designer.Templates.IDE.Properties.Resources.AreYouSureYouWantToOverwriteIt, Cognex.Designer.Templates.IDE.Properties.Resources.OverwriteExistingTemplate, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes;
  }

  /// <summary>
  /// Checks run in order and the first failure supplies the message; for example, a selected node
  /// that is not a TemplateFolderViewModel yields PleaseSelectAFolder.
  /// </summary>
  private bool CanApplyExecute(out string errorMessage)
  {
    if (mBrowserViewModel.RootNode.SelectedItem == null)
    {
      errorMessage = Cognex.Designer.Templates.IDE.Properties.Resources.PleaseSelectAFolder;
      return false;
    }
    TemplateFolderViewModel templateFolderViewModel = mBrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
    if (templateFolderViewModel == null)
    {
      errorMessage = Cognex.Designer.Templates.IDE.Properties.Resources.PleaseSelectAFolder;
      return false;
    }
    // A disabled folder is reported as no longer existing.
    if (!templateFolderViewModel.IsEnabled)
    {
      errorMessage = Cognex.Designer.Templates.IDE.Properties.Resources.FolderNoLongerExists;
      return false;
    }
    // ValidateProperty fills errorMessage itself when the name is invalid.
    if (!ValidateProperty("Name", out errorMessage))
    {
      return false;
    }
    // A rename in progress on any node in the tree blocks Apply.
    if (IsAnyNodeRenaming(mBrowserViewModel.RootNode.Children))
    {
      errorMessage = Cognex.Designer.Templates.IDE.Properties.Resources.CannotExportWhilePerformingARename;
      return false;
    }
    errorMessage = null;
    return true;
  }

  /// <summary>
  /// Walks the tree depth-first and stops at the first node that is renaming.
  /// </summary>
  private bool IsAnyNodeRenaming(IEnumerable<IBaseNode> nodes)
  {
    foreach (IBaseNode item in nodes)
    {
      if (item.IsRenaming)
      {
        return true;
      }
      if (IsAnyNodeRenaming(item.Children))
      {
        return true;
      }
    }
    return false;
  }

  private void Cancel()
  {
    // A false result marks the dialog as cancelled.
    OnRequestClose(false);
  }

  protected virtual void OnRequestClose(bool? result)
  {
    // With no subscribers, nothing happens.
    RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
  }
}
