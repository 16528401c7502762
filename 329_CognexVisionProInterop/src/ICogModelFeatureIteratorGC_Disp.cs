/*
 * Declares a hidden dispatch interface that managed code uses to drive a COM iterator over model
 * features. It combines four groups of members: feature data (parent, weight, polarity and their
 * effective values), iterator navigation (position, stepping, copying and end tests), general
 * object services (clone, object creation and tag) and event-delivery control. No member has a
 * managed body, because InternalCall on a ComImport interface makes the runtime forward each call
 * to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// When a COM object is cast to this type, the runtime passes this Guid to QueryInterface. No
    /// InterfaceType is given, so the interface is treated as dual, and early-bound calls use
    /// declaration order for their slots; reordering or inserting members shifts those slots.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("CC895D59-3BB5-4CE2-B1B3-C6C3745CAA20")]
    public interface ICogModelFeatureIteratorGC_Disp : ICogModelFeatureIterator
    {
        [DispId(17043462)]
        ICogModelFeature ParentFeature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Both accessors go straight to the COM object. The In on the setter marks the double as
        /// passed inward only.
        /// </summary>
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

        /// <summary>
        /// This comes from the COM object as is; nothing here derives it from Weight or
        /// ParentFeature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetEffectiveWeight();

        [MethodImpl(MethodImplOptions.InternalCall)]
        CogShapeModelPolarityConstants GetEffectivePolarity();

        /// <summary>
        /// Marshaled as IDispatch, so the caller gets a late-bound object that must be cast or
        /// called dynamically. The getter is also hidden in the type library.
        /// </summary>
        [DispId(17051648)]
        object Container
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        /// <summary>
        /// Read-only here; among these members it changes only through MoveToPosition, MoveToNext
        /// and MoveToPrevious.
        /// </summary>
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

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveToPosition([In] int Position);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveToNext();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveToPrevious();

        /// <summary>
        /// The default of 0 is compiled into each C# call site, so Copy() sends IndexOffset 0
        /// across. The result arrives as an interface pointer wrapped for managed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogModelFeatureIterator Copy([In] int IndexOffset = 0);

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
        /// The string crosses as a BSTR and the result comes back as a bare IUnknown, so callers
        /// cast it to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT in both directions.
        /// </summary>
        object Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// SpecialName marks this as the property-let form of Tag exposed as a plain method, so C#
        /// can call it next to the set accessor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// Read as an int, not a bool, so test it against zero.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
