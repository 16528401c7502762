/*
 * Declares the native entry points that the managed helpers of Module1 call. They cover
 * constructors, destructors, accessors, serializers and model builders for angles, geometry,
 * shapes, transforms, pixel buffers, archives and exceptions, plus the calls that train and run
 * the composite color match tool. Every declaration except __RTDynamicCast and Sleep uses
 * MethodImplOptions.Unmanaged with PreserveSig, so its body is native code called with exactly
 * this signature. Every one also carries SuppressUnmanagedCodeSecurity, which skips the per-call
 * security stack walk. Instance methods take the object as an explicit @this pointer, many outputs
 * go into caller-supplied result storage, and every bool crosses as one byte through
 * UnmanagedType.U1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.exception* ExceptionCtor(std.exception* @this, std.exception* other);
    /// <summary>
    /// Destructors declared here end an object in place and take no size or flag, so releasing the
    /// storage is a separate step, as DeleteCompositeColorMatchTool shows by calling delete after
    /// ToolDtor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ExceptionDtor(std.exception* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ExceptionPtrDtor(std.exception_ptr* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.exception_ptr* ExceptionPtrCtor(std.exception_ptr* @this, std.exception_ptr* other);
    /// <summary>
    /// DestroyUnknownVersion and DestroyBadType both cast their archive error pointers to
    /// ccArchive.Errors* and end them through this destructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ArchiveErrorsDtor(ccArchive.Errors* @this);
    /// <summary>
    /// The ccRadian constructors come in three forms: from another ccRadian here, with no argument,
    /// or from a double; C# picks by argument type, so passing a double selects the value form.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* RadianCtor(ccRadian* @this, ccRadian* other);
    /// <summary>
    /// DegreeCtor is the only ccDegree constructor declared; FLineCtor takes its angle as ccDegree,
    /// while LineCtor and the ellipse and arc constructors take ccRadian.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccDegree* DegreeCtor(ccDegree* @this, ccDegree* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ODtor(o* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void QDtor(q* @this);
    /// <summary>
    /// ccException has this source-taking constructor and a parameterless CcExceptionCtor further
    /// down; objects from either are ended by CcExceptionDtor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccException* CcExceptionCtor(ccException* @this, ccException* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AaDtor(aa* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AbDtor(ab* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AcDtor(ac* @this);
    /// <summary>
    /// WStringDtor ends objects built by either WStringCtor overload, the one taking another object
    /// or the one taking char* text.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void WStringDtor(std.m* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.m* WStringCtor(std.m* @this, std.m* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void StringDtor(std.j* @this);
    /// <summary>
    /// text points to 8-bit characters, so a managed string must first be converted to a byte
    /// buffer, for example with Marshal.StringToHGlobalAnsi, and that buffer must stay valid for
    /// the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.j* StringCtor(std.j* @this, sbyte* text);
    /// <summary>
    /// Chosen when the second argument is a std.j* rather than sbyte*; a bare null literal is
    /// ambiguous between the two overloads and will not compile without a cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.j* StringCtor(std.j* @this, std.j* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AkBxtyDtor(std.ak._Bxty* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AlBxtyDtor(std.al._Bxty* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AoDtor(ao* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AnDtor(an* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AmDtor(am* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ApDtor(ap* @this);
    /// <summary>
    /// The Serialize calls take the object and a ccArchive* and return void, so a caller gets no
    /// status value to check.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void Ellipse2Serialize(ccEllipse2* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void CcExceptionDtor(ccException* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccException* CcExceptionCtor(ccException* @this);
    /// <summary>
    /// Sized delete: size must be the byte count the block was allocated with;
    /// DeleteCompositeColorMatchTool passes 32 for a tool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* block, ulong size);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void GraphicPropsSerialize(ccGraphicProps* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseArc2Serialize(ccEllipseArc2* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ShapeSerialize(ccShape* @this, ccArchive* archive);
    /// <summary>
    /// DeleteArray has this sized form and an unsized DeleteArray(void*) further down; the argument
    /// count picks between them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteArray(void* block, ulong size);
    /// <summary>
    /// ccPersistent has this source-taking constructor and a parameterless PersistentCtor further
    /// down, both ended by PersistentDtor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccPersistent* PersistentCtor(ccPersistent* @this, ccPersistent* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void PersistentDtor(ccPersistent* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* RadianCtor(ccRadian* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* RadianCtor(ccRadian* @this, double radians);
    /// <summary>
    /// RadianOp1 and RadianOp2 take separate result storage, so the caller must provide writable
    /// space for a ccRadian, such as a stack local, before the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* RadianOp1(ccRadian* @this, ccRadian* result, ccRadian* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* RadianOp2(ccRadian* @this, ccRadian* result, ccRadian* other);
    /// <summary>
    /// The only ccRadian call here that hands back a plain double; all the others return ccRadian
    /// pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern double RadianToDouble(ccRadian* @this);
    /// <summary>
    /// RadianWithScalar, RadianOp3 and RadianOp4 take no result storage, unlike RadianOp1 and
    /// RadianOp2, so the ccRadian* they return is not memory the caller handed in for the answer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* RadianWithScalar(ccRadian* @this, double value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* RadianOp3(ccRadian* @this, ccRadian* other);
    /// <summary>
    /// VectCtor has three overloads: no values, two doubles, or a double length with a ccRadian
    /// angle; two double arguments can only match the two-double form, because a double does not
    /// convert to ccRadian*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* VectCtor(n* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* VectCtor(n* @this, double x, double y);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* VectCtor(n* @this, double length, ccRadian* angle);
    /// <summary>
    /// Returns a double* rather than a double, so a caller can write through it; index is passed as
    /// given, with no bounds check on the managed side.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern double* VectElement(n* @this, int index);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc2VectX* VectXCtor(cc2VectX* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* VectScale(n* @this, n* result, double factor);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* MatrixTimesVect(r* @this, n* result, n* vector);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RepBaseDtor(ccRepBase* @this);
    /// <summary>
    /// ShapeHandleDtor and HandleBaseDtor both take a u*; DestroyShapeTreeHandle casts its dc* to
    /// u* and calls HandleBaseDtor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ShapeHandleDtor(u* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void HandleBaseDtor(u* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ConstShapeHandleDtor(v* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void WDtor(w* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccPoint* PointCtor(ccPoint* @this, n* position);
    /// <summary>
    /// Center, radii and rotation are passed by pointer, followed by two unnamed bool switches
    /// marshalled as single bytes; only their position in the call tells them apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipse.ccEllipseGeom* EllipseGeomCtor(ccEllipse.ccEllipseGeom* @this, ccPoint* center, n* radii, ccRadian* rotation, [MarshalAs(UnmanagedType.U1)] bool flag1, [MarshalAs(UnmanagedType.U1)] bool flag2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void XformLinearDtor(cc2XformLinear* @this);
    /// <summary>
    /// A cc2XformLinear can be built from the s* that LinearPartsCtor produces from a matrix and
    /// translation, or directly from those two through the XformLinearCtor overload further down.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc2XformLinear* XformLinearCtor(cc2XformLinear* @this, s* parts);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern s* XformLinearMap(cc2XformLinear* @this, s* result);
    /// <summary>
    /// XformHandleCtor takes another handle plus int flags; XformHandleGet and XformHandleGetConst
    /// return the cc2XformBase* behind a handle, and XformHandleDtor ends it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern p* XformHandleCtor(p* @this, p* other, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void XformHandleDtor(p* @this);
    /// <summary>
    /// Ellipse2Dtor and Ellipse2DtorBase are separate entry points for one type; the same pairing
    /// appears for lines, circles, arcs, line segments, affine rectangles and the ei and ej types.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void Ellipse2Dtor(ccEllipse2* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void Ellipse2DtorBase(ccEllipse2* @this);
    /// <summary>
    /// Takes x, y, width and height as ints; ToPelRect passes width and height as differences of
    /// rounded corners.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccPelRect* PelRectCtor(ccPelRect* @this, int x, int y, int width, int height);
    /// <summary>
    /// Point2Ctor takes int flags besides the position; Point2Dtor ends the point and
    /// Point2Serialize writes it to an archive.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc2Point* Point2Ctor(cc2Point* @this, n* position, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void Point2Dtor(cc2Point* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void FLineDtor(ccFLine* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineDtor(ccLine* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineDtorBase(ccLine* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RectDtor(ccRect* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void CircleDtor(ccCircle* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void CircleDtorBase(ccCircle* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipse* EllipseAnnulusEllipse(ccEllipseAnnulus* @this);
    /// <summary>
    /// EllipseArc2Ctor has this source-plus-flags form and one further down that takes a ccEllipse2
    /// with start and span angles; ShapeCtor and Ellipse2Ctor offer the same source-plus-flags
    /// form.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipseArc2* EllipseArc2Ctor(ccEllipseArc2* @this, ccEllipseArc2* other, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseArc2Dtor(ccEllipseArc2* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccShape* ShapeCtor(ccShape* @this, ccShape* other, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipse2* Ellipse2Ctor(ccEllipse2* @this, ccEllipse2* other, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseArc2DtorBase(ccEllipseArc2* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineSegDtor(ccLineSeg* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineSegDtorBase(ccLineSeg* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AffineRectDtor(ccAffineRectangle* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AffineRectDtorBase(ccAffineRectangle* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseAnnulusSectionDtor(ccEllipseAnnulusSection* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseAnnulusDtor(ccEllipseAnnulus* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ShapeModelDtor(ccShapeModel* @this);
    /// <summary>
    /// Each shape-model constructor from here to LineModelCtor takes one concrete shape, a
    /// ccShapeModelProps* and int flags; MakeShapeModelProps fills such a props object through
    /// ShapeModelPropsCtor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dl* AffineRectModelCtor(dl* @this, ccAffineRectangle* shape, ccShapeModelProps* props, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dk* PolylineModelCtor(dk* @this, ccPolyline* shape, ccShapeModelProps* props, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dp* EllipseArcModelCtor(dp* @this, ccEllipseArc2* shape, ccShapeModelProps* props, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dn* EllipseModelCtor(dn* @this, ccEllipse2* shape, ccShapeModelProps* props, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dm* CircleModelCtor(dm* @this, ccCircle* shape, ccShapeModelProps* props, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dj* LineSegModelCtor(dj* @this, ccLineSeg* shape, ccShapeModelProps* props, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern di* LineModelCtor(di* @this, ccLine* shape, ccShapeModelProps* props, int flags);
    /// <summary>
    /// DqModelCtor and DrModelCtor take only flags; the matching DqModelSetProps and
    /// DrModelSetProps take props once the object is built.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dq* DqModelCtor(dq* @this, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dr* DrModelCtor(dr* @this, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void DsDtor(std.ds* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void BqDtor(std.bq* @this);
    /// <summary>
    /// IRectWidth, IRectHeight and IRectOrigin take an l*; CheckRoiInImage casts ccPelRect* to that
    /// type to read sizes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int IRectWidth(l* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int IRectHeight(l* @this);
    /// <summary>
    /// Returns a k*, the type that IPairX, IPairY and their Const variants read.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern k* IRectOrigin(l* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc2XformBase* XformHandleGet(p* @this);
    /// <summary>
    /// Returns an untyped void*, while ContourTreeHandleGet returns a typed ccContourTree*; the
    /// void* must be cast before use.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void* ContourTreeHandleRaw(dg* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccContourTree* ContourTreeHandleGet(dg* @this);
    /// <summary>
    /// There are two ContourTreeHandleCtor overloads, one from another handle and one from a tree
    /// pointer, plus ContourTreeHandleCreate, which adds int flags; a typed argument selects the
    /// intended overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dg* ContourTreeHandleCtor(dg* @this, dg* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dg* ContourTreeHandleCtor(dg* @this, ccContourTree* tree);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dg* ContourTreeHandleCreate(dg* @this, ccContourTree* tree, int flags);
    /// <summary>
    /// The general-shape-tree handle has Get, a constructor from a tree pointer and Create with
    /// flags; GeneralShapeTreeConvert writes such a handle into result storage.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccGeneralShapeTree* GeneralShapeTreeHandleGet(de* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern de* GeneralShapeTreeHandleCtor(de* @this, ccGeneralShapeTree* tree);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern de* GeneralShapeTreeHandleCreate(de* @this, ccGeneralShapeTree* tree, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void DtDtor(std.dt* @this);
    /// <summary>
    /// count is an unsigned 64-bit value, so an int of -1 cast into it becomes
    /// 18446744073709551615; the same holds for EhCtor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.dt* DtCtor(std.dt* @this, ulong count);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dd* ConstShapeTreeHandleCtor(dd* @this, dd* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dd* ConstShapeTreeHandleCreate(dd* @this, ccShapeTree* tree, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dc* ShapeTreeHandleCreate(dc* @this, ccShapeTree* tree, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void VectVectorPushBack(std.ah* @this, n* value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void VectVectorReserve(std.ah* @this, ulong count);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void VectVectorDtor(std.ah* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.ah* VectVectorCtor(std.ah* @this, std.ah* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.ah* VectVectorCtor(std.ah* @this);
    /// <summary>
    /// ShapeHandleCreate and ConstShapeHandleCreate wrap a ccShape* with flags, ShapeHandleCtor
    /// starts from another handle, and ShapeHandleGet returns the ccShape* inside; model Shape
    /// calls, RegionVectorPushBack and cfRunTool's mask use the same u* type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern v* ConstShapeHandleCreate(v* @this, ccShape* shape, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccShape* ShapeHandleGet(u* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* ShapeHandleCtor(u* @this, u* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* ShapeHandleCreate(u* @this, ccShape* shape, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void DoubleVectorDtor(std.ai* @this);
    /// <summary>
    /// IPairX and IPairY return int* rather than int, so writes through the result are possible;
    /// the Const variants have identical signatures and can be swapped without a compile error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int* IPairX(k* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int* IPairXConst(k* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int* IPairY(k* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int* IPairYConst(k* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern am* AmCtor(am* @this, am* other);
    /// <summary>
    /// Every model type here has the same trio: Serialize to an archive, SetProps with a
    /// ccShapeModelProps*, and Shape, which fills a u* handle in result storage.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void CircleModelSerialize(dm* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void CircleModelSetProps(dm* @this, ccShapeModelProps* props);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* CircleModelShape(dm* @this, u* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void Point2Serialize(cc2Point* @this, ccArchive* archive);
    /// <summary>
    /// Takes the annulus, start and span angles as ccRadian*, three unnamed bool switches and int
    /// flags; the bools are told apart only by position.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipseAnnulusSection* EllipseAnnulusSectionCtor(ccEllipseAnnulusSection* @this, ccEllipseAnnulus* annulus, ccRadian* startAngle, ccRadian* spanAngle, [MarshalAs(UnmanagedType.U1)] bool flag1, [MarshalAs(UnmanagedType.U1)] bool flag2, [MarshalAs(UnmanagedType.U1)] bool flag3, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void DqModelSerialize(dq* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void DqModelSetProps(dq* @this, ccShapeModelProps* props);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* DqModelShape(dq* @this, u* result);
    /// <summary>
    /// Writes a ccRadian into result storage, the same type that VectCtor's length-and-angle
    /// overload accepts.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* VectAngle(n* @this, ccRadian* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseModelSerialize(dn* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseModelSetProps(dn* @this, ccShapeModelProps* props);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* EllipseModelShape(dn* @this, u* result);
    /// <summary>
    /// GeneralShapeTreeCtor takes only flags; GeneralShapeTreeConvert writes a handle into result
    /// storage and also takes a double tolerance.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccGeneralShapeTree* GeneralShapeTreeCtor(ccGeneralShapeTree* @this, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern de* GeneralShapeTreeConvert(ccGeneralShapeTree* @this, de* result, double tolerance);
    /// <summary>
    /// Ellipse2Ctor comes in three forms: from a cc2XformLinear*, from center, rotation, radii, a
    /// bool, a skew angle and flags, or from another ellipse with flags; the argument pointer types
    /// select among them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipse2* Ellipse2Ctor(ccEllipse2* @this, cc2XformLinear* xform, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipse2* Ellipse2Ctor(ccEllipse2* @this, n* center, ccRadian* rotation, n* radii, [MarshalAs(UnmanagedType.U1)] bool flag, ccRadian* skew, int flags);
    /// <summary>
    /// Returns an n* without result storage, unlike Ellipse2PointAt, which writes into the caller's
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* Ellipse2Center(ccEllipse2* @this);
    /// <summary>
    /// The Query calls for ellipse, circle and affine rectangle, and the Load calls for circle,
    /// affine rectangle, line and line segment, all return a one-byte bool for the caller to test.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool Ellipse2Query(ccEllipse2* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* Ellipse2PointAt(ccEllipse2* @this, n* result, ccRadian* angle);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AffineRectModelSerialize(dl* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AffineRectModelSetProps(dl* @this, ccShapeModelProps* props);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* AffineRectModelShape(dl* @this, u* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void DrModelSerialize(dr* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void DrModelSetProps(dr* @this, ccShapeModelProps* props);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* DrModelShape(dr* @this, u* result);
    /// <summary>
    /// Bound through DllImport with Cdecl and SetLastError, so the runtime records the thread's
    /// last error after the call; with isReference zero a failed cast yields null, and a nonzero
    /// value makes failure raise an exception instead.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* __RTDynamicCast(void* inptr, int vfDelta, void* srcType, void* targetType, int isReference);
    /// <summary>
    /// Pair ShapeTreeCount with ShapeTreeChild to visit children; the int index is not checked on
    /// the managed side.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int ShapeTreeCount(ccShapeTree* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccShape* ShapeTreeChild(ccShapeTree* @this, int index);
    /// <summary>
    /// Writes a dc* handle into result storage, the handle type that ShapeTreeHandleCreate builds
    /// and DestroyShapeTreeHandle ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern dc* ShapeTreeClone(ccShapeTree* @this, dc* result, [MarshalAs(UnmanagedType.U1)] bool flag);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseArcModelSerialize(dp* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseArcModelSetProps(dp* @this, ccShapeModelProps* props);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* EllipseArcModelShape(dp* @this, u* result);
    /// <summary>
    /// The angle types differ, ccDegree here and ccRadian for LineCtor, so the compiler rejects
    /// passing one where the other is expected.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccFLine* FLineCtor(ccFLine* @this, ccDegree* angle, n* position, int flags);
    /// <summary>
    /// Builds from a ccEllipse.ccEllipseGeom*, the kind EllipseGeomCtor fills; EllipseUnit writes a
    /// ccEllipse.ccEllipseUnit into result storage.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipse* EllipseCtor(ccEllipse* @this, ccEllipse.ccEllipseGeom* geometry);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipse.ccEllipseUnit* EllipseUnit(ccEllipse* @this, ccEllipse.ccEllipseUnit* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ShapeModelSerialize(ccShapeModel* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipseArc2* EllipseArc2Ctor(ccEllipseArc2* @this, ccEllipse2* ellipse, ccRadian* startAngle, ccRadian* spanAngle, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipse2* EllipseArc2Ellipse(ccEllipseArc2* @this);
    /// <summary>
    /// EllipseArc2AngleStart and EllipseArc2AngleSpan write into result storage, while
    /// EllipseArc2SetAngle takes a single ccRadian*.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* EllipseArc2AngleStart(ccEllipseArc2* @this, ccRadian* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EllipseArc2SetAngle(ccEllipseArc2* @this, ccRadian* angle);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* EllipseArc2AngleSpan(ccEllipseArc2* @this, ccRadian* result);
    /// <summary>
    /// inner and outer have the same type, so swapping them still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccEllipseAnnulus* EllipseAnnulusCtor(ccEllipseAnnulus* @this, ccEllipse* inner, ccEllipse* outer, int flags);
    /// <summary>
    /// Escaped with @ because new is a C# keyword; blocks from it pair with the sized delete above,
    /// which needs the same size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void* @new(ulong size);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void CircleSerialize(ccCircle* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccCircle* CircleCtor(ccCircle* @this, n* center, double radius, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CircleQuery(ccCircle* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CircleLoad(ccCircle* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineModelSerialize(di* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineModelSetProps(di* @this, ccShapeModelProps* props);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* LineModelShape(di* @this, u* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineSegModelSerialize(dj* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineSegModelSetProps(dj* @this, ccShapeModelProps* props);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* LineSegModelShape(dj* @this, u* result);
    /// <summary>
    /// Takes origin and size by pointer, unlike PelRectCtor, which takes four ints.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRect* RectCtor(ccRect* @this, n* origin, n* size, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AffineRectSerialize(ccAffineRectangle* @this, ccArchive* archive);
    /// <summary>
    /// Built from three corner points; AffineRectPointA, PointB and PointC each write one point
    /// into result storage.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccAffineRectangle* AffineRectCtor(ccAffineRectangle* @this, n* corner1, n* corner2, n* corner3, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* AffineRectPointA(ccAffineRectangle* @this, n* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* AffineRectPointB(ccAffineRectangle* @this, n* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern n* AffineRectPointC(ccAffineRectangle* @this, n* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool AffineRectQuery(ccAffineRectangle* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool AffineRectLoad(ccAffineRectangle* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineSerialize(ccLine* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccLine* LineCtor(ccLine* @this, ccRadian* angle, n* position, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool LineLoad(ccLine* @this, ccArchive* archive);
    /// <summary>
    /// ContourTreeCtor takes a bool and flags; the two ContourTreeFlag overloads either take a bool
    /// or return one, and C# picks by argument count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccContourTree* ContourTreeCtor(ccContourTree* @this, [MarshalAs(UnmanagedType.U1)] bool flag, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ContourTreeFlag(ccContourTree* @this, [MarshalAs(UnmanagedType.U1)] bool value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ContourTreeFlag(ccContourTree* @this);
    /// <summary>
    /// MakeShapeModelProps and MakeShapeModelPropsForHandedness call this with scale 1 and derive
    /// polarity and ignorePolarity from a CogShapeModelPolarityConstants value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccShapeModelProps* ShapeModelPropsCtor(ccShapeModelProps* @this, [MarshalAs(UnmanagedType.U1)] bool polarity, double weight, [MarshalAs(UnmanagedType.U1)] bool ignorePolarity, double scale);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* ShapeModelPropsCreateModel(ccShapeModelProps* @this, u* result, ccShape* shape);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void LineSegSerialize(ccLineSeg* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccLineSeg* LineSegCtor(ccLineSeg* @this, n* start, n* end, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccLineSeg* LineSegCtor(ccLineSeg* @this, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool LineSegLoad(ccLineSeg* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void PolylineSerialize(ccPolyline* @this, ccArchive* archive);
    /// <summary>
    /// vertices is the std.ah* built with VectVectorCtor and filled with VectVectorPushBack;
    /// PolylineVertexCount, PolylineFlagA and PolylineFlagB read a built polyline.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccPolyline* PolylineCtor(ccPolyline* @this, std.ah* vertices, [MarshalAs(UnmanagedType.U1)] bool flag, int flags);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int PolylineVertexCount(ccPolyline* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool PolylineFlagA(ccPolyline* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool PolylineFlagB(ccPolyline* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ShapeDtor(ccShape* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void PolylineModelSerialize(dk* @this, ccArchive* archive);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void PolylineModelSetProps(dk* @this, ccShapeModelProps* props);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern u* PolylineModelShape(dk* @this, u* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRadian* RadianOp4(ccRadian* @this, ccRadian* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccPersistent* PersistentCtor(ccPersistent* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern l* IRectCtor(l* @this, l* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern k* IPairCtor(k* @this, k* other);
    /// <summary>
    /// The four doubles are named e11, e12, e21 and e22; the result feeds MatrixTimesVect,
    /// LinearPartsCtor and XformLinearCtor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern r* MatrixCtor(r* @this, double e11, double e12, double e21, double e22);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern s* LinearPartsCtor(s* @this, r* matrix, n* translation);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc2XformLinear* XformLinearCtor(cc2XformLinear* @this, r* matrix, n* translation);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc2XformLinear* XformLinearCompose(cc2XformLinear* @this, cc2XformLinear* result, cc2XformLinear* other);
    /// <summary>
    /// PelBufferIsNull returns a one-byte bool and PelBufferWidth an int; PelBufferTransform writes
    /// an s* into result storage, and PelBufferSetTransform accepts that type back.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool PelBufferIsNull(cc_PelBuffer* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int PelBufferWidth(cc_PelBuffer* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern s* PelBufferTransform(cc_PelBuffer* @this, s* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void PelBufferSetTransform(cc_PelBuffer* @this, s* transform);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc2XformCache* XformCacheCtor(cc2XformCache* @this, cc2XformCache* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void PlaneBufferDtor(y* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern y* ThreePlanePlane0(cc3PlanePelBuffer* @this, y* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern y* ThreePlanePlane1(cc3PlanePelBuffer* @this, y* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern y* ThreePlanePlane2(cc3PlanePelBuffer* @this, y* result);
    /// <summary>
    /// The color space is passed as a ccColorSpaceDefs.ColorSpace enum value, which crosses as its
    /// underlying integer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ThreePlaneSetColorSpace(cc3PlanePelBuffer* @this, ccColorSpaceDefs.ColorSpace colorSpace);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void BytePelBufferDtor(z* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern y* PlaneBufferCtor(y* @this, y* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc_PelBuffer* PelBufferCtor(cc_PelBuffer* @this, cc_PelBuffer* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AdDtor(ad* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AeDtor(ae* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ThreePlaneDtor(cc3PlanePelBuffer* @this);
    /// <summary>
    /// EhDtor ends objects from EhCtor; RleBufferEncode reads two objects of this type as first and
    /// second.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EhDtor(std.eh* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.eh* EhCtor(std.eh* @this, ulong count);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern x* XCtor(x* @this, x* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc2XformBase* XformHandleGetConst(p* @this);
    /// <summary>
    /// Returns char*, which C# reads as UTF-16; ToManagedString copies it into a managed string up
    /// to the first NUL.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern char* WStringCStr(std.m* @this);
    /// <summary>
    /// A char* argument needs pinned memory, such as a fixed statement over a managed string, kept
    /// pinned for the whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.m* WStringCtor(std.m* @this, char* text);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern long AjValue(std.aj* @this);
    /// <summary>
    /// BytePelBufferCtor has four overloads: from a plane, from an ej* root, from width, height and
    /// alignment, or with no arguments; BytePelBufferDtor ends any of them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern z* BytePelBufferCtor(z* @this, y* plane);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EiDtor(ei* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EiDtorBase(ei* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int PelRootInfo(cc_PelRoot* @this);
    /// <summary>
    /// data is a raw byte* that this call does not pin, so a managed array must be fixed for at
    /// least as long as the call runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ej* EjCtor(ej* @this, int width, int height, int pitch, byte* data, int arg5, int arg6);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EjDtor(ej* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void EjDtorBase(ej* @this);
    /// <summary>
    /// CheckRoiInImage calls this with true for a box of zero size and with false for its final
    /// containment test.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IRectWithin(l* @this, l* other, [MarshalAs(UnmanagedType.U1)] bool flag);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IRectEquals(l* @this, l* other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern byte* PlaneBufferPointer(y* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ej* PlaneBufferRoot(y* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void* Allocate(ulong size);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern s* LinearPartsCompose(s* @this, s* result, s* other);
    /// <summary>
    /// Build the RLE buffer with RleBufferCtor before Encode, ToPelBuffer, Offset, Width or Height
    /// is called on it, and end it with RleBufferDtor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccRLEBuffer* RleBufferCtor(ccRLEBuffer* @this);
    /// <summary>
    /// Takes an int value, two std.eh* objects and a bool; RleBufferToPelBuffer later writes into a
    /// y* plane target.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RleBufferEncode(ccRLEBuffer* @this, int value, std.eh* first, std.eh* second, [MarshalAs(UnmanagedType.U1)] bool flag);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RleBufferDtor(ccRLEBuffer* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RleBufferToPelBuffer(ccRLEBuffer* @this, y* target);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern k* RleBufferOffset(ccRLEBuffer* @this, k* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int RleBufferWidth(ccRLEBuffer* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int RleBufferHeight(ccRLEBuffer* @this);
    /// <summary>
    /// ArchiveRead has two overloads, one taking std.aj* here and one taking
    /// ccCompositeColorMatchTrainParams* further down; the pointer type picks between them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.aj* ArchiveRead(ccArchive* @this, std.aj* value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccArchive.BadType* BadTypeCtor(ccArchive.BadType* @this, sbyte* file, int line);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void PelBufferDtor(cc_PelBuffer* @this);
    /// <summary>
    /// One PelBufferWindow overload takes a ccPelRect* and a bool and returns a one-byte bool; the
    /// other writes a ccPelRect into result storage. ToPelRect builds the ccPelRect type both use.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool PelBufferWindow(cc_PelBuffer* @this, ccPelRect* window, [MarshalAs(UnmanagedType.U1)] bool flag);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccPelRect* PelBufferWindow(cc_PelBuffer* @this, ccPelRect* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int PelRootSize(cc_PelRoot* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void PelRootRelease(cc_PelRoot* @this);
    /// <summary>
    /// Writes a text object into result storage; ToManagedString turns it into a managed string,
    /// and WStringDtor ends the native one afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.m* CcExceptionMessage(ccException* @this, std.m* result, [MarshalAs(UnmanagedType.U1)] bool flag);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ushort* AeData(ae* @this);
    /// <summary>
    /// ArchiveWrite takes ccPersistent* here or ccCompositeColorMatchTrainParams* further down; an
    /// exact pointer-type match wins, so a train-params pointer uses the other overload unless it
    /// is cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccArchive* ArchiveWrite(ccArchive* @this, ccPersistent* value);
    /// <summary>
    /// Takes the three planes in order, or none in the overload below; ThreePlaneCreate has the
    /// same three plane parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc3PlanePelBuffer* ThreePlaneCtor(cc3PlanePelBuffer* @this, z* plane0, z* plane1, z* plane2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc3PlanePelBuffer* ThreePlaneCtor(cc3PlanePelBuffer* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc2XformCalib2* XformCalibCtor(cc2XformCalib2* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void XformCalibDtor(cc2XformCalib2* @this);
    /// <summary>
    /// The first overload wraps an existing sbyte* buffer with an int size and two bools; because
    /// size is an int, the buffer is limited to 2147483647 bytes. The second overload takes a
    /// ccArchive.Ordering and a bool, and MemoryArchiveBuffer returns the buffer pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccMemoryArchive* MemoryArchiveCtor(ccMemoryArchive* @this, sbyte* buffer, int size, [MarshalAs(UnmanagedType.U1)] bool flag1, [MarshalAs(UnmanagedType.U1)] bool flag2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccMemoryArchive* MemoryArchiveCtor(ccMemoryArchive* @this, ccArchive.Ordering ordering, [MarshalAs(UnmanagedType.U1)] bool flag);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void MemoryArchiveDtor(ccMemoryArchive* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* MemoryArchiveBuffer(ccMemoryArchive* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ad* AdCtor(ad* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern z* BytePelBufferCtor(z* @this, ej* root);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern z* BytePelBufferCtor(z* @this, int width, int height, int alignment);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern z* BytePelBufferCtor(z* @this);
    /// <summary>
    /// Unsized counterpart of the DeleteArray above, which also takes the byte count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteArray(void* block);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AfDtor(af* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void AgDtor(ag* @this);
    /// <summary>
    /// A result built here is the last argument of cfRunTool; ColorMatchResultScore, Width, Height
    /// and Scores read it afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccColorMatchResult* ColorMatchResultCtor(ccColorMatchResult* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern double ColorMatchResultScore(ccColorMatchResult* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int ColorMatchResultWidth(ccColorMatchResult* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern int ColorMatchResultHeight(ccColorMatchResult* @this);
    /// <summary>
    /// DoubleVectorSize gives the length as a ulong and DoubleVectorAt takes a ulong index, so a
    /// loop counter must be ulong or be cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.ai* ColorMatchResultScores(ccColorMatchResult* @this);
    /// <summary>
    /// Takes thresh and cropMargin when built; TrainParamsSetThreshold and TrainParamsSetCropMargin
    /// take values of the same names later.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccCompositeColorMatchTrainParams* TrainParamsCtor(ccCompositeColorMatchTrainParams* @this, double thresh, int cropMargin);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccArchive* ArchiveWrite(ccArchive* @this, ccCompositeColorMatchTrainParams* value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccArchive* ArchiveRead(ccArchive* @this, ccCompositeColorMatchTrainParams* value);
    /// <summary>
    /// Built without arguments; RunParamsSetOption and RunParamsSetThreshold set its values before
    /// it is passed to cfRunTool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccCompositeColorMatchRunParams* RunParamsCtor(ccCompositeColorMatchRunParams* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RunParamsSetOption(ccCompositeColorMatchRunParams* @this, [MarshalAs(UnmanagedType.U1)] bool value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ToolIsComplete(ccCompositeColorMatchTool* @this);
    /// <summary>
    /// Model images and train regions go in as two separate vectors, built with ImageVectorCtor and
    /// RegionVectorCtor and filled with ImageVectorPushBack and RegionVectorPushBack, together with
    /// params from TrainParamsCtor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void cfTrainTool(ccCompositeColorMatchTool* @this, std.ek* modelImages, std.el* trainRegions, ccCompositeColorMatchTrainParams* trainParams);
    /// <summary>
    /// Returns void, so the match outcome comes back only through the ccColorMatchResult passed as
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void cfRunTool(ccCompositeColorMatchTool* @this, cc3PlanePelBuffer* vpInputImage, u* vpRunRegionMask, ccCompositeColorMatchRunParams* runParams, ccColorMatchResult* result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RegionVectorRelease(std.el* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RegionVectorPushBack(std.el* @this, u* region);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RegionVectorDtor(std.el* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.el* RegionVectorCtor(std.el* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ImageVectorRelease(std.ek* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ImageVectorPushBack(std.ek* @this, cc3PlanePelBuffer* image);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ImageVectorDtor(std.ek* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern std.ek* ImageVectorCtor(std.ek* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern double* DoubleVectorAt(std.ai* @this, ulong index);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ulong DoubleVectorSize(std.ai* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void RunParamsSetThreshold(ccCompositeColorMatchRunParams* @this, double threshold);
    /// <summary>
    /// DeleteCompositeColorMatchTool runs ToolDtor and, when bit 0 of its flags is set, frees 32
    /// bytes, which is the heap size this code uses for a tool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern ccCompositeColorMatchTool* ToolCtor(ccCompositeColorMatchTool* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ToolDtor(ccCompositeColorMatchTool* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void ToolRelease(ccCompositeColorMatchTool* @this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern cc3PlanePelBuffer* ThreePlaneCreate(cc3PlanePelBuffer* @this, z* plane0, z* plane1, z* plane2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void TrainParamsSetThreshold(ccCompositeColorMatchTrainParams* @this, double threshold);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void TrainParamsSetCropMargin(ccCompositeColorMatchTrainParams* @this, int cropMargin);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void* _getFiberPtrId();
    /// <summary>
    /// Bound through DllImport with Cdecl and SetLastError; milliseconds is unsigned, so -1 cast to
    /// uint becomes 4294967295.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint milliseconds);
}
