/*
 * Backs an audit trail settings editor. It holds the enabled flag, the chosen destination database
 * and table, and the tag that supplies the user name, and copies them between the view and an
 * AuditTrailSettings model. RefreshFromModel splits the model's "database.table" string into the
 * two selections, and UpdateModel joins them back. Cancel reloads from the model and Apply writes
 * to it. Validation covers the three selection properties but reports errors only while the trail
 * is enabled, and Apply can run only when HasError is false.
 */
using Cognex.Designer.AuditTrail;
using Cognex.Designer.AuditTrail.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace App.AuditTrail.Ui
{
	/// <summary>
	/// Exported under its own type for composition; the importing constructor receives the
	/// register.
	/// </summary>
	[Export(typeof(AuditTrailSettingsViewModel))]
	internal class AuditTrailSettingsViewModel : ViewModelBase<AuditTrailSettings>, IApplyCancelCommands
	{
		#region Member variables

		/// <summary>
		/// Used to list databases, to find the audit trail service for tag browsing, and to check
		/// that a typed tag exists.
		/// </summary>
		readonly IRegister register;

		RelayCommand applyCmd;

		RelayCommand cancelCmd;

		/// <summary>
		/// Backs IsEnabled; all three validators read it to decide whether to report anything.
		/// </summary>
		bool enabled;

		AuditTrailDatabases.DatabaseViewModel selectedDatabase;

		DataModel.TableViewModel selectedTable;

		string userTagName;

		ObservableCollection<AuditTrailDatabases.DatabaseViewModel> availableDatabases;

		ICommand browseForTagCmd;

		ObservableCollection<DataModel.TableViewModel> availableTables;

		ICommand createAuditTrailTableCmd;

		#endregion

		#region Constructors

		[ImportingConstructor]
		public AuditTrailSettingsViewModel(IRegister register)
		{
			this.register = register;

			// The create-table command can run only when a database is selected and that database
			// reports itself editable.
			this.CreateAuditTrailTableCmd = new RelayCommand(cmd => this.CreateAuditTrailTable(), cmd => this.IsDatabaseEditable());

			this.AvailableDatabases = new ObservableCollection<AuditTrailDatabases.DatabaseViewModel>();

			// The database list is filled once here, so only databases already in the register at
			// construction are offered, minus the one named "Internal".
			foreach (IApplicationComponent applicationComponent in this.register.FindComponents(typeof(IDatabase)))
			{
				IDatabase database = (IDatabase)applicationComponent;

				if (database.Name != "Internal")
					this.AvailableDatabases.Add(new AuditTrailDatabases.DatabaseViewModel(database));
			}

			// Opens a tag browser limited to string tags, scoped to the audit trail service's zone
			// when that service is registered. UserTagName changes only when ShowTags returns
			// true.
			this.BrowseForTagCmd = new RelayCommand(cmd =>
			{
				TagBrowserWindow tagBrowserWindow = new TagBrowserWindow()
				{
					ToDataType = typeof(string)
				};

				AuditTrailService auditTrailService =
					this.register.FindComponents<AuditTrailService>().FirstOrDefault();

				if (auditTrailService != null)
					tagBrowserWindow.Zone = auditTrailService.Handle.Zone;

				if (tagBrowserWindow.ShowTags(null))
					this.UserTagName = tagBrowserWindow.ResolvedTag;
			});
		}

		#endregion

		#region Properties

		/// <summary>
		/// Created on first access; its CanExecute follows CanApply, so Apply is blocked while any
		/// validated property has an error.
		/// </summary>
		public ICommand ApplyCommand
		{
			get
			{
				if (applyCmd == null)
					applyCmd = new RelayCommand(cmd => this.ApplyChanges(), cmd => this.CanApply());

				return applyCmd;
			}
		}

		public ObservableCollection<AuditTrailDatabases.DatabaseViewModel> AvailableDatabases
		{
			get { return availableDatabases; }
			private set { availableDatabases = value; }
		}

		public ICommand BrowseForTagCmd
		{
			get { return browseForTagCmd; }
			private set
			{
				browseForTagCmd = value;
			}
		}

		/// <summary>
		/// Created on first access; reloading from the model discards every edit made in the view
		/// since the last refresh or apply.
		/// </summary>
		public ICommand CancelCommand
		{
			get { return cancelCmd ?? (cancelCmd = new RelayCommand(cmd => this.CancelChanges())); }
		}

		/// <summary>
		/// Exposes the create-table command's CanExecute result to callers that hold the view model
		/// rather than the command.
		/// </summary>
		public bool CanCreateAuditTrailTable()
		{
			return this.CreateAuditTrailTableCmd.CanExecute(null);
		}

		public ObservableCollection<DataModel.TableViewModel> AvailableTables
		{
			get { return availableTables; }
			private set { availableTables = value; }
		}

		public ICommand CreateAuditTrailTableCmd
		{
			get { return createAuditTrailTableCmd; }
			private set { createAuditTrailTableCmd = value; }
		}

		public bool IsEnabled
		{
			get { return enabled; }
			// Notifies the other validated properties as well, because their errors depend on this
			// flag. Notifications are raised even when the value is unchanged.
			set
			{
				enabled = value;

				OnPropertyChanged("IsEnabled");
				OnPropertyChanged("SelectedDatabase");
				OnPropertyChanged("SelectedTable");
				OnPropertyChanged("UserTagName");
				OnPropertyChanged("UserTagName");
			}
		}

		public AuditTrailDatabases.DatabaseViewModel SelectedDatabase
		{
			get { return selectedDatabase; }
			// Raises notifications only when the reference actually changes, and includes
			// SelectedTable and UserTagName so their validation is re-evaluated.
			set
			{
				if (selectedDatabase != value)
				{
					selectedDatabase = value;

					OnPropertyChanged("SelectedDatabase");

					OnPropertyChanged("SelectedTable");

					OnPropertyChanged("UserTagName");
				}
			}
		}

		public DataModel.TableViewModel SelectedTable
		{
			get { return selectedTable; }
			// Raises notifications only on a real change; UserTagName is notified along with it.
			set
			{
				if (selectedTable != value)
				{
					selectedTable = value;

					OnPropertyChanged("SelectedTable");

					OnPropertyChanged("UserTagName");
				}
			}
		}

		public string UserTagName
		{
			get { return userTagName; }
			set
			{
				userTagName = value;

				OnPropertyChanged("UserTagName");
				OnPropertyChanged("UserTagName");
			}
		}

		/// <summary>
		/// Example: a DestinationTable of "Plant.audit_log" splits into two parts, so the database
		/// named Plant is selected and then its table audit_log. "a.b.c" gives three parts and a
		/// blank value gives none; both clear the selections. IsEnabled is set first so the
		/// validation triggered by later setters sees the model's flag.
		/// </summary>
		public override void RefreshFromModel()
		{
			IsEnabled = base.Model.Enabled;

			UserTagName = base.Model.SelectedUsernameTag;

			if (!String.IsNullOrWhiteSpace(base.Model.DestinationTable))
			{
				string[] destinationParts = base.Model.DestinationTable.Split('.');

				if (destinationParts.Length == 2)
				{
					SelectedDatabase = this.AvailableDatabases.FirstOrDefault(db => db.Name == destinationParts[0]);

					if (SelectedDatabase != null)
						this.SelectedTable = this.SelectedDatabase.Tables.FirstOrDefault(t => t.Name == destinationParts[1]);
					else
						SelectedTable = null;
				}
				else
				{
					SelectedDatabase = null;
					SelectedTable = null;
				}
			}
			else
			{
				SelectedDatabase = null;
				SelectedTable = null;
			}
		}

		/// <summary>
		/// Enabled and the tag are always copied back, but DestinationTable is overwritten only
		/// when both a database and a table are selected; otherwise the model keeps its earlier
		/// value. Without a model this always throws: NullReferenceException when addChanges is
		/// false, otherwise NotImplementedException.
		/// </summary>
		public override AuditTrailSettings UpdateModel(bool addChanges = true)
		{
			if (base.Model != null)
			{
				base.Model.Enabled = IsEnabled;

				if (SelectedDatabase != null && SelectedTable != null)
					base.Model.DestinationTable = SelectedDatabase.Name + "." + SelectedTable.Name;

				base.Model.SelectedUsernameTag = UserTagName;
			}
			else
			{
				if (!addChanges)
					throw new NullReferenceException("This shouldn't have happened... there's no model?");

				throw new NotImplementedException();
			}

			return base.Model;
		}

		#endregion

		protected override IEnumerable<string> GetPropertiesToValidate()
		{
			// These names must match the strings tested in ValidateProperty exactly.
			return new[] 
			{
				"SelectedDatabase",
				"SelectedTable",
				"UserTagName"
			};
		}


		/// <summary>
		/// A name with no matching branch counts as valid because error stays empty. Validators
		/// return null on success, and IsNullOrEmpty treats that as valid too.
		/// </summary>
		protected override bool ValidateProperty(string propertyName, out string error)
		{
			error = "";

			if (propertyName == "SelectedDatabase")
			{
				error = ValidateSelectedDatabase();
			}
			else if (propertyName == "SelectedTable")
			{
				error = ValidateSelectedTable();
			}
			else if (propertyName == "UserTagName")
			{
				error = ValidateUserTagName();
			}

			return string.IsNullOrEmpty(error);
		}

		#region Audit table

		/// <summary>
		/// Looks up "audit_log" case-insensitively in the selected database. A table with the right
		/// shape is adopted with an information message. One with the wrong shape produces an error
		/// and changes nothing. If none exists, a new table is created and selected.
		/// </summary>
		void CreateAuditTrailTable()
		{
			if (this.SelectedDatabase == null)
				return;

			string tableName = "audit_log";

			DataModel.TableViewModel existingTable = (from table in SelectedDatabase.Tables
													  where table.Name.Equals(tableName, System.StringComparison.OrdinalIgnoreCase)
													  select table).FirstOrDefault();

			if (this.MeetsRequirements(existingTable))
			{
				MessageBoxHelper.ShowInformation(
					string.Format(Resources.ATableCalled0AlreadyExistsAndIsInAValidFormIt, tableName),
					string.Format(Cognex.Designer.AuditTrail.IDE.Properties.Resources._0TableAlreadyExists, tableName));

				SelectedTable = existingTable;
			}
			else if (existingTable != null)
			{
				MessageBoxHelper.ShowError(
					string.Format(Resources.ATableCalled0AlreadyExistsYouNeedToDeleteThis, tableName),
					string.Format(Cognex.Designer.AuditTrail.IDE.Properties.Resources.UnableToCreate0Table, tableName));
			}
			else
			{
				DataModel.TableViewModel newAuditTable =
					this.CreateNewAuditTable(this.SelectedDatabase, tableName);

				this.SelectedTable = newAuditTable;
			}
		}

		DataModel.TableViewModel CreateNewAuditTable(AuditTrailDatabases.DatabaseViewModel database, string tableName)
		{
			// Names, types and order here must match what MeetsRequirements checks, or a table
			// created here would fail its own validation.
			DataColumn[] columns = new DataColumn[4];

			columns[0] = new DataColumn("TimeStamp", typeof(DateTime));

			columns[1] = new DataColumn("Container", typeof(string));
			columns[2] = new DataColumn("Client", typeof(string));
			columns[3] = new DataColumn("User", typeof(string));

			return database.CreateTable(tableName, columns);
		}

		/// <summary>
		/// Checks exactly four columns, position by position, with case-sensitive names and exact
		/// types. A table holding the same columns in a different order fails. A null table fails
		/// too, which lets CreateAuditTrailTable pass in a missing table.
		/// </summary>
		bool MeetsRequirements(DataModel.TableViewModel auditTable)
		{
			if (auditTable is null)
				return false;

			if (auditTable.GetColumns().Count != 4)
				return false;

			if ((auditTable.GetColumns()[0].DataType == typeof(DateTime))
				&& (auditTable.GetColumns()[0].Name == "TimeStamp")
				&& (auditTable.GetColumns()[1].DataType == typeof(string))
				&& (auditTable.GetColumns()[1].Name == "Container")
				&& (auditTable.GetColumns()[2].DataType == typeof(string))
				&& (auditTable.GetColumns()[2].Name == "Client")
				&& (auditTable.GetColumns()[3].DataType == typeof(string))
				&& (auditTable.GetColumns()[3].Name == "User"))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns false with no selection, so the create-table command stays disabled until a
		/// database is chosen.
		/// </summary>
		bool IsDatabaseEditable(object parameter = null)
		{
			if (this.SelectedDatabase != null)
				return this.SelectedDatabase.IsEditable();

			return false;
		}

		#endregion

		#region Validation functions

		/// <summary>
		/// Returns a resource message on failure and null when valid or when the trail is disabled.
		/// </summary>
		string ValidateSelectedDatabase()
		{
			if (this.IsEnabled)
			{
				if (this.SelectedDatabase == null)
					return Cognex.Designer.AuditTrail.IDE.Properties.Resources.YouMustSelectADatabase;
			}

			return null;
		}

		/// <summary>
		/// An enabled trail needs a selected table that also passes the structural check against
		/// the four required columns.
		/// </summary>
		string ValidateSelectedTable()
		{
			if (this.IsEnabled)
			{
				if (this.SelectedTable == null)
					return Cognex.Designer.AuditTrail.IDE.Properties.Resources.YouMustSelectATable;

				if (!this.MeetsRequirements(this.SelectedTable))
					return string.Concat(Cognex.Designer.AuditTrail.IDE.Properties.Resources.TheSelectedTableDoesNotHaveTheCorrectStructureFor,
						" an audit trail.");
			}

			return null;
		}

		/// <summary>
		/// The tag must be non-blank and must be known to the register; a blank name is reported
		/// before the register is asked.
		/// </summary>
		string ValidateUserTagName()
		{
			if (this.IsEnabled)
			{
				if (string.IsNullOrWhiteSpace(UserTagName))
					return Cognex.Designer.AuditTrail.IDE.Properties.Resources.YouMustSelectATagThatWillStoreTheUsername;

				if (!this.register.Exists(this.UserTagName))
					return Cognex.Designer.AuditTrail.IDE.Properties.Resources.TheEnteredTagDoesNotExist;
			}

			return null;
		}

		#endregion

		/// <summary>
		/// Writes the current view state into the model, using the addChanges path.
		/// </summary>
		void ApplyChanges(object parameter = null)
		{
			this.UpdateModel(true);
		}
		bool CanApply(object parameter = null)
		{
			return this.HasError == false;
		}

		void CancelChanges(object parameter = null)
		{
			this.RefreshFromModel();
		}
	}
}
