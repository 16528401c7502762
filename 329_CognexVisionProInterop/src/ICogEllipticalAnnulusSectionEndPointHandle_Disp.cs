/*
 * Declares, by IID, the dual COM interface of an elliptical annulus section end-point handle, so
 * managed code can drive it as an interactive graphic. Its members cover styling, selection and
 * drag appearance, drawing and drag callbacks, and event suspension. The member list and the
 * DispIds are the same as in the constrained span handle interface, so only the Guid decides which
 * native interface is bound.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
[ComImport]
[Guid("E3905688-53E9-4F8A-A40A-489DF7E662A4")]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
[SuppressUnmanagedCodeSecurity]
public interface ICogEllipticalAnnulusSectionEndPointHandle_Disp : ICogGraphicInteractiveHandle {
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
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
CogRectangle GraphicRectangle(CogGraphicMapInfo MapInfo);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
ICogGraphic MapGraphic(ICogTransform2D Transform, CogGraphicMapInfo MapInfo);
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
void Draw(CogRenderContext RenderContext);
/// <summary>
/// CopyBase has no DispId, but its position still fixes the vtable slot of every member declared
/// after it.
/// </summary>
ICogGraphic CopyBase(CogCopyShapeConstants CopyFlags);
/// <summary>
/// A property with get and set fills two consecutive slots, getter first, then setter.
/// </summary>
[DispId(16846863)]
bool Interactive { get; set; }
/// <summary>
/// DispIds need not follow declaration order: TipText's number is higher than those of the entries
/// after it, and late-bound calls use only the number.
/// </summary>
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
/// <summary>
/// FHidden members are left out of type library browsing but stay callable through this interface.
/// </summary>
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
/// The native object reports this state as an int, not a bool.
/// </summary>
[DispId(16789511)]
int EventDeliverySuspended { get;    }
}
}
