/*
 * Binds a .NET class to the COM coclass named in the Guid attribute, which exposes per-dot values
 * addressed by a Column and Row pair. Every indexed getter takes the same (Column, Row) arguments,
 * so to read one dot you pass the same two integers to each getter. The getters form groups:
 * DotFound and DotGrade, then a validity flag, measurements and a grade for each of location, size
 * and shape. Two factory methods turn the results into display objects, a mask graphic or a
 * general contour, chosen by an enum option. Object services, Tag and both persistence schemes
 * work as in the other wrappers.
 */
namespace Cognex.VisionPro.Interop
{
    // Generated C# wrapper for coclass Cog2DSymbolVerifyIAQGDotResultClass
    // CoClass: Cog2DSymbolVerifyIAQGDotResult
    
    	[System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)0x02)]
    	[System.Runtime.InteropServices.GuidAttribute("49DEC401-1771-4FF6-94D1-689D5E5F89E2")]
    	[System.Runtime.InteropServices.ComImport()]
    	// This wrapper implements Cog2DSymbolVerifyIAQGDotResult
    	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    	[System.Security.SuppressUnmanagedCodeSecurity()]
    	public class Cog2DSymbolVerifyIAQGDotResultClass : ICog2DSymbolVerifyIAQGDotResult, Cog2DSymbolVerifyIAQGDotResult, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    	{
    		/// <summary>
    		/// Indexed properties surface as plain SpecialName methods, so C# calls
    		/// `get_DotFound(col, row)` directly. Column comes first. Passing (row, col) reads the
    		/// dot at the transposed position, which is the same dot only when the two indices are
    		/// equal.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17064035)]
    		public virtual extern System.Boolean get_DotFound([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		/// <summary>
    		/// Grades are Cog2DSymbolVerifyGradeConstants running from F = 0 up to A = 4, so they
    		/// compare as integers. For example, a dot graded C (2) passes `grade &gt;=
    		/// cog2DSymbolVerifyGradeC`, while D (1) fails it.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17064036)]
    		public virtual extern Cog2DSymbolVerifyGradeConstants get_DotGrade([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		/// <summary>
    		/// The location group is this flag, the measured X and Y, the expected X and Y, a
    		/// deviation percent and a grade, all read at the same Column and Row.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063969)]
    		public virtual extern System.Boolean get_LocationValid([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		/// <summary>
    		/// X and Y come from separate calls, so each point costs two calls through COM interop.
    		/// Keep the pair locally when reading many dots.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063970)]
    		public virtual extern System.Double get_LocationX([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063971)]
    		public virtual extern System.Double get_LocationY([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		/// <summary>
    		/// Subtracting expected from measured on each axis gives the dot's offset. For example,
    		/// LocationX 10.5 against LocationExpectedX 10.0 gives 0.5 along X.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063972)]
    		public virtual extern System.Double get_LocationExpectedX([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063973)]
    		public virtual extern System.Double get_LocationExpectedY([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063974)]
    		public virtual extern System.Double get_LocationDeviationPercent([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063975)]
    		public virtual extern Cog2DSymbolVerifyGradeConstants get_LocationGrade([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		/// <summary>
    		/// The size group follows the location pattern with a flag, diameter, percent and
    		/// grade, but has no expected-value getters.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063976)]
    		public virtual extern System.Boolean get_SizeValid([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063977)]
    		public virtual extern System.Double get_SizeDiameter([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063978)]
    		public virtual extern System.Double get_SizePercent([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		/// <summary>
    		/// The three grades can be combined by integer minimum. For example, location B (3),
    		/// size A (4) and shape C (2) give `(Cog2DSymbolVerifyGradeConstants)Math.Min(3,
    		/// Math.Min(4, 2))`, which is C.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063979)]
    		public virtual extern Cog2DSymbolVerifyGradeConstants get_SizeGrade([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		/// <summary>
    		/// The shape group has a single measurement, ShapeOvality, beside its flag and grade.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063980)]
    		public virtual extern System.Boolean get_ShapeValid([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063981)]
    		public virtual extern System.Double get_ShapeOvality([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.InteropServices.DispId(17063982)]
    		public virtual extern Cog2DSymbolVerifyGradeConstants get_ShapeGrade([System.Runtime.InteropServices.In] System.Int32 Column, [System.Runtime.InteropServices.In] System.Int32 Row);
    		
    		/// <summary>
    		/// GraphicOption picks the map as location 1, size 2, shape 4 or combined 8. This
    		/// parameter's enum type differs from the contour option below, so C# rejects passing
    		/// one where the other is expected unless it is cast.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    		[System.Runtime.InteropServices.DispId(17064003)]
    		public virtual extern CogMaskGraphic CreateResultMaskGraphic([System.Runtime.InteropServices.In] Cog2DSymbolVerifyIAQGDotGraphicConstants GraphicOption);
    		
    		/// <summary>
    		/// This offers the same location, size, shape or combined choice, returned as a
    		/// CogGeneralContour instead of a mask. Its enum has the same numeric values as the
    		/// mask enum, so an int cast maps Location to LocationMap, Size to SizeMap, and so on.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    		[System.Runtime.InteropServices.DispId(17064041)]
    		public virtual extern CogGeneralContour CreateResultContourGraphic([System.Runtime.InteropServices.In] Cog2DSymbolVerifyIAQGDotContourGraphicConstants GraphicOption);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    		public virtual extern System.String GetLocalComputerName();
    		
    		/// <summary>
    		/// Cast the ICogObject result to Cog2DSymbolVerifyIAQGDotResult to reach the per-dot
    		/// getters on the copy.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    		public virtual extern ICogObject Clone();
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
    		public virtual extern System.Object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProgIDOrClassID);
    		
    		/// <summary>
    		/// Tag is marshaled as a VARIANT. let_Tag is the by-value put and set_Tag the
    		/// by-reference put of this same property.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    		[System.Runtime.CompilerServices.SpecialName]
    		public virtual extern System.Object get_Tag();
    		
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object pVal);
    		
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void set_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object pVal);
    		
    		/// <summary>
    		/// The compiler fills in cogPersistOptionAll at every call site that omits Options.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void Persist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void PreLoad();
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void PostLoad([System.Runtime.InteropServices.In] System.Boolean CreatedDuringLoad);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		[System.Runtime.CompilerServices.SpecialName]
    		public virtual extern System.Boolean get_HasChanged();
    		
    		[System.Runtime.CompilerServices.SpecialName]
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void set_HasChanged([System.Runtime.InteropServices.In] System.Boolean pVal);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void GetClassID(out System.Guid pClassID);
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void IsDirty();
    		
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
    		
    		/// <summary>
    		/// fClearDirty is a COM BOOL as Int32, so zero means false and any other value means
    		/// true.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] System.Int32 fClearDirty);
    		
    		/// <summary>
    		/// The count comes back as a ULARGE_INTEGER, a 64-bit unsigned number of bytes.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
    		
    		/// <summary>
    		/// Explicit IPersist implementation, reachable only through an IPersist reference. The
    		/// public GetClassID above is the one IPersistStream callers see.
    		/// </summary>
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    		extern void IPersist.GetClassID(out System.Guid pClassID);
    		
    	}
      
}
