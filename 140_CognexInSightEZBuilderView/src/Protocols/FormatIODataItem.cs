using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// One row of the format input/output buffer grids: the data item's name, data type, size,
    /// current value and starting address, with the element or cell location it stands for in
    /// <see cref="Tag"/> and the reason it cannot be sent in <see cref="Error"/>. The grids bind to
    /// the property names (Name, DataType, Size, Value, StartingAddress).
    /// </summary>
    public class FormatIODataItem : INotifyPropertyChanged
    {
        private int mIndex;
        private string mName;
        private string mDataType;
        private int mSize;
        private string mValue;
        private string mStartingAddress;
        private string mError;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The item's offset in the buffer.</summary>
        public int Index { get { return mIndex; } set { Set(ref mIndex, value, "Index"); } }

        /// <summary>The symbolic tag (or argument) the item sends or receives.</summary>
        public string Name { get { return mName; } set { Set(ref mName, value, "Name"); } }

        /// <summary>The data type's text, as SolmetorMapSpecElement names it.</summary>
        public string DataType { get { return mDataType; } set { Set(ref mDataType, value, "DataType"); } }

        /// <summary>The size in the buffer's units.</summary>
        public int Size { get { return mSize; } set { Set(ref mSize, value, "Size"); } }

        /// <summary>The current value of the item's cell, as text.</summary>
        public string Value { get { return mValue; } set { Set(ref mValue, value, "Value"); } }

        /// <summary>The first register of the item, as text; empty when the protocol has no addresses.</summary>
        public string StartingAddress { get { return mStartingAddress; } set { Set(ref mStartingAddress, value, "StartingAddress"); } }

        /// <summary>Why the item cannot be sent; empty when it can.</summary>
        public string Error { get { return mError; } set { Set(ref mError, value, "Error"); } }

        /// <summary>The buffer element or cell location the row stands for.</summary>
        public object Tag { get; set; }

        /// <summary>A copy of the item's values (without the item's change handlers), as a buffer check edits it.</summary>
        public object Clone()
        {
            var copy = (FormatIODataItem)MemberwiseClone();
            copy.PropertyChanged = null;
            return copy;
        }

        private void Set<T>(ref T field, T value, string name)
        {
            if (!Equals(field, value))
            {
                field = value;
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
