/*
 * Declares the managed proxy for a native COM collection of caliper results, whose extern
 * InternalCall stubs forward each call to the COM instance. Besides enumeration, lookup and
 * sorting, it maps caliper positions between spaces and image coordinates. It also persists itself
 * through archive and IStream interfaces and builds record content, annotation and items. It keeps
 * no managed state: results, order and mappings live in the native object, and enumeration goes
 * through a custom marshaler that adapts the COM enumerator.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, ClassInterface((short) 0), SuppressUnmanagedCodeSecurity, Guid("AC86B292-905C-45E8-BB63-907AA4ACE266")]
    public class CogCaliperResultsClass : ICogCaliperResults, CogCaliperResults, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogRecordConstructor, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enum member, and TypeLibFunc 1 marks it restricted.
        /// The custom marshaler wraps the returned IEnumVARIANT as an IEnumerator, which is what
        /// lets foreach iterate the results.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 1), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// The result is passed as a COM interface pointer, and the int comes back from the native
        /// collection.
        /// </summary>
        [DispId(0x1022008), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindItem([In, MarshalAs(UnmanagedType.Interface)] CogCaliperResult Item);
        /// <summary>
        /// Time is a parameterized property exposed as an accessor, so C# calls it as a method and
        /// passes the time kind to read.
        /// </summary>
        [DispId(0x1013010), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_Time([In] CogCaliperTimeConstants CaliperTime);
        /// <summary>
        /// The target space comes before the source space here, while MapToImage takes only
        /// FromSpace. Both are the same enum type, so swapped arguments still compile and map the
        /// wrong way.
        /// </summary>
        [DispId(0x1013014), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double Map([In] double Position, [In] CogCaliperSpaceConstants ToSpace, [In] CogCaliperSpaceConstants FromSpace);
        /// <summary>
        /// T is 0.5 when omitted, as in a single result's PositionXY, and the image point comes
        /// back through X and Y.
        /// </summary>
        [DispId(0x1013015), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MapToImage([In] double Position, [In] CogCaliperSpaceConstants FromSpace, [In, Optional, DefaultParameterValue(0.5)] double T, [Optional] out double X, [Optional] out double Y);
        /// <summary>
        /// This runs the opposite way to MapToImage in its signature: it takes an image point and
        /// returns a position in ToSpace.
        /// </summary>
        [DispId(0x1013016), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double MapFromImage([In] double X, [In] double Y, [In] CogCaliperSpaceConstants ToSpace);
        /// <summary>
        /// Returns the sorted results as a CogCaliperResults interface. ReverseSortOrder is false
        /// when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1013092)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCaliperResults Sort([In] CogCaliperSortModeConstants SortMode, [In] bool ReverseSortOrder = false);
        [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xffffff);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// All three record builders share one signature: the target record, a key marshaled as a
        /// BSTR and integer flags, passed straight to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordContent([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordAnnotation([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordItems([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        /// <summary>
        /// The copy is returned only through the record-constructor interface, so other members
        /// need a cast, which makes the runtime call QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogRecordConstructor Copy();

        /// <summary>
        /// IPersistStream derives from IPersist, so this explicit implementation fills the IPersist
        /// slot as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }
}
