/*
 * Presents a set of named pages inside one inner tab control and exposes its layout, selection and
 * page management through the EasyBuilderTabControl members. Pages come in two kinds: one wraps a
 * single docked control, and the other places label and field wrappers inside a scroll panel. For
 * the second kind, both arrays are recorded in two hashtables keyed by the page text. AddToParent
 * later reads those hashtables to build a table layout on each recorded page and then attaches the
 * inner tab control to the given parent, so every AddTab call that should get a table must come
 * first. Lookup, selection and removal all match pages by exact text and take the first match.
 */
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Extensions;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public class WindowsTabControl : EasyBuilderTabControl
    {
        /// <summary>
        /// Inner control that holds every page; the layout properties below read and write it
        /// directly.
        /// </summary>
        private readonly Cognex.InSight.Controls.UI.TabControl mTabControl;
        /// <summary>
        /// Label arrays per page, keyed by tab text; only the label/field AddTab overload fills it
        /// and RemoveTab empties it.
        /// </summary>
        private readonly System.Collections.Hashtable mLabels = new System.Collections.Hashtable();
        /// <summary>
        /// Field arrays, kept in step with mLabels under the same keys.
        /// </summary>
        private readonly System.Collections.Hashtable mControls = new System.Collections.Hashtable();
        #region Constructor
        public WindowsTabControl()
        {
            mTabControl = new Cognex.InSight.Controls.UI.TabControl();
            // Selection changes on the inner control are re-raised through FireSelectedTabChanged,
            // so listeners of the wrapper hear about them.
            mTabControl.SelectedIndexChanged += mTabControl_SelectedIndexChanged;
        }
        #endregion

        #region Methods
        public override void Dispose()
        {
            // Detaching first keeps any selection change raised while the inner control is torn
            // down from reaching FireSelectedTabChanged.
            mTabControl.SelectedIndexChanged -= mTabControl_SelectedIndexChanged;
            mTabControl.Dispose();
        }

        private void mTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FireSelectedTabChanged();
        }
        #endregion

        #region Constants
        private const int MaxEditWidth = 180;
        private const int ControlTop = 4;
        private const int LabelLeft = 4;
        private const int ControlYOffset = 2;
        private const int ControlHeight = 21;
        private const int ControlWidth = 100;
        private const int LabelWidth = 100;
        #endregion

        public override void AddToParent(Control parent)
        {
            if (mLabels != null && mControls != null)
            {
                // Only pages present at this moment are processed, so a tab added after this call
                // gets no table.
                foreach (RadPageViewPage page in mTabControl.Pages)
                {
                    // Pages made by the single-control overload have no hashtable entry, so both
                    // casts give null and the page is skipped.
                    IEasyBuilderControl[] labels = mLabels[page.Text] as IEasyBuilderControl[];
                    IEasyBuilderControl[] controls = mControls[page.Text] as IEasyBuilderControl[];

                    if (labels != null && controls != null)
                    {
                        TableLayoutPanel tlp = ControlTableHelper.CreateControlTable(controls, labels);
                        Control addTo = page;
                        // Label/field pages hold exactly one ScrollPanel, so the table goes inside
                        // it and can scroll; any other page receives the table directly.
                        if (page.Controls.Count == 1 && page.Controls[0] is ScrollPanel)
                        {
                            addTo = page.Controls[0];
                        }
                        addTo.Controls.Add(tlp);
                        ControlTableHelper.ResizeTableToParent(tlp, addTo);
                    }
                }
            }

            parent.SuspendAll();
            // The inner tab control joins the parent only here, after every recorded page has its
            // table.
            parent.Controls.Add(mTabControl);
            parent.ResumeAll(true);
        }

        #region Properties
        public override DockStyle Dock
        {
            get { return mTabControl.Dock; }
            set { mTabControl.Dock = value; }
        }
        #endregion

        public override void AddTab(string tabText, Control control)
        {
            RadPageViewPage page = new RadPageViewPage(tabText);
            // Fill docking makes the supplied control take up the whole page area.
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);

            mTabControl.Pages.Add(page);
        }

        public override void AddTab(string tabText, IEasyBuilderControl[] labels, IEasyBuilderControl[] controls)
        {
            // Same as the four-argument overload with an empty page name.
            AddTab(tabText, string.Empty, labels, controls);
        }
        public override void AddTab(string tabText, string name, IEasyBuilderControl[] labels, IEasyBuilderControl[] controls)
        {
            RadPageViewPage page = new RadPageViewPage();
            page.Text = tabText;
            page.Dock = DockStyle.Fill;
            page.Name = name;
            // The scroll panel, not the page, becomes the container for the wrappers, and its
            // border is hidden.
            var page2 = new ScrollPanel();
            page2.Dock = DockStyle.Fill;
            page2.PanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            page.Controls.Add(page2);
            mTabControl.Pages.Add(page);
            var panel = page2.PanelContainer;
            panel.SuspendAll();
            // Labels take even tab indices and fields odd ones, so Tab alternates label then field
            // row by row; with two of each, labels get 0 and 2 and fields 1 and 3, giving label0,
            // field0, label1, field1.
            int tabIndex = 0;
            foreach (IEasyBuilderControl l in labels)
            {
                l.RootControl.TabIndex = tabIndex;
                l.AddToParent(panel);
                tabIndex += 2;
            }
            tabIndex = 1;
            foreach (IEasyBuilderControl c in controls)
            {
                c.RootControl.TabIndex = tabIndex;
                c.AddToParent(panel);
                tabIndex += 2;
            }

            panel.ResumeAll(true);

            // Hashtable.Add throws ArgumentException when tabText is already a key, and by then
            // the page has already been added to the tab control.
            mLabels.Add(tabText, labels);
            mControls.Add(tabText, controls);
        }

        #region Properties
        public override AnchorStyles Anchor
        {
            get { return mTabControl.Anchor; }
            set { mTabControl.Anchor = value; }
        }
        #endregion


        #region Properties
        public override System.Drawing.Point Location
        {
            get { return mTabControl.Location; }
            set { mTabControl.Location = value; }
        }
        #endregion

        #region Properties
        public override System.Drawing.Size Size
        {
            get { return mTabControl.Size; }
            set { mTabControl.Size = value; }
        }
        #endregion

        #region Properties
        public override string SelectedTab
        {
            // With no page selected the result is an empty string rather than null.
            get { return mTabControl.SelectedPage == null ? string.Empty : mTabControl.SelectedPage.Text; }
            set
            {
                // Null or empty text is ignored, and text that matches no page leaves the
                // selection unchanged; with duplicate titles the first page wins.
                if (!string.IsNullOrEmpty(value))
                {
                    foreach (RadPageViewPage page in mTabControl.Pages)
                    {
                        if (page.Text.Equals(value))
                        {
                            mTabControl.SelectedPage = page;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Properties
        public override int SelectedTabIndex
        {
            get
            {
                return mTabControl.Pages.IndexOf(mTabControl.SelectedPage);
            }
        }
        #endregion

        public override void SetTabImage(string tabText, System.Drawing.Image image)
        {
        }

        #region Methods
        public override bool IsTabPresent(string tabText)
        {
            // Returns true for the first page whose text matches exactly, and that page also
            // becomes the selected page as a side effect.
            bool result = false;
            if (!string.IsNullOrEmpty(tabText))
            {
                foreach (RadPageViewPage page in mTabControl.Pages)
                {
                    if (page.Text.Equals(tabText))
                    {
                        mTabControl.SelectedPage = page;
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Only the first page with this text is removed. Its stored label and field lists are
        /// removed with it.
        /// </summary>
        public override void RemoveTab(string tabText)
        {
            if (!string.IsNullOrEmpty(tabText))
            {
                foreach (RadPageViewPage page in mTabControl.Pages)
                {
                    if (page.Text.Equals(tabText))
                    {
                        mTabControl.Pages.Remove(page);
                        mLabels.Remove(tabText);
                        mControls.Remove(tabText);
                        // Leaving the loop right after the removal keeps the foreach from
                        // continuing over a collection it has just modified.
                        break;
                    }
                }
            }
        }

        public override System.Collections.Generic.IEnumerable<Control> Tabs()
        {
            // The iterator is lazy, so it reflects the pages present when it is enumerated, not
            // when Tabs is called.
            foreach (RadPageViewPage page in mTabControl.Pages)
            {
                yield return page;
            }
        }
    }
}
