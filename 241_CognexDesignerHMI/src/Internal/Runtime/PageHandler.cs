/*
 * Manages the registered pages of an HMI. Standard-mode pages are shown in a shared panel and
 * stacked by z-index, while every other mode opens in its own topmost popup window. Pages must be
 * registered before they can be looked up by name, and lookups ignore case. Activating a standard
 * page renumbers the z-indexes of the other active pages and puts the activated page on top;
 * unless it is an overlay, pages lying wholly inside its bounds are deactivated. Popup windows
 * stay in a list until their Closing handler detaches the page and removes them.
 */
namespace Cognex.Designer.HMI.Internal.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using Cognex.Designer.Core;
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.Internal.Popups;
    using Cognex.Diagnostics.Logging;
    using Panel = System.Windows.Controls.Panel;

    public class PageHandler
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(PageHandler));
        /// <summary>
        /// Open popup windows, each hosting one page; an entry is removed only by window_Closing,
        /// so this list and the open windows stay in step.
        /// </summary>
        private readonly List<PopupWindow> popups;
        /// <summary>
        /// Standard pages currently shown. Their z-indexes are packed as 0..n-1 with the most
        /// recently activated page above them all.
        /// </summary>
        private readonly List<Page> activePages;

        private readonly IStartupInfo startupInfo;

        private Rect bounds;

        private readonly ObservableCollection<Page> mPages = new ObservableCollection<Page>();

        public PageHandler(IStartupInfo startupInfo)
        {
            this.popups = new List<PopupWindow>();
            this.activePages = new List<Page>();
            this.startupInfo = startupInfo;
        }

        public ObservableCollection<Page> Pages => this.mPages;

        /// <summary>
        /// NaN overrides mean the popup uses the page's own X and Y; the overrides and isOverlay
        /// only affect popup and standard pages respectively.
        /// </summary>
        public void ActivatePage(string pageName, double xOverride = double.NaN, double yOverride = double.NaN, bool isOverlay = false)
        {
            var page = this.GetPage(pageName);
            if (page is null)
            {
                return;
            }

            if (page.Mode == PageMode.Standard)
            {
                var location = page.GetBounds();

                Logger.Debug("ActivatePage: centering {pageName}", pageName);

                var overlayPages = new List<Page>();

                if (!isOverlay)
                {
                    foreach (var activePage in this.activePages)
                    {
                        if (activePage == page)
                        {
                            continue;
                        }

                        // The union equals the new page's bounds only when the active page lies
                        // wholly inside it, e.g. new 0,0,800x600 and active 100,100,200x200 gives
                        // 0,0,800x600, so that page is hidden; an active page at 700,0,200x200
                        // widens the union and stays visible.
                        var bounds = Rect.Union(activePage.GetBounds(), location);
                        if (bounds == location)
                        {
                            overlayPages.Add(activePage);
                        }
                    }
                }

                this.DisplayPageOverPages(page, overlayPages);
            }

            else
            {
                Logger.Debug("ActivatePage: opening popup {pageName}", pageName);

                // A page whose popup is already open is left alone, so repeated activation never
                // opens a second window for it.
                if (this.IsPopupActive(page))
                {
                    return;
                }

                var window = this.CreateWindow(page, xOverride, yOverride);

                page.Visibility = Visibility.Visible;
                page.Enable(true);
                this.popups.Add(window);
                window.Show();
            }
        }

        /// <summary>
        /// Hides every other active standard page so only this one remains; open popups are not
        /// touched, and non-standard pages are ignored.
        /// </summary>
        public void ActivateSinglePage(string pageName)
        {
            var page = this.GetPage(pageName);
            if (page is null)
            {
                return;
            }

            if (page.Mode != PageMode.Standard)
            {
                return;
            }

            Logger.Debug("ActivateSinglePage: {pageName}", pageName);

            // Copied to an array because DeactivatePage removes entries from activePages while
            // this sequence is walked.
            var allOtherPages = this.activePages.Where(w => w != page).ToArray();
            this.DisplayPageOverPages(page, allOtherPages);
        }

        private void DisplayPageOverPages(Page page, IEnumerable<Page> overlayPages)
        {
            foreach (var overlayPage in overlayPages)
            {
                this.DeactivatePage(overlayPage);
            }

            // Orders the remaining active pages by their current z-index and renumbers them from
            // 0. Example: A at 2 and B at 5, activating C gives A=0, B=1, then C=3 (the count
            // after adding it).
            var pages = (from w in this.activePages where w != page select w).OrderBy(Panel.GetZIndex).ToArray();
            for (var i = 0; i < pages.Length; i++)
            {
                Panel.SetZIndex(pages[i], i);
            }

            // Re-activating a page that is already active only raises it to the top, without
            // adding a duplicate entry.
            if (!this.activePages.Contains(page))
            {
                page.Visibility = Visibility.Visible;
                page.Enable(true);
                this.activePages.Add(page);
            }

            Panel.SetZIndex(page, this.activePages.Count);
        }

        public void ClosePopups()
        {
            // A snapshot is needed because each Close raises window_Closing, which removes the
            // window from popups.
            foreach (var popup in this.popups.ToArray())
            {
                popup.Close();
            }
        }

        public void DeactivatePage(string pageName)
        {
            var page = this.GetPage(pageName);
            if (page is null)
            {
                return;
            }

            this.DeactivatePage(page);
        }

        /// <summary>
        /// Handles both kinds of page. It hides the page, resets its z-index, and drops it from the
        /// active list. If it is hosted in a popup, it closes that window, whose Closing handler
        /// then removes it from popups.
        /// </summary>
        public void DeactivatePage(Page page)
        {
            Logger.Debug("DeactivatePage page: {pageName}", page.Handle.Name);

            page.Visibility = Visibility.Hidden;
            page.Disable(false);
            Panel.SetZIndex(page, 0);

            if (this.activePages.Contains(page))
            {
                this.activePages.Remove(page);
            }

            if (this.IsPopupActive(page))
            {
                this.GetPopupWindow(page).Close();
            }
        }

        public Page GetPage(string pageName)
        {
            // Returns the first registered page whose name matches ignoring case, or null when
            // none does.
            return this.Pages.FirstOrDefault(w => string.Compare(w.PageName, pageName, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Pages with NaN coordinates get 0 so that CreateWindow always receives numeric positions.
        /// Registered pages start hidden until they are activated.
        /// </summary>
        public void Register(Page page)
        {
            this.Pages.Add(page);

            if (double.IsNaN(page.X))
            {
                page.X = 0;
            }

            if (double.IsNaN(page.Y))
            {
                page.Y = 0;
            }

            page.Visibility = Visibility.Hidden;
        }

        public void SetBounds(Rect bounds)
        {
            this.bounds = bounds;
        }

        public void Unregister(Page page)
        {
            this.Pages.Remove(page);
        }

        private PopupWindow CreateWindow(Page page, double xOverride, double yOverride)
        {
            // Only MoveablePopup gets a moveable window; Popup and any other mode fall back to the
            // standard popup window.
            PopupWindow window = null;
            if (page.Mode == PageMode.Popup)
            {
                window = new StandardPopupWindow();
            }
            else if (page.Mode == PageMode.MoveablePopup)
            {
                window = new MoveablePopupWindow();
            }
            else
            {
                window = new StandardPopupWindow();
            }

            if (!double.IsNaN(xOverride))
            {
                window.Left = xOverride;
            }
            else
            {
                window.Left = page.X;
            }

            if (!double.IsNaN(yOverride))
            {
                window.Top = yOverride;
            }
            else
            {
                window.Top = page.Y;
            }

            window.PopupMode = page.Mode;
            window.Topmost = true;
            // Position and size are truncated to whole numbers, so a page 300.7 wide is placed as
            // 300.
            window.SetPosition((int)window.Left, (int)window.Top, (int)page.Width, (int)page.Height);
            window.Title = page.Title;

            this.SetWindowProperties(window);

            // Moveable popups get tool-window chrome, which gives them a title bar to drag; the
            // others are borderless.
            if (page.Mode == PageMode.MoveablePopup)
            {
                window.WindowStyle = WindowStyle.ToolWindow;
            }
            else
            {
                window.WindowStyle = WindowStyle.None;
            }

            window.ResizeMode = ResizeMode.NoResize;
            window.HostedPage = page;
            return window;
        }

        private PopupWindow GetPopupWindow(Page page)
        {
            return this.popups.First(window => window.HostedPage == page);
        }

        private bool IsPopupActive(Page page)
        {
            return this.popups.Exists(w => w.HostedPage == page);
        }

        /// <summary>
        /// Keeps the window topmost while the application is active and clears the topmost property when the
        /// application is deactivated, so that other applications can be brought in front of it. The handlers are
        /// removed when the window is closed.
        /// </summary>
        /// <param name="window">The window</param>
        private void SetWindowProperties(Window window)
        {
            void FocusOnCall(object sender, EventArgs e)
            {
                window.Topmost = true;
            }

            void FocusOnDeactivate(object sender, EventArgs e)
            {
                window.Topmost = false;
            }

            // The same local-function delegates are removed here, so the application events stop
            // referring to the window once it closes.
            window.Closed += (sender, e) =>
            {
                Application.Current.Activated -= FocusOnCall;
                Application.Current.Deactivated -= FocusOnDeactivate;
            };

            window.Closing += this.window_Closing;

            Application.Current.Activated += FocusOnCall;
            Application.Current.Deactivated += FocusOnDeactivate;
        }

        private void window_Closing(object sender, EventArgs e)
        {
            var window = (PopupWindow)sender;
            // When a moveable popup closes, its page is disabled, passing whether the application
            // is not in runtime mode.
            if (window.HostedPage?.Mode == PageMode.MoveablePopup)
            {
                window.HostedPage.Disable(!this.startupInfo.IsRuntimeMode());
            }

            // Clearing the link means IsPopupActive no longer finds this window, so the page can
            // be opened again in a new popup.
            window.HostedPage = null;
            this.popups.Remove(window);
        }
    }
}
