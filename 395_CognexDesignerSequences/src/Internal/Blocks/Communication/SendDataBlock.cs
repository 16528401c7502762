/*
 * Sends the value on the block's single Data input pin through the communication device from the
 * base class. The value goes out as text with the block's Encoding or as raw bytes, depending on
 * DataType. Changing DataType rebuilds that pin so its type matches the cast ExecuteSequence
 * applies. Every rejected case ends in an InvalidOperationException: a missing or disconnected
 * device, null data, or a false result from the device.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Communication
{
    using System;
    using System.ComponentModel;
    using System.Text;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
    using CategoryAttribute = Cognex.Designer.Core.CategoryAttribute; // System.ComponentModel has one of the same name
    using DescriptionAttribute = Cognex.Designer.Core.DescriptionAttribute;
    using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

    [TypeName("SendDataBlock")]
    [Description("Sending a byte array or a string via TCP/IP or COM protocol.")]
    [Category("Communication.COM and TCP/IP")]
    [DisplayName("Send Data")]
    [FixedPinConfiguration]
    public class SendDataBlock : CommunicationBlockBase
    {
        protected override void ExecuteSequence()
        {
            // Device is read once into a local, so the null check, the connection check and the
            // send all act on the same object.
            ICommunicationDevice deviceStub = Device;

            if (deviceStub == null)
            {
                throw new InvalidOperationException("Communication device not found.");
            }

            if (!deviceStub.IsConnected)
            {
                throw new InvalidOperationException("The device is not in connected state.");
            }

            // ManageControls adds the Data pin, typed string or byte[] to match the casts below. A
            // value of any other type makes a cast throw InvalidCastException instead of one of
            // the messages here.
            object data = Inputs["Data"].Value;

            if (data == null)
            {
                throw new InvalidOperationException("No data to send.");
            }

            // This stays false when DataType is neither String nor ByteArray, so such a type ends
            // in the failure exception below rather than silently sending nothing.
            bool isSuccessful = false;

            if (DataType == MessageType.String)
            {
                isSuccessful = deviceStub.SendText((string)data, Encoding);
            }
            else if (DataType == MessageType.ByteArray)
            {
                isSuccessful = deviceStub.SendData((byte[])data);
            }

            // A false return from SendText or SendData becomes an exception, so a sequence never
            // sees a send that did not succeed.
            if (!isSuccessful)
            {
                throw new InvalidOperationException("Something goes wrong in the attempt of sending the data.");
            }
        }

        protected override void OnSelectedDeviceChanged(ICommunicationDevice oldValue, ICommunicationDevice newValue)
        {
        }

        protected override void OnDataTypeChanged()
        {
            // Rebuilding the pins here keeps the Data pin's type in step with the branch
            // ExecuteSequence takes.
            this.ManageControls();
        }

        private void ManageControls()
        {
            // Remove all existing controls
            Inputs.Clear();

            // Every DataType other than String gets a byte[] pin, including any type that
            // ExecuteSequence then rejects.
            if (DataType == MessageType.String)
            {
                this.Inputs.Add(
                    "Data",
                    new Pin
                        {
                                Index = 0,
                                IsInput = true,
                                Name = "Data",
                                Parent = this,
                                Type = typeof(string)
                        });
            }
            else
            {
                this.Inputs.Add(
                    "Data",
                    new Pin
                        {
                                Index = 0,
                                IsInput = true,
                                Name = "Data",
                                Parent = this,
                                Type = typeof(byte[])
                        });
            }

            // This is raised once, after the clear and the add, so the new layout is reported with
            // the single Data pin at index 0.
            Inputs.NotifyPinOrderChanged();
        }
    }
}
