// Base of the blocks that read a communication device's received data into their "Data" output (parts 214 and
// 043 derive from it; no part holds it).
using System;
using System.Threading;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Communications.Internal.Blocks.Communication
{
    public abstract class ReceiveDataBlockBase : CommunicationBlockBase
    {
        public const string DataPinName = "Data";
        private ReceiveBlockRunMode _runMode = ReceiveBlockRunMode.NoWait;
        private ConsumeType _consumeType = ConsumeType.OneBuffer;
        private int _timeout = 1000;

        protected ReceiveDataBlockBase()
            : this(null)
        {
        }

        protected ReceiveDataBlockBase(IRegister register)
            : base(register)
        {
            this.CreateOutputPin(DataPinName, this.PinType);
        }

        /// <summary>Set by the selected device's DataReceived event; the waiting run mode resets and waits on it.</summary>
        protected ManualResetEvent DataReceivedEvent { get; } = new ManualResetEvent(false);

        [Saved]
        [BlockProperty(default(ConfigurationOption), default(ConfigurationOption))]
        [Order(3)]
        public ReceiveBlockRunMode RunMode
        {
            get => this._runMode;
            set
            {
                if (this._runMode == value) return;
                this._runMode = value;
                this.OnPropertyChanged(() => this.RunMode);
            }
        }

        [Saved]
        [BlockProperty(default(ConfigurationOption), default(ConfigurationOption))]
        [Order(4)]
        public ConsumeType ConsumeType
        {
            get => this._consumeType;
            set
            {
                if (this._consumeType == value) return;
                this._consumeType = value;
                this.OnPropertyChanged(() => this.ConsumeType);
            }
        }

        /// <summary>Milliseconds the waiting run mode waits for data.</summary>
        [Saved]
        [BlockProperty(default(ConfigurationOption), default(ConfigurationOption))]
        [Order(5)]
        public int Timeout
        {
            get => this._timeout;
            set
            {
                if (this._timeout == value) return;
                this._timeout = value;
                this.OnPropertyChanged(() => this.Timeout);
            }
        }

        /// <summary>byte[] for byte messages, else string.</summary>
        protected Type PinType => this.DataType == MessageType.ByteArray ? typeof(byte[]) : typeof(string);

        protected override void OnSelectedDeviceChanged(ICommunicationDevice oldValue, ICommunicationDevice newValue)
        {
            if (oldValue != null)
                oldValue.DataReceived -= this.OnDeviceDataReceived;
            if (newValue != null)
                newValue.DataReceived += this.OnDeviceDataReceived;
        }

        protected override void OnDataTypeChanged()
        {
            if (this.Outputs.ContainsKey(DataPinName))
                this.Outputs[DataPinName].Type = this.PinType;
        }

        private void OnDeviceDataReceived(object sender, EventArgs e)
        {
            this.DataReceivedEvent.Set();
        }
    }
}
