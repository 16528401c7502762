/*
 * A WinForms user control that shows the edit controls of one EasyBuilder protocol as tab pages
 * and tracks whether they hold unsaved changes. Setting EZSystem subscribes to the display's
 * StateChanged event, so the tabs are enabled only while the display is offline. EZSystem must be
 * set before a non-null Protocol, because the Protocol setter reads the system's sensor. Setting
 * Protocol tears down the old pages, then either shows a warning page for a protocol whose manager
 * the system doesn't list, or adds one page per edit control. Page initialization is then posted
 * to the captured synchronization context. Switching tabs commits the page being left to cache and
 * initializes the page being entered, and Cleanup writes every page and remembers the selected tab
 * for the next load of the same protocol.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.Common;
using Cognex.Telvaren.Common;
using Cognex.Explorer;
using System.Drawing;
using System.Linq.Expressions;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Telerik.WinControls.UI;
using System.Threading;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
  public partial class SetUpProtocolDeviceControl : UserControl
  {
    #region Construction/Destruction

    public SetUpProtocolDeviceControl()
    {
      InitializeComponent();
      // Captured here so Initialize can later post InitializePages back to the thread that created
      // the control.
      mSyncContext = SynchronizationContext.Current;
    }
    #endregion

    #region IDispose
    protected override void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          // Setting these to null removes and disposes the pages, unhooks the dirty handlers and
          // detaches from the display's StateChanged event.
          Protocol = null;
          EZSystem = null;

          if (components != null)
          {
            components.Dispose();
          }
        }
        disposed = true;
        GC.SuppressFinalize(this);
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Runs Dispose(false), which skips the managed cleanup above.
    /// </summary>
    ~SetUpProtocolDeviceControl()
    {
      Dispose(false);
    }

    #endregion

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EasyBuilderSystem EZSystem
    {
      get{ return mEasyBuilderSystem;}
      set
      {
        // Clearing Display first unhooks StateChanged from the old system's display before the
        // system is replaced.
        if(mEasyBuilderSystem != null)
        {
          Display = null;
        }
        mEasyBuilderSystem = value;
        if(mEasyBuilderSystem != null)
        {
          // The tab control's Enabled state is not updated here; it changes on the next
          // StateChanged event.
          Display = mEasyBuilderSystem.Display;
        }
      }
    }

    SolmetorInSightDisplay Display
    {
      get{ return mDisplay; }
      set
      {
        if(mDisplay != null)
        {
          // Unsubscribing before replacing the display keeps the control from receiving events
          // from two displays.
          mDisplay.StateChanged -= Display_StateChanged;
        }
        mDisplay = value;
        if(mDisplay != null)
        {
          mDisplay.StateChanged += Display_StateChanged;
        }
      }
    }

    private void Display_StateChanged(object sender, EventArgs e)
    {
      if(mEasyBuilderSystem != null &&
        mEasyBuilderSystem.Display != null)
      {
        // Any state other than Offline disables the whole tab control, so editing is possible only
        // offline.
        tabControl.Enabled = (mEasyBuilderSystem.Display.State == SolmetorDisplayState.Offline);
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EasyBuilderProtocol Protocol
    {
      get {return mProtocol; }
      set
      {
        // Assigning the same instance does nothing, so the pages are not rebuilt.
        if(mProtocol != value)
        {
          // Detached so that emptying and refilling the pages keeps OnPageChange from running
          // while mPageInfo is being cleared and rebuilt; it is reattached at the end.
          tabControl.SelectedPageChanging -= tabControl_SelectedPageChanging;
          RemovePages();

          mProtocol = value;
          if(mProtocol != null)
          {
            SolmetorProtocolServicesInfo serviceInfo = mEasyBuilderSystem.InSight.Sensor.ProtocolServiceInfo;

            // Initialize runs only when edit controls were loaded; the disabled-protocol path
            // returns false, so no selection is restored.
            if (LoadProtocol())
            {
              Initialize();
            }
          }

          tabControl.SelectedPageChanging += tabControl_SelectedPageChanging;
        }
      }
    }

    bool LoadProtocol()
    {
      // Stays false only for a filtered protocol; a protocol with null or no edit controls still
      // returns true.
      bool contentAdded = false;
      if (IsProtocolFiltered(mProtocol))
      {
        // Show a "disabled" message.
        string message = string.Format(Resources.EZBuilderView.ProtocolDisabledMessage, mProtocol.DisplayName);
        var label = new Label
        {
          AutoSize = false,
          TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
          Text = message
        };
        RadPageViewPage page = this.AddTabPanel(tabControl, mProtocol, label);
        // The tab header is collapsed so that only the message label is seen.
        page.Item.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
        SolmetorMessageBox.Show(message, Resources.EZBuilderView.ProtocolDisabledCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
      }
      else
      {
        contentAdded = true;
        var controls = mProtocol.GetEditControls();
        if (controls != null)
        {
          foreach (Control ctl in controls)
          {
            this.AddTabPanel(tabControl, mProtocol, ctl);

            var protocolControl = ctl as IEasyBuilderProtocolControl;
            if (protocolControl != null)
            {
              // Each control that can report changes feeds this control's Dirty flag; RemovePages
              // removes the handler again.
              protocolControl.DirtyChanged += protocolControl_DirtyChanged;
            }
          }
        }
      }
      return contentAdded;
    }

    void RemovePages()
    {
      mPageInfo.Clear();     
      // The pages are copied because tabControl.Clear empties the collection that the loop below
      // needs.
      var pages = ((RadPageView)tabControl).Pages.OfType<RadPageViewPage>().ToList();  // clone the list 
      tabControl.Clear();

      /// cleanup registered event handlers and dispose.
      foreach (var page in pages)
      {
        foreach (Control ctl in page.Controls)
        {
          var protocolControl = ctl as IEasyBuilderProtocolControl;
          if (protocolControl != null)
          {
            protocolControl.DirtyChanged -= protocolControl_DirtyChanged;
          }

          var cleanupControl = ctl as IEasyBuilderCleanupControl;
          if (cleanupControl != null)
          {
            cleanupControl.Cleanup();
          }
        }
        page.Dispose();
      }
      pages.Clear();
    }

    bool IsProtocolFiltered(EasyBuilderProtocol protocol)
    {
      // Starts as true, so a null protocol, manager, system or manager list all count as filtered.
      bool filtered = true;

      if (protocol != null)
      {
        EasyBuilderProtocolMgr mgr = protocol.Manager;
        if (mgr != null)
        {
          EasyBuilderSystem system = mgr.EZSystem;
          if (system != null)
          {
            var mgrs = system.ProtocolMgrs;
            if (mgrs != null)
            {
              filtered = !mgrs.Contains(mgr); // not (ref) equals since versions may be different.
            }
          }
        }
      }
      return filtered;

    }
    void protocolControl_DirtyChanged(object sender, EventArgs e)
    {
      // Only ever sets true; Initialize and Cleanup are where Dirty is reset or recomputed.
      Dirty = true;
    }

    RadPageViewPage AddTabPanel(Cognex.InSight.Controls.UI.TabControl tabCtl, EasyBuilderProtocol protocol, Control ctl)
    {
      var page = new RadPageViewPage();
      page.Text = ctl.Text;

      // Store in the dictionary.
      mPageInfo[page] = new ProtocolTabInfo { Control = ctl, Protocol = protocol };

      page.SuspendLayout();
      ctl.Dock = DockStyle.Fill;
      page.Controls.Add(ctl);
      page.ResumeLayout(true);

      tabCtl.Pages.Add(page);
      return page;
    }


    void Initialize()
    {
      // A freshly loaded set of pages starts with no unsaved changes.
      Dirty = false;

      // The tab is restored only for the same protocol Guid and a saved index above 0. For
      // example, saved Guid G with index 2 and reloading G selects tab 2; loading any other Guid
      // keeps the default tab.
      if(mPreviousProtocol != null &&
        mPreviousProtocol.SelectedIndex > 0 &&
        mProtocol != null  &&
        mProtocol.Guid == mPreviousProtocol.Guid)
      {
        tabControl.SelectedIndex = mPreviousProtocol.SelectedIndex;
      }
      // The saved selection is used once and then discarded.
      mPreviousProtocol = null;


      try
      {
        // Posting defers InitializePages until after the Protocol setter has finished and
        // reattached SelectedPageChanging, which InitializePages relies on.
        mSyncContext.Post(x => InitializePages(), null);
      }
      catch (Exception e)
      {
        e.LogAndDebug();
      }
    }

    void InitializePages()
    {
      // The control may have been disposed between the post and this call.
      if (tabControl != null && !IsDisposed)
      {
        using (SuspendUpdateAndCommit())
        {
          try
          {
            var currentSelection = tabControl.SelectedPage;
            if (currentSelection != null)
            {
              // Every other page is selected in turn so that each raises SelectedPageChanging and
              // gets its Init call. Then the original page is selected again. With pages A
              // (selected), B and C, the order is B, C, A.
              var pages = tabControl.Pages.Where(p => p != currentSelection).ToArray();
              if (pages.Any())
              {
                foreach (var page in pages)
                {
                  // Calling OnPageChange() here doesn't always work, so rely on the
                  // event to perforn this operation.
                  tabControl.SelectedPage = page;
                }
                tabControl.SelectedPage = currentSelection;
              }
              else
              {
                // With a single page no selection change can happen, so Init is called directly,
                // with no page being left.
                OnPageChange(null, currentSelection);
              }
            }
          }
          catch (Exception e)
          {
            e.LogAndDebug();
          }

        } // using(SuspendUpdateAndCommit())
      }
    }

    IDisposable SuspendUpdateAndCommit()
    {
      // Turns off commits in OnPageChange while pages are cycled, so visiting pages caches
      // nothing; disposing the returned object resumes layout and turns commits back on.
      mCommitChangesOnPageChange = false;
      // A local copy, so that disposal resumes layout on the same control it suspended.
      var tabControlRef = tabControl;
      tabControlRef?.SuspendLayout();

      return new UsingStatement(() =>
      {
        if (tabControlRef != null && !tabControlRef.IsDisposed)
        {
          tabControlRef.ResumeLayout(true);
        }
        tabControlRef = null;
        mCommitChangesOnPageChange = true;
      });
    }

    private void tabControl_SelectedPageChanging(object sender, RadPageViewCancelEventArgs e)
    {
      OnPageChange(tabControl.SelectedPage, ((RadPageViewEventArgs)e).Page);
    }

    void OnPageChange(RadPageViewPage currentPage, RadPageViewPage desiredPage)
    {
      IEasyBuilderProtocolCommitControl commitControl = null;
      if (mCommitChangesOnPageChange && currentPage != null)
      {
        // The page being left caches its edits; the indexer throws if the page was never
        // registered in mPageInfo.
        commitControl = mPageInfo[currentPage].Commit;
        if (commitControl != null)
        {
          commitControl.Commit(EasyBuilderProtocolCommitType.Cache);
        }
      }

      IEasyBuilderProtocolInitControl initControl = null;
      if (desiredPage != null)
      {
        // The page being entered is initialized before it is shown.
        initControl = mPageInfo[desiredPage].Init;
        if (initControl != null)
        {
          initControl.Init();
        }
      }
    }

    internal void Cleanup()
    {
      // Dirty is worked out over all pages before writing. The setter raises DirtyChanged only
      // when the value changes from false to true.
      Dirty = tabControl.Pages.Select(p => mPageInfo[p].Control).OfType<IEasyBuilderProtocolControl>().Any(c => c.Dirty);

      foreach (RadPageViewPage page in tabControl.Pages)
      {
        var info = mPageInfo[page];
        var commitControl = info.Commit;
        if (commitControl != null)
        {
          // Each page writes its changes, whether or not it is the selected one.
          commitControl.Commit(EasyBuilderProtocolCommitType.WriteProcSet);
        }

        if (page == tabControl.SelectedPage)
        {
          // Uses the implicit conversion of ProtocolTabInfo to its protocol.
          var p = (EasyBuilderProtocol)info;
          // Saves the protocol Guid and tab index, which Initialize uses to restore the tab if the
          // same protocol is loaded again.
          mPreviousProtocol = ProtocolInfo.Create(p.Guid, tabControl.SelectedIndex);
        }
      }
      // Removes and disposes all pages through the Protocol setter.
      Protocol = null;
    }

    #region Embedded ProtocolInfo Class

    /// <summary>
    /// A snapshot of which tab was selected for a given protocol, kept from Cleanup to the next
    /// Initialize.
    /// </summary>
    private class ProtocolInfo
    {
      public Guid Guid;
      public int SelectedIndex;

      public static ProtocolInfo Create(Guid guid, int selectedIndex)
      {
        return new ProtocolInfo
        {
          Guid = guid,
          SelectedIndex = selectedIndex
        };
      }
    }

    /// <summary>
    /// Links a tab page to its edit control and protocol; Commit and Init are null when the control
    /// doesn't implement those interfaces.
    /// </summary>
    private class ProtocolTabInfo
    {
      public Control Control;
      public EasyBuilderProtocol Protocol;

      public IEasyBuilderProtocolCommitControl Commit => Control as IEasyBuilderProtocolCommitControl;

      public IEasyBuilderProtocolInitControl Init => Control as IEasyBuilderProtocolInitControl;

      public static implicit operator EasyBuilderProtocol(ProtocolTabInfo info) => info.Protocol;
    }
    #endregion

    #region Dirty (Changed) Event
    bool mDirty = false;

    public bool Dirty
    {
      get{ return mDirty; }
      set 
      { 
        // Only a change from false to true raises DirtyChanged; clearing the flag raises nothing.
        if (mDirty != value)
        {
          mDirty = value;
          if (mDirty && DirtyChanged != null) 
          { 
            DirtyChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler DirtyChanged;
    #endregion
    private EasyBuilderProtocol mProtocol = null;
    private ProtocolInfo mPreviousProtocol = null;
    private bool mCommitChangesOnPageChange = true;
    /// <summary>
    /// Maps each current tab page to its control and protocol; RemovePages clears it.
    /// </summary>
    private readonly Dictionary<RadPageViewPage, ProtocolTabInfo> mPageInfo = new Dictionary<RadPageViewPage, ProtocolTabInfo>();
    private SynchronizationContext mSyncContext;
    private bool disposed = false;
    private EasyBuilderSystem mEasyBuilderSystem;
    private SolmetorInSightDisplay mDisplay;
  }
}
