/*
 * Edits the list of template library folders held by a TemplateSettings model. The list starts
 * with the default template folder and is followed by extra locations the user picks in a folder
 * dialog. RefreshFromModel rebuilds the list from the model, and UpdateModel writes back every
 * entry after the first. Apply and Cancel simply call these two methods. Each command is created
 * on first access and reused afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

using System.Composition;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Command is managed by Designer")]
[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Log all exceptions")]
[Export]
internal class TemplateSettingsViewModel : ViewModelBase<TemplateSettings>, IApplyCancelCommands
{
#pragma warning disable IDE0052 // Remove unread private members
   private static readonly ILogger LOGGER = LogManager.GetLogger(typeof (TemplateSettingsViewModel));
#pragma warning restore IDE0052 // Remove unread private members

   private RelayCommand m_addLibrary;
   private RelayCommand m_apply;
   private RelayCommand m_cancel;
   private RelayCommand<DirectoryInfo> m_removeLibrary;
   private DirectoryInfo m_selectedItem;

   public TemplateSettingsViewModel()
   {
      // Seeds the default folder so the list already has its fixed first entry before any model is
      // loaded.
      Libraries = [];
      Libraries.Add(new DirectoryInfo(Template.DefaultTemplateFolder));
   }

   public ICommand AddLibraryCommand
   {
      get
      {
         m_addLibrary ??= new RelayCommand(OnAddLibrary);
         return m_addLibrary;
      }
   }

   public ObservableCollection<DirectoryInfo> Libraries { get; private set; }

   public ICommand RemoveLibraryCommand
   {
      get
      {
         // The can-execute check blocks removing the default folder, which UpdateModel expects at
         // index 0 and skips; the match is an exact, case-sensitive comparison of FullName.
         m_removeLibrary ??= new RelayCommand<DirectoryInfo>(RemoveLibrary, di => di != null && !di.FullName.Equals(Template.DefaultTemplateFolder));
         return m_removeLibrary;
      }
   }

   public DirectoryInfo SelectedItem
   {
      get => m_selectedItem;

      set
      {
         m_selectedItem = value;
         OnPropertyChanged(nameof(SelectedItem));
      }
   }

   public ICommand ApplyCommand
   {
      get
      {
         m_apply ??= new RelayCommand(Apply, CanApply);
         return m_apply;
      }
   }

   public ICommand CancelCommand
   {
      get
      {
         m_cancel ??= new RelayCommand(Cancel);
         return m_cancel;
      }
   }

   public override void RefreshFromModel()
   {
      Libraries.Clear();
      Libraries.Add(new DirectoryInfo(Template.DefaultTemplateFolder));
      // Additional locations follow the default entry in model order; duplicates are not filtered
      // here.
      for (var i = 0; i < Model.AdditionalLibraryLocations.Length; i++)
      {
         var location = Model.AdditionalLibraryLocations[i];
         Libraries.Add(new DirectoryInfo(location));
      }
   }

   public override TemplateSettings UpdateModel(bool updateOrCreate = true)
   {
      if (Model == null) throw new NullReferenceException(Resources.UnableToUpdateTemplateSettingsModel);
      // Skip(1) drops the default folder, e.g. [default, C:\A, C:\B] is written back as ["C:\A",
      // "C:\B"].
      Model.AdditionalLibraryLocations = Libraries.Skip(1).Select(di => di.FullName).ToArray();
      return Model;
   }

   private void OnAddLibrary(object param)
   {
      // The command parameter is used as the dialog owner; any parameter that is not a Window
      // becomes null.
      AddLibrary(param as Window);
   }

   private void AddLibrary(Window window)
   {
      using var cOMmonOpenFileDialog = new CommonOpenFileDialog();
      cOMmonOpenFileDialog.IsFolderPicker = true;

      if (cOMmonOpenFileDialog.ShowDialog(window) != CommonFileDialogResult.Ok)
         return;

      var directoryInfo = new DirectoryInfo(cOMmonOpenFileDialog.FileName);
      // A folder already listed under the same FullName is selected rather than added a second
      // time.
      var directoryInfo2 = Libraries.FirstOrDefault(d => d.FullName == directoryInfo.FullName);

      if (directoryInfo2 != null)
      {
         SelectedItem = directoryInfo2;
         return;
      }

      // A folder at any depth below a listed library is rejected.
      if (directoryInfo.Parent != null && Libraries.Any(l => IsBelow(directoryInfo, l)))
      {
         MessageBoxHelper.ShowError(Resources.YouCantSelectADirectoryThatIsASubDirectoryOfAn, Resources.NotAValidDirectory);
         return;
      }

      // Only folders below a library are rejected, so a parent of an existing library is still
      // accepted and added at the end.
      Libraries.Add(directoryInfo);
   }

   private static bool IsBelow(DirectoryInfo directory, DirectoryInfo library)
   {
      // Walks the ancestors up to the root, e.g. C:\A\B\C against library C:\A checks C:\A\B, then
      // C:\A, and returns true; the directory itself is not compared, since the exact match is
      // handled earlier.
      for (var parent = directory.Parent; parent != null; parent = parent.Parent)
      {
         if (parent.FullName.Equals(library.FullName))
            return true;
      }
      return false;
   }

   private void RemoveLibrary(DirectoryInfo param)
   {
      // If no entry matches, FirstOrDefault yields null, Remove returns false and the list is left
      // unchanged.
      Libraries.Remove(Libraries.FirstOrDefault(l => l.FullName == param.FullName));
   }

   protected override bool ValidateProperty(string propertyName, out string errorMessage)
   {
      // No property has its own check, so every property is reported valid with no message.
      errorMessage = null;
      return true;
   }

   private void Apply(object param)
   {
      UpdateModel();
   }

   private bool CanApply(object param)
   {
      // Apply is enabled only while the base view model reports no error.
      return !this.HasError;
   }

   private void Cancel(object param)
   {
      // Discards edits that were not applied by rebuilding the list from the model, which still
      // holds the locations from the last Apply.
      this.RefreshFromModel();
   }
}
