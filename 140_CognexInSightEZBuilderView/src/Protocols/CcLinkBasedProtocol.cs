/*
 * Provides the shared base for CC-Link style protocols: four format I/O buffers (input and output,
 * bit and word) built from one size-limitation object that each subclass supplies through
 * FetchSizeLimitation. Initialize sets up byte swapping for all four buffers after the base setup.
 * Save and GetInputs first chain to the base and then act on the two input buffers.
 * GetEditControls builds one display control per buffer, addressed from StartingOffsets, and then
 * lets subclasses add their own controls. CcLinkBufferOffsets carries the first register number
 * and the address format for each buffer.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public abstract class CcLinkBasedProtocol : EasyBuilderProtocol
    {
        #region Member Variables

        /// <summary>
        /// The four buffers are created once in the constructor and never replaced; every set of
        /// edit controls is bound to these same instances.
        /// </summary>
        private readonly IFormatIOBuffer mBitInputBuffer;
        private readonly IFormatIOBuffer mBitOutputBuffer;
        private readonly IFormatIOBuffer mWordInputBuffer;
        private readonly IFormatIOBuffer mWordOutputBuffer;

        /// <summary>
        /// These control fields are reassigned on every GetEditControls call, so they refer to the
        /// most recently built set.
        /// </summary>
        private FormatInputBufferControl mInputBitBufferCtl;
        private FormatInputBufferControl mInputWordBufferCtl;
        private FormatOutputBufferControl mOutputBitBufferCtl;
        private FormatOutputBufferControl mOutputWordBufferCtl;

        private SolmetorCellLocation mFormatInputBitBufferLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mFormatInputWordBufferLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mFormatOutputBitBufferLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mFormatOutputWordBufferLocation = SolmetorCellLocation.Invalid;
        #endregion

        #region Constructors

        public CcLinkBasedProtocol(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            mFormatInputBitBufferLocation = this.FindTaggedLocation("FormatInputBitBuffer");
            mFormatInputWordBufferLocation = this.FindTaggedLocation("FormatInputWordBuffer");
            mFormatOutputBitBufferLocation = this.FindTaggedLocation("FormatOutputBitBuffer");
            mFormatOutputWordBufferLocation = this.FindTaggedLocation("FormatOutputWordBuffer");

            // FetchSizeLimitation is a virtual call made from the constructor, so it runs before
            // any derived constructor body. One instance is shared by all four buffers: the bit
            // buffers read its bit limits and the word buffers read its word limits.
            var sizeLimitation = FetchSizeLimitation();
            mBitInputBuffer = new CcLinkIOBufferBit(this, sizeLimitation);
            mBitOutputBuffer = new CcLinkIOBufferBit(this, sizeLimitation);
            mWordInputBuffer = new CcLinkIOBufferWord(this, sizeLimitation);
            mWordOutputBuffer = new CcLinkIOBufferWord(this, sizeLimitation);
        }

        #endregion

        #region Properties

        public IFormatIOBuffer InputBufferBit
        {
            get { return mBitInputBuffer; }
        }

        public IFormatIOBuffer InputBufferWord
        {
            get { return mWordInputBuffer; }
        }

        public IFormatIOBuffer OutputBufferBit
        {
            get { return mBitOutputBuffer; }
        }

        public IFormatIOBuffer OutputBufferWord
        {
            get { return mWordOutputBuffer; }
        }

        /// <summary>
        /// A new object is built on every read, so a caller can change its properties without
        /// affecting later reads. Subclasses override this to move the first registers or switch
        /// the address format.
        /// </summary>
        protected virtual CcLinkBufferOffsets StartingOffsets
        {
            get
            {
                // All the register ranges start ad 0
                return new CcLinkBufferOffsets(0);
            }
        }

        /// <summary>
        /// The returned object's four limits become the MaxInputBytes and MaxOutputBytes of the
        /// matching buffers.
        /// </summary>
        protected abstract ICcLinkSizeLimitation FetchSizeLimitation();

        #endregion

        #region Methods

        public override void Initialize()
        {
            // Base initialization runs first; byte swapping is then set up for the buffers in the
            // order input bit, output bit, input word, output word.
            base.Initialize();

            this.InitializeByteSwap(new IFormatIOBuffer[] { 
                    mBitInputBuffer, 
                    mBitOutputBuffer, 
                    mWordInputBuffer, 
                    mWordOutputBuffer });
        }

        public override void Save(Hashtable props)
        {
            // Only the two input buffers are restored, and only after the base has saved its
            // properties.
            base.Save(props);

            this.InputBufferBit.RestoreAllInputs();
            this.InputBufferWord.RestoreAllInputs();
        }

        public override void GetInputs(Hashtable table)
        {
            // Base entries go into the table first, then bit inputs, then word inputs, all in the
            // same Hashtable.
            base.GetInputs(table);
            InputBufferBit.GetInputs(table);
            InputBufferWord.GetInputs(table);
        }

        public override List<Control> GetEditControls()
        {
            List<Control> list = new List<Control>();
            FormatInputOutputBufferDataType[] dataType = { FormatInputOutputBufferDataType.TypeByte };  // data type byte ensures the plugin only handles a single buffer
            // Read once, so all four controls take their registers and formats from the same
            // offsets object.
            CcLinkBufferOffsets offsets = StartingOffsets;

            mInputBitBufferCtl = new FormatInputBufferControl();
            mInputBitBufferCtl.ShowAddresses = true;
            mInputBitBufferCtl.EZSystem = this.mEasyBuilderSystem;
            mInputBitBufferCtl.FormatInputBuffer = mBitInputBuffer;
            mInputBitBufferCtl.SupportedDataTypes = dataType;
            mInputBitBufferCtl.Text = Resources.EZBuilderView.FormatInputBitData;
            // With the base offsets the first bit input register is 0, which the {0:d5} format
            // renders as 00000.
            mInputBitBufferCtl.FirstInputRegister = offsets.InputBit;
            mInputBitBufferCtl.AddressFormat = offsets.InputBitFormat;
            list.Add(mInputBitBufferCtl);

            mInputWordBufferCtl = new FormatInputBufferControl();
            mInputWordBufferCtl.ShowAddresses = true;
            mInputWordBufferCtl.EZSystem = this.mEasyBuilderSystem;
            mInputWordBufferCtl.FormatInputBuffer = mWordInputBuffer;
            // Word buffers offer the default input types, chosen by whether the buffer supports
            // byte swapping, while bit buffers are limited to the byte type.
            mInputWordBufferCtl.SupportedDataTypes = EasyBuilderProtocol.GetDefaultInputTypes(mWordInputBuffer.SupportsByteSwapping);
            mInputWordBufferCtl.Text = Resources.EZBuilderView.FormatInputWordData;
            mInputWordBufferCtl.FirstInputRegister = offsets.InputWord;
            mInputWordBufferCtl.AddressFormat = offsets.InputWordFormat;
            list.Add(mInputWordBufferCtl);

            mOutputBitBufferCtl = new FormatOutputBufferControl();
            mOutputBitBufferCtl.ShowAddresses = true;
            mOutputBitBufferCtl.EZSystem = this.mEasyBuilderSystem;
            mOutputBitBufferCtl.FormatOutputBuffer = mBitOutputBuffer;
            mOutputBitBufferCtl.SupportedDataTypes = dataType;
            mOutputBitBufferCtl.Text = Resources.EZBuilderView.FormatOutputBitData;
            mOutputBitBufferCtl.FirstOutputRegister = offsets.OutputBit;
            mOutputBitBufferCtl.AddressFormat = offsets.OutputBitFormat;
            list.Add(mOutputBitBufferCtl);

            mOutputWordBufferCtl = new FormatOutputBufferControl();
            mOutputWordBufferCtl.ShowAddresses = true;
            mOutputWordBufferCtl.EZSystem = this.mEasyBuilderSystem;
            mOutputWordBufferCtl.FormatOutputBuffer = mWordOutputBuffer;
            mOutputWordBufferCtl.SupportedDataTypes = EasyBuilderProtocol.GetDefaultOutputTypes(mWordOutputBuffer.SupportsByteSwapping);
            mOutputWordBufferCtl.Text = Resources.EZBuilderView.FormatOutputWordData;
            mOutputWordBufferCtl.FirstOutputRegister = offsets.OutputWord;
            mOutputWordBufferCtl.AddressFormat = offsets.OutputWordFormat;
            list.Add(mOutputWordBufferCtl);

            // Called after all four buffer controls are in the list, so a subclass can insert
            // ahead of them or append after them.
            AddEditControls(list);

            return list;
        }

        protected virtual void AddEditControls(List<Control> list)
        {
            // No extra controls by default
        }
        #endregion
    }

    /// <summary>
    /// Holds the first register number and the composite format string used to show addresses for
    /// each of the four buffers.
    /// </summary>
    public class CcLinkBufferOffsets
    {
        /// <summary>
        /// Uses one register number for all four buffers, together with the default decimal format.
        /// </summary>
        public CcLinkBufferOffsets(Int32 all = 0)
            : this(all, all, all, all)
        {
        }

        /// <summary>
        /// Parameters run input bit, output bit, input word, output word. The format defaults to
        /// {0:d5}, five zero-padded decimal digits, so 7 formats as 00007.
        /// </summary>
        public CcLinkBufferOffsets(Int32 inputBit, Int32 outputBit, Int32 inputWord, Int32 outputWord)
            : this(inputBit, outputBit, inputWord, outputWord, "{0:d5}")
        {
        }

        /// <summary>
        /// The single format string is copied to all four format properties; the setters allow
        /// changing each one afterwards.
        /// </summary>
        public CcLinkBufferOffsets(Int32 inputBit, Int32 outputBit, Int32 inputWord, Int32 outputWord, String format)
        {
            this.InputBit = inputBit;
            this.OutputBit = outputBit;
            this.InputWord = inputWord;
            this.OutputWord = outputWord;
            this.InputBitFormat = format;
            this.OutputBitFormat = format;
            this.InputWordFormat = format;
            this.OutputWordFormat = format;
        }

        public Int32 InputBit { get; set; }
        public Int32 OutputBit { get; set; }
        public Int32 InputWord { get; set; }
        public Int32 OutputWord { get; set; }

        public String InputBitFormat { get; set; }
        public String OutputBitFormat { get; set; }
        public String InputWordFormat { get; set; }
        public String OutputWordFormat { get; set; }
    }
}
