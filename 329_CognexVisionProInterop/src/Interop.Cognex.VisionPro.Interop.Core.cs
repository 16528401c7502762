/*
 * Declares managed views of COM types for circular arc and annulus section graphics: two enums of
 * integer constants and three COM-imported handle classes. The enums carry no behavior. Their
 * values cross the COM boundary as 32-bit integers, so the numbers, not the names, must match the
 * native library. Each handle class has no managed method bodies: the runtime routes its extern
 * members to a COM object created from the class GUID, so drawing, dragging and hit distance are
 * all computed in native code. The three classes declare the same members with the same dispatch
 * IDs and differ only in GUID and in the handle interface they implement.
 */
namespace Cognex.VisionPro.Interop {
    
    /// <summary>The state identifiers of a circular annulus section</summary>
    public enum CogCircularAnnulusSectionStateIDs {
        
        /// <summary>
        /// This member is declared first but is not the lowest value. Enum.GetValues sorts by
        /// value, so it comes after LineWidthInScreenPixels (16846861) and before TipText
        /// (16846871), sixth of the eight lower IDs. Code that lists members must not rely on
        /// declaration order.
        /// </summary>
        cogCircularAnnulusSection_Interactive = 16846863,
        
        /// <summary>
        /// This value is eight above Interactive, so the lower IDs are not contiguous. A loop from
        /// the smallest to the largest ID would reach integers such as 16846864 that name no
        /// member, and Enum.IsDefined returns false for them.
        /// </summary>
        cogCircularAnnulusSection_TipText = 16846871,
        
        /// <summary>
        /// At 16846857 this is the smallest value in the enum, so Enum.GetValues returns it first
        /// even though two members are declared above it. It also starts the only run of five
        /// consecutive lower IDs, which ends at LineWidthInScreenPixels.
        /// </summary>
        cogCircularAnnulusSection_SelectedSpaceName = 16846857,
        
        /// <summary>
        /// This value is one above SelectedSpaceName. Converting an int received from COM with a
        /// cast maps 16846858 to this member without any check, so a wrong number silently selects
        /// a neighbouring state.
        /// </summary>
        cogCircularAnnulusSection_Visible = 16846858,
        
        /// <summary>
        /// This member holds only an identifier, 16846859, and no color value. Whatever color is
        /// attached to it lives on the native object, not in this enum.
        /// </summary>
        cogCircularAnnulusSection_Color = 16846859,
        
        /// <summary>
        /// This value is one above Color and one below LineWidthInScreenPixels, in the middle of
        /// the five-value run. Renaming the member is harmless to native callers, but renumbering
        /// it changes which state the integer selects.
        /// </summary>
        cogCircularAnnulusSection_LineStyle = 16846860,
        
        /// <summary>
        /// This member ends the five-value run at 16846861. The next lower ID, Interactive, skips
        /// 16846862, which has no member here.
        /// </summary>
        cogCircularAnnulusSection_LineWidthInScreenPixels = 16846861,
        
        /// <summary>
        /// At 16846875 this is the largest of the eight lower IDs. Every one of the twelve IDs from
        /// CenterX onward is larger, so all lower IDs sort before all upper IDs.
        /// </summary>
        cogCircularAnnulusSection_GraphicDOFEnable = 16846875,
        
        /// <summary>
        /// This member opens the upper group at 16990250. From here nine members take consecutive
        /// values through CenterArcAdornment at 16990258.
        /// </summary>
        cogCircularAnnulusSection_CenterX = 16990250,
        
        /// <summary>
        /// This value is exactly one above CenterX. The two differ only in their last digit, so a
        /// transposed constant still compiles and reads the other coordinate's state.
        /// </summary>
        cogCircularAnnulusSection_CenterY = 16990251,
        
        /// <summary>
        /// The value is 16990252, the third of the nine consecutive upper IDs.
        /// </summary>
        cogCircularAnnulusSection_Radius = 16990252,
        
        /// <summary>
        /// This value is one below AngleSpan. Code that handles start and span together can rely on
        /// their IDs being adjacent, 16990253 and 16990254.
        /// </summary>
        cogCircularAnnulusSection_AngleStart = 16990253,
        
        /// <summary>
        /// At 16990254 this is the midpoint of the nine-value run that spans 16990250 to 16990258.
        /// </summary>
        cogCircularAnnulusSection_AngleSpan = 16990254,
        
        /// <summary>
        /// The value is 16990255. Like every member, it is a plain int and not a bit flag, because
        /// the enum carries no Flags attribute, so ToString on an ORed value prints a number.
        /// </summary>
        cogCircularAnnulusSection_RadialScale = 16990255,
        
        /// <summary>
        /// The value is 16990256, the first of three adjacent adornment-named IDs. The enum itself
        /// stores no adornment value; it only names the state.
        /// </summary>
        cogCircularAnnulusSection_ArcDirectionAdornment = 16990256,
        
        /// <summary>
        /// This value sits between ArcDirectionAdornment and CenterArcAdornment. The three
        /// adornment-named IDs are consecutive: 16990256, 16990257 and 16990258.
        /// </summary>
        cogCircularAnnulusSection_RadialDirectionAdornment = 16990257,
        
        /// <summary>
        /// This member ends the nine consecutive upper values. The next member, Area, jumps by 16
        /// to 16990274, so 16990259 through 16990273 have no members.
        /// </summary>
        cogCircularAnnulusSection_CenterArcAdornment = 16990258,
        
        /// <summary>
        /// This member begins the final run of three consecutive values, 16990274 to 16990276.
        /// </summary>
        cogCircularAnnulusSection_Area = 16990274,
        
        /// <summary>
        /// The value is 16990275, one above Area and one below ManipArcFraction.
        /// </summary>
        cogCircularAnnulusSection_Perimeter = 16990275,
        
        /// <summary>
        /// At 16990276 this is the highest value in the enum, so Enum.GetValues returns it last. It
        /// is still far below Int32.MaxValue, so the default int underlying type holds every member
        /// without overflow.
        /// </summary>
        cogCircularAnnulusSection_ManipArcFraction = 16990276,
    }
    
    /// <summary>The arc adornment types for the circular arc section</summary>
    public enum CogCircularArcAdornmentConstants {
        
        /// <summary>
        /// Zero is default(CogCircularArcAdornmentConstants), so a field or array element of this
        /// type that is never assigned reads as None.
        /// </summary>
        cogCircularArcAdornmentNone = 0,
        
        /// <summary>
        /// Only the integer reaches native code. A cast from a stored int maps 1 to this member and
        /// 2 to SolidArrow, so swapping the two numbers swaps the shapes with no error.
        /// </summary>
        cogCircularArcAdornmentArrow = 1,
        
        /// <summary>
        /// The value 2 sits between Arrow and SolidSquare; the five members take the consecutive
        /// values 0 through 4 with no gaps.
        /// </summary>
        cogCircularArcAdornmentSolidArrow = 2,
        
        /// <summary>
        /// The value is 3. Because the constants are contiguous, an int can be checked by range
        /// instead of by looking up each name.
        /// </summary>
        cogCircularArcAdornmentSolidSquare = 3,
        
        /// <summary>
        /// This is the highest of the five values, 0 to 4, so the check 0 &lt;= v &lt;= 4 gives the
        /// same answer as Enum.IsDefined. Casting an int such as 5 raises no error and yields an
        /// unnamed value.
        /// </summary>
        cogCircularArcAdornmentSolidCircle = 4,
    }
    
    /// <summary>
    /// Because the class is marked ComImport with a GUID, constructing it with new makes the
    /// runtime create the COM object registered under that CLSID. Each extern InternalCall member
    /// is then forwarded to that object, so no managed body runs. ClassInterfaceType.None means
    /// callers reach the object only through its listed interfaces. ComSourceInterfaces names
    /// ICogChangeEvent in a string ending in two NUL characters, so handlers attached through
    /// ICogChangeEvent_Event are hooked to the object's outgoing events.
    /// SuppressUnmanagedCodeSecurity drops the per-call permission stack walk, and
    /// TypeLibType.FHidden hides the class from type library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("5A511745-33E6-40D9-875B-883777D3B4E3")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogCircularArcAngleStartSpanHandleClass : ICogGraphicInteractiveHandle, CogCircularArcAngleStartSpanHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        
        // Метод GraphicRectangle класса CogCircularArcAngleStartSpanHandle
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846853)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern CogRectangle GraphicRectangle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo) ;
        
        // Метод MapGraphic класса CogCircularArcAngleStartSpanHandle
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846883)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic MapGraphic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo) ;
        
        // Метод Draw класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846855)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext) ;
        
        // Метод CopyBase класса CogCircularArcAngleStartSpanHandle
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(16846946)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic CopyBase([System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags) ;
        
        // Метод DistanceFrom класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846929)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.InAttribute()] double XLoc, [System.Runtime.InteropServices.InAttribute()] double YLoc) ;
        
        // Метод DragAnimate класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846930)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double NowX, [System.Runtime.InteropServices.InAttribute()] double NowY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation) ;
        
        // Метод DragStop класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846931)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DragStop([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo) ;
        
        // Метод ShowHandles класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846932)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.InAttribute()] bool On) ;
        
        // Метод SetHandleTarget класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16847023)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.InAttribute()] double X, [System.Runtime.InteropServices.InAttribute()] double Y) ;
        
        // Метод AdviseHighlighter класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846889)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.InAttribute()] double ShapeX, [System.Runtime.InteropServices.InAttribute()] double ShapeY, [System.Runtime.InteropServices.InAttribute()] int ScreenX, [System.Runtime.InteropServices.InAttribute()] int ScreenY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape) ;
        
        // Метод UnadviseHighlighter класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846890)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter() ;
        
        // Метод SetLockAndVisible класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.InteropServices.DispIdAttribute(16879839)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLockAndVisible([System.Runtime.InteropServices.InAttribute()] bool Lock, [System.Runtime.InteropServices.InAttribute()] bool Visible) ;
        
        // Метод SuspendEventDelivery класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery() ;
        
        // Метод ResumeAndFireEvent класса CogCircularArcAngleStartSpanHandle
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent() ;
    }
    
    /// <summary>
    /// This class declares the same fourteen members, in the same order and with the same DispId
    /// values, as the start-span handle class above. Only the GUID, and therefore the native object
    /// created, and the handle interface differ. Most members carry a TypeLibFunc value of 64,
    /// which is TypeLibFuncFlags.FHidden. CopyBase and SetLockAndVisible lack it, and
    /// SuspendEventDelivery and ResumeAndFireEvent carry no DispId at all. Parameters marked In
    /// with MarshalAs Interface travel one way as COM interface pointers, so a null argument
    /// reaches the native side as a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("49A20590-E79F-4737-9306-10363848D94B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogCircularArcBendHandleClass : ICogGraphicInteractiveHandle, CogCircularArcBendHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        
        // Метод GraphicRectangle класса CogCircularArcBendHandle
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846853)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern CogRectangle GraphicRectangle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo) ;
        
        // Метод MapGraphic класса CogCircularArcBendHandle
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846883)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic MapGraphic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo) ;
        
        // Метод Draw класса CogCircularArcBendHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846855)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext) ;
        
        // Метод CopyBase класса CogCircularArcBendHandle
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(16846946)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic CopyBase([System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags) ;
        
        // Метод DistanceFrom класса CogCircularArcBendHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846929)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.InAttribute()] double XLoc, [System.Runtime.InteropServices.InAttribute()] double YLoc) ;
        
        // Метод DragAnimate класса CogCircularArcBendHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846930)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double NowX, [System.Runtime.InteropServices.InAttribute()] double NowY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation) ;
        
        // Метод DragStop класса CogCircularArcBendHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846931)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DragStop([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo) ;
        
        // Метод ShowHandles класса CogCircularArcBendHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846932)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.InAttribute()] bool On) ;
        
        // Метод SetHandleTarget класса CogCircularArcBendHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16847023)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.InAttribute()] double X, [System.Runtime.InteropServices.InAttribute()] double Y) ;
        
        // Метод AdviseHighlighter класса CogCircularArcBendHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846889)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.InAttribute()] double ShapeX, [System.Runtime.InteropServices.InAttribute()] double ShapeY, [System.Runtime.InteropServices.InAttribute()] int ScreenX, [System.Runtime.InteropServices.InAttribute()] int ScreenY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape) ;
        
        // Метод UnadviseHighlighter класса CogCircularArcBendHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846890)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter() ;
        
        // Метод SetLockAndVisible класса CogCircularArcBendHandle
        [System.Runtime.InteropServices.DispIdAttribute(16879839)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLockAndVisible([System.Runtime.InteropServices.InAttribute()] bool Lock, [System.Runtime.InteropServices.InAttribute()] bool Visible) ;
        
        // Метод SuspendEventDelivery класса CogCircularArcBendHandle
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery() ;
        
        // Метод ResumeAndFireEvent класса CogCircularArcBendHandle
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent() ;
    }
    
    /// <summary>
    /// This third handle class has the same members and DispIds. Its attributes are listed in a
    /// different order, which has no effect because the runtime attaches no meaning to attribute
    /// order. DragAnimate receives start and current positions plus a CogGraphicCollection.
    /// DragStop receives start and end positions and no collection. Both take a PrimaryGraphic flag
    /// and a CogGraphicMapInfo. AdviseHighlighter mixes double shape coordinates with int screen
    /// coordinates and an ICogTransform2D named ScreenFromShape.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("A4A641E9-9F9F-4C16-8BB1-4A9EB5D80D93")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogCircularAnnulusSectionRadiusHandleClass : ICogGraphicInteractiveHandle, CogCircularAnnulusSectionRadiusHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        
        // Метод GraphicRectangle класса CogCircularAnnulusSectionRadiusHandle
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846853)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern CogRectangle GraphicRectangle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo) ;
        
        // Метод MapGraphic класса CogCircularAnnulusSectionRadiusHandle
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846883)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic MapGraphic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo) ;
        
        // Метод Draw класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846855)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext) ;
        
        // Метод CopyBase класса CogCircularAnnulusSectionRadiusHandle
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(16846946)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic CopyBase([System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags) ;
        
        // Метод DistanceFrom класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846929)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.InAttribute()] double XLoc, [System.Runtime.InteropServices.InAttribute()] double YLoc) ;
        
        // Метод DragAnimate класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846930)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double NowX, [System.Runtime.InteropServices.InAttribute()] double NowY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation) ;
        
        // Метод DragStop класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846931)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DragStop([System.Runtime.InteropServices.InAttribute()] double StartX, [System.Runtime.InteropServices.InAttribute()] double StartY, [System.Runtime.InteropServices.InAttribute()] double EndX, [System.Runtime.InteropServices.InAttribute()] double EndY, [System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo) ;
        
        // Метод ShowHandles класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846932)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.InAttribute()] bool On) ;
        
        // Метод SetHandleTarget класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16847023)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.InAttribute()] double X, [System.Runtime.InteropServices.InAttribute()] double Y) ;
        
        // Метод AdviseHighlighter класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846889)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.InAttribute()] double ShapeX, [System.Runtime.InteropServices.InAttribute()] double ShapeY, [System.Runtime.InteropServices.InAttribute()] int ScreenX, [System.Runtime.InteropServices.InAttribute()] int ScreenY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape) ;
        
        // Метод UnadviseHighlighter класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(16846890)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter() ;
        
        // Метод SetLockAndVisible класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.InteropServices.DispIdAttribute(16879839)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLockAndVisible([System.Runtime.InteropServices.InAttribute()] bool Lock, [System.Runtime.InteropServices.InAttribute()] bool Visible) ;
        
        // Метод SuspendEventDelivery класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery() ;
        
        // Метод ResumeAndFireEvent класса CogCircularAnnulusSectionRadiusHandle
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent() ;
    }
}
