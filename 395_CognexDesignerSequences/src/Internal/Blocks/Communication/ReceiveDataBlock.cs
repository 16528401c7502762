/*
 * Reads data from the selected communication device when the sequence runs and puts it on a single
 * output pin, as a string or a byte array depending on the message type. Execution checks that a
 * device is selected and connected, then either reads at once or first waits for the device's
 * DataReceived event, up to the timeout. That event reaches the waiting code through a shared
 * auto-reset event. Changing the device moves the event subscription from the old device to the
 * new one, and changing the data type rebuilds the output pin so its type matches what the read
 * returns.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
using System;
using System.Threading;

namespace Cognex.Designer.Sequences.Internal.Blocks.Communication
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Receive message via TCP/ICP or COM protocol.
    /// </summary>
    [Category("Communication.COM and TCP/IP")]
    [Description("Receive byte array or string via TCP/IP or COM protocol.")]
    [TypeName("ReceiveDataBlock")]
    [DisplayName("Receive Data")]
    [FixedPinConfiguration]
    public class ReceiveDataBlock : CommunicationBlockBase
    {
        /// <summary>
        /// Set by the DataReceived handler and waited on by WaitAndReadData; because it
        /// auto-resets, each Set releases one wait.
        /// </summary>
        private readonly AutoResetEvent _autoResetEvent;
        private ConsumeType _consumeType;
        private ReceiveBlockRunMode _runMode;
        private int _timeout;

        /// <summary>
        /// Gets or sets consume mode for receive operation.
        /// </summary>
        [Category("Common")]
        [Order(6)]
        [DisplayName("Consume Mode")]
        [Saved]
        [BlockPropertyAttribute(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public ConsumeType ConsumeType
        {
            get { return _consumeType; }
            set
            {
                if (_consumeType == value)
                {
                    return;
                }
                _consumeType = value;
                OnPropertyChanged(() => ConsumeType);
            }
        }

        /// <summary>
        /// Gets or sets late arrival option.
        /// </summary>
        [Category("Common")]
        [Order(4)]
        [DisplayName("Run Mode")]
        [Saved]
        [BlockPropertyAttribute(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public ReceiveBlockRunMode RunMode
        {
            get { return _runMode; }
            set
            {
                if (_runMode == value)
                {
                    return;
                }
                _runMode = value;
                OnPropertyChanged(() => RunMode);
            }
        }

        /// <summary>
        /// Gets or sets the timeout in milliseconds.
        /// </summary>
        [Category("Common")]
        [DisplayName("Timeout (ms)")]
        [Saved]
        [Order(5)]
        [BlockPropertyAttribute(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public int Timeout
        {
            get { return _timeout; }
            set
            {
                if (_timeout == value)
                {
                    return;
                }
                _timeout = value;
                OnPropertyChanged(() => Timeout);
            }
        }

        /// <summary>
        /// Executing sequences in this block.
        /// </summary>
        protected override void ExecuteSequence()
        {
            var device = Device;
            if (device == null)
            {
                throw new InvalidOperationException(Resources.ValidationSelectedCommunicationDevice);
            }

            if (!device.IsConnected)
            {
                throw new InvalidOperationException(Resources.ValidationCommunicationDeviceNotConnected);
            }

            // Any run mode other than the two handled here leaves the output pin value unchanged.
            if (RunMode == ReceiveBlockRunMode.NoWait)
            {
                Outputs[Resources.OutputPin].Value = ReadData(device);
            }
            else if (RunMode == ReceiveBlockRunMode.WaitUntilDataReceived)
            {
                // Timeout is in milliseconds, so 500 waits at most half a second; WaitOne also
                // returns when the time runs out, and the read still runs afterwards.
                Outputs[Resources.OutputPin].Value = WaitAndReadData(device, TimeSpan.FromMilliseconds(Timeout));
            }
        }

        /// <summary>
        /// Method to call when device property changes.
        /// </summary>
        /// <param name="oldValue"> old value. </param>
        /// <param name="newValue"> new value. </param>
        protected override void OnSelectedDeviceChanged(ICommunicationDevice oldValue, ICommunicationDevice newValue)
        {
            if (oldValue != null)
            {
                oldValue.DataReceived -= EventHandler;
            }

            if (newValue != null)
            {
                newValue.DataReceived += EventHandler;
            }
            // Clears any signal raised by the previous device, so the next wait does not return at
            // once because of an event that belonged to the old device.
            _autoResetEvent.Reset();
        }

        /// <summary>
        /// Method to call when data type changes.
        /// </summary>
        protected override void OnDataTypeChanged()
        {
            CreateOutputPin();
        }

        /// <summary>
        /// Only signals the waiting thread; the actual read happens on the thread that runs
        /// ExecuteSequence.
        /// </summary>
        private void EventHandler(object sender, EventArgs e)
        {
            _autoResetEvent.Set();
        }

        private void CreateOutputPin()
        {
            // Clearing before adding makes sure the pin under Resources.OutputPin is replaced
            // rather than added a second time, so the block always has exactly one output.
            Outputs.Clear();
            Outputs.Add(Resources.OutputPin, new Pin
            {
                Index = 0,
                IsInput = false,
                Name = Resources.OutputPin,
                Parent = this,
                Type = DataType == MessageType.String ? typeof(string) : typeof(byte[])
            });
            Outputs.NotifyPinOrderChanged();
        }

        private object WaitAndReadData(ICommunicationDevice device, TimeSpan timeout)
        {
            // The Reset drops a stale signal left by earlier data. The second check catches data
            // that arrived between the first check and the Reset, whose signal the Reset would
            // have erased, so the code does not wait the full timeout for data already buffered.
            if (!device.HasBufferedData)
            {
                _autoResetEvent.Reset();
                if (!device.HasBufferedData)
                    _autoResetEvent.WaitOne(timeout);
            }
            return ReadData(device);
        }

        private object ReadData(ICommunicationDevice device)
        {
            object value;
            // Any consume type other than AllBuffers reads only the oldest buffer, leaving newer
            // buffers on the device for later runs.
            if (ConsumeType == ConsumeType.AllBuffers)
            {
                value = device.ReadAllData();
            }
            else
            {
                value = device.ReadOldestBuffer();
            }
            // Both read methods are treated as returning a byte array; any other runtime type
            // makes this cast throw InvalidCastException.
            var byteArray = (byte[]) value;
            if (DataType == MessageType.String)
            {
                // String mode decodes the bytes with the block's Encoding, matching the string pin
                // type set up in CreateOutputPin.
                return Encoding.GetString(byteArray);
            }
            return byteArray;
        }
    }
}
