using System;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.IO
{
    // The discrete I/O board of the measurement-computing family (24 lines in ports A, B, C low and
    // C high), which no file held: written from its callers (the device list, the discrete device
    // manager, the heartbeat), driving the board through CogMCBAPI.
    [Serializable]
    public class CogIOMCB : CogIODiscreteDevice
    {
        private const int LineCount = 24;
        private readonly CogIOMCBPortDirectionConstants[] _portDirections = new CogIOMCBPortDirectionConstants[4];
        private readonly bool[] _lineEnabled = new bool[LineCount];
        private readonly int[] _pulseWidths = new int[LineCount];
        private readonly CogIOLinePolarity[] _polarities = new CogIOLinePolarity[LineCount];
        private readonly string[] _aliases = new string[LineCount];
        private int _inputPollingPeriod = 10;
        [NonSerialized] private CogMCBAPIBase _api;
        [NonSerialized] private InputDelegateFn[] _inputDelegates;
        [NonSerialized] private bool[] _callDelegates;
        [NonSerialized] private bool[] _lastInputs;
        [NonSerialized] private Thread _pollThread;
        [NonSerialized] private volatile bool _monitorInputs;
        [NonSerialized] private readonly object _lock = new object();

        public CogIOMCB(string deviceName, int deviceIndex) : base(deviceName, deviceIndex)
        {
            for (int i = 0; i < LineCount; i++)
                _pulseWidths[i] = 1;
            writeActivityCounter = new int[LineCount];
        }

        protected CogIOMCB(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            writeActivityCounter = new int[LineCount];
        }

        /// <summary>True when board <paramref name="index"/> can be created through the board library the settings name.</summary>
        public static bool IsMCBPresent(int index)
        {
            try
            {
                return IsGalsarenBoardValid(CogMCBAPI.CreateGalsarenBoardSilently(index));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>True when the object the board library made is a board with a name.</summary>
        public static bool IsGalsarenBoardValid(object board)
        {
            return board != null && board.GetType().GetProperty("BoardName") != null;
        }

        public int NumLines
        {
            get { return LineCount; }
        }

        public int InputPollingPeriod
        {
            get { return _inputPollingPeriod; }
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("InputPollingPeriod");
                _inputPollingPeriod = value;
            }
        }

        /// <summary>Ports A and B hold 8 lines each, C low and C high 4 each.</summary>
        public CogIOMCBPortNumberConstants GetPortFromLine(int line)
        {
            CheckLine(line);
            if (line < 8)
                return CogIOMCBPortNumberConstants.PortA;
            if (line < 16)
                return CogIOMCBPortNumberConstants.PortB;
            return line < 20 ? CogIOMCBPortNumberConstants.PortCL : CogIOMCBPortNumberConstants.PortCH;
        }

        public CogIOMCBPortDirectionConstants GetPortDirection(CogIOMCBPortNumberConstants port)
        {
            return _portDirections[(int)port - (int)CogIOMCBPortNumberConstants.PortA];
        }

        public void SetPortDirection(CogIOMCBPortNumberConstants port, CogIOMCBPortDirectionConstants direction)
        {
            _portDirections[(int)port - (int)CogIOMCBPortNumberConstants.PortA] = direction;
            if (IsDeviceOpen && direction != CogIOMCBPortDirectionConstants.Uninitialized)
                _api.ConfigPort((long)port, (long)direction);
            OnChanged(SfNextSf);
        }

        public bool GetLineEnabled(int line)
        {
            CheckLine(line);
            return _lineEnabled[line];
        }

        public void SetLineEnabled(int line, bool enabled)
        {
            CheckLine(line);
            _lineEnabled[line] = enabled;
            OnChanged(SfNextSf);
        }

        public int GetLinePulseWidth(int line)
        {
            CheckLine(line);
            return _pulseWidths[line];
        }

        public void SetLinePulseWidth(int line, int pulseWidth)
        {
            CheckLine(line);
            if (pulseWidth < 1)
                throw new ArgumentOutOfRangeException("pulseWidth");
            _pulseWidths[line] = pulseWidth;
            OnChanged(SfNextSf);
        }

        public CogIOLinePolarity GetLinePolarity(int line)
        {
            CheckLine(line);
            return _polarities[line];
        }

        public void SetLinePolarity(int line, CogIOLinePolarity polarity)
        {
            CheckLine(line);
            _polarities[line] = polarity;
            OnChanged(SfNextSf);
        }

        // A line is input or output by its port's direction, so the direction argument is not needed.
        public override CogIOLinePolarity GetLinePolarity(int line, bool input)
        {
            return GetLinePolarity(line);
        }

        public override void SetLinePolarity(int line, CogIOLinePolarity polarity, bool input)
        {
            SetLinePolarity(line, polarity);
        }

        public string GetLineAlias(int line)
        {
            CheckLine(line);
            return _aliases[line] ?? "";
        }

        public void SetLineAlias(int line, string alias)
        {
            CheckLine(line);
            _aliases[line] = alias;
            OnChanged(SfNextSf);
        }

        public override bool IsDeviceOpen
        {
            get { return _api != null && _api.IsOpen; }
        }

        /// <summary>Opens the board and sets each configured port's direction on it.</summary>
        public override void Open()
        {
            if (IsDeviceOpen)
                return;
            CogMCBAPI api = new CogMCBAPI();
            api.Init(DeviceIndex);
            _api = api;
            foreach (CogIOMCBPortNumberConstants port in Enum.GetValues(typeof(CogIOMCBPortNumberConstants)))
                if (GetPortDirection(port) != CogIOMCBPortDirectionConstants.Uninitialized)
                    _api.ConfigPort((long)port, (long)GetPortDirection(port));
            OnChanged(SfIsDeviceOpen);
        }

        public override void Close()
        {
            MonitorInputs = false;
            if (_api != null)
                _api.Reset();
            _api = null;
            OnChanged(SfIsDeviceOpen);
        }

        /// <summary>Sets the listed lines (discrete data) or drives a line active for its pulse width (pulse data).</summary>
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

        /// <summary>Drives an output line; true is the active level the line's polarity names.</summary>
        public override void SetValue(int line, bool value)
        {
            CheckLine(line);
            if (!IsDeviceOpen)
                throw new InvalidOperationException(DeviceName);
            _api.BitOut(line, _polarities[line] == CogIOLinePolarity.HighToLow ? !value : value);
            NofityIOLineChanged(this, line, value);
        }

        public override bool IsInputAsserted(int line)
        {
            CheckLine(line);
            if (!IsDeviceOpen)
                throw new InvalidOperationException(DeviceName);
            bool high = _api.BitIn(line);
            return _polarities[line] == CogIOLinePolarity.HighToLow ? !high : high;
        }

        /// <summary>While true, a thread polls the enabled input lines and calls each line's delegate when it changes.</summary>
        public override bool MonitorInputs
        {
            get { return _monitorInputs; }
            set
            {
                lock (Lock)
                {
                    if (value == _monitorInputs)
                        return;
                    _monitorInputs = value;
                    if (value)
                    {
                        _pollThread = new Thread(PollInputs);
                        _pollThread.IsBackground = true;
                        _pollThread.Start();
                    }
                }
                if (!value && _pollThread != null && _pollThread != Thread.CurrentThread)
                    _pollThread.Join();
            }
        }

        private object Lock
        {
            get { return _lock ?? this; }
        }

        private void PollInputs()
        {
            while (_monitorInputs)
            {
                for (int line = 0; line < LineCount && _monitorInputs; line++)
                {
                    if (!_lineEnabled[line] || GetPortDirection(GetPortFromLine(line)) != CogIOMCBPortDirectionConstants.Input || !IsDeviceOpen)
                        continue;
                    bool asserted = IsInputAsserted(line);
                    bool[] last = LastInputs;
                    if (asserted == last[line])
                        continue;
                    last[line] = asserted;
                    InputDelegateFn fn = GetInputDelegate(line);
                    if (fn != null && GetCallDelegate(line))
                        fn(asserted);
                }
                Thread.Sleep(_inputPollingPeriod);
            }
        }

        private bool[] LastInputs
        {
            get { return _lastInputs ?? (_lastInputs = new bool[LineCount]); }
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
                _inputDelegates = new InputDelegateFn[LineCount];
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
                _callDelegates = new bool[LineCount];
            _callDelegates[line] = callit;
        }

        private static void CheckLine(int line)
        {
            if (line < 0 || line >= LineCount)
                throw new ArgumentOutOfRangeException("line");
        }
    }
}
