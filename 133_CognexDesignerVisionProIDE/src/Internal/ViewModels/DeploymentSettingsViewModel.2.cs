/*
 * Holds an editable copy of deployment settings and copies it to and from a DeploymentSettings
 * model. The settings are the folder, icon, overwrite flag, windowed mode, resource sharing, and
 * the runtime screen scale, offsets and monitor. RefreshFromModel pulls the model values into the
 * bindable properties, and UpdateModel pushes them back, creating a model first if none is set.
 * Apply writes back only while HasError is false, and DeploymentFolder is the one property given
 * to the base class for validation. Cancel discards edits by reloading from the model, and new
 * icon resources can be added through a file dialog and a name prompt.
 */
using System;
using Cognex.Designer.Deployer;
using Cognex.Designer;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Core;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Resources;
using Cognex.Designer.Resources.IDE;
using Cognex.Designer.UI.Utils;
using System.Windows.Forms;
using Cognex.Designer.VisionPro.Interfaces;
using System.IO;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  /// <summary>
  /// Exported through System.Composition under its own concrete type, so an importer must ask for
  /// DeploymentSettingsViewModel itself rather than an interface.
  /// </summary>
  [Export(typeof(DeploymentSettingsViewModel))]
  public class DeploymentSettingsViewModel : ViewModelBase<DeploymentSettings>, IApplyCancelCommands
  {
    /// <summary>
    /// Overwritten on every IconList read, so it only holds the most recently built sequence.
    /// </summary>
    private IEnumerable<string> m_iconList;
    /// <summary>
    /// Command fields start null and are filled on first access by their property getters.
    /// </summary>
    private ICommand m_applyCommand = null;
    private ICommand m_addNewResourceCommand = null;
    private ICommand m_browseForDeploymentFolderCommand = null;
    private ICommand m_cancelCommand;
    /// <summary>
    /// Defaults that stay in place until RefreshFromModel copies real values in.
    /// </summary>
    private string m_deploymentFolder = string.Empty;
    private bool m_isShareResources = false;
    private bool m_isWindowed = false;
    private bool m_overwriteFolders = false;
    private double m_runtimeScreenLeftAdjust = 0;
    private int m_runtimeScreenMonitorIndex = 0;
    private double m_runtimeScreenTopAdjust = 0;
    private RuntimeScreenScale m_screenOption;
    private string m_selectedIcon = string.Empty;
    private bool m_shouldUseAlternateMonitor = false;

    public System.Windows.Input.ICommand AddNewResourceCommand
    {
      get
      {
        // Built once and cached, so every binding that reads the property gets the same command
        // instance.
        if ((ICommand) null == this.m_addNewResourceCommand)
          this.m_addNewResourceCommand = (ICommand) new RelayCommand(new Action<object>(this.AddNewResource));
        return this.m_addNewResourceCommand;
      }
    }

    public ICommand ApplyCommand
    {
      get
      {
        if ((ICommand) null == this.m_applyCommand)
        {
          // CanExecute is routed to OnDetermineCanApply, which ties the Apply button's enabled
          // state to the validation result.
          RelayCommand relayCommand = new RelayCommand(new Action<object>(this.OnApply), new Predicate<object>(this.OnDetermineCanApply));
          this.m_applyCommand = (ICommand) relayCommand;
        }
        return this.m_applyCommand;
      }
    }
    
    public System.Windows.Input.ICommand BrowseForDeploymentFolderCommand
    {
      get
      {
        if ((ICommand) null == this.m_browseForDeploymentFolderCommand)
          this.m_browseForDeploymentFolderCommand = (ICommand) new RelayCommand(new Action<object>(this.BrowseForDeploymentFolder));
        return this.m_browseForDeploymentFolderCommand;
      }
    }

    public ICommand CancelCommand
    {
      get
      {
        if (this.m_cancelCommand == null)
          this.m_cancelCommand = (ICommand) new RelayCommand(new System.Action<object>(this.OnCancel));
        return this.m_cancelCommand;
      }
    }

    public string DeploymentFolder
    {
      get
      {
        return this.m_deploymentFolder;
      }

      set
      {
        this.m_deploymentFolder = value;
        this.OnPropertyChanged("DeploymentFolder");
      }
    }

    public IEnumerable<string> IconList
    {
      get
      {
        // Rebuilt from the resource service on each read, keeping only icon resources that are not
        // hidden, then appending an empty string. For example, visible icons "A" and "B" plus a
        // hidden "C" give "A", "B", "", and with no icons the list is just "".
        this.m_iconList = Enumerable.Append<string>(ResourceService.GetService().ChildComponents.OfType<IconResourceComponent>().Where<IconResourceComponent>((Func<IconResourceComponent, bool>) (r => !r.IsHidden)).Select<IconResourceComponent, string>((Func<IconResourceComponent, string>) (r => r.Name)), "");
        return this.m_iconList;
      }
    }

    public bool IsShareIdeResources
    {
      get
      {
        return this.m_isShareResources;
      }

      set
      {
        this.m_isShareResources = value;
        this.OnPropertyChanged("IsShareIdeResources");
      }
    }

    public bool IsWindowed
    {
      get
      {
        return this.m_isWindowed;
      }

      set
      {
        this.m_isWindowed = value;
        this.OnPropertyChanged("IsWindowed");
      }
    }

    public bool OverwriteFolders
    {
      get
      {
        return this.m_overwriteFolders;
      }

      set
      {
        // Unlike the other setters, this one skips the change notification when the value is
        // unchanged.
        if (this.m_overwriteFolders == value)
          return;
        this.m_overwriteFolders = value;
        this.OnPropertyChanged("OverwriteFolders");
      }
    }

    public double RuntimeScreenLeftAdjust
    {
      get
      {
        return this.m_runtimeScreenLeftAdjust;
      }

      set
      {
        this.m_runtimeScreenLeftAdjust = value;
        this.OnPropertyChanged("RuntimeScreenLeftAdjust");
      }
    }

    /// <summary>
    /// No range check is made here, so any integer, including a negative one, is stored and later
    /// copied to the model as is.
    /// </summary>
    public int RuntimeScreenMonitorIndex
    {
      get
      {
        return this.m_runtimeScreenMonitorIndex;
      }

      set
      {
        this.m_runtimeScreenMonitorIndex = value;
        this.OnPropertyChanged("RuntimeScreenMonitorIndex");
      }
    }

    public double RuntimeScreenTopAdjust
    {
      get
      {
        return this.m_runtimeScreenTopAdjust;
      }

      set
      {
        this.m_runtimeScreenTopAdjust = value;
        this.OnPropertyChanged("RuntimeScreenTopAdjust");
      }
    }

    public RuntimeScreenScale ScaleOption
    {
      get
      {
        return this.m_screenOption;
      }

      set
      {
        this.m_screenOption = value;
        this.OnPropertyChanged("ScaleOption");
      }
    }

    public string SelectedIcon
    {
      get
      {
        return this.m_selectedIcon;
      }

      set
      {
        this.m_selectedIcon = value;
        this.OnPropertyChanged("SelectedIcon");
      }
    }

    public bool ShouldUseAlternateMonitor
    {
      get
      {
        return this.m_shouldUseAlternateMonitor;
      }
      set
      {
        this.m_shouldUseAlternateMonitor = value;
        this.OnPropertyChanged("ShouldUseAlternateMonitor");
      }
    }

    /// <summary>
    /// Picks a file, rejects it if too large, asks for a unique resource name, then registers it as
    /// an icon resource. Every exit path, including a cancelled dialog, disposes the file dialog in
    /// the finally block.
    /// </summary>
    private void AddNewResource(object obj)
    {
      System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
      try
      {
      openFileDialog.Filter = Cognex.Designer.Resources.IDE.Properties.Resources.IconFileFilter;
      openFileDialog.Multiselect = false;
      openFileDialog.RestoreDirectory = true;
      if (openFileDialog.ShowDialog() != DialogResult.OK)
        return;
      // The extension keeps its leading dot and is an empty string when the file has none. For
      // example, "logo.ICO" yields ".ICO", which is lowered to ".ico" before it is stored as the
      // resource type.
      string name = System.IO.Path.GetExtension(openFileDialog.FileName);
      // The limit is 100,000,000 bytes. A file of exactly that size is accepted, and one byte more
      // shows the error instead.
      if (new System.IO.FileInfo(openFileDialog.FileName).Length > 100000000L)
      {
        Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(Cognex.Designer.Resources.IDE.Properties.Resources.SelectedFileIsTooLargeToBeEmbeddedAsAResource, Cognex.Designer.Resources.IDE.Properties.Resources.TooLarge);
      }
      else
      {
        SimpleTextInputDialog simpleTextInputDialog = new SimpleTextInputDialog();
        string str = System.IO.Path.GetFileNameWithoutExtension(openFileDialog.FileName);
        // If the name cannot be converted, the raw file name stays as the suggestion. The dialog's
        // validator still checks whatever the user finally enters.
        try
        {
          str = ObjectRegister.ConvertToSafeName(str);
        }
        catch (Exception)
        {
        }
        simpleTextInputDialog.UserInput = str;
        simpleTextInputDialog.InputValidator = new SimpleTextInputDialog.UserInputValidationCallback(this.IsNameValidIcon);
        simpleTextInputDialog.Title = Cognex.Designer.Resources.IDE.Properties.Resources.EnterResourceName;
        simpleTextInputDialog.SubHeading = Cognex.Designer.Resources.IDE.Properties.Resources.NameOfTheResource;
        // ShowCenteredDialog returns a nullable bool, so both false and null count as a cancel
        // here.
        if (WindowManager.ShowCenteredDialog((Window) simpleTextInputDialog) != true)
          return;
        IconResourceComponent iconResourceComponent = new IconResourceComponent();
        iconResourceComponent.Name = simpleTextInputDialog.UserInput;
        iconResourceComponent.ResourceType = name;
        if (name != null)
          iconResourceComponent.ResourceType = name.ToLower();
        // The data is loaded before the component is added to the service, so the resource is
        // registered with its content already present.
        iconResourceComponent.LoadData(openFileDialog.FileName);
        ResourceService.GetService().AddChild((IProjectComponent) iconResourceComponent);
        // Raising IconList makes bindings read the getter again, which rebuilds the list from the
        // service and now includes the new name.
        this.OnPropertyChanged("IconList");
      }
      }
      finally
      {
        openFileDialog.Dispose();
      }
    }

    private void BrowseForDeploymentFolder(object obj)
    {
      System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      try
      {
        // The browser opens at the current folder. Only an OK result replaces DeploymentFolder,
        // and that in turn raises its change notification.
        folderBrowserDialog.SelectedPath = this.DeploymentFolder;
        folderBrowserDialog.ShowNewFolderButton = true;
        if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
          return;
        this.DeploymentFolder = folderBrowserDialog.SelectedPath;
      }
      finally
      {
        if (folderBrowserDialog != null)
          folderBrowserDialog.Dispose();
      }
    }

    /// <summary>
    /// Returns an error text for the name dialog, where an empty result means the name is
    /// acceptable. The duplicate check covers every child of the resource service, not only icons,
    /// and ignores case, so "Logo" is rejected if "logo" exists.
    /// </summary>
    private string IsNameValidIcon(string name)
    {
      string nameErrorDescription = string.Empty;
      if (!ObjectRegister.IsFullyQualifiedNameValid(name, ref nameErrorDescription))
        return nameErrorDescription;
      if (ResourceService.GetService().ChildComponents.Any<IProjectComponent>((Func<IProjectComponent, bool>) (o => o.Name.Equals(name, StringComparison.OrdinalIgnoreCase))))
        return Cognex.Designer.Resources.IDE.Properties.Resources.AResourceWithTheSameNameAlreadyExists;
      // Passes on nameErrorDescription as left by the qualified-name check, which is empty unless
      // that call wrote to it.
      return nameErrorDescription;
    }

    /// <summary>
    /// Requires Model to be set, since each line dereferences it. Every assignment goes through the
    /// property setters, so bindings are notified of the reloaded values.
    /// </summary>
    public override void RefreshFromModel()
    {
      this.DeploymentFolder = this.Model.DeploymentFolder;
      this.SelectedIcon = this.Model.DeploymentIcon;
      this.OverwriteFolders = this.Model.OverwriteFolders;
      this.IsWindowed = this.Model.IsWindowedMode;
      this.IsShareIdeResources = this.Model.IsShareIdeResources;
      this.ScaleOption = this.Model.ScaleOption;
      this.RuntimeScreenLeftAdjust = this.Model.RuntimeScreenLeftAdjust;
      this.RuntimeScreenMonitorIndex = this.Model.RuntimeScreenMonitorIndex;
      this.RuntimeScreenTopAdjust = this.Model.RuntimeScreenTopAdjust;
      this.ShouldUseAlternateMonitor = this.Model.ShouldUseAlternateMonitor;
    }

    /// <summary>Updated the backing model with the data in the view model.</summary>
    /// <param name="updateOrCreate">If true and no model is set, a new model is created; if false, an existing model is required.</param>
    /// <returns>Returns the model updated or newly created.</returns>
    /// <exception cref="T:System.NullReferenceException"> thrown in case the Model can't be updated since it's null. Happens in case the updateOrCreate is false and no model is set</exception>
    public override DeploymentSettings UpdateModel(bool updateOrCreate = true)
    {
      if (this.Model == null)
      {
        if (updateOrCreate)
          this.SetModel(this.CreateModel());
        else
          throw new NullReferenceException("A deployment settings model is needed but not here");
      }
      // These copies mirror RefreshFromModel field for field. A new setting must be added in both
      // methods, or it will not round-trip between the view and the model.
      this.Model.DeploymentFolder = this.DeploymentFolder;
      this.Model.DeploymentIcon = this.SelectedIcon;
      this.Model.OverwriteFolders = this.OverwriteFolders;
      this.Model.IsWindowedMode = this.IsWindowed;
      this.Model.IsShareIdeResources = this.IsShareIdeResources;
      this.Model.ScaleOption = this.ScaleOption;
      this.Model.RuntimeScreenLeftAdjust = this.RuntimeScreenLeftAdjust;
      this.Model.RuntimeScreenMonitorIndex = this.RuntimeScreenMonitorIndex;
      this.Model.RuntimeScreenTopAdjust = this.RuntimeScreenTopAdjust;
      this.Model.ShouldUseAlternateMonitor = this.ShouldUseAlternateMonitor;
      return this.Model;
    }

    /// <summary>
    /// DeploymentFolder is the only property checked, so HasError can only come from the folder
    /// path.
    /// </summary>
    protected override IEnumerable<string> GetPropertiesToValidate()
    {
      return (IEnumerable<string>) new string[1]
      {
        "DeploymentFolder"
      };
    }

    protected override bool ValidateProperty(string propertyName, out string errorMessage)
    {
      errorMessage = string.Empty;
      // The folder must pass FileHelper's local-path check. Any other property name is reported as
      // valid.
      if (propertyName == "DeploymentFolder")
        return FileHelper.ValidateLocalFolderPath(this.DeploymentFolder, out errorMessage);
      return true;
    }

    private void OnApply(object p)
    {
      // Passing true means Apply creates a model when none is set, instead of throwing.
      this.UpdateModel(true);
    }

    private bool OnDetermineCanApply(object p)
    {
      // HasError comes from the base class and reflects the DeploymentFolder check above.
      return !this.HasError;
    }

    private void OnCancel(object p)
    {
      // Cancel throws away unsaved edits by copying the model back over them, and this needs Model
      // to be non-null.
      this.RefreshFromModel();
    }
  }
}
