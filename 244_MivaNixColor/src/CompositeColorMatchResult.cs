namespace MivaNix.Color
{
	using global::System;
	using global::System.Linq;
	using global::System.Runtime.InteropServices;
	using global::Cognex.Rbbt.Interop;
	/// <summary>
	/// <para>
	/// Provides detailed information about a single color match in a CompositeColorMatchResultSet.
	/// </para>
	/// </summary>
	public sealed partial class CompositeColorMatchResult
		: ShareableBase
		, global::Cognex.Rbbt.IObject
	{
		InteropHandle _interopHandle;
		public override IInteropHandle Handle { get { return _interopHandle; } }
		/// <summary>
		/// Instances come only from native results through a handle; there is no public
		/// constructor, so a result is always read-only from managed code.
		/// </summary>
		internal CompositeColorMatchResult(InteropHandle handle)
		{
			_interopHandle = handle;
		}
		/// <summary>
		/// <para>
		/// Gets the CompositeColorItem used to create the match.
		/// </para>
		/// </summary>
		public global::MivaNix.Color.CompositeColorItem Color
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// Returns the wrapper for the item that produced this match; it equals other
				// wrappers of the same native item because equality is by address.
				var result = InteropSupport.MivaNix_Color_CompositeColorMatchResult_Get_Color(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				global::MivaNix.Color.CompositeColorItem _trresult;
				_trresult = _out.GetObject<global::MivaNix.Color.CompositeColorItem>();
				return _trresult;
			}
		}
		/// <summary>
		/// <para>
		/// Gets the score (between 0 and 1) for the composite color match.
		/// </para>
		/// </summary>
		public double MatchScore
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The score is read fresh from native memory on each access; the documented range
				// is 0 to 1.
				var result = InteropSupport.MivaNix_Color_CompositeColorMatchResult_Get_MatchScore(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				double _trresult;
				_trresult = _out;
				return _trresult;
			}
		}
		public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Color_CompositeColorMatchResult_GetTypeMeta_const_(Conversion.ToHandle(this), out var _out);
			result.ThrowIfError();
			global::MivaNix.Meta.TypeMeta _trresult;
			_trresult = _out.GetObject<global::MivaNix.Meta.TypeMeta>();
			return _trresult;
		}
		public override string ToString()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Color_CompositeColorMatchResult_ToString_(Conversion.ToHandle(this), out var _out);
			result.ThrowIfError();
			string _trresult;
			_trresult = _out.GetString();
			return _trresult;
		}
		public override int GetHashCode()
		{
			if (Handle == null) throw new ObjectDisposedException("Handle");
				// Hash and equality follow the native address, so two results compare equal
				// exactly when their native addresses match.
				return Handle.Address.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			if (!(obj is CompositeColorMatchResult other))
				return false;
			if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
			return Handle.Address.Equals(other.Handle.Address);
		}
		/// <summary>Compares two CompositeColorMatchResult objects for equality.</summary>
		/// <param name='a'>The first input object.</param>
		/// <param name='b'>The second input object.</param>
		public static bool operator==(CompositeColorMatchResult a, CompositeColorMatchResult b)
		{
			// Casting to object avoids calling this operator recursively while testing for null.
			if ((object)a == null)
				return (object)b == null;
			return a.Equals(b);
		}
		/// <summary>Compares two CompositeColorMatchResult objects for inequality.</summary>
		/// <param name='a'>The first input object.</param>
		/// <param name='b'>The second input object.</param>
		public static bool operator!=(CompositeColorMatchResult a, CompositeColorMatchResult b)
		{
			return !(a == b);
		}
		private class InteropSupport
		{
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchResult_Get_Color")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchResult_Get_Color(nint instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchResult_Get_MatchScore")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchResult_Get_MatchScore(nint instance, out double _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchResult_GetTypeMeta_const_")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchResult_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchResult_ToString_")]
			public static extern InstanceData MivaNix_Color_CompositeColorMatchResult_ToString_(nint instance, out nint _OutResult_);
		}
	}
}
