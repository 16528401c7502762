namespace MivaNix.Color
{
	using global::System;
	using global::System.Linq;
	using global::System.Runtime.InteropServices;
	using global::Cognex.Rbbt.Interop;
	using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
	using global::System.Diagnostics;
	/// <summary>
	/// <para>
	/// Represents the results of searching an image for color patterns.
	/// </para>
	/// <para>
	/// A result set contains results for each pattern found in the image, 
	/// including the overall confidence score for the Region of Interest (ROI).
	/// </para>
	/// </summary>
	[DebuggerTypeProxy(typeof(ColorMatchResultSet.DebugView))]
	public sealed partial class ColorMatchResultSet
		: global::MivaNix.Color.Implementation.ReadOnlyCollectionOfColorMatchResultPtr
		, global::Cognex.Rbbt.IObject
	{
		InteropHandle _interopHandle;
		public override IInteropHandle Handle { get { return _interopHandle; } }
		/// <summary>
		/// The set is built only from a native handle; its items, count and scores all live on the
		/// native side.
		/// </summary>
		internal ColorMatchResultSet(InteropHandle handle)
		{
			_interopHandle = handle;
		}
		internal class DebugView
		{
			private System.Collections.Generic.IEnumerable<global::MivaNix.Color.ColorMatchResult> _target;
			public DebugView(System.Collections.Generic.IEnumerable<global::MivaNix.Color.ColorMatchResult> t)
			{
				_target = t;
			}
			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public global::MivaNix.Color.ColorMatchResult[] Items
			{
				get
				{
					// The debugger proxy takes a snapshot array; a null target shows as an empty
					// list rather than failing in the debugger.
					if (_target != null)
						return _target.ToArray();
	
					return new global::MivaNix.Color.ColorMatchResult[0];
				}
			}
		}
		/// <summary>
		/// <para>
		/// Gets the number of color matches in the result set.
		/// </para>
		/// </summary>
		public override int Count
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// Count is queried from native code on every access, so loops cache it once
				// instead of paying a native call per step.
				var result = InteropSupport.MivaNix_Color_ColorMatchResultSet_Get_Count(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				int _trresult;
				_trresult = _out;
				return _trresult;
			}
		}
		/// <summary>
		/// <para>
		/// Gets the confidence score (between 0 and 1) for the search.
		/// </para>
		/// </summary>
		public double ConfidenceScore
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_Color_ColorMatchResultSet_Get_ConfidenceScore(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				double _trresult;
				_trresult = _out;
				return _trresult;
			}
		}
		/// <summary>
		/// <para>
		/// Gets the run color of the search image.
		/// </para>
		/// </summary>
		public global::MivaNix.SimpleColor RunColor
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				var result = InteropSupport.MivaNix_Color_ColorMatchResultSet_Get_RunColor(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				global::MivaNix.SimpleColor _trresult;
				_trresult = _out.GetObject<global::MivaNix.SimpleColor>();
				return _trresult;
			}
		}
		/// <summary>
		/// <para>
		/// Gets the color match with the highest match score.
		/// </para>
		/// </summary>
		public global::MivaNix.Color.ColorMatchResult ResultOfBestMatch
		{ 
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The best match is chosen by the native side by highest match score; this getter
				// does not check Count, so an empty set's behaviour depends on the native call and
				// ThrowIfError.
				var result = InteropSupport.MivaNix_Color_ColorMatchResultSet_Get_ResultOfBestMatch(Conversion.ToHandle(this), out var _out);
				result.ThrowIfError();
				global::MivaNix.Color.ColorMatchResult _trresult;
				_trresult = _out.GetObject<global::MivaNix.Color.ColorMatchResult>();
				return _trresult;
			}
		}
		/// <summary>Gets the item at the specified index of the ReadOnlyCollection.</summary>
		/// <param name="index">Gets the item at the specified index of the ReadOnlyCollection.</param>
		/// <returns>Returns ColorMatchResult</returns>
		public override global::MivaNix.Color.ColorMatchResult GetItem(int index)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// Index bounds are checked natively; an out-of-range index surfaces as the exception
			// raised by ThrowIfError, not as a managed bounds check here.
			var result = InteropSupport.MivaNix_Color_ColorMatchResultSet_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out var _out);
			result.ThrowIfError();
			global::MivaNix.Color.ColorMatchResult _trresult;
			_trresult = _out.GetObject<global::MivaNix.Color.ColorMatchResult>();
			return _trresult;
		}
		public override int GetHashCode()
		{
			if (Handle == null) throw new ObjectDisposedException("Handle");
				return Handle.Address.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			var other = obj as ColorMatchResultSet;
			if ((object)other == null)
				return false;
			if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
			return Handle.Address.Equals(other.Handle.Address);
		}
		/// <summary>Compares two ColorMatchResultSet objects for equality.</summary>
		/// <param name='a'>The first input object.</param>
		/// <param name='b'>The second input object.</param>
		public static bool operator==(ColorMatchResultSet a, ColorMatchResultSet b)
		{
			if ((object)a == null)
				return (object)b == null;
			return a.Equals(b);
		}
		/// <summary>Compares two ColorMatchResultSet objects for inequality.</summary>
		/// <param name='a'>The first input object.</param>
		/// <param name='b'>The second input object.</param>
		public static bool operator!=(ColorMatchResultSet a, ColorMatchResultSet b)
		{
			return !(a == b);
		}
		/// <summary>Copies item into the array.</summary>
		/// <param name="array">Array into which item is to be copied</param>
		/// <param name="arrayIndex">Index in array at which item is to be placed</param>
		public override void CopyTo(global::MivaNix.Color.ColorMatchResult[] array, int arrayIndex)
		{
			// Validate the arguments
			if (array == null)
				throw new System.ArgumentNullException("array");
			// arrayIndex equal to array.Length is allowed so an empty set can be copied to the
			// end; for example Length 5, index 5 and Count 0 passes.
			if (arrayIndex < 0 || arrayIndex > array.Length)
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			// Room is checked before copying starts, so a short array fails without a partial
			// copy; for example Length 5, index 3 needs Count of 2 or less.
			if (array.Length - arrayIndex < Count)
				throw new System.ArgumentOutOfRangeException("arrayIndex");
	
			// Copy each element to the array, assigning to the indexer directly in order to avoid any casts
			var count = this.Count;
			for (var i = 0; i < count; ++i)
			{
				array[arrayIndex + i] = GetItem(i);
			}
		}
		
		/// <summary>Return a strongly-typed enumerator that iterates through the collection.</summary>
		/// <returns>A strongly-typed enumerator that iterates through the collection.</returns>
		public override System.Collections.Generic.IEnumerator<global::MivaNix.Color.ColorMatchResult> GetEnumerator()
		{
			// The count is taken once when enumeration starts, and each item is then fetched
			// natively by index as the loop advances.
			var count = this.Count;
			for (var i = 0; i < count; ++i)
			{
				yield return GetItem(i);
			}
		}
		/// <summary>Gets the item at the specified index of the ReadOnlyCollection.</summary>
		/// <value>Gets the item at the specified index of the ReadOnlyCollection.</value>
		public override global::MivaNix.Color.ColorMatchResult this[int index] 
		{
			get { return GetItem(index); }
		}
	
		private class InteropSupport
		{
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchResultSet_Get_Count")]
			public static extern InstanceData MivaNix_Color_ColorMatchResultSet_Get_Count(nint instance, out int _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchResultSet_Get_ConfidenceScore")]
			public static extern InstanceData MivaNix_Color_ColorMatchResultSet_Get_ConfidenceScore(nint instance, out double _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchResultSet_Get_RunColor")]
			public static extern InstanceData MivaNix_Color_ColorMatchResultSet_Get_RunColor(nint instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchResultSet_Get_ResultOfBestMatch")]
			public static extern InstanceData MivaNix_Color_ColorMatchResultSet_Get_ResultOfBestMatch(nint instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchResultSet_Item_0_int32_tconst_")]
			public static extern InstanceData MivaNix_Color_ColorMatchResultSet_Item_0_int32_tconst_(nint instance, int index, out InstanceData _OutResult_);
		}
	}
}
