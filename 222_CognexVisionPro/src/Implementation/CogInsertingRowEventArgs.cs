using System.ComponentModel;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// Raised by CogGridView before it adds the row of a collection item; a handler that builds the
    /// row itself sets Handled, and the grid then adds none.
    /// </summary>
    public class CogInsertingRowEventArgs : HandledEventArgs
    {
        public CogInsertingRowEventArgs(ICogChangedEvent subject, object item, int index)
        {
            Subject = subject;
            Item = item;
            Index = index;
        }

        /// <summary>The row's subject: the item, or what the grid's item wrapper made of it.</summary>
        public ICogChangedEvent Subject { get; set; }

        /// <summary>The collection item itself.</summary>
        public object Item { get; set; }

        /// <summary>The item's position in the collection.</summary>
        public int Index { get; set; }
    }
}
