/*
 * Turns failure HRESULTs from the native vision library into managed exception objects, and moves
 * arrays across the COM boundary as SAFEARRAYs. GetExceptionForHR routes a code by its upper and
 * lower 16 bits. Codes outside the 0x8004 prefix go to the framework's own mapping. Low words from
 * 0xC000 up go to the fixed table in GetGlobalExceptionForHR. The rest go to ExceptionLocator,
 * with the framework as fallback when it returns null. The array overloads pair managed element
 * types with COM VARTYPE codes (3 int, 5 double, 11 bool, 17 byte, 18 ushort) and hand the copying
 * to NativeMethods; none of these methods keep state between calls.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.Implementation
{
	public partial class CogMarshal
	{
		/// <summary>
		/// Each constant shares the 0x8004 upper word that the dispatcher tests for, and each low
		/// word is 0xC001 or higher, so every one of them reaches the switch in
		/// GetGlobalExceptionForHR. This first block holds the general codes 0xC001 to 0xC005.
		/// </summary>
		private const int COG_E_SECURITYVIOLATION = unchecked((int)0x8004C001);
		private const int COG_E_TIMEOUTEXPIRED = unchecked((int)0x8004C002);
		private const int COG_E_NOTIMPLEMENTED = unchecked((int)0x8004C003);
		private const int COG_E_INTERNALERROR = unchecked((int)0x8004C004);
		private const int COG_E_UNSUPPORTEDHARDWARE = unchecked((int)0x8004C005);
		/// <summary>
		/// File codes start at low word 0xC100.
		/// </summary>
		private const int COG_E_FILEOPEN = unchecked((int)0x8004C100);
		private const int COG_E_FILEREAD = unchecked((int)0x8004C101);
		private const int COG_E_FILEWRITE = unchecked((int)0x8004C102);
		private const int COG_E_NOFILEOPEN = unchecked((int)0x8004C103);
		private const int COG_E_BADFILEFORMAT = unchecked((int)0x8004C104);
		private const int COG_E_BADFILEMODE = unchecked((int)0x8004C105);
		/// <summary>
		/// Collection codes start at 0xC180; the next block jumps to 0xE100 for image codes.
		/// </summary>
		private const int COG_E_COLLECTIONINVALIDINDEX = unchecked((int)0x8004C180);
		private const int COG_E_COLLECTIONINVALIDKEY = unchecked((int)0x8004C181);
		private const int COG_E_COLLECTIONKEYNOTFOUND = unchecked((int)0x8004C182);
		private const int COG_E_COLLECTIONDUPLICATEITEM = unchecked((int)0x8004C183);
		private const int COG_E_COLLECTIONDUPLICATEKEY = unchecked((int)0x8004C184);
		private const int COG_E_COLLECTIONNULLITEM = unchecked((int)0x8004C185);
		private const int COG_E_IMAGEALLOCATED = unchecked((int)0x8004E100);
		private const int COG_E_IMAGEALLOCATESIZE = unchecked((int)0x8004E101);
		private const int COG_E_IMAGENOPIXELS = unchecked((int)0x8004E102);
		private const int COG_E_IMAGECLIPPED = unchecked((int)0x8004E103);
		private const int COG_E_IMAGEBADCOORD = unchecked((int)0x8004E104);
		private const int COG_E_IMAGEBADTYPE = unchecked((int)0x8004E105);
		private const int COG_E_IMAGENOTREE = unchecked((int)0x8004E106);
		private const int COG_E_IMAGEBADSELECTEDSPACENAME = unchecked((int)0x8004E107);
		/// <summary>
		/// Transform codes start at 0xE200 and space-tree codes at 0xE280.
		/// </summary>
		private const int COG_E_TRANSFORMNOTLINEAR = unchecked((int)0x8004E200);
		private const int COG_E_TRANSFORMCANTPOPEMPTYCOMPOSED = unchecked((int)0x8004E201);
		private const int COG_E_TRANSFORMTOOFEWPOINTSLINFIT = unchecked((int)0x8004E202);
		private const int COG_E_TRANSFORMSINGULAR = unchecked((int)0x8004E203);
		private const int COG_E_TRANSFORMSINGULARPOINT = unchecked((int)0x8004E204);
		private const int COG_E_SPACETREEDUPLICATECHILDNAME = unchecked((int)0x8004E280);
		private const int COG_E_SPACETREEINVALIDNAMESYNTAX = unchecked((int)0x8004E281);
		private const int COG_E_SPACETREENAMENOTINTREE = unchecked((int)0x8004E282);
		private const int COG_E_SPACETREENAMENOTUNIQUE = unchecked((int)0x8004E283);
		private const int COG_E_SPACETREEFIXTUREDSPACENAMECOLLISION = unchecked((int)0x8004E284);
		/// <summary>
		/// Shape codes run without gaps from 0xE300 to 0xE312.
		/// </summary>
		private const int COG_E_SHAPENOTRECTANGLE = unchecked((int)0x8004E300);
		private const int COG_E_SHAPENOTAFFINERECT = unchecked((int)0x8004E301);
		private const int COG_E_SHAPENOCOMPOSITECHILDREN = unchecked((int)0x8004E302);
		private const int COG_E_SHAPECOORDINATESMUSTDIFFER = unchecked((int)0x8004E303);
		private const int COG_E_SHAPEDEGENERATEPOLYGON = unchecked((int)0x8004E304);
		private const int COG_E_SHAPECANNOTENCLOSE = unchecked((int)0x8004E305);
		private const int COG_E_SHAPEDEGENERATESHAPE = unchecked((int)0x8004E306);
		private const int COG_E_SHAPECOMPLEXPOLYGON = unchecked((int)0x8004E307);
		private const int COG_E_SHAPECANTPARENTSHAPE = unchecked((int)0x8004E308);
		private const int COG_E_SHAPECANNOTCONVERT = unchecked((int)0x8004E309);
		private const int COG_E_SHAPEBADCONTOURSEGTYPE = unchecked((int)0x8004E30A);
		private const int COG_E_SHAPEBADCONTOURSEGCONN = unchecked((int)0x8004E30B);
		private const int COG_E_SHAPEADDWONTBREAKCONTOUR = unchecked((int)0x8004E30C);
		private const int COG_E_SHAPEPENKEYINUSE = unchecked((int)0x8004E30D);
		private const int COG_E_SHAPEBADCONTOURSEGMENSET = unchecked((int)0x8004E30E);
		private const int COG_E_SHAPEBADCONTOURCHAINCLOSURE = unchecked((int)0x8004E30F);
		private const int COG_E_SHAPEDEGENERATECONTOUR = unchecked((int)0x8004E310);
		private const int COG_E_SHAPEALREADYASHAPEMODEL = unchecked((int)0x8004E311);
		private const int COG_E_SHAPEDEGENERATEELLIPTICARSEGMENT = unchecked((int)0x8004E312);
		/// <summary>
		/// Operator codes start at 0xE400, tool codes at 0xE500.
		/// </summary>
		private const int COG_E_OPERATORNOINPUTIMAGE = unchecked((int)0x8004E400);
		private const int COG_E_OPERATORNOTTRAINED = unchecked((int)0x8004E401);
		private const int COG_E_OPERATORINVALIDREGION = unchecked((int)0x8004E402);
		private const int COG_E_OPERATORNOTRAINIMAGE = unchecked((int)0x8004E403);
		private const int COG_E_OPERATORNORUNPARAMS = unchecked((int)0x8004E404);
		private const int COG_E_OPERATORINVALIDSHAPE = unchecked((int)0x8004E405);
		private const int COG_E_TOOLNOOPERATOR = unchecked((int)0x8004E500);
		private const int COG_E_TOOLNORESULT = unchecked((int)0x8004E501);
		private const int COG_E_TOOLSPACENAMEMISMATCH = unchecked((int)0x8004E502);
		/// <summary>
		/// Acquisition codes start at 0xE600, and no constant uses 0xE601, so that code reaches the
		/// default branch of the switch.
		/// </summary>
		private const int COG_E_ACQBADVIDEOFORMAT = unchecked((int)0x8004E600);
		private const int COG_E_ACQTIMEOUT = unchecked((int)0x8004E602);
		private const int COG_E_ACQENELBEVEXRUN = unchecked((int)0x8004E603);
		private const int COG_E_ACQINVALIDROI = unchecked((int)0x8004E604);
		private const int COG_E_ACQOVERRUN = unchecked((int)0x8004E605);
		private const int COG_E_ACQBADTICKET = unchecked((int)0x8004E606);
		private const int COG_E_ACQOLDTICKET = unchecked((int)0x8004E607);
		private const int COG_E_ACQNOFRAMEGRABBER = unchecked((int)0x8004E608);
		private const int COG_E_ACQWRONGTRIGGERMODEL = unchecked((int)0x8004E609);
		private const int COG_E_ACQMISSED = unchecked((int)0x8004E60A);
		private const int COG_E_ACQABNORMAL = unchecked((int)0x8004E60B);
		private const int COG_E_ACQNOTALLOWEDFORSLAVE = unchecked((int)0x8004E60C);
		private const int COG_E_ACQCANNOTSLAVE = unchecked((int)0x8004E60D);
		private const int COG_E_ACQTIMING = unchecked((int)0x8004E60E);
		private const int COG_E_ACQHARDWAREINUSE = unchecked((int)0x8004E60F);
		private const int COG_E_ACQNOCAMERAS = unchecked((int)0x8004E610);
		private const int COG_E_ACQOTHERFIFOERROR = unchecked((int)0x8004E611);
		private const int COG_E_ACQNOOUTSTANDINGSTARTS = unchecked((int)0x8004E612);
		private const int COG_E_ACQTOOMANYSTARTS = unchecked((int)0x8004E613);
		private const int COG_E_ACQCANNOTCREATEFIFO = unchecked((int)0x8004E614);
		private const int COG_E_ACQREGISTERACCESS = unchecked((int)0x8004E615);
		/// <summary>
		/// RLE buffer codes at 0xE700, I/O line codes at 0xE800 and iterator codes at 0xE900 close
		/// the table.
		/// </summary>
		private const int COG_E_RLEBUFFERNOTINITIALIZED = unchecked((int)0x8004E700);
		private const int COG_E_RLEBUFFERCOMBINEFAILED = unchecked((int)0x8004E701);
		private const int COG_E_RLEBUFFERCOMBINESUBIMAGESIZE = unchecked((int)0x8004E702);
		private const int COG_E_RLEBUFFERCOMBINESUBIMAGEOFFSET = unchecked((int)0x8004E703);
		private const int COG_E_RLEBUFFERCOMBINESUBIMAGEEXTENT = unchecked((int)0x8004E704);
		private const int COG_E_IOLINENOTENABLED = unchecked((int)0x8004E800);
		private const int COG_E_IOLINECANNOTENABLE = unchecked((int)0x8004E801);
		private const int COG_E_ITERATORINVALIDITERATOR = unchecked((int)0x8004E900);
		private const int COG_E_ITERATORINVALIDPOSITION = unchecked((int)0x8004E901);
		private const int COG_E_ITERATORENDOFCONTAINER = unchecked((int)0x8004E902);

		/// <summary>
		/// Builds, but does not throw, the exception for a code and its error-info pointer. Worked
		/// case: 0x8004C101 masks to 0x80040000, so the prefix matches, and its low word 0xC101
		/// (49409) is at least 49152, so the table yields CogFileReadException. A code like
		/// 0x80070005 fails the prefix test and takes the framework path. A code like 0x80040200
		/// passes it, but its low word 512 is below 0xC000, so ExceptionLocator is asked first.
		/// </summary>
		public static Exception GetExceptionForHR(int errorCode, IntPtr errorInfo)
		{
			// -65536 is 0xFFFF0000 and -2147221504 is 0x80040000, so this keeps only the upper
			// word and compares it with 0x8004. A success code such as 0 also lands here, and the
			// framework path returns null for it.
			if ((errorCode & -65536) != -2147221504)
			{
				return CogMarshal.GetSystemExceptionForHR(errorCode, errorInfo);
			}
			// 65535 keeps the low word, and 49152 is 0xC000, the lowest low word the global table
			// is checked for.
			if ((errorCode & 65535) >= 49152)
			{
				return CogMarshal.GetGlobalExceptionForHR(errorCode, errorInfo);
			}
			// Same expression as the two-argument GetModuleExceptionForHR: a null from
			// ExceptionLocator means no module-specific type, so the framework maps the code with
			// the same error info.
			return ExceptionLocator.GetExceptionForHR(errorCode, errorInfo) ?? CogMarshal.GetSystemExceptionForHR(errorCode, errorInfo);
		}

		/// <summary>
		/// Same three-way routing when only the code is known; each branch calls the
		/// single-argument form of its helper, so no error-info pointer is referenced.
		/// </summary>
		public static Exception GetExceptionForHR(int errorCode)
		{
			if ((errorCode & -65536) != -2147221504)
			{
				return CogMarshal.GetSystemExceptionForHR(errorCode);
			}
			if ((errorCode & 65535) >= 49152)
			{
				return CogMarshal.GetGlobalExceptionForHR(errorCode);
			}
			return CogMarshal.GetModuleExceptionForHR(errorCode);
		}

		/// <summary>
		/// Each typed overload casts the raw pointer to a SAFEARRAY pointer, passes it with
		/// freeArray unchanged to the matching NativeMethods converter, and returns the array
		/// through result. The zero-pointer check of the vt-based overload is not repeated; the
		/// pointer goes straight to the converter.
		/// </summary>
		public unsafe static void SafeArrayToManagedArray(IntPtr pSafeArray, [MarshalAs(UnmanagedType.U1)] bool freeArray, out ICogAcqFifo[] result)
		{
			// The interface-array converter already returns ICogAcqFifo[], so unlike the overloads
			// below no cast is applied.
			result = NativeMethods.SafeArrayToAcqFifoArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
		}

		public unsafe static void SafeArrayToManagedArray(IntPtr pSafeArray, [MarshalAs(UnmanagedType.U1)] bool freeArray, out double[] result)
		{
			// The primitive converters return a general Array, which the vt-based overload passes
			// on as is, so each typed overload casts it; an array of another element type would
			// throw InvalidCastException here.
			result = (double[])NativeMethods.SafeArrayToDoubleArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
		}

		public unsafe static void SafeArrayToManagedArray(IntPtr pSafeArray, [MarshalAs(UnmanagedType.U1)] bool freeArray, out int[] result)
		{
			result = (int[])NativeMethods.SafeArrayToIntArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
		}

		public unsafe static void SafeArrayToManagedArray(IntPtr pSafeArray, [MarshalAs(UnmanagedType.U1)] bool freeArray, out ushort[] result)
		{
			result = (ushort[])NativeMethods.SafeArrayToUShortArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
		}

		public unsafe static void SafeArrayToManagedArray(IntPtr pSafeArray, [MarshalAs(UnmanagedType.U1)] bool freeArray, out byte[] result)
		{
			result = (byte[])NativeMethods.SafeArrayToByteArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
		}

		public unsafe static void SafeArrayToManagedArray(IntPtr pSafeArray, [MarshalAs(UnmanagedType.U1)] bool freeArray, out bool[] result)
		{
			result = (bool[])NativeMethods.SafeArrayToBoolArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
		}

		/// <summary>
		/// Reads a SAFEARRAY whose element type the caller states as a VARTYPE, returning the
		/// converter's Array, or null for a zero pointer before any converter is called.
		/// </summary>
		public unsafe static Array SafeArrayToManagedArray(IntPtr pSafeArray, [MarshalAs(UnmanagedType.U1)] bool freeArray, int vt)
		{
			if (pSafeArray == IntPtr.Zero)
			{
				return null;
			}
			// -8193 is ~0x2000, which clears the VT_ARRAY flag. So vt 0x2005 (VT_ARRAY with VT_R8)
			// becomes 5 and yields a double array, the same as a bare 5.
			switch (vt & -8193)
			{
				case 3:
					return NativeMethods.SafeArrayToIntArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
				case 5:
					return NativeMethods.SafeArrayToDoubleArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
				case 11:
					return NativeMethods.SafeArrayToBoolArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
				case 12:
					// 12 (VT_VARIANT) is accepted only in this reading direction; no
					// ManagedArrayToSafeArray overload has a variant case.
					return NativeMethods.SafeArrayToVariantArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
				case 17:
					return NativeMethods.SafeArrayToByteArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
				case 18:
					return NativeMethods.SafeArrayToUShortArray((tagSAFEARRAY*)(void*)pSafeArray, freeArray);
			}
			// Any other element code, 8 (VT_BSTR) for example, ends in InvalidCastException rather
			// than a null result.
			throw new InvalidCastException();
		}

		/// <summary>
		/// The writing overloads pass the managed array and its VARTYPE to CreateSafeArray and
		/// return the SAFEARRAY pointer as an IntPtr. The one- and two-dimensional forms of each
		/// element type call the same builder with the same code.
		/// </summary>
		public unsafe static IntPtr ManagedArrayToSafeArray(double[,] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 5);
		}

		public unsafe static IntPtr ManagedArrayToSafeArray(double[] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 5);
		}

		public unsafe static IntPtr ManagedArrayToSafeArray(int[,] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 3);
		}

		public unsafe static IntPtr ManagedArrayToSafeArray(int[] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 3);
		}

		/// <summary>
		/// bool goes through a separate builder instead of CreateSafeArray with a type code: the
		/// COM VT_BOOL element is a 16-bit VARIANT_BOOL, unlike the one-byte managed bool.
		/// </summary>
		public unsafe static IntPtr ManagedArrayToSafeArray(bool[,] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateBoolSafeArray(inArray);
		}

		public unsafe static IntPtr ManagedArrayToSafeArray(bool[] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateBoolSafeArray(inArray);
		}

		/// <summary>
		/// ushort maps to 18 (VT_UI2) and byte, below, to 17 (VT_UI1).
		/// </summary>
		public unsafe static IntPtr ManagedArrayToSafeArray(ushort[,] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 18);
		}

		public unsafe static IntPtr ManagedArrayToSafeArray(ushort[] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 18);
		}

		public unsafe static IntPtr ManagedArrayToSafeArray(byte[,] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 17);
		}

		public unsafe static IntPtr ManagedArrayToSafeArray(byte[] inArray)
		{
			return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 17);
		}

		/// <summary>
		/// Chooses the VARTYPE from the array's element type at run time, reports it through vt and
		/// builds the SAFEARRAY with the matching builder, so callers holding only an Array can
		/// still send it.
		/// </summary>
		public unsafe static IntPtr ManagedArrayToSafeArray(Array inArray, out int vt)
		{
			switch (NativeMethods.GetVarType(inArray.GetType().GetElementType()))
			{
				case 3:
				// 22 (VT_INT) is folded into 3 (VT_I4), so the caller gets vt 3 for either and the
				// array is built as 32-bit integers.
				case 22:
					vt = 3;
					return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 3);
				case 5:
					vt = 5;
					return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 5);
				case 11:
					vt = 11;
					return (IntPtr)(void*)NativeMethods.CreateBoolSafeArray(inArray);
				case 17:
					vt = 17;
					return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 17);
				case 18:
					vt = 18;
					return (IntPtr)(void*)NativeMethods.CreateSafeArray(inArray, 18);
			}
			// Element codes without a case, including 12 which the reading overload accepts, throw
			// InvalidCastException, and the caller never sees a value in vt.
			throw new InvalidCastException();
		}

		/// <summary>
		/// Lets the framework build its exception for the code by throwing it and catching it at
		/// once, so the exception is returned to the caller instead of escaping.
		/// </summary>
		private static Exception GetSystemExceptionForHR(int errorCode, IntPtr errorInfo)
		{
			try
			{
				// A reference on the error info is taken before ThrowExceptionForHR receives it.
				// With a zero errorInfo, AddRef itself throws ArgumentNullException, and that
				// exception is what the catch returns.
				Marshal.AddRef(errorInfo);
				Marshal.ThrowExceptionForHR(errorCode, errorInfo);
			}
			catch (Exception ex)
			{
				return ex;
			}
			// Reached only when nothing was thrown; ThrowExceptionForHR throws nothing for a
			// success code (zero or positive), so such a code gives null.
			return null;
		}

		private static Exception GetModuleExceptionForHR(int errorCode, IntPtr errorInfo)
		{
			// ExceptionLocator is tried first; the framework mapping is used only when it returns
			// null.
			return ExceptionLocator.GetExceptionForHR(errorCode, errorInfo) ?? CogMarshal.GetSystemExceptionForHR(errorCode, errorInfo);
		}

		// The overloads without error information (GetExceptionForHR(int) calls them).
		private static Exception GetModuleExceptionForHR(int errorCode)
		{
			// ExceptionLocator gets a zero pointer here, and the fallback uses the single-argument
			// system overload, which takes no error-info pointer.
			return ExceptionLocator.GetExceptionForHR(errorCode, IntPtr.Zero) ?? CogMarshal.GetSystemExceptionForHR(errorCode);
		}

		private static Exception GetGlobalExceptionForHR(int errorCode)
		{
			// The two-argument form's fallback takes a reference on the error info, which fails on a null
			// pointer; a code with no typed exception takes the framework's mapping instead.
			Exception ex = CogMarshal.GetGlobalExceptionForHR(errorCode, IntPtr.Zero);
			// Example: 0x8004E601 has no case, so the two-argument default returns the
			// ArgumentNullException raised by AddRef on the zero pointer, and this line swaps it
			// for the framework's mapping of 0x8004E601. A listed code comes back as its typed
			// exception and passes through unchanged.
			return ex is ArgumentNullException ? CogMarshal.GetSystemExceptionForHR(errorCode) : ex;
		}

		/// <summary>
		/// Maps each global code to its exception type, with the message that GetCOMErrorInfo
		/// produces from errorInfo. That call runs before the switch, so the default branch also
		/// reads the error info before falling back.
		/// </summary>
		private static Exception GetGlobalExceptionForHR(int errorCode, IntPtr errorInfo)
		{
			GetCOMErrorInfo(errorInfo, out string strMsg);
			switch (errorCode)
			{
				case COG_E_UNSUPPORTEDHARDWARE:
					return new CogUnsupportedHardwareException(strMsg);
				case COG_E_INTERNALERROR:
					return new CogInternalErrorException(strMsg);
				case COG_E_NOTIMPLEMENTED:
					// This code maps to the framework's NotImplementedException rather than to a
					// Cog exception type.
					return new NotImplementedException(strMsg);
				case COG_E_TIMEOUTEXPIRED:
					return new CogTimeoutExpiredException(strMsg);
				case COG_E_SECURITYVIOLATION:
					return new CogSecurityViolationException(strMsg);
				case COG_E_FILEOPEN:
					return new CogFileOpenException(strMsg);
				case COG_E_FILEREAD:
					return new CogFileReadException(strMsg);
				case COG_E_FILEWRITE:
					return new CogFileWriteException(strMsg);
				case COG_E_NOFILEOPEN:
					return new CogNoFileOpenException(strMsg);
				case COG_E_BADFILEFORMAT:
					return new CogBadFileFormatException(strMsg);
				case COG_E_BADFILEMODE:
					return new CogBadFileModeException(strMsg);
				case COG_E_COLLECTIONINVALIDINDEX:
					return new CogCollectionInvalidIndexException(strMsg);
				case COG_E_COLLECTIONINVALIDKEY:
					return new CogCollectionInvalidKeyException(strMsg);
				case COG_E_COLLECTIONKEYNOTFOUND:
					return new CogCollectionKeyNotFoundException(strMsg);
				case COG_E_COLLECTIONDUPLICATEITEM:
					return new CogCollectionDuplicateItemException(strMsg);
				case COG_E_COLLECTIONDUPLICATEKEY:
					return new CogCollectionDuplicateKeyException(strMsg);
				case COG_E_COLLECTIONNULLITEM:
					return new CogCollectionNullItemException(strMsg);
				case COG_E_IMAGEALLOCATED:
					return new CogImageAllocatedException(strMsg);
				case COG_E_IMAGEALLOCATESIZE:
					return new CogImageAllocateSizeException(strMsg);
				case COG_E_IMAGENOPIXELS:
					return new CogImageNoPixelsException(strMsg);
				case COG_E_IMAGECLIPPED:
					return new CogImageClippedException(strMsg);
				case COG_E_IMAGEBADCOORD:
					return new CogImageBadCoordException(strMsg);
				case COG_E_IMAGEBADTYPE:
					return new CogImageBadTypeException(strMsg);
				case COG_E_IMAGENOTREE:
					return new CogImageNoTreeException(strMsg);
				case COG_E_IMAGEBADSELECTEDSPACENAME:
					return new CogImageBadSelectedSpaceNameException(strMsg);
				case COG_E_TRANSFORMNOTLINEAR:
					return new CogTransformNotLinearException(strMsg);
				case COG_E_TRANSFORMCANTPOPEMPTYCOMPOSED:
					return new CogTransformCantPopEmptyComposedException(strMsg);
				case COG_E_TRANSFORMTOOFEWPOINTSLINFIT:
					return new CogTransformTooFewPointsLinFitException(strMsg);
				case COG_E_TRANSFORMSINGULAR:
					return new CogTransformSingularException(strMsg);
				case COG_E_TRANSFORMSINGULARPOINT:
					return new CogTransformSingularPointException(strMsg);
				case COG_E_SPACETREEDUPLICATECHILDNAME:
					return new CogSpaceTreeDuplicateChildNameException(strMsg);
				case COG_E_SPACETREEINVALIDNAMESYNTAX:
					return new CogSpaceTreeInvalidNameSyntaxException(strMsg);
				case COG_E_SPACETREENAMENOTINTREE:
					return new CogSpaceTreeNameNotInTreeException(strMsg);
				case COG_E_SPACETREENAMENOTUNIQUE:
					return new CogSpaceTreeNameNotUniqueException(strMsg);
				case COG_E_SPACETREEFIXTUREDSPACENAMECOLLISION:
					return new CogSpaceTreeFixturedSpaceNameCollisionException(strMsg);
				case COG_E_SHAPENOTRECTANGLE:
					return new CogShapeNotRectangleException(strMsg);
				case COG_E_SHAPENOTAFFINERECT:
					return new CogShapeNotAffineRectException(strMsg);
				case COG_E_SHAPENOCOMPOSITECHILDREN:
					return new CogShapeNoCompositeChildrenException(strMsg);
				case COG_E_SHAPECOORDINATESMUSTDIFFER:
					return new CogShapeCoordinatesMustDifferException(strMsg);
				case COG_E_SHAPEDEGENERATEPOLYGON:
					return new CogShapeDegeneratePolygonException(strMsg);
				case COG_E_SHAPECANNOTENCLOSE:
					return new CogShapeCannotEncloseException(strMsg);
				case COG_E_SHAPEDEGENERATESHAPE:
					return new CogShapeDegenerateShapeException(strMsg);
				case COG_E_SHAPECOMPLEXPOLYGON:
					return new CogShapeComplexPolygonException(strMsg);
				case COG_E_SHAPECANTPARENTSHAPE:
					return new CogShapeCantParentShapeException(strMsg);
				case COG_E_SHAPECANNOTCONVERT:
					return new CogShapeCannotConvertException(strMsg);
				case COG_E_SHAPEBADCONTOURSEGTYPE:
					return new CogShapeBadContourSegTypeException(strMsg);
				case COG_E_SHAPEBADCONTOURSEGCONN:
					return new CogShapeBadContourSegConnException(strMsg);
				case COG_E_SHAPEADDWONTBREAKCONTOUR:
					return new CogShapeAddWontBreakContourException(strMsg);
				case COG_E_SHAPEPENKEYINUSE:
					return new CogShapePenKeyInUseException(strMsg);
				case COG_E_SHAPEBADCONTOURSEGMENSET:
					return new CogShapeBadContourSegmentSetException(strMsg);
				case COG_E_SHAPEBADCONTOURCHAINCLOSURE:
					return new CogShapeBadContourChainClosureException(strMsg);
				case COG_E_SHAPEDEGENERATECONTOUR:
					return new CogShapeDegenerateContourException(strMsg);
				case COG_E_SHAPEALREADYASHAPEMODEL:
					return new CogShapeAlreadyAShapeModelException(strMsg);
				case COG_E_SHAPEDEGENERATEELLIPTICARSEGMENT:
					return new CogShapeDegenerateEllipticalArcSegException(strMsg);
				case COG_E_OPERATORNOINPUTIMAGE:
					return new CogOperatorNoInputImageException(strMsg);
				case COG_E_OPERATORINVALIDSHAPE:
					return new CogOperatorInvalidShapeException(strMsg);
				case COG_E_OPERATORINVALIDREGION:
					return new CogOperatorInvalidRegionException(strMsg);
				case COG_E_OPERATORNOTTRAINED:
					return new CogOperatorNotTrainedException(strMsg);
				case COG_E_OPERATORNORUNPARAMS:
					return new CogOperatorNoRunParamsException(strMsg);
				case COG_E_OPERATORNOTRAINIMAGE:
					return new CogOperatorNoTrainImageException(strMsg);
				case COG_E_TOOLNOOPERATOR:
					return new CogToolNoOperatorException(strMsg);
				case COG_E_TOOLNORESULT:
					return new CogToolNoResultException(strMsg);
				case COG_E_TOOLSPACENAMEMISMATCH:
					return new CogToolSpaceNameMismatchException(strMsg);
				case COG_E_ACQBADVIDEOFORMAT:
					return new CogAcqBadVideoFormatException(strMsg);
				case COG_E_ACQTIMEOUT:
					return new CogAcqTimeoutException(strMsg);
				case COG_E_ACQENELBEVEXRUN:
					return new CogAcqEnelbeVexrunException(strMsg);
				case COG_E_ACQINVALIDROI:
					return new CogAcqInvalidROIException(strMsg);
				case COG_E_ACQOVERRUN:
					return new CogAcqOverrunException(strMsg);
				case COG_E_ACQBADTICKET:
					return new CogAcqBadTicketException(strMsg);
				case COG_E_ACQOLDTICKET:
					return new CogAcqOldTicketException(strMsg);
				case COG_E_ACQNOFRAMEGRABBER:
					return new CogAcqNoFrameGrabberException(strMsg);
				case COG_E_ACQWRONGTRIGGERMODEL:
					return new CogAcqWrongTriggerModelException(strMsg);
				case COG_E_ACQMISSED:
					return new CogAcqMissedException(strMsg);
				case COG_E_ACQABNORMAL:
					return new CogAcqAbnormalException(strMsg);
				case COG_E_ACQNOTALLOWEDFORSLAVE:
					return new CogAcqNotAllowedForSlaveException(strMsg);
				case COG_E_ACQCANNOTSLAVE:
					return new CogAcqCannotSlaveException(strMsg);
				case COG_E_ACQTIMING:
					return new CogAcqTimingException(strMsg);
				case COG_E_ACQHARDWAREINUSE:
					return new CogAcqHardwareInUseException(strMsg);
				case COG_E_ACQNOCAMERAS:
					return new CogAcqNoCamerasException(strMsg);
				case COG_E_ACQOTHERFIFOERROR:
					return new CogAcqOtherFifoErrorException(strMsg);
				case COG_E_ACQNOOUTSTANDINGSTARTS:
					return new CogAcqNoOutstandingStartsException(strMsg);
				case COG_E_ACQTOOMANYSTARTS:
					return new CogAcqTooManyStartsException(strMsg);
				case COG_E_ACQCANNOTCREATEFIFO:
					return new CogAcqCannotCreateFifoException(strMsg);
				case COG_E_ACQREGISTERACCESS:
					return new CogAcqRegisterAccessException(strMsg);
				case COG_E_RLEBUFFERNOTINITIALIZED:
					return new CogRLEBufferNotInitializedException(strMsg);
				case COG_E_RLEBUFFERCOMBINEFAILED:
					return new CogRLEBufferCombineFailedException(strMsg);
				case COG_E_RLEBUFFERCOMBINESUBIMAGESIZE:
					return new CogRLEBufferCombineSubImageSizeException(strMsg);
				case COG_E_RLEBUFFERCOMBINESUBIMAGEOFFSET:
					return new CogRLEBufferCombineSubImageOffsetException(strMsg);
				case COG_E_RLEBUFFERCOMBINESUBIMAGEEXTENT:
					return new CogRLEBufferCombineSubImageExtentException(strMsg);
				case COG_E_IOLINENOTENABLED:
					return new CogIOLineNotEnabledException(strMsg);
				case COG_E_IOLINECANNOTENABLE:
					return new CogIOLineCannotEnableException(strMsg);
				case COG_E_ITERATORINVALIDITERATOR:
					return new CogIteratorInvalidIteratorException(strMsg);
				case COG_E_ITERATORINVALIDPOSITION:
					return new CogIteratorInvalidPositionException(strMsg);
				case COG_E_ITERATORENDOFCONTAINER:
					return new CogIteratorEndOfContainerException(strMsg);
				default:
					// Codes in the global range with no case fall back to the framework with the
					// same error info; with a zero errorInfo this returns ArgumentNullException,
					// which the single-argument caller replaces.
					return CogMarshal.GetSystemExceptionForHR(errorCode, errorInfo);
			}
		}

		/// <summary>
		/// Turns a 32-bit OLE handle into a native pointer. The uint is reinterpreted as an int, so
		/// 0xFFFFFFFF becomes -1, before LongToHandle receives it.
		/// </summary>
		private unsafe static void* ConvertFromOLEToGdi(uint handle)
		{
			return NativeMethods.LongToHandle((int)handle);
		}

		/// <summary>
		/// Reverse of ConvertFromOLEToGdi: PtrToUint reduces the native pointer to a 32-bit
		/// unsigned OLE handle value.
		/// </summary>
		private unsafe static uint ConvertFromGdiToOLE(void* handle)
		{
			return NativeMethods.PtrToUint(handle);
		}
	}
}
