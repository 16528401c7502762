using System.Collections.Generic;
using System.Globalization;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// What the format input and output buffer controllers share: the protocol's data format,
    /// the buffer limits, and whether register addresses are shown. Elements are seen here in
    /// bytes (GetElement); a change of data format hands each element back (UpdateElement) so the
    /// controller keeps it in the new format's units, and the registers are computed again.
    /// </summary>
    public abstract class FormatBufferBaseController
    {
        private readonly IFormatIOBufferView mBufferView;
        private ProtocolDataFormat mDataFormat = ProtocolDataFormat.Byte;
        private bool mShowAddresses;

        protected FormatBufferBaseController(IFormatIOBufferView view)
        {
            mBufferView = view;
        }

        public ProtocolDataFormat DataFormat
        {
            get { return mDataFormat; }
            set
            {
                if (mDataFormat == value)
                {
                    return;
                }
                var elements = new List<FormatBufferElement>();
                for (int i = 0; i < ElementCount; i++)
                {
                    elements.Add(GetElement(i));
                }
                mDataFormat = value;
                for (int i = 0; i < elements.Count; i++)
                {
                    UpdateElement(i, elements[i]);
                }
                RecomputeRegisters();
            }
        }

        public bool ShowAddresses
        {
            get { return mShowAddresses; }
            set
            {
                mShowAddresses = value;
                RecomputeRegisters();
            }
        }

        public int MaximumBufferSize { get; set; }

        private string mAddressFormat;
        private int mFirstRegister;

        /// <summary>
        /// The format of an address in the address column, the register number going in {0} (a device code
        /// before it, "{0:x4}" for hexadecimal registers); null shows the plain number.
        /// </summary>
        public string AddressFormat
        {
            get { return mAddressFormat; }
            set
            {
                mAddressFormat = value;
                RecomputeRegisters();
            }
        }

        /// <summary>
        /// The register of the buffer's first element: the addresses count on from it.
        /// </summary>
        public int FirstRegister
        {
            get { return mFirstRegister; }
            set
            {
                mFirstRegister = value;
                RecomputeRegisters();
            }
        }

        /// <summary>
        /// The largest element size the view offers.
        /// </summary>
        public int MaximumElementSize
        {
            get { return mBufferView.MaximumElementSize; }
            set { mBufferView.MaximumElementSize = value; }
        }

        protected abstract int ElementCount { get; }

        protected abstract FormatBufferElement GetElement(int i);

        protected abstract void UpdateElement(int i, FormatBufferElement element);

        /// <summary>
        /// Computes each element's register address again (for controllers that show them).
        /// </summary>
        protected virtual void RecomputeRegisters()
        {
        }

        /// <summary>
        /// A register offset as the address column shows it.
        /// </summary>
        protected string FormatAddress(int offset)
        {
            int register = mFirstRegister + offset;
            return mAddressFormat == null
                ? register.ToString(CultureInfo.InvariantCulture)
                : string.Format(CultureInfo.InvariantCulture, mAddressFormat, register).ToUpperInvariant();
        }
    }
}
