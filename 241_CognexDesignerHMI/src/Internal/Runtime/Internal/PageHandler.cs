using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.Popups;
using NLog;
using Page = Cognex.Designer.HMI.Controls.Internal.Page;

namespace Cognex.Designer.HMI.Internal.RunTime.Internal
{
	/// <summary>
	/// Support class for displaying, managing and closing pages.
	/// </summary>
	public class PageHandler
	{
		private readonly List<PopupWindow> popups;
		private readonly List<Page> openPages;
		private readonly ObservableCollection<Page> pages;
		private Rect bounds;
		private static readonly Logger logger = SystemLog.GetCurrentClassLogger();

		/// <summary>
		/// Constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PageHandler()
		{
			this.popups = new List<PopupWindow>();
			this.openPages = new List<Page>();
			this.pages = new ObservableCollection<Page>();
		}

		/// <summary>
		/// Gets the list of registered pages.
		/// </summary>
		public ObservableCollection<Page> Pages { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.pages; } }

		/// <summary>
		/// Gets a page registered by name.
		/// </summary>
		/// <param name="pageName">The page name.</param>
		/// <returns>The page, or null if it is not found.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Page GetPage(string pageName)
		{
			return this.FindPage(pageName);
		}

		/// <summary>
		/// Displays a page by name.
		/// </summary>
		/// <param name="pageName">The page name.</param>
		/// <param name="xOverride">Custom X position for a popup.</param>
		/// <param name="yOverride">Custom Y position for a popup.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "False positive, from WPF API bug.")]
		public void ActivatePage(string pageName, double xOverride = double.NaN, double yOverride = double.NaN)
		{
			var page = this.FindPage(pageName);
			if(page == null)
			{
				return;
			}

			if(page.Mode == PageMode.Normal)
			{
				logger.Debug(StringResources.ActivatingPage_Message, pageName);
				var pageBounds = page.GetBounds();

				// hide the open pages covered by the new page
				var pages = this.openPages.ToArray();
				foreach(var other in pages)
				{
					// The page being activated is never hidden by its own covering check, so
					// reactivating an open page keeps it visible.
					if(other != page)
					{
						var bounds = other.GetBounds();
						var union = Rect.Union(bounds, pageBounds);
						// Rect.Union equals the new page's bounds only when the other page lies
						// wholly inside it, so a page that is only partly covered stays open.
						if(union == pageBounds)
						{
							this.DeactivatePage(other);
						}
					}
				}

				// Reaching this point with the page already open means only the covered pages were
				// hidden; its visibility is left as it was and it is raised above the other open pages.
				if(this.openPages.Contains(page))
				{
					Panel.SetZIndex(page, this.openPages.Max(p => Panel.GetZIndex(p)) + 1);
					return;
				}

				page.Visibility = Visibility.Visible;
				page.Enable(true);

				if(!this.openPages.Contains(page))
				{
					this.openPages.Add(page);
				}

				// The Z index equals the count of open pages, so the newest page sorts above
				// earlier ones; DeactivatePage resets it to 0. For example, with two pages open, a
				// third gets Z index 3.
				Panel.SetZIndex(page, this.openPages.Count); // pop in front of any other modal pages
			}
			else
			{
				logger.Debug(StringResources.ActivatingPopup_Message, pageName);

				// A page already hosted in a popup is not opened in a second window.
				if(IsPopup(page))
				{
					return;
				}

				var popup = this.CreatePopup(page, xOverride, yOverride);
				page.Visibility = Visibility.Visible;
				page.Enable(true);

				// The window is recorded before Show so that IsPopup and FindWindow can find it
				// while it is open.
				if(!IsPopup(page))
				{
					this.popups.Add(popup);
				}

				popup.Show();
			}
		}

		/// <summary>
		/// Displays a page by name in such a way that the page will act as a singleton.. it may
		/// only be displayed once at a time.
		/// </summary>
		/// <param name="pageName">The page name.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActivateSinglePage(string pageName)
		{
			var page = this.FindPage(pageName);
			if(page == null)
			{
				return;
			}

			// Only normal pages can be single pages; popup pages are ignored here.
			if(page.Mode != PageMode.Normal)
			{
				return;
			}

			logger.Debug(StringResources.ActivatingSinglePage_Message, pageName);

			// clear all other open pages
			var pages = this.openPages.ToArray();

			foreach(var childPage in pages)
			{
				if(childPage != page)
				{
					// Every other open page is hidden, including partly covered ones, so only this
					// page remains in openPages.
					this.DeactivatePage(childPage);
				}
			}

			if(this.openPages.Contains(page))
			{
				return;
			}

			// place and show the new page
			page.Visibility = Visibility.Visible;
			page.Enable(true);

			if(!this.openPages.Contains(page))
			{
				this.openPages.Add(page);
			}

			Panel.SetZIndex(page, this.openPages.Count); // pop in front of any other modal pages
		}

		/// <summary>
		/// Deactivates a page by name.
		/// </summary>
		/// <param name="pageName">The page.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeactivatePage(string pageName)
		{
			var page = this.FindPage(pageName);
			if(page != null)
			{
				this.DeactivatePage(page);
			}
		}

		/// <summary>
		/// Deactivates a page.
		/// </summary>
		/// <param name="page">The page.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeactivatePage(Page page)
		{
			logger.Debug(StringResources.DeactivatingPage_Message, page.Handle.Name);

			page.Visibility = Visibility.Hidden;
			page.Disable(false);

			// Resetting to 0 keeps hidden pages beneath any page that is activated later.
			Panel.SetZIndex((UIElement)page, 0);

			if(this.openPages.Contains(page))
			{
				this.openPages.Remove(page);
			}

			// The popup window is closed after the page is hidden; OnPopupClosing then drops it
			// from the popup list and detaches the page.
			if(IsPopup(page))
			{
				var popup = this.FindWindow(page);
				popup.Close();
			}
		}

		/// <summary>
		/// Closes all popup forms.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClosePopups()
		{
			// The list is copied first because closing a popup raises Closing, and OnPopupClosing
			// removes that popup from the list.
			var popups = this.popups.ToArray();
			for(var i = 0; i < popups.Length; i++)
			{
				var popup = popups[i];
				popup.Close();
			}
		}

		/// <summary>
		/// Register a page with the handler.
		/// </summary>
		/// <param name="page">The page to register.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Register(Page page)
		{
			this.pages.Add(page);

			// NaN stands for an unset position; it becomes 0 so popups created from the page have
			// a defined Left and Top.
			if(double.IsNaN(page.X))
			{
				page.X = 0.0; // default X
			}

			if(double.IsNaN(page.Y))
			{
				page.Y = 0.0; // default Y
			}

			page.Visibility = Visibility.Hidden; // defaults to hidden
		}

		/// <summary>
		/// Sets the size of the pages on screen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBounds(Rect bounds)
		{
			this.bounds = bounds;
		}

		/// <summary>
		/// Unregister a page with the handler.
		/// </summary>
		/// <param name="page">The page to unregister.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Unregister(Page page)
		{
			this.pages.Remove(page);
		}

		/// <summary>
		/// Creates a popup given a page.
		/// </summary>
		/// <param name="page">The page.</param>
		/// <param name="xOverride">The X position override if any.</param>
		/// <param name="yOverride">The Y position override if any.</param>
		/// <returns>The popup.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "False positive, from WPF API bug.")]
		private PopupWindow CreatePopup(Page page, double xOverride, double yOverride)
		{
			PopupWindow w = null;

			if(page.Mode == PageMode.MoveablePopup)
			{
				w = new MoveablePopupWindow();
			}
			else if(page.Mode == PageMode.Popup)
			{
				w = new StandardPopupWindow();
			}
			else
			{
				w = new StandardPopupWindow();
			}

			// NaN overrides fall back to the page's registered position; any other value,
			// including 0, takes precedence.
			w.Left = double.IsNaN(xOverride) ? page.X : xOverride;
			w.Top = double.IsNaN(yOverride) ? page.Y : yOverride;
			w.PopupMode = page.Mode;
			// The main window owns the popup so that it stays with the main window.
			w.Owner = Application.Current.MainWindow;
			w.Topmost = true;
			w.SetPosition((int)w.Left, (int)w.Top, (int)page.Width, (int)page.Height);
			w.Title = page.Title;

			this.HandlePopupEvents(w);

			if(page.Mode == PageMode.MoveablePopup)
			{
				w.WindowStyle = WindowStyle.ToolWindow;
				w.ResizeMode = ResizeMode.NoResize;
			}
			else
			{
				w.WindowStyle = WindowStyle.None;
				w.ResizeMode = ResizeMode.NoResize;
			}

			w.HostedPage = page;

			return w;
		}

		/// <summary>
		/// Finds a page by name.
		/// </summary>
		/// <param name="pageName">The page name.</param>
		/// <returns>The page.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Page FindPage(string pageName)
		{
			foreach(var page in this.pages)
			{
				// Names are matched without regard to case, and the first registered match wins,
				// so duplicate names leave the later pages unreachable by name.
				if(string.Compare(page.PageName, pageName, true) == 0)
				{
					return page;
				}
			}

			return null;
		}

		/// <summary>
		/// Whether or not the provided page is hosted in a popup window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsPopup(Page page)
		{
			return this.popups.Exists(w => w.HostedPage == page);
		}

		/// <summary>
		/// Finds a popup window hosting the provided page.
		/// </summary>
		/// <param name="page">The page.</param>
		/// <returns>The window.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "False positive, from WPF API bug.")]
		private PopupWindow FindWindow(Page page)
		{
			// First throws if no popup hosts the page; callers check IsPopup before calling.
			return this.popups.Where(window => window.HostedPage == page).First();
		}

		/// <summary>
		/// Assigns events to a popup window.
		/// </summary>
		/// <param name="popup">The popup window.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandlePopupEvents(Window popup)
		{
			// Popups stay topmost only while the application is active, so they do not cover other
			// applications' windows.
			EventHandler activatedHandler = (sender, e) => popup.Topmost = true;
			EventHandler deactivateHandler = (sender, e) => popup.Topmost = false;

			// These handlers are attached to the application and would keep the popup alive, so
			// they are removed when the window closes.
			Application.Current.Activated += activatedHandler;
			Application.Current.Deactivated += deactivateHandler;

			popup.Closing += this.OnPopupClosing;

			// modal locking
			popup.Closed += (sender, e) =>
			{
				Application.Current.Activated -= activatedHandler;
				Application.Current.Deactivated -= deactivateHandler;
			};

			popup.Closing += this.OnPopupClosing;
		}

		/// <summary>
		/// Releases a popup window when it closes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPopupClosing(object sender, EventArgs e)
		{
			var popup = (PopupWindow)sender;

			// Detaching the page lets IsPopup report false for it, so the page can be shown in a
			// new popup later.
			popup.HostedPage = null;
			this.popups.Remove(popup);
		}
	}
}
