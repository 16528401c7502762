/*
 * Presents a TableDefinition as a table that always reports full access mode and is never
 * connected. Its name, buffer size and column layout are read from the wrapped definition. Because
 * IsConnected is false, a TableUpdateFunction built on this proxy reports CanExecute as false.
 * DataChanged subscribers are stored through lock-free add and remove loops.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Database.Internal
{
    internal class VirtualTableProxy : ApplicationComponent, ITableProxy
    {
        private readonly TableDefinition tableDefinition;
        private EventHandler myDataChanged;
        private DateTime lastUpdateTime;
        private IDatabase parent;

        public VirtualTableProxy(IDatabase parent, TableDefinition tableDefinition)
        {
            this.parent = parent;
            this.tableDefinition = tableDefinition;
        }

        public event EventHandler DataChanged
        {
            add
            {
                var source = this.myDataChanged;

                // Combine the new handler with the list last read, then swap only if the field
                // still holds that list. CompareExchange returns the field's current value, so a
                // concurrent change makes the loop retry with the fresh list instead of dropping a
                // subscriber.
                while (true)
                {
                    var comparand = source;
                    var value2 = (EventHandler) Delegate.Combine(comparand, value);
                    source = System.Threading.Interlocked.CompareExchange(ref this.myDataChanged, value2, comparand);

                    if (source == comparand)
                    {
                        break;
                    }
                }
            }

            remove
            {
                var source = this.myDataChanged;

                while (true)
                {
                    var comparand = source;
                    // Same retry loop for removal; removing a handler that was never added leaves
                    // the list unchanged, so the first exchange succeeds.
                    var value2 = (EventHandler) Delegate.Remove(comparand, value);
                    source = System.Threading.Interlocked.CompareExchange(ref this.myDataChanged, value2, comparand);

                    if (source == comparand)
                    {
                        break;
                    }
                }
            }
        }

        public TableAccessMode AccessMode => TableAccessMode.All;

        public int BufferSize
        {
            get => this.tableDefinition.BufferSize;
            // Writes through to the wrapped definition, so anything else holding that same
            // definition object sees the new size.
            set => this.tableDefinition.BufferSize = value;
        }

        public DataColumnCollection DataColumns => new DataColumnCollection(this.tableDefinition.DataColumns);

        public bool IsConnected => false;

        public DateTime LastUpdateTime
        {
            get => this.lastUpdateTime;
            private set => this.lastUpdateTime = value;
        }

        public string Name => this.tableDefinition.Name;

        public IDatabase Parent
        {
            get => this.parent;
            private set => this.parent = value;
        }

        public void Append(params object[] values)
        {
        }

        public void ClearData()
        {
        }

        public DataRow CreateNewRow()
        {
            // The row is created with this proxy and the defined column count, for example 3 for a
            // table with three columns.
            return new DataRow(this, this.tableDefinition.DataColumns.Length);
        }

        public void Delete()
        {
        }

        public void RecordUpdate()
        {
        }

        public void Refresh()
        {
        }

        public void Update(Object key, params object[] values)
        {
        }
    }
}
