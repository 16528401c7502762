/*
 * Writes one row per execution into a database table reached through a reference, and keeps the
 * block's input pins in step with that table's columns. The constructor creates the reference and
 * subscribes to its Connected event, whose handler runs UpdateInputs. UpdateInputs uses AreEquals
 * to do nothing when the pins already match the columns by name, position and type. Otherwise it
 * removes mismatched pins, adds missing ones and reindexes every pin to column order.
 * ExecuteSequence then reads the pin values in pin order and appends them as a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Sequences.Properties;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A block used to insert rows into a database.
    /// </summary>
    [Category(typeof(Resources), "DataStorage", "Database")]
    [DisplayName(typeof(Resources), "DatabaseWriter")]
    [Description(typeof(Resources), "DataWriterBlockWhichEnablesTheUserToInsert")]
    [Published("Database")]
    [TypeName("DataBaseWriterBlock")]
    public class DataBaseWriterBlock : Block
    {
        /// <summary>
        /// The Editor used to configure the DataWriter.
        /// </summary>
        public const string EditorType = "DatabaseWriter";

        // The block register.
        private readonly IRegister register;

        // The Reference object represents a reference to a database resource.
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "The check is done in the PropertiesBase class.")]
        private Reference<ITableProxy>? selectedTableReference;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataBaseWriterBlock" /> class.
        /// </summary>
        /// <param name="register">The block register.</param>
        public DataBaseWriterBlock(IRegister register)
        {
            this.register = register;

            this.selectedTableReference = new Reference<ITableProxy>(register);
            // Pins are rebuilt only from this event, so without the subscription the inputs would
            // not follow the table's columns.
            this.selectedTableReference.Connected += this.ChosenTableReferenceConnected;
        }

        /// <summary>
        /// The property that reflects the name of the selected table.
        /// </summary>
        [Saved]
        public string SelectedTable
        {
            get => this.selectedTableReference!.Address!;
            set => this.selectedTableReference!.Address = value;
        }

        /// <summary>
        /// Appends a row made of the input values into the selected database table.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Casting the table to the correct type it done when the table connected")]
        protected override void ExecuteSequence()
        {
            // With no connected table there is no Source to append to, so the execution writes
            // nothing and raises no error.
            if (!this.selectedTableReference!.IsConnected)
            {
                return;
            }

            // The slot order follows the ordered pins, whose Index values UpdateInputs sets to
            // match the column order.
            object[] values = new object[this.Inputs.Count];
            int i = 0;

            using (IEnumerator<Pin> inputPinsEnumerator = this.Inputs.GetOrderedPins().GetEnumerator())
            {
                while (inputPinsEnumerator.MoveNext())
                {
                    Pin pin = inputPinsEnumerator.Current;
                    values[i++] = pin.Value!;
                }
            }

            // Values are passed by position; for columns A and B with pins indexed 0 and 1 the row
            // is [value of A, value of B].
            this.selectedTableReference.Source!.Append(values);
        }

        /// <summary>
        /// Returns true only when the pin count equals the column count and each column has a pin
        /// with its name, at its position and of its type. A missing name or a wrong index returns
        /// false at once, while a type mismatch is noted and returns false after the loop.
        /// </summary>
        private bool AreEquals(ITableProxy columns)
        {
            if (this.Inputs.Count != columns.DataColumns.Count)
                return false;

            bool isSameTypes = true;
            int index = 0;
            foreach (DataColumn column in columns.DataColumns)
            {
                if (this.Inputs.ContainsKey(column.Name))
                {
                    if (this.Inputs[column.Name].Index != index++)
                        return false;
                    if (this.Inputs[column.Name].Type != column.DataType)
                        isSameTypes = false;
                }
                else
                    return false;
            }
            return isSameTypes;
        }

        private void ChosenTableReferenceConnected(object? sender, EventArgs e)
        {
            this.UpdateInputs();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Casting the table to the correct type it done when the table connected")]
        private void UpdateInputs()
        {
            int currentPinIndex = 0;
            var table = this.selectedTableReference!.Source;
            // With no table or no column list, every input pin is removed.
            if (table == null || table.DataColumns == null)
            {
                this.Inputs.Clear();
                return;
            }

            // Stops here when pins already match, so no pin is rebuilt and no order change is
            // signalled.
            if (this.AreEquals(table))
            {
                return;
            }

            // Taking a snapshot lets pins be removed from Inputs while the list is walked.
            KeyValuePair<string, Pin>[] inputsArray = this.Inputs.ToArray();
            for (int i = 0; i < inputsArray.Length; i++)
            {
                KeyValuePair<string, Pin> input = inputsArray[i];
                // A pin survives only if a column has both its name and its type, so a column
                // whose type changed gets its pin removed here and recreated below.
                if (!table.DataColumns.Any(column =>
                string.Equals(column.Name, input.Key) && column.DataType == input.Value.Type))
                {
                    this.Inputs.Remove(input.Key);
                }
            }

            foreach (var column in table.DataColumns)
            {
                if (!this.Inputs.ContainsKey(column.Name))
                {
                    var pin = new Pin(column.Name, column.DataType, this);
                    pin.IsInput = true;
                    // The key is the column name, which the reindex loop relies on to find each
                    // pin.
                    this.Inputs.Add($"{column.Name}", pin);
                }
            }

            // Indices follow the column order, so columns C, A, B give C=0, A=1, B=2, the order
            // ExecuteSequence writes in.
            foreach (var column in table.DataColumns)
            {
                Pin currentPin = this.Inputs[column.Name];
                currentPin.Index = currentPinIndex;
                currentPinIndex++;
            }

            this.Inputs.NotifyPinOrderChanged();
        }
    }
}
