/*
 * Declares a second hidden dispatch interface for a COM model-feature iterator, member for member
 * the same as the GC variant but under a different interface ID. It exposes feature data,
 * navigation over positions, copying, end and validity tests, object services and event-delivery
 * control. Each InternalCall member is a stub that the runtime forwards to the COM object, so the
 * declarations fix only names, dispatch IDs and marshaling.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// This Guid is the IID queried on a cast, and it differs from the GC variant's, so a COM
    /// object may answer one and not the other. Declaration order sets the early-bound slots, so
    /// keep members in place.
    /// </summary>
    [ComImport]
    [Guid("EAC83491-3FF1-4895-9C12-DD7678551753")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogModelFeatureIterator_Disp : ICogModelFeatureIterator
    {
        /// <summary>
        /// Returned as an interface pointer; its effective values come from the COM object, not
        /// from code here.
        /// </summary>
        [DispId(17043462)]
        ICogModelFeature ParentFeature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(17043459)]
        double Weight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(17043460)]
        CogShapeModelPolarityConstants Polarity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetEffectiveWeight();

        [MethodImpl(MethodImplOptions.InternalCall)]
        CogShapeModelPolarityConstants GetEffectivePolarity();

        /// <summary>
        /// Returned as IDispatch and hidden in the type library, so use it late-bound or cast it.
        /// </summary>
        [DispId(17051648)]
        object Container
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        [DispId(17051649)]
        int Position
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(17051650)]
        CogModelFeatureIteratorAttributeConstants Attributes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The int goes in by value only. Position reads back whatever the COM object then reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveToPosition([In] int Position);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveToNext();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveToPrevious();

        /// <summary>
        /// Omitting the argument passes 0, because C# bakes the default into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogModelFeatureIterator Copy([In] int IndexOffset = 0);

        /// <summary>
        /// IsFirst, IsEnd and IsInvalid are read-only tests that are separate from Position; test
        /// them before stepping further.
        /// </summary>
        [DispId(17051655)]
        bool IsFirst
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(17051656)]
        bool IsEnd
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(17051657)]
        bool IsInvalid
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// The identifier crosses as a BSTR and the object returns as a raw IUnknown, which needs a
        /// cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Marshaled as a VARIANT both ways, so it can hold a number, a string or an object
        /// reference.
        /// </summary>
        object Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// This is the let accessor of Tag made callable from C# through SpecialName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// An int rather than a flag; compare it with zero.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
