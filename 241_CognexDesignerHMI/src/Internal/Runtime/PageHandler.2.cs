namespace Cognex.Designer.HMI.Internal.Runtime;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.Popups;
using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.HMI.Controls;



/// <summary>
/// Manages HMI page activation, deactivation and positioning.
/// </summary>
public partial class PageHandler
{
    private readonly List<PopupWindow> popups = [];

    /// <summary>
    /// List of all overlay pages.
    /// </summary>
    private readonly List<Page> overlayPages = [];

    private readonly IStartupInfo startupInfo;
    private static readonly ILogger logger = LogManager.GetLogger(typeof(PageHandler));

    private System.Windows.Rect bounds;
    private readonly ObservableCollection<Page> pages;

    
    /// <summary>
    /// Initializes a new instance of the <see cref="PageHandler" /> class.
    /// </summary>
    /// <param name="startupInfo">The currently active startup info.</param>
    public PageHandler(IStartupInfo startupInfo)
    {
        this.pages = [];
        this.startupInfo = startupInfo;
    }

    /// <summary>
    /// Gets the pages.
    /// </summary>
    public ObservableCollection<Page> Pages
    {
        get
        {
            return this.pages;
        }
    }

    /// <summary>
    /// Activates the page with the specified name, positioning it at the specified override coordinates.
    /// </summary>
    /// <param name="pageName">The name of the page to be activated.</param>
    /// <param name="xOverride">The X position to set the page to; uses the existing position if <c>NaN</c>.</param>
    /// <param name="yOverride">The Y position to set the page to; uses the existing position if <c>NaN</c>.</param>
    /// <param name="isOverlay">Whether the page is shown on top of the other pages without deactivating them.</param>
    public void ActivatePage(string pageName, double xOverride = double.NaN, double yOverride = double.NaN, bool isOverlay = false)
    {
        var page = this.FindPageByName(pageName);

        if (page == null)
        {
            return;
        }

        if (page.Mode == PageMode.Normal)
        {
            logger.Debug("Activating page {pageName}", pageName);

            // Deactivate the overlay pages that are covered by the page we want to activate
            var otherPages = new List<Page>();
            if (!isOverlay)
            {
                var bounds = page.GetBounds();

                foreach (var w in overlayPages)
                {
                    // The page's rectangle contains w's rectangle exactly when their union equals
                    // it, so only overlays the new page fully covers are deactivated; partly
                    // covered ones stay visible beneath it.
                    if (w != page && System.Windows.Rect.Union(w.GetBounds(), bounds) == bounds)
                    {
                        otherPages.Add(w);
                    }
                }
            }

            DeactivateOtherPages(page, otherPages);
        }
        else
        {
            logger.Debug("Activating popup page {pageName}", pageName);

            // A page already hosted in a popup is not opened a second time; activating it again
            // does nothing.
            if (IsPopup(page))
            {
                return;
            }

            var window = this.CreateWindow(page, xOverride, yOverride);

            page.Visibility = System.Windows.Visibility.Visible;
            page.Enable(true);

            if (!IsPopup(page))
            {
                popups.Add(window);
            }

            window.Show();
        }
    }

    /// <summary>
    /// Activates the page with the specified name and deactivates all other pages.
    /// </summary>
    /// <param name="pageName">The name of the page to be activated.</param>
    public void ActivateSinglePage(string pageName)
    {
        var page = FindPageByName(pageName);
        if (page == null)
        {
            return;
        }

        // Popup-mode pages are ignored here, because this method only manages the stack of normal
        // pages.
        if (page.Mode != PageMode.Normal)
        {
            return;
        }

        logger.Debug("Activating single page {pageName}", pageName);
        // Every other overlay is deactivated, including those the page does not cover.
        var pagesToDeactivate = overlayPages.Where(w => w != page).ToArray();
        DeactivateOtherPages(page, pagesToDeactivate);
    }

    /// <summary>
    /// Deactivates all other pages.
    /// </summary>
    /// <param name="page">Page to leave open.</param>
    /// <param name="pagesToDeactivate">Pages to deactivate.</param>
    private void DeactivateOtherPages(Page page, IEnumerable<Page> pagesToDeactivate)
    {
        foreach (var otherPage in pagesToDeactivate)
        {
            DeactivatePage(otherPage);
        }

        // Update the Z-order of all other pages
        var otherPages = overlayPages.Where(w => w != page).OrderBy(System.Windows.Controls.Panel.GetZIndex).ToArray();

        // Reset the Z-order to start at 0
        for (int i = 0; i < otherPages.Length; i++)
        {
            System.Windows.Controls.Panel.SetZIndex(otherPages[i], i);
        }

        // Visibility and enabling are set only when the page first joins the overlays; a page
        // already listed keeps its state and is only restacked.
        if (!overlayPages.Contains(page))
        {
            page.Visibility = System.Windows.Visibility.Visible;
            page.Enable(true);

            overlayPages.Add(page);
        }

        // Runs even when the page was already active, so reactivating an open page brings it back
        // to the top of the stack.
        System.Windows.Controls.Panel.SetZIndex(page, overlayPages.Count);
    }

    /// <summary>
    /// Closes all popups.
    /// </summary>
    public void ClosePopups()
    {
        int i = 0;
        // Closing a window raises OnPopupClosed, which removes it from popups, so the loop walks a
        // snapshot instead of the live list.
        var windows = popups.ToArray();
        while (i < windows.Length)
        {
            windows[i].Close();
            i++;
        }
    }

    /// <summary>
    /// Deactivates the page with the specified name.
    /// </summary>
    /// <param name="pageName">Name of the page to be deactivated.</param>
    public void DeactivatePage(string pageName)
    {
        var w = this.GetPage(pageName);
        if (w == null)
        {
            return;
        }

        DeactivatePage(w);
    }

    public void DeactivatePage(Page page)
    {
        logger.Debug("Deactivating page {pageName}", page.Handle.Name);

        page.Visibility = System.Windows.Visibility.Hidden;
        page.Disable(false);

        // Reset zIndex and zOrder
        System.Windows.Controls.Panel.SetZIndex(page, 0);

        // Removing a page that is not listed would do nothing, so this check only avoids a
        // needless call.
        if (overlayPages.Contains(page))
        {
            overlayPages.Remove(page);
        }

        if (IsPopup(page))
        {
            // FindPopup uses First, which throws when no match exists; the IsPopup check above
            // guarantees a hosting window is present.
            this.FindPopup(page).Close();
        }
    }

    /// <summary>
    /// Returns the page with the specified name.
    /// </summary>
    /// <param name="pageName">The name of the page to return.</param>
    /// <returns>The page with the specified name.</returns>
    public Page GetPage(string pageName)
    {
        return this.FindPageByName(pageName);
    }

    /// <summary>
    /// Registers the specified page with this handler.
    /// </summary>
    /// <param name="page">Page to register.</param>
    public void Register(Page page)
    {
        this.Pages.Add(page);

        // Stored positions are never NaN after registration, which lets CreateWindow use them as a
        // fallback.
        if (double.IsNaN(page.X))
        {
            page.X = 0;
        }

        if (double.IsNaN(page.Y))
        {
            page.Y = 0;
        }

        // Every page starts hidden; it shows only after ActivatePage, ActivateSinglePage or a
        // popup opens it.
        page.Visibility = System.Windows.Visibility.Hidden;
    }

    /// <summary>
    /// Sets the bounds to be used by modal pages.
    /// </summary>
    /// <param name="bounds">Bounds to use.</param>
    public void SetBounds(System.Windows.Rect bounds)
    {
        this.bounds = bounds;
    }

    /// <summary>
    /// Unregisters the specified page from this handler.
    /// </summary>
    /// <param name="page">Page to unregister.</param>
    public void Unregister(Page page)
    {
        this.Pages.Remove(page);
    }

    private PopupWindow CreateWindow(Page page, double x, double y)
    {
        PopupWindow window = null;

        if (page.Mode == PageMode.MoveablePopup)
        {
            window = new MoveablePopupWindow();
        }
        else
        {
            window = new StandardPopupWindow();
        }

        // NaN means no override was given, so the position stored on the page is used; Register
        // sets a NaN stored position to 0.
        if (double.IsNaN(x))
        {
            window.Left = page.X;
        }
        else
        {
            window.Left = x;
        }

        if (double.IsNaN(y))
        {
            window.Top = page.Y;
        }
        else
        {
            window.Top = y;
        }

        window.PopupMode = page.Mode;
        window.Topmost = true;
        // Casting to int drops the fractional part, so a Left of 10.7 is passed to SetPosition as
        // 10.
        window.SetPosition((int)window.Left, (int)window.Top, (int)page.Width, (int)page.Height);

        window.Title = page.Title;
        this.AttachPopupHandlers(window);

        if (page.Mode == PageMode.MoveablePopup)
        {
            // Only moveable popups get a tool-window frame with a title bar to drag by; fixed
            // popups get no frame.
            window.WindowStyle = System.Windows.WindowStyle.ToolWindow;
        }
        else
        {
            window.WindowStyle = System.Windows.WindowStyle.None;
        }

        window.ResizeMode = System.Windows.ResizeMode.NoResize;

        window.HostedPage = page;
        return window;
    }

    private PopupWindow FindPopup(Page page)
    {
        return this.popups.First(window => window.HostedPage == page);
    }

    private Page FindPageByName(string name)
    {
        Page foundPage = null;

        foreach (var w in Pages)
        {
            // Names compare ordinally with case ignored, so "Main" and "MAIN" refer to the same
            // page; the first match in Pages wins.
            if (string.Compare(w.PageName, name, StringComparison.OrdinalIgnoreCase) == 0)
            {
                foundPage = w;
                break;
            }
        }

        return foundPage;
    }

    private bool IsPopup(Page page)
    {
        foreach (var window in this.popups)
        {
            if (window.HostedPage == page)
            {
                return true;
            }
        }

        return false;
    }

    private void OnPopupClosed(object sender, EventArgs e)
    {
        // Only windows passed to AttachPopupHandlers are expected to raise this event, so sender
        // is cast to PopupWindow directly.
        var window = (PopupWindow)sender;

        if (window.HostedPage != null && window.HostedPage.Mode == PageMode.MoveablePopup)
        {
            // Moveable popups are disabled on close with a flag that depends on whether the app
            // runs in runtime mode; standard popups are left as they are.
            window.HostedPage.Disable(!this.startupInfo.IsRuntimeMode());
        }

        // Clearing HostedPage lets IsPopup report false for this page afterwards, so it can be
        // opened in a new window later.
        window.HostedPage = null;

        this.popups.Remove(window);
    }
}
