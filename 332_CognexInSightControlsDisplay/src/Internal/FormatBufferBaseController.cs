namespace Cognex.InSight.Controls.Display.Internal
{
    using System.Globalization;

    /// <summary>
    /// What the format input and output buffer controllers share: their view, the protocol's data format
    /// (bits, bytes or words), whether register addresses are shown, the sensor's size limits, and the buffer's
    /// elements as the subclass holds them.
    /// </summary>
    public abstract class FormatBufferBaseController
    {
        private bool mShowAddresses;

        /// <summary>The subclass keeps its own, more specific view.</summary>
        protected FormatBufferBaseController(IFormatIOBufferView view)
        {
        }

        /// <summary>How the protocol counts the buffer: in bits, bytes or words.</summary>
        public ProtocolDataFormat DataFormat { get; set; }

        /// <summary>Whether each element shows its starting register address; setting it numbers the registers again.</summary>
        public bool ShowAddresses
        {
            get { return mShowAddresses; }
            set
            {
                mShowAddresses = value;
                RecomputeRegisters();
            }
        }

        /// <summary>The largest buffer the sensor takes, in bytes.</summary>
        protected int MaximumBufferSize { get; set; }

        /// <summary>The largest element the buffer takes, in bytes.</summary>
        protected int MaximumElementSize { get; set; }

        /// <summary>The address text of a register (or, for bit data, bit) offset.</summary>
        protected string FormatAddress(int offset)
        {
            return offset.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The number of elements of the buffer.</summary>
        protected abstract int ElementCount { get; }

        /// <summary>The element at the index, in bytes.</summary>
        protected abstract FormatBufferElement GetElement(int i);

        /// <summary>Writes the element back at the index.</summary>
        protected abstract void UpdateElement(int i, FormatBufferElement element);

        /// <summary>Numbers the registers of the elements again after they changed.</summary>
        protected virtual void RecomputeRegisters()
        {
        }
    }
}
