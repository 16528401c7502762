// Stands in for the ADS client library TwinCAT.Ads (the PLC vendor's, for its ADS protocol over its AMS router): the
// clients of both generations the parts call (TcAdsClient, AdsClient), their events, symbols, streams and sum commands.
// No ADS router runs here: a client keeps the address it is given, reading the state answers ClientPortNotOpen, and
// every call that would reach the PLC throws AdsErrorException with that code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TwinCAT.TypeSystem;

namespace TwinCAT
{
    public enum ConnectionState { None, Disconnected, Connected, Lost }

    public class ConnectionStateChangedEventArgs : EventArgs
    {
        public ConnectionStateChangedEventArgs(ConnectionState oldState, ConnectionState newState) { OldState = oldState; NewState = newState; }
        public ConnectionState OldState { get; }
        public ConnectionState NewState { get; }
    }
}

namespace TwinCAT.TypeSystem
{
    [Flags]
    public enum DataTypeCategory { Unknown = 0, Primitive = 1, Alias = 2, Enum = 4, Array = 8, Struct = 16, String = 32, Pointer = 64, Reference = 128 }

    public interface IDataType
    {
        string Name { get; }
        DataTypeCategory Category { get; }
        int ByteSize { get; }
    }

    public interface ISymbol
    {
        string InstanceName { get; }
        string InstancePath { get; }
        int Size { get; }
        int ByteSize { get; }
        IDataType DataType { get; }
        DataTypeCategory Category { get; }
        ISymbolCollection<ISymbol> SubSymbols { get; }
    }

    public interface ISymbolCollection<T> : IList<T> where T : ISymbol
    {
        T GetInstance(string instancePath);
        bool TryGetInstance(string instancePath, out T symbol);
    }

    public interface ISymbolServer
    {
        ISymbolCollection<ISymbol> Symbols { get; }
    }

    public interface ISymbolLoader : ISymbolServer
    {
    }
}

namespace TwinCAT.Ads
{
    /// <summary>ADS return codes (the ones the callers name, and the router's).</summary>
    public enum AdsErrorCode
    {
        NoError = 0,
        TargetPortNotFound = 6,
        TargetMachineNotFound = 7,
        DeviceSymbolNotFound = 1808,
        ClientPortNotOpen = 1864,
    }

    public enum AdsState { Invalid = 0, Idle = 1, Reset = 2, Init = 3, Start = 4, Run = 5, Stop = 6, Error = 11 }

    public enum AmsRouterState { Stop = 0, Start = 1, Removed = 2 }

    public enum AdsTransMode { None = 0, ClientCycle = 1, ClientOnChange = 2, Cyclic = 3, OnChange = 4 }

    public enum AdsDatatypeId
    {
        ADST_VOID = 0, ADST_INT16 = 2, ADST_INT32 = 3, ADST_REAL32 = 4, ADST_REAL64 = 5, ADST_INT8 = 16, ADST_UINT8 = 17,
        ADST_UINT16 = 18, ADST_UINT32 = 19, ADST_INT64 = 20, ADST_UINT64 = 21, ADST_STRING = 30, ADST_WSTRING = 31,
        ADST_REAL80 = 32, ADST_BIT = 33, ADST_BIGTYPE = 65,
    }

    public struct StateInfo
    {
        public StateInfo(AdsState adsState, short deviceState) { AdsState = adsState; DeviceState = deviceState; }
        public AdsState AdsState { get; set; }
        public short DeviceState { get; set; }
        public override string ToString() => AdsState + "/" + DeviceState;
    }

    public class AdsException : Exception
    {
        public AdsException(string message) : base(message) { }
        public AdsException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class AdsErrorException : AdsException
    {
        public AdsErrorException(string message, AdsErrorCode errorCode) : base(message + " (" + errorCode + ")") { ErrorCode = errorCode; }
        public AdsErrorCode ErrorCode { get; }
    }

    /// <summary>The notification buffer: a memory stream of a fixed length.</summary>
    public class AdsStream : MemoryStream
    {
        public AdsStream(int length) : base(new byte[length], 0, length, true, true) { }
    }

    /// <summary>Reads PLC values (little-endian, as ADS sends them) from a stream.</summary>
    public class AdsBinaryReader : BinaryReader
    {
        public AdsBinaryReader(Stream input) : base(input, Encoding.Default) { }

        /// <summary>A PLC STRING(len): len characters and a terminating zero; the text ends at the first zero.</summary>
        public string ReadPlcAnsiString(int len)
        {
            byte[] bytes = ReadBytes(len + 1);
            int end = Array.IndexOf(bytes, (byte)0);
            return Encoding.Default.GetString(bytes, 0, end < 0 ? bytes.Length : end);
        }
    }

    public class AdsStateChangedEventArgs : EventArgs
    {
        public AdsStateChangedEventArgs(StateInfo state) { State = state; }
        public StateInfo State { get; }
    }

    public class AmsRouterNotificationEventArgs : EventArgs
    {
        public AmsRouterNotificationEventArgs(AmsRouterState state) { State = state; }
        public AmsRouterState State { get; }
    }

    public class AdsNotificationEventArgs : EventArgs
    {
        public int NotificationHandle { get; set; }
        public uint Handle { get; set; }
        public AdsStream DataStream { get; set; }
        public int Offset { get; set; }
        public int Length { get; set; }
        public ReadOnlyMemory<byte> Data { get; set; }
        public object UserData { get; set; }
    }

    public class AdsNotificationErrorEventArgs : EventArgs
    {
        public AdsNotificationErrorEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
    }

    public class AdsNotificationExEventArgs : EventArgs
    {
        public int NotificationHandle { get; set; }
        public object Value { get; set; }
    }

    public class NotificationSettings
    {
        public NotificationSettings(AdsTransMode mode, TimeSpan cycleTime, TimeSpan maxDelay) { NotificationMode = mode; CycleTime = cycleTime; MaxDelay = maxDelay; }
        public AdsTransMode NotificationMode { get; }
        public TimeSpan CycleTime { get; }
        public TimeSpan MaxDelay { get; }
    }

    /// <summary>What both client generations share: the target's address and the router that is not there.</summary>
    public abstract class AdsConnectionBase : IDisposable
    {
        public string NetId { get; private set; } = "127.0.0.1.1.1";
        public int Port { get; private set; }
        public int Timeout { get; set; } = 5000;
        public bool IsConnected { get; private set; }

        public event EventHandler<AdsNotificationEventArgs> AdsNotification;
        public event EventHandler<AdsNotificationErrorEventArgs> AdsNotificationError;
        public event EventHandler<AdsNotificationExEventArgs> AdsNotificationEx;
        public event EventHandler<AdsStateChangedEventArgs> AdsStateChanged;

        public void Connect(int port) => Connect(NetId, port);

        public void Connect(string netId, int port)
        {
            NetId = netId;
            Port = port;
            IsConnected = true;
        }

        /// <summary>Reading the state needs the router: without one the answer is ClientPortNotOpen.</summary>
        public AdsErrorCode TryReadState(out StateInfo stateInfo)
        {
            stateInfo = new StateInfo(AdsState.Invalid, 0);
            return AdsErrorCode.ClientPortNotOpen;
        }

        internal Exception NoRouter() => new AdsErrorException("No ADS router to reach " + NetId + ":" + Port, AdsErrorCode.ClientPortNotOpen);

        public void DeleteDeviceNotification(int handle) => throw NoRouter();
        public void DeleteDeviceNotification(uint handle) => throw NoRouter();

        public void Dispose()
        {
            IsConnected = false;
            AdsNotification = null;
            AdsNotificationError = null;
            AdsNotificationEx = null;
            AdsStateChanged = null;
        }
    }

    /// <summary>The older client.</summary>
    public class TcAdsClient : AdsConnectionBase
    {
        public event EventHandler<AmsRouterNotificationEventArgs> AmsRouterNotification;

        public TcAdsSymbolInfoLoader CreateSymbolInfoLoader() => throw NoRouter();

        public int AddDeviceNotification(long indexGroup, long indexOffset, AdsStream dataStream, int offset, int length,
            AdsTransMode transMode, int cycleTime, int maxDelay, object userData) => throw NoRouter();

        public object ReadSymbol(ITcAdsSymbol symbol) => throw NoRouter();

        public void WriteSymbol(ITcAdsSymbol symbol, object value) => throw NoRouter();

    }

    /// <summary>The later client.</summary>
    public class AdsClient : AdsConnectionBase
    {
        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        public uint AddDeviceNotification(string symbolPath, int dataSize, NotificationSettings settings, object userData) => throw NoRouter();

        public object ReadSymbol(string symbolPath) => throw NoRouter();

        public void WriteValue(ISymbol symbol, object value) => throw NoRouter();

        public void WriteValue<T>(ISymbol symbol, T value) => throw NoRouter();

    }

    public interface ITcAdsSymbol
    {
        string Name { get; }
        string ShortName { get; }
        long IndexGroup { get; }
        long IndexOffset { get; }
        int Size { get; }
        AdsDatatypeId DataTypeId { get; }
    }

    public interface ITcAdsSymbol5 : ITcAdsSymbol
    {
        DataTypeCategory Category { get; }
    }

    public class AdsDatatypeArrayInfo
    {
        public AdsDatatypeArrayInfo(int lowerBound, int elements) { LowerBound = lowerBound; Elements = elements; }
        public int LowerBound { get; }
        public int Elements { get; }
    }

    /// <summary>One symbol of the PLC's symbol table, as the older client's loader reads it.</summary>
    public class TcAdsSymbolInfo : ITcAdsSymbol5
    {
        public string Name { get; set; }
        public string ShortName { get; set; }
        public long IndexGroup { get; set; }
        public long IndexOffset { get; set; }
        public int Size { get; set; }
        public AdsDatatypeId DataTypeId { get; set; }
        public DataTypeCategory Category { get; set; }
        public AdsDatatypeArrayInfo[] ArrayInfos { get; set; } = new AdsDatatypeArrayInfo[0];
        public int ArrayDimensions => ArrayInfos.Length;
        public TcAdsSymbolInfo Parent { get; set; }
        public TcAdsSymbolInfoCollection SubSymbols { get; } = new TcAdsSymbolInfoCollection();
    }

    public class TcAdsSymbolInfoCollection : List<TcAdsSymbolInfo>
    {
    }

    public class TcAdsSymbolInfoLoader
    {
        private readonly TcAdsSymbolInfoCollection symbols = new TcAdsSymbolInfoCollection();

        public TcAdsSymbolInfoCollection GetSymbols(bool forceReload) => symbols;

        public TcAdsSymbolInfo FindSymbol(string name) => symbols.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}

namespace TwinCAT.Ads.TypeSystem
{
    public class SymbolLoaderSettings
    {
        public static SymbolLoaderSettings Default { get; } = new SymbolLoaderSettings();
    }

    public static class SymbolLoaderFactory
    {
        /// <summary>Loading the symbols reads the PLC's symbol table, which needs the router.</summary>
        public static ISymbolLoader Create(TwinCAT.Ads.AdsConnectionBase connection, SymbolLoaderSettings settings) => throw connection.NoRouter();
    }
}

namespace TwinCAT.Ads.SumCommand
{
    /// <summary>Reads many symbols in one ADS request.</summary>
    public class SumSymbolRead
    {
        private readonly AdsConnectionBase connection;
        private readonly IList<ISymbol> symbols;

        public SumSymbolRead(AdsConnectionBase connection, IList<ISymbol> symbols) { this.connection = connection; this.symbols = symbols; }

        /// <summary>Without a router every symbol's read fails with ClientPortNotOpen.</summary>
        public AdsErrorCode TryRead(out object[] values, out AdsErrorCode[] returnCodes)
        {
            values = new object[symbols.Count];
            returnCodes = new AdsErrorCode[symbols.Count];
            for (int i = 0; i < returnCodes.Length; i++)
                returnCodes[i] = AdsErrorCode.ClientPortNotOpen;
            return AdsErrorCode.ClientPortNotOpen;
        }
    }

    /// <summary>Writes many symbols in one ADS request.</summary>
    public class SumSymbolWrite
    {
        private readonly AdsConnectionBase connection;
        private readonly IList<ISymbol> symbols;

        public SumSymbolWrite(AdsConnectionBase connection, IList<ISymbol> symbols) { this.connection = connection; this.symbols = symbols; }

        public AdsErrorCode TryWrite(object[] values, out AdsErrorCode[] returnCodes)
        {
            returnCodes = new AdsErrorCode[symbols.Count];
            for (int i = 0; i < returnCodes.Length; i++)
                returnCodes[i] = AdsErrorCode.ClientPortNotOpen;
            return AdsErrorCode.ClientPortNotOpen;
        }
    }
}
