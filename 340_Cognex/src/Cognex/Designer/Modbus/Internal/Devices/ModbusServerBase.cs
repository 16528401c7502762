using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Modbus.Internal.Devices.Adapters;
using Cognex.Designer.Modbus.Internal.Helpers;

namespace Cognex.Designer.Modbus.Internal.Devices
{
    /// <summary>
    /// A Modbus server device: holds the four data tables (coils, discrete inputs, input and
    /// holding registers) that remote clients read and write, that the tag associations (TagAssociation)
    /// map to tags. No part held it; written from its callers (TagAssociation, the IDE).
    /// </summary>
    public abstract class ModbusServerBase : ApplicationComponent
    {
        private const int TableSize = 65536;
        private readonly bool[] coils = new bool[TableSize];
        private readonly bool[] discreteInputs = new bool[TableSize];
        private readonly short[] inputRegisters = new short[TableSize];
        private readonly short[] holdingRegisters = new short[TableSize];

        /// <summary>Raised after a remote client's write request changed the tables.</summary>
        public event EventHandler<ModbusFunctionEventArgs> WriteRequestCompleted;

        public Guid DeviceId { get; } = Guid.NewGuid();

        public string Name => this.GetHandleNameSafe();

        public abstract bool IsConnected { get; }

        public Endianness Endianness { get; set; }

        public bool ByteSwapping { get; set; }

        private List<TagAssociation> tagAssociations = new List<TagAssociation>();

        /// <summary>The tags mapped to the tables; saved with the server.</summary>
        [Saved]
        public IEnumerable<TagAssociation> TagAssociations
        {
            get { return this.tagAssociations; }
            set
            {
                this.tagAssociations = new List<TagAssociation>();
                foreach (TagAssociation association in value ?? new TagAssociation[0])
                {
                    this.AddAssociation(association);
                }
            }
        }

        /// <summary>Maps a tag to the tables: the association takes this server as its parent.</summary>
        public void AddAssociation(TagAssociation association)
        {
            this.tagAssociations.Add(association);
            association.Parent = this;
        }

        /// <summary>Unmaps a tag: the association lets go of this server and its tag.</summary>
        public void RemoveAssociation(TagAssociation association)
        {
            if (this.tagAssociations.Remove(association))
            {
                association.Disconnect();
            }
        }

        public bool[] ReadBits(ModbusIOType ioType, int startingAddress, int count)
        {
            lock (this.coils)
            {
                bool[] values = new bool[count];
                Array.Copy(this.BitTable(ioType), startingAddress, values, 0, count);
                return values;
            }
        }

        public short[] ReadData(ModbusIOType ioType, int startingAddress, int count)
        {
            lock (this.coils)
            {
                short[] values = new short[count];
                Array.Copy(this.RegisterTable(ioType), startingAddress, values, 0, count);
                return values;
            }
        }

        /// <summary>
        /// Writes bits into a table; a write from a tag (fromTag) raises no WriteRequestCompleted,
        /// so a tag is not written back from its own write.
        /// </summary>
        public void WriteBits(ModbusIOType ioType, int startingAddress, bool[] values, bool fromTag)
        {
            lock (this.coils)
            {
                Array.Copy(values, 0, this.BitTable(ioType), startingAddress, values.Length);
            }

            if (!fromTag)
            {
                this.OnWriteRequestCompleted(new ModbusFunctionEventArgs { Address = startingAddress, Count = values.Length, IOType = ioType, Values = values });
            }
        }

        public void WriteData(ModbusIOType ioType, int startingAddress, short[] values, bool fromTag)
        {
            lock (this.coils)
            {
                Array.Copy(values, 0, this.RegisterTable(ioType), startingAddress, values.Length);
            }

            if (!fromTag)
            {
                this.OnWriteRequestCompleted(new ModbusFunctionEventArgs { Address = startingAddress, Count = values.Length, IOType = ioType, Values = values });
            }
        }

        protected void OnWriteRequestCompleted(ModbusFunctionEventArgs e)
        {
            this.WriteRequestCompleted?.Invoke(this, e);
        }

        /// <summary>
        /// Answers one request PDU (function code and data) with the answer PDU; an unknown function
        /// gets exception 1, an address range outside the tables exception 2.
        /// </summary>
        protected byte[] ProcessRequest(byte[] pdu)
        {
            byte function = pdu[0];
            int address = (pdu[1] << 8) | pdu[2];
            int value = (pdu[3] << 8) | pdu[4];
            try
            {
                switch (function)
                {
                    case 1:
                    case 2:
                    {
                        bool[] bits = this.ReadBits(function == 1 ? ModbusIOType.Coils : ModbusIOType.DiscreteInputs, address, value);
                        byte[] packed = ModbusTcpClientAdapter.PackBits(bits);
                        return Concat(new[] { function, (byte)packed.Length }, packed);
                    }

                    case 3:
                    case 4:
                    {
                        short[] registers = this.ReadData(function == 3 ? ModbusIOType.HoldingRegisters : ModbusIOType.InputRegisters, address, value);
                        byte[] answer = new byte[2 + registers.Length * 2];
                        answer[0] = function;
                        answer[1] = (byte)(registers.Length * 2);
                        for (int i = 0; i < registers.Length; i++)
                        {
                            answer[2 + i * 2] = (byte)(registers[i] >> 8);
                            answer[3 + i * 2] = (byte)registers[i];
                        }

                        return answer;
                    }

                    case 5:
                        this.WriteBits(ModbusIOType.Coils, address, new[] { value == 0xFF00 }, false);
                        return pdu;

                    case 6:
                        this.WriteData(ModbusIOType.HoldingRegisters, address, new[] { (short)value }, false);
                        return pdu;

                    case 15:
                    {
                        bool[] bits = new bool[value];
                        for (int i = 0; i < value; i++)
                        {
                            bits[i] = (pdu[6 + i / 8] & (1 << (i % 8))) != 0;
                        }

                        this.WriteBits(ModbusIOType.Coils, address, bits, false);
                        return new[] { function, pdu[1], pdu[2], pdu[3], pdu[4] };
                    }

                    case 16:
                    {
                        short[] registers = new short[value];
                        for (int i = 0; i < value; i++)
                        {
                            registers[i] = (short)((pdu[6 + i * 2] << 8) | pdu[7 + i * 2]);
                        }

                        this.WriteData(ModbusIOType.HoldingRegisters, address, registers, false);
                        return new[] { function, pdu[1], pdu[2], pdu[3], pdu[4] };
                    }

                    default:
                        return new[] { (byte)(function | 0x80), (byte)1 };
                }
            }
            catch (ArgumentException)
            {
                return new[] { (byte)(function | 0x80), (byte)2 };
            }
        }

        private bool[] BitTable(ModbusIOType ioType)
        {
            return ioType == ModbusIOType.Coils ? this.coils : ioType == ModbusIOType.DiscreteInputs ? this.discreteInputs : throw new ArgumentException($"{ioType} holds registers, not bits.");
        }

        private short[] RegisterTable(ModbusIOType ioType)
        {
            return ioType == ModbusIOType.HoldingRegisters ? this.holdingRegisters : ioType == ModbusIOType.InputRegisters ? this.inputRegisters : throw new ArgumentException($"{ioType} holds bits, not registers.");
        }

        private static byte[] Concat(byte[] first, byte[] second)
        {
            byte[] all = new byte[first.Length + second.Length];
            first.CopyTo(all, 0);
            second.CopyTo(all, first.Length);
            return all;
        }
    }
}
