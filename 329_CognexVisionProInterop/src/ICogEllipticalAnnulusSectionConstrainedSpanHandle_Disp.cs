/*
 * Declares a dual COM interface, identified by its IID, so managed code can call a native
 * elliptical annulus section constrained span handle either through its vtable or late-bound
 * through IDispatch. Vtable calls use each member's position in declaration order, and late-bound
 * calls use each DispId, so the order and the numbers must both match the native object.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
/// <summary>
/// ComImport with this Guid means there is no managed implementation, and a cast to this interface
/// makes the runtime ask the native object for exactly this IID.
/// </summary>
[ComImport]
[Guid("78CA41DC-EFCE-4408-A4A5-01FD8270D9CB")]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
[SuppressUnmanagedCodeSecurity]
public interface ICogEllipticalAnnulusSectionConstrainedSpanHandle_Disp : ICogGraphicInteractiveHandle {
[DispId(16846857)]
string SelectedSpaceName { get; set; }
[DispId(16846858)]
bool Visible { get; set; }
[DispId(16846859)]
CogColorConstants Color { get; set; }
[DispId(16846860)]
CogGraphicLineStyleConstants LineStyle { get; set; }
[DispId(16846861)]
int LineWidthInScreenPixels { get; set; }
/// <summary>
/// FHidden only hides the method from type library browsing. It still takes a vtable slot, so
/// removing it would shift every later member.
/// </summary>
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
CogRectangle GraphicRectangle(CogGraphicMapInfo MapInfo);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
ICogGraphic MapGraphic(ICogTransform2D Transform, CogGraphicMapInfo MapInfo);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
void Draw(CogRenderContext RenderContext);
ICogGraphic CopyBase(CogCopyShapeConstants CopyFlags);
[DispId(16846863)]
bool Interactive { get; set; }
[DispId(16846871)]
string TipText { get; set; }
[DispId(16846864)]
bool Selected { get; set; }
[DispId(16846865)]
CogColorConstants SelectedColor { get; set; }
[DispId(16846866)]
CogGraphicLineStyleConstants SelectedLineStyle { get; set; }
[DispId(16846867)]
int SelectedLineWidthInScreenPixels { get; set; }
[DispId(16846868)]
CogColorConstants DragColor { get; set; }
[DispId(16846869)]
CogGraphicLineStyleConstants DragLineStyle { get; set; }
[DispId(16846870)]
int DragLineWidthInScreenPixels { get; set; }
[DispId(16846872)]
[ComAliasName("stdole.IPictureDisp")]
stdole.IPictureDisp MouseCursor { [return: ComAliasName("stdole.IPictureDisp")] get; [param: ComAliasName("stdole.IPictureDisp")] set; }
[DispId(16847022)]
CogGraphicDOFConstants GraphicDOFEnableBase { get; set; }
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
double DistanceFrom(double XLoc, double YLoc);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
void DragAnimate(double StartX, double StartY, double NowX, double NowY, bool PrimaryGraphic, CogGraphicMapInfo MapInfo, CogGraphicCollection Animation);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
void DragStop(double StartX, double StartY, double EndX, double EndY, bool PrimaryGraphic, CogGraphicMapInfo MapInfo);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
void ShowHandles(bool On);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
void SetHandleTarget(double X, double Y);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
void AdviseHighlighter(double ShapeX, double ShapeY, int ScreenX, int ScreenY, ICogTransform2D ScreenFromShape);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
void UnadviseHighlighter();
void SetLockAndVisible(bool Lock, bool Visible);
void SuspendEventDelivery();
void ResumeAndFireEvent();
/// <summary>
/// Only a getter is declared, so this property takes one vtable slot rather than two.
/// </summary>
[DispId(16789511)]
int EventDeliverySuspended { get;    }
}
}
