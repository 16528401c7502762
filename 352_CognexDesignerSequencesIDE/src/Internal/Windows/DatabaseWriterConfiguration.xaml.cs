/*
 * Dialog for picking a writable database table and choosing whether writes run asynchronously. The
 * constructor fills Tables with the sorted names of registered table proxies that allow writing,
 * then preselects the first one. Setting SelectedTable enables OK only when a name is chosen.
 * Clicking OK sets DialogResult to true. On load, the async controls are hidden when the system
 * lacks the async-write feature. The setters raise PropertyChanged so XAML bindings refresh.
 */
using Cognex.Designer.Communications.Internal.Blocks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Database;
using Cognex.Designer.Sequences.Features.WriteToDatabase;
using Cognex.Designer.Themes.Controls;
using Cognex.ServiceLocator;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
	#region Usings



	#endregion

	/// <summary>
	/// Interaction logic for DatabaseWriterConfiguration.xaml
	/// </summary>
	internal partial class DatabaseWriterConfiguration : DesignerDialogWindow, INotifyPropertyChanged
	{
		#region Fields
		
		private bool _isWriteAsync;
		private string _selectedTable;
		private string[] _tables;
		#endregion

		#region Properties

		public bool IsWriteAsync
		{
			get
			{
				return _isWriteAsync;
			}
			set
			{
				_isWriteAsync = value;
				OnPropertyChanged();
			}
		}

		public string SelectedTable
		{
			get
			{
				return _selectedTable;
			}
			set
			{
				_selectedTable = value;
				OnPropertyChanged();
				// A null or empty name disables OK, so the dialog cannot be confirmed without a
				// table.
				OkButtonIsEnabled = !string.IsNullOrEmpty(_selectedTable);
			}
		}

		public string[] Tables
		{
			get
			{
				return _tables;
			}
			set
			{
				_tables = value;
				OnPropertyChanged();
			}
		}

		#endregion

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			var handler = this.PropertyChanged;
			if (handler == null) return;
			handler(this, new PropertyChangedEventArgs(propertyName));
		}

		public DatabaseWriterConfiguration()
		{
			InitializeComponent();

			this.OkButtonClicked += (o, e) =>
			{
				// In WPF, setting DialogResult on a window shown with ShowDialog closes it, and
				// ShowDialog then returns true.
				this.DialogResult = true;
			};

			this.Loaded += (o, e) =>
			{
				// hide the async option if the device doesn't support it
				if (!Locator.Current.GetInstance<ISystemInformation>().IsFeatureSupported(Constants.Features.Database.WriteAsync))
				{
					this.LblAsync.Visibility = Visibility.Collapsed;
					this.ChkAsync.Visibility = Visibility.Collapsed;
					// Removes the second row definition so the collapsed async controls leave no
					// empty gap.
					this.Grid.RowDefinitions.RemoveAt(1);
				}
			};

			// If no proxy allows writing, the array is empty. FirstOrDefault then yields null, and
			// OK stays disabled.
			this.Tables = Register.FindComponents<ITableProxy>()
				.Where(tp => tp.AccessMode.HasFlag(TableAccessMode.Write))
				.Select(tp => tp.Handle.Name)
				.OrderBy(name => name)
				.ToArray();

			// Select the first for now.
			this.SelectedTable = this.Tables.FirstOrDefault();
		}
	}
}
