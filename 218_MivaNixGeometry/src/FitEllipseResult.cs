/*
 * Wraps one native ellipse-fit result in a sealed managed class, and each operation is forwarded
 * to an entry point in a native library declared in the nested InteropSupport class. Every
 * forwarding member passes this instance's handle plus its own arguments, receives a status value
 * back, and hands that status to ThrowIfError before returning whatever the native side wrote to
 * the out parameters. Results that are objects (the ellipse, graphics, type metadata) arrive as
 * raw instance data and are wrapped with Conversion.GetObject, while strings arrive as a pointer
 * and go through Conversion.GetString. Identity is defined by the native address behind the
 * handle: Equals, GetHashCode and the == and != operators all compare or hash that address rather
 * than any fitted values. The only order the code needs is that the handle field is non-null when
 * any member other than Handle is used.
 */
namespace MivaNix.Geometry
{
	using System;

	using Cognex.Rbbt.Interop;
	using MivaNix.Geometry.Implementation;
	using MivaNix.Meta;

	
	/**
	<seealso cref="MivaNix.Geometry.FitEllipseResultGraphicConstants"/>
	<seealso cref="MivaNix.Record"/>
	<seealso cref="MivaNix.Meta.TypeMeta"/>
	*/
	public sealed class FitEllipseResult : FitResultBase, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// The only state of this wrapper; it is assigned only in the constructor here. Every shown
		/// member other than Handle and the two operators throws ObjectDisposedException when it is
		/// null, and Equals does so only after a non-null argument.
		/// </summary>
		private InteropHandle _interopHandle;

		/// <summary>
		/// Internal, so only code in the same assembly can create a result around an existing
		/// native handle; the handle is stored as given, with no null check.
		/// </summary>
		internal FitEllipseResult(InteropHandle handle)
		{
			_interopHandle = handle;
		}


	/**
	Returns the _interopHandle value for the target object.
	*/
	override public Cognex.Rbbt.Interop.IInteropHandle Handle
	{
		// Unlike the other members, this getter does not check for null, so callers see a null
		// handle instead of an ObjectDisposedException.
		get
		{
			return (_interopHandle);
		}
	}


		/// <summary>
		/// Nothing is cached: each read makes a fresh native call, so reading the count inside a
		/// loop costs one native call per iteration.
		/// </summary>
		public
		override
		int
		NumPoints
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				InstanceData __result__;
				int _OutResult_;

				// The returned status is checked before the out value is used, so the value is
				// returned only once ThrowIfError has completed without throwing.
				__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_Get_NumPoints(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				__result__.ThrowIfError();

				return (_OutResult_);
			}
		}


		/// <summary>
		/// Read from the native result on each access, in the same way as NumPoints; no value is
		/// kept on the managed side.
		/// </summary>
		public
		override
		double
		RMSError
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				InstanceData __result__;
				double _OutResult_;

				__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_Get_RMSError(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				__result__.ThrowIfError();

				return (_OutResult_);
			}
		}


		/// <summary>
		/// The options value is passed to the native call unchanged and is not checked here. Two
		/// InstanceData locals are used: one for the call status and one for the collection the
		/// native side produces.
		/// </summary>
		public
		GraphicCollection
		CreateResultGraphics(FitEllipseResultGraphicConstants graphicOptions)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InstanceData __result__;
			Cognex.Rbbt.Interop.InstanceData _graphicCollectionTemp_;
			__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_CreateResultGraphics_0_MivaNix_Geometry_FitEllipseResultGraphicConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), graphicOptions, out _graphicCollectionTemp_);
			__result__.ThrowIfError();

			// The raw instance data becomes a managed GraphicCollection only after the status
			// check, so no wrapper is built for a failed call.
			return (Cognex.Rbbt.Interop.Conversion.GetObject<GraphicCollection>(_graphicCollectionTemp_));
		}


		/// <summary>
		/// Builds a managed Ellipse from the instance data the native call returns, in the same
		/// status-then-wrap order as CreateResultGraphics.
		/// </summary>
		public
		Ellipse
		GetEllipse()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InstanceData __result__;
			Cognex.Rbbt.Interop.InstanceData _ellipseTemp_;
			__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_GetEllipse_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _ellipseTemp_);
			__result__.ThrowIfError();

			return (Cognex.Rbbt.Interop.Conversion.GetObject<Ellipse>(_ellipseTemp_));
		}


		/// <summary>
		/// The index is not range-checked in managed code. What an index such as -1 or NumPoints
		/// does is left to the native call and the status check that follows it.
		/// </summary>
		public
		override
		double
		GetX(int index)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InstanceData __result__;
			double _OutResult_;

			__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_GetX_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
			__result__.ThrowIfError();

			return (_OutResult_);
		}


		/// <summary>
		/// Mirrors GetX for the second coordinate of the point at the same index, again with no
		/// managed range check.
		/// </summary>
		public
		override
		double
		GetY(int index)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InstanceData __result__;
			double _OutResult_;

			__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_GetY_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
			__result__.ThrowIfError();

			return (_OutResult_);
		}


		/// <summary>
		/// Reports a per-point flag from the native result for the given index. The index goes to
		/// the native side unchecked.
		/// </summary>
		public
		override
		bool
		GetUsed(int index)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InstanceData __result__;
			bool __used;

			// The import marshals this bool as a single byte (UnmanagedType.I1) instead of the
			// default four-byte Win32 BOOL used for bool in DllImport.
			__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_GetUsed_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out __used);
			__result__.ThrowIfError();

			return (__used);
		}


		/// <summary>
		/// Returns a per-point distance from the native result for the given index, in the same
		/// single-call pattern as GetX.
		/// </summary>
		public
		override
		double
		GetDistance(int index)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InstanceData __result__;
			double _OutResult_;

			__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_GetDistance_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
			__result__.ThrowIfError();

			return (_OutResult_);
		}


		/// <summary>
		/// Gets the four per-point values with one native call instead of four separate calls
		/// (GetX, GetY, GetUsed, GetDistance), so reading a whole point costs one transition.
		/// </summary>
		public
		override
		void
		GetXYUsedDistance(int index, out double x, out double y, out bool used, out double distance)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			// The status is checked directly on the call's return value. The out parameters are
			// assigned by the call itself, which satisfies C# definite assignment even when
			// ThrowIfError then throws.
			InteropSupport.MivaNix_Geometry_FitEllipseResult_GetXYUsedDistance_0_int32_t_1_double_ref__2_double_ref__3_bool_ref__4_double_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out x, out y, out used, out distance).ThrowIfError();
		}


		/// <summary>
		/// Only this instance's handle is checked for null here; the record's handle is converted
		/// and passed along without a check, and flags are forwarded unchanged.
		/// </summary>
		public
		override
		void
		ConstructAnnotation(Record record, int flags)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InteropSupport.MivaNix_Geometry_FitEllipseResult_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(record), flags).ThrowIfError();
		}


		/// <summary>
		/// Same forwarding as ConstructAnnotation, but to the content entry point; the record
		/// receives whatever the native side writes.
		/// </summary>
		public
		override
		void
		ConstructContent(Record record, int flags)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InteropSupport.MivaNix_Geometry_FitEllipseResult_ConstructContent_0_MivaNix_Record_ref__1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(record), flags).ThrowIfError();
		}


		/// <summary>
		/// Same forwarding pattern for sub-records, with the record handle and flags passed through
		/// unchanged.
		/// </summary>
		public
		override
		void
		ConstructSubRecords(Record record, int flags)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InteropSupport.MivaNix_Geometry_FitEllipseResult_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(record), flags).ThrowIfError();
		}


		/// <summary>
		/// Returns type metadata wrapped from native instance data, using the same status-then-wrap
		/// order as GetEllipse.
		/// </summary>
		public
		override
		TypeMeta
		GetTypeMeta()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InstanceData __result__;
			Cognex.Rbbt.Interop.InstanceData _typeMetaTemp_;
			__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _typeMetaTemp_);
			__result__.ThrowIfError();

			return (Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(_typeMetaTemp_));
		}
		
		/// <summary>
		/// Throws ObjectDisposedException on a null handle, so code that formats a result
		/// implicitly (string interpolation, logging, debugger display) can throw too.
		/// </summary>
		public
		override
		string
		ToString()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InstanceData __result__;
			IntPtr _OutResult_;

			__result__ = InteropSupport.MivaNix_Geometry_FitEllipseResult_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			__result__.ThrowIfError();

			// The native side hands back a pointer, and Conversion.GetString turns it into the
			// managed string that is returned.
			return (Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_));
		}


		/// <summary>
		/// Hashes the native address, which matches Equals comparing addresses, so two wrappers
		/// around one native object give the same hash code.
		/// </summary>
		override
		public
		int
		GetHashCode()
		{
			// Handle just returns the field, so this explicit check is what raises
			// ObjectDisposedException for a null handle.
			if (Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}

			return (Handle.Address.GetHashCode());
		}

		/// <summary>
		/// Equality here means equal native addresses, so it follows the native object and not the
		/// field values. A null argument returns false before any address is read. An object of
		/// another type is never equal.
		/// </summary>
		override
		public
		bool
		Equals(Object obj)
		{
			if (obj == null)
			{
				return (false);
			}

			// Reading the handle of this instance throws ObjectDisposedException once the handle
			// is null, so Equals on a disposed result throws unless obj is null.
			if (Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}

			// The as cast gives null for any object that is not a FitEllipseResult, and the next
			// check turns that case into false.
			FitEllipseResult other = obj as FitEllipseResult;
			// Casting to object forces a reference comparison; using the overloaded == here would
			// call Equals again and recurse.
			if ((other as object) == null)
			{
				return (false);
			}

			// The argument must also still hold a handle. For example, comparing a live result
			// with one whose handle is null throws instead of returning false.
			if (other.Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}

			// Two wrappers built around the same native address compare equal even though they are
			// different managed objects.
			return (Handle.Address.Equals(other.Handle.Address));
		}

		/// <summary>
		/// Traces: null == null is true; null == x is false for non-null x; x == null calls
		/// Equals(null), which returns false. Otherwise Equals decides, and it can throw when
		/// either handle is null.
		/// </summary>
		public
		static
		bool
		operator==(FitEllipseResult a, FitEllipseResult b)
		{
			// Reference test through object, for the same reason as in Equals: comparing the
			// operands with == would re-enter this operator.
			if ((a as object) == null)
			{
				return ((b as object) == null);
			}

			return (a.Equals(b));
		}

		public
		static
		bool
		operator!=(FitEllipseResult a, FitEllipseResult b)
		{
			// Defined as the exact negation of ==, so it throws in the same cases, such as when
			// either operand has a null handle.
			return (!(a == b));
		}


		

	
		// Interop stubs.
		private class
		InteropSupport
		{
			/******************************************************************************/
			// Import for FitResultBase.NumPoints.Get.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_Get_NumPoints"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_Get_NumPoints(System.IntPtr instance, out int _OutResult_);
			
			/******************************************************************************/
			// Import for FitResultBase.RMSError.Get.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_Get_RMSError"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_Get_RMSError(System.IntPtr instance, out double _OutResult_);
			
				/******************************************************************************/
				// Import for FitEllipseResult.CreateResultGraphics_0.
				
				[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
					, EntryPoint = "MivaNix_Geometry_FitEllipseResult_CreateResultGraphics_0_MivaNix_Geometry_FitEllipseResultGraphicConstantsconst_"
					)]
				public extern static
				InstanceData
				MivaNix_Geometry_FitEllipseResult_CreateResultGraphics_0_MivaNix_Geometry_FitEllipseResultGraphicConstantsconst_(System.IntPtr instance, FitEllipseResultGraphicConstants graphicOptions, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			
			/******************************************************************************/
			// Import for FitEllipseResult.GetEllipse_const_.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_GetEllipse_const_"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_GetEllipse_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			
			/******************************************************************************/
			// Import for FitEllipseResult.GetX_0.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_GetX_0_int32_tconst_"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_GetX_0_int32_tconst_(System.IntPtr instance, int index, out double _OutResult_);
			
			/******************************************************************************/
			// Import for FitEllipseResult.GetY_0.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_GetY_0_int32_tconst_"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_GetY_0_int32_tconst_(System.IntPtr instance, int index, out double _OutResult_);
			
			/******************************************************************************/
			// Import for FitEllipseResult.GetUsed_0.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_GetUsed_0_int32_tconst_"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_GetUsed_0_int32_tconst_(System.IntPtr instance, int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			
			/******************************************************************************/
			// Import for FitEllipseResult.GetDistance_0.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_GetDistance_0_int32_tconst_"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_GetDistance_0_int32_tconst_(System.IntPtr instance, int index, out double _OutResult_);
			
			/******************************************************************************/
			// Import for FitEllipseResult.GetXYUsedDistance_0.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_GetXYUsedDistance_0_int32_t_1_double_ref__2_double_ref__3_bool_ref__4_double_ref_const_"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_GetXYUsedDistance_0_int32_t_1_double_ref__2_double_ref__3_bool_ref__4_double_ref_const_(System.IntPtr instance, int index, out double x, out double y, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool used, out double distance);
			
			/******************************************************************************/
			// Import for FitEllipseResult.ConstructAnnotation_0.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(System.IntPtr instance, System.IntPtr record, int flags);
			
			
			/******************************************************************************/
			// Import for FitEllipseResult.ConstructContent_0.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_ConstructContent_0_MivaNix_Record_ref__1_int32_t"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_ConstructContent_0_MivaNix_Record_ref__1_int32_t(System.IntPtr instance, System.IntPtr record, int flags);
			
			
			/******************************************************************************/
			// Import for FitEllipseResult.ConstructSubRecords_0.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(System.IntPtr instance, System.IntPtr record, int flags);
			
			/******************************************************************************/
			// Import for FitEllipseResult.GetTypeMeta_const_.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_GetTypeMeta_const_"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			/******************************************************************************/
			// Import for FitEllipseResult.ToString_.
			
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll"
				, EntryPoint = "MivaNix_Geometry_FitEllipseResult_ToString_"
				)]
			public extern static
			InstanceData
			MivaNix_Geometry_FitEllipseResult_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
			
		}
	}
}
