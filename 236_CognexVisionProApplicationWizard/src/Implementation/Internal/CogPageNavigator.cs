/*
 * Shows wizard pages as a column of links and tracks which one is current. Setting Pages unhooks
 * ShowingPage from the old pages, rebuilds the links through RefreshOutline and hooks the new
 * pages, so a page shown by other code becomes current through _showingPage. Clicking a link walks
 * one page at a time from the current page toward the clicked one. Each page left must accept the
 * move, and each page reached gets OnShowingPage; a refusal stops the walk on the refusing page.
 * Every change of current page recolors the links and raises CurrentPageChanged.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.ApplicationWizard.Resources;

#endregion

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal {
  /// <summary>
  /// Summary description for CogPageNavigator.
  /// </summary>
  public class CogPageNavigator : System.Windows.Forms.UserControl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;

    /// <summary>
    /// Raised by OnCurrentPageChanged after the links are recolored; a link click raises it even
    /// when the current page ends up unchanged.
    /// </summary>
    public event EventHandler CurrentPageChanged;

    public CogPageNavigator() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      localizeGUI();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Link label tied to one page; the constructor rejects null, so Page is never null.
    /// </summary>
    class CogWizardPageLink : LinkLabel {
      private readonly IWizardPage _page;

      public CogWizardPageLink(IWizardPage page) {
        if (page == null) {
          throw new ArgumentNullException();
        }
        else {
          _page = page;
        }
      }
      public IWizardPage Page {
        get { return _page; }
      }
    }


    /// <summary>
    /// Pages is derived from the existing links, so this rebuilds them from whatever pages were
    /// already set, or only resets the panel height when none were.
    /// </summary>
    protected override void OnCreateControl() {
      base.OnCreateControl();
      RefreshOutline(Pages);
    }

    /// <summary>
    /// Has no separate storage: each read builds a new array from _pageLinks, and it returns null
    /// while there are no links.
    /// </summary>
    public IWizardPage[] Pages {
      get {
        if (_pageLinks == null)
          return null;

        ArrayList arrayList = new ArrayList();
        foreach (CogWizardPageLink link in _pageLinks) {
          arrayList.Add(link.Page);
        }
        return (IWizardPage[])arrayList.ToArray(typeof(IWizardPage));
      }
      set{
        // Handlers must come off the old pages before RefreshOutline replaces the links, because
        // afterwards Pages already returns the new list.
        if (Pages != null) {
          foreach (IWizardPage page in Pages) {
            page.ShowingPage -= _showingPage;
          }
        }

        RefreshOutline(value);

        if (Pages != null) {
          foreach (IWizardPage page in Pages) {
            page.ShowingPage += _showingPage;
          }
        }
      }
    }


    [DefaultValue(null)]
    public IWizardPage CurrentPage {
      get { return _currentPage; }
      // Acts only on a real change, so assigning the current page again raises no event.
      set {
        if (value != _currentPage) {
          _currentPage = value;
          OnCurrentPageChanged();
        }
      }
    }

    /// <summary>
    /// The current page's link gets highlight colors and every other link gets the default control
    /// colors.
    /// </summary>
    protected virtual void OnCurrentPageChanged() {
      foreach (CogWizardPageLink link in _pageLinks) {
        bool isCurrent = link.Page == _currentPage;
        link.LinkColor = isCurrent ? SystemColors.HighlightText : SystemColors.ControlText;
        link.BackColor = isCurrent ? SystemColors.Highlight : SystemColors.Control;
      }

      if (CurrentPageChanged != null)
        CurrentPageChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Removes and unhooks the old links, shrinks the panel to the caption, then stacks one link
    /// per page below it. Minor steps are italic, indented 10 pixels and preceded by a full link
    /// height of space; other steps get a quarter of the link height. For example, with the caption
    /// ending at 17 and links 20 high, a major link sits at 17+5=22 and the panel grows to 42; a
    /// following minor link sits at 62 and the panel grows to 82.
    /// </summary>
    private void RefreshOutline(IWizardPage[] pages) {
      if (_pageLinks != null) {
        foreach (CogWizardPageLink link in _pageLinks) {
          link.Click -= _pageLink_Click;
          _pageLinkPanel.Controls.Remove(link);
        }
        _pageLinks = null;
      }


      _pageLinkPanel.Height = (_pageLinksCaption.Top + _pageLinksCaption.Height);
      if (pages != null) {
        _pageLinks = new CogWizardPageLink[pages.Length];
        int index = 0;
        foreach (IWizardPage page in pages) {
          bool isCurrent = (page == _currentPage);

          _pageLinks[index] = new CogWizardPageLink(page);
          _pageLinks[index].Click += _pageLink_Click;
          _pageLinks[index].AutoSize = true;
          _pageLinks[index].LinkColor = isCurrent ? SystemColors.HighlightText : SystemColors.ControlText;
          _pageLinks[index].BackColor = isCurrent ? SystemColors.Highlight : SystemColors.Control;
          _pageLinks[index].LinkBehavior = LinkBehavior.HoverUnderline;
          // Builds a new Font from the link's own font, setting the italic bit for minor steps and
          // clearing it for the rest.
          _pageLinks[index].Font = new Font(_pageLinks[index].Font, ((page.StepSize == CogStepSizeConstants.Minor ? (_pageLinks[index].Font.Style | FontStyle.Italic) : (_pageLinks[index].Font.Style & ~FontStyle.Italic))));
          _pageLinks[index].Text = page.PageSummary;
          _pageLinks[index].Top = _pageLinkPanel.Height + ((page.StepSize == CogStepSizeConstants.Minor) ? _pageLinks[index].Height : (int)(_pageLinks[index].Height * 0.25));
          _pageLinks[index].Left = (page.StepSize == CogStepSizeConstants.Minor) ? 10 : 0; // Indent for minor steps
          _pageLinkPanel.Controls.Add(_pageLinks[index]);
          // The post-increment advances to the next slot; the taller panel gives the next link's
          // starting point.
          _pageLinkPanel.Height = _pageLinks[index].Top + _pageLinks[index++].Height;
        }
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this._pageLinkPanel = new System.Windows.Forms.Panel();
      this._pageLinksCaption = new System.Windows.Forms.Label();
      this._pageLinkPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // _pageLinkPanel
      // 
      this._pageLinkPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this._pageLinkPanel.Controls.Add(this._pageLinksCaption);
      this._pageLinkPanel.Location = new System.Drawing.Point(0, 0);
      this._pageLinkPanel.Name = "_pageLinkPanel";
      this._pageLinkPanel.Size = new System.Drawing.Size(152, 72);
      this._pageLinkPanel.TabIndex = 0;
      // 
      // _pageLinksCaption
      // 
      this._pageLinksCaption.AutoSize = true;
      this._pageLinksCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this._pageLinksCaption.Location = new System.Drawing.Point(0, 0);
      this._pageLinksCaption.Name = "_pageLinksCaption";
      this._pageLinksCaption.Size = new System.Drawing.Size(152, 17);
      this._pageLinksCaption.TabIndex = 0;
      this._pageLinksCaption.Text = "Application Wizard Steps";
      // 
      // CogPageNavigator
      // 
      this.Controls.Add(this._pageLinkPanel);
      this.Name = "CogPageNavigator";
      this.Size = new System.Drawing.Size(152, 520);
      this._pageLinkPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Linear search; returns -1 for a null page, for no links, or when the page has no link.
    /// </summary>
    private int FindIndexOfPage(IWizardPage page) {
      if (page == null || _pageLinks == null)
        return -1;

      for (int i = 0; i < _pageLinks.Length; ++i) {
        if (_pageLinks[i].Page == page) {
          return i;
        }
      }
      return -1;
    }

    private int FindIndexOfPageLink(CogWizardPageLink link) {
      if (link == null)
        return -1;

      return FindIndexOfPage(link.Page);
    }


    /// <summary>
    /// For example, with the current page at index 1 and a click on index 3, this calls page 1
    /// OnSelectingNextPage, shows page 2, calls page 2 OnSelectingNextPage and shows page 3.
    /// Clicking the current link skips the loop but still reassigns the current page and raises the
    /// event.
    /// </summary>
    private void _pageLink_Click(object sender, EventArgs e) {

      // find the currentPg, keep a pointer to the last validated page
      int lastPageViewed = FindIndexOfPage(_currentPage);
      int indexClicked = FindIndexOfPageLink((CogWizardPageLink)sender);

      bool isForward = (lastPageViewed < indexClicked);

      while ((isForward && lastPageViewed < indexClicked) || (!isForward && lastPageViewed > indexClicked)) {
        if (indexClicked == -1) // bad link
          break;

        IWizardPage pageBeingLeft = _pageLinks[lastPageViewed].Page;
        // A false return ends the walk on the page being left and makes it current.
        if (isForward ? !pageBeingLeft.OnSelectingNextPage()
                      : !pageBeingLeft.OnSelectingPreviousPage()) {
          _currentPage = pageBeingLeft;
          OnCurrentPageChanged();
          return;
        }
        // check that the last page is still the same in case the user messed arround.
        indexClicked = FindIndexOfPageLink((CogWizardPageLink)sender);
        if (indexClicked == lastPageViewed)
          break;

        if (indexClicked == -1) // bad link
          break;


        lastPageViewed += (isForward) ? 1 : -1;
        // Unhooked while the page shows, so any ShowingPage raised during OnShowingPage does not
        // reset CurrentPage through _showingPage; finally re-hooks it even if OnShowingPage
        // throws.
        _pageLinks[lastPageViewed].Page.ShowingPage -= _showingPage;
        try {
          _pageLinks[lastPageViewed].Page.OnShowingPage();
        }
        finally {
          _pageLinks[lastPageViewed].Page.ShowingPage += _showingPage;
        }
      }

      // The current page is the last index reached, which is the clicked one unless the walk
      // stopped early.
      _currentPage = _pageLinks[lastPageViewed].Page;
      OnCurrentPageChanged();
    }

    /// <summary>
    /// Lets a page that raises ShowingPage become current through the change-checking CurrentPage
    /// setter.
    /// </summary>
    private void _showingPage(object sender, EventArgs e) {
      CurrentPage = (IWizardPage)sender;
    }

    private IWizardPage _currentPage;
    private Panel _pageLinkPanel;
    /// <summary>
    /// Null until RefreshOutline builds the links; Pages and FindIndexOfPage treat null as having
    /// no pages.
    /// </summary>
    private CogWizardPageLink[] _pageLinks = null;
    private Label _pageLinksCaption;

    /// <summary>
    /// Replaces the designer caption text with the localized step-list heading.
    /// </summary>
    private void localizeGUI() {
      this._pageLinksCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkAppWizStep");
    }
  }
}
