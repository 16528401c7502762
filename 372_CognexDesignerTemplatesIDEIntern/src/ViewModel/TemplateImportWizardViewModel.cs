using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{

	/// <summary>
	/// Template ViewModel for the container page of a template import wizard
	/// </summary>
	public class TemplateImportWizardViewModel : NotifyObject, IViewModel, IApplyCancelCommands
	{
		/// <summary>
		/// The target container
		/// </summary>
		private IProjectComponentContainer m_Container;
		private ISystemInformation m_SysInfo;
		private RelayCommand m_ApplyCommand;
		private RelayCommand m_RenameAllCommand;
		private RelayCommand m_OverwriteAllCommand;
		/// <summary>
		/// List of all components created from the imported Templates when this page is complete
		/// </summary>
		private ObservableCollection<IProjectComponent> m_ImportedComponents;
		private ObservableCollection<TemplateImportItem> m_ItemsToImport;

		public TemplateImportWizardViewModel()
			: base()
		{
			ItemsToImport = new ObservableCollection<TemplateImportItem>();
			ImportedComponents = new ObservableCollection<IProjectComponent>();

            // System information is fetched once and supplies the installed API version used by
            // GetWarnings.
            m_SysInfo = Locator.Current.GetInstance<ISystemInformation>(null);
		}
		#region Commands
		/// <summary>
		/// This command imports the items and closes the wizard
		/// </summary>
		public System.Windows.Input.ICommand ApplyCommand
		{
			get
			{
				// Apply is enabled only while ValidateAll reports no errors.
				return m_ApplyCommand ?? (m_ApplyCommand = new RelayCommand(DoFinish, DoAllItemsValidate));
			}
		}

		/// <summary>
		/// This command cancels the import and closes the wizard
		/// </summary>
		public ICommand CancelCommand
		{
			get
			{
				return m_CancelCommand ?? (m_CancelCommand = new RelayCommand(DoCancel));
			}
		}
		private RelayCommand m_CancelCommand;

		/// <summary>
		/// This commands imports all selected Templates to the target container
		/// </summary>	
		public RelayCommand ImportCommand
		{
			get
			{
				return m_ImportCommand ?? (m_ImportCommand = new RelayCommand(DoImportAll));
			}
		}
		private RelayCommand m_ImportCommand;

		/// <summary>	
		/// This command overwrites all the items to be imported to the target container
		/// </summary>
		public RelayCommand OverwriteAllCommand
		{
			get
			{
				return m_OverwriteAllCommand ?? (m_OverwriteAllCommand = new RelayCommand(DoOverwriteAll));
			}
		}

		/// <summary>
		/// This command generates a unique name for all the items to be imported to the target container
		/// </summary>
		public RelayCommand RenameAllCommand
		{
			get
			{
				return m_RenameAllCommand ?? (m_RenameAllCommand = new RelayCommand(DoRenameAll));
			}
		}

		#endregion
		#region Properties

		public IProjectComponentContainer ContainerToUse
		{
			get { return m_Container; }
			// Every existing item is retargeted. Setting null restores each item's default target
			// for its content type.
			set
			{
				m_Container = value;
				OnPropertyChanged("ContainerToUse");

				//set the selected container on the template items
				foreach (TemplateImportItem i in ItemsToImport)
				{
					SetImportTarget(i);
				}
			}
		}

		/// <summary>
		///  This is the set of items imported to the target container
		/// </summary>
		public ObservableCollection<IProjectComponent> ImportedComponents
		{
			get { return m_ImportedComponents; }
			private set
			{
				m_ImportedComponents = value;
			}
		}

		/// <summary>
		/// Gets the set of Templates to import into the specified target container.
		/// </summary>
		public ObservableCollection<TemplateImportItem> ItemsToImport
		{
			get
			{
				return m_ItemsToImport;
			}
			private set
			{
				m_ItemsToImport = value;
			}
		}
		#endregion Properties

		/// <summary>
		/// Clear all items to import
		/// </summary>
		public void ClearAll()
		{
			// Delete loaded children that exist in memory.
			foreach (TemplateImportItem importItem in ItemsToImport)
			{
				// Children must be cleared while the items still reference their templates, so
				// this loop runs before the list is cleared.
				importItem.SourceTemplate.ClearChildren();
			}

			ItemsToImport.Clear();
		}

		/// <summary>
		/// Returns all project contents that will be imported if these content path's don't conflict with existing items.
		/// </summary>
		public IEnumerable<ProjectContent> GetAllProjectContents()
		{
			return ItemsToImport.Select(i => i.Content);
		}

		public List<string> GetWarnings()
		{
			List<string> warningList = new List<string>();

			//Get a list of all Templates that need a newer version than the installed version
			string[] updateNeededList = ItemsToImport.Where(
				importItem => !IsVersionCompatible(importItem.RequiredApiVersion, m_SysInfo.ApiVersion)
					&& importItem.RequiredApiVersion >= m_SysInfo.ApiVersion)
				.Select(importItem => importItem.SourceTemplate.Name).ToArray();

			if (updateNeededList.Any())
			{
				string carriageReturn = Environment.NewLine;
				string message = string.Format(Properties.Resources.TheFollowingTemplatesWereCreatedInANewerVersionOfTheApplication, carriageReturn,
					string.Join(carriageReturn, updateNeededList));

				warningList.Add(message);
			}

			return warningList;
		}

		/// <summary>
		/// Checks validition of the Templates to import. Shows validation and warning dialogs if relevant.
		/// </summary>
		/// <returns>Returns true if Templates can be imported, false otherwise.</returns>
		public bool PrepareImport()
		{
			//Resolve naming conflicts with the default resolution of the target
			if (ValidateAll().Any())
			{
				if (!DoResetConflictsAndOverride())
				{
					return false;
				}
			}

			//Validate the names
			List<ErrorItem> errorList = ValidateAll();

			//Show any errors that prevent import
			if (errorList.Any())
			{
				TemplateUtils.ShowImportErrorDialog(errorList);
				return false;
			}

			//Show confirmation dialog if there are no errors
			List<string> warningList = GetWarnings();

			if (warningList.Any())
			{
				// The import goes ahead only on an explicit Yes. Closing the dialog counts as No.
				if (TemplateUtils.ShowImportWarningDialog(warningList) != MessageBoxResult.Yes)
				{
					return false;
				}
			}

			return true;
		}

		public void SetModel(object model)
		{
			// Clearing first releases the children of the previous templates. A model that is not
			// a template sequence leaves the list empty.
			ClearAll();

			if (model is IEnumerable<Template> templateList)
			{
				//Create items to import
				foreach (Template importItem in templateList)
				{
					// Children are loaded only when null, so templates that are already loaded
					// keep their current children.
					if (importItem.Children == null)
					{
						//Only load children if they have not been loaded yet.
						importItem.LoadChildren();
					}

					foreach (ProjectContent content in importItem.Children)
					{
						TemplateImportItem newItem = new TemplateImportItem(importItem, content);

						SetImportTarget(newItem);

						ItemsToImport.Add(newItem);
					}
				}
			}
		}

		/// <summary>
		/// Validates all imported components.
		/// </summary>
		public System.Collections.Generic.List<ErrorItem> ValidateAll()
		{
			List<ErrorItem> errors = new List<ErrorItem>();

			foreach (TemplateImportItem importItem in ItemsToImport)
			{
				// A null or empty string from the item's validation indexer means the name is
				// valid.
				if (!string.IsNullOrEmpty(importItem[nameof(importItem.ImportName)]))
				{
					errors.Add(new ErrorItem(importItem[nameof(importItem.ImportName)]));
				}
			}

			//Validate that we aren't importing and replacing an items multiple times
			foreach (var group in ItemsToImport.GroupBy(i => i.Target))
			{
				foreach (var insideGroup in group.GroupBy(i => i.ImportName))
				{
					if (insideGroup.Count() > 1)
					{
						errors.Add(new ErrorItem(string.Format(Properties.Resources.The0NameHasDuplicatedInThisImportSession, insideGroup.Key)));
					}
				}
			}

			return errors;
		}

		private void DoFinish(object p)
		{
			//apply import name change
			foreach (TemplateImportItem i in ItemsToImport)
			{
				// This writes the chosen name into the content path. DoCancel restores the item
				// from its model.
				i.Content.ContentPath = i.ImportName;
			}
		}

		/// <summary>
		/// Cancel process without finishing the wizard.
		/// </summary>
		/// <param name="p"></param>
		private  void DoCancel(object p)
		{
			//remove the import name change
			foreach (TemplateImportItem i in ItemsToImport)
			{
				i.RefreshFromModel();
			}
		}

		private bool DoAllItemsValidate(object p)
		{
			return !ValidateAll().Any();
		}

		/// <summary>
		/// Action for import all.
		/// </summary>
		/// <param name="p"></param>
		private void DoImportAll(object p)
		{
			// The chosen names are written into the content first, because the factory builds
			// components from the content.
			DoFinish(p);

			//Clear any previously imported components
			ImportedComponents.Clear();

			//Iterate through every target project component container and perform all imports to that object.
			foreach (IGrouping<IProjectComponentContainer, TemplateImportItem> importList in ItemsToImport.GroupBy(i => i.Target))
			{
				IProjectComponentContainer target = importList.Key;

				foreach (TemplateImportItem importItem in importList)
				{
					IProjectComponent existingComponent = null;

					if (importItem.Overwrite)
					{
						// Names are matched ignoring case. If there is no match, a new component
						// is added instead.
						existingComponent = Array.Find(target.ChildComponents.ToArray(),
							c => string.Equals(c.Name, importItem.ImportName, StringComparison.OrdinalIgnoreCase));

						//If the target does not have an existing matching component then just fall through to add
						//a new one.
					}

					if (existingComponent == null)
					{
						//Create a new instance of the imported content based on its factory
						IProjectComponent newComponent = ProjectContentFactories.CreateInstance(importItem.Content);

						target.AddChild(newComponent);

						//Add to the imported components so that the import dialog can select this newly added component.
						ImportedComponents.Add(newComponent);
					}
					else
					{
						//If we need to replace the existing item, delete the old one first.
						target.RemoveChild(existingComponent);
						IProjectComponent newComponent = ProjectContentFactories.CreateInstance(importItem.Content);

						target.AddChild(newComponent);

						ImportedComponents.Add(newComponent);
					}
				}
			}
		}

		/// <summary>
		/// Gets the default ConflictResolution for the selected Container
		/// and then overrides all of the conflict resolutions with the current
		/// default.
		/// </summary>
		private bool DoResetConflictsAndOverride()
		{
			ConflictResolution resolutionSetting;

			// We are only going to check the first item, as the items should all be the same
			// per target.
			TemplateImportItem referenceItem = ItemsToImport.First();

			resolutionSetting = TemplateUtils.GetDefaultConflictResolution(referenceItem.Target);

			// A target with no default resolution falls back to renaming.
			if (resolutionSetting == ConflictResolution.None)
			{
				resolutionSetting = ConflictResolution.Rename;
			}

			switch (resolutionSetting)
			{
				case ConflictResolution.Rename:
					RenameAllCommand.Execute(null);
					return true;

				case ConflictResolution.Overwrite:
					return DoConfirmConflicts();

				// Any other resolution value stops the import with an exception.
				default:
					throw new Exception("Unsupported Conflict Resolution Type. (" +
						resolutionSetting.ToString() + ")");
			}
		}

		/// <summary>
		/// Checks whether a template created for the required version can be used with the installed version.
		/// </summary>
		private static bool IsVersionCompatible(Version requiredVersion, Version installedVersion)
		{
			// The major versions must match, and the installed minor version must be at least the
			// required one. For example, 3.4 installed accepts 3.2 but not 3.5.
			if (installedVersion.Major != requiredVersion.Major)
			{
				return false;
			}

			return installedVersion.Minor >= requiredVersion.Minor;
		}

		/// <summary>	
		/// Action for overwrite all.
		/// </summary>
		/// <param name="p"></param>
		private void DoOverwriteAll(object p)
		{
			foreach (TemplateImportItem i in ItemsToImport)
			{
				i.Overwrite = true;
			}
		}

		/// <summary>
		/// Asks the user to confirm replacing the existing items that conflict with the items to import.
		/// </summary>
		/// <returns>True if the user confirmed, false otherwise.</returns>
		private bool DoConfirmConflicts()
		{
			// An item whose ImportName fails validation is treated as a clash with an existing
			// item in its target.
			IEnumerable<TemplateImportItem> toOverwrite = ItemsToImport.Where(
				pair => !pair.ValidateProperty(nameof(TemplateImportItem.ImportName), out string _));
			//build the message for the user
			using (StringWriter sw = new StringWriter())
			{
				sw.WriteLine(Properties.Resources.TheFollowingItemsAlreadyExist);
				sw.WriteLine();

				// The lazy query is materialised once, before any Overwrite flag changes. Setting
				// Overwrite can change validation, and the items listed in the message must be the
				// same items flagged after the user says Yes.
				TemplateImportItem[] templateImportItems = toOverwrite as TemplateImportItem[] ?? toOverwrite.ToArray();
				// Targets are cast to IProjectComponent to show the container's name, so a target
				// that is not also a project component throws here.
				foreach (var item in templateImportItems.GroupBy(pair => ((IProjectComponent)pair.Target).Name))
				{
					int numCollisions = item.Count();
					// Up to four names are shown per target, in order. For example, 6 clashes show
					// four names and then "2 more".
					string format = string.Join(", ", item.OrderBy(r => r.ImportName).Take(4).Select(r => r.ImportName));
					if (numCollisions > 4)
					{
						sw.WriteLine(Properties.Resources._01and2More, item.Key, format, numCollisions - 4);
					}
					else
					{
						sw.WriteLine("{0}: {1}", item.Key, format);
					}
				}

				sw.WriteLine();
				sw.WriteLine(Properties.Resources.DoYouWishToContinueImportAndReplaceThem);

				if (MessageBoxHelper.ShowQuestion(sw.ToString(), Properties.Resources.OverwriteExistingItems) == MessageBoxResult.Yes)
				{
					foreach (var i in templateImportItems)
					{
						i.Overwrite = true;
					}
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// command to automatically generate a unique name for all templates to import
		/// </summary>
		/// <param name="p"></param>
		private void DoRenameAll(object p)
		{
			foreach (TemplateImportItem i in ItemsToImport)
			{
				// The name list is a lazy query, so each call sees the names already changed by
				// earlier items in this loop, and later items avoid the names given to earlier
				// ones.
				i.GenerateUniqueName(ItemsToImport.Select(j => j.ImportName));
			}
		}

		/// <summary>
		/// Set the default selected container on a ImportItem based on templates type.
		/// </summary>
		/// <param name="item"></param>
		private void SetImportTarget(TemplateImportItem item)
		{
			if (ContainerToUse == null)
			{
				//If no outside target component is chosen, then use the default import target for the content type
				item.Target = Cognex.Designer.IDE.Internal.Templating.TemplateRegister.GetSingleImportTarget(item.Content.ContentTypeId);
			}
			else
			{
				item.Target = ContainerToUse;
			}
		}
	}
}
