using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.ComponentModel;
using System.Windows;

namespace Cognex.Designer.IDE.Controls.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
	/// <summary>
	/// Standalone window used to show the Tag Browser.
	/// </summary>
	public partial class TagBrowserWindow : DesignerDialogWindow, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets the tag information about the currently selected node.
		/// </summary>
		public string ResolvedTag
		{
			get { return mResolvedTag; }
			private set { mResolvedTag = value; }
		}

		/// <summary>
		/// Gets or sets the data type that the resolved tag must match.
		/// </summary>
		public Type ToDataType
		{
			get { return mToDataType; }
			set { mToDataType = value; }
		}

		/// <summary>
		/// Gets or sets the data type of the item from which this tag is being set.
		/// </summary>
		public Type FromDataType
		{
			get { return mFromDataType; }
			set { mFromDataType = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to filter the tags based on whether they are writable.
		/// </summary>
		public bool WriteAccessRequired
		{
			get { return mWriteAccessRequired; }
			set { mWriteAccessRequired = value; }
		}

		/// <summary>
		/// Gets or sets the zone in which tags will be filtered and shown. If no zone is provided
		/// or if the zone is unknown, no tags will be shown.
		/// </summary>
		public string Zone
		{
			get
			{
				return tagBrowser.Zone;
			}
			set
			{
				tagBrowser.Zone = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether all types should be shown for filtering.
		/// </summary>
		public bool ShowAllTypes
		{
			get
			{
				return mShowAllTypes;
			}
			set
			{
				// The browser is touched only on an actual change, so assigning the same value
				// neither resets filters nor raises PropertyChanged.
				if (mShowAllTypes != value)
				{
					this.mShowAllTypes = value;

					// Turning filtering back on copies the current FromDataType and ToDataType,
					// which may have changed since filtering was turned off.
					if (!value)
					{
						// Toggle from all types to filtered
						tagBrowser.FilterByFromDataType = FromDataType;
						tagBrowser.FilterByToDataType = ToDataType;
					}
					else
					{
						tagBrowser.FilterByToDataType = null;
						tagBrowser.FilterByFromDataType = null;
					}

					PropertyChangedEventHandler handler = PropertyChanged;
					handler?.Invoke(this, new PropertyChangedEventArgs(nameof(ShowAllTypes)));
				}
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="TagBrowserWindow"/> class.
		/// </summary>
		public TagBrowserWindow()
		{
			this.InitializeComponent();

			this.Loaded += this.TagBrowserWindow_Loaded;
			this.Closed += this.TagBrowserWindow_Closed;
			Title = global::Cognex.Designer.IDE.Properties.Resources.TagSelector;
			Name = typeof(TagBrowserWindow).Name;

			// Either service may come back as its default if it is not registered; the view model
			// receives it as returned.
			tagBrowser.ViewModel = new RegisterBrowserViewModel(Locator.Current.GetInstanceOrDefault<IRegister>(), Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>());
			tagBrowser.InfoProviderFactory = NodeInfoProviderFactory.Instance.CreateNodeInfoProvider;
			// An empty string is passed as the column configuration for this window.
			tagBrowser.ColumnConfiguration = "";
			tagBrowser.EnableTags = true;

			AttachEventHandlers();
		}

		/// <summary>
		/// Shows the window.
		/// </summary>
		/// <returns>true if a tag was selected; otherwise false.</returns>
		public bool ShowTags(Window parentWindow = null)
		{
			// Filters are copied into the browser on every show, so property changes made before
			// this call take effect and any ShowAllTypes toggle is overwritten.
			tagBrowser.FilterByWriteAccess = this.WriteAccessRequired;
			tagBrowser.FilterByFromDataType = this.FromDataType;
			tagBrowser.FilterByToDataType = this.ToDataType;
			bool? result;
			if (parentWindow != null)
			{
				WindowStartupLocation = WindowStartupLocation.CenterOwner;
				Owner = parentWindow;
				result = ShowDialog();
			}
			else
			{
				result = Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(this);
			}
			// ShowDialog can return null; that case counts as no selection, so the method returns
			// false.
			if (result != null)
			{
				return result.Value;
			}
			return false;
		}

		/// <summary>
		/// Get the tag information about the currently selected node.
		/// </summary>
		private string SelectedTag
		{
			get
			{
				// With nothing selected this yields an empty string rather than null.
				if (tagBrowser.SelectedItem == null)
				{
					return string.Empty;
				}

				return tagBrowser.SelectedItem.Handle.Name;
			}
		}

		/// <summary>
		/// Attaches the OK button and double click handlers once.
		/// </summary>
		private void AttachEventHandlers()
		{
			// The flag keeps a second call from subscribing the handlers again, which would run
			// the OK logic twice per click or double click.
			if (mEventHandlersAttached)
			{
				return;
			}

			mEventHandlersAttached = true;
			// OK and double click share one handler, so both follow the same type checks.
			OkButtonClicked += TagBrowserWindow_OkButtonClicked;
			tagBrowser.MouseDoubleClick += tagBrowser_MouseDoubleClick;
		}

		/// <summary>
		/// Handles the window's OkButtonClicked event.
		/// </summary>
		private void TagBrowserWindow_OkButtonClicked(object sender, RoutedEventArgs e)
		{
			OkayButtonClickHandler();
		}

		/// <summary>
		/// Handles the tagBrowser control's MouseDoubleClick event.
		/// </summary>
		private void tagBrowser_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			OkayButtonClickHandler();
		}

		/// <summary>
		/// Executes the TagBrowserWindow_Closed action.
		/// </summary>
		private void TagBrowserWindow_Closed(object sender, EventArgs e)
		{
			// Cleanup runs on Closed so the browser is released whether the dialog ended with OK
			// or was cancelled.
			tagBrowser.Cleanup();
		}

		/// <summary>
		/// Executes the TagBrowserWindow_Loaded action.
		/// </summary>
		private void TagBrowserWindow_Loaded(object sender, RoutedEventArgs e)
		{
			tagBrowser.SetTextboxToFocus();
		}

		/// <summary>
		/// Performs the OK button click handler operation.
		/// </summary>
		private void OkayButtonClickHandler()
		{
			// SelectedItem is cast to ITag here, while SelectedTag only checks it for null; a
			// selected node that is not an ITag makes OK and double click do nothing, so the
			// dialog stays open.
			ITag tag = tagBrowser.SelectedItem as ITag;
			if (tag == null)
			{
				return;
			}

			// The two checks run in opposite directions: the tag's type must fit ToDataType, and
			// FromDataType must fit the tag's type. When both are set and both fail, the user is
			// asked twice and must answer Yes both times.
			if (ToDataType != null)
			{
				if (!TypeHelper.IsTypeCompatible(tag.DataType, ToDataType))
				{
					if (MessageBox.Show(global::Cognex.Designer.IDE.Properties.Resources.TypeDoesntMatchAreYouSureYouWishToContinue, global::Cognex.Designer.IDE.Properties.Resources.TypeMismatch, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
					{
						return;
					}
				}
			}

			if (FromDataType != null)
			{
				if (!TypeHelper.IsTypeCompatible(FromDataType, tag.DataType))
				{
					if (MessageBox.Show(global::Cognex.Designer.IDE.Properties.Resources.TypeDoesntMatchAreYouSureYouWishToContinue, global::Cognex.Designer.IDE.Properties.Resources.TypeMismatch, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
					{
						return;
					}
				}
			}

			// ResolvedTag is set only after every confirmation is accepted, so a cancelled
			// mismatch leaves the previous value untouched. Setting DialogResult closes the modal
			// dialog.
			ResolvedTag = SelectedTag;
			DialogResult = true;
		}

		private string mResolvedTag;
		private Type mToDataType = null;
		private Type mFromDataType = null;
		private bool mWriteAccessRequired;
		private bool mShowAllTypes;
		private bool mEventHandlersAttached;
	}
}
