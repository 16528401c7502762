/*
 * Wraps one native blob result so managed code can read its measures, median, bounding boxes and
 * boundary, build display graphics for it, and clone or persist it. Each member is an extern call
 * forwarded to the COM object: scalar values come back as double, and shapes come back as COM
 * interfaces such as CogRectangleAffine, CogPolygon and CogCompositeShape. Axis arguments default
 * to the principal axis. The persistence members match those of the morphology collection, and no
 * event source is declared.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport with FCanCreate and this Guid lets new CogBlobResultClass() create the coclass
    /// through COM by that CLSID.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [Guid("8EA4CDB6-ADC1-4CAB-A704-1FA21B56A159")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogBlobResultClass : ICogBlobResult, CogBlobResult, ICogObject, ICogPersistArchive, IPersistStream, IPersist {

        /// <summary>
        /// C# cannot declare a property that takes an argument, so this getter stays a method;
        /// leaving out Axis passes cogBlobAxisPrincipal, a default fixed into each call site when
        /// the caller is built.
        /// </summary>
        [SpecialName, MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(0x01010065)]
        public virtual extern double get_MedianY([In] CogBlobAxisConstants Axis = CogBlobAxisConstants.cogBlobAxisPrincipal);

        [DispId(0x01010068)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double get_Measure([In] CogBlobMeasureConstants Measure);

        /// <summary>
        /// Axis picks which axis constant orients the returned box; GetBoundingBoxAtAngle below
        /// takes an explicit angle in its place.
        /// </summary>
        [DispId(0x01010066)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangleAffine GetBoundingBox([In] CogBlobAxisConstants Axis = CogBlobAxisConstants.cogBlobAxisPrincipal);

        [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x0101001D)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangleAffine GetBoundingBoxAtAngle([In] double Angle);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x01010081)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern CogPolygon GetBoundary();

        /// <summary>
        /// The option values are single bits, so several graphics can be asked for at once, e.g.
        /// Boundary | CenterOfMass = 4 | 2 = 6.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x010100DB)]
        public virtual extern CogCompositeShape CreateResultGraphics([In] CogBlobResultGraphicConstants GraphicOptions);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [MethodImplAttribute(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();

        /// <summary>
        /// let_Tag and set_Tag are the COM propput and propputref setters of Tag, and each passes
        /// its value as a VARIANT.
        /// </summary>
        [SpecialName, MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [SpecialName, MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xffffff);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [MethodImplAttribute(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();

        [SpecialName, MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In] bool pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is a COM BOOL carried as int; under IPersistStream a nonzero value asks that
        /// the dirty state be cleared after the save.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        /// <summary>
        /// Under IPersistStream, reports the largest number of bytes Save may write, so a stream
        /// can be sized before saving.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }
}
