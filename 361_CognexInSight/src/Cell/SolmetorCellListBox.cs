using System;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain a <see cref="ListBox"/>.
    /// </summary>
    [Guid("464C5B84-6B74-4697-B56C-5E6B6448DF08")]
    [Serializable]
    public sealed class SolmetorCellListBox : SolmetorCell
    {
        private int mValue;
        private string[] mSelections;

        internal SolmetorCellListBox()
        {
        }

        internal SolmetorCellListBox(SolmetorCellListBox cell)
            : base(cell)
        {
            mValue = cell.mValue;
            mSelections = cell.mSelections;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellListBox(this);
        }

        /// <summary>
        /// Gets the item in the list which is currently selected.
        /// </summary>
        public int Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Gets the number of lines in the list box.
        /// </summary>
        public int NumSelections
        {
            get
            {
                if (mSelections != null) return mSelections.Length;
                else return 0;
            }
        }

        /// <summary>
        /// Gets the item in the list box at the specified zero-row-index.
        /// </summary>
        public string GetSelection(int index)
        {
            if (index < 0 || index >= NumSelections)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return mSelections[index];
        }

        /// <summary>
        /// Gets the text in the currently selected item of the list.
        /// </summary>
        public override string Text
        {
            get
            {
                // A selection index that is out of range, including -1 or an empty list, displays
                // as empty text rather than throwing.
                if (mValue < 0 || mValue >= NumSelections)
                {
                    return "";
                }
                return mSelections[mValue];
            }
        }

        /// <summary>
        /// Returns the text of the currently selected list item.
        /// </summary>
        public override string ToString()
        {
            if (mValue < 0 || mValue >= NumSelections)
            {
                return "";
            }
            return mSelections[mValue];
        }

        /// <summary>
        /// Items in the list.
        /// </summary>
        public string[] Items
        {
            get { return mSelections; }
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            mValue = br.ReadInt32();

            int items = br.ReadInt32();
            int totalLength = br.ReadInt32();

            // Each item occupies at least one byte of the remaining message.
            int available = (int)(br.BaseStream.Length - br.BaseStream.Position);
            // Every item needs at least its zero terminator, so a count larger than the remaining
            // bytes cannot be valid, and negative counts are rejected too.
            if (items < 0 || totalLength < 0 || items > available)
            {
                throw new InvalidDataException();
            }
            // An overstated total length is reduced to what is actually left, so ReadBytes does
            // not read past the message.
            if (totalLength > available)
            {
                totalLength = available;
            }

            // If the bytes hold fewer terminators than items, the remaining entries stay null.
            mSelections = new string[items];

            // Item text is decoded with the reader's language encoding, not a fixed one.
            IspEncoding encoding = IspEncoding.GetEncoding(br.Language);
            byte[] labelBytes = br.ReadBytes(totalLength);

            int base_offset = 0;
            int array_pos = 0;
            // Items are zero-terminated and packed back to back. For example, "A\0BC\0" with 2
            // items gives "A" and "BC".
            for (int i = 0; i < labelBytes.Length && array_pos < items; ++i)
            {
                if (labelBytes[i] == 0)
                {
                    mSelections[array_pos] = encoding.GetString(labelBytes, base_offset, i - base_offset);
                    base_offset = i + 1;
                    array_pos++;
                    // Stops once the declared count is filled, so bytes after the last terminator
                    // are ignored.
                    if (array_pos == items)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the cell is in edit mode or view mode.
        /// </summary>
        public override bool IsEditCell
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the data type of the cell.
        /// </summary>
        public override SolmetorCellDataType DataType
        {
            // A list box is reported as Integer because its value is the selected index.
            get { return SolmetorCellDataType.Integer; }
        }
    }
}
