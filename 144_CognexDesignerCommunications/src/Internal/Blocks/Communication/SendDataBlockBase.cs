// Base of the blocks that write their "Data" input to a communication device (parts 214 and 043 derive from it;
// no part holds it).
using System;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Communications.Internal.Blocks.Communication
{
    public abstract class SendDataBlockBase : CommunicationBlockBase
    {
        public const string DataPinName = "Data";

        protected SendDataBlockBase()
            : this(null)
        {
        }

        protected SendDataBlockBase(IRegister register)
            : base(register)
        {
            this.CreateInputPin(DataPinName, this.PinType);
        }

        /// <summary>byte[] for byte messages, else string.</summary>
        protected Type PinType => this.DataType == MessageType.ByteArray ? typeof(byte[]) : typeof(string);

        protected override void OnSelectedDeviceChanged(ICommunicationDevice oldValue, ICommunicationDevice newValue)
        {
        }

        protected override void OnDataTypeChanged()
        {
            if (this.Inputs.ContainsKey(DataPinName))
                this.Inputs[DataPinName].Type = this.PinType;
        }
    }
}
