/*
 * Wraps a native composed 2D transform behind the ITransform2D interface, holding it through a
 * single InteropHandle. Members that reach native code first throw ObjectDisposedException when
 * the handle is null. They then call the matching InteropSupport stub with
 * Conversion.ToHandle(this), call ThrowIfError on the returned status and convert the out result
 * into a managed object. Changed subscriptions go through EventManager with the nested
 * ChangedEvent handler. The SuspendChangedEvent and ResumeAndRaiseChangedEvent pair controls when
 * the native side raises them. Equality and hashing depend only on the native address, not on the
 * transform's contents.
 */
using System;
using Cognex;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix
{
	public sealed partial class Transform2DComposed : ChangedEventShareableBase, ITransform2D
	{
		/// <summary>
		/// The only state this wrapper holds; every native call passes this handle.
		/// </summary>
		InteropHandle _interopHandle;

		/// <summary>
		/// Compile-time constants with the values 1 and 2. They share names with the static native
		/// getters Member_Get_SfLinear and Member_Get_SfCount but are not read from them.
		/// </summary>
		public const long SfLinear = 1L;
		public const long SfCount = 2L;
		public override IInteropHandle Handle
		{
			get { return _interopHandle; }
		}
		/// <summary>
		/// ThrowIfError runs before the handle is stored, so a failed native construction throws
		/// and leaves no half-built wrapper.
		/// </summary>
		public Transform2DComposed()
		{
			InstanceData _OutResult_;
			var result = InteropSupport.MivaNix_Transform2DComposed_Construct_(out _OutResult_);
			result.ThrowIfError();
			_interopHandle = new InteropHandle(_OutResult_);
		}
		/// <summary>
		/// Adopts a handle that already refers to a native object, without calling the native
		/// constructor.
		/// </summary>
		internal Transform2DComposed(InteropHandle handle)
		{
			_interopHandle = handle;
		}
		/// <summary>
		/// Add and remove both use subscriber id 0, so a removal matches the registration made by
		/// the add. The ChangedEvent type argument tells EventManager which bridge class to create.
		/// </summary>
		public override event System.EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}
		public int Count
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				int _OutResult_1_;
				// Reads the element count from native code on each access; nothing is cached on
				// the managed side.
				var result = InteropSupport.MivaNix_Transform2DComposed_Get_Count(Conversion.ToHandle(this), out _OutResult_1_);
				result.ThrowIfError();
				return _OutResult_1_;
			}
		}
		public bool Linear
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				bool _OutResult_1_;
				// Reads the value fresh from native code, marshalled as a one-byte bool.
				var result = InteropSupport.MivaNix_Transform2DComposed_Get_Linear(Conversion.ToHandle(this), out _OutResult_1_);
				result.ThrowIfError();
				return _OutResult_1_;
			}
		}
		/// <summary>
		/// An int rather than a bool, read directly from native code; SuspendChangedEvent and
		/// ResumeAndRaiseChangedEvent change the state it reports.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				int _OutResult_1_;
				var result = InteropSupport.MivaNix_Transform2DComposed_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_1_);
				result.ThrowIfError();
				return _OutResult_1_;
			}
		}

		/// <summary>
		/// The native call writes rmsError straight into the caller's variable. The fitted
		/// transform is returned as a Transform2DLinear only if the status check passes.
		/// </summary>
		public Transform2DLinear BestFitLinearTransform(Vect2Collection fromPoints, out double rmsError)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_BestFitLinearTransform_0_const_MivaNix_Vect2Collection_ptr__1_double_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(fromPoints), out rmsError, out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<Transform2DLinear>(_OutResult_1_);
		}
		/// <summary>
		/// The result is typed as the interface, so the caller cannot rely on getting a
		/// Transform2DComposed back.
		/// </summary>
		public ITransform2D Canonize(bool typeSimplify)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_Canonize_0_boolconst_(Conversion.ToHandle(this), typeSimplify, out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		public ITransform2D Compose(ITransform2D rightSide)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_Compose_0_const_MivaNix_ITransform2D_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(rightSide), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		/// <summary>
		/// Same shape as Compose, but calls its own native entry; both return an ITransform2D.
		/// </summary>
		public ITransform2D ComposeBase(ITransform2D rightSide)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_ComposeBase_0_const_MivaNix_ITransform2D_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(rightSide), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		/// <summary>
		/// Returns the concrete Transform2DComposed type, while CopyBase below returns the same
		/// kind of call's result as ITransform2D.
		/// </summary>
		public Transform2DComposed Copy()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_Copy_const_(Conversion.ToHandle(this), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<Transform2DComposed>(_OutResult_1_);
		}
		public ITransform2D CopyBase()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_CopyBase_const_(Conversion.ToHandle(this), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		/// <summary>
		/// The index is passed to native code without any managed range check, so an out-of-range
		/// index can only surface as an exception from ThrowIfError.
		/// </summary>
		public ITransform2D GetTransform(int index)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_GetTransform_0_int32_tconst_(Conversion.ToHandle(this), index, out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		public ITransform2D Invert()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_Invert_const_(Conversion.ToHandle(this), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		public ITransform2D InvertBase()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_InvertBase_const_(Conversion.ToHandle(this), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		/// <summary>
		/// Sends the point (x, y) to native code and returns the result as a Transform2DLinear.
		/// </summary>
		public Transform2DLinear LinearTransform(double x, double y)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_LinearTransform_0_double_1_doubleconst_(Conversion.ToHandle(this), x, y, out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<Transform2DLinear>(_OutResult_1_);
		}
		/// <summary>
		/// Has no out object to convert; the mapped coordinates land directly in the caller's out
		/// variables.
		/// </summary>
		public void MapPoint(double x, double y, out double mappedX, out double mappedY)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Transform2DComposed_MapPoint_0_double_1_double_2_double_ref__3_double_ref_const_(Conversion.ToHandle(this), x, y, out mappedX, out mappedY);
			result.ThrowIfError();
		}
		/// <summary>
		/// The collection goes to native code as a handle, and the mapped points come back as a
		/// separate Vect2Collection.
		/// </summary>
		public Vect2Collection MapPoints(Vect2Collection coordinatesXY)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_MapPoints_0_const_MivaNix_Vect2Collection_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(coordinatesXY), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<Vect2Collection>(_OutResult_1_);
		}
		/// <summary>
		/// Only a status comes back, so any result is visible through this object's own state, for
		/// example through Count.
		/// </summary>
		public void Merge(Transform2DComposed rightSide, bool copy)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Transform2DComposed_Merge_0_const_std_shared_ptr_MivaNix_Transform2DComposed__ref__1_bool(Conversion.ToHandle(this), Conversion.ToHandle(rightSide), copy);
			result.ThrowIfError();
		}
		/// <summary>
		/// PopFromLeft and PopFromRight differ only in the native entry they call, and each returns
		/// the element as ITransform2D.
		/// </summary>
		public ITransform2D PopFromLeft()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_PopFromLeft_(Conversion.ToHandle(this), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		public ITransform2D PopFromRight()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_PopFromRight_(Conversion.ToHandle(this), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		/// <summary>
		/// Forwards the copy flag unchanged; this wrapper never copies the transform itself.
		/// </summary>
		public void PushOntoLeft(ITransform2D leftSide, bool copy)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Transform2DComposed_PushOntoLeft_0_const_std_shared_ptr_MivaNix_ITransform2D__ref__1_bool(Conversion.ToHandle(this), Conversion.ToHandle(leftSide), copy);
			result.ThrowIfError();
		}
		/// <summary>
		/// Overload without a copy flag that calls a separate native entry.
		/// </summary>
		public void PushOntoLeft(ITransform2D leftSide)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Transform2DComposed_PushOntoLeft_0_const_MivaNix_ITransform2D_ref_(Conversion.ToHandle(this), Conversion.ToHandle(leftSide));
			result.ThrowIfError();
		}
		public void PushOntoRight(ITransform2D rightSide, bool copy)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Transform2DComposed_PushOntoRight_0_const_std_shared_ptr_MivaNix_ITransform2D__ref__1_bool(Conversion.ToHandle(this), Conversion.ToHandle(rightSide), copy);
			result.ThrowIfError();
		}
		public void PushOntoRight(ITransform2D rightSide)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Transform2DComposed_PushOntoRight_0_const_MivaNix_ITransform2D_ref_(Conversion.ToHandle(this), Conversion.ToHandle(rightSide));
			result.ThrowIfError();
		}
		/// <summary>
		/// Passes the index, the replacement and the copy flag in one call, and returns the native
		/// out object as ITransform2D.
		/// </summary>
		public ITransform2D Replace(int index, ITransform2D replacement, bool copy)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_Replace_0_int32_t_1_const_std_shared_ptr_MivaNix_ITransform2D__ref__2_bool(Conversion.ToHandle(this), index, Conversion.ToHandle(replacement), copy, out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(_OutResult_1_);
		}
		/// <summary>
		/// The index goes unchecked to native code, and the result is wrapped as a
		/// Transform2DComposed.
		/// </summary>
		public Transform2DComposed Split(int index)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_Split_0_int32_t(Conversion.ToHandle(this), index, out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<Transform2DComposed>(_OutResult_1_);
		}
		/// <summary>
		/// Meant to follow SuspendChangedEvent; both calls report only through ThrowIfError.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Transform2DComposed_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
			result.ThrowIfError();
		}
		/// <summary>
		/// After this call, read ChangedEventSuspended to see the suspension state that native code
		/// reports.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			var result = InteropSupport.MivaNix_Transform2DComposed_SuspendChangedEvent_(Conversion.ToHandle(this));
			result.ThrowIfError();
		}

		/// <summary>
		/// The type metadata comes from the native object rather than from the managed type.
		/// </summary>
		public override TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetObject<TypeMeta>(_OutResult_1_);
		}

		/// <summary>
		/// Throws ObjectDisposedException instead of returning text when the handle is null, so a
		/// ToString call on a disposed wrapper (for example in logging) throws.
		/// </summary>
		public override string ToString()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			IntPtr _OutResult_1_;
			var result = InteropSupport.MivaNix_Transform2DComposed_ToString_(Conversion.ToHandle(this), out _OutResult_1_);
			result.ThrowIfError();
			return Conversion.GetString(_OutResult_1_);
		}

		/// <summary>
		/// Two wrappers around the same native object give the same hash because only the address
		/// is hashed.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null)
				throw new ObjectDisposedException("Handle");
			return Handle.Address.GetHashCode();
		}
		/// <summary>
		/// Equality means equal native addresses. Calling it with a
		/// non-null object whose handle is gone throws from GetHashCode.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Returns false for null and for any other type before any handle is touched.
			if (!(obj is Transform2DComposed other))
				return false;
			// Equal hashes are checked first as a quick rejection; the address comparison then
			// settles cases where different addresses share a hash code.
			return ((other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address)));
		}
		/// <summary>
		/// When a is null the result depends only on b. When a is not null and b is null, Equals
		/// returns false, so the result is false.
		/// </summary>
		public static bool operator == (Transform2DComposed a, Transform2DComposed b)
		{
			if (((object)a) == null)
				return (((object)b) == null);
			return a.Equals(b);
		}
		/// <summary>
		/// Defined through == so the two operators cannot disagree.
		/// </summary>
		public static bool operator != (Transform2DComposed a, Transform2DComposed b)
		{
			return !(a == b);
		}
	}
}
