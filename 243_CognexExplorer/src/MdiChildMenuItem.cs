/*
 * A window-list menu item tied to one form, whose text is the form's title shortened to fit the
 * parent drop-down's width and font. A click activates the form. When the form closes, the item
 * unhooks its Closed handler and drops its reference, so later clicks do nothing.
 */
using System;
using System.Windows.Forms;

using Cognex.Common;

namespace Cognex.Explorer
{
    class MdiChildMenuItem : ThemedRadMenuItem
    {
        public MdiChildMenuItem(Form form, Telerik.WinControls.UI.RadMenuItem parent)
        {
            this.Text = PathHelper.Shorten(form.Text, parent.DropDown.Width, parent.Font);
            
            Form = form;
            form.Closed += form_Closed;
            this.Click += this.MdiChildMenuItem_Click;
        }

        public Form Form { get; private set; }

        private void MdiChildMenuItem_Click(object sender, EventArgs e)
        {
            if ( Form != null )
            {
                Form.Activate();
            }
        }

        void form_Closed(object sender, EventArgs e)
        {
            Cleanup();
        }

        public void Cleanup()
        {
            if ( Form != null )
            {
                Form.Closed -= form_Closed;
                Form = null;
            }
        }
    }
}
