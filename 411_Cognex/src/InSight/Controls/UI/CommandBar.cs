/*
 * Adapts the Telerik command bar in three ways. The customize menu opens only when AllowCustomize
 * is set, and setting ImageList also pushes the list to each strip's overflow panel. The bar also
 * listens through the Telerik message filter and closes open overflow dropdowns when a WM_ACTIVATE
 * message arrives. The listener is registered in the constructor and removed in Dispose(bool) on
 * both the dispose and finalizer paths.
 */
namespace Cognex.InSight.Controls.UI
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Threading;
	using System.Threading.Tasks;
	using Telerik.WinControls;
	using Telerik.WinControls.UI;

	public class CommandBar : RadCommandBar, ICognexControl, IMessageListener
	{
		private readonly SynchronizationContext syncContext;
		private readonly SendOrPostCallback sendUpdateImages;

		public CommandBar()
		{
			RadMessageFilter.Instance.AddListener(this);
			AllowCustomize = false;
			// Captured from the constructing thread, since UpdateImages posts back to it when
			// called off the UI thread. The bar must therefore be created on a thread that has a
			// synchronization context.
			syncContext = SynchronizationContext.Current;
			sendUpdateImages = SendUpdateImages;
			CustomizeContextMenu.DropDownOpening += CustomizeContextMenu_DropDownOpening;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			RadMessageFilter.Instance.RemoveListener(this);
			if (disposing)
			{
				CustomizeContextMenu.DropDownOpening -= CustomizeContextMenu_DropDownOpening;
			}
			base.Dispose(disposing);
		}

		~CommandBar()
		{
			Dispose(false);
		}

		[DefaultValue(false)]
		[Description("Whether or not the customize dropdown menu will be shown.")]
		public bool AllowCustomize { get; set; }

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string ThemeClassName
		{
			get
			{
				return typeof(RadCommandBar).FullName;
			}
			set
			{
			}
		}

		public new ImageList ImageList
		{
			get
			{
				return base.ImageList;
			}
			set
			{
				base.ImageList = value;
				if (!IsDesignMode)
				{
					UpdateImages();
				}
			}
		}

		public async void ForceLoad()
		{
			// Yield returns control to the caller at once, and EndInit and the loading of visible
			// rows run later as a continuation.
			await Task.Yield();
			this.EndInit();
			foreach (CommandBarRowElement row in Rows)
			{
				if (row.GetVisible())
				{
					row.CallOnLoad(true);
				}
			}
		}

		private void CustomizeContextMenu_DropDownOpening(Object sender, CancelEventArgs e)
		{
			if (!AllowCustomize)
			{
				e.Cancel = true;
				return;
			}
			var menu = sender as RadDropDownMenu;
			if (menu == null)
			{
				return;
			}
			// When customizing is allowed, the last two menu items are collapsed, and the i > -1
			// check stops early on a shorter menu. With five items, indices 4 and 3 are hidden.
			var i = menu.Items.Count - 1;
			for (int n = 0; n < 2 && i > -1; i--, n++)
			{
				var item = menu.Items[i];
				item.Visibility = ElementVisibility.Collapsed;
			}
		}

		private void SendUpdateImages(Object state)
		{
			UpdateImages();
		}

		private void UpdateImages()
		{
			if (this.InvokeRequired)
			{
				// SendUpdateImages does not read the stack trace passed as state; it just runs
				// UpdateImages again on the captured context.
				syncContext.Post(sendUpdateImages, System.Environment.StackTrace);
				return;
			}
			var imageList = this.ImageList;
			if (imageList != null)
			{
				foreach (CommandBarRowElement row in Rows)
				{
					foreach (var strip in row.Strips)
					{
						// The overflow panel is hosted by a separate control, which needs the
						// image list set before the strip's indexes are refreshed.
						var radControl = strip.OverflowButton.OverflowPanel.Layout.ElementTree.Control as RadControl;
						if (radControl != null)
						{
							radControl.ImageList = imageList;
						}
						strip.UpdateImageIndexes();
					}
				}
			}
		}

		protected override bool ProcessFocusRequested(RadElement element)
		{
			// Returning false turns down focus requests from the bar's elements.
			return false;
		}

		/// <summary>Shows or hides one of the bar's tool bar strips.</summary>
		public void ViewToolBar(CommandBarStripElement strip, bool visible)
		{
			strip.VisibleInCommandBar = visible;
		}

		/// <summary>Lays the strips out again (after their properties were reset).</summary>
		public void UpdateStripLayout()
		{
			PerformLayout();
		}

		public void SetMinButtonSize()
		{
			var buttons = this.GetItems().Where(i => i is CommandBarButton || i is CommandBarToggleButton);
			foreach (var button in buttons)
			{
				// A width of 24 sets the minimum width, and a height of 0 adds no height minimum.
				button.MinSize = new System.Drawing.Size(24, 0);
			}
		}

		private static bool CanCloseOverflowMenu(RadCommandBarOverflowButton button)
		{
			// An overflow menu stays open while the mouse is over an item of its add/remove
			// buttons submenu.
			return !button.AddRemoveButtonsMenuItem.Items.Any(i => i.ContainsMouse);
		}

		InstalledHook IMessageListener.DesiredHook
		{
			get { return InstalledHook.GetMessage | InstalledHook.CallWndProc; }
		}

		MessagePreviewResult IMessageListener.PreviewMessage(ref Message msg)
		{
			return MessagePreviewResult.NotProcessed;
		}

		void IMessageListener.PreviewWndProc(Message msg)
		{
			if (msg.Msg == 6) // WM_ACTIVATE
			{
				var strips = Rows.SelectMany(r => r.Strips);
				foreach (var strip in strips)
				{
					var button = strip.OverflowButton;
					var menu = button.DropDownMenu;
					if (PopupManager.Default.ContainsPopup(menu) && CanCloseOverflowMenu(button))
					{
						menu.ClosePopup(RadPopupCloseReason.AppFocusChange);
					}
				}
			}
		}

		void IMessageListener.PreviewSystemMessage(SystemMessage message, Message msg)
		{
		}
	}
}
