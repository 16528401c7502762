using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Projects;
using Cognex.Designer.IDE.Undofy;
using Cognex.Designer.Implementation;
using Cognex.Designer.UI.Proxies;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
	[ExportToolWindow(ToolWindowName = "watchlist")]
	internal class TagWatchList : ToolViewModelBase, System.Windows.Markup.IComponentConnector
	{
		private bool _loadedHandlerAttached;
		private DispatcherTimer _dispatcherTimer;
		private DragDropEffects _dragDropEffect;
		private readonly WatchListService _service;
		private readonly IWatchListPropertyProvider _propertyProvider;

		public const string ToolName = "watchlist";

		public TagWatchList()
		{
			_service = IDEApplication.ImportExportProvider.GetExport<WatchListService>(null).Value;
			_propertyProvider = ServiceLocator.Get<IWatchListPropertyProvider>();
			InitializeComponent();
		}

		internal DataGrid dataGrid;

		private bool _contentLoaded;

		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			if (args.Mode == DevEnvMode.CLOSED)
			{
				this.IsEnabled = false;
				return;
			}
			this.IsEnabled = true;

			var column = this.dataGrid.Columns.FirstOrDefault((c) => { return ((string)c.Header) == Tooltips.Common_Value; });

			if (column == null || column.DisplayIndex < 0)
				return;
			column.IsReadOnly = !_propertyProvider.AreValuesEditable(args.Mode == DevEnvMode.TEST);
		}

		private DispatcherTimer UpdateTimer
		{
			get { return _dispatcherTimer; }
			set
			{
				if (_dispatcherTimer == value) return;
				if (null != _dispatcherTimer)
				{
					_dispatcherTimer.Stop();
					_dispatcherTimer.Tick -= new EventHandler(OnUpdateUITimeout);
				}
				_dispatcherTimer = value;
				if (null != _dispatcherTimer)
					_dispatcherTimer.Tick += new EventHandler(OnUpdateUITimeout);
			}
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName != nameof(IsLayoutVisible)) return;
			if (UpdateTimer == null) return;
			if (IsLayoutVisible)
			{
				UpdateTimer.Start();
			}
			else
			{
				UpdateTimer.Stop();
			}
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
        {
            DispatcherTimer dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Interval = TimeSpan.FromSeconds(2.0);
            this.UpdateTimer = dispatcherTimer;
            this.UpdateTimer.Start();
            DataGrid dataGrid = this.dataGrid;
			dataGrid.ItemsSource = _service.WatchedTags;
			OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(DevEnvModeProvider.Mode, DevEnvMode.OPEN));
		}

		private void OnUpdateUITimeout(object sender, EventArgs e)
        {
			if (this.Visibility != Visibility.Visible)
				return;
            IEnumerator<WatchedTag> enumerator = this._service.WatchedTags.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current.Update();
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}

		private void OnDataGridDrop(object sender, DragEventArgs e)
		{
			string text;
			if (e.Data.GetDataPresent("Cognex.Designer.IDE.Controls.DataGridCellEditor.CellEditor"))
			{
				IEnumerable<string> texts = (IEnumerable<string>)e.Data.GetData("Cognex.Designer.IDE.Controls.DataGridCellEditor.CellEditor");
				foreach (string item in texts)
				{
					this._service.TryAddToWatchList(item.StartsWith("Tag:", StringComparison.Ordinal) ? item.Substring("Tag:".Length) : item);
				}
				return;
			}
			if (e.Data.GetDataPresent(typeof(string)))
			{
				text = e.Data.GetData(typeof(string)).ToString();
				text = text.StartsWith("Tag:", StringComparison.Ordinal) ? text.Substring("Tag:".Length) : text;
				_service.TryAddToWatchList(text);
				return;
			}
			if (!e.Data.GetDataPresent("BaseNodeList"))
			{
				return;
			}
			foreach (IBaseNode item in DropDataFormat.GetBaseNodeList(e.Data))
			{
				if (item.Subject is IApplicationComponent)
				{
					string handle = (item.Subject as IApplicationComponent).Handle.Name;
					this._service.TryAddToWatchList(handle);
				}
			}
		}

		private void OnDataGridDragEnter(object sender, DragEventArgs e)
		{
			bool dataPresent = e.Data.GetDataPresent(typeof(string));
			bool dataPresent2 = e.Data.GetDataPresent("Cognex.Designer.IDE.Controls.DataGridCellEditor.CellEditor");
			if (dataPresent || dataPresent2 || e.Data.GetDataPresent("BaseNodeList"))
			{
				this._dragDropEffect = DragDropEffects.Copy;
			}
			else
			{
				this._dragDropEffect = DragDropEffects.None;
			}
			e.Effects = this._dragDropEffect;
			e.Handled = true;
		}

		private void OnDataGridDragOver(object sender, DragEventArgs e)
		{
			e.Effects = this._dragDropEffect;
			e.Handled = true;
		}

		private void OnDataGridBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			WatchedTag watchedTag = e.Row.DataContext as WatchedTag;
			if (watchedTag != null)
				watchedTag.IsInEditMode = true;
		}

		private void OnDataGridCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			WatchedTag watchedTag;
			if (!((watchedTag = ((FrameworkElement)e.Row).DataContext as WatchedTag) == null))
				watchedTag.IsInEditMode = false;
        }

		private void AttachLoadedHandler()
		{
			if (_loadedHandlerAttached)
				return;
			_loadedHandlerAttached = true;
			this.Loaded += new RoutedEventHandler(OnLoaded);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
				return;
			this._contentLoaded = true;
			Uri resourceLocator = new Uri("/Cognex.Designer.IDE;component/toolwindows/internal/taglist.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					this.dataGrid = (DataGrid)target;
					this.dataGrid.BeginningEdit += new EventHandler<DataGridBeginningEditEventArgs>(this.OnDataGridBeginningEdit);
					this.dataGrid.CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(this.OnDataGridCellEditEnding);
					this.dataGrid.DragEnter += new DragEventHandler(this.OnDataGridDragEnter);
					this.dataGrid.DragOver += new DragEventHandler(this.OnDataGridDragOver);
					this.dataGrid.Drop += new DragEventHandler(this.OnDataGridDrop);
					return;
			}
			this._contentLoaded = true;
		}
	}
}
