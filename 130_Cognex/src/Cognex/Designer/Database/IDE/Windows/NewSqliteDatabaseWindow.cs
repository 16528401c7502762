/*
 * A dialog for choosing the file path of a new SQLite database and an unsafe-mode flag, both held
 * in a view model that also serves as the data context. The path defaults to a file under the
 * current project, and OK is accepted only once a path is set.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.IDE.Windows.ViewModel;
using Cognex.Designer.Themes.Controls;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Database.IDE.Windows
{
	internal partial class NewSqliteDatabaseWindow : DesignerDialogWindow
	{
		private readonly NewSqliteDatabaseWindowViewModel _vm;
		private bool _eventsLoaded;

		public NewSqliteDatabaseWindow()
		{
			this.InitializeComponent();
			this._vm = new NewSqliteDatabaseWindowViewModel();
			base.DataContext = this._vm;
			// The default is the project path's local form plus Files and database.sqlite. For
			// example, a project path of C:\Proj gives C:\Proj\Files\database.sqlite.
			this._vm.Path = System.IO.Path.Combine(
				Locator.Current.GetInstance<IProjectSource>(null).ProjectPath.LocalPath,
				"Files",
				"database.sqlite");
			this.LoadEvents();
		}

		public string Path
		{
			get
			{
				return this._vm.Path;
			}
			set
			{
				this._vm.Path = value;
			}
		}

		public bool UnsafeMode
		{
			get
			{
				return this._vm.UnsafeMode;
			}
			set
			{
				this._vm.UnsafeMode = value;
			}
		}

		private void SqliteWizard_OkButtonClicked(object sender, RoutedEventArgs e)
		{
			// A null or empty path leaves DialogResult unset, so the dialog stays open for another
			// try.
			if (String.IsNullOrEmpty(this.Path))
			{
				// Path has not been selected, abort processing
				Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(Resources.NoPathSelected, Resources.NoPath);
				return;
			}
			// Commit changes
			base.DialogResult = true;
		}

		private void LoadEvents()
		{
			// This guard keeps the OK handler from being subscribed more than once.
			if (this._eventsLoaded)
			{
				return;
			}
			this._eventsLoaded = true;

			base.OkButtonClicked += this.SqliteWizard_OkButtonClicked;
		}
	}
}
