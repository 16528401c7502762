using System;
using Cognex.Launcher.Sdk.InSight.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// The input and output lines of one I/O block (local, expansion, universal or Ethernet I/O) as
    /// the settings record carries them. The masks pick the lines that Inputs and Outputs show.
    /// </summary>
    [Serializable]
    internal abstract class SolmetorDiscreteIOLines : ICloneable
    {
        private const int MaxIONameLength = 16;
        // the fixed local I/O record always holds ten inputs and ten outputs
        private const int RecordLines = 10;

        private readonly SolmetorInputCollection mInputCollection = new SolmetorInputCollection();
        private readonly SolmetorOutputCollection mOutputCollection = new SolmetorOutputCollection();
        private readonly SolmetorDiscreteInputLine[] mInputs;
        private readonly SolmetorDiscreteOutputLine[] mOutputs;
        private int mInputMask;
        private int mOutputMask;
        private int mDelayType;

        internal SolmetorDiscreteIOLines(int maxInputs, int maxOutputs, SolmetorIOModule module)
        {
            mInputs = new SolmetorDiscreteInputLine[maxInputs];
            for (int i = 0; i < mInputs.Length; i++)
                mInputs[i] = new SolmetorDiscreteInputLine(i);
            mOutputs = new SolmetorDiscreteOutputLine[maxOutputs];
            for (int i = 0; i < mOutputs.Length; i++)
                mOutputs[i] = new SolmetorDiscreteOutputLine(i, module);
            InputMask = 0xFF;
            OutputMask = 0xFF;
        }

        internal SolmetorDiscreteIOLines(SolmetorDiscreteIOLines original)
        {
            if (original == null)
                throw new ArgumentNullException("original");
            mDelayType = original.mDelayType;
            mInputs = new SolmetorDiscreteInputLine[original.mInputs.Length];
            for (int i = 0; i < mInputs.Length; i++)
                mInputs[i] = new SolmetorDiscreteInputLine(original.mInputs[i]);
            mOutputs = new SolmetorDiscreteOutputLine[original.mOutputs.Length];
            for (int i = 0; i < mOutputs.Length; i++)
                mOutputs[i] = (SolmetorDiscreteOutputLine)original.mOutputs[i].Clone();
            InputMask = original.mInputMask;
            OutputMask = original.mOutputMask;
        }

        public abstract object Clone();

        public SolmetorInputCollection Inputs
        {
            get { return mInputCollection; }
        }

        public SolmetorOutputCollection Outputs
        {
            get { return mOutputCollection; }
        }

        /// <summary>
        /// Bit i shows input line i in Inputs; bits past the block's lines are ignored.
        /// </summary>
        internal int InputMask
        {
            get { return mInputMask; }
            set
            {
                mInputMask = value;
                mInputCollection.Clear();
                for (int i = 0; i < mInputs.Length; i++)
                    if ((value & (1 << i)) != 0)
                        mInputCollection.Add(mInputs[i]);
            }
        }

        /// <summary>
        /// Bit i shows output line i in Outputs; bits past the block's lines are ignored.
        /// </summary>
        internal int OutputMask
        {
            get { return mOutputMask; }
            set
            {
                mOutputMask = value;
                mOutputCollection.Clear();
                for (int i = 0; i < mOutputs.Length; i++)
                    if ((value & (1 << i)) != 0)
                        mOutputCollection.Add(mOutputs[i]);
            }
        }

        /// <summary>
        /// Reads the fixed record of ten lines: input signals, types and names, then output types,
        /// the delay type, output delays, pulse flags, pulse lengths and names.
        /// </summary>
        internal void ReadBinary(IspReader br)
        {
            int[] signals = new int[RecordLines];
            int[] inTypes = new int[RecordLines];
            string[] inNames = new string[RecordLines];
            br.FillIntBuff(signals, false);
            br.FillIntBuff(inTypes, false);
            br.FillStringBuff(inNames, MaxIONameLength);

            int[] outTypes = new int[RecordLines];
            int[] delays = new int[RecordLines];
            bool[] pulses = new bool[RecordLines];
            int[] lengths = new int[RecordLines];
            string[] outNames = new string[RecordLines];
            br.FillIntBuff(outTypes, false);
            mDelayType = br.ReadInt32();
            br.FillIntBuff(delays, false);
            br.FillBoolBuff(pulses);
            br.FillIntBuff(lengths, false);
            br.FillStringBuff(outNames, MaxIONameLength);

            for (int i = 0; i < mInputs.Length && i < RecordLines; i++)
                mInputs[i].SetAll(inNames[i], (SolmetorInputType)inTypes[i], (SolmetorInputSignal)signals[i]);
            for (int i = 0; i < mOutputs.Length && i < RecordLines; i++)
                mOutputs[i].SetAll(outNames[i], (SolmetorOutputType)outTypes[i], (uint)delays[i], pulses[i], lengths[i]);
        }

        /// <summary>
        /// Reads the parameter record of line i; a line the block lacks is read and dropped.
        /// </summary>
        internal void ReadBinaryParam(IspReader br, int i)
        {
            br.ReadInt32(); // direction, tri-colour flags, reserved
            int signal = br.ReadInt32();
            int inType = br.ReadInt32();
            string inName = br.ReadString(MaxIONameLength);
            int outType = br.ReadInt32();
            int delay = br.ReadInt32();
            bool pulse = (br.ReadInt32() & 1) != 0;
            int length = br.ReadInt32();
            string outName = br.ReadString(MaxIONameLength);

            if (i >= 0 && i < mInputs.Length)
                mInputs[i].SetAll(inName, (SolmetorInputType)inType, (SolmetorInputSignal)signal);
            if (i >= 0 && i < mOutputs.Length)
                mOutputs[i].SetAll(outName, (SolmetorOutputType)outType, (uint)delay, pulse, length);
        }

        internal void Initialize(SolmetorSettings parentSettings)
        {
            foreach (SolmetorDiscreteOutputLine output in mOutputs)
                output.Initialize(parentSettings.HardwareStrobeSupported, parentSettings.ModelNumber, parentSettings);
        }

        /// <summary>
        /// Applies the capability flags the device reports per output line, under one mask.
        /// </summary>
        internal void SetIOFlags(int[] flags, int mask, SolmetorSettings settings)
        {
            for (int i = 0; i < flags.Length && i < mOutputs.Length; i++)
                mOutputs[i].SetFlags((SolmetorDioFlags)flags[i], (SolmetorDioFlags)mask, settings);
        }

        /// <summary>
        /// Moves the output lines to another module (the inputs keep theirs).
        /// </summary>
        internal void UpdateModule(SolmetorIOModule module, SolmetorSettings settings)
        {
            foreach (SolmetorDiscreteOutputLine output in mOutputs)
                output.SetModule(module, settings);
        }
    }

    /// <summary>The local input and output lines: ten of each, on the standard module.</summary>
    [Serializable]
    internal sealed class SolmetorLocalIOSettings : SolmetorDiscreteIOLines
    {
        internal SolmetorLocalIOSettings() : base(10, 10, SolmetorIOModule.CIO_Standard) { }
        internal SolmetorLocalIOSettings(SolmetorLocalIOSettings original) : base(original) { }
        public override object Clone() { return new SolmetorLocalIOSettings(this); }
    }

    /// <summary>An expansion (or Ethernet) I/O block: twelve inputs and fourteen outputs on the given module.</summary>
    [Serializable]
    internal sealed class SolmetorExpansionIOSettings : SolmetorDiscreteIOLines
    {
        internal SolmetorExpansionIOSettings(SolmetorIOModule ioModule) : base(12, 14, ioModule) { }
        internal SolmetorExpansionIOSettings(SolmetorExpansionIOSettings original) : base(original) { }
        public override object Clone() { return new SolmetorExpansionIOSettings(this); }
    }

    /// <summary>The universal I/O block: ten inputs and twelve outputs on the CIO_1400 module.</summary>
    [Serializable]
    internal sealed class SolmetorUniversalIOSettings : SolmetorDiscreteIOLines
    {
        internal SolmetorUniversalIOSettings() : base(10, 12, SolmetorIOModule.CIO_1400) { }
        internal SolmetorUniversalIOSettings(SolmetorUniversalIOSettings original) : base(original) { }
        public override object Clone() { return new SolmetorUniversalIOSettings(this); }
    }

    /// <summary>The input lines an I/O block shows.</summary>
    [Serializable]
    internal sealed class SolmetorInputCollection : System.Collections.Generic.List<SolmetorDiscreteInputLine>
    {
        internal SolmetorDiscreteInputLine[] Items { get { return ToArray(); } }
    }

    /// <summary>The output lines an I/O block shows.</summary>
    [Serializable]
    internal sealed class SolmetorOutputCollection : System.Collections.Generic.List<SolmetorDiscreteOutputLine>
    {
        internal SolmetorDiscreteOutputLine[] Items { get { return ToArray(); } }
    }
}
