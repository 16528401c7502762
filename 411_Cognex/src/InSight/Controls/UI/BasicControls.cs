using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Localization;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI.Accessibility;
using Cognex.Extensions;
using Cognex.InSight.Controls.UI.Resources;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Rich text box hosted inside a themed panel.
    /// </summary>
    public class RichTextBox : Control, ICognexControl
    {
        /// <summary> 
        /// Public constructor for RichTextBox.
        /// </summary>
        public RichTextBox()
        {
            // Initialize the RichTextBox.
            mRichTextBox.Dock = DockStyle.Fill;
            // By default, the borders of the methods in SDK are sharper.
            mRichTextBox.BorderStyle = BorderStyle.None;

            //Initialize the panel.
            mPanel.Padding = new Padding(1);
            mPanel.Dock = DockStyle.Fill;
            // The layouts are suspended while the child is added, so the panel and the control
            // each lay out once when resumed.
            mPanel.SuspendLayout();

            //Add the rtb to the panel.
            mPanel.Controls.Add(mRichTextBox);
            mPanel.ResumeLayout(true);

            SuspendLayout();
            //Add the panel to the RichTextBox.
            Controls.Add(mPanel);
            ResumeLayout(true);
        }

        /// <summary>
        /// Cleanup resources.
        /// </summary>
        /// <param name="disposing">False if non-disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // The children are released only on an explicit dispose. They are set to null
            // afterwards so that a second call skips them.
            if (disposing)
            {
                if (mRichTextBox != null)
                {
                    mRichTextBox.Dispose();
                    mRichTextBox = null;
                }

                if (mPanel != null)
                {
                    mPanel.Dispose();
                    mPanel = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The underlying rich text box.
        /// </summary>
        public System.Windows.Forms.RichTextBox TextBox
        {
            get { return mRichTextBox; }
        }

        /// <summary>
        /// The current text in the RichTextBox.
        /// </summary>
        public override string Text
        {
            get { return mRichTextBox.Text; }
            set { mRichTextBox.Text = value; }
        }

        /// <summary>
        /// The text with RTF formatting, including rich text box control codes and 
        /// formatting attributes.
        /// </summary>
        public string Rtf
        {
            get { return mRichTextBox.Rtf; }
            set { mRichTextBox.Rtf = value; }
        }

        /// <summary>
        /// Readonly value of the richtextbox.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return mRichTextBox.ReadOnly; }
            set { mRichTextBox.ReadOnly = value; }
        }

        /// <summary>
        /// Method to select all the text in the RichTextBox.
        /// </summary>
        public void SelectAll()
        {
            mRichTextBox.SelectAll();
        }

        /// <summary>
        /// Returns or sets the color of the current selection or insertion point.
        /// </summary>
        public Color SelectionColor
        {
            get { return mRichTextBox.SelectionColor; }
            set { mRichTextBox.SelectionColor = value; }
        }

        /// <summary>
        /// Returns or sets the font of the current selection.
        /// </summary>
        public Font SelectionFont
        {
            get { return mRichTextBox.SelectionFont; }
            set { mRichTextBox.SelectionFont = value; }
        }

        /// <summary>
        /// Returns the background color.
        /// </summary>
        public override Color BackColor
        {
            // The color is read from and written to the inner box, not to this control, so the
            // panel border keeps its themed color.
            get { return mRichTextBox.BackColor; }
            set { mRichTextBox.BackColor = value; }
        }

        /// <summary>
        /// Method to select text within the RichTextBox.
        /// start - The position of the first character in the current text selection within 
        ///         the text box.
        /// length - The number of characters to select.
        /// </summary>
        public void Select(int start, int length)
        {
            mRichTextBox.Select(start, length);
        }

        /// <summary>
        /// Returns or sets the background color of the current selection.
        /// </summary>
        public Color SelectionBackColor
        {
            get { return mRichTextBox.SelectionBackColor; }
            set { mRichTextBox.SelectionBackColor = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected text in the text 
        /// box control remains highlighted when the control loses focus.
        /// </summary>
        public bool HideSelection
        {
            get { return mRichTextBox.HideSelection; }
            set { mRichTextBox.HideSelection = value; }
        }

        #region Fields
        private RadPanel mPanel = new RadPanel();
        private System.Windows.Forms.RichTextBox mRichTextBox = new System.Windows.Forms.RichTextBox();
        #endregion
    }

    /// <summary> Label control that automatically scrolls. </summary>
    public class ScrollableLabel : Control, ICognexControl, IDisposable
    {
        /// <summary> Constructor. </summary>
        public ScrollableLabel()
        {
            scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // Both events are handled because a change in border or scroll bar can change the
            // client area without changing the outer size.
            scrollPanel.SizeChanged += scrollPanel_SizeChanged;
            scrollPanel.ClientSizeChanged += scrollPanel_SizeChanged;

            // shouldn't show borders on our panel
            scrollPanel.PanelContainer.BorderStyle = BorderStyle.None;
            // remove border of the view of the panel so that text is contained inside but the panel doesn't still appear visible
            // note! specifically DON'T use scrollPanel.BorderStyle as that contains the border of the entire control, not just the view
            scrollPanel.PanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            label.AutoSize = true;
            label.Location = new System.Drawing.Point(0, 0);

            this.SuspendLayout();
            // 
            // scrollPanel
            // 
            scrollPanel.SuspendLayout();
            scrollPanel.Controls.Add(label);
            scrollPanel.ResumeLayout(false);
            // 
            // ScrollableLabel
            // 
            this.Controls.Add(scrollPanel);
            this.ResumeLayout(false);

            UpdateMaxSize();
        }

        /// <summary> The IDisposable interface method </summary>
        public void Dispose() // implements IDisposable
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary> Disposes of this control. </summary>
        /// <param name="disposing"> false if called by the destructor, otherwise true. </param>
        public void Dispose(bool disposing)
        {
            // The IsDisposed guard keeps a repeated Dispose from unsubscribing or disposing the
            // children a second time.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    scrollPanel.SizeChanged -= scrollPanel_SizeChanged;
                    scrollPanel.ClientSizeChanged -= scrollPanel_SizeChanged;

                    scrollPanel.Dispose();
                    label.Dispose();
                }
            }
            base.Dispose(disposing);
        } // end method Dispose

        /// <summary> Destructor. </summary>
        ~ScrollableLabel()
        {
            Dispose(false);
        }

        /// <summary> Text on the label. </summary>
        public override string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary> Border style surrounding the control. </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.BorderStyle Border
        {
            get { return scrollPanel.PanelContainer.BorderStyle; }
            set
            {
                scrollPanel.PanelContainer.BorderStyle = value;
                UpdateMaxSize();
            }
        }

        /// <summary> Keep the width of the label updated to current inner width. </summary>
        private void UpdateMaxSize()
        {
            // The 8 pixels are extra margin beyond the scroll bar width. The label is always
            // narrowed by this amount, even when the scroll bar is hidden, so wrapped text never
            // runs under the scroll bar.
            int vertScrollbarWidth = scrollPanel.VerticalScrollbar.Width + 8;
            label.Location = new System.Drawing.Point(0, 0);
            // A maximum height of 0 means unlimited height. The label wraps at the fixed width and
            // grows downward, and that growth is what lets the panel scroll.
            label.MaximumSize = new System.Drawing.Size(scrollPanel.PanelContainer.Width - vertScrollbarWidth, 0);
        }

        /// <summary> Update scroll settings based on other panel state. </summary>
        /// <param name="sender"> Who called the event. </param>
        /// <param name="e"> Event arguments. </param>
        private void scrollPanel_SizeChanged(object sender, EventArgs e)
        {
            UpdateMaxSize();
        }

        readonly RadScrollablePanel scrollPanel = new RadScrollablePanel();
        readonly Label label = new Label();
    }

    /// <summary>
    /// A prewrapped radscrollablepanel to allow for standard
    /// dispose and theming patterns.
    /// </summary>
    public class ScrollPanel : RadScrollablePanel, ICognexControl
    {
        /// <summary> Constructor </summary>
        public ScrollPanel()
        {
            // Binds this subclass to the RadScrollablePanel theme entries; otherwise the theme
            // would look up styles under this subclass's own type name.
            ThemeClassName = typeof(RadScrollablePanel).FullName;
        }

        /// <summary> The IDisposable interface method. </summary>
        public new void Dispose() // implements IDisposable
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } // end method Dispose

        /// <summary> Disposes of this control. </summary>
        /// <param name="disposing"> false if called by the destructor, otherwise true. </param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        } // end method Dispose

        /// <summary> Destructor. </summary>
        ~ScrollPanel()
        {
            Dispose(false);
        }
    }

    /// <summary> Options-related class to manipulate Custom Dialog Boxes as needed. </summary>
    public class SpecificDialogOptions
    {
        /// <summary>A full bodied dialog. Advises exclusion of Okay and Cancel buttons (FLAG) so that
        /// user can use a panel instead. Calling window should set AcceptButton and CancelButton appropriately
        /// to retain functionality of these.Allows for Maximize and Minimize buttons.</summary>
        public static SpecificDialogOptions FullWindow
        {
            get
            {
                // Each preset returns a new instance, so a caller that changes a flag does not
                // affect the shared presets.
                return new SpecificDialogOptions()
                {
                    ExcludeOkayCancelPanel = true,
                    ExcludeAcceptButton = true,
                    ExcludeCancelButton = true,
                    AllowMinimizeAndMaximize = true
                };
            }
        }

        /// <summary> Custom Dialog, based on Client/Remote/InSight/Edit, except modeless.. Retains all buttons, setups, etc.</summary>
        public static SpecificDialogOptions Default
        {
            get { return new SpecificDialogOptions(); }
        }

        /// <summary> Same as default, without the Acceptor or Canceler. </summary>
        public static SpecificDialogOptions NoAcceptOrCancel
        {
            get
            {
                return new SpecificDialogOptions()
                {
                    ExcludeOkayCancelPanel = true,
                    ExcludeAcceptButton = true,
                    ExcludeCancelButton = true
                };
            }
        }

        /// <summary>Non-Dialog Box - Removes buttons (FLAG), and removes alt-key checks on close.</summary>
        public static SpecificDialogOptions NonDialog
        {
            get
            {
                return new SpecificDialogOptions()
                {
                    // Non-dialogs need the ablity to maximize and minimize.
                    AllowMinimizeAndMaximize = true,

                    // Non-dialogs don't need the default buttons.
                    ExcludeAcceptButton = true,
                    ExcludeCancelButton = true,
                    ExcludeOkayCancelPanel = true
                };
            }
        }

        /// <summary> Advises exclusion of Okay and Cancel buttons and panel (FLAG) so that user can include a panel. </summary>
        public static SpecificDialogOptions NoOkayCancelPanel
        {
            get
            {
                return new SpecificDialogOptions()
                {
                    ExcludeOkayCancelPanel = true
                };
            }
        }

        #region (Properties)
        /// <summary>Advises exclusion of Okay and Cancel buttons and panel (FLAG) so that user can include a panel (within the View.Options.Layout)</summary>
        public bool ExcludeOkayCancelPanel { get; set; }

        /// <summary>Advises exclusion of Okay button (FLAG) so that user can map their own acceptor.</summary>
        public bool ExcludeAcceptButton { get; set; }

        /// <summary>Advises exclusion of Cancel button(FLAG) so that user can map their own canceler.</summary>
        public bool ExcludeCancelButton { get; set; }

        /// <summary>Allows for Maximize and Minimize buttons.</summary>
        public bool AllowMinimizeAndMaximize { get; set; }

        /// <summary>Advises inclusion of custom closure method rather than forced close when asking if pressing "Alt" key.</summary>
        public bool IgnoreAltKeyCheck { get; set; }

        #endregion (Properties)

    }

    /// <summary>
    /// Status Bar used to replace StatusStrip when we want a flat look.
    /// 
    /// Includes sizing contraints to ensure against overlap issues.  This is meant
    /// to support a pattern of having 1 large primary label and multiple small
    /// PNG labels.
    /// </summary>
    public class StatusBar : RadStatusStrip, ICognexControl
    {
        /// <summary>
        /// Prevent interference with global theming in Explorer.Framework.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            // The theme name is fixed to the base Telerik type so that the theme styles this
            // control as a RadStatusStrip. The empty setter lets reflection assign the property
            // without error while ignoring the value.
            get { return typeof(RadStatusStrip).FullName; }
            // ReSharper disable once ValueParameterNotUsed
            set { } // necessary to support Themes.Load() reflection shortcut
        }

        /// <summary> The IDisposable interface method. </summary>
        public new void Dispose() // implements IDisposable
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } // end method Dispose

        /// <summary> Dispose of this control </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    mPrimaryLabel = null;

                    // Labels are unsubscribed through Items, so any label added after OnLoad was
                    // never subscribed and is skipped here just as it was skipped there.
                    foreach (var label in Items.OfType<RadLabelElement>())
                    {
                        label.TextChanged -= LabelTextChanged;
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> Destructor. </summary>
        ~StatusBar()
        {
            Dispose(false);
        }

        /// <summary> Override to provide richer view automation </summary>
        /// <returns> An AccesibleObject to view this status bar. </returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new StatusStripAccessibleObject(this, Name);
        }

        /// <summary> Update primary label and atructures per new items on initial load. </summary>
        protected override void OnLoad(System.Drawing.Size desiredSize)
        {
            base.OnLoad(desiredSize);
            DetectPrimaryLabel();
            ResizePrimaryElement();

            foreach (var label in Items.OfType<RadLabelElement>()) // Subscribe to All Labels
            {
                label.TextChanged += LabelTextChanged;
            }
        }

        /// <summary> Update primary label sizing on resize. </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizePrimaryElement();
        }

        // ReSharper disable once RedundantNameQualifier
        /// <summary> Event handler to update primary label sizing on any label change. </summary>
        private void LabelTextChanged(object sender, System.EventArgs eventArgs)
        {
            ResizePrimaryElement();
        }

        /// <summary> Detect which ui element is primary, by having the only spring-enabled element. </summary>
        private void DetectPrimaryLabel()
        {
            int label;

            // Note: Explorer.Framework's AddStatusBarItem logic sets sizing mode, but this
            // control does not extended the existing class, so must do the work here for now.
            var labelElement =
                Items.OfType<RadLabelElement>().Where(l => GetSpring(l)).FirstOrDefault(out label);

            // Must be exactly 1
            if (label != 1) return;
            
            mPrimaryLabel = labelElement;

            // Let while text scroll if necessary
            mPrimaryLabel.TextWrap = false;

            // Controller future update calls
            mNonPrimaryElements = Items.Where(c => !GetSpring(c)).ToArray();
        }

        /// <summary> Update maximum size on the main UI element automatically to maintain valid layout. </summary>
        private void ResizePrimaryElement()
        {
            // mNonPrimaryElements is set only together with mPrimaryLabel, so the null check also
            // guards the array. With no other items, the height below could not be taken.
            if (mPrimaryLabel == null || mNonPrimaryElements.Length == 0) return;

            // The primary label gets the strip width minus the full footprint of every other item.
            // For example, a 400-wide strip holding two items of 20 + 4 + 6 = 30 each leaves a
            // maximum width of 340 for the label.
            int panelSize = mNonPrimaryElements.Sum(c => (c.Size + c.Padding.Size + c.Margin.Size).Width);
            // The last non-primary item sets the height, so the primary label matches the height
            // of the small items.
            int targetHeight = mNonPrimaryElements.Last().Size.Height;
            mPrimaryLabel.MaxSize = new System.Drawing.Size(Size.Width - panelSize, targetHeight);
        }

        // Internal members
        private RadLabelElement mPrimaryLabel;
        private RadItem[] mNonPrimaryElements;
    }

    /// <summary> The TabControl can dynamically add or remove TabPages and automatically shows
    /// or hides the strip buttons as required when tabs exceed the available space. </summary>
    public class TabControl : RadPageView, ICognexControl
    {
        /// <summary> Install the localization provider for the tab strip strings. </summary>
        static TabControl()
        {
            // The static constructor replaces the global RadPageView localization provider, which
            // affects every RadPageView in the process, not only this control.
            LocalizationProvider<RadPageViewLocalizationProvider>.CurrentProvider = new TabControlLocalizationProvider();
        }

        /// <summary> Raised when the SelectedIndex changes.</summary>
        public new event EventHandler SelectedIndexChanged
        {
            add { mSelectedIndexChanged += value; }
            remove { mSelectedIndexChanged -= value; }
        }

        /// <summary> Selected index of the control.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int SelectedIndex
        {
            get
            {
                var page = SelectedPage;
                // Returns -1 when no page is selected, following the WinForms convention for
                // SelectedIndex.
                return page == null ? -1 : Pages.IndexOf(page);
            }
            set
            {
                // Out-of-range values, including -1, are ignored, so setting SelectedIndex cannot
                // clear the selection.
                if (-1 < value && value < Pages.Count)
                {
                    RadPageViewPage page = Pages[value];
                    SelectedPage = page;
                }
            }
        }

        /// <summary>
        /// Prevent interference with global theming in Explorer.Framework.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return typeof(RadPageView).FullName; }
            // ReSharper disable once ValueParameterNotUsed
            set { } // necessary to support Themes.Load() reflection shortcut
        }

        /// <summary>
        /// Automatically show or hide stripbuttons depending on the available space.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool AutoStripButtons
        {
            get { return mAutoStripButtons; }
            set { mAutoStripButtons = value; AutoHideStripButtons(); }
        }

        /// <summary>
        /// Page View Mode - Not User Visible - Set to Strip 
        /// which prevents the drop-down button from being shown.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(PageViewMode.Strip)]
        public new PageViewMode ViewMode
        {
            get { return PageViewMode.Strip; }
            // ReSharper disable once ValueParameterNotUsed
            set { base.ViewMode = PageViewMode.Strip; }
        }

        /// <summary>
        /// Customize the strip button visibility.
        /// </summary>
        [DefaultValue(StripViewButtons.Scroll)]
        public StripViewButtons StripButtons
        {
            get { return ((RadPageViewStripElement) ViewElement).StripButtons; }
            set { ((RadPageViewStripElement) ViewElement).StripButtons = value; AutoHideStripButtons(); }
        }

        /// <summary>
        /// Align the pages with the top of the page.
        /// </summary>
        [DefaultValue(StripViewAlignment.Top)]
        public StripViewAlignment StripAlignment
        {
            get { return ((RadPageViewStripElement)ViewElement).StripAlignment; }
            set { ((RadPageViewStripElement)ViewElement).StripAlignment = value; }
        }

        /// <summary> Primary constructor for this tab control (class). </summary>
        public TabControl()
        {
            ViewMode = PageViewMode.Strip;
            // StripButtons is set after ViewMode, because its cast to RadPageViewStripElement
            // needs the strip view to be in place.
            StripButtons = StripViewButtons.Scroll;
            StripAlignment = StripViewAlignment.Top;
            PageAdded += TabControl_PageAdded;
            PageRemoved += TabControl_PageRemoved;
            SizeChanged += TabControl_SizeChanged;

            var element = (RadPageViewStripElement) ViewElement;

            // The scroll buttons change their enabled state as tabs overflow or fit, and that
            // change is what triggers the auto show or hide logic.
            element.ItemContainer.ButtonsPanel.ScrollLeftButton.EnabledChanged += ScrollButton_EnabledChanged;
            element.ItemContainer.ButtonsPanel.ScrollRightButton.EnabledChanged += ScrollButton_EnabledChanged;

            AutoHideStripButtons();
        }

        /// <summary> Clean up linked objects. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var element = (RadPageViewStripElement)ViewElement;

                element.ItemContainer.ButtonsPanel.ScrollLeftButton.EnabledChanged -= ScrollButton_EnabledChanged;
                element.ItemContainer.ButtonsPanel.ScrollRightButton.EnabledChanged -= ScrollButton_EnabledChanged;

                PageAdded -= TabControl_PageAdded;
                PageRemoved -= TabControl_PageRemoved;

                SizeChanged -= TabControl_SizeChanged;

                mSelectedIndexChanged = null;
            }
            base.Dispose(disposing);
        } // end method Dispose

        /// <summary> Destructor. </summary>
        ~TabControl()
        {
            Dispose(false);
        }

        /// <summary> Propagate initial sizing to the tabs on load. </summary>
        protected override void OnLoad(System.Drawing.Size desiredSize)
        {
            base.OnLoad(desiredSize);
            AutoHideStripButtons();
        }

        /// <summary> Hide or shoe the strip buttons if scrolling is enabled/disabled. </summary>
        private void AutoHideStripButtons()
        {
            // With auto mode off, the StripButtons value the caller set is left untouched.
            if (!mAutoStripButtons) return;

            var element = ((RadPageViewStripElement)(ViewElement));
            // The scroll buttons are enabled only when the tabs overflow the strip, so their
            // enabled state is the signal for whether navigation is needed. Both directions are
            // checked so the buttons stay visible at either end of the strip.
            bool showNavigator = ((element.ItemContainer.ButtonsPanel.ScrollLeftButton.Enabled) ||
                                 (element.ItemContainer.ButtonsPanel.ScrollRightButton.Enabled));

            if (showNavigator)
            {
                element.StripButtons = StripViewButtons.Scroll;
            }
            else
            {
                // No strip buttons are shown; Scroll alone is set back only while a scroll button
                // is enabled.
                element.StripButtons = StripViewButtons.None;
            }
        }

        /// <summary> Hide or shoe the strip buttons if scrolling is enabled/disabled. </summary>
        private void ScrollButton_EnabledChanged(object sender, EventArgs e)
        {
            AutoHideStripButtons();
        }

        /// <summary> Hide or shoe the strip buttons when resized. </summary>
        private void TabControl_SizeChanged(object sender, EventArgs e)
        {
            AutoHideStripButtons();
        }

        /// <summary> Hide or shoe the strip buttons if pages are removed. </summary>
        private void TabControl_PageRemoved(object sender, RadPageViewEventArgs e)
        {
            AutoHideStripButtons();
        }

        /// <summary> When pages are added, measure them and then fill them if necesasry. </summary>
        /// <param name="sender"> Who called the event. </param>
        /// <param name="e"> Event arguments. </param>
        private void TabControl_PageAdded(object sender, RadPageViewEventArgs e)
        {
            // A new page's item is measured with unbounded space so that its desired size exists
            // before the scroll buttons are re-evaluated below.
            e.Page.Item.Measure(new System.Drawing.SizeF(float.MaxValue, float.MaxValue));
            AutoHideStripButtons();
        }

        /// <summary> Per the CLR standard approach to events, allowing any class to extend without writing excess
        /// code to handle the event. </summary>
        protected override void OnSelectedPageChanged(EventArgs e)
        {
            base.OnSelectedPageChanged(e);
            // This never throws for lack of subscribers, because mSelectedIndexChanged starts as
            // an empty delegate. Dispose sets it to null, so a page change after disposal would
            // throw here.
            mSelectedIndexChanged(this, e);
            AutoHideStripButtons();
        }

        /// <summary> private storage of removed pages so they can be restored. </summary>
        private readonly List<PageIndex> mRemovedPages = new List<PageIndex>();

        /// <summary> Occurs when the value of the SelectedIndex property changes, either programmatically or through user interaction. </summary>
        private event EventHandler mSelectedIndexChanged = (o, e) => { };

        /// <summary> Whether the strip buttons are shown or hidden automatically. </summary>
        private bool mAutoStripButtons = true;

        /// <summary> Get the removed index of a (presumed) removed tab. </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        private int GetRemovedIndex(RadPageViewPage page)
        {
            return mRemovedPages.FindIndex(p => p.Page == page);
        }

        /// <summary> Insert pages to a specific index. </summary>
        public void InsertTab(int index, RadPageViewPage page)
        {
            int pageIndex = Pages.IndexOf(page);
            if (pageIndex >= 0)
            {
                if (pageIndex != index)
                {
                    Pages.ChangeIndex(page, index);
                }
            }
            else
            {
                Pages.Insert(index, page);
            }
        }

        /// <summary> Add pages to the end of the tabs. </summary>
        public void AddTab(RadPageViewPage page)
        {
            int pageIndex = Pages.IndexOf(page);
            // Adding a page that is already present does nothing, so it is never duplicated.
            if (pageIndex < 0)
            {
                Pages.Add(page);
            }
        }

        /// <summary> Remove a tab by page. </summary>
        public bool RemoveTab(RadPageViewPage page)
        {
            bool removed = false;
            int pageIndex = Pages.IndexOf(page);
            if (pageIndex >= 0)
            {
                Pages.RemoveAt(pageIndex);
                removed = true;
            }
            return removed;
        }

        /// <summary> Clear all the tabs in the control. </summary>
        public void Clear()
        {
            this.SuspendAll();
            // Deselecting first means Pages.Clear does not move the selection from page to page
            // while it removes them, which would raise a selection change for each one.
            SelectedPage = null; // deselect page to avoid additional selected index change event
            Pages.Clear();
            this.ResumeAll(true);
        }

        /// <summary> Change whether the tab page is programmatically visible. This can occur if
        /// a feature flag is hid or restored. </summary>
        public void SetTabPageVisible(RadPageViewPage page, bool visible)
        {
            //Item may not be added to the Pages collection but is a page that was previously removed that we can restore.
            int removedIndex = GetRemovedIndex(page);

            if (page == null)
            {
                return;
            }

            // Item may not be added to the Pages collection but is a page that was previously removed that we can restore.
            if (!Pages.Contains(page) && removedIndex < 0)
            {
                return;
            }

            if (visible)
            {
                if (page.Item != null)
                {
                    page.Item.Visibility = ElementVisibility.Visible;
                }

                // Restoring re-inserts the page at the index it held when it was removed.
                // If the collection has since shrunk below that index, the page is added at the end.
                if (removedIndex > -1)
                {
                    var pageIndex = mRemovedPages[removedIndex];
                    mRemovedPages.RemoveAt(removedIndex);
                    Pages.Insert(Math.Min(pageIndex.Index, Pages.Count), pageIndex.Page);
                }
            }
            else
            {
                if (page.Item != null)
                {
                    page.Item.Visibility = ElementVisibility.Collapsed;
                    // Collapsing the selected tab's item would leave an invisible page selected,
                    // so selection moves to the first page that is visible or has no item. If no
                    // page qualifies, SelectedPage becomes null.
                    if (page == SelectedPage)
                    {
                        SelectedPage = Pages.FirstOrDefault(
                            p =>
                                GetRemovedIndex(p) < 0 &&
                                (p.Item == null || (p.Item != null && p.Item.Visibility == ElementVisibility.Visible)));
                    }
                }
                else
                {
                    // If the page is not already removed
                    if (removedIndex < 0)
                    {
                        var pageIndex = new PageIndex()
                        {
                            Index = Pages.IndexOf(page),
                            Page = page
                        };

                        // Add the page index to the list for removal on restore.
                        mRemovedPages.Add(pageIndex);

                        // Remove it from control within try/catch block as a safety
                        try
                        {
                            if (Pages.Contains(page))
                            {
                                Pages.Remove(page);
                            }
                        }
                        catch
                        { }
                        // ignore any exceptions incurred because the item wasn't in the page list to begin with
                    }
                }
            }
        }

        /// <summary> Override to provide richer view automation </summary>
        /// <returns> An AccessibleObject to view this tab control. </returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new TabControlAccessibleObject(this);
        }

        /// <summary> Overridden approach to enumerate string values. </summary>
        private class TabControlLocalizationProvider : RadPageViewLocalizationProvider
        {
            /// <summary> Provide a hardcoded string based on its identification. </summary>
            public override string GetLocalizedString(string id)
            {
                switch (id)
                {
                    case "CloseButton":
                        return UIControls.TabCloseSelectedPage;

                    case "ItemListButton":
                        return UIControls.TabAvailablePages;

                    case "LeftScrollButton":
                        return UIControls.TabScrollStripLeft;

                    case "RightScrollButton":
                        return UIControls.TabScrollStripRight;

                    case "AddRemoveButtonsItemCaption":
                        return UIControls.TabAddRemoveButtons;

                    case "ItemCloseButton":
                        return UIControls.TabClosePage;

                    default:
                        return base.GetLocalizedString(id);
                }
            }
        }

        /// <summary> Paired values for the tab control. </summary>
        private class PageIndex
        {
            public RadPageViewPage Page { get; set; }

            public int Index { get; set; }
        }
    }

    /// <summary>
    /// Toggle button exposing a checked state and change event.
    /// </summary>
    public class ToggleButton : RadToggleButton, ICognexControl
    {
        /// <summary> The IDisposable interface method </summary>
        public new void Dispose() // implements IDisposable
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } // ednd method Dispose

        /// <summary> Disposes of this control. </summary>
        /// <param name="disposing"> false if called by the destructor, otherwise true. </param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Setting the event to null drops all subscribers, so no handler keeps this
                    // button or its subscribers alive after disposal.
                    CheckedChanged = null;
                }
            }
            base.Dispose(disposing);
        } // ednd method Dispose

        /// <summary> Destructor. </summary>
        ~ToggleButton()
        {
            Dispose(false);
        }

        /// <summary>
        /// Prevent interference with global theming in Explorer.Framework.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return typeof(RadToggleButton).FullName; }
            set { }
        }

        /// <summary> Indicates whether the RadCheckBox is checked, linked to changes within the property </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Checked
        {
            get
            {
                return ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
            }
            set
            {
                ToggleState = value ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
            }
        }

        /// <summary> Constructor enables toggling on click by default. </summary>
        public ToggleButton()
        {
            // The WinForms-style CheckOnClick name is mapped to Telerik's ToggleOnClick, and
            // toggling on click is on by default.
            CheckOnClick = true;
        }

        /// <summary> Store the changed event for boolean linked to current state of boolean properties. </summary>
        public event EventHandler CheckedChanged;

        /// <summary> Whether the button should be checked on click. </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public bool CheckOnClick
        {
            get { return ToggleOnClick; }
            set { ToggleOnClick = value; }
        }

        /// <summary> Occurs when the value of the Checked property changes, either programmatically or through user interaction. </summary>
        /// <param name="e"> Event arguments. </param>
        protected override void OnToggleChanged(EventArgs e)
        {
            base.OnToggleChanged(e);
            // CheckedChanged is raised for every toggle change, whether it comes from code or from
            // a click.
            OnCheckedChanged();
        }

        /// <summary> Raises an event, used to update indicators linked to multiple objects. </summary>
        protected virtual void OnCheckedChanged()
        {
            if (CheckedChanged != null)
                CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary> Override to provide richer view automation </summary>
        /// <returns> An AccessibleObject to view this toggle button. </returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new ToggleButtonAccessibleObject(this, Text);
        }
    }

    /// <summary>
    /// Custom trackbar to change formatting to try to match the browser user interface more closely.
    /// </summary>
    public class TrackBar : RadTrackBar, ICognexControl
    {
        /// <summary> Constructor </summary>
        public TrackBar()
        {
            // Use a single thumb.
            TrackBarMode = TrackBarRangeMode.SingleThumb;
        }

        /// <summary>
        /// Prevent interference with global theming in Explorer.Framework.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return sThemeClassName; }
            // ReSharper disable once ValueParameterNotUsed
            set { } // necessary to support Themes.Load() reflection shortcut
        }

        /// <summary>
        /// RadTrackBar must resize based on its width rather than size to make it work.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary> Constructor for statically supplying a constant string. </summary>
        static TrackBar()
        {
            // The type name is computed once here and returned on every theme lookup.
            sThemeClassName = typeof (RadTrackBar).FullName;
        }

        /// <summary> Since we are overriding ThemeClassName, save a local copy so that it's
        /// not continuously constructed. </summary>
        private static readonly string sThemeClassName;
    }
}
