/*
 * Routes GDI drawing, Winsock, input-injection, device and error-text calls to one of two native
 * entry sets, chosen on each call by IsCE, so callers use a single API on both Windows CE and
 * desktop Windows. The wrappers that take managed byte arrays pin them with fixed for the length
 * of the native call and, where the native side reports a length, copy only that many bytes back
 * out. A job-stream section reads a few header lines and, when it finds a locked marker, decodes
 * the rest with either a managed or a native decoder chosen by UseNativeJobDecoder. Nested structs
 * hold GDI resource counters and native layouts (RECT, XFORM, BITMAPINFOHEADER), with conversions
 * and binary serialization.
 */
using System;
using System.Text;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.IO;
using System.Net.Sockets;
using System.Globalization;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Implementation
{
	#region Native Method Declarations

	/// <summary>
	/// This class is using to declare native (OS) methods. All of these
	/// methods are PInvoked to the underlying OS, and are not
	/// full managed code.
	/// </summary>
	public static partial class TelvarenNativeMethods
	{
		// TEXT ALIGNMENT

		public static int SetTextAlign(IntPtr hdc, TextAlign fMode)
		{
			// Every wrapper below follows this pattern: IsCE is tested on each call, and the
			// arguments and the native result pass through unchanged unless a comment says
			// otherwise.
			if( IsCE ) {
				return _CeSetTextAlign(hdc, fMode);
			}
			else {
				return _PcSetTextAlign(hdc, fMode);
			}
		}

		public static TextAlign GetTextAlign(IntPtr hdc)
		{
			if( IsCE ) {
				return _CeGetTextAlign(hdc);
			}
			else {
				return _PcGetTextAlign(hdc);
			}
		}

		// COLORS

		public static int SetTextColor(IntPtr hdc, int crColor) {
			if( IsCE ) {
				return _CeSetTextColor(hdc, crColor);
			}
			else {
				return _PcSetTextColor(hdc, crColor);
			}
		}

		public static int SetBkColor(IntPtr hdc, int crColor) {
			if( IsCE ) {
				return _CeSetBkColor(hdc, crColor);
			}
			else {
				return _PcSetBkColor(hdc, crColor);
			}
		}

		// ROP (Replacement ops)

		public static int SetROP2(IntPtr hdc, R2 fnDrawMode) {
			if( IsCE ) {
				return _CeSetROP2(hdc, fnDrawMode);
			}
			else {
				return _PcSetROP2(hdc, fnDrawMode);
			}
		}

		// BACKGROUND MODE

		public static int SetBkMode(IntPtr hdc, BkMode iBkMode) {
			if( IsCE ) {
				return _CeSetBkMode(hdc, iBkMode);
			}
			else {
				return _PcSetBkMode(hdc, iBkMode);
			}
		}

		// TRANSFORMATIONS

		public static bool SetViewportOrgEx(
			IntPtr hdc,
			int x,
			int y)
		{
			if( IsCE ) {
				// IntPtr.Zero as the last argument means the previous origin is not returned; the
				// native nonzero-on-success result becomes a bool.
				return (_CeSetViewportOrgEx(
					hdc,
					x,
					y,
					IntPtr.Zero) != 0);
			} else {
				return (_PcSetViewportOrgEx(
					hdc,
					x,
					y,
					IntPtr.Zero) != 0);
			}
		}

		public static bool SetWorldTransform(
			IntPtr hdc,
			ref XFORM lpXform)
		{
			if( IsCE ) {
				// On CE this reaches the stub below, which returns 0, so the method reports false
				// there.
				return (_CeSetWorldTransform(
					hdc,
					ref lpXform) != 0);
			} else {
				return (_PcSetWorldTransform(
					hdc,
					ref lpXform) != 0);
			}
		}

		/// <summary>
		/// Keeps the CE branch of SetWorldTransform compiling; it leaves lpXform untouched and
		/// always returns 0.
		/// </summary>
		private static int _CeSetWorldTransform(
			IntPtr hdc,
			ref XFORM lpXform)
		{
			// WinCE doesn't support World Transforms so just return unsupported behavior
			return 0;
		}

		public static bool GetWorldTransform(
			IntPtr hdc,
			out XFORM lpXform)
		{
			if( IsCE ) {
				// On CE the stub fills lpXform with the identity matrix and returns 0, so callers
				// get false together with a usable transform.
				return (_CeGetWorldTransform(
					hdc,
					out lpXform) != 0);
			} else {
				return (_PcGetWorldTransform(
					hdc,
					out lpXform) != 0);
			}
		}

		private static int _CeGetWorldTransform(
			IntPtr hdc,
			out XFORM lpXform)
		{
			// WinCE doesn't support World Transforms so just return unsupported behavior
			lpXform = new XFORM (null);
			return 0;
		}

		public static int SetGraphicsMode(
			IntPtr hdc,
			GraphicsMode Mode)
		{
			if( IsCE ) {
				// On CE the stub returns 0 whatever mode is requested, so callers cannot switch CE
				// to an advanced graphics mode.
				return _CeSetGraphicsMode(
					hdc,
					Mode);
			} else {
				return _PcSetGraphicsMode(
					hdc,
					Mode);
			}
		}

		/// <summary>
		/// Always returns 0 and ignores both arguments.
		/// </summary>
		private static int _CeSetGraphicsMode(
			IntPtr hdc,
			GraphicsMode Mode)
		{
			// WinCE doesn't support World Transforms so just return unsupported behavior
			return 0;
		}

		// LINES

		[SuppressMessage("Microsoft.Interoperability", "CA1400:PInvokeEntryPointsShouldExist",
			Justification="pinvokes get decorated by platform")]
		[CLSCompliant(false)]
		public static bool Polyline(IntPtr hdc, TelvarenVector2[] lppt, int cPoints) {
			// cPoints is passed as given, not checked against lppt.Length, so the caller must keep
			// it no larger than the array.
			if (IsCE) {
				return _CePolyline(hdc, lppt, cPoints);
			}
			else {
				return _PcPolyline(hdc, lppt, cPoints);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1400:PInvokeEntryPointsShouldExist",
			Justification="pinvokes get decorated by platform")]
		[CLSCompliant(false)]
		public static bool Polyline(IntPtr hdc, Point[] lppt, int cPoints) {
			// Same as the TelvarenVector2 overload but takes System.Drawing.Point values; the
			// native overload is picked by the array's element type.
			if (IsCE) {
				return _CePolyline(hdc, lppt, cPoints);
			}
			else {
				return _PcPolyline(hdc, lppt, cPoints);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1400:PInvokeEntryPointsShouldExist",
			Justification="pinvokes get decorated by platform")]
		[CLSCompliant(false)]
		public static bool Polygon(IntPtr hdc, TelvarenVector2[] lppt, int cPoints) {
			// Only a TelvarenVector2 overload exists for Polygon; cPoints is again trusted as the
			// count of vertices to use.
			if (IsCE) {
				return _CePolygon(hdc, lppt, cPoints);
			}
			else {
				return _PcPolygon(hdc, lppt, cPoints);
			}
		}

		// SOCKETS

		public static IntPtr Socket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType) {
			if (IsCE) {
				return _CeSocket(addressFamily, socketType, protocolType);
			}
			else {
				return _PcSocket(addressFamily, socketType, protocolType);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		[SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts",
			Justification="doesn't apply on compacft framework")]
        public static unsafe int Bind(IntPtr socketHandle, byte[] localAddress) {
			// Pinning keeps the address bytes still while native code reads them; a null
			// localAddress reaches localAddress.Length and throws NullReferenceException.
			fixed (byte* l = localAddress) {
				if (IsCE) {
					// The native length comes from the array, so the caller must size localAddress
					// to exactly the sockaddr it contains.
					return _CeBind(socketHandle, new IntPtr(l), localAddress.Length);
				}
				else {
					return _PcBind(socketHandle, new IntPtr(l), localAddress.Length);
				}
			}
		}

		public static int Listen(IntPtr socketHandle, int backlog) {
			if (IsCE) {
				return _CeListen(socketHandle, backlog);
			}
			else {
				return _PcListen(socketHandle, backlog);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		[SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts",
			Justification="doesn't apply on compacft framework")]
		public static unsafe IntPtr Accept(IntPtr socketHandle, out byte[] remoteAddress) {
			// 64 bytes is the capacity offered for the peer's sockaddr; len goes in as that
			// capacity and comes back as the bytes actually written.
			byte[] buffer = new byte[64];
			int len = buffer.Length;
			IntPtr acceptedHandle;
			fixed (byte* b = buffer) {
				if (IsCE) {
					// The buffer stays pinned only inside this block; it is copied out afterwards,
					// once the native call has returned.
					acceptedHandle = _CeAccept(socketHandle, new IntPtr(b), ref len);
				}
				else {
					acceptedHandle = _PcAccept(socketHandle, new IntPtr(b), ref len);
				}
			}
			// IntPtr.Zero is the only value treated as failure here; any other handle gets the
			// address copied out.
			if (acceptedHandle == IntPtr.Zero) {
				remoteAddress = null;
			}
			else {
				// Only the first len bytes are kept, so for example a returned len of 16 yields a
				// 16-byte remoteAddress, not 64.
				remoteAddress = new byte[len];
				Array.Copy(buffer, remoteAddress, len);
			}
			return acceptedHandle;
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		public static unsafe int GetSockName(IntPtr socketHandle, out byte[] localAddress) {
			// Uses the same 64-byte capacity and in/out length scheme as Accept.
			byte[] buffer = new byte[64];
			int len = buffer.Length;
			int ret;
			fixed (byte* b = buffer) {
				if (IsCE) {
					ret = _CeGetSockName(socketHandle, new IntPtr(b), ref len);
				}
				else {
					ret = _PcGetSockName(socketHandle, new IntPtr(b), ref len);
				}
			}
			// Winsock returns 0 on success, so any other value leaves localAddress null and is
			// returned for the caller to inspect, for example with WSAGetLastError.
			if (ret != 0) {
				localAddress = null;
			}
			else {
				localAddress = new byte[len];
				Array.Copy(buffer, localAddress, len);
			}
			return ret;
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		[SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts",
			Justification="doesn't apply on compacft framework")]
		public static unsafe int WSAConnect(IntPtr socketHandle, byte[] name) {
			// Pins the destination sockaddr; name must be non-null, as its Length is read.
			fixed (byte* n = name) {
				if (IsCE) {
					// The four zero pointers send no caller or callee data and request no quality
					// of service.
					return _CeWSAConnect(
						socketHandle,
						new IntPtr(n),
						name.Length,
						IntPtr.Zero,
						IntPtr.Zero,
						IntPtr.Zero,
						IntPtr.Zero);
				}
				else {
					return _PcWSAConnect(
						socketHandle,
						new IntPtr(n),
						name.Length,
						IntPtr.Zero,
						IntPtr.Zero,
						IntPtr.Zero,
						IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Releases the native socket; the handle must not be used again after this call.
		/// </summary>
		public static int CloseSocket(IntPtr socketHandle) {
			if (IsCE) {
				return _CeCloseSocket(socketHandle);
			}
			else {
				return _PcCloseSocket(socketHandle);
			}
		}

		/// <summary>
		/// Always shuts down both directions; there is no overload for receive-only or send-only
		/// shutdown.
		/// </summary>
		public static int ShutdownSocket(IntPtr socketHandle) {
			if (IsCE) {
				return _CeShutdownSocket(socketHandle, SocketShutdown.Both);
			}
			else {
				return _PcShutdownSocket(socketHandle, SocketShutdown.Both);
			}
		}

		/// <summary>
		/// buffer is an unmanaged pointer, so the caller owns its memory and must keep it valid and
		/// at least count bytes long for the call.
		/// </summary>
		public static int Send(IntPtr socketHandle, IntPtr buffer, int count, SocketFlags socketFlags) {
			if (IsCE) {
				return _CeSend(socketHandle, buffer, count, socketFlags);
			}
			else {
				return _PcSend(socketHandle, buffer, count, socketFlags);
			}
		}

		public static int Recv(IntPtr socketHandle, IntPtr buffer, int count, SocketFlags socketFlags) {
			if (IsCE) {
				return _CeRecv(socketHandle, buffer, count, socketFlags);
			}
			else {
				return _PcRecv(socketHandle, buffer, count, socketFlags);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		[SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts",
			Justification="doesn't apply on compacft framework")]
		public static unsafe int SendTo(
			IntPtr socketHandle,
			byte[] buffer,
			int count,
			SocketFlags socketFlags,
			byte[] to) {
			// Only the destination address is pinned here; buffer is handed to the native
			// declaration as a managed array.
			fixed (byte* t = to) {
				if (IsCE) {
					return _CeSendTo(socketHandle, buffer, count, socketFlags, new IntPtr(t), to.Length);
				}
				else {
					return _PcSendTo(socketHandle, buffer, count, socketFlags, new IntPtr(t), to.Length);
				}
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		[SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts",
			Justification="doesn't apply on compacft framework")]
		public static unsafe int RecvFrom(
			IntPtr socketHandle,
			byte[] buffer,
			SocketFlags socketFlags,
			ref byte[] from) {
			// from serves both as the address buffer and, through len, as its capacity; native
			// code shrinks len to the size of the sender's address.
			int len = from.Length;
			int ret;
			fixed (byte* b = from) {
				if (IsCE) {
					// buffer.Length is passed as the count, so each call may fill the whole
					// receive buffer.
					ret = _CeRecvFrom(
						socketHandle,
						buffer,
						buffer.Length,
						socketFlags,
						new IntPtr(b),
						ref len);
				}
				else {
					ret = _PcRecvFrom(
						socketHandle,
						buffer,
						buffer.Length,
						socketFlags,
						new IntPtr(b),
						ref len);
				}
			}
			// Shortens from only on success and only when the address is shorter than the buffer;
			// for example a 64-byte from with len 16 becomes a new 16-byte array, replacing the
			// caller's reference.
			if (ret >= 0 && len < from.Length) {
				byte[] actual = new byte[len];
				Array.Copy(from, actual, len);
				from = actual;
			}
			// ret is the native result, the byte count on success, and is returned whether or not
			// from was replaced.
			return ret;
		}

		public static int Select(FD_SET readfds, FD_SET writefds, FD_SET exceptfds, int microSeconds) {
			int[] timeval;
			// Splits microseconds into the seconds and microseconds pair of a timeval; 2500000
			// becomes {2, 500000}, and 999 becomes {0, 999}.
			if (microSeconds >= 0) {
				timeval = new int[2];
				timeval[0] = microSeconds/1000000;
				timeval[1] = microSeconds%1000000;
			}
			else {
				// A null timeval makes select wait with no time limit, so any negative argument
				// means block until a set is ready.
				timeval = null;
			}
			if (IsCE) {
				// Winsock ignores the first select argument, so 1 is a placeholder; the three
				// FD_SET values carry the sockets.
				return _CeSelect(1, readfds, writefds, exceptfds, timeval);
			}
			else {
				return _PcSelect(1, readfds, writefds, exceptfds, timeval);
			}
		}

		/// <summary>
		/// argp is both input and output, for example the value set by a command or the count it
		/// reports back.
		/// </summary>
		public static int IoctlSocket(IntPtr socket, IOCTL_SOCKET_CMD cmd, ref int argp) {
			if (IsCE) {
				return _CeIoctlSocket(socket, cmd, ref argp);
			}
			else {
				return _PcIoctlSocket(socket, cmd, ref argp);
			}
		}

		/// <summary>
		/// optval points to caller-owned memory and optlen goes in as its size and comes back as
		/// the bytes the option used.
		/// </summary>
		public static int GetSockOpt(
			IntPtr socketHandle,
			SocketOptionLevel level,
			SocketOptionName optname,
			IntPtr optval,
			ref int optlen) {
			if (IsCE) {
				return _CeGetSockOpt(socketHandle, level, optname, optval, ref optlen);
			}
			else {
				return _PcGetSockOpt(socketHandle, level, optname, optval, ref optlen);
			}
		}

		[SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts",
			Justification="doesn't apply on compacft framework")]
		public static unsafe int SetSockOpt(
			IntPtr socketHandle,
			SocketOptionLevel level,
			SocketOptionName optname,
			byte[] optval) {
			// optval is pinned for the call and its full length is sent, so the array must be
			// exactly the option's size; it must not be null.
			fixed (byte* v = optval) {
				if (IsCE) {
					return _CeSetSockOpt(socketHandle, level, optname, new IntPtr(v), optval.Length);
				}
				else {
					return _PcSetSockOpt(socketHandle, level, optname, new IntPtr(v), optval.Length);
				}
			}
		}

		[CLSCompliant(false)]
		public static IntPtr WSASocket(int af, int type, int protocolFamily, IntPtr lpProtocolInfo, int g, int dwFlags) {
			if (IsCE) {
				return _CeWSASocket(af, type, protocolFamily, lpProtocolInfo, g, dwFlags);
			}
			else {
				return _PcWSASocket(af, type, protocolFamily, lpProtocolInfo, g, dwFlags);
			}
		}

		/// <summary>
		/// Winsock keeps its own per-thread error code, read by these native calls rather than
		/// through GetLastError below.
		/// </summary>
		public static int WSAGetLastError() {
			if (IsCE) {
				return _CeWSAGetLastError();
			}
			else {
				return _PcWSAGetLastError();
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		public static IntPtr WSACreateEvent() {
			if (IsCE) {
				return _CeWSACreateEvent();
			}
			else {
				return _PcWSACreateEvent();
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		public static int WSACloseEvent(IntPtr hEvent) {
			if (IsCE) {
				return _CeWSACloseEvent(hEvent);
			}
			else {
				return _PcWSACloseEvent(hEvent);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		public static int WSAResetEvent(IntPtr hEvent) {
			if (IsCE) {
				return _CeWSAResetEvent(hEvent);
			}
			else {
				return _PcWSAResetEvent(hEvent);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1400:PInvokeEntryPointsShouldExist",
			Justification="pinvokes get decorated by platform")]
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
		[CLSCompliant(false)]
		public static unsafe int WSAGetOverlappedResult(
			IntPtr s,
			[In] WSAOVERLAPPED* lpOverlapped,
			out int lpcbTransfer,
			int fWait,
			out int lpdwFlags) {
			// lpOverlapped must point to the same structure used to start the operation and stay
			// fixed in memory until it completes.
			if (IsCE) {
				return _CeWSAGetOverlappedResult(s, lpOverlapped, out lpcbTransfer, fWait, out lpdwFlags);
			}
			else {
				return _PcWSAGetOverlappedResult(s, lpOverlapped, out lpcbTransfer, fWait, out lpdwFlags);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
		[SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts",
			Justification="doesn't apply on compacft framework")]
		[CLSCompliant(false)]
		public static unsafe int WSAWaitForMultipleEvents(
			int cEvents,
			IntPtr* lphEvents,
			int fWaitAll,
			int dwTimeout,
			int fAlertable) {
			// lphEvents must point to at least cEvents handles; the pointer form lets callers pass
			// a stackalloc or fixed array.
			if (IsCE) {
				return _CeWSAWaitForMultipleEvents(cEvents, lphEvents, fWaitAll, dwTimeout, fAlertable);
			}
			else {
				return _PcWSAWaitForMultipleEvents(cEvents, lphEvents, fWaitAll, dwTimeout, fAlertable);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1400:PInvokeEntryPointsShouldExist",
			Justification="pinvokes get decorated by platform")]
		[SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts",
			Justification="doesn't apply on compacft framework")]
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "4#"),
		SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#"),
		SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "3#"),
		SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="5#"),
		SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
		[CLSCompliant(false)]
		public static unsafe int WSARecv(
			IntPtr s,
			WSABUF* lpBuffers,
			int dwBufferCount,
			out int lpNumberOfBytesRecvd,
			ref int lpFlags,
			WSAOVERLAPPED* lpOverlapped,
			IntPtr lpCompletionRoutine) {
			// The caller owns the WSABUF array and the overlapped structure and must keep both
			// pinned until the receive completes when overlapped I/O is used.
			if (IsCE) {
				return _CeWSARecv(
					s,
					lpBuffers,
					dwBufferCount,
					out lpNumberOfBytesRecvd,
					ref lpFlags,
					lpOverlapped,
					lpCompletionRoutine);
			} else {
				return _PcWSARecv(
					s,
					lpBuffers,
					dwBufferCount,
					out lpNumberOfBytesRecvd,
					ref lpFlags,
					lpOverlapped,
					lpCompletionRoutine);
			}
		}

		// hooks and keyboard

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		public static void MouseEvent(MouseFlags flags, int dx, int dy, int wheel) {
			if (IsCE) {
				// The enum is cast to int for the native flags, and the final 0 sends no extra
				// information with the event.
				_CeMouseEvent((int)flags, dx, dy, wheel, 0);
			}
			else {
				_PcMouseEvent((int)flags, dx, dy, wheel, 0);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		public static void KeybdEvent(byte keyCode, bool keyUp) {
			// Zero flags means a key press; only a key release sets KEYEVENTF_KEYUP.
			int flags = 0;
			if (keyUp) {
				flags = (int)KeybdFlags.KEYEVENTF_KEYUP;
			}

			if (IsCE) {
				// The 0 after keyCode is the hardware scan code, not sent, and IntPtr.Zero means
				// no extra information.
				_CeKeybdEvent(keyCode, 0, flags, IntPtr.Zero);
			}
			else {
				_PcKeybdEvent(keyCode, 0, flags, IntPtr.Zero);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		public static int GetAsyncKeyState(int vKey) {
			if (IsCE) {
				return _CeGetAsyncKeyState(vKey);
			}
			else {
				return _PcGetAsyncKeyState(vKey);
			}
		}

		/// <summary>
		/// Unlike GetAsyncKeyState, this wrapper returns the native short, which is negative when
		/// the key is down.
		/// </summary>
		public static short GetKeyState(int nVirtKey) {
			if (IsCE) {
				return _CeGetKeyState(nVirtKey);
			}
			else {
				return _PcGetKeyState(nVirtKey);
			}
		}

		// misc

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code"),
		SuppressMessage("Microsoft.Interoperability", "CA1415:DeclarePInvokesCorrectly",
			Justification="pcsystem doesn't have support for these pinvokes"),
		SuppressMessage("Microsoft.Security", "CA2106:SecureAsserts",
			Justification="doesn't apply on compacft framework")]
		public static bool DeviceIoControl(
			int hDevice,
			int ioControlCode,
			string inBuffer,
			int inBufferSize,
			string outBuffer,
			int outBufferSize,
			ref int bytesReturned,
			IntPtr lpOverlapped) {
			if (IsCE) {
				// The string buffers and sizes are forwarded unchanged, so the sizes must match
				// what the driver expects for ioControlCode.
				return _CeDeviceIoControl(
					hDevice,
					ioControlCode,
					inBuffer,
					inBufferSize,
					outBuffer,
					outBufferSize,
					ref bytesReturned,
					lpOverlapped);
			}
			else {
				return _PcDeviceIoControl(
					hDevice,
					ioControlCode,
					inBuffer,
					inBufferSize,
					outBuffer,
					outBufferSize,
					ref bytesReturned,
					lpOverlapped);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1415:DeclarePInvokesCorrectly",
			Justification="pcsystem doesn't have support for this pinvoke")]
		public static int CreateFile(
			string fileName,
			int desiredAccess,
			int sharedMode,
			int creationDisposition,
			int flagsAndAttributes,
			IntPtr templateFile) {
			if (IsCE) {
				// The fourth native argument is always IntPtr.Zero, so no security attributes are
				// passed; the handle comes back as an int.
				return _CeCreateFile(
					fileName,
					desiredAccess,
					sharedMode,
					IntPtr.Zero,
					creationDisposition,
					flagsAndAttributes,
					templateFile);
			}
			else {
				return _PcCreateFile(
					fileName,
					desiredAccess,
					sharedMode,
					IntPtr.Zero,
					creationDisposition,
					flagsAndAttributes,
					templateFile);
			}
		}

		/// <summary>
		/// Takes the int handle form returned by CreateFile above.
		/// </summary>
		public static int CloseHandle(int handle) {
			if (IsCE) {
				return _CeCloseHandle(handle);
			}
			else {
				return _PcCloseHandle(handle);
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1400:PInvokeEntryPointsShouldExist",
			Justification="pinvokes get decorated by platform")]
		public static int GetLastError() {
			// Not split by platform: the runtime stores the error left by the last platform invoke
			// that asked for it to be kept, so this must be read right after that call, before any
			// other native call on the thread.
			return System.Runtime.InteropServices.Marshal.GetLastWin32Error();
		}

		/// <summary>
		/// Converts a Windows error code to a localized description.
		/// </summary>
		/// <param name="errCode">The value of the error code.</param>
		/// <returns>Text description for the specified error value.</returns>
		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="this is an application level function. PInvoke does not represent this API correctly."),
		SuppressMessage("Microsoft.Interoperability", "CA1415:DeclarePInvokesCorrectly",
			Justification="PocketPC and Pcsystem do not offer same implementation.")]
		public static string GetFormattedError(int errCode)
		{
			// Zero module and zero language let the system choose the message table and language.
			return GetFormattedError( errCode, IntPtr.Zero, 0 );
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="this is an application level function. PInvoke does not represent this API correctly."),
		SuppressMessage("Microsoft.Interoperability", "CA1415:DeclarePInvokesCorrectly",
			Justification="PocketPC and Pcsystem do not offer same implementation.")]
		public static string GetFormattedError( int errCode, IntPtr module, int langId )
		{
			// FROM_SYSTEM reads the system message table, IGNORE_INSERTS leaves placeholders like
			// %1 untouched, and ALLOCATE_BUFFER makes the native side allocate lpBuffer, which
			// this method must then free.
			const int FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;
			const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x200;
			const int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x100;

			IntPtr lpBuffer = IntPtr.Zero;
			// -1 is replaced by the native result on either branch; that result is the character
			// count written, or 0 on failure.
			int len = -1;
			if (IsCE) {
                len = _CeFormatError(FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS | FORMAT_MESSAGE_ALLOCATE_BUFFER,
													module, errCode,
													langId, ref lpBuffer, 0, IntPtr.Zero);
			} else {
                len = _PcFormatError(FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS | FORMAT_MESSAGE_ALLOCATE_BUFFER,
													module, errCode,
													langId, ref lpBuffer, 0, IntPtr.Zero);
			}

			string errText = "";
			// Either a zero length or a null buffer leaves the empty string, so an unknown code
			// gives "" rather than an exception.
			if ( len > 0 && lpBuffer != IntPtr.Zero ) {
				// Reads UTF-16 text up to its terminating null; system messages usually end with a
				// line break, which is kept.
				errText = Marshal.PtrToStringUni( lpBuffer );
			}

			// Runs on every path, after the text has been copied into a managed string.
			Marshal.FreeHGlobal( lpBuffer );
			return errText;
		}


		// Touchscreen calibration
		// Works on WinCE but not on PC

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		[SuppressMessage("Microsoft.Usage", "CA1806",
			Justification="returned value is checked in TelvarenCEDevice")]
		public static bool TouchCalibrate() {
			// Returns the native result, which callers must check themselves.
			if (IsCE) {
				return _CeTouchCalibrate();
			}
			else {
				// There is no desktop equivalent, so callers must test IsCE first or handle this
				// exception.
				throw new InvalidOperationException();
			}
		}

		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
			Justification="public accessible method, could be used by external management code")]
		public static void RegFlushKey(IntPtr hKey) {
			// On the desktop this does nothing and reports nothing.
			if (IsCE) {
				_CeRegFlushKey(hKey);
			}
		}

		internal static bool UseNativeJobDecoder {
			get {
				// sForceNativeJobDecoder is 0 when never set, 1 when forced native and 2 when
				// forced managed. The last clause makes any 32-bit process use the native decoder
				// whatever the setting, so only a 64-bit process forced to 2, or unset off CE,
				// gets the managed decoder.
				bool result = (sForceNativeJobDecoder == 0 && IsCE) ||
					(sForceNativeJobDecoder == 1) ||
					!Is64BitApp;
				return result;
			}
			set {
				// Any assignment, true or false, overrides the IsCE default from then on.
				sForceNativeJobDecoder = (value)?1:2;
			}
		}

		/// <summary>
		/// Reads directly from the base stream one byte at a time, mapping each byte to the char of
		/// the same value, so it suits single-byte header text only. The stream must be seekable,
		/// because a carriage return is followed by a peek and a rewind.
		/// </summary>
		private static string ReadLine(BinaryReader reader) {
			StringBuilder sb = new StringBuilder();
			while(true) {
				int data = reader.BaseStream.ReadByte();
				// At end of stream a partial line is still returned, and null only means nothing
				// was left, so "ab" with no newline gives "ab" then null.
				if (data < 0) {
					if (sb.Length > 0) {
						return sb.ToString();
					}
					return null;
				}
				char c = (char)data;
				// A bare line feed ends the line and is not included.
				if (c == '\n') {
					break;
				}
				if (c == '\r') {
					// Look for a following newline character - if there is one, leave the
					// stream position at the character following the newline; if not,
					// push the stream back to the old position and finish
					long position = reader.BaseStream.Position;
					// At end of stream ReadByte returns -1, which casts to a char that is not
					// '\n', so the rewind below runs.
					char nextChar = (char)reader.BaseStream.ReadByte();
					if (nextChar == '\n') {
						break;
					}
					else {
						// After the rewind the loop goes on and appends the carriage return, so
						// only "\n" and "\r\n" end a line; "a\rb\n" reads as "a\rb".
						reader.BaseStream.Position = position;
					}
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// The managed decoding path: it refills a 32 KiB input buffer whenever the decoder has
		/// used it all, and writes a 32 KiB output buffer to outputStream whenever it fills. The
		/// stream must be seekable and its remaining length must fit in an int.
		/// </summary>
		internal static void _Decode(BinaryReader reader, Stream outputStream) {
			byte[] outputBuffer = new byte[32 * 1024];
			byte[] inputBuffer = new byte[32 * 1024];

			using (TelvarenLegacyJobDecoder decoder = new TelvarenLegacyJobDecoder()) {
				decoder.ResetOutputBuffer(outputBuffer);

				bool lastDataBlock = false; // true if the amount of data to be read fit into the input buffer and has all been read

				while(true) {
					// Read more input if needed, filling the buffer
					if (decoder.InputBytesRemaining == 0) {
						// With 40000 bytes left, the first pass reads 32768 with lastDataBlock
						// false, and the next reads 7232 with lastDataBlock true.
						int remainingBytes = (int)(reader.BaseStream.Length - reader.BaseStream.Position);
						int bytesRead = Math.Min(inputBuffer.Length, remainingBytes);
						// lastDataBlock tells the decoder that no more input follows, so it can
						// finish once it has drained this block.
						lastDataBlock = (remainingBytes <= inputBuffer.Length);
						reader.Read(inputBuffer, 0, bytesRead);
						decoder.ResetInputBuffer(inputBuffer, bytesRead);
					}

					TelvarenLegacyJobDecoder.DecoderResult decoderResult = decoder.Decode(lastDataBlock);
					if (decoderResult == TelvarenLegacyJobDecoder.DecoderResult.Finished) {
						break;
					}
					else if (decoder.OutputBytesFree == 0) {
						// A full buffer is written whole and handed back empty; this happens only
						// when the decoder did not report Finished.
						outputStream.Write(outputBuffer, 0, outputBuffer.Length);
						outputStream.Flush();
						decoder.ResetOutputBuffer(outputBuffer);
					}
				}

				// After Finished the output buffer may be partly filled; its used length is
				// capacity minus free bytes, for example 32768 - 30000 = 2768 bytes written.
				long bytesWrittenLastTime = outputBuffer.Length - decoder.OutputBytesFree;
				if (bytesWrittenLastTime > 0)
				{
					outputStream.Write(outputBuffer, 0, (int)bytesWrittenLastTime );
					outputStream.Flush();
				}
			}
		}

		/// <summary>
		/// The native decoding path runs the same refill, drain and final-flush loop as _Decode,
		/// but through a native decoder handle and 1 KiB buffers.
		/// </summary>
		internal static unsafe void _Native_Decode(BinaryReader reader, Stream outputStream) {
			byte[] outputBuffer = new byte[1024];
			byte[] inputBuffer = new byte[1024];
			IntPtr jen = _Native_JEN_DecodeInit();
			try
			{
				// The pointers given to ResetOutput and ResetInput are kept by the native decoder
				// across calls, so both buffers must stay pinned for the whole loop, not just for
				// each call.
				fixed (byte* pout = &outputBuffer[0])
				fixed (byte* pin = &inputBuffer[0])
				{
					_Native_JEN_ResetOutput(jen, pout, outputBuffer.Length);

					bool lastDataBlock = false; // true if the amount of data to be read fit into the input buffer and has all been read

					while (true)
					{
						// Read more input if needed, filling the buffer
						if (_Native_JEN_AvailIn(jen) == 0)
						{
							int remainingBytes = (int)(reader.BaseStream.Length - reader.BaseStream.Position);
							int bytesRead = Math.Min(remainingBytes, inputBuffer.Length);
							lastDataBlock = (remainingBytes <= inputBuffer.Length);
							reader.Read(inputBuffer, 0, bytesRead);
							_Native_JEN_ResetInput(jen, pin, bytesRead);
						}

						// The native flag is an int, so the bool is passed as 1 or 0.
						int result = _Native_JEN_Decode(jen, (lastDataBlock) ? 1 : 0);
						// A result of 1 is the native decoder's finished signal; other values mean
						// it stopped because input ran out or output filled.
						if (result == 1) // save this magic value!
						{
							// done decoding
							break;
						}
						else if (_Native_JEN_AvailOut(jen) == 0)
						{
							outputStream.Write(outputBuffer, 0, outputBuffer.Length);
							outputStream.Flush();
							_Native_JEN_ResetOutput(jen, pout, outputBuffer.Length);
						}
					}

					// As in _Decode, the tail is capacity minus the free space the native decoder
					// reports.
					int bytesWrittenLastTime = outputBuffer.Length - _Native_JEN_AvailOut(jen);
					if (bytesWrittenLastTime > 0)
					{
						outputStream.Write(outputBuffer, 0, bytesWrittenLastTime);
						outputStream.Flush();
					}
				}
			}
			finally
			{
				// The native handle is freed even when reading or writing throws.
				_Native_JEN_Free(jen);
			}
		}

		/// <summary>
		/// We have two versions of this - one managed and one native, to allow this code to be run
		/// without JEN, and to get around the issue with the one based on JEN not working on
		/// x64.
		/// </summary>
		/// <param name="input">The job stream, which may be locked.</param>
		/// <returns>The decoded stream, or the original stream if it was not locked.</returns>
		public static Stream Decode(Stream input) {
			// Saved so the input can be rewound when no locked marker is found.
			long initialPosition = input.Position;
			// Output into into a memory stream for convenience in decoding.
			using (MemoryStream outputStream = new MemoryStream() ) {
				using (StreamWriter sw = new StreamWriter(outputStream)) {
					// The reader is not disposed, since disposing it would also close input, which
					// is returned to the caller in the unlocked case.
					BinaryReader r = new BinaryReader( input );

					// Only the first four lines are checked; a marker on a fifth line is not
					// found, and end of stream gives null lines that are skipped.
					for (int i = 0; i < 4; i++) // read the first few lines to see if it is locked
					{
						string line = ReadLine(r);
						if (line != null) {
							// The marker must be the whole line, exactly "'LOCKED:", including the
							// leading apostrophe and case.
							if (line.Equals("'LOCKED:")) {
								// skip a line
								ReadLine(r);

								// skip another line
								ReadLine(r);

								if (UseNativeJobDecoder) {
									_Native_Decode(r, outputStream);
								} else {
									_Decode(r, outputStream);
								}

								// Return the decoded stream
								outputStream.Flush();
								outputStream.Position = 0;

								// outputStream is disposed when the using blocks end, so its bytes
								// are copied into a new read-only MemoryStream first.
								return new MemoryStream(outputStream.ToArray(), false);
							}
							else {
								// Lines checked before the marker are written into outputStream,
								// so if the marker follows them they come before the decoded bytes
								// in the result.
								sw.WriteLine(line);
								sw.Flush();
							}
						}
					}
				}
			}
			// Didn't find a 'LOCKED marker after a few lines, so
			// result is the original stream.
			input.Position = initialPosition;

			// In the unlocked case the caller gets the same stream instance back, rewound to where
			// it started.
			return input;
		}

		#region Struct Defs

		/// <summary>
		/// Provides count information for TELVAREN resource categories. This struct contains fields, 
		/// which are delta-values and running statistics such as the number of resources used 
		/// in the current frame.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public struct Statistics
		{
			/// <summary>
			/// Total count of pens used in the current frame plus steady state consumption.
			/// </summary>
			public TelvarenAllocationCounter Pens;

			/// <summary>
			/// Total count of brushes used in the current frame plus steady state consumption.
			/// </summary>
			public TelvarenAllocationCounter Brushes;

			/// <summary>
			/// Total count of fonts used in the current frame plus steady state consumption.
			/// </summary>
			public TelvarenAllocationCounter Fonts;

			/// <summary>
			/// Total count of paths used in the current frame plus steady state consumption.
			/// </summary>
			public TelvarenAllocationCounter Regions;

			/// <summary>
			/// Total count of bitmaps used in the current frame plus steady state consumption.
			/// </summary>
			public TelvarenAllocationCounter Bitmaps;

			/// <summary>
			/// Count of all bitmaps currently allocated in the implementation's BitmapCache.
			/// </summary>
			public TelvarenAllocationCounter CachedBitmaps;

			/// <summary>
			/// Total count of edge caches (rendered as masked bitmaps) used in the current frame 
			/// plus steady state consumption.
			/// </summary>
			public TelvarenAllocationCounter EdgeCacheBitmaps;

			/// <summary>
			/// Total count of device contexts used in the current frame plus steady state consumption.
			/// </summary>
			public TelvarenAllocationCounter DeviceContexts;

			/// <summary>
			/// Provides a formatted string representation of the structure, ideal for display as debug strings.
			/// </summary>
			public override string ToString()
			{
				// Each category prints on its own line ending in "\r\n", and the TOTAL line uses
				// GdiObjects.
				StringBuilder sb = new StringBuilder();

				sb.Append( "Bitmaps: " + Bitmaps.ToString() + "\r\n");
				sb.Append( "Cached Bitmaps: " + CachedBitmaps.ToString() + "\r\n");
				sb.Append( "Edge Cache Bitmaps: " + EdgeCacheBitmaps.ToString() + "\r\n");
				sb.Append( "Brushes: " + Brushes.ToString() + "\r\n");
				sb.Append( "Fonts:   " + Fonts.ToString() + "\r\n");
				sb.Append( "Pens:    " + Pens.ToString() + "\r\n");
				sb.Append( "Regions: " + Regions.ToString() + "\r\n");
				sb.Append( "DCs:     " + DeviceContexts.ToString() + "\r\n");
				sb.Append( "TOTAL:   " + GdiObjects.ToString() + "\r\n");
 
				return sb.ToString();
			}

			/// <summary>
			/// Returns the delta-structure given b as reference.
			/// </summary>
			/// <param name="a">The measure structure after some run.</param>
			/// <param name="b">The reference measure structure.</param>
			/// <returns>Delta structure.</returns>
			public static Statistics operator -(Statistics a, Statistics b)
			{
				// Subtracts each counter field by field with TelvarenAllocationCounter's own
				// operator; an after-run sample minus a baseline gives per-category changes.
				Statistics delta = new Statistics();
				delta.Pens = a.Pens - b.Pens;
				delta.Brushes = a.Brushes - b.Brushes;
				delta.Fonts = a.Fonts - b.Fonts;
				delta.Regions = a.Regions - b.Regions;
				delta.Bitmaps = a.Bitmaps - b.Bitmaps;
				delta.CachedBitmaps = a.CachedBitmaps - b.CachedBitmaps;
				delta.EdgeCacheBitmaps = a.EdgeCacheBitmaps - b.EdgeCacheBitmaps;
				delta.DeviceContexts = a.DeviceContexts - b.DeviceContexts;

				return delta;
			}

			/// <summary>
			/// Sums the used and steady state count values for all categories and returns the result.
			/// </summary>
			public TelvarenAllocationCounter GdiObjects
			{
				get
				{
					// Sums six categories; CachedBitmaps and EdgeCacheBitmaps are left out of this
					// total.
					return this.Pens + this.Fonts + this.Regions + this.Bitmaps + this.Brushes + this.DeviceContexts;
				}
			}
		}

		[CoverageExclude]
		[System.Runtime.InteropServices.ComVisible(false)]
		public struct RECT
		{
			/// <summary>
			/// Stores edges rather than a size; Width and Height below are derived from them.
			/// </summary>
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;

			/// <summary>Width of the bounding rectangle defined by the RECT structure.</summary>
			public int Width
			{
				// Negative when Right is left of Left, as no normalization is done.
				get { return Right - Left; }
			}

			/// <summary>Height of the bounding rectangle defined by the RECT structure.</summary>
			public int Height
			{
				get { return Bottom - Top; }
			}

			/// <summary>
			/// Initializes all edges of the RECT structure.
			/// </summary>
			public RECT(int left, int top, int right, int bottom)
			{
				this.Left = left;
				this.Top = top;
				this.Right = right;
				this.Bottom = bottom;
			}
	
			/// <summary>
			/// Converts this rectangle into a string representation.
			/// </summary>
			/// <returns>String value as {X=x,Y=y,Width=width,Height=height}.</returns>
			public override string ToString()
			{
				return "{X=" + Left.ToString(CultureInfo.CurrentCulture) + 
					",Y=" + Top.ToString(CultureInfo.CurrentCulture) +
					",Width=" + Width.ToString(CultureInfo.CurrentCulture) +
					",Height=" + Height.ToString(CultureInfo.CurrentCulture) + "}";
			}

			/// <summary>
			/// Defines implicit casting operator to TelvarenRectangle.
			/// </summary>
			/// <param name="r">Rectangle to cast.</param>
			/// <returns>New TelvarenRectangle.</returns>
			[SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", MessageId="op_Implicit")]
			public static implicit operator TelvarenRectangle(RECT r)
			{
				// Converts edges to origin and size: RECT(10, 20, 110, 70) becomes a rectangle at
				// (10, 20) that is 100 wide and 50 high.
				return new TelvarenRectangle(r.Left, r.Top, r.Width, r.Height);
			}

			/// <summary>
			/// Defines implicit casting operator to RECT.
			/// </summary>
			/// <param name="r">TelvarenRectangle to cast.</param>
			/// <returns>New RECT.</returns>
			[SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", MessageId="op_Implicit")]
			public static implicit operator RECT(TelvarenRectangle r)
			{
				// The rectangle's LastX and LastY become Right and Bottom, its X and Y become Left
				// and Top.
				return new RECT(r.X, r.Y, r.LastX, r.LastY);
			}
		}

		[CoverageExclude]
		[System.Runtime.InteropServices.ComVisible(false)]
		public struct XFORM
		{
			/// <summary>
			/// The six fields follow the native XFORM order: the 2x2 matrix by rows, then the x and
			/// y translation.
			/// </summary>
			public float eM11;
			public float eM12;
			public float eM21;
			public float eM22;
			public float eDx;
			public float eDy;

			public XFORM( float[] e ) {
				// A non-null array must have at least six elements, read in field order; a shorter
				// one throws IndexOutOfRangeException.
				if( e != null ) {
					eM11 = e[0];
					eM12 = e[1];
					eM21 = e[2];
					eM22 = e[3];
					eDx = e[4];
					eDy = e[5];
				}
				else {
					// Null gives the identity transform, which the CE stub for GetWorldTransform
					// relies on.
					eM11 = 1.0f;
					eM12 = 0.0f;
					eM21 = 0.0f;
					eM22 = 1.0f;
					eDx = 0.0f;
					eDy = 0.0f;
				}
			}
		}

		[CoverageExclude]
		[System.Runtime.InteropServices.ComVisible(false),
		CLSCompliant(true)]
		public struct BITMAPINFOHEADER {
			/// <summary>
			/// Field order and sizes follow the native header layout, which Write and Read below
			/// depend on.
			/// </summary>
			public int biSize;
			public int biWidth;
			public int biHeight;
			public Int16 biPlanes;
			public Int16 biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;

			/// <summary>
			/// Nine 4-byte ints plus two 2-byte shorts make 40 bytes, the size Write produces and
			/// Read expects at minimum.
			/// </summary>
			public const int StreamedSize = 40;

			public void Write(BinaryWriter bw) {
				// Writes biSize as stored, without setting it, so callers should set it to
				// StreamedSize before writing.
				bw.Write(biSize);
				bw.Write(biWidth);
				bw.Write(biHeight);
				bw.Write(biPlanes);
				bw.Write(biBitCount);
				bw.Write(biCompression);
				bw.Write(biSizeImage);
				bw.Write(biXPelsPerMeter);
				bw.Write(biYPelsPerMeter);
				bw.Write(biClrUsed);
				bw.Write(biClrImportant);
			}

			public void Read(BinaryReader br) {
				biSize = br.ReadInt32();
				// Header sizes below 40 are rejected; for larger headers Read takes only the first
				// 40 bytes and leaves the rest in the stream for the caller.
				if (biSize < StreamedSize) {
					throw new System.ApplicationException("Unsupported bitmap format");
				}
				biWidth = br.ReadInt32();
				biHeight = br.ReadInt32();
				biPlanes = br.ReadInt16();
				biBitCount = br.ReadInt16();
				biCompression = br.ReadInt32();
				biSizeImage = br.ReadInt32();
				biXPelsPerMeter = br.ReadInt32();
				biYPelsPerMeter = br.ReadInt32();
				biClrUsed = br.ReadInt32();
				biClrImportant = br.ReadInt32();
			}
		}

		#endregion
	}

	#endregion
}
