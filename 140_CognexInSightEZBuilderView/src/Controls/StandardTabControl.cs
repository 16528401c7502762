/*
 * Builds a tabbed page view for form controls. A tab holds either one docked control or paired
 * label and value controls laid out in a table. The array overload of AddTab places the pairs into
 * a borderless ScrollPanel and records both arrays in two hashtables keyed by tab text.
 * AddToParent later reads them back to build a table for each page before adding the tab control
 * itself to a parent, so array tabs added after that call get no table. RemoveTab and Dispose
 * clear the same keys, and selection changes of the inner control are reported through
 * FireSelectedTabChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Panel = System.Windows.Forms.Panel;

using Cognex.InSight.Controls.UI;

using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{

    public class StandardTabControl : EasyBuilderTabControl
    {
        private readonly Cognex.InSight.Controls.UI.TabControl mTabControl;
        /// <summary>
        /// Maps tab text to that tab's label array; mControls maps the same key to its value
        /// controls, and only tabs built from arrays have entries.
        /// </summary>
        private readonly Hashtable mLabels = new Hashtable();
        private readonly Hashtable mControls = new Hashtable();

        public StandardTabControl()
        {
            mTabControl = new Cognex.InSight.Controls.UI.TabControl();

            mTabControl.SelectedPageChanged += mTabControl_SelectedPageChanged;
        }

        public override void Dispose()
        {
            // Each page's arrays are looked up by its text; their items are disposed and the
            // entries removed before the inner tab control is released.
            foreach (RadPageViewPage page in mTabControl.Pages)
            {
                IEasyBuilderControl[] labels = mLabels[page.Text] as IEasyBuilderControl[];
                if (labels != null)
                {
                    foreach (IEasyBuilderControl label in labels)
                    {
                        label.Dispose();
                    }
                }
                mLabels.Remove(page.Text);
                IEasyBuilderControl[] controls = mControls[page.Text] as IEasyBuilderControl[];
                if (controls != null)
                {
                    foreach (IEasyBuilderControl control in controls)
                    {
                        control.Dispose();
                    }
                }
                mControls.Remove(page.Text);
            }
            mTabControl.SelectedPageChanged -= mTabControl_SelectedPageChanged;
            mTabControl.Dispose();
        }

        #region EasyBuilderTabControl Members

        private void mTabControl_SelectedPageChanged(object sender, EventArgs e)
        {
            FireSelectedTabChanged();
        }

        private RadPageViewPage GetTabPage(string tabText)
        {
            // Returns the first page whose text matches exactly (ordinal, case-sensitive), or null
            // when none does.
            return mTabControl.Pages.FirstOrDefault(p => string.Equals(p.Text, tabText));
        }

        public override void AddToParent(Control parent)
        {
            if (mLabels != null && mControls != null)
            {
                foreach (RadPageViewPage page in mTabControl.Pages)
                {
                    IEasyBuilderControl[] labels = mLabels[page.Text] as IEasyBuilderControl[];
                    IEasyBuilderControl[] controls = mControls[page.Text] as IEasyBuilderControl[];
                    // Pages lacking either array, such as those from the single-control AddTab,
                    // are skipped.
                    if (labels != null && controls != null)
                    {
                        TableLayoutPanel table = ControlTableHelper.CreateControlTable(controls, labels);
                        Control tabControlParent = page;
                        // A page built by the array AddTab holds only its ScrollPanel, so the
                        // table goes inside that panel; otherwise it goes on the page itself.
                        if (page.Controls.Count == 1 && page.Controls[0] is ScrollPanel)
                        {
                            tabControlParent = page.Controls[0];
                        }
                        tabControlParent.Controls.Add(table);
                        ControlTableHelper.ResizeTableToParent(table, tabControlParent);

                    }
                }
            }

            parent.SuspendAll();
            parent.Controls.Add(mTabControl);
            parent.ResumeAll(true);
        }

        public override DockStyle Dock { get { return mTabControl.Dock; } set { mTabControl.Dock = value; } }

        public override void AddTab(string tabText, Control control)
        {
            RadPageViewPage tabPage = new RadPageViewPage();
            tabPage.Text = tabText;
            // This overload scrolls through the page's AutoScroll, whereas the array overload
            // scrolls through a ScrollPanel.
            tabPage.AutoScroll = true;
            tabPage.Dock = DockStyle.Fill;
            mTabControl.Pages.Add(tabPage);

            control.Dock = DockStyle.Fill;
            tabPage.Controls.Add(control);
        }

        public override void AddTab(string tabText, IEasyBuilderControl[] labels, IEasyBuilderControl[] controls)
        {
            AddTab(tabText, string.Empty, labels, controls);
        }

        public override void AddTab(string tabText, string name, IEasyBuilderControl[] labels, IEasyBuilderControl[] controls)
        {
            RadPageViewPage tabPage = new RadPageViewPage();
            tabPage.Text = tabText;
            tabPage.Dock = DockStyle.Fill;
            tabPage.Name = name;
            ScrollPanel panel = new ScrollPanel();
            panel.Dock = DockStyle.Fill;
            panel.PanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            tabPage.Controls.Add(panel);

            mTabControl.Pages.Add(tabPage);

            Panel tabControl = panel.PanelContainer;
            tabControl.SuspendAll();
            // Labels take even tab indexes and controls odd ones, so focus alternates label and
            // control; with three of each, labels get 0, 2, 4 and controls 1, 3, 5.
            int index = 0;
            foreach (IEasyBuilderControl label in labels)
            {
                label.RootControl.TabIndex = index;
                label.AddToParent(tabControl);
                index += 2;
            }

            index = 1;
            foreach (IEasyBuilderControl control in controls)
            {
                control.RootControl.TabIndex = index;
                control.AddToParent(tabControl);
                index += 2;
            }
            tabControl.ResumeAll(true);
            // Hashtable.Add throws ArgumentException when the tab text is already a key, so
            // array-built tabs need distinct texts.
            mLabels.Add(tabText, labels);
            mControls.Add(tabText, controls);
        }

        public override AnchorStyles Anchor { get { return mTabControl.Anchor; } set { mTabControl.Anchor = value; } }
        public override Point Location { get { return mTabControl.Location; } set { mTabControl.Location = value; } }
        public override Size Size { get { return mTabControl.Size; } set { mTabControl.Size = value; } }
        public override string SelectedTab
        {
            get
            {
                // An empty string stands for no selected page.
                return mTabControl.SelectedPage == null ? string.Empty : mTabControl.SelectedPage.Text;
            }
            set
            {
                // A null name is treated as empty, and a name matching no page leaves the
                // selection unchanged.
                RadPageViewPage tabPage = GetTabPage(value ?? "");
                if (tabPage != null)
                {
                    mTabControl.SelectedPage = tabPage;
                }
            }
        }
        public override int SelectedTabIndex { get { return mTabControl.Pages.IndexOf(mTabControl.SelectedPage); } }

        public override void SetTabImage(string tabText, System.Drawing.Image image)
        {
            // Only the first page with matching text gets the image; a null or empty text changes
            // nothing.
            if (!string.IsNullOrEmpty(tabText))
            {
                foreach (RadPageViewPage tabPage in mTabControl.Pages)
                {
                    if (tabPage.Text.Equals(tabText))
                    {
                        tabPage.ImageAlignment = ContentAlignment.MiddleLeft;
                        tabPage.TextImageRelation = TextImageRelation.ImageBeforeText;
                        tabPage.Image = image;
                        if (tabPage.Item != null)
                        {
                            // Re-measures the tab's item with unbounded space after the image and
                            // its layout change, when the item exists.
                            tabPage.Item.Measure(new SizeF(float.PositiveInfinity, float.PositiveInfinity));
                        }
                        break;
                    }
                }
            }
        }

        public override bool IsTabPresent(string tabText)
        {
            return mTabControl.Pages.Any(p => string.Equals(p.Text, tabText));
        }

        public override void RemoveTab(string tabText)
        {
            // Removes the page and both array entries; the arrays' controls are not disposed by
            // this call.
            if (!string.IsNullOrEmpty(tabText))
            {
                mTabControl.Pages.Remove(GetTabPage(tabText));
                mLabels.Remove(tabText);
                mControls.Remove(tabText);
            }
        }

        public override IEnumerable<Control> Tabs()
        {
            // Yields pages lazily in collection order, each typed as a Control.
            foreach (RadPageViewPage page in mTabControl.Pages)
            {
                yield return page;
            }
        }

        #endregion
    }
}
