/*
 * A Telerik list control that reports the base RadListControl theme name and, once construction
 * has finished, scrolls to the selected item if a selection was made in the meantime. The
 * constructor starts ScrollToSelectedItem, which yields at once, so its check runs only after the
 * constructor has returned and the caller has had a chance to set an initial selection.
 * OnSelectedIndexChanged records that a selection happened, and the deferred check reads that
 * record once.
 */
using Cognex.Explorer.Diagnostics;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    public class ListBox : RadListControl, ICognexControl
    {
        private static readonly string sThemeClassName;
        /// <summary>
        /// Set only by OnSelectedIndexChanged, so the deferred scroll is skipped when no selection
        /// change was ever made.
        /// </summary>
        private bool mSelectedIndexWasSet = false;

        static ListBox()
        {
            sThemeClassName = typeof(RadListControl).FullName;
        }

        public ListBox()
        {
            ScrollToSelectedItem();
        }

        ~ListBox()
        {
            Dispose (false);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return sThemeClassName; }
            // Assignments are ignored so the theme name always stays the base control's full type
            // name.
            set { }
        }

        public void Dispose()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        /// <summary>
        /// This is async void, so any exception must be caught inside; the catch below traces it
        /// instead of letting it escape.
        /// </summary>
        private async void ScrollToSelectedItem()
        {
            // Yielding lets the constructor return before the flag and SelectedItem are read.
            await Task.Yield ();

            if (mSelectedIndexWasSet)
            {
                try
                {
                    RadListDataItem anItem = this.SelectedItem;
                    if (anItem != null)
                        this.ScrollToItem (anItem);
                }
                catch (Exception aException)
                {
                    SolmetorTrace.TraceException (aException, "ScrollToSelectedItem");
                }
            }
        }

        protected override void OnSelectedIndexChanged(object sender, int newIndex)
        {
            base.OnSelectedIndexChanged(sender, newIndex);
            mSelectedIndexWasSet = true;
        }
    }
}
