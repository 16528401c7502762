/*
 * Hosts two WPF selector controls, a list and a drop-down, and the Display setting shows one of
 * them; appearance, font and selection properties are forwarded to both controls or to the visible
 * one. Items come either from SourceList, copied into an array, or from a query found by address
 * through a query reference, and setting one of the two clears the other. Once the reference
 * connects, DataChanged events from the query and its table, visibility changes and a retry timer
 * queue UpdateItems on the dispatcher. UpdateItems runs or rereads the query no more often than
 * MaximumUpdateRate allows, rebinds the display and value columns by column index, and restores
 * the previous selection. Selection changes raise property notifications and run the
 * OnSelectionChanged script with the selected value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.HMI.AdvBrushes;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.HMI.Controls
{
	using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[DisplayName(typeof(Resources), "ListBox")]
	[Description(typeof(Resources), "DisplaysAnItemSelectorWhichEnablesTheUserCanSelect")]
	[Category(typeof(Resources), "UserInputs", "User Inputs")]
	[TypeName("WPFListBox")]
	public partial class ListBox : Element, IReferencingComponent
	{
		private readonly ILogger logger = LogManager.GetLogger(typeof(ListBox));

		/// <summary>
		/// The one script point, OnSelectionChanged, takes a single object argument and returns
		/// nothing; both selection handlers pass SelectedValue as that argument.
		/// </summary>
		private readonly ScriptablePoint[] scriptPoints = new ScriptablePoint[]
		{
			new ScriptablePoint(Properties.Resources.OnSelectionChanged, "", "", new ArgumentDescriptor[] { new ArgumentDescriptor("", typeof(object)) }, typeof(void), true)
		};

		/// <summary>
		/// Bound to UpdateItems once in the constructor and reused by every RequestUpdate call.
		/// </summary>
		private readonly UpdateCallback updateCallback;

		private Cognex.Designer.HMI.AdvBrushes.BrushBase background;
		/// <summary>
		/// Set while InternalEnable reloads the items, so the selection-changed handlers ignore the
		/// selection changes that replacing the item source causes.
		/// </summary>
		private bool isEnabling = false;

		/// <summary>
		/// Gets or sets the background of this widget.
		/// </summary>
		/// <value>The background.</value>
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "Background")]
		[TypeEditor("Brush")]
		[Editable]
		[Expandable]
		public Cognex.Designer.HMI.AdvBrushes.BrushBase Background_
		{
			get
			{
				return this.background;
			}
			set
			{
				// Casting to object makes this a plain reference null check that no overloaded
				// operator on BrushBase can change.
				if ((object)value != null)
				{
					this.background = value;
				}
				else
				{
					// A null value is replaced by a wrapper around the list's current brush, and
					// the controls keep the brush they already have.
					this.background = (Cognex.Designer.HMI.AdvBrushes.BrushBase)BrushUtility.ToAdvBrush(this.editList.Background);
					base.OnPropertyChanged("Background");
					return;
				}
				this.editList.Background = this.background.InternalBrush;
				this.editBox.Background = this.background.InternalBrush;
				base.OnPropertyChanged("Background");
			}
		}

		/// <summary>
		/// Set when the query reference connects. UpdateItems treats it as a reason to run the
		/// query, and its finally block clears it after a successful update.
		/// </summary>
		private bool sourceReconnected;

		private string displayColumn;

		private string valueColumn;

		/// <summary>
		/// Gets or sets the display mode of this widget.
		/// </summary>
		/// <value>
		/// The display mode.
		/// </value>
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "DisplayMode")]
		[Editable]
		public ListBox.DisplayMode Display
		{
			get
			{
				return this.displayMode;
			}
			set
			{
				// Only visibility changes here. Both controls already hold the same items, but
				// each keeps its own selection, so SelectedIndex and SelectedValue read from the
				// control that matches the new mode.
				this.displayMode = value;

				if (this.displayMode == DisplayMode.DropDown)
				{
					this.editList.Visibility = Visibility.Hidden;
					this.editBox.Visibility = Visibility.Visible;
					return;
				}

				if (this.displayMode == DisplayMode.List)
				{
					this.editList.Visibility = Visibility.Visible;
					this.editBox.Visibility = Visibility.Hidden;
				}
			}
		}

		private ListBox.DisplayMode displayMode;

		/// <summary>
		/// Gets or sets the display column.
		/// </summary>
		/// <value>The display column.</value>
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "DisplayColumn")]
		[Editable]
		[Bindable]
		public string DisplayColumn
		{
			get
			{
				return this.displayColumn;
			}
			set
			{
				// Rebinding happens at once. With no Source address or no connected table it does
				// nothing, and the bindings are refreshed again on the next load.
				this.displayColumn = value;
				this.UpdateColumnBindings();
			}
		}

		/// <summary>
		/// Gets or sets the font.
		/// </summary>
		/// <value>The font.</value>
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "Font")]
		[Editable]
		[Bindable]
		[TypeEditor("Font")]
		public string Font
		{
			get
			{
				// Reads the list control only; the setter keeps both controls on the same family.
				return this.editList.FontFamily.ToString();
			}
			set
			{
				this.editList.FontFamily = new FontFamily(value);
				this.editBox.FontFamily = new FontFamily(value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the font is bold.
		/// </summary>
		/// <value><c>true</c> if bold; otherwise, <c>false</c>.</value>
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "Bold")]
		[Editable]
		[Bindable]
		public bool FontBold
		{
			get
			{
				return this.editList.FontWeight == FontWeights.Bold;
			}
			set
			{
				if (value)
				{
					this.editList.FontWeight = FontWeights.Bold;
					this.editBox.FontWeight = FontWeights.Bold;
					return;
				}
				this.editList.FontWeight = FontWeights.Normal;
				this.editBox.FontWeight = FontWeights.Normal;
			}
		}

		/// <summary>
		/// Gets or sets the size of the font.
		/// </summary>
		/// <value>The size of the font.</value>
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "FontSize")]
		[Editable]
		[Bindable]
		public double FontSize_
		{
			get
			{
				return this.editList.FontSize;
			}
			set
			{
				this.editList.FontSize = value;
				this.editBox.FontSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the font.
		/// </summary>
		/// <value>The color of the font.</value>
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "FontColor")]
		[Editable]
		[TypeEditor("Brush")]
		[Expandable]
		public Cognex.Designer.HMI.AdvBrushes.BrushBase Foreground_
		{
			get
			{
				return this.foreground;
			}
			set
			{
				if ((object)value != null)
				{
					this.foreground = value;
				}
				else
				{
					this.foreground = (Cognex.Designer.HMI.AdvBrushes.BrushBase)BrushUtility.ToAdvBrush(this.editList.Foreground);
					base.OnPropertyChanged("Foreground");
					return;
				}

				this.editList.Foreground = this.foreground.InternalBrush;
				this.editBox.Foreground = this.foreground.InternalBrush;
				base.OnPropertyChanged("Foreground");
			}
		}

		private Cognex.Designer.HMI.AdvBrushes.BrushBase foreground;

		/// <summary>
		/// Gets or sets the horizontal text alignment.
		/// </summary>
		/// <value>The horizontal text alignment.</value>
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "HorizontalAlignment")]
		[Editable]
		public HorizontalAlignment HorizontalTextAlignment
		{
			get
			{
				return this.editBox.HorizontalContentAlignment;
			}
			set
			{
				this.editList.HorizontalContentAlignment = value;
				this.editBox.HorizontalContentAlignment = value;
			}
		}

		/// <summary>
		/// The minimum time in milliseconds between two requeries in UpdateItems, 1000 by default.
		/// It is an interval, so a larger value means fewer requeries.
		/// </summary>
		public int MaximumUpdateRate
		{
			get
			{
				return this.maximumUpdateRate;
			}
			set
			{
				this.maximumUpdateRate = value;
			}
		}

		public IEnumerable<ReferencedComponent> References
		{
			get
			{
				// The single reference is the query address, which starts as null and stays empty
				// while SourceList supplies the items.
				return new ReferencedComponent[]
				{
					new ReferencedComponent(this.GetQueryReference().Address, typeof(IQuery))
				};
			}
		}

		/// <summary>
		/// Gets or sets the selected index.
		/// </summary>
		/// <value>The index of the selected.</value>
		[DisplayName(typeof(Resources), "SelectedIndex")]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[Bindable]
		[Dispatcher("UI")]
		[Editable]
		[Published]
		public int SelectedIndex
		{
			get
			{
				// Reads from the control that Display shows; the hidden control keeps its own
				// selection.
				if (this.Display == DisplayMode.List)
				{
					return this.editList.SelectedIndex;
				}

				return this.editBox.SelectedIndex;
			}
			set
			{
				if (this.Display == DisplayMode.List)
				{
					// Notifications are raised only on an actual change. SelectedValue is
					// announced as well, because a different index normally selects a different
					// value.
					if (this.editList.SelectedIndex != value)
					{
						this.editList.SelectedIndex = value;
						base.OnPropertyChanged("SelectedValue");
						base.OnPropertyChanged("SelectedIndex");
					}
				}
				else if (this.editBox.SelectedIndex != value)
				{
					this.editBox.SelectedIndex = value;
					base.OnPropertyChanged("SelectedValue");
					base.OnPropertyChanged("SelectedIndex");
				}
			}
		}

		/// <summary>
		/// Gets or sets the selected value.
		/// </summary>
		/// <value>The selected value.</value>
		[DisplayName(typeof(Resources), "SelectedValue")]
		[Category(typeof(Resources), "FrequentlyUsed")]
		[Bindable]
		[Dispatcher("UI")]
		[Editable]
		[Published]
		[TypeEditor("TextView")]
		[Ignore]
		public object SelectedValue
		{
			get
			{
				if (this.Display == DisplayMode.List)
				{
					return this.editList.SelectedValue;
				}

				return this.editBox.SelectedValue;
			}
			set
			{
				if (this.Display == DisplayMode.List)
				{
					// The static Equals compares by value, so a boxed number equal to the current
					// value does not count as a change.
					if (!Equals(this.editList.SelectedValue, value))
					{
						this.editList.SelectedValue = value;
						base.OnPropertyChanged("SelectedValue");
						this.OnPropertyChanged("SelectedIndex");
					}
				}
				else if (!Equals(this.editBox.SelectedValue, value))
				{
					this.editBox.SelectedValue = value;
					base.OnPropertyChanged("SelectedValue");
					this.OnPropertyChanged("SelectedIndex");
				}
			}
		}

		/// <summary>
		/// Gets or sets the address of the data source query.
		/// </summary>
		/// <value>The address for the data source query.</value>
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "SourceQuery")]
		[Editable]
		[Bindable]
		[TypeEditor("componentpicker", typeof(IQuery))]
		public string Source
		{
			get
			{
				return this.GetQueryReference().Address;
			}
			set
			{
				this.GetQueryReference().Address = value;
				// A non-empty address clears SourceList, so the two item sources never apply
				// together. A null or empty address leaves SourceList alone, which lets the
				// SourceList setter clear Source without recursing back.
				if (!string.IsNullOrEmpty(value))
				{
					this.SourceList = null;
				}

				// Once the element is loaded and the query has columns, a column name that is not
				// bound and matches no column (ignoring case) falls back to the first column.
				// Example: with columns Id and Label, DisplayColumn "label" is kept, while "Foo"
				// becomes "Id".
				if (this.GetQueryReference().Source != null && this.GetQueryReference().Source.DataColumns.Count > 0 && base.IsLoaded)
				{
					DataColumnCollection dataColumns = this.GetQueryReference().Source.DataColumns;
					string tabColumn = dataColumns[0].Name;

					if (base.GetBinding("DisplayColumn") == null && !dataColumns.Any(column => string.Equals(column.Name, this.DisplayColumn, StringComparison.InvariantCultureIgnoreCase)))
					{
						this.DisplayColumn = tabColumn;
						base.OnPropertyChanged("DisplayColumn");
					}

					if (base.GetBinding("ValueColumn") == null && !dataColumns.Any(column => string.Equals(column.Name, this.ValueColumn, StringComparison.InvariantCultureIgnoreCase)))
					{
						this.ValueColumn = tabColumn;
						base.OnPropertyChanged("ValueColumn");
					}
				}

				base.OnPropertyChanged("Source");
			}
		}

		private Reference<IQuery> queryReference;

		private IQuery query;

		private IEnumerable sourceList;

		/// <summary>
		/// Gets or sets the source list.
		/// </summary>
		/// <value>The source list.</value>
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "SourceList")]
		[Editable]
		[Bindable]
		[Ignore]
		public IEnumerable SourceList
		{
			get
			{
				return this.sourceList;
			}
			set
			{
				this.sourceList = value;

				// A null value also removes any binding on SourceList; the Source setter relies on
				// this when a query address is set.
				if (value == null)
				{
					base.RemoveBinding("SourceList");
				}

				// Only the exact value returned by Enumerable.Empty<object>() is skipped; any
				// other empty sequence still replaces the items with an empty array. When a list
				// is applied, Source is cleared and the member paths are emptied, so each object
				// is shown as itself and used as its own value.
				if (this.sourceList != null && !object.Equals(this.sourceList, Enumerable.Empty<object>()))
				{
					this.Source = null;
					this.editBox.DisplayMemberPath = string.Empty;
					this.editList.DisplayMemberPath = string.Empty;
					this.editBox.SelectedValuePath = string.Empty;
					this.editList.SelectedValuePath = string.Empty;
					// ToArray takes a snapshot that both controls share. Later changes to the
					// original collection appear only after SourceList is set again.
					var objects = this.sourceList.Cast<object>().ToArray();
					this.editBox.ItemsSource = objects;
					this.editList.ItemsSource = objects;
				}

				base.OnPropertyChanged("SourceList");
			}
		}

		/// <summary>
		/// Gets or sets the tab order.
		/// </summary>
		/// <value>The tab order.</value>
		[Category(typeof(Resources), "Behavior")]
		[DisplayName(typeof(Resources), "TabIndex")]
		[Editable]
		[Bindable]
		public int TabOrder
		{
			get
			{
				return this.editList.TabIndex;
			}
			set
			{
				this.editList.TabIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets the value column.
		/// </summary>
		/// <value>The value column.</value>
		[Category(typeof(Resources), "FrequentlyUsed")]
		[DisplayName(typeof(Resources), "ValueColumn")]
		[Editable]
		[Bindable]
		public string ValueColumn
		{
			get
			{
				return this.valueColumn;
			}
			set
			{
				this.valueColumn = value;
				this.UpdateColumnBindings();
			}
		}

		/// <summary>
		/// Gets or sets the vertical text alignment.
		/// </summary>
		/// <value>The vertical text alignment.</value>
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "VerticalAlignment")]
		[Editable]
		public VerticalAlignment VerticalTextAlignment
		{
			get
			{
				return this.editBox.VerticalContentAlignment;
			}
			set
			{
				this.editBox.VerticalContentAlignment = value;
				this.editList.VerticalContentAlignment = value;
			}
		}

		public ListBox()
		{
			// Created first so that Source and References always find a reference object; it
			// starts with a null address.
			this.SetQueryReference(new Reference<IQuery>(null));
			this.InitializeComponent();
			DispatcherTimer dispatcherTimer = new DispatcherTimer();
			// 100 ms is the retry step while UpdateItems waits for MaximumUpdateRate to pass.
			dispatcherTimer.Interval = TimeSpan.FromMilliseconds(100);
			this.SetUpdateTimer(dispatcherTimer);
			this.updateCallback = new UpdateCallback(this.UpdateItems);
			// displayMode starts at List, the zero enum value, so only the drop-down needs hiding
			// here.
			this.editBox.Visibility = Visibility.Hidden;
			// Seeding both brushes from the list's own brushes makes the getters non-null and
			// gives the drop-down the list's colors.
			this.Background_ = (Cognex.Designer.HMI.AdvBrushes.BrushBase)BrushUtility.ToAdvBrush(this.editList.Background);
			this.Foreground_ = (Cognex.Designer.HMI.AdvBrushes.BrushBase)BrushUtility.ToAdvBrush(this.editList.Foreground);
			this.AttachEvents();
		}

		/// <summary>
		/// Returns null for a blank name or a name that has no index in the table.
		/// UpdateColumnBindings turns that null into an empty member path.
		/// </summary>
		public int? GetColumnIndex(string columnName)
		{
			if (!string.IsNullOrWhiteSpace(columnName) && this.GetTable().DataColumns.GetColumnIndex(columnName) >= 0)
			{
				return new int?(this.GetTable().DataColumns.GetColumnIndex(columnName));
			}

			return null;
		}

		protected override ScriptablePoint[] GetScriptPoints()
		{
			return this.scriptPoints;
		}

		/// <summary>
		/// The selection is saved before the reload and written back afterwards, and isEnabling
		/// keeps the handlers from firing scripts for the selection changes in between. A failure
		/// in either step is only logged, and the finally block clears the flag even then.
		/// </summary>
		protected override void InternalEnable(bool designMode)
		{
			base.InternalEnable(designMode);

			try
			{
				object selectedValue = this.SelectedValue;
				this.isEnabling = true;
				this.UpdateItems();
				this.isEnabling = false;
				this.SelectedValue = selectedValue;
			}
			catch (Exception exception)
			{
				this.logger.DebugException("Could not set the selected index or value", exception);
			}
			finally
			{
				this.isEnabling = false;
			}
		}

		protected override void SetFocus()
		{
			if (this.Display == DisplayMode.List)
			{
				this.editList.Focus();
				return;
			}

			this.editBox.Focus();
		}

		/// <summary>
		/// Handles the drop-down control. With tracing on, it logs the display column of a selected
		/// row and falls back to the selected value when that column is missing; it then sends
		/// notifications and runs the script.
		/// </summary>
		private void OnComboSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (this.isEnabling)
			{
				return;
			}

			if (this.logger.IsTraceEnabled && this.editBox.SelectedItem != null)
			{
				if (this.editBox.SelectedItem is DataRow && this.DisplayColumn != null)
				{
					try
					{
						object obj = ((DataRow)this.editBox.SelectedItem)[this.DisplayColumn];
						this.logger.Trace("{0}: {1}", this.Handle.Name, obj);
					}
					catch (ColumnNotFoundException exception)
					{
						this.logger.Warn(Properties.Resources.ColumnNotFound, exception.Column);
						this.logger.Trace("{0}: {1}", this.Handle.Name, this.editBox.SelectedValue);
					}
				}
				else
				{
					this.logger.Trace("{0}: {1}", this.Handle.Name, this.editBox.SelectedValue);
				}
			}

			this.OnPropertyChanged("SelectedValue");
			this.OnPropertyChanged("SelectedIndex");
			this.RunScript(Properties.Resources.OnSelectionChanged, this.SelectedValue);
		}

		/// <summary>
		/// AttachEvents attaches these mouse handlers to the list control. Each one passes the
		/// sender and event arguments unchanged to the matching script.
		/// </summary>
		private void OnListMouseDown(object sender, MouseButtonEventArgs e)
		{
			base.RunScript(Properties.Resources.OnMouseClick, sender, e);
		}

		private void OnListMouseEnter(object sender, MouseEventArgs e)
		{
			base.RunScript(Properties.Resources.OnMouseEnter, sender, e);
		}

		private void OnListMouseLeave(object sender, MouseEventArgs e)
		{
			base.RunScript(Properties.Resources.OnMouseLeave, sender, e);
		}

		private void OnListMouseMove(object sender, MouseEventArgs e)
		{
			base.RunScript(Properties.Resources.OnMouseMove, sender, e);
		}

		private void OnListMouseUp(object sender, MouseButtonEventArgs e)
		{
			base.RunScript(Properties.Resources.OnMouseUp, sender, e);
		}

		/// <summary>
		/// Works like OnComboSelectionChanged but for the list control. The value handed to the
		/// script comes from whichever control Display shows.
		/// </summary>
		private void OnListSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (this.isEnabling)
			{
				return;
			}

			if (this.logger.IsTraceEnabled && this.editList.SelectedItem != null)
			{
				if (this.editList.SelectedItem is DataRow && this.DisplayColumn != null)
				{
					try
					{
						object obj = ((DataRow)this.editList.SelectedItem)[this.DisplayColumn];
						this.logger.Trace("{0}: {1}", this.Handle.Name, obj);
					}
					catch (ColumnNotFoundException exception)
					{
						this.logger.Warn(Properties.Resources.ColumnNotFound, exception.Column);
						this.logger.Trace("{0}: {1}", this.Handle.Name, this.editList.SelectedValue);
					}
				}
				else
				{
					this.logger.Trace("{0}: {1}", this.Handle.Name, this.editList.SelectedValue);
				}
			}

			this.OnPropertyChanged("SelectedValue");
			this.OnPropertyChanged("SelectedIndex");
			this.RunScript(Properties.Resources.OnSelectionChanged, this.SelectedValue);
		}

		/// <summary>
		/// Maps column names to indexer paths on the row items. If DisplayColumn is at index 2,
		/// DisplayMemberPath becomes "[2]"; an unknown name gives an empty path, so the item itself
		/// is shown. Without a Source address nothing changes, which leaves SourceList items
		/// untouched.
		/// </summary>
		private void UpdateColumnBindings()
		{
			if (string.IsNullOrEmpty(this.Source))
			{
				return;
			}

			ITableProxy table = this.GetTable();
			DataColumnCollection columns = table != null ? table.DataColumns : null;
			if (columns == null)
			{
				return;
			}

			int? columnIndex = this.GetColumnIndex(this.DisplayColumn);
			int? columnIndex2 = this.GetColumnIndex(this.ValueColumn);

			try
			{
				var itemSource = this.editList.ItemsSource;
				var boxItemSource = this.editBox.ItemsSource;

				// The item sources are detached while the paths change and reattached afterwards,
				// so the items are bound again under the new paths.
				this.editList.ItemsSource = null;
				this.editBox.ItemsSource = null;
				this.editList.DisplayMemberPath = (columnIndex.HasValue ? string.Format("[{0}]", columnIndex.Value) : "");
				this.editBox.DisplayMemberPath = (columnIndex.HasValue ? string.Format("[{0}]", columnIndex.Value) : "");
				this.editList.SelectedValuePath = (columnIndex2.HasValue ? string.Format("[{0}]", columnIndex2.Value) : "");
				this.editBox.SelectedValuePath = (columnIndex2.HasValue ? string.Format("[{0}]", columnIndex2.Value) : "");
				this.editBox.ItemsSource = boxItemSource;

				this.editList.ItemsSource = itemSource;
			}
			catch (Exception exception)
			{
				// Errors are only logged at debug level; if one occurs after the detach, the
				// controls are left without items.
				this.logger.DebugException("Bind problems", exception);
			}
		}

		private void OnQueryConnected(object sender, EventArgs e)
		{
			// This flag makes the next UpdateItems run the query even when the table times show no
			// change. The table is taken from the newly resolved query, and the column bindings
			// are refreshed against it.
			this.sourceReconnected = true;
			this.SetQuery(this.GetQueryReference().Source);
			this.SetTable(this.GetQuery().Table);
			this.UpdateColumnBindings();
		}

		private void OnQueryDataChanged(object sender, EventArgs e)
		{
			// Only visible, running elements update; a hidden element catches up when
			// OnIsVisibleChanged fires.
			if (base.Visibility == Visibility.Visible && base.RunEnabled)
			{
				this.RequestUpdate();
			}
		}

		private void OnQueryDisconnected(object sender, EventArgs e)
		{
			// With the query cleared, UpdateItems returns early and the controls keep the items
			// they last showed.
			this.SetQuery(null);
			this.SetTable(null);
		}

		private void OnTableDataChanged(object sender, EventArgs e)
		{
			if (base.Visibility == Visibility.Visible)
			{
				if (base.RunEnabled)
				{
					this.RequestUpdate();
				}
			}
		}

		private bool eventsAttached;

		private void AttachEvents()
		{
			// Stops the handlers from being subscribed twice, which would run every script twice
			// for each event.
			if (!this.eventsAttached)
			{
				base.IsVisibleChanged += new DependencyPropertyChangedEventHandler(OnIsVisibleChanged);
				this.editList.MouseEnter += new MouseEventHandler(OnListMouseEnter);
				this.editList.MouseLeave += new MouseEventHandler(OnListMouseLeave);
				this.editList.MouseMove += new MouseEventHandler(OnListMouseMove);
				this.editList.MouseDown += new MouseButtonEventHandler(OnListMouseDown);
				this.editList.MouseUp += new MouseButtonEventHandler(OnListMouseUp);
				this.editList.SelectionChanged += new SelectionChangedEventHandler(OnListSelectionChanged);
				this.editBox.SelectionChanged += new SelectionChangedEventHandler(OnComboSelectionChanged);
				this.eventsAttached = true;
			}
		}

		private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Fires on both showing and hiding, and an update queued while the element is hidden
			// still runs.
			if (base.RunEnabled)
			{
				this.RequestUpdate();
			}
		}

		/// <summary>
		/// Ticks come from the delayed retry that UpdateItems starts when a requery comes too soon.
		/// </summary>
		private void OnUpdateTimerTick(object sender, EventArgs e)
		{
			if (base.Visibility == Visibility.Visible && base.RunEnabled)
			{
				this.RequestUpdate();
			}
		}

		private DispatcherTimer updateTimer;

		private DateTime lastUpdate;

		private DispatcherTimer GetUpdateTimer()
		{
			return this.updateTimer;
		}

		/// <summary>
		/// Moves the Tick handler from the old timer to the new one, so only the current timer
		/// drives updates; passing the same timer again changes nothing.
		/// </summary>
		private void SetUpdateTimer(DispatcherTimer value)
		{
			if (this.updateTimer != value)
			{
				if (this.updateTimer != null)
				{
					this.updateTimer.Tick -= this.OnUpdateTimerTick;
				}

				this.updateTimer = value;
				if (this.updateTimer != null)
				{
					this.updateTimer.Tick += this.OnUpdateTimerTick;
				}
			}
		}

		/// <summary>
		/// False until the query first runs, so the first UpdateItems with a query runs it even
		/// when there is no requery reason.
		/// </summary>
		private bool hasQueried;

		/// <summary>
		/// True only inside the try block of UpdateItems; any call that arrives in the meantime
		/// returns at once.
		/// </summary>
		private bool updating;

		private int maximumUpdateRate = 1000;

		private IQuery GetQuery()
		{
			return this.query;
		}

		private void UpdateItems()
		{
			// Stopping the timer first makes it a one-shot retry that runs again only if this call
			// restarts it.
			this.GetUpdateTimer().Stop();
			if (this.updating || this.GetQuery() == null)
			{
				return;
			}

			bool requery = false;
			// A requery is needed when the table changed after the query last ran, or after a
			// reconnect.
			if (this.GetQuery().Table.LastUpdateTime > this.GetQuery().LastUpdateTime)
			{
				requery = true;
			}
			else
			{
				requery = this.sourceReconnected;
			}

			object selectedValue = this.SelectedValue;

			if (requery)
			{
				// lastUpdate starts at DateTime.MinValue, so the first requery is never delayed.
				// Example: with the default 1000 ms and a last update 400 ms ago, the timer starts
				// and ticks every 100 ms, queuing another attempt each time, until 1000 ms have
				// passed.
				TimeSpan elapsed = DateTime.Now - this.lastUpdate;
				if (elapsed.TotalMilliseconds < (double)this.MaximumUpdateRate)
				{
					if (!this.GetUpdateTimer().IsEnabled)
					{
						this.GetUpdateTimer().Start();
					}

					return;
				}
			}

			bool failed = false;
			try
			{
				bool refreshed = false;
				this.updating = true;

				// ExecuteQuery runs on a requery or on the very first load; hasQueried is set only
				// by that first load when it is not a requery.
				if (requery || !this.hasQueried)
				{
					this.editList.ItemsSource = (IEnumerable)this.GetQuery().ExecuteQuery();
					this.editBox.ItemsSource = this.editList.ItemsSource;
					this.UpdateColumnBindings();

					if (!requery)
					{
						this.hasQueried = true;
					}

					refreshed = true;
				}

				// When the query holds results newer than this control has shown, its cached
				// QueryResults are loaded without running it again. The saved selection is then
				// written back, because replacing the items may change it.
				if (this.GetQuery().LastUpdateTime > this.lastUpdate)
				{
					if (!refreshed)
					{
						this.editList.ItemsSource = (IEnumerable)this.GetQuery().QueryResults;
						this.editBox.ItemsSource = this.editList.ItemsSource;
						this.UpdateColumnBindings();
					}

					if (this.GetQuery() != null)
					{
						this.SelectedValue = selectedValue;
					}
				}
			}
			catch (Exception exception)
			{
				failed = true;
				this.logger.Warn("Could not update item source: {0}", exception.Message);
				this.logger.TraceException("Could not update item source.", exception);
			}
			finally
			{
				// Runs only once the try block is entered. The early returns above leave
				// lastUpdate, updating and sourceReconnected untouched. After a failure
				// sourceReconnected stays set, so the next update requeries again.
				this.lastUpdate = DateTime.Now;
				this.updating = false;
				this.sourceReconnected = failed;
			}
		}

		private void RequestUpdate()
		{
			// BeginInvoke queues UpdateItems on the element's dispatcher, so it runs later on that
			// dispatcher's thread whichever thread asked for it, and the caller does not wait.
			base.Dispatcher.BeginInvoke(this.updateCallback, new object[0]);
		}

		private Reference<IQuery> GetQueryReference()
		{
			return this.queryReference;
		}

		/// <summary>
		/// Moves the Connected and Disconnected handlers from the old reference to the new one; the
		/// constructor calls this once.
		/// </summary>
		private void SetQueryReference(Reference<IQuery> value)
		{
			if (this.queryReference != value)
			{
				if (this.queryReference != null)
				{
					this.queryReference.Connected -= this.OnQueryConnected;
					this.queryReference.Disconnected -= this.OnQueryDisconnected;
				}

				this.queryReference = value;
				if (this.queryReference != null)
				{
					this.queryReference.Connected += this.OnQueryConnected;
					this.queryReference.Disconnected += this.OnQueryDisconnected;
				}
			}
		}

		/// <summary>
		/// Keeps a single DataChanged subscription, and only on the current query.
		/// </summary>
		private void SetQuery(IQuery value)
		{
			if (this.query != value)
			{
				if (this.query != null)
				{
					this.query.DataChanged -= this.OnQueryDataChanged;
				}

				this.query = value;
				if (this.query != null)
				{
					this.query.DataChanged += this.OnQueryDataChanged;
				}
			}
		}

		private ITableProxy GetTable()
		{
			return this.table;
		}

		/// <summary>
		/// Keeps a single DataChanged subscription, and only on the current table; OnQueryConnected
		/// and OnQueryDisconnected call it.
		/// </summary>
		private void SetTable(ITableProxy value)
		{
			if (this.table != value)
			{
				if (this.table != null)
				{
					this.table.DataChanged -= this.OnTableDataChanged;
				}

				this.table = value;
				if (this.table != null)
				{
					this.table.DataChanged += this.OnTableDataChanged;
				}
			}
		}

		private ITableProxy table;

		/// <summary>
		/// List is the zero value, so it is the mode a new control starts in.
		/// </summary>
		public enum DisplayMode
		{
			List = 0,
			DropDown = 1,
		}

		/// <summary>
		/// Gives UpdateItems a delegate type that can be passed to Dispatcher.BeginInvoke.
		/// </summary>
		private delegate void UpdateCallback();
	}
}
