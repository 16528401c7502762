/*
 * Event data carrying one form, set at construction and exposed read-only through ModalForm, for
 * handlers of the event.
 */
using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    class ShowModalEventArgs : EventArgs
    {
        private Form mForm;

        public ShowModalEventArgs(Form form)
        {
            mForm = form;
        }

        public Form ModalForm
        {
            get
            {
                return mForm;
            }
        }
    }
}
