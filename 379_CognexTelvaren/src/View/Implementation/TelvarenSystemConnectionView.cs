/*
 * Shows one system connection by asking the connected system's view service for a child view, and
 * shows an error view with a status message when no view can be made. It follows the connection's
 * events and caches the system's view and message services. UpdateView rebuilds the child view,
 * then finds its zoom-pan views, annotated grid and pick grids. InternalDraw paints name, icons,
 * status border, message box or focus bar over the children. The view name, optionally suffixed
 * "::index", moves with picks and sub-view switching, is saved to the connection in detail mode,
 * and sets the multi-camera active camera.
 */
namespace Cognex.Telvaren.View.Implementation
{
	using Strings = Cognex.Telvaren.Core.Strings;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;

	using Cognex.Telvaren;
	using Cognex.Telvaren.Core;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Telvaren.Geometry;
	using Cognex.Telvaren.Imaging;
	using Cognex.Telvaren.UserInterface;
	using Cognex.Telvaren.Drawing;
	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.ComponentModel.Implementation;
	using Cognex.Telvaren.Services;

	/// <summary>
	/// Displays a system connection using a view associated with the connected system (if available).
	/// </summary>
	/// <remarks>
	/// If no view can be created for the connected system, an error view showing the connection's status message is used.
	/// </remarks>
	public class TelvarenSystemConnectionView : TelvarenZoomPanControlView
	{
		/// <summary>
		/// Every zoom-pan view in the current view tree, found again by each UpdateView and each
		/// draw. The mouse handlers copy the captured view's zoom and pan to the others in this
		/// list.
		/// </summary>
		private readonly List<TelvarenZoomPanView>		_zoomPanViews	= new List<TelvarenZoomPanView>();
		/// <summary>
		/// Pick grids this view is subscribed to, in tree order; FindGridPickViews compares this
		/// list with a fresh scan to decide whether to resubscribe.
		/// </summary>
		private readonly List<TelvarenGridPickView>		_pickGrids		= new List<TelvarenGridPickView>();
		/// <summary>
		/// Running maximum for the focus bar, used only when the focus service reports a NaN
		/// maximum; reset to 1 on each UpdateView.
		/// </summary>
		private float								_focusMetricMax = 1.0f;

		/// <summary>
		/// Scratch list filled by each pick-grid scan and emptied at its end, so it is empty
		/// between calls.
		/// </summary>
		private readonly List<TelvarenGridPickView>		_newPickGrids	= new List<TelvarenGridPickView>();

		/// <summary>
		/// Connection whose events are currently hooked; OnContentChanged uses it to unhook the
		/// previous connection before reading the new Content.
		/// </summary>
		private TelvarenSystemConnection					_connection;
		private ITelvarenView							_view;
		private TelvarenGridView							_annotationFrameView;
		/// <summary>
		/// Browse name of the shown view, possibly with a "::index" suffix such as "PickView::3";
		/// null until first resolved.
		/// </summary>
		private string								_viewName;
		private readonly bool						_showDetailView;
		private readonly bool						_showName;
		private readonly bool						_showAnnotation;
		private readonly bool						_showStatusEvents;
		private readonly TelvarenStatusLevelStyle	_statusLevelStyle;
		/// <summary>
		/// Guards UpdateView against re-entry while the child tree is being rebuilt.
		/// </summary>
		private bool								_updateViewInProgress;

		private ITelvarenViewService					_viewService;
		private ITelvarenSystemMessageService			_messageService;

		/// <summary>
		/// Zoom-pan view that captured the mouse on the last mouse down; cleared on mouse up.
		/// </summary>
		private TelvarenZoomPanView						_primaryZoomPanView;
		private bool								_allowPick;

		private const int __statusIconSize		= 32;
		private const int __eventIconSize		= 32;
		private const int __stateIconSize		= 40;
		/// <summary>
		/// Static, so verbose draws of all instances share one counter for the timestamp dump.
		/// </summary>
		private static int __timestampCount;
		public static bool ResetResetPowerStateOnNewImage;

		/// <summary>
		/// Creates a new instance for the given connection.
		/// </summary>
		/// <param name="connection">Connection for which to create a view.</param>
		/// <param name="showDetailView">If <c>true</c> then show the detail view.</param>
		/// <param name="showAnnotation">If <c>true</c> then show annotation images.</param>
		/// <param name="showStatusEvents">If <c>true</c> then show status events for the associated system.</param>
		/// <param name="statusLevelStyle">Drawing style for showing the status level borders.</param>
		public TelvarenSystemConnectionView(TelvarenSystemConnection connection,
			bool showDetailView, bool showAnnotation, bool showStatusEvents, TelvarenStatusLevelStyle statusLevelStyle) :
			this(connection, showDetailView, showAnnotation, showAnnotation, showStatusEvents, statusLevelStyle)
		{ }

		/// <summary>
		/// Creates a new instance for the given connection.
		/// </summary>
		/// <param name="connection">Connection for which to create a view.</param>
		/// <param name="showDetailView">If <c>true</c> then show the detail view.</param>
		/// <param name="showName">If <c>true</c> then show the system name.</param>
		/// <param name="showAnnotation">If <c>true</c> then show annotation images.</param>
		/// <param name="showStatusEvents">If <c>true</c> then show status events for the associated system.</param>
		/// <param name="statusLevelStyle">Drawing style for showing the status level borders.</param>
		public TelvarenSystemConnectionView(TelvarenSystemConnection connection,
			bool showDetailView, bool showName, bool showAnnotation, bool showStatusEvents, TelvarenStatusLevelStyle statusLevelStyle) :
			base(connection)
		{
			_showDetailView		= showDetailView;
			_showName			= showName;
			_showAnnotation		= showAnnotation;
			_showStatusEvents	= showStatusEvents;
			_statusLevelStyle	= statusLevelStyle;
			// Assigned after all option fields so that the content-change handling, which calls
			// UpdateView, already sees the final options.
			Connection			= connection;
		}

		/// <summary>
		/// Called from the constructor, used to initialize the view when the content is changed.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "OnContentChanged really can be called by the constructor.")]
		protected override void OnContentChanged()
		{
			// The old connection is unhooked and its system's cached services dropped first, so a
			// replaced connection no longer calls into this view.
			if (_connection != null)
			{
				_connection.StatusMessageChanged		-= this.Connection_StatusMessageChanged;
				_connection.ConnectedSystemChanged		-= this.Connection_ConnectedSystemChanged;
				_connection.ConnectedSystemStateChanged	-= this.Connection_ConnectedSystemStateChanged;
				_connection.StatusIconChanged			-= this.Connection_ConnectedSystemStatusChanged;
				this.DisposeCachedServices();
			}

			_connection = this.Connection;

			if (_connection != null)
			{
				_connection.StatusMessageChanged		+= this.Connection_StatusMessageChanged;
				_connection.ConnectedSystemChanged		+= this.Connection_ConnectedSystemChanged;
				_connection.ConnectedSystemStateChanged	+= this.Connection_ConnectedSystemStateChanged;
				_connection.StatusIconChanged			+= this.Connection_ConnectedSystemStatusChanged;
				// Called for their side effect: each caches the service and subscribes to its
				// change event.
				this.GetViewService();
				this.GetMessageService();
			}

			// Runs even when the connection is null, so the previous child views are cleared.
			this.UpdateView();
		}

		/// <summary>
		/// Only unsubscribes and drops the cached references; the service objects themselves are
		/// left alone, and the next Get call queries the system again.
		/// </summary>
		private void DisposeCachedServices()
		{
			if (_viewService != null)
			{
				_viewService.AvailableViewsChanged	-= this.Connection_ConnectedSystemChanged;
				_viewService						= null;
			}

			if (_messageService != null)
			{
				_messageService.SystemMessageChanged	-= this.Connection_SystemMessageChanged;
				_messageService							= null;
			}
		}

		private ITelvarenViewService GetViewService()
		{
			// Lazy cache: while the cached value is null, each call retries the lookup, and null
			// is returned when there is no connected system or it lacks the service.
			if (_viewService == null && _connection != null && _connection.ConnectedSystem != null)
			{
				_viewService = _connection.ConnectedSystem.GetService(typeof(ITelvarenViewService)) as ITelvarenViewService;

				if (_viewService != null)
				{
					// A change in the available views is handled like a change of connected
					// system, so the child view is rebuilt.
					_viewService.AvailableViewsChanged += this.Connection_ConnectedSystemChanged;
				}
			}

			return _viewService;
		}

		private ITelvarenSystemMessageService GetMessageService()
		{
			// Same lazy pattern as GetViewService; a system message change only triggers a
			// repaint.
			if (_messageService == null && _connection != null && _connection.ConnectedSystem != null)
			{
				_messageService = _connection.ConnectedSystem.GetService(typeof(ITelvarenSystemMessageService)) as ITelvarenSystemMessageService;

				if (_messageService != null)
				{
					_messageService.SystemMessageChanged += this.Connection_SystemMessageChanged;
				}
			}

			return _messageService;
		}

		/// <summary>
		/// Gets the browse name of the current view being displayed.
		/// </summary>
		public string ViewName
		{
			get { return _viewName; }
		}

		/// <summary>
		/// Gets or sets the TelvarenSystemConnection being displayed.
		/// </summary>
		public TelvarenSystemConnection Connection
		{
			get { return this.Content as TelvarenSystemConnection; }
			set { this.Content = value; }
		}

		/// <inheritdoc/>
		protected override bool ValidateContent(object value)
		{
			// Null is accepted so the connection can be cleared, as Dispose does.
			return value == null || value is TelvarenSystemConnection;
		}

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		/// <param name="disposing"><c>true</c> if managed resources need to be disposed, false otherwise.</param>
		protected override void Dispose (bool disposing)
		{
			if (!this.IsDisposed)
			{
				// Clearing the connection before base disposal unhooks the connection and service
				// events through OnContentChanged.
				this.Connection = null;

				base.Dispose(disposing);
			}
		}

		private void Connection_ConnectedSystemChanged(object sender, EventArgs e)
		{
			// Exceptions are swallowed so that a failing rebuild does not propagate into the code
			// raising the event.
			try { this.UpdateView(); }
			catch { }
		}

		private void Connection_SystemMessageChanged(object sender, EventArgs e)
		{
			try { this.OnInvalidated(); }
			catch { }
		}

		private void Connection_ConnectedSystemStateChanged(object sender, TelvarenConnectedSystemStateChangedEventArgs e)
		{
			// Only transitions into or out of Uninitialized or Offline rebuild the child view;
			// other state changes just repaint, which lets InternalDraw refresh the state icon,
			// border and message text.
			if (e.CurrentState == TelvarenSystemState.Uninitialized ||
				e.NewState == TelvarenSystemState.Uninitialized ||
				e.CurrentState == TelvarenSystemState.Offline ||
				e.NewState == TelvarenSystemState.Offline)
			{
				this.UpdateView();
			}
			else
			{
				this.OnInvalidated();
			}
		}

		private void Connection_ConnectedSystemStatusChanged(object sender, EventArgs e)
		{
			this.OnInvalidated();
		}

		private void Connection_StatusMessageChanged(object sender, EventArgs e)
		{
			// Only the error view displays the status message, so other views ignore this event.
			if (_view is TelvarenErrorView && !this.IsDisposed)
			{
				((TelvarenErrorView)_view).Text = _connection.StatusMessage;
			}
		}

		/// <summary>
		/// Gets a value indicating if more than one sub-view is available to switch to.
		/// </summary>
		public bool ShowNextViewEnabled
		{
			get
			{
				// True only when the view service lists at least two views, the same condition
				// ShowNextView needs before it switches.
				return
					!this.IsDisposed &&
					_connection.ConnectedSystem != null &&
					this.GetViewService() != null &&
					this.GetViewService().AvailableViews.Length > 1;
			}
		}

		/// <summary>
		/// Invoked when the views have been updated.
		/// </summary>
		public event EventHandler ViewsUpdated;

		/// <summary>
		/// Shows the next available sub-view.
		/// </summary>
		public void ShowNextView()
		{
			if (!this.IsDisposed && _connection.ConnectedSystem != null)
			{
				// Splits the name into type and suffix: "PickView::3" gives viewType "PickView"
				// and viewIndex "::3"; "DefaultSingleSystem" gives an empty viewIndex.
				string viewType = _viewName.Contains("::") ? _viewName.Substring(0, _viewName.IndexOf("::")) : _viewName;
				string viewIndex = _viewName.Substring(viewType.Length);

				if (this.GetViewService() != null)
				{
					ITelvarenNamedItem[] availableViews = this.GetViewService().AvailableViews;

					if (availableViews.Length > 1)
					{
						int currentIndex = -1;

						for (int i = 0; i < availableViews.Length; i++)
						{
							if (availableViews[i].BrowseName == viewType)
							{
								currentIndex = i;
								break;
							}
						}

						// Cycles through the list: with three views and the current at position 2,
						// the next is 0; a type not in the list also restarts at 0.
						if (currentIndex < 0 || currentIndex == (availableViews.Length - 1))
						{
							currentIndex = 0;
						}
						else
						{
							currentIndex++;
						}

						// The old suffix is reattached so the selected index carries over to the
						// next view type.
						_viewName = this.GetViewService().AvailableViews[currentIndex].BrowseName + viewIndex;

						// In detail mode the choice is saved on the connection, which UpdateView
						// reads back when no name is set.
						if (_showDetailView)
						{
							_connection.DetailViewName = _viewName;
						}

						this.UpdateView();
					}
				}
			}
		}

		/// <summary>
		/// Show a view with the given BrowseName, which may be of the form viewType::viewIndex.
		/// </summary>
		/// <param name="browseName">Browse name for a sub-view, e.g., "PickView", "PickView::3", etc.</param>
		public void ShowView(string browseName)
		{
			if (!this.IsDisposed && _connection.ConnectedSystem != null && this.GetViewService() != null)
			{
				ITelvarenNamedItem[] availableViews = this.GetViewService().AvailableViews;

				// With fewer than two available views nothing changes, not even the stored name.
				if (availableViews.Length > 1)
				{
					int currentIndex = -1;

					for (int i = 0; i < availableViews.Length; i++)
					{
						if (availableViews[i].BrowseName == browseName)
						{
							currentIndex = i;
							break;
						}
					}

					// A name not in the list, such as one with a "::index" suffix, is checked by
					// trial-creating the view; the trial view is disposed at once, and if creation
					// fails the current view stays.
					if (currentIndex == -1)
					{
						ITelvarenView view = this.TryToCreateView(browseName);

						if (view == null)
						{
							return;
						}

						view.Dispose();
						_viewName = browseName;
					}
					else
					{
						_viewName = this.GetViewService().AvailableViews[currentIndex].BrowseName;
					}

					if (_showDetailView)
					{
						_connection.DetailViewName = _viewName;
					}

					this.UpdateView();
				}
			}
			else
			{
				// Without a system or view service the name is only stored, so a later UpdateView
				// tries it.
				_viewName = browseName;
			}
		}

		/// <summary>
		/// Rebuilds the child view: clears the old tree, resolves a view name, creates the view or
		/// an error view, rescans sub-views, adds the view and reports the change through
		/// ProcessUpdatedViews.
		/// </summary>
		private void UpdateView()
		{
			// A re-entrant call returns at once; the rebuild already under way produces the final
			// tree.
			if (_updateViewInProgress) { return; }

			// Read before the tree is cleared, so the new pick grids inherit the first old grid's
			// tile arrangement, or Auto when there were none.
			TelvarenTileArrangePreference curTileArrangment = _pickGrids.Count > 0 ? _pickGrids[0].TileArrangment : TelvarenTileArrangePreference.Auto;
			_updateViewInProgress = true;

			this.BeginUpdate();
			// The focus bar scale starts over for each new view.
			_focusMetricMax = 1.0f;

			try
			{
				// The Disposed handler is removed first so that, if the old view is disposed while
				// the tree is cleared, MainView_Disposed does not start another rebuild.
				if (_view != null)
				{
					_view.Disposed		-= this.MainView_Disposed;
					_view				= null;
					_annotationFrameView = null;
				}

				this.ClearViews();

				if (_connection == null)
				{
					return;
				}

				string altViewStatusMessage = null;

				if (_connection.ConnectedSystem != null)
				{
					// Services are queried again from the current connected system, which may be a
					// different one; the view service is re-fetched by GetViewService just below.
					this.DisposeCachedServices();
					this.GetMessageService();
					this.UpdateControl	= _connection.ConnectedSystem.GetService(typeof(ITelvarenUpdateControl)) as ITelvarenUpdateControl;

					if (this.GetViewService() != null)
					{
						// Name precedence: the current name, then in detail mode the connection's
						// DetailViewName, then the single or multi system default.
						if (_viewName == null && _showDetailView)
						{
							// Try the connection's DetailViewName property
							_viewName = _connection.DetailViewName;
						}

						if (_viewName == null)
						{
							// Fall back to a valid default
							_viewName = _showDetailView ? "DefaultSingleSystem" : "DefaultMultiSystem";
						}

						try
						{
							_view = this.TryToCreateView(_viewName);

							// A name the service cannot create falls back to the matching default
							// view.
							if (_view == null)
							{
								// Try to revert back to a standard valid view
								_viewName	= _showDetailView ? "DefaultSingleSystem" : "DefaultMultiSystem";
								_view		= this.TryToCreateView(_viewName);
							}

							if (_view != null)
							{
								// Update the view name (in cases where the given name isn't matched)
								_view.Disposed += this.MainView_Disposed;
								// The created view's own BrowseName is adopted, so the stored name
								// matches what is actually shown.
								_viewName = _view.BrowseName;
								if (_viewName != null && _showDetailView)
								{
									_connection.DetailViewName = _viewName;
								}
							}
						}
						catch (System.Exception ex)
						{
							// On an exception the error view shows this fixed text rather than the
							// connection's status message.
							altViewStatusMessage = Cognex.Telvaren.Core.Strings.UnableToCreateAViewOfTheSystem;
							TelvarenTrace.TraceError(ex.GetType().Name + " while creating a view\n" + ex.Message);
						}

					}
				}
				else
				{
					this.DisposeCachedServices();
					this.UpdateControl = null;
				}

				// From here on _view is never null: any failure above ends in an error view.
				if (_view == null)
				{
					_view				= new TelvarenErrorView(this);
					_view.Disposed		+= this.MainView_Disposed;
					((TelvarenErrorView)_view).Text = altViewStatusMessage == null ? _connection.StatusMessage : altViewStatusMessage;
				}

				this.FindAllZoomPanViews(_view);
				this.FindAnnotationFrameView(_view);
				// The tile arrangement captured at the start is applied to whatever grids this
				// scan finds.
				this.FindGridPickViews();

				// Set all pick grids to previous tile arrangement.
				foreach (TelvarenGridPickView pickGrid in _pickGrids)
				{
					pickGrid.TileArrangment = curTileArrangment;
				}

				this.AddView(_view);

				try
				{
					if (_connection.ConnectedSystem != null)
					{
						// The provider's screen container is filled only when it is still empty
						// and the child is a TelvarenView; failures here are ignored so they
						// cannot undo the rebuild.
						ITelvarenScreenContainerProvider provider	= _connection.ConnectedSystem.GetService(typeof(ITelvarenScreenContainerProvider)) as ITelvarenScreenContainerProvider;
						if (provider != null && provider.ScreenContainer == null &&
							_view is TelvarenView)
						{
							provider.ScreenContainer = (_view as TelvarenView).GetService(typeof(ITelvarenScreenContainer)) as ITelvarenScreenContainer;
						}
					}
				}
				catch (Exception) {}
			}
			finally
			{
				// Runs even on the early return for a null connection, so updates are always ended
				// and the guard cleared.
				this.EndUpdate();
				_updateViewInProgress = false;
			}

			// Not reached on the null-connection return, so ViewsUpdated is not raised in that
			// case.
			this.ProcessUpdatedViews();
		}

		/// <summary>
		/// If the child view is disposed from outside while this view is alive, a new one is built;
		/// during this view's own disposal the reference is just dropped.
		/// </summary>
		private void MainView_Disposed(object sender, EventArgs e)
		{
			if (this.IsDisposed == false && this.IsDisposing == false)
			{
				this.UpdateView();
			}
			else if (_view != null)
			{
				_view.Disposed -= this.MainView_Disposed;
				_view = null;
			}
		}

		/// <inheritdoc/>
		protected override void InternalDraw(ITelvarenSurface surface)
		{
			if (TelvarenTrace.Switch.TraceVerbose)
			{
				TelvarenTrace.TraceWithTimestamp(">TelvarenSystemConnectionView.InternalDraw ", BrowseName);
			}

			try
			{
				// Children are drawn first so the overlays below paint on top of them.
				base.InternalDraw(surface);

				if (this.IsDisposed)
				{
					return;
				}

				var system		= this.Connection.ConnectedSystem;
				// With no system the state counts as Uninitialized, which skips the offline-only
				// paths.
				var oldstate	= system == null ? TelvarenSystemState.Uninitialized : system.SystemState;
				var access		= system is ITelvarenAccessDowngradable && ((ITelvarenAccessDowngradable)system).AccessDowngraded;

				// Rescanned on every draw so the overlays follow the current tree even if
				// sub-views changed since the last UpdateView.
				this.FindAllZoomPanViews(_view);
				this.FindAnnotationFrameView(_view);
				this.FindGridPickViews();
				// Overlays are laid out on the annotated grid's bounds when one exists, otherwise
				// on this view's bounds.
				var rect		= _annotationFrameView == null ? this.ClientBounds : _annotationFrameView.ClientBounds;
				// Anchor for the status icon, 8 right and 5 down; moved below the name label when
				// one is drawn.
				var rectName	= new TelvarenRectangleF(rect.Location + new TelvarenVector2F(8, 5), rect.Size);

				if (_showName || access)
				{
					string name	= system == null ? this.DisplayName : system.SystemDisplayName;

					// With both flags the label reads "name - ViewOnly"; with only the downgrade
					// it is just the ViewOnly text.
					if (access)
					{
						if (_showName)
						{
							name += " - " + Cognex.Telvaren.Core.Strings.ViewOnly;
						}
						else
						{
							name  = Cognex.Telvaren.Core.Strings.ViewOnly;
						}
					}

					var sizeName	= surface.MeasureString(name,TelvarenFonts.SansSerifBold2);
					// Padding of 8 in width and 6 in height around the measured text.
					sizeName.X		+= 8;
					sizeName.Y		+= 6;
					// A downgraded-access label goes to the bottom-left, with its bottom one pixel
					// above rect.LastY; otherwise it sits at the top-left, one pixel in.
					var bgnd		= access
										? new TelvarenRectangleF(rect.Location + new TelvarenVector2F(1, rect.LastY - rect.Y - sizeName.Y - 1), sizeName)
										: new TelvarenRectangleF(rect.Location + new TelvarenVector2F(1, 1), sizeName);

					ITelvarenBrush fgnd;

					// Offline systems get amber text with no background; other states get black
					// text on a filled white (downgraded) or amber box.
					if (oldstate == TelvarenSystemState.Offline)
					{
						fgnd = TelvarenBrushes.Amber;
					}
					else
					{
						surface.FillRectangle(access ? TelvarenBrushes.White : TelvarenBrushes.Amber, bgnd);
						fgnd = TelvarenBrushes.Black;
					}

					surface.DrawString(name, TelvarenFonts.SansSerifBold2, fgnd, bgnd, new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None));
					rectName.Y+= bgnd.SizeY;
				}

				if (system == null)
				{
					return;
				}

				// An offline system shows only the focus bar; no icons, border or message box are
				// drawn.
				if (oldstate == TelvarenSystemState.Offline)
				{
					this.ShowFocusMetric(surface, rect);
					return;
				}

				// Stays None when the system has no tool result, which gives the dark gray border.
				TelvarenStatusLevel statusLevel = TelvarenStatusLevel.None;

				ITelvarenToolResultService toolResult = system.GetService(typeof(ITelvarenToolResultService)) as ITelvarenToolResultService;

				if (toolResult != null && toolResult.Result != null)
				{
					statusLevel = toolResult.Result.StatusLevel;
				}

				if (_showAnnotation)
				{
					ITelvarenImage image = TelvarenDrawing.GetStatusImage(this._statusLevelStyle, statusLevel, __statusIconSize);

					if (image != null)
					{
						rectName.Size	= image.Bounds.Size;
						surface.DrawImageTransparent(image, rectName, image.Bounds, TelvarenColors.Empty);
					}

					image			= TelvarenDrawing.GetStateImage(oldstate, __stateIconSize);

					if (image != null)
					{
						// State icon in the top-right corner, inset 8 pixels.
						TelvarenRectangleF r	= new TelvarenRectangleF(rect.LastX - 8 - image.Bounds.SizeX, rect.Y + 8, image.Bounds.SizeX, image.Bounds.SizeY);
						surface.DrawImageTransparent(image, r, image.Bounds, TelvarenColors.Empty);
					}
				}

				if (_showStatusEvents)
				{
					ITelvarenSystemEventNotificationService eventHistory = system.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;

					if (eventHistory != null && eventHistory.CurrentEvents != null && eventHistory.CurrentEvents.Length > 0)
					{
						// Only the first current event's icon is drawn, in the bottom-left corner
						// inset 8 pixels.
						ITelvarenImage image = eventHistory.CurrentEvents[0].GetIcon(new TelvarenVector2F(__eventIconSize, __eventIconSize), TelvarenPixelFormat.Unknown);
						TelvarenRectangleF r = new TelvarenRectangleF(rect.X + 8, rect.LastY - 8 - image.Bounds.SizeY, image.Bounds.SizeX, image.Bounds.SizeY);
						surface.DrawImageTransparent(image, r, image.Bounds, TelvarenColors.Empty);
					}
				}

				ITelvarenBrush borderBrush = null;

				// Status levels other than these four leave the brush null.
				switch (statusLevel)
				{
					case TelvarenStatusLevel.Good:
						borderBrush = TelvarenBrushes.Green;
						break;

					case TelvarenStatusLevel.Error:
						borderBrush = TelvarenBrushes.Red;
						break;

					case TelvarenStatusLevel.Warning:
						borderBrush = TelvarenBrushes.Yellow;
						break;

					case TelvarenStatusLevel.None:
						borderBrush = TelvarenBrushes.DarkGray;
						break;
				}

				// With annotation on, the border is inset by one pixel and the method returns, so
				// the message box is drawn only without annotation.
				if (_showAnnotation)
				{
					TelvarenRectangleF borderRect = rect;
					borderRect.Shrink(1);
					this.DrawThickBorder(surface, borderRect, borderBrush, 3, TelvarenDashStyle.Solid, 3);
					return;
				}
				else
				{
					this.DrawThickBorder(surface, rect, borderBrush, 3, TelvarenDashStyle.Solid, 0);
				}

				// We have the border, so now use the overall icon to display something else.
				string offlinestring = null;

				// Message precedence: state text in blue, then the tool result's status message in
				// red, then the system message in red.
				switch (oldstate)
				{
					case TelvarenSystemState.FrozenOnline:
						offlinestring = Cognex.Telvaren.Core.Strings.FrozenOnlineInfo;
						break;

					case TelvarenSystemState.SavingOnline:
					case TelvarenSystemState.SavingOnlineHardwareRequired:
						offlinestring = Cognex.Telvaren.Core.Strings.SavingOnlineInfo;
						break;

					case TelvarenSystemState.FrozenOffline:
					case TelvarenSystemState.FrozenOfflineHardwareRequired:
					case TelvarenSystemState.FrozenOfflineFaulted:
						offlinestring = Cognex.Telvaren.Core.Strings.FrozenOfflineInfo;
						break;

					case TelvarenSystemState.SavingOffline:
					case TelvarenSystemState.SavingOfflineHardwareRequired:
					case TelvarenSystemState.SavingOfflineFaulted:
						offlinestring = Cognex.Telvaren.Core.Strings.SavingOfflineInfo;
						break;
				}

				ITelvarenBrush brush = TelvarenBrushes.Blue;

				// Next, see if the thumb is holding an error description.
				if (String.IsNullOrEmpty(offlinestring) && toolResult != null && toolResult.Result != null)
				{
					offlinestring = toolResult.Result.StatusMessage;
					brush = TelvarenBrushes.Red;
				}

				// In the case that the result string is empty, maybe the system could be reporting an error
				if (String.IsNullOrEmpty(offlinestring) && this.GetMessageService() != null)
				{
					offlinestring = this.GetMessageService().SystemMessage;
					brush = TelvarenBrushes.Red;
				}

				// If there's a string to show, put it in the box in the center of the thumb

				if (!String.IsNullOrEmpty(offlinestring))
				{
					// Limits leave a 3-pixel margin on each side of the client bounds.
					var limits	= new TelvarenVector2F(this.ClientBounds.SizeX - 6, this.ClientBounds.SizeY - 6);
					string ltd	= offlinestring;
					var size	= surface.MeasureStringLtd(ltd, TelvarenFonts.SansSerifBold2, limits);

					// Text too wide for the limits is broken into lines manually and measured
					// again.
					if (size.X > limits.X)
					{
						ltd		= TelvarenDrawing.ManualWordBreak(surface, offlinestring, TelvarenFonts.SansSerifBold2, limits);
						size	= surface.MeasureStringLtd(ltd, TelvarenFonts.SansSerifBold2, limits);
					}

					// The box always spans the full limit width, with 6 pixels added to the text
					// height.
					size.X	= limits.X;
					size.Y	+= 6;

					var r	= new TelvarenRectangleF(this.ClientBounds.Location + new TelvarenVector2F(3, 3), size);
					surface.FillRectangle(TelvarenBrushes.White, r);
					surface.DrawString(ltd, TelvarenFonts.SansSerifBold2, brush, r, new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None));
				}
			}
			finally
			{
				if (TelvarenTrace.Switch.TraceVerbose)
				{
					TelvarenTrace.TraceWithTimestamp("<TelvarenSystemConnectionView.InternalDraw");
					// Incremented before the comparison, so timestamps are dumped on every 21st
					// verbose draw across all instances, then counting restarts at 0.
					if (++__timestampCount > 20)
					{
						__timestampCount = 0;

						// Dump out the timestamps.
						TelvarenTrace.WriteTimestamps();
					}
				}
			}
		}

		/// <summary>
		/// Returns null when there is no view service or CreateView throws; the caller owns and
		/// must dispose any returned view.
		/// </summary>
		private ITelvarenView TryToCreateView(string browseName)
		{
			ITelvarenView view = null;

			if (this.GetViewService() != null)
			{
				try
				{
					view = this.GetViewService().CreateView(browseName);
				}
				catch
				{
					view = null;
				}
			}

			return view;
		}

		private void FindAllZoomPanViews(ITelvarenView view)
		{
			_zoomPanViews.Clear();
			FindZoomPanViews(view);
		}

		private void FindZoomPanViews(ITelvarenView view)
		{
			TelvarenZoomPanView zoomPanView = view as TelvarenZoomPanView;

			if (zoomPanView != null)
			{
				_zoomPanViews.Add(zoomPanView);
			}

			// A view that is both a zoom-pan view and an aggregate is added and also searched.
			if (view is TelvarenAggregateView)
			{
				foreach (ITelvarenView subView in (view as TelvarenAggregateView).GetViews())
				{
					this.FindZoomPanViews(subView);
				}
			}
		}

		/// <summary>
		/// Depth-first search: the first grid view with Annotate set wins, and the search stops
		/// there.
		/// </summary>
		private bool FindAnnotationFrameView(ITelvarenView view)
		{
			_annotationFrameView = null;

			if (view is TelvarenGridView && 
				(view as TelvarenGridView).Annotate)
			{
				_annotationFrameView = view as TelvarenGridView;
				return true;
			}

			if (view is TelvarenAggregateView)
			{
				foreach (ITelvarenView subView in (view as TelvarenAggregateView).GetViews())
				{
					if (this.FindAnnotationFrameView(subView))
					{
						return true;
					}
				}
			}

			return false;
		}

		private bool FindGridPickViews(ITelvarenView view, List<TelvarenGridPickView> list)
		{
			// A pick grid is added without searching its children, so pick grids nested in a pick
			// grid are not collected; the returned value is false on every path.
			if (view is TelvarenGridPickView)
			{
				list.Add(view as TelvarenGridPickView);
			}
			else if (view is TelvarenAggregateView)
			{
				foreach (ITelvarenView subView in (view as TelvarenAggregateView).GetViews())
				{
					this.FindGridPickViews(subView, list);
				}
			}

			return false;
		}

		private void FindGridPickViews()
		{
			if (_view != null) { this.FindGridPickViews(_view, _newPickGrids); }

			// The lists count as equal only with the same grids in the same order.
			int newCount	= _newPickGrids.Count;
			bool sameGrids	= (_pickGrids.Count == newCount);

			for (int i = 0; i < newCount && sameGrids; ++i)
			{
				sameGrids	= (_pickGrids[i] == _newPickGrids[i]);
			}

			// Resubscribing only when the set changed keeps the per-draw rescans from adding
			// PickChanged handlers twice; new grids also receive the stored AllowPick.
			if (!sameGrids)
			{
				foreach (TelvarenGridPickView gridPickView in _pickGrids)
				{
					gridPickView.PickChanged -= this.OnPickedSubViewChanged;
				}

				_pickGrids.Clear();

				foreach (TelvarenGridPickView gridPickView in _newPickGrids)
				{
					gridPickView.PickChanged	+= this.OnPickedSubViewChanged;
					gridPickView.AllowPick		= _allowPick;
					_pickGrids.Add(gridPickView);
				}
			}

			_newPickGrids.Clear();
		}

		/// <summary>
		/// Gets or sets whether or not picking is currently allowed on this instance.
		/// </summary>
		public bool AllowPick
		{
			get
			{
				return _allowPick;
			}
			set
			{
				_allowPick = value;

				// With no grids known yet a scan runs first; grids found later also get the stored
				// value through FindGridPickViews.
				if (_pickGrids.Count == 0) { this.FindGridPickViews(); }

				foreach (TelvarenGridPickView gridPickView in _pickGrids)
				{
					gridPickView.AllowPick = value;
				}
			}
		}

		private void OnPickedSubViewChanged(object sender, EventArgs eventArgs)
		{
			TelvarenGridPickView pickView	= sender as TelvarenGridPickView;
			// Builds the new name from the base type plus a suffix from the first grid's
			// PickIndex, not the sender's: "PickView::2" with a pick of 4 becomes "PickView::4",
			// and a negative sender index gives plain "PickView".
			string newName				= _viewName;

			if (newName.Contains("::"))
			{
				newName = newName.Substring(0, newName.IndexOf("::"));
			}

			int index = pickView == null ? -1 : pickView.PickIndex;

			if (index >= 0)
			{
				newName += "::" + _pickGrids[0].PickIndex;
			}

			// _viewName is updated before the other grids are picked, so any PickChanged they
			// raise back into this handler builds the same name and stops at this check.
			if (_viewName != newName)
			{
				_viewName = newName;

				if (_showDetailView)
				{
					_connection.DetailViewName = newName;
				}

				this.ProcessUpdatedViews();

				if (_pickGrids.Count > 0)
				{
					foreach (TelvarenGridPickView gridPickView in _pickGrids)
					{
						// Only grids with SyncPick set are moved to the same index; the grid that
						// raised the event is skipped.
						if (gridPickView.SyncPick && pickView != gridPickView)
						{
							gridPickView.Pick(index);
						}
					}
				}
			}
		}

		/// <inheritdoc/>
		public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
		{
			var ret	= base.OnMouseDown(location, buttons, clicks, modifiers);

			// After base routing, whichever zoom-pan view captured the mouse becomes the primary
			// for mirroring; null if none did.
			_primaryZoomPanView = null;
			foreach (var z in _zoomPanViews)
			{
				if (z.MouseCaptured)
				{
					_primaryZoomPanView = z;
					break;
				}
			}

			return ret;
		}

		/// <inheritdoc/>
		public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
		{
			var ret = base.OnMouseMove(location, buttons, modifiers);

			// update the mirrored zoom pan views
			if (_primaryZoomPanView != null)
			{
				foreach (var view in _zoomPanViews)
				{
					if (_primaryZoomPanView != view)
					{
						// Each other zoom-pan view takes the primary's zoom mode, ROI size and
						// offset, so all panes pan and zoom together while dragging.
						view.SetViewZoomPanSettings(_primaryZoomPanView.ZoomMode, _primaryZoomPanView.ROISize, _primaryZoomPanView.Offset);
					}
				}
			}

			return ret;
		}

		/// <inheritdoc/>
		public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
		{
			var ret = base.OnMouseUp(location, buttons, modifiers);

			// update the mirrored zoom pan views
			if (_primaryZoomPanView != null)
			{
				foreach (var view in _zoomPanViews)
				{
					if (_primaryZoomPanView != view)
					{
						view.SetViewZoomPanSettings(_primaryZoomPanView.ZoomMode, _primaryZoomPanView.ROISize, _primaryZoomPanView.Offset);
					}
				}

				// A final sync runs on release before the primary is cleared.
				_primaryZoomPanView = null;
			}

			return ret;
		}

		/// <summary>
		/// Draws a bar along the bottom of rect, at most 24 pixels high or a quarter of the height,
		/// filled in proportion to the focus metric; exceptions are swallowed so drawing continues.
		/// </summary>
		private void ShowFocusMetric(ITelvarenSurface surface, TelvarenRectangleF rect)
		{
			try
			{
				var focus	= Connection.ConnectedSystem.GetService(typeof(ITelvarenFocusService)) as ITelvarenFocusService;

				if (focus != null)
				{
					var value = focus.FocusMetric;

					// NaN or nonpositive values draw nothing.
					if (!Single.IsNaN(value) && value > 0)
					{
						var max = focus.FocusMetricMax;

						if (Single.IsNaN(max))
						{
							// With no reported maximum the scale grows with the value: value 2
							// with a previous max of 1 gives max 2.5, so the bar fills 80%.
							_focusMetricMax	= System.Math.Max(1.0f, System.Math.Max(1.25f * value, _focusMetricMax));
							max				= _focusMetricMax;
						}

						float height	= (int)(System.Math.Min(24f, rect.SizeY / 4));
						float width		= (int)rect.SizeX;
						float x			= (int)(rect.X);
						float y			= (int)(rect.Y + rect.SizeY - height);

						surface.FillRectangle(TelvarenBrushes.DarkGray, new TelvarenRectangleF(x, y, width, height));

						// Values at or above the maximum fill the whole width.
						if (value < max)
						{
							width *= value / max;
						}

						TelvarenDrawing.GradientFill(surface, new TelvarenRectangleF(x, y, width, height), new TelvarenGradient((System.Drawing.Color)(System.Drawing.Color)TelvarenColors.DarkGreen.Darken(1), (System.Drawing.Color)TelvarenColors.FernGreen, TelvarenAlignment.Range270Middle));
					}
				}
			}
			catch
			{ }
		}

		private void ProcessUpdatedViews()
		{
			// The multi-camera service is looked up only when there is a connected system and a
			// non-empty view name.
			var multiCam	= _connection == null || _connection.ConnectedSystem == null || String.IsNullOrEmpty(_viewName) ? null : _connection.ConnectedSystem.GetService(typeof(ITelvarenMultiCameraSensorService)) as ITelvarenMultiCameraSensorService;

			if (multiCam!=null)
			{
				// The camera index is the text after the last "::": "PickView::3" sets camera 3;
				// no suffix or a non-numeric suffix sets -1.
				var index	= _viewName.LastIndexOf("::");
				if (index<0)
				{
					multiCam.ActiveCamera = -1;
				}
				else
				{
					try
					{
						multiCam.ActiveCamera	= Int32.Parse(_viewName.Substring(index + 2));
					}
					catch (Exception)
					{
						multiCam.ActiveCamera	= -1;
					}
				}
			}

			// Raised whether or not a multi-camera service exists.
			if (this.ViewsUpdated != null) { this.ViewsUpdated(this, EventArgs.Empty); }
		}
	}
}
