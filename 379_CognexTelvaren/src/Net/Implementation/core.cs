namespace Cognex.Telvaren.Net.Implementation
{
	using Strings = Cognex.Telvaren.Common.Strings;
	using System;
	using System.Text;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Collections.Generic;
	using System.Threading;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Xml.Serialization;
	using Cognex.Telvaren.Core;
	using Cognex.Telvaren.Net.Implementation.Attributes;
	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.ComponentModel.Implementation;
	using Cognex.Telvaren.Exceptions;
	using Cognex.Telvaren.Platform;
	#region Exceptions
	/// <summary>
	/// The exception that is thrown when a CogNamer error exception occurs.
	/// </summary>
	[Serializable]
	public class TelvarenCogNamerException : TelvarenException
	{
		private TelvarenCogNamerErrorCode _errorCode;
		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenCogNamerException"/> class.
		/// </summary>
		public TelvarenCogNamerException() {
			// The parameterless form records Success, so ErrorNumber reads 0 unless the code was
			// set another way.
			_errorCode = TelvarenCogNamerErrorCode.Success;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenCogNamerException"/> class.
		/// </summary>
		public TelvarenCogNamerException(TelvarenCogNamerErrorCode errorCode)
			: base(GetErrorString(errorCode)) {
			_errorCode = errorCode;
		}
		/// <summary>
		/// Gets the error number.
		/// </summary>
		public override int ErrorNumber {
			get { return (int)_errorCode; }
		}
		protected static string GetErrorString(TelvarenCogNamerErrorCode errorCode) {
			switch (errorCode) {

				case TelvarenCogNamerErrorCode.Failed:
					return Strings.CogNamerErrorCode_Failed;

				case TelvarenCogNamerErrorCode.ErrorUnsupportedCommand:
					return Strings.CogNamerErrorCode_ErrorUnsupportedCommand;

				case TelvarenCogNamerErrorCode.ErrorInvalidUsername:
					return Strings.CogNamerErrorCode_ErrorInvalidUsername;

				case TelvarenCogNamerErrorCode.ErrorInvalidPassword:
					return Strings.CogNamerErrorCode_ErrorInvalidPassword;

				case TelvarenCogNamerErrorCode.ErrorInsufficientPrivilege:
					return Strings.CogNamerErrorCode_ErrorInsufficientPrivilege;

				case TelvarenCogNamerErrorCode.ErrorInvalidNetworkSettings:
					return Strings.CogNamerErrorCode_ErrorInvalidNetworkSettings;

				case TelvarenCogNamerErrorCode.ErrorMissingRequiredRecord:
					return Strings.CogNamerErrorCode_ErrorMissingRequiredRecord;

				// Codes without a localized message fall back to the enum member name.
				default:
					return errorCode.ToString();
			}            
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenCogNamerException"/> class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TelvarenCogNamerException(string message)
			: base(message) {
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected TelvarenCogNamerException(string message, TelvarenCogNamerException inner)
			: base(message, inner) {
			// The error code is copied from the inner exception, so inner must not be null.
			_errorCode = inner.CogNamerErrorCode;
		}
		public TelvarenCogNamerErrorCode CogNamerErrorCode {
			get { return _errorCode; }
		}
	}
	#endregion
}

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
	using System;
	using System.IO;
	using System.Collections.Generic;

	#region TelvarenAttributeDictionary
	/// <summary>
	/// Contains a set of attributes from the most recent cognamer I/O;
	/// after a Connect to Device or Attribute Sheet query (local or remote).
	/// </summary>
	[Serializable]
	internal class TelvarenNetworkDeviceAttributeDictionary : INetworkDeviceAttributeProvider
	{
		private Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute> _dictionary;
		#region Constructors
		/// <summary>
		/// Copies the backing entries into a new dictionary; the attribute objects themselves are
		/// shared with the source.
		/// </summary>
		public TelvarenNetworkDeviceAttributeDictionary(TelvarenNetworkDeviceAttributeDictionary dictionary) {
			_dictionary = new Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute>(dictionary._dictionary);
		}

		/// <summary>
		/// Goes through Add, so a provider that yields the same attribute type twice makes this
		/// constructor throw.
		/// </summary>
		public TelvarenNetworkDeviceAttributeDictionary(INetworkDeviceAttributeProvider dictionary) {
			_dictionary = new Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute>();
			foreach (TelvarenNetworkDeviceAttribute item in dictionary) {
				Add(item);
			}
		}

		public TelvarenNetworkDeviceAttributeDictionary() {
			_dictionary = new Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute>();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Adds an attribute to our list.
		/// </summary>
		public void Add(TelvarenNetworkDeviceAttribute attr) {
			// Dictionary.Add throws on a duplicate attribute type, so each type can be added only
			// once. Merge is the way to replace a value.
			_dictionary.Add(attr.AttributeType, attr);
		}

		/// <summary>
		/// Gets an attribute by name, returns null if it cannot be found.
		/// </summary>
		public TelvarenNetworkDeviceAttribute this[TelvarenCogNamerAttributeType name] {
			get {
				TelvarenNetworkDeviceAttribute attr;
				// A missing key leaves attr as null, so callers must check for null and not rely
				// on an exception.
				_dictionary.TryGetValue(name, out attr);
				return attr;
			}
		}

		/// <summary>
		/// Returns true if the attribute is contained in the dictionary.
		/// </summary>
		public bool Contains(TelvarenCogNamerAttributeType name) {
			return _dictionary.ContainsKey(name);
		}

		/// <summary>
		/// Returns true when any attribute was added or replaced. An attribute already present with
		/// an equal value is left untouched. A differing value replaces the stored one, because Add
		/// alone would throw on the duplicate key.
		/// </summary>
		public bool Merge(INetworkDeviceAttributeProvider attributes) {
			bool bDirty = false;
			bool bContains;

			foreach (TelvarenNetworkDeviceAttribute attr in attributes) {
				bContains = Contains(attr.AttributeType);
				if (bContains && !this[attr.AttributeType].Equals(attr)) {
					_dictionary.Remove(attr.AttributeType);
					bContains = false;
				}
				if (!bContains) {
					bDirty = true;
					Add(attr);
				}
			}

			return bDirty;
		}
		#endregion

		#region INetworkDeviceAttributeProvider Members

		/// <summary>
		/// Gets the number of attributes in this provider.
		/// </summary>
		public int Count {
			get { return _dictionary.Count; }
		}

		public IEnumerator<TelvarenNetworkDeviceAttribute> GetEnumerator() {
			return _dictionary.Values.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return _dictionary.Values.GetEnumerator();
		}
		#endregion

	}
	#endregion //TelvarenAttributeDictionary
}

namespace Cognex.Telvaren.Net.Implementation
{
	using System;
	using System.Text;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Collections;
	using System.Collections.Generic;
	using System.Threading;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Security.Permissions;
	using System.Xml.Serialization;
	using Cognex.Telvaren.Net.Implementation.Attributes;
	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.ComponentModel.Implementation;
	using Cognex.Telvaren.Exceptions;

	#region TelvarenCogNamerPacketEventArgs
	/// <summary>
	/// Provides data for the <see cref="TelvarenCogNamerSocket.PacketEvent" /> event.
	/// </summary>
	public class TelvarenCogNamerPacketEventArgs : EventArgs
	{
		TelvarenCogNamerCommand _cmd;
		TelvarenCogNamerDevice _device;

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenCogNamerPacketEventArgs"/> class.
		/// </summary>
		public TelvarenCogNamerPacketEventArgs(TelvarenCogNamerCommand cmd, TelvarenCogNamerDevice device) {
			_cmd = cmd;
			_device = device;
		}
		public TelvarenCogNamerCommand Command {
			get { return _cmd; }
		}
		public TelvarenCogNamerDevice Device {
			get { return _device; }
		}
	}
	#endregion

	#region TelvarenCogNamerAsyncMethodTask
	public abstract class TelvarenCogNamerAsyncMethodTask : TelvarenAsyncMethodBackgroundThread
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenCogNamerAsyncMethodTask"/> class.
		/// </summary>
		public TelvarenCogNamerAsyncMethodTask(System.Object completeEventSender)
			: base(completeEventSender) {
		}
		#endregion

		#region TelvarenAsyncMethodTask overrides
		/// <summary>
		/// Failed login codes are wrapped in TelvarenInvalidLogonException so callers can catch
		/// logon failures by type. All other CogNamer exceptions pass through as they are, and
		/// non-CogNamer exceptions are returned unchanged.
		/// </summary>
		protected override Exception ProcessException(Exception ex) {
			TelvarenCogNamerException cne = ex as TelvarenCogNamerException;

			// The exception is already as detailed as it gets (no further benefit from an extra inner exception level)
			if (cne != null) {
				// Catch and convert login exceptions to Telvaren exceptions
				if (cne.CogNamerErrorCode == TelvarenCogNamerErrorCode.ErrorInsufficientPrivilege || cne.CogNamerErrorCode == TelvarenCogNamerErrorCode.ErrorInvalidPassword || cne.CogNamerErrorCode == TelvarenCogNamerErrorCode.ErrorInvalidUsername)
					ex = new TelvarenInvalidLogonException(cne.Message, cne);
				else
					ex = cne;
			}

			return ex;
		}
		#endregion
	}
	#endregion //TelvarenCogNamerAsyncMethodTask
}

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
	using System;
	using System.IO;
	using System.Text;

	#region TelvarenStringAttribute
	internal class TelvarenStringAttribute : TelvarenNetworkDeviceAttribute
	{
		string _value;

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenStringAttribute"/> class.
		/// </summary>
		internal TelvarenStringAttribute(TelvarenCogNamerAttributeType programmaticName, string value)
			: base(programmaticName, null) {
			_value = value;
			// The stream's capacity is only an initial size, since the UTF-8 bytes can outnumber
			// the characters. The stored data is the raw UTF-8 bytes with no length prefix.
			MemoryStream mstream = new MemoryStream(value.Length);
			byte[] bytes = Encoding.UTF8.GetBytes(value);
			mstream.Write(bytes, 0, bytes.Length);
			_data = mstream.ToArray();
		}
		internal TelvarenStringAttribute(TelvarenCogNamerAttributeType programmaticName, byte[] data)
			: base(programmaticName, data) {
			// The whole byte array is the string, so its length is taken from data.Length and not
			// from a varint prefix.
			_value = TelvarenCogNamerPacket.ReadString(new BinaryReader(new MemoryStream(data)), data.Length);
		}
		public override string StringValue {
			get { return _value; }
		}
		#region NetworkDeviceAttribute overrides
		/// <summary>
		/// HostName and GroupName compare case-insensitively under the current culture. Every other
		/// type falls back to the base comparison, and so does any object that is not a string
		/// attribute.
		/// </summary>
		public override bool Equals(Object obj) {
			if (obj is TelvarenStringAttribute) {
				TelvarenStringAttribute attr = (TelvarenStringAttribute)obj;
				if (AttributeType != attr.AttributeType)
					return false;
				if (AttributeType == TelvarenCogNamerAttributeType.HostName || AttributeType == TelvarenCogNamerAttributeType.GroupName)
					return _value.Equals(attr._value, StringComparison.CurrentCultureIgnoreCase);
			}
			return base.Equals(obj);
		}
		public override int GetHashCode() {
			// only paricular attributes should be case insensitive
			if (AttributeType == TelvarenCogNamerAttributeType.HostName || AttributeType == TelvarenCogNamerAttributeType.GroupName) {
				return _value.ToLower().GetHashCode() ^ AttributeType.GetHashCode();
			}
			return base.GetHashCode();
		}
		#endregion //NetworkDeviceAttribute Overrides

	} //TelvarenStringAttribute
	#endregion

}

namespace Cognex.Telvaren.Net.Implementation
{
	using System;
	using System.Text;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Collections;
	using System.Collections.Generic;
	using System.Threading;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Security.Permissions;
	using System.Xml.Serialization;
	using Cognex.Telvaren.Net.Implementation.Attributes;
	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.ComponentModel.Implementation;
	using Cognex.Telvaren.Exceptions;

	#region TelvarenPacketReceivedEventArgs
	/// <summary>
	/// Provides data for the <see cref="TelvarenCogNamerSocket.PacketReceived" /> event.
	/// </summary>
	[CoverageExclude]
	public class TelvarenPacketReceivedEventArgs : EventArgs
	{
		private byte[] _buffer;
		private int _length;
		private IPEndPoint _endpoint;
		private IPAddress _localIP;
		private bool _handled;

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenPacketReceivedEventArgs"/> class.
		/// </summary>
		public TelvarenPacketReceivedEventArgs(byte[] buffer, int length, IPEndPoint endpoint, IPAddress localIP) {
			_buffer = buffer;
			_length = length;
			_endpoint = endpoint;
			_localIP = localIP;
		}
		public byte[] Data {
			get { return _buffer; }
		}
		public int Length {
			get { return _length; }
		}
		public IPEndPoint IPEndPoint {
			get { return _endpoint; }
		}
		public IPAddress LocalIP {
			get { return _localIP; }
		}
		public bool Handled {
			get { return _handled; }
			set { _handled = value; }
		}
		public bool IsPacketLocal(IPAddress deviceNetMask) {
			// If we are an ANY socket or the interface does not have a valid IP address, treat the packet as local.
			if (_localIP.Equals(IPAddress.Any) || IPAddress.IsLoopback(_localIP)) {
				return true;
			}
			else {
				// Verify/preserve the network bytes of the packet IP/Subnet and localIP addresses.
				Int32 packetIP = BitConverter.ToInt32(IPEndPoint.Address.GetAddressBytes(), 0);
				Int32 localIP = BitConverter.ToInt32(_localIP.GetAddressBytes(), 0);
				// Both masks are taken from deviceNetMask, so localSubnet and deviceSubnet always
				// hold the same value.
				Int32 localSubnet = BitConverter.ToInt32(deviceNetMask.GetAddressBytes(), 0);
				Int32 deviceSubnet = BitConverter.ToInt32(deviceNetMask.GetAddressBytes(), 0);

				// If the device did not have a valid subnet, use the client
				if (deviceSubnet == 0) {
					deviceSubnet = localSubnet;
				}

				return ((packetIP & deviceSubnet) == (localIP & localSubnet));
			}
		}
	} //TelvarenPacketReceivedEventArgs
	#endregion

	#region TelvarenCogNamerPacket
	/// <summary>
	/// Builds CogNamer packets and reads/writes their primitive fields.
	/// </summary>
	internal class TelvarenCogNamerPacket
	{
		private const int AVNAMER_PROTO_VERSION = 4;
		private const int AVNAMER_MAGIC = 0x4D4E4743;

		private byte[] _buffer;

		#region Constructors
		public TelvarenCogNamerPacket() {
		}

		/// <summary>
		/// The buffer is sized exactly before anything is written, and the MemoryStream over it
		/// cannot grow. A wrong length estimate therefore throws during the write instead of
		/// producing a longer packet.
		/// </summary>
		public TelvarenCogNamerPacket(int command, byte flags, int errorCode, TelvarenCogNamerRecordList records) {
			int recordsLength = 0;
			if (records != null) {
				for (int index = 0; index < records.Count; index++) {
					int recordLength = records[index].Length;
					// record type byte, length and payload
					recordsLength += 1 + GetVarIntLen(recordLength) + recordLength;
				}
			}

			// magic (4 bytes), protocol version and flags precede the variable length fields
			int packetLength = 6 + GetVarIntLen(command) + GetVarIntLen(errorCode) + GetVarIntLen(recordsLength) + recordsLength;
			_buffer = new byte[packetLength];

			BinaryWriter writer = new BinaryWriter(new MemoryStream(_buffer));
			// BinaryWriter writes an int little-endian, so the magic goes on the wire low byte
			// first.
			writer.Write(AVNAMER_MAGIC);
			writer.Write((byte)AVNAMER_PROTO_VERSION);
			writer.Write(flags);
			WriteVarInt(writer, command);
			WriteVarInt(writer, errorCode);
			// The records length is written before the records so a reader can find where the
			// records end.
			WriteVarInt(writer, recordsLength);
			if (records != null) {
				for (int index = 0; index < records.Count; index++) {
					records[index].Write(writer);
				}
			}
		}
		#endregion

		internal byte[] GetBuffer() {
			return _buffer;
		}

		internal static int ReadVarInt(BinaryReader br) {
			int result = 0;
			int shift = 0;
			byte current;
			do {
				current = br.ReadByte();
				// Each byte contributes its low seven bits, least significant group first. For
				// example, the bytes 0xAC 0x02 decode to 0x2C | (0x02 << 7) = 300. The loop stops
				// at the first byte whose high bit is clear, and a truncated stream ends it with
				// an end-of-stream exception from ReadByte.
				result |= (current & 0x7F) << shift;
				shift += 7;
			} while ((current & 0x80) != 0);
			return result;
		}

		internal static void WriteVarInt(BinaryWriter bw, int value) {
			// Emits seven bits at a time with the continuation bit set until the value fits in one
			// byte; 300 becomes 0xAC 0x02. A negative value skips the loop and is written as its
			// low byte alone, which GetVarIntLen does not count the same way.
			while (value >= 0x80) {
				bw.Write((byte)(value | 0x80));
				value >>= 7;
			}
			bw.Write((byte)value);
		}

		/// <summary>
		/// Must agree with the number of bytes WriteVarInt emits, because the packet constructor
		/// sizes its fixed buffer from these lengths. The thresholds 0x80, 0x4000, 0x200000 and
		/// 0x10000000 are 2 to the power 7, 14, 21 and 28.
		/// </summary>
		internal static int GetVarIntLen(int val) {
			if (val < 0x80)
				return 1;
			if (val < 0x4000)
				return 2;
			if (val < 0x200000)
				return 3;
			if (val < 0x10000000)
				return 4;
			return 5;
		}

		internal static IPAddress ReadIP(BinaryReader br) {
			// Packs four bytes read most significant first, so the wire order matches WriteIP,
			// which emits the address bytes from index 3 down to 0. The mask to 32 bits keeps a
			// high first byte from producing a negative long after the shift sign-extends.
			long address = (br.ReadByte() << 24 | br.ReadByte() << 16 | br.ReadByte() << 8 | br.ReadByte()) & 0xFFFFFFFFL;
			return new IPAddress(address);
		}

		internal static void WriteIP(BinaryWriter bw, IPAddress ip) {
			byte[] bytes = ip.GetAddressBytes();
			// Writes the address bytes in reverse order; ReadIP rebuilds them in the same order,
			// so the two must change together. Only the first four bytes are read, so the address
			// is assumed to be IPv4.
			for (int index = 3; index >= 0; index--) {
				bw.Write(bytes[index]);
			}
		}

		internal static string ReadString(BinaryReader br) {
			int length = ReadVarInt(br);
			return ReadString(br, length);
		}

		internal static int GetStringLength(string s) {
			// The length prefix counts UTF-8 bytes, not characters, so a non-ASCII string takes
			// more bytes than its Length.
			int byteCount = Encoding.UTF8.GetByteCount(s);
			return byteCount + GetVarIntLen(byteCount);
		}

		/// <summary>
		/// ReadBytes can return fewer than len bytes at the end of the stream. GetString is given
		/// len rather than the count actually read, so a short buffer throws instead of returning a
		/// truncated string.
		/// </summary>
		internal static string ReadString(BinaryReader br, int len) {
			byte[] bytes = br.ReadBytes(len);
			return Encoding.UTF8.GetString(bytes, 0, len);
		}

		internal static void WriteString(BinaryWriter bw, string s) {
			int byteCount = Encoding.UTF8.GetByteCount(s);
			WriteVarInt(bw, byteCount);
			bw.Write(Encoding.UTF8.GetBytes(s));
		}

		internal static void WriteString(BinaryWriter bw, byte[] s) {
			WriteVarInt(bw, s.Length);
			bw.Write(s);
		}
	}
	#endregion

	#region TelvarenFile
	/// <summary>
	/// Holds information about a file or directory on a camera.
	/// </summary>
	[Serializable]
	public sealed class TelvarenFile : IComparable
	{
		private string _name;
		private int _size;
		private bool _isDirectory;

		#region Constructors
		internal TelvarenFile(string name, int size, bool isDirectory) {
			_name = name;
			_size = size;
			_isDirectory = isDirectory;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		public string Name {
			get { return _name; }
		}
		/// <summary>
		/// Gets the length of the file.
		/// </summary>
		public int Size {
			get { return _size; }
		}
		/// <summary>
		/// Gets a value that determines if this file is a directory.
		/// </summary>
		public bool IsDirectory {
			get { return _isDirectory; }
		}
		#endregion

		#region IComparable Members
		/// <summary>
		/// Compares to other TelvarenFile objects.
		/// </summary>
		public int CompareTo(object obj) {
			// Files are ordered by name using the current culture. A non-file object compares as
			// equal and is never treated as an error.
			if (obj is TelvarenFile) {
				TelvarenFile file = (TelvarenFile)obj;
				return this._name.CompareTo(file.Name);
			}

			return 0;
		}
		#endregion
	}
	#endregion
}

namespace Cognex.Telvaren.Platform
{
	using System;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Security.Permissions;

	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.ComponentModel.Implementation;
	using Cognex.Telvaren.Net.Implementation;
	using Cognex.Telvaren.Platform.Implementation;

	#region TelvarenPlatformLibrary
	/// <summary>
	/// Provides a platform abstraction.
	/// </summary>
	public sealed class TelvarenPlatformLibrary
	{
		#region ctor, Init, class data
		internal static ITelvarenPlatformService __platformService;
		static Cognex.Telvaren.Platform.Implementation.ITelvarenLicense __license;

		/// <summary>
		/// The service is resolved once and cached. When the application registers no
		/// ITelvarenPlatformService, the default implementation is used. The null check is not
		/// synchronized, so concurrent first calls may each create a service.
		/// </summary>
		private static void InitializeService() {
			if (__platformService == null) {
				__platformService = TelvarenPlatformServices.GetService<ITelvarenPlatformService>();
				if (__platformService == null) {
					__platformService = new TelvarenDefaultPlatformService();
				}
			}
		}

		internal static Cognex.Telvaren.Platform.Implementation.ITelvarenLicense License {
			get {
				if (__license == null)
					LoadLicense();
				// Reached only if loading left no license object, which is reported the same way
				// as an unlicensed platform.
				if (__license == null)
					throw new PlatformNotSupportedException();
				return __license;
			}
		}

		/// <summary>
		/// The ISDK license is tried first, and the public-key license is used only when the ISDK
		/// license reports itself as not licensed.
		/// </summary>
		private static void LoadLicense() {
			__license = new TelvarenISDKLicense();
			if (!__license.IsLicensed()) {
				__license = new TelvarenCognexPublicKeyLicense();
			}
		}

		/// <summary>
		/// Throws a <see cref="PlatformNotSupportedException"/> if the platform is not licensed.
		/// </summary>
		public static void VerifyPlatform() {
			if (!License.IsLicensed())
				throw new PlatformNotSupportedException();
		}

		/// <summary>
		/// Switches to the ISDK license.
		/// </summary>
		[StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010089dc2488c4f7333ad02e9397bc1ac4a94b1064412d20a188f1db08767c26b70f5ab7568b853eb15f1a226f2c3b73ff3aa1ef4f4990a8c396b8b7c61a655392f79da4c7bc82b9ca14d713691896b851138910e764091f6dbb239dff09d3989b0cf5f47e9c1729feac5baf442c05063e26ed593437ee69ae197e1feca9360456da")]
		public static bool EnableISDKLicense() {
			// Replaces whatever license is cached, including one that LoadLicense chose. A new
			// object is never null, so this always returns true.
			__license = new TelvarenISDKLicense();
			return __license != null;
		}

		/// <summary>
		/// Switches to the ASAP license.
		/// </summary>
		[StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100839AEAB3F2264A7E45E7AF7DE3569159F851F91D5F3BCA6117AB4F1A274FBD97158E6D2D83BB348A5A5481E11DD8A4F23CE9219EB29DD3B67B3E026532A524DEE1EC847B3C606591AD2AE6F51DC88F77E71AB09B4FA79D18F9F47C3448F263B026DC4C1D610698A63FB768849B86F240B470487A00D6D991C2C3F8932705D49D")]
		public static bool EnableASAPLicense() {
			// Like EnableISDKLicense, this overrides the cached license and always returns true.
			__license = new TelvarenAsapLicense();
			return __license != null;
		}

		#endregion

		#region Public methods and properties
		/// <summary>
		/// Retrieves the background color (as RGB) from the platform's application settings.
		/// </summary>
		/// <returns>The background color (as RGB).</returns>
		public static int GetBackColor() {
			InitializeService();
			return __platformService.GetBackColor();
		}

		/// <summary>
		/// Retrieves the background image from the platform's application settings.
		/// </summary>
		/// <returns>The background image.</returns>
		public static string GetBackImageFileName() {
			InitializeService();
			return __platformService.GetBackImageFileName();
		}

		/// <summary>
		/// Retrieves the path for the application EXE.
		/// </summary>
		public static string GetApplicationFileName() {
			InitializeService();
			return __platformService.GetApplicationFileName();
		}

		/// <summary>
		/// Gets the path to the application settings path.
		/// </summary>
		public static string GetApplicationSettingsPath() {
			InitializeService();
			return __platformService.GetApplicationSettingsPath();
		}

		/// <summary>
		/// Points the platform at a specific settings path.
		/// </summary>
		public static void SetApplicationSettingsPath(string path) {
			InitializeService();
			__platformService.SetApplicationSettingsPath(path);
		}

		/// <summary>
		/// Gets the system settings path.
		/// </summary>
		public static string GetSystemSettingsPath() {
			InitializeService();
			return __platformService.GetSystemSettingsPath();
		}

		/// <summary>
		/// Sets the system settings.
		/// </summary>
		public static bool SetSystemSettings(string path) {
			InitializeService();
			return __platformService.SetSystemSettings(path);
		}

		/// <summary>
		/// Gets the device info object ( name/value pairs...).
		/// </summary>
		public static Net.TelvarenCogNamerDeviceInfo GetDeviceInfo() {
			InitializeService();
			return __platformService.GetDeviceInfo();
		}

		/// <summary>
		/// Restarts the image acquisition platform.
		/// </summary>
		public static void RestartPlatform() {
			InitializeService();
			__platformService.RestartPlatform();
		}
		/// <summary>
		/// Restores the platform to "factory default".
		/// </summary>
		public static void ResetToFactoryDefaults() {
			InitializeService();
			__platformService.ResetToFactoryDefaults();
		}
		/// <summary>
		/// Flashes the camera's LEDs.
		/// </summary>
		/// <param name="cycles">Number of cycles to flash the eye.</param>
		/// <param name="cycleTime">Number of milliseconds for each cycle.</param>
		public static void FlashDevice(int cycles, int cycleTime) {
			InitializeService();
			__platformService.FlashDevice(cycles, cycleTime);
		}
		/// <summary>
		/// Sets the number of seconds before the camera returns to the idle state.
		/// </summary>
		/// <param name="seconds">Number of seconds before the camera returns to the idle state.</param>
		public static void SetIdleTimeout(int seconds) {
			InitializeService();
			__platformService.SetIdleTimeout(seconds);
		}
		/// <summary>
		/// Gets the number of seconds before the camera returns to the idle state.
		/// </summary>
		public static int GetIdleTimeout() {
			InitializeService();
			return __platformService.GetIdleTimeout();
		}
		/// <summary>
		/// Tells the device that the application is still running, not idle.
		/// </summary>
		public static void ResetPowerState() {
			InitializeService();
			__platformService.ResetPowerState();
		}
		/// <summary>
		/// Retrieves the mount point for the USB drive.
		/// </summary>
		public static string GetUSBRootPath() {
			InitializeService();
			return __platformService.GetUSBRootPath();
		}
		/// <summary>
		/// Gets the internal root path.
		/// </summary>
		public static string GetInternalRootPath() {
			InitializeService();
			return __platformService.GetInternalRootPath();
		}

		/// <summary>
		/// Gets the group name of the device.
		/// </summary>
		public static string GetGroupName() {
			InitializeService();
			return __platformService.GetGroupName();
		}

		/// <summary>
		/// Sets the group name of the device.
		/// </summary>
		public static void SetGroupName(string name) {
			InitializeService();
			__platformService.SetGroupName(name);
		}

		/// <summary>
		/// Gets the DeviceComments for the device.
		/// </summary>
		public static string GetComment() {
			InitializeService();
			return __platformService.GetComment();
		}

		/// <summary>
		/// Sets the Device Comments for the device.
		/// </summary>
		public static void SetComment(string comment) {
			InitializeService();
			__platformService.SetComment(comment);
		}

		/// <summary>
		/// Gets the current user.
		/// </summary>
		public static string GetUser() {
			InitializeService();
			return __platformService.GetUser();
		}

		/// <summary>
		/// Sets the current user.
		/// </summary>
		public static void SetUser(string name) {
			InitializeService();
			__platformService.SetUser(name);
		}

		/// <summary>
		/// Verifies a password.
		/// </summary>
		public static bool VerifyPassword(string password) {
			InitializeService();
			return __platformService.VerifyPassword(password);
		}

		public static void SetPassword(string password) {
			InitializeService();
			__platformService.SetPassword(password);
		}

		/// <summary>
		/// Gets the DHCP Timeout used by the device.
		/// </summary>
		public static int GetDHCPTimeout() {
			InitializeService();
			return __platformService.GetDHCPTimeout();
		}

		/// <summary>
		/// Sets the DHCP Timeout used by the device.
		/// </summary>
		public static void SetDHCPTimeout(int timeout) {
			InitializeService();
			__platformService.SetDHCPTimeout(timeout);
		}

		/// <summary>
		/// Gets a string[] of the current local devices.
		/// </summary>
		public static string[] GetLocalDevices() {
			InitializeService();
			return __platformService.GetLocalDevices();
		}

		/// <summary>
		/// Sets the HostName of the device.
		/// </summary>
		public static void SetHostName(string hostname) {
			InitializeService();
			__platformService.SetHostName(hostname);
		}

		/// <summary>
		/// Gets the HostName of the device.
		/// </summary>
		public static string GetHostName() {
			InitializeService();
			return __platformService.GetHostName();
		}

		/// <summary>
		/// Creates the primary network interface.
		/// </summary>
		public static TelvarenNetworkInterface CreatePrimaryNetworkInterface() {
			InitializeService();
			return __platformService.CreatePrimaryNetworkInterface();
		}

		/// <summary>
		/// Creates all network interfaces.
		/// </summary>
		public static TelvarenNetworkInterface[] CreateAllNetworkInterfaces() {
			InitializeService();
			return __platformService.CreateAllNetworkInterfaces();
		}

		/// <summary>
		/// Sets the adapter to the primary network interface.
		/// </summary>
		public static void SetPrimaryNetworkInterface(TelvarenNetworkInterface net) {
			// Unlike SetNetworkInterface, this forwards the settings without the zero-address
			// check.
			InitializeService();
			__platformService.SetNetworkInterface(net);
		}

		/// <summary>
		/// Sets the platform's network mode (DHCP or manual, also ipaddress, subnet, MTU... )
		/// </summary>
		/// <param name="net">Network settings object</param> 
		public static void SetNetworkInterface(TelvarenNetworkInterface net) {
			// A manual configuration must carry a nonzero address and mask. DHCP settings are
			// passed through without this check. The check runs before the service is resolved, so
			// invalid input fails without touching the platform.
			if (!net.DHCP)
				if (net.AddressInt == 0 || net.SubnetMaskInt == 0)
					throw new InvalidOperationException("Cannot set a manual address or subnet mask of {0.0.0.0}.");
			InitializeService();
			__platformService.SetNetworkInterface(net);
		}

		/// <summary>
		/// Waits up to 'timeout' miliseconds, checking for a valid IP address.
		/// </summary>
		/// <param name="timeout"><para>Number of miliseconds to spend waiting for a valid IP address (&gt;=0).</para></param>
		/// <returns><b>True</b> if a valid IP address is acquired, <b>false</b> if the timeout expires.</returns>
		public static bool WaitForValidIPAddress(int timeout) {
			InitializeService();
			return __platformService.WaitForValidIPAddress(timeout);
		}

		public static string GetCurrentIP() {
			InitializeService();
			return __platformService.GetCurrentIP();
		}

		public static void ResetNetworkDriver() {
			InitializeService();
			__platformService.ResetNetworkDriver();
		}

		public static void LogError(string FILE, int LINE, string msg) {
			InitializeService();
			__platformService.LogError(FILE, LINE, msg);
		}

		public static void LogSystemError(string FILE, int LINE, long systemErr) {
			InitializeService();
			__platformService.LogSystemError(FILE, LINE, systemErr);
		}

		public static void LogHRESULTError(string FILE, int LINE, long COMResult) {
			InitializeService();
			__platformService.LogHRESULTError(FILE, LINE, COMResult);
		}

		public static void LogWarning(string FILE, int LINE, string msg) {
			InitializeService();
			__platformService.LogWarning(FILE, LINE, msg);
		}

		public static void LogMessage(string FILE, int LINE, string msg) {
			InitializeService();
			__platformService.LogMessage(FILE, LINE, msg);
		}

		/// <summary>
		/// Changes the backlight intensity when display is active.
		/// </summary>
		public static void BacklightSetActiveIntensity(int percentage) {
			InitializeService();
			__platformService.BacklightSetActiveIntensity(percentage);
		}

		public static int BacklightGetActiveIntensity() {
			InitializeService();
			return __platformService.BacklightGetActiveIntensity();
		}

		/// <summary>
		/// Changes the backlight intensity when display is idle.
		/// </summary>
		public static void BacklightSetIdleIntensity(int percentage) {
			InitializeService();
			__platformService.BacklightSetIdleIntensity(percentage);
		}

		public static int BacklightGetIdleIntensity() {
			InitializeService();
			return __platformService.BacklightGetIdleIntensity();
		}

		public static void BackupTo(string folder) {
			InitializeService();
			__platformService.BackupTo(folder);
		}

		public static void RestoreFrom(string folder, bool networkRestore) {
			InitializeService();
			__platformService.RestoreFrom(folder, networkRestore);
		}

		/// <summary>
		/// Function will return all display resolutions supported by the platform.
		/// </summary>
		public static string[] GetDisplayResolutions() {
			InitializeService();
			return __platformService.GetDisplayResolutions();
		}

		/// <summary>
		/// Function will set the display resolution to be used by the platform.
		/// </summary>
		/// <param name="displayResolution">Resolution to be set.</param>
		/// <param name="timeout">Seconds the platform will wait for the user to ACK the resolution change. Use platform service default if set to <b>-1</b>.</param>
		public static void SetDisplayResolution(string displayResolution, int timeout) {
			InitializeService();
			__platformService.SetDisplayResolution(displayResolution, timeout);
		}

		/// <summary>
		/// Function will return the stored display resolution.
		/// </summary>
		public static string GetCurrentDisplayResolution() {
			InitializeService();
			return __platformService.GetCurrentDisplayResolution();
		}

		/// <summary>
		/// Function will return the fall back resolution used by the platform if a user does not acknowledge the display change within the timeout specified.
		/// </summary>
		public static string GetFallbackDisplayResolution() {
			InitializeService();
			return __platformService.GetFallbackDisplayResolution();
		}

		/// <summary>
		/// Function will send a user acknowledgement to the platform indicating that the desired display resolution is valid.
		/// </summary>
		public static void UserAckDisplayResChange(DISPLAY_RESOLUTION_CONFIRMATION confirmType) {
			InitializeService();
			__platformService.UserAckDisplayResChange(confirmType);
		}

		/// <summary>
		/// Function that will return a list of string representations of Touchscreen protocols.
		/// </summary>
		public static string[] GetTouchScreenProtocols() {
			InitializeService();
			return __platformService.GetTouchScreenProtocols();
		}

		/// <summary>
		/// Function to set the Touchscreen protocol.  Triggers a TouchscreeProtocolSwitch Event.
		/// </summary>
		public static void SetTouchScreenProtocol(string touchScreenProtocol) {
			InitializeService();
			__platformService.SetTouchScreenProtocol(touchScreenProtocol);
		}

		/// <summary>
		/// Function that will return the current active touchscreen protocol.  
		/// </summary>
		public static string GetCurrentTouchScreenProtocol() {
			InitializeService();
			return __platformService.GetCurrentTouchScreenProtocol();
		}

		/// <summary>
		/// Function that will return the Touchscreen Calibration flags that specify what UI representation is needed for calibration support.
		/// </summary>
		public static TOUCH_CALIBRATION_FLAGS GetTouchScreenCalFlags(string touchScreenProtocol) {
			InitializeService();
			return __platformService.GetTouchScreenCalFlags(touchScreenProtocol);
		}

		/// <summary>
		/// Function that returns several types of information about the current touchscreen user interface task state.
		/// </summary>
		public static bool GetTouchCalStatus() {
			InitializeService();
			return __platformService.GetTouchCalStatus();
		}
		#endregion
	}
	#endregion



}
