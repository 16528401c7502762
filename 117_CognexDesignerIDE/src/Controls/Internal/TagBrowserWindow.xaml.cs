using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;


namespace Cognex.Designer.IDE.Controls.Internal;

public class TagBrowserWindow : DesignerDialogWindow, INotifyPropertyChanged, IComponentConnector
{
	private bool _IsSubscribedToEvents;

	private bool _showAllTypes;

	private string _zone;

	internal RegisterBrowserFlatTree tagBrowser;

	private string _ResolvedTag;

	private Type _ToDataType;

	private Type _FromDataType;

	private bool _WriteAccessRequired;

	private bool _contentLoaded;

	public event PropertyChangedEventHandler PropertyChanged;

	public string ResolvedTag
	{
		get
		{
			return _ResolvedTag;
		}
		private set
		{
			_ResolvedTag = value;
		}
	}

	public Type ToDataType
	{
		get
		{
			return _ToDataType;
		}
		set
		{
			_ToDataType = value;
		}
	}

	public Type FromDataType
	{
		get
		{
			return _FromDataType;
		}
		set
		{
			_FromDataType = value;
		}
	}

	public bool WriteAccessRequired
	{
		get
		{
			return _WriteAccessRequired;
		}
		set
		{
			_WriteAccessRequired = value;
		}
	}

	public string Zone
	{
		get
		{
			return _zone;
		}
		set
		{
			_zone = value;
		}
	}

	public bool ShowAllTypes
	{
		get
		{
			return _showAllTypes;
		}
		set
		{
			if (_showAllTypes == value)
			{
				return;
			}
			_showAllTypes = value;
			using (tagBrowser.SuspendFilterUpdates())
			{
				if (value)
				{
					tagBrowser.FilterByToDataType = null;
					tagBrowser.FilterByFromDataType = null;
				}
				else
				{
					tagBrowser.FilterByToDataType = ToDataType;
					tagBrowser.FilterByFromDataType = FromDataType;
				}
			}
			PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
			if (propertyChangedEventHandler != null)
			{
				propertyChangedEventHandler(this, new PropertyChangedEventArgs("ShowAllTypes"));
			}
		}
	}

	private string SelectedTag
	{
		get
		{
			if (tagBrowser.SelectedItem == null)
			{
				return string.Empty;
			}
			return (tagBrowser.SelectedItem as IApplicationComponent).Handle.Name;
		}
	}

	public TagBrowserWindow()
	{
		InitializeComponent();
		base.Name = CtorHelperv2.s_HACKContainer.HACK;
		base.Title = Resources.TagSelector;
		tagBrowser.ViewModel = new RegisterBrowserViewModel(Locator.Current.GetInstanceOrDefault<IRegister>(), Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>(), NodeInfoProviderFactory.Instance.CreateNodeInfoProvider);
		tagBrowser.ColumnConfiguration = CtorHelperv2.s_HACKContainer.HACK2;
		tagBrowser.EnableTags = true;
		base.Loaded += ResetTextBoxFocus;
		base.Closed += cleanUp;
		SubscribeToEvents();
	}

	public bool ShowTags(Window parentWindow = null)
	{
		using (tagBrowser.SuspendFilterUpdates())
		{
			tagBrowser.Zone = Zone;
			tagBrowser.FilterByWriteAccess = WriteAccessRequired;
			tagBrowser.FilterByToDataType = ToDataType;
			tagBrowser.FilterByFromDataType = FromDataType;
		}
		bool? flag;
		if (parentWindow != null)
		{
			base.Owner = parentWindow;
			base.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			flag = base.ShowDialog();
		}
		else
		{
			flag = WindowManager.ShowCenteredDialog(this);
		}
		if (flag.HasValue)
		{
			return flag.Value;
		}
		return false;
	}

	private void ValidateAndSetDialogResult(object sender, RoutedEventArgs e)
	{
		SubmitChanges();
	}

	private void TagBrowser_MouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
		SubmitChanges();
	}

	private void cleanUp(object sender, EventArgs e)
	{
		tagBrowser.Cleanup();
	}

	private void ResetTextBoxFocus(object sender, RoutedEventArgs e)
	{
		tagBrowser.SetTextboxToFocus();
	}

	private void SubmitChanges()
	{
		ITag iTag = tagBrowser.SelectedItem as ITag;
		if (iTag == null || !IsTypeMatched(iTag) || !IsAccessMatched(iTag))
		{
			return;
		}
		ResolvedTag = SelectedTag;
		base.DialogResult = true;
		bool IsTypeMatched(ITag tag)
		{
			if (ToDataType == null || TypeHelper.IsTypeCompatible(tag.DataType, ToDataType, false))
			{
				return true;
			}
			return MessageBox.Show(Resources.TypeDoesntMatchAreYouSureYouWishToContinue, Resources.TypeMismatch, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
		}
		bool IsAccessMatched(ITag tag)
		{
			if (FromDataType == null || TypeHelper.IsTypeCompatible(FromDataType, tag.DataType, false))
			{
				return true;
			}
			return MessageBox.Show(Resources.TypeDoesntMatchAreYouSureYouWishToContinue, Resources.TypeMismatch, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
		}
	}

	private void SubscribeToEvents()
	{
		if (_IsSubscribedToEvents)
		{
			return;
		}
		_IsSubscribedToEvents = true;
		base.OkButtonClicked += ValidateAndSetDialogResult;
		tagBrowser.MouseDoubleClick += TagBrowser_MouseDoubleClick;
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "10.0.3.0")]
	public void InitializeComponent()
	{
		if (!_contentLoaded)
		{
			_contentLoaded = true;
			System.Uri resourceLocator = new System.Uri("/Cognex.Designer.IDE.Controls;component/internal/tagbrowserwindow.xaml", System.UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "10.0.3.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void IComponentConnector.Connect(int connectionId, object target)
	{
		if (connectionId == 1)
		{
			tagBrowser = (RegisterBrowserFlatTree)target;
		}
		else
		{
			_contentLoaded = true;
		}
	}
}
