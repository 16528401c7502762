/*
 * Edits a project's name, password and version as strings, copying them to and from a
 * GeneralSettings model. RefreshFromModel fills the fields, and each setter raises change
 * notifications. The base class validates the listed properties through ValidateProperty. Apply
 * writes the fields back through UpdateModel and is enabled only while HasError is false. Cancel
 * reloads the model values, discarding edits. A model must be set before either direction is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
	// ================================================================
	public class GeneralSettingsViewModel : ViewModelBase<GeneralSettings>, IApplyCancelCommands
	{
		private RelayCommand _ApplyCommand;
		private RelayCommand _CancelCommand;
		private string _ProjectName;
		private string _ProjectPassword;
		private string _VersionString;
		//--------------------------------------------------------------
		public string ProjectName
		{
			get { return _ProjectName; }
			set
			{
				_ProjectName = value;
				// Name and version edits also notify the global error message, because both have
				// validation rules that can change it.
				OnPropertyChanged(ViewModelProperties.GeneralSettings_ProjectName);
				OnPropertyChanged(ViewModelProperties.Global_ErrorMessage);
			}
		}
		//--------------------------------------------------------------
		public string ProjectPassword
		{
			get { return _ProjectPassword; }
			set
			{
				_ProjectPassword = value;
				OnPropertyChanged(ViewModelProperties.GeneralSettings_ProjectPassword);
			}
		}
		//--------------------------------------------------------------
		public string VersionString
		{
			get { return _VersionString; }
			set
			{
				_VersionString = value;
				OnPropertyChanged(ViewModelProperties.GeneralSettings_VersionString);
				OnPropertyChanged(ViewModelProperties.Global_ErrorMessage);
			}
		}
		//--------------------------------------------------------------
		public ICommand CancelCommand
		{
			get
			{
				// Created on first access; later gets return the same instance.
				if (_CancelCommand == null)
				{
					_CancelCommand = new RelayCommand(p_CancelCommand);
				}

				return _CancelCommand;
			}
		}
		//--------------------------------------------------------------
		public ICommand ApplyCommand
		{
			get
			{
				if (_ApplyCommand == null)
				{
					// CanApplyCommand makes the Apply command's availability follow the current
					// validation state.
					_ApplyCommand = new RelayCommand(p_ApplyCommand, CanApplyCommand);
				}

				return _ApplyCommand;
			}
		}
		//--------------------------------------------------------------
		public override GeneralSettings UpdateModel(bool updateOrCreate = true)
		{
			if (Model == null)
			{
				throw new NullReferenceException("Project data is not yet loaded.");
			}

			Model.ProjectName = ProjectName;
			Model.ProjectPassword = ProjectPassword;
			// Version.Parse throws on text it cannot read, such as "1.2.x", so this relies on the
			// version having passed validation first.
			Model.Version = Version.Parse(VersionString);

			return Model;
		}
		//--------------------------------------------------------------
		public override void RefreshFromModel()
		{
			// Assigning through the setters means loading raises the same notifications and
			// validation as user edits.
			ProjectName = Model.ProjectName;
			ProjectPassword = Model.ProjectPassword;
			// Version.ToString keeps only the defined parts, so a version of 1.2 comes back as
			// "1.2".
			VersionString = Model.Version.ToString();
		}
		//--------------------------------------------------------------
		protected override IEnumerable<string> GetPropertiesToValidate()
		{
			return new[]
			{
				ViewModelProperties.GeneralSettings_ProjectName,
				ViewModelProperties.GeneralSettings_ProjectPassword,
				ViewModelProperties.GeneralSettings_VersionString
			};
		}
		//--------------------------------------------------------------
		protected override bool ValidateProperty(string propertyName, out string errorMessage)
		{
			errorMessage = String.Empty;

			// Only version and name have rules; the password falls through with an empty message
			// and always counts as valid.
			if (propertyName == ViewModelProperties.GeneralSettings_VersionString)
			{
				errorMessage = VersionStringValidator();
			}
			else if (propertyName == ViewModelProperties.GeneralSettings_ProjectName)
			{
				errorMessage = ProjectNameValidator();
			}

			// Validators return null on success, which IsNullOrEmpty treats the same as the
			// initial empty string.
			return String.IsNullOrEmpty(errorMessage);
		}
		//--------------------------------------------------------------
		private String VersionStringValidator()
		{
			string message = null;

			// When the check fails, it writes its reason into message by reference, and that text
			// becomes the error.
			if (!ValidationHelper.ValidateFileVersion(VersionString, ref message, true))
			{
				return message;
			}

			return null;
		}
		//-------------------------------------------------------------------------
		private String ProjectNameValidator()
		{
			string message;

			//Making sure the project contains a name
			if (String.IsNullOrWhiteSpace(ProjectName))
			{
				// Whitespace-only names such as "   " are rejected here, before the file name
				// check runs.
				return Resources.YouMustEnterANameForTheProject;
			}

			// Any other name must pass the file name check, whose message is returned on failure.
			if (!ValidationHelper.ValidateFilename(ProjectName, out message))
			{
				return message;
			}

			return null;
		}
		//--------------------------------------------------------------
		#region IApplyCancelCommands

		//--------------------------------------------------------------
		private void p_CancelCommand(object param)
		{
			// Reloading overwrites every edited field with the model's current values.
			RefreshFromModel();
		}
		//--------------------------------------------------------------
		private void p_ApplyCommand(object param)
		{
			//Try to update the object model and update the project settings
			UpdateModel();
		}
		//--------------------------------------------------------------
		private bool CanApplyCommand(object param)
		{
			// HasError comes from the base class's validation of the properties listed above.
			return !HasError;
		}

		#endregion IApplyCancelCommands
	}
}
