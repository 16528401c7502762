/*
 * Exposes a native line-fit result to managed code through a sealed wrapper around one interop
 * handle. Every property getter and method takes the same path: check that the handle is still
 * set, pass it through Conversion.ToHandle to a matching native entry point in the private
 * InteropSupport class, raise any error reported in the returned status with ThrowIfError, and
 * only then return the out value. Native object results are wrapped with Conversion.GetObject, and
 * native strings are turned into managed strings with Conversion.GetString. The handle is the only
 * state. Equality and hashing go by the native handle's address, not by managed reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using InstanceData = Cognex.Rbbt.Interop.InstanceData;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using MivaNix.LineMax;

namespace MivaNix.LineMax
{
	/// <summary>
	/// Instances can only be created inside this assembly, through the internal constructor, from a
	/// handle the caller already holds.
	/// </summary>
	public sealed class LineMaxResult : MivaNix.LineMax.Implementation.LineMaxResultBase, IObject
	{
		/// <summary>
		/// Every member treats a null value here as disposed and throws ObjectDisposedException
		/// before any native call.
		/// </summary>
		private InteropHandle _interopHandle;
		
		/// <summary>
		/// Gives the base class and the Equals and GetHashCode members access to the same handle
		/// through the IInteropHandle interface.
		/// </summary>
		public override IInteropHandle Handle
		{
			get { return _interopHandle; }
		}
		
		/// <summary>
		/// The handle is stored without any check, so passing null yields an object whose every
		/// member throws ObjectDisposedException.
		/// </summary>
		internal LineMaxResult(InteropHandle handle)
		{
			_interopHandle = handle;
		}
		
		// Property Contrast
public override double Contrast
{
	get
	{
		// The guard comes before the native call so that a disposed wrapper never reaches the
		// native library; the same guard opens every member below.
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		// The native function returns a status record and writes the value into the out parameter,
		// which is only meaningful when the status carries no error; that is why ThrowIfError must
		// run before the value is returned.
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_Contrast(Conversion.ToHandle(this), out double OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property Coverage
public override double Coverage
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_Coverage(Conversion.ToHandle(this), out double OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property ID
public override int ID
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		// Integer results use the same status-then-value pattern as the double properties, with an
		// int out parameter.
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_ID(Conversion.ToHandle(this), out int OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property Inliers
public override LineMaxEdgePointCollection Inliers
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		// Here the out value is not a number but an InstanceData that describes a native
		// collection; each read of this property makes a fresh native call.
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_Inliers(Conversion.ToHandle(this), out InstanceData OutResult);

        result.ThrowIfError();
        // The native collection data is wrapped as a managed LineMaxEdgePointCollection only after
        // the status check has passed.
        return Conversion.GetObject<LineMaxEdgePointCollection>(OutResult);
	}
}

// Property Intensity
public override double Intensity
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_Intensity(Conversion.ToHandle(this), out double OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property MaxError
public override double MaxError
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_MaxError(Conversion.ToHandle(this), out double OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property NormalAngle
public override double NormalAngle
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_NormalAngle(Conversion.ToHandle(this), out double OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property NormalizedContrast
public override double NormalizedContrast
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_NormalizedContrast(Conversion.ToHandle(this), out double OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property NumProjectionRegions
public override int NumProjectionRegions
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_NumProjectionRegions(Conversion.ToHandle(this), out int OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property Polarity
public override LineMaxPolarityConstants Polarity
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		// The out parameter is declared as the enum type itself, so the value arrives already
		// typed and no cast is needed.
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_Polarity(Conversion.ToHandle(this), out LineMaxPolarityConstants OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property RMSError
public override double RMSError
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_RMSError(Conversion.ToHandle(this), out double OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Property TangentAngle
public override double TangentAngle
{
	get
	{
		if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
		InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_Get_TangentAngle(Conversion.ToHandle(this), out double OutResult);

        result.ThrowIfError();
        return OutResult;
	}
}

// Method CreateResultGraphics
public CompositeShape CreateResultGraphics(LineMaxResultGraphicConstants flags)
{
	if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
	// The flags value is passed to the native side unchanged, so the contents of the returned
	// CompositeShape are decided there; the long entry point name must match the native export
	// exactly.
	InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_CreateResultGraphics_0_MivaNix_LineMax_LineMaxResultGraphicConstantsconst_(Conversion.ToHandle(this), flags, out InstanceData _OutResult_);
	
	result.ThrowIfError();
	return Conversion.GetObject<CompositeShape>(_OutResult_);
}

// Method GetLine
public override Line GetLine()
{
	if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
	// Returns the fitted result as a Line; GetLineSegment below makes a separate native call and
	// returns a LineSegment instead.
	InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_GetLine_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
	
	result.ThrowIfError();
	return Conversion.GetObject<Line>(_OutResult_);
}

// Method GetLineSegment
public override LineSegment GetLineSegment()
{
	if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
	InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_GetLineSegment_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
	
	result.ThrowIfError();
	return Conversion.GetObject<LineSegment>(_OutResult_);
}

// Method GetTypeMeta
public override MivaNix.Meta.TypeMeta GetTypeMeta()
{
	if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
	// The type metadata is produced natively and wrapped like any other returned object.
	InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
	
	result.ThrowIfError();
	return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
}

// Method ToString
public override string ToString()
{
	if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
	// The native side hands back a pointer to a string rather than a managed string, and
	// Conversion.GetString builds the .NET string from it after the status check.
	InstanceData result = InteropSupport.MivaNix_LineMax_LineMaxResult_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);

	result.ThrowIfError();
	return Conversion.GetString(_OutResult_);
}

		/// <summary>
		/// Hashes the native address, so two wrappers created over the same address hash alike;
		/// hashing a disposed instance throws, for example when it is added to a HashSet.
		/// </summary>
		public override int GetHashCode()
		{
			if (this.Handle == null) throw new System.ObjectDisposedException("Handle");
			return this.Handle.Address.GetHashCode();
		}
		
		/// <summary>
		/// Equality is decided by the native handle address, so two
		/// wrappers over the same native result compare equal. Calling this on a disposed instance
		/// throws instead of returning false.
		/// </summary>
		public override bool Equals(object obj)
		{
			// A null argument or an object of another type returns false here, before any handle
			// is touched.
			if (!(obj is LineMaxResult other)) return false;
			// The hash comparison is a cheap first filter, and the address comparison decides the
			// result, since equal addresses always give equal hashes; other's hash is computed
			// first.
			return ((other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address)));
		}
		
		/// <summary>
		/// Handles null on the left without calling Equals: two nulls compare equal, and null
		/// versus an instance compares unequal. With a non-null a and a null b, Equals returns
		/// false through its type test.
		/// </summary>
		public static bool operator==(LineMaxResult a, LineMaxResult b)
		{
			if (object.ReferenceEquals(null, a))
				return object.ReferenceEquals(null, b);
			
			return a.Equals(b);
		}
		
		/// <summary>
		/// Defined as the negation of == so that the two operators always agree, including in the
		/// null cases.
		/// </summary>
		public static bool operator!=(LineMaxResult a, LineMaxResult b)
		{
			return !(a == b);
		}
		
		/// <summary>
		/// Holds the P/Invoke declarations: each takes the instance pointer as an IntPtr, returns
		/// an InstanceData status, and delivers its value through an out parameter. The explicit
		/// EntryPoint strings, not the C# method names, select the native exports, and the named
		/// DLL must be loadable at run time.
		/// </summary>
		private class InteropSupport
		{
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_Contrast")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_Contrast(IntPtr instance, out double _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_Coverage")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_Coverage(IntPtr instance, out double _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_ID")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_ID(IntPtr instance, out int _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_Inliers")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_Inliers(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_Intensity")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_Intensity(IntPtr instance, out double _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_MaxError")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_MaxError(IntPtr instance, out double _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_NormalAngle")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_NormalAngle(IntPtr instance, out double _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_NormalizedContrast")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_NormalizedContrast(IntPtr instance, out double _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_NumProjectionRegions")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_NumProjectionRegions(IntPtr instance, out int _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_Polarity")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_Polarity(IntPtr instance, out LineMaxPolarityConstants _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_RMSError")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_RMSError(IntPtr instance, out double _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_Get_TangentAngle")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_Get_TangentAngle(IntPtr instance, out double _OutResult_);
			
			/// <summary>
			/// This export name encodes the parameter type in its suffix, so it has to be spelled
			/// exactly as shown for the lookup to succeed.
			/// </summary>
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_CreateResultGraphics_0_MivaNix_LineMax_LineMaxResultGraphicConstantsconst_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_CreateResultGraphics_0_MivaNix_LineMax_LineMaxResultGraphicConstantsconst_(IntPtr instance, LineMaxResultGraphicConstants flags, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_GetLine_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_GetLine_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_GetLineSegment_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_GetLineSegment_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_GetTypeMeta_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			
			/// <summary>
			/// The string result is declared as a raw IntPtr here and is converted to a managed
			/// string only by the wrapper's ToString.
			/// </summary>
			[DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxResult_ToString_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_LineMax_LineMaxResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
		}
	}
}
