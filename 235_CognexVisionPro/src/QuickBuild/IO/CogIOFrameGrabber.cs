// Stand-in for the frame grabbers' discrete I/O (a device): no file held these classes. It keeps each
// line's set-up (status, enabled, polarity, pulse width, alias); Open throws as with the board missing,
// so no line is ever driven or read.
using System;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.IO
{
    [Serializable]
    public abstract class CogIOFrameGrabber : CogIODiscreteDevice
    {
        private readonly int _lineCount;
        private readonly CogIOLineStatus[] _inStatus;
        private readonly CogIOLineStatus[] _outStatus;
        private readonly bool[] _inEnabled;
        private readonly bool[] _outEnabled;
        private readonly int[] _pulseWidths;
        private readonly CogIOLinePolarity[] _inPolarities;
        private readonly CogIOLinePolarity[] _outPolarities;
        private readonly string[] _inAliases;
        private readonly string[] _outAliases;
        private CogIOFrameGrabberConfigType _ioConfig;
        [NonSerialized] private InputDelegateFn[] _inputDelegates;
        [NonSerialized] private bool[] _callDelegates;
        [NonSerialized] private bool _monitorInputs;

        protected CogIOFrameGrabber(string deviceName, int deviceIndex, int lineCount) : base(deviceName, deviceIndex)
        {
            _lineCount = lineCount;
            _inStatus = new CogIOLineStatus[lineCount];
            _outStatus = new CogIOLineStatus[lineCount];
            _inEnabled = new bool[lineCount];
            _outEnabled = new bool[lineCount];
            _pulseWidths = new int[lineCount];
            _inPolarities = new CogIOLinePolarity[lineCount];
            _outPolarities = new CogIOLinePolarity[lineCount];
            _inAliases = new string[lineCount];
            _outAliases = new string[lineCount];
            for (int i = 0; i < lineCount; i++)
            {
                _inStatus[i] = _outStatus[i] = CogIOLineStatus.Uninitialized;
                _pulseWidths[i] = 1;
            }
            writeActivityCounter = new int[lineCount];
        }

        protected CogIOFrameGrabber(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public int NumLines
        {
            get { return _lineCount; }
        }

        // The line counts the quick build's I/O pages (240) number their rows by: every line here keeps an input
        // and an output set-up, so all are bidirectional, numbered from 0; which side asks (the flag) changes nothing.
        public int GetBiDirectionalLineCount(bool output) { return _lineCount; }
        public int GetInputLineCount(bool output) { return 0; }
        public int GetOutputLineCount(bool output) { return 0; }
        public int GetStartingIOLine { get { return 0; } }

        // Whether a line is wired to a camera's strobe or trigger: this stand-in models general-purpose lines only
        // (no camera is attached), so none is; the pages then give every line the plain editor.
        public bool CanBeStrobeLine(int line) { CheckLine(line); return false; }
        public bool CanBeTriggerLine(int line) { CheckLine(line); return false; }

        public CogIOFrameGrabberConfigType IOConfig
        {
            get { return _ioConfig; }
            set
            {
                _ioConfig = value;
                OnChanged(SfNextSf);
            }
        }

        // Boards whose lines are either input or output report the same status for both directions.
        public CogIOLineStatus GetLineStatus(int line)
        {
            return GetLineStatus(line, _inStatus[CheckLine(line)] != CogIOLineStatus.Uninitialized);
        }

        public CogIOLineStatus GetLineStatus(int line, bool input)
        {
            return input ? _inStatus[CheckLine(line)] : _outStatus[CheckLine(line)];
        }

        public void SetInputLine(int line)
        {
            _inStatus[CheckLine(line)] = CogIOLineStatus.SimpleDigitalInput;
            _inEnabled[line] = true;
            OnChanged(SfNextSf);
        }

        public void SetOutputLine(int line)
        {
            _outStatus[CheckLine(line)] = CogIOLineStatus.GeneralOutput;
            _outEnabled[line] = true;
            OnChanged(SfNextSf);
        }

        public void EnableLine(int line, bool enable)
        {
            EnableLine(line, enable, _inStatus[CheckLine(line)] != CogIOLineStatus.Uninitialized);
        }

        public void EnableLine(int line, bool enable, bool input)
        {
            if (input)
                _inEnabled[CheckLine(line)] = enable;
            else
                _outEnabled[CheckLine(line)] = enable;
            OnChanged(SfNextSf);
        }

        public bool GetLineEnabled(int line, bool input)
        {
            return input ? _inEnabled[CheckLine(line)] : _outEnabled[CheckLine(line)];
        }

        public int GetLinePulseWidth(int line)
        {
            return _pulseWidths[CheckLine(line)];
        }

        public int GetLinePulseWidth(int line, bool input)
        {
            return GetLinePulseWidth(line);
        }

        public void SetLinePulseWidth(int line, int pulseWidth)
        {
            if (pulseWidth < 1)
                throw new ArgumentOutOfRangeException("pulseWidth");
            _pulseWidths[CheckLine(line)] = pulseWidth;
            OnChanged(SfNextSf);
        }

        /// <summary>One pulse width a line, as GetLinePulseWidth(line, input) reads it.</summary>
        public void SetLinePulseWidth(int line, int pulseWidth, bool input)
        {
            SetLinePulseWidth(line, pulseWidth);
        }

        public override CogIOLinePolarity GetLinePolarity(int line, bool input)
        {
            return input ? _inPolarities[CheckLine(line)] : _outPolarities[CheckLine(line)];
        }

        public override void SetLinePolarity(int line, CogIOLinePolarity polarity, bool input)
        {
            if (input)
                _inPolarities[CheckLine(line)] = polarity;
            else
                _outPolarities[CheckLine(line)] = polarity;
            OnChanged(SfNextSf);
        }

        /// <summary>The configuration's name as the I/O pages list it.</summary>
        public static string GetStringFromIOConfigType(CogIOFrameGrabberConfigType config)
        {
            return config.ToString();
        }

        /// <summary>The configuration a listed name stands for; Undefined for a name that is none.</summary>
        public static CogIOFrameGrabberConfigType GetIOConfigTypeFromString(string name)
        {
            CogIOFrameGrabberConfigType config;
            return Enum.TryParse(name, out config) ? config : CogIOFrameGrabberConfigType.Undefined;
        }

        /// <summary>The configuration the driver's settings file gives the board: no driver is installed here, so
        /// none is given (NotSupported, which the pages show as a missing configuration).</summary>
        public static CogIOFrameGrabberConfigType GetIOConfigFromVisionProINI(string deviceName, int deviceIndex)
        {
            return CogIOFrameGrabberConfigType.NotSupported;
        }

        /// <summary>Grabbers whose lines are not split into inputs and outputs take the line alone: both sides get it.</summary>
        public void SetLinePolarity(int line, CogIOLinePolarity polarity)
        {
            SetLinePolarity(line, polarity, true);
            SetLinePolarity(line, polarity, false);
        }

        /// <summary>The polarity of a line that is not split into input and output (both sides have it; the input side is read).</summary>
        public CogIOLinePolarity GetLinePolarity(int line)
        {
            return GetLinePolarity(line, true);
        }

        public string GetLineAlias(int line, bool input)
        {
            return (input ? _inAliases[CheckLine(line)] : _outAliases[CheckLine(line)]) ?? "";
        }

        /// <summary>The alias of a line that is not split into input and output (both sides get it).</summary>
        public void SetLineAlias(int line, string alias)
        {
            SetLineAlias(line, alias, true);
            SetLineAlias(line, alias, false);
        }

        public void SetLineAlias(int line, string alias, bool input)
        {
            if (input)
                _inAliases[CheckLine(line)] = alias;
            else
                _outAliases[CheckLine(line)] = alias;
            OnChanged(SfNextSf);
        }

        public override bool IsDeviceOpen
        {
            get { return false; }
        }

        /// <summary>No frame grabber I/O is driven here: the device cannot open, as with the board missing.</summary>
        public override void Open()
        {
            throw new CogIOMissingFrameGrabberException(DeviceName);
        }

        // Nothing was opened, so nothing is released.
        public override void Close()
        {
        }

        public override void Write(CogIOOutputData writeData)
        {
            CogIODiscreteData data = writeData as CogIODiscreteData;
            if (data != null)
            {
                foreach (CogIODiscreteDataItem item in data.DataList)
                    SetValue(item.Line, item.Value);
                return;
            }
            CogIOPulseData pulse = writeData as CogIOPulseData;
            if (pulse == null)
                throw new ArgumentException("writeData");
            SetValue(pulse.Line, true);
            Thread.Sleep(GetLinePulseWidth(pulse.Line));
            SetValue(pulse.Line, false);
        }

        public override void SetValue(int line, bool value)
        {
            CheckLine(line);
            throw new CogIOWriteFailureException(DeviceName);
        }

        public override bool IsInputAsserted(int line)
        {
            CheckLine(line);
            throw new CogIOMissingFrameGrabberException(DeviceName);
        }

        public override bool MonitorInputs
        {
            get { return _monitorInputs; }
            set { _monitorInputs = value; }
        }

        protected override InputDelegateFn GetInputDelegate(int line)
        {
            CheckLine(line);
            return _inputDelegates == null ? null : _inputDelegates[line];
        }

        protected override void SetInputDelegate(int line, InputDelegateFn func)
        {
            CheckLine(line);
            if (_inputDelegates == null)
                _inputDelegates = new InputDelegateFn[_lineCount];
            _inputDelegates[line] = func;
            SetCallDelegate(line, func != null);
        }

        protected override bool GetCallDelegate(int line)
        {
            CheckLine(line);
            return _callDelegates != null && _callDelegates[line];
        }

        protected override void SetCallDelegate(int line, bool callit)
        {
            CheckLine(line);
            if (_callDelegates == null)
                _callDelegates = new bool[_lineCount];
            _callDelegates[line] = callit;
        }

        private int CheckLine(int line)
        {
            if (line < 0 || line >= _lineCount)
                throw new ArgumentOutOfRangeException("line");
            return line;
        }
    }

    /// <summary>The I/O of the 8501, 8511 and 8511e frame grabbers.</summary>
    [Serializable]
    public class CogIO8501 : CogIOFrameGrabber
    {
        public CogIO8501(string deviceName, int deviceIndex) : base(deviceName, deviceIndex, 8) { }
        protected CogIO8501(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>The I/O of the 8500Le frame grabber.</summary>
    [Serializable]
    public class CogIO8500Le : CogIOFrameGrabber
    {
        public CogIO8500Le(string deviceName, int deviceIndex) : base(deviceName, deviceIndex, 8) { }
        protected CogIO8500Le(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>The I/O of the 8504, 8504e, 8514 and 8514e frame grabbers.</summary>
    [Serializable]
    public class CogIO8504 : CogIOFrameGrabber
    {
        public CogIO8504(string deviceName, int deviceIndex) : base(deviceName, deviceIndex, 16) { }
        protected CogIO8504(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>The I/O of the 8601, 8602 and 8602e frame grabbers, whose lines have an input and an output side each.</summary>
    [Serializable]
    public class CogIO8600 : CogIOFrameGrabber
    {
        public CogIO8600(string deviceName, int deviceIndex) : base(deviceName, deviceIndex, 16) { }
        protected CogIO8600(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
