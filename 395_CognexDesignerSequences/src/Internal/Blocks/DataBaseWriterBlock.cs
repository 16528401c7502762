using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks;

/// <summary>
///     Application (block) which writes values to a database.
/// </summary>
[TypeName("DataBaseWriterBlock")]
[DisplayName(typeof(Resources), "DatabaseWriter")]
[Published("Database")]
[Category(typeof(Resources), "DataStorage", "Database")]
[Description(typeof(Resources), "DataWriterBlockWhichEnablesTheUserToInsert")]
public class DataBaseWriterBlock : Block
{
    /// <summary>
    /// Its Connected event rebuilds the input pins from the table's columns, so pins follow
    /// whichever table the address resolves to.
    /// </summary>
    private readonly Reference<ITableProxy> m_Table;
    private bool m_IsAsync;


    /// <summary>
    ///     Initializes a new instance of the <see cref="DataBaseWriterBlock" /> class.
    /// </summary>
    public DataBaseWriterBlock(IRegister register)
    {
        // Set default value in constructor
        IsAsync = false;
        this.m_Table = new Reference<ITableProxy>(register);
        this.m_Table.Connected += this.HandleTableProxyConnected;
    }

    /// <summary>
    ///     Gets or sets a value indicating whether or not the database write should occur asynchronously.
    /// </summary>
    [Saved]
    public bool IsAsync
    {
        get
        {
            return this.m_IsAsync;
        }
        set
        {
            this.m_IsAsync = value;
        }
    }

    /// <summary>
    ///     Gets or sets the selected table to insert data into.
    /// </summary>
    [Saved]
    public string SelectedTable
    {
        get
        {
            return this.m_Table.Address;
        }

        set
        {
            this.m_Table.Address = value;
        }
    }

    /// <summary>
    ///     Executes the sequence, which adds data to the database.
    /// </summary>
    protected override void ExecuteSequence()
    {
        // With no connected table the block does nothing and writes no row.
        if (this.m_Table.IsConnected)
        {
            // Values are placed by pin order, which the column sync sets to each column's
            // position. With columns A, B and C, data[0] comes from pin A and data[2] from pin C.
            object[] data = new object[this.Inputs.Count];

            int i = 0;
            using (IEnumerator<Pin> e = this.Inputs.GetOrderedPins().GetEnumerator())
            {
                while (e.MoveNext())
                {
                    Pin pin = e.Current;
                    data[i] = pin.Value;
                    i++;
                }
            }

            // Only the call on the table source differs: QueueAppend when IsAsync is set, Append
            // otherwise. The row array is the same in both.
            if (this.IsAsync)
            {
                this.m_Table.Source.QueueAppend(data);
            }
            else
            {
                this.m_Table.Source.Append(data);
            }
        }
    }

    /// <summary>
    ///     Checks whether or not the inputs are compatible with the selected table.
    /// </summary>
    /// <returns>True if the desired inputs can be written out to the table, false if not.</returns>
    private bool InputsAreCompatibleWithTable(ITableProxy table)
    {
        // Comparing counts first means the per-column check below also rules out extra pins. Once
        // every column has a pin of the same count, no pin is left over.
        if (table.DataColumns.Count != this.Inputs.Count)
        {
            return false;
        }

        using (IEnumerator<DataColumn> e = table.DataColumns.GetEnumerator())
        {
            while (e.MoveNext())
            {
                DataColumn column = e.Current;
                if (!this.Inputs.ContainsKey(column.Name))
                {
                    return false;
                }

                // Types must match exactly. A pin with the right name but another type makes the
                // table incompatible.
                if (this.Inputs[column.Name].Type != column.DataType)
                {
                    return false;
                }
            }
        }

        // The second pass checks order. With columns X, Y and pin indexes X=1, Y=0, the result is
        // false and a reorder follows.
        int index = 0;
        using (IEnumerator<DataColumn> e = table.DataColumns.GetEnumerator())
        {
            while (e.MoveNext())
            {
                DataColumn column = e.Current;
                // The key lookup cannot miss here because the first pass proved every column name
                // exists.
                if (this.Inputs[column.Name].Index != index)
                {
                    return false;
                }

                index++;
            }
        }

        return true;
    }

    /// <summary>
    ///     Handles the connected event of the table proxy.
    /// </summary>
    private void HandleTableProxyConnected(object sender, EventArgs args)
    {
        this.HandleSelectedTableChanged();
    }

    private void HandleSelectedTableChanged()
    {
        // If there is no source or no column list, control falls through to clearing all inputs.
        if (this.m_Table.Source != null)
        {
            ReadOnlyCollection<DataColumn> columns = this.m_Table.Source.DataColumns;
            if (columns != null)
            {
                // Returning early leaves matching inputs untouched and raises no order-change
                // notification.
                if (this.InputsAreCompatibleWithTable(this.m_Table.Source))
                {
                    return;
                }

                // first remove if unnecessary
                KeyValuePair<string, Pin>[] pinArray = this.Inputs.ToArray();
                // The loop walks a snapshot because Inputs is modified inside it. A pin whose name
                // matches but whose type differs is removed here and re-added with the column's
                // type below.
                for (int i = 0; i < pinArray.Length; i++)
                {
                    KeyValuePair<string, Pin> pin = pinArray[i];
                    if (!columns.Any(column => string.Equals(column.Name, pin.Key) && column.DataType == pin.Value.Type))
                    {
                        this.Inputs.Remove(pin.Key);
                    }
                }

                // add anything that's missing
                using (IEnumerator<DataColumn> e = columns.GetEnumerator())
                {
                    Pin newPin;
                    while (e.MoveNext())
                    {
                        DataColumn column = e.Current;
                        // Only missing names are added. Pins kept by the removal step already have
                        // the right type.
                        if (!this.Inputs.ContainsKey(column.Name))
                        {
                            this.Inputs.Add(column.Name, newPin = new Pin(column.Name, column.DataType, this)
                            {
                                IsInput = true,
                            });
                        }
                    }
                }

                // now reorder inputs to match the table
                int index = 0;
                // Each pin's Index is set to its column position so ExecuteSequence fills the row
                // in column order.
                using (IEnumerator<DataColumn> e = columns.GetEnumerator())
                {
                    while (e.MoveNext())
                    {
                        DataColumn column = e.Current;
                        this.Inputs[column.Name].Index = index;
                        index++;
                    }
                }

                // order matters
                this.Inputs.NotifyPinOrderChanged();
                return;
            }
        }

        // clear out if there is no table or the selected table has no columns
        this.Inputs.Clear();
    }
}
