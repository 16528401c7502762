/*
 * Declares the native entry points and the native event bridge that the Transform2DComposed
 * wrapper calls. Every declaration returns an InstanceData status that callers check with
 * ThrowIfError, while the real result comes back through out parameters. Objects cross the
 * boundary as IntPtr handles or InstanceData values, and the wrapper converts them back into
 * managed objects. The nested ChangedEvent class turns native change notifications into managed
 * Changed events through a callback delegate that it keeps in a field.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Cognex;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix
{
	public sealed partial class Transform2DComposed : ChangedEventShareableBase, ITransform2D
	{
		/// <summary>
		/// Holds only static extern stubs and the event bridge, so the wrapper class can keep its
		/// public surface free of marshalling details.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// Stubs for Constructors:
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Construct_(out InstanceData _OutResult_);

			/// <summary>
			/// Stubs for Properties:
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Get_Count(IntPtr instance, out int _OutResult_);
			/// <summary>
			/// The out bool is marshalled as a single byte (UnmanagedType.I1) rather than the
			/// default four-byte Win32 BOOL, so its size matches a one-byte native bool.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Get_Linear(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

			/// <summary>
			/// Stubs for Methods:
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_BestFitLinearTransform_0_const_MivaNix_Vect2Collection_ptr__1_double_ref_const_(IntPtr instance, IntPtr fromPoints, out double rmsError, out InstanceData _OutResult_);
			/// <summary>
			/// The typeSimplify flag is also passed as a one-byte bool, like every other bool in
			/// these stubs.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Canonize_0_boolconst_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool typeSimplify, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Compose_0_const_MivaNix_ITransform2D_ref_const_(IntPtr instance, IntPtr rightSide, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_ComposeBase_0_const_MivaNix_ITransform2D_ref_const_(IntPtr instance, IntPtr rightSide, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Copy_const_(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_CopyBase_const_(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_GetTransform_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Invert_const_(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_InvertBase_const_(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_LinearTransform_0_double_1_doubleconst_(IntPtr instance, double x, double y, out InstanceData _OutResult_);
			/// <summary>
			/// Both mapped coordinates come back as plain doubles through out parameters, so a
			/// single point is mapped without creating any wrapper object.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_MapPoint_0_double_1_double_2_double_ref__3_double_ref_const_(IntPtr instance, double x, double y, out double mappedX, out double mappedY);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_MapPoints_0_const_MivaNix_Vect2Collection_ref_const_(IntPtr instance, IntPtr coordinatesXY, out InstanceData _OutResult_);
			/// <summary>
			/// Takes no out result, so the InstanceData status is the only thing it reports.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Merge_0_const_std_shared_ptr_MivaNix_Transform2DComposed__ref__1_bool(IntPtr instance, IntPtr rightSide, [MarshalAs(UnmanagedType.I1)] bool copy);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_PopFromLeft_(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_PopFromRight_(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_PushOntoLeft_0_const_std_shared_ptr_MivaNix_ITransform2D__ref__1_bool(IntPtr instance, IntPtr leftSide, [MarshalAs(UnmanagedType.I1)] bool copy);
			/// <summary>
			/// Unlike the overload above, this entry takes no copy flag and has a separate native
			/// symbol.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_PushOntoLeft_0_const_MivaNix_ITransform2D_ref_(IntPtr instance, IntPtr leftSide);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_PushOntoRight_0_const_std_shared_ptr_MivaNix_ITransform2D__ref__1_bool(IntPtr instance, IntPtr rightSide, [MarshalAs(UnmanagedType.I1)] bool copy);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_PushOntoRight_0_const_MivaNix_ITransform2D_ref_(IntPtr instance, IntPtr rightSide);
			/// <summary>
			/// Passes the index, the replacement handle and the copy flag together, and returns an
			/// object through the out parameter.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Replace_0_int32_t_1_const_std_shared_ptr_MivaNix_ITransform2D__ref__2_bool(IntPtr instance, int index, IntPtr replacement, [MarshalAs(UnmanagedType.I1)] bool copy, out InstanceData _OutResult_);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Split_0_int32_t(IntPtr instance, int index, out InstanceData _OutResult_);
			/// <summary>
			/// Paired with the Suspend entry below, and like it reports nothing but the status.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_ResumeAndRaiseChangedEvent_(IntPtr instance);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_SuspendChangedEvent_(IntPtr instance);

			/// <summary>
			/// Stubs for Virtuals:
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
			/// <summary>
			/// Hands back a raw pointer rather than a managed string, and the wrapper turns it into
			/// text with Conversion.GetString.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_ToString_(IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// Stubs for Static:
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Member_Get_SfLinear(out long _OutResult_);
			/// <summary>
			/// Static getters take no instance handle and return long, the same type as the
			/// SfLinear and SfCount constants on the wrapper class.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_Member_Get_SfCount(out long _OutResult_);

			/// <summary>
			/// Stubs for Events:
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, Transform2DComposedChangedEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_Transform2DComposed_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

			/// <summary>
			/// The native side calls back with this signature; both the sender and the argument
			/// arrive as InstanceData and are converted on the managed side.
			/// </summary>
			public delegate void Transform2DComposedChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			
			/// <summary>
			/// Connects one managed Changed subscription to the native event through the subscribe
			/// and unsubscribe stubs.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable for as long as this handler
				/// lives, so the garbage collector cannot reclaim a delegate that native code may
				/// still call.
				/// </summary>
				Transform2DComposedChangedEventCallback callback;

				public ChangedEvent()
				{
					// The callback converts the native sender and event argument into managed
					// objects before raising, so subscribers never receive raw InstanceData.
					callback = new Transform2DComposedChangedEventCallback(delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
					});
				}
				/// <summary>
				/// Passes the same stored delegate on every subscription, together with the
				/// subscriber id and the release function pointer from the base class.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					var result = MivaNix_Transform2DComposed_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					result.ThrowIfError();
				}
				/// <summary>
				/// Uses the same subscriber id as Subscribe so the native side can find the
				/// registration to remove.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					var result = MivaNix_Transform2DComposed_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					result.ThrowIfError();
				}
			}

		}
	}
}
