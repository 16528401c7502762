/*
 * Event data for inserting a row, carrying the subject, the item and the target index; Handled,
 * inherited from HandledEventArgs, starts false and can be set by a handler.
 */
using System.ComponentModel;
using MivaNix;

namespace Cognex.VisionProUI.Controls.Implementation
{
    public class InsertingRowEventArgs : HandledEventArgs
    {
        public InsertingRowEventArgs(IChangedEvent subject, object item, int index)
        {
            Subject = subject;
            Item = item;
            Index = index;
        }

        #region Public Operations

        public int Index { get; set; }

        public object Item { get; set; }

        public IChangedEvent Subject { get; set; }

        #endregion
    }
}
